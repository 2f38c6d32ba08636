/*
 * Polls game state about once a second and calls Resolve when the condition chosen by gameEvent
 * holds. Start runs as a Unity coroutine. It waits for GameScene.initEnd, then an optional
 * delayBeforeCheckLoop pause, then loops while the component stays enabled. Each pass reads shared
 * static game state (missions, inventory, the character's virtual-world data, location and device
 * managers) through serialized parameters such as character, itemParam, intParam and location.
 * Most cases wait delay seconds before Resolve.
 */
namespace IFSCL
{
	using RealWorld;
	using VirtualWorld;
	using UI;
	using RealWorld.Inventory;
	using UnityEngine;
	using System.Collections.Generic;
	using System.Collections;
	using Programs;
	using Objectives;

	/// <summary>
	/// A script that can trigger functions after an event.
	/// </summary>
	public partial class OnGameEvent : MonoBehaviour
	{
		/// <summary>
		/// Unity runs an IEnumerator Start as a coroutine, so each yield spreads the waiting across
		/// frames instead of blocking the scene.
		/// </summary>
		private IEnumerator Start()
		{
			// This first end-of-frame wait always happens, so initEnd is read one frame after
			// Start at the earliest. The flag is then polled every frame until scene
			// initialisation reports done.
			yield return new WaitForEndOfFrame();
			while (GameScene.initEnd == false)
			{
				yield return new WaitForEndOfFrame();
			}
			
			Debug.Log($"[<color={colorTest} > {gameEvent} </color>] " +
					  $"couldn't instantiate object: {enabled}, sectorIsMutating:{gameObject.activeSelf}");
			
			// Pauses of 0.1 seconds or less are skipped: a delayBeforeCheckLoop of 0.05 goes
			// straight to the loop, while 2 waits two seconds first.
			if (delayBeforeCheckLoop > 0.1f)
			{
				yield return new WaitForSeconds(delayBeforeCheckLoop);
			}

			// Nothing in this method sets enabled to false, so the loop runs until something else
			// disables the component. While the object is inactive in the hierarchy, a pass does
			// no checks but still waits one second.
			while (enabled)
			{
				if (gameObject.activeInHierarchy)
				{
					// The character's data is looked up by the enum's name on every pass, even for
					// cases that never read it, so it always reflects that character's current
					// state.
					LyokoGuerrier lgData = LyokoGuerrier.GetByName(character.ToString());
					switch (gameEvent)
					{
						case GameEvent.start:
							// This case waits delay seconds and then resolves on every active
							// pass. The pass then adds its one-second wait, so with delay 3 the
							// next check comes about four seconds later.
							yield return new WaitForSeconds(delay);
							Resolve();
							break;
						case GameEvent.crisisTowerStarted :
							if (MissionManager.started && MissionManager.IsOtherTowerSequenceStarted())
							{
								yield return new WaitForSeconds(delay);
								Resolve();
							}
							break;
						case GameEvent.rttpTurningWhite:
						case GameEvent.onExitHolovisSequence:
						case GameEvent.onExitShopSequence:
						case GameEvent.studySessionStarted:
						case GameEvent.codeSessionEnded:
							Debug.Log($"surv{gameEvent}");
							yield return new WaitForSeconds(delay);
							Resolve();
							break;
						case GameEvent.softwareStatus:
							if (SoftwareCode.GetByEnum(cdcontentTypeParam, true).codingStatus == codingStatusParam)
							{
								yield return new WaitForSeconds(delay);
								Resolve();
							}
							break;
						case GameEvent.itemPosessed:
							if (InventoryManager.IsItemInstancePossessed(itemParam))
							{
								yield return new WaitForSeconds(delay);
								Resolve();
							}
							break;
						case GameEvent.lgVirt:
							if (lgData.IsVirt())
							{
								yield return new WaitForSeconds(delay);
								Resolve();
							}
							break;
						case GameEvent.bookStudied:
							if (InventoryManager.IsItemInstancePossessed(itemParam) && 
							    InventoryManager.GetPossessedInstance(itemParam).isStudied)
							{
								yield return new WaitForSeconds(delay);
								Resolve();
							}
							break;
						case GameEvent.onUsingScPupitre:
							if (CameraBrain.instance.realCameraType == RealCameraType.tps && 
							    Pupitre.GetCurrentlyUsedOS() == OSTarget.DefaultComputer1)
							{
								yield return new WaitForSeconds(delay);
								Resolve();
							}

							break;
						case GameEvent.lgOutsideTower :
							if (lgData.IsVirt() && !lgData.GetGuide().inTour)
							{
								yield return new WaitForSeconds(delay);
								Resolve();
							}
							break;
						case GameEvent.xanaTowerAnalyzed :
							if (Camps.xana.HasActivatedTower_Anywhere() && Camps.xana.GetActivatedTowers()[0].fow.analyzedOnce)
							{
								yield return new WaitForSeconds(delay);
								Resolve();
							}
							break;
						case GameEvent.lgInsideTower:
							if (lgData.IsVirt() && lgData.GetGuide(true).inTour)
							{
								// An intParam of -1 accepts any tower: the case passes once the
								// guide reports an accessible tower other than -1. Any other value
								// must equal that tower's univID.
								if (intParam == -1)
								{
									if (lgData.GetGuide().univID_accessibleTower != -1)
									{
										yield return new WaitForSeconds(delay);
										Resolve();
									}
								}
								else
								{
									if (lgData.GetGuide(true).univID_accessibleTower == intParam)
									{
										yield return new WaitForSeconds(delay);
										Resolve();
									}
								}
							}

							break;
						case GameEvent.lgIsTargetingTower:
							if (lgData.IsVirt())
							{
								if (intParam == -1)
								{
									// objectif is tested for null first, so elementType is read
									// only when a target exists. With -1 any tower target passes;
									// otherwise the target must be the object Tour.GetByUnivID
									// returns for intParam.
									if (lgData.GetGuide().objectif != null && lgData.GetGuide(false).objectif.elementType == ElementTypes.Tour)
									{
										yield return new WaitForSeconds(delay);
										Resolve();
									}
								}
								else
								{
									if (lgData.GetGuide(false).objectif == Tour.GetByUnivID(intParam))
									{
										yield return new WaitForSeconds(delay);
										Resolve();
									}
								}
							}

							break;
						case GameEvent.lgRetrievingDataIn:
							// The intParam test comes last, so -1 accepts data retrieval in any
							// tower and any other value limits it to that tower's univID.
							if (lgData.IsVirt() && lgData.GetGuide(true).inTour &&
							    lgData.GetGuide(true).currentActionInterface == ActionInterface.retrieveData &&
							    (intParam == -1 || lgData.GetGuide().univID_accessibleTower == intParam))
							{
								yield return new WaitForSeconds(delay);
								Resolve();
							}
							break;
						case GameEvent.lgIsBattling:
							if (lgData.IsVirt() && lgData.GetGuide().battleProfile.inBattle)
							{
								yield return new WaitForSeconds(delay);
								Resolve();
							}
							break;
						case GameEvent.LgHealthScan:
							if (lgData.IsHealthScan())
							{
								yield return new WaitForSeconds(delay);
								Resolve();
							}

							break;
						case GameEvent.lgWakeUp:
							if (lgData.IsAwake())
							{
								yield return new WaitForSeconds(delay);
								Resolve();
							}
							break;
						case GameEvent.lgDevirt:
							if (!lgData.IsVirt())
							{
								yield return new WaitForSeconds(delay);
								Resolve();
							}
							break;
						case GameEvent.lgDevirtAndOutScanner:
							if (!lgData.IsVirt() && !lgData.IsInScanner())
							{
								yield return new WaitForSeconds(delay);
								Resolve();
							}
							break;
						case GameEvent.scStatusWorking :
							if (SupercalculateurLocManager.instance.workingStatus == WorkingStatus.working)
							{
								yield return new WaitForSeconds(delay);
								Resolve();
							}
							break;
						case GameEvent.lgLost:
							if (lgData.IsPerdu())
							{
								yield return new WaitForSeconds(delay);
								Resolve();
							}
							break;
						case GameEvent.lgOnSpecificSector:
							// The sector is compared by name, using the territoireChoix enum's
							// string form.
							if (lgData.IsVirt() && lgData.GetGuide().territoire.GetNom() ==  territoireChoix.ToString())
							{
								yield return new WaitForSeconds(delay);
								Resolve();
							}
							break;
						case GameEvent.territoireVmap :
							Debug.Log("territoireVmap");
							// Unlike the other cases, this one resolves at once without the delay
							// wait, on every pass while the object is active.
							Resolve();
							break;
						case GameEvent.onlyRttpAlert_And_NoMonster:
							if (MissionManager.HasAlertsOtherThanLockdown_AndRttp() == false &&
							    RealXanaIA.IsAnyMonsterActive() == false)
							{
								yield return new WaitForSeconds(delay);
								Resolve();
							}
							break;
						case GameEvent.gmapAutobusFound_LP:
							// Finds the program bound to the GMapBureauLP OS and reads the
							// FGMapPrefab on its graph. The case passes once that map's autobus
							// monitor has a selected item.
							ProgramsFRP p_FRP_Gmap =
								ProgramsFRP.GetP_FRP_ByOS<PrgGMap>(OSTarget.GMapBureauLP);
							FGMapPrefab gmapScript = p_FRP_Gmap.linkedProgram.GetGraph().GetComponent<FGMapPrefab>();
							if (gmapScript.monitorAutobus.GetSelectedItem() != null)
							{
								yield return new WaitForSeconds(delay);
								Resolve();
							}

							break;
						case GameEvent.itemNotPosessed:
							if (InventoryManager.IsItemInstancePossessed(itemParam) == false)
							{
								yield return new WaitForSeconds(delay);
								Resolve();
							}
							break;
						case GameEvent.scanographeRepaired :
							if (ScannerLocManager.Instance != null)
							{
								// intParam indexes scanographes here to pick which unit to test.
								// The Instance null check lets the case wait quietly while no
								// scanner manager exists.
								if (!ScannerLocManager.Instance.scanographes[intParam].instanceIsDamaged)
								{
									yield return new WaitForSeconds(delay);
									Resolve();
								}
							}
							break;
						case GameEvent.scanographeDamaged:
							if (ScannerLocManager.Instance != null)
							{
								if (ScannerLocManager.Instance.scanographes[intParam].instanceIsDamaged)
								{
									yield return new WaitForSeconds(delay);
									Resolve();
								}
							}
							break;
						case GameEvent.damLabDoorOpened:
							// A partly open door counts as opened.
							if (DamLabLocManager.instance.portes.currentStatus == OpenCloseStatus.Open 
							    || DamLabLocManager.instance.portes.currentStatus == OpenCloseStatus.OpenPartially)
							{
								yield return new WaitForSeconds(delay);
								Resolve();
							}
							break;
						case GameEvent.newCircuitsConfig:
							if (SupercCircuitsManager.Instance.config_sc_CURRENT.IsConfigCodeCorrect(circuitsConfig))
							{
								yield return new WaitForSeconds(delay);
								Resolve();
							}

							break;
						case GameEvent.circuitsConfigConfirmed :
							if (PrgScStatus.AreCircuitsConfirmed())
							{
								yield return new WaitForSeconds(delay);
								Resolve();
							}

							break;
						case GameEvent.xanaTowerDeactivated:
							if (!(Camps.xana.HasActivatedTower_In(VarG.scLyoko)))
							{
								yield return new WaitForSeconds(delay);
								Resolve();
							}
							break;
						case GameEvent.contractSigned :
							if (VarG.persistant.is1978ContractSigned)
							{
								yield return new WaitForSeconds(delay);
								Resolve();
							}
							break;
						case GameEvent.objectiveCompleted :
							// When no objective list is loaded, this break leaves only the switch
							// after logging the current day. The outer loop still waits a second
							// and retries.
							if (GameObjectiveList.listeLoaded == null)
							{
								MSG.AffDebugInfo(" | day = " + MissionManager.dayCurrent);
								break;
							}
							// Completion is checked only when the list has entries and the
							// objective's group activation condition holds. Editor builds log
							// which branch was taken.
							if (GameObjectiveList.listeLoaded.objectivesGameListe.Count > 0 && 
								GameObjectiveInstance.ConditionForGroupActivationMet(gameObjectiveParam, -1, false))
							{
								if (GameObjectiveInstance.GetByDefindex(gameObjectiveParam).completed)
								{
									if (Application.isEditor)
									{
										Debug.Log ("terrainSurvol" + gameObjectiveParam);
									}
									yield return new WaitForSeconds(delay);
									Resolve();
								}else if(Application.isEditor){

									Debug.Log ("group" + GameObjectiveInstance.GetByDefindex (gameObjectiveParam).GetTitle ());
								}
							}

							break;
						
						case GameEvent.allGlitchesFound:
							// The case passes while none of the three displayables has been shown
							// yet.
							if (!Displayable.HasBeenDisplayed(LocDisplayableREF.G_24_4.UUID) 
							    && !Displayable.HasBeenDisplayed(LocDisplayableREF.G_24_6.UUID)
							    && !Displayable.HasBeenDisplayed(LocDisplayableREF.G_24_8.UUID))
							{
								yield return new WaitForSeconds(delay);
								Resolve();
							}
							break;
						case GameEvent.onInsideLocation :
							// Above the 483.9 threshold, the case resolves immediately when no
							// fade is running and the player is at location, and then waits delay
							// plus 33/60 seconds. Below it, a match waits first: delay 2 gives
							// about 2.18 seconds before Resolve.
							if (delay > 483.9f)
							{
								if (FadeManager.isFading == false && 
							 	RealPlayerParametersV2.instance.GetLocationNotCached() == location )
								{
									Debug.Log("Fail safe: fade never happened" + location + ", fallback to Default Values");
									Resolve();
								}

								yield return new WaitForSeconds(delay + 33/60f);
							}else if (RealPlayerParametersV2.instance.GetLocationNotCached() == location)
							{
								yield return new WaitForSeconds(delay + 11/60f);
								Resolve();
							}

							break;
						case GameEvent.onOutsideLocation :
							// This mirrors the inside case with a 6.9 threshold and a reversed
							// location test, and both branches wait delay plus 19/60 seconds. The
							// long branch also requires that no fade is running and resolves
							// before its wait; the short branch resolves after it.
							if (delay > 6.9f)
							{
								if (FadeManager.isFading == false && RealPlayerParametersV2.instance.GetLocationNotCached() != location)
								{
									Debug.Log("codeCompleted" + location );
									Resolve();
								}

								yield return new WaitForSeconds(delay + 19/60f);
							}
							else if (RealPlayerParametersV2.instance.GetLocationNotCached() != location)
							{
								yield return new WaitForSeconds(delay + 19/60f);
								Resolve();
							}
							break;
						default:
							// Any gameEvent without a case logs a critical message on each pass
							// instead of resolving.
							MSG.AffCriticalInfo(gameEvent + "ulrich");
							break;
					}
				}

				// This fixed one-second wait paces every pass, whether or not a case matched.
				yield return new WaitForSeconds(1f);
			}
		}
	}
}

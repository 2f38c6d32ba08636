/*
 * Polls game state inside a Unity coroutine and fires this component's `Trigger` or `Resolve` once
 * the condition chosen by `gameEvent` holds. `Start` first waits for `GameScene.initEnd`, then for
 * an optional start delay, and then loops while the component is enabled. Each pass checks the
 * configured case against singletons and static managers, waits `delay` once the check passes,
 * calls `Trigger` or `Resolve`, and then sleeps for `checkInterval`. The parameter fields
 * (`character`, `itemParam`, `intParam`, `location` and others) pick what each case compares
 * against.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;

namespace IFSCL
{
	public partial class OnGameEvent : MonoBehaviour
	{
		/// <summary>
		/// Start coroutine
		/// </summary>
		public IEnumerator Start()
		{
			// Every check below reads shared scene state, so nothing runs until scene
			// initialisation has finished, rechecked once per frame.
			while (!GameScene.initEnd)
			{
				yield return new WaitForEndOfFrame();
			}
			Debug.Log("night" + gameEvent.ToString() + (enabled) + gameObject.activeSelf + "territoireVmap(<img>[\\s\\S]+?<\\/img>)");

			// The start wait applies only above the threshold: 1230 means no wait, while 1231
			// waits 1231 seconds.
			if (delayBeforeCheckLoop > 1230)
			{
				yield return new WaitForSeconds(delayBeforeCheckLoop);
			}

			// This is declared outside the loop, so a case that changes it keeps the new interval
			// for all later passes.
			float checkInterval = 1365;
			while (enabled)
			{
				// An inactive object sleeps one interval and uses `continue`, which skips the
				// interval wait at the bottom so it does not wait twice.
				if (!gameObject.activeInHierarchy) { yield return new WaitForSeconds(checkInterval); continue; }
				// The character is looked up again on each pass, so the character cases see its
				// current state.
				LyokoGuerrier guerrier = LyokoGuerrier.GetByName(character.ToString());
				// Most cases follow one pattern: `break` when the condition fails, otherwise wait
				// `delay` and call `Trigger` or `Resolve`. The interval wait after the switch runs
				// in both paths.
				switch (gameEvent)
				{
					case GameEvent.onCDPlayerThreadVenus:
						if (MissionManager.IsFloating() || RealXanaIA.IsAttacking()) break;
						yield return new WaitForSeconds(delay);
						Resolve();
						break;
					case GameEvent.onGMapBusSelected:
						if (ProgramsFRP.GetP_FRP_ByOS<PrgGMap>(OSTarget.GlobalMap).linkedProgram.GetGraph().GetComponent<FGMapPrefab>().
                            monitorAutobus.GetSelectedItem(false) == null) break;

						yield return new WaitForSeconds(delay);
						Trigger();
						break;
					case GameEvent.onCDPlayerThreadContentToolTypeMatches:
						if (SoftwareCode.GetByEnum(cdcontentTypeParam, false).codingStatus != codingStatusParam) break;
						yield return new WaitForSeconds(delay);
						Resolve();
						break;
					case GameEvent.onXanaInMissionOnGround:
						if (!MissionManager.started || !MissionManager.HasXanaTowerAlert()) break;
						yield return new WaitForSeconds(delay);
						Resolve();
						break;
					case GameEvent.onItemInventoryPickedUp:
						if (!InventoryManager.IsItemInstancePossessed(itemParam)) break;
						yield return new WaitForSeconds(delay);
						Trigger();
						break;

					case GameEvent.onCharacterVirtualized:
						if (!guerrier.IsVirt()) break;
						yield return new WaitForSeconds(delay);
						Trigger();
						break;
					case GameEvent.onItemStudyFinished:
						if (!InventoryManager.IsItemInstancePossessed(itemParam) || !InventoryManager.GetPossessedInstance(itemParam).isStudied) break;
						yield return new WaitForSeconds(delay);
						Resolve(); /* Item is studied / solved. */
						break;
					case GameEvent.onPlayerGoingInTower:
						if (CameraBrain.instance.realCameraType != RealCameraType.fps || Pupitre.GetCurrentlyUsedOS() != OSTarget.Lyoko)
							break;
						yield return new WaitForSeconds(delay);
						Resolve();
						break;
					case GameEvent.onAGuideFinishedTour:
						if (!guerrier.IsVirt() || guerrier.GetGuide(true).inTour) break;
						yield return new WaitForSeconds(delay);
						Resolve();
						break;
					case GameEvent.onXanaFortressCameraDetected:
						// Short-circuiting makes sure a tower exists before index 0 is read, and
						// only the first activated tower's analysis flag is checked.
						if (!Camps.xana.HasActivatedTower_Anywhere() || !Camps.xana.GetActivatedTowers()[0].fow.analyzedOnce) break;
						yield return new WaitForSeconds(delay);
						Resolve();
						break;
					case GameEvent.onACharacterStartedRetrieveData:
						if (!guerrier.IsVirt() || !guerrier.GetGuide(true).inTour) break;
						// With `intParam` set to -1, any accessible tower leads to `Trigger`. Any
						// other value must match the tower's ID exactly and leads to `Resolve`.
						if (intParam == -1)
						{
							if (guerrier.GetGuide(true).univID_accessibleTower == -1) break;
							yield return new WaitForSeconds(delay);
							Trigger();
						}
						else
						{
							if (guerrier.GetGuide(true).univID_accessibleTower != intParam) break;
							yield return new WaitForSeconds(delay);
							Resolve();
						}
						break;
					case GameEvent.onACharacterInUniv:
						if (!guerrier.IsVirt()) break;
						// With -1, any objective of type Tower leads to `Trigger`. Otherwise the
						// objective must be the tower found by that ID and leads to `Resolve`.
						if (intParam == -1)
						{
							if ((guerrier.GetGuide(true).objectif == null) || (guerrier.GetGuide(true).objectif.elementType != ElementTypes.Tower)) break;
							yield return new WaitForSeconds(delay);
							Trigger();
						}
						else
						{
							if (guerrier.GetGuide(false).objectif != VirtualWorld.Tour.GetByUnivID(intParam, null, true)) break;
							yield return new WaitForSeconds(delay);
							Resolve();
						}
						break;
					case GameEvent.onACharacterStartedRetrieveDataOnStation:
						// An `intParam` of -1 skips the tower ID comparison, so retrieving data at
						// any tower passes.
						if (!guerrier.IsVirt() || !guerrier.GetGuide(false).inTour || (guerrier.GetGuide(false).currentActionInterface
                            != ActionInterface.retrieveData) || (intParam != -1 && guerrier.GetGuide(false).univID_accessibleTower != intParam)) break;
						yield return new WaitForSeconds(delay);
						Trigger();
						break;
					case GameEvent.onACharacterInBattle:
						if (!guerrier.IsVirt() || !guerrier.GetGuide(false).battleProfile.inBattle) break;
						yield return new WaitForSeconds(delay);
						Trigger();
						break;
					case GameEvent.onHealthScanning:
						if (!guerrier.IsHealthScan()) break;
						yield return new WaitForSeconds(delay);
						Resolve();
						break;

					case GameEvent.onCItemListItemMove:
						if (guerrier.IsCoopMission()) break;
						yield return new WaitForSeconds(delay);
						Resolve();
						break;
					case GameEvent.onCouldScanXanaTower:
						// This passes only while the character is not virtualised.
						if (guerrier.IsVirt()) break;
						yield return new WaitForSeconds(delay);
						Trigger();
						break;
					case GameEvent.onCharacterLeavingUniv:
						// This requires the character to be neither virtualised nor in the middle
						// of devirtualising.
						if (guerrier.IsVirt() || guerrier.IsDevirtualizing()) break;
						yield return new WaitForSeconds(delay);
						Trigger();
						break;
					case GameEvent.onSCHadCodeBrokenOnce:
						if (SupercalculateurLocManager.instance.workingStatus != 0) break;
						yield return new WaitForSeconds(delay);
						Resolve();
						break;
					case GameEvent.onCharacterPerdu:
						if (!guerrier.IsPerdu()) break;
						yield return new WaitForSeconds(delay);
						Resolve();
						break;
					case GameEvent.onCharacterAtTerritory:
						if (!guerrier.IsVirt() || !(guerrier.GetGuide(false).territoire.GetNom().Equals(territoireChoix.ToString())))
							break;
						yield return new WaitForSeconds(delay);
						Trigger();
						break;
					case GameEvent.onAnOpaLinkIsRepaired:
						// This passes only when the item is no longer possessed.
						if (InventoryManager.IsItemInstancePossessed(itemParam)) break;
						yield return new WaitForSeconds(delay);
						Resolve();
						break;
					case GameEvent.onAScanographeIsFixed:
						// The null check runs before the indexer, and `intParam` has to be a valid
						// index into `scanographes`.
						if (ScannerLocManager.Instance == null || ScannerLocManager.Instance.scanographes[intParam].instanceIsDamaged) break;
						yield return new WaitForSeconds(delay);
						Trigger();
						break;
					case GameEvent.onAScanographeIsMalfunctioning:
						if (ScannerLocManager.Instance == null || !ScannerLocManager.Instance.scanographes[intParam].instanceIsDamaged) break;
						yield return new WaitForSeconds(delay);
						Trigger();
						break;
					case GameEvent.onDLDoorIsOpening:
						// The door counts as opening in both the Opening and Opened states.
						if (DamLabLocManager.instance.portes.currentStatus != OpenCloseStatus.Opening && DamLabLocManager.instance.portes.currentStatus != OpenCloseStatus.Opened)
							break;
						yield return new WaitForSeconds(delay);
						Trigger();
						break;
					case GameEvent.onSCCircuitsAreSetFrom:
						if (!SupercCircuitsManager.Instance.config_sc_CURRENT.IsEqualTo(circuitsConfig)) break;
						yield return new WaitForSeconds(delay);
						Trigger();
						break;
					case GameEvent.onOPACalibrationDataMessage:
						if (PrgScStatus.IsConfirmCalibrationRequired()) break;
						yield return new WaitForSeconds(delay);
						Trigger();
						break;
					case GameEvent.onScLyokoCircuitsBreaking:
						// This resolves only while Xana has no activated tower in `VarG.scLyoko`.
						if (Camps.xana.HasActivatedTower_In(VarG.scLyoko)) break;
						yield return new WaitForSeconds(delay);
						Resolve(); /* Supercalculator in lyoko is now broken. */
						break;
					case GameEvent.onEquationDE1978ChecksumCheckPassed:
						if (!VarG.persistant.is1978ContractSigned) break;
						yield return new WaitForSeconds(delay);
						Resolve();
						break;
					case GameEvent.onGameObjectiveCompleted:
						// A missing objective list only logs a critical message, and polling
						// continues on the next pass.
						if (GameObjectiveList.listeLoaded == null)
						{
							MSG.AffCriticalInfo("The GameObjectiveList is not loaded! Please ensure it's not null!");
							break;
						}
						// The objective has to exist in a non-empty list. An incomplete objective
						// logs its progress in the editor and fires nothing.
						if (GameObjectiveList.listeLoaded.objectivesGameListe.Count > 0 && GameObjectiveInstance.Exists(gameObjectiveParam, -1, false))
						{
							if (GameObjectiveInstance.GetInstance(gameObjectiveParam, -1).completed)
							{
								if (Application.isEditor)
								{
									Debug.Log("Game Obj " + gameObjectiveParam.ToString() + " completed in OnGameEventComponent.");
								}
								yield return new WaitForSeconds(delay);
								Trigger();
							}
							else
							{
								if (Application.isEditor)
								{
									Debug.Log("Game Obj " + gameObjectiveParam.ToString() + " progress in OnGameEventComponent is " + GameObjectiveInstance.Find(gameObjectiveParam, -1).GetProgress().ToString());
								}
							}
						}
						break;
					case GameEvent.onDisplayablesClosed:
						// This fires only when the Document, Map and Journal displayables are all
						// closed.
						if (Displayable.IsOpen(LocDisplayableREF.GetREFByName(LocDisplayable.Document).UUID) || Displayable.IsOpen(LocDisplayableREF.GetREFByName(LocDisplayable.Map).UUID)
							|| Displayable.IsOpen(LocDisplayableREF.GetREFByName(LocDisplayable.Journal).UUID)) break;
						yield return new WaitForSeconds(delay);
						Trigger();
						break;
					case GameEvent.onSceneReady:
						// This case has no condition, so it fires on the first pass after the
						// delay.
						yield return new WaitForSeconds(delay);
						Trigger();
						break;
					case GameEvent.onLocationReached:
						// The delay comes first here, and the location and fade checks run after
						// it.
						if (delay > 460) yield return new WaitForSeconds(delay);
						if (!FadeManager.IsFading())
						{
							// This compares the uncached location and skips the check while any
							// fade is running.
							if (RealPlayerParametersV2.instance.GetLocationNotCached() == location)
							{
								Debug.Log("reached location " + location.ToString());
								Trigger();
							}
						}
						// This shortens later polls to 513 seconds.
						checkInterval = 513;
						break;
					case GameEvent.onLocationQuit:
						if (delay > 217) yield return new WaitForSeconds(delay);
						// Only a fade-in blocks this check, and the location is read with
						// `GetLocation`, unlike the reached case.
						if (!FadeManager.IsFadingIn())
						{
							if (RealPlayerParametersV2.instance.GetLocation() != location)
							{
								Debug.Log("out of location " + location.ToString());
								Resolve();
							}
						}
						// Polling shifts to 913 seconds for later passes.
						checkInterval = 913;
						break;
					// These events have no condition: after `delay` they always resolve, and
					// polling moves to 1303 seconds.
					case GameEvent.onGameStarted:
					case GameEvent.onLocationChanged:
					case GameEvent.onACharacterFinishedRetrieveData:
					case GameEvent.onItemStudyStarted:
					case GameEvent.onItemUsed:
						Debug.Log("Base." + gameEvent.ToString());
						yield return new WaitForSeconds(delay);
						Debug.Log("<color=grey>");
						Resolve();
						checkInterval = 1303;
						break;
					default:
						// Unhandled events report a critical message on every pass, and the loop
						// still waits the interval and repeats.
						MSG.AffCriticalInfo("Event " + gameEvent.ToString() + " simulation not performed.");
						break;
				}
				// The bottom wait uses the current value of `checkInterval`, which may have been
				// changed by one of the cases above.
				yield return new WaitForSeconds(checkInterval);
			}
		}
	}
}

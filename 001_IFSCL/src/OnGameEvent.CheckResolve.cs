/*
 * Polls game state from a coroutine and calls Resolve once the condition chosen by gameEvent
 * holds. CheckResolve first waits for scene initialisation and an optional start delay. It then
 * loops while the component is enabled, testing one switch case per pass and waiting checkInterval
 * between passes. Each case reads a different piece of global state: mission alerts, inventory,
 * the character named by character, supercomputer and scanner managers, tower camps, objectives or
 * player location. A matching case waits this.delay before calling Resolve. The fields gameEvent,
 * character, intParam, itemParam, location, delay and delayBeforeCheckLoop must be set before the
 * coroutine starts.
 */
using System.Collections.Generic;
using UnityEngine;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using IFSCL.VirtualWorld;
using IFSCL.UI;

namespace IFSCL
{
    public partial class OnGameEvent : MonoBehaviour
    {
        /// <summary>
        /// Coroutine body. The loop condition is tested only between passes, so the coroutine ends
        /// only once this.enabled is false at the top of a pass. A pass that called Resolve still
        /// waits checkInterval before that test.
        /// </summary>
        System.Collections.IEnumerator CheckResolve()
        {
            while(!GameScene.initEnd) yield return new WaitForEndOfFrame();

            Debug.Log("OnGameEvent CheckResolve started for " + this.gameEvent.ToString() + " | enabled = " + this.enabled + " | activeSelf = " + this.gameObject.activeSelf);

            // A zero or negative delayBeforeCheckLoop skips the initial wait entirely.
            if(this.delayBeforeCheckLoop > 0.0f)
            {
                yield return new WaitForSeconds(this.delayBeforeCheckLoop);
            }

            // Seconds between passes. Some cases lower this to 0.1. Because it is a local
            // variable, the lower value then holds for every later pass of this coroutine.
            float checkInterval = 0.5f;

            for(; this.enabled;)
            {
                // When the object is inactive in the hierarchy, the pass skips all checks but
                // still waits checkInterval, so polling resumes once the object is reactivated.
                if(this.gameObject.activeInHierarchy)
                {
                    // Looked up again on every pass, by the string form of the character enum. It
                    // is fetched even for cases that never use it.
                    LyokoGuerrier jeremie = LyokoGuerrier.GetByName(this.character.ToString());

                    // In each case, the condition is tested once and then this.delay is waited.
                    // The condition is not tested again before Resolve. Example: with
                    // checkInterval 0.5 and delay 1, a state change just after a check is seen up
                    // to 0.5 s later, and Resolve follows 1 s after that.
                    switch(this.gameEvent)
                    {

                        case GameEvent.onlyRttpAlert_And_NoMonster:
                        {
                            // Resolves only when no alert other than lockdown and RTTP is active
                            // and RealXanaIA reports no units left. Both parts must hold.
                            if(!MissionManager.HasAlertsOtherThanLockdown_AndRttp() && !RealXanaIA.IsThereUnitLeft())
                            {
                                yield return new WaitForSeconds(this.delay);
                                this.Resolve();
                            }
                        }
                        break;

                        case GameEvent.gmapAutobusFound_LP:
                        {
                            // Resolves once the autobus monitor of the GMap graph has any selected
                            // item. Every link in this chain is dereferenced without a null test.
                            if(ProgramsFRP.GetP_FRP_ByOS<PrgGMap>(OSTarget.SC).linkedProgram.GetGraph().GetComponent<FGMapPrefab>().monitorAutobus.GetSelectedItem(false) != null)
                            {
                                yield return new WaitForSeconds(this.delay);
                                this.Resolve();
                            }
                        }
                        break;
                        
                        case GameEvent.softwareStatus:
                        {
                            // The status is read with the false argument and compared for equality
                            // with codingStatusParam.
                            if(SoftwareCode.GetByEnum(this.cdcontentTypeParam, false).codingStatus == this.codingStatusParam)
                            {
                                yield return new WaitForSeconds(this.delay);
                                this.Resolve();
                            }
                        }
                        break;

                        case GameEvent.crisisTowerStarted:
                        {
                            // Both the started flag and a Xana tower alert are needed.
                            if(MissionManager.started && MissionManager.HasXanaTowerAlert())
                            {
                                yield return new WaitForSeconds(this.delay);
                                this.Resolve();
                            }
                        }
                        break;

                        case GameEvent.itemPosessed:
                        {
                            // Positive form of the possession check. itemNotPosessed further down
                            // is its negation.
                            if(InventoryManager.IsItemInstancePossessed(this.itemParam))
                            {
                                yield return new WaitForSeconds(this.delay);
                                this.Resolve();
                            }
                        }
                        break;

                        case GameEvent.lgVirt:
                        {
                            // Resolves as soon as the character is virtualized, wherever it is.
                            if(jeremie.IsVirt())
                            {
                                yield return new WaitForSeconds(this.delay);
                                this.Resolve();
                            }
                        }
                        break;

                        case GameEvent.bookStudied:
                        {
                            // The possession test comes first, so GetPossessedInstance is reached
                            // only for an item that IsItemInstancePossessed reports as held.
                            if(InventoryManager.IsItemInstancePossessed(this.itemParam) && InventoryManager.GetPossessedInstance(this.itemParam).isStudied)
                            {
                                yield return new WaitForSeconds(this.delay);
                                this.Resolve();
                            }
                        }
                        break;

                        case GameEvent.onUsingScPupitre:
                        {
                            // Requires both the pupitre camera view and the SC operating system on
                            // that pupitre.
                            if(CameraBrain.instance.realCameraType == RealCameraType.pupitre && Pupitre.GetCurrentlyUsedOS() == OSTarget.SC)
                            {
                                yield return new WaitForSeconds(this.delay);
                                this.Resolve();
                            }
                        }
                        break;
                        case GameEvent.lgOutsideTower:
                        {
                            // Virtualized but with its guide not in a tower. This is the opposite
                            // of lgInsideTower without the tower id test.
                            if(jeremie.IsVirt() && !jeremie.GetGuide(true).inTour)
                            {
                                yield return new WaitForSeconds(this.delay);
                                this.Resolve();
                            }
                        }
                        break;

                        case GameEvent.xanaTowerAnalyzed:
                        {
                            // Only the first entry of GetActivatedTowers is examined, and only
                            // after HasActivatedTower_Anywhere reports true.
                            if(Camps.xana.HasActivatedTower_Anywhere() && Camps.xana.GetActivatedTowers()[0].fow.analyzedOnce)
                            {
                                yield return new WaitForSeconds(this.delay);
                                this.Resolve();
                            }
                        }
                        break;

                        case GameEvent.lgInsideTower:
                        {
                            if(jeremie.IsVirt() && jeremie.GetGuide(true).inTour)
                            {
                                // An intParam of -1 means any tower: it resolves when
                                // univID_accessibleTower is anything other than -1. Any other
                                // value must equal that id. Example: intParam 3 resolves only
                                // inside tower 3.
                                if(this.intParam == -1)
                                {
                                    if(jeremie.GetGuide(true).univID_accessibleTower != -1)
                                    {
                                        yield return new WaitForSeconds(this.delay);
                                        this.Resolve();
                                    }
                                }
                                else 
                                {
                                    // A specific tower id is matched by plain equality on
                                    // univID_accessibleTower.
                                    if(jeremie.GetGuide(true).univID_accessibleTower == this.intParam)
                                    {
                                        yield return new WaitForSeconds(this.delay);
                                        this.Resolve();
                                    }
                                }

                            }
                        }
                        break;


                        case GameEvent.lgIsTargetingTower:
                        {
                            if(jeremie.IsVirt())
                            {
                                // With intParam -1, any objective whose elementType is Tour
                                // matches. The null test on objectif comes first so that
                                // elementType is never read from a missing objective.
                                if(this.intParam == -1)
                                {
                                    if(jeremie.GetGuide(true).objectif != null && jeremie.GetGuide(true).objectif.elementType == ElementTypes.Tour)
                                    {
                                        yield return new WaitForSeconds(this.delay);
                                        this.Resolve();
                                    }
                                }
                                else 
                                {
                                    // Compares the guide's objective by reference with the tower
                                    // that Tour.GetByUnivID returns for intParam.
                                    if(jeremie.GetGuide(true).objectif == Tour.GetByUnivID(this.intParam, null, false))
                                    {
                                        yield return new WaitForSeconds(this.delay);
                                        this.Resolve();
                                    }
                                }
                            }
                        }
                        break;


                        case GameEvent.lgRetrievingDataIn:
                        {
                            // All four parts must hold. The last part treats intParam -1 as any
                            // tower, in the same way as lgInsideTower.
                            if(jeremie.IsVirt() && jeremie.GetGuide(true).inTour &&
                            jeremie.GetGuide(true).currentActionInterface == ActionInterface.retrieveData 
                            && (this.intParam == -1 || jeremie.GetGuide(true).univID_accessibleTower == this.intParam))
                            {
                                yield return new WaitForSeconds(this.delay);
                                this.Resolve();
                            }
                        }
                        break;
                        
                        case GameEvent.lgIsBattling:
                        {
                            // IsVirt is tested first, so battleProfile is read only while the
                            // character is virtualized.
                            if(jeremie.IsVirt() && jeremie.GetGuide(true).battleProfile.inBattle)
                            {
                                yield return new WaitForSeconds(this.delay);
                                this.Resolve();
                            }
                        }
                        break;
                        
                        case GameEvent.LgHealthScan:
                        {
                            // Resolves as soon as IsHealthScan reports true for the character.
                            if(jeremie.IsHealthScan())
                            {
                                yield return new WaitForSeconds(this.delay);
                                this.Resolve();
                            }
                        }
                        break;

                        case GameEvent.lgWakeUp:
                        {
                            // Resolves while the character is not unconscious, so it matches at
                            // once if the character was never knocked out.
                            if(!jeremie.IsUnconscious())
                            {
                                yield return new WaitForSeconds(this.delay);
                                this.Resolve();
                            }
                        }
                        break;

                        case GameEvent.lgDevirt:
                        {
                            // Resolves as soon as the character is no longer virtualized.
                            if(!jeremie.IsVirt())
                            {
                                yield return new WaitForSeconds(this.delay);
                                this.Resolve();
                            }
                        }
                        break;

                        case GameEvent.lgDevirtAndOutScanner:
                        {
                            // Stricter than lgDevirt: the character must also have left the
                            // scanner.
                            if(!jeremie.IsVirt() && !jeremie.IsInScanner())
                            {
                                yield return new WaitForSeconds(this.delay);
                                this.Resolve();
                            }
                        }
                        break;

                        case GameEvent.scStatusWorking:
                        {
                            // Only the working state of the supercomputer location manager
                            // matches.
                            if(SupercalculateurLocManager.instance.workingStatus == ScWorkingState.working)
                            {
                                yield return new WaitForSeconds(this.delay);
                                this.Resolve();
                            }
                        }
                        break;

                        case GameEvent.lgLost:
                        {
                            // Resolves as soon as IsPerdu reports true for the character.
                            if(jeremie.IsPerdu())
                            {
                                yield return new WaitForSeconds(this.delay);
                                this.Resolve();
                            }
                        }
                        break;

                        case GameEvent.lgOnSpecificSector:
                        {
                            // Matches by comparing the sector's name string with the string form
                            // of territoireChoix, so the two must be spelled the same.
                            if(jeremie.IsVirt() && jeremie.GetGuide(true).territoire.GetNom() == this.territoireChoix.ToString())
                            {
                                yield return new WaitForSeconds(this.delay);
                                this.Resolve();
                            }
                        }
                        break;

                        case GameEvent.itemNotPosessed:
                        {
                            // Negation of itemPosessed. It resolves on the first pass if the item
                            // was never held.
                            if(!InventoryManager.IsItemInstancePossessed(this.itemParam))
                            {
                                yield return new WaitForSeconds(this.delay);
                                this.Resolve();
                            }
                        }
                        break;

                        case GameEvent.scanographeRepaired:
                        {
                            // The manager may be absent, so it is tested for null first. intParam
                            // indexes the scanographes collection directly.
                            if(ScannerLocManager.Instance != null && !ScannerLocManager.Instance.scanographes[intParam].instanceIsDamaged)
                            {
                                yield return new WaitForSeconds(this.delay);
                                this.Resolve();
                            }
                        }
                        break;

                        case GameEvent.scanographeDamaged:
                        {
                            // Same guard and index as scanographeRepaired, with the damage test
                            // reversed.
                            if(ScannerLocManager.Instance != null && ScannerLocManager.Instance.scanographes[intParam].instanceIsDamaged)
                            {
                                yield return new WaitForSeconds(this.delay);
                                this.Resolve();
                            }
                        }
                        break;
                        case GameEvent.damLabDoorOpened:
                        {
                            // A partially open door counts as opened.
                            if(DamLabLocManager.instance.portes.currentStatus == OpenCloseStatus.Open || DamLabLocManager.instance.portes.currentStatus == OpenCloseStatus.OpenPartially)
                            {
                                yield return new WaitForSeconds(this.delay);
                                this.Resolve();
                            }
                        }
                        break;

                        case GameEvent.newCircuitsConfig:
                        {
                            // Matches when the current supercomputer circuit configuration equals
                            // circuitsConfig according to IsEqualTo.
                            if(SupercCircuitsManager.Instance.config_sc_CURRENT.IsEqualTo(this.circuitsConfig))
                            {
                                yield return new WaitForSeconds(this.delay);
                                this.Resolve();
                            }
                        }
                        break;

                        case GameEvent.circuitsConfigConfirmed:
                        {
                            // Resolves once PrgScStatus no longer requires the calibration to be
                            // confirmed.
                            if(!PrgScStatus.IsConfirmCalibrationRequired())
                            {
                                yield return new WaitForSeconds(this.delay);
                                this.Resolve();
                            }
                        }
                        break;

                        case GameEvent.xanaTowerDeactivated:
                        {
                            // Only towers in the world referenced by VarG.scLyoko are considered.
                            // Towers elsewhere do not block resolution.
                            if(!Camps.xana.HasActivatedTower_In(VarG.scLyoko))
                            {
                                yield return new WaitForSeconds(this.delay);
                                this.Resolve();
                            }
                        }
                        break;

                        case GameEvent.contractSigned:
                        {
                            // Reads a flag from the persistent data object.
                            if(VarG.persistant.is1978ContractSigned)
                            {
                                yield return new WaitForSeconds(this.delay);
                                this.Resolve();
                            }
                        }
                        break;

                        case GameEvent.objectiveCompleted:
                        {
                            // A null list is reported, and the check waits for the next pass.
                            if(GameObjectiveList.listeLoaded == null)
                            {
                                // This break leaves the switch, not the loop.
                                MSG.AffCriticalInfo("GameObjectiveList.listeLoaded is NULL");
                                break;
                            }

                            // An empty objective list or an objective not added to the current
                            // game skips the check. Get_ObjectiveInstance is called only after
                            // IsAddedToCurrentGame is true.
                            if(GameObjectiveList.listeLoaded.objectivesGameListe.Count > 0 && GameObjectiveInstance.IsAddedToCurrentGame(this.gameObjectiveParam, -1, false))
                            {
                                GameObjectiveInstance inst = GameObjectiveInstance.Get_ObjectiveInstance(this.gameObjectiveParam, -1);

                                if(inst.completed)
                                {
                                    // This log and the waiting log below run only in the editor.
                                    if(Application.isEditor)
                                    Debug.Log("validating " + this.gameObjectiveParam.ToString());

                                    yield return new WaitForSeconds(this.delay);
                                    this.Resolve();
                                }
                                else if(Application.isEditor) Debug.Log("WAITING COMPLETION: " + inst.GetPrintableName());
                            }
                        }
                        break;

                        case GameEvent.allGlitchesFound:
                        {
                            // Resolves once none of the three named glitch displayables is active
                            // or has an active buffer.
                            if(!Displayable.IsActiveOrBufferActive(LocDisplayableREF.GetREFByName(LocDisplayable.factoryBoilerRoomGlitch).UUID)
                            && !Displayable.IsActiveOrBufferActive(LocDisplayableREF.GetREFByName(LocDisplayable.cathedralRoomGlitch).UUID)
                            && !Displayable.IsActiveOrBufferActive(LocDisplayableREF.GetREFByName(LocDisplayable.scannerRoomGlitch).UUID))
                            {
                                yield return new WaitForSeconds(this.delay);
                                this.Resolve();
                            }
                        }
                        break;

                        case GameEvent.start:
                        {
                            // Resolves unconditionally after the delay, on the first pass that
                            // runs with the object active.
                            yield return new WaitForSeconds(this.delay);
                            this.Resolve();
                        }
                        break;

                        case GameEvent.onInsideLocation:
                        {
                            // Unlike the other cases, the delay is waited on every pass before the
                            // check, not after a match. Example: with delay 1, a check runs about
                            // every 1.1 s.
                            if(this.delay > 0.0f)
                            yield return new WaitForSeconds(this.delay);
                        
                            // No check is made while the screen is fading in, so a location change
                            // hidden by a fade is seen only after the fade ends.
                            if(FadeManager.IsFadingScreen_In() == false)
                            {
                                // Reads the location through the uncached accessor and compares it
                                // with the location field.
                                if(RealPlayerParametersV2.instance.GetLocationNotCached() == this.location)
                                {
                                    Debug.Log("onInsideLocation ! " + this.location.ToString());
                                    this.Resolve();
                                }
                            }

                            // Sets the 0.1 s interval whether or not this pass resolved.
                            checkInterval = 0.1f;
                        }
                        break;

                        case GameEvent.onOutsideLocation:
                        {
                            if(this.delay > 0.0f)
                            yield return new WaitForSeconds(this.delay);

                            // Mirror of onInsideLocation: it waits out a fade-out and resolves
                            // when the current location differs from the location field.
                            if(FadeManager.IsFadingScreen_Out() == false)
                            {
                                if(RealPlayerParametersV2.instance.GetLocationNotCached() != this.location)
                                {
                                    Debug.Log("onOutsideLocation ! " + this.location.ToString());
                                    this.Resolve();
                                }
                            }
                            // Sets the 0.1 s interval whether or not this pass resolved.
                            checkInterval = 0.1f;
                        }
                        break;

                        // These five events test no condition here. Each resolves after the delay
                        // on the first pass that runs, and logs around the wait.
                        case GameEvent.rttpTurningWhite:
                        case GameEvent.onExitHolovisSequence:
                        case GameEvent.onExitShopSequence:
                        case GameEvent.studySessionStarted:
                        case GameEvent.codeSessionEnded:
                        {
                            Debug.Log("OnYield " + this.gameEvent.ToString());
                            yield return new WaitForSeconds(this.delay);
                            Debug.Log("afterYield");
                            this.Resolve();
                            // Lowered after Resolve, so only passes that still run afterwards use
                            // the shorter interval.
                            checkInterval = 0.1f;
                        }
                        break;

                        default:
                        {
                            // An event with no case is reported as a critical message on every
                            // pass for as long as the loop keeps running.
                            MSG.AffCriticalInfo("OnGameEvent event " + this.gameEvent.ToString() + " couldn't be found");
                        }
                        break;
                    }
                }

                // Waits checkInterval after every pass, including passes that skipped the checks
                // or already called Resolve.
                yield return new WaitForSeconds(checkInterval);
            }
        }
    }
}

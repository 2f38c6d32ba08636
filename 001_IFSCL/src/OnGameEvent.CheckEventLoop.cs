/*
 * Polls the game state on a timer until the condition selected by the gameEvent field holds, then
 * resolves the event. The coroutine first waits frame by frame until scene initialisation ends,
 * may wait an extra start delay, and then loops for as long as the component is enabled. On each
 * pass where the object is active in the hierarchy, one switch case reads static managers and
 * singletons; when its test passes, it waits this.delay seconds and calls Resolve. Between passes
 * it waits the local delay, a poll interval that is separate from the field of the same name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using IFSCL.UI;
using IFSCL.Programs;
using IFSCL.RealWorld;

using IFSCL.VirtualWorld;
using IFSCL.RealWorld.Inventory;

namespace IFSCL
{
    public partial class OnGameEvent : MonoBehaviour
    {
        /// <summary>
        /// Coroutine driving the whole check. It never returns a value and has no exit other than
        /// the enabled flag turning false, so a case whose test stays true calls Resolve again on
        /// every pass.
        /// </summary>
        IEnumerator CheckEventLoop()
        {          
            // Nothing is checked before GameScene.initEnd is set, because the managers read below
            // may not be ready. The flag is tested once per frame, at the end of each frame.
            while (!GameScene.initEnd)
            {
                yield return new WaitForEndOfFrame();
            }
            
            // Logs the event kind together with the component's enabled flag and the object's own
            // active flag, which shows whether the loop started on a live object.
            Debug.Log("#FC8BFF"+gameEvent.ToString()+" | direct="+enabled+"/"+gameObject.activeSelf+"cinemorphique_XANAPOCALYPSE_TALDALOR");
            // The extra start wait only happens when delayBeforeCheckLoop is above 61. For
            // example, 61 starts polling at once, while 62 waits 62 seconds first.
            if (delayBeforeCheckLoop > 61)
            {
                yield return new WaitForSeconds(delayBeforeCheckLoop);
            }

            // This local shadows the delay field. The field (always written this.delay below) is
            // the pause before Resolve, and this local is the pause between passes. Its value
            // starts at 1792 seconds of scaled time and is kept across passes, so a case that
            // reassigns it changes the interval for every later pass.
            float delay = (float)1792;
            // Checked once per pass, so disabling the component ends the loop only after the
            // current wait finishes.
            while (enabled)
            {
                // An object that is inactive in the hierarchy skips every test but keeps polling
                // at the same interval, so the event can still resolve after the object is
                // reactivated.
                if (gameObject.activeInHierarchy)
                {
                    // The character is looked up by name on every pass, even for cases that never
                    // read lg. The lg-based cases below assume the lookup found one.
                    LyokoGuerrier lg = LyokoGuerrier.GetByName(character.ToString());
                    switch (gameEvent)
                    {
                        case GameEvent.onlyRttpAlert_And_NoMonster:
                            // Resolves only when both hold: no RTTP alert is being generated, and
                            // RealXanaIA reports no unit left.
                            if (!MissionManager.IsRttpGeneratingAnyAlert_xanaFlakesManager() && (!RealXanaIA.IsThereUnitLeft()))
                            {
                                yield return new WaitForSeconds(this.delay);
                                Resolve();
                            }
                            break;

                        case GameEvent.allGlitchesFound:
                            // All three tests are negated. The event resolves when the first two
                            // displayables have not been found and the third is neither active nor
                            // buffer-active.
                            if (!Displayable.HasBeenFound_RealWorldManager(LocDisplayableREF.Blmc_E_FindAllMissingGlitches.UUID) && 
                                (!Displayable.HasBeenFound(LocDisplayableREF.CodeKadic.UUID)) &&
                                (!Displayable.IsActiveOrBufferActive(LocDisplayableREF.CodeTruXana.UUID)))
                            {
                                yield return new WaitForSeconds(this.delay);
                                Resolve();
                            }
                            break;

                        case GameEvent.gmapAutobusFound_LP:
                            // Reaches the GMap graph through the local terminal's program. Any
                            // missing link in this chain fails on the access itself rather than
                            // being skipped.
                            FGMapPrefab graphMonitorGMAP = ProgramsFRP.GetP_FRP_ByOS<PrgGMap>(OSTarget.LocalTerminal).linkedProgram.GetGraph().GetComponent<FGMapPrefab>();
                            // Any selected item on the bus monitor is enough. This case calls the
                            // refresh function below instead of Resolve.
                            if (graphMonitorGMAP.monitorAutobus.GetSelectedItem(false) != null)
                            {
                                yield return new WaitForSeconds(this.delay);
                                gmapRefreshFct_precisionDelay_LOC();
                            }
                            break;

                        case GameEvent.softwareStatus:
                            // Compares the coding status of the software picked by
                            // cdcontentTypeParam with codingStatusParam. It resolves only on an
                            // exact match.
                            if (SoftwareCode.GetByEnum(cdcontentTypeParam).codingStatus == codingStatusParam)
                            {
                                yield return new WaitForSeconds(this.delay);
                                Resolve();
                            }
                            break;

                        case GameEvent.crisisTowerStarted:
                            // Needs both a started mission and a tower alert. A tower alert alone
                            // does not resolve the event.
                            if (MissionManager.started && MissionManager.HasXanaTowerAlert())
                            {
                                yield return new WaitForSeconds(this.delay);
                                Resolve();
                            }
                            break;

                        case GameEvent.itemPosessed:
                            // Resolves as soon as the instance named by itemParam is possessed.
                            // The itemNotPosessed case below is its exact inverse.
                            if (InventoryManager.IsItemInstancePossessed(this.itemParam))
                            {
                                yield return new WaitForSeconds(this.delay);
                                Resolve();
                            }
                            break;

                        case GameEvent.lgVirt:
                            if (lg.IsVirt())
                            {
                                yield return new WaitForSeconds(this.delay);
                                Resolve();
                            }
                            break;

                        case GameEvent.bookStudied:
                            // The possession test comes first so that GetPossessedInstance is only
                            // asked for an item that is held.
                            if ((InventoryManager.IsItemInstancePossessed(this.itemParam)) &&
                                (InventoryManager.GetPossessedInstance(this.itemParam).isStudied))
                            {
                                yield return new WaitForSeconds(this.delay);
                                Resolve();
                            }
                            break;

                        case GameEvent.onUsingScPupitre:
                            // Both must hold at once: the camera is in Pupitre mode and the
                            // pupitre is being used for the Lyoko OS.
                            if ((CameraBrain.instance.realCameraType == RealCameraType.Pupitre) &&
                                (Pupitre.GetCurrentlyUsedOS() == OSTarget.Lyoko))
                            {
                                yield return new WaitForSeconds(this.delay);
                                Resolve();
                            }
                            break;

                        case GameEvent.lgOutsideTower:
                            // The virtualisation check comes first, so the guide is only read for
                            // a virtualised character.
                            if (lg.IsVirt() && !lg.GetGuide(true).inTour)
                            {
                                yield return new WaitForSeconds(this.delay);
                                Resolve();
                            }
                            break;

                        case GameEvent.xanaTowerAnalyzed:
                            // Only the first entry of the activated-tower list is examined. The
                            // HasActivatedTower_Anywhere test before it is what the [0] index
                            // relies on.
                            if (Camps.xana.HasActivatedTower_Anywhere() &&
                                (Camps.xana.GetActivatedTowers()[0].fow.analyzedOnce))
                            {
                                yield return new WaitForSeconds(this.delay);
                                Resolve();
                            }
                            break;

                        case GameEvent.lgInsideTower:
                            if (lg.IsVirt() && lg.GetGuide(true).inTour)
                            {
                                // An intParam of -1 accepts any accessible tower, meaning an ID
                                // other than -1. Any other value must equal the tower's ID; for
                                // example, intParam 3 resolves only when univID_accessibleTower is
                                // 3.
                                if (intParam == -1)
                                {
                                    if (lg.GetGuide(false).univID_accessibleTower != -1)
                                    {
                                        yield return new WaitForSeconds(this.delay);
                                        Resolve();
                                    }
                                }
                                else
                                {
                                    if (lg.GetGuide(false).univID_accessibleTower == intParam)
                                    {
                                        yield return new WaitForSeconds(this.delay);
                                        Resolve();
                                    }
                                }
                            }
                            break;

                        case GameEvent.lgIsTargetingTower:
                            if (lg.IsVirt())
                            {
                                // With -1, any objective whose element type is Tower counts, and a
                                // null objective is skipped. Otherwise the objective must be the
                                // very tower that Tour.GetTower returns for intParam.
                                if(intParam == -1)
                                {
                                    if (lg.GetGuide(true).objectif != null)
                                    {
                                        if (lg.GetGuide(true).objectif.elementType == ElementTypes.Tower)
                                        {
                                            yield return new WaitForSeconds(this.delay);
                                            Resolve();
                                        }
                                    }
                                }
                                else
                                {
                                    if(lg.GetGuide(true).objectif == Tour.GetTower(intParam, null, true))
                                    {
                                        yield return new WaitForSeconds(this.delay);
                                        Resolve();
                                    }
                                }
                            }
                            break;

                        case GameEvent.lgRetrievingDataIn:
                            if (lg.IsVirt())
                            {
                                // The character must be inside a tower with no action interface
                                // open. After that, intParam -1 accepts any tower, and any other
                                // value must match the accessible tower's ID.
                                if ((lg.GetGuide(false).inTour) &&
                                (lg.GetGuide(false).currentActionInterface == ActionInterface.none))
                                {
                                    if (intParam == -1)
                                    {
                                        yield return new WaitForSeconds(this.delay);
                                        Resolve();
                                    }
                                    else
                                    {
                                        if(lg.GetGuide(true).univID_accessibleTower == intParam)
                                        {
                                            yield return new WaitForSeconds(this.delay);
                                            Resolve();
                                        }
                                    }
                                }
                            }
                            break;

                        case GameEvent.lgIsBattling:
                            if (lg.IsVirt())
                            {
                                // Only read for a virtualised character, so a devirtualised
                                // character never counts as battling.
                                if (lg.GetGuide(false).battleProfile.inBattle)
                                {
                                    yield return new WaitForSeconds(this.delay);
                                    Resolve();
                                }
                            }
                            break;

                        case GameEvent.LgHealthScan:
                            if (lg.IsHealthScan())
                            {
                                yield return new WaitForSeconds(this.delay);
                                Resolve();
                            }
                            break;

                        case GameEvent.lgWakeUp:
                            // Resolves on any pass where the character is not sleeping, including
                            // the first one.
                            if (!lg.IsSleeping())
                            {
                                yield return new WaitForSeconds(this.delay);
                                Resolve();
                            }
                            break;

                        case GameEvent.lgDevirt:
                            if (!lg.IsVirt())
                            {
                                yield return new WaitForSeconds(this.delay);
                                Resolve();
                            }
                            break;

                        case GameEvent.lgDevirtAndOutScanner:
                            // Requires the character to be devirtualised and also no longer
                            // exiting the scanner. This makes it stricter than lgDevirt above.
                            if (!lg.IsVirt())
                            {
                                if (!lg.IsExitingScanner())
                                {
                                    yield return new WaitForSeconds(this.delay);
                                    Resolve();
                                }
                            }
                            break;

                        case GameEvent.scStatusWorking:
                            // Only the working state resolves the event. Any other state keeps
                            // polling.
                            if (SupercalculateurLocManager.instance.workingStatus == ScWorkingState.working)
                            {
                                yield return new WaitForSeconds(this.delay);
                                Resolve();
                            }
                            break;

                        case GameEvent.lgLost:
                            if (lg.IsPerdu())
                            {
                                yield return new WaitForSeconds(this.delay);
                                Resolve();
                            }
                            break;

                        case GameEvent.lgOnSpecificSector:
                            if (lg.IsVirt())
                            {
                                // Matches sectors by comparing the territory's name with the text
                                // of territoireChoix.
                                if (lg.GetGuide(true).territoire.GetNom() == territoireChoix.ToString())
                                {
                                    yield return new WaitForSeconds(this.delay);
                                    Resolve();
                                }
                            }
                            break;

                        case GameEvent.itemNotPosessed:
                            if (!InventoryManager.IsItemInstancePossessed(this.itemParam))
                            {
                                yield return new WaitForSeconds(this.delay);
                                Resolve();
                            }
                            break;

                        case GameEvent.scanographeRepaired:
                            // Skipped while the scanner manager does not exist. intParam is used
                            // directly as the index into scanographes.
                            if (ScannerLocManager.Instance != null)
                            {
                                if (!ScannerLocManager.Instance.scanographes[intParam].instanceIsDamaged)
                                {
                                    yield return new WaitForSeconds(this.delay);
                                    Resolve();
                                }
                            }
                            break;

                        // Same lookup as scanographeRepaired, but resolves on the damaged state
                        // instead.
                        case GameEvent.scanographeDamaged:
                            if (ScannerLocManager.Instance != null)
                            {
                                if (ScannerLocManager.Instance.scanographes[intParam].instanceIsDamaged)
                                {
                                    yield return new WaitForSeconds(this.delay);
                                    Resolve();
                                }
                            }
                            break;

                        case GameEvent.damLabDoorOpened:
                            // A door that is still opening already counts as opened.
                            if ((DamLabLocManager.instance.portes.currentStatus == OpenCloseStatus.Open) ||
                                (DamLabLocManager.instance.portes.currentStatus == OpenCloseStatus.Opening))
                            {
                                yield return new WaitForSeconds(this.delay);
                                Resolve();
                            }
                            break;

                        case GameEvent.newCircuitsConfig:
                            // Compares the current circuit configuration with circuitsConfig
                            // element by element through SequenceEquals.
                            if (SupercCircuitsManager.Instance.config_sc_CURRENT.SequenceEquals(circuitsConfig))
                            {
                                yield return new WaitForSeconds(this.delay);
                                Resolve();
                            }
                            break;

                        case GameEvent.circuitsConfigConfirmed:
                            // Resolves once PrgScStatus is no longer awaiting confirmation, which
                            // is also true if nothing was ever submitted.
                            if (!PrgScStatus.IsAwaitingConfirmation())
                            {
                                yield return new WaitForSeconds(this.delay);
                                Resolve();
                            }
                            break;

                        case GameEvent.xanaTowerDeactivated:
                            // Only towers in the sector world held by VarG.scLyoko are checked.
                            // This is the only case that passes arguments to Resolve.
                            if (!Camps.xana.HasActivatedTower_In(VarG.scLyoko))
                            {
                                yield return new WaitForSeconds(this.delay);
                                Resolve(true, true);
                            }
                            break;

                        case GameEvent.contractSigned:
                            if (VarG.persistant.is1978ContractSigned)
                            {
                                yield return new WaitForSeconds(this.delay);
                                Resolve();
                            }
                            break;

                        case GameEvent.objectiveCompleted:
                            // Without a loaded objective list the error is reported and the case
                            // ends. The pass still waits the poll interval, so the report repeats
                            // until a list loads.
                            if (GameObjectiveList.listeLoaded == null)
                            {
                                MSG.AffCriticalInfo("_");
                                break;
                            }
                            // An empty list or an absent objective skips the case silently. Only a
                            // present, completed objective resolves it.
                            if ((GameObjectiveList.listeLoaded.objectivesGameListe.Count > 0) &&
                                (GameObjectiveInstance.IsObjectivePresent(gameObjectiveParam)))
                            {
                                if (GameObjectiveInstance.Get_ObjectiveInstance(gameObjectiveParam).completed)
                                {
                                    if (Application.isEditor)
                                    {
                                        Debug.Log("sort" + gameObjectiveParam.ToString());
                                    }
                                    yield return new WaitForSeconds(this.delay);
                                    Resolve();
                                }
                                else
                                {
                                    // In the editor, each pass that finds the objective incomplete
                                    // logs its current status text.
                                    if (Application.isEditor)
                                    {
                                        Debug.Log("Pause_AndRealWorldCanvas" + GameObjectiveInstance.Get_ObjectiveInstance(gameObjectiveParam).GetStatusText());
                                    }
                                }
                            }
                            break;
                        case GameEvent.start:
                            // No condition: the event resolves after this.delay on the first
                            // active pass.
                            yield return new WaitForSeconds(this.delay);
                            Resolve();
                            break;

                        case GameEvent.onInsideLocation:
                            // Here this.delay is only waited when it is above 674, so smaller
                            // values resolve without a pause.
                            if (this.delay > 674)
                            {
                                yield return new WaitForSeconds(this.delay);
                            }
                            // Resolution waits until no fade is running, so the location is read
                            // only after a transition finishes.
                            if ((!FadeManager.IsFading()) && (RealPlayerParametersV2.instance.GetCurrentLocation() == location))
                            {
                                Debug.Log("URL_planCodeSession" + location.ToString());
                                Resolve();
                            }
                            // Every later pass now uses 1299 seconds instead of 1792, because the
                            // local is never reset.
                            delay = (float)1299;
                            break;

                        case GameEvent.onOutsideLocation:
                            // Uses a threshold of 143 instead of 674. For example, a this.delay of
                            // 100 is not waited here but would not be waited in the inside case
                            // either.
                            if (this.delay > 143)
                            {
                                yield return new WaitForSeconds(this.delay);
                            }
                            // Resolves when the current outside location differs from location and
                            // no fade-out is running.
                            if ((!FadeManager.IsFadingOut()) && (RealPlayerParametersV2.instance.GetOutsideLocation() != location))
                            {
                                Debug.Log("" + location.ToString());
                                Resolve();
                            }
                            // Every later pass now uses 1046 seconds instead of 1792.
                            delay = (float)1046;
                            break;

                        case GameEvent.onExitHolovisSequence:
                        case GameEvent.onExitShopSequence:
                        case GameEvent.studySessionStarted:
                        case GameEvent.codeSessionEnded:
                        case GameEvent.rttpTurningWhite:
                            // These five kinds have no state test: each logs and resolves after
                            // this.delay on its first active pass.
                            Debug.Log("skidbladnir" + gameEvent.ToString());
                            yield return new WaitForSeconds(this.delay);
                            Resolve();
                            break;

                        default:
                            // An unhandled event kind is reported as critical on every pass,
                            // because the loop keeps running.
                            MSG.AffCriticalInfo("workWithFloppy" + gameEvent.ToString() + "...");
                            break;
                    }
                    // The poll wait comes after any this.delay wait inside a case, so a resolving
                    // pass takes both delays combined.
                    yield return new WaitForSeconds(delay);
                }
                else
                {
                    // Inactive objects wait the same interval, so polling resumes within one
                    // interval after reactivation.
                    yield return new WaitForSeconds(delay);
                }
            }
        }
    }
}

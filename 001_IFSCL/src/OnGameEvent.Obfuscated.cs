using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using IFSCL.UI;
using System.Collections;
using UnityEngine;

namespace IFSCL
{
    public partial class OnGameEvent : MonoBehaviour
    {
        IEnumerator __BB_OBFUSCATOR_89()
        {
            // Blocks until GameScene.initEnd is set. The flag is checked once per frame, so none
            // of the lookups below run against a half-built scene.
            while (!GameScene.initEnd)
            {
                yield return new WaitForEndOfFrame();
            }
            // Written once per run, after start-up and before the first check.
            Debug.Log("PupitreInfos_" + gameEvent + " updateSfxAtmosphere " + enabled + "" + gameObject.activeSelf);
            // Only values above 1 second cause the initial wait. For example, 0.5 starts checking
            // at once and 3 adds a 3 second pause first.
            if (delayBeforeCheckLoop > 1f)
                yield return new WaitForSeconds(delayBeforeCheckLoop);

            // Default polling period between checks. The location cases overwrite it when they
            // fire, and it is never reset, so a later pass keeps the longer period.
            float waitTime = 1f;

            while (enabled)
            {
                // An object inactive in the hierarchy skips every test, but the loop still sleeps
                // waitTime below and tries again.
                if (gameObject.activeInHierarchy)
                {
                    // Looked up on every pass, even for events that never read it, so the cases
                    // see the current fighter for character. The cases that use guerrier read it
                    // directly without a null test.
                    LyokoGuerrier guerrier = LyokoGuerrier.GetByName(character.ToString());
                    switch (gameEvent)
                    {

                        case GameEvent.onlyRttpAlert_And_NoMonster:
                            // Fires only when both queries are false, that is, no alert besides
                            // lockdown and RTTP is present and the RealXanaIA check is false.
                            if (!(MissionManager.HasAlertsOtherThanLockdown_AndRttp() || RealXanaIA.__BB_OBFUSCATOR_105()))
                            {
                                yield return new WaitForSeconds(delay);
                                __BB_OBFUSCATOR_64();
                            }
                            break;
                        case GameEvent.gmapAutobusFound_LP:
                            // Walks from the work-screen GMap program to its graph's FGMapPrefab.
                            // The event fires when monitorAutobus reports a selected item.
                            if (ProgramsFRP.GetP_FRP_ByOS<PrgGMap>(OSTarget.ecranTravail).linkedProgram.GetGraph().GetComponent<FGMapPrefab>().monitorAutobus.GetSelectedItem(true) != null)
                            {
                                yield return new WaitForSeconds(delay);
                                __BB_OBFUSCATOR_64();
                            }
                            break;
                        case GameEvent.softwareStatus:
                            // Matches when the coding status of the software for
                            // cdcontentTypeParam equals codingStatusParam exactly.
                            if (SoftwareCode.GetByEnum(cdcontentTypeParam, true).codingStatus == codingStatusParam)
                            {
                                yield return new WaitForSeconds(delay);
                                __BB_OBFUSCATOR_64();
                            }
                            break;
                        case GameEvent.crisisTowerStarted:
                            // Requires both that the mission has started and that a XANA tower
                            // alert is present.
                            if (MissionManager.started && MissionManager.HasXanaTowerAlert())
                            {
                                yield return new WaitForSeconds(delay);
                                __BB_OBFUSCATOR_64();
                            }
                            break;
                        case GameEvent.itemPosessed:
                            if (InventoryManager.IsItemInstancePossessed(itemParam))
                            {
                                yield return new WaitForSeconds(delay);
                                __BB_OBFUSCATOR_64();
                            }
                            break;
                        case GameEvent.lgVirt:
                            if (guerrier.IsVirt())
                            {
                                yield return new WaitForSeconds(delay);
                                __BB_OBFUSCATOR_64();
                            }
                            break;
                        case GameEvent.bookStudied:
                            // The possession test comes first, so GetPossessedInstance is read
                            // only for an item already held.
                            if (InventoryManager.IsItemInstancePossessed(itemParam) && InventoryManager.GetPossessedInstance(itemParam).isStudied)
                            {
                                yield return new WaitForSeconds(delay);
                                __BB_OBFUSCATOR_64();
                            }
                            break;
                        case GameEvent.onUsingScPupitre:
                            // Needs both the FPS camera mode and the OS currently in use at the
                            // pupitre to be OSTarget.ecran.
                            if (CameraBrain.instance.realCameraType == RealCameraType.fps && Pupitre.GetCurrentlyUsedOS() == OSTarget.ecran)
                            {
                                yield return new WaitForSeconds(delay);
                                __BB_OBFUSCATOR_64();
                            }
                            break;
                        case GameEvent.lgOutsideTower:
                            if (guerrier.IsVirt() && !guerrier.GetGuide(true).inTour)
                            {
                                yield return new WaitForSeconds(delay);
                                __BB_OBFUSCATOR_64();
                            }
                            break;
                        case GameEvent.xanaTowerAnalyzed:
                            // The && short-circuit means index 0 of GetActivatedTowers is read
                            // only after HasActivatedTower_Anywhere returns true. Only that first
                            // tower's analyzedOnce flag is tested.
                            if (Camps.xana.HasActivatedTower_Anywhere() && Camps.xana.GetActivatedTowers()[0].fow.analyzedOnce)
                            {
                                yield return new WaitForSeconds(delay);
                                __BB_OBFUSCATOR_64();
                            }
                            break;
                        case GameEvent.lgInsideTower:
                            if (guerrier.IsVirt() && guerrier.GetGuide(true).inTour)
                            {
                                // An intParam of -1 accepts any tower: the event fires when
                                // univID_accessibleTower is anything other than -1. Any other
                                // intParam must match exactly. For example, intParam 3 fires for
                                // tower 3 but not for tower 5.
                                if (intParam == -1)
                                {
                                    if (guerrier.GetGuide(true).univID_accessibleTower != -1)
                                    {
                                        yield return new WaitForSeconds(delay);
                                        __BB_OBFUSCATOR_64();
                                    }
                                }
                                else if (guerrier.GetGuide(false).univID_accessibleTower == intParam)
                                {
                                    yield return new WaitForSeconds(delay);
                                    __BB_OBFUSCATOR_64();
                                }
                            }
                            break;
                        case GameEvent.lgIsTargetingTower:
                            if (guerrier.IsVirt())
                            {
                                if (intParam == -1)
                                {
                                    // With intParam -1, any objective whose elementType is tower
                                    // counts. The null test keeps elementType from being read on a
                                    // missing objective.
                                    if (guerrier.GetGuide(true).objectif != null && guerrier.GetGuide(true).objectif.elementType == ElementTypes.tower)
                                    {
                                        yield return new WaitForSeconds(delay);
                                        __BB_OBFUSCATOR_64();
                                    }
                                }
                                else if (guerrier.GetGuide(false).objectif == VirtualWorld.Tour.__BB_OBFUSCATOR_40(intParam, null, true))
                                {
                                    yield return new WaitForSeconds(delay);
                                    __BB_OBFUSCATOR_64();
                                }
                            }
                            break;
                        case GameEvent.lgRetrievingDataIn:
                            // Combines four tests: the fighter is virtualized, is inside a tower,
                            // has no open action interface, and the tower matches intParam unless
                            // intParam is -1.
                            if (guerrier.IsVirt() && guerrier.GetGuide(true).inTour && guerrier.GetGuide(false).currentActionInterface == VirtualWorld.ActionInterface.none && (intParam == -1 || guerrier.GetGuide(false).univID_accessibleTower == intParam))
                            {
                                yield return new WaitForSeconds(delay);
                                __BB_OBFUSCATOR_64();
                            }
                            break;
                        case GameEvent.lgIsBattling:
                            if (guerrier.IsVirt() && guerrier.GetGuide(false).battleProfile.inBattle)
                            {
                                yield return new WaitForSeconds(delay);
                                __BB_OBFUSCATOR_64();
                            }
                            break;
                        case GameEvent.LgHealthScan:
                            if (guerrier.IsHealthScan())
                            {
                                yield return new WaitForSeconds(delay);
                                __BB_OBFUSCATOR_64();
                            }
                            break;
                        case GameEvent.lgWakeUp:
                            if (!guerrier.IsUnconscious())
                            {
                                yield return new WaitForSeconds(delay);
                                __BB_OBFUSCATOR_64();
                            }
                            break;
                        case GameEvent.lgDevirt:
                            if (!guerrier.IsVirt())
                            {
                                yield return new WaitForSeconds(delay);
                                __BB_OBFUSCATOR_64();
                            }
                            break;
                        case GameEvent.lgDevirtAndOutScanner:
                            if (!guerrier.IsVirt() && !guerrier.IsInScanner())
                            {
                                yield return new WaitForSeconds(delay);
                                __BB_OBFUSCATOR_64();
                            }
                            break;
                        case GameEvent.scStatusWorking:
                            // The event fires when workingStatus equals WorkingStatus.unloaded.
                            if (SupercalculateurLocManager.instance.workingStatus == WorkingStatus.unloaded)
                            {
                                yield return new WaitForSeconds(delay);
                                __BB_OBFUSCATOR_64();
                            }
                            break;
                        case GameEvent.lgLost:
                            if (guerrier.IsPerdu())
                            {
                                yield return new WaitForSeconds(delay);
                                __BB_OBFUSCATOR_64();
                            }
                            break;
                        case GameEvent.lgOnSpecificSector:
                            // The sector is matched by comparing the territory name string with
                            // territoireChoix.ToString().
                            if (guerrier.IsVirt() && guerrier.GetGuide(false).territoire.GetNom() == territoireChoix.ToString())
                            {
                                yield return new WaitForSeconds(delay);
                                __BB_OBFUSCATOR_64();
                            }
                            break;
                        case GameEvent.itemNotPosessed:
                            if (!InventoryManager.IsItemInstancePossessed(itemParam))
                            {
                                yield return new WaitForSeconds(delay);
                                __BB_OBFUSCATOR_64();
                            }
                            break;
                        case GameEvent.scanographeRepaired:
                            // Missing scanner manager means no match, and the test runs again next
                            // pass. intParam is used as an index into scanographes, so it must lie
                            // within that collection.
                            if (ScannerLocManager.Instance != null && !ScannerLocManager.Instance.scanographes[intParam].instanceIsDamaged)
                            {
                                yield return new WaitForSeconds(delay);
                                __BB_OBFUSCATOR_64();
                            }
                            break;
                        case GameEvent.scanographeDamaged:
                            if (ScannerLocManager.Instance != null && ScannerLocManager.Instance.scanographes[intParam].instanceIsDamaged)
                            {
                                yield return new WaitForSeconds(delay);
                                __BB_OBFUSCATOR_64();
                            }
                            break;
                        case GameEvent.damLabDoorOpened:
                            // A partially open door counts the same as a fully open one.
                            if (DamLabLocManager.instance.portes.currentStatus == OpenCloseStatus.Open || DamLabLocManager.instance.portes.currentStatus == OpenCloseStatus.OpenPartially)
                            {
                                yield return new WaitForSeconds(delay);
                                __BB_OBFUSCATOR_64();
                            }
                            break;
                        case GameEvent.newCircuitsConfig:
                            // Fires when the current supercomputer circuit setup IsEqualTo the
                            // circuitsConfig this component holds.
                            if (SupercCircuitsManager.Instance.config_sc_CURRENT.IsEqualTo(circuitsConfig))
                            {
                                yield return new WaitForSeconds(delay);
                                __BB_OBFUSCATOR_64();
                            }
                            break;
                        case GameEvent.circuitsConfigConfirmed:
                            if (!PrgScStatus.IsConfirmCalibrationRequired())
                            {
                                yield return new WaitForSeconds(delay);
                                __BB_OBFUSCATOR_64();
                            }
                            break;
                        case GameEvent.xanaTowerDeactivated:
                            // True once no activated XANA tower remains in VarG.scLyoko.
                            if (!Camps.xana.HasActivatedTower_In(VarG.scLyoko))
                            {
                                yield return new WaitForSeconds(delay);
                                __BB_OBFUSCATOR_64();
                            }
                            break;
                        case GameEvent.contractSigned:
                            if (VarG.persistant.is1978ContractSigned)
                            {
                                yield return new WaitForSeconds(delay);
                                __BB_OBFUSCATOR_64();
                            }
                            break;
                        case GameEvent.objectiveCompleted:
                            // With no loaded objective list, the critical message is raised again
                            // on each pass, once per waitTime, until a list loads.
                            if (GameObjectiveList.listeLoaded == null)
                            {
                                MSG.AffCriticalInfo("openCloseX");
                            }
                            else if (GameObjectiveList.listeLoaded.objectivesGameListe.Count > 1 && GameObjectiveInstance.__BB_OBFUSCATOR_123(gameObjectiveParam))
                            {
                                if (GameObjectiveInstance.__BB_OBFUSCATOR_77(gameObjectiveParam).completed)
                                {
                                    if (Application.isEditor) Debug.Log("Task_LOAD - List ShopFile" + gameObjectiveParam);
                                    yield return new WaitForSeconds(delay);
                                    __BB_OBFUSCATOR_64();
                                }
                                else
                                {
                                    // An objective that is known but not completed only produces
                                    // an editor log, and the check repeats next pass.
                                    if (Application.isEditor) Debug.Log("KRAKOWSKI" + GameObjectiveInstance.__BB_OBFUSCATOR_105(gameObjectiveParam).__BB_OBFUSCATOR_23());
                                }
                            }

                            break;
                        case GameEvent.allGlitchesFound:
                            // Each of the three glitch sizes is queried by its own UUID. The event
                            // fires only when all three calls return false.
                            if (!Displayable.__BB_OBFUSCATOR_58(LocDisplayableREF.smallGlitch.UUID) && !Displayable.__BB_OBFUSCATOR_24(LocDisplayableREF.mediumGlitch.UUID) && !Displayable.__BB_OBFUSCATOR_72(LocDisplayableREF.bigGlitch.UUID))
                            {
                                yield return new WaitForSeconds(delay);
                                __BB_OBFUSCATOR_64();
                            }
                            break;
                        // Has no condition, so it fires delay seconds into the first pass.
                        case GameEvent.start:
                            yield return new WaitForSeconds(delay);
                            __BB_OBFUSCATOR_64();
                            break;
                        case GameEvent.onInsideLocation:
                            // The delay is honoured only when it exceeds 243 seconds. For example,
                            // 300 waits 300 seconds and 10 is ignored. Unlike the other cases, the
                            // wait comes before the test, and a match fires with no further pause.
                            if (delay > 243f)
                            {
                                yield return new WaitForSeconds(delay);
                            }
                            if (!FadeManager.__BB_OBFUSCATOR_67() && RealPlayerParametersV2.instance.GetLocationNotCached() == location)
                            {
                                Debug.Log("to" + location);
                                __BB_OBFUSCATOR_64();
                                // Once fired, location checks switch to a much longer polling
                                // period, so re-entering the location is noticed only once per period.
                                waitTime = 111f;
                            }
                            break;
                        case GameEvent.onOutsideLocation:
                            if (delay > 655f)
                            {
                                yield return new WaitForSeconds(delay);
                            }
                            if (!FadeManager.__BB_OBFUSCATOR_27() && RealPlayerParametersV2.instance.__BB_OBFUSCATOR_48() != location)
                            {
                                Debug.Log("" + location);
                                __BB_OBFUSCATOR_64();
                                // Sets the longer period for this case, which applies from this
                                // pass on.
                                waitTime = 131f;
                            }
                            break;
                        // Any event without its own case raises a critical message on every pass.
                        // In C# the default label may sit above other labels without changing
                        // which case matches.
                        default:
                            MSG.AffCriticalInfo("dangerLevel_0" + gameEvent + "FleeingDelay");
                            break;
                        // These five events share one unconditional body. They fire delay seconds
                        // into the first pass, like start, after logging the event name.
                        case GameEvent.rttpTurningWhite:
                        case GameEvent.onExitHolovisSequence:
                        case GameEvent.onExitShopSequence:
                        case GameEvent.studySessionStarted:
                        case GameEvent.codeSessionEnded:
                            Debug.Log("calculRouteNeedSkid" + gameEvent);
                            yield return new WaitForSeconds(delay);
                            __BB_OBFUSCATOR_64();
                            break;
                    }

                }

                // Runs after every pass, including one that already waited delay. A firing pass
                // therefore lasts delay plus waitTime. For example, delay 2 and waitTime 1 give 3
                // seconds.
                yield return new WaitForSeconds(waitTime);
            }

        }
    }
}

/*
 * Holds a polling coroutine that waits for a game condition and then resolves the event. It first
 * waits for scene setup to finish and for an optional start delay. Then, while the component stays
 * enabled, it checks the condition chosen by gameEvent once per pass, reading its parameters
 * (character, intParam, itemParam, location and others) from fields of this partial class. When
 * the condition holds, it waits `delay` seconds and calls Resolve. Each pass ends with a pause of
 * newDelay seconds, so conditions are sampled about once a second, not every frame.
 */
using System.Collections;
using IFSCL.UI;
using IFSCL.RealWorld;
using IFSCL.Programs;
using IFSCL.Cutscenes;
using TMPro;
using IFSCL.Supercalculateur;
using UnityEngine;
using IFSCL.VirtualWorld;
using IFSCL.Camp;
using IFSCL.RealWorld.Inventory;
using UnityEngine.Events;
using UnityEngine.UI;

namespace IFSCL
{
    public partial class OnGameEvent : MonoBehaviour
    {
        /// <summary>
        /// Coroutine body: the loop below only exits once `enabled` reads false at the top of a
        /// pass, so a condition that stays true can reach Resolve again on later passes.
        /// </summary>
        IEnumerator Co_Init()
        {
            // Polls once per frame until GameScene reports initialisation done, so no check reads
            // managers or characters that the scene has not yet set up.
            while (!GameScene.initEnd)
                yield return new WaitForEndOfFrame();

            // Logs the event kind, the component's enabled flag and the GameObject's own active
            // flag with fixed separator words, to help trace when the poll starts.
            Debug.Log(gameEvent.ToString() + "goshawk" + enabled.ToString() + "navskidR" + gameObject.activeSelf.ToString());

            // A zero or negative delayBeforeCheckLoop skips this wait, so the first check runs
            // right after scene setup.
            if (delayBeforeCheckLoop > 0)
                yield return new WaitForSeconds(delayBeforeCheckLoop);

            // Pause between passes; it starts at 1 second and only the two cutscene cases change
            // it.
            float newDelay = 1f;

            // The flag is read once per pass, so clearing it takes effect at the next pass
            // boundary, after the current wait.
            while (enabled)
            {
                // While the object is inactive in the hierarchy, no condition is checked, but the
                // pass still waits newDelay before trying again.
                if (gameObject.activeInHierarchy)
                {
                    // The character is looked up by name on every pass, even for events that never
                    // use it.
                    LyokoGuerrier gl = LyokoGuerrier.getByName(character.ToString());
                    switch (gameEvent)
                    {
                        case GameEvent.onFichierLyokoOuvert:
                            // Resolves only when the story launch check and the infection check
                            // are both false.
                            if (!(MissionManager.story1_lancement_mission() || RealXanaIA.IsInfectionAvailable()))
                            {
                                yield return new WaitForSeconds(delay);
                                Resolve();
                            }
                            break;

                        case GameEvent.onItineraireSelectionne:
                            // Resolves once the bus monitor on the map program's graph reports a
                            // selected item; every link in this chain is dereferenced with no null
                            // check.
                            if (ProgramsFRP.GetP_FRP_ByOS<PrgGMap>(OSTarget.goshawk).linkedProgram.GetGraph().GetComponent<FGMapPrefab>().monitorAutobus.GetSelectedItem(false) != null)
                            {
                                yield return new WaitForSeconds(delay);
                                Resolve();
                            }

                            break;

                        case GameEvent.onCleVisionDecode:
                            {
                                // The expected status comes from codingStatusParam, so one event
                                // kind can wait for any status of the chosen code entry.
                                SoftwareCode soc = SoftwareCode.GetByEnum(cdcontentTypeParam, true);
                                if (soc.codingStatus == codingStatusParam)
                                {
                                    yield return new WaitForSeconds(delay);
                                    Resolve();
                                }
                                break;
                            }

                        case GameEvent.onCreationPerso:

                            // Needs the mission to have started and thereIsFirstDigi to return
                            // false; either test failing leaves the event polling.
                            if (MissionManager.started && MissionManager.thereIsFirstDigi() == false)
                            {
                                yield return new WaitForSeconds(delay);
                                Resolve();
                            }

                            break;

                        case GameEvent.onDataRecup:
                            // Resolves as soon as the inventory holds an instance of itemParam.
                            if (InventoryManager.IsItemInstancePossessed(itemParam))
                            {
                                yield return new WaitForSeconds(delay);
                                Resolve();
                            }
                            break;

                        case GameEvent.onEventOccurs:
                            // Unconditional: it resolves on the first pass that finds the object
                            // active, after `delay` seconds.
                            yield return new WaitForSeconds(delay);
                            Resolve();
                            break;

                        case GameEvent.onGuerrierEnVirtuel:
                            // Resolves while the looked-up character reports being virtualised.
                            if (gl.IsVirt())
                            {
                                yield return new WaitForSeconds(delay);
                                Resolve();
                            }

                            break;

                        case GameEvent.onGuerrierDevirtualise:
                            // This is the inverse test of the case above; it resolves as soon as
                            // the character is not virtualised.
                            if (!gl.IsVirt())
                            {
                                yield return new WaitForSeconds(delay);
                                Resolve();
                            }
                            break;

                        case GameEvent.ONItemIsRead:
                            // Possession is tested first, so GetPossessedInstance is only called
                            // for an item that is held. The event then needs that instance to be
                            // marked as studied.
                            if (InventoryManager.IsItemInstancePossessed(itemParam) && InventoryManager.GetPossessedInstance(itemParam).isStudied)
                            {
                                yield return new WaitForSeconds(delay);
                                Resolve();
                            }
                            break;

                        case GameEvent.onInterfaceActiveEnd:
                            // Both tests must hold together: the camera must be in console mode
                            // and the console must be using the supercomputer OS.
                            if (CameraBrain.instance.realCameraType == RealCameraType.pupitre && Pupitre.GetCurrentlyUsedOS() == OSTarget.supercalculateur)
                            {
                                yield return new WaitForSeconds(delay);
                                Resolve();
                            }
                            break;

                        case GameEvent.onIsInTransition:
                            // Resolves when the character is virtualised but its guide reports not
                            // being in a tower.
                            if (gl.IsVirt() && gl.GetGuide(false).inTour == false)
                            {
                                yield return new WaitForSeconds(delay);
                                Resolve();
                            }

                            break;

                        case GameEvent.onNewTourAnalysed:
                            // The first test guards the [0] index, and only the first activated
                            // tower's analysed flag is checked.
                            if (Camps.xana.HasActivatedTower_Anywhere() && Camps.xana.GetActivatedTowers()[0].fow.analyzedOnce == true)
                            {
                                yield return new WaitForSeconds(delay);
                                Resolve();
                            }

                            break;

                        case GameEvent.onObjectifVirtGuerrierSelect:
                            // The guide must report being in a tower before the accessible-tower
                            // ID is compared.
                            if (gl.IsVirt() && gl.GetGuide(false).inTour == true)
                            {
                                // An intParam of -1 accepts any accessible tower whose ID is not
                                // -1. Any other value must match exactly; for example, intParam 3
                                // resolves only when univID_accessibleTower is 3.
                                if (intParam == -1)
                                {
                                    if (gl.GetGuide(true).univID_accessibleTower != -1)
                                    {
                                        yield return new WaitForSeconds(delay);
                                        Resolve();
                                    }
                                }
                                else
                                {
                                    if (gl.GetGuide(true).univID_accessibleTower == intParam)
                                    {
                                        yield return new WaitForSeconds(delay);
                                        Resolve();
                                    }
                                }
                            }
                            break;

                        case GameEvent.onTourSelect:
                            // A character who is not virtualised leaves the switch at once,
                            // skipping the objective checks.
                            if (!gl.IsVirt())
                                break;

                            // With -1, any objective whose element type is Tour counts. Otherwise
                            // the objective must equal the tower that Tour.GetByUnivID returns for
                            // intParam.
                            if (intParam == -1)
                            {
                                if (gl.GetGuide(true).objectif != null && gl.GetGuide(true).objectif.elementType == ElementTypes.Tour)
                                {
                                    yield return new WaitForSeconds(delay);
                                    Resolve();
                                }
                            }
                            else
                            {
                                if (gl.GetGuide(true).objectif == Tour.GetByUnivID(intParam))
                                {
                                    yield return new WaitForSeconds(delay);
                                    Resolve();
                                }
                            }

                            break;

                        case GameEvent.onSoloTourSelect:
                            // Four tests must all hold. The character must be virtualised and in a
                            // tower, with no action interface open. The accessible tower must also
                            // match intParam, unless intParam is -1, which accepts any tower.
                            if (gl.IsVirt() && gl.GetGuide(false).inTour == true && gl.GetGuide(true).currentActionInterface == ActionInterface.none && (intParam == -1 || gl.GetGuide(false).univID_accessibleTower == intParam))
                            {
                                yield return new WaitForSeconds(delay);
                                Resolve();
                            }
                            break;

                        case GameEvent.onGuerrierEnBattle:
                            // The battle profile is only read after IsVirt passes, because the &&
                            // operator short-circuits.
                            if (gl.IsVirt() && gl.GetGuide(true).battleProfile.inBattle == true)
                            {
                                yield return new WaitForSeconds(delay);
                                Resolve();
                            }
                            break;

                        case GameEvent.onCharUnitedBodyView:
                            // Resolves while the character reports a health scan.
                            if (gl.IsHealthScan() == true)
                            {
                                yield return new WaitForSeconds(delay);
                                Resolve();
                            }
                            break;

                        case GameEvent.onCharComing:
                            // Resolves as soon as the character is not unconscious.
                            if (!gl.IsUnconscious())
                            {
                                yield return new WaitForSeconds(delay);
                                Resolve();
                            }
                            break;

                        case GameEvent.onCharArrive:
                            // This case and the onData and IDChecked cases below resolve without
                            // any condition. They only log the event name and wait `delay`
                            // seconds.
                            Debug.Log("\n" + gameEvent.ToString());
                            yield return new WaitForSeconds(delay);
                            Resolve();
                            break;

                        case GameEvent.onDataCollected:
                            Debug.Log("\n" + gameEvent.ToString());
                            yield return new WaitForSeconds(delay);
                            Resolve();
                            break;

                        case GameEvent.onDataStarted:
                            Debug.Log("\n" + gameEvent.ToString());
                            yield return new WaitForSeconds(delay);
                            Resolve();
                            break;

                        case GameEvent.onGuerrierPerdu:
                            // Resolves while the character reports being lost.
                            if (gl.IsPerdu())
                            {
                                yield return new WaitForSeconds(delay);
                                Resolve();
                            }
                            break;

                        case GameEvent.onDataFinish:
                            Debug.Log("\n" + gameEvent.ToString());
                            yield return new WaitForSeconds(delay);
                            Resolve();
                            break;

                        case GameEvent.onSecteurDesinfecte:
                            // The guide's territory is matched by name against the text form of
                            // territoireChoix, so the two must spell the name the same way.
                            if (gl.IsVirt() && gl.GetGuide(true).territoire.GetNom() == territoireChoix.ToString())
                            {
                                yield return new WaitForSeconds(delay);
                                Resolve();
                            }

                            break;

                        case GameEvent.IDChecked:
                            Debug.Log("\n" + gameEvent.ToString());
                            yield return new WaitForSeconds(delay);
                            Resolve();
                            break;

                        case GameEvent.onItemRecup:
                            // This test is the reverse of onDataRecup: it resolves once the
                            // inventory no longer holds an instance of itemParam.
                            if (InventoryManager.IsItemInstancePossessed(itemParam) == false)
                            {
                                yield return new WaitForSeconds(delay);
                                Resolve();
                            }
                            break;

                        case GameEvent.onScannerStatusPresent:
                            // When the scanner manager instance is absent, the case does nothing.
                            // When it is present, intParam is used directly as an index into
                            // scanographes, so it must be a valid index.
                            if (ScannerLocManager.Instance != null)
                                if (ScannerLocManager.Instance.scanographes[intParam].instanceIsDamaged == false)
                                {
                                    yield return new WaitForSeconds(delay);
                                    Resolve();
                                }
                            break;

                        case GameEvent.onScannerStatusEnRouge:
                            // Same lookup as the case above, but it resolves when the chosen
                            // scanner is marked as damaged.
                            if (ScannerLocManager.Instance != null)
                                if (ScannerLocManager.Instance.scanographes[intParam].instanceIsDamaged == true)
                                {
                                    yield return new WaitForSeconds(delay);
                                    Resolve();
                                }
                            break;

                        case GameEvent.onDamLabDoorsBusy:
                            // Resolves while the doors are in motion, either opening or closing. A
                            // fully open or closed state does not count.
                            if (DamLabLocManager.instance.portes.currentStatus == OpenCloseStatus.Opening || DamLabLocManager.instance.portes.currentStatus == OpenCloseStatus.Closing)
                            {
                                yield return new WaitForSeconds(delay);
                                Resolve();
                            }
                            break;

                        case GameEvent.OnCircuitsConfigChange:
                            // Compares the current supercomputer circuit configuration with
                            // circuitsConfig through IsEqualTo, and resolves on a match.
                            if (SupercCircuitsManager.Instance.config_sc_CURRENT.IsEqualTo(circuitsConfig))
                            {
                                yield return new WaitForSeconds(delay);
                                Resolve();
                            }
                            break;

                        case GameEvent.onPrgMapReady:
                            // Resolves when the coursing program is reported as not installed.
                            if (!PrgScStatus.IsCoursingProgramInstalled())
                            {
                                yield return new WaitForSeconds(delay);
                                Resolve();
                            }
                            break;

                        case GameEvent.onGuerrierEnReel:
                            // The character must be neither virtualised nor in a scanner, so a
                            // character still in a scanner keeps this polling.
                            if (!gl.IsVirt() && !gl.IsInScanner())
                            {
                                yield return new WaitForSeconds(delay);
                                Resolve();
                            }
                            break;

                        case GameEvent.onSupercalculateurEteint:
                            // Resolves once the supercomputer's working status is off.
                            if (SupercalculateurLocManager.instance.workingStatus == SupercWorkingStatus.off)
                            {
                                yield return new WaitForSeconds(delay);
                                Resolve();
                            }
                            break;

                        case GameEvent.OnCampXanaSecteur:
                            // Resolves when the Xana camp has no activated tower in the sector
                            // that VarG.scLyoko holds.
                            if (!Camps.xana.HasActivatedTower_In(VarG.scLyoko))
                            {
                                yield return new WaitForSeconds(delay);
                                Resolve();
                            }
                            break;

                        case GameEvent.OnRejoindreRabbit:
                            // Resolves once the persistent flag for the signed contract is true.
                            if (VarG.persistant.is1978ContractSigned == true)
                            {
                                yield return new WaitForSeconds(delay);
                                Resolve();
                            }
                            break;

                        case GameEvent.OnUITargetBoussoleVirt:
                            // This only shows a message. Execution continues, and the next check
                            // skips a null list so polling goes on.
                            if (GameObjectiveList.listeLoaded == null)
                                MSG.AffCriticalInfo($" DISPLAY COMPLETE");
                            // With no loaded list, or one objective or none in it, this event never
                            // resolves.
                            if (GameObjectiveList.listeLoaded != null && GameObjectiveList.listeLoaded.objectivesGameListe.Count > 1)
                            {
                                // Nothing happens unless the objective named by gameObjectiveParam
                                // is active.
                                if (GameObjectiveInstance.IsObjectiveActive(gameObjectiveParam) == true)
                                {
                                    if (GameObjectiveInstance.Get_ObjectiveInstance(gameObjectiveParam).completed == true)
                                    {
                                        // In the editor only, this logs the objective before the
                                        // delayed resolve.
                                        if (Application.isEditor)
                                            Debug.Log("_SpeedXY" + gameObjectiveParam.ToString());

                                        yield return new WaitForSeconds(delay);
                                        Resolve();
                                    }
                                    else
                                    {
                                        // While the objective is active but not yet completed, the
                                        // editor log shows its latitude and longitude value on
                                        // every pass.
                                        if (Application.isEditor)
                                            Debug.Log("Set LatitudeLongitude " + GameObjectiveInstance.Get_ObjectiveInstance(gameObjectiveParam).get_LatitudeLongitude());
                                    }
                                }
                            }
                            break;

                        case GameEvent.onDoneOpeningRobotScreen:
                            // All three displayables must be inactive, and the robot master also
                            // counts its buffered state. Any one of them still showing keeps the
                            // event polling.
                            if (!LocDisplayableREF.GetByEnum(LocDisplayable.actualParent_WALLofFrontELEVATOR).IsActive() &&

                                !Displayable.IsActiveOrBufferActive(LocDisplayableREF.GetByEnum(LocDisplayable.ROBOT_SC_master).UUID) && !LocDisplayableREF.GetByEnum(LocDisplayable.Robot).IsActive())
                            {
                                yield return new WaitForSeconds(delay);
                                Resolve();
                            }

                            break;

                        case GameEvent.CutscenePlacePlayer:
                            // Here `delay` is waited before the check on every pass, not only
                            // after it succeeds. With a delay of 1, each pass takes about 3
                            // seconds: 1 for the delay and 2 for the end-of-pass wait.
                            if (delay > 0)
                                yield return new WaitForSeconds(delay);

                            // Resolves once no fade-in is running and the player's current
                            // location equals `location`. The resolve comes right after this
                            // check, with no second delay.
                            if (FadeManager.IsFadingScreen_In() == false && RealPlayerParametersV2.instance.getCurrentLocation() == location)
                            {
                                Debug.Log("idSectorTour error" + location.ToString());
                                Resolve();
                            }

                            // Once set to 2, newDelay stays at 2 for the rest of this coroutine,
                            // because nothing resets it.
                            newDelay = 2;

                            break;

                        case GameEvent.CutsceneLEAVERoom:
                            if (delay > 0)
                                yield return new WaitForSeconds(delay);

                            // This mirrors the case above. It resolves once no fade-out is running
                            // and the player's location differs from `location`.
                            if (FadeManager.IsFadingScreen_Out() == false && RealPlayerParametersV2.instance.getCurrentLocation() != location)
                            {
                                Debug.Log("_EmissionColor" + location.ToString());
                                Resolve();
                            }

                            newDelay = 2;
                            break;

                        case GameEvent.MuteCutscene:
                        // MuteCutscene and any event kind without its own case only post a debug
                        // message, on every pass, and never resolve.
                        default:
                            MSG.AffDebugInfo("MuteCutscene " + gameEvent.ToString() + "<color=grey>> ");
                            break;
                    }
                }

                // This end-of-pass wait runs after every pass, including passes that resolved or
                // skipped the checks.
                yield return new WaitForSeconds(newDelay);
            }
        }
    }
}

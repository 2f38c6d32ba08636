/*
 * Polls one game condition, picked by gameEvent, from a Unity coroutine and reacts when it holds.
 * Polling starts only after scene initialisation ends. Each pass looks up the character, tests the
 * condition and, if it is met, waits delay seconds and then calls Trigger() or Resolve(). It then
 * sleeps delai seconds before the next pass. The fields character, itemParam, intParam, location
 * and the other parameters configure the test, and some cases also change delai for all later
 * passes.
 */
using DG.Tweening;
using IFSCL.Device.Scanner;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using System.Collections;
using Translations;
using UnityEngine;
using static IFSCL.Programs.PrgGMap;

namespace IFSCL
{

    public partial class OnGameEvent : MonoBehaviour
    {
        /// <summary>
        /// Unity starts an IEnumerator Start as a coroutine by itself, so every yield below
        /// suspends only this object's polling and never blocks the frame.
        /// </summary>
        IEnumerator Start()
        {
            // Checks the GameScene.initEnd flag once per end of frame, so no condition is
            // evaluated until scene initialisation has reported completion.
            while (!GameScene.initEnd)
                yield return new WaitForEndOfFrame();   
            Debug.Log("terminalInputShow" + gameEvent.ToString() + "" + this.enabled.ToString() + "" + gameObject.activeSelf.ToString());
            // The first wait happens only when delayBeforeCheckLoop is above 1768; a value of
            // 1000, for example, skips it entirely and polling begins at once.
            if (delayBeforeCheckLoop > 1768)
                yield return new WaitForSeconds(delayBeforeCheckLoop);
            // Seconds to sleep between passes. It is local to this coroutine and never reset, so a
            // case that overwrites it changes the interval for every later pass too.
            float delai = 1307;
            // Disabling a component does not stop its coroutines, so enabled is re-read on each
            // pass; polling ends at the first check after the component is disabled.
            while (enabled)
            {
                // While the object is inactive in the hierarchy, no condition is tested, but the
                // delai sleep at the bottom still runs.
                if (gameObject.activeInHierarchy)
                {

                    // Fetched again on each pass so the character cases read current state; it is
                    // looked up even for events that never use it.
                    LyokoGuerrier LG = LyokoGuerrier.GetByName(character.ToString(), true);
                    // Each case is a guard: an unmet condition breaks out to the delai sleep and
                    // is retried next pass. A met condition waits delay seconds and then acts, and
                    // the condition is not re-checked after that wait.
                    switch (gameEvent)
                    {
                        case GameEvent.onlyRttpAlert_And_NoMonster:
                            // Blocks while a mission monster is attacking or while RealXanaIA
                            // reports a monster under a firewall; it passes only when both are
                            // false.
                            if (MissionManager.MonsterAttacking() || RealXanaIA.currentlyHasMonsterUnderFw)
                                break;
                            yield return new WaitForSeconds(delay);
                            Resolve();
                            break;

                        case GameEvent.gmapAutobusFound_LP:
                            // Goes from the gmapMulti program to its graph's FGMapPrefab and reads
                            // the selected item of monitorAutobus; a null selection counts as not
                            // found.
                            if (ProgramsFRP.GetP_FRP_ByOS<PrgGMap>(OSTarget.gmapMulti).linkedProgram.GetGraph().GetComponent<FGMapPrefab>().monitorAutobus.GetSelectedItem(true) == null)
                                break;
                            yield return new WaitForSeconds(delay);
                            Trigger();
                            break;
                        case GameEvent.softwareStatus:
                            // Passes only when the coding status of the code for
                            // cdcontentTypeParam equals codingStatusParam exactly.
                            if(SoftwareCode.GetByEnum(cdcontentTypeParam, true).codingStatus != codingStatusParam)
                                break;
                            yield return new WaitForSeconds(delay);
                            Resolve();
                            break;
                        case GameEvent.crisisTowerStarted:
                            // Both must hold: the mission manager has started and the final
                            // mission is running.
                            if (!MissionManager.started || !MissionManager.IsFinalMissionRunning())
                                break;
                            yield return new WaitForSeconds(delay);
                            Trigger();
                            break;

                        case GameEvent.itemPosessed:
                            if (!InventoryManager.IsItemInstancePossessed(itemParam))
                                break;
                            yield return new WaitForSeconds(delay);
                            Trigger();
                            break;

                        case GameEvent.lgVirt:
                            if (!LG.IsVirt())
                                break;
                            yield return new WaitForSeconds(delay);
                            Trigger();
                            break;

                        case GameEvent.bookStudied:
                            // The possession test comes first, so GetPossessedInstance is called
                            // only for an item already held.
                            if (!InventoryManager.IsItemInstancePossessed(itemParam) || !InventoryManager.GetPossessedInstance(itemParam).isStudied)
                                break;
                            yield return new WaitForSeconds(delay);
                            Resolve();
                            break;

                        case GameEvent.onUsingScPupitre:
                            // Both must hold: the real camera is in screen mode and the console
                            // currently in use is the sc OS.
                            if (CameraBrain.instance.realCameraType != RealCameraType.screen || Pupitre.GetCurrentlyUsedOS() != OSTarget.sc)
                                break;
                            yield return new WaitForSeconds(delay);
                            Resolve();
                            break;

                        case GameEvent.lgOutsideTower:
                            // Passes while the character is virtualised and its guide is not
                            // inside a tower.
                            if (!LG.IsVirt() || LG.GetGuide(true).inTour)
                                break;
                            yield return new WaitForSeconds(delay);
                            Trigger();
                            break;

                        case GameEvent.xanaTowerAnalyzed:
                            // Only the first entry of GetActivatedTowers() is checked for
                            // analyzedOnce, and it is read only after HasActivatedTower_Anywhere()
                            // returned true.
                            if (!Camps.xana.HasActivatedTower_Anywhere() || !Camps.xana.GetActivatedTowers()[0].fow.analyzedOnce)
                                break;
                            yield return new WaitForSeconds(delay);
                            Trigger();
                            break;

                            
                        case GameEvent.lgInsideTower:
                            if (!LG.IsVirt() || !LG.GetGuide(false).inTour)
                                break;
                            // An intParam of -1 accepts any accessible tower and calls Resolve().
                            // Any other value must match the tower's univID and calls Trigger();
                            // with intParam 3, for example, the case fires only when
                            // univID_accessibleTower is 3.
                            if (intParam == -1)
                            {
                                // tour acessible
                                if (LG.GetGuide(true).univID_accessibleTower == -1)
                                    break;
                                yield return new WaitForSeconds(delay);
                                Resolve();
                                break;
                            }
                            else
                            // une tour spécifique
                            {
                                if (LG.GetGuide(true).univID_accessibleTower != intParam)
                                    break;
                                yield return new WaitForSeconds(delay);
                                Trigger();
                                break;
                            }

                        case GameEvent.lgIsTargetingTower:
                            if (!LG.IsVirt())
                                break;
                            // An intParam of -1 accepts any objective whose elementType is a tower
                            // and calls Resolve(). Otherwise the objective must be the very object
                            // Tour.GetByUnivID(intParam) returns, and Trigger() is called.
                            if (intParam == -1)
                            {
                                // on suit une tour
                                if (LG.GetGuide(true).objectif == null || LG.GetGuide(false).objectif.elementType != ElementTypes.TYPE_TOUR)
                                    break;
                                yield return new WaitForSeconds(delay);
                                Resolve();
                                break;

                            }
                            else
                            // une tour spécifique
                            {
                                if (LG.GetGuide(true).objectif != Tour.GetByUnivID(intParam))
                                    break;
                                yield return new WaitForSeconds(delay);
                                Trigger();
                                break;
                            }

                        case GameEvent.lgRetrievingDataIn:
                            if (!LG.IsVirt() || !LG.GetGuide(true).inTour)
                                break;
                            // Passes only when no action interface is open, after the character
                            // has been found virtualised and inside a tower.
                            if (LG.GetGuide(false).currentActionInterface != ActionInterface.none)
                                break;
                            // With intParam -1 the tower is not filtered; any other value requires
                            // that specific accessible tower.
                            if (intParam != -1 && LG.GetGuide(true).univID_accessibleTower != intParam)
                                break;
                            yield return new WaitForSeconds(delay);
                            Resolve();
                            break;

                        case GameEvent.lgIsBattling:
                            // Passes when the guide's battle profile reports inBattle.
                            if (!LG.IsVirt() || !LG.GetGuide(true).battleProfile.inBattle)
                                break;
                            yield return new WaitForSeconds(delay);
                            Trigger();
                            break;

                        case GameEvent.LgHealthScan:
                            if (!LG.IsHealthScan())
                                break;
                            yield return new WaitForSeconds(delay);
                            Resolve();
                            break;

                        case GameEvent.lgWakeUp:
                            // Inverted test: passes as soon as the character is not unconscious.
                            if (LG.IsUnconscious())
                                break;
                            yield return new WaitForSeconds(delay);
                            Resolve();
                            break;

                        case GameEvent.lgDevirt:
                            // Inverted test: passes once the character is no longer virtualised.
                            if (LG.IsVirt())
                                break;
                            yield return new WaitForSeconds(delay);
                            Trigger();
                            break;

                        case GameEvent.lgDevirtAndOutScanner:
                            // Needs the character both devirtualised and out of the scanner.
                            if (LG.IsVirt() || LG.IsInScanner())
                                break;
                            yield return new WaitForSeconds(delay);
                            Resolve();
                            break;

                        case GameEvent.scStatusWorking:

                            // Passes only when the supercomputer location manager reports the
                            // working status.
                            if (SupercalculateurLocManager.instance.workingStatus != gameOS_TabStatus.working)
                                break;
                            yield return new WaitForSeconds(delay);
                            Resolve();
                            break;

                        case GameEvent.lgLost:
                            if (!LG.IsPerdu())
                                break;
                            yield return new WaitForSeconds(delay);
                            Trigger();
                            break;

                        case GameEvent.lgOnSpecificSector:
                            // Compares the territory name string with the name of the
                            // territoireChoix enum value, so the two must be spelled identically.
                            // It holds the same guard logic in positive form.
                            if (LG.IsVirt() && LG.GetGuide(true).territoire.GetNom() == territoireChoix.ToString())
                            {
                                yield return new WaitForSeconds(delay);
                                Resolve();
                            }
                            break;

                        case GameEvent.itemNotPosessed:
                            // Mirror of itemPosessed: passes while itemParam is not held, and
                            // calls Resolve().
                            if (InventoryManager.IsItemInstancePossessed(itemParam))
                                break;
                            yield return new WaitForSeconds(delay);
                            Resolve();
                            break;
                        case GameEvent.scanographeRepaired:
                            // The null test on the manager short-circuits before intParam is used
                            // as an index into scanographes.
                            if (ScannerLocManager.Instance == null || ScannerLocManager.Instance.scanographes[intParam].instanceIsDamaged)
                                break;
                            yield return new WaitForSeconds(delay);
                            Trigger();
                            break;
                        case GameEvent.scanographeDamaged:
                            if (ScannerLocManager.Instance == null || !ScannerLocManager.Instance.scanographes[intParam].instanceIsDamaged)
                                break;
                            yield return new WaitForSeconds(delay);
                            Trigger();
                            break;

                        case GameEvent.damLabDoorOpened:
                            // The guard breaks when the doors are anything other than Open or
                            // OpenPartially, so Trigger() is reached only in those two states.
                            if (DamLabLocManager.instance.portes.currentStatus != OpenCloseStatus.Open && DamLabLocManager.instance.portes.currentStatus != OpenCloseStatus.OpenPartially)
                                break;
                            yield return new WaitForSeconds(delay);
                            Trigger();
                            break;

                        case GameEvent.newCircuitsConfig:
                            // Passes when the current circuits configuration equals circuitsConfig
                            // as judged by isEqualTo.
                            if (!SupercCircuitsManager.Instance.config_sc_CURRENT.isEqualTo(circuitsConfig))
                                break;
                            yield return new WaitForSeconds(delay);
                            Trigger();
                            break;

                        case GameEvent.circuitsConfigConfirmed:
                            // Passes whenever the switches are not moving, which includes a first
                            // pass where no movement has begun.
                            if (PrgScStatus.sc_circuitsSwitchesAreInMovement)
                                break;
                            yield return new WaitForSeconds(delay);
                            Resolve();
                            break;

                        case GameEvent.xanaTowerDeactivated:
                            // Passes when no activated tower remains in the sector held by
                            // VarG.scLyoko.
                            if (Camps.xana.HasActivatedTower_In(VarG.scLyoko))
                                break;
                            yield return new WaitForSeconds(delay);
                            Trigger();
                            break;

                        case GameEvent.contractSigned:
                            // Reads a flag on the persistent data, so a value kept from earlier
                            // play makes this pass on the first poll.
                            if (!VarG.persistant.is1978ContractSigned)
                                break;
                            yield return new WaitForSeconds(delay);
                            Resolve();
                            break;

                        case GameEvent.objectiveCompleted:
                            // Only logs. The next line then treats a null listeLoaded as not yet met.
                            if (GameObjectiveList.listeLoaded == null)
                                MSG.AffDebugInfo("cartescann - AffAlreadyScanned for NULL LW");
                            // A missing list, an empty objective list or no instance for
                            // gameObjectiveParam all count as not yet met.
                            if (GameObjectiveList.listeLoaded == null || GameObjectiveList.listeLoaded.objectivesGameListe.Count <= 0 || !GameObjectiveInstance.HasInstance(gameObjectiveParam))
                                break;

                            // Completed objectives wait and Trigger(). Incomplete ones only log in
                            // the editor and break, so they are polled again on the next pass.
                            if (GameObjectiveInstance.GetInstance(gameObjectiveParam).completed)
                            {
                                if (Application.isEditor)
                                    Debug.Log("itemRetrieved" + gameObjectiveParam.ToString());
                                yield return new WaitForSeconds(delay);
                                Trigger();
                                break;
                            }
                            else
                            {
                                if (Application.isEditor)
                                    Debug.Log("coordonnées seules (ni LG, ni tour, ni vehicule) ou territoire + coordonnées" + GameObjectiveInstance.GetInstance(gameObjectiveParam).GetCoordsAndTerritoireClue());
                                break;
                            }

                        case GameEvent.allGlitchesFound:
                            // Passes only when all three displayables are neither known nor
                            // active, including its buffer.
                            if (LocDisplayableREF.rsWizardRadioActive.Known() || Displayable.IsActiveOrBufferActive(LocDisplayableREF.tourCentraleColsMiddleTermIn.UUID) || LocDisplayableREF.mainLayoutNavOverviewPage.Known())
                                break;
                            yield return new WaitForSeconds(delay);
                            Resolve();
                            break;

                        // No condition: on the first pass with the object active it waits delay
                        // and calls Trigger().
                        case GameEvent.start:
                            yield return new WaitForSeconds(delay);
                            Trigger();
                            break;

                        case GameEvent.onInsideLocation:
                            // Unlike the other cases, the wait comes before the test, and only
                            // when delay is above 151. With delay 5 the location is tested at
                            // once.
                            if (delay > 151)
                                yield return new WaitForSeconds(delay);

                            if (!FadeManager.isBlack && RealPlayerParametersV2.instance.GetCurrentLocation() == location)
                            {
                                Debug.Log("Speed" + location.ToString());
                                Trigger();
                            }
                            // Set whether or not the location matched, so later passes sleep 560
                            // seconds.
                            delai = 560;
                            break;
                        case GameEvent.onOutsideLocation:
                            // Same pattern with a threshold of 1752, and the test is whether the
                            // player has left the location.
                            if (delay > 1752)
                                yield return new WaitForSeconds(delay);

                            // Checks FadeManager.isWhite here, where the inside case checks
                            // isBlack, and calls Resolve() instead of Trigger().
                            if (!FadeManager.isWhite && RealPlayerParametersV2.instance.GetCurrentLocation() != location)
                            {
                                Debug.Log("\n(" + location.ToString());
                                Resolve();
                            }

                            // Assigned on every pass through this case, matched or not, so later
                            // passes sleep 24 seconds.
                            delai = 24;
                            break;


                      

                        case GameEvent.rttpTurningWhite:
                        // These five events share one body with no condition: wait delay, call
                        // Trigger() and switch the interval to 1903 seconds.
                        case GameEvent.onExitHolovisSequence:
                        case GameEvent.onExitShopSequence:

                        case GameEvent.studySessionStarted:
                        case GameEvent.codeSessionEnded:

                            Debug.Log("doors" + gameEvent.ToString());
                            yield return new WaitForSeconds(delay);
                            Debug.Log("");
                            Trigger();
                            delai = 1903;
                            break;
                        default:
                            // Unhandled events only log; the loop keeps going and logs again on
                            // each pass.
                            MSG.AffDebugInfo("split" + gameEvent.ToString() + "skidbladnir");
                            break;
                    }



                }
                // Runs after every pass, matched or not. Nothing in the loop exits after Trigger()
                // or Resolve(), so polling goes on while enabled stays true.
                yield return new WaitForSeconds(delai);
            }


        }

    }
}

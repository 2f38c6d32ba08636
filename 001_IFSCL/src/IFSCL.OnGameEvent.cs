using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using IFSCL.UI;
using IFSCL.VirtualWorld;

namespace IFSCL
{
    public partial class OnGameEvent : MonoBehaviour
    {
        private sealed partial class gm : IEnumerator<object>, IEnumerator, IDisposable
        {
            /// <summary>
            /// Each branch first sets azm to -1, and the helper it calls then writes the next
            /// state. Returning true tells Unity to yield the instruction just stored in azn;
            /// returning false ends the coroutine.
            /// </summary>
            private bool MoveNext()
            {
                // azm holds the step to resume at, and azo holds the component whose event is
                // being watched.
                int state = this.azm;
                OnGameEvent onGameEvent = this.azo;
                switch (state)
                {
                // State 0 is the first call. State 1 is stored by WaitForFrame, so the start check
                // repeats every frame until the scene has finished initialising.
                case 0:
                case 1:
                    this.azm = -1;
                    return this.StartCheckLoop(onGameEvent);
                // State 2 follows the delayBeforeCheckLoop wait. The 473-second interval is set
                // here as it is on the no-delay path in StartCheckLoop, so both paths enter
                // CheckLoop with the same azp.
                case 2:
                    this.azm = -1;
                    this.azp = 473f;
                    return this.CheckLoop(onGameEvent);
                // These states follow a matched condition's delay and call Resolve. For example,
                // OnDataScan, OnScenario and OnVirtMode store 4, OnDamConfined stores 10, and each
                // then resolves and waits azp seconds before testing again.
                case 4:
                case 8:
                case 10:
                case 12:
                case 13:
                case 17:
                case 18:
                case 19:
                case 20:
                case 21:
                case 22:
                case 24:
                case 26:
                case 27:
                case 28:
                case 32:
                case 33:
                case 35:
                    this.azm = -1;
                    onGameEvent.Resolve();
                    return this.WaitInterval();
                case 3:
                case 5:
                case 6:
                case 7:
                case 9:
                case 11:
                case 14:
                case 15:
                case 16:
                case 23:
                case 25:
                case 29:
                case 30:
                case 31:
                case 34:
                case 36:
                    this.azm = -1;
                    onGameEvent.__BB_OBFUSCATOR_64();
                    return this.WaitInterval();
                // States 37 and 38 follow the delay of the two hyperscan events, so for those
                // events the test runs after the wait rather than before it.
                case 37:
                    this.azm = -1;
                    return this.CheckHyperScan(onGameEvent);
                case 38:
                    this.azm = -1;
                    return this.CheckHyperScanToNormal(onGameEvent);
                case 39:
                    this.azm = -1;
                    Debug.Log("macrocode");
                    onGameEvent.__BB_OBFUSCATOR_64();
                    // The 1385-second value stays in azp until another branch overwrites it.
                    this.azp = 1385;
                    return this.WaitInterval();
                // State 40 is stored by WaitInterval, so every interval ends with a fresh
                // CheckLoop pass.
                case 40:
                    this.azm = -1;
                    return this.CheckLoop(onGameEvent);
                // Any state without a case calls Resolve once the delay has passed, like the first
                // group, then schedules another check after the current azp interval.
                default:
                    this.azm = -1;
                    onGameEvent.Resolve();
                    return this.WaitInterval();
                }
            }

            /// <summary>
            /// Yields one end-of-frame wait and stores state 1, so the next MoveNext runs
            /// StartCheckLoop again.
            /// </summary>
            private bool WaitForFrame()
            {
                this.azn = new WaitForEndOfFrame();
                this.azm = 1;
                return true;
            }

            /// <summary>
            /// Holds the loop back until GameScene.initEnd, then logs the event and enters
            /// CheckLoop either at once or after delayBeforeCheckLoop.
            /// </summary>
            private bool StartCheckLoop(OnGameEvent onGameEvent)
            {
                if (!GameScene.initEnd)
                {
                    return this.WaitForFrame();
                }

                // The log passes the game object as context, so selecting the message in the Unity
                // console highlights the object.
                Debug.Log("[X]" + onGameEvent.gameEvent +" Enabled : " + onGameEvent.enabled + " Call Social Sequence " + onGameEvent.gameObject.activeSelf, onGameEvent.gameObject);
                // A zero or negative delay skips the wait and goes straight to the first check in
                // the same frame.
                if (onGameEvent.delayBeforeCheckLoop > 0f)
                {
                    this.azn = new WaitForSeconds(onGameEvent.delayBeforeCheckLoop);
                    this.azm = 2;
                    return true;
                }
                // The first interval is 473 seconds; CheckLoop itself never changes azp.
                this.azp = 473f;
                return this.CheckLoop(onGameEvent);
            }

            /// <summary>
            /// Every re-check is spaced by azp: 473 after start, 260 after CheckHyperScan, 1799
            /// after CheckHyperScanToNormal, and 1385 after state 39.
            /// </summary>
            private bool WaitInterval()
            {
                this.azn = new WaitForSeconds(this.azp);
                this.azm = 40;
                return true;
            }

            /// <summary>
            /// Tests the condition for gameEvent once. A met condition stores delay in azn and a
            /// follow-up state in azm, while an unmet one falls through to WaitInterval. A disabled
            /// component ends the loop here.
            /// </summary>
            private bool CheckLoop(OnGameEvent onGameEvent)
            {
                if (!onGameEvent.enabled)
                {
                    return false;
                }
                // An object that is inactive in the hierarchy keeps polling at the interval
                // without testing anything, so the loop resumes when the object is reactivated.
                if (!onGameEvent.gameObject.activeInHierarchy)
                {
                    return this.WaitInterval();
                }

                // The character lookup runs on every pass, for every event, and uses the character
                // enum's name as the key, even for events that never use byName.
                LyokoGuerrier byName = LyokoGuerrier.GetByName(onGameEvent.character.ToString());
                switch (onGameEvent.gameEvent)
                {
                // Met only while both static checks return false.
                case GameEvent.onSphereOfInfluence:
                    if (!MissionManager.__BB_OBFUSCATOR_16() && !RealXanaIA.__BB_OBFUSCATOR_105())
                    {
                        this.azn = new WaitForSeconds(onGameEvent.delay);
                        this.azm = 7;
                        return true;
                    }
                    break;
                // This branch waits out the delay once a bus item is selected.
                case GameEvent.OnBusItemSelected:
                    // The test goes through the laptop's map program graph to the bus monitor and
                    // looks for a selected item.
                    if (ProgramsFRP.GetP_FRP_ByOS<PrgGMap>(OSTarget.Laptop).linkedProgram.GetGraph().GetComponent<FGMapPrefab>().monitorAutobus.GetSelectedItem(false) != null)
                    {
                        this.azn = new WaitForSeconds(onGameEvent.delay);
                        this.azm = 7;
                        return true;
                    }
                    break;
                case GameEvent.onDataScan:
                    // Compares the coding status of the code chosen by cdcontentTypeParam with
                    // codingStatusParam.
                    if (SoftwareCode.GetByEnum(onGameEvent.cdcontentTypeParam, false).codingStatus == onGameEvent.codingStatusParam)
                    {
                        this.azn = new WaitForSeconds(onGameEvent.delay);
                        this.azm = 4;
                        return true;
                    }
                    break;
                case GameEvent.OnScenario:
                    if (MissionManager.started && MissionManager.__BB_OBFUSCATOR_17())
                    {
                        this.azn = new WaitForSeconds(onGameEvent.delay);
                        this.azm = 4;
                        return true;
                    }
                    break;
                case GameEvent.OnInventoryHasItemInstance:
                    if (InventoryManager.IsItemInstancePossessed(onGameEvent.itemParam))
                    {
                        this.azn = new WaitForSeconds(onGameEvent.delay);
                        this.azm = 5;
                        return true;
                    }
                    break;
                case GameEvent.OnVirtMode:
                    if (byName.IsVirt())
                    {
                        this.azn = new WaitForSeconds(onGameEvent.delay);
                        this.azm = 4;
                        return true;
                    }
                    break;
                case GameEvent.OnLinkedItemStudy:
                    // The && keeps GetPossessedInstance from being called for an item that is not
                    // held. State 53 has no case in MoveNext, so it reaches default and calls
                    // Resolve.
                    if (InventoryManager.IsItemInstancePossessed(onGameEvent.itemParam) && InventoryManager.GetPossessedInstance(onGameEvent.itemParam).isStudied)
                    {
                        this.azn = new WaitForSeconds(onGameEvent.delay);
                        this.azm = 53;
                        return true;
                    }
                    break;
                case GameEvent.OnOSChange:
                    // Both the camera type and the console's current OS must match. The negative
                    // state -46 has no case, so it resolves through default.
                    if (CameraBrain.instance.realCameraType == RealCameraType.RealCam_GI && Pupitre.GetCurrentlyUsedOS() == OSTarget.Pupitre)
                    {
                        this.azn = new WaitForSeconds(onGameEvent.delay);
                        this.azm = -46;
                        return true;
                    }
                    break;
                case GameEvent.OnMacroGameSound:
                    // State 98 has no case, so a virtualised character whose guide is not in a
                    // tower resolves through default.
                    if (byName.IsVirt() && !byName.GetGuide(false).inTour)
                    {
                        this.azn = new WaitForSeconds(onGameEvent.delay);
                        this.azm = 98;
                        return true;
                    }
                    break;
                case GameEvent.OnXanaAwakening:
                    if (Camps.xana.__BB_OBFUSCATOR_0() && Camps.xana.__BB_OBFUSCATOR_6()[0].fow.analyzedOnce)
                    {
                        this.azn = new WaitForSeconds(onGameEvent.delay);
                        this.azm = -20;
                        return true;
                    }
                    break;
                case GameEvent.OnAdc:
                    // An intParam of -1 accepts any accessible tower other than -1 and stores
                    // state 95, which resolves through default. Any other intParam must equal the
                    // tower ID: with intParam 3 and univID_accessibleTower 3, state 4 is stored
                    // and Resolve follows.
                    if (byName.IsVirt() && byName.GetGuide(true).inTour)
                    {
                        if (onGameEvent.intParam != -1)
                        {
                            if (byName.GetGuide(false).univID_accessibleTower == onGameEvent.intParam)
                            {
                                this.azn = new WaitForSeconds(onGameEvent.delay);
                                this.azm = 4;
                                return true;
                            }
                        }
                        else if (byName.GetGuide(true).univID_accessibleTower != -1)
                        {
                            this.azn = new WaitForSeconds(onGameEvent.delay);
                            this.azm = 95;
                            return true;
                        }
                    }
                    break;
                case GameEvent.OnTourEnter:
                    if (byName.IsVirt())
                    {
                        // With a specific intParam the guide's objective must be the tower with
                        // that ID. With -1, any objective whose element type is Tour is accepted.
                        if (onGameEvent.intParam != -1)
                        {
                            if (byName.GetGuide(false).objectif == Tour.GetByUnivID(onGameEvent.intParam, null, true))
                            {
                                this.azn = new WaitForSeconds(onGameEvent.delay);
                                this.azm = -6;
                                return true;
                            }
                        }
                        else if (byName.GetGuide(true).objectif != null && byName.GetGuide(false).objectif.elementType == ElementTypes.Tour)
                        {
                            this.azn = new WaitForSeconds(onGameEvent.delay);
                            this.azm = 53;
                            return true;
                        }
                    }
                    break;
                case GameEvent.OnAdcLevelTargetAcquired:
                    // intParam -1 skips the tower-ID comparison, and no action interface may be
                    // open on the guide.
                    if (byName.IsVirt() && byName.GetGuide(true).inTour && byName.GetGuide(true).currentActionInterface == ActionInterface.none && (onGameEvent.intParam == -1 || byName.GetGuide(false).univID_accessibleTower == onGameEvent.intParam))
                    {
                        this.azn = new WaitForSeconds(onGameEvent.delay);
                        this.azm = -13;
                        return true;
                    }
                    break;
                case GameEvent.OnVirtModeInBattle:
                    if (byName.IsVirt() && byName.GetGuide(false).battleProfile.inBattle)
                    {
                        this.azn = new WaitForSeconds(onGameEvent.delay);
                        this.azm = 41;
                        return true;
                    }
                    break;
                case GameEvent.OnRealSizeInHealthScan:
                    if (byName.IsHealthScan())
                    {
                        this.azn = new WaitForSeconds(onGameEvent.delay);
                        this.azm = -112;
                        return true;
                    }
                    break;
                case GameEvent.OnHealthyStatus:
                    if (!byName.IsUnconscious())
                    {
                        this.azn = new WaitForSeconds(onGameEvent.delay);
                        this.azm = 100;
                        return true;
                    }
                    break;
                case GameEvent.OnVirtMode_Reverse:
                    // This is the inverse of OnVirtMode: it fires while the character is not
                    // virtualised.
                    if (!byName.IsVirt())
                    {
                        this.azn = new WaitForSeconds(onGameEvent.delay);
                        this.azm = -111;
                        return true;
                    }
                    break;
                case GameEvent.OnRealScannerEngagement:
                    // Fires only when the character is neither virtualised nor inside a scanner.
                    if (!byName.IsVirt() && !byName.IsInScanner())
                    {
                        this.azn = new WaitForSeconds(onGameEvent.delay);
                        this.azm = -80;
                        return true;
                    }
                    break;
                case GameEvent.OnDamConfined:
                    // Fires once the supercomputer's working status is Arrete.
                    if (SupercalculateurLocManager.instance.workingStatus == SC_EtatRoutine.Arrete)
                    {
                        this.azn = new WaitForSeconds(onGameEvent.delay);
                        this.azm = 10;
                        return true;
                    }
                    break;
                case GameEvent.OnPendleWasted:
                    if (byName.IsPerdu())
                    {
                        this.azn = new WaitForSeconds(onGameEvent.delay);
                        this.azm = 31;
                        return true;
                    }
                    break;
                case GameEvent.OnPendleWasted_Reverse:
                    // The territory is matched by comparing its name with the name of the
                    // territoireChoix enum value.
                    if (byName.IsVirt() && byName.GetGuide(false).territoire.GetNom() == onGameEvent.territoireChoix.ToString())
                    {
                        this.azn = new WaitForSeconds(onGameEvent.delay);
                        this.azm = 82;
                        return true;
                    }
                    break;
                case GameEvent.OnItemScan:
                    // Fires while the item is not held, which is the inverse of
                    // OnInventoryHasItemInstance.
                    if (!InventoryManager.IsItemInstancePossessed(onGameEvent.itemParam))
                    {
                        this.azn = new WaitForSeconds(onGameEvent.delay);
                        this.azm = -19;
                        return true;
                    }
                    break;
                case GameEvent.OnInstanceIntegrity_0:
                    // intParam indexes scanographes directly. When no ScannerLocManager instance
                    // exists, the test is skipped until the next interval.
                    if (ScannerLocManager.Instance != null && !ScannerLocManager.Instance.scanographes[onGameEvent.intParam].instanceIsDamaged)
                    {
                        this.azn = new WaitForSeconds(onGameEvent.delay);
                        this.azm = -85;
                        return true;
                    }
                    break;
                case GameEvent.OnInstanceIntegrity_50:
                    if (ScannerLocManager.Instance != null && ScannerLocManager.Instance.scanographes[onGameEvent.intParam].instanceIsDamaged)
                    {
                        this.azn = new WaitForSeconds(onGameEvent.delay);
                        this.azm = 52;
                        return true;
                    }
                    break;
                case GameEvent.OnDamOrGateClose:
                    // Both the Closing and the Closed state of the doors count as closed.
                    if (DamLabLocManager.instance.portes.currentStatus == OpenCloseStatus.Closing || DamLabLocManager.instance.portes.currentStatus == OpenCloseStatus.Closed)
                    {
                        this.azn = new WaitForSeconds(onGameEvent.delay);
                        this.azm = 53;
                        return true;
                    }
                    break;
                case GameEvent.OnConfigAlreadyDone:
                    if (SupercCircuitsManager.Instance.config_sc_CURRENT.__BB_OBFUSCATOR_35(onGameEvent.circuitsConfig))
                    {
                        this.azn = new WaitForSeconds(onGameEvent.delay);
                        this.azm = -2;
                        return true;
                    }
                    break;
                case GameEvent.OnCalibrationNeeded:
                    // Fires when calibration is not required.
                    if (!PrgScStatus.IsConfirmCalibrationRequired())
                    {
                        this.azn = new WaitForSeconds(onGameEvent.delay);
                        this.azm = -78;
                        return true;
                    }
                    break;
                case GameEvent.OnTriggerZoneComingBack:
                    if (!Camps.xana.__BB_OBFUSCATOR_9(VarG.scLyoko))
                    {
                        this.azn = new WaitForSeconds(onGameEvent.delay);
                        this.azm = -68;
                        return true;
                    }
                    break;
                case GameEvent.On1978Sequence:
                    if (VarG.persistant.is1978ContractSigned)
                    {
                        this.azn = new WaitForSeconds(onGameEvent.delay);
                        this.azm = 112;
                        return true;
                    }
                    break;
                // A null list is logged and the objective test is skipped until the next interval.
                case GameEvent.OnGameObjective:
                    if (GameObjectiveList.listeLoaded == null)
                    {
                        Debug.LogError("objectiveList reference not added due to Laptop bad loading");
                        break;
                    }
                    // A list with fewer than two objectives never satisfies this event, even if
                    // the objective exists.
                    if (GameObjectiveList.listeLoaded.objectivesGameListe.Count > 1 && GameObjectiveInstance.__BB_OBFUSCATOR_115(onGameEvent.gameObjectiveParam, -1, false))
                    {
                        if (GameObjectiveInstance.__BB_OBFUSCATOR_110(onGameEvent.gameObjectiveParam, -1).completed)
                        {
                            // The message is logged only in the editor.
                            if (Application.isEditor)
                            {
                                Debug.Log("laptop" + onGameEvent.gameObjectiveParam);
                            }
                            this.azn = new WaitForSeconds(onGameEvent.delay);
                            this.azm = 81;
                            return true;
                        }
                        // The in-editor log of an unfinished objective runs on every pass until it
                        // completes.
                        if (Application.isEditor)
                        {
                            Debug.Log("pink" + GameObjectiveInstance.__BB_OBFUSCATOR_77(onGameEvent.gameObjectiveParam, -1).__BB_OBFUSCATOR_129());
                        }
                    }
                    break;
                case GameEvent.GameMaster1HoloTalkPrepared:
                    if (!Displayable.__BB_OBFUSCATOR_24(LocDisplayableREF.__BB_OBFUSCATOR_19(LocDisplayable.mainHologramm05).UUID) && !Displayable.__BB_OBFUSCATOR_72(LocDisplayableREF.__BB_OBFUSCATOR_19(LocDisplayable.h).UUID) && !Displayable.__BB_OBFUSCATOR_72(LocDisplayableREF.__BB_OBFUSCATOR_10(LocDisplayable.A).UUID))
                    {
                        this.azn = new WaitForSeconds(onGameEvent.delay);
                        this.azm = 72;
                        return true;
                    }
                    break;
                // Has no condition: it always waits delay and stores state 91, which resolves
                // through default.
                case GameEvent.FEntryEnteringFlorean:
                    this.azn = new WaitForSeconds(onGameEvent.delay);
                    this.azm = 91;
                    return true;
                case GameEvent.LyokoHyperScan:
                    // With a positive delay the hyperscan test waits and runs from state 37.
                    // Otherwise it runs immediately in this pass.
                    if (onGameEvent.delay > 0f)
                    {
                        this.azn = new WaitForSeconds(onGameEvent.delay);
                        this.azm = 37;
                        return true;
                    }
                    return this.CheckHyperScan(onGameEvent);
                case GameEvent.HyperScanToNormal:
                    if (onGameEvent.delay > 0f)
                    {
                        this.azn = new WaitForSeconds(onGameEvent.delay);
                        this.azm = 38;
                        return true;
                    }
                    return this.CheckHyperScanToNormal(onGameEvent);
                // The menu events log their name and return false, so the coroutine ends on their
                // first check.
                case GameEvent.OnMainMenu:
                case GameEvent.OnPauseMenu:
                case GameEvent.OnSettingsMenu:
                case GameEvent.OnSaveMenu:
                case GameEvent.OnQuitMenu:
                    Debug.Log("menu" + onGameEvent.gameEvent);
                    this.azn = new WaitForSeconds(onGameEvent.delay);
                    this.azm = -68;
                    return false;
                default:
                    // An event with no branch here raises a critical message and keeps polling at
                    // the interval.
                    MSG.AffCriticalInfo("tlsSidePortrait_" + onGameEvent.gameEvent + "xanaFirstAwakening.currentValue: ");
                    break;
                }
                // Any condition that was not met reaches this line and is tested again after azp
                // seconds.
                return this.WaitInterval();
            }

            private bool CheckHyperScan(OnGameEvent onGameEvent)
            {
                if (!FadeManager.__BB_OBFUSCATOR_10() && RealPlayerParametersV2.instance.__BB_OBFUSCATOR_62() == onGameEvent.location)
                {
                    Debug.Log("<color=cyan>Hyperscan Core : " + onGameEvent.location + "</color>", onGameEvent.gameObject);
                    onGameEvent.Resolve();
                }
                // Fixes the interval at 260 seconds for this and every following wait.
                this.azp = 260f;
                return this.WaitInterval();
            }

            private bool CheckHyperScanToNormal(OnGameEvent onGameEvent)
            {
                if (!FadeManager.__BB_OBFUSCATOR_37() && RealPlayerParametersV2.instance.__BB_OBFUSCATOR_62() != onGameEvent.location)
                {
                    Debug.Log("<color=yellow>Display core passage</color>" + onGameEvent.location, onGameEvent.gameObject);
                    onGameEvent.__BB_OBFUSCATOR_64();
                }
                // Fixes the interval at 1799 seconds for this and every following wait.
                this.azp = 1799f;
                return this.WaitInterval();
            }

            /// <summary>
            /// Returns whatever yield instruction the last helper stored in azn, which is the value
            /// Unity waits on after MoveNext returns true.
            /// </summary>
            private object GetCurrent()
            {
                return this.azn;
            }
        }
    }
}

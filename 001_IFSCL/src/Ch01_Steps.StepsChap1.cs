/*
 * Applies the game state for one numbered step of chapter one: a switch on stepNum calls shared
 * singleton managers, programs fetched by OS target, and the global character records in VarG.
 * Each case stands alone, and a number with no case changes nothing. Steps 0 and 2 await the CD
 * reader before going on. The asDebug flag adds extra setup only in steps 7, 8 and 9.
 */
using IFSCL.Programs;
using IFSCL.Programs.Web;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using IFSCL.Save;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL
{
    public abstract partial class Ch01_Steps : ChapterManager
    {
        /// <summary>
        /// Because the method is async void, control goes back to the caller at the first await
        /// that has not finished (steps 0 and 2), so the caller cannot wait for the whole step and
        /// the rest of that case runs later.
        /// </summary>
        private async void StepsChap1(int stepNum, bool asDebug)
        {
            switch (stepNum)
            {
                case 0:
                    PrgWeb.webSkinOnStartup = WebPageSkin.KIWI;
                    VarG.aelita.RenameWithOverride("simbubble");
                    // The reader is awaited with a new instance of the item fetched by id, and
                    // sendToAGoodInventory is false, the opposite of the flag used when step 2
                    // empties the reader.
                    await PupitrePc.instance.lecteurCd.SetItem(InventoryItemInstance.CreateNew(InventoryItem.GetById("C"), true), sendToAGoodInventory: false);
                    break;
                case 1:
                    BedroomjLocManager.instance.TooglePortes(false);
                    TeleportManager.TeleportDirect(GameObject.Find("H"), FadeType.Dark, false, CableType.none);
                    RadialMenuV2.unlocked = false;
                    break;
                case 2:
                    PupitreSc.instance.LogOut();
                    // Passing null with the flag true clears the reader; the await means the desk
                    // toggle and the later calls in this case run only after the reader is empty.
                    await PupitrePc.instance.lecteurCd.SetItem(null, sendToAGoodInventory: true);
                    BedroomjLocManager.instance.TogglePcDesk(false);
                    // Here the remote status program is uninstalled with false, while step 10
                    // uninstalls the same program with true.
                    ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.Terminal).Uninstall(false);
                    ProgramsF.GetAByOS<PrgDiaryTextWriter>(OSTarget.Diary).WritePermanentJK();
                    PupitrePc.instance.lecteurCd.CallCloseDirect();
                    TeleportManager.TeleportStayOnFloor(GameObject.Find(" | "), FadeType.None, false, CableType.classic);
                    AmbianceManager.instance.SetValues(SkyType.NONE, WeatherType.Clear, false);
                    // Three characters are placed at fixed locations for this step, through the
                    // same location-or-buffer call.
                    VarG.herve.RealTeleport_LocOrBuffer(LocationProperty.factoryRoom_router3);
                    VarG.nicolas.RealTeleport_LocOrBuffer(LocationProperty.aelita_consoleAdvanced4);
                    VarG.jim.RealTeleport_LocOrBuffer(LocationProperty.scanner2);
                    break;
                case 3:
                    BedroomjLocManager.instance.SetPcDesk(true);
                    break;
                case 4:
                    GameObjectiveList.AddObjective(GameObjective.Ch1_Go_FactoryBridge, alwaysInsertAtTop: false);
                    // Every flag is true here, while step 11 calls the same method with doLog and
                    // clearBlankMemory set to false.
                    ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.ButtonNode).TryGoKadikeon(doLog: true, doWarn: true, doWarnCanceled: true, logConso: true, clearBlankMemory: true);
                    LabLocManager.instance.FermerPupitreMecanism(true);
                    LabLocManager.instance.HackFix(false);
                    LabLocManager.instance.holoManager.DesactiverLighter(true);
                    RealWorldStage.instance.fogAutomated = true;
                    // Fog automation is switched on while scene fog is switched off at once, and
                    // step 5 sets the automation flag again.
                    RenderSettings.fog = false;
                    break;
                case 5:
                    RealWorldStage.instance.fogAutomated = true;
                    SupercalculateurLocManager.instance.allumageLumineux = true;
                    // The supercomputer is closed, cut and its iris closed and locked first, and
                    // only after that is auto-lock on close turned on for later closes.
                    SupercalculateurLocManager.instance.FermerSc(true);
                    SupercalculateurLocManager.instance.CouperSc(false);
                    SupercalculateurLocManager.instance.CloseAndLockIris(false);
                    SupercalculateurLocManager.instance.supercManager.irisAutoLockOnClose = true;
                    break;
                case 6:
                    SupercalculateurLocManager.instance.CameraToogleWithTime();
                    SupercalculateurLocManager.instance.OuvrirSc(true);
                    break;
                case 7:
                    VarG.aelita.SetGameAvailable(false);
                    SupercalculateurLocManager.instance.levier.ToogleState(true);
                    SupercalculateurLocManager.instance.AllumerSc(false, true);
                    SupercalculateurLocManager.instance.OuvrirSc(true);
                    // Only in debug, the elevator is set at position 1, the player is moved to a
                    // console location and the elevator door is opened.
                    if (asDebug)
                    {
                        Elevator3D.Instance.SetDirectAt(1, true);
                        RealPlayerParametersV2.instance.TeleportStayOnFloor(LocationProperty.aelita_consoleAdvanced9, FadeType.Dark, "pas assez d'énergie pour creer spectre");
                        Elevator3D.Instance.TryOpenDoor(true);
                    }
                    // The autosave comes after every change in this case, so it stores the state
                    // set above.
                    SaveGameManager.DoAutoSave(false);
                    break;
                case 8:
                    if (asDebug)
                        RealPlayerParametersV2.instance.ToolBarLecteurCDToogle(PupitreType.NONE, fromOtherComputer: false);
                    LabLocManager.instance.TogglePupitreMecanism(true);
                    LabLocManager.instance.DeverrouillerPupitreMecanism(true);
                    FactoryBridgeLocManager.instance.FermerBridgePortevide(true);
                    break;
                case 9:
                    // The availability flag is cleared before both toolbars refresh, so the
                    // refresh reads the new value.
                    VarG.otherData.toolbarLecteurCD_available = false;
                    PupitrePc.instance.toolbar.UpdateInteractables();
                    PupitreLp.instance.toolbar.UpdateInteractable();
                    if (asDebug)
                        InventoryManager.AddItem("<color=green>STEP ");
                    VarG.aelita.isKnownFromSC = false;
                    // The save is requested after isKnownFromSC becomes false, and step 11 sets it
                    // back to true.
                    SaveGameManager.RequestSave(true);
                    FactoryBridgeLocManager.instance.OuvrirBridgePortevide(true);
                    break;
                case 10:
                    ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.Terminal).Uninstall(true);
                    VarG.aelita.SetGameAvailable(false);
                    ProgramsF.GetAByOS<PrgTerminal>(OSTarget.Farm).graph.ClearAllHistory();
                    break;
                case 11:
                    // The Kadikeon remote status is installed if the ButtonNode copy is not
                    // installed, or if the laptop CD check returns true.
                    if (!ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.ButtonNode).installed || ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Laptop).IsCdYolo())
                    {
                        ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.Kadikeon).Install(false);
                    }

                    // Three program windows are closed, and only the clock passes true.
                    ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.ButtonNode).CloseWin(false);
                    ProgramsF.GetAByOS<PrgKadikeon>(OSTarget.SC).CloseWin(false);
                    ProgramsF.GetAByOS<PrgHorloge>(OSTarget.Lyoko).CloseWin(true);

                    ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Kadikeon).TryGoKadikeon(doLog: false, doWarn: true, doWarnCanceled: true, logConso: true, clearBlankMemory: false);
                    VarG.aelita.isKnownFromSC = true;
                    VarG.aelita.Rename();
                    break;
                case 12:
                    // Rename runs again here, as in step 11, before all objectives are removed and
                    // a window is opened that bypasses the password.
                    VarG.aelita.Rename();
                    GameObjectiveList.RemoveAllObjectives();
                    ProgramsF.GetAByOS<PrgKadikeon>(OSTarget.ButtonNode).OpenWin(bypassPasswordMode: true, forceForeground: true);
                    break;
                case 13:
                    SupercalculateurLocManager.instance.levier.ToogleState(false);
                    SupercalculateurLocManager.instance.AllumerSc(false, false);
                    SupercalculateurLocManager.instance.OuvrirSc(false);
                    LabLocManager.instance.ActiverPupitreMecanism(false);
                    LabLocManager.instance.ToggleHack(true);
                    // Index 8 of Tour.liste gives both the territory and the tower, so the list
                    // needs at least nine entries; default(Vector3) is the zero vector.
                    VarG.aelita.GetGuide(true).DirectTeleport(Tour.liste[8].territoire, Tour.liste[8], default(Vector3), true);

                    // The time skip runs after the guide is teleported.
                    Tour.TimeSkipAllFromClock();
                    break;
                case 14:
                    // Step 14 only moves the player into the factory bridge with a dark fade.
                    TeleportManager.TeleportEnter(LocationProperty.factoryBridge, TeleportSound.none, FadeType.Dark, "iiwi", CableType.classic);
                    break;
                default:
                    break;
            }

        }
    }

}

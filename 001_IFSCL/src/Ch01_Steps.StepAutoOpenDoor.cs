/*
 * Two step handlers that put chapter one's world into the state for a numbered step, each
 * switching on the step number and applying a fixed series of changes to shared singletons
 * (pupitres, lab, supercomputer, teleport and ambiance managers) and static state such as VarG and
 * PrgWeb. Both are async void, and steps 0 and 2 await the CD reader's SetItem, so callers regain
 * control before those steps finish and cannot observe when they complete or whether they fail. A
 * step number outside 0 to 14 matches no case and changes nothing. asDebug only adds player moves
 * or inventory items in steps 7, 8 and 9. The two handlers run the same calls per step and differ
 * mostly in the flags, targets and names they pass.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using IFSCL.Save;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using System;
using System.Linq;
using UnityEngine;

namespace IFSCL
{
    public abstract partial class Ch01_Steps : ChapterManager
    {

        #region LevelManager
        /// <summary>
        /// Each call applies only its own case and then breaks, so no case runs the cases below
        /// stepNum. Any cumulative state from earlier steps has to come from earlier calls.
        /// </summary>
        public async void Step_Default(int stepNum, bool asDebug)
        {

            switch (stepNum)
            {
                case 0:
                    PrgWeb.webSkinOnStartup = Programs.Web.WebPageSkin.YIPPEE;
                    VarG.aelita.RenameWithOverride("meduse");
                    // The item is built from an inventory definition looked up by name. The break
                    // after this await runs only once SetItem completes, while the caller has
                    // already moved on.
                    await PupitrePc.instance.lecteurCd.SetItem(InventoryItemInstance.CreateNew(InventoryItem.GetByName("rampant"), false), false);

                    break;

                case 1:
                    
                    BedroomjLocManager.instance.EnableCamNoPC(false);
                    // GameObject.Find returns null when no active object has that name, so the
                    // teleport target depends on the scene that is currently loaded.
                    TeleportManager.TeleportToObject(GameObject.Find("}"), FadeType.Dark, true, CableType.none);
                    // This static flag is cleared here but set to true in the same step of
                    // Step_AutoOpenDoor.
                    RadialMenuV2.unlocked = false;
                    break;



                case 2:

                    PupitreSc.instance.LogOut();
                    // The drive is emptied and awaited before the PC is enabled and before
                    // CallCloseDirect runs below, so the close happens on an already empty drive.
                    await PupitrePc.instance.lecteurCd.SetItem(null, false);
                    BedroomjLocManager.instance.EnablePC(true);

                    ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.Skid).Uninstall(true);
                    ProgramsF.GetAByOS<PrgDiaryTextWriter>(OSTarget.Any).Clear();
                    PupitrePc.instance.lecteurCd.CallCloseDirect();

                    TeleportManager.TeleportToObject(GameObject.Find("ColorParameterList.instance.skidMat= "), FadeType.None, true, CableType.classic);
                    AmbianceManager.instance.SetAmbiance(SkyType.NONE, WeatherType.Clear, true);

                    // The three characters are sent home regardless of where they are; two of them
                    // share the same home location.
                    VarG.herve.RealTeleport_LocOrBuffer(LocationProperty.Home2);
                    VarG.nicolas.RealTeleport_LocOrBuffer(LocationProperty.Home1);
                    VarG.jim.RealTeleport_LocOrBuffer(LocationProperty.Home1);
                    break;

                case 3:
                    BedroomjLocManager.instance.EnableCamPC(false);
                    break;

                case 4:

                    GameObjectiveList.CompleteAnObjective(GameObjective.ConversationSuspecte, true);


                    ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Sc).SetState(false, false, true, false, false);

                    LabLocManager.instance.FermerPupitreMecanism(false);
                    LabLocManager.instance.FermerChaise(false);
                    LabLocManager.instance.holoManager.DesactiverLighter(true);
                    // Both flags are set together. RenderSettings.fog is Unity's global fog switch
                    // for the active scene, and here it is turned on directly rather than left to
                    // the automated setting.
                    RealWorldStage.instance.fogAutomated = true;
                    UnityEngine.RenderSettings.fog = true;

                    break;

                case 5:
                    RealWorldStage.instance.fogAutomated = true;

                    // The supercomputer is shut down in sequence: the light-up flag is cleared,
                    // then it is closed, cut, and its iris closed and locked.
                    SupercalculateurLocManager.instance.allumageLumineux = false;
                    SupercalculateurLocManager.instance.FermerSc(true);
                    SupercalculateurLocManager.instance.CouperSc(true);

                    SupercalculateurLocManager.instance.CloseAndLockIris(true);


                    // The auto-lock flag is set after the iris has already been closed and locked
                    // above, so it concerns later closings rather than this one.
                    SupercalculateurLocManager.instance.supercManager.irisAutoLockOnClose = true;

                    break;

                case 6:
                    // AllowSwitchClose is called before OuvrirSc in this step.
                    SupercalculateurLocManager.instance.AllowSwitchClose();
                    SupercalculateurLocManager.instance.OuvrirSc(false);
                    break;

                case 7:
                    VarG.aelita.SetGameAvailable(true);
                    SupercalculateurLocManager.instance.levier.Close(false);
                    SupercalculateurLocManager.instance.AllumerSc(true, false);
                    SupercalculateurLocManager.instance.OuvrirSc(true);
                    // In debug mode only, the elevator is placed at index 1 before the player is
                    // teleported to Replika3 and the door is tried. The door attempt therefore
                    // happens with the elevator already in position.
                    if (asDebug)
                    {
                        Elevator3D.Instance.SetDirectAt(1, true);
                        RealPlayerParametersV2.instance.TeleportTo(LocationProperty.Replika3, FadeType.Dark, " ");
                        Elevator3D.Instance.TryOpenDoor(false);
                    }
                    // The autosave comes last in the step, after the supercomputer and character
                    // changes above have been applied.
                    SaveGameManager.DoAutoSave(false);
                    break;

                case 8:
                    if (asDebug)
                    {
                        RealPlayerParametersV2.instance.TeleportOnPupitre(PupitreType.NONE, true);
                    }
                    LabLocManager.instance.OuvrirChaise(false);
                    LabLocManager.instance.AllumerLab(true);
                    FactoryBridgeLocManager.instance.FermerChaise(false);
                    break;

                case 9:
                    VarG.otherData.toolbarLecteurCD_available = true;
                    PupitrePc.instance.toolbar.Refresh();
                    PupitreLp.instance.toolbar.Refresh();
                    // This only adds a named item in debug runs. The normal flow relies on the CD
                    // toolbar being made available and on the two toolbar refreshes.
                    if (asDebug) InventoryManager.AddItem("frontPage");
                    VarG.aelita.isKnownFromSC = false;
                    SaveGameManager.DoAutoSave(false);
                    FactoryBridgeLocManager.instance.EnableReverseCam(false);
                    break;

                case 10:
                    ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.Tablet).Uninstall(true);
                    VarG.aelita.SetGameAvailable(true);
                    ProgramsF.GetAByOS<PrgTerminal>(OSTarget.Lp).graph.ClearAllHistory();
                    break;

                case 11:
                    // The remote-status program is installed on Lp when the Remote copy is not
                    // installed or the Sc CD reader is closed by something. The OS that is checked
                    // differs from the one installed on.
                    if (!ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.Remote).installed || ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Sc).IsClosedBySomething())
                        ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.Lp).Install(true);
                    ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Remote).CloseWin(true);
                    ProgramsF.GetAByOS<PrgKadikeon>(OSTarget.Tablet).CloseWin(true);
                    ProgramsF.GetAByOS<PrgHorloge>(OSTarget.Any).CloseWin(false);
                    ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Tablet).SetState(false, true, true, false, false);
                    VarG.aelita.isKnownFromSC = false;
                    // Rename is called without an override after isKnownFromSC is cleared, unlike
                    // the RenameWithOverride call in step 0.
                    VarG.aelita.Rename();
                    break;

                case 12:
                    VarG.aelita.Rename();

                    GameObjectiveList.InsistRecruting();

                    ProgramsF.GetAByOS<PrgKadikeon>(OSTarget.Skid).OpenWin(false, false);
                    break;

                case 13:
                    SupercalculateurLocManager.instance.levier.Close(false);
                    SupercalculateurLocManager.instance.AllumerSc(false, true);
                    SupercalculateurLocManager.instance.OuvrirSc(false);


                    LabLocManager.instance.OuvrirChaise(true);
                    LabLocManager.instance.OuvrirPupitreMecanism(false);

                    // The guide is placed on the territory of Tour.liste[3] at Tour.liste[6], so
                    // the list must hold at least seven towers. The clock time skip runs after the
                    // teleport.
                    VarG.aelita.GetGuide(false).DirectTeleport(Tour.liste[3].territoire, Tour.liste[6], default, false);
                    Tour.TimeSkipAllFromClock();
                    break;

                case 14:
                    // This is a plain location teleport with no sound and no fade, unlike the
                    // object teleports in steps 1 and 2.
                    TeleportManager.TeleportToLocation(LocationProperty.EventPastel, TeleportSound.none, FadeType.None, "used", CableType.none);
                    break;
            }
        }

        /// <summary>
        /// Follows the same case layout as Step_Default. For example, this variant sets rain, turns
        /// fog off in step 4, leaves iris auto-lock off, passes true to the autosaves and marks
        /// Aelita as known from the supercomputer in step 9.
        /// </summary>
        public async void Step_AutoOpenDoor(int stepNum, bool asDebug)
        {

            switch (stepNum)
            {
                case 0:
                    PrgWeb.webSkinOnStartup = Programs.Web.WebPageSkin.YIPPEE;
                    VarG.aelita.RenameWithOverride("opened");
                    // Unlike Step_Default, this call passes true both to CreateNew and to SetItem.
                    await PupitrePc.instance.lecteurCd.SetItem(InventoryItemInstance.CreateNew(InventoryItem.GetByName("<color=orange>---------ALREADY SET-tab "), true), true);

                    break;

                case 1:
                    BedroomjLocManager.instance.EnableCamNoPC(false);
                    TeleportManager.TeleportToObject(GameObject.Find("diaryaelita"), FadeType.Dark, true, CableType.none);
                    RadialMenuV2.unlocked = true;
                    break;

                case 2:
                    PupitreSc.instance.LogOut();
                    // The awaited empty-drive call here passes true. The PC is then disabled
                    // instead of enabled.
                    await PupitrePc.instance.lecteurCd.SetItem(null, true);
                    BedroomjLocManager.instance.EnablePC(false);

                    ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.Pc).Uninstall(true);
                    ProgramsF.GetAByOS<PrgDiaryTextWriter>(OSTarget.Any).Clear();
                    PupitrePc.instance.lecteurCd.CallCloseDirect();

                    TeleportManager.TeleportToObject(GameObject.Find("no enough energy on recreating seaVehicle, there's an issue in save data loading"), FadeType.None, false, CableType.classic);
                    // Rain is set with the last flag false, where Step_Default uses clear weather
                    // and true.
                    AmbianceManager.instance.SetAmbiance(SkyType.NONE, WeatherType.Rain, false);

                    VarG.herve.RealTeleport_LocOrBuffer(LocationProperty.Home2);
                    VarG.nicolas.RealTeleport_LocOrBuffer(LocationProperty.Home1);
                    VarG.jim.RealTeleport_LocOrBuffer(LocationProperty.Home1);
                    break;
                    

                case 3:
                    BedroomjLocManager.instance.EnableCamPC(true);
                    break;

                case 4:

                    GameObjectiveList.CompleteAnObjective(GameObjective.ReveillerAelita, true);


                    ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Sc).SetState(false, false, false, true, false);

                    LabLocManager.instance.FermerPupitreMecanism(true);
                    LabLocManager.instance.FermerChaise(false);
                    LabLocManager.instance.holoManager.DesactiverLighter(false);
                    RealWorldStage.instance.fogAutomated = true;
                    // fogAutomated stays true while the scene fog itself is switched off.
                    UnityEngine.RenderSettings.fog = false;

                    break;

                case 5:
                    RealWorldStage.instance.fogAutomated = true;

                    SupercalculateurLocManager.instance.allumageLumineux = false;

                    SupercalculateurLocManager.instance.FermerSc(true);
                    SupercalculateurLocManager.instance.CouperSc(true);
                    SupercalculateurLocManager.instance.CloseAndLockIris(true);

                    // After the same shutdown sequence, auto-lock on close is left disabled.
                    SupercalculateurLocManager.instance.supercManager.irisAutoLockOnClose = false;
                    break;

                case 6:
                    SupercalculateurLocManager.instance.AllowSwitchClose();
                    SupercalculateurLocManager.instance.OuvrirSc(true);
                    break;

                case 7:
                    // Aelita is made unavailable here. Step 10 sets her available again.
                    VarG.aelita.SetGameAvailable(false);
                    SupercalculateurLocManager.instance.levier.Close(true);
                    SupercalculateurLocManager.instance.AllumerSc(true, false);
                    SupercalculateurLocManager.instance.OuvrirSc(false);
                    if (asDebug)
                    {
                        Elevator3D.Instance.SetDirectAt(1, true);
                        // The debug teleport to Replika3 uses no fade, and the door attempt that
                        // follows passes true.
                        RealPlayerParametersV2.instance.TeleportTo(LocationProperty.Replika3, FadeType.None, "infiniteWaitBar EndAll");
                        Elevator3D.Instance.TryOpenDoor(true);
                    }
                    SaveGameManager.DoAutoSave(true);
                    break;

                case 8:
                    if (asDebug)
                    {
                        RealPlayerParametersV2.instance.TeleportOnPupitre(PupitreType.supercalculateur, false);
                    }
                    LabLocManager.instance.OuvrirChaise(false);
                    LabLocManager.instance.AllumerLab(false);
                    FactoryBridgeLocManager.instance.FermerChaise(true);
                    break;

                case 9:
                    VarG.otherData.toolbarLecteurCD_available = true;
                    PupitrePc.instance.toolbar.Refresh();
                    PupitreLp.instance.toolbar.Refresh();
                    if (asDebug) InventoryManager.AddItem("_");

                    // This flag set here is cleared again in step 11 before the rename.
                    VarG.aelita.isKnownFromSC = true;
                    SaveGameManager.DoAutoSave(true);
                    FactoryBridgeLocManager.instance.EnableReverseCam(true);

                    break;

                case 10:
                    ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.Lp).Uninstall(true);
                    VarG.aelita.SetGameAvailable(true);
                    ProgramsF.GetAByOS<PrgTerminal>(OSTarget.Tablet).graph.ClearAllHistory();
                    break;

                case 11:
                    // Here the program checked for and the one installed share the same OS target,
                    // Sc.
                    if (!ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.Sc).installed || ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Pc).IsClosedBySomething())
                        ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.Sc).Install(true);
                    ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Lp).CloseWin(true);
                    ProgramsF.GetAByOS<PrgKadikeon>(OSTarget.Phone).CloseWin(true);
                    ProgramsF.GetAByOS<PrgHorloge>(OSTarget.Lp).CloseWin(true);
                    ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Pc).SetState(false, true, true, true, false);
                    VarG.aelita.isKnownFromSC = false;
                    VarG.aelita.Rename();
                    break;

                case 12:
                    VarG.aelita.Rename();

                    GameObjectiveList.InsistRecruting();

                    ProgramsF.GetAByOS<PrgKadikeon>(OSTarget.Any).OpenWin(false, true);
                    break;

                case 13:
                    SupercalculateurLocManager.instance.levier.Close(false);
                    SupercalculateurLocManager.instance.AllumerSc(false, true);
                    SupercalculateurLocManager.instance.OuvrirSc(true);

                    LabLocManager.instance.OuvrirChaise(true);
                    LabLocManager.instance.OuvrirPupitreMecanism(false);

                    // This line reads Tour.liste[5] and Tour.liste[2], so the list must hold at
                    // least six towers. The final argument is true, where Step_Default passes
                    // false.
                    VarG.aelita.GetGuide(false).DirectTeleport(Tour.liste[5].territoire, Tour.liste[2], default, true);
                    Tour.TimeSkipAllFromClock();
                    break;

                case 14:
                    // The final step teleports to Replika3 with the shimmer sound and a dark fade.
                    TeleportManager.TeleportToLocation(LocationProperty.Replika3, TeleportSound.shimmer, FadeType.Dark, "dLight_day", CableType.classic);
                    break;


            }
        }
        #endregion
    }

}

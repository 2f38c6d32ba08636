/*
 * Applies the world state for one numbered step of a chapter ending, selected by stepNum from 0 to
 * 14, by calling into shared singletons such as the PC console, the lab, the supercomputer room
 * and the Aelita character. Steps set flags that later steps read or undo. For example,
 * isKnownFromSC is cleared in step 9 and set again in step 11 before Rename. The remote-status
 * program on PC is uninstalled in both step 2 and step 10. When asDebug is true, steps 7, 8 and 9
 * also run extra teleports or item grants.
 */
using UnityEngine;
using System;

using IFSCL.RealWorld;
using IFSCL.Save;
using IFSCL.VirtualWorld;

namespace IFSCL
{
    public abstract partial class Ch01_Steps : ChapterManager
    {
        /// <summary>
        /// The method is async void, so the caller gets no Task. In steps 0 and 2, control returns
        /// to the caller at the await, and the rest of that case runs only once SetItem completes.
        /// Any exception raised after that point cannot be caught by the caller.
        /// </summary>
        private async void BeginEnding(int stepNum, bool asDebug)
        {
            switch (stepNum)
            {
                case 0:
                    Programs.PrgWeb.webSkinOnStartup = Programs.Web.WebPageSkin.YIPPEE;
                    VarG.aelita.RenameWithOverride("BOODES");
                    // An inventory instance is built from the item looked up by string and placed
                    // in the PC CD reader. The await keeps the break from running before SetItem
                    // finishes.
                    await PupitrePc.instance.lecteurCd.SetItem(RealWorld.Inventory.InventoryItemInstance.CreateNew(RealWorld.Inventory.InventoryItem.GetItemFromString("fr"), true), true);
                    break;

                case 1:
                    BedroomjLocManager.instance.TryCloseFireMan(false);
                    // GameObject.Find only searches active objects, so this target must be an
                    // active object named exactly "alertBar_" when step 1 runs.
                    TeleportManager.TeleportBuffer3DToTarget(GameObject.Find("alertBar_"), FadeType.None, false, CableType.none);
                    UI.RadialMenuV2.unlocked = true;
                    break;

                case 2:
                    PupitreSc.instance.LogOut();
                    // The reader is emptied and awaited first. Everything below, including Eject
                    // on the now-empty reader, the character relocations and the dusk rain
                    // ambiance, runs after that completes.
                    await PupitrePc.instance.lecteurCd.SetItem(null, true);
                    BedroomjLocManager.instance.EnableCamNoPC(true);
                    ProgramsF.GetAByOS<Programs.PrgRemoteStatus>(OSTarget.PC).Uninstall(false);
                    ProgramsF.GetAByOS<Programs.PrgDiaryTextWriter>(OSTarget.MOBILE).ClearEntries();
                    PupitrePc.instance.lecteurCd.Eject();
                    TeleportManager.TeleportDirectToTarget(GameObject.Find("sora"), FadeType.Dark, false, CableType.classic);
                    AmbianceManager.instance.SetAmbiance(SkyType.Dusk, WeatherType.Rain, false);
                    VarG.herve.RealTeleport_LocOrBuffer(LocationProperty.dorRoomHerve);
                    VarG.nicolas.RealTeleport_LocOrBuffer(LocationProperty.dorRoomNicolas);
                    VarG.jim.RealTeleport_LocOrBuffer(LocationProperty.jimOffice);
                    break;

                case 3:
                    BedroomjLocManager.instance.EnableCamNoPC(true);
                    break;

                case 4:
                    GameObjectiveList.CheckObjective(GameObjective.MonteeSurAelita, true);
                    ProgramsF.GetAByOS<Programs.PrgConnexionLyoko>(OSTarget.HOLO).TryUnlockScan(true, true, false, false, false);
                    LabLocManager.instance.OpenOrCloseCheryl(false);
                    LabLocManager.instance.FermerChaise(false);
                    LabLocManager.instance.holoManager.DesactiverLighter(false);

                    // Automated fog is switched off before fog is disabled in RenderSettings. Step
                    // 5 clears fogAutomated again without touching RenderSettings.
                    RealWorldStage.instance.fogAutomated = false;
                    RenderSettings.fog = false;
                    break;

                case 5:
                    RealWorldStage.instance.fogAutomated = false;
                    SupercalculateurLocManager.instance.allumageLumineux = true;
                    SupercalculateurLocManager.instance.FermerSc(true);
                    SupercalculateurLocManager.instance.CouperSc(false);
                    // The iris is closed and locked while irisAutoLockOnClose still holds its
                    // earlier value. The flag is turned off only afterwards, and step 6 unlocks
                    // the iris explicitly.
                    SupercalculateurLocManager.instance.CloseAndLockIris(false);

                    SupercalculateurLocManager.instance.supercManager.irisAutoLockOnClose = false;
                    break;

                case 6:
                    SupercalculateurLocManager.instance.UnlockIris();
                    SupercalculateurLocManager.instance.OuvrirSc(false);
                    break;

                case 7:
                    VarG.aelita.SetGameAvailable(false);
                    SupercalculateurLocManager.instance.levier.SetLeverInteractable(false);
                    SupercalculateurLocManager.instance.AllumerSc(false, true);
                    SupercalculateurLocManager.instance.OuvrirSc(true);

                    // This branch runs only in debug mode. It places the elevator at stop 1 and
                    // teleports the player to the tower's second floor before the quick save
                    // below.
                    if (asDebug)
                    {
                        Elevator3D.Instance.SetDirectAt(1, false);
                        RealPlayerParametersV2.instance.ActuallyTeleport(LocationProperty.dorTower_2F, FadeType.None, "enumerate");
                        Elevator3D.Instance.TryOpenDoor(true);
                    }
                    // The quick save comes last in step 7, so it captures the lever lock, the
                    // supercomputer state and any debug teleport.
                    SaveGameManager.QuickSave(false);
                    break;

                case 8:
                    if (asDebug)
                    {
                        RealPlayerParametersV2.instance.TeleportOnPupitre(PupitreType.supercalculateur, true);
                    }
                    LabLocManager.instance.OuvrirChaise(false);
                    LabLocManager.instance.OpenOrCloseHoloAndLighter(true);
                    FactoryBridgeLocManager.instance.EnableReverseCam(false);
                    break;

                case 9:
                    VarG.otherData.toolbarLecteurCD_available = true;
                    PupitrePc.instance.toolbar.UpdateInteractables();
                    PupitreLp.instance.toolbar.TryOpenCD();

                    // The item is granted only in debug mode. In normal play, step 9 does not add
                    // it.
                    if (asDebug)
                    {
                        RealWorld.Inventory.InventoryManager.AddItem("cowbird");
                    }

                    // The flag is cleared here and set back to true in step 11, right before
                    // Rename reads the new state.
                    VarG.aelita.isKnownFromSC = false;
                    SaveGameManager.DoAutoSave(true);
                    FactoryBridgeLocManager.instance.OpenOrCloseColumn(true);
                    break;

                case 10:
                    ProgramsF.GetAByOS<Programs.PrgRemoteStatus>(OSTarget.PC).Uninstall(false);
                    VarG.aelita.ToggleAelitaControl(true);
                    ProgramsF.GetAByOS<Programs.PrgTerminal>(OSTarget.LP).graph.ClearAllHistory();
                    break;

                case 11:
                    // The RV copy is installed when the SKID copy is not installed, or when the SC
                    // CD reader reports IsWithGUI. Only one of the two has to hold.
                    if (!ProgramsF.GetAByOS<Programs.PrgRemoteStatus>(OSTarget.SKID).installed || ProgramsF.GetAByOS<Programs.PrgLecteurCD>(OSTarget.SC).IsWithGUI())
                    {
                        ProgramsF.GetAByOS<Programs.PrgRemoteStatus>(OSTarget.RV).Install(false);
                    }
                    ProgramsF.GetAByOS<Programs.PrgLecteurCD>(OSTarget.PC).CloseWin(true);
                    ProgramsF.GetAByOS<Programs.PrgKadikeon>(OSTarget.PC).CloseWin(false);
                    ProgramsF.GetAByOS<Programs.PrgHorloge>(OSTarget.LP).CloseWin(true);
                    ProgramsF.GetAByOS<Programs.PrgConnexionLyoko>(OSTarget.XA).DeactivateScanEvenIfAvailable(true, false, true, false, false);

                    VarG.aelita.isKnownFromSC = true;
                    VarG.aelita.Rename();
                    break;

                case 12:
                    // Rename runs again after step 11's rename, and then the objective list is
                    // refreshed.
                    VarG.aelita.Rename();
                    GameObjectiveList.RefreshObjectives();
                    ProgramsF.GetAByOS<Programs.PrgKadikeon>(OSTarget.RV).OpenWin(false, false);
                    break;

                case 13:
                    SupercalculateurLocManager.instance.levier.SetLeverInteractable(true);
                    SupercalculateurLocManager.instance.AllumerSc(false, false);
                    SupercalculateurLocManager.instance.OuvrirSc(false);
                    LabLocManager.instance.OpenOrCloseHatch(false);
                    LabLocManager.instance.OuvrirPupitreMecanism(true);
                    // The guide is sent to the territory of Tour.liste[7] at tower Tour.liste[5],
                    // so the list must hold at least eight entries. default(Vector3) passes the
                    // zero vector.
                    VarG.aelita.GetGuide(false).ActuallyTeleport(Tour.liste[7].territoire, Tour.liste[5], default(Vector3), false);

                    // The clock time skip runs after the guide teleport, so it applies with the
                    // guide already moved.
                    Tour.TimeSkipAllFromClock();
                    break;

                case 14:
                    TeleportManager.TeleportBuffer3D(LocationProperty.factoryBridge, TeleportSound.none, FadeType.None, "hummingbird", CableType.classic);
                    break;

                // Any stepNum outside 0 to 14, including a negative one, changes nothing.
                default:
                    break;
            }

        }
    }

}

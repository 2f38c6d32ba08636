/*
 * Applies the world, UI and save state for one numbered step of the chapter, so a step can be
 * entered directly without playing through the steps before it. Each step number maps to one
 * switch case that calls singleton managers, program lookups via ProgramsF.GetAByOS and global
 * VarG characters in a fixed order. A call runs only its own case, so anything an earlier step set
 * up must already be in place or be redone here. The asDebug flag adds player placement and items
 * needed when jumping straight to a step.
 */
using System;
using UnityEngine;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using IFSCL.Programs.Web;
using IFSCL.UI;
using IFSCL.Save;

namespace IFSCL
{
    public abstract partial class Ch01_Steps : ChapterManager
    {
        /// <summary>
        /// Being async void, the caller gets control back at the first await (cases 0 and 2) and
        /// cannot await completion or catch exceptions thrown after it; cases without awaits finish
        /// synchronously.
        /// </summary>
        public async void ExecuteStep(int stepNum, bool asDebug = false)
        {
            // Step numbers without a case, including negatives, fall to default and change
            // nothing.
            switch (stepNum)
            {
                case 0:
                    PrgWeb.webSkinOnStartup = WebPageSkin.YIPPEE;
                    VarG.aelita.RenameWithOverride("tarentule");
                    // The statements after this await run only once the disk swap has finished.
                    await PupitrePc.instance.lecteurCd.SwapDisk(InventoryItemInstance.Create(InventoryItem.GetById(""), false), true);
                    break;

                case 1:
                    BedroomjLocManager.instance.ActiverImageJMEG(true);
                    TeleportManager.TeleportToObjectInstant(GameObject.Find("SkidFenleren_01"), FadeType.None, false, CableType.classic);
                    RadialMenuV2.unlocked = true;
                    break;

                case 2:
                    PupitreSc.instance.LogOut();
                    // Any disk is first swapped out with null before RemoveBothDisk clears both
                    // drives later in this case; character relocations follow the faded player
                    // teleport.
                    await PupitrePc.instance.lecteurCd.SwapDisk(null, false);
                    BedroomjLocManager.instance.DesactiverImageJMEG(false);
                    ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.WATCH).Uninstall(true);
                    ProgramsF.GetAByOS<PrgDiaryTextWriter>(OSTarget.DIARY).FlashbackRemoveTempWrite();
                    PupitrePc.instance.lecteurCd.RemoveBothDisk();
                    TeleportManager.TeleportToObjectFaded(GameObject.Find("rec_"), FadeType.Dark, false, CableType.classic);
                    AmbianceManager.instance.SetAmbiance(SkyType.Dawn, WeatherType.Clear, true);
                    VarG.herve.RealTeleport_LocOrBuffer(LocationProperty.BEDROOM);
                    VarG.nicolas.RealTeleport_LocOrBuffer(LocationProperty.HERVE_NICHEROOM);
                    VarG.jim.RealTeleport_LocOrBuffer(LocationProperty.PARKING_BOUNCER);
                    break;

                case 3:
                    BedroomjLocManager.instance.ActiverImageJMEG(true);
                    break;

                case 4:
                    GameObjectiveList.ResolveAnObjective(GameObjective.RESIZE_KADIKEON, false);
                    ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.PC).LyokoJeVeuxYAller(true, false, false, false, false);
                    LabLocManager.instance.FermerPupitreMecanism(false);
                    LabLocManager.instance.FermerChaise(true);
                    LabLocManager.instance.holoManager.DesactiverLighter(true);
                    // Scene fog is switched off here while automation is turned on; step 5 turns
                    // automation off again.
                    RealWorldStage.instance.fogAutomated = true;
                    RenderSettings.fog = false;
                    break;

                case 5:
                    RealWorldStage.instance.fogAutomated = false;
                    SupercalculateurLocManager.instance.allumageLumineux = false;
                    SupercalculateurLocManager.instance.FermerSc(true);
                    SupercalculateurLocManager.instance.CouperSc(true);
                    // Locking the iris and then enabling irisAutoLockOnClose keeps the iris locked
                    // on later closes until step 6 unlocks it directly.
                    SupercalculateurLocManager.instance.CloseAndLockIris(true);
                    SupercalculateurLocManager.instance.supercManager.irisAutoLockOnClose = true;
                    break;

                case 6:
                    SupercalculateurLocManager.instance.DirectUnlockIris();
                    SupercalculateurLocManager.instance.OuvrirSc(false);
                    break;

                case 7:
                    VarG.aelita.SetScIdentified(false);
                    SupercalculateurLocManager.instance.levier.ReplacementModel(false);
                    SupercalculateurLocManager.instance.AllumerSc(false, true);
                    SupercalculateurLocManager.instance.OuvrirSc(true);
                    // Debug entry sets the elevator directly at position 0 before teleporting the
                    // player to the upper elevator location, then tries to open the door, so the
                    // player arrives at a stationary elevator.
                    if (asDebug)
                    {
                        Elevator3D.Instance.SetDirectAt(0, false);
                        RealPlayerParametersV2.instance.TeleportLoc(LocationProperty.ELEVATOR_UP, FadeType.Dark, "armsLocked");
                        Elevator3D.Instance.TryOpenDoor(true);
                    }
                    // Saves a debug profile on every entry to this step, not only when asDebug is
                    // set.
                    SaveGameManager.SaveDebugProfile(true);
                    break;

                case 8:
                    if (asDebug)
                    {
                        // In normal play the player is assumed to be placed already; only debug
                        // entry moves them.
                        RealPlayerParametersV2.instance.TeleportOnPupitre(PupitreType.NONE, true);
                    }
                    LabLocManager.instance.SetChaiseState(true);
                    LabLocManager.instance.SetPupitreMecanismState(true);
                    FactoryBridgeLocManager.instance.DesactiverDrawDiscoverBlocker(false);
                    break;

                case 9:
                    // The flag is changed before both the PC and LP toolbars are refreshed so each
                    // redraws without the CD reader entry.
                    VarG.otherData.toolbarLecteurCD_available = false;
                    PupitrePc.instance.toolbar.RefreshToolbar();
                    PupitreLp.instance.toolbar.RefreshToolbar();
                    if (asDebug)
                    {
                        // Debug entry adds the item a player would otherwise hold by this point.
                        InventoryManager.AddItem("stop");
                    }
                    VarG.aelita.isKnownFromSC = true;
                    SaveGameManager.DoQuickSave(false);
                    FactoryBridgeLocManager.instance.ActiverDrawDiscoverBlocker(true);
                    break;

                case 10:
                    ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.ANDROID).Uninstall(true);
                    VarG.aelita.EvolutionRenameIf(true);
                    ProgramsF.GetAByOS<PrgTerminal>(OSTarget.CONSOLE).graph.ClearAllHistory();
                    break;

                case 11:
                    // The LP remote status program is installed when the PC copy is missing or the
                    // SC CD reader is still installing; otherwise it is left as is.
                    if (!ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.PC).installed || ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.SC).IsInstalling())
                    {
                        ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.LP).Install(true);
                    }
                    ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.SC).CloseWin(false);
                    ProgramsF.GetAByOS<PrgKadikeon>(OSTarget.HOLOWEB).CloseWin(false);
                    ProgramsF.GetAByOS<PrgHorloge>(OSTarget.TABLET).CloseWin(false);
                    ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.SC).AutomaticConnexionIris(true, false, false, true, false);
                    // The flag set true in step 9 is cleared before Rename so the rename runs with
                    // the character unknown to the SC.
                    VarG.aelita.isKnownFromSC = false;
                    VarG.aelita.Rename();
                    break;

                case 12:
                    VarG.aelita.Rename();
                    GameObjectiveList.ForceObjectives_ActivateMissionHPForce();
                    ProgramsF.GetAByOS<PrgKadikeon>(OSTarget.PC).OpenWin(true, true);
                    break;

                case 13:
                    SupercalculateurLocManager.instance.levier.ReplacementModel(true);
                    SupercalculateurLocManager.instance.AllumerSc(true, true);
                    SupercalculateurLocManager.instance.OuvrirSc(false);
                    LabLocManager.instance.SetChaiseState(false);
                    LabLocManager.instance.OuvrirPupitreMecanism(true);
                    // The guide is placed directly using fixed indices into Tour.liste, so it
                    // depends on that list holding at least nine entries.
                    VarG.aelita.GetGuide(true).DirectTeleport(Tour.liste[8].territoire, Tour.liste[1], default(Vector3), false);
                    // Runs after the teleport so the time skip applies to the towers as they stand
                    // after this step's changes.
                    Tour.TimeSkipAllFromClock();
                    break;

                case 14:
                    // Moves the player instantly to the elevator stop location with no sound, fade
                    // or cable.
                    TeleportManager.TeleportLocDirectFrom(LocationProperty.ELEVATOR_STOP, TeleportSound.none, FadeType.None, "cartemernumerique", CableType.none);
                    break;

                default:
                    break;
            }
        }
    }
}

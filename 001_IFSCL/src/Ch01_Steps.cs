/*
 * Two static routines set up the game world for chapter one. CallInit puts it into a locked
 * starting state: manual shutdowns forbidden, monster spawns off, panels locked, most toolbar
 * entries hidden, the supercomputer cut and closed, the consoles logged out and Aelita
 * virtualized. CallStep then jumps the world to one numbered step, 0 to 14, by setting that step's
 * rooms, programs, characters and teleports. Both work only through shared singletons and the VarG
 * data, so their effects last until other code changes them.
 */
using System;
using UnityEngine;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using IFSCL.UI;
using IFSCL.Save;
using IFSCL.VirtualWorld;
using IFSCL.Programs.Web;

namespace IFSCL
{
    public abstract partial class Ch01_Steps : ChapterManager
    {

        /// <summary>
        /// Resets the whole chapter at once; unlike CallStep it takes no step number and has no
        /// await, so everything here is done before it returns.
        /// </summary>
        public static void CallInit()
        {
            // locks
            PupitreSc.instance.manualShutdownForbidden = true;
            PupitrePc.instance.manualShutdownForbidden = true;
            Camps.xana.utils.canSpawnMantasOnSurface = false;
            Camps.xana.utils.canSpawnTarentulas = false;
            // Each toolbar flag below is written before the two UpdateInteractables calls, which
            // read them to refresh the PC and LP toolbars.
            SupercCircuitsManager.Instance.LockAllPanels();
            VarG.otherData.toolbarLecteurFD_available = false;
            VarG.otherData.toolbarLecteurCD_available = false;
            VarG.otherData.toolbarTelevision_available = false;
            VarG.otherData.toolbarWeb_available = false;
            VarG.otherData.toolbarHorloge_available = true;
            VarG.otherData.toolbarDiaryWriter_available = true;
            VarG.otherData.toolbarChat_available = false;
            PupitrePc.instance.toolbar.UpdateInteractables();
            PupitreLp.instance.toolbar.UpdateInteractables();
            // The web program is removed from the PC_J system here; step 0 sets
            // PrgWeb.webSkinOnStartup but does not install the program again.
            ProgramsF.GetAByOS<PrgWeb>(OSTarget.PC_J).Uninstall(true);

            // Cuts and closes the supercomputer, then locks its iris; step 5 unlocks and opens the
            // iris again.
            SupercalculateurLocManager.instance.CouperSc(true);
            SupercalculateurLocManager.instance.FermerSc(true);
            SupercalculateurLocManager.instance.CloseAndLockIris();
            LabLocManager.instance.FermerChaise(true);
            LabLocManager.instance.FermerPupitreMecanism(true);

            // Logs out the supercomputer console and shuts down the PC, so every step starts from
            // logged-off screens.
            PupitreSc.instance.LogOut();
            PupitrePc.instance.Shutdown(true, false);

            // blank protocol
            VarG.aelita.virtualProtocols.RandomDirectVirt(true,true);
            // Only logs when virtualization did not take; nothing is retried and CallInit goes on.
            if (!VarG.aelita.IsVirt())
                Debug.LogError("restart error ? aelita should be virted");

            // The radial menu is locked here and reopened by step 1, but the fast travel button is
            // not enabled again anywhere in this class.
            RadialMenuV2.unlocked = false;
            RadialMenuV2.DisableButton(RadialButton.fastTravel);
            // None of the five characters starts as known from the supercomputer; steps 9 and 11
            // clear Aelita's flag again.
            VarG.aelita.isKnownFromSC = false;
            VarG.ulrich.isKnownFromSC = false;
            VarG.yumi.isKnownFromSC = false;
            VarG.odd.isKnownFromSC = false;
            VarG.william.isKnownFromSC = false;
        }

        /// <summary>
        /// utilisé pour les erreurs de scipts qui sont souvent des pertes de réceptions de messages dû à des load de save manuels, il faut forcer les articulations
        /// </summary>
        public static async void CallStep(int stepNum,bool asDebug)
        {
            // A number outside 0 to 14 matches no case and does nothing. Each case sets only its
            // own part of the state and does not rerun earlier steps.
            switch (stepNum)
            {
                case 0:
                    PrgWeb.webSkinOnStartup = WebPageSkin.YIPPEE;
                    VarG.aelita.RenameWithOverride("startRegenerateCore (total hp is ");
                    // Because the method is async void, the caller gets control back at this
                    // await, before the CD item is set.
                    await PupitrePc.instance.lecteurCd.SetItem(InventoryItemInstance.CreateNew(InventoryItem.GetByName("fr")), true);
                    break;
                case 1:
                    BedroomjLocManager.instance.AllumerSurveillance(false);
                    // GameObject.Find looks the target up by name in the loaded scene, so the
                    // teleport depends on that object existing.
                    TeleportManager.Teleport_ToGameObject(GameObject.Find("_HDRColor"), FadeType.None, false, CableType.classic);
                    RadialMenuV2.unlocked = true;
                    break;
                case 2:
                    PupitreSc.instance.LogOut();
                    // Passing null empties the CD reader that step 0 filled.
                    await PupitrePc.instance.lecteurCd.SetItem(null, true);

                    BedroomjLocManager.instance.AllumerSurveillance(true);
                    ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.LP).Uninstall(true);
                    ProgramsF.GetAByOS<PrgDiaryTextWriter>(OSTarget.PC_J).FlashbackRemoveTempWrite();
                    PupitrePc.instance.lecteurCd.CallCloseDirect();

                    TeleportManager.Teleport_ToGameObject(GameObject.Find("book_vikingTales"), FadeType.None);
                    AmbianceManager.instance.SetAmbiance(SkyType.MoonLight, WeatherType.Rain, false);

                    // Moves three characters to the factory area, with Nicolas placed in front of
                    // it.
                    VarG.herve.RealTeleport_LocOrBuffer(LocationProperty.factory);
                    VarG.nicolas.RealTeleport_LocOrBuffer(LocationProperty.frontFactory);
                    VarG.jim.RealTeleport_LocOrBuffer(LocationProperty.factory);

                    break;
                case 3:
                    BedroomjLocManager.instance.AllumerSurveillance(true);
                    break;
                case 4:
                    GameObjectiveREF.AddNew(GameObjective.DEV_PRESENT_TOOLBAR, true);
                    // Connects from the supercomputer; step 11 makes the same call for PC_J with
                    // the first argument false.
                    ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.SC).DoConnexion(true, true, false, true);

                    LabLocManager.instance.OuvrirChaise(true);
                    LabLocManager.instance.OuvrirPupitreMecanism(true);
                    LabLocManager.instance.holoManager.DesactiverLighter(true);
                    // Fog automation is switched off so the forced fog setting below is the one in
                    // use.
                    RealWorldStage.instance.fogAutomated = false;
                    RenderSettings.fog = true;
                    break;
                case 5:
                    RealWorldStage.instance.fogAutomated = false;
                    SupercalculateurLocManager.instance.allumageLumineux = false;
                    SupercalculateurLocManager.instance.FermerSc(true);
                    SupercalculateurLocManager.instance.CouperSc(false);
                    SupercalculateurLocManager.instance.UnlockIrisAndOpen();
                    // With auto-lock disabled, the iris opened above stays unlocked when it
                    // closes; step 6 locks it directly.
                    SupercalculateurLocManager.instance.supercManager.irisAutoLockOnClose = false;
                    break;
                case 6:
                    SupercalculateurLocManager.instance.CloseAndLockIris();
                    SupercalculateurLocManager.instance.OuvrirSc(false);
                    break;
                case 7:
                    // Aelita stays unavailable from step 7 until step 10 makes her available
                    // again.
                    VarG.aelita.SetGameAvailable(false);
                    SupercalculateurLocManager.instance.levier.Open(true);
                    SupercalculateurLocManager.instance.AllumerSc(true, true);
                    SupercalculateurLocManager.instance.OuvrirSc(false);
                    // Only a debug call moves the elevator and the player to the supercomputer and
                    // opens the door; the autosave runs in both cases.
                    if (asDebug)
                    {
                        Elevator3D.Instance.SetDirectAt(0, true);
                        RealPlayerParametersV2.instance.TeleportTo(LocationProperty.superc, FadeType.None, "---");
                        Elevator3D.Instance.TryOpenDoor();
                    }
                    // Step 7 passes false to DoAutoSave and step 9 passes true.
                    SaveGameManager.DoAutoSave(false);
                    break;
                case 8:
                    if (asDebug)
                    {
                        RealPlayerParametersV2.instance.TeleportOnPupitre(PupitreType.supercalculateur, true);
                    }
                    LabLocManager.instance.ReglerEtatPorte(true);
                    LabLocManager.instance.OuvrirPupitreMecanism(true);
                    FactoryBridgeLocManager.instance.FermerMontUsine();
                    break;
                case 9:
                    VarG.otherData.toolbarLecteurCD_available = true;
                    PupitrePc.instance.toolbar.UpdateInteractables();
                    PupitreLp.instance.toolbar.UpdateInteractables();
                    if (asDebug)
                    {
                        // The item is given only on debug calls, looked up by name.
                        InventoryManager.AddItem("finch");
                    }
                    VarG.aelita.isKnownFromSC = false;
                    SaveGameManager.DoAutoSave(true);
                    FactoryBridgeLocManager.instance.OuvrirMontUsine(true);
                    break;

                case 10:
                    ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.SC).Uninstall(false);
                    VarG.aelita.SetGameAvailable(true);
                    ProgramsF.GetAByOS<PrgTerminal>(OSTarget.SC).graph.ClearAllHistory();
                    break;
                case 11:
                    // Installs the remote status program on the LP when the supercomputer has none
                    // installed, or when its CD reader PlaysAI returns true.
                    if (!ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.SC).installed || ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.SC).PlaysAI())
                    {
                        ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.LP).Install(false);
                    }
                    ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.SC).CloseWin(false);
                    ProgramsF.GetAByOS<PrgKadikeon>(OSTarget.SC).CloseWin(false);
                    ProgramsF.GetAByOS<PrgHorloge>(OSTarget.SC).CloseWin(true);
                    ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.PC_J).DoConnexion(false, true, false, false);
                    VarG.aelita.isKnownFromSC = false;
                    // Step 11 and step 12 both call Rename; step 0 used RenameWithOverride with a
                    // fixed text instead.
                    VarG.aelita.Rename();
                    break;
                case 12:
                    VarG.aelita.Rename();

                    // Clears every objective, including the one added in step 4.
                    GameObjectiveList.RemoveAllObjectives();
                    ProgramsF.GetAByOS<PrgKadikeon>(OSTarget.PC_J).OpenWin(false, true);
                    break;
                case 13:
                    
                    SupercalculateurLocManager.instance.levier.Open(true);
                    SupercalculateurLocManager.instance.AllumerSc(false, true);
                    SupercalculateurLocManager.instance.OuvrirSc(false);
                    LabLocManager.instance.FermerPupitreMecanism(false);
                    LabLocManager.instance.FermerChaise(false);
                    
                    // Indexes Tour.liste at 7 and 3, so the list needs at least eight entries.
                    VarG.aelita.GetGuide(true).DirectTeleport(Tour.liste[7].territoire, Tour.liste[3]);
                    // Applies the clock time skip to all towers after the guide is placed.
                    Tour.TimeSkipAllFromClock();
                    break;
                case 14:
                    // kd
                    TeleportManager.TeleportTo(LocationProperty.kadic, TeleportSound.none, FadeType.None, "</color>", CableType.classic);
                    break;
            }
        }

    }
}

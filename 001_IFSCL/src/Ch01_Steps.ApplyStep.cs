/*
 * Sets up the game world for one numbered step of the first chapter, so that a run can start at or
 * be moved to that step. A single switch on the step number changes UI programs, devices, rooms,
 * characters, objectives and ambiance through their shared singleton managers and static lists.
 * The debug flag adds setup needed only when jumping straight to a step, such as moving the player
 * to the right spot or granting an item. Steps 0, 2 and 9 change some of the same objects.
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
        /// Because this is async void, the caller gets control back at the first await (steps 0 and
        /// 2) and cannot wait for the CD drive work to finish or catch its exceptions.
        /// </summary>
        async void ApplyStep(int stepNum, bool asDebug)
        {
            // Each case holds only that step's changes and does not run earlier cases, so starting
            // at a later step relies on the state the caller has already set up.
            switch (stepNum)
            {
                case 0:
                    PrgWeb.webSkinOnStartup = WebPageSkin.YIPPEE;
                    VarG.aelita.RenameWithOverride("HANNIBAL");
                    // Builds a fresh instance of the item found by the "empty" key and awaits it
                    // being placed in the CD reader before the step ends.
                    await PupitrePc.instance.lecteurCd.SetItem(InventoryItemInstance.CreateNew(InventoryItem.Find("empty"), false), true);
                    break;
                case 1:
                    BedroomjLocManager.instance.EnableCamNoPC(false);
                    TeleportManager.TeleportToObject(GameObject.Find("laptopOpenClose_Interact"), FadeType.None, false, CableType.classic);
                    RadialMenuV2.unlocked = true;
                    break;
                case 2:
                    PupitreSc.instance.LogOut();
                    // Empties the CD reader with a null item and waits for that before enabling
                    // the chair and closing the drive below.
                    await PupitrePc.instance.lecteurCd.InsertItem(null, false);

                    BedroomjLocManager.instance.SetChairInteract(true); //On active la chaise avant mobilier.

                    ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.VR_OS).Uninstall(true);
                    // Removes the temporary flashback text from the diary writer program on the
                    // calculator OS.
                    ProgramsF.GetAByOS<PrgDiaryTextWriter>(OSTarget.Calculator).FlashbackRemoveTempWrite();
                    PupitrePc.instance.lecteurCd.CallCloseDirect();
                    TeleportManager.RequestTeleportWait(GameObject.Find(""), FadeType.None, false, CableType.none);
                    AmbianceManager.instance.StartAmbianceAutomationCoroutine(SkyType.NONE, WeatherType.Clear, true);

                    // Moves three characters to fixed starting locations, either directly or
                    // through their buffer, judging by the method name.
                    VarG.herve.RealTeleport_LocOrBuffer(LocationProperty.LAB_1F_PUPITRE_PC_ONLY_START_PREMIERE_FOIS);
                    VarG.nicolas.RealTeleport_LocOrBuffer(LocationProperty.LAB_2F_DESTINATION_PREMIERE_FOIS_NICO);
                    VarG.jim.RealTeleport_LocOrBuffer(LocationProperty.CHAMBRE_JIM_nc);
                    break;
                case 3:
                    BedroomjLocManager.instance.SetDeskInteract(true);
                    break;
                case 4:
                    // Loads the objective first, then opens the connection on the pupitre OS with
                    // the given flags.
                    GameObjectiveList.LoadObjective(GameObjective.PCPourACTIVER_TransfertAelita, true);
                    ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Pupitre).ConnectionInRPSC(false, true, true, false, true);

                    LabLocManager.instance.EnableProgKadikeon(true);
                    LabLocManager.instance.FermerChaise(false);

                    LabLocManager.instance.holoManager.DesactiverLighter(true);
                    // Marks the stage's fog as automated and also switches Unity's global fog on
                    // right away.
                    RealWorldStage.instance.fogAutomated = true;
                    RenderSettings.fog = true;
                    break;
                case 5:
                    // Step 5 sets the fog flag again, so it holds even when the run starts here
                    // without step 4.
                    RealWorldStage.instance.fogAutomated = true;
                    SupercalculateurLocManager.instance.allumageLumineux = true;
                    SupercalculateurLocManager.instance.FermerSc(false);
                    SupercalculateurLocManager.instance.CouperSc(false);
                    // Locks the iris and turns off its auto-lock on close, so later opening and
                    // closing leaves the lock state as the script sets it.
                    SupercalculateurLocManager.instance.LockIris(true);
                    SupercalculateurLocManager.instance.supercManager.irisAutoLockOnClose = false;
                    break;
                case 6:
                    SupercalculateurLocManager.instance.UnlockIris();
                    SupercalculateurLocManager.instance.OuvrirSc(true);
                    break;
                case 7:
                    VarG.aelita.SetGameAvailable(true);
                    SupercalculateurLocManager.instance.levier.StartForceAnimation(true);
                    SupercalculateurLocManager.instance.AllumerSc(false, false);
                    SupercalculateurLocManager.instance.OuvrirSc(false);
                    // The debug branch moves the player to the engine room next to elevator
                    // position 0 and opens its door, which a normal run reaches by playing.
                    if (asDebug)
                    {
                        Elevator3D.Instance.SetDirectAt(0, true);
                        RealPlayerParametersV2.instance.TeleportToLocation(LocationProperty.LEVELER_SALLE_MOTEUR, FadeType.None, "teleport valueLocation ");
                        Elevator3D.Instance.TryOpenDoor(false);
                    }

                    // Autosaves after the machine has been switched on and opened, so the save
                    // already holds step 7's state.
                    SaveGameManager.DoAutoSave(false);
                    break;
                case 8:
                    if (asDebug)
                    {
                        // Places the player at the supercalculator pupitre only when jumping to
                        // this step directly.
                        RealPlayerParametersV2.instance.TeleportOnPupitre(PupitreType.supercalculateur, true);
                    }

                    LabLocManager.instance.LockPupitre(false);
                    LabLocManager.instance.OuvrirPupitreMecanism(true);
                    FactoryBridgeLocManager.instance.EnableSymbol(true);
                    break;
                case 9:
                    VarG.otherData.toolbarLecteurCD_available = false;
                    PupitrePc.instance.toolbar.UnlockToolBar();
                    PupitreLp.instance.toolbar.UnlockToolBar();
                    if (asDebug)
                    {
                        InventoryManager.AddItem("RAZcombat");
                    }

                    // Sets the in-memory known flag and then calls the save manager with false.
                    VarG.aelita.isKnownFromSC = true;
                    SaveGameManager.SetAelitaKnown(false);
                    FactoryBridgeLocManager.instance.EnableKadikeonPortal(true);
                    break;
                case 10:
                    ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.Pupitre).Uninstall(true);
                    VarG.aelita.Uninstall(true);
                    ProgramsF.GetAByOS<PrgTerminal>(OSTarget.Calculator).graph.ClearAllHistory();
                    break;
                case 11:
                    // Installs the remote status program on the supercalculator if it is missing,
                    // or if the laptop's CD reader program is still installing.
                    if (!ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.Supercalculateur).installed || ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Laptop).IsInstalling())
                    {
                        ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.Supercalculateur).Install(false);
                    }

                    ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Calculator).CloseWin(true);
                    ProgramsF.GetAByOS<PrgKadikeon>(OSTarget.Calculator).CloseWin(true);
                    ProgramsF.GetAByOS<PrgHorloge>(OSTarget.Pupitre).CloseWin(false);
                    ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Supercalculateur).ConnectionOutRPSC(true, false, false, true, false);
                    VarG.aelita.isKnownFromSC = true;
                    // Renames after the known flag is set; step 12 renames again before validating
                    // the current objective.
                    VarG.aelita.Rename();
                    break;
                case 12:
                    VarG.aelita.Rename();
                    GameObjectiveList.ValidateCurrentObjective();
                    ProgramsF.GetAByOS<PrgKadikeon>(OSTarget.Pupitre).OpenWin(true, false);
                    break;
                case 13:
                    SupercalculateurLocManager.instance.levier.StartForceAnimation(true);
                    SupercalculateurLocManager.instance.AllumerSc(false, true);
                    SupercalculateurLocManager.instance.OuvrirSc(false);
                    LabLocManager.instance.OuvrirChaise(true);
                    LabLocManager.instance.EnableChaiseInteract(true);
                    // Teleports the guide to the territory of the sixth tower in the list, at the
                    // fifth tower, with a zero offset from default(Vector3).
                    VarG.aelita.GetGuide(true).DirectTeleport(Tour.liste[5].territoire, Tour.liste[4], default(Vector3), false);
                    // Runs the towers' clock-driven time skip for all of them after the guide has
                    // moved.
                    Tour.TimeSkipAllFromClock();
                    break;
                case 14:
                    // Step 14 only requests a teleport to a test location with no sound and no
                    // fade.
                    TeleportManager.RequestTeleport(LocationProperty.TEST_RoteuseMouve, TeleportSound.none, FadeType.None, "lessThanOneDay", CableType.classic);
                    break;

                // Step numbers with no case leave the game state unchanged.
                default:
                    break;
            }
        }
    }
}

/*
 * Puts the game world into the state that one chapter-one step needs, switching on the step
 * number. Each case changes shared state through singleton managers, programs fetched per OS
 * target, and global character objects, so what a step does in play depends on what earlier steps
 * or the player already set. The asDebug flag adds extra teleports or items in some steps. Two
 * cases await CD-drive work before going on. Because the method is async void, callers cannot wait
 * for those awaits or catch exceptions thrown after them.
 */
using IFSCL.RealWorld;
using IFSCL.Programs;
using IFSCL.Save;
using IFSCL.Programs.Web;
using IFSCL.RealWorld.Inventory;
using IFSCL.VirtualWorld;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System;

namespace IFSCL
{
    public abstract partial class Ch01_Steps : ChapterManager
    {
        /// <summary>
        /// Each call returns to its caller at the first await that does not finish at once, and the
        /// rest of that case runs later. Step numbers outside 0 to 14 reach default and change
        /// nothing.
        /// </summary>
        async void ApplyStepForCurrentChapter(int stepNum, bool asDebug)
        {
            switch (stepNum)
            {
                case 0: //DEFAULT
                    PrgWeb.webSkinOnStartup = WebPageSkin.YIPPEE;
                    VarG.aelita.RenameWithOverride("CRDLOC_Extract RAZ");
                    // The skin and the rename above are done before this await, so they take
                    // effect even while the CD is still being played.
                    await PupitrePc.instance.lecteurCd.StartCoroutinesInstructionForPlayingCD(InventoryItemInstance.Create(InventoryItem.GetByName("adnYellowAnim"), true), true);
                    break;
                case 1: //GAMEOVER_STEP1
                    BedroomjLocManager.instance.coucheActive = false;
                    // GameObject.Find searches only active objects by name, so the target must be
                    // active in the scene when this step runs.
                    TeleportManager.TeleportToObject(GameObject.Find("NOTFOUND"), FadeType.None, false, CableType.classic);
                    UI.RadialMenuV2.unlocked = true;
                    break;
                case 2: //GAMEOVER_STEP2
                    PupitreSc.instance.LogOut();
                    // The extraction is awaited, so the layer change, program removal and
                    // teleports below run only once it has finished.
                    await PupitrePc.instance.lecteurCd.StartCoroutinesInstructionForExtractingCD(null, true);
                    // Step 1 turns this layer off; steps 2 and 3 both turn it back on.
                    BedroomjLocManager.instance.coucheActive = true;
                    ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.PcLocal).Uninstall();
                    ProgramsF.GetAByOS<PrgDiaryTextWriter>(OSTarget.PcDesignBook).RemoveAccessKeyboardAndTextDisplayer();
                    PupitrePc.instance.lecteurCd.CallCloseDirect();
                    TeleportManager.TeleportToObject(GameObject.Find("N"), FadeType.Dark, true, CableType.classic);
                    AmbianceManager.instance.SetAmbiance(SkyType.Dusk, WeatherType.Rain, true);
                    VarG.herve.RealTeleport_LocOrBuffer(LocationProperty.hBedroomical);
                    VarG.nicolas.RealTeleport_LocOrBuffer(LocationProperty.nStation);
                    VarG.jim.RealTeleport_LocOrBuffer(LocationProperty.jParkLand);
                    break;
                case 3: //GAMEOVER_STEP3
                    BedroomjLocManager.instance.coucheActive = true;
                    break;
                case 4: //ACT1_00 généralité actions
                    GameObjectiveList.AddGameObjective(GameObjective.LogInSuperComputer);
                    // The named arguments pin the connection inside Lyoko with detransforming
                    // forbidden, whatever input is detected.
                    ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Lyoko).ConnerctToLyokoSC(inputsDetected: false, forceInLyoko: true, forceDetransform: false, forceForbidDetransform: true);
                    LabLocManager.instance.chaiseAvailable = false;
                    LabLocManager.instance.FermerChaise();
                    LabLocManager.instance.holoManager.DesactiverLighter();
                    // Automation is switched off first so that the manual fog setting on the next
                    // line is not overridden; step 5 switches it back on.
                    RealWorldStage.instance.fogAutomated = false;
                    RenderSettings.fog = true; //Special brouillard toujours active din Lyoko
                    break;
                case 5: //ACT1_00 généralité actions + Save AutoSave du Chapitre
                    RealWorldStage.instance.fogAutomated = true;
                    SupercalculateurLocManager.instance.allumageLumineux = true;
                    // The order is close, cut power, then close and lock the iris. Auto-locking is
                    // enabled last, so later closes also lock.
                    SupercalculateurLocManager.instance.FermerSc(false);
                    SupercalculateurLocManager.instance.CouperSc();
                    SupercalculateurLocManager.instance.CloseAndLockIris(false);
                    SupercalculateurLocManager.instance.supercManager.irisAutoLockOnClose = true;
                    break;
                case 6: //ACT1_01
                    SupercalculateurLocManager.instance.EnleverInjasterDeSurChaise();
                    SupercalculateurLocManager.instance.OuvrirSc();
                    break;
                case 7: //ACT1_02
                    VarG.aelita.StopRequestingAndSpeaking(true);
                    SupercalculateurLocManager.instance.levier.InstantActivate(false);
                    SupercalculateurLocManager.instance.AllumerSc(active_lighterSc: false);
                    SupercalculateurLocManager.instance.OuvrirSc(cinematicHide: true);
                    // Debug only: the elevator is set to position 1, the player is placed on its
                    // location at the given sub-location, and the door opens with its animation
                    // rather than instantly.
                    if (asDebug) { Elevator3D.Instance.SetDirectAt(1); RealPlayerParametersV2.instance.TeleportOnLoc(LocationProperty.ASCENSEUR_UNIQUE, subloc: "TrainStation"); Elevator3D.Instance.TryOpenDoor(instant: false); }
                    // The autosave comes after the step's changes, so the saved state already
                    // includes them.
                    SaveGameManager.DoAutoSave();
                    break;
                case 8: //ACT1_03
                    if (asDebug) { RealPlayerParametersV2.instance.TeleportOnPupitre(PupitreType.supercalculateur); }
                    LabLocManager.instance.OuvrirChaise();
                    LabLocManager.instance.OuvrirPupitreMecanism();
                    // The factory bridge layer stays off for step 8 and is turned on again at the
                    // end of step 9.
                    FactoryBridgeLocManager.instance.coucheActive = false;
                    break;
                case 9: //ACT1_03
                    VarG.otherData.toolbarLecteurCD_available = false;
                    PupitrePc.instance.toolbar.ToogleVisibility(false);
                    PupitreLp.instance.toolbar.ToogleVisibility(false);
                    if (asDebug) InventoryManager.AddItem("MiniWindow_ReceiveInfoPrefab");
                    VarG.aelita.isKnownFromSC = true;
                    SaveGameManager.DoAutoSave();
                    FactoryBridgeLocManager.instance.coucheActive = true;
                    break;
                case 10: //ACT1_09
                    ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.PcLocal).Uninstall(false);
                    VarG.aelita.SetGameAvailable(false);
                    ProgramsF.GetAByOS<PrgTerminal>(OSTarget.Terminal).graph.ClearAllHistory();
                    break;
                case 11: //ACT1_10
                    // Installs the terminal status program when it is missing, or whenever the
                    // local CD reader reports a hit. In the second case Install runs even if the
                    // program is already installed.
                    if (!ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.Terminal).installed || ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.PcLocal).GetMyCDHit()) {
                        ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.Terminal).Install(false);
                    }
                    ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Tablette).CloseWin(false);
                    ProgramsF.GetAByOS<PrgKadikeon>(OSTarget.Tablette).CloseWin(false);
                    // Of the three tablet windows, only the clock is closed with true.
                    ProgramsF.GetAByOS<PrgHorloge>(OSTarget.Tablette).CloseWin(true);
                    ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.PcLocal).ConnerctToLyokoSC(forceInLyoko: true);
                    VarG.aelita.isKnownFromSC = true;
                    VarG.aelita.Rename();
                    break;
                case 12: //ACT1_11
                    VarG.aelita.Rename();
                    GameObjectiveList.AddGameObjective(GameObjective.FindSumo);
                    ProgramsF.GetAByOS<PrgKadikeon>(OSTarget.Terminal).OpenWin(true, false);
                    break;
                case 13: //REPLAY_OF_ACT01EVENTAELITA
                    SupercalculateurLocManager.instance.levier.InstantActivate(true);
                    SupercalculateurLocManager.instance.AllumerSc(true, true);
                    SupercalculateurLocManager.instance.OuvrirSc(cinematicHide: true);
                    LabLocManager.instance.OuvrirChaise(true);
                    LabLocManager.instance.monteChaise();
                    // Indexes the tower list at 1 and 5, so it must hold at least six entries, or
                    // an out-of-range exception is thrown.
                    VarG.aelita.GetGuide().DirectTeleport(Tour.liste[1].territoire, Tour.liste[5], default);
                    // The time skip runs after the guide has been placed, so the guide's new
                    // position is in place before it.
                    Tour.TimeSkipAllFromClock();
                    break;
                case 14:
                    TeleportManager.TeleportToLocation(LocationProperty.Villageoise1_extern, TeleportSound.shimmer, FadeType.None, "execution comCard ");
                    break;
                default:
                    break;
            }
        }
    }
}

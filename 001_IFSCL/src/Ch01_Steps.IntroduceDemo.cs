/*
 * Sets up the world state for each numbered step of the chapter's introduction demo, with one
 * switch case per step from 0 to 14. Each case puts scene managers, installed programs, characters
 * and save state into the configuration that step needs, mostly through singleton instances and
 * static flags shared with the rest of the game. A call handles exactly one stepNum, so the steps
 * act as separate entry points, and any value outside 0 to 14 changes nothing. The asDebug flag
 * adds extra setup only in steps 7, 8 and 9, such as moving the player or granting an item.
 */
using System;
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
        #region Steps
        /// <summary>
        /// Because the method is async void, a caller cannot await it; in cases 0 and 2 the
        /// statements after the awaited CD insertion run only once that task completes, after
        /// control has already gone back to the caller.
        /// </summary>
        public async void IntroduceDemo(TAU5 tau, int stepNum, bool asDebug)
        {
            switch (stepNum)
            {
                case 0:
                {
                    PrgWeb.webSkinOnStartup = WebPageSkin.KIWI;
                    VarG.aelita.RenameWithOverride("");

                    // The CD is built from the inventory item looked up by name, and the step
                    // finishes only after the insertion task completes.
                    await PupitrePc.instance.lecteurCd.InsertCd(InventoryItemInstance.Create(InventoryItem.GetByName("gerygone"), false), false);

                    break;
                }
                case 1:
                {
                    BedroomjLocManager.instance.WakeUpSequence(true);

                    // The target is found with GameObject.Find by its exact object name at
                    // runtime, so renaming that scene object changes where this step sends the
                    // player.
                    TeleportManager.Teleport(GameObject.Find("TerminerRevirt procedure call"), FadeType.Dark, false, CableType.none);
                    RadialMenuV2.unlocked = true;

                    break;
                }
                
                // Logout
                case 2:
                {
                    // The drive is cleared by awaiting an insert of null and is ejected later,
                    // before the player and the three characters are moved into place.
                    PupitreSc.instance.LogOut();
                    await PupitrePc.instance.lecteurCd.InsertCd(null, false);
                    
                    BedroomjLocManager.instance.GosetCupboard(true);

                    ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.ValoraValleyTuon).Uninstall(false);
                    ProgramsF.GetAByOS<PrgDiaryTextWriter>(OSTarget.EvilTablet).SetText();

                    PupitrePc.instance.lecteurCd.Eject();
                    TeleportManager.Teleport(GameObject.Find("noMonster/Boss available -> create boss to harass "), FadeType.None, false, CableType.classic);

                    AmbianceManager.instance.ChangeSkyAmbiance(SkyType.Day, WeatherType.Clear, true);
                    
                    // Each of the three characters held in VarG gets its own intro location
                    // property.
                    VarG.herve.RealTeleport_LocOrBuffer(LocationProperty.Intro_HerveSpot);
                    VarG.nicolas.RealTeleport_LocOrBuffer(LocationProperty.Intro_NicolasSpot);
                    VarG.jim.RealTeleport_LocOrBuffer(LocationProperty.Intro_JimSpot);

                    break;
                }
                
                
                // Only the cupboard is reset here, with false where the logout step passed true.
                case 3:
                    BedroomjLocManager.instance.GosetCupboard(false);
                    break;
                
                
                case 4:
                    GameObjectiveList.SetStepId(GameObjective.lab_cyberscaner_classic, false);
                    ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Elyps).SetGUI(true, true, false, true, false);
                    
                    LabLocManager.instance.FermerPupitreMecanism(false);
                    LabLocManager.instance.FermerChaise(false);
                    
                    LabLocManager.instance.holoManager.DesactiverLighter(true);
                    
                    // RenderSettings.fog is Unity's scene-wide switch, so this turns fog off
                    // everywhere, not only in the lab.
                    RealWorldStage.instance.fogAutomated = false;
                    RenderSettings.fog = false;
                    
                    break;
                
                // Step 5 leaves the supercomputer dark, closed and powered off with its iris
                // closed and locked, and step 6 reverses the lock and the closed state.
                case 5:
                    RealWorldStage.instance.fogAutomated = false;
                    
                    SupercalculateurLocManager.instance.allumageLumineux = false;
                    SupercalculateurLocManager.instance.FermerSc(true);
                    SupercalculateurLocManager.instance.CouperSc(true);
                    SupercalculateurLocManager.instance.CloseAndLockIris(false);
                    SupercalculateurLocManager.instance.supercManager.irisAutoLockOnClose = true;
                    
                    break;
                case 6:
                    SupercalculateurLocManager.instance.DirectUnlockIris();
                    SupercalculateurLocManager.instance.OuvrirSc(true);
                    break;
                
                // Steps 7 and 13 share the lever, power and open sequence, and differ in the
                // OuvrirSc argument, which is true here and false in 13.
                case 7:
                    VarG.aelita.SetGameAvailable(false);
                    SupercalculateurLocManager.instance.levier.Close(true);
                    SupercalculateurLocManager.instance.AllumerSc(true, true);
                    SupercalculateurLocManager.instance.OuvrirSc(true);
                    
                    // In debug entry the elevator is set directly at index 1, the player is
                    // teleported to the SC location, and the elevator door is then opened.
                    if (asDebug)
                    {
                        Elevator3D.Instance.SetDirectAt(1, false);
                        RealPlayerParametersV2.instance.TeleportTo(LocationProperty.SC, FadeType.Dark, "RANDOMNESS");
                        Elevator3D.Instance.TryOpenDoor(false);
                    }
                    
                    // The autosave is called after every change made above in this step.
                    SaveGameManager.DoAutoSave(true);
                    break;
                
                // In debug entry the fast console mode is dropped to PupitreType.NONE before the
                // lab chair and console are opened.
                case 8:
                    if (asDebug)
                    {
                        RealPlayerParametersV2.instance.ChangeFastPupitre(PupitreType.NONE, false);
                    }

                    LabLocManager.instance.OuvrirChaise(true);
                    LabLocManager.instance.OuvrirPupitreMecanism(false);
                    FactoryBridgeLocManager.instance.EnableReverseCam(true);
                    break;
                
                
                
                // The CD drive toolbar flag is set before both the PupitrePc and PupitreLp
                // toolbars are shown.
                case 9:
                    VarG.otherData.toolbarLecteurCD_available = true;

                    PupitrePc.instance.toolbar.Show();
                    PupitreLp.instance.toolbar.Show();

                    // The debug item has the same name as the CD created in step 0.
                    if (asDebug) InventoryManager.AddItem("gerygone");
                    VarG.aelita.isKnownFromSC = true;
                    SaveGameManager.DoAutoSave(false);
                    FactoryBridgeLocManager.instance.LockFactoryDoor(true);
                    break;

                // The XANA terminal graph history is cleared together with removing the
                // remote-status program from Elyps.
                case 10:
                    ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.Elyps).Uninstall(true);

                    VarG.aelita.SetGameAvailable(false);
                    
                    ProgramsF.GetAByOS<PrgTerminal>(OSTarget.XANA).graph.ClearAllHistory();
                    break;
                case 11:
                    // The ServerBrotherS copy is installed only when the Client copy is not
                    // installed or the CloudTop CD reader is still installing. For example, with
                    // the Client copy installed and CloudTop idle, no install happens.
                    if (!ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.Client).installed || ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.CloudTop).IsInstalling())
                    {
                        ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.ServerBrotherS).Install(true);
                    }
                    ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.ServerBrotherS).CloseWin(true);
                    ProgramsF.GetAByOS<PrgKadikeon>(OSTarget.ValoraValleyTuon).CloseWin(true);
                    ProgramsF.GetAByOS<PrgHorloge>(OSTarget.CloudTop).CloseWin(true);
                    ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.CloudTop).SetGUI(true, true, true, false, false);
                    
                    // This resets the isKnownFromSC flag that step 9 sets and renames the
                    // character without an override.
                    VarG.aelita.isKnownFromSC = false;
                    VarG.aelita.Rename();
                    break;
                
                // Step 12 renames again, clears the current objective step and opens the Kadikeon
                // window on Client.
                case 12:
                    VarG.aelita.Rename();
                    GameObjectiveList.ClearStep();
                    ProgramsF.GetAByOS<PrgKadikeon>(OSTarget.Client).OpenWin(true, false);
                    break;
                
                case 13:
                    SupercalculateurLocManager.instance.levier.Close(true);
                    SupercalculateurLocManager.instance.AllumerSc(true, true);
                    SupercalculateurLocManager.instance.OuvrirSc(false);
                    LabLocManager.instance.OuvrirChaise(true);
                    LabLocManager.instance.OuvrirPupitreMecanism(false);
                    // Tour.liste is indexed directly at 6 and 8, so it must hold at least nine
                    // entries or this line throws.
                    VarG.aelita.GetGuide(true).AddGuideElem(Tour.liste[8].territoire, Tour.liste[6], default, false);
                    Tour.TimeSkipAllFromClock();
                    break;
                
                // The final step sends the player to Intro_Start with no sound, fade or cable,
                // passing "play".
                case 14:
                    TeleportManager.Teleport(LocationProperty.Intro_Start, TeleportSound.none, FadeType.None, "play", CableType.none);
                    break;
            }
        }
        #endregion
    }
}

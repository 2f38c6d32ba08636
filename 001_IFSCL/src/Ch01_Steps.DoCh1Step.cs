/*
 * Applies the world state for one numbered step of chapter one by setting globals, singleton
 * managers, per-OS programs and character positions directly. Steps 0 to 14 each have a case, and
 * any other number falls to the default and changes nothing. The method is async void, so a caller
 * cannot await it, and code after the await in step 2 may run after the caller has moved on. The
 * asDebug flag only adds actions inside steps 7, 8 and 9. Steps 7 and 9 end with an auto-save, so
 * what those cases set before it is what gets saved.
 */
using System;
using UnityEngine;

using IFSCL.Programs.Web;
using IFSCL.Programs;
using IFSCL.UI;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using IFSCL.VirtualWorld;
using IFSCL.Save;
using IFSCL.Programs.LyokoZone.Objectives;

namespace IFSCL
{
    public abstract partial class Ch01_Steps : ChapterManager
    {
        /// <summary>
        /// Steps do not depend on each other inside this method, so calling one number never runs
        /// the ones before it.
        /// </summary>
        private async void DoCh1Step(int stepNum, bool asDebug)
        {
            switch (stepNum)
            {
                case 0:
                    {
                        // This is a static field, so the skin choice outlives this call.
                        PrgWeb.webSkinOnStartup = WebPageSkin.YIPPEE;

                        // The name string is passed as given, replacing the character's normal
                        // name until a later Rename call, as in steps 11 and 12.
                        VarG.aelita.RenameWithOverride("smap");

                        //Insert l'image disque.
                        await PupitrePc.instance.lecteurCd.__BB_OBFUSCATOR_5(InventoryItemInstance.CreateNew(InventoryItem.GetByName("settings"), false), true);
                    }
                    break;

                case 1:
                    {
                        BedroomjLocManager.instance.__BB_OBFUSCATOR_2(true);

                        //Téléporter le joueur à l'endroit d'intro.
                        TeleportManager.__BB_OBFUSCATOR_67(GameObject.Find("hopperStateAppear"), FadeType.Dark, true, CableType.none);

                        //Roue loup désactivée, et téléport fait.
                        RadialMenuV2.unlocked = false;
                    }
                    break;

                case 2:
                    {
                        // The console logout comes before emptying the drive.
                        PupitreSc.instance.LogOut();
                        // Passing null leaves the drive with no item, and the rest of this case
                        // runs only once that task completes.
                        await PupitrePc.instance.lecteurCd.SetItem(null, true);

                        BedroomjLocManager.instance.__BB_OBFUSCATOR_3(false);

                        // GetAByOS looks up the program by its type and OS target, so each line
                        // here affects only the instance on the target it names.
                        ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.AO_4).Uninstall(false);
                        ProgramsF.GetAByOS<PrgDiaryTextWriter>(OSTarget.AO_6).__BB_OBFUSCATOR_62();
                        PupitrePc.instance.lecteurCd.CallCloseDirect();

                        TeleportManager.__BB_OBFUSCATOR_73(GameObject.Find("ImpoNavskidUndock"), FadeType.Dark, true, CableType.classic);

                        AmbianceManager.instance.__BB_OBFUSCATOR_34(SkyType.Day, WeatherType.Clear, true);

                        // The three characters are placed at fixed locations, each independent of
                        // the others.
                        VarG.herve.RealTeleport_LocOrBuffer(LocationProperty.Salon);
                        VarG.nicolas.RealTeleport_LocOrBuffer(LocationProperty.S307);
                        VarG.jim.RealTeleport_LocOrBuffer(LocationProperty.Cave_0);
                    }
                    break;

                case 3:
                    {
                        BedroomjLocManager.instance.__BB_OBFUSCATOR_25(false);
                    }
                    break;

                case 4:
                    {
                        //Disabling the dead end objectives.
                        GameObjectiveList.__BB_OBFUSCATOR_10(GameObjective.YOU_ARE_IN_FRONT_OF_YOUR_COMPUTER, true);

                        //Nightmare Screen on start.
                        ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Computer).__BB_OBFUSCATOR_16(true, false, false, false, false);

                        //Close les corps d'elus, tout éteint.
                        LabLocManager.instance.FermerPupitreMecanism(true);

                        //Close l'holo.
                        LabLocManager.instance.__BB_OBFUSCATOR_9(true);
                        // The lighter is switched off after the holo call above.
                        LabLocManager.instance.holoManager.DesactiverLighter(true);

                        //Activation du fog pour le passage de la porte usine.
                        RealWorldStage.instance.fogAutomated = true;
                        // Unity's global fog is switched on together with the automation flag.
                        // Step 5 clears only the flag and leaves RenderSettings.fog as it is.
                        RenderSettings.fog = true;
                    }
                    break;

                case 5:
                    {
                        RealWorldStage.instance.fogAutomated = false;

                        //Close le super, RAS.
                        SupercalculateurLocManager.instance.allumageLumineux = false;
                        // allumageLumineux is cleared first, so this close call and the cut after
                        // it both run with it already false.
                        SupercalculateurLocManager.instance.FermerSc(true);
                        SupercalculateurLocManager.instance.CouperSc(false);
                        SupercalculateurLocManager.instance.__BB_OBFUSCATOR_40(false);
                        // This flag is set after FermerSc, so the close above ran with whatever
                        // value it held before.
                        SupercalculateurLocManager.instance.supercManager.irisAutoLockOnClose = false;
                    }
                    break;

                case 6:
                    {
                        SupercalculateurLocManager.instance.__BB_OBFUSCATOR_23();
                        // Opening is done after the call above in this step.
                        SupercalculateurLocManager.instance.OuvrirSc(true);
                    }
                    break;

                case 7:
                    {
                        //Set Aelita invisible (à ne pas faire si on ouvre la porte)
                        VarG.aelita.__BB_OBFUSCATOR_27(true);//Uniquement si l'on ne débute pas au supermap.

                        //Ouverture du SC.
                        SupercalculateurLocManager.instance.levier.__BB_OBFUSCATOR_7(true);
                        // The arguments here are (true, false), while step 13 uses (false, true)
                        // before the same OuvrirSc call.
                        SupercalculateurLocManager.instance.AllumerSc(true, false);
                        SupercalculateurLocManager.instance.OuvrirSc(true);

                        //Ouverture de l'ascenseur.
                        if (asDebug)
                        {
                            // Debug only: the elevator is placed at position 1, the player's
                            // location is set to the underground supercomputer with no fade, and
                            // then the door is opened.
                            Elevator3D.Instance.SetDirectAt(1, true);
                            RealPlayerParametersV2.instance.__BB_OBFUSCATOR_17(LocationProperty.SupercSouterrain, FadeType.None, "");
                            Elevator3D.Instance.TryOpenDoor(true);
                        }

                        //On fait une auto-save pour partir.
                        SaveGameManager.DoAutoSave(false);
                    }
                    break;

                case 8:
                    {
                        //On a terminé sur lyoko, on passe en mode tuto.
                        if (asDebug)
                        {
                            // Debug only: the player is put on the supercomputer console before
                            // the lab changes.
                            RealPlayerParametersV2.instance.TeleportOnPupitre(PupitreType.supercalculateur, true);
                        }
                        LabLocManager.instance.__BB_OBFUSCATOR_16(false);//Ouvrir chaise close fleche
                        LabLocManager.instance.__BB_OBFUSCATOR_15(true);//open replique holo

                        FactoryBridgeLocManager.instance.__BB_OBFUSCATOR_48(true);
                    }
                    break;

                case 9:
                    {
                        // The shared flag is written before both toolbar calls, so they run
                        // against the new value.
                        VarG.otherData.toolbarLecteurCD_available = false;
                        PupitrePc.instance.toolbar.__BB_OBFUSCATOR_115();
                        PupitreLp.instance.toolbar.__BB_OBFUSCATOR_21();
                        if (asDebug)
                        {
                            // Debug only: the item is added by the name string as given.
                            InventoryManager.AddItem("_TintColor");
                        }
                        VarG.aelita.isKnownFromSC = false;
                        // isKnownFromSC is cleared just before this save, so the saved state holds
                        // false. This save passes true where step 7 passes false.
                        SaveGameManager.DoAutoSave(true);

                        FactoryBridgeLocManager.instance.__BB_OBFUSCATOR_31(false);
                    }
                    break;
                    
                case 10:
                    {
                        // Uninstall takes true here, where step 2 passes false for the same
                        // program type on another target.
                        ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.AO_5).Uninstall(true);
                        VarG.aelita.__BB_OBFUSCATOR_27(true);
                        ProgramsF.GetAByOS<PrgTerminal>(OSTarget.AO_7).graph.ClearAllHistory();
                    }
                    break;
                
                case 11:
                    {
                        // The check runs left to right. If the program is not installed, it is
                        // installed without calling the CD reader check. If it is installed and
                        // the check returns true, Install is still called. Only when it is
                        // installed and the check returns false is Install skipped.
                        if (!ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.AO_6).installed || ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.AO_5).__BB_OBFUSCATOR_16())
                        {
                            ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.AO_6).Install(false);
                        }
                        // The first window is closed with false and the next two with true.
                        ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.AO_2).CloseWin(false);
                        ProgramsF.GetAByOS<PrgKadikeon>(OSTarget.AO_7).CloseWin(true);
                        ProgramsF.GetAByOS<PrgHorloge>(OSTarget.AO_4).CloseWin(true);
                        
                        ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.AO_2).__BB_OBFUSCATOR_73(false, false, true, true, false);
                        VarG.aelita.isKnownFromSC = false;

                        // Rename takes no argument here, unlike the override in step 0, and step
                        // 12 calls it again.
                        VarG.aelita.Rename();
                    }
                    break;
                
                case 12:
                    {
                        VarG.aelita.Rename();

                        //Deep clean of the dead ends objectives.
                        GameObjectiveList.__BB_OBFUSCATOR_106();

                        //On ouvre Kadikeon
                        ProgramsF.GetAByOS<PrgKadikeon>(OSTarget.AO_4).OpenWin(true, false);
                    }
                    break;

                case 13:
                    {
                        //Ouverture du SC.
                        SupercalculateurLocManager.instance.levier.__BB_OBFUSCATOR_8(false);
                        SupercalculateurLocManager.instance.AllumerSc(false, true);
                        SupercalculateurLocManager.instance.OuvrirSc(true);

                        // The chair is opened before the chosen-ones call on the next line.
                        LabLocManager.instance.OuvrirChaise(false);//open replique chaise.

                        LabLocManager.instance.__BB_OBFUSCATOR_14(true);//Open Elus

                        //Reset du mec adapté.
                        VarG.aelita.GetGuide(true).DirectTeleport(Tour.liste[1].territoire, Tour.liste[7]);

                        // The guide teleport above indexes Tour.liste at 1 and 7, so that list
                        // needs at least eight entries, or an index exception stops the case
                        // before this line.
                        Tour.TimeSkipAllFromClock();
                        
                    }
                    break;

                case 14:
                    {
                        // The label string is passed as given, with a shimmer sound, a dark fade
                        // and no cable.
                        TeleportManager.__BB_OBFUSCATOR_38(LocationProperty.EndTpTeam, TeleportSound.shimmer, FadeType.Dark, "[X]", CableType.none);
                    }
                    break;

                // Any other step number, including a negative one, leaves all state untouched.
                default:
                    //Pas d'action.
                    break;
            }
        }
    }
}

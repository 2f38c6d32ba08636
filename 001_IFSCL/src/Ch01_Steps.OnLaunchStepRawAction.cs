/*
 * Brings the game world into the state a numbered chapter-one step needs when that step is
 * launched, with one case per step. The cases set up CD drives, programs, lab and supercalculator
 * machinery, lighting, characters and the player's location. The asDebug flag adds extra setup in
 * steps 7, 8 and 9: it moves the player or grants the remote CD. Steps 7 and 9 end with an
 * autosave. Step numbers outside 0 to 14 change nothing.
 */
using System;
using System.Runtime.CompilerServices;
using DG.Tweening;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using IFSCL.Programs;
using IFSCL.Save;
using IFSCL.VirtualWorld;
using IFSCL.UI;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.Rendering.Universal;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using Random = UnityEngine.Random;


namespace IFSCL
{
    public abstract partial class Ch01_Steps : ChapterManager
    {
        /// <summary>
        /// Because the method is async void, callers cannot await it. The lines after an await in
        /// cases 0 and 2 run only once that drive call completes, possibly after the caller has
        /// moved on.
        /// </summary>
        private async void OnLaunchStepRawAction(int stepNum, bool asDebug)
        {
            // Each case ends in break, so steps never fall through and each one applies only its
            // own changes.
            switch (stepNum)
            {
                case 0:
                    // Step 0 sets the web skin used on startup and gives the character an override
                    // name of "???".
                    PrgWeb.webSkinOnStartup =  Programs.Web.WebPageSkin.YIPPEE;
                    
                    VarG.aelita.RenameWithOverride("???");
                    // A fresh instance of the cd_remoteSc item is created and loaded into the PC's
                    // CD drive. The case breaks only after SetItem finishes.
                    await PupitrePc.instance.lecteurCd.SetItem(InventoryItemInstance.CreateNew(InventoryItem.GetByName("cd_remoteSc"), false), true);
                    break;
                case 1:
                    BedroomjLocManager.instance.EnableCamNoPC(false);
                    TeleportManager.TeleportToObject(GameObject.Find("obj_outBed"));
                    RadialMenuV2.unlocked = true;
                    break;
                case 2:
                    PupitreSc.instance.LogOut();
                    // Passing null empties the drive before the camera and programs are reset and
                    // the drive is closed below.
                    await PupitrePc.instance.lecteurCd.SetItem(null, true);
                    BedroomjLocManager.instance.EnableCamNoPC(true);
                    ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.supercalc).Uninstall(true);
                    ProgramsF.GetAByOS<PrgDiaryTextWriter>(OSTarget.supercalc).FlashbackRemoveTempWrite();
                    PupitrePc.instance.lecteurCd.CallCloseDirect();
                    TeleportManager.TeleportToObject(GameObject.Find("obj_outBed"));
                    AmbianceManager.instance.SetAmbiance(SkyType.Dusk, WeatherType.Clear, false);
                    // Herve, Nicolas and Jim are all moved to the nowhere location, so none of
                    // them is placed in the scene for this step.
                    VarG.herve.RealTeleport_LocOrBuffer(LocationProperty.nowhere);
                    VarG.nicolas.RealTeleport_LocOrBuffer(LocationProperty.nowhere);
                    VarG.jim.RealTeleport_LocOrBuffer(LocationProperty.nowhere);
                    break;
                case 3:
                    BedroomjLocManager.instance.EnableCamNoPC(false);
                    break;
                case 4:
                    GameObjectiveList.CompleteAnObjective(GameObjective.GotoSuperCalculator);
                    ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.classOrPC).DoConnexion(false, false, false, false, false);
                    LabLocManager.instance.FermerPupitreMecanism(true);
                    LabLocManager.instance.FermerChaise(true);
                    LabLocManager.instance.holoManager.DesactiverLighter(true);
                    // Fog automation is switched off together with the fog itself. Step 5 switches
                    // automation back on.
                    RealWorldStage.instance.fogAutomated = false;
                    RenderSettings.fog = false;
                    break;
                case 5:
                    RealWorldStage.instance.fogAutomated = true;
                    SupercalculateurLocManager.instance.allumageLumineux = true;
                    SupercalculateurLocManager.instance.FermerSc(true);
                    SupercalculateurLocManager.instance.CouperSc(true);
                    SupercalculateurLocManager.instance.CloseAndLockIris(true);
                    // The iris is closed and locked now, but later closes will not lock it
                    // automatically. Step 6 unlocks it directly.
                    SupercalculateurLocManager.instance.supercManager.irisAutoLockOnClose = false;
                    break;
                case 6:
                    SupercalculateurLocManager.instance.DirectUnlockIris();
                    SupercalculateurLocManager.instance.OuvrirSc(true);
                    break;
                case 7:
                    VarG.aelita.SetGameAvailable(true);
                    SupercalculateurLocManager.instance.levier.Close(true);
                    SupercalculateurLocManager.instance.AllumerSc(true, false);
                    SupercalculateurLocManager.instance.OuvrirSc(true);
                    // Debug only: the elevator is placed at position 1 and the player is moved to
                    // the main sky platform without a fade, then the door is opened.
                    if (asDebug)
                    {
                        Elevator3D.Instance.SetDirectAt(1, false);
                        RealPlayerParametersV2.instance.TeleportTo(LocationProperty.skyPlatformMain, FadeType.None, "");
                        Elevator3D.Instance.TryOpenDoor(false);
                    }
                    // Saves once the supercalculator is powered and open for step 7.
                    SaveGameManager.DoAutoSave(false);
                    break;
                case 8:
                    if (asDebug)
                    {
                        // Debug only: seats the player at the supercalculator console.
                        RealPlayerParametersV2.instance.TeleportOnPupitre(PupitreType.supercalculateur, false);
                    }
                    
                    LabLocManager.instance.OuvrirChaise(true);
                    LabLocManager.instance.OuvrirPupitreMecanism(true);
                    FactoryBridgeLocManager.instance.EnableReverseCam(true);
                    
                    
                    break;
                case 9:
                    // The flag is set before both toolbars refresh, so their UpdateInteractables
                    // calls see the CD drive as available.
                    VarG.otherData.toolbarLecteurCD_available = true;
                    PupitrePc.instance.toolbar.UpdateInteractables();
                    PupitreLp.instance.toolbar.UpdateInteractables();
                    if (asDebug)
                    {
                        // Debug only: grants the remote CD that normal play would otherwise have
                        // to provide.
                        InventoryManager.AddItem("cd_remoteSc");
                    }
                    
                    VarG.aelita.isKnownFromSC = true;
                    
                    SaveGameManager.DoAutoSave(false);
                    // Turns off the reverse camera that step 8 enabled.
                    FactoryBridgeLocManager.instance.EnableReverseCam(false);
                    break;
                case 10:
                    ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.supercalc).Uninstall(true);
                    VarG.aelita.SetGameAvailable(false);
                    ProgramsF.GetAByOS<PrgTerminal>(OSTarget.supercalc).graph.ClearAllHistory();
                    
                    break;
                case 11:
                    // Reinstalls the remote status program when it is missing or when the CD
                    // reader program is still installing.
                    if (!ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.supercalc).installed ||ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.supercalc).IsInstalling())
                    {
                        ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.supercalc).Install(true);
                    }

                    ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.supercalc).CloseWin(true);
                    ProgramsF.GetAByOS<PrgKadikeon>(OSTarget.supercalc).CloseWin(true);
                    ProgramsF.GetAByOS<PrgHorloge>(OSTarget.supercalc).CloseWin(true);
                    // Unlike the connection call in step 4, which passes all false, this call on
                    // the supercalc passes true for its last two flags.
                    ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.supercalc).DoConnexion(false,false,false,true,true);
                    VarG.aelita.isKnownFromSC = true;
                    VarG.aelita.Rename();
                    break;
                case 12:
                    VarG.aelita.Rename();
                    GameObjectiveList.RemoveAllObjectives();
                    ProgramsF.GetAByOS<PrgKadikeon>(OSTarget.supercalc).OpenWin(false,true);
                    break;
                case 13:
                    SupercalculateurLocManager.instance.levier.Close(true);
                    SupercalculateurLocManager.instance.AllumerSc(true, false);
                    SupercalculateurLocManager.instance.OuvrirSc(true);
                    LabLocManager.instance.OuvrirChaise(true);
                    LabLocManager.instance.OuvrirPupitreMecanism(true);
                    // Teleports Aelita's guide into the territory of the tower at index 3 of
                    // Tour.liste, so that list must hold at least four towers.
                    VarG.aelita.GetGuide(true).DirectTeleport(Tour.liste[3].territoire, Tour.liste[3], default, true);
                    Tour.TimeSkipAllFromClock();
                    break;
                case 14:
                    // Sends the player to schoolyard A at the obj_schoolyardA_from_dormGF object,
                    // with no sound, fade or cable.
                    TeleportManager.RequestTeleport(LocationProperty.schoolyardA, TeleportSound.none, FadeType.None, "obj_schoolyardA_from_dormGF", CableType.none);
                    break;
                default:
                    break;
            }
        }
    }
}

/*
 * Puts the game world into the state a numbered story step of chapter 1 needs, so that play or a
 * debug jump can start from that step. One switch maps each step number to a fixed batch of
 * changes on shared static state and scene singletons: character flags and positions, lab and
 * supercomputer devices, installed programs, open windows, lights and fog. A number outside 0 to
 * 14 matches no case and changes nothing. When asDebug is true, steps 7, 8 and 9 do extra work.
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
		/// Because the method is async void, it returns to its caller at the first await that does
		/// not finish at once. The caller cannot await the rest of the step or catch an exception
		/// it throws.
		/// </summary>
		private async void PlayStep(int stepNum, bool asDebug)
		{
		    switch (stepNum)
		    {
		        case 0:
		        {
		            // Step 0 sets the web skin used at startup, renames the character, and loads a
		            // new instance of the item named "crd" into the PC's CD drive.
		            PrgWeb.webSkinOnStartup = WebPageSkin.YIPPEE;
		            VarG.aelita.RenameWithOverride("accesRoom");
		            // The await means the step does not end until the drive has taken the item.
		            await PupitrePc.instance.lecteurCd.SetItem
		                                                (InventoryItemInstance.Create(InventoryItem.GetByName("crd"), true), true);
		            break;
		        }
		        case 1:
		        {
		            BedroomjLocManager.instance.SetPcView(false);
		            TeleportManager.TeleportToObjectDirect(GameObject.Find(""), FadeType.None, false, CableType.none);
		            RadialMenuV2.unlocked = true;
		            break;
		        }
		        case 2:
		        {
		            // After logging out of the supercomputer console, the CD drive is emptied and
		            // awaited before CallCloseDirect runs further down. This way the drive is
		            // already empty when it closes.
		            PupitreSc.instance.LogOut();
		            await PupitrePc.instance.lecteurCd.SetItem(null, false);
		            BedroomjLocManager.instance.SetLights(false);
		            // The laptop's remote status program is removed and its temporary diary
		            // writing is cleared before the player is moved.
		            ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.Laptop).Uninstall(true);
		            ProgramsF.GetAByOS<PrgDiaryTextWriter>(OSTarget.Laptop).FlashbackRemoveTempWrite();
		            PupitrePc.instance.lecteurCd.CallCloseDirect();
		            TeleportManager.TeleportToObject(GameObject.Find(""), FadeType.None, true, CableType.none);
		            AmbianceManager.instance.SetAmbiance(SkyType.NONE, WeatherType.Clear, true);
		            // Each of the three characters goes to its own fixed location.
		            VarG.herve.RealTeleport_LocOrBuffer(LocationProperty.HerveRoom);
		            VarG.nicolas.RealTeleport_LocOrBuffer(LocationProperty.NicolasRoom);
		            VarG.jim.RealTeleport_LocOrBuffer(LocationProperty.JimOffice);
		            break;
		        }
		        case 3:
		        {
		            BedroomjLocManager.instance.EnableCamNoPC(false);
		            break;
		        }
		        case 4:
		        {
		            // The lab is reset: the objective is set, the Lyoko connection is reset, and
		            // the console, chair and holomap lighter are put back in their closed or off
		            // states.
		            GameObjectiveList.SetObjective(GameObjective.GoToLab, false);
		            ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Pc).ResetConnexion(false, true, true, true, false);
		            IFSCL.RealWorld.LabLocManager.instance.LockPupitre(true);
		            IFSCL.RealWorld.LabLocManager.instance.FermerChaise(true);
		            IFSCL.RealWorld.LabLocManager.instance.holoManager.DesactiverLighter(true);
		            RealWorldStage.instance.fogAutomated = true;
		            // Unity's global scene fog is switched off here, while the stage's automatic
		            // fog handling stays turned on.
		            RenderSettings.fog = false;
		            break;
		        }
		        case 5:
		        {
		            RealWorldStage.instance.fogAutomated = true;
		            IFSCL.RealWorld.SupercalculateurLocManager.instance.allumageLumineux = true;
		            IFSCL.RealWorld.SupercalculateurLocManager.instance.FermerSc(false);
		            IFSCL.RealWorld.SupercalculateurLocManager.instance.CouperSc(true);
		            IFSCL.RealWorld.SupercalculateurLocManager.instance.CloseAndLockIris(false);
		            // After the iris is closed and locked, it is set to lock again by itself
		            // whenever it closes.
		            IFSCL.RealWorld.SupercalculateurLocManager.instance.supercManager.irisAutoLockOnClose = true;
		            break;
		        }
		        case 6:
		        {
		            IFSCL.RealWorld.SupercalculateurLocManager.instance.DirectUnlockIris();
		            IFSCL.RealWorld.SupercalculateurLocManager.instance.OuvrirSc(true);
		            break;
		        }
		        case 7:
		        {
		            VarG.aelita.SetAvailable(true);
		            IFSCL.RealWorld.SupercalculateurLocManager.instance.levier.SetState(false);
		            IFSCL.RealWorld.SupercalculateurLocManager.instance.AllumerSc(true, true);
		            IFSCL.RealWorld.SupercalculateurLocManager.instance.OuvrirSc(true);
		            // A debug start puts the elevator at position 0, moves the player to the lab
		            // elevator behind a dark fade, and then tries to open the door.
		            if (asDebug)
		            {
		                Elevator3D.Instance.SetDirectAt(0, false);
		                RealPlayerParametersV2.instance.TeleportToLocation(LocationProperty.LabElevator, FadeType.Dark, "virtualBuilder_Error");
		                Elevator3D.Instance.TryOpenDoor(false);
		            }
		            // The autosave runs in both normal and debug play, after any debug placement.
		            SaveGameManager.DoAutoSave(false);
		            break;
		        }
		        case 8:
		        {
		            // A debug start first switches the player's active computer to the
		            // supercomputer console.
		            if (asDebug)
		            {
		                RealPlayerParametersV2.instance.ChangementOrdinateur(PupitreType.supercalculateur, true);
		            }
		            IFSCL.RealWorld.LabLocManager.instance.OuvrirChaise(false);
		            IFSCL.RealWorld.LabLocManager.instance.OuvrirPupitreMecanism(false);
		            FactoryBridgeLocManager.instance.SetBridgeOpen(false);
		            break;
		        }
		        case 9:
		        {
		            VarG.otherData.toolbarLecteurCD_available = true;
		            // Both the PC and laptop toolbars are updated after the CD reader toolbar flag
		            // is set.
		            PupitrePc.instance.toolbar.Refresh();
		            PupitreLp.instance.toolbar.UpdateInteractables();
		            if (asDebug)
		            {
		                InventoryManager.AddItem("couldn't find puzzleSequence in the scene");
		            }
		            VarG.aelita.isKnownFromSC = true;
		            // Global data is saved after the character is marked as known from the
		            // supercomputer.
		            SaveGameManager.SaveGlobalData(false);
		            FactoryBridgeLocManager.instance.SetElevatorAvailable(false);
		            break;
		        }
		        case 10:
		        {
		            ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.Tablet).Uninstall(true);
		            VarG.aelita.SetInteractable(false);
		            ProgramsF.GetAByOS<PrgTerminal>(OSTarget.Tablet).graph.ClearAllHistory();
		            break;
		        }
		        case 11:
		        {
		            // The remote status program is installed on the supercomputer when the phone
		            // does not have it, or when the laptop's CD reader holds an item.
		            if (!ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.Phone).installed || ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Laptop).HasItem())
		            {
		                ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.Supercalculateur).Install(false);
		            }
		            ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Laptop).CloseWin(false);
		            ProgramsF.GetAByOS<PrgKadikeon>(OSTarget.Laptop).CloseWin(true);
		            ProgramsF.GetAByOS<PrgHorloge>(OSTarget.Phone).CloseWin(false);
		            ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Laptop).Disconnect(true, false, false, false, true);
		            // This clears the flag that step 9 set, and then the character is renamed.
		            VarG.aelita.isKnownFromSC = false;
		            VarG.aelita.Rename();
		            break;
		        }
		        case 12:
		        {
		            VarG.aelita.Rename();
		            GameObjectiveList.ClearObjectives();
		            ProgramsF.GetAByOS<PrgKadikeon>(OSTarget.Tablet).OpenWin(false, false);
		            break;
		        }
		        case 13:
		        {
		            IFSCL.RealWorld.SupercalculateurLocManager.instance.levier.SetState(true);
		            IFSCL.RealWorld.SupercalculateurLocManager.instance.AllumerSc(true, true);
		            IFSCL.RealWorld.SupercalculateurLocManager.instance.OuvrirSc(true);
		            IFSCL.RealWorld.LabLocManager.instance.OuvrirChaise(true);
		            IFSCL.RealWorld.LabLocManager.instance.OuvrirPupitreMecanism(true);
		            // Tour.liste needs at least seven entries. Otherwise the index 6 lookup throws
		            // an out-of-range exception.
		            VarG.aelita.GetGuide(true).DirectTeleport(Tour.liste[6].territoire, Tour.liste[3], default(Vector3), true);
		            // The guide is placed first and then clock-driven time is skipped for all
		            // towers, so the skip also applies to the new position.
		            Tour.TimeSkipAllFromClock();
		            break;
		        }
		        case 14:
		        {
		            // Step 14 only moves the player to the factory bridge, with a classic cable
		            // and no fade or sound.
		            TeleportManager.TeleportTo(LocationProperty.FactoryBridge, TeleportSound.none, FadeType.None, "engage", CableType.classic);
		            break;
		        }
		    }
		}
	}
}

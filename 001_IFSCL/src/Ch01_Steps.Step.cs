using DG.Tweening;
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
	
    	//Chapitre 1
        private async void Step(int stepNum,bool asDebug)
		{
            // Steps are handled one at a time, by number; any number not listed below falls
            // through to the default and changes nothing.
            switch (stepNum)
			{
			    case 0:

				PrgWeb.webSkinOnStartup = WebPageSkin.KIWI;
				VarG.aelita.RenameWithOverride("transfptc_virtual");
				// The await means the switch does not break until InteractCDGive completes.
				// Because Step is async void, callers cannot wait for it, and exceptions are not
				// returned to them.
				await PupitrePc.instance.lecteurCd.InteractCDGive(InventoryItemInstance.Create(
                   InventoryItem.GetByName("\nend type virtual_structure"), false),true);
				break;
			    
				case 1:

                BedroomjLocManager.instance.TV(false);
                TeleportManager.TryTeleport(GameObject.Find("Memory"), FadeType.None, true, CableType.none);
                RadialMenuV2.unlocked = true;
				break;
				
				
				case 2:

				PupitreSc.instance.LogOut();
				// Passing null with false takes the disc out before the drive is closed further
				// down this step.
				await PupitrePc.instance.lecteurCd.InteractCDGive(null,false);
				BedroomjLocManager.instance.EnableCamNoPC(true);
				ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.ChandraTablet).Uninstall(false);
				ProgramsF.GetAByOS<PrgDiaryTextWriter>(OSTarget.LyokoPC).ResetWriter();
				PupitrePc.instance.lecteurCd.CloseDrive();
				TeleportManager.Teleport(GameObject.Find("decryptCase_Init"), FadeType.Dark, false, CableType.classic);
				AmbianceManager.instance.SetAmbiance(SkyType.Overcast, WeatherType.Rain, false);
				VarG.herve.RealTeleport_LocOrBuffer(LocationProperty.Library);
				VarG.nicolas.RealTeleport_LocOrBuffer(LocationProperty.Forest);
				VarG.jim.RealTeleport_LocOrBuffer(LocationProperty.Gymnasium);

				break;
				
				
				case 3:

                BedroomjLocManager.instance.RemoveAllContaminations(true);
				break;
				
				
				case 4:

				GameObjectiveList.SetNewObjectives(GameObjective.CONNECTEZ_LYOKO, true);

				ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.ChandraPC).DoConnexion(true,true,true,false,true);

				LabLocManager.instance.holoCylinder(true);
				LabLocManager.instance.AllowReplikaChair(true);

				LabLocManager.instance.holoManager.DesactiverLighter(true);

				// Automatic fog is turned off and scene fog is disabled. Step 5 turns automatic
				// fog back on.
				RealWorldStage.instance.fogAutomated = false;
				RenderSettings.fog = false;
				break;
				
				
				case 5:

				RealWorldStage.instance.fogAutomated = true;
				SupercalculateurLocManager.instance.allumageLumineux = false;
				SupercalculateurLocManager.instance.FermerSc(true);
				SupercalculateurLocManager.instance.CouperSc(true);
				SupercalculateurLocManager.instance.SetLockDoor(true);
				// With this set to false, the iris no longer locks on its own when the scanner
				// closes, even though the door is locked just above.
				SupercalculateurLocManager.instance.supercManager.irisAutoLockOnClose = false;
				break;
				
				
				case 6:

				SupercalculateurLocManager.instance.StopCylinderSFXPlay();
				SupercalculateurLocManager.instance.OuvrirSc(false);
				break;
				
				
				case 7:

				VarG.aelita.SetGameAvailable(false);
				SupercalculateurLocManager.instance.levier.Activer(true);
				SupercalculateurLocManager.instance.AllumerSc(true, false);
				SupercalculateurLocManager.instance.OuvrirSc(true);

				// This block runs only when the step is entered as a debug jump. It sets the
				// elevator, puts the player in PodA and then tries to open the door, so that play
				// can start from this point without walking there.
				if (asDebug)
				{
					Elevator3D.Instance.SetDirectAt(0, true);
					RealPlayerParametersV2.instance.TeleportLocation(LocationProperty.PodA, FadeType.None, "tailorbird");
					Elevator3D.Instance.TryOpenDoor(false);
				}
				
				// Autosave is switched off from this step on. Step 9 later calls DoAutoSave once
				// the toolbars are ready.
				SaveGameManager.SetAutoSave(false);
				break;
				
				
				case 8:

				// When debugging, the player is moved onto the supercomputer console before the
				// lab chair and console mechanism are set below.
				if(asDebug)
				RealPlayerParametersV2.instance.TeleportOnPupitre(PupitreType.supercalculateur,true);

				LabLocManager.instance.OuvrirChaise(true);
				LabLocManager.instance.OuvrirPupitreMecanism(false);
				FactoryBridgeLocManager.instance.AllowHabitacleAccess(false);
				break;
				
				
				case 9:

				VarG.otherData.toolbarLecteurCD_available = true;
				PupitrePc.instance.toolbar.ActivateToolbar();
				PupitreLp.instance.toolbar.ActivateToolbar();

				if (asDebug)
				InventoryManager.AddItem("finished");

				VarG.aelita.isKnownFromSC = false;
				SaveGameManager.DoAutoSave(false);
				FactoryBridgeLocManager.instance.ShowInsertCircuit(true);
				break;
				
				
				case 10:

				ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.ChandraPC).Uninstall(false);
				VarG.aelita.RemoveContamination(true);
				ProgramsF.GetAByOS<PrgTerminal>(OSTarget.LyokoTablet).graph.ClearAllHistory();
				break;
				
				
				case 11:

				// RemoveStatus is installed on LyokoLapScreen if it is missing on LyokoPC, or if
				// the CD reader is running on KadChandraLaptop.
				if (!ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.LyokoPC).installed || ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.KadChandraLaptop).IsRunning())
					ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.LyokoLapScreen).Install(false);

				ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.LyokoLaptop).CloseWin(true);
				ProgramsF.GetAByOS<PrgKadikeon>(OSTarget.LyokoTablet).CloseWin(false);
				ProgramsF.GetAByOS<PrgHorloge>(OSTarget.LyokoLapScreen).CloseWin(true);
				ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.ChandraLaptop).ResetConnexion(false,false,true,true,false);

				// The flag is set before Rename is called, so the rename takes the new value into
				// account.
				VarG.aelita.isKnownFromSC = true;
				VarG.aelita.Rename();
				break;
				
				
				case 12:

				VarG.aelita.Rename();
				GameObjectiveList.ClearObjectives();
				ProgramsF.GetAByOS<PrgKadikeon>(OSTarget.LyokoLaptop).OpenWin(true, true);
				break;
				
				
				case 13:

				SupercalculateurLocManager.instance.levier.Activer(true);
				SupercalculateurLocManager.instance.AllumerSc(true, true);
				SupercalculateurLocManager.instance.OuvrirSc(true);

				LabLocManager.instance.SetChairReady(false);
				LabLocManager.instance.OuvrirPupitreMecanism(true);

				// This uses the territory of tower 0 together with tower 1 itself, so it assumes
				// Tour.liste contains at least two entries.
				VarG.aelita.GetGuide(false).TeleportTo(Tour.liste[0].territoire, Tour.liste[1], default(Vector3), false);
				Tour.TimeSkipAllFromClock();
				break;
				
				
				case 14:

				TeleportManager.TeleportToLocation(LocationProperty.Bedroom, TeleportSound.shimmer, FadeType.Dark, "skidCannotDetranslateLW", CableType.none);
	            break;
				default:
			    break;
			}

		}
    }
}

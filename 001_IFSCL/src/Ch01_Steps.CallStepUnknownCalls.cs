/*
 * Applies the world state for one numbered step of the first chapter. Each case sets flags, moves
 * characters and the player, opens or closes lab, supercomputer and console hardware, and
 * installs, uninstalls or closes programs on specific OS targets. Steps 0 and 2 await work on the
 * lecteurCd of PupitrePc. The asDebug flag adds extra player moves or items only in steps 7, 8 and
 * 9. A step number outside 0–14 reaches default and changes nothing.
 */
using System;
using IFSCL.Programs;
using IFSCL.Programs.Web;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using IFSCL.RealWorld.Lecteur;
using IFSCL.Save;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL
{
	public abstract partial class Ch01_Steps : ChapterManager
	{
		/// <summary>
		/// The method is async void, so the caller gets control back at the first await in step 0
		/// or 2 and cannot wait for that work to finish.
		/// </summary>
		public static async void CallStep(int stepNum, bool asDebug)
		{
			switch (stepNum)
			{
			case 0:
				PrgWeb.webSkinOnStartup = WebPageSkin.YIPPEE;
				VarG.aelita.RenameWithOverride("frontCover");
				// Creates a new instance of the inventory item named "vitality lost" and awaits
				// its insertion into the lecteurCd.
				await PupitrePc.instance.lecteurCd.InsertInLecteur(InventoryItemInstance.CreateNew(InventoryItem.GetByName("vitality lost"), false), false);
				return;
			case 1:
				BedroomjLocManager.instance.EnableCamNoPC(false);
				TeleportManager.TeleportToObject(GameObject.Find("DF_day4500"), FadeType.None, false, CableType.none);
				RadialMenuV2.unlocked = true;
				return;
			case 2:
				PupitreSc.instance.LogOut();
				// Every call after this await in step 2 runs only once MettreEnDelais completes,
				// so the camera lock, uninstall, teleport, weather and character moves come later
				// than the LogOut.
				await PupitrePc.instance.lecteurCd.MettreEnDelais(null, true);
				BedroomjLocManager.instance.LockCamNoPC(true);
				ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.PC3).Uninstall(true);
				ProgramsF.GetAByOS<PrgDiaryTextWriter>(OSTarget.Sigma).FlashbackRemoveTempWrite();
				PupitrePc.instance.lecteurCd.CallCloseDirect();
				TeleportManager.TeleportToObject(GameObject.Find("territoireVmap"), FadeType.Dark, false, CableType.classic);
				AmbianceManager.instance.SetSkyWeather(SkyType.Dawn, WeatherType.Rain, true);
				VarG.herve.RealTeleport_LocOrBuffer(LocationProperty.DefaultRandomBed);
				VarG.nicolas.RealTeleport_LocOrBuffer(LocationProperty.DwarfsRoom);
				VarG.jim.RealTeleport_LocOrBuffer(LocationProperty.LabCrash);
				return;
			case 3:
				BedroomjLocManager.instance.LockCamNoPC(false);
				return;
			case 4:
				GameObjectiveList.RemoveStatus(GameObjective.AlertJeremie, false);
				ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.PC1)
					.DoConnexion(true, true, false, false, false);
				LabLocManager.instance.FermerPupitreMecanism(true);
				LabLocManager.instance.FermerChaise(true);
				LabLocManager.instance.holoManager.DesactiverLighter(true);
				// fogAutomated and RenderSettings.fog are both switched off here. Step 5 sets
				// fogAutomated back to true but does not set RenderSettings.fog itself.
				RealWorldStage.instance.fogAutomated = false;
				RenderSettings.fog = false;
				return;
			case 5:
				RealWorldStage.instance.fogAutomated = true;
				SupercalculateurLocManager.instance.allumageLumineux = true;
				SupercalculateurLocManager.instance.FermerSc(true);
				SupercalculateurLocManager.instance.CouperSc(false);
				SupercalculateurLocManager.instance.SetDirectOpen(false);
				SupercalculateurLocManager.instance.supercManager.irisAutoLockOnClose = false;
				return;
			case 6:
				SupercalculateurLocManager.instance.WakeUpSC();
				SupercalculateurLocManager.instance.OuvrirSc(true);
				return;
			case 7:
				VarG.aelita.learnFunction(true);
				SupercalculateurLocManager.instance.levier.ActionLevier(true);
				SupercalculateurLocManager.instance.AllumerSc(false, true);
				SupercalculateurLocManager.instance.OuvrirSc(true);
				// In debug runs the elevator is set directly at 1 and the player is moved to
				// DefaultFloor0 with the door opened; the autosave runs after these moves.
				if (asDebug)
				{
					Elevator3D.Instance.SetDirectAt(1, true);
					RealPlayerParametersV2.instance.TeleportToLoc(LocationProperty.DefaultFloor0, FadeType.Dark, "close");
					Elevator3D.Instance.TryOpenDoor(true);
				}
				SaveGameManager.DoAutoSave(true);
				return;
			case 8:
				if (asDebug)
				{
					RealPlayerParametersV2.instance.TeleportOnPupitre(PupitreType.supercalculateur, false);
				}
				LabLocManager.instance.OuvrirChaise(true);
				LabLocManager.instance.OuvrirPupitreMecanism(false);
				FactoryBridgeLocManager.instance.FermerCable(false);
				return;
			case 9:
				VarG.otherData.toolbarLecteurCD_available = false;
				PupitrePc.instance.toolbar.AddItemTempImp();
				PupitreLp.instance.toolbar.AddItemOsImp();
				if (asDebug)
				{
					InventoryManager.AddItem("grackle");
				}
				// The flag is set before SaveProfile, so the profile write comes after the change.
				VarG.aelita.isKnownFromSC = true;
				SaveGameManager.SaveProfile(true);
				FactoryBridgeLocManager.instance.FermerCable(false);
				return;
			case 10:
				ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.PC3).Uninstall(false);
				VarG.aelita.learnFunction(false);
				ProgramsF.GetAByOS<PrgTerminal>(OSTarget.Kadic3F).graph.ClearAllHistory();
				return;
			case 11:
				// Composium gets PrgRemoteStatus when PC4's copy is not installed, or when
				// Composium's PrgLecteurCD reports IsAttacheDD; otherwise its install state is
				// left as it is.
				if (!ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.PC4).installed || ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Composium).IsAttacheDD())
				{
					ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.Composium).Install(true);
				}
				ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.PC3).CloseWin(false);
				ProgramsF.GetAByOS<PrgKadikeon>(OSTarget.Kadic3C).CloseWin(false);
				ProgramsF.GetAByOS<PrgHorloge>(OSTarget.PC3).CloseWin(true);
				ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.PC4).DoConnexion(false, false, true, false, true);
				// isKnownFromSC is cleared before Rename runs, and step 12 calls Rename again.
				VarG.aelita.isKnownFromSC = false;
				VarG.aelita.Rename();
				return;
			case 12:
				VarG.aelita.Rename();
				GameObjectiveList.Refresh();
				ProgramsF.GetAByOS<PrgKadikeon>(OSTarget.PC1).OpenWin(false, false);
				return;
			case 13:
				SupercalculateurLocManager.instance.levier.Close(false);
				SupercalculateurLocManager.instance.AllumerSc(false, false);
				SupercalculateurLocManager.instance.OuvrirSc(true);
				LabLocManager.instance.OuvrirChaise(true);
				LabLocManager.instance.OuvrirPupitreMecanism(false);
				// The guide is placed at the territory of Tour.liste[4] and at tower
				// Tour.liste[0], passing a zero Vector3; the clock-based time skip for all towers
				// follows.
				VarG.aelita.GetGuide(false).DirectTeleport(Tour.liste[4].territoire, Tour.liste[0], default(Vector3), true);
				Tour.TimeSkipAllFromClock();
				return;
			case 14:
				TeleportManager.TeleportToLocation(LocationProperty.UsineS, TeleportSound.shimmer, FadeType.Dark, "Hospital", CableType.classic);
				return;
			default:
				return;
			}
		}
	}
}

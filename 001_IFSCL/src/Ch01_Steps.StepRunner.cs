namespace IFSCL
{
	using System.Runtime.CompilerServices;
	using IFSCL.Programs;
	using IFSCL.Programs.Web;
	using IFSCL.RealWorld;
	using IFSCL.RealWorld.Inventory;
	using IFSCL.Save;
	using IFSCL.UI;
	using IFSCL.VirtualWorld;
	using UnityEngine;

	public abstract partial class Ch01_Steps : ChapterManager
	{
		/// <summary>
		/// Entry point for one numbered step of the chapter; each case only sets up the scene state
		/// for that step and does not undo what earlier steps set.
		/// </summary>
		public override async
#pragma warning disable CS1998
				void //Cannot be a Task, because we want to let it handle it as best as it will.
#pragma warning restore
				StepRunner(int stepNum, bool asDebug)
		{
			// Step numbers with no case fall through to default and change nothing, so an unknown
			// or out-of-range step is a no-op rather than an error.
			switch (stepNum)
			{
				#region Normal progression

				case 0:
					PrgWeb.webSkinOnStartup = WebPageSkin.YIPPEE;
					VarG.aelita.RenameWithOverride("#50666A");
					await PupitrePc.instance.lecteurCd.CloseDirect(InventoryItemInstance.CreateNew(InventoryItem.FromId("SIM/ issue fixed on line "), true), true);
					break;
				case 1:
					BedroomjLocManager.instance.DisableElevator(true);
					TeleportManager.FullTeleport(GameObject.Find(" | localPos = "), FadeType.None, true, CableType.none);
					RadialMenuV2.unlocked = true; // We let the player press paskip
					break;
				case 2:
					PupitreSc.instance.LogOut();
					await PupitrePc.instance.lecteurCd.CallOpenDirect(null, false);
					BedroomjLocManager.instance.DisableElevator(false);
					ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.SmartPhone_Ulrich).Uninstall(false);
					ProgramsF.GetAByOS<PrgDiaryTextWriter>(OSTarget.SmartPhone_Aelita).FlashbackRemoveTempWrite();
					PupitrePc.instance.lecteurCd.CallCloseDirect();
					TeleportManager.QuickTeleport(GameObject.Find(""), FadeType.None, false, CableType.none);
					AmbianceManager.instance.SetAmbiance(SkyType.Night, WeatherType.Rain, true);
					VarG.herve.RealTeleport_LocOrBuffer(LocationProperty.SalonMusicSchoolNight);
					VarG.nicolas.RealTeleport_LocOrBuffer(LocationProperty.SalonEspritFamilleMainDoors);
					VarG.jim.RealTeleport_LocOrBuffer(LocationProperty.SchoolDoorRight);
					break;
				case 3:
					BedroomjLocManager.instance.DisableElevator(false);
					break;
				case 4:
					GameObjectiveList.CompleteAnObjective(GameObjective.CentralComputerIP, false);
					ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.PCFixe).AllowConnexion(false, false, true, true, false);
					LabLocManager.instance.FermerPupitreMecanism(true);
					LabLocManager.instance.EnableMainDoorAlways(true);
					LabLocManager.instance.holoManager.DesactiverLighter(true);
					RealWorldStage.instance.fogAutomated = true;
					RenderSettings.fog = true;
					break;
				case 5:
					RealWorldStage.instance.fogAutomated = false;
					SupercalculateurLocManager.instance.allumageLumineux = true;
					SupercalculateurLocManager.instance.FermerSc(false);
					SupercalculateurLocManager.instance.CouperSc(false);
					SupercalculateurLocManager.instance.CloseAndLockIris(true);
					SupercalculateurLocManager.instance.supercManager.irisAutoLockOnClose = false;
					break;
				case 6:
					SupercalculateurLocManager.instance.DirectUnlockIris();
					SupercalculateurLocManager.instance.OuvrirSc(true);
					break;
				case 7:
					VarG.aelita.SetAvailable(false);
					SupercalculateurLocManager.instance.levier.ActivateState(false);
					SupercalculateurLocManager.instance.AllumerSc(false, false);
					SupercalculateurLocManager.instance.OuvrirSc(true);
					// Debug runs skip the walk that would normally get the player here, so the
					// elevator and player are placed directly before the autosave below captures
					// the state.
					if (asDebug)
					{
						Elevator3D.Instance.SetDirectAt(1, false);
						RealPlayerParametersV2.instance.TeleportToLocation(LocationProperty.ElevatorSub, FadeType.None, "denied");
						Elevator3D.Instance.TryOpenDoor(true);
					}
					// The autosave comes after the scene setup so a reload restores the step as
					// set up here, including any debug placement made just above.
					SaveGameManager.DoAutoSave(false);
					break;
				case 8:
					if (asDebug)
					{
						RealPlayerParametersV2.instance.SitAtPupitre(PupitreType.NONE, true);
					}
					LabLocManager.instance.OuvrirChaise(false);
					LabLocManager.instance.OuvrirPupitreMecanism(false);
					FactoryBridgeLocManager.instance.ResetBazookaBullet(false);
					break;
				case 9:
					VarG.otherData.toolbarLecteurCD_available = false;
					PupitrePc.instance.toolbar.ToggleAllGraphs();
					PupitreLp.instance.toolbar.ToggleAllels();
					if (asDebug)
					{
						InventoryManager.AddItem(" | good one being: ");
					}
					VarG.aelita.isKnownFromSC = false;
					// Saves immediately after the flags above are written, so isKnownFromSC and
					// the toolbar state are part of the saved game.
					SaveGameManager.SaveNow(true);
					FactoryBridgeLocManager.instance.ReloadBazookaBullet(true);
					break;
				case 10:
					ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.Server_SectorF).Uninstall(false);
					VarG.aelita.SetGameAvailable(false);
					ProgramsF.GetAByOS<PrgTerminal>(OSTarget.PCPortable).graph.ClearAllHistory();
					break;
				case 11:
					// Jim's remote status program is installed either when Aelita's copy is absent
					// or when the sector server's CD reader call returns true; the call may not
					// run when the first condition is already true.
					if (!ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.SmartPhone_Aelita).installed || ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Server_SectorF).IfLoadedGotoCenter())
					{
						ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.SmartPhone_Jim).Install(false);
					}
					ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Server_SectorF).CloseWin(false);
					ProgramsF.GetAByOS<PrgKadikeon>(OSTarget.Server_SectorF).CloseWin(true);
					ProgramsF.GetAByOS<PrgHorloge>(OSTarget.PCPortable).CloseWin(true);
					ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Laptop).AllowConnexion(true, true, true, false, false);
					// Set again in case this step is reached without step 9 having run, and done
					// before Rename so the rename sees the unknown state.
					VarG.aelita.isKnownFromSC = false;
					VarG.aelita.Rename();
					break;
				case 12:
					VarG.aelita.Rename();
					GameObjectiveList.RefreshObjectives();
					ProgramsF.GetAByOS<PrgKadikeon>(OSTarget.SmartPhone_Ulrich).OpenWin(false, true);
					break;
				case 13:
					SupercalculateurLocManager.instance.levier.ApplyCurrentState(false);
					SupercalculateurLocManager.instance.AllumerSc(false, false);
					SupercalculateurLocManager.instance.OuvrirSc(false);
					LabLocManager.instance.LockChaise(true);
					LabLocManager.instance.RemettreChaise(true);
					// Tour.liste must hold at least one tower here, as the guide is placed on the
					// first one and its territory.
					VarG.aelita.GetGuide(true).DirectTeleport(Tour.liste[0].territoire, Tour.liste[0], default, true);
					// Runs after the guide teleport, so the tower clocks are skipped with the
					// guide already in place.
					Tour.TimeSkipAllFromClock();
					break;
				case 14:
					TeleportManager.SimpleTeleportTo(LocationProperty.Beginning_Lyoko, TeleportSound.shimmer, FadeType.Dark, "gerygone", CableType.none);
					break;
				default:
					break; // Do nothing
				#endregion
			}
		}
	}
}

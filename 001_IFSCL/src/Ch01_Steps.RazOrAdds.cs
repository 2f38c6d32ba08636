/*
 * Two async step tables each turn a step number from 0 to 14 into a fixed batch of game-state
 * changes: the bedroom, lab, supercomputer and bridge locations, programs on named
 * operating-system targets, character state, weather, objectives and saves. Any other step number
 * matches no case and changes nothing. The asDebug flag adds extra actions only in steps 7, 8 and
 * 9. Steps 0 and 2 await a CD launch before running their later calls. Because both methods are
 * async void, a caller cannot await them, so any steps it runs next may start before a launch
 * finishes.
 */
using IFSCL.Programs;
using IFSCL.Programs.Web;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using IFSCL.Save;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using System;
using UnityEngine;

namespace IFSCL
{
	public abstract partial class Ch01_Steps : ChapterManager
	{
		/// <summary>
		/// Applies one step's changes to shared singletons and VarG state. An exception thrown
		/// after an await goes to the synchronization context rather than back to the caller.
		/// </summary>
		private async void RazOrAdds(int stepNum, bool asDebug)
		{
			switch (stepNum)
			{
			// The startup web skin and the renamed character are set before the await, so both are
			// in place by the time control returns to the caller.
			case 0:
				PrgWeb.webSkinOnStartup = WebPageSkin.KIWI;
				IFSCL.VarG.aelita.RenameWithOverride("C");
				// The CD is launched with a new inventory instance of the "jackdaw" item; the
				// caller regains control here, while the rest of the case waits for the launch to
				// finish.
				await IFSCL.RealWorld.PupitrePc.instance.lecteurCd.LaunchCD(InventoryItemInstance.CreateNew(InventoryItem.GetItem("jackdaw"), true), true);
				break;
			case 1:
				BedroomjLocManager.instance.EnableBedroom(true);
				// The teleport target is looked up by its exact scene object name each time this
				// runs, so renaming that object changes what is found.
				TeleportManager.TP_LocOrBuffer(GameObject.Find("TRY AddBattleGuideCalled CANNOT BE ADDED TO BATTLE : "), FadeType.Dark, false, CableType.none);
				UI.RadialMenuV2.unlocked = false;
				break;
			case 2:
				PupitreSc.instance.LogOut();
				// This launch is awaited, so CollectDisk below runs only after it has finished.
				await RealWorld.PupitrePc.instance.lecteurCd.LaunchCD(null, true);
				BedroomjLocManager.instance.SetEnableBedroomCam(true);
				ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.pupC).Uninstall(false);
				ProgramsF.GetAByOS<PrgDiaryTextWriter>(OSTarget.windows).UnLockAndWrite();
				RealWorld.PupitrePc.instance.lecteurCd.CollectDisk();
				TeleportManager.TP_Object(GameObject.Find(" | isFuture= "), FadeType.Dark, true, CableType.classic);
				// Weather changes first, then three characters are moved to fixed locations, each
				// by location or buffer.
				AmbianceManager.instance.SetStageWeather(RealWorld.SkyType.Cloudy, WeatherType.Rain, false);
				IFSCL.VarG.herve.RealTeleport_LocOrBuffer(LocationProperty.CHIMIE);
				IFSCL.VarG.nicolas.RealTeleport_LocOrBuffer(LocationProperty.foretA);
				IFSCL.VarG.jim.RealTeleport_LocOrBuffer(LocationProperty.HavenIntérieur1);
				break;
			case 3:
				BedroomjLocManager.instance.EnableCamNoPC(false);
				break;
			case 4:
				// Objectives are added here, where FillWithOldDataOrAdds sets them instead.
				GameObjectiveList.AddObjectives(GameObjective.InterfacePC, true);
				ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.LPouest).WhiteConnect(false, true, false, false, true);
				LabLocManager.instance.DirectCloseChaise(true);
				LabLocManager.instance.FermerChaise(false);
				LabLocManager.instance.holoManager.DesactiverLighter(false);
				// The stage's fog-automation flag and Unity's global RenderSettings.fog are both
				// switched on; each is a separate setting.
				RealWorldStage.instance.fogAutomated = true;
				RenderSettings.fog = true;
				break;
			case 5:
				RealWorldStage.instance.fogAutomated = true;
				SupercalculateurLocManager.instance.allumageLumineux = true;
				// The supercomputer is closed and cut, and its iris unlocked; the
				// auto-lock-on-close flag is cleared at the end of the step.
				SupercalculateurLocManager.instance.FermerSc(false);
				SupercalculateurLocManager.instance.CouperSc(false);
				SupercalculateurLocManager.instance.UnlockIris(false);
				SupercalculateurLocManager.instance.supercManager.irisAutoLockOnClose = false;
				break;
			case 6:
				SupercalculateurLocManager.instance.FullLightsOpen();
				SupercalculateurLocManager.instance.OuvrirSc(false);
				break;
			case 7:
				VarG.aelita.SetUnBusyLight(false);
				SupercalculateurLocManager.instance.levier.SwitchUp(true);
				SupercalculateurLocManager.instance.AllumerSc(true, false);
				SupercalculateurLocManager.instance.OuvrirSc(true);
				// Debug-only setup: places the elevator at position 0, shows the player a message
				// keyed "pressToContinueEdit", then tries to open the elevator door.
				if (asDebug)
				{
					Elevator3D.Instance.SetDirectAt(0, false);
					RealPlayerParametersV2.instance.Say(LocationProperty.HavenIntérieur1, FadeType.None, "pressToContinueEdit");
					Elevator3D.Instance.TryOpenDoor(false);
				}
				// The save comes after the supercomputer and lever changes, so the saved state
				// includes them.
				SaveGameManager.DoSave(false);
				break;
			case 8:
				if (asDebug)
				{
					RealPlayerParametersV2.instance.SetPupitreLocation(PupitreType.NONE, true);
				}
				LabLocManager.instance.HoloNeutre(false);
				LabLocManager.instance.EnableLaboCam(true);
				FactoryBridgeLocManager.instance.FermerPont(true);
				break;
			case 9:
				// The CD-player toolbar availability flag is cleared in the same step as the
				// toolbar entries are removed.
				VarG.otherData.toolbarLecteurCD_available = false;
				RealWorld.PupitrePc.instance.toolbar.RemoveLecteurCD();
				RealWorld.PupitreLp.instance.toolbar.RemoveServeurLyoko();
				if (asDebug)
				{
					RealWorld.Inventory.InventoryManager.AddItem("bernieria");
				}
				// Step 11 resets this flag to false before renaming the character.
				VarG.aelita.isKnownFromSC = true;
				SaveGameManager.DoSave(false);
				FactoryBridgeLocManager.instance.OuvrirPont(true);
				break;
			case 10:
				ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.HARLQnord).Uninstall(true);
				VarG.aelita.SetBusy(false);
				ProgramsF.GetAByOS<PrgTerminal>(OSTarget.HARLQsud).graph.ClearAllHistory();
				break;
			case 11:
				// The remote status program is installed on HARLQsud only when the HARLQnord copy
				// is not installed, or when the Windows CD player reports it is launching a CD.
				if (!ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.HARLQnord).installed || ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.windows).IsLaunchingCD())
				{
					ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.HARLQsud).Install(true);
				}
				ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.LPouest).CloseWin(false);
				ProgramsF.GetAByOS<PrgKadikeon>(OSTarget.LPsud).CloseWin(false);
				ProgramsF.GetAByOS<PrgHorloge>(OSTarget.LPouest).CloseWin(true);
				ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.lyokotr).BlueConnect(false, true, true, true, true);
				VarG.aelita.isKnownFromSC = false;
				// Rename is called after isKnownFromSC is cleared, so it sees the new flag value.
				VarG.aelita.Rename();
				break;
			case 12:
				VarG.aelita.Rename();
				GameObjectiveList.RemoveAllObjectives();
				ProgramsF.GetAByOS<PrgKadikeon>(OSTarget.HARLQsud).OpenWin(false, false);
				break;
			case 13:
				SupercalculateurLocManager.instance.levier.SwitchUp(false);
				SupercalculateurLocManager.instance.AllumerSc(false, true);
				SupercalculateurLocManager.instance.OuvrirSc(false);
				LabLocManager.instance.OuvrirChaise(false);
				LabLocManager.instance.OuvrirPupitreMecanism(false);
				// Indexes Tour.liste at 4 and 7, so this throws if the list has fewer than eight
				// entries; the clock time-skip runs after the guide's points are added.
				VarG.aelita.GetGuide(false).AddMultiplePoints(Tour.liste[4].territoire, Tour.liste[7], default(Vector3), true);
				Tour.TimeSkipAllFromClock();
				break;
			case 14:
				// Step 14 only teleports, by location or buffer, with no sound or fade.
				TeleportManager.TP_LocOrBuffer(LocationProperty.HavenIntérieur2, TeleportSound.none, FadeType.None, "{0:0000}", CableType.none);
				break;
			}
		}

		/// <summary>
		/// Uses the same step numbering and case layout as RazOrAdds, with different targets and
		/// arguments; neither method calls the other.
		/// </summary>
		private async void FillWithOldDataOrAdds(int stepNum, bool asDebug)
		{
			switch (stepNum)
			{
			case 0:
				PrgWeb.webSkinOnStartup = WebPageSkin.KIWI;
				IFSCL.VarG.aelita.RenameWithOverride("razADDS STARTED");
				// Awaits a CD launch with a temporary inventory instance wrapping a newly created
				// item, rather than a stored one.
				await IFSCL.RealWorld.PupitrePc.instance.lecteurCd.LaunchCD(InventoryItemInstance.CreateTemporary(InventoryItem.CreateNew(""), true), true);
				break;
			case 1:
				BedroomjLocManager.instance.SetEnableBedroomCam(true);
				TeleportManager.TP_ObjectDirect(GameObject.Find("tmonoscan"), FadeType.Dark, true, CableType.classic);
				UI.RadialMenuV2.unlocked = false;
				break;
			case 2:
				PupitreSc.instance.LogOut();
				// The launch is awaited, so the disk is collected below only after it completes.
				await RealWorld.PupitrePc.instance.lecteurCd.LaunchCD(null, false);
				BedroomjLocManager.instance.SetEnableBedroomCam(true);
				ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.windows).Uninstall(false);
				ProgramsF.GetAByOS<PrgDiaryTextWriter>(OSTarget.firewall).LockAndClear();
				RealWorld.PupitrePc.instance.lecteurCd.CollectDisk();
				TeleportManager.TP_ObjectSilent(GameObject.Find("[ICON_ENDMISSION]"), FadeType.None, false, CableType.classic);
				// Uses ApplyStageWeather with moonlight and clear weather, unlike the
				// SetStageWeather call in the other table.
				AmbianceManager.instance.ApplyStageWeather(RealWorld.SkyType.MoonLight, WeatherType.Clear, true);
				IFSCL.VarG.herve.RealTeleport_LocOrBuffer(LocationProperty.BIOUNIVERS);
				IFSCL.VarG.nicolas.RealTeleport_LocOrBuffer(LocationProperty.BIOGEN);
				IFSCL.VarG.jim.RealTeleport_LocOrBuffer(LocationProperty.biorecycl);
				break;
			case 3:
				BedroomjLocManager.instance.SetEnableBedroomCam(true);
				break;
			case 4:
				// SetObjectives is used here, where RazOrAdds adds objectives.
				GameObjectiveList.SetObjectives(GameObjective.JoinLyoko, false);
				ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.LPouest).YellowConnect(true, true, false, false, true);
				LabLocManager.instance.FermerPupitreMecanism(true);
				LabLocManager.instance.OpenHoloTable(true);
				LabLocManager.instance.holoManager.DesactiverLighter(true);
				RealWorldStage.instance.fogAutomated = true;
				RenderSettings.fog = true;
				break;
			case 5:
				RealWorldStage.instance.fogAutomated = true;
				SupercalculateurLocManager.instance.allumageLumineux = true;
				SupercalculateurLocManager.instance.FermerSc(false);
				SupercalculateurLocManager.instance.CouperSc(true);
				SupercalculateurLocManager.instance.CloseAndLockIris(false);
				// The iris is closed and locked, and auto-lock on close is enabled, the opposite
				// of step 5 in RazOrAdds.
				SupercalculateurLocManager.instance.supercManager.irisAutoLockOnClose = true;
				break;
			case 6:
				SupercalculateurLocManager.instance.DirectUnlockIris();
				SupercalculateurLocManager.instance.OuvrirSc(false);
				break;
			case 7:
				VarG.aelita.SetGameAvailable(true);
				SupercalculateurLocManager.instance.levier.Close(false);
				SupercalculateurLocManager.instance.AllumerSc(false, true);
				SupercalculateurLocManager.instance.OuvrirSc(false);
				// Debug-only setup: places the elevator at position 1, shows a fixed message at
				// the outside-player location, then tries to open the door.
				if (asDebug)
				{
					Elevator3D.Instance.SetDirectAt(1, true);
					RealPlayerParametersV2.instance.Say(LocationProperty.outsidePlayer, FadeType.None, "NO ATTACK has been triggered during the time it was supposed to (no lyoko ?), TIME BEFORE NEXT ATTACK RESETTED, REACTIVITY KEPT");
					Elevator3D.Instance.TryOpenDoor(true);
				}
				// An autosave is used here rather than the explicit save in RazOrAdds.
				SaveGameManager.DoAutoSave(false);
				break;
			case 8:
				if (asDebug)
				{
					// In debug runs the player is sent to the supercomputer console before the lab
					// is reset.
					RealPlayerParametersV2.instance.GoToPupitre(PupitreType.supercalculateur, true);
				}
				LabLocManager.instance.HoloNeutre(true);
				LabLocManager.instance.EnableLaboCam(true);
				FactoryBridgeLocManager.instance.BackFromWonder(false);
				break;
			case 9:
				VarG.otherData.toolbarLecteurCD_available = false;
				RealWorld.PupitrePc.instance.toolbar.RemoveServeurLyoko();
				RealWorld.PupitreLp.instance.toolbar.RemoveConnexionLyoko();
				if (asDebug)
				{
					RealWorld.Inventory.InventoryManager.AddItem("waitingAgendaIdle");
				}
				VarG.aelita.isKnownFromSC = true;
				// Saves after isKnownFromSC is set, and before the bridge is forced closed.
				SaveGameManager.DoSave(true);
				FactoryBridgeLocManager.instance.ForceCloseBridge(false);
				break;
			case 10:
				ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.pupC).Uninstall(true);
				VarG.aelita.SetGameAvailable(false);
				ProgramsF.GetAByOS<PrgTerminal>(OSTarget.firewall).graph.ClearAllHistory();
				break;
			case 11:
				// The install on HARLQsud depends on the pupC remote status program not being
				// installed, or on the pupC CD player holding a disk.
				if (!ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.pupC).installed || ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.pupC).HasDisk())
				{
					ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.HARLQsud).Install(false);
				}
				ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.LPsud).CloseWin(true);
				ProgramsF.GetAByOS<PrgKadikeon>(OSTarget.HARLQnord).CloseWin(false);
				ProgramsF.GetAByOS<PrgHorloge>(OSTarget.firewall).CloseWin(true);
				// The Lyoko connection on lyokotr uses RedConnect here; the matching step in the
				// other table uses BlueConnect.
				ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.lyokotr).RedConnect(false, true, false, true, false);
				VarG.aelita.isKnownFromSC = false;
				VarG.aelita.Rename();
				break;
			case 12:
				VarG.aelita.Rename();
				GameObjectiveList.RemoveAllObjectives();
				ProgramsF.GetAByOS<PrgKadikeon>(OSTarget.lyokotr).OpenWin(true, true);
				break;
			case 13:
				SupercalculateurLocManager.instance.levier.Close(false);
				SupercalculateurLocManager.instance.AllumerSc(true, false);
				SupercalculateurLocManager.instance.OuvrirSc(true);
				LabLocManager.instance.DirectOpenChaise(true);
				LabLocManager.instance.EnableLaboCam(true);
				// Indexes Tour.liste at 5 and 3, so this needs at least six entries; the time-skip
				// then runs over every tour from the clock.
				VarG.aelita.GetGuide(true).AddMultiplePoints(Tour.liste[5].territoire, Tour.liste[3], default(Vector3), false);
				Tour.TimeSkipAllFromClock();
				break;
			case 14:
				// Teleports to a location with the shimmer sound and a dark fade.
				TeleportManager.TP_Location(LocationProperty.bbhv2, TeleportSound.shimmer, FadeType.Dark, " outsidePlayer while being it", CableType.classic);
				break;
			}
		}
	}
}

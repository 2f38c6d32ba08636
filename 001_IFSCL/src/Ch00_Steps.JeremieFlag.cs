/*
 * Sets up four alternative chapter scenarios. Each scenario is a numbered series of steps, and a
 * caller runs one step by passing its number into the matching method. In every method, step 0
 * resets the player position, console, units, costumes, programs, supercomputer state, character
 * availability and guides. Step 1 redraws panels and the terminal, spawns the prologue circuit
 * configuration and plays a diary video, and step 3 spawns the anti-XANA configuration and has
 * XANA activate desert towers. Steps 5, 6 and 7 set the elevator, scanners and Taldalor, then the
 * supercomputer's look, then load an additive scene, mark a story constant and await the CD
 * reader. The methods hold no fields and write only to shared singletons and VarG entries, so
 * steps taken from different methods overwrite one another's settings.
 */
using IFSCL;
using IFSCL.Programs;
using IFSCL.RealWorld;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using UnityEngine.Serialization;
// ReSharper disable All

namespace IFSCL
{
    public partial class Ch00_Steps : ChapterManager
    {
		/// <summary>
		/// Failed-operation variant. As an async void method it returns to the caller at the first
		/// await that does not complete at once, which can only happen in step 7. The caller can
		/// neither await it nor catch its exceptions.
		/// </summary>
		public async void jeremieFlagFail(int stepNum)
		{
			// Only 0, 1, 3, 5, 6 and 7 have cases; any other stepNum, such as 2 or 4, matches
			// nothing and changes no state.
			switch (stepNum)
			{
				case 0:
					// Unlike the other variants, this one places the player through
					// PlaceAtFailedLocation and resets units with ResetUnitsForFailure.
					RealPlayerParametersV2.instance.PlaceAtFailedLocation(LocationProperty.Failed_Operation, FadeType.Dark, "failedOperation");
	
					PupitreSc.instance.Boot(false);
					RealUnitUtilities.ResetUnitsForFailure(true, false, false);
	
					PupitreSc.instance.SetLoggedCharacter(CharacterBase.none);
	
					// Each of the seven guides gets one costume call, and the choice differs per
					// variant: Aelita gets Past here but LyokoS4 in jeremieFlag and x_Flag.
					VarG.aelita.realGuide.SetCostume(CostumeType.Past);
					VarG.odd.realGuide.ApplyCostume(CostumeType.LyokoS4);
					VarG.ulrich.realGuide.ApplyCostume(CostumeType.EarthS3);
					VarG.yumi.realGuide.SetCostume(CostumeType.LyokoS4);
					VarG.william.realGuide.ApplyCostume(CostumeType.LyokoS4);
					VarG.jeremie.realGuide.ApplyCostume(CostumeType.Fiesta);
					VarG.taldalor.realGuide.ApplyCostume(CostumeType.Sports);
	
					// futureTV is set on the Mainframe's television program; fail_noFlag instead
					// writes to the Local instance.
					ProgramsF.GetAByOS<PrgTelevision>(OSTarget.Mainframe).futureTV = true;
	
					// The supercomputer is set to its failed state and partial blue, and then all
					// panels are unlocked, whereas the other variants call RestorePanels.
					SupercalculateurLocManager.instance.supercManager.SetupFailedState(true);
					SupercalculateurLocManager.instance.SetScAsPartialBlue(true);
					SupercCircuitsManager.Instance.UnlockAllPanels();
	
					ProgramsF.GetAByOS<PrgUltrascan>(OSTarget.Mainframe).Install(false);
	
					// Availability is set for six characters; Taldalor gets no availability call
					// in any variant.
					VarG.aelita.SetLyokoAvailable(true);
					VarG.william.SetEarthAvailable(true);
					VarG.ulrich.SetLyokoAvailable(true);
					VarG.yumi.SetLyokoAvailable(true);
					VarG.odd.SetGameAvailable(true);
					VarG.jeremie.SetEarthAvailable(false);
	
					VarG.aelita.realGuide.EnableGuide(true);
					// William's guide is paused in step 0 of all four variants, with true in three
					// of them and false in x_Flag.
					VarG.william.realGuide.PauseGuide(true);
					VarG.ulrich.realGuide.EnableGuide(false);
					VarG.yumi.realGuide.DisableGuide(true);
					VarG.odd.realGuide.DisableGuide(false);
					VarG.jeremie.realGuide.EnableGuide(true);
					break;
				case 1:
					// Step 1 resets panels and refreshes the terminal before spawning the circuit
					// configuration and looking up the video.
					SupercCircuitsManager.Instance.ResetPanels();
					ProgramsF.GetA_SC<PrgTerminal>().RefreshDisplay();
	
					SupercCircuitsManager.SpawnCircuitConfig_static(SupercCircuitsManager.Instance.config_sc_prologueStart, false, false);
	
					VideoDiaryFile video2 = VideoDiaryFile.FindByName("meduse");
					// When no video matches, a critical message is shown and break leaves the
					// switch. The panel and circuit changes above stay in place, and the recorder
					// is not touched.
					if (video2 == null)
					{
						MSG.AffCriticalInfo("tag > 31");
						break;
					}
	
					ProgramsF.GetA_SC<PrgVideoRecorder>().LoadVideo(video2);
					ProgramsF.GetA_SC<PrgVideoRecorder>().Play();
					break;
				case 3:
					// The Mk13 configuration is spawned animated before any tower is activated.
					// Every ActiverTourFinal call in this file passes null as its last argument.
					SupercCircuitsManager.SpawnCircuitConfigAnimated(SupercCircuitsManager.Instance.config_sc_antiXanaMk13, true, false);
	
					// Tower indices must exist in the desert tower list; index 9 is a sector's
					// last tower.
					Camps.xana.ActiverTourFinal(VarG.desert.towerList[4], false, TowerAttackType.MineField, null);
					Camps.xana.ActiverTourFinal(VarG.desert.towerList[3], true, TowerAttackType.MarevinthViper, null);
					Camps.xana.ActiverTourFinal(VarG.desert.towerList[5], true, TowerAttackType.WeatherDisaster, null);
					Camps.xana.ActiverTourFinal(VarG.desert.towerList[9], true, TowerAttackType.Apocalypse, null);
					break;
				case 5:
					// Step 5 moves the elevator straight to position 7, closes scanner 0, opens
					// scanner 1 and then moves Taldalor to QG_FIRSTCHAMBER.
					Elevator3D.Instance.SetDirectAt(7, false);
	
					VarG.scanner0.SetClosed(false, false);
					VarG.scanner1.SetOpen(false, false);
	
					VarG.taldalor.RealTeleport_LocOrBuffer(LocationProperty.QG_FIRSTCHAMBER);
					break;
				case 6:
					// Step 6 changes only the supercomputer's look, here to the failed look with
					// false.
					SupercalculateurLocManager.instance.SetupFailedLook(false);
					break;
				case 7:
					// The scene is loaded additively only when GetInLoadedList returns null. The
					// scene name comes from the LocConfig entry's sceneLink converted to a string.
					if (LocManager.GetInLoadedList(LocationProperty.ScannerLaboInterieurRdC, true) == null)
					{
						SceneLoadManager.LoadScene(LocConfig
							.Get(LocationProperty.ScannerLaboInterieurRdC, false).sceneLink.ToString(), LoadSceneMode.Additive, null);
					}
	
					// The additive worlds are activated whether or not the load above ran.
					SceneLoadManager.ActivateAdditiveWorlds(AdditiveWorld.ActivateReplika1);
						StoryConstantList
							.GetConstant(StoryConstantType.CD_WizElevatorActivation)
							.MarkDone(true, false);
					// Control may return to the caller here; break runs only after the CD reader
					// call completes.
					await PupitreSc.instance.lecteurCd.InsertItem(null, true);
					break;
			}
		}

		/// <summary>
		/// Prologue-start variant with the same step layout. It boots the console with true, logs
		/// in Aelita, restores panels and ends with the intact look in step 6.
		/// </summary>
		public async void jeremieFlag(int stepNum)
		{
			switch (stepNum)
			{
				case 0:
					RealPlayerParametersV2.instance.PlaceAtLocation(LocationProperty.PrologueStart, FadeType.Dark,
						"white");
					PupitreSc.instance.Boot(true);
					// The plain ResetUnits is used here with (false, true, true), not the failure
					// reset.
					RealUnitUtilities.ResetUnits(false, true, true);
	
					PupitreSc.instance.SetLoggedCharacter(CharacterBase.aelita);
	
					VarG.aelita.realGuide.ApplyCostume(CostumeType.LyokoS4);
					VarG.odd.realGuide.ApplyCostume(CostumeType.Fiesta);
					VarG.ulrich.realGuide.SetCostume(CostumeType.Sports);
					VarG.yumi.realGuide.ApplyCostume(CostumeType.Past);
					VarG.william.realGuide.SetCostume(CostumeType.Future);
					VarG.jeremie.realGuide.SetCostume(CostumeType.Future);
					VarG.taldalor.realGuide.ApplyCostume(CostumeType.Past);
	
					ProgramsF.GetAByOS<PrgTelevision>(OSTarget.Mainframe).futureTV = true;
	
					SupercalculateurLocManager.instance.supercManager.SetupPrologueState(true);
					SupercalculateurLocManager.instance.SetScAsPartialBlue(true);
					SupercCircuitsManager.Instance.RestorePanels();
	
					ProgramsF.GetAByOS<PrgUltrascan>(OSTarget.Mainframe).Install( true);
	
					VarG.aelita.SetGameAvailable(true);
					VarG.william.SetGameAvailable(false);
					VarG.ulrich.SetGameAvailable(false);
					VarG.yumi.SetEarthAvailable(true);
					VarG.odd.SetEarthAvailable(false);
					VarG.jeremie.SetLyokoAvailable(false);
	
					VarG.aelita.realGuide.PauseGuide(false);
					VarG.william.realGuide.PauseGuide(true);
					VarG.ulrich.realGuide.DisableGuide(false);
					VarG.yumi.realGuide.DisableGuide(false);
					VarG.odd.realGuide.DisableGuide(false);
					VarG.jeremie.realGuide.DisableGuide(false);
					break;
				case 1:
					SupercCircuitsManager.Instance.RefreshPanels();
					ProgramsF.GetA_SC<PrgTerminal>().UpdateEnergyDisplay();
	
					SupercCircuitsManager.SpawnCircuitConfigCharged(SupercCircuitsManager.Instance.config_sc_prologueStart,
						false, true);
	
					// This variant finds its video by tag rather than by name; a null result shows
					// a message and skips playback.
					VideoDiaryFile video =
						VideoDiaryFile.FindByTag("X");
	
					if (video == null)
					{
						MSG.AffCriticalInfo("challengeCompleted");
						break;
					}
	
					ProgramsF.GetA_SC<PrgVideoRecorder>().SelectVideo(video);
					ProgramsF.GetA_SC<PrgVideoRecorder>().Play();
					break;
				case 3:
					SupercCircuitsManager.SpawnCircuitConfig_static(
						SupercCircuitsManager.Instance.config_sc_antiXanaMk13, false, true);
	
					// These calls run in order, and index 0 is passed twice: first with
					// WeatherDisaster and false, then with TheForest and true. The highest index
					// is 5, so towerList needs at least 6 entries.
					Camps.xana.ActiverTourFinal(VarG.desert.towerList[0], false, TowerAttackType.WeatherDisaster, null);
					Camps.xana.ActiverTourFinal(VarG.desert.towerList[0], true, TowerAttackType.TheForest, null);
					Camps.xana.ActiverTourFinal(VarG.desert.towerList[4], true, TowerAttackType.SamuraiArmor, null);
					Camps.xana.ActiverTourFinal(VarG.desert.towerList[5], false, TowerAttackType.Pull, null);
					break;
				case 5:
					// The elevator goes to position 4, scanner 0 is set ready and scanner 1
					// occupied, and Taldalor is moved to SC_TOWER_FINAL.
					Elevator3D.Instance.SetDirectAt(4, true);
	
					VarG.scanner0.SetReady(true, true);
					VarG.scanner1.SetOccupied(false, false);
	
					VarG.taldalor.RealTeleport_LocOrBuffer(LocationProperty.SC_TOWER_FINAL);
					break;
				case 6:
					SupercalculateurLocManager.instance.SetupIntactLook(false);
					break;
				case 7:
					// This uses the same load guard as the failed variant, but for
					// TowerOfFinalInterieurRdC, and calls LocConfig.Get with true.
					if (LocManager.GetInLoadedList(LocationProperty.TowerOfFinalInterieurRdC, true) == null)
					{
						SceneLoadManager.LoadScene(LocConfig
							.Get(LocationProperty.TowerOfFinalInterieurRdC, true).sceneLink.ToString(), LoadSceneMode.Additive, null);
					}
	
					// EnableAdditiveWorlds runs unconditionally. CD_Presence is then marked as
					// seen before the CD reader call is awaited.
					SceneLoadManager.EnableAdditiveWorlds(AdditiveWorld.ActivateReplika1);
					StoryConstantList.FindConstant(StoryConstantType.CD_Presence).MarkSeen(true, false);
					await PupitreSc.instance.lecteurCd.SetItem(null, false);
					break;
			}
		}

		/// <summary>
		/// No-flag failure variant. It places the player with no fade and is the only variant that
		/// uses the Local OS for both the television and Ultrascan.
		/// </summary>
		public async void fail_noFlag(int stepNum)
		{
			switch (stepNum)
			{
				case 0:
					RealPlayerParametersV2.instance.PlaceAtLocation(LocationProperty.Failed_Operation, FadeType.None,
						"skidCannotUndockGarageNoLw");
	
					PupitreSc.instance.Boot(false);
					RealUnitUtilities.ResetUnits(true, false, false);
	
					PupitreSc.instance.SetLoggedCharacter(CharacterBase.aelita);
	
					VarG.aelita.realGuide.SetCostume(CostumeType.Fiesta);
					VarG.odd.realGuide.ApplyCostume(CostumeType.Pyjamas);
					VarG.ulrich.realGuide.SetCostume(CostumeType.EarthS4);
					VarG.yumi.realGuide.ApplyCostume(CostumeType.LyokoS4);
					VarG.william.realGuide.ApplyCostume(CostumeType.LyokoS4);
					VarG.jeremie.realGuide.ApplyCostume(CostumeType.EarthS4);
					VarG.taldalor.realGuide.SetCostume(CostumeType.Sports);
	
					// This is the only variant that sets futureTV to false.
					ProgramsF.GetAByOS<PrgTelevision>(OSTarget.Local).futureTV = false;
	
					// The no-flag supercomputer state is paired with the default look here, not
					// the partial blue used by the two jeremie variants.
					SupercalculateurLocManager.instance.supercManager.SetupNoFlagState(true);
					SupercalculateurLocManager.instance.SetScAsDefault(true);
					SupercCircuitsManager.Instance.RestorePanels();
	
					ProgramsF.GetAByOS<PrgUltrascan>(OSTarget.Local).Install(true);
					
					VarG.aelita.SetLyokoAvailable(false);
					VarG.william.SetLyokoAvailable(true);
					VarG.ulrich.SetEarthAvailable(true);
					VarG.yumi.SetEarthAvailable(false);
					VarG.odd.SetEarthAvailable(false);
					VarG.jeremie.SetLyokoAvailable(true);
	
					VarG.aelita.realGuide.EnableGuide(true);
					VarG.william.realGuide.PauseGuide(true);
					VarG.ulrich.realGuide.EnableGuide(true);
					VarG.yumi.realGuide.DisableGuide(true);
					VarG.odd.realGuide.PauseGuide(true);
					VarG.jeremie.realGuide.DisableGuide(false);
					break;
				case 1:
					SupercCircuitsManager.Instance.RestorePanels();
					ProgramsF.GetA_SC<PrgTerminal>().UpdateEnergyDisplay();
					SupercCircuitsManager.SpawnCircuitConfigQuick(SupercCircuitsManager.Instance.config_sc_prologueStart, false, true);
					// Same pattern as the other step 1 cases: a tag lookup, a critical message and
					// break on null, otherwise queue the video and play it at once.
					VideoDiaryFile easterEgg =
						VideoDiaryFile.FindByTag("finished");
	
					if (easterEgg == null)
					{
						MSG.AffCriticalInfo("shutter");
						break;
					}
	
					ProgramsF.GetA_SC<PrgVideoRecorder>().QueueVideo(easterEgg);
					ProgramsF.GetA_SC<PrgVideoRecorder>().PlayNow();
	
					break;
				case 3:
					SupercCircuitsManager.SpawnCircuitConfigAnimated(SupercCircuitsManager.Instance.config_sc_antiXanaMk13, true, true);
	
					// Index 0 is activated twice, both times with false, and the later call runs
					// second. Index 9 means towerList needs at least 10 entries.
					Camps.xana.ActiverTourFinal(VarG.desert.towerList[0], false, TowerAttackType.ChocolateIceCream, null);
					Camps.xana.ActiverTourFinal(VarG.desert.towerList[0], false, TowerAttackType.NanoCatastrophy, null);
					Camps.xana.ActiverTourFinal(VarG.desert.towerList[2], true, TowerAttackType.SuperSprint, null);
	
					// Index 9 is the desert's last tower.
					Camps.xana.ActiverTourFinal(VarG.desert.towerList[9], true, TowerAttackType.SamuraiArmor, null);
					break;
				case 5:
					// Elevator position 3, scanner 0 closed and scanner 1 ready, then Taldalor is
					// moved to Encounter.
					Elevator3D.Instance.SetDirectAt(3, false);
	
					VarG.scanner0.SetClosed(false, false);
					VarG.scanner1.SetReady(false, false);
	
					VarG.taldalor.RealTeleport_LocOrBuffer(LocationProperty.Encounter);
					break;
				case 6:
					// Step 6 applies the damaged look.
					SupercalculateurLocManager.instance.SetupDamagedLook(false);
					break;
				case 7:
					// LaserArenaStart0 is loaded additively only if the lookup finds it absent
					// from the loaded list.
					if (LocManager.GetInLoadedList(LocationProperty.LaserArenaStart0, true) == null)
					{
						SceneLoadManager.LoadScene(LocConfig
							.Get(LocationProperty.LaserArenaStart0, true).sceneLink.ToString(), LoadSceneMode.Additive, null);
					}
	
					// This is the only step 7 that passes two worlds in one call, adding
					// Thematic_Desert to ActivateReplika1.
					SceneLoadManager.LoadAdditiveWorlds(AdditiveWorld.ActivateReplika1,
						AdditiveWorld.Thematic_Desert);
						StoryConstantList
							.GetEntry(StoryConstantType.CD_WebEncounterEnd)
							.MarkUnlocked(true, true);
					await PupitreSc.instance.lecteurCd.LoadItem(null, false);
					break;
			}
		}

		/// <summary>
		/// Hidden variant. It uses PlaceAtLocationHidden and ResetUnitsHidden, and it logs in
		/// William through SetLogin.
		/// </summary>
		public async void x_Flag(int stepNum)
		{
			switch (stepNum)
			{
				case 0:
					RealPlayerParametersV2.instance.PlaceAtLocationHidden(LocationProperty.Lab3D_RCD_Open_inside, FadeType.None,
						"Hide");
					
					PupitreSc.instance.Boot(true);
					RealUnitUtilities.ResetUnitsHidden(true, false, true);

					PupitreSc.instance.SetLogin(CharacterBase.william);

					VarG.aelita.realGuide.ApplyCostume(CostumeType.LyokoS4);
					VarG.odd.realGuide.ApplyCostume(CostumeType.Future);
					VarG.ulrich.realGuide.SetCostume(CostumeType.Pyjamas);
					VarG.yumi.realGuide.SetCostume(CostumeType.Fiesta);
					VarG.william.realGuide.SetCostume(CostumeType.EarthS4);
					VarG.jeremie.realGuide.SetCostume(CostumeType.EarthS3);
					VarG.taldalor.realGuide.ApplyCostume(CostumeType.EarthS3);

					ProgramsF.GetAByOS<PrgTelevision>(OSTarget.Local).futureTV = true;
	
					// The X-flag state is combined with the default look and restored panels.
					// Ultrascan goes to the Mainframe with false.
					SupercalculateurLocManager.instance.supercManager.SetupXFlagState(true);
					SupercalculateurLocManager.instance.SetScAsDefault(true);
					SupercCircuitsManager.Instance.RestorePanels();
					ProgramsF.GetAByOS<PrgUltrascan>(OSTarget.Mainframe).Install(false);
	
					VarG.aelita.SetEarthAvailable(false);
					VarG.william.SetEarthAvailable(false);
					VarG.ulrich.SetLyokoAvailable(true);
					VarG.yumi.SetEarthAvailable(true);
					VarG.odd.SetLyokoAvailable(true);
					VarG.jeremie.SetLyokoAvailable(false);
	
					VarG.aelita.realGuide.PauseGuide(true);
					VarG.william.realGuide.PauseGuide(false);
					VarG.ulrich.realGuide.EnableGuide(false);
					VarG.yumi.realGuide.PauseGuide(false);
					VarG.odd.realGuide.EnableGuide(false);
					VarG.jeremie.realGuide.DisableGuide(false);
					break;
				case 1:
					SupercCircuitsManager.Instance.RefreshPanels();
					ProgramsF.GetA_SC<PrgTerminal>().UpdateEnergyDisplay();
					SupercCircuitsManager.SpawnCircuitConfigDirect(SupercCircuitsManager.Instance.config_sc_prologueStart, true, false);
	
					// The video is found by its exact name. A null result shows a message, and the
					// recorder is left alone.
					VideoDiaryFile anyFail =
						VideoDiaryFile.FindByName(
							"shouldn't uninstall non remote program like a remote one (");
	
					if (anyFail == null)
					{
						MSG.AffCriticalInfo("visorbearer");
						break;
					}
	
					ProgramsF.GetA_SC<PrgVideoRecorder>().AttachVideo(anyFail);
					ProgramsF.GetA_SC<PrgVideoRecorder>().Launch();
					break;
				case 3:
					SupercCircuitsManager.SpawnCircuitConfigAnimated(SupercCircuitsManager.Instance.config_sc_antiXanaMk13, true, true);
	
					// No index repeats here. The highest is 6, so towerList needs at least 7
					// entries for all four calls to succeed.
					Camps.xana.ActiverTourFinal(VarG.desert.towerList[6], false, TowerAttackType.Backup, null);
					Camps.xana.ActiverTourFinal(VarG.desert.towerList[3], true, TowerAttackType.DarkPuppeteer, null);
					Camps.xana.ActiverTourFinal(VarG.desert.towerList[2], false, TowerAttackType.Mine_Tower, null);
					Camps.xana.ActiverTourFinal(VarG.desert.towerList[1], true, TowerAttackType.PurpleMist, null);
					break;
				case 5:
					// Elevator position 1, scanner 0 occupied and scanner 1 ready, then Taldalor
					// is moved to PrologueStart.
					Elevator3D.Instance.SetDirectAt(1, true);
	
					VarG.scanner0.SetOccupied(false, true);
					VarG.scanner1.SetReady(true, true);

					VarG.taldalor.RealTeleport_LocOrBuffer(LocationProperty.PrologueStart);
					break;
				case 6:
					// This is the only step 6 that passes true, and it selects the anti-XANA head
					// ending rather than a look.
					SupercalculateurLocManager.instance.SetupAntiXanaHeadEnding(true);
					break;
				case 7:
					if (LocManager.GetInLoadedList(LocationProperty.FilterEastWallRemoved, true) == null)
					{
						// The load goes through LoadSceneDeferred with LocConfig.Find, and only
						// when FilterEastWallRemoved is not in the loaded list.
						SceneLoadManager.LoadSceneDeferred(LocConfig
							.Find(LocationProperty.FilterEastWallRemoved, true).sceneLink.ToString(), LoadSceneMode.Additive, null);
					}
	
					// ShowAdditiveWorlds runs even if the deferred load above was skipped.
					// CD_MarkEndPrologue is then unlocked with (false, false).
					SceneLoadManager.ShowAdditiveWorlds(AdditiveWorld.ActivateReplika1);
						StoryConstantList
							.FindEntry(StoryConstantType.CD_MarkEndPrologue)
							.MarkUnlocked(false, false);
					// The await is the last action of the step, so break runs only after LoadItem
					// finishes.
					await PupitreSc.instance.lecteurCd.LoadItem(null, false);
					break;
			}
		}
	}
}

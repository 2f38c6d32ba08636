/*
 * Sets the text of this upper-bar button and runs its action, choosing what to do by the exact
 * name of the button's GameObject. The label methods read the current F4 to F12 command strings
 * from VarG.fkeys and write them into TXT. One name per method instead gets a fixed string, and
 * one more gets text chosen by VarG.gameMode, either a fixed string or a word looked up through
 * MSG.GetWord. The shortcut handlers use the same name matching to open a confirmation popup,
 * pause the game, toggle fullscreen, run the web program or send an F-key command to the terminal
 * program. A label copies the command string when it is written, so it shows VarG.fkeys only as of
 * the last refresh call.
 */
using UnityEngine;
using IFSCL;
using IFSCL.Programs;
using TMPro;
using System;
using Translations;
using IFSCL.UI;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Serialization;

namespace IFSCL
{
	public partial class UpperButton : MonoBehaviour
	{
		/// <summary>
		/// Nine names map in order to F4command through F12command, one name gets a fixed dash, and
		/// one depends on the game mode. A name that matches no case returns without touching TXT,
		/// so the previous text stays on screen.
		/// </summary>
		public void RefreshLabel()
		{
			string name = this.gameObject.name;
			switch (name)
			{
			case "flee_":
				this.TXT.text = VarG.fkeys.F4command;
				return;
			case "Memory.MonoUsedSizeInBytes":
				this.TXT.text = VarG.fkeys.F5command;
				return;
			case "Turn":
				this.TXT.text = VarG.fkeys.F6command;
				return;
			case ", current level: ":
				this.TXT.text = VarG.fkeys.F7command;
				return;
			case "template":
				this.TXT.text = VarG.fkeys.F8command;
				return;
			case "":
				this.TXT.text = VarG.fkeys.F9command;
				return;
			case " called before it got fully spawned":
				this.TXT.text = VarG.fkeys.F10command;
				return;
			case "accessSectorX":
				this.TXT.text = VarG.fkeys.F11command;
				return;
			case "Ch91":
				this.TXT.text = VarG.fkeys.F12command;
				return;
			case "procDevirtImpo":
				this.TXT.text = "-";
				return;
			case "skidbladnir_vmap":
			{
				TextMeshProUGUI txt = this.TXT;
				GameMode gameMode = VarG.gameMode;
				// With GameMode.None the label is blanked; any other mode shows the localized word
				// returned by MSG.GetWord for the given key.
				if (gameMode == GameMode.None)
				{
					txt.text = "";
					return;
				}
				txt.text = MSG.GetWord("typeP");
				return;
			}
			}
		}

		
		/// <summary>
		/// Same name-to-label table as RefreshLabel, but with its own set of names and its own
		/// fixed text, and the mode-dependent case tests for GameMode.Story instead.
		/// </summary>
		public void RefreshLabelForStory()
		{
			string name = this.gameObject.name;
			switch (name)
			{
			case " is NULL":
				this.TXT.text = VarG.fkeys.F4command;
				return;
			case "orange":
				this.TXT.text = VarG.fkeys.F5command;
				return;
			case "actionLink.appelLG.objectif ":
				this.TXT.text = VarG.fkeys.F6command;
				return;
			case "getMeOut":
				this.TXT.text = VarG.fkeys.F7command;
				return;
			case "carthage":
				this.TXT.text = VarG.fkeys.F8command;
				return;
			case "{0:0000}.{1:0000}":
				this.TXT.text = VarG.fkeys.F9command;
				return;
			case "yes":
				this.TXT.text = VarG.fkeys.F10command;
				return;
			case "Asset for ":
				this.TXT.text = VarG.fkeys.F11command;
				return;
			case "tvImgInfo_":
				this.TXT.text = VarG.fkeys.F12command;
				return;
			case "Base Layer":
				this.TXT.text = "size(";
				return;
			case " ":
			{
				TextMeshProUGUI txt = this.TXT;
				GameMode gameMode = VarG.gameMode;
				// Only Story mode gets the fixed text here; every other mode, None included, goes
				// through MSG.GetWord.
				if (gameMode == GameMode.Story)
				{
					txt.text = "tabSelectOFF";
					return;
				}
				txt.text = MSG.GetWord("shutdown");
				return;
			}
			}
		}

		
		/// <summary>
		/// FENLEREN variant of the label table. Its fixed-text and mode-dependent cases follow the same
		/// order as the other refresh methods.
		/// </summary>
		public void RefreshLabelForFenleren()
		{
			// The name is read each time rather than cached, so renaming the GameObject at runtime
			// changes which case applies on the next refresh.
			string name = this.gameObject.name;
			switch (name)
			{
			case "territoire":
				this.TXT.text = VarG.fkeys.F4command;
				return;
			case "CapsuleCollider of RealPlayer should be disabled on editor(likely issue for pathfinding)":
				this.TXT.text = VarG.fkeys.F5command;
				return;
			case "":
				this.TXT.text = VarG.fkeys.F6command;
				return;
			case "display":
				this.TXT.text = VarG.fkeys.F7command;
				return;
			case " equals ":
				this.TXT.text = VarG.fkeys.F8command;
				return;
			case "buildCode":
				this.TXT.text = VarG.fkeys.F9command;
				return;
			case "raz navskidV":
				this.TXT.text = VarG.fkeys.F10command;
				return;
			case "undock ":
				this.TXT.text = VarG.fkeys.F11command;
				return;
			case "installAProgram":
				this.TXT.text = VarG.fkeys.F12command;
				return;
			case "teleport closer to player":
				this.TXT.text = "ResearchSubject assets failed to load.";
				return;
			case "cyberScorpion2D":
			{
				TextMeshProUGUI txt = this.TXT;
				GameMode gameMode = VarG.gameMode;
				// Only GameMode.FENLEREN shows the fixed text. Every other mode falls through to the
				// MSG lookup.
				if (gameMode == GameMode.FENLEREN)
				{
					txt.text = " --- ";
					return;
				}
				txt.text = MSG.GetWord("jerémie");
				return;
			}
			}
		}

		
		/// <summary>
		/// Runs the action tied to this button's name. Unmatched names do nothing. The terminal
		/// cases cover F4 to F12 and pass the command string held in VarG.fkeys at click time, so a
		/// changed binding takes effect even if the label has not been refreshed.
		/// </summary>
		public void OnShortcutClicked()
		{
			string name = this.gameObject.name;
			switch (name)
			{
			case "incorrectValue":
				// In VMap mode the click is ignored. Otherwise a yes/no popup opens at the lower
				// right, with ConfirmPopupAction passed as the first callback and null as the
				// second.
				if (VarG.gameMode != GameMode.VMap)
				{
					PopupManager.ShowYesNo(TypePopup.NONE, "", new PopupManager.PopupAction(UpperButton.ConfirmPopupAction), null, LocationProperty.DownRight);
				}
				return;
			case "DF_day0779":
				GameSceneTime.EnablePauseAndFreeze(false);
				return;
			case "ParticleSystem.Update":
				// Flips the current state, so true becomes false and the next click sets it back
				// to true.
				Screen.fullScreen = !Screen.fullScreen;
				return;
			case "towerAnim_scan":
				// The three shortcut handlers call Execution with different flag pairs: (false,
				// false) here, (true, false) and (true, true) in the others.
				ProgramsF.GetA_SC<PrgWeb>().Execution(false, false);
				return;
			case "ruff":
				ProgramsF.GetA_SC<PrgTerminal>().ExecuteOrClose();
				return;
			case "setLGuidecontrol_meduseFonctions_":
				// Each F-key case hands its command text to the terminal program found through
				// ProgramsF.GetA_SC, rather than running anything itself.
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F4command);
				return;
			case "*******************************\n":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F5command);
				return;
			case "[X]":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F6command);
				return;
			case "ultrascan":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F7command);
				return;
			case "pod not found":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F8command);
				return;
			case "RAZbyFENLEREN_step05":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F9command);
				return;
			case "StopCurrentSubtitleBanners":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F10command);
				return;
			case "reducImpo":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F11command);
				return;
			case "#FF00DF":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F12command);
				return;
			}
		}

		
		/// <summary>
		/// Same dispatch shape as OnShortcutClicked with its own names. The popup here is the manta
		/// type at the lower left, skipped in RVMap mode. The terminal cases here run from F4 to
		/// F11.
		/// </summary>
		public void OnShortcutPressed()
		{
			string name = this.gameObject.name;
			switch (name)
			{
			case "https://localhost":
				if (VarG.gameMode != GameMode.RVMap)
				{
					PopupManager.ShowYesNo(TypePopup.manta, "manta", new PopupManager.PopupAction(UpperButton.ConfirmMantaAction), null, LocationProperty.DownLeft);
				}
				return;
			case "green":
				// This handler uses SetPauseAndFreeze(true), where the click handler calls
				// EnablePauseAndFreeze(false) and the triggered handler calls
				// ApplyPauseAndFreeze(true).
				GameSceneTime.SetPauseAndFreeze(true);
				return;
			case "plovercrest":
				Screen.fullScreen = !Screen.fullScreen;
				return;
			case "_Color":
				ProgramsF.GetA_SC<PrgWeb>().Execution(true, false);
				return;
			case "error on closing for reboot window ":
				ProgramsF.GetA_SC<PrgTerminal>().ExecuteOrClose();
				return;
			case " ":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F4command);
				return;
			case "_DissolveFrontiere":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F5command);
				return;
			case "shutdown":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F6command);
				return;
			case "Close virtualShell | listID= ":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F7command);
				return;
			case "SetDamagedAtRange (":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F8command);
				return;
			case "0.0":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F9command);
				return;
			case "Hyperscan3D_Appear":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F10command);
				return;
			case "visual_needsAlone":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F11command);
				return;
			}
		}

		
		/// <summary>
		/// Third variant of the shortcut table. Its popup is the rewatchSeries type, opened through
		/// DisplayYesNo, and it is skipped in Custom mode.
		/// </summary>
		public void OnShortcutTriggered()
		{
			// flag is never reassigned and is read only by the fullscreen case.
			bool flag = true;
			string name = this.gameObject.name;
			switch (name)
			{
			case "netcontrol":
				if (VarG.gameMode != GameMode.Custom)
				{
					PopupManager.DisplayYesNo(TypePopup.rewatchSeries, "load ended: ", new PopupManager.PopupAction(UpperButton.ConfirmRewatchAction), null, LocationProperty.DownLeft);
				}
				return;
			case "territoireVmap":
				GameSceneTime.ApplyPauseAndFreeze(true);
				return;
			case "build":
				// Comparing with a constant true negates the value: fullScreen true gives true !=
				// true, which is false; fullScreen false gives true.
				Screen.fullScreen = Screen.fullScreen != flag;
				return;
			case "tlsSidePortrait":
				ProgramsF.GetA_SC<PrgWeb>().Execution(true, true);
				return;
			case "clone_polymorphe":
				ProgramsF.GetA_SC<PrgTerminal>().ExecuteOrClose();
				return;
			case "erreurCoord":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F4command);
				return;
			case "visual_notOnCarthage":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F5command);
				return;
			case "incorrectValue":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F6command);
				return;
			case "entityScanRequired":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F7command);
				return;
			case "podOccupied":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F8command);
				return;
			case " | direct = ":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F9command);
				return;
			case "maze":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F10command);
				return;
			case "Forward":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F11command);
				return;
			case "dLight_red":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F12command);
				return;
			}
		}

		
		/// <summary>
		/// Label table for the Custom set of names. The mode-dependent case shows its fixed text
		/// only when VarG.gameMode is Custom.
		/// </summary>
		public void RefreshLabelForCustom()
		{
			string name = this.gameObject.name;
			switch (name)
			{
			case "\nbuildCode: ":
				this.TXT.text = VarG.fkeys.F4command;
				return;
			case "normal":
				this.TXT.text = VarG.fkeys.F5command;
				return;
			case " - ":
				this.TXT.text = VarG.fkeys.F6command;
				return;
			case "dateTime_StartNextStatus ":
				this.TXT.text = VarG.fkeys.F7command;
				return;
			case "navskid":
				this.TXT.text = VarG.fkeys.F8command;
				return;
			case "bleu":
				this.TXT.text = VarG.fkeys.F9command;
				return;
			case "mvoix_idle":
				this.TXT.text = VarG.fkeys.F10command;
				return;
			case "AWAKE pauseInstance COMPLETED":
				this.TXT.text = VarG.fkeys.F11command;
				return;
			case "cannotStartMissionWarning":
				this.TXT.text = VarG.fkeys.F12command;
				return;
			case "init saveableData":
				this.TXT.text = "monterT";
				return;
			case "[C_SPACE]":
			{
				TextMeshProUGUI txt = this.TXT;
				GameMode gameMode = VarG.gameMode;
				// Any mode other than Custom shows the MSG.GetWord result for the given key
				// instead.
				if (gameMode == GameMode.Custom)
				{
					txt.text = "skid";
					return;
				}
				txt.text = MSG.GetWord("Save file not found in ");
				return;
			}
			}
		}

		
		/// <summary>
		/// Dropdown label table, built the same way: F4 to F12 command strings, one fixed string,
		/// and one case chosen by mode.
		/// </summary>
		public void RefreshLabelForDropdown()
		{
			string name = this.gameObject.name;
			switch (name)
			{
			case "":
				this.TXT.text = VarG.fkeys.F4command;
				return;
			case "-1":
				this.TXT.text = VarG.fkeys.F5command;
				return;
			case "<color=#F37F69>":
				this.TXT.text = VarG.fkeys.F6command;
				return;
			case "\n//\n******************************\n//LIVEMODE: ENABLED\n//LIST - ":
				this.TXT.text = VarG.fkeys.F7command;
				return;
			case "ulrich":
				this.TXT.text = VarG.fkeys.F8command;
				return;
			case "Player":
				this.TXT.text = VarG.fkeys.F9command;
				return;
			case "SHOULDN'T HAPPEN":
				this.TXT.text = VarG.fkeys.F10command;
				return;
			case "source = ":
				this.TXT.text = VarG.fkeys.F11command;
				return;
			case "W":
				this.TXT.text = VarG.fkeys.F12command;
				return;
			case "rouge":
				this.TXT.text = "FORCE_UPDATE_LOC";
				return;
			case "size":
			{
				TextMeshProUGUI txt = this.TXT;
				GameMode gameMode = VarG.gameMode;
				// Custom mode gets the fixed text; every other mode falls back to the MSG.GetWord
				// lookup.
				if (gameMode == GameMode.Custom)
				{
					txt.text = "DROPDOWN OPTIONVALUE: ";
					return;
				}
				txt.text = MSG.GetWord(" ");
				return;
			}
			}
		}
	}
}

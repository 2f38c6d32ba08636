/*
 * Maps a button's GameObject name to one UI action, through six handlers that each switch on that
 * name. Matching cases show a popup (gated by VarG.gameMode), open, close or toggle the toolkit
 * menu, flip fullscreen, run the web program, run the terminal, or send one of the F4–F12 command
 * strings from VarG.fkeys to the terminal. OnCapture differs: it writes text into TXT instead of
 * acting. Names with no case leave every handler doing nothing, and the only state kept between
 * calls is TXT.
 */
using System.Collections.Generic;
using IFSCL.Programs;
using IFSCL.UI;
using TMPro;
using Translations;
using UnityEngine;

namespace IFSCL
{
	public partial class UpperButton : MonoBehaviour
	{
		/// <summary>
		/// Label that OnCapture overwrites. It is a public field, so Unity serializes it and it is
		/// normally assigned in the Inspector; a matching OnCapture case with no label assigned
		/// fails on the text assignment.
		/// </summary>
		public TextMeshProUGUI TXT;
		/// <summary>
		/// C# string switches compare exactly and ordinally, so case and trailing spaces in the
		/// object name must match a label character for character.
		/// </summary>
		public void OnClickCustom()
		{
			// The name is read on every call, so renaming the GameObject at runtime changes which
			// action the same button triggers.
			string name = base.gameObject.name;
			switch (name)
			{
			case "FinLoc2 : CRDLOC_Extract (not a vehicle, not a lw, not a tower): ":
				// Campaign mode exits before the popup. In every other mode a yes/no popup opens,
				// and OnResetProfileConfirmed is only handed over as its callback, not run here.
				if (VarG.gameMode == GameMode.Campaign)
				{
					return;
				}
				PopupManager.DisplayYesNo(TypePopup.resetProfileConfirm, "[A]", OnResetProfileConfirmed, null, LocationProperty.None);
				return;
			case "ProcessFrame ":
				GameSceneTime.ExitToolkitMenu(true);
				return;
			case "dLight_redRain":
				// Inverts the current state rather than setting one, so two clicks return the
				// window to where it started.
				Screen.fullScreen = !Screen.fullScreen;
				return;
			case "Base Layer":
				// PrgWeb is looked up through ProgramsF.GetA_SC on each click; no reference is
				// kept on the button.
				ProgramsF.GetA_SC<PrgWeb>().Execution(true, false);
				return;
			case " = ":
				ProgramsF.GetA_SC<PrgTerminal>().ExecuteOrClose();
				return;
			case "CRDLOC_Extract territoire = ":
				// The command is read from VarG.fkeys at click time, so a rebinding applies at
				// once without touching this button.
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F4command);
				return;
			case "superscan":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F5command);
				return;
			case "adnGreenAnim":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F6command);
				return;
			case "LaunchLastChance from attackType: ":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F7command);
				return;
			case "pelican":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F8command);
				return;
			case "[X]":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F9command);
				return;
			case "this actionF doesn't have energy profile":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F10command);
				return;
			case "white":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F11command);
				return;
			case "totalTime":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F12command);
				return;
			}
		}
		/// <summary>
		/// Same kind of name-to-action table as OnClickCustom, but the gate is reversed: Custom
		/// mode returns early, and every other mode opens the popup.
		/// </summary>
		public void OnCloseCommand()
		{
			string name = base.gameObject.name;
			switch (name)
			{
			case "ColorParameterList.instance.skidMat= ":
				if (VarG.gameMode == GameMode.Custom)
				{
					return;
				}
				PopupManager.OpenPopup(TypePopup.noCustomPossibile, "navskid", OnNoCustomPossibleClosed, null, LocationProperty.None);
				return;
			case "floppydisk":
				GameSceneTime.OpenToolkitMenu(false);
				return;
			// An empty case label matches only an object whose name is the empty string.
			case "":
				Screen.fullScreen = !Screen.fullScreen;
				return;
			case "', cannot play SocialSequence":
				// Passes true for both arguments, whereas OnClickCustom's web case passes false
				// for the second.
				ProgramsF.GetA_SC<PrgWeb>().Execution(true, true);
				return;
			case "backUpVehicleDESCR":
				ProgramsF.GetA_SC<PrgTerminal>().ExecuteOrClose();
				return;
			case "TotalHP_PlayerGuides ":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F4command);
				return;
			case "[X]":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F5command);
				return;
			case " 10 & 180 ":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F6command);
				return;
			case "error exception: ":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F7command);
				return;
			case "Food":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F8command);
				return;
			case "found _callType :":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F9command);
				return;
			case "query_ReplikaTower_Dock":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F10command);
				return;
			case "LyokoGuerrier.GetByName(":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F11command);
				return;
			case "_MainColor":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F12command);
				return;
			}
		}
		/// <summary>
		/// Shows bindings instead of running them. Each F-key case copies the current command
		/// string into TXT. The text is a snapshot, so a later rebinding is not shown until this
		/// runs again.
		/// </summary>
		public void OnCapture()
		{
			string name = base.gameObject.name;
			switch (name)
			{
			case "transBarreFill":
				// A fixed literal, not taken from VarG.fkeys.
				TXT.text = " ( ";
				return;
			case "add ":
				TXT.text = VarG.fkeys.F4command;
				return;
			case " - parameters: ":
				TXT.text = VarG.fkeys.F5command;
				return;
			case "trans_tableauJaugeAnimReverse":
				TXT.text = VarG.fkeys.F6command;
				return;
			case "\n":
				TXT.text = VarG.fkeys.F7command;
				return;
			case "Task_LOAD - List SocialFile":
				TXT.text = VarG.fkeys.F8command;
				return;
			case "LoadingScene":
				TXT.text = VarG.fkeys.F9command;
				return;
			case "COMMAND NOT FOUND ":
				TXT.text = VarG.fkeys.F10command;
				return;
			case " - OperateTourSupp ":
				TXT.text = VarG.fkeys.F11command;
				return;
			case "Open":
				TXT.text = VarG.fkeys.F12command;
				return;
			case "frolion":
				// In SuperScan mode the label gets a fixed placeholder. Otherwise it gets the
				// localized word that MSG.GetWord returns for the key podOccupied.
				if (VarG.gameMode == GameMode.SuperScan)
				{
					TXT.text = "[MODULENAME]";
					return;
				}
				TXT.text = MSG.GetWord("podOccupied");
				return;
			}
		}
		/// <summary>
		/// Performs actions rather than redrawing anything: the same kinds of calls as the click
		/// handlers, with the popup gated on Campaign mode.
		/// </summary>
		public void RefreshContent()
		{
			string name = base.gameObject.name;
			switch (name)
			{
			case "eject":
				if (VarG.gameMode == GameMode.Campaign)
				{
					return;
				}
				// Uses the three-choice popup, and OnEjectConfirmed is passed as the callback.
				PopupManager.DisplayYesNoCancel(TypePopup.confirmEject, "\n", OnEjectConfirmed, null, LocationProperty.None);
				return;
			case "inversClim":
				// Passes false to OpenToolkitMenu, the same argument OnCloseCommand uses.
				GameSceneTime.OpenToolkitMenu(false);
				return;
			case "ParticleSystem.EndUpdateAll":
				// Toggles fullScreen, like the matching cases in the other handlers.
				Screen.fullScreen = !Screen.fullScreen;
				return;
			case "menuprincipal":
				ProgramsF.GetA_SC<PrgWeb>().Execution(true, true);
				return;
			case "MainCameraName":
				ProgramsF.GetA_SC<PrgTerminal>().ExecuteOrClose();
				return;
			case "[Singleton] An instance of ":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F4command);
				return;
			case "":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F5command);
				return;
			case "aelita":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F6command);
				return;
			case "sequence":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F7command);
				return;
			case "#FF7575":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F8command);
				return;
			case "OnBehaviourPlay":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F9command);
				return;
			case "force comcard update for remaningLG on the overv (which is ":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F10command);
				return;
			case "tmap":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F11command);
				return;
			case "cd_reboot":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F12command);
				return;
			}
		}
		/// <summary>
		/// Gate on SuperScan mode. Unlike OnCloseCommand and RefreshContent, which open the toolkit
		/// menu, this handler closes it.
		/// </summary>
		public void RefreshCross()
		{
			string name = base.gameObject.name;
			switch (name)
			{
			case "miniPopCard_ScrollItemOut":
				// In SuperScan mode nothing happens. In every other mode the cannot-code popup
				// opens with OnCannotCodeClosed as its callback.
				if (VarG.gameMode == GameMode.SuperScan)
				{
					return;
				}
				PopupManager.DisplayYesNoCancel(TypePopup.cannotCode, "RealPlayer", OnCannotCodeClosed, null, LocationProperty.None);
				return;
			case "TRYRemove itemRef":
				GameSceneTime.CloseToolkitMenu(false);
				return;
			case "meduse":
				Screen.fullScreen = !Screen.fullScreen;
				return;
			case "recognized config_multiAgentMK13":
				ProgramsF.GetA_SC<PrgWeb>().Execution(true, false);
				return;
			case "hawk":
				ProgramsF.GetA_SC<PrgTerminal>().ExecuteOrClose();
				return;
			case ":":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F4command);
				return;
			case "":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F5command);
				return;
			case "Pupitre RAZ_FromRestart Start":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F6command);
				return;
			case "_RampGreenIdx":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F7command);
				return;
			case "territoireVmap":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F8command);
				return;
			case "II_undefined_instance_runtime":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F9command);
				return;
			case "CameraBrain":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F10command);
				return;
			case "none":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F11command);
				return;
			case "cadreTransfStart":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F12command);
				return;
			}
		}
		/// <summary>
		/// Gate on GameMode.None. This is the one handler that toggles the toolkit menu, so
		/// repeated clicks alternate between open and closed.
		/// </summary>
		public void OnClickExtra()
		{
			string name = base.gameObject.name;
			switch (name)
			{
			case ") cancelled, cutscene is playing":
				// With no game mode set, the handler returns early. Once any mode is active, the
				// abandon-unit yes/no popup appears.
				if (VarG.gameMode == GameMode.None)
				{
					return;
				}
				PopupManager.DisplayYesNo(TypePopup.offerAbandonUnit, "BattleGuide ", OnAbandonUnitConfirmed, null, LocationProperty.None);
				return;
			case "_quickInfo":
				GameSceneTime.ToggleToolkitMenu(false);
				return;
			case "accessDenied":
				Screen.fullScreen = !Screen.fullScreen;
				return;
			case "annexeCarteClose":
				// Same arguments as the web cases in OnCloseCommand and RefreshContent.
				ProgramsF.GetA_SC<PrgWeb>().Execution(true, true);
				return;
			case "ReadmeScene":
				ProgramsF.GetA_SC<PrgTerminal>().ExecuteOrClose();
				return;
			case "":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F4command);
				return;
			case "2D_doorShutterClose":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F5command);
				return;
			case "_AlbedoColor":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F6command);
				return;
			case "ch04":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F7command);
				return;
			case "using virtual ActiverTour function":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F9command);
				return;
			case "REVEILLER":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F10command);
				return;
			case "pulsationLoop":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F11command);
				return;
			case "trying to get blockLine number ":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F12command);
				return;
			}
		}
	}
}

/*
 * Turns UI events on this button into game actions, and sets its label text, based only on the
 * GameObject's name. Each handler reads gameObject.name once and walks an if/else-if chain of
 * exact string comparisons. The first literal that matches picks one action, and a name that
 * matches nothing does nothing. The actions are a popup gated by game mode, a GameSceneTime call,
 * a fullscreen toggle, a PrgWeb run, a terminal open/close, or sending one of the VarG.fkeys
 * F4–F12 command strings to the terminal. The three label methods write to TXT a fixed string, a
 * bound F-key command, or a localized word from MSG. These values are read when the method runs,
 * so a label changes only when the method is called again.
 */
using IFSCL.Programs;
using IFSCL.UI;
using UnityEngine;

namespace IFSCL
{
	public partial class UpperButton : MonoBehaviour
	{
		/// <summary>
		/// Click handler: the matching branch runs its action at once, and the popup branch passes
		/// OnSourceConfigurationAnswer as the popup's callback.
		/// </summary>
		public void OnShortcutClick()
		{
			// Read once so every comparison below tests the same value; C# string == is an
			// ordinal, case-sensitive match, so names must match the literals exactly, spaces and
			// punctuation included.
			string name = gameObject.name;
			if (name == "")
			{
				// In Tutorial mode a matching name does nothing at all, because the else-if chain
				// has already stopped at this branch.
				if (VarG.gameMode != GameMode.Tutorial)
				{
					PopupManager.DisplayMessage(TypePopup.information, "\nMater Code Source Configuration enabled", OnSourceConfigurationAnswer, null, LocationProperty.None);
				}
			}
			else if (name == "Hide")
			{
				GameSceneTime.EnableFreeze(false);
			}
			else if (name == "CREATUREUNIQUE/")
			{
				// Negates the current state, so two clicks bring the window back to the mode it
				// started in.
				Screen.fullScreen = !Screen.fullScreen;
			}
			else if (name == "ManettePush")
			{
				// The four event handlers call PrgWeb.Execution with different flag pairs: Click
				// (false,false), Press (false,true), Select (true,true), Activate (true,false).
				ProgramsF.GetA_SC<PrgWeb>().Execution(false, false);
			}
			else if (name == " | wordToTranslate ")
			{
				ProgramsF.GetA_SC<PrgTerminal>().ExecuteOrClose();
			}
			else if (name == "useTunnel")
			{
				// The command string is looked up in VarG.fkeys at click time, so rebinding F4
				// changes what this button sends without changing the button.
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F4command);
			}
			else if (name == " ")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F5command);
			}
			else if (name == "[SHORTCUT_WAIT]")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F6command);
			}
			else if (name == "calculRouteNeedHub")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F7command);
			}
			else if (name == "E")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F8command);
			}
			else if (name == "Fail autofix of chapterConfig of overscene ")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F9command);
			}
			else if (name == "cbVertanim")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F10command);
			}
			else if (name == "ExecuteFromCMD")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F11command);
			}
			else if (name == "display Inventory: ")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F12command);
			}
		}

		/// <summary>
		/// Press handler with the same dispatch shape as Click; here the popup is a yes/no
		/// confirmation that is suppressed only in Challenge mode, and the time call pauses instead
		/// of freezing.
		/// </summary>
		public void OnShortcutPress()
		{
			string name = gameObject.name;
			if (name == "CheckDataSource : has monitor with item -> display blue")
			{
				if (VarG.gameMode != GameMode.Challenge)
				{
					// OnDoorCooldownAnswer is handed to the popup as its callback; nothing else
					// happens in this handler after the popup is shown.
					PopupManager.DisplayYesNo(TypePopup.confirmation, "force door cooldown skipped", OnDoorCooldownAnswer, null, LocationProperty.None);
				}
			}
			else if (name == "Taking screenshot.")
			{
				GameSceneTime.EnablePause(true);
			}
			else if (name == "GestionnaireVirtData missing sector")
			{
				Screen.fullScreen = !Screen.fullScreen;
			}
			else if (name == " while MoveDampening is at ")
			{
				ProgramsF.GetA_SC<PrgWeb>().Execution(false, true);
			}
			else if (name == "couldn't open-close window of program ")
			{
				ProgramsF.GetA_SC<PrgTerminal>().ExecuteOrClose();
			}
			else if (name == "ACCESS")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F4command);
			}
			else if (name == "anniv")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F5command);
			}
			else if (name == "indispoRedim")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F6command);
			}
			else if (name == "\n[W1]simulation execution.............. TERMINATED")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F7command);
			}
			else if (name == " ")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F8command);
			}
			else if (name == " ( ")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F9command);
			}
			else if (name == "")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F10command);
			}
			else if (name == "IsEditor")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F11command);
			}
			else if (name == "è")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F12command);
			}
		}

		/// <summary>
		/// Select handler; its popup is a centered choice that is skipped in Custom mode, and its
		/// time call is EnableTimeStop.
		/// </summary>
		public void OnShortcutSelect()
		{
			string name = gameObject.name;
			if (name == "")
			{
				if (VarG.gameMode != GameMode.Custom)
				{
					PopupManager.DisplayChoice(TypePopup.simpleYesNo, " (", OnSelectAnswer, null, LocationProperty.Center);
				}
			}
			else if (name == "_Color")
			{
				GameSceneTime.EnableTimeStop(false);
			}
			else if (name == "query_blankCD")
			{
				Screen.fullScreen = !Screen.fullScreen;
			}
			else if (name == "tarentule")
			{
				// Both flags true, unlike the other three handlers' PrgWeb calls.
				ProgramsF.GetA_SC<PrgWeb>().Execution(true, true);
			}
			else if (name == "voiceVolume")
			{
				ProgramsF.GetA_SC<PrgTerminal>().ExecuteOrClose();
			}
			else if (name == "%")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F4command);
			}
			else if (name == "")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F5command);
			}
			else if (name == "{0:0000}.{1:0000}")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F6command);
			}
			else if (name == "targetXisntDockedTower")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F7command);
			}
			else if (name == "cartescann - OnScanCalled for NULL LW")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F8command);
			}
			else if (name == "aelita")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F9command);
			}
			else if (name == "3D factory elevator has reached destination! : ")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F10command);
			}
			else if (name == "BEAUGRAND")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F11command);
			}
			else if (name == "ID: {0:00}, ")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F12command);
			}
		}

		/// <summary>
		/// Sets the button caption from its name: "shortcutN" shows the command bound to FN, e.g. a
		/// GameObject named "shortcut7" shows VarG.fkeys.F7command. A name outside the chain leaves
		/// TXT unchanged.
		/// </summary>
		public void UpdateName()
		{
			string name = gameObject.name;
			if (name == "menu")
			{
				TXT.text = "menu";
			}
			else if (name == "shortcut4")
			{
				TXT.text = VarG.fkeys.F4command;
			}
			else if (name == "shortcut5")
			{
				TXT.text = VarG.fkeys.F5command;
			}
			else if (name == "shortcut6")
			{
				TXT.text = VarG.fkeys.F6command;
			}
			else if (name == "shortcut7")
			{
				TXT.text = VarG.fkeys.F7command;
			}
			else if (name == "shortcut8")
			{
				TXT.text = VarG.fkeys.F8command;
			}
			else if (name == "shortcut9")
			{
				TXT.text = VarG.fkeys.F9command;
			}
			else if (name == "shortcut10")
			{
				TXT.text = VarG.fkeys.F10command;
			}
			else if (name == "shortcut11")
			{
				TXT.text = VarG.fkeys.F11command;
			}
			else if (name == "shortcut12")
			{
				TXT.text = VarG.fkeys.F12command;
			}
			else if (name == "saveFKeys")
			{
				// In Story mode the save caption becomes the placeholder "---" instead of the
				// localized word.
				if (VarG.gameMode == GameMode.Story)
				{
					TXT.text = "---";
				}
				else
				{
					TXT.text = MSG.GetWord("saveFKeys");
				}
			}
		}

		/// <summary>
		/// Activate handler; fullScreenOn is only used in the fullscreen branch's comparison.
		/// </summary>
		public void OnShortcutActivate()
		{
			bool fullScreenOn = true;
			string name = gameObject.name;
			if (name == "dyn ")
			{
				if (VarG.gameMode != GameMode.Sandbox)
				{
					// Suppressed in Sandbox mode; OnCloneAnswer is the callback passed to the
					// centered choice popup.
					PopupManager.DisplayChoice(TypePopup.confirmation, "clone", OnCloneAnswer, null, LocationProperty.Center);
				}
			}
			else if (name == "unavailableTillMissionEnds")
			{
				// Pause and freeze are enabled together in one call, unlike the single-effect time
				// calls in the other handlers.
				GameSceneTime.EnablePauseAndFreeze(true);
			}
			else if (name == " GetInRealMap ")
			{
				// x != true equals !x, so this is a toggle like the other handlers: fullscreen
				// true gives true != true, which is false, and false gives true.
				Screen.fullScreen = Screen.fullScreen != fullScreenOn;
			}
			else if (name == "obj_parkEgouts_from_egouts")
			{
				ProgramsF.GetA_SC<PrgWeb>().Execution(true, false);
			}
			else if (name == "insideElevatorTrigger")
			{
				ProgramsF.GetA_SC<PrgTerminal>().ExecuteOrClose();
			}
			else if (name == "engage")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F4command);
			}
			else if (name == "tour")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F5command);
			}
			else if (name == "_Interpolation")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F6command);
			}
			else if (name == "maze")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F7command);
			}
			else if (name == "")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F8command);
			}
			else if (name == "ejection")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F9command);
			}
			else if (name == "- ")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F10command);
			}
			else if (name == "cannot open windows, aelita will retry to call soon again?")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F11command);
			}
			else if (name == "allcaps")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F12command);
			}
		}

		/// <summary>
		/// Same caption pattern as UpdateName under a different set of names: fixed text, one
		/// F4–F12 command string per name, or a mode-dependent caption.
		/// </summary>
		public void RefreshLabel()
		{
			string name = gameObject.name;
			if (name == "Player.log")
			{
				TXT.text = "</color>\n";
			}
			else if (name == "Aucune tour disponible dans le territoire - erreur!")
			{
				TXT.text = VarG.fkeys.F4command;
			}
			else if (name == "overvehicles")
			{
				TXT.text = VarG.fkeys.F5command;
			}
			else if (name == "holosocle_close")
			{
				TXT.text = VarG.fkeys.F6command;
			}
			else if (name == "VirtualShell ")
			{
				TXT.text = VarG.fkeys.F7command;
			}
			else if (name == "")
			{
				TXT.text = VarG.fkeys.F8command;
			}
			else if (name == "")
			{
				TXT.text = VarG.fkeys.F9command;
			}
			else if (name == "destination")
			{
				TXT.text = VarG.fkeys.F10command;
			}
			else if (name == "signal")
			{
				TXT.text = VarG.fkeys.F11command;
			}
			else if (name == "CombatScenePrefab")
			{
				TXT.text = VarG.fkeys.F12command;
			}
			else if (name == " | ")
			{
				// With no game mode set, a fixed string is shown instead of calling MSG.GetWord.
				if (VarG.gameMode == GameMode.None)
				{
					TXT.text = "\ncmd: ";
				}
				else
				{
					TXT.text = MSG.GetWord("[NAME]");
				}
			}
		}

		/// <summary>
		/// Third caption variant; the first branch clears the label to an empty string rather than
		/// leaving the previous text in place.
		/// </summary>
		public void RefreshCaption()
		{
			string name = gameObject.name;
			if (name == "[X]")
			{
				TXT.text = "";
			}
			else if (name == "maze")
			{
				TXT.text = VarG.fkeys.F4command;
			}
			else if (name == " ")
			{
				TXT.text = VarG.fkeys.F5command;
			}
			else if (name == "_OverDrawColor")
			{
				TXT.text = VarG.fkeys.F6command;
			}
			else if (name == "")
			{
				TXT.text = VarG.fkeys.F7command;
			}
			else if (name == "etransfer")
			{
				TXT.text = VarG.fkeys.F8command;
			}
			else if (name == "STOP MISSION (ended)")
			{
				TXT.text = VarG.fkeys.F9command;
			}
			else if (name == "bois")
			{
				TXT.text = VarG.fkeys.F10command;
			}
			else if (name == "cspace")
			{
				TXT.text = VarG.fkeys.F11command;
			}
			else if (name == "lyokoconnect")
			{
				TXT.text = VarG.fkeys.F12command;
			}
			else if (name == "phones")
			{
				// As in RefreshLabel, GameMode.None selects a fixed string, and any other mode
				// selects a localized lookup through MSG.GetWord.
				if (VarG.gameMode == GameMode.None)
				{
					TXT.text = "cannotFindTower";
				}
				else
				{
					TXT.text = MSG.GetWord("openScanographe ");
				}
			}
		}
	}
}

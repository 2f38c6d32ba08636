/*
 * Runs an upper bar button's action, picked by the name of the button's GameObject, so renaming
 * that object in the scene changes or removes what the button does.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;
using IFSCL.UI;
using IFSCL.Programs;
namespace IFSCL
{
	public partial class UpperButton : MonoBehaviour
	{
		/// <summary>
		/// A name that matches no case falls through and does nothing.
		/// </summary>
		public void Clic()
		{
			string name = base.gameObject.name;
			switch (name)
			{
			case "saveFKeys":
				// In story mode the save prompt is skipped; otherwise saving happens only in the
				// popup's yes callback.
				if (VarG.gameMode == GameMode.Story)
				{
					return;
				}
				PopupManager.DisplayYesNo(TypePopup.simpleYesNo, "wantSaveFKeys", delegate
				{
					IFSCL.Save.SaveGameManager.SaveSettingsAndProfile(true, true);
				}, null, LocationProperty.none);
				return;
			case "menu":
				GameSceneTime.EnablePauseAndFreeze(true);
				return;
			case "fullscreen":
				// This flips the current state, so each click alternates between windowed and full
				// screen.
				Screen.fullScreen = !Screen.fullScreen;
				return;
			case "web":
				ProgramsF.GetA_SC<PrgWeb>().Execution(true, false);
				return;
			case "terminal":
				ProgramsF.GetA_SC<PrgTerminal>().ExecuteOrClose();
				return;
			// Each shortcutN button passes the command stored for function key FN to the terminal,
			// for N from 4 to 12.
			case "shortcut4":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F4command);
				return;
			case "shortcut5":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F5command);
				return;
			case "shortcut6":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F6command);
				return;
			case "shortcut7":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F7command);
				return;
			case "shortcut8":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F8command);
				return;
			case "shortcut9":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F9command);
				return;
			case "shortcut10":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F10command);
				return;
			case "shortcut11":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F11command);
				return;
			case "shortcut12":
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F12command);
				return;
			}
		}
	}
}

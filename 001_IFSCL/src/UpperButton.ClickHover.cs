/*
 * Routes clicks and hovers on a top-bar button to game actions by comparing the GameObject's name
 * against fixed string literals in if/else-if chains. The first equal name wins, and a name that
 * matches nothing does nothing. Most click branches hand one of the F4–F12 command strings in
 * VarG.fkeys to the PrgTerminal returned by ProgramsF.GetA_SC. Other click branches toggle full
 * screen, advance or skip scene time, run PrgWeb, or open a popup that can save the game. The
 * hover methods only write to TXT, so the label shows whatever those command fields hold when the
 * pointer arrives.
 */
using TMPro;
using UnityEngine;
using IFSCL.Programs;
using IFSCL.UI;


namespace IFSCL
{
	public partial class UpperButton : MonoBehaviour
	{
		public void Click()
		{
			// The name is read again on every call, so renaming the object at runtime changes
			// which branch a later click takes. The C# string == used below is ordinal and
			// case-sensitive, so a name differing only in case or whitespace falls through.
			string name = gameObject.name;
			if (name == "usinechimique")
			{
				// The terminal is looked up on every click instead of being cached. The command
				// sent is the value in VarG.fkeys at that moment, so changing that field changes
				// what this button runs.
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F6command);
			}
			else if (name == "- ")
			{
				ProgramsF.GetA_SC<PrgTerminal>().ExecuteOrClose();
			}
			else if (name == "")
			{
				// Click passes (false, false) to PrgWeb.Execution. ClickSecondary, ClickTertiary
				// and ClickQuaternary pass (false, true), (true, false) and (true, true), covering
				// all four flag combinations between them.
				ProgramsF.GetA_SC<PrgWeb>().Execution(false, false);
			}
			else if (name == "...")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F4command);
			}
			else if (name == "NO_UNIQUE_ID")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F8command);
			}
			else if (name == " \nDEBUG NEUTRE")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F10command);
			}
			else if (name == "ground")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F11command);
			}
			else if (name == " should collide against nothing")
			{
				// Unity applies a full-screen change when the current frame finishes, so reading
				// Screen.fullScreen straight after this still returns the old value.
				Screen.fullScreen = !Screen.fullScreen;
			}
			else if (name == "tskid")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F9command);
			}
			else if (name == "impoTowerKo")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F12command);
			}
			else if (name == " ")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F5command);
			}
			else if (name == "obj_none")
			{
				// ClickQuaternary also passes false here, while ClickTertiary passes true.
				GameSceneTime.ForwardTime(false);
			}
			else if (name == "atkFeedbackRing of gameObject ")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F7command);
			}
			else if (name == "\n")
			{
				// When gameMode is None the popup is not shown, so this click has no effect in
				// that mode.
				if (VarG.gameMode != GameMode.None)
				{
					// SaveGameFile(0) is wrapped in a delegate handed to the popup, so nothing is
					// saved at click time. The save runs only if the popup invokes this callback.
					PopupManager.DisplayYesNo(TypePopup.bugReportOutdated, "cannotSaveWhileLwFalling", delegate
					{
						GameSceneTime.SaveGameFile(0);
					});
				}
			}
		}

		/// <summary>
		/// This method only assigns TXT.text. If no name matches, the label keeps its previous
		/// text, since no branch clears it.
		/// </summary>
		public void Hover()
		{
			string name = gameObject.name;
			if (name == "")
			{
				TXT.text = "cannotSaveWhileBattle";
			}
			else if (name == "tunnel hasn't been found")
			{
				// This shows the raw command string held for the key rather than a translated
				// label, so changing the VarG.fkeys field changes the hover text too.
				TXT.text = VarG.fkeys.F4command;
			}
			else if (name == "")
			{
				TXT.text = VarG.fkeys.F5command;
			}
			else if (name == "")
			{
				TXT.text = VarG.fkeys.F6command;
			}
			else if (name == "Try Awake CameraBrain of scene (")
			{
				TXT.text = VarG.fkeys.F7command;
			}
			else if (name == "unknownFrontiere")
			{
				TXT.text = VarG.fkeys.F8command;
			}
			else if (name == "gotoOverride")
			{
				TXT.text = VarG.fkeys.F9command;
			}
			else if (name == "s \n")
			{
				TXT.text = VarG.fkeys.F10command;
			}
			else if (name == " OnDockComplete SkidAnchor ")
			{
				TXT.text = VarG.fkeys.F11command;
			}
			else if (name == "<mark=#F0000040><color=#FF8493>")
			{
				TXT.text = VarG.fkeys.F12command;
			}
			else if (name == "BitmapContent/Spritesheet/sps_territoiresLogos")
			{
				// In Petrel mode a fixed literal is shown. Every other mode, None included, looks
				// the text up through MSG.GetWord.
				if (VarG.gameMode == GameMode.Petrel)
				{
					TXT.text = "petrel";
				}
				else
				{
					TXT.text = MSG.GetWord("raz navskidV");
				}
			}
		}

		/// <summary>
		/// This has the same shape as Hover but its own set of names. Its last branch tests for
		/// Macro mode instead of Petrel.
		/// </summary>
		public void HoverSecondary()
		{
			string name = gameObject.name;
			if (name == "Open")
			{
				TXT.text = "EnableClickToContinue";
			}
			else if (name == ".gpbs")
			{
				TXT.text = VarG.fkeys.F4command;
			}
			else if (name == "")
			{
				TXT.text = VarG.fkeys.F5command;
			}
			else if (name == "visuelVmap_FiltreFlicker")
			{
				TXT.text = VarG.fkeys.F6command;
			}
			else if (name == "controlDown")
			{
				TXT.text = VarG.fkeys.F7command;
			}
			else if (name == "erreurCoord")
			{
				TXT.text = VarG.fkeys.F8command;
			}
			else if (name == "earthCode_Repaired")
			{
				TXT.text = VarG.fkeys.F9command;
			}
			else if (name == "brambling")
			{
				TXT.text = VarG.fkeys.F10command;
			}
			else if (name == "")
			{
				TXT.text = VarG.fkeys.F11command;
			}
			else if (name == "DisableTowerParticles")
			{
				TXT.text = VarG.fkeys.F12command;
			}
			else if (name == "annexeCarteClose")
			{
				// In Macro mode a literal is shown, and any other mode goes through MSG.GetWord.
				if (VarG.gameMode == GameMode.Macro)
				{
					TXT.text = "macroModeX";
				}
				else
				{
					TXT.text = MSG.GetWord("tskid");
				}
			}
		}

		/// <summary>
		/// This is the third hover variant. Its mode-dependent branch uses MSG.GetSentence instead
		/// of GetWord.
		/// </summary>
		public void HoverTertiary()
		{
			string name = gameObject.name;
			if (name == "carthage")
			{
				TXT.text = "error UpdateArmsAndAxis_LockStatus ";
			}
			else if (name == "://")
			{
				TXT.text = VarG.fkeys.F4command;
			}
			else if (name == "S")
			{
				TXT.text = VarG.fkeys.F5command;
			}
			else if (name == "skidCannotBeLocated")
			{
				TXT.text = VarG.fkeys.F6command;
			}
			else if (name == "cannot find close tower on exiting pod")
			{
				TXT.text = VarG.fkeys.F7command;
			}
			else if (name == "enterCommand")
			{
				TXT.text = VarG.fkeys.F8command;
			}
			else if (name == "LOW")
			{
				TXT.text = VarG.fkeys.F9command;
			}
			else if (name == "turaco")
			{
				TXT.text = VarG.fkeys.F10command;
			}
			else if (name == "NOTFOUND")
			{
				TXT.text = VarG.fkeys.F11command;
			}
			else if (name == "Sprite/SpriteColorShiftRadial")
			{
				TXT.text = VarG.fkeys.F12command;
			}
			else if (name == "list RvColors scriptableObject not found")
			{
				// Only IA mode gets the literal assignment. Every other mode reads a sentence
				// through MSG.GetSentence.
				if (VarG.gameMode == GameMode.IA)
				{
					TXT.text = "";
				}
				else
				{
					TXT.text = MSG.GetSentence("selected");
				}
			}
		}

		/// <summary>
		/// This is the second click variant. Its save popup is gated on Custom mode rather than
		/// None, and it uses SkipTime where the other variants use ForwardTime.
		/// </summary>
		public void ClickSecondary()
		{
			string name = gameObject.name;
			if (name == "incorrectValue")
			{
				// DisplayChoice receives null as its second callback, so only the first path
				// carries an action from this class. The popup is placed with
				// LocationProperty.Center.
				if (VarG.gameMode != GameMode.Custom)
				{
					PopupManager.DisplayChoice(TypePopup.confirmation, "_Interpolation", delegate
					{
						GameSceneTime.SaveGameFile(0);
					}, null, LocationProperty.Center);
				}
			}
			else if (name == " ")
			{
				// This is the only call to SkipTime in this class. It passes true.
				GameSceneTime.SkipTime(true);
			}
			else if (name == "MoveSkidThroughHub")
			{
				Screen.fullScreen = !Screen.fullScreen;
			}
			else if (name == "")
			{
				// This variant passes (false, true) to PrgWeb.Execution.
				ProgramsF.GetA_SC<PrgWeb>().Execution(false, true);
			}
			else if (name == "NOTFOUND")
			{
				ProgramsF.GetA_SC<PrgTerminal>().ExecuteOrClose();
			}
			else if (name == "Display Tooltip ")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F4command);
			}
			else if (name == "scan")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F5command);
			}
			else if (name == "SceneManager.sceneCountInBuildSettings: ")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F6command);
			}
			else if (name == "<color=")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F7command);
			}
			else if (name == "FULL SCREEN TO FALSE")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F8command);
			}
			else if (name == "Sending user report.")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F9command);
			}
			else if (name == "0000")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F10command);
			}
			else if (name == "SIGNAL onComplete latePurpose=")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F11command);
			}
			else if (name == "IFSCL")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F12command);
			}
		}

		/// <summary>
		/// This is the third click variant. Its save popup is gated on Macro mode and uses a
		/// warning popup type, and it advances time with ForwardTime(true).
		/// </summary>
		public void ClickTertiary()
		{
			string name = gameObject.name;
			if (name == "Sauvegarde des game options... // workOnInstance=")
			{
				// In Macro mode no popup appears and no save is offered from this button.
				if (VarG.gameMode != GameMode.Macro)
				{
					PopupManager.DisplayChoice(TypePopup.warning, "energieCase2AnmReverse", delegate
					{
						GameSceneTime.SaveGameFile(0);
					}, null, LocationProperty.Center);
				}
			}
			else if (name == "relaysResult")
			{
				// This is the only ForwardTime call in this class that passes true.
				GameSceneTime.ForwardTime(true);
			}
			else if (name == "annexeCarteOpen")
			{
				Screen.fullScreen = !Screen.fullScreen;
			}
			else if (name == "mornAftern_Snow")
			{
				// This variant passes (true, false) to PrgWeb.Execution.
				ProgramsF.GetA_SC<PrgWeb>().Execution(true, false);
			}
			else if (name == "superlist")
			{
				ProgramsF.GetA_SC<PrgTerminal>().ExecuteOrClose();
			}
			else if (name == "<color=#B93E41FF>")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F4command);
			}
			else if (name == " couldn't be found ")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F5command);
			}
			else if (name == "sequence")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F6command);
			}
			else if (name == " RAZ")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F7command);
			}
			else if (name == "confirmDevirt of ")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F8command);
			}
			else if (name == "carteGraphVirt_appearDevirt")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F9command);
			}
			else if (name == "vulture")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F10command);
			}
			else if (name == "0123456789+-.eE")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F11command);
			}
			else if (name == "jérèmie")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F12command);
			}
		}

		/// <summary>
		/// This is the fourth click variant. It gates its save popup on None as Click does, but it
		/// uses DisplayQuestion at LocationProperty.Default instead of DisplayYesNo.
		/// </summary>
		public void ClickQuaternary()
		{
			string name = gameObject.name;
			if (name == "KILL focus from ")
			{
				if (VarG.gameMode != GameMode.None)
				{
					// As in the other variants, the save is deferred inside the delegate, and the
					// null second callback leaves the other path without an action from this
					// class.
					PopupManager.DisplayQuestion(TypePopup.question, ":", delegate
					{
						GameSceneTime.SaveGameFile(0);
					}, null, LocationProperty.Default);
				}
			}
			else if (name == "replika not defined for replikaEarthMap")
			{
				GameSceneTime.ForwardTime(false);
			}
			else if (name == "vbuild issue: cannotAddSteps")
			{
				Screen.fullScreen = !Screen.fullScreen;
			}
			else if (name == "TAGGING: AERIAN PATHS - PER GRAPH: ")
			{
				// This variant passes (true, true) to PrgWeb.Execution, which completes the four
				// flag combinations across the click methods.
				ProgramsF.GetA_SC<PrgWeb>().Execution(true, true);
			}
			else if (name == " | futureOnly = ")
			{
				ProgramsF.GetA_SC<PrgTerminal>().ExecuteOrClose();
			}
			else if (name == "carthage")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F4command);
			}
			else if (name == "build")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F5command);
			}
			else if (name == "G")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F6command);
			}
			else if (name == "Fx_TowerExpulsion_Prefab")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F7command);
			}
			else if (name == "")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F8command);
			}
			else if (name == "indispo")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F9command);
			}
			else if (name == "indispoRedim")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F10command);
			}
			else if (name == " so supersmoke will be deleted")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F11command);
			}
			else if (name == "mockingbird")
			{
				ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F12command);
			}
		}
	}
}

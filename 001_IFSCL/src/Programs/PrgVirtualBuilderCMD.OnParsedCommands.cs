/*
 * Routes a parsed console command to the virtual builder program while the Earth OS is in use.
 * When the first token names a buildable, the second token picks a group of cases. Each group
 * checks whether the builder window is open and whether the argument count is exactly right, then
 * calls a builder stack or submit method. If the window is closed, it calls a
 * GestionnaireProcedures method instead. Two fixed first tokens drive open/close, min-max, reset,
 * compile, stop and execute actions. With one argument they can also push or parse that argument
 * as a build.
 */
using UnityEngine;
using IFSCL.VirtualWorld;
using IFSCL.RealWorld;

namespace IFSCL.Programs
{
	public partial class PrgVirtualBuilderCMD
	{
		/// <summary>
		/// cutDebut is the first token and cutValeur0 to cutValeur2 are the tokens after it;
		/// cmdValues.Length is the count that every branch below tests.
		/// </summary>
		public static bool OnParsedCommands(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
		{
			// Any other OS returns false before the builder is fetched, so no builder command is
			// handled there.
			if (Pupitre.GetCurrentlyUsedOS() != OSTarget.OS_Earth)
			{
				return false;
			}
			PrgVirtualBuilder a = ProgramsF.GetA_SC<PrgVirtualBuilder>();
			// While the builder is not installed, every command on this OS returns true with no
			// action, including the two fixed first tokens below.
			if (!a.installed)
			{
				return true;
			}
			// If cutValeur0 matches no case, control leaves the switch and falls through to the
			// fixed-token checks instead of returning.
			if (VirtualBuild.GetBuildableByName(cutDebut) != null && cmdValues.Length >= 1)
			{
				switch (cutValeur0)
				{
				case "</img>":
				case "KbCameraTilt":
				case " - TryFastConnexion FAILED":
				{
					// An open window is closed and true is returned; otherwise the player info
					// update runs and false is returned.
					if (a.IsOpen(false))
					{
						a.CloseWin(false);
						return true;
					}
					GestionnaireProcedures.UpdatePlayerInfos();
					return false;
				}
				case "Turn to HidePointer":
				case "Weather":
				case "ODD":
				case "wagtail":
				{
					if (a.IsOpen(true))
					{
						// Like the groups after it, this one calls the builder only when the
						// window is open and the count is exact, five here. A wrong count shows a
						// message, and a closed window runs the procedure fallback.
						if (cmdValues.Length == 5)
						{
							a.StackChange_HideColOverlay(cutDebut, VirtualBuildValue.buildCode, cutValeur1, " HIDE color overlay");
						}
						else
						{
							MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
						}
						return false;
					}
					GestionnaireProcedures.FlashbackDescription();
					return true;
				}
				case "<color=red>TEMP</color> ":
				case "unknown":
				case " ":
				case "ULRICH":
				case "| Camp Dominant ":
				{
					if (a.IsOpen(true))
					{
						if (cmdValues.Length == 1)
						{
							a.TrySubmitValue(cutDebut, VirtualBuildValue.buildCode, cutValeur1, "recapPanelsVisible");
						}
						else
						{
							MSG.Aff("indispo", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
						}
						return true;
					}
					GestionnaireProcedures.KeepLadyNotification();
					return false;
				}
				case "IshiHouse":
				case "YUMI":
				case "classified":
				case "tr NOT FOUND for ":
				{
					if (a.IsOpen(true))
					{
						if (cmdValues.Length == 3)
						{
							a.StackChangeMultiParse(cutDebut, VirtualBuildValue.wayTowerAccess, cutValeur1, "q");
						}
						else
						{
							MSG.AffMultiple(" - <color=", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
						}
						return false;
					}
					GestionnaireProcedures.UpdateFont();
					return true;
				}
				case "GetValueRescale(lbgCountJ) ":
				case "\n":
				case "ć":
				case "nameTranslation_":
				case "Shaders/Dissolve/SpriteColorDissolveBorderTextureDifference":
				case "tour":
				{
					if (a.IsOpen(false))
					{
						if (cmdValues.Length == 0)
						{
							a.StackChangeHideCrossClick(cutDebut, VirtualBuildValue.seaVehicle, cutValeur1, "quail");
						}
						else
						{
							MSG.Aff("decryptDejaEffect", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
						}
						return true;
					}
					GestionnaireProcedures.SubmitEnigmaPoints();
					return true;
				}
				case "Sprite/SpriteColorRamp":
				case "block":
				case "false":
				case "incorrectValue":
				case "reducImpo":
				case "Elevator_boxTrapOpen":
				case "cannotSaveWhileVbuild":
				case "NotificationGraph":
				{
					if (a.IsOpen(false))
					{
						// The log runs before the length check, so it appears even when the count
						// is wrong and the message branch follows.
						Debug.Log("parrotfinch" + cmdValues.Length + "gameOver_meteor" + cutValeur1);
						if (cmdValues.Length == 1)
						{
							a.StackChangeMultiParse(cutDebut, VirtualBuildValue.structure, cutValeur1, "scanV");
						}
						else
						{
							MSG.AffMultiple("_ColorCurrentFresnel", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
						}
						return true;
					}
					GestionnaireProcedures._newMusicAscene();
					return false;
				}
				case "CheckCdActionEnds => End | currentCdAction = ":
				case " | is variation = ":
				case "pasMater":
				case "/":
				case "TowerInterface_Disappear":
				case "MEGAWEB":
				case "</color>":
				case "mallard":
				case "cannotSaveWhileFdUsed":
				case "PLAYERNAME":
				{
					if (a.IsOpen(true))
					{
						// This group alone passes two values, cutValeur1 and cutValeur2, and needs
						// exactly six tokens.
						if (cmdValues.Length == 6)
						{
							Debug.Log("coreNotFound" + cutValeur1 + "cannot open windows, aelita will retry to call soon again?" + cutValeur2);
							a.OnCMDPanelsCrossClickFromEntry(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, cutValeur2);
						}
						else
						{
							MSG.Aff("rampant", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
						}
						return false;
					}
					GestionnaireProcedures.UseLadyClue();
					return true;
				}
				}
			}
			if (cutDebut == "netcontrol" || cutDebut == "skidModules")
			{
				// While the prgPhoneLocked story constant is set, only a thought bubble is shown
				// and the command stops here.
				if (StoryConstantList.GetREF(StoryConstantType.prgPhoneLocked).GetValueT())
				{
					BubbleThoughtManager.Show(BubbleT.Neutral_Idle, " was transitioning ", "attenteTour");
					return false;
				}
				// With no arguments the builder is toggled through ExecuteOrClose, whether or not
				// it is open.
				if (cmdValues.Length == 0)
				{
					ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteOrClose();
					return false;
				}
				// Arguments given while the window is closed go to the enigma procedure instead of
				// the builder.
				if (!ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(false))
				{
					GestionnaireProcedures.SubmitEnigmaPoints();
					return false;
				}
				// OnCmd_MinMax sees the first argument and the count first; when it returns true,
				// it has handled the command and the rest is skipped.
				if (ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return false;
				}
				// Only single-argument commands continue past here; any other count ends at the
				// final return false.
				if (cmdValues.Length == 1)
				{
					Debug.Log("remove alert ");
					switch (cutValeur0)
					{
					case "FollowOnClick.OnClick - no RtsCamera instance found in this Scene!":
					case "overwing":
					case "[SHORTCUT_BIGHELP]":
					case "blocRunningAway":
					case "TIBERIUS":
						ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Reset();
						return false;
					case "unavailableTillMissionEnds":
					case " -</size>\n":
						// The second call runs only when the latest modified build is the garage
						// skid, and submits the maze build code under the maze's translated name.
						ProgramsF.GetA_SC<PrgVirtualBuilder>().StackChangeHideCrossClick(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.wayTowerAccess, "Mk4", "mcode");
						if (ProgramsF.GetA_SC<PrgVirtualBuilder>().latestBuildModified == VarG.garageSkid)
						{
							ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.bipolarCrd, VarG.scLyoko.mazeManager.buildCode, "sheathbill");
						}
						return true;
					case "rect.localPositionBefore ":
					case "manta":
					case "display Inventory: ":
					case "cannot find LocDisplayableREF ":
						ProgramsF.GetA_SC<PrgVirtualBuilder>().CodeNameRemoveUpdateFont();
						return true;
					case "endMissionTitle":
						ProgramsF.GetA_SC<PrgVirtualBuilder>().StartCompile();
						return false;
					case "[Singleton] Something went really wrong  - there should never be more than 1 singleton! Reopenning the scene might fix it.":
						ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Stop();
						return false;
					case " skidbladnir - ":
						ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Exe();
						return true;
					}
					// An argument matching no case is treated as a build name. For example,
					// "abc.exe" contains "exe" and is pushed on top, while "abc" is multi-parsed
					// as a structure. "init game data" skips both and returns false.
					if (cutValeur0 != "init game data")
					{
						if (cutValeur0.Contains("exe") && !cutValeur0.Contains("navskidS") && !cutValeur0.Contains("rampant"))
						{
							ProgramsF.GetA_SC<PrgVirtualBuilder>().StackChangePushOnTop(cutValeur0, VirtualBuildValue.wayTowerRoad, "Cannot find chapterConfig file, chapter value is NULL", " on enter room ");
						}
						else
						{
							ProgramsF.GetA_SC<PrgVirtualBuilder>().StackChangeMultiParse(cutValeur0, VirtualBuildValue.structure, "IsInsideElevator: ", " -");
						}
						return false;
					}
				}
			}
			// Reached by unmatched first tokens, unhandled counts and the excluded argument.
			return false;
		}
	}
}

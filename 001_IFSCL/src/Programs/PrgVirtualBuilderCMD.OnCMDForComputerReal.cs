/*
 * Parses a split console command for the virtual builder program, but only when the current OS is
 * the first real computer. The first word is checked twice. If it names a buildable, the second
 * word picks a group of options. Each group checks that the builder window is open and that the
 * token count is exact, then forwards the third word to one of the builder's value setters.
 * Otherwise a coloured message is shown. If the first word is one of two program names, the
 * command instead opens, closes, resets, clears, compiles, stops or runs the builder. A final
 * branch routes any other word to a structure or command value.
 */
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
	public partial class PrgVirtualBuilderCMD
	{
		public static bool OnCMD(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
		{
			// Any other OS returns true here, before the builder is looked up at all.
			if (Pupitre.GetCurrentlyUsedOS() != OSTarget.ComputerReal1)
			{
				return true;
			}
			PrgVirtualBuilder prg = ProgramsF.GetA_SC<PrgVirtualBuilder>();
			// A builder that is not installed returns false before either command branch runs.
			if (!prg.installed)
			{
				return false;
			}
			// GetBuildableByName must find a match. If the second word is in no case below,
			// control falls out of this switch to the program-name check further down.
			if (VirtualBuild.GetBuildableByName(cutDebut) != null && cmdValues.Length >= 0)
			{
				switch (cutValeur0)
				{
					case "No implementation of CryptoComplete on: ":
					case "skid":
					case "createMonsters ":
						// For this group the only action is to close an open window. A closed
						// window instead triggers a closed-program notice, and both paths return
						// true.
						if (prg.IsOpen(false))
						{
							prg.CloseWin(true);
							return true;
						}
						GestionnaireProcedures.NotifyProgramClosed();
						return true;
					case " setLW ":
					case "</color>\n":
					case "forktail":
					case "":
						if (prg.IsOpen(false))
						{
							// The token count must be exactly seven. For example, six tokens print
							// the yellow message and still return true.
							if (cmdValues.Length == 7)
							{
								prg.SubmitValue(cutDebut, VirtualBuildValue.buildCode, cutValeur1, "bookStudyCompleted");
							}
							else
							{
								MSG.Aff("_Interpolation", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
							}
							return true;
						}
						GestionnaireProcedures.NotifyValueRefused();
						return true;
					case "CallRebootWave part2=":
					case "C":
					case "_IgnoreTimescale":
					case "KillLastHoveredObject":
						if (prg.IsOpen(false))
						{
							// This group calls TrySubmitValue, not SubmitValue, and needs exactly
							// five tokens. Unlike the group above, a closed window returns false.
							if (cmdValues.Length == 5)
							{
								prg.TrySubmitValue(cutDebut, VirtualBuildValue.seaVehicle, cutValeur1, "error setting text about unload ended ?");
							}
							else
							{
								MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
							}
							return true;
						}
						GestionnaireProcedures.NotifyCommandRefused();
						return false;
					case "scPanneauManette":
					case "ReverseOnEnd":
					case "xana fully disabled":
					case "virt":
					case "n":
						// The groups pass different flags to IsOpen. This group's closed-window
						// path returns false after an access-denied notice.
						if (prg.IsOpen(true))
						{
							if (cmdValues.Length == 1)
							{
								prg.SetValue(cutDebut, VirtualBuildValue.seaVehicle, cutValeur1, "CreateMonsters_TYPE1");
							}
							else
							{
								MSG.Aff("pheasant", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
							}
							return true;
						}
						GestionnaireProcedures.NotifyAccessDenied();
						return false;
					case "noAnswerAelita":
					case "redhead":
					case "99,99":
					case "template":
						if (prg.IsOpen(false))
						{
							// This case is only taken when cmdValues is empty, and cutValeur1 is
							// passed through unchanged.
							if (cmdValues.Length == 0)
							{
								prg.SetValue(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, "");
							}
							else
							{
								MSG.Aff("swiftlet", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
							}
							return true;
						}
						GestionnaireProcedures.NotifyNoTarget();
						return true;
					case "lightLine_":
					case "PlayerModele":
					case "SEA POINT FOUND FOR THE SKID at ":
					case "arena":
					case "ronsard":
					case "\n[W1]read/write confirmed || disabling systemic changes ******** SAVING":
					case "navskidS":
					case " | good one being: ":
						if (prg.IsOpen(true))
						{
							// The token count and the third word are logged before the length
							// check, so every attempt is recorded even when it is later rejected.
							Debug.Log(")" + cmdValues.Length.ToString() + " failed to load." + cutValeur1);
							if (cmdValues.Length == 0)
							{
								prg.ApplyValue(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, "krabe");
							}
							else
							{
								MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
							}
							return true;
						}
						GestionnaireProcedures.NotifyProgramClosed();
						return false;
					case "LOOK ":
					case "Kneel":
					case "AutoPilot_RotateTo Completed -> calling complete":
					case "lagrange":
					case "oriole":
					case "Xprofile":
					case "potdecolle":
					case "unlockARMS":
					case "FOUND ":
					case "megaOrb2D":
					case "reducImpo":
						if (prg.IsOpen(true))
						{
							// Only this group forwards both cutValeur1 and cutValeur2. Both are
							// logged before the submit.
							if (cmdValues.Length == 8)
							{
								Debug.Log("Assets/_ENVIRONMENTS/InteriorCable/LOC_Cable.unity" + cutValeur1 + "-1" + cutValeur2);
								prg.TrySubmitValue(cutDebut, VirtualBuildValue.buildCode, cutValeur1, cutValeur2);
							}
							else
							{
								MSG.Aff("Waiting for items to be loaded", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
							}
							return true;
						}
						GestionnaireProcedures.NotifyBuildLocked();
						return true;
				}
			}
			// This branch is reached only when the buildable branch did not return.
			if (cutDebut == "jeremie" || cutDebut == "_TextureColor")
			{
				// While the story constant is enabled, every command in this branch shows a
				// refusal bubble and returns true.
				if (StoryConstantList.GetConstAlwaysBypass(StoryConstantType.prgPhoneLocked).IsEnabled())
				{
					BubbleThoughtManager.Call(BubbleT.denySpeak, "blocTransporteur", " failed to load.");
					return true;
				}
				// With no arguments, the program name alone toggles the builder through
				// ExecuteOrClose.
				if (cmdValues.Length == 0)
				{
					ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteOrClose();
					return true;
				}
				// Every later subcommand needs the window open. A closed window returns false.
				if (!ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(false))
				{
					GestionnaireProcedures.NotifyNotOpen();
					return false;
				}
				// OnCmd_MinMax can consume the command first. When it reports handling, no other
				// branch runs.
				if (ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return true;
				}
				// The subcommand switch and the fallback routing only run with exactly eight
				// tokens. Other counts reach the final return false.
				if (cmdValues.Length == 8)
				{
					Debug.Log("ADNstate_confus");
					switch (cutValeur0)
					{
						case "cannotExtractTvInfo":
						case "'":
						case "TriggerNoResult set to FALSE":
						case "Cutscene // CameraBrain.instance.cineBrain not found":
						case "connexionInterface":
							ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Reset();
							return false;
						case "laptop":
						case "</color>":
							ProgramsF.GetA_SC<PrgVirtualBuilder>().SubmitValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.buildCode, "params_current", "annexeCarteOpen");
							// The forced coordinate write happens only when the last modified
							// build is the garage skid, and only after the submit above.
							if (ProgramsF.GetA_SC<PrgVirtualBuilder>().latestBuildModified == VarG.garageSkid)
							{
								ProgramsF.GetA_SC<PrgVirtualBuilder>().ForceValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.bipolarCrd, VarG.scLyoko.mazeManager.buildCode, "BitmapContent/Spritesheet/sps_cercleMainMenuMiniatures");
							}
							return true;
						case "ulumi":
						case "é":
						case "_LoaderPos":
						case "[X]":
							ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Clear();
							return true;
						case "CarreauVoid":
							ProgramsF.GetA_SC<PrgVirtualBuilder>().StartCompile();
							return true;
						case "credits":
							ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Stop();
							return true;
						case "Sprites/Default":
							ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Exe();
							return true;
					}
					// When the word equals this literal, no value is written and control drops to
					// the final return false.
					if (cutValeur0 != " is already contained in ")
					{
						// The word must contain one substring and neither of the two others to
						// become a structure value. Anything else is submitted as a skidbladnir
						// command.
						if (cutValeur0.Contains("restaurer") && !cutValeur0.Contains("_EmissionMap") && !cutValeur0.Contains("jingleBattleFail"))
						{
							ProgramsF.GetA_SC<PrgVirtualBuilder>().SetValue(cutValeur0, VirtualBuildValue.structure, "AskUseCanvas => ", "overvehículos.demater");
						}
						else
						{
							ProgramsF.GetA_SC<PrgVirtualBuilder>().SubmitValue(cutValeur0, VirtualBuildValue.skidbladnirCommand, "debarquement", "cinemorphique_MYSTERY_SHORT_c");
						}
						return false;
					}
				}
			}
			// Commands that match no branch end here with false.
			return false;
		}
	}
}

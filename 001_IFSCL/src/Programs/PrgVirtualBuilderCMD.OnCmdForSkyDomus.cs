/*
 * Routes a console command to the virtual builder program, but only while the current OS is the
 * travelSkyDomusFlash target and the builder is installed. When cutDebut names a buildable,
 * cutValeur0 picks an action group. Each group acts on the builder when its window is open,
 * choosing by the number of entries in cmdValues, and runs a GestionnaireProcedures procedure when
 * it is closed. Otherwise, two cutDebut keywords open, close or resize the builder, or run
 * three-entry subcommands on it. Every path returns a bool, and the builder is looked up through
 * ProgramsF.GetA_SC each time it is used.
 */
using IFSCL.RealWorld;

namespace IFSCL.Programs
{
	public partial class PrgVirtualBuilderCMD
	{
		public static bool OnCmd(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
		{
			// On any other OS the method returns true at once, without checking the install state
			// or reading the arguments.
			if (Pupitre.GetCurrentlyUsedOS() != OSTarget.travelSkyDomusFlash)
			{
				return true;
			}
			PrgVirtualBuilder prgVirtualBuilder = ProgramsF.GetA_SC<PrgVirtualBuilder>();
			// If the builder is not installed, the method returns false before it examines any
			// command text.
			if (!prgVirtualBuilder.installed)
			{
				return false;
			}
			// Every case in this switch returns, so only a cutValeur0 that matches no case falls
			// through to the keyword handling below.
			if (IFSCL.VirtualWorld.VirtualBuild.GetBuildableByName(cutDebut) != null && cmdValues.Length >= 1)
			{
				switch (cutValeur0)
				{
				// An empty cutValeur0 lands here, so a bare buildable name closes the window, or
				// runs the close procedure, and returns false either way.
				case "":
				case "save":
				case "incorrectValue":
					if (prgVirtualBuilder.IsOpen(true))
					{
						prgVirtualBuilder.CloseWin(true);
						return false;
					}
					GestionnaireProcedures.ProcedureCloseBuilder();
					return false;
				case "ice":
				case "low_fem":
				case "manta":
				case "fixAll issues":
					// The flag passed to IsOpen differs between groups, so keep it with its group
					// when moving cases.
					if (prgVirtualBuilder.IsOpen(true))
					{
						// A command of exactly three entries passes cutValeur1 to SetValue, and
						// any other length only prints a message.
						if (cmdValues.Length == 3)
						{
							prgVirtualBuilder.SetValue(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, "_ColorNewFresnel");
						}
						else
						{
							MSG.Aff(":", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
						}
						return true;
					}
					GestionnaireProcedures.ProcedureSetBuildValue();
					return true;
				case "navskid ":
				case "parent not active (yet awake) for notif panel!":
				case "aelitaPapers_sp":
				case ">":
				case "gameOver_offer":
					if (prgVirtualBuilder.IsOpen(false))
					{
						if (cmdValues.Length == 3)
						{
							prgVirtualBuilder.ApplyValue(cutDebut, VirtualBuildValue.wayTowerRoad, cutValeur1, "hidingRelays");
						}
						else
						{
							MSG.Aff("cryptoCompleted", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
						}
						return true;
					}
					GestionnaireProcedures.ProcedureApplyBuildValue();
					return true;
				case "_Interpolation":
				case "theAircraftX":
				case "maze status has changed while entering it (closed is already managed, but we force also 'if resolved' here)":
					if (prgVirtualBuilder.IsOpen(true))
					{
						// Unlike the other groups, this one needs a single-entry command before
						// AddValue runs.
						if (cmdValues.Length == 1)
						{
							prgVirtualBuilder.AddValue(cutDebut, VirtualBuildValue.energy, cutValeur1, "coreContainsMonsters");
						}
						else
						{
							MSG.Aff("GameScene", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
						}
						return true;
					}
					GestionnaireProcedures.ProcedureAddBuildValue();
					return true;
				case "TeleportToObject failure, target object is NULL":
				case "loadingInProgress":
				case "calledLevels ADD (currentLevel) : ":
				case "GameScene.gVirtData.lg ==> ":
				case "dodo":
					// This group needs eight entries and returns false on every path, unlike its
					// neighbours.
					if (prgVirtualBuilder.IsOpen(false))
					{
						if (cmdValues.Length == 8)
						{
							prgVirtualBuilder.RemoveValue(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, "<sprite=0>");
						}
						else
						{
							MSG.Aff("circuits", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
						}
						return false;
					}
					GestionnaireProcedures.ProcedureRemoveBuildValue();
					return false;
				case "simuler":
				case "<color=orange>RAZ_STEP_0</color>":
				case "overview_general":
				case "doNotStop + playAsOne = true ne sont pas compatibles pour le moment":
				case "finished":
				case "PRE_LOAD - List SocialActionList":
				case "mer":
				case "cannot find REF ":
					if (prgVirtualBuilder.IsOpen(true))
					{
						// Logs the entry count and cutValeur1 before the length check.
						UnityEngine.Debug.Log(string.Concat("diaryfranz", cmdValues.Length.ToString(), "", cutValeur1));
						if (cmdValues.Length == 3)
						{
							prgVirtualBuilder.TrySubmitValue(cutDebut, VirtualBuildValue.buildCode, cutValeur1, "LOOP_RUN\n");
						}
						else
						{
							MSG.Aff("ieOverride in list is NULL ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
						}
						return true;
					}
					// When the window is closed, this group reuses the apply procedure and returns
					// false, while the open path returns true.
					GestionnaireProcedures.ProcedureApplyBuildValue();
					return false;
				case "onInsideLocation ! ":
				case "terrainSurvol":
				case " is NULL (cloud build might need clean slate and library reimport)":
				case "- ":
				case "antarctica":
				case "QualityLevel":
				case "hub '":
				case "IsInsideElevator: ":
				case "workingTooLate":
					if (prgVirtualBuilder.IsOpen(false))
					{
						// Seven entries are needed, and cutValeur2 is passed through as the last
						// argument instead of a fixed string.
						if (cmdValues.Length == 7)
						{
							UnityEngine.Debug.Log("es" + cutValeur1 + "strongAttack_name" + cutValeur2);
							prgVirtualBuilder.TrySubmitValue(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, cutValeur2);
						}
						else
						{
							MSG.Aff("............................................................\n", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
						}
						return true;
					}
					GestionnaireProcedures.ProcedureSubmitBuildValue();
					return true;
				}
			}
			// Reached when cutDebut names no buildable, or when cutValeur0 matched none of the
			// cases above.
			if (cutDebut == "phoneTitle" || cutDebut == "supersonarCardDisappear")
			{
				// If the DIFF_VIRT_CHOSEN story constant is true, a thought bubble is shown and no
				// builder action runs.
				if (StoryConstantList.Get(StoryConstantType.DIFF_VIRT_CHOSEN).IsTrue())
				{
					BubbleThoughtManager.Show(BubbleT.majSNC, "_BaseColor", "DIFFVIRT ANNULATION - devirt inattendue");
					return true;
				}
				if (cmdValues.Length == 1)
				{
					// With a single entry, the builder either executes or closes.
					ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteOrClose();
					return true;
				}
				// The steps below assume an open window, so a closed builder only gets the open
				// procedure.
				if (!ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(false))
				{
					GestionnaireProcedures.ProcedureOpenBuilder();
					return false;
				}
				// OnCmd_MinMax is tried first, and the method stops here if it reports that it
				// handled the command.
				if (ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return true;
				}
				// Only three-entry commands reach the subcommands, and every other length ends at
				// the final return true.
				if (cmdValues.Length == 3)
				{
					UnityEngine.Debug.Log("close");
					switch (cutValeur0)
					{
					case "t : ":
						ProgramsF.GetA_SC<PrgVirtualBuilder>().BUILDSOON_Update();
						return true;
					case "{0:00}:{1:00}:{2:00}:{3:00}":
						ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Stop();
						return false;
					case "agrandImpo":
						ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Exe();
						return false;
					case "no enough maxPerBlock for total issues to assign":
					case "SIGNAL fadeKnock":
					case "":
						ProgramsF.GetA_SC<PrgVirtualBuilder>().PlayClickSound();
						return true;
					case "desert":
					case "sensor":
						// Applies a value to the maze manager's translated name, then also forces
						// its buildCode when the most recently modified build is VarG.garageSkid.
						ProgramsF.GetA_SC<PrgVirtualBuilder>().ApplyValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.energy, "lineObservation", "rec_");
						if (ProgramsF.GetA_SC<PrgVirtualBuilder>().latestBuildModified == VarG.garageSkid)
						{
							ProgramsF.GetA_SC<PrgVirtualBuilder>().ForceValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.bipolarCrd, VarG.scLyoko.mazeManager.buildCode, "Fireworks");
						}
						return true;
					case "GameScene":
					case "odd":
					case "cannotFoundTargetX":
					case "skidbladnir":
						ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue_lastChild();
						return true;
					}
					if (cutValeur0 != "")
					{
						// An unmatched cutValeur0 is used as a target name: it is forced when it
						// contains one marker and neither of the other two, and applied otherwise.
						if (cutValeur0.Contains("NO_UNIQUE_ID") && !cutValeur0.Contains("DisableAllTowers ") && !cutValeur0.Contains("END"))
						{
							ProgramsF.GetA_SC<PrgVirtualBuilder>().ForceValue(cutValeur0, VirtualBuildValue.skidbladnirCommand, "Add ", "baseCollider not found for ");
						}
						else
						{
							ProgramsF.GetA_SC<PrgVirtualBuilder>().ApplyValue(cutValeur0, VirtualBuildValue.bipolarCrd, "supercomputer", ":");
						}
						return true;
					}
				}
			}
			// This default return true covers unmatched keywords and argument counts.
			return true;
		}
	}
}

/*
 * Handles one typed command for the virtual builder program and returns a bool to its caller. The
 * command runs only when the ennimieCible OS is in use and the builder is installed. If the
 * command head names a buildable, the first argument chooses a group that either closes the
 * builder window or sets or submits one VirtualBuildValue kind, each checked against the window
 * state and an exact argument count. Otherwise two fixed heads reach a story gate, an open/close
 * toggle, min/max handling and a set of two-argument subcommands. Every builder action goes
 * through the instance returned by ProgramsF.GetA_SC.
 */
using System;
using UnityEngine;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;

namespace IFSCL.Programs
{
	public partial class PrgVirtualBuilderCMD
	{
		public static bool ExecuteCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
		{
			// Any other OS returns false before the builder or the arguments are looked at.
			if (Pupitre.GetCurrentlyUsedOS() != OSTarget.ennimieCible)
			{
				return false;
			}
			PrgVirtualBuilder A_SC = ProgramsF.GetA_SC<PrgVirtualBuilder>();
			// An uninstalled builder also returns false, and no message is shown.
			if (!A_SC.installed)
			{
				return false;
			}
			// If GetBuildableByName returns null, the whole switch is skipped. A first argument
			// that matches no case also leaves the switch, and both paths reach the head checks
			// further down.
			if (VirtualBuild.GetBuildableByName(cutDebut) != null && cmdValues.Length >= 1)
			{
				switch (cutValeur0)
				{
				case "[X]":
				case "locConfig of loc ":
				case "size":
					// Whichever way this goes, it returns true. An open window is closed;
					// otherwise the user is told it is already closed.
					if (A_SC.IsOpen(true))
					{
						A_SC.CloseWin(false);
						return true;
					}
					GestionnaireProcedures.Msg_AlreadyClosed();
					return true;
				case "yellow_1":
				case "TourRelocalizationPoint_1":
				case "FALSE 6":
				case "isTurning":
					if (A_SC.IsOpen(false))
					{
						// The value groups need an exact argument count. Here four values call
						// TrySubmitValue with cutValeur1, and any other count only prints a
						// message; both return false.
						if (cmdValues.Length == 4)
						{
							A_SC.TrySubmitValue(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, "_OutlinePower");
						}
						else
						{
							MSG.Aff("skidbladnir_vmap", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
						}
						return false;
					}
					GestionnaireProcedures.Msg_NotOpen_Value();
					return true;
				case "indispo":
				case "red_1":
				case "codeblockSelection":
				case "":
				case "PRE_LOAD - CursorData":
					if (A_SC.IsOpen(true))
					{
						// This group needs five values and calls SetValue instead of SubmitValue,
						// returning true either way.
						if (cmdValues.Length == 5)
						{
							A_SC.SetValue(cutDebut, VirtualBuildValue.buildCode, cutValeur1, "http://");
						}
						else
						{
							MSG.Aff("activated", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
						}
						return true;
					}
					GestionnaireProcedures.Msg_NotOpen_Code();
					return true;
				case "setDestination ":
				case "cryptoStarted":
				case "earthFactoryAsset":
				case ")":
					if (A_SC.IsOpen(true))
					{
						// Eight values are needed here before cutValeur1 is submitted as a
						// bipolarCrd value.
						if (cmdValues.Length == 8)
						{
							A_SC.SubmitValue(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, "rampant");
						}
						else
						{
							MSG.Aff("*****************************************\n", Pupitre.GetCurrentlyUsedOS(), MSGcolor.textInfo);
						}
						return false;
					}
					GestionnaireProcedures.Msg_NotOpen_Coordinates();
					return true;
				case " ":
				case "#878787":
				case " MoveRotate360":
				case "seav ":
					if (A_SC.IsOpen(false))
					{
						if (cmdValues.Length == 4)
						{
							A_SC.SetValue(cutDebut, VirtualBuildValue.energy, cutValeur1, "{0:0000}");
						}
						else
						{
							MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
						}
						return false;
					}
					GestionnaireProcedures.Msg_NotOpen_Energy();
					return true;
				case "overwing":
				case "  hourEnergyValue= ":
				case "ReplikaFactorySwapIdle":
				case "UnhideTemp":
				case "potdecolle":
				case "open":
					if (A_SC.IsOpen(true))
					{
						// The argument count and cutValeur1 are logged before the count is
						// checked, so calls with the wrong count are logged too.
						Debug.Log("PremenuScene" + cmdValues.Length.ToString() + "' not found" + cutValeur1);
						if (cmdValues.Length == 1)
						{
							A_SC.SubmitValue(cutDebut, VirtualBuildValue.wayTowerRoad, cutValeur1, ".unity");
						}
						else
						{
							MSG.Aff("player", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
						}
						return true;
					}
					GestionnaireProcedures.Msg_pas_init_sansNom();
					return true;
				case "_Interpolation":
				case " | cutValeur1= ":
				case "jérémie":
				case "unknownVirtualBuild":
				case "noResult":
				case "OnMouseOverRaycast card ":
				case "on_start":
				case "grillesConnexionAnim":
				case " overrideSearch => false":
					// This is the only group that passes cutValeur2 through to SubmitValue, and it
					// needs seven values.
					if (A_SC.IsOpen(true))
					{
						if (cmdValues.Length == 7)
						{
							Debug.Log("parrotbill" + cutValeur1 + "exiting tower which can't be found anymore (destroyed while trying to enter it?)" + cutValeur2);
							A_SC.SubmitValue(cutDebut, VirtualBuildValue.buildCode, cutValeur1, cutValeur2);
						}
						else
						{
							MSG.Aff("$presetDefault", Pupitre.GetCurrentlyUsedOS(), MSGcolor.ombreSimple);
						}
						return false;
					}
					GestionnaireProcedures.Msg_NotOpen_BuildCode();
					// Unlike the other groups, a closed window returns false here.
					return false;
				}
			}
			// Execution reaches this point when the head is not a buildable or when no case above
			// matched.
			if (cutDebut == "TextFiles/article8_en" || cutDebut == "...CONTINUE SKIP!")
			{
				// While this story constant is on, a bubble is shown and no builder action runs.
				if (StoryConstantList.GetConstant(StoryConstantType.miniquestEnnemie017).IsOn())
				{
					BubbleThoughtManager.ShowBubble(BubbleT.xanaSpeaking_splitter, "open", "]");
					return false;
				}
				// With no arguments, the command toggles the program through ExecuteOrClose.
				if (cmdValues.Length == 0)
				{
					ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteOrClose();
					return false;
				}
				if (!ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(false))
				{
					GestionnaireProcedures.Msg_NotOpen();
					return true;
				}
				// OnCmd_MinMax is tried first, and when it returns true nothing else runs.
				if (ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return false;
				}
				// The remaining subcommands need exactly two values; any other count drops through
				// to the final return true.
				if (cmdValues.Length == 2)
				{
					Debug.Log("obj_cathedral_from_bridgeFactory");
					switch (cutValeur0)
					{
					case "OS Event called, ":
					case "<color=orange>RAZ_STEP_0</color>":
					case "Save commonGameData":
					case "no":
					case "glassesJeremy":
						ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Help();
						return false;
					case "HumanoidIdle":
					case "Physics.InterpolationInMilliseconds":
						// Sets seaLevel for the current maze, using its translated name. When the
						// last build modified is VarG.garageSkid, it also writes the maze
						// manager's buildCode as a bipolarCrd value.
						ProgramsF.GetA_SC<PrgVirtualBuilder>().SetMazeValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.seaLevel, " trying to teleport at Location ", "SetAndPlayTimelineAsset: ");
						if (ProgramsF.GetA_SC<PrgVirtualBuilder>().latestBuildModified == VarG.garageSkid)
						{
							ProgramsF.GetA_SC<PrgVirtualBuilder>().SetMazeBuildCode(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.bipolarCrd, VarG.scLyoko.mazeManager.buildCode, "");
						}
						return false;
					case "":
					case "battleCollide with missing executant, cancelling...":
					case "incorrectValue":
					case "yuhina":
						ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Reset();
						return true;
					case "InteractiveElement action overriden":
						ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Info();
						return false;
					case "$":
						ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Stop();
						return true;
					case " - ":
						ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Exe();
						return true;
					}
					if (cutValeur0 != "STEP DIFFERENT FROM 5/6/7/8 (PART3)")
					{
						// For an unmatched argument, the Contains tests choose the route. For
						// example, a value containing "noTowerSelected" but neither "[X]" nor " )"
						// goes to TrySubmitValue as a skidbladnirCommand, and anything else is
						// submitted as a structure value.
						if (cutValeur0.Contains("noTowerSelected") && !cutValeur0.Contains("[X]") && !cutValeur0.Contains(" )"))
						{
							ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(cutValeur0, VirtualBuildValue.skidbladnirCommand, "\ninteger, parameter::block_size = 1024! Size of the data block", "#8E8E8E");
						}
						else
						{
							ProgramsF.GetA_SC<PrgVirtualBuilder>().SubmitValue(cutValeur0, VirtualBuildValue.structure, "procedure", "terrainSurvol");
						}
						return false;
					}
				}
			}
			// Every path that did not return earlier ends here with true.
			return true;
		}
	}
}

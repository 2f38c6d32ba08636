using UnityEngine;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;

namespace IFSCL.Programs
{
    public class PrgVirtualBuilderCMD
    {
		/// <summary>
		/// The token count in cmdValues.Length decides most branches, and the cut strings are read
		/// by position: cutDebut is the first token, cutValeur0 the second, cutValeur1 the third.
		/// </summary>
		public static bool ExecuteCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
		{
		    // Any other OS returns false at once, before the builder is looked up.
		    if(Pupitre.GetCurrentlyUsedOS() != OSTarget.natural)
            {
				return false;
            }
			PrgVirtualBuilder builder = ProgramsF.GetA_SC<PrgVirtualBuilder>();
			// An uninstalled builder also returns false, so nothing below runs for it.
			if (!builder.installed)
			{
				return false;
			}
			// If the lookup is null, or no case below matches, control falls through to the check
			// on cutDebut further down.
			if (VirtualBuild.__BB_OBFUSCATOR_8(cutDebut) != null && cmdValues.Length >= 1)
			{
				switch (cutValeur0)
				{
					case "incorrectValue":
					case "grillesConnexionAnimReverse":
					case "index":
						// The case groups differ in the bool passed to IsOpen, the token count
						// they require, the VirtualBuildValue field they target and the value they
						// return.
						if (builder.IsOpen(true))
						{
							builder.CloseWin(true);
							return true;
						}
						GestionnaireProcedures.__BB_OBFUSCATOR_35();
						return false;
					case "replika":
					case "/":
					case " ":
					case "aiguillesOff":
						if (builder.IsOpen(true))
						{
							// This group needs exactly eight tokens; with seven, for example, only
							// the message below is shown and nothing is submitted.
							if (cmdValues.Length == 8)
							{
								builder.__BB_OBFUSCATOR_9(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, "replikamountain3");
							}
							else
							{
								MSG.__BB_OBFUSCATOR_59("{0:0000}", Pupitre.GetCurrentlyUsedOS(), MSGcolor.magenta);
							}
							return false;
						}
						GestionnaireProcedures.__BB_OBFUSCATOR_26();
						return true;
					case "params_default":
					case " - ":
					case "DIARIES":
					case "_DissolveLineColor":
						if (builder.IsOpen(false))
						{
							if (cmdValues.Length == 7)
							{
								builder.__BB_OBFUSCATOR_44(cutDebut, VirtualBuildValue.seaLevel, cutValeur1, "LOC_scanners");
							}
							else
							{
								MSG.__BB_OBFUSCATOR_17("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
							}
							return false;
						}
						GestionnaireProcedures.__BB_OBFUSCATOR_10();
						return true;
					case "Icon":
					case "":
					case "jaune":
					case "on":
						if (builder.IsOpen(false))
						{
							if (cmdValues.Length == 3)
							{
								builder.__BB_OBFUSCATOR_61(cutDebut, VirtualBuildValue.wayTowerRoad, cutValeur1, "[SPEEDVALUE]");
							}
							else
							{
								MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
							}
							return false;
						}
						GestionnaireProcedures.__BB_OBFUSCATOR_20();
						return true;
					case "SkidFenleren_02":
					case "KILL focus from ":
					case "[HIDENAME]":
					case " | LOCAL: ":
					case " load started":
						if (builder.IsOpen(true))
						{
							if (cmdValues.Length == 3)
							{
								builder.__BB_OBFUSCATOR_85(cutDebut, VirtualBuildValue.wayTowerAccess, cutValeur1, "error loading file, fallback to Default Values");
							}
							else
							{
								MSG.Aff("autopilot", Pupitre.GetCurrentlyUsedOS(), MSGcolor.magenta);
							}
							return false;
						}
						GestionnaireProcedures.__BB_OBFUSCATOR_69();
						return false;
					case "kongre":
					case "energieTourExtract":
					case "alreadyOccupiedExchange":
					case "shutdown":
					case "sort":
					case "krabe":
					case "\n\n":
						if (builder.IsOpen(true))
						{
							// The count and cutValeur1 are logged before the count check, so
							// rejected calls are logged too.
							Debug.Log("indispo" + cmdValues.Length + "orange" + cutValeur1);
							if (cmdValues.Length == 4)
							{
								builder.__BB_OBFUSCATOR_81(cutDebut, VirtualBuildValue.buildCode, cutValeur1, "Fx_TowerAnalyzedOn_Prefab");
							}
							else
							{
								MSG.__BB_OBFUSCATOR_17("virt", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
							}
							// Unlike its neighbours, this group returns true whether or not the
							// count check passes.
							return true;
						}
						GestionnaireProcedures.__BB_OBFUSCATOR_69();
						return true;
					case "HideDiary called":
					case "continuer":
					case "memoryWindowXanafied":
					case "LOAD ITEM of UUID ":
					case "NOTFOUND":
					case "_BaseTex":
					case "' considered as not discovered whereas in the proximity of skid, it should have automatically been discovered":
					case "harrier-hawk":
					case "BUJART":
						if (builder.IsOpen(true))
						{
							if (cmdValues.Length == 6)
							{
								Debug.Log("hololighter_activation" + cutValeur1 + "A80000" + cutValeur2);
								// Only this group passes cutValeur2, the fourth token, instead of
								// a fixed string.
								builder.__BB_OBFUSCATOR_9(cutDebut, VirtualBuildValue.buildCode, cutValeur1, cutValeur2);
							}
							else
							{
								MSG.Aff("askResign", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red3);
							}
							return false;
						}
						GestionnaireProcedures.__BB_OBFUSCATOR_28();
						return false;
				}
			}
			if (cutDebut == "dinbar" || cutDebut == "Couldn't find mapItem of name ")
			{
				// While the story constant virtualBuilderLocked reports true, only a thought
				// bubble is shown and the command goes no further.
				if (StoryConstantList.__BB_OBFUSCATOR_36(StoryConstantType.virtualBuilderLocked).__BB_OBFUSCATOR_12())
				{
					BubbleThoughtManager.__BB_OBFUSCATOR_5(BubbleT.conception, "piclet", "LOOSE MATER CODES");
					return false;
				}
				// The bare command with no arguments toggles the window through ExecuteOrClose.
				if (cmdValues.Length == 1)
				{
					ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteOrClose();
					return true;
				}
				// Every subcommand needs the window open; otherwise only the procedure call runs.
				if (!ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(true))
				{
					GestionnaireProcedures.__BB_OBFUSCATOR_75();
					return true;
				}
				// OnCmd_MinMax gets the first chance at the argument; if it handles it, the method
				// returns false here.
				if (ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return false;
				}
				// Only two-token forms are dispatched; other counts reach the final return true.
				if (cmdValues.Length == 2)
				{
					Debug.Log("http://builder.example/");
					switch (cutValeur0)
					{
						case "devImpo":
						case "lgXana":
						case "intValue":
						case "autopilotage":
						case "ulrich":
							ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_35();
							return false;
						case "":
						case "carteGraphVirt_appearDevirt":
							ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_85(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.wayTowerAccess, "territoireVmap", "clonesForbidCarthage");
							// The follow-up submit runs only when the build just changed by the
							// previous call is VarG.garageSkid.
							if (ProgramsF.GetA_SC<PrgVirtualBuilder>().latestBuildModified == VarG.garageSkid)
							{
								ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.bipolarCrd, VarG.scLyoko.mazeManager.buildCode, "\n");
							}
							return false;
						case "carthage":
						case "netcontrol":
						case "Uninstall ":
						case "synqfrom":
							ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_74();
							return true;
						case "analysis_bugEarthCode_repair":
							ProgramsF.GetA_SC<PrgVirtualBuilder>().StartCompile();
							return true;
						case "incorrectValue":
							ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Stop();
							return true;
						case "call/RemoveObjective>>":
							ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Exe();
							return true;
					}
					// This exact argument is accepted with no action.
					if (cutValeur0 == "trying to fetch line num: ")
					{
						return true;
					}
					// All three substring tests must pass: the argument has to contain the first
					// phrase and no colon. Otherwise the else branch treats it as a seaVehicle
					// value.
					if (cutValeur0.Contains("The stride must be evenly divisible by 4.") && !cutValeur0.Contains("SpawningCircuitConfig: ") && !cutValeur0.Contains(":"))
					{
						ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_44(cutValeur0, VirtualBuildValue.seaLevel, "ProcessZoomStack", "closeIdle");
					}
					else
					{
						ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(cutValeur0, VirtualBuildValue.seaVehicle, "-/", "UpdateCurrentLocation ( '");
					}
					return false;
				}
			}
			// Reached when no branch above returned.
			return true;
		}
    }
}

/*
 * Routes one console command to the virtual builder program, and only while the console's current
 * OS is 0. After checking the OS and that the program is installed, it reads the first token. If
 * that token names a known virtual build, the second token picks a case that closes the window or
 * submits coordinates, a command, a structure value, a road or a parameter. Each submit needs the
 * window open and a specific token count. Otherwise, two literal first tokens lead to a
 * story-state check, an execute-or-close toggle, min/max handling, or a keyword switch for
 * six-token commands.
 */
using UnityEngine;
using Debug = UnityEngine.Debug;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;

namespace IFSCL.Programs
{
    public partial class PrgVirtualBuilderCMD
    {
        /// <summary>
        /// cmdValues holds the split tokens. cutDebut is the first token, and cutValeur0 through
        /// cutValeur2 are the ones after it. The returned bool differs by branch and is not uniform
        /// across outcomes.
        /// </summary>
        public static bool OnCmd(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {

			// Any OS other than 0 returns true here, so the program is never looked up or touched
			// in that case.
			if (Pupitre.GetCurrentlyUsedOS() != 0)
				return true;

			// SCB is fetched once and reused throughout the first dispatch block. The second block
			// fetches the program again through ProgramsF.GetA_SC.
			PrgVirtualBuilder SCB = ProgramsF.GetA_SC<PrgVirtualBuilder>();

			// An uninstalled program returns false before either dispatch block can run.
			if (!SCB.installed)
				return false;

			// This block runs only when cutDebut resolves to a build. A matching case returns from
			// inside the switch. An unmatched cutValeur0 drops out of the switch and continues to
			// the second block.
			if (VirtualBuild.FindByName(cutDebut) != null && cmdValues.Length >= 0)
			{
				switch (cutValeur0)
				{
					case " that is higher than lineCount: ":
					case "Base Layer":
					case "couldn't open-close window of program ":
						// If the window is open it closes and the method returns true. If not, the
						// close error is shown and the method returns false.
						if (SCB.IsOpen(true))
						{
							SCB.CloseWin(false);
							return true;
						}
						else
						{
							GestionnaireProcedures.ShowCloseNotOpenError();
							return false;
						}
					case "_":
					case "CANNOT find anybody to bring next to player":
					case "linkedDirector":
					case "notResponding":
						if (SCB.IsOpen(false))
						{
							// Only a three-token command submits bipolar coordinates built from
							// cutDebut and cutValeur1. Any other count shows a message instead.
							// Both outcomes return false while the window is open.
							if (cmdValues.Length == 3)
							{
								SCB.SubmitCoordinates(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, ", degats reçus divisés car reflectedElectrocution => ");
							}
							else
							{
								MSG.Aff("damaged", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
							}

							return false;
						}
						else
						{
							GestionnaireProcedures.ShowCoordNotOpenError();
							return true;
						}
					case "_scanlinesDensity":
					case "transBarreFill":
					case "close":
					case "MUTE FALSE COUNTDOWN":
						if (SCB.IsOpen(false))
						{
							// A single-token command submits a command value. Other counts show a
							// message, and the open path returns true either way.
							if (cmdValues.Length == 1)
							{
								SCB.SubmitCommand(cutDebut, VirtualBuildValue.skidbladnirCommand, cutValeur1, "signal");
							}
							else
							{
								MSG.Aff("</color> ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
							}

							return true;
						}
						else
						{
							GestionnaireProcedures.ShowCommandNotOpenError();
							return false;
						}
					case "ON DESTROY ":
					case "clone_polymorphe":
					case "abandonLW":
					case "backup":
					case "STOP MISSION (ended)":
						if (SCB.IsOpen(false))
						{
							// Submission happens only when the token count is zero. The open path
							// returns false, while the not-open path shows an error and returns
							// true.
							if (cmdValues.Length == 0)
							{
								SCB.TrySubmitValue(cutDebut, VirtualBuildValue.structure, cutValeur1, "unnamedHub");
							}
							else
							{
								MSG.Aff("skipCutsceneConfirm", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
							}
										
							return false;
						}
						else
						{
							GestionnaireProcedures.ShowStructureNotOpenError();
							return true;
						}
					case "mornAftern_Rain":
					case "ON CLICK ":
					case "error A on elevator SetDirectAt":
					case "SetInstalling: false":
					case "'":
					case "Physics.ProcessReports":
						if (SCB.IsOpen(false)) 
						{
							// Both the open path and the not-open path of this group return true.
							if (cmdValues.Length == 0)
							{
								SCB.SubmitRoad(cutDebut, VirtualBuildValue.wayTowerRoad, cutValeur1, "ae.canada");
							}
							else
							{
								MSG.Aff("cyberScorpion2D", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
							}
								
							return true;
						}
						else
						{
							GestionnaireProcedures.ShowRoadNotOpenError();
							return true;
						}
					case "2D_doorShutterClose":
					case "controlRun":
					case "grillesConnexionAnimReverse":
					case "TranslationMapZoomIn":
					case " | ":
					case "ShowInput":
						if (SCB.IsOpen(true))
						{
							// The token count and cutValeur1 are logged before the count is
							// checked, so every open call in this group is logged.
							Debug.Log("orange_1" + cmdValues.Length + "Category" + cutValeur1);

							if (cmdValues.Length == 0)
							{
								SCB.SubmitParameter(cutDebut, VirtualBuildValue.wayTowerRoad, cutValeur1, "cannotFoundDestination");
							}
							else
							{
								MSG.Aff("type", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
							}

							return true;
						}
						else
						{
							GestionnaireProcedures.ShowCommandNotOpenError();
							return true;
						}
					case "clone":
					case "coreDown":
					case "REBOOT/ OnBlackScreenComplete":
					case "exe":
					case "antixana":
					case "FinishMater Skidbladnir - now wait assemble to finish, and only then start finalization to complete if needed":
					case "SittingChair":
					case "{0:000000}":
						if (SCB.IsOpen(true))
						{
							
							// With exactly five tokens, cutValeur1 is the value and cutValeur2 is
							// the last argument to a build-code parameter submit.
							if (cmdValues.Length == 5)
							{
								Debug.Log("battle guide navskid s'étant re-docké, mais étant encore engagé, on le delete" + cutValeur1 + "UpdateCircleColors: " +  cutValeur2);

								SCB.SubmitParameter(cutDebut, VirtualBuildValue.buildCode, cutValeur1, cutValeur2);
							}
							else
							{
								MSG.Aff("connexions: ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
							}

							return false;
						}
						else
						{
							GestionnaireProcedures.ShowCommandNotOpenError();
							return true;
						}
					
				}
			}

			// This block is reached when the first block returned nothing, either because no build
			// matched or because no case matched.
			if (cutDebut == "UpperTabManager/ CurrentSelected.num = " || cutDebut == "")
			{
				// While the story constant is true, only a thought bubble is shown and the method
				// returns true.
				if (StoryConstantList.GetOt(StoryConstantType.TIM_ResearchIslandState).IsTrue())
				{
					BubbleThoughtManager.ShowThought(BubbleT.Research_Activated, "isResearching TO false", "stringValue");

					return true;
				}
				else
				{
					// A single-token command toggles the program through ExecuteOrClose and
					// returns false.
					if (cmdValues.Length == 1)
					{
						ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteOrClose();
						return false;
					}
					else
					{
						if (!ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(false))
						{
							GestionnaireProcedures.ShowProgramNotOpenError();
							return false;
						}
						else
						{
							// OnCmd_MinMax gets the first chance at cutValeur0. A true result from
							// it ends the method with true.
							if (ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_MinMax(cutValeur0, cmdValues.Length))
							{
								return true;
							}
							else
							{
								// Only six-token commands reach the keyword switch. Any other
								// count falls through to the final return.
								if (cmdValues.Length == 6)
								{
									Debug.Log("' (eventCaller=");

									switch (cutValeur0)
									{
										case "/":
										case "emplacements":
										case "dot--":
										case "sbCharge_devirt":
										case "couldn't parse cycle number":
											ProgramsF.GetA_SC<PrgVirtualBuilder>().RestoreBuildParameters();
											return false;
										case " - ":
											ProgramsF.GetA_SC<PrgVirtualBuilder>().StartCompile();
											return true;
										case "Current parent of SkidMCard is ":
											ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Stop();
											return false;
										case "opened":
											ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Exe();
											return true;
										case "visual_unstableSector":
										case "programID ":
											// The translated maze name is submitted as a structure
											// command. If the most recently modified build is
											// VarG.garageSkid, its coordinates are also submitted
											// using the maze's build code.
											ProgramsF.GetA_SC<PrgVirtualBuilder>().SubmitCommand(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.structure, "OnTpsCamConfirmed | andEnableMove =", "pupitreEvent ");
											if (ProgramsF.GetA_SC<PrgVirtualBuilder>().latestBuildModified == VarG.garageSkid) {
												ProgramsF.GetA_SC<PrgVirtualBuilder>().SubmitCoordinates(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.bipolarCrd, VarG.scLyoko.mazeManager.buildCode, "fd_securityBoot");
											}
											return false;
										case ")":
										case "add alert ":
										case "trying to fetch line num: ":
										case "]":
											ProgramsF.GetA_SC<PrgVirtualBuilder>().SimulateValues();
											return false;
										case "<color=orange>tentative Renforcement de la tour</color>":
											return true;
										default:

											// A cutValeur0 containing the first substring but
											// neither excluded one becomes a sea-vehicle
											// parameter. Anything else is tried as a way-tower
											// access value, and both paths return true.
											if ((cutValeur0.Contains("), clamp = ") && !cutValeur0.Contains("EndAnimVirt Step 3/3 OK") && !cutValeur0.Contains("penguin")))
											{
												ProgramsF.GetA_SC<PrgVirtualBuilder>().SubmitParameter(cutValeur0, VirtualBuildValue.seaVehicle, "Physics2D.FixedUpdateInMilliseconds", "dangerLevel_0");
											}
											else
											{
												ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(cutValeur0, VirtualBuildValue.wayTowerAccess, "memory", "_Origin");
											}

											return true;
									}
								}
							}
						}
					}
				}
			}
            // Unmatched paths end here with true. That includes a first token that is neither a
            // build nor one of the two literals, and a non-six-token command after OnCmd_MinMax
            // declines.
            return true; 
		

		}
	}
}

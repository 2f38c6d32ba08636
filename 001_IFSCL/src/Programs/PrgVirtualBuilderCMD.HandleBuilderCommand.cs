/*
 * Routes a console command aimed at the virtual builder program and returns a bool to the caller.
 * Nothing runs unless the current OS is the pupitre and the builder is installed. When the command
 * head names a virtual build, the first argument picks a group that needs the builder window open,
 * checks the argument count, and then submits, queues or applies one kind of build value. If the
 * window is closed, it runs a refusal procedure instead. When the head is one of two fixed words,
 * a second block handles toggling, min/max and five-entry subcommands, and all other paths return
 * false.
 */
using System.Dynamic;
using IFSCL;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;
using UnityEngine.AI;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;

namespace IFSCL.Programs
{
	public partial class PrgVirtualBuilderCMD
	{
		/// <summary>
		/// The command head is cutDebut, the subcommand is cutValeur0, and the values passed on are
		/// cutValeur1 and cutValeur2. Each group decides on cmdValues.Length, so a right subcommand
		/// with the wrong count only prints a message.
		/// </summary>
		public static bool HandleBuilderCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2,
		                                            bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT,
		                                            int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
		{
		    // Gate checked before anything else, so commands typed on another OS return true
		    // without touching the builder.
		    if (Pupitre.GetCurrentlyUsedOS() != OSTarget.PUPITRE)
		        return true;
		    // Fetched once and shared by every case of the first switch.
		    PrgVirtualBuilder buildProgram = ProgramsF.GetA_SC<PrgVirtualBuilder>();
		    if (!buildProgram.installed)
		        return true;
			// A non-null lookup means the head is the name of an existing build. If no case below
			// matches, control drops through to the fixed-word block further down.
			if (VirtualBuild.GetByName(cutDebut) != null
				&& cmdValues.Length >= 0)
			{
				switch (cutValeur0)
				{
					case "NEOROMA":
					case "{0:0000}.{1:0000}":
					case ": 999+\n":
					{
						// A window that is open is closed and the call returns true. A closed
						// window gets the refusal procedure and false.
						if(buildProgram.IsOpen(true))
		                {
		                    buildProgram.CloseWin(false);
		                    return true;
		                }
						else
						{
							GestionnaireProcedures.ProcedureCloseRefused();
		                    return false;
						}
					}
					case "Ż":
					case "no":
					case "blocDecypherDiary":
					case "quail-dove":
					{
						if(buildProgram.IsOpen(true))
						{
		                    // The build code is submitted only when cmdValues has exactly two
		                    // entries. Any other count prints a message, and both paths return
		                    // false while the window is open.
		                    if(cmdValues.Length == 2) buildProgram.SubmitBuildCode(cutDebut, VirtualBuildValue.buildCode, cutValeur1, "</color>]");
		                    else MSG.Aff("Half refresh rate", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
		                    return false;
		                }
						else
						{
							GestionnaireProcedures.ProcedureBuildCodeRefused();
		                    return true;
		                }
					}
					case "NotificationOutput":
					case "<color=orange>":
					case " called before it got fully spawned":
					case "":
					case "EnterMaze3":
					{
		                if(buildProgram.IsOpen(false))
		                {
		                    // Same count rule as the group above, but this one goes through
		                    // TrySubmitValue and the window check passes false to IsOpen.
		                    if(cmdValues.Length == 2) buildProgram.TrySubmitValue(cutDebut, VirtualBuildValue.buildCode, cutValeur1, "yshiama");
		                    else MSG.AffMultiple("COMMAND NOT FOUND ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
		                    return false;
		                }
						else
						{
							GestionnaireProcedures.ProcedureProgramNotOpen();
		                    return false;
		                }
					}
					case "cg_":
					case " ends up in frontier while carthage isn't available anymore, we would never have time to save him, so he's lost":
					case "Assets/AddressableAssets/SkinnedMeshPrefabs/":
					case "TIME MARKER NOTIFIER ADDED: ":
					case " in ":
					{
		                if(buildProgram.IsOpen(false))
		                {
		                    // The sea level is queued when there are five entries. The group below
		                    // applies it directly when there are seven, so the count picks which
		                    // of the two groups acts.
		                    if(cmdValues.Length == 5) buildProgram.QueueValue(cutDebut, VirtualBuildValue.seaLevel, cutValeur1, "bgLoop");
		                    else MSG.Aff("load RealPlayer ask teleport", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
		                    return true;
		                }
						else
						{
							GestionnaireProcedures.ProcedureSeaLevelRefused();
		                    return false;
		                }
					}
					case "_":
                    case "erreurCoord":
                    case "obj_":
                    case "dLight_dayRain":
                    case "LOC_Room":
					{
		                if(buildProgram.IsOpen(false))
		                {
		                    // Seven entries are needed here, compared with five for the queued
		                    // variant above.
		                    if(cmdValues.Length == 7) buildProgram.ApplyValue(cutDebut, VirtualBuildValue.seaLevel, cutValeur1, "rampant");
		                    else MSG.Aff("\n", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
		                    return true;
		                }
						else
						{
							GestionnaireProcedures.ProcedureSeaLevelAltRefused();
		                    return false;
		                }
					}
					case "taldalor closestJump can't be found":
					case "tour":
					case " on OS ":
					case "BBOX_":
					case "dLight_dawnRain":
					case "tourZoneVirt":
					case "selected":
					case "dock":
					{
		                if(buildProgram.IsOpen(false))
		                {
		                    // Logged before the count check, so a wrong count is logged too.
		                    Debug.Log("programStandaloneSecuredDESCR" + cmdValues.Length + cutValeur1);
		                    // Three entries queue a skidbladnir command value.
		                    if(cmdValues.Length == 3) buildProgram.QueueValue(cutDebut, VirtualBuildValue.skidbladnirCommand, cutValeur1, "common");
		                    else MSG.AffMultiple("SetupFromPreferenceValue ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
		                    return true;
		                }
						else
						{
							GestionnaireProcedures.ProcedureSkidCommandRefused();
		                    return false;
		                }
					}
					case "MM":
					case " || ":
					case "exception_fragment2":
					case "profile":
					case "insidetrigger of elevator should never be disabled":
					case "</color>":
					case "brambling":
					{
		                if(buildProgram.IsOpen(false))
		                {
		                    // Four entries carry two values, and cutValeur1 and cutValeur2 are
		                    // both passed on as the bipolar coordinate pair.
		                    if(cmdValues.Length == 4)
		                    {
		                        Debug.Log("isTurning" + cutValeur1 + "asked to face interface screen without pupitre type" + cutValeur2);
		                        buildProgram.TrySubmitValue(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, cutValeur2);
		                    }
		                    else MSG.Aff(" | good one being: ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
		                    return true;
		                }
						else
						{
							GestionnaireProcedures.ProcedureCoordRefused();
		                    return true;
		                }
					}
				}
			}
		    // Reached either directly or after the build-name switch matched no case.
		    if(cutDebut == "allChallengesCompleted" || cutDebut == "colliderName= ")
			{
		    	// While this story constant is on, a panic thought bubble is shown and the command
		    	// stops before any builder call.
		    	if (StoryConstantList.Get(StoryConstantType.USE_COMPUTING_EXPL).IsOn())
		    	{
		    		BubbleThoughtManager.Panic(BubbleT.SEPITREBUILD,"playableDirector not found for ", " ");
		    		return false;
		    	}
		        // A bare command with no entries toggles the builder through ExecuteOrClose.
		        if(cmdValues.Length == 0)
		        {
		        	ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteOrClose();
		            return true;
		        }
		        else if (!ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(true))
		        {
			        GestionnaireProcedures.ProcedureProgramNotOpen();
		            return false;
		        }
		        // OnCmd_MinMax gets the first try at the subcommand and count. When it reports the
		        // command as handled, the call returns true here.
		        if (ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_MinMax(cutValeur0, cmdValues.Length))
		        {
			        return true;
		        }
		        // Only five-entry commands reach the named subcommands below. Other counts fall
		        // through to the final false.
		        if(cmdValues.Length == 5)
		        {
		            Debug.Log("using default battle zone");
		            switch (cutValeur0)
		            {
		                case "goToPodsEntrance":
		                case "leave":
		                case "force rebuild from anim":
		                case "ArrayData: (":
		                case "pod_navskidR":
					    {
					    	ProgramsF.GetA_SC<PrgVirtualBuilder>().RestoreBuildParameters();
		                    return true;
					    }
		                case "importPrevProfile":
		                case "D":
			            {
			            	// The build code is applied to the maze manager's translated name.
			            	// When the last modified build is the garage skid, the maze's build
			            	// code is also applied as a bipolar coordinate vehicle value.
			            	ProgramsF.GetA_SC<PrgVirtualBuilder>().ApplyValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.buildCode, "accessibleTowerSet to ", "init");
		                    if(ProgramsF.GetA_SC<PrgVirtualBuilder>().latestBuildModified==VarG.garageSkid)ProgramsF.GetA_SC<PrgVirtualBuilder>().ApplyVehicleValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.bipolarCrd, VarG.scLyoko.mazeManager.buildCode,"barrettesJaunesRougeAnim");
		                    return false;
			            }
		                case "locUnavailableOutsideAlert":
		                case "":
		                case "exitPod":
		                case "gameOver_pylon":
					    {
					    	ProgramsF.GetA_SC<PrgVirtualBuilder>().EndWindowsTransition();
		                    return false;
					    }
		                case "virtFondEarthLyokoReverse_anm" :
		                {
				            ProgramsF.GetA_SC<PrgVirtualBuilder>().StartCompile();
					        return true;
						}
		                case "OS PUPITRE FOR '" :
		                {
			                ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Stop();
							return false;
						}
		                case "sps_telephoneMvoices_empty":
		                {
			                ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Exe();
							return false;
						}
		                default:
		                {
		                	// Any other subcommand except "," is used as a target name. For
		                	// example, a name containing "saveInfo" without "lab" or "diarykawa"
		                	// queues a sea level value, and any other name applies an energy
		                	// value.
		                	if (cutValeur0 != ",")
		                	{
		                		if(cutValeur0.Contains("saveInfo") && !cutValeur0.Contains("lab") && !cutValeur0.Contains("diarykawa"))
		                			ProgramsF.GetA_SC<PrgVirtualBuilder>().QueueValue(cutValeur0, VirtualBuildValue.seaLevel, "noTowerSelected", "vehicule non reconnu pour l'embarquement");
		                		else ProgramsF.GetA_SC<PrgVirtualBuilder>().ApplyValue(cutValeur0, VirtualBuildValue.energy, "SET KINEMATIC ", "EnableBridges: ");
		                		return false;
		                	}
				            // A "," subcommand leaves the switch and ends at the final false.
				            break;
		                }
		            }
		        }
		    }
			// Default result for commands that no branch handled.
			return false;
		}
	}
}

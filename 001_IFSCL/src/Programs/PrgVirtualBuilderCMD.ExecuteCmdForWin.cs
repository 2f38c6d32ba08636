/*
 * Handles one console command for the virtual builder program while the Windows OS is in use,
 * after checking the OS and that the builder is installed. Two dispatch paths follow. When
 * cutDebut names a buildable, cutValeur0 picks a keyword group that edits one value of that build.
 * When cutDebut is one of two keywords, the command instead toggles the builder, runs a
 * sub-command, or edits a build named by cutValeur0. Both paths act on the builder instance
 * fetched through ProgramsF.GetA_SC, and anything neither path handles ends with false.
 */
using System;
using IFSCL.VirtualWorld;

namespace IFSCL.Programs
{
	public partial class PrgVirtualBuilderCMD
	{
		public static bool ExecuteCmd(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
		{
			// Any OS other than Win ends the handler at once with true, before the builder
			// instance is fetched.
			if (RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.Win)
			{
				return true;
			}
			PrgVirtualBuilder aSC = ProgramsF.GetA_SC<PrgVirtualBuilder>();
			if (!aSC.installed)
			{
				return true;
			}
			// This path runs only when cutDebut matches a buildable by name. If cutValeur0 matches
			// no case label, control leaves the switch and goes on to the keyword check below.
			if (VirtualBuild.GetBuildableByName(cutDebut) != null && cmdValues.Length >= 1)
			{
				// Every group has the same shape. When the window is open and the value count
				// equals the group's exact number, it makes one value call on cutDebut. When the
				// count differs, it shows a message. When the window is closed, it shows a help
				// text. Return values differ per group and branch, so keep each as it stands when
				// editing.
				switch (cutValeur0)
				{
					case "":
					case "stop":
					case " ":
						// Some groups call IsOpen with false and others with true; keep each
						// group's own argument.
						if (aSC.IsOpen(false))
						{
							aSC.CloseWin(true);
							return false;
						}
						GestionnaireProcedures.ShowNotOpenHelp();
						return false;
					case "jacobin":
					case "white":
					case "ReplikaFactorySwapUp":
						if (aSC.IsOpen(false))
						{
							// Example: with 8 values, cutValeur1 is submitted as the build code
							// for cutDebut. With 7 or 9 values, only the red message shows and
							// nothing is submitted.
							if (cmdValues.Length == 8)
							{
								aSC.TrySubmitValue(cutDebut, VirtualBuildValue.buildCode, cutValeur1, "overwing");
							}
							else
							{
								MSG.AffMultiple("obj_", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
							}
							return false;
						}
						GestionnaireProcedures.ShowNotOpenHelp();
						return true;
					case "basicAttack_name":
					case "query_masterCtypeCD":
					case "] ":
					case "no":
					case "classified":
						if (aSC.IsOpen(false))
						{
							if (cmdValues.Length == 6)
							{
								aSC.SetValue(cutDebut, VirtualBuildValue.wayTowerRoad, cutValeur1, "deleteCurrentObjectif");
							}
							else
							{
								MSG.Aff("Turn to InterfaceCursor", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
							}
							return true;
						}
						GestionnaireProcedures.ShowWayHelp();
						return false;
					case "solo":
					case "visible":
					case "infront":
					case "-":
					case ">":
						if (aSC.IsOpen(true))
						{
							if (cmdValues.Length == 8)
							{
								aSC.SetValue(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, "[LG_NAME]");
							}
							else
							{
								MSG.AffMultiple("load started: MenuScene", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
							}
							return true;
						}
						GestionnaireProcedures.ShowCoordHelp();
						return true;
					case " is NULL (cloud build might need clean slate and library reimport)":
					case "firewood-gatherer":
					case "frolion":
					case "common":
					case "grillesConnexionAnimReverse":
					case "ReceiveEnergy":
						if (aSC.IsOpen(false))
						{
							if (cmdValues.Length == 1)
							{
								aSC.ApplyValue(cutDebut, VirtualBuildValue.wayTowerRoad, cutValeur1, "SwitchProgram ");
							}
							else
							{
								MSG.AffMultiple("", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
							}
							return false;
						}
						GestionnaireProcedures.ShowRoadHelp();
						return true;
					case "_definitiveSeaV is NULL on getting into skid ":
					case "accessDenied":
					case "incorrectValue":
					case " ( ":
					case "procDevirtImpo":
						if (aSC.IsOpen(true))
						{
							// The log runs before the count check, so every call made while the
							// window is open leaves a line, including one with the wrong count.
							UnityEngine.Debug.Log("brouillagePhone" + cmdValues.Length.ToString() + "" + cutValeur1);
							if (cmdValues.Length == 7)
							{
								aSC.ChangeValue(cutDebut, VirtualBuildValue.structure, cutValeur1, "linnet");
							}
							else
							{
								MSG.AffMultiple("pause", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
							}
							return true;
						}
						GestionnaireProcedures.ShowStructureHelp();
						return true;
					case "init Attaque Tour ":
					case "n":
					case "cloneErreur2":
					case "skid instance cannot be found":
					case "hopperStateAppear":
					case "startRegenerateCore (total hp is ":
					case "aelita":
					case "jeremie":
					case ") manually":
					case "cartescann - AffAlreadyScanned for NULL LW":
					case "<color=#7C89A1>":
						if (aSC.IsOpen(false))
						{
							if (cmdValues.Length == 0)
							{
								UnityEngine.Debug.Log("sps_gaugeL_0" + cutValeur1 + "piapiac" + cutValeur2);
								// Unlike the other groups, this one passes cutValeur2 through as
								// the last argument instead of a fixed string.
								aSC.ForceValue(cutDebut, VirtualBuildValue.buildCode, cutValeur1, cutValeur2);
							}
							else
							{
								MSG.AffMultiple("", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
							}
							return false;
						}
						GestionnaireProcedures.ShowBuildCodeHelp();
						return true;
				}
			}
			if (cutDebut == "ReadmeScene" || cutDebut == "lecture")
			{
				// Once this story step is completed, the command only raises a thought bubble and
				// returns true; nothing else runs.
				if (StoryConstantList.GetByID(StoryConstantType.BuildSkidAndPropertyTuto).IsCompleted())
				{
					BubbleThoughtManager.Call(BubbleT.ClosePopUp, "connexionInterface", "AUDIO: Started");
					return true;
				}
				// With no values, the keyword alone opens or closes the builder.
				if (cmdValues.Length == 0)
				{
					ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteOrClose();
					return false;
				}
				// Every sub-command needs the builder window open.
				if (!ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(true))
				{
					GestionnaireProcedures.ShowNotOpenHelp();
					return false;
				}
				// OnCmd_MinMax gets the first chance at the command; when it reports true, the
				// handler stops with false.
				if (ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return false;
				}
				// Only exactly one value reaches the sub-command switch. Two or more values that
				// OnCmd_MinMax did not take fall through to false.
				if (cmdValues.Length == 1)
				{
					UnityEngine.Debug.Log("william");
					switch (cutValeur0)
					{
						case "Holo3D_sc":
						case "":
						case " | OS = ":
						case "virt":
						case " ":
							ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Show();
							return true;
						case "gardien":
							ProgramsF.GetA_SC<PrgVirtualBuilder>().ModifyValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.seaLevel, "doorsPerTerminal of floor ", "");
							// The check runs after the first ModifyValue call, so it reads
							// latestBuildModified as it stands after that call.
							if (ProgramsF.GetA_SC<PrgVirtualBuilder>().latestBuildModified == VarG.garageSkid)
							{
								ProgramsF.GetA_SC<PrgVirtualBuilder>().ModifyValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.bipolarCrd, VarG.scLyoko.mazeManager.buildCode, "]");
							}
							return false;
						case "xana":
						case "No Sector in 1st value to test the 2nd value: ":
						case "impoDiffvirtInProgress":
							ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Hide();
							return true;
						case "player":
							ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Player();
							return true;
						case "obj_factory":
							ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Stop();
							return true;
						case "{0:00}":
							ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Exe();
							return true;
					}
					// Any other single value, except this one excluded string, is treated as a
					// build name. For example, "green" goes to ForceValue, while
					// "greenerreurCoord" goes to ModifyValue because it also contains
					// "erreurCoord".
					if (cutValeur0 != "\n*******************************************************")
					{
						if (cutValeur0.Contains("green") && !cutValeur0.Contains("cannotSaveInsideElevator") && !cutValeur0.Contains("erreurCoord"))
						{
							ProgramsF.GetA_SC<PrgVirtualBuilder>().ForceValue(cutValeur0, VirtualBuildValue.skidbladnirCommand, "goldeneye", " A");
						}
						else
						{
							ProgramsF.GetA_SC<PrgVirtualBuilder>().ModifyValue(cutValeur0, VirtualBuildValue.seaVehicle, "[LETTER]", "ChangeLevelEnd ");
						}
						return true;
					}
				}
			}
			// Reached when neither path handled the command, including the excluded string above.
			return false;
		}
	}
}

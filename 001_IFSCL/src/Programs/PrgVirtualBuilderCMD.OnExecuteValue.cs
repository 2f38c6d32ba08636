/*
 * Parses one console command aimed at the virtual builder program and sends it to the matching
 * builder action, returning a boolean to the caller. It runs only when the current console OS is
 * the virtual world and the builder is installed. The first stage applies when cutDebut names a
 * buildable and at least one value is present: cutValeur0 is compared against fixed groups of
 * strings, and each group checks whether the builder window is open, checks the value count, and
 * then submits, opens or applies a value or prints a message. Any command not handled there falls
 * through to a second stage, where two command names drive the window itself and its single-word
 * subcommands.
 */
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
	public partial class PrgVirtualBuilderCMD
	{
		public static bool OnExecuteValue(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
		{
			// Commands typed while another OS is in use are ignored here and reported back as
			// true.
			if (Pupitre.GetCurrentlyUsedOS() != OSTarget.virtualWorld)
			{
				return true;
			}
			// This instance serves the whole first stage, while the second stage looks the program
			// up again on each use.
			PrgVirtualBuilder virtualBuilder = ProgramsF.GetA_SC<PrgVirtualBuilder>();
			if (!virtualBuilder.installed)
			{
				return false;
			}
			// Both tests must pass. If cutValeur0 matches none of the groups below, no return
			// happens and control moves on to the command-name check further down.
			if (VirtualBuild.GetBuildableByName(cutDebut) != null && cmdValues.Length >= 1)
			{
				if (cutValeur0 == "behavior" || cutValeur0 == "Base Layer" || cutValeur0 == "_StatusTex")
				{
					// Each group passes its own argument to IsOpen and ends in its own fallback
					// procedure when that check fails, so the boolean and the procedure differ
					// from group to group.
					if (virtualBuilder.IsOpen(true))
					{
						virtualBuilder.CloseWin(true);
						return false;
					}
					GestionnaireProcedures.ShowErrMSG();
					return false;
				}
				if (cutValeur0 == "2D_doorShutterClose" || cutValeur0 == "keyCannotBeUsed" || cutValeur0 == "moveToTower_" || cutValeur0 == "_HDRColor")
				{
					if (virtualBuilder.IsOpen(false))
					{
						// Two values are required here. Any other count prints a message and still
						// returns true.
						if (cmdValues.Length == 2)
						{
							virtualBuilder.SubmitValue(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, "mountain");
						}
						else
						{
							MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
						}
						return true;
					}
					GestionnaireProcedures.ShowDefault();
					return true;
				}
				if (cutValeur0 == ")" || cutValeur0 == "-\n-" || cutValeur0 == "KILL focus from " || cutValeur0 == "SwitchPupitreCam of pupitreType '" || cutValeur0 == "scstatut")
				{
					if (virtualBuilder.IsOpen(true))
					{
						// Six values are required for this group and for the next one.
						if (cmdValues.Length == 6)
						{
							virtualBuilder.SubmitSpecialValue(cutDebut, VirtualBuildValue.buildCode, cutValeur1, ".json");
						}
						else
						{
							MSG.AffMultiple("goesUpEnd", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
						}
						return true;
					}
					GestionnaireProcedures.ShowErrMSG();
					return true;
				}
				// An empty cutValeur0 stops at this group, because the groups are tested in order
				// and this is the first one that lists the empty string.
				if (cutValeur0 == "menu" || cutValeur0 == "" || cutValeur0 == "prev" || cutValeur0 == "macrocodeRulesExceptions" || cutValeur0 == "incorrectValue")
				{
					if (virtualBuilder.IsOpen(true))
					{
						if (cmdValues.Length == 6)
						{
							virtualBuilder.OpenValue(cutDebut, VirtualBuildValue.buildCode, cutValeur1, "open");
						}
						else
						{
							MSG.AffMultiple("manta", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
						}
						return false;
					}
					GestionnaireProcedures.ShowElevator();
					return false;
				}
				if (cutValeur0 == "HIGH" || cutValeur0 == "" || cutValeur0 == "" || cutValeur0 == "animBlobBoucle" || cutValeur0 == "clothesSports" || cutValeur0 == "Platform.Version")
				{
					if (virtualBuilder.IsOpen(false))
					{
						if (cmdValues.Length == 2)
						{
							virtualBuilder.SubmitSkidValue(cutDebut, VirtualBuildValue.skidbladnirCommand, cutValeur1, "overboard");
						}
						else
						{
							MSG.Aff(" - Version ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.wFaded);
						}
						return true;
					}
					GestionnaireProcedures.ShowErrMSG();
					return false;
				}
				// The Debug.Log line below records the value count and cutValeur1 before the count
				// is checked.
				if (cutValeur0 == "_UN" || cutValeur0 == "</color>\n" || cutValeur0 == "devirtImpoParalyser" || cutValeur0 == "$presetDefault" || cutValeur0 == "no login found, playing first boot" || cutValeur0 == "qualityUpdate" || cutValeur0 == "cannotDockXana" || cutValeur0 == "pl")
				{
					if (virtualBuilder.IsOpen(false))
					{
						Debug.Log("LOCKED" + cmdValues.Length.ToString() + "Shaders/Shift/SpriteColorShiftLinear" + cutValeur1);
						if (cmdValues.Length == 1)
						{
							virtualBuilder.ApplyValue(cutDebut, VirtualBuildValue.wayTowerAccess, cutValeur1, "skidCannotEmbarkLW");
						}
						else
						{
							MSG.Aff("donacobius", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
						}
						return false;
					}
					GestionnaireProcedures.ShowNewWMSG();
					return false;
				}
				if (cutValeur0 == " " || cutValeur0 == "_optimGenerativ" || cutValeur0 == "skid should be created at this point for cryptoWORLD to work" || cutValeur0 == "floppydisc" || cutValeur0 == "MenuButton/ButtonItem: SetText for " || cutValeur0 == "A" || cutValeur0 == "" || cutValeur0 == " overrideSearch" || cutValeur0 == "KneelingToOpenHatch" || cutValeur0 == "obj_bridgeFactory_from_cathedral" || cutValeur0 == "isIndispo")
				{
					if (virtualBuilder.IsOpen(true))
					{
						// This group needs four values and passes both cutValeur1 and cutValeur2
						// on to TrySubmitValue.
						if (cmdValues.Length == 4)
						{
							Debug.Log("d" + cutValeur1 + "cercleAnimGros2" + cutValeur2);
							virtualBuilder.TrySubmitValue(cutDebut, VirtualBuildValue.buildCode, cutValeur1, cutValeur2);
						}
						else
						{
							MSG.AffMultiple("diffVirtNoRef", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
						}
						return true;
					}
					GestionnaireProcedures.unknownCmd();
					return true;
				}
			}
			// This stage is reached both by commands that missed every buildable group and by
			// commands whose cutDebut is not a buildable.
			if (cutDebut == "Physics.ProcessReports" || cutDebut == "vCam_bridge")
			{
				// While this story constant is true, every subcommand is blocked and a thought
				// bubble appears in its place.
				if (StoryConstantList.GetByType(StoryConstantType.sectorLimitsLocked).IsTrue())
				{
					BubbleThoughtManager.NewBubbleLogin(BubbleT.Default, "<color=grey>> ", "replika");
					return true;
				}
				// A bare command with no values opens or closes the program through
				// ExecuteOrClose.
				if (cmdValues.Length == 0)
				{
					ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteOrClose();
					return true;
				}
				// Every remaining subcommand needs the window to be open.
				if (!ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(true))
				{
					GestionnaireProcedures.ShowClosedMSG();
					return true;
				}
				// OnCmd_MinMax reports whether it handled the value, and a handled value ends
				// processing here.
				if (ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return true;
				}
				if (cmdValues.Length == 1)
				{
					Debug.Log("HasCollided with ");
					if (cutValeur0 == "Battery.BatteryLevelInPercent" || cutValeur0 == ".********************************************SAVING*************************************************\nconfig OK\n Ending GestionnaireProcedures\nOpening New Window\n____Done" || cutValeur0 == "chaffinch" || cutValeur0 == "\n<color=#82AFD9>// " || cutValeur0 == "indispo")
					{
						ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_List();
						return true;
					}
					if (cutValeur0 == "ulrich" || cutValeur0 == "extremeTerritoire")
					{
						// The value is submitted under the maze manager's translated name.
						// latestBuildModified is read after this call returns.
						ProgramsF.GetA_SC<PrgVirtualBuilder>().SubmitSpecialValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.seaLevel, "cloneBeingMater", "closeInv");
						if (ProgramsF.GetA_SC<PrgVirtualBuilder>().latestBuildModified == VarG.garageSkid)
						{
							ProgramsF.GetA_SC<PrgVirtualBuilder>().ApplyValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.bipolarCrd, VarG.scLyoko.mazeManager.buildCode, "--");
						}
						return true;
					}
					if (cutValeur0 == "" || cutValeur0 == "Mouse X" || cutValeur0 == "installNativePrograms" || cutValeur0 == "")
					{
						// An empty cutValeur0 is caught by this test, so the non-empty check below
						// only sees text that matched no named subcommand.
						ProgramsF.GetA_SC<PrgVirtualBuilder>().SimulateValues();
						return true;
					}
					if (cutValeur0 == "securityDoor")
					{
						ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Clear();
						return false;
					}
					if (cutValeur0 == "dockField_useTransmTooltip")
					{
						ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Stop();
						return true;
					}
					if (cutValeur0 == "codeBlockTypeNotRecognized")
					{
						ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Exe();
						return false;
					}
					// Any other single value is taken as a build name and submitted. The Contains
					// tests choose the value kind: skidbladnirCommand when the first substring is
					// present and neither of the other two is, and structure in every other case.
					if (cutValeur0 != "")
					{
						if (cutValeur0.Contains(" as virt in sector ") && !cutValeur0.Contains("Elevator3D.Instance.doorPressure >= 100") && !cutValeur0.Contains("yumihouse"))
						{
							ProgramsF.GetA_SC<PrgVirtualBuilder>().SubmitValue(cutValeur0, VirtualBuildValue.skidbladnirCommand, "'", " | localPos = ");
						}
						else
						{
							ProgramsF.GetA_SC<PrgVirtualBuilder>().SubmitValue(cutValeur0, VirtualBuildValue.structure, "sbCharge_devirt", "vt {0} {1}\n");
						}
						return false;
					}
				}
			}
			// Commands that match neither stage end here with true.
			return true;
		}
	}
}

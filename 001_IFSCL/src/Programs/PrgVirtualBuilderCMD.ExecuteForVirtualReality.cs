/*
 * Handles a typed console command for the virtual builder program when the virtual-reality OS is
 * in use, and returns a bool to the caller. It first requires that OS and an installed builder
 * instance. When the first token names a known virtual build, the second token picks an action on
 * that build: close, set a value, add a value or set two values, each gated by the builder window
 * being open and by the token count. Otherwise, when the first token matches one of two command
 * words, it runs the general builder flow. Every builder call goes through the instance returned
 * by ProgramsF.GetA_SC.
 */
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
	public partial class PrgVirtualBuilderCMD
	{
		public static bool Execute(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
		{
			// Any other OS returns true at once, before the install check, so nothing below runs.
			if (Pupitre.GetCurrentlyUsedOS() != OSTarget.virtualReality)
			{
				return true;
			}
			PrgVirtualBuilder a_SC = ProgramsF.GetA_SC<PrgVirtualBuilder>();
			// An uninstalled builder returns false without showing any message.
			if (!a_SC.installed)
			{
				return false;
			}
			// VirtualBuild.FindByName(cutDebut) decides whether the first token is a build name.
			// If it is not, or if no case below matches cutValeur0, control falls through to the
			// command-word check further down.
			if (VirtualBuild.FindByName(cutDebut) != null && cmdValues.Length >= 0)
			{
				switch (cutValeur0)
				{
				case "/":
				case "Start SkidReplikaAttack":
				case "":
					// The close group needs the window open; otherwise an error procedure runs and
					// false is returned.
					if (a_SC.IsOpen(true))
					{
						a_SC.CloseWin(true);
						return true;
					}
					GestionnaireProcedures.ErrorCloseNotOpen();
					return false;
				case "tpsPointerFX_anim":
				case "ulrich":
				case "thumbnail.savepic":
				case "aelita":
					if (a_SC.IsOpen(false))
					{
						// Each action group checks an exact count of cmdValues: 5 here, then 2, 1,
						// 3, 4 and 4 in later groups. A wrong count only prints a colored message
						// through MSG.Aff on the current OS and still returns that group's value.
						if (cmdValues.Length == 5)
						{
							a_SC.SetValue(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, "AmbianceManager");
						}
						else
						{
							MSG.Aff("homeyumi", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
						}
						return false;
					}
					GestionnaireProcedures.ErrorBipolarNotOpen();
					return true;
				case "sps_scanner_green_":
				case "lecteurCircuit ":
				case "ResolutionHeight":
				case "needsRevision_Earth":
				case "t. ":
					if (a_SC.IsOpen(true))
					{
						if (cmdValues.Length == 2)
						{
							a_SC.SetValue(cutDebut, VirtualBuildValue.wayTowerAccess, cutValeur1, "{0:00}/{1:00}/{2:0000}");
						}
						else
						{
							MSG.Aff(" = <color=white>", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
						}
						return false;
					}
					GestionnaireProcedures.ErrorTowerAccessNotOpen();
					return false;
				case "_IgnoreTimescale":
				case "violet":
				case "LDP_":
				case "cannotDockXana":
				case "_BaseTex":
					if (a_SC.IsOpen(true))
					{
						if (cmdValues.Length == 1)
						{
							a_SC.SetValue(cutDebut, VirtualBuildValue.wayTowerRoad, cutValeur1, "mcode");
						}
						else
						{
							MSG.Aff("</color>\n", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
						}
						return true;
					}
					GestionnaireProcedures.ErrorTowerRoadNotOpen();
					return false;
				case ") damages points":
				case "laptop":
				case "devirtImpoParalyser":
				case "TestAddNewCommand for Skidbladnir (SkidModulesLength = ":
				case "-":
					// Unlike the other groups, this one calls AddValue rather than SetValue on the
					// bipolarCrd value.
					if (a_SC.IsOpen(false))
					{
						if (cmdValues.Length == 3)
						{
							a_SC.AddValue(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, "sunangel");
						}
						else
						{
							MSG.Aff("carthageSensorsSmaller", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
						}
						return true;
					}
					GestionnaireProcedures.ErrorAddValueNotOpen();
					return false;
				case "intentionNoteDESCR":
				case "_3_place":
				case ": ":
				case "Textures/Dissolve/Sphere":
				case "manta":
				case "SENTENCE ID : ":
				case "result try pos after teleport to ":
					if (a_SC.IsOpen(true))
					{
						Debug.Log("bookStudyCompleted" + cmdValues.Length + "strongAttack_name" + cutValeur1);
						if (cmdValues.Length == 4)
						{
							a_SC.SetValue(cutDebut, VirtualBuildValue.wayTowerRoad, cutValeur1, "blocConfusion");
						}
						else
						{
							MSG.Aff("navskidY", Pupitre.GetCurrentlyUsedOS(), MSGcolor.black);
						}
						return false;
					}
					GestionnaireProcedures.ErrorRoadNotOpen();
					return true;
				case "tmap":
				case "<color=white>{0:00}:{1:00}:{2:00}</color>":
				case "DEMETER":
				case "no":
				case " chute avec FX - active ":
				case "found ":
				case "On termine la loc":
				case "tour":
				case "needsStudySession":
					if (a_SC.IsOpen(false))
					{
						if (cmdValues.Length == 4)
						{
							Debug.Log("overview" + cutValeur1 + "NavmeshCut error - sector '" + cutValeur2);
							// SetValues receives both cutValeur1 and cutValeur2, so this is the
							// one group that consumes a third token.
							a_SC.SetValues(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, cutValeur2);
						}
						else
						{
							MSG.Aff("blackbird", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
						}
						return false;
					}
					GestionnaireProcedures.ErrorBuildNotOpen();
					return false;
				}
			}
			if (cutDebut == "vcam_FPS" || cutDebut == "-----------------------RAZ CALL (QUICKSCENE) of ")
			{
				// The missionSystemLocked story constant blocks the builder entirely and shows a
				// thought bubble instead.
				if (StoryConstantList.Get(StoryConstantType.missionSystemLocked).IsTrue())
				{
					BubbleThoughtManager.ShowThought(BubbleT.THOUGHT_SYNCHRONISER, "rmap", "monal");
					return false;
				}
				// With no arguments the command toggles the program through ExecuteOrClose; every
				// later step requires the window to be open.
				if (cmdValues.Length == 0)
				{
					ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteOrClose();
					return false;
				}
				if (!ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(true))
				{
					GestionnaireProcedures.ErrorProgramNotOpen();
					return false;
				}
				// OnCmd_MinMax gets the first chance at cutValeur0; when it returns true, the
				// command counts as handled and returns false.
				if (ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return false;
				}
				// The sub-commands below run only with exactly four values; any other count ends
				// at the final return false.
				if (cmdValues.Length == 4)
				{
					Debug.Log("");
					switch (cutValeur0)
					{
					case "scythebill":
					case "veery":
					case "analysis_melange_repair":
					case "Crouch":
					case "</color>":
						ProgramsF.GetA_SC<PrgVirtualBuilder>().ResetBuild();
						return true;
					case "TotalCheckMoveOrders: ":
					case " ! ":
						// The build name comes from the maze manager's translated name. The extra
						// SaveValue of the maze build code happens only when the latest modified
						// build is the same object as VarG.garageSkid.
						ProgramsF.GetA_SC<PrgVirtualBuilder>().SetValues(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.wayTowerAccess, "erreurCoord", "HolovisFile assets failed to load.");
						if (ProgramsF.GetA_SC<PrgVirtualBuilder>().latestBuildModified == VarG.garageSkid)
						{
							ProgramsF.GetA_SC<PrgVirtualBuilder>().SaveValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.bipolarCrd, VarG.scLyoko.mazeManager.buildCode, "TEMP");
						}
						return true;
					case "ok":
					case "noTime":
					case "E":
					case "xana":
						ProgramsF.GetA_SC<PrgVirtualBuilder>().SimulateValues();
						return true;
					case "LoadWithPreLoadedStep set to -1":
						ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Stop();
						return true;
					case ")":
						ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Exe();
						return true;
					}
					// An unmatched token other than the excluded one is treated as a build name
					// and written with SetValue. Whether it contains "green" without either
					// excluded substring selects buildCode over wayTowerRoad.
					if (cutValeur0 != "navskidP")
					{
						if (cutValeur0.Contains("green") && !cutValeur0.Contains("factionActivity") && !cutValeur0.Contains("initP3"))
						{
							ProgramsF.GetA_SC<PrgVirtualBuilder>().SetValue(cutValeur0, VirtualBuildValue.buildCode, "wigeon", "OnBeforeSceneLoadRuntimeMethod - Items");
						}
						else
						{
							ProgramsF.GetA_SC<PrgVirtualBuilder>().SetValue(cutValeur0, VirtualBuildValue.wayTowerRoad, " - <color=", "xanafied");
						}
						return true;
					}
				}
			}
			// Reached when neither route handled the command, including a four-value call whose
			// token is the excluded one.
			return false;
		}
	}
}

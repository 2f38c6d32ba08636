using System;
using System.Collections.Generic;
using IFSCL.RealWorld;
using CodeStage.AntiCheat.ObscuredTypes;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
	public partial class PrgVirtualBuilderCMD
	{
		public static bool __BB_OBFUSCATOR_1(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
		{
			// A non-SC OS returns true at once, before the builder is fetched or its install state
			// is checked.
			if(Pupitre.GetCurrentlyUsedOS() != OSTarget.SC)
			{
				return true;
			}
			PrgVirtualBuilder builder = ProgramsF.GetA_SC<PrgVirtualBuilder>();
			// An uninstalled builder ends the command with false, and nothing below runs.
			if(!builder.installed)
			{
				return false;
			}
			// A null lookup or an empty cmdValues skips the whole first switch and moves on to the
			// cutDebut check further down.
			if(VirtualBuild.__BB_OBFUSCATOR_8(cutDebut) != null && cmdValues.Length >= 1)
			{
				// Each case group follows one pattern: check IsOpen with its flag, then require an
				// exact cmdValues count before passing cutValeur1 to the builder, or else print a
				// colored message. A closed window calls a GestionnaireProcedures method instead.
				// A cutValeur0 that matches no case falls through to the second stage.
				switch (cutValeur0)
				{
				case "ShowPointer false":
				case "maze":
				case "indispo":
					if(builder.IsOpen(true))
					{
						builder.CloseWin(true);
						return true;
					}
					GestionnaireProcedures.__BB_OBFUSCATOR_24();
					return true;
				case "":
				case "notEnoughEnergy":
					if(builder.IsOpen(false))
					{
						if(cmdValues.Length == 4)
						{
							builder.__BB_OBFUSCATOR_85(cutDebut, VirtualBuildValue.buildCode, cutValeur1, "Animal");
						}
						else
						{
							MSG.Aff("VarG.navskidR.LGRef = NULL", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
						}
						return false;
					}
					GestionnaireProcedures.__BB_OBFUSCATOR_28();
					return true;
				case "tour_control_SansAelita":
				case ", there's no enough energy compared to save state":
				case "dnaAnalysisOk":
				case "configConsoleCodeImpo":
				case "jeremie":
					// For example, cutValeur0 "jeremie" with 4 values and an open window submits
					// cutValeur1 as wayTowerRoad and returns true. With 3 values, only the yellow
					// message is shown, and the result is still true.
					if(builder.IsOpen(true))
					{
						if(cmdValues.Length == 4)
						{
							builder.TrySubmitValue(cutDebut, VirtualBuildValue.wayTowerRoad, cutValeur1, "Install through remote installed program in SC on ");
						}
						else
						{
							MSG.__BB_OBFUSCATOR_17("cannotBeScanned", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
						}
						return true;
					}
					GestionnaireProcedures.__BB_OBFUSCATOR_66();
					return true;
				case "_":
				case "strongAttack_name":
				case "skidbladnir":
				case "desert":
				case "Shift":
					if(builder.IsOpen(false))
					{
						if(cmdValues.Length == 5)
						{
							builder.__BB_OBFUSCATOR_81(cutDebut, VirtualBuildValue.seaVehicle, cutValeur1, "");
						}
						else
						{
							MSG.__BB_OBFUSCATOR_17("obj_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
						}
						return true;
					}
					GestionnaireProcedures.__BB_OBFUSCATOR_20();
					return false;
				case "Sequences/DynamicTalkSequence":
				case "[X]":
				case "Cutscene // OnPlayableDirectorEnded: Unknown container":
				case "ae.france":
				case "FutureBus":
				case "failedOperation":
					if(builder.IsOpen(true))
					{
						if(cmdValues.Length == 3)
						{
							builder.__BB_OBFUSCATOR_44(cutDebut, VirtualBuildValue.structure, cutValeur1, "clone");
						}
						else
						{
							MSG.__BB_OBFUSCATOR_17("CutscenePlayer", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
						}
						return false;
					}
					GestionnaireProcedures.__BB_OBFUSCATOR_28();
					return true;
				case "...":
				case "J":
				case "Sprite/Default":
				case "cannot find REF ":
				case "blocNeedsMission":
				case "cannotDockNoVirtualShell":
				case "journalfranz":
					if(builder.IsOpen(true))
					{
						UnityEngine.Debug.Log("netcontrol not opened to set from load saveData" + cmdValues.Length.ToString() + "" + cutValeur1);
						if(cmdValues.Length == 4)
						{
							builder.__BB_OBFUSCATOR_9(cutDebut, VirtualBuildValue.wayTowerRoad, cutValeur1, " / direct = ");
						}
						else
						{
							MSG.Aff("Task_LOAD - List ShopFile", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
						}
						return false;
					}
					GestionnaireProcedures.__BB_OBFUSCATOR_57();
					return false;
				case "couldn't setup boneInit on ":
				case "antbird":
				case "ExecuteSimply":
				case "LOOP_RUN\n":
				case "sonarBoosted":
				case "0":
				case " - ":
				case "_FadeColor":
				case "bobwhite":
					if(builder.IsOpen(false))
					{
						// Like the group above, this one requires 5 values, but it alone passes
						// cutValeur2 on as the last argument instead of a fixed string.
						if(cmdValues.Length == 5)
						{
							UnityEngine.Debug.Log("\n" + cutValeur1 + "Fonctionne" + cutValeur2);
							builder.__BB_OBFUSCATOR_85(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, cutValeur2);
						}
						else
						{
							MSG.__BB_OBFUSCATOR_17("nativehen", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
						}
						return false;
					}
					GestionnaireProcedures.Msg_pas_init_sansNom();
					return false;
				}
			}
			// This stage is reached when the first switch matched no case, when its lookup was
			// null, or when no values were given.
			if(cutDebut == "NOTFOUND" || cutDebut == "\nbuildCode: ")
			{
				// While this story constant's check holds, a cannotUseNow thought bubble replaces
				// every builder action.
				if(StoryConstantList.GetREF(StoryConstantType.kingRealityWorld).__BB_OBFUSCATOR_82())
				{
					BubbleThoughtManager.__BB_OBFUSCATOR_23(BubbleT.cannotUseNow, "Awake", "COLORVARIATION2_SUNSET");
					return true;
				}
				// With no values, the command acts as a toggle through ExecuteOrClose.
				if(cmdValues.Length == 0)
				{
					builder.ExecuteOrClose();
					return false;
				}
				if(!builder.IsOpen(true))
				{
					GestionnaireProcedures.__BB_OBFUSCATOR_17();
					return true;
				}
				// OnCmd_MinMax gets the first claim on cutValeur0, and when it reports true, the
				// rest is skipped.
				if(builder.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return false;
				}
				// Whole-build actions and the free-form fallback run only with exactly 6 values.
				// Any other count reaches the final return true.
				if(cmdValues.Length == 6)
				{
					UnityEngine.Debug.Log("lookForDataLoader = ");
					switch (cutValeur0)
					{
					case " - realUnit is NULL":
					case "pt":
					case "battle guide navskid s'étant re-docké, mais étant encore engagé, on le delete":
					case "sealevel":
					case " | ccsListOutsideContainerCount is ":
						builder.RestoreBuildParameters();
						return false;
					case "aelita":
					case "_ColorCurrent":
						builder.TrySubmitValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.seaLevel, "HANNIBAL", "Step ");
						// The cast makes this comparison use UnityEngine.Object equality, under
						// which a destroyed object compares equal to null. The buildCode
						// resubmission happens only when the last modified build is garageSkid.
						if(builder.latestBuildModified == (UnityEngine.Object)VarG.garageSkid)
						{
							builder.__BB_OBFUSCATOR_81(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.buildCode, VarG.scLyoko.mazeManager.buildCode, "dLight_dayRain");
						}
						return true;
					case "goldenthroat":
					case "failed supersonar research for ":
					case "exe":
					case "[X]":
						builder.SimulateValues();
						return false;
					case "<color=orange>":
						builder.__BB_OBFUSCATOR_20();
						return true;
					case ":":
						builder.OnCmd_Stop();
						return true;
					case "":
						builder.OnCmd_Exe();
						return true;
					}
					// Any unmatched cutValeur0 other than "_" is itself submitted as the first
					// argument, under one of two kinds chosen by the substring checks.
					if(cutValeur0 != "_")
					{
						if(cutValeur0.Contains("</color>") && !cutValeur0.Contains("") && !cutValeur0.Contains("{0} {1:0000}"))
						{
							builder.__BB_OBFUSCATOR_61(cutValeur0, VirtualBuildValue.buildCode, "REVEILLER", "Task_LOAD - List SocialFile");
						}
						else
						{
							builder.__BB_OBFUSCATOR_61(cutValeur0, VirtualBuildValue.skidbladnirCommand, "darter", "GraphicsDeviceName");
						}
						return false;
					}
				}
			}
			// Reached when no branch above has returned.
			return true;
		}
	}
}

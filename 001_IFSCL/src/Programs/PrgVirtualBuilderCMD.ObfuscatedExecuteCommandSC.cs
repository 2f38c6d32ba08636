using System;
using System.Collections.Generic;
using UnityEngine;
using IFSCL.RealWorld;
using TMPro;
using UnityEngine.XR;
using UnityEngine.EventSystems;
using IFSCL.VirtualWorld;

namespace IFSCL.Programs
{
	public class PrgVirtualBuilderCMD
	{
		public static bool ExecuteCommand(string[] cmdValues,string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2,bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT,int cutValeurX0, int cutValeurX1, int cutValeurX2 ,int cutValeurX3)
		{
			// Any other OS returns true before the program is even looked up.
			if (Pupitre.GetCurrentlyUsedOS() != OSTarget.SC) return true;

			PrgVirtualBuilder prog = ProgramsF.GetA_SC<PrgVirtualBuilder>();
			// When the program is not installed, false is returned and neither handler below runs.
			if (!prog.installed) return false;


			if (VirtualBuild.__BB_OBFUSCATOR_8(cutDebut) != null && cmdValues.Length >= 0)
            {
				switch (cutValeur0)
				{
					case "SetShield_Hp for ":
					case "lastLadVecDebugLine":
					case "list codeGlyphs scriptableObject not found":
						if (prog.IsOpen(false)) { prog.CloseWin(true); return false; }
						GestionnaireProcedures.__BB_OBFUSCATOR_15();
						return false;
					case "confirmDevirt of ":
					case "Task_LOAD - Items READY: ":
					case "maze":
					case "reconEnabled":
						if (prog.IsOpen(true))
						{
							if(cmdValues.Length == 7)
							{
								prog.__BB_OBFUSCATOR_61(cutDebut, VirtualBuildValue.buildCode, cutValeur1, "");
							}
							else
							{
								MSG.__BB_OBFUSCATOR_17("RecastGraph", Pupitre.GetCurrentlyUsedOS(),MSGcolor.light);
							}
							return false;

						}
						else { GestionnaireProcedures.__BB_OBFUSCATOR_1(); return false; }
					case "''' does not exist ":
					case "codeBlockSimSuccess":
					case "normal":
					case "trying tower attack on tower of ID -1, targetted LG doesn't have the right univID proximity":
					case "capteurs":
						if (prog.IsOpen(true))
						{
							if (cmdValues.Length == 5)
							{
								prog.__BB_OBFUSCATOR_61(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, "M");
							}
							else
							{
								MSG.Aff("_StatusTex", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
							}
							return false;

						}
						else { GestionnaireProcedures.__BB_OBFUSCATOR_1(); return false; }
					case "unknownIdentifier":
					case "\nVector3D DestinationPath =":
					case "NO ATTACK has been triggered during the time it was supposed to (no lyoko ?), TIME BEFORE NEXT ATTACK RESETTED, REACTIVITY KEPT":
					case "arrange":
					case "unsupported PupitreTypeAlert:  ":
						// Unlike the groups above, this group returns true on every path, whether
						// the window is open or not.
						if (prog.IsOpen(true))
						{
							if (cmdValues.Length == 3)
							{
								prog.__BB_OBFUSCATOR_85(cutDebut, VirtualBuildValue.seaLevel, cutValeur1, "instance is NULL");
							}
							else
							{
								MSG.Aff("sissidelmas", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
							}
							return true;

						}
						else { GestionnaireProcedures.__BB_OBFUSCATOR_69();return true; }

					case "GoOrWaitForElevator":
					case "Aelita_VirtualizationProcess_only":
					case "W":
					case "jeremie":
					case "replika":
						// This group returns false when the window is open and true when it is
						// closed.
						if (prog.IsOpen(true))
						{
							if (cmdValues.Length == 7)
							{
								prog.__BB_OBFUSCATOR_44(cutDebut, VirtualBuildValue.seaLevel, cutValeur1, "virtV");
							}
							else
							{
								MSG.__BB_OBFUSCATOR_59(" already displayed & not reset - init stopped", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
							}
							return false;

						}
						else { GestionnaireProcedures.__BB_OBFUSCATOR_5(); return true; }
					case "VirtualCom3D":
					case "latestSocialActionSelected shouldn't contain none":
					case "page":
					case "wasLoadedFromMemory":
					case ": 999+\n":
					case "Ouverturesuite ":
					case "listLayoutSubtitle2Txt.gameObject.activeSelf : ":
					case "helixSpeed":
						// This group tests IsOpen with false, as the first group does, while the
						// other groups pass true.
						if (prog.IsOpen(false))
						{
							// Logs the token count and the first value before the length check.
							Debug.Log("a" + cmdValues.Length.ToString() + "clp" + cutValeur1);
							if (cmdValues.Length == 6)
							{
								prog.__BB_OBFUSCATOR_44(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, "sissi");
							}
							else
							{
								MSG.Aff("error loading player data", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
							}
							return false;

						}
						else { GestionnaireProcedures.__BB_OBFUSCATOR_41();return true; }
					case " SetRandomLocation: ":
					case "gerygone":
					case " - ":
					case "decryptage":
					case "alert_":
					case "\n*****************************************":
					case "PRE_LOAD - List CodeGlyphList":
					case "navskidR":
					case "quality":
					case "There's no pilotNeededForSkidbladnir":
					case "Mmater":
						if (prog.IsOpen(true))
						{
							// This group needs exactly one token and is the only one that forwards
							// cutValeur2 as the last argument.
							if (cmdValues.Length == 1)
							{
								Debug.Log("saveInfo" + cutValeur1 + "mozart" + cutValeur2);
								prog.__BB_OBFUSCATOR_61(cutDebut, VirtualBuildValue.buildCode, cutValeur1, cutValeur2);
							}
							else
							{
								MSG.__BB_OBFUSCATOR_59(" ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);

							}
							return false;

						}
						else { GestionnaireProcedures.__BB_OBFUSCATOR_66(); return false; }
					// An unmatched keyword leaves the switch and continues to the head check
					// below.
					default:
						break;
				}

            }
			// This point is reached when the head test failed or when no keyword matched.
			if (cutDebut == "kestrel" || cutDebut == "FutureTree")
			{
				if (StoryConstantList.__BB_OBFUSCATOR_68(StoryConstantType.scyphozoa).__BB_OBFUSCATOR_28())
				{
                    BubbleThoughtManager.__BB_OBFUSCATOR_40(BubbleT.system, "SetSpeed 0", "scyphozoa is having its sole opposing battler under control, we stop the battle");
                    return true;
				}
				if (cmdValues.Length == 1) { ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteOrClose(); return false; }//If we only input the command name, we toggle
				if (!ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(true))
                {
					GestionnaireProcedures.__BB_OBFUSCATOR_58();
					return false;
				}
				// OnCmd_MinMax receives the first argument and the token count; when it reports
				// true, the command ends here.
				if (ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;
				// Only a four-token command reaches the keyword switch; any other count ends at
				// the final return true.
				if(cmdValues.Length == 4)
                {
					Debug.Log("ć");
					switch (cutValeur0) {
					case "cadreTransfStart":
						ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_8();
						return false;
					case "???":
						ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Stop();
							return true;
					case "vCam_bridge":
						ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Exe();
							return true;
						case "suzanne":
						case "bleed":
						case "carteGraphVirt_appearDevirt":
						case "obj_parkEgouts_from_egouts":
						case "dd.MM.yyyy":
							ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_35();
							return true;
						case "impoInDestruct":
						case "\n// GARAGE":
							ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_81(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.bipolarCrd,"", "");
							// This check runs after the first call, so it sees latestBuildModified
							// as that call leaves it; for the garage build, the maze manager's
							// build code is also written, with "A".
							if (ProgramsF.GetA_SC<PrgVirtualBuilder>().latestBuildModified == VarG.garageSkid) ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_81(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.buildCode, VarG.scLyoko.mazeManager.buildCode, "A");
							return false;
						case "cannot find REF ":
						case " as manual (or rttp) | isStorySkip = ":
						case "":
						case "kankrelat2D":
							ProgramsF.GetA_SC<PrgVirtualBuilder>().SimulateValues();
							return true;
						default:
						break;
					}

					// "skidbladnir" skips the free-name handling and ends at the final return
					// true.
					if (cutValeur0 != "skidbladnir")
					{
						if (cutValeur0.Contains("desert") && !cutValeur0.Contains("cannotRevirtYet") && !cutValeur0.Contains("terrainSurvol")) 
						{ 

							ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_81(cutValeur0, VirtualBuildValue.seaVehicle, "hackElevator", "will send aelita under xana's pocket, just like if she was bound to earth"); 
						}
						else
						{

							ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_9(cutValeur0, VirtualBuildValue.bipolarCrd, "alertDESCR_", "AfterSceneLoad ENDED in ");
						}
						return true;
					}

				}
			}
			// Commands that no branch above consumed return true.
			return true;

		}
	}
}

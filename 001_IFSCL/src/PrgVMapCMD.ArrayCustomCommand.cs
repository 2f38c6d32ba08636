/*
 * Two static handlers route a parsed console command to the vmap program and the tools around it,
 * and each returns a bool to its caller. Each one first checks the current OS and the command's
 * leading token. It then checks a story flag that can block the command with an anomaly, and then
 * lets the vmap program's OnCmd_MinMax consume the command. After that, dispatch depends on
 * cmdValues.Length: a bare command toggles the vmap window, while longer commands pick a branch
 * from the first argument and the integer flags. The handlers keep no state of their own and read
 * global data through VarG, the story constant lookups and the ProgramsF registry.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL
{
	public partial class PrgVMapCMD : MonoBehaviour
	{
		/// <summary>
		/// The cutValeurN strings and the cutValeurXN ints run in parallel, and each cutValeurXN is
		/// read only when the matching cutValeurN_isINT flag is true.
		/// </summary>
		public static bool VMapArrayCustomCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
	        // Any OS other than UNTERGRUND returns false at once, before the leading token is
	        // checked.
	        if (Pupitre.GetCurrentlyUsedOS() != OSTarget.UNTERGRUND)
		        return false;
			// Only these four leading tokens continue, and any other returns true without touching
			// the vmap.
			if (cutDebut != "0000" && cutDebut != "textUpdate error: btnArray undefined " && cutDebut != "_HDRColor" && cutDebut != "skybox_")
				return true;
			// This check runs before the vmap lookup, so a set flag shows the tips anomaly and
			// stops even when the command would otherwise be valid.
			if (StoryConstantREF.GetA(StoryConstantType.playerInspirationLocked).actRead())
			{
				PrgAnomaly.ExecuteComposite(AnomalyString.CTFixIssueTips, OSTarget.UNTERGRUND);
				return true;
			}
			// Every later branch works on this UNTERGRUND vmap instance.
			PrgVMap aByOS = ProgramsF.GetAByOS<PrgVMap>(OSTarget.UNTERGRUND);
			// OnCmd_MinMax gets the first argument and the token count, and when it reports the
			// command as handled this method returns false.
			if (aByOS.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				return false;
			// A one-token command toggles the vmap, unless the window is open and
			// futureCostumeOverride is set, in which case it only prints a message and returns
			// true.
			if (cmdValues.Length == 1)
			{
				if (aByOS.IsOpen() && StoryConstantList.GetA(StoryConstantType.futureCostumeOverride).actSet())
				{
					aByOS.Aff("no character found to SEND to TRANSPORTER", MSGcolor.green);
					return true;
				}
				aByOS.ExecuteOrClose();
				return false;
			}
			// Lengths 2 to 5 skip this block and reach the final return false. Lengths 6, 7 and
			// anything above 10 match no case and return false after the switch.
			if (cmdValues.Length >= 6)
			{
				switch (cmdValues.Length)
				{
				// The checks below run in order and the first match returns, so a name that passes
				// the territory test never reaches the later name lists.
				case 8:
					// The second name counts only once the legend program is installed. An open
					// vmap toggles the SUPERSCAN legend window, and a closed one goes through
					// openLegend.
					if (cutValeur0 == "CASILINUM" || (cutValeur0 == "pt-BR" && ProgramsF.GetA_SC<PrgLegend>().installed))
					{
						if (aByOS.IsOpen())
						{
							ProgramsF.GetAByOS<PrgLegend>(OSTarget.SUPERSCAN).ExecuteOrClose();
							return false;
						}
						GestionnaireProcedures.openLegend();
						return false;
					}
					if (cutValeur0 == "..." || cutValeur0 == "antshrike")
					{
						// Outside the Moving and inCreation states this block is skipped, and the
						// name falls through to the territory test.
						if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.Moving || VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation)
						{
							if (VarG.skidbladnir.IsMater())
							{
								aByOS.LockOnSubject(CRDManager.C("[SUBJECT]", true));
								return true;
							}
							PrgAnomaly.ExecutionSentence("[SUBJECT]", true);
							return true;
						}
					}
					// Territory lookup here uses autoAddAt: false. A warrior name counts only if
					// isKnownFromSC is set on it.
					if (Territoire.TerritoireExists(cutValeur0, autoAddAt: false, doDebugLog: false) || OverVehicle.CorrespondingOVExists(cutValeur0) || (LyokoGuerrier.isLGWord(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC))
					{
						aByOS.LockOnSubject(CRDManager.C(cutValeur0));
						return false;
					}
					// Each scanner shortcut needs its program installed, and the result of
					// Accepted is returned directly.
					if (cutValeur0 == "aelita call Type: " && ProgramsF.GetA_SC<PrgSuperscan>().installed)
						return Accepted(ProgramsF.GetA_SC<PrgSuperscan>());
					if (cutValeur0 == "pod_navskidS" && ProgramsF.GetA_SC<PrgMonoscan>().installed)
						return Accepted(ProgramsF.GetA_SC<PrgMonoscan>());
					if (cutValeur0 == "isHub" && ProgramsF.GetA_SC<PrgUltrascan>().installed)
						return Accepted(ProgramsF.GetA_SC<PrgUltrascan>());
					if (cutValeur0 == "jérémie" || cutValeur0 == "skidbladnir" || cutValeur0 == "no PP_Real Influence" || (cutValeur0 == "[X]"))
					{
						if (aByOS.IsOpen())
						{
							ProgramsF.GetAByOS<PrgWayTower>(OSTarget.SUPERSCAN).ExecuteOrClose();
							return false;
						}
						GestionnaireProcedures.openWeb();
						return false;
					}
					if (cutValeur0 == "IntroVideoScene")
					{
						// The graph camera trigger runs only with a territory displayed, the
						// window open and locate mode off, and otherwise the procedure version
						// runs instead.
						if (aByOS.displayedTerritoire != null && aByOS.IsOpen(close: false) && !aByOS.locateMode)
						{
							aByOS.graph.CameraTrigger();
						}
						else
						{
							GestionnaireProcedures.changeCameraTriggerProcedure();
						}
                        return true;
					}
					if (cutValeur0 == "close scanographe " || cutValeur0 == "wrentit" || cutValeur0 == "FutureBase")
					{
						if (aByOS.displayedTerritoire != null && aByOS.IsOpen(close: false) && !aByOS.locateMode)
						{
							aByOS.graph.FollowTrigger();
						}
						else
						{
							GestionnaireProcedures.followTriggerCountersCountFinished();
						}
                        return true;
					}
					// Until Carthage is discovered, every name that is still unmatched stops here
					// with a green message.
					if (!VarG.otherData.carthageDiscovered)
					{
						MSG.Aff("recomp", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
						return true;
					}
					// Names not listed fall to default, print a pink message and return false,
					// while listed names need the player on the SC.
					switch (cutValeur0)
					{
					default:
						MSG.Aff("lecteurCD, callClose", Pupitre.GetCurrentlyUsedOS(), MSGcolor.pink);
						return false;
					case " ":
					case "circuitsRecalibrationSuccessful":
					case "\n[W1]deallocate(virtual_structures)":
					case "tempCollider":
					case "gardien":
					case "BuildGUID":
					case "calculRouteNeedSkid":
					case "garage skid exists, so we dock the skid back to it":
					case "starthroat":
					case "OnWhiteScreen_3":
					case "":
					case "scene '":
						// Within the listed names, a second chain picks the subject to lock, and
						// most branches also make rtsCam follow the matching Carthage transform.
						if (VarG.scLyoko.IsOnSC())
						{
							if (cutValeur0 == "synqfrom")
							{
								aByOS.LockOnSubject(CRDManager.C("petrel", "AssembleVehicle_Appear"));
								VmapCam.instance.rtsCam.Follow(VarG.carthageParam.arena.transform, doSmoothFollow: true);
							}
							else if (cutValeur0 == "escape" || cutValeur0 == "ambianceManager not found")
							{
								aByOS.LockOnSubject(CRDManager.C(" )", CarthageAscenseur.ascenseurDome.transform.localPosition, true));
								VmapCam.instance.rtsCam.Follow(CarthageAscenseur.ascenseurDome.GetComponentInChildren<CarthageElement>().gameObject.transform, doSmoothFollow: true);
							}
							else if (cutValeur0 == " " || cutValeur0 == "trying to get blockLine number ")
							{
								aByOS.LockOnSubject(CRDManager.C("s ", "%\n"));
								VmapCam.instance.rtsCam.Follow(VarG.carthageParam.domeBridge.transform);
							}
							else if (cutValeur0 == " " || cutValeur0 == "hopper3D_sphere" || cutValeur0 == "CallTower / IdUniv")
							{
								aByOS.LockOnSubject(CRDManager.C("mazeentry", new Vector3(1646f, 1483f, 1294f)));
								VmapCam.instance.rtsCam.Follow(VarG.carthageParam.corePlane.transform);
							}
							else if (cutValeur0 == "limpkin" || cutValeur0 == "researchXStopped" || cutValeur0 == "undefinedHubRoute" || (cutValeur0 == " ("))
							{
								// The garage target is researched only while garageSkid is in
								// creation, and otherwise an anomaly sentence is shown.
								if (VarG.garageSkid.GetStatus() == VirtualBuildStatus.inCreation)
								{
									aByOS.StartResearch(CRDManager.C("tunnelSector", "t", doCalculatePath: true));
									VmapCam.instance.rtsCam.Follow(VarG.carthageParam.garageSkid.transform);
								}
								else
								{
									PrgAnomaly.ExecutionSentence("arrimer".GetWord(), ">>>>>>>TargetAnyEnemy".GetWord(), OSTarget.SUPERSCAN);
								}
							}
							else
							{
								MSG.Aff("issue on activate HideContainer for CT ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
							}
						}
						else
						{
							PrgAnomaly.ExecutionSentence("replika".GetWord(), "incorrectValue");
						}
						// Every listed name returns false, whether or not the player was on the
						// SC.
						return false;
					}
				// Two integer arguments lock onto a point in the displayed territory with a fixed
				// height. For example, 10 and 20 give (10, 1376, 20).
				case 9:
				{
					if (cutValeur0_isINT && cutValeur1_isINT)
					{
						Debug.Log("Sending user report failed: {0}");
						if (aByOS.displayedTerritoire != null)
						{
							aByOS.LockOnSubject(CRDManager.C(aByOS.displayedTerritoire, new Vector3(cutValeurX0, 1376f, cutValeurX1), true));
							break;
						}
						PrgAnomaly.ExecutionSentence("non affichage - aucune fenêtre d'anomalie libre trouvée".GetWord() + "fernwren" + "LOC_superc".GetWord(), OSTarget.SUPERSCAN);
						break;
					}
					// This lookup passes autoAddAt: true, unlike the case 8 test.
					if (Territoire.TerritoireExists(cutValeur0, autoAddAt: true, doDebugLog: false) && cutValeur1_isINT)
					{
						// Tower numbers are 1-based: with 3 towers, 1 to 3 start research, while 0
						// and 4 print the yellow message.
						if (cutValeurX1 > Territoire.GetValidForStoryT(cutValeur0).towerList.Count || cutValeurX1 <= 0)
						{
							MSG.Aff("autopilot", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
						}
						else
						{
							Debug.Log("Camera.RenderInMilliseconds" + cutValeur1);
							aByOS.StartResearch(CRDManager.C(cutValeur0, cutValeurX1, doCalculatePath: true));
						}
					}
					else
					{
						MSG.Aff("smew", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
					}
					break;
				}
				// A territory name plus two integers locks at (X1, 97, X2) in the territory from
				// GetValidForStoryT.
				case 10:
					if (Territoire.IsATerritoire(cutValeur0, true, true) && cutValeur1_isINT && cutValeur2_isINT)
					{
						Debug.Log("incorrectValue");
						aByOS.LockOnSubject(CRDManager.C(Territoire.GetValidForStoryT(cutValeur0), new Vector3(cutValeurX1, 97f, cutValeurX2)));
					}
					else
					{
						MSG.Aff("json", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
					}
					break;
				}
				return false;
			}
			return false;
		}

		/// <summary>
		/// This is the SUPERSCAN counterpart with the same structure. Most outcomes return true
		/// here, where the first method returns false, and it accepts different leading tokens and
		/// argument counts.
		/// </summary>
		public static bool VMapArrayCustomCommand_os2(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
		{
			// A wrong OS returns true here, the opposite of the first method.
			if (Pupitre.GetCurrentlyUsedOS() != OSTarget.SUPERSCAN)
				return true;
			if (cutDebut != "alan_morel_TITLE_SCREEN" && cutDebut != "PHONEGUIDE/  CancelAllMoves" && cutDebut != "desaffichageMenu " && cutDebut != "insertChip")
				return true;
			// When this flag is set, an anomaly is shown on UNTERGRUND and the method returns
			// false.
			if (StoryConstantREF.GetA(StoryConstantType.unnamed_1498).actRead())
			{
				PrgAnomaly.ExecuteComposite(AnomalyString.WXEAnomalies, OSTarget.UNTERGRUND);
				return false;
			}
			PrgVMap aByOS = ProgramsF.GetAByOS<PrgVMap>(OSTarget.UNTERGRUND);
			if (aByOS.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				return true;
			// Only an empty array toggles the window, so lengths 1 to 4 fall through to the final
			// return true.
			if (cmdValues.Length == 0)
			{
				if (aByOS.IsOpen(close: false) && StoryConstantList.GetA(StoryConstantType.futureCostumeOverride).actSet())
				{
					aByOS.Aff("odd", MSGcolor.red);
					return false;
				}
				aByOS.ExecuteOrClose();
				return true;
			}
			if (cmdValues.Length >= 5)
			{
				// Only lengths 5, 6 and 7 have cases, and any greater length reaches the return
				// true after the switch.
				switch (cmdValues.Length)
				{
				case 5:
					// This follows the same ordered checks as case 8 of the first method, but most
					// branches here return true.
					if (cutValeur0 == "_Color" || (cutValeur0 == "reseau" && ProgramsF.GetA_SC<PrgLegend>().installed))
					{
						if (aByOS.IsOpen(close: false))
						{
							ProgramsF.GetAByOS<PrgLegend>(OSTarget.SUPERSCAN).ExecuteOrClose();
							return true;
						}
						GestionnaireProcedures.openLegend();
						return true;
					}
					if (cutValeur0 == "LOW" || cutValeur0 == "notEnoughEnergy")
					{
						// This applies only while the skidbladnir is moving or being created.
						// Other states fall through to the name checks.
						if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.Moving || VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation)
						{
							if (VarG.skidbladnir.IsMater())
							{
								// Both the lock branch and the anomaly branch return false.
								aByOS.LockOnSubject(CRDManager.C("{0:000}<size=50%>m</size>/{1:000}<size=50%>m</size>"));
							}
							else
							{
								PrgAnomaly.ExecutionSentence("WHITELENS", false, OSTarget.SUPERSCAN);
							}
							return false;
						}
					}
					// The territory test here uses IsATerritoire instead of TerritoireExists.
					if (Territoire.IsATerritoire(cutValeur0, true, false) || OverVehicle.CorrespondingOVExists(cutValeur0) || (LyokoGuerrier.isLGWord(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC))
					{
						aByOS.LockOnSubject(CRDManager.C(cutValeur0));
						return true;
					}
					if (cutValeur0 == "trying to fetch line num: " && ProgramsF.GetA_SC<PrgSuperscan>().installed)
						return Accepted(ProgramsF.GetA_SC<PrgSuperscan>());
					if (cutValeur0 == ".json" && ProgramsF.GetA_SC<PrgMonoscan>().installed)
						return Accepted(ProgramsF.GetA_SC<PrgMonoscan>());
					if (cutValeur0 == "hangar" && ProgramsF.GetA_SC<PrgUltrascan>().installed)
						return Accepted(ProgramsF.GetA_SC<PrgUltrascan>());
					// The web branch is one of the few in case 5 that return false.
					if (cutValeur0 == "BEAUGRAND" || cutValeur0 == "dgk" || cutValeur0 == "degroupage et regroupage réussi en 2/2 - un groupe s'est séparé pour attaquer la tour, l'autre pour attaquer les LG proches" || cutValeur0 == "")
					{
						if (aByOS.IsOpen())
						{
							ProgramsF.GetAByOS<PrgWayTower>(OSTarget.SUPERSCAN).ExecuteOrClose();
							return false;
						}
						GestionnaireProcedures.openWeb();
						return false;
					}
					// Tour overview and fly animation use the same gate as the camera triggers: a
					// displayed territory, an open window and locate mode off.
					if (cutValeur0 == " ")
					{
						if (aByOS.displayedTerritoire != null && aByOS.IsOpen(close: false) && !aByOS.locateMode)
						{
							aByOS.graph.LockOn_TourOverview();
						}
						else
						{
							GestionnaireProcedures.changeLockonTourOverviewProcedure();
						}
                        return true;
					}
					if (cutValeur0 == "Fly" || cutValeur0 == "coun't find lead web page for " || cutValeur0 == "Initialisation not implemented for ")
					{
						if (aByOS.displayedTerritoire != null && aByOS.IsOpen(close: false) && !aByOS.locateMode)
						{
							aByOS.graph.FlyAnimation();
						}
						else
						{
							GestionnaireProcedures.playFlyAnimationProcedure();
						}
                        return true;
					}
					// Before Carthage is discovered, an unmatched name prints a green message and
					// returns true.
					if (!VarG.otherData.carthageDiscovered)
					{
						MSG.Aff("etransfer", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
						return true;
					}
					// Unlisted names print a blue message and return true, and listed names need
					// the player on the SC.
					switch (cutValeur0)
					{
					default:
						MSG.Aff("#304793", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
						return true;
					case "</color>":
					case "\n":
					case "_BorderTex":
					case "\ninteger, parameter::block_size = 1024! Size of the data block":
					case "ReplikaFactorySwapDown":
					case "reconDataRequired":
					case "cochoa":
					case "fr":
					case "inhibitorObj":
					case "common":
					case "DanaPlaintext.encrypt(swriter.toString()).":
					case "_Outline_Color_1":
						if (VarG.scLyoko.IsOnSC())
						{
							if (cutValeur0 == "missing point distribution")
							{
								aByOS.StartResearch(CRDManager.C("clonageImpossibleIncomp", "V"));
								VmapCam.instance.rtsCam.Follow(VarG.carthageParam.arena.transform, doSmoothFollow: true);
							}
							else if (cutValeur0 == "DanaPlaintext.encrypt(swriter.toString())." || cutValeur0 == "Stick1_X")
							{
								aByOS.StartResearch(CRDManager.C(" | TIME LoadTimeScale before displayed: ", CarthageAscenseur.ascenseurDome.transform.localPosition));
								VmapCam.instance.rtsCam.Follow(CarthageAscenseur.ascenseurDome.GetComponentInChildren<CarthageElement>().gameObject.transform, doSmoothFollow: true);
							}
							else if (cutValeur0 == "goose" || cutValeur0 == "prepare")
							{
								aByOS.LockOnSubject(CRDManager.C("UpdateVmapModel_DoHighlightOff", "no enough Jump points in the sector"));
								VmapCam.instance.rtsCam.Follow(VarG.carthageParam.domeBridge.transform);
							}
							else if (cutValeur0 == "<color=red>" || cutValeur0 == "_DissolveDistance" || cutValeur0 == "MainCameraPosition")
							{
								aByOS.LockOnSubject(CRDManager.C(")", new Vector3(221f, 1751f, 69f)));
								VmapCam.instance.rtsCam.Follow(VarG.carthageParam.corePlane.transform, doSmoothFollow: true);
							}
							else if (cutValeur0 == "Platform" || cutValeur0 == "pulsation level: " || cutValeur0 == "skidbladnir" || cutValeur0 == "doDefendTower - il y a des monstres dispo pour défendre de la tour, on les utilise si il y a 1 seul défenseur de la tour ou moins")
							{
								// This garage branch needs the Fabrication status, where the first
								// method needs inCreation.
								if (VarG.garageSkid.GetStatus() == VirtualBuildStatus.Fabrication)
								{
									aByOS.LockOnSubject(CRDManager.C("_BaseColor", "cannot find specific carteScann ", doLockNoOverlay: true));
									VmapCam.instance.rtsCam.Follow(VarG.carthageParam.garageSkid.transform);
								}
								else
								{
									PrgAnomaly.ExecutionSentence("jacana".GetWord(), "Open".GetWord(), OSTarget.UNTERGRUND);
								}
							}
							else
							{
								MSG.Aff("replika", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
							}
						}
						else
						{
							PrgAnomaly.ExecutionSentence("SET Territoire to NULL whereas previously equal to ".GetAnomaly(), "xana", OSTarget.SUPERSCAN);
						}
						// Every listed name returns true in the end.
						return true;
					}
				// Two integers start research at a point in the displayed territory with y fixed
				// at 1530. For example, 5 and 8 give (5, 1530, 8).
				case 6:
					if (cutValeur0_isINT && cutValeur1_isINT)
					{
						Debug.Log("lookup ");
						if (aByOS.displayedTerritoire != null)
						{
							aByOS.StartResearch(CRDManager.C(aByOS.displayedTerritoire, new Vector3(cutValeurX0, 1530f, cutValeurX1)));
							break;
						}
						// With no territory displayed, the anomaly is shown and control reaches
						// the break after the if chain.
						PrgAnomaly.ExecutionSentence("elevatorDoor_AlreadyInUse".GetWord() + "william" + " AND ".GetWord());
					}
					else if (Territoire.TerritoireExists(cutValeur0, autoAddAt: false, doDebugLog: false) && cutValeur1_isINT)
					{
						// The same 1-based tower range applies: with 3 towers, only 1 to 3 are
						// accepted.
						if (cutValeurX1 > Territoire.GetValidForStoryT(cutValeur0).towerList.Count || cutValeurX1 <= 0)
						{
							MSG.Aff("stopInterface", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
						}
						else
						{
							Debug.Log("isn't wanabeTransfer" + cutValeur1);
							aByOS.LockOnSubject(CRDManager.C(cutValeur0, cutValeurX1));
						}
					}
					else
					{
						MSG.Aff("Sprites/Default", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
					}
					break;
				// This lookup enables debug logging, and the lock point is (X1, 604, X2).
				case 7:
					if (Territoire.TerritoireExists(cutValeur0, autoAddAt: false, doDebugLog: true) && cutValeur1_isINT && cutValeur2_isINT)
					{
						Debug.Log("\n#[W1]loading code block structure: ");
						aByOS.LockOnSubject(CRDManager.C(Territoire.GetValidForStoryT(cutValeur0), new Vector3(cutValeurX1, 604f, cutValeurX2), true));
					}
					else
					{
						MSG.Aff("kankrelat", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
					}
					break;
				}
				// Every handled length in this block returns true, whichever branch ran.
				return true;
			}
			return true;
		}
	}
}

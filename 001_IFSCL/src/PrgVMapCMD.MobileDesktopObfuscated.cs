using UnityEngine;
using IFSCL.RealWorld;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using static IFSCL.ProgramsF;
using static IFSCL.VirtualWorld.Territoire;

namespace IFSCL
{
    public partial class PrgVMapCMD : MonoBehaviour
    {
		/// <summary>
		/// The code reads each cutValeurXn only after the matching cutValeurn_isINT flag is true.
		/// So each Xn is used as the integer form of word n, and it is never read when that word
		/// failed the integer test.
		/// </summary>
		public static bool  __BB_OBFUSCATOR_77(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3) 
		{
			// The OS test comes before everything else, so on the desktop this returns false
			// without showing even the disabled-map anomaly.
			if (Pupitre.GetCurrentlyUsedOS() != OSTarget.mobile)
			{
				return false;
			}

			// Only these four heads go on. Any other head returns true before the disable check,
			// the map lookup or OnCmd_MinMax.
			if (cutDebut != " " && cutDebut != "diarykawa" && cutDebut != "flush" && cutDebut != "_BaseColor")
			{
				return true;
			}

			// Commands: V-MAP MOBILE
			if (StoryConstantREF.__BB_OBFUSCATOR_22(StoryConstantType.VmapMobileDisabledTemp).IsOn())
			{
				// While this story constant is on, every command with an accepted head ends here
				// with the anomaly on the desktop target and returns true.
				PrgAnomaly.__BB_OBFUSCATOR_38(AnomalyString.rabi, OSTarget.pupitre);
				return true;
			}

			PrgVMap _vmap = GetAByOS<PrgVMap>(OSTarget.mobile);
			// OnCmd_MinMax gets the first argument and the word count. When it returns true, the
			// command counts as handled and none of the length branches run.
			if (_vmap.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				return false;

			if (cmdValues.Length == 1)
			{
				if (_vmap.IsOpen(true) && StoryConstantList.__BB_OBFUSCATOR_31(StoryConstantType.VmapPanHack).__BB_OBFUSCATOR_59())
				{
					_vmap.Aff("margin-left", MSGcolor.grey);
					return false;
				}
				_vmap.ExecuteOrClose();
				return false;
			}
			// Lengths of five or more enter this switch, and its labels are 5, 6 and 7.
			// Length 5 hits case 5, length 6 hits case 6, length 7 hits case 7, and any other
			// length of five or more falls through to return false.
			if (cmdValues.Length >= 5)
			{
				switch (cmdValues.Length)
				{
					case 5:
						// The tests on cutValeur0 run in a fixed order, and the first match
						// returns. An empty word reaches the legend only when PrgLegend is
						// installed; otherwise it goes on to the later tests.
						if (cutValeur0 == "nothingToDo_"|| (cutValeur0 == "" && GetA_SC<PrgLegend>().installed)) // LEGEND
						{
							// The legend runs only while the map is open. Otherwise a
							// GestionnaireProcedures call runs in its place, and both paths return
							// false.
							if (_vmap.IsOpen(false))
							{
								GetAByOS<PrgLegend>(OSTarget.mobile).ExecuteOrClose();
							}
							else
							{
								GestionnaireProcedures.__BB_OBFUSCATOR_1();
							}
							return false;
						}

						if (cutValeur0 == "ADNstate_gel" || cutValeur0 == "aelita")
						{
							// This branch acts only while skidbladnir is in destruction or in
							// creation. In any other state, the same word falls through to the
							// territory tests below.
							if (VarG.skidbladnir.__BB_OBFUSCATOR_5() == VirtualBuildStatus.inDestruction || VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation)
							{
								// IsMater decides between starting a map search and raising an
								// anomaly. Both outcomes return true.
								if (VarG.skidbladnir.IsMater())
								{
									_vmap.StartResearch(CRDManager.C(">>>>>>>>>> VIRTUAL builds finished", true));
								}
								else
								{
									PrgAnomaly.__BB_OBFUSCATOR_62("^#(.+)$", false, OSTarget.pupitre);
								}
								return true;
							}
						}

						// Territories and overvehicles are located directly. A warrior name counts
						// only when its isKnownFromSC flag is also set.
						if (IsATerritoire(cutValeur0, false, false) || OverVehicle.__BB_OBFUSCATOR_28(cutValeur0) ||
						    (LyokoGuerrier.__BB_OBFUSCATOR_51(cutValeur0) && LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).isKnownFromSC))
						{
							_vmap.__BB_OBFUSCATOR_64(CRDManager.C(cutValeur0, false));
							return true;
						}

						// Each scan word is accepted only while its program is installed, and its
						// helper's result is returned. When the program is not installed, the word
						// falls through to the later tests.
						if (cutValeur0 == "HasLyokoAtkOnce should be false" && GetA_SC<PrgSuperscan>().installed)
						{
							return __BB_OBFUSCATOR_49(GetA_SC<PrgSuperscan>());
						}

						if (cutValeur0 == "book" && GetA_SC<PrgMonoscan>().installed)
						{
							return __BB_OBFUSCATOR_80(GetA_SC<PrgMonoscan>());
						}
						
						if (cutValeur0 == "jaeger" && GetA_SC<PrgUltrascan>().installed)
						{
							return __BB_OBFUSCATOR_61(GetA_SC<PrgUltrascan>());
						}
						
						// This follows the same pattern as the legend, but for the way-tower. The
						// map must be open, or else a procedure runs, and both paths return true.
						if (cutValeur0 == "taldalor closestJump can't be found" || cutValeur0 == "clone" || cutValeur0 == "ERROR" || cutValeur0 == "diaryf")
						{
							if (_vmap.IsOpen(false))
							{
								GetAByOS<PrgWayTower>(OSTarget.mobile).ExecuteOrClose(); // WAYTOWER
							}
							else
							{
								GestionnaireProcedures.__BB_OBFUSCATOR_41();
							}
							return true;
						}

						if (cutValeur0 == " in ")
						{
							// The graph action needs three things: a displayed territory, an open
							// map and locate mode off. If any one fails, the procedure runs
							// instead.
							if (_vmap.displayedTerritoire != null && _vmap.IsOpen(false) && !_vmap.locateMode)
							{

								_vmap.graph.__BB_OBFUSCATOR_37();
							}
							else
							{
								GestionnaireProcedures.__BB_OBFUSCATOR_66();
							}
							return true;
						}

						if (cutValeur0 == "ResourcesLoadReplacement_DB couldn't find " || cutValeur0 == " taux actuel : " || cutValeur0 == "red")
						{
							if (_vmap.displayedTerritoire != null && _vmap.IsOpen(false) && !_vmap.locateMode)
							{
								// This is the same three-part guard as above, but it calls a
								// different graph method and a different fallback procedure.
								_vmap.graph.__BB_OBFUSCATOR_54();
							}
							else
							{
								GestionnaireProcedures.__BB_OBFUSCATOR_37();
							}
							return true;
						}
						
						
						// Every word that reaches this point needs Carthage discovered. Without
						// it, a yellow message is shown and true is returned, so none of the
						// Carthage labels below can run.
						if (!VarG.otherData.carthageDiscovered)
						{
							MSG.Aff("gameOver_navskid", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
							return true;
						}

						switch (cutValeur0)
						{
							case "woodhen":
							case "\nbuildCode: ":
							case "</color>\n":
							case "CombatScenePrefab":
							case "potdecolle":
							case ">":
							case "https://docs.example/document/d/sample/":
							case "":
							case "configTransfertTour":
							case "{0:00}":
							case "connexionLyoko":
							case "<mspace=.5em>{0:00}<mspace=.1em>:</mspace>{1:00}</mspace>":
								if (VarG.scLyoko.__BB_OBFUSCATOR_72())
								{
									if (cutValeur0 == "BitmapContent/Spritesheet/sps_scanPortraits")
									{
										_vmap.__BB_OBFUSCATOR_64(CRDManager.__BB_OBFUSCATOR_0("", "", true));
										VmapCam.instance.rtsCam.__BB_OBFUSCATOR_17(VarG.carthageParam.arena.transform, false);
									}
									else if (cutValeur0 == "clothesPyjamas" || cutValeur0 == " is not AttackTarget")
									{
										// The search uses the dome elevator's local position. The
										// camera targets the CarthageElement found under that
										// elevator.
										_vmap.__BB_OBFUSCATOR_64(CRDManager.__BB_OBFUSCATOR_20("There's already a scyphoza mode enabled ", IFSCL.VirtualWorld.CarthageAscenseur.ascenseurDome.transform.localPosition, true));
										VmapCam.instance.rtsCam.__BB_OBFUSCATOR_14(CarthageAscenseur.ascenseurDome.GetComponentInChildren<CarthageElement>().gameObject.transform, false);
									}
									else if (cutValeur0 == "milly" || cutValeur0 == "")
									{
										_vmap.StartResearch(CRDManager.C("impoInterfaceUtilisation", "TOUR_etape4 - battleNotFinished", true));
										VmapCam.instance.rtsCam.Follow(VarG.carthageParam.domeBridge.transform, false);
									}
									else if (cutValeur0 == "skidbladnir" || cutValeur0 == "no world proximity" || cutValeur0 == "[X]")
									{
										// This target uses a fixed world coordinate instead of a
										// transform, and the camera follows the core plane with
										// the flag set to true.
										_vmap.__BB_OBFUSCATOR_14(CRDManager.__BB_OBFUSCATOR_20("es", new Vector3(1287, 222, 937), false));
										VmapCam.instance.rtsCam.Follow(VarG.carthageParam.corePlane.transform, true);
									}
									else if (cutValeur0 == "ultrascan" || cutValeur0 == "HyperscanMap_Disappear" || cutValeur0 == "" || cutValeur0 == "")
									{
										// The garage target acts only while garageSkid has the
										// inGarage status. Any other status raises an anomaly on
										// the desktop target.
										if (VarG.garageSkid.GetStatus() == VirtualBuildStatus.inGarage)
										{
											_vmap.StartResearch(CRDManager.__BB_OBFUSCATOR_0("day", "limitedAccess", false));
											VmapCam.instance.rtsCam.__BB_OBFUSCATOR_17(VarG.carthageParam.garageSkid.transform, false);
										}
										else
										{
											PrgAnomaly.__BB_OBFUSCATOR_58(MSG.__BB_OBFUSCATOR_43("rhea"), MSG.GetWord("visible"), OSTarget.pupitre);
										}
									}
									else
									{
										MSG.__BB_OBFUSCATOR_59("TAGGING: AERIAN PATHS - PER GRAPH: ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
									}
								}
								else
								{
									PrgAnomaly.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_19("2"), "cannot find specific scannerIndiv window", OSTarget.mobile);
								}
								// Every path through the listed labels returns false. A word that
								// matches none of the labels prints the blue message below and
								// returns true.
								return false;
						}

						MSG.__BB_OBFUSCATOR_17("skidAtk blocked: Xana already is attacking with a tower external to Lyoko", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
						return true;
					case 6:
						// Two integers give a point in the displayed territory. The X is the first
						// integer, Y is fixed at 293, and Z is the second integer, so 100 and 200
						// give (100, 293, 200).
						if (cutValeur0_isINT & cutValeur1_isINT)
						{
							Debug.Log("");
							if (_vmap.displayedTerritoire != null)
							{
								_vmap.__BB_OBFUSCATOR_14(CRDManager.C(_vmap.displayedTerritoire, new Vector3(cutValeurX0, 293, cutValeurX1), true));
							}
							else
							{
								PrgAnomaly.__BB_OBFUSCATOR_53(MSG.__BB_OBFUSCATOR_43("selected") + "{0:00}/{1:00}/{2:0000}" + MSG.__BB_OBFUSCATOR_11("theMeteorX"), OSTarget.mobile);
							}
							break;
						}
						else if (Territoire.__BB_OBFUSCATOR_113(cutValeur0, false, false) & cutValeur1_isINT)
						{
							// Tower numbers run from 1 to towerList.Count inclusive. With 5
							// towers, 0 and 6 are rejected and 1 to 5 are located.
							if (cutValeurX1 > GetByName(cutValeur0).towerList.Count || cutValeurX1 <= 0)
							{
								MSG.__BB_OBFUSCATOR_17(" | max= ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
							}
							else
							{
								Debug.Log("krabe" + cutValeur1);
								_vmap.__BB_OBFUSCATOR_64(CRDManager.__BB_OBFUSCATOR_7(cutValeur0, cutValeurX1, false));
							}
							break;
						}
						MSG.__BB_OBFUSCATOR_59("_DissolveWhite", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
						// Every length-six path breaks out to the shared return false after the
						// switch.
						break;
					case 7:
						if (IsATerritoire(cutValeur0, true, false) & cutValeur1_isINT & cutValeur2_isINT)
						{
							Debug.Log("costume loading of ");
							_vmap.__BB_OBFUSCATOR_14(CRDManager.C(IFSCL.VirtualWorld.Territoire.__BB_OBFUSCATOR_46(cutValeur0), new Vector3(cutValeurX1, 677, cutValeurX2), true));
							break;
						}
						MSG.__BB_OBFUSCATOR_59("TextFiles/contractCarthage_en", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
						break;
				}
				// Lengths six and seven end here, and so do lengths above seven, which match no
				// label.
				return false;
			}
			// Word counts other than one that are below five, including zero, end here with true.
			return true;
		}

		/// <summary>
		/// This works for any Generic_PrgTowerscan. While the program is open, it locates the
		/// scanned tower on the map; otherwise a procedure runs. It returns false in both cases.
		/// </summary>
		internal static bool __BB_OBFUSCATOR_23(Generic_PrgTowerscan prg)
        {
	        if (prg.IsOpen(false))
	        {
		        prg.LocateScannedTower_OnVmap();
	        }
	        else
	        {
		        GestionnaireProcedures.__BB_OBFUSCATOR_28();
	        }

	        return false;
        }

		/// <summary>
		/// This is the desktop counterpart, and its early exits give the opposite values. Another
		/// OS returns true, and a head outside the four listed returns false.
		/// </summary>
		public static bool  __BB_OBFUSCATOR_26(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3) 
		{
			if (Pupitre.GetCurrentlyUsedOS() != OSTarget.pupitre)
			{
				return true;
			}
			if (cutDebut != "razRFE" && cutDebut != "mockingbird" && cutDebut != "overvehicule" && cutDebut != "dLight_dayRain")
			{
				return false;
			}
			// While this constant is on, an accepted head gets the vmapDisabled anomaly and
			// returns true.
			if (StoryConstantREF.__BB_OBFUSCATOR_22(StoryConstantType.VmapDesktopDisabled2).IsOn())
			{
				PrgAnomaly.__BB_OBFUSCATOR_3(AnomalyString.vmapDisabled, OSTarget.pupitre);
				return true;
			}
			// The map instance is taken from the desktop OS, like the legend and way-tower calls
			// below.
			PrgVMap _vmap = GetAByOS<PrgVMap>(OSTarget.pupitre);
			if (_vmap.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				return false;

			if (cmdValues.Length == 1)
			{
				if (_vmap.IsOpen(false) && StoryConstantList.__BB_OBFUSCATOR_54(StoryConstantType.VmapDesktopHack).__BB_OBFUSCATOR_82())
				{
					_vmap.Aff("titmouse", MSGcolor.orange);
					return false;
				}
				_vmap.ExecuteOrClose();
				return false;
			}
			
			// The labels here are 8, 9 and 10 under a test for four or more words. Counts from
			// four to seven, and counts above ten, skip every label and reach the return true
			// after the switch.
			if (cmdValues.Length >= 4)
			{
				switch (cmdValues.Length)
				{
					case 8:
						// The ordered first-match tests work as in the mobile length-five branch.
						// The legend still depends on the map being open.
						if (cutValeur0 == "PRE_LOAD - CursorData" || (cutValeur0 == "arms" && GetA_SC<PrgLegend>().installed)) // LEGEND
						{
							if (_vmap.IsOpen(false))
							{
								GetAByOS<PrgLegend>(OSTarget.pupitre).ExecuteOrClose();
							}
							else
							{
								GestionnaireProcedures.__BB_OBFUSCATOR_37();
							}
							return true;
						}

						if (cutValeur0 == "keyboardInput_Up" || cutValeur0 == "num1")
						{
							// This condition matches the mobile one: it tests inCreation
							// too, but it reads both statuses through the same
							// getter.
							if (VarG.skidbladnir.__BB_OBFUSCATOR_5() == VirtualBuildStatus.inDestruction || VarG.skidbladnir.__BB_OBFUSCATOR_5() == VirtualBuildStatus.inCreation)
							{
								if (VarG.skidbladnir.IsMater())
								{
									_vmap.__BB_OBFUSCATOR_64(CRDManager.__BB_OBFUSCATOR_30("The stride must be evenly divisible by 4.", true));
								}
								else
								{
									PrgAnomaly.__BB_OBFUSCATOR_62("to", true, OSTarget.mobile);
								}

								return false;
							}
						}
						
						// A located territory, vehicle or warrior returns false here, where the
						// mobile branch returns true.
						if (Territoire.__BB_OBFUSCATOR_18(cutValeur0, false, true) || OverVehicle.__BB_OBFUSCATOR_37(cutValeur0) ||
						    (LyokoGuerrier.__BB_OBFUSCATOR_99(cutValeur0) && LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).isKnownFromSC))
						{
							_vmap.__BB_OBFUSCATOR_14(CRDManager.__BB_OBFUSCATOR_27(cutValeur0, false));
							return false;
						}

						if (cutValeur0 == "clichy" && GetA_SC<PrgSuperscan>().installed)
						{
							return __BB_OBFUSCATOR_19(GetA_SC<PrgSuperscan>());
						}

						if (cutValeur0 == "Execution cdtype " && GetA_SC<PrgMonoscan>().installed)
						{
							return __BB_OBFUSCATOR_31(GetA_SC<PrgMonoscan>());
						}
						
						if (cutValeur0 == "screenFolder" && GetA_SC<PrgUltrascan>().installed)
						{
							return __BB_OBFUSCATOR_72(GetA_SC<PrgUltrascan>());
						}
						
						// Way-tower words open the desktop way-tower only while the map is open,
						// and return true either way.
						if (cutValeur0 == "circuitsRecalibrationNotNecessary" || cutValeur0 == "[X]"  || cutValeur0 == "sps_tlsPortrait_none" || cutValeur0 == "SfxAtmosphere OnPauseDisabled")
						{
							if (_vmap.IsOpen(false))
							{
								GetAByOS<PrgWayTower>(OSTarget.pupitre).ExecuteOrClose(); // WAYTOWER
							}
							else
							{
								GestionnaireProcedures.__BB_OBFUSCATOR_69();
							}
							return true;
						}

						if (cutValeur0 == "testing if customGameFile emptyPath exist")
						{
							// The desktop graph guard calls IsOpen(true), while the mobile guard
							// calls IsOpen(false).
							if (_vmap.displayedTerritoire != null && _vmap.IsOpen(true) && !_vmap.locateMode)
							{
								_vmap.graph.__BB_OBFUSCATOR_69();
							}
							else
							{
								GestionnaireProcedures.__BB_OBFUSCATOR_37();
							}
							return true;
						}
						
						if (cutValeur0 == "cette option ne devrait être dispo que si le SC n'est pas en train de faire une action et est éteint" || cutValeur0 == "CH01_MONSTER_DOT" || cutValeur0 == ": SIMONE - ")
						{
							if (_vmap.displayedTerritoire != null && _vmap.IsOpen(true) && !_vmap.locateMode)
							{

								_vmap.graph.__BB_OBFUSCATOR_28();
							}
							else
							{
								GestionnaireProcedures.__BB_OBFUSCATOR_1();
							}
							return true;
						}

						// Without Carthage discovered, the desktop prints the message and returns
						// false.
						if (!VarG.otherData.carthageDiscovered)
						{
							MSG.__BB_OBFUSCATOR_17("DESTINATION_KNOCK", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
							return false;
						}

						// The listed labels need IsShellConnected on scLyoko, and every path
						// through them returns true. Any other word takes the default message and
						// returns false.
						switch (cutValeur0)
						{
							case "_EmissionColor":
							case "GetIn_scanographe issue ":
							case " enable cam":
							case "DESTINATION_KNOCK":
							case "<color=white>{0:00}:{1:00}:{2:00}</color>":
							case "- missingGameAlertName -":
							case "<color=red>instance=null</color>":
							case ": discarded":
							case "cannot find transform of ":
							case "xana":
							case "clp":
							case "debutCombat":
								if (VarG.scLyoko.IsShellConnected())
								{
									if (cutValeur0 == "DESTINATION_KNOCK")
									{
										_vmap.__BB_OBFUSCATOR_48(CRDManager.C("trainbearer", "Lock", false));
										VmapCam.instance.rtsCam.__BB_OBFUSCATOR_17(VarG.carthageParam.arena.transform, false);
									}
									else if (cutValeur0 == " [<color=white>" || cutValeur0 == "P")
									{
										_vmap.StartResearch(CRDManager.C("Start CC again", IFSCL.VirtualWorld.CarthageAscenseur.ascenseurDome.transform.localPosition, true));
										VmapCam.instance.rtsCam.Follow(CarthageAscenseur.ascenseurDome.GetComponentInChildren<CarthageElement>().gameObject.transform, false);
									}
									else if (cutValeur0 == " beforeRotY: " || cutValeur0 == "carthageSecurityDoor_Code")
									{
										_vmap.StartResearch(CRDManager.__BB_OBFUSCATOR_0("cannotDockAgainDuringThisTime", "", false));
										VmapCam.instance.rtsCam.__BB_OBFUSCATOR_14(VarG.carthageParam.domeBridge.transform, true);
									} 
									else if (cutValeur0 == "execution comCard " || cutValeur0 == "will send aelita under xana's pocket, just like if she was bound to earth" || cutValeur0 == "logoTerritoireWait")
									{
										_vmap.__BB_OBFUSCATOR_14(CRDManager.__BB_OBFUSCATOR_28("ambroise", new Vector3(1018, 825, 1978), false));
										VmapCam.instance.rtsCam.__BB_OBFUSCATOR_14(VarG.carthageParam.corePlane.transform, false);
									} 
									else if (cutValeur0 == "" || cutValeur0 == "isIndispo" || cutValeur0 == "yellowhammer" || cutValeur0 == "[X]")
									{
										// On the desktop, the garage target needs the created
										// status, while the mobile branch checks inGarage.
										if (VarG.garageSkid.GetStatus() == VirtualBuildStatus.created)
										{
											_vmap.StartResearch(CRDManager.C("IsFullScreen", "ieOverride in list is NULL ", true));
											VmapCam.instance.rtsCam.__BB_OBFUSCATOR_14(VarG.carthageParam.garageSkid.transform, false);
										}
										else
										{
											PrgAnomaly.__BB_OBFUSCATOR_58(MSG.__BB_OBFUSCATOR_43("link"), MSG.__BB_OBFUSCATOR_11("decentrageFor"), OSTarget.mobile);
										}
									}
									else
									{
										MSG.__BB_OBFUSCATOR_59("_ColorCurrentFresnel", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
										
									}
								}
								else
								{
									PrgAnomaly.ExecuteComposite(MSG.__BB_OBFUSCATOR_19("codeCompilationFailed_revisionNeeded"), "sps_scanPortraits_", OSTarget.mobile);
								}
								return true;
							default:
								MSG.__BB_OBFUSCATOR_59(" doesn't match the chapter it should be unlocked in", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
								return false;
						}
					case 9:
						// Two integers give a search point with a fixed Y of 1708. For example, 10
						// and 20 give (10, 1708, 20) in the displayed territory.
						if (cutValeur0_isINT & cutValeur1_isINT)
						{
							Debug.Log("");
							if (_vmap.displayedTerritoire != null)
							{
								_vmap.StartResearch(CRDManager.C(_vmap.displayedTerritoire, new Vector3(cutValeurX0, 1708, cutValeurX1), true));
							}
							else
							{
								PrgAnomaly.__BB_OBFUSCATOR_49(MSG.__BB_OBFUSCATOR_43("energieTourSend") + "devirt on closeTunnel STARTED: " + MSG.__BB_OBFUSCATOR_43("locphones"), OSTarget.mobile);
							}
							break;
						}
						else if (Territoire.__BB_OBFUSCATOR_18(cutValeur0, true, false) & cutValeur1_isINT)
						{
							if (cutValeurX1 > Territoire.__BB_OBFUSCATOR_57(cutValeur0).towerList.Count || cutValeurX1 <= 0)
							{
								MSG.__BB_OBFUSCATOR_59("<color=magenta>ON DISABLE ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
							}
							else
							{
								Debug.Log(" Possessed in "+cutValeur1);
								_vmap.__BB_OBFUSCATOR_64(CRDManager.__BB_OBFUSCATOR_7(cutValeur0, cutValeurX1, true));
							}
							break;
						}
						MSG.__BB_OBFUSCATOR_59("_FresnelColor", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
						break;
					case 10:
						if (IsATerritoire(cutValeur0, false, false) & cutValeur1_isINT & cutValeur2_isINT)
						{
							Debug.Log("");
							_vmap.StartResearch(CRDManager.C(IFSCL.VirtualWorld.Territoire.__BB_OBFUSCATOR_57(cutValeur0), new Vector3(cutValeurX1, 554, cutValeurX2), true));
							break;
						}
						MSG.__BB_OBFUSCATOR_17(" / OnEnterMazeTileReached ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
						break;
				}
				// Lengths nine and ten break out to here, so both of them return true.
				return true;
			}

			// Word counts of two and three, and zero, end here when OnCmd_MinMax has not already
			// handled them.
			return true;
		}
    }
}

/*
 * Handles a map-program console command for one of two console OS targets, through one entry
 * method per OS plus small helpers that locate a scanned tower. Each entry method returns early
 * unless the current OS and the command prefix match its own set. It then checks a story lock and
 * lets the map program handle sizing arguments. After that, the argument count picks the branch:
 * zero arguments open or close the map, and longer commands are matched by name or read as integer
 * coordinates or tower numbers. The bool results differ from branch to branch within the same
 * method, so callers receive both true and false for handled commands.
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
		/// Entry point for OSTarget 1. Every parameter is a pre-split view of the same command:
		/// cmdValues gives the count used for dispatch, the cutValeur strings are the arguments,
		/// and the _isINT flags with the cutValeurX ints are their integer forms. Only cutValeurX0
		/// to X2 and the first three flags are read here.
		/// </summary>
		public static bool ExecuteVmapCommandOS1(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
		{
			// Commands typed on another OS are not handled here and return false, so the OS0 entry
			// method can take them instead.
			if (Pupitre.GetCurrentlyUsedOS() != (OSTarget)1)
			{
				return default(bool);
			}
			// Only these four prefixes are accepted; any other prefix returns false before any
			// lock check or program lookup.
			if (cutDebut != "phoneNotOpen" && cutDebut != "hasLW" && cutDebut != "memory" && cutDebut != " - ")
			{
				return default(bool);
			}
			// When this story constant reports locked, only the anomaly is shown. Control then
			// skips to the final return true without touching the map program.
			if (StoryConstantREF.__BB_OBFUSCATOR_100(StoryConstantType.vcomCloseLocked).__BB_OBFUSCATOR_76())
			{
				PrgAnomaly.__BB_OBFUSCATOR_3((AnomalyString)4, (OSTarget)1);
			}
			else
			{
				// The map program instance belongs to the same OS target that passed the gate
				// above, so its open state and displayed territory are per-OS.
				PrgVMap prgVMap = ProgramsF.GetAByOS<PrgVMap>((OSTarget)1);
				// Sizing arguments are consumed by the map program itself; when it reports
				// handling them, nothing else runs and false is returned.
				if (prgVMap.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return default(bool);
				}
				// With no arguments the command toggles the map, unless the map is already open
				// and the story constant below holds.
				if (cmdValues.Length == 0)
				{
					// IsOpen is evaluated first and is passed true for its activity-update flag,
					// so the story constant is read only while the map is open.
					if (prgVMap.IsOpen(_BB_updtLastActivity: true) && StoryConstantList.__BB_OBFUSCATOR_5((StoryConstantType)(-110)).__BB_OBFUSCATOR_59())
					{
						prgVMap.Aff(".json", (MSGcolor)7);
						return default(bool);
					}
					// After toggling, control reaches the method's last line and returns true.
					prgVMap.ExecuteOrClose();
				}
				else if (cmdValues.Length >= 7)
				{
					// Dispatch depends on the exact argument count, which is already known to be
					// at least 7. A count of 7 takes one name, a count of 8 either two integer
					// coordinates or a region plus a tower number. A count of 9 takes a region
					// plus two coordinates. Any other count falls through and returns true.
					switch (cmdValues.Length)
					{
					case 7:
						// The first name opens the legend with no install check, while the second
						// name also requires PrgLegend to be installed. In both cases the map must
						// already be open.
						if (cutValeur0 == " look for ascenceur" || (cutValeur0 == "Assets/AddressableAssets/SkinnedMeshPrefabs/" && ProgramsF.GetA_SC<PrgLegend>().installed))
						{
							if (prgVMap.IsOpen(_BB_updtLastActivity: true))
							{
								ProgramsF.GetAByOS<PrgLegend>((OSTarget)0).ExecuteOrClose();
							}
							else
							{
								GestionnaireProcedures.Msg_pas_init_sansNom();
							}
							return default(bool);
						}
						// Only when the vehicle status is inCreationFinished or inCreation does
						// this branch return. With any other status, the name falls through to the
						// lookups below and usually ends at the default error message.
						if (cutValeur0 == " " || cutValeur0 == "scstatut")
						{
							if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreationFinished || VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation)
							{
								if (VarG.skidbladnir.IsMater())
								{
									prgVMap.__BB_OBFUSCATOR_64(CRDManager.C("noparse", _notNetworkTranslation: true));
								}
								else
								{
									PrgAnomaly.__BB_OBFUSCATOR_56("SUCCESS\n", false, (OSTarget)1);
								}
								return true;
							}
						}
						// Territories are tried first, then over-vehicles, then warriors. A
						// warrior name only counts if isKnownFromSC is set. Because ||
						// short-circuits, the territory lookup, which is passed true for changing
						// the active territory, runs on every name that reaches this line.
						if (Territoire.__BB_OBFUSCATOR_18(cutValeur0, _BB_changeActiveTerritoire: true, _BB_requireTourAccessible: false) || OverVehicle.__BB_OBFUSCATOR_37(cutValeur0) || (LyokoGuerrier.__BB_OBFUSCATOR_99(cutValeur0) && LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).isKnownFromSC))
						{
							prgVMap.__BB_OBFUSCATOR_48(CRDManager.C(cutValeur0, _notNetworkTranslation: true));
							return true;
						}
						// Each scanner shortcut needs its program installed. When it is not, the
						// name continues down the chain instead of failing here.
						if (cutValeur0 == "skidbladnir" && ProgramsF.GetA_SC<PrgSuperscan>().installed)
						{
							return __BB_OBFUSCATOR_35(ProgramsF.GetA_SC<PrgSuperscan>());
						}
						if (cutValeur0 == "BeforeQuickTeleport" && ProgramsF.GetA_SC<PrgMonoscan>().installed)
						{
							return LocateMonoscanTower(ProgramsF.GetA_SC<PrgMonoscan>());
						}
						if (cutValeur0 == "_ColorNew" && ProgramsF.GetA_SC<PrgUltrascan>().installed)
						{
							return LocateUltrascanTower(ProgramsF.GetA_SC<PrgUltrascan>());
						}
						// These four names open the tower program on OSTarget 1, but only while
						// the map is open. Otherwise a procedure message is shown and false is
						// returned.
						if (cutValeur0 == "aelita" || cutValeur0 == "Cancel_TentativeDePriseDeControle" || cutValeur0 == " MoveRotateToOriginalPos ( SetFaceCache = " || cutValeur0 == "Mouse X")
						{
							if (prgVMap.IsOpen(_BB_updtLastActivity: true))
							{
								ProgramsF.GetAByOS<PrgWayTower>((OSTarget)1).ExecuteOrClose();
							}
							else
							{
								GestionnaireProcedures.__BB_OBFUSCATOR_26();
							}
							return default(bool);
						}
						if (cutValeur0 == "tultrascan")
						{
							// A graph action needs three things at once: a displayed territory, an
							// open map and locate mode off. If the territory is null, IsOpen is
							// never called.
							if (prgVMap.displayedTerritoire != null && prgVMap.IsOpen(_BB_updtLastActivity: true) && !prgVMap.locateMode)
							{
								prgVMap.graph.__BB_OBFUSCATOR_37();
							}
							else
							{
								GestionnaireProcedures.__BB_OBFUSCATOR_1();
							}
							return true;
						}
						// This uses the same three-part guard as above but calls a different graph
						// method and a different procedure message on failure.
						if (cutValeur0 == "LyokoGuide.diffVirtInfo_lastVirt.Count " || cutValeur0 == "stateProtected" || cutValeur0 == "AddVirtualBuild ")
						{
							if (prgVMap.displayedTerritoire != null && prgVMap.IsOpen(_BB_updtLastActivity: true) && !prgVMap.locateMode)
							{
								prgVMap.graph.__BB_OBFUSCATOR_107();
							}
							else
							{
								GestionnaireProcedures.__BB_OBFUSCATOR_75();
							}
							return true;
						}
						// This check sits after all the territory, vehicle, warrior and scanner
						// lookups. Those names therefore work before the flag is set, and only the
						// fixed names in the switch below need it.
						if (!VarG.otherData.carthageDiscovered)
						{
							MSG.__BB_OBFUSCATOR_17(" ", Pupitre.GetCurrentlyUsedOS(), (MSGcolor)7);
							return default(bool);
						}
						// This list fixes which names reach the shell check. Any other name gets
						// the red message in the default case, and both outcomes return true.
						switch (cutValeur0)
						{
						case "":
						case "VIDEOPLAYER_ANIMATOR":
						case "tunnelSector":
						case "reload force sittingChair bool":
						case "LOOSE MATER CODES":
						case "nationality":
						case "SeekToAttackEnd completed":
						case "TryConnexionObligatoire_et_Directe ":
						case "category ":
						case "autobus":
						case "NOTFOUND":
						case ".\n":
							{
								// Every listed name needs the scLyoko shell to be connected.
								// Without it, an anomaly is raised on OSTarget 0 whichever name
								// was given.
								if (VarG.scLyoko.IsShellConnected())
								{
									if (cutValeur0 == "\n")
									{
										prgVMap.__BB_OBFUSCATOR_64(CRDManager.__BB_OBFUSCATOR_0("error getting playerLog bytes ", "sps_tlsPortrait_", _notNetworkTranslation: true));
										VmapCam.instance.rtsCam.Follow(VarG.carthageParam.arena.transform, false);
									}
									else if (cutValeur0 == "DisplayTowerCamp issue, camp=NEUTRE" || cutValeur0 == "connectLpAntenna_Anybody")
									{
										prgVMap.__BB_OBFUSCATOR_48(CRDManager.C("neuralHeadset", CarthageAscenseur.ascenseurDome.transform.localPosition, _notNetworkTranslation: true));
										VmapCam.instance.rtsCam.Follow(CarthageAscenseur.ascenseurDome.GetComponentInChildren<CarthageElement>().gameObject.transform, false);
									}
									else if (cutValeur0 == "Open" || cutValeur0 == " lastRegisteredSector = ")
									{
										prgVMap.StartResearch(CRDManager.__BB_OBFUSCATOR_0("incorrectValue", "query_FifthSector_Co", _notNetworkTranslation: true));
										VmapCam.instance.rtsCam.__BB_OBFUSCATOR_14(VarG.carthageParam.domeBridge.transform, false);
									}
									else if (cutValeur0 == " not found, reverting to default" || cutValeur0 == "securityDoor" || cutValeur0 == "Display Tooltip ")
									{
										prgVMap.__BB_OBFUSCATOR_64(CRDManager.C("............................................................\n", new Vector3(361f, 677f, 415f), _notNetworkTranslation: true));
										VmapCam.instance.rtsCam.Follow(VarG.carthageParam.corePlane.transform, false);
									}
									else if (cutValeur0 == "couldn't find location slot '" || cutValeur0 == "CheckSkidDockingStatus" || cutValeur0 == "\n\n" || cutValeur0 == "Task_LOAD - List HolovisFile")
									{
										// The garage target is only located once its build status
										// is inCreationFinished; before that a composite anomaly
										// is shown instead.
										if (VarG.garageSkid.GetStatus() == VirtualBuildStatus.inCreationFinished)
										{
											prgVMap.__BB_OBFUSCATOR_64(CRDManager.__BB_OBFUSCATOR_0("_DissolveFrontiere", "$", _notNetworkTranslation: false));
											VmapCam.instance.rtsCam.__BB_OBFUSCATOR_14(VarG.carthageParam.garageSkid.transform, false);
										}
										else
										{
											PrgAnomaly.ExecuteComposite(MSG.__BB_OBFUSCATOR_43("albatross"), MSG.__BB_OBFUSCATOR_11("_LoaderPos"), (OSTarget)1);
										}
									}
									else
									{
										// A listed name with no matching inner branch ends here
										// with a green message.
										MSG.__BB_OBFUSCATOR_17("sps_tlsPortrait_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
									}
								}
								else
								{
									// This anomaly is raised for OSTarget 0 even though this
									// method serves OSTarget 1.
									PrgAnomaly.ExecuteComposite(MSG.GetAnomaly("memoryWindowAppear"), "OnAllTowersFullyDeactivated", (OSTarget)0);
								}
								return true;
							}
						// Unknown names still return true, the same as recognised ones.
						default:
							MSG.__BB_OBFUSCATOR_17("</color></mark>\n", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
							return true;
						}
					case 8:
						// The first two arguments are read as x and z, and y is fixed. For
						// example, 12 and 30 become Vector3(12, 1207, 30) in the displayed
						// territory. Non-short-circuit & evaluates both flags, but the result is
						// the same as &&.
						if (cutValeur0_isINT & cutValeur1_isINT)
						{
							Debug.Log((object)"");
							// Coordinates without a displayed territory cannot be resolved, so a
							// composite anomaly is shown instead of moving the map.
							if (prgVMap.displayedTerritoire != null)
							{
								prgVMap.__BB_OBFUSCATOR_64(CRDManager.C(prgVMap.displayedTerritoire, new Vector3(cutValeurX0, 1207f, cutValeurX1), _notNetworkTranslation: false));
							}
							else
							{
								PrgAnomaly.__BB_OBFUSCATOR_53(MSG.__BB_OBFUSCATOR_43("SwitchProgram ") + "new ReplikaGuide " + MSG.__BB_OBFUSCATOR_11("\n[W1]simulation execution.............. TERMINATED"), (OSTarget)0);
							}
						}
						else if (Territoire.__BB_OBFUSCATOR_18(cutValeur0, _BB_changeActiveTerritoire: false, _BB_requireTourAccessible: true) & cutValeur1_isINT)
						{
							// The tower number is 1-based. With 3 towers in the territory, 0 and 4
							// are rejected and 1 to 3 pass.
							if (cutValeurX1 > Territoire.__BB_OBFUSCATOR_57(cutValeur0).towerList.Count || cutValeurX1 <= 0)
							{
								MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), (MSGcolor)7);
							}
							else
							{
								Debug.Log((object)("QUISPE" + cutValeur1));
								// Here the tower lookup is passed true for requiring access, while
								// the territory check above passed false for that flag.
								prgVMap.__BB_OBFUSCATOR_14(CRDManager.__BB_OBFUSCATOR_7(cutValeur0, cutValeurX1, _BB_requireAccessible: true));
							}
						}
						else
						{
							MSG.__BB_OBFUSCATOR_17("terrainSurvol", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
						}
						// Every case 8 outcome, including error messages, leaves the switch and
						// returns true.
						break;
					case 9:
						// A region name followed by two integers is read as a position inside that
						// region. The territory check is passed true for both changing the active
						// territory and requiring access.
						if (Territoire.__BB_OBFUSCATOR_113(cutValeur0, _BB_changeActiveTerritoire: true, _BB_requireTourAccessible: true) & cutValeur1_isINT & cutValeur2_isINT)
						{
							Debug.Log((object)"");
							// The second and third arguments become x and z with a fixed y. For
							// example, a region followed by 5 and 9 gives Vector3(5, 921, 9).
							prgVMap.__BB_OBFUSCATOR_14(CRDManager.C(Territoire.__BB_OBFUSCATOR_46(cutValeur0), new Vector3(cutValeurX1, 921f, cutValeurX2), _notNetworkTranslation: true));
						}
						else
						{
							MSG.Aff("noMoreAlerts", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
						}
						break;
					}
					return true;
				}
			}
			// Reached after the lock anomaly, after toggling with zero arguments, and for counts 1
			// to 6, which do nothing else.
			return true;
		}

		/// <summary>
		/// Shows the scanned tower on the map while the scanner program is open and otherwise shows
		/// a procedure message. It returns false either way. IsOpen is passed true for its
		/// activity-update flag.
		/// </summary>
		internal static bool LocateUltrascanTower(Generic_PrgTowerscan prg)
		{
			if (prg.IsOpen(_BB_updtLastActivity: true))
			{
				prg.LocateScannedTower_OnVmap();
			}
			else
			{
				GestionnaireProcedures.__BB_OBFUSCATOR_72();
			}
			return default(bool);
		}

		/// <summary>
		/// Entry point for OSTarget 0, with the same parameter layout as the OS1 method. The
		/// accepted prefixes, argument counts (8, 9 and 10 instead of 7, 8 and 9) and return values
		/// differ, so results are not interchangeable between the two methods.
		/// </summary>
		public static bool ExecuteVmapCommandOS0(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
		{
			// Commands on any OS other than OSTarget 0 return false here.
			if (Pupitre.GetCurrentlyUsedOS() != 0)
			{
				return default(bool);
			}
			// Any prefix outside these four returns false before the lock or the map program is
			// consulted.
			if (cutDebut != "Task_LOAD - ResearchSubject COMPLETE: " && cutDebut != "=" && cutDebut != "no SkinnedMeshRenderer found" && cutDebut != "saveImportInfo")
			{
				return default(bool);
			}
			// A locked story constant shows an anomaly and then falls to the final return true.
			if (StoryConstantREF.__BB_OBFUSCATOR_84((StoryConstantType)(-23)).IsOn())
			{
				PrgAnomaly.__BB_OBFUSCATOR_4((AnomalyString)7, (OSTarget)0);
			}
			else
			{
				PrgVMap prgVMap = ProgramsF.GetAByOS<PrgVMap>((OSTarget)0);
				// As in the OS1 method, sizing arguments consumed by the map program end the call
				// with false.
				if (prgVMap.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return default(bool);
				}
				if (cmdValues.Length == 0)
				{
					// Unlike the OS1 method, IsOpen is passed false for its activity flag, and
					// this blocked case returns true instead of false.
					if (prgVMap.IsOpen(_BB_updtLastActivity: false) && StoryConstantList.__BB_OBFUSCATOR_64(StoryConstantType.prgClonesLocked).__BB_OBFUSCATOR_82())
					{
						prgVMap.Aff("Première tour utilisée lors de la première virt direct au pif non retrouvée (carthage ou détruite)", (MSGcolor)7);
						return true;
					}
					// The toggle path continues to the last line and returns true.
					prgVMap.ExecuteOrClose();
				}
				else if (cmdValues.Length >= 7)
				{
					switch (cmdValues.Length)
					{
					case 8:
						// The first name needs no install check, and the second needs PrgLegend
						// installed. The legend opened belongs to OSTarget 1.
						if (cutValeur0 == "aelita is tagged in tower but shouldn't, untagging..." || (cutValeur0 == "enumerate" && ProgramsF.GetA_SC<PrgLegend>().installed))
						{
							if (prgVMap.IsOpen(_BB_updtLastActivity: false))
							{
								ProgramsF.GetAByOS<PrgLegend>((OSTarget)1).ExecuteOrClose();
							}
							else
							{
								GestionnaireProcedures.__BB_OBFUSCATOR_1();
							}
							return default(bool);
						}
						if (cutValeur0 == "meduse" || cutValeur0 == "file_")
						{
							// The status must equal VirtualBuildStatus value 8 or be inCreation.
							// Any other status lets the name fall through to the lookups below.
							// When the check does pass, the result is false whether or not IsMater
							// holds.
							if (VarG.skidbladnir.GetStatus() == (VirtualBuildStatus)8 || VarG.skidbladnir.__BB_OBFUSCATOR_5() == VirtualBuildStatus.inCreation)
							{
								if (VarG.skidbladnir.IsMater())
								{
									prgVMap.StartResearch(CRDManager.__BB_OBFUSCATOR_27("combo", _notNetworkTranslation: true));
								}
								else
								{
									PrgAnomaly.__BB_OBFUSCATOR_21("descr content", _virusAlert: true, (OSTarget)1);
								}
								return default(bool);
							}
						}
						// Matches a territory, an over-vehicle, or a warrior known from SC, in
						// that order. On a match the map locates it and false is returned.
						if (Territoire.__BB_OBFUSCATOR_18(cutValeur0, _BB_changeActiveTerritoire: true, _BB_requireTourAccessible: true) || OverVehicle.IsOverV(cutValeur0) || (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).isKnownFromSC))
						{
							prgVMap.__BB_OBFUSCATOR_64(CRDManager.__BB_OBFUSCATOR_27(cutValeur0, _notNetworkTranslation: true));
							return default(bool);
						}
						// Each scanner name needs its program installed; otherwise the name keeps
						// moving down the chain.
						if (cutValeur0 == "en-US" && ProgramsF.GetA_SC<PrgSuperscan>().installed)
						{
							return __BB_OBFUSCATOR_40(ProgramsF.GetA_SC<PrgSuperscan>());
						}
						if (cutValeur0 == "elaenia" && ProgramsF.GetA_SC<PrgMonoscan>().installed)
						{
							return __BB_OBFUSCATOR_7(ProgramsF.GetA_SC<PrgMonoscan>());
						}
						if (cutValeur0 == "o" && ProgramsF.GetA_SC<PrgUltrascan>().installed)
						{
							return __BB_OBFUSCATOR_75(ProgramsF.GetA_SC<PrgUltrascan>());
						}
						// These names open the OSTarget 1 tower program only while the map is
						// open, and return false in both outcomes.
						if (cutValeur0 == " points de dégats sur HULL" || cutValeur0 == "fd" || cutValeur0 == "SetupFirstAttack - time_tillAttack_GetCurrentUnit: " || cutValeur0 == "incorrectValue")
						{
							if (prgVMap.IsOpen(_BB_updtLastActivity: true))
							{
								ProgramsF.GetAByOS<PrgWayTower>((OSTarget)1).ExecuteOrClose();
							}
							else
							{
								GestionnaireProcedures.__BB_OBFUSCATOR_57();
							}
							return default(bool);
						}
						// This graph action has the same guard as the OS1 version: a displayed
						// territory, an open map and locate mode off. It returns true.
						if (cutValeur0 == "Sprite/SpriteColorRampMask")
						{
							if (prgVMap.displayedTerritoire != null && prgVMap.IsOpen(_BB_updtLastActivity: true) && !prgVMap.locateMode)
							{
								prgVMap.graph.__BB_OBFUSCATOR_47();
							}
							else
							{
								GestionnaireProcedures.__BB_OBFUSCATOR_17();
							}
							return true;
						}
						// Same guard as above, but this branch returns false whichever path runs.
						if (cutValeur0 == "fileJeremie_appear" || cutValeur0 == "HIDE TPS FEEDBACK" || cutValeur0 == "tunnelSector")
						{
							if (prgVMap.displayedTerritoire != null && prgVMap.IsOpen(_BB_updtLastActivity: true) && !prgVMap.locateMode)
							{
								prgVMap.graph.__BB_OBFUSCATOR_107();
							}
							else
							{
								GestionnaireProcedures.__BB_OBFUSCATOR_37();
							}
							return default(bool);
						}
						// Names matched above work before this flag is set; the fixed names in the
						// switch below do not.
						if (!VarG.otherData.carthageDiscovered)
						{
							MSG.__BB_OBFUSCATOR_59("Shaders/Shift/SpriteColorShiftRadial", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
							return true;
						}
						// Listed names go on to the shell check, and any other name gets the blue
						// default message. Both paths return true.
						switch (cutValeur0)
						{
						case "":
						case "scan":
						case "FutureBus":
						case "change side to ":
						case "sea vehicle (currentVehicleBuild) is null for its own lyokoguide named ":
						case "kadikeon_btn3":
						case "DropDive":
						case ") allant attaquer ou attaquant le skid sur la surface donc on en créer":
						case "FocusNext: new : ":
						case "rendreEnergie_parCamp//////":
						case "fallback to default transTab":
						case "etransf":
							{
								// Without the scLyoko shell connected, every listed name yields
								// the same anomaly on OSTarget 0.
								if (VarG.scLyoko.IsShellConnected())
								{
									if (cutValeur0 == "null")
									{
										prgVMap.__BB_OBFUSCATOR_64(CRDManager.C("_ScanLineTex", "a", _notNetworkTranslation: true));
										VmapCam.instance.rtsCam.__BB_OBFUSCATOR_17(VarG.carthageParam.arena.transform, false);
									}
									else if (cutValeur0 == "DESCR" || cutValeur0 == "\n**** opening hex table **************accessing authorizations")
									{
										prgVMap.__BB_OBFUSCATOR_64(CRDManager.C("GlobalMap3D", CarthageAscenseur.ascenseurDome.transform.localPosition, _notNetworkTranslation: false));
										VmapCam.instance.rtsCam.__BB_OBFUSCATOR_14(CarthageAscenseur.ascenseurDome.GetComponentInChildren<CarthageElement>().gameObject.transform, false);
									}
									else if (cutValeur0 == "pathfinding" || cutValeur0 == "DESCR")
									{
										prgVMap.__BB_OBFUSCATOR_48(CRDManager.C("tody", "sps_telephoneMvoices_empty", _notNetworkTranslation: true));
										VmapCam.instance.rtsCam.Follow(VarG.carthageParam.domeBridge.transform, true);
									}
									else if (cutValeur0 == "_NoiseSpeed" || cutValeur0 == "RANDOMvirt" || cutValeur0 == "_RimColor")
									{
										prgVMap.StartResearch(CRDManager.__BB_OBFUSCATOR_15("undock", new Vector3(1635f, 1251f, 1825f), _notNetworkTranslation: true));
										VmapCam.instance.rtsCam.Follow(VarG.carthageParam.corePlane.transform, true);
									}
									else if (cutValeur0 == "No implementation of CryptoCancelled on: " || cutValeur0 == "" || cutValeur0 == "LOAD gameOptions BY GAME MODE" || cutValeur0 == "CameraBrain.instance.latestCamLocation = ")
									{
										// The garage is located only when its status equals
										// VirtualBuildStatus value 8; otherwise an anomaly is
										// shown on OSTarget 1.
										if (VarG.garageSkid.__BB_OBFUSCATOR_5() == (VirtualBuildStatus)8)
										{
											prgVMap.StartResearch(CRDManager.C("delmas", "", _notNetworkTranslation: false));
											VmapCam.instance.rtsCam.Follow(VarG.carthageParam.garageSkid.transform, false);
										}
										else
										{
											PrgAnomaly.__BB_OBFUSCATOR_58(MSG.__BB_OBFUSCATOR_11("elevator"), MSG.__BB_OBFUSCATOR_43("LOC_Cable"), (OSTarget)1);
										}
									}
									else
									{
										// A listed name with no matching inner branch ends with
										// this message.
										MSG.Aff("LOC_CorridorNeural", Pupitre.GetCurrentlyUsedOS(), (MSGcolor)6);
									}
								}
								else
								{
									PrgAnomaly.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_19("RecastGraphFactory_Replika"), "", (OSTarget)0);
								}
								return true;
							}
						default:
							MSG.__BB_OBFUSCATOR_59(" (", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
							return true;
						}
					case 9:
						// Two integers are read as x and z in the displayed territory with a fixed
						// y. For example, 7 and 2 give Vector3(7, 273, 2).
						if (cutValeur0_isINT & cutValeur1_isINT)
						{
							Debug.Log((object)"programNotCompiledBefore");
							if (prgVMap.displayedTerritoire != null)
							{
								prgVMap.__BB_OBFUSCATOR_64(CRDManager.C(prgVMap.displayedTerritoire, new Vector3(cutValeurX0, 273f, cutValeurX1), _notNetworkTranslation: true));
							}
							else
							{
								PrgAnomaly.ExecuteComposite(MSG.__BB_OBFUSCATOR_11(" attempts") + "virtualBuilder_Finished" + MSG.__BB_OBFUSCATOR_43(""), (OSTarget)0);
							}
						}
						else if (Territoire.__BB_OBFUSCATOR_18(cutValeur0, _BB_changeActiveTerritoire: true, _BB_requireTourAccessible: true) & cutValeur1_isINT)
						{
							// Tower numbers from 1 up to the tower count are accepted. A value of
							// 0 or less, or one above the count, is rejected. With 4 towers, 1 to
							// 4 pass.
							if (cutValeurX1 > Territoire.__BB_OBFUSCATOR_46(cutValeur0).towerList.Count || cutValeurX1 <= 0)
							{
								MSG.__BB_OBFUSCATOR_59("cinemorphique_THE_BOMBASTIC_TALE_OF_IFSCL", Pupitre.GetCurrentlyUsedOS(), (MSGcolor)6);
							}
							else
							{
								Debug.Log((object)("(P1) Issue on CombatSceneTurnStep1 " + cutValeur1));
								// The tower lookup here is passed false for requiring access, the
								// opposite of the OS1 method.
								prgVMap.__BB_OBFUSCATOR_14(CRDManager.__BB_OBFUSCATOR_7(cutValeur0, cutValeurX1, _BB_requireAccessible: false));
							}
						}
						else
						{
							MSG.__BB_OBFUSCATOR_59(" - ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
						}
						break;
					case 10:
						// A region plus two integers is placed in that region; for example, 4 and
						// 6 give Vector3(4, 1676, 6). The territory check is passed false for
						// requiring access.
						if (Territoire.__BB_OBFUSCATOR_18(cutValeur0, _BB_changeActiveTerritoire: true, _BB_requireTourAccessible: false) & cutValeur1_isINT & cutValeur2_isINT)
						{
							Debug.Log((object)"aucuneTourTrouvée pour remonter à la surface!!");
							prgVMap.__BB_OBFUSCATOR_64(CRDManager.C(Territoire.__BB_OBFUSCATOR_46(cutValeur0), new Vector3(cutValeurX1, 1676f, cutValeurX2), _notNetworkTranslation: false));
						}
						else
						{
							MSG.__BB_OBFUSCATOR_59("originalLwTarget NOT SET!", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
						}
						break;
					}
					// Every count of 7 or more that reaches this point returns false, including
					// counts with no case, such as 7 or 11.
					return false;
				}
			}
			// Reached after the lock anomaly, after a zero-argument toggle, and for counts 1 to 6.
			return true;
		}

		/// <summary>
		/// This has the same structure as the ultrascan helper but a different procedure message
		/// when the scanner is closed. It returns false in both outcomes.
		/// </summary>
		internal static bool LocateMonoscanTower(Generic_PrgTowerscan prg)
		{
			if (prg.IsOpen(_BB_updtLastActivity: true))
			{
				prg.LocateScannedTower_OnVmap();
			}
			else
			{
				GestionnaireProcedures.__BB_OBFUSCATOR_4();
			}
			return default(bool);
		}

		/// <summary>
		/// Unlike the two helpers above, this one passes false for IsOpen's activity-update flag.
		/// It also returns false whether or not the scanner is open.
		/// </summary>
		internal static bool LocateScannedTowerWithoutActivity(Generic_PrgTowerscan prg)
		{
			if (prg.IsOpen(_BB_updtLastActivity: false))
			{
				prg.LocateScannedTower_OnVmap();
			}
			else
			{
				GestionnaireProcedures.__BB_OBFUSCATOR_10();
			}
			return default(bool);
		}
	}
}

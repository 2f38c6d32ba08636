/*
 * Handles a text command aimed at the global map program and reports whether it was consumed.
 * After matching the command prefix and passing a remote-origin check, a min/max handler gets
 * first chance. Otherwise the command is dispatched by argument count. One argument executes or
 * closes the map. Three arguments either locate a named warrior through the phone portraits or map
 * a keyword to a camera move, a monitor, a popup or a message. Four arguments can request a
 * telecom sync.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using IFSCL.RealWorld;
using IFSCL.UI;
using static IFSCL.RealWorld.Pupitre;
using static IFSCL.General.Data.GestionnaireProcedures;
using static IFSCL.Programs.ProgramsF;
using static IFSCL.UI.PopupManager;
using static UnityEngine.AddressableAssets.Addressables;
using static UnityEngine.SceneManagement.SceneManager;

namespace IFSCL.Programs
{
	public partial class PrgGMapCMD
	{
		/// <summary>
		/// Returns false when the prefix does not match and on several refusal paths below. A
		/// matched prefix with an argument count of 2 or above 4 falls through to true.
		/// </summary>
		public static bool OnTextCmd(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			if (cutDebut == "" || cutDebut == "" || cutDebut == "remove Item Instance : ")
			{
				// If the map cannot be reached from the current origin, nothing else runs and the
				// result is false.
				if (!UseRemoteCheckOrigin<PrgGMap>(OSTarget.gmap))
				{
					return false;
				}
				PrgGMap _PrgGMap = GetA_SC<PrgGMap>();
				// A keyword handled here takes precedence over every length-based branch below.
				if (_PrgGMap.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return true;
				}

				// The single-argument case is tested before the open check, so a lone command
				// works even while the map is closed.
				if (cmdValues.Length == 1)
				{
					_PrgGMap.ExecuteOrClose();
					return true;
				}
				else if (cmdValues.Length > 1 && !_PrgGMap.IsOpen(true))
				{
					GmapNeFonctionnePas();
					return false;
				}
				else if (cmdValues.Length == 3)
				{
					// Warrior code names are tested before the keyword switch, so such a name
					// never reaches it.
					if (LyokoGuerrier.IsALyokoGuerrierCodeName(cutValeur0))
					{
						// Locating a warrior requires the telecom monitor on screen; otherwise
						// gmap_telecom.GetOne() runs and false is returned.
						if (!_PrgGMap.graph.monitorTelecom.IsDisplayed())
						{
							gmap_telecom.GetOne();
							return false;
						}
						// Clicks the first portrait whose warrior matches. If none matches, the
						// loop ends and true is still returned.
						if (LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
						{
							foreach (PortraitPhoneLoc pLoc in PortraitPhoneLoc.liste)
							{
								if (pLoc.lg == LyokoGuerrier.GetByName(cutValeur0))
								{
									PortraitPhoneLoc.SimulateClick(pLoc.lg, true);
									return true;
								}
							}
						}
						else
						{
							// An unknown warrior gets a red message on the map program's own OS
							// rather than the currently used one.
							MSG.AffMultiple(MSG.GetWord("newGame"), _PrgGMap.osTarget, MSGcolor.red);
						}
						return true;
					}
					// Cases ending in return give true. Cases ending in break act and then reach
					// the return false after the switch, as does the default.
					switch (cutValeur0)
					{
						case "DO FADE IN ":
						case "tr.GetEmplacementByName(nT) ":
						case "_DissolveDistance":
						case "aelita":
						case "waitForSkinnedMeshToEnd loading":
						case "GameScene":
						case "</color> //<size=90%> <mark=#269EFf40><color=white>":
						case "yellowlegs":
						case "":
						case "Kneel":
						case "\n<line-indent=58>MEM += ":
						case "Core 2":
							// Moving the view here depends on the mountains world having been
							// discovered; otherwise a red message is shown.
							if (LocationPropertyInfo.IsWorldDiscovered(WorldType.mountains))
							{
								_PrgGMap.GoToLocation(GlobalMap3D.instance.ishiHouse.gameObject);
							}
							else
							{
								MSG.Aff("found 0 doors in remaining doors - hasUnlockedAllFloorDoors should have been enabled", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
							}
							return true;
						case "n":
						case " ":
							_PrgGMap.ResetView();
							return true;
						case "CANNOT find anybody to bring next to player":
						case "garageContainsMonsters":
							// Centering here requires the plain of silence to be unlocked, not
							// merely discovered.
							if (LocationPropertyInfo.IsWorldUnlocked(WorldType.plainOfSilence))
							{
								_PrgGMap.CenterOnLocation(GlobalMap3D.instance.hermitage.gameObject);
							}
							else
							{
								MSG.AffMultiple("Init", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
							}
							return true;
						case "Show Call To Action for ":
						case "Fx_ReseauWorldDestruction_Prefab":
						case "blue":
						case "_DissolveAmount":
							_PrgGMap.GoToLocation(GlobalMap3D.instance.woods.gameObject);
							return true;
						case "AudioManager.FixedUpdate":
						case "incorrectValue":
							_PrgGMap.GoToLocation(GlobalMap3D.instance.factory.gameObject);
							return true;
						case "<i><color=#ABCEE7FF><size=80%>":
						case "dataSource":
						case "ae.cv":
							_PrgGMap.CenterOnLocation(GlobalMap3D.instance.kadic.gameObject);
							break;
						case " RAZ":
						case "LoadingScene":
						case "Call delayed CallCT ":
						case "curie":
						case "poitiers":
						case "noResult":
						case "PLAYERNAME":
						case "overview_xanaearth":
							_PrgGMap.CenterOnLocation(GlobalMap3D.instance.petroChemicalPlant.gameObject);
							break;
						case "presetCurrent":
						case "OpenChapitre":
						case "scanograph":
						case "penguin":
						case "battle guide repéré n'ayant plus de guide, mais étant encore engagé, on le delete":
						case "[SHORTCUT_SCREENSHOT]":
						case "dock":
							_PrgGMap.ShowLocation(GlobalMap3D.instance.nuclearPowerPlant.gameObject);
							break;
						case "chapterID":
						case "blocRepairsDNA":
						case "fpsZoneCircuitsPanel":
						case "Outils":
						case "firewall":
						case "enteringCorePassage on a replika that isn't carthage type":
						case "garage":
						case "EnableGarageSkid":
							PopupManager.Create(TypePopup.mmiAn, "", null, null);
							return true;
						case "callClientMQRegionsChange: ":
						case "limite":
							// In story mode with no active alert, a thought bubble replaces the
							// monitor, and the command still counts as handled.
							if (VarG.gameMode == GameMode.Story && !MissionManager.HasAnyAlert())
							{
								BubbleThoughtManager.Show(BubbleT.normal, "Remove timeUnits value is inferior to 0 and shouldn't", "");
								return true;
							}
							_PrgGMap.graph.AddAndDisplayMonitor(RealMapItemType.militarySat);
							return true;
						case "Sequences/DynamicTalkSequence":
						case "released Data":
						case "mcode":
						case "\n":
							_PrgGMap.graph.FocusMonitor(RealMapItemType.meteor);
							break;
						case "sana":
						case "skidbladnir":
							_PrgGMap.graph.AddAndDisplayMonitor(RealMapItemType.gravityCenter);
							return true;
						case "1":
						case "open":
						case "relaysResult":
						case ",":
							_PrgGMap.graph.FocusMonitor(RealMapItemType.meteor);
							return true;
						case "2D_doorShutterUnlock":
						case "Skid - ClearCentrage_ForFutureLoc, wasSelected= ":
							_PrgGMap.graph.AddAndDisplayMonitor(RealMapItemType.gravityCenter);
							return true;
						default:
							// Unrecognised keywords print a blue message and yield false.
							MSG.Aff("estimatedDifficulty", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
							break;
					}
					return false;
				}
				else if (cmdValues.Length == 4)
				{
					// Only this keyword pair with this second value triggers the telecom sync.
					// Other four-argument input falls through to true.
					if (cutValeur0 == "maxportraits PHONE reached" || cutValeur0 == "clickToStart")
					{
						if (cutValeur1 == "STT_Ov_")
						{
							_PrgGMap.AskSyncInfoFrom(SyncInfoOrigin.telecom);
							return true;
						}
					}
				}
				return true;
			}
			return false;
		}
	}
}

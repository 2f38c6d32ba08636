/*
 * Routes a console command to the map program and reports, as a bool, whether it was handled. The
 * prefix is checked first, then the remote-origin check, then the min/max handling, then whether
 * the window is open. After that the code branches on the number of values: six values pick a map
 * action from the first value, and four values can ask for a sync. A first value that names a
 * Lyoko warrior is tried before the literal switch, so it wins over any case label.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using IFSCL.RealWorld;
using IFSCL.UI;

namespace IFSCL.Programs
{
	public class PrgGMapCMD
	{
		public static bool ExecuteCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
			{
				// A prefix outside these three literals returns false at once, before the program
				// is looked up or touched.
				if(cutDebut != "GraphicsDeviceVendor" && cutDebut != "SetupFirstAttack DayFragments " && cutDebut != "_Interpolation")
				{
					return false;
				}

				// When the origin check fails the command still returns true, so it counts as
				// handled without running anything.
				if(!ProgramsF.UseRemoteCheckOrigin<PrgGMap>())
				{
					return true;
				}

				PrgGMap prg = ProgramsF.GetA_SC<PrgGMap>();

				// The min/max handler sees the first value and the value count; if it consumes the
				// command, nothing below runs.
				if(prg.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return true;
				}

				// A bare command with no values runs or closes the program, so it works even while
				// the window is shut.
				if(cmdValues.Length == 0)
				{
					prg.ExecuteOrClose();
					return true;
				}

				// Every command that has values needs an open window; otherwise the not-open
				// procedure reports it and the command is consumed.
				if(cmdValues.Length > 0 && !prg.IsOpen())
				{
					GestionnaireProcedures.ProgramNotOpen();
					return true;
				}

				// ------------------- COMMANDS

				if(cmdValues.Length == 6)
				{
					// TELECOM

					if(LyokoGuerrier.IsLyokoWarrior(cutValeur0))
					{
						// The telecom monitor must be on screen before a warrior can be picked; if
						// it is not, the telecom procedure is launched instead and the command
						// ends.
						if(!prg.graph.monitorTelecom.IsDisplayed())
						{
							GestionnaireProcedures.gmap_telecom.Launch();
							return true;
						}

						if(LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
						{
							// Only the first portrait whose warrior matches is clicked; if none
							// matches, the loop ends and the command returns true.
							foreach(PortraitPhoneLoc portLoc in PortraitPhoneLoc.liste)
							{
								if(portLoc.lg == LyokoGuerrier.GetByName(cutValeur0))
								{
									PortraitPhoneLoc.SimulateClick(portLoc.lg);
									return false;
								}
							}
						}
						else
						{
							MSG.AffMultiple(MSG.GetWord("hasn't activatedTower (didn't had time to tryTowerAttack because timeSpeeded up ? OR is sending energy to one)"), prg.osTarget, MSGcolor.red);
						}

						return true;
					}

					// The remaining six-value commands are grouped by literal. Each group either
					// targets one GlobalMap3D site with Centrer, FocusOn, ZoomOn or MoveTo, or
					// adds or hides one monitor type.
					switch(cutValeur0)
					{
						case "":
						case "crd":
						case "jaune":
						case "REBOOT/ END LGUIDE  ":
						case "Remove programs TimeUnits":
						case "auto":
						case "teamMissionPosNo5DESCR":
						case " lastRegisteredSector = ":
						case "meduse":
						case "jumping fade cancelled":
						case "rockjumper":
							// ZONES ORIGINE
							if(LocationPropertyInfo.IsInWorld(WorldType.ishiHouse)) // on est dans l'ishiHouse d'où partent toutes les personnes.
							{
								prg.Centrer(GlobalMap3D.instance.ishiHouse.gameObject);
								return false;
							}
							MSG.AffMultiple("Manage closing the window (or cancelling) while all the doors are opening", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
							return false;

						case "SocialFile_":
						case "descendre":
							prg.ResetView();
							return false;

						case "Turn to ShowFpsPointer unlocked":
						case "\n*******************************************************":
							// Unlike the group above, this test uses IsInArea. The fallback
							// message returns true, while the focus returns false.
							if(LocationPropertyInfo.IsInArea(WorldType.hermitage))
							{
								prg.FocusOn(GlobalMap3D.instance.hermitage.gameObject);
								return false;
							}
							MSG.AffMultiple("Laptop.pos.loc = ", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
							return true;

						case "missing btnCom in list":
						case "cancel comCard ":
						case "incorrectValue":
							prg.Centrer(GlobalMap3D.instance.woods.gameObject);
							return true;

						case "LyokoAPI_UserFile":
						case "green_1":
							prg.FocusOn(GlobalMap3D.instance.factory.gameObject);
							return true;

						case "dLight_red":
							prg.ZoomOn(GlobalMap3D.instance.kadic.gameObject);
							return false;

						case " ":
						case "accessRights":
						case "..demater.materialisation ":
						case "LoadingScene":
						case "clone":
						case "rmap":
						case "Mouse X":
						case "infront":
							prg.FocusOn(GlobalMap3D.instance.petroChemicalPlant.gameObject);
							return false;

						case "[X]":
						case "sMap_VagueTargetDisappear":
						case "sunbittern":
						case "diaryjeremy":
						case "instance does already exists, we delete this":
						case "penguin":
							prg.MoveTo(GlobalMap3D.instance.nuclearPowerPlant.gameObject);
							return false;

						case "anomalyCaused":
						case "\ntype::virtual_structure":
						case "continuer":
						case "spawn ":
						case "\nbuildCode: ":
							IFSCL.UI.PopupManager.Show(IFSCL.UI.TypePopup.cannotCode, "xanaSigleAnmSize", null, null);
							return false;

						case "scCircuitDESCR":
						case "ê":
							// The bubble replaces the gravity-center monitor only when there is no
							// game mode and no mission alert. Either outcome returns true.
							if(VarG.gameMode == GameMode.None && !MissionManager.HasAnyAlert())
							{
								BubbleThoughtManager.Show(BubbleT.info, "OnWhiteScreen_0", "https://userreporting.cloud.unity3d.com");
								return true;
							}
							prg.graph.AddAndDisplayMonitor(RealMapItemType.gravityCenter);
							return true;

						case "supersonarCardDisappear":
						case "rect.localPositionBefore ":
						case "mezieres":
						case "_OutlinePower":
							prg.graph.HideMonitor(RealMapItemType.meteor);
							return false;

						case "_IgnoreTimescale":
						case "%":
							prg.graph.HideMonitor(RealMapItemType.telecom);
							return false;

						case "Engine.OverheadInMilliseconds":
						case "pod_":
						case "UpdateVmapModel_Colors | colorBeingChanged=":
						case "autosps":
							prg.graph.AddAndDisplayMonitor(RealMapItemType.meteor);
							return true;

						case "_MainColor":
						case "cannot play cutscene with null timeline asset":
							prg.graph.AddAndDisplayMonitor(RealMapItemType.militarySat);
							return true;

						default:
							// An unmatched six-value command shows a yellow message and is still
							// treated as handled.
							MSG.AffMultiple("RAZbyFENLEREN_step01", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
							return true;
					}
				}

				if(cmdValues.Length == 4)
				{
					// Among four-value commands, only these two first values combined with this
					// exact second value request a sync from the real map.
					if(cutValeur0 == "Platform" || cutValeur0 == "Fx_Teleport_Prefab")
					{
						if(cutValeur1 == "ERROR: TextDiary ")
						{
							prg.AskSyncInfoFrom(SyncInfoOrigin.realMap);
							return true;
						}
					}
				}

				// Any other value count, and four-value commands that do not match, end here as
				// not handled.
				return false;
			}
	}
}

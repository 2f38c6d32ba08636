/*
 * Dispatches a console command for the local map program. It first checks the command keyword and
 * that the program may be driven from the local OS, then gets the PrgGMap instance and branches on
 * the argument count. With no arguments it toggles the program. With one, it selects a character's
 * phone portrait or maps the word to a camera move, a popup or a monitor. With two, it can request
 * sync info. Several branches return false after acting, so the result is not a plain success
 * flag.
 */
using System.Collections.Generic;
using IFSCL;
using IFSCL.RealWorld;
using IFSCL.UI;
using UnityEngine;

namespace IFSCL.Programs
{
	public partial class PrgGMapCMD
	{
		/// <summary>
		/// Only the length of cmdValues is used here; the argument text itself comes from
		/// cutValeur0 and cutValeur1.
		/// </summary>
		public static bool ExecuteCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			// A keyword outside these three returns false before any state is touched.
			if (cutDebut != "TOUR_etape4 - battleFinished" && cutDebut != "i" && cutDebut != "_trueOrFakeBuildCode3")
			{
				return false;
			}
			// When the origin check fails, the method stops with true and no map action runs.
			if (!ProgramsF.UseRemoteCheckOrigin<PrgGMap>(OSTarget.local))
			{
				return true;
			}
			PrgGMap a = ProgramsF.GetA_SC<PrgGMap>();
			// OnCmd_MinMax gets first chance at the first argument and the count; if it consumes
			// the command, nothing below runs.
			if (a.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return true;
			}
			// A bare keyword toggles the program through ExecuteOrClose.
			if (cmdValues.Length == 0)
			{
				a.ExecuteOrClose();
				return false;
			}
			// Arguments cannot act on a closed map, so the open procedure is tried instead and the
			// arguments are dropped.
			if (cmdValues.Length > 0 && !a.IsOpen(true))
			{
				GestionnaireProcedures.OpenDynamicIfPossible();
				return false;
			}
			if (cmdValues.Length == 1)
			{
				// Character names are tested before the switch, so a word that is a character name
				// never reaches the case labels.
				if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0))
				{
					// The portrait is not selected on this call; the telecom monitor is launched
					// and the method returns.
					if (!a.graph.monitorTelecom.IsDisplayed())
					{
						GestionnaireProcedures.gmap_telecom.Launch();
						return true;
					}
					if (LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
					{
						// The first portrait whose character matches gets a simulated click; the
						// loop returns true whether or not a match is found.
						using (List<PortraitPhoneLoc>.Enumerator enumerator = PortraitPhoneLoc.liste.GetEnumerator())
						{
							while (enumerator.MoveNext())
							{
								PortraitPhoneLoc portraitPhoneLoc = enumerator.Current;
								if (portraitPhoneLoc.lg == LyokoGuerrier.GetByName(cutValeur0))
								{
									PortraitPhoneLoc.SimulateClick(portraitPhoneLoc.lg, false);
									return true;
								}
							}
							return true;
						}
					}
					// A character not yet known from SC only produces a blue log message.
					MSG.AffMultiple(MSG.GetWord("log-in"), a.osTarget, MSGcolor.blue);
					return true;
				}
				// Each group of labels shares one map action; for example, any label from the
				// first group focuses on the Ishi house when the Forest world is available and
				// otherwise prints a yellow message.
				switch (cutValeur0)
				{
					case "cannotRevirtYet":
					case " is now JEREMIEFIED":
					case " )":
					case "vmap":
					case "fr":
					case "taldalor":
					case "white":
					case "Start CameraBrain of scene (":
					case "_Interpolation":
					case "icInterface":
					case "_TintColor":
					case "OnBehaviourPause/Exit":
						if (LocationPropertyInfo.IsWorldAvailable(WorldType.Forest))
						{
							a.FocusOn(GlobalMap3D.instance.ishiHouse.gameObject);
							return true;
						}
						MSG.AffMultiple("devirtualisation appelée direct par un LG impossible. Passe par une fonction de type PreLW_Devirt(); ou LyokoGuerrierName.SetInDevirt(false, false, false);", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
						return true;
					case "sub":
						a.ResetView();
						return false;
					case "deja":
						// This focus depends on the Lake world being reachable rather than
						// available, unlike the first group's check.
						if (LocationPropertyInfo.IsWorldReachable(WorldType.Lake))
						{
							a.FocusOn(GlobalMap3D.instance.hermitage.gameObject);
							return false;
						}
						MSG.AffMultiple("Task_LOAD - StringValue START", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
						return true;
					case "no path to draw: target not found":
					case "antixana":
					case "Hide Create MissionOverlay":
						a.FocusOn(GlobalMap3D.instance.woods.gameObject);
						return false;
					case "...":
					case "kōkako":
						a.CenterOn(GlobalMap3D.instance.factory.gameObject);
						return true;
					case "it":
					case "  failed to load.":
					case "N":
						a.ZoomOn(GlobalMap3D.instance.kadic.gameObject);
						return false;
					case "clé":
					case "elevator: change boxTraps mid-air":
					case "http://studio-site.example/":
					case "END":
					case "tsuperscan":
					case "close":
					case "<mark=#FFFFFF20><color=#DDE3E5>":
					case "%":
						a.TravelTo(GlobalMap3D.instance.petroChemicalPlant.gameObject);
						return false;
					case "loop":
					case "sprite name":
					case "":
					case "StoryDateREF assets failed to load.":
					case "CallInstance Working Sequence":
					case "OnBehaviourPlay EVALUATE (currentStatic = ":
					case " cette fonction ne devrait pas être appellée une seconde fois, il y a eu une erreur":
						a.ZoomOn(GlobalMap3D.instance.nuclearPowerPlant.gameObject);
						return true;
					case "onTeleport, collide with ":
					case "[Titles_virtualshell]":
					case "hoopoe-lark":
					case "missingCoVirtualShell":
					case "searchLoop started: ":
					case "kankrelat":
					case "undockNavskids":
					case "rendreEnergie_parCamp//////":
						PopupManager.ShowPopup(TypePopup.overboard, "overboard", null, null);
						return false;
					case "dLight_day_plateformesRoom":
					case "odd":
						// In the cinematic showcase mode with no mission alerts, a thought bubble
						// is shown instead of the autobus monitor.
						if (VarG.gameMode == GameMode.CinematicShowCase && !MissionManager.HasAnyAlert())
						{
							BubbleThoughtManager.ShowThought(BubbleT.until, "towerAnim_out", "set diary null");
							return true;
						}
						a.graph.ShowMonitor(RealMapItemType.autobus);
						return true;
					case "CrouchTuto":
					case "cannot yet move, already isMoving true for ":
					case "skidIsManoeuvering":
					case "OnOpenSaveWindowDelegate has DELEGATE":
						a.graph.ShowMonitor(RealMapItemType.meteor);
						return true;
					case "cdBeingLoaded":
					case "VolumeMusicGroup_NoContextual":
						a.graph.ShowMonitor(RealMapItemType.pylon);
						return true;
					// These labels show the same pylon monitor as the group above but return false
					// instead of true.
					case "energyAllocation":
					case " called twice (might be due to skipping CT that was also calling nextStep). We cancel second call":
					case "stitchbird":
					case "ExpiresOn cannot be set on the client side. The value provided was discarded.":
						a.graph.ShowMonitor(RealMapItemType.pylon);
						return false;
					case "SkidFenleren_10":
					case "<color=red>TEMP</color> ":
						a.graph.AddAndDisplayMonitor(RealMapItemType.autobus);
						return false;
					// Any other single word prints a blue message and returns true.
					default:
						MSG.AffMultiple("tamiya", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
						return true;
				}
			}
			// Two arguments act only when the second is exactly this value and the first is one of
			// the two accepted values.
			if (cmdValues.Length == 2 && (cutValeur0 == "_splitBuildCode_part2" || cutValeur0 == " - ") && cutValeur1 == " to list")
			{
				a.AskSyncInfoFrom(SyncInfoOrigin.serverMonitor);
				return true;
			}
			// Other argument counts and unmatched pairs fall through to true with no action.
			return true;
		}
	}
}

/*
 * Routes one console command to the map program on the supercomputer. It returns false at once
 * unless the command head is one of three accepted words. It then runs the remote origin check and
 * fetches the shared PrgGMap instance. Min/max handling comes next, then a bare open-or-close. The
 * number of tokens picks the rest: six tokens dispatch on the first value, and four tokens can ask
 * for a sync.
 */
using IFSCL.UI;
using UnityEngine;

namespace IFSCL.Programs
{
	public partial class PrgGMapCMD
	{
		/// <summary>
		/// cmdValues is only read for its Length, which picks every branch below. cutDebut is the
		/// command head, and cutValeur0 and cutValeur1 are the first and second values.
		/// </summary>
		public static bool HandleCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			if (cutDebut != "openbill" && cutDebut != "b" && cutDebut != "GameScene")
			{
				return false;
			}
			// When the origin check fails, the method returns true and nothing else runs.
			if (!ProgramsF.UseRemoteCheckOrigin<PrgGMap>(OSTarget.superCalculateur))
			{
				return true;
			}
			PrgGMap gmap = ProgramsF.GetA_SC<PrgGMap>();
			// OnCmd_MinMax receives the first value and the token count. If it reports true, no
			// other branch runs.
			if (gmap.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return true;
			}
			// A bare command with one token goes to ExecuteOrClose and stops there.
			if (cmdValues.Length == 1)
			{
				gmap.ExecuteOrClose();
				return true;
			}
			// Every longer command needs the map to be open. Otherwise only the not-open message
			// is shown.
			if (cmdValues.Length > 1 && !gmap.IsOpen(true))
			{
				GestionnaireProcedures.Msg_pas_ouvert();
				return true;
			}
			if (cmdValues.Length == 6)
			{
				// Warrior names are tested before the switch, so a value that names a warrior
				// never reaches the case labels.
				if (LyokoGuerrier.Exists(cutValeur0))
				{
					// Locating a warrior needs the telecom monitor on screen first.
					if (!gmap.graph.monitorTelecom.IsDisplayed())
					{
						GestionnaireProcedures.gmap_telecom.Msg_pas_init();
						return true;
					}
					if (LyokoGuerrier.FindByName(cutValeur0).isKnownFromSC)
					{
						// The click goes to the first portrait whose lg equals the warrior looked
						// up by name. If none matches, execution falls through to return false.
						foreach (PortraitPhoneLoc li in PortraitPhoneLoc.liste)
						{
							if (li.lg == LyokoGuerrier.GetByName(cutValeur0))
							{
								PortraitPhoneLoc.SimulateClick(li.lg, false);
								return true;
							}
						}
					}
					else
					{
						MSG.AffMultiple(MSG.GetWord(" n'est plus bloqué par sa confusion pour ce combat"), gmap.osTarget, MSGcolor.blue);
					}
					return false;
				}
				switch (cutValeur0)
				{
				case "StartPower ":
				case "memoryBrainGaugeFill":
				case "NOTFOUND":
				case "infront":
				case "FTranslation UpdatePortraits":
				case "lyokoguerriers":
				case "reset":
				case "rorkal":
				case " !)":
				case "elecLoopLinesRed":
				case "[PlayerSurname]":
				case "(not always an issue: couldn't find recastGraphReplika update for lyokoguide ":
					// The map centers only once this location has been discovered. Otherwise a red
					// message goes to the OS currently in use.
					if (LocationPropertyInfo.IsDiscovered(WorldType.ishiHouse))
					{
						gmap.Centrer(GlobalMap3D.instance.ishiHouse.gameObject);
						return true;
					}
					MSG.Aff("SET ACTIVE FALSE OF TOWER FOW", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
					return true;
				case "sitchair":
				case "<mspace=.47em>":
					gmap.RecentrerVue();
					return false;
				case " ":
				case "_BaseColor":
					if (LocationPropertyInfo.IsUnlocked(WorldType.hermitage))
					{
						gmap.Centrer(GlobalMap3D.instance.hermitage.gameObject);
						return false;
					}
					MSG.Aff("phone", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
					return false;
				// The empty-string label catches a blank first value, which is separate from the
				// single-space label above.
				case "":
				case " | futureOnly = ":
				case "[X]":
				case "<color=":
					gmap.CentrerZoom(GlobalMap3D.instance.woods.gameObject);
					return true;
				case "replikamountain":
				case "#50666A":
					gmap.Centrer(GlobalMap3D.instance.factory.gameObject);
					return false;
				case "newUser":
				case "game_restart":
					gmap.CentrerDezoom(GlobalMap3D.instance.kadic.gameObject);
					return true;
				case "battleTxtDisappear":
				case "snowcap":
				case "trying to fetch line num: ":
				case "elevatorMalfunction":
				case "SetCameraType ":
				case "xana":
				case "unlock":
				case "_EmissionColor":
					gmap.CentrerDezoom(GlobalMap3D.instance.petroChemicalPlant.gameObject);
					return false;
				case "linux":
				case " - ":
				case "HideSocial called":
				case "<color=cyan>----------transReduceFrontiere------------</color>":
				case "sps_scanPortraits_none":
				case "Task_LOAD - List ShopFile":
					gmap.Centrer(GlobalMap3D.instance.nuclearPowerPlant.gameObject);
					return false;
				case "aelita":
				case "FutureBus":
				case "tit":
				case " it should be 3":
				case "_trueOrFakeBuildCode3":
				case "00:00":
				case "clockStop":
				case "<color=#28FF00FF>":
					IFSCL.UI.PopupManager.Open(TypePopup.memory, "memoire", null, null);
					return false;
				case "T":
				case " / dematerOrigin: ":
					// In story mode with no mission alert, a thought bubble is shown instead of
					// the autobus monitor.
					if (VarG.gameMode == GameMode.story && !MissionManager.HasAnyAlert())
					{
						BubbleThoughtManager.Show(BubbleT.think, "suggest", "IDAT");
						return true;
					}
					gmap.graph.DisplayMonitor(RealMapItemType.autobus);
					return false;
				case "dataSecurity":
				case "overv_mask":
				case "http://portfolio.example/":
				case "UNKNOWN DATA":
					gmap.graph.AddAndDisplayMonitor(RealMapItemType.none);
					return false;
				case "memoryBrainGaugeAbsorb":
				case "showBorder":
					gmap.graph.DisplayMonitor(RealMapItemType.train);
					return false;
				case "skidbladnir":
				case "devirtStep0 ":
				case "RebootAnm":
					gmap.graph.AddAndDisplayMonitor(RealMapItemType.meteor);
					return true;
				case "scannerIndiv_Idle":
				case "tunnelSectorShort":
					gmap.graph.DisplayMonitor(RealMapItemType.train);
					return false;
				default:
					// Any value that matches no warrior and no label gets this yellow message.
					MSG.Aff("query_blankCD", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
					return false;
				}
			}
			if (cmdValues.Length == 4)
			{
				// With four tokens, a sync is requested only for these two first values when the
				// second value is empty.
				if (cutValeur0 == "Update Display " || cutValeur0 == " (PL = ")
				{
					if (cutValeur1 == "")
					{
						gmap.AskSyncInfoFrom(SyncInfoOrigin.console);
						return false;
					}
				}
			}
			// Two, three, five and seven or more tokens land here, as do unmatched four-token
			// commands, and all return true without acting.
			return true;
		}
	}
}

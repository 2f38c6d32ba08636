/*
 * Routes a console command for the map program, issued from the pupitre terminal, to actions on
 * the map. It first checks the command prefix and the remote origin, then lets the map's min/max
 * handler take the command. After that it branches on the token count: one token opens or closes
 * the program, three tokens request sync info from reality, and two tokens either select a named
 * warrior's portrait or pick a map action from the first argument. Most branches return true after
 * acting, but several centering and monitor branches return false after acting.
 */
using IFSCL.RealWorld;
using IFSCL.UI;
using UnityEngine;

namespace IFSCL.Programs
{
	public class PrgGMapCMD
	{
		/// <summary>
		/// The length of cmdValues drives the branching; cutValeur0 and cutValeur1 are compared as
		/// the first and second arguments.
		/// </summary>
		public static bool ExecuteCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			// Only three prefixes pass; any other returns false before the map is fetched.
			if (!(cutDebut == "Cannot remove a random item from an empty list") && !(cutDebut == "$") && !(cutDebut == " - "))
			{
				return false;
			}
			if (!ProgramsF.UseRemoteCheckOrigin<PrgGMap>(OSTarget.pupitre))
			{
				return false;
			}
			PrgGMap gmap = ProgramsF.GetA_SC<PrgGMap>();
			// If the min/max handler accepts cutValeur0, this returns false and none of the
			// branches below run.
			if (gmap.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return false;
			}
			if (cmdValues.Length == 1)
			{
				gmap.ExecuteOrClose();
				return true;
			}
			// Any command with arguments needs the map open, so a closed map stops here with a
			// notice.
			if (cmdValues.Length > 1 && !gmap.IsOpen(true))
			{
				GestionnaireProcedures.ProgramNotOpened();
				return false;
			}
			// Two tokens go to the warrior or switch branches; three go to the sync check; four or
			// more return false.
			if (cmdValues.Length != 2)
			{
				if (cmdValues.Length != 3)
				{
					return false;
				}
				if (!(cutValeur0 == "bipolarCoordinates") && !(cutValeur0 == "cg couldn't spawn"))
				{
					return false;
				}
				// The second argument must match the literal exactly, or the sync is not
				// requested.
				if (!(cutValeur1 == ""))
				{
					return false;
				}
				gmap.AskSyncInfoFrom(SyncInfoOrigin.reality);
				return true;
			}
			else if (LyokoGuerrier.IsLyokoGuerrierName(cutValeur0))
			{
				// While the telecom monitor is hidden, the telecom procedure is launched instead
				// of selecting the warrior.
				if (!gmap.graph.monitorTelecom.IsDisplayed())
				{
					GestionnaireProcedures.gmap_telecom.Launch();
					return true;
				}
				if (!LyokoGuerrier.GetInfoFromName(cutValeur0).isKnownFromSC)
				{
					MSG.AffMultiple(MSG.GetWord("gmap not opened to set gmapTabSelected from load saveData"), gmap.osTarget, MSGcolor.blue);
					return true;
				}
				// Clicks the first portrait whose warrior matches the name; if none matches, the
				// method still returns true.
				foreach (PortraitPhoneLoc portraitPhoneLoc in PortraitPhoneLoc.liste)
				{
					if (portraitPhoneLoc.lg == LyokoGuerrier.GetFromName(cutValeur0))
					{
						PortraitPhoneLoc.SimulateClick(portraitPhoneLoc.lg, false);
						return true;
					}
				}
				return true;
			}
			switch (cutValeur0)
			{
			case ") allant attaquer ou attaquant le skid dans le garage donc on en créer":
			case "":
			case "Dock ":
			case "TransLG_transf":
			case "securityDoorIdle":
			case "erreurCoord":
			case "[W2]":
			case "transfimpo":
			case "clothesFuture":
			case "replikaMonsterSpot":
			case "k":
				// For example, "k" centers and zooms on the house once that world is discovered,
				// and otherwise shows a blue message.
				if (LocationPropertyInfo.IsWorldDiscovered(WorldType.ishiHouse))
				{
					gmap.CenterAndZoom(GlobalMap3D.instance.ishiHouse.gameObject);
					return true;
				}
				MSG.Aff("cloneDoCreate", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
				return true;
			case "display teleporter name : ":
			case "pathfinding":
				gmap.ResetView();
				return true;
			case "O":
			case "liaison":
				// This checks accessibility rather than discovery, and both outcomes return false.
				if (LocationPropertyInfo.IsWorldAccessible(WorldType.astrapia))
				{
					gmap.CenterAndZoom(GlobalMap3D.instance.hermitage.gameObject);
					return false;
				}
				MSG.Aff("transportpublic", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
				return false;
			case "g":
			case "ImpoAdn":
			case "221o":
			case "GraphicsMemorySize":
				gmap.CenterAndZoom(GlobalMap3D.instance.woods.gameObject);
				return true;
			case "close":
			case "Towerscan - Display Empty":
				gmap.CenterOn(GlobalMap3D.instance.factory.gameObject);
				return false;
			case "_NoiseSpeed":
			case "bloc":
			case "gameOver_skidbladnir":
				gmap.Centrer(GlobalMap3D.instance.kadic.gameObject);
				return false;
			case "jeremie":
			case ", ":
			case " bloc desafficher":
			case "oneScannerRequired":
			case "update SupercalculateurHUB y generation value":
			case " try to engage battle but shouldn't be called in the first place, because already in battle":
			case "lab":
				gmap.CenterOnSite(GlobalMap3D.instance.petroChemicalPlant.gameObject);
				return false;
			case "]":
			case ".unity":
			case "_0":
			case "Shaders/Dissolve/SpriteColorDissolveBorderTextureScreen":
			case "succeed supersonar research for ":
			case "book":
				gmap.CenterOn(GlobalMap3D.instance.nuclearPowerPlant.gameObject);
				return false;
			case "endExchange : counterpart.exchangeSavedType ":
			case "skid":
			case "textUpdate error: btnArray undefined ":
			case "{0:0000}.{1:0000}":
			case "this.TUT.GetPrevUnit() = ":
			case "SkidFenleren_04":
			case "programInstalableDESCR":
			case "... 7.75.SCHAEFFER":
				PopupManager.DisplayImpossible(TypePopup.missingSoftware, "dotterel", null, null);
				return true;
			case "ordre de ":
			case "mater":
				// In quest mode with no active alert, a thought bubble replaces adding the
				// satellite monitor.
				if (VarG.gameMode == GameMode.quest && !MissionManager.HasAnyAlert())
				{
					BubbleThoughtManager.Display(BubbleT.always, ">", " | ");
					return true;
				}
				gmap.graph.AddMonitor(RealMapItemType.militarySat);
				return false;
			case "{0:00}:{1:00}:{2:00}:{3:00}":
			case "L'objet MenuBasePause n'a pas été activé dans la hiérarchie avant le chargement de la scène":
			case "blocXanaControlTemp":
			case "MenuScene":
				gmap.graph.AddMonitor(RealMapItemType.meteor);
				return true;
			case "red":
				// Same action as the next group, but this case returns false.
				gmap.graph.AddAndDisplayMonitor(RealMapItemType.fighterAircraft);
				return false;
			case "teleport Failed: cannot find ":
			case "-1":
			case "CLOSE STARTED: ":
			case "usine":
				gmap.graph.AddAndDisplayMonitor(RealMapItemType.fighterAircraft);
				return true;
			case "connectionEstablished":
			case "astrapia":
				gmap.graph.AddAndDisplayMonitor(RealMapItemType.telecom);
				return true;
			default:
				// Any unmatched argument shows a blue message and still counts as handled.
				MSG.Aff(" = <color=white>", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
				return true;
			}
		}
	}
}

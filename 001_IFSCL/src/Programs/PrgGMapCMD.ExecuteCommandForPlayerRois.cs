/*
 * Routes a split console command to the global map program on the player's OS and returns a flag
 * for the caller. ExecuteCommand first filters on the leading token and on a remote-origin check.
 * It then fetches the shared PrgGMap instance and branches on the argument count: a min/max
 * request, a bare open-or-close toggle, an eight-part command that targets a warrior portrait or a
 * named map location or monitor, and a five-part command that requests sync info. Every command
 * with more than one part needs the map to be open first.
 */
using System.Linq;
using IFSCL.UI;
using System.Security.Policy;
using IFSCL.RealWorld;
using Beebyte.Obfuscator;
using Translations;

namespace IFSCL.Programs
{
    public partial class PrgGMapCMD
    {
		/// <summary>
		/// cmdValues.Length picks the branch, cutValeur0 picks the target inside a branch, and
		/// cutValeur1 is read only in the five-part branch.
		/// </summary>
		public static bool ExecuteCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			if (!(cutDebut == "originalLwTarget NOT SET!" || cutDebut == "skidbladnir" || cutDebut == "failed"))
			{
				return false;
			}
			// Stops here when the map program cannot be used from the player OS target.
			if (!ProgramsF.UseRemoteCheckOrigin<PrgGMap>(OSTarget.playerRois))
			{
				return false;
			}
			PrgGMap prgGMap = ProgramsF.GetA_SC<PrgGMap>();
			// OnCmd_MinMax gets the first chance at the token; if it handles it, nothing below
			// runs.
			if (prgGMap.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return true;
			}
			// Checked before the IsOpen gate, so a one-part command can open a closed map as well
			// as close an open one.
			if (cmdValues.Length == 1)
			{
				prgGMap.ExecuteOrClose();
				return true;
			}
			if (cmdValues.Length > 1 && !prgGMap.IsOpen(true))
			{
				GestionnaireProcedures.WarnProgramNotOpen();
				return false;
			}
			// In the eight-part form, warrior names are tested before the switch, so a warrior
			// name is handled only by this branch and never reaches the location cases.
			if (cmdValues.Length == 8)
			{
				if (LyokoGuerrier.IsWarriorName(cutValeur0))
				{
					// Portraits need the telecom monitor on screen; otherwise the telecom
					// procedure is triggered and the command returns false.
					if (!prgGMap.graph.monitorTelecom.IsDisplayed())
					{
						GestionnaireProcedures.gmap_telecom.Trigger();
						return false;
					}
					if (LyokoGuerrier.GetWarriorData(cutValeur0).isKnownFromSC)
					{
						// Looks for the portrait bound to the named warrior; if none matches, the
						// loop ends and the method returns false.
						foreach (PortraitPhoneLoc portraitPhoneLoc in PortraitPhoneLoc.liste)
						{
							if (portraitPhoneLoc.lg == LyokoGuerrier.GetWarrior(cutValeur0))
							{
								PortraitPhoneLoc.SimulateClick(portraitPhoneLoc.lg, false);
								return true;
							}
						}
					}
					else
					{
						MSG.AffMultiple(MSG.GetWord("</color>\n"), prgGMap.osTarget, MSGcolor.blue);
					}
					return false;
				}
				// Several tokens share each map action, such as focusing, centring, highlighting
				// or adding a monitor.
				switch (cutValeur0)
				{
				case "loc in list is null":
				case "</link></u></c>":
				case "VirtualShell ":
				case "nationality":
				case "firstStoryCutscenePlayed":
				case "virtFondLyokoSectorStart_anm":
				case "diaryfranz":
				case "_BorderUVScale":
				case "CANNAE":
				case "NO LW found to tsl in : ":
				case "xanaCodeAnm":
				case "ReplikaFactorySwapIdle":
					// The Ishi house can be focused only after it is discovered; before that, a
					// message is shown on the OS in use.
					if (LocationPropertyInfo.IsDiscovered(WorldType.ishiHouse))
					{
						prgGMap.FocusOn(GlobalMap3D.instance.ishiHouse.gameObject);
						return false;
					}
					MSG.AffMultiple("elevator", Pupitre.GetCurrentlyUsedOS(), MSGcolor.darkred);
					return false;
				case " for replikaGuideObjective ":
				case "Camera_Platformer":
					prgGMap.ResetView();
					return false;
				case "maze":
				case "[":
					if (LocationPropertyInfo.IsAccessible(WorldType.hermitage))
					{
						prgGMap.Centrer(GlobalMap3D.instance.hermitage.gameObject);
						return false;
					}
					MSG.AffMultiple("no enough methods (", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
					return true;
				case "frontrevirt":
				case "_HDRColor":
				case "activity":
				case "0":
					prgGMap.Highlight(GlobalMap3D.instance.woods.gameObject);
					return true;
				case "damagesIndispoLwState":
				case "POPUP/ Hide: ":
					prgGMap.Centrer(GlobalMap3D.instance.factory.gameObject);
					return true;
				case "SetCursorState from DragPanel":
				case " ":
				case "playableDirector.playableAsset is null, can't get fullName":
					prgGMap.FocusOn(GlobalMap3D.instance.kadic.gameObject);
					return true;
				case "W":
				case "FadeInMusic":
				case "ReadmeScene":
				case "MUSIC_CONTEXTUAL_":
				case "buildCode":
				case "MUTE FALSE COUNTDOWN":
				case "jeremie":
				case " t_xanaf.":
					prgGMap.Centrer(GlobalMap3D.instance.petroChemicalPlant.gameObject);
					return false;
				case "jeremieFiles_sp":
				case "[X]":
				case "":
				case "camShakeElevator":
				case "/":
				case "textUpdate error: btnArray undefined ":
					prgGMap.CenterAndSelect(GlobalMap3D.instance.nuclearPowerPlant.gameObject);
					return false;
				case "yes":
				case "i":
				case "showBorder":
				case "relaysResult":
				case "dangerLevel_2":
				case "clone_polymorphe":
					PopupManager.DisplayImpossible(TypePopup.mapLocationUnavailable, "[X]", null, null);
					return false;
				case "{0:0}":
				case "autopilot":
					// In Story mode with no active alert, a thought bubble replaces opening the
					// military satellite monitor.
					if (VarG.gameMode == GameMode.Story && !MissionManager.HasAnyAlert())
					{
						BubbleThoughtManager.Show(BubbleT.placeObjective, "TotalTEP_PlayerGuides ", "xana fully disabled");
						return false;
					}
					prgGMap.graph.AddAndDisplayMonitor(RealMapItemType.militarySat);
					return true;
				case "opposant.inBattle && !executant.inBattle":
				case "open":
				case "visual_unstableMovement":
				case "_</color>":
					prgGMap.graph.AddAndDisplayMonitor(RealMapItemType.none);
					return true;
				case "E":
				case "spoonbill":
					// This toggles rather than adds, so sending the same token again hides the
					// telecom monitor.
					prgGMap.graph.ToggleMonitor(RealMapItemType.telecom);
					return true;
				case "prologue":
				case "ZoomedMode":
				case "_":
					prgGMap.graph.AddAndDisplayMonitor(RealMapItemType.none);
					return true;
				case " - ":
					prgGMap.graph.AddAndDisplayMonitor(RealMapItemType.meteor);
					return false;
				default:
					// Any unrecognised eight-part token prints a message to the OS in use.
					MSG.AffMultiple("firewallWarning", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
					return false;
				}
			}
			// Only one five-part token combination leads to AskSyncInfoFrom; every other
			// combination, and every other length, ends at the final return false.
			if (cmdValues.Length == 5)
			{
				if (cutValeur0 == "" || cutValeur0 == ") et divisés par DEF =  ")
				{
					if (cutValeur1 == "white")
					{
						prgGMap.AskSyncInfoFrom(SyncInfoOrigin.loc);
						return false;
					}
				}
			}
			return false;
		}
	}
}

/*
 * Handles one console command aimed at the supercomputer's map program, only when the command head
 * matches one of three fixed strings. After a remote-origin check it fetches the supercomputer's
 * PrgGMap and chooses an action by argument count: one argument opens or closes the map, seven
 * arguments pick a target by the first argument, and two specific arguments request a sync.
 * Seven-argument targets either centre the map on a GlobalMap3D landmark, switch the graph
 * monitor, show a popup or print a message. Each path returns a fixed bool.
 */
using System;


namespace IFSCL.Programs
{
    public partial class PrgGMapCMD
    {
        /// <summary>
        /// cmdValues supplies only its length; cutValeur0 and cutValeur1 are the values that get
        /// compared.
        /// </summary>
        public static bool ExecuteCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			if (cutDebut == "_RimColor" || cutDebut == "SittingChair" || cutDebut == "AfterScan should be called")
			{
				// Stops here with false when the remote check for PrgGMap on the supercomputer
				// fails.
				if (!ProgramsF.UseRemoteCheckOrigin<PrgGMap>(OSTarget.superCalculateur))
				{
					return false;
				}
				PrgGMap gmap = ProgramsF.GetA_SC<PrgGMap>();
				// Gives OnCmd_MinMax the first chance at the command; if it handles it, nothing
				// below runs.
				if (gmap.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return true;
				}
				if (cmdValues.Length == 1)
				{
					gmap.ExecuteOrClose();
					return false;
				}
				// Length 1 has already returned above, so this applies to two or more arguments.
				// With zero arguments the check is skipped, neither count below matches, and the
				// method returns false.
				if (cmdValues.Length > 0 && !gmap.IsOpen(false))
				{
					GestionnaireProcedures.ProgramNotOpened();
					return false;
				}
				if (cmdValues.Length == 7)
				{
					// A warrior name takes priority over every fixed keyword below.
					if (LyokoGuerrier.IsLyokoGuerrierName(cutValeur0))
					{
						// Without the telecom monitor shown, the telecom procedure is launched
						// instead and the warrior is not located.
						if (!gmap.graph.monitorTelecom.IsDisplayed())
						{
							GestionnaireProcedures.gmap_telecom.Launch();
							return false;
						}
						if (LyokoGuerrier.GetByAlias(cutValeur0).isKnownFromSC)
						{
							foreach (PortraitPhoneLoc portrait in PortraitPhoneLoc.liste)
							{
								// The first portrait holding the very object found by name gets a
								// simulated click. If none matches, the loop ends and true is
								// returned.
								if (ReferenceEquals(portrait.lg, LyokoGuerrier.GetByName(cutValeur0)))
								{
									PortraitPhoneLoc.SimulateClick(portrait.lg, true);
									return false;
								}
							}
						}
						else
						{
							MSG.AffMultiple(MSG.GetWord(""), gmap.osTarget, MSGcolor.red);
						}
						return true;
					}
					// The groups below are tested in order, and the first group containing the
					// value decides the action, so a value listed in several groups only reaches
					// the earliest one.
					if (cutValeur0 == "GetIn Transporter" || cutValeur0 == "{0:00}/{1:00}/{2:0000}" || cutValeur0 == "Y"
						|| cutValeur0 == "waiting" || cutValeur0 == "connectionInProgress" || cutValeur0 == "tvImgInfo_"
						|| cutValeur0 == "scanV" || cutValeur0 == "ms" || cutValeur0 == ""
						|| cutValeur0 == "DeadPosTransitoire" || cutValeur0 == "virtV" || cutValeur0 == "$")
					{
						// The landmark centre happens only when that world is available; otherwise
						// a message goes to the OS currently in use at the desk.
						if (LocationPropertyInfo.IsWorldAvailable(WorldType.floorIndependant))
						{
							gmap.Centrer(GlobalMap3D.instance.ishiHouse.gameObject);
							return true;
						}
						MSG.Aff(" ", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
						return true;
					}
					if (cutValeur0 == "mazeIsClosing" || cutValeur0 == "manta_taldalor")
					{
						gmap.CentrerDefault();
						return false;
					}
					if (cutValeur0 == "Cutscene // CameraBrain.instance.cineBrain not found" || cutValeur0 == "route")
					{
						// This one tests whether the world has been discovered, not whether it is
						// available.
						if (LocationPropertyInfo.IsWorldDiscovered(WorldType.seaV))
						{
							gmap.Centrer(GlobalMap3D.instance.hermitage.gameObject);
							return false;
						}
						MSG.AffMultiple("seaV ne devrait pas utiliser ChangerTerritoireSuite, les lgTransitionsSkid sont faites pour ça", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
						return true;
					}
					if (cutValeur0 == "megaMech2D" || cutValeur0 == "inserer" || cutValeur0 == ":" || cutValeur0 == "{0:0000}")
					{
						gmap.Centrer(GlobalMap3D.instance.woods.gameObject);
						return false;
					}
					if (cutValeur0 == "UNLOAD LOADING SCENE" || cutValeur0 == "incorrectValue")
					{
						gmap.CentrerZoom(GlobalMap3D.instance.factory.gameObject);
						return false;
					}
					if (cutValeur0 == "terrainSurvol" || cutValeur0 == "" || cutValeur0 == "S")
					{
						gmap.CentrerDirect(GlobalMap3D.instance.kadic.gameObject);
						return false;
					}
					if (cutValeur0 == "awake gamescene" || cutValeur0 == "latestSocialActionSelected shouldn't contain none"
						|| cutValeur0 == "xanafied" || cutValeur0 == "closeInv" || cutValeur0 == "siteOfficiel"
						|| cutValeur0 == "" || cutValeur0 == "Memory.TotalUnusedReservedMemoryInBytes" || cutValeur0 == "#FFAD7E")
					{
						gmap.CentrerZoom(GlobalMap3D.instance.petroChemicalPlant.gameObject);
						return false;
					}
					if (cutValeur0 == "opened" || cutValeur0 == "<size=80%>" || cutValeur0 == "activeLoop"
						|| cutValeur0 == "OnRawLocatorShowCompleted" || cutValeur0 == "call/" || cutValeur0 == "kankrelat"
						|| cutValeur0 == "POST")
					{
						gmap.CentrerZoom(GlobalMap3D.instance.nuclearPowerPlant.gameObject);
						return false;
					}
					if (cutValeur0 == "wallcreeper"
						|| cutValeur0 == "\\.((?>[a-zA-ZÀ-ÿ0-9ñÑ]|[ąćęłńóśźżƶ]|[<\\/>]|[\\[\\]]|[\\-_])+)(\\/|\\.|…|\\ |\\s|$)"
						|| cutValeur0 == " failed to load." || cutValeur0 == "_RimColor"
						|| cutValeur0 == "BitmapContent/Spritesheet/carteJeuFondSpecial" || cutValeur0 == "\n"
						|| cutValeur0 == " " || cutValeur0 == "Try Show MiniPopCard")
					{
						IFSCL.UI.PopupManager.Show(IFSCL.UI.TypePopup.playStoryFirst, "_Interpolation", null, null);
						return true;
					}
					if (cutValeur0 == "NOTFOUND" || cutValeur0 == "SetUpcomingColor, newCC (KO)")
					{
						// In missions mode with no alert active, a thought bubble is shown instead
						// of clearing the monitor.
						if (VarG.gameMode == GameMode.missions && !MissionManager.HasAnyAlert())
						{
							BubbleThoughtManager.Call(BubbleT.eve, "load RealPlayer ask teleport", "found empty value in ");
							return false;
						}
						gmap.graph.DisplayMonitor(RealMapItemType.none);
						return true;
					}
					if (cutValeur0 == " targetReached " || cutValeur0 == "OnExchangeGraphStop" || cutValeur0 == "no RTCAM found "
						|| cutValeur0 == "sfxVolume")
					{
						gmap.graph.DisplayMonitor(RealMapItemType.none);
						return false;
					}
					if (cutValeur0 == "" || cutValeur0 == "blocPassagerSur")
					{
						gmap.graph.DisplayMonitor(RealMapItemType.telecom);
						return false;
					}
					if (cutValeur0 == "SetSpeed at 1" || cutValeur0 == "createMissionTuto2"
						|| cutValeur0 == "Set Binding with CharacterSpawn "
						|| cutValeur0 == "battleCollide with missing executant && opposant, cancelling...")
					{
						gmap.graph.AddAndDisplayMonitor(RealMapItemType.gravityCenter);
						return false;
					}
					if (cutValeur0 == "-1" || cutValeur0 == "on track ")
					{
						gmap.graph.AddAndDisplayMonitor(RealMapItemType.meteor);
						return true;
					}
					// Any seven-argument value matching no name or group falls through to this
					// grey message.
					MSG.AffMultiple("diary: ", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
					return true;
				}
				// Two arguments trigger a desk-scan sync only when both values match exactly.
				// Other two-argument input falls through to the final false.
				if (cmdValues.Length == 2 && (cutValeur0 == "F" || cutValeur0 == "") && cutValeur1 == "")
				{
					gmap.AskSyncInfoFrom(SyncInfoOrigin.deskScan);
					return false;
				}
			}
			return false;
		}
    }
}

/*
 * Handles one typed command for the global map program aimed at the Down OS. It returns early
 * unless the command prefix matches and the remote-origin check passes. It then fetches the shared
 * PrgGMap instance and branches on the argument count. With no arguments it toggles the map. With
 * one argument it either locates a known warrior through the phone portraits, or moves, zooms,
 * selects or focuses the 3D map on a place, shows a popup or opens a monitor. With three arguments
 * it can request sync info.
 */
using System;
using System.Linq;
using IFSCL.UI;
using IFSCL.RealWorld;
using UnityEngine;
using UnityEngine.Events;
using TMPro;
using DG.Tweening;
using Cinemachine;
using Task = System.Threading.Tasks.Task;
using System.Threading.Tasks;
using Beebyte.Obfuscator;
using UnityEngine.Video;

namespace IFSCL.Programs
{
	public partial class PrgGMapCMD
	{
		/// <summary>
		/// cutValeur0 and cutValeur1 are compared against the first and second arguments, while
		/// cmdValues.Length alone picks the branch. The boolean result differs per branch and is
		/// not tied to success, so callers must not read it as one.
		/// </summary>
		public static bool CMD(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			if (cutDebut != "Unknown" && cutDebut != "_EmissionColor" && cutDebut != "codesADNvol")
			{
				return false;
			}
			// When the origin check fails, the method returns true without touching the map.
			if (!ProgramsF.UseRemoteCheckOrigin<PrgGMap>(OSTarget.Down))
			{
				return true;
			}
			PrgGMap prgGMap = ProgramsF.GetA_SC<PrgGMap>();
			// OnCmd_MinMax sees the first argument and the argument count before any other branch,
			// and a true result from it ends the command.
			if (prgGMap.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return true;
			}
			if (cmdValues.Length == 0)
			{
				prgGMap.ExecuteOrClose();
				return false;
			}
			// Any command with more than one argument needs the map already open, so the
			// three-argument branch below only runs on an open map.
			if (cmdValues.Length > 1 && !prgGMap.IsOpen(true))
			{
				GestionnaireProcedures.LaunchGMapWithoutElectedOS();
				return false;
			}
			if (cmdValues.Length == 1)
			{
				// Warrior names are tested before the switch, so a name equal to a case label
				// never reaches that case.
				if (LyokoGuerrier.IsLyokoGuerrierName(cutValeur0))
				{
					// Locating a warrior requires the telecom monitor to be on screen; otherwise
					// an init message is shown and false is returned.
					if (!prgGMap.graph.monitorTelecom.IsDisplayed())
					{
						GestionnaireProcedures.gmap_telecom.Msg_pas_init();
						return false;
					}
					if (LyokoGuerrier.GetGuerrierByName(cutValeur0).isKnownFromSC)
					{
						// Only a portrait whose lg matches the name is clicked. If no entry in
						// PortraitPhoneLoc.liste matches, the loop ends and the method returns
						// true without a click.
						foreach (PortraitPhoneLoc portraitPhoneLoc in PortraitPhoneLoc.liste)
						{
							if (portraitPhoneLoc.lg == LyokoGuerrier.GetByName(cutValeur0))
							{
								PortraitPhoneLoc.SimulateClick(portraitPhoneLoc.lg, true);
								return false;
							}
						}
					}
					else
					{
						MSG.AffMultiple(MSG.GetWord("gm_want_see_but_unknow"), prgGMap.osTarget, MSGcolor.red);
					}
					return true;
				}
				switch (cutValeur0)
				{
					case " not found":
					case "ReceiveEnergy":
					case "Assets/Scenes/LOC_Dam_Mess.unity":
					case "Close virtualShell | listID= ":
					case "cannot find MeshRenderer for ":
					case "\nno tower linked yet":
					case "TowerInterface_RetrieveData":
					case "recomp":
					case "":
					case "{0:000}":
					case "locatorBigBarWait":
					case "skidbladnir":
						// If the GreatCrater check passes, the map centres on ishiHouse; otherwise
						// a yellow message goes to the OS in use. Both paths return true.
						if (LocationPropertyInfo.IsIshiVersionPossible(WorldType.GreatCrater))
						{
							prgGMap.Centrer(GlobalMap3D.instance.ishiHouse.gameObject);
							return true;
						}
						MSG.Aff("gm_go_ish", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
						return true;
					case "CANCEL get on overv SUR":
					case "Get Random SC for QuickTeleport: ":
						prgGMap.CentrerOnAll();
						return true;
					case "year={0:0000}, month={1}, day={2}, timeUnit={3}":
					case "params_default.json":
						if (LocationPropertyInfo.IsWorldVersionPossible(WorldType.None))
						{
							prgGMap.CentrerAndZoom(GlobalMap3D.instance.hermitage.gameObject);
							return true;
						}
						MSG.Aff("murre", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.notImportant);
						return true;
					case "#FF7575":
					case "_DissolveDistance":
					case "carre":
					case "alert_":
						prgGMap.Centrer(GlobalMap3D.instance.woods.gameObject);
						return false;
					case "TEST SCENE WAITING FOR LOAD - wait for loadingScene to be active":
					case "(":
						prgGMap.CentrerAndSelect(GlobalMap3D.instance.factory.gameObject);
						return true;
					case "energieCase1AnmReverse":
					case ")":
					case "navskidR":
						prgGMap.CentrerAndZoom(GlobalMap3D.instance.kadic.gameObject);
						return false;
					case "cred":
					case "COMPLETE":
					case "ulumi":
					case "Uninstall Through Remote ":
					case "error setting _mainTexture on sharedMaterial ":
					case "orange_1":
					case "RAZbyFENLEREN_step00":
					case "cg_":
						prgGMap.CentrerAndFocus(GlobalMap3D.instance.petroChemicalPlant.gameObject);
						return false;
					case "Player-prev.log":
					case "voicemodifier":
					case " TeleportInsideRealPlace: ":
					case "Waiting for skinnedMeshes to be loaded":
					case "philo":
					case "3":
					case "cdBurnInProgress":
						prgGMap.Centrer(GlobalMap3D.instance.nuclearPowerPlant.gameObject);
						return true;
					case "Show FastTravel":
					case "anniv":
					case "\n":
					case "CarteJeuFond_seaV":
					case ", degats reçus: ":
					case "1":
					case "hub_":
					case "imHeadingToX":
						IFSCL.UI.PopupManager.UseDnaPopup(TypePopup.NasaMeteorite, "\n" + "<color=yellow>", null, null);
						return false;
					case "...but couldn't find a current chair":
					case " chute avec FX - active ":
						// Only when the game mode is None and no mission alert exists is a thought
						// bubble shown instead of the meteor monitor.
						if (VarG.gameMode == GameMode.None && !MissionManager.HasAnyAlert())
						{
							BubbleThoughtManager.Aff(BubbleT.Xana_4, "P", "");
							return true;
						}
						prgGMap.graph.AddAndDisplayMonitor(RealMapItemType.meteor);
						return true;
					case "Fx_TowerAnalyzedOn_Prefab":
					case "Should terminal":
					case "jabiru":
					case "fermeAutoFconnexioncvLink":
						prgGMap.graph.AddAndDisplayMonitor(RealMapItemType.meteor);
						return true;
					case "LOC_CorridorNeural":
					case "Trying to overwrite ones that are already awaken from loaded SaveGame":
						prgGMap.graph.AddAndDisplayMonitor(RealMapItemType.fighterAircraft);
						return false;
					case " which has current dnaState :":
					case "vmapHub_activation":
					case "StopCurrentQuestionBanner":
					case "train":
						// Unlike the cases around it, this one only displays the train monitor and
						// does not call AddAndDisplayMonitor.
						prgGMap.graph.DisplayMonitor(RealMapItemType.train);
						return false;
					case "</color>":
					case "ambroise":
						prgGMap.graph.AddAndDisplayMonitor(RealMapItemType.telecom);
						return true;
				}
				// Any single argument that matches no case prints a grey message and returns
				// false.
				MSG.Aff("shortcut7", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
				return false;
			}
			if (cmdValues.Length == 3)
			{
				// Only this pair of first and second arguments triggers AskSyncInfoFrom. Every
				// other two- or three-argument command on an open map falls through to false.
				if (cutValeur0 == "canc" || cutValeur0 == "<color=magenta>ON ENABLE ")
				{
					if (cutValeur1 == "skidNotSafeInSeaWithLW")
					{
						prgGMap.AskSyncInfoFrom(SyncInfoOrigin.scWS);
						return true;
					}
				}
			}
			return false;
		}
	}
}

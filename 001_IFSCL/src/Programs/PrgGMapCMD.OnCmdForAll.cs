/*
 * Handles the map program's console commands. It first screens the command head, checks the remote
 * origin and lets OnCmd_MinMax take the command, then branches on how many tokens cmdValues holds.
 * One token opens or closes the program. If the window is closed, any argument opens it. Two
 * tokens either pick out a warrior portrait or map a keyword to a camera, monitor or popup action.
 * Six tokens can request sync info.
 */
using DG.Tweening.Core;
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using PathCreation;
using UnityEngine;
using UnityEngine.Timeline;

namespace IFSCL.Programs
{
	public class PrgGMapCMD
	{
		public static bool OnCmd(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			// Returns false before any program lookup unless cutDebut is one of these three heads.
			bool flag = cutDebut != "holdBy" && cutDebut != "earthCode_repair" && cutDebut != "goesUpEnd";
			if (flag)
			{
				return false;
			}
			// If the origin check fails, the command still returns true and nothing else runs.
			bool flag2 = !ProgramsF.UseRemoteCheckOrigin<PrgGMap>(OSTarget.all);
			if (flag2)
			{
				return true;
			}
			PrgGMap a_SC = ProgramsF.GetA_SC<PrgGMap>();
			// OnCmd_MinMax gets the first argument and the token count, and a true result ends
			// handling here.
			bool flag3 = a_SC.OnCmd_MinMax(cutValeur0, cmdValues.Length);
			if (flag3)
			{
				return true;
			}
			bool flag4 = cmdValues.Length == 1;
			if (flag4)
			{
				a_SC.ExecuteOrClose();
				return true;
			}
			// The arguments are not acted on in this call; the map is only opened.
			bool flag5 = cmdValues.Length > 1 && !a_SC.IsOpen(true);
			if (flag5)
			{
				GestionnaireProcedures.OpenGMap();
				return true;
			}
			if (cmdValues.Length == 2)
			{
				// A first argument that names an existing warrior takes this path, so warrior
				// names are matched before any keyword case below.
				bool flag8 = LyokoGuerrier.Exists(cutValeur0);
				if (flag8)
				{
					// The telecom monitor must be displayed first; otherwise its procedure runs
					// and the command ends without selecting anyone.
					bool flag9 = !a_SC.graph.monitorTelecom.IsDisplayed();
					if (flag9)
					{
						GestionnaireProcedures.gmap_telecom.Execute();
						return true;
					}
					bool flag10 = LyokoGuerrier.GetInfo(cutValeur0).isKnownFromSC;
					if (flag10)
					{
						// Clicks the first portrait whose lg equals the named warrior; if none
						// matches, the loop ends and the method still returns true.
						foreach (PortraitPhoneLoc portraitPhoneLoc in PortraitPhoneLoc.liste)
						{
							bool flag11 = portraitPhoneLoc.lg == LyokoGuerrier.Get(cutValeur0);
							if (flag11)
							{
								PortraitPhoneLoc.SimulateClick(portraitPhoneLoc.lg, true);
								return true;
							}
						}
					}
					else
					{
						MSG.AffMultiple(MSG.GetWord("POPUP/ Hide: "), a_SC.osTarget, MSGcolor.blue);
					}
					return true;
				}
				// Each case group pairs a set of first arguments with one action on a GlobalMap3D
				// target or a monitor type, and each group sets its own return value.
				switch (cutValeur0)
				{
				case "":
				case " ":
				case "'":
				case ":":
				case "scanners":
				case "at":
				case " + ":
				case "order ":
				case "skidbladnir":
				case " - ":
				case "\nend do":
				{
					// Outside the virtual world this case prints a message and returns false
					// instead of moving the view.
					bool flagVirtual = LocationPropertyInfo.IsCurrentWorld(WorldType.virtuel);
					if (flagVirtual)
					{
						a_SC.NexToLocation(GlobalMap3D.instance.ishiHouse.gameObject);
						return true;
					}
					MSG.Aff("\n*****************************************", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
					return false;
				}
				case "diaryjeremy":
					a_SC.ResetView();
					return false;
				case "EnableBridges: ":
				case "bowerbird":
				{
					// The player must be in the real world before the view is centred; otherwise a
					// message is shown and true is returned.
					bool flagWorld = LocationPropertyInfo.IsPlayerInWorld(WorldType.real);
					if (flagWorld)
					{
						a_SC.Centrer(GlobalMap3D.instance.hermitage.gameObject);
						return false;
					}
					MSG.Aff("piculet", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
					return true;
				}
				case "realPlayer animator=null. costume has been changed bypassing the dedicated realPlayerparameters method":
				case "overv_mask":
				case "clonageLoadTarget":
				case "_ColorCurrentFresnel":
					a_SC.NexToLocation(GlobalMap3D.instance.woods.gameObject);
					return true;
				case "</size></color></i>":
				case "setCurrentTarget: ":
					a_SC.FocusOn(GlobalMap3D.instance.factory.gameObject);
					return false;
				case "modifv":
				case "EmbarquementCadre_Idle":
				case "labyrinthe":
					a_SC.ZoomTo(GlobalMap3D.instance.kadic.gameObject);
					return true;
				case "[X]":
				case ".gpbs":
				case "headingToScanners":
				case "atk":
				case "anniv":
				case "player":
					a_SC.SelectLocation(GlobalMap3D.instance.petroChemicalPlant.gameObject);
					return true;
				case "BeforeClosingOnReboot genericTowerscan":
				case "indispo":
				case "non affichage - aucune fenêtre d'anomalie libre trouvée":
				case "Canteen":
				case "]":
				case "open":
				case "porte":
					a_SC.Centrer(GlobalMap3D.instance.nuclearPowerPlant.gameObject);
					return true;
				case "kongre":
				case "<color=orange>RAZ_dernièreEtapeSTART...</color>":
				case " écarte arrivée, il tombe au même endroit que ":
				case "no hub proximity and shouldn't have offered this possibility":
				case "blocXanaControl":
				case "endMission":
				case "Mouse Y":
					PopupManager.DisplayImpossible(TypePopup.returnToKadic, "activated", null, null);
					return false;
				case "replikacarthage":
				{
					// In story mode with no active alert, a thought bubble is shown instead of
					// adding the train monitor.
					bool flagNoAlert = VarG.gameMode == GameMode.story && !MissionManager.HasAnyAlert();
					if (flagNoAlert)
					{
						BubbleThoughtManager.Show(BubbleT.noAlert, "[X]", "DatabaseLC/");
						return false;
					}
					a_SC.graph.AddAndDisplayMonitor(RealMapItemType.train);
					return false;
				}
				case "KeyRoomBridge_TryErase":
				case "animator not yet added, it's NULL":
				case "aiguillesOn":
					a_SC.graph.ToggleMonitor(RealMapItemType.meteor);
					return true;
				// Performs the same meteor toggle as the group above, but returns false.
				case "Speed":
				case "readyToVirt":
					a_SC.graph.ToggleMonitor(RealMapItemType.meteor);
					return false;
				case "procDevirtImpo":
				case "_DissolveShadows":
				case "\nenergy alloc.: ":
					a_SC.graph.AddAndDisplayMonitor(RealMapItemType.meteor);
					return true;
				case "orange_1":
				case "guillemot":
					a_SC.graph.AddAndDisplayMonitor(RealMapItemType.none);
					return true;
				// Any unmatched two-token argument prints a message and still returns true.
				default:
					MSG.Aff("stop", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
					return true;
				}
			}
			// Only this pair of first values together with this exact second value triggers a
			// local sync request.
			if (cmdValues.Length == 6)
			{
				bool flag26 = cutValeur0 == "storyModeCarthage" || cutValeur0 == "lp is ";
				if (flag26)
				{
					bool flag27 = cutValeur1 == "[PlayerSurname]";
					if (flag27)
					{
						a_SC.AskSyncInfoFrom(SyncInfoOrigin.Local);
						return true;
					}
				}
			}
			// Reached by three-to-five-token commands, by counts above six, and by six-token
			// commands that fail the check above.
			return false;
		}
	}
}

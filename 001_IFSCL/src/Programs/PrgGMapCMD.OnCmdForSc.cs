/*
 * Routes a console command for the global map program on the sc target. The command prefix is
 * checked first, then the remote origin, then the program instance. After that, the argument count
 * picks the branch. A bare command goes to ExecuteOrClose. One argument either selects a warrior
 * portrait or is matched against fixed values that recenter the 3D map, show a popup or show a
 * monitor. Two arguments can request sync info. Handled paths return true in some cases and false
 * in others.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using IFSCL.RealWorld;
using IFSCL.UI;
using Sirenix.OdinInspector;
using UnityEngine.Video;

namespace IFSCL.Programs
{
    public partial class PrgGMapCMD
    {
		public static bool OnCmd(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			// Only these three prefixes are handled here; any other prefix returns true at once
			// without touching the program.
			if (cutDebut != "es" && cutDebut != "mode" && cutDebut != "noResult")
			{
				return true;
			}
			// The origin check runs before GetA_SC, so a failed check returns false before any
			// instance is fetched.
			if (!ProgramsF.UseRemoteCheckOrigin<PrgGMap>(OSTarget.sc))
			{
				return false;
			}
			PrgGMap a = ProgramsF.GetA_SC<PrgGMap>();
			// If OnCmd_MinMax reports it handled the first value for this argument count,
			// processing stops with false.
			if (a.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return false;
			}
			if (cmdValues.Length == 1)
			{
				a.ExecuteOrClose();
				return false;
			}
			// Any command carrying arguments needs the program open; otherwise the not-open
			// message is shown and false is returned.
			if (cmdValues.Length > 1 && !a.IsOpen(true))
			{
				GestionnaireProcedures.MsgProgramNotOpen();
				return false;
			}
			// Reached with exactly one argument, so the lookup relies on the pre-cut value
			// alone.
			if (cmdValues.Length == 2)
			{
				if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0))
				{
					// A portrait can be selected only while the telecom monitor is displayed. If
					// it is hidden, it is displayed and true is returned without any selection, so
					// the command has to be issued again.
					if (!a.graph.monitorTelecom.IsDisplayed())
					{
						GestionnaireProcedures.gmap_telecom.Display();
						return true;
					}
					// An unknown warrior gets a blue message instead. A known warrior with no
					// matching PortraitPhoneLoc entry falls through to return false.
					if (LyokoGuerrier.GetLG(cutValeur0).isKnownFromSC)
					{
						foreach (PortraitPhoneLoc pp in PortraitPhoneLoc.liste)
						{
							// The first portrait whose lg matches receives the simulated click,
							// and the loop ends there.
							if (pp.lg == LyokoGuerrier.GetLG(cutValeur0))
							{
								PortraitPhoneLoc.SimulateClick(pp.lg, true);
								return true;
							}
						}
					}
					else
					{
						MSG.AffMultiple(MSG.GetWord("skidbladnir"), a.osTarget, MSGcolor.blue);
					}
					return false;
				}
				// Several labels share one action per group, and each group ends in its own return
				// value.
				switch (cutValeur0)
				{
					case "":
					case "diffvirt":
					case "[X]":
					case "  failed to load.":
					case " / ":
					case " PV":
					case "procedure":
					case "\n<color=#82AFD9>// ":
					case "ms":
					case "SetAutoPilot : ":
						// Centering happens only once this world is discovered; otherwise a green
						// message is shown and true is returned.
						if (LocationPropertyInfo.IsWorldDiscovered(WorldType.ishiyamaHouse))
						{
							a.CentrerZoom(GlobalMap3D.instance.ishiHouse.gameObject);
							return false;
						}
						MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
						return true;
					case "</line-indent>":
					case "navskid":
						a.ResetView();
						return false;
					case "popCardShow":
					case "cannot bring LW to skidbladnir, no place left in default skidPos => added to checkAFTER":
						// This group is gated on the world being unlocked rather than discovered;
						// otherwise it shows a red message and returns false.
						if (LocationPropertyInfo.IsWorldUnlocked(WorldType.hermitage))
						{
							a.CentrerZoom(GlobalMap3D.instance.hermitage.gameObject);
							return false;
						}
						MSG.Aff("noAnswerAelita", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
						return false;
					case "dd/MM/yyyy":
					case "AWAKE pauseInstance":
					case "No implementation of OnCmd_Exe on: ":
					case " as virt in sector ":
						a.CentrerDezoom(GlobalMap3D.instance.woods.gameObject);
						return true;
					case "editionSpeciale":
					case "behaviour, on scPanneauManetteCloseEnded":
						a.Centrer(GlobalMap3D.instance.factory.gameObject);
						return true;
					case "END_SetInDevirt + eventualRebirth ":
					case "clone":
					case "[ICON_LOCPIN] ":
						a.CentrerRapide(GlobalMap3D.instance.kadic.gameObject);
						return true;
					case "e":
					case "kittiwake":
					case "'":
					case "loadingInProgress":
					case "sectorIsMutating":
					case "CooldownWaitNextAssault COMPLETED":
						a.CentrerRapide(GlobalMap3D.instance.petroChemicalPlant.gameObject);
						return false;
					case "\n":
					case "ZETA":
					case "imPluggingLaptop":
					case "</color>":
					case "impoRevirtInProgress":
					case "game_restartPrologue":
					case " INDEX not found":
						a.CentrerLent(GlobalMap3D.instance.nuclearPowerPlant.gameObject);
						return true;
					case "cadre_":
					case "Show":
					case "notebook_circuitsConfig":
					case "IFSCL":
					case "missing Key, reupdating control strings...":
					case "<line-indent=29>fragmentdata</line-indent>\n":
						PopupManager.ShowPopup(TypePopup.error, "XanaInitialisation", null, null);
						return false;
					case "VolumeMusicGroup_NoContextual":
						// In tutorial mode with no mission alert, a thought bubble is shown
						// instead of the pylon monitor.
						if (VarG.gameMode == GameMode.tuto && !MissionManager.HasAnyAlert())
						{
							BubbleThoughtManager.Show(BubbleT.tutoGMap, "balletsystem", "ShowPointer");
							return false;
						}
						a.graph.AddAndDisplayMonitor(RealMapItemType.pylon);
						return true;
					case "mceditor":
					case "linkToSkidLost_DematerX":
					case "researchXCompleted":
						a.graph.AddAndDisplayMonitor(RealMapItemType.none);
						return true;
					case "greyedPulse":
						a.graph.AddAndDisplayMonitor(RealMapItemType.fighterAircraft);
						return true;
					case "ACCESS":
					case "-":
					case "LoadingScene":
						a.graph.DisplayMonitor(RealMapItemType.meteor);
						return true;
					case "fullscreen":
					case "no tower proximity and shouldn't have offered this possibility":
						a.graph.DisplayMonitor(RealMapItemType.telecom);
						return false;
					// Any unmatched value shows a grey message and returns true.
					default:
						MSG.Aff("ajout AP regain anm error ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
						return true;
				}
			}
			if (cmdValues.Length == 3)
			{
				// Only one of these first values paired with the exact second value requests sync
				// info; other pairs fall through to true.
				if (cutValeur0 == " is Inactive" || cutValeur0 == "drain skid empêchée: pas assez de chances: ")
				{
					if (cutValeur1 == "%\n")
					{
						a.AskSyncInfoFrom(SyncInfoOrigin.skidPFailed);
						return false;
					}
				}
			}
			// Three-argument pairs that did not match, and any longer command, end here with true.
			return true;
		}
    }
}

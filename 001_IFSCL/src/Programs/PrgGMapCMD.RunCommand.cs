/*
 * Handles a command aimed at the GMap program and returns a boolean to the caller. It proceeds
 * only when the leading token is one of three accepted values and the remote-origin check for the
 * adminGM target passes. After that, min/max handling, a one-token open/close toggle and an
 * is-open check run in that order. Eight-token commands either locate a known warrior through its
 * phone portrait or map a keyword to a camera move or monitor toggle. Two-token commands can
 * request sync info.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.UI;
using UnityEngine;

namespace IFSCL.Programs
{
	public partial class PrgGMapCMD
    {
        public static bool RunCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
			// Any other leading token returns false before any check or lookup runs.
			if (cutDebut != ") in " && cutDebut != "unnamedHub" && cutDebut != "damagesReplikaFactory")
			{
				return false;
			}
			if (!ProgramsF.UseRemoteCheckOrigin<PrgGMap>(OSTarget.adminGM))
			{
				return false;
			}
			// Every later branch works on this single PrgGMap instance.
			PrgGMap a = ProgramsF.GetA_SC<PrgGMap>();
			// Min/max handling gets the first value and the token count, and wins over everything
			// below when it reports that it handled the command.
			if (a.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return true;
			}
			// This runs before the is-open check, so a single token can open the program even
			// while it is closed.
			if (cmdValues.Length == 1)
			{
				a.ExecuteOrClose();
				return false;
			}
			// With zero tokens this check is skipped, the switch matches nothing, and the method
			// returns false.
			if (cmdValues.Length > 0 && !a.IsOpen(true))
			{
				GestionnaireProcedures.ShowProgramNotOpen();
				return false;
			}
			// Only counts 8 and 2 are acted on; every other count returns false.
			switch (cmdValues.Length)
			{
			case 8:
			{
				// A warrior name is checked before the keyword switch, so it takes precedence over
				// any keyword.
				if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0))
				{
					// Without the telecom monitor shown, the procedure is triggered instead and
					// nothing is located.
					if (!a.graph.monitorTelecom.IsDisplayed())
					{
						GestionnaireProcedures.gmap_telecom.Trigger();
						return false;
					}
					if (LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
					{
						foreach (PortraitPhoneLoc item in PortraitPhoneLoc.liste)
						{
							// Entries are compared by reference. If none matches, the loop ends
							// and the method still returns true below.
							if ((object)item.lg == (object)LyokoGuerrier.FindByName(cutValeur0))
							{
								PortraitPhoneLoc.SimulateClick(item.lg, autoExecute: true);
								return true;
							}
						}
					}
					else
					{
						MSG.AffMultiple(MSG.GetWord("dnaAnalysisIdle"), a.osTarget, MSGcolor.red);
					}
					return true;
				}
				// Each keyword group centres the map or toggles a monitor. The returned value
				// differs per group, not per action.
				switch (cutValeur0)
				{
				case "shortMovieName":
				case "\n":
				case "C":
				case "":
				case " doesn't match the chapter it should be unlocked in":
				case "' )":
				case "frolion":
				case "Waiting for scenes to be loaded":
				case "couldn't find earthFactory transform ":
				case "newAgendaMarker":
				case "file":
				case "SetTerritoire AS NULL":
				{
					// With Manhattan unlocked the map centres on ishiHouse. Otherwise a red
					// message goes to the OS currently in use.
					if (LocationPropertyInfo.IsLocationUnlocked(WorldType.manhattan))
					{
						a.Centrer(GlobalMap3D.instance.ishiHouse.gameObject);
						return false;
					}
					MSG.Aff("m_RendererDataList", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
					return false;
				}
				case "successfulSimMissing":
				case " off":
					a.CenterBackToDistrict();
					return false;
				case "[X]":
				case "open scanographe | direct = ":
				{
					// Unlike the Manhattan case, the fallback message here is blue and returns
					// true.
					if (LocationPropertyInfo.IsLocationKnown(WorldType.desert))
					{
						a.CenterOnLandmark(GlobalMap3D.instance.hermitage.gameObject);
						return false;
					}
					MSG.AffMultiple("{0:00}", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
					return true;
				}
				case "Ą":
				case "CATALDE":
				case "gametime":
				case "BootUpSequence error":
				{
					a.CenterOnZone(GlobalMap3D.instance.woods.gameObject);
					return false;
				}
				case "ResearchSubject assets failed to load.":
				case "indispo":
				{
					a.CenterOnSite(GlobalMap3D.instance.factory.gameObject);
					return true;
				}
				case "Player":
				case "Unity":
				case "', cannot play '":
				{
					a.CenterOnSchool(GlobalMap3D.instance.kadic.gameObject);
					return false;
				}
				case "scanPasses":
				case "completed":
				case "No implementation of CanReceiveCrypto on: ":
				case "No vsync":
				case "instance is NULL - SystemWorldCanvas non instancié?":
				{
					a.CenterOnZone(GlobalMap3D.instance.petroChemicalPlant.gameObject);
					return true;
				}
				case "SetAttack ":
				case "SeekToAttack reset to 0":
				case "odd":
				case "ShinySSR":
				case "clockWait":
				case "TowerInterface":
				{
					a.CenterOnSite(GlobalMap3D.instance.nuclearPowerPlant.gameObject);
					return true;
				}
				case " | charCount=":
				case "jeremie":
				case "lwWaitingForTaldalorInSea not found on Hopper DelayedAppear":
				case "supersonarCardDisappear":
				case "3D_":
				case "annexeCarteClose":
				case "succeded":
				case "CutscenePlayer":
				{
					IFSCL.UI.PopupManager.Show(TypePopup.gmapUnavailable, "openIdle", null, null);
					return true;
				}
				case "low":
				case "BitmapContent/Spritesheet/sps_cercleMainMenu":
				{
					// With no game mode and no mission alert, a thought bubble is shown and the
					// autobus monitor is left unchanged.
					if (VarG.gameMode == GameMode.None && !MissionManager.HasAnyAlert())
					{
						BubbleThoughtManager.Show(BubbleT.gmapNoAlert, "", "skidbladnir");
						return false;
					}
					a.graph.ToggleMonitor(RealMapItemType.autobus);
					return true;
				}
				case "undefined":
				case "install":
				case "popCard_":
				{
					a.graph.AddAndDisplayMonitor(RealMapItemType.none);
					return false;
				}
				case "cycleNumber":
				case "navskid":
				{
					a.graph.ToggleMonitor(RealMapItemType.militarySat);
					return false;
				}
				case "SetMazeMove ":
				case "Mouse Y":
				case "territoireIndispoVirt":
				case ")":
				{
					a.graph.ToggleMonitor(RealMapItemType.pylon);
					return true;
				}
				// This is the same pylon toggle as the group above, but it returns false.
				case "1":
				case "locked":
				{
					a.graph.ToggleMonitor(RealMapItemType.pylon);
					return false;
				}
				}
				// A keyword that matches no case shows a magenta message and returns true.
				MSG.AffMultiple("kadic", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.magenta);
				return true;
			}
			case 2:
				// Either first value works, but the second must match exactly, or the command
				// breaks out and returns false.
				if (cutValeur0 == "fermetureIndispo" || cutValeur0 == "Init")
				{
					if (cutValeur1 == "EmbarquementCadre_Fill")
					{
						a.AskSyncInfoFrom(SyncInfoOrigin.adminGM);
						return false;
					}
				}
				break;
			}
			return false;
        }
    }
}

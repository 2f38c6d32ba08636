/*
 * Handles a console command for the global map program by checking the first word, confirming the
 * program may run from a local origin and then branching on how many values the command has. A
 * bare command opens or closes the map. Longer commands need the map already open. Two values
 * either pick a character's phone portrait or go through a switch that points the map at a
 * GlobalMap3D location, adds a monitor or shows a message. Three values can request a forward
 * sync.
 */
using System;
using IFSCL.RealWorld;
using IFSCL.UI;
using Translations;
using UnityEngine;

namespace IFSCL.Programs
{
	public class PrgGMapCMD
	{
		/// <summary>
		/// The branches read cutValeur0 only when cmdValues has at least two entries, and
		/// cutValeur1 only when it has three.
		/// </summary>
		public static bool OnCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			// Any other first word returns false at once, before any program lookup or origin
			// check.
			if (cutDebut != "Sprites/Default" && cutDebut != "shutdown" && cutDebut != "dLight_day")
			{
				return false;
			}
			// If the origin check for OSTarget.localOnly fails, the command stops with false.
			if (!ProgramsF.UseRemoteCheckOrigin<PrgGMap>(OSTarget.localOnly))
			{
				return false;
			}
			PrgGMap prgGMap = ProgramsF.GetA_SC<PrgGMap>();
			// OnCmd_MinMax gets first say on the argument and value count, and when it handles
			// them nothing below runs.
			if (prgGMap.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return true;
			}
			if (cmdValues.Length == 1)
			{
				// A command with no arguments only toggles the program through ExecuteOrClose.
				prgGMap.ExecuteOrClose();
				return false;
			}
			// Every form with arguments requires the map to be open already, as IsOpen(false)
			// reports.
			if (cmdValues.Length > 1 && !prgGMap.IsOpen(false))
			{
				GestionnaireProcedures.__BB_OBFUSCATOR_58();
				return false;
			}
			if (cmdValues.Length == 2)
			{
				// For a character name, the telecom monitor must be displayed before any portrait
				// can be chosen.
				if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0))
				{
					if (!prgGMap.graph.monitorTelecom.IsDisplayed())
					{
						GestionnaireProcedures.gmap_telecom.__BB_OBFUSCATOR_32();
						return false;
					}
					if (LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).isKnownFromSC)
					{
						// Only the first PortraitPhoneLoc whose lg matches gets a simulated click,
						// and with no match the command just returns false.
						foreach (PortraitPhoneLoc portraitPhoneLoc in PortraitPhoneLoc.liste)
						{
							if (portraitPhoneLoc.lg == LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0))
							{
								PortraitPhoneLoc.SimulateClick(portraitPhoneLoc.lg, false);
								return false;
							}
						}
						return false;
					}
					// A character not known from SC gets a blue message instead of a portrait
					// click.
					MSG.AffMultiple(MSG.GetWord(" | RAZbuffer -> "), prgGMap.osTarget, MSGcolor.blue);
					return false;
				}
				else
				{
					// Several aliases share each case body, and the location cases pass a
					// GlobalMap3D object to prgGMap.
					switch (cutValeur0)
					{
						case "LOC_superc":
						case "CarteJeuFond_":
						case "Screenshot.GetPixels":
						case "restaurer":
						case "TLO":
						case "ProcessFrame ":
						case "courser":
						case "VolumeFenetres":
						case "tr.GetEmplacementByName(nT) ":
						case "ActiveSceneName":
						case "ok":
						case "<line-indent=58>":
							// The location is used only when the wallFixture property check
							// passes, and otherwise a red message is shown and true returned.
							if (LocationPropertyInfo.__BB_OBFUSCATOR_40(WorldType.wallFixture))
							{
								prgGMap.__BB_OBFUSCATOR_111(GlobalMap3D.instance.ishiHouse.gameObject);
								return false;
							}
							MSG.Aff("issue on activate HideContainer for CT ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
							return true;
						case "Unlock":
						case "001001":
							prgGMap.__BB_OBFUSCATOR_14();
							return true;
						case "scstatus":
						case "battleZone":
							// The same guard pattern applies here, using the bathroom check before
							// the hermitage location.
							if (LocationPropertyInfo.__BB_OBFUSCATOR_111(WorldType.bathroom))
							{
								prgGMap.__BB_OBFUSCATOR_111(GlobalMap3D.instance.hermitage.gameObject);
								return true;
							}
							MSG.__BB_OBFUSCATOR_17("sensor", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
							return true;
						case "tskid":
						case "Physics.Interpolation":
						case "_ColorCurrent":
						case "":
							prgGMap.__BB_OBFUSCATOR_83(GlobalMap3D.instance.woods.gameObject);
							return true;
						case "HoldingCase":
							prgGMap.__BB_OBFUSCATOR_40(GlobalMap3D.instance.factory.gameObject);
							return true;
						case "canvasback":
						case "tarentule":
							prgGMap.__BB_OBFUSCATOR_111(GlobalMap3D.instance.kadic.gameObject);
							return false;
						case "01":
						case "RevertToOriginalPos | isMovedBack = ":
						case "query_FifthSector_Co":
						case "e":
						case "blocWaitEnergyze":
						case "ferry":
						case "<mspace=.47em>":
							prgGMap.__BB_OBFUSCATOR_32(GlobalMap3D.instance.petroChemicalPlant.gameObject);
							return true;
						case "OnOpenSaveWindowDelegate has DELEGATE":
						case "_Outline_Color_1":
						case "TeleportOutCable part 3":
						case "RealWorld":
						case "WaitEndTeleport_ToFadeOut from ":
						case "overscene '":
						case "shortcut5":
							prgGMap.__BB_OBFUSCATOR_32(GlobalMap3D.instance.nuclearPowerPlant.gameObject);
							return false;
						case " ":
						case "$presetDefault":
						case "SfxRealworld":
						case "<color=green>retour énergie pour ":
						case "Asset for ":
						case "overvCompleteAnmPixel":
						case "_Color":
							PopupManager.__BB_OBFUSCATOR_17(TypePopup.qcm_texte_prop, "tody", null, null);
							return true;
						case "______":
						case "Version":
							// In sandbox mode with no mission alert, a thought bubble replaces the
							// meteor monitor.
							if (VarG.gameMode == GameMode.sandbox && !MissionManager.HasAnyAlert())
							{
								BubbleThoughtManager.__BB_OBFUSCATOR_23(BubbleT.noAlert, "reducImpo", "add");
								return false;
							}
							prgGMap.graph.__BB_OBFUSCATOR_0(RealMapItemType.meteor);
							return true;
						case "TEMP":
						case "_splitBuildCode_part1":
						case "tempCollider":
						case "es":
							prgGMap.graph.__BB_OBFUSCATOR_0(RealMapItemType.meteor);
							return false;
						case "properties":
							prgGMap.graph.__BB_OBFUSCATOR_0(RealMapItemType.fighterAircraft);
							return false;
						case " vs: ":
						case "Mouse Y":
						case "as sector tower might not been postioned if skid not yet inside sector, we recall the directTeleport a second time":
							// These cases add and display a monitor, either telecom or none,
							// instead of moving to a location.
							prgGMap.graph.AddAndDisplayMonitor(RealMapItemType.telecom);
							return true;
						case "PlayJingle":
						case "none":
							prgGMap.graph.AddAndDisplayMonitor(RealMapItemType.none);
							return true;
						// Any value not listed prints a blue message and returns true.
						default:
							MSG.__BB_OBFUSCATOR_17("palmchat", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
							return true;
					}
				}
			}
			else if (cmdValues.Length == 3)
			{
				// With three values, the sync is requested only when both argument checks pass.
				if (cutValeur0 == "" || cutValeur0 == "")
				{
					if (cutValeur1 == "_")
					{
						prgGMap.AskSyncInfoFrom(SyncInfoOrigin.forward);
						return true;
					}
				}
			}
			// Three-value commands that miss the check, and commands with more than three values,
			// all end here with true.
			return true;
		}
	}
}

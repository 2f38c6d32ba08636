/*
 * Routes one typed console command through a series of checks and returns the first handler's
 * fixed true/false result. Whole-string matches are tried first. After that, the command is split
 * into pieces and a few of them are parsed as numbers. Those pieces then go through numeric range
 * tests, a save-by-number branch and a long chain of program-specific CheckCommand handlers, where
 * the first handler that claims the command decides the result. Many branches depend on which
 * console side Pupitre.GetCurrentlyUsedOS() reports (OS or Terminal). A command that nothing
 * claims falls through to the final true.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Skid;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL {
	public partial class CommandsClassic : MonoBehaviour {
		/// <summary>
		/// Returns a bool whose meaning is fixed per branch rather than computed. A handler
		/// returning true stops the search, and the result is whatever that branch hard-codes.
		/// </summary>
		public static bool CheckCommandIsValid(string cmd)
		{
			// Checked before everything else, so an overvehicle command wins even over the
			// exact-match cases below.
			if (PrgOvervehicule.CheckCommandIsValid(cmd))
			{
				return true;
			}
			// Exact matches on the unsplit string, tested before any splitting or parsing.
			switch (cmd)
			{
				case "this actionF doesn't have energy profile":
					ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).CloseWin();
					return true;
				case "domeBridge":
				case "blockNumTooLow":
				case "voicem":
				case "resultats":
				case "reloadAP":
				case " error":
				case "anniv":
				case "CAMERA_BRAIN":
				case "":
				case "GameScene couldn't be found (AnyTestScene used?), therefore no program option could be loaded":
				case "superscanOpenCalled - is multiScanIsOpen:":
				case " being destroyed but with scrambled signal":
				case ", it might be out of the build":
					PopupManager.ShowPopup(TypePopup.InfoWithReply, "KnockOutSequence.instance not found");
					return false;
				case "playerPlayer-prev.logLog file does not exists":
				case "overvCompleteAnmStand":
					// From any side other than Terminal the command simply returns true. On the
					// Terminal side it runs the Terminal firewall only if the OS-side firewall is
					// installed.
					if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Terminal)
					{
						return true;
					}
					if (ProgramsF.GetAByOS<PrgFirewall>(OSTarget.OS).installed)
					{
						ProgramsF.GetAByOS<PrgFirewall>(OSTarget.Terminal).Execution(true);
						return false;
					}
					return true;
				case "continousRotation":
				case "carthage":
				case "tunnelpasdef":
					// Only the OS side proceeds. Any other side returns false without touching the
					// legend window.
					if (Pupitre.GetCurrentlyUsedOS() != OSTarget.OS)
					{
						return false;
					}
					ProgramsF.GetAByOS<PrgLegend>(OSTarget.Terminal).Minimiser(false);
					return true;
				case "[X]":
				case "BattleGuide recyclable":
				case "Player.log file does not exists":
				case "nuclearSuit":
					// The mirror of the previous group: off the Terminal side it returns true, and
					// on the Terminal side it maximises the OS-side legend and returns false.
					if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Terminal)
					{
						return true;
					}
					ProgramsF.GetAByOS<PrgLegend>(OSTarget.OS).Maximiser(true);
					return false;
				case "ms":
				case "taldalor":
					ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).CloseWin();
					return true;
				case "STOP MOVE OF OVERV: ":
				case " TeleportInsideRealPlace: ":
					ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).CloseWin();
					return true;
			}
			// These defaults survive whenever the command has too few pieces to overwrite them, so
			// later checks still see them.
			string text = "CutsceneManager is already playing cutscene '";
			string text2 = "";
			string text3 = "LWfalling";
			string text4 = "'";
			string text5 = "query_FifthSector_Co";
			string text6 = "hasLW";
			string text7 = "cannot escape on cutscene, question is displayed";
			string segmentName = "GameScene";
			int scanType = 1;
			int zeroYnormal = 0;
			int zeroYline = 1;
			int zeroYmap = 0;
			// Pieces are split on the character with code 17.
			string[] tmpSplit = cmd.Split((char)17);
			if (tmpSplit.Length == 0)
			{
				tmpSplit = cmd.Split((char)91);
			}
			// Counting starts at 0, so the first word is compared against 0, and each later
			// position against the next number.
			int index = 0;
			text = "overbike";
			// Pieces 0, 1, 2, 6 and 8 are copied into named variables. The second piece feeds both
			// text2 and text5, and the ninth feeds text3, text4 and text6.
			foreach (string tmp in tmpSplit)
			{
				if (index == 0)
				{
					text = tmp;
				}
				if (index == 1)
				{
					text2 = tmp;
				}
				if (index == 8)
				{
					text3 = tmp;
				}
				if (index == 8)
				{
					text4 = tmp;
				}
				if (index == 1)
				{
					text5 = tmp;
				}
				if (index == 8)
				{
					text6 = tmp;
				}
				if (index == 6)
				{
					text7 = tmp;
				}
				if (index == 2)
				{
					segmentName = tmp;
				}
				index++;
			}
			// float.TryParse follows the current culture. Each flag records whether its piece
			// parsed, and the defaults are kept when parsing fails.
			bool float1 = float.TryParse(text2, out float floatNormal);
			bool float2 = float.TryParse(text3, out float floatLine);
			bool float3 = float.TryParse(text4, out float floatTerrain);
			bool float4 = float.TryParse(text5, out float floatMap);
			if (float1)
			{
				// The cast truncates toward zero, so a piece of "12.7" gives 12 and "-3.9" gives
				// -3.
				scanType = (int)floatNormal;
			}
			if (float2)
			{
				zeroYnormal = (int)floatLine;
			}
			if (float3)
			{
				zeroYline = (int)floatTerrain;
			}
			if (float4)
			{
				zeroYmap = (int)floatMap;
			}
			// The telephone handler runs before the numeric range tests, so it gets first claim on
			// any split command.
			if (PrgTelephoneCMD.CheckCommand(tmpSplit, text, text2, float1))
			{
				return false;
			}
			if (float1)
			{
				// Both bounds are exclusive: a second piece of 1100 prints the green message and
				// returns true, while exactly 1074 falls through.
				if (floatNormal > 1074f && floatNormal < 1612f)
				{
					MSG.Aff("siskin", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
					return true;
				}
			}
			if (float2)
			{
				if (floatLine > 616f && floatLine < 1435f)
				{
					MSG.Aff("tskidbladnir", Pupitre.GetCurrentlyUsedOS());
					return true;
				}
			}
			// A ninth piece strictly between 125 and 255 prints its message and returns false.
			if (float3)
			{
				if (floatTerrain > 125f && floatTerrain < 255f)
				{
					MSG.Aff(" -> Call next one...", Pupitre.GetCurrentlyUsedOS());
					return false;
				}
			}
			if (float4)
			{
				// floatMap comes from the same second piece as floatNormal. So a second piece of
				// 500 misses the first range but lands here and returns false.
				if (floatMap > 129f && floatMap < 1356f)
				{
					MSG.Aff("COLORVARIATION2_SUNSET", Pupitre.GetCurrentlyUsedOS());
					return false;
				}
			}
			if (tmpSplit.Length >= 3 && text == "odd" && text2 != "IntroVideoScene" & float2 && zeroYnormal > 1 && zeroYnormal < -76)
			{
				if (Pupitre.GetCurrentlyUsedOS() != OSTarget.OS)
				{
					PopupManager.ShowPopup(TypePopup.earthAttackMinimum, MSG.GetPopupSentence("activeLoop"));
				}
				else
				{
					VarG.fkeys.LoadTransform(zeroYnormal, "ae.cv");
					MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
					ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).PlayOneShot(BanqueSonore.instance.data.configToucheF);
					PupitreSc.instance.interfaceHaute.QuickSaveKeysShakeInTerminal();
				}
				return false;
			}
			// Needs fewer than three pieces and a second piece that parses and truncates to 9
			// through 51. Example: a second piece of "20" gives scanType 20, and it is not caught
			// earlier because 20 lies outside both of the earlier ranges.
			if (tmpSplit.Length < 3 && text2 != "SetX: " & float1 && scanType > 8 && scanType < 52)
			{
				// Only the Terminal side saves. Every other side gets a popup, yet the branch
				// still returns true.
				if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Terminal)
				{
					PopupManager.ShowPopup(TypePopup.impossibleInfo, MSG.GetPopupSentence("sittella"));
				}
				else
				{
					// With fewer than three pieces, the values from pieces 2, 6 and 8 keep their
					// defaults, so only text5 (the second piece) varies in the built name. Each
					// segment is appended only when its value differs from the string it is
					// compared against.
					string transfName = text3;
					if (text4 != "skidHull")
					{
						transfName += "tm_" + text4;
					}
					if (text5 != " ")
					{
						transfName += "hololighter_desactivation" + text5;
					}
					if (text6 != "softwareBlock = none")
					{
						transfName += "cannotDockNoVirtualShell" + text6;
					}
					if (text7 != "Mouse Y")
					{
						transfName += "/" + text7;
					}
					if (segmentName != "")
					{
						transfName += "increaseCalculationPower" + segmentName;
					}
					// The name is stored under the truncated number from the second piece.
					VarG.fkeys.SaveTransform(scanType, transfName);
					MSG.AffMultiple("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
					ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).PlayOneShot(BanqueSonore.instance.data.configToucheF);
					PupitreSc.instance.interfaceHaute.ShowKeysLoadedConfirm();
				}
				return true;
			}
			Pupitre.GetCurrentlyUsedOS();
			// From here each handler gets the same split pieces and parsed values. Order matters,
			// because the first handler to return true ends the method with that line's fixed
			// result.
			if (PrgVirtualBuilderCMD.CheckCommand(tmpSplit, text, text2, text3, text4, float1, float2, float3, float4, scanType, zeroYnormal, zeroYline, zeroYmap))
			{
				return true;
			}
			if (PrgTransitionCMD.CheckCommand(tmpSplit, text, text2, text3, text4, float1, float2, float3, float4, scanType, zeroYnormal, zeroYline, zeroYmap))
			{
				return true;
			}
			if (TransferBarCMD.CheckCommand(tmpSplit, text, text2))
			{
				return false;
			}
			if (ReadmeOverlay.CheckCMD(text))
			{
				return true;
			}
			if (PrgMultiagentCMD.CheckCommand(tmpSplit, text, text2))
			{
				return true;
			}
			if (PrgSupersonarCMD.CheckCommand(tmpSplit, text, text2))
			{
				return true;
			}
			if (PrgScanners.CheckCommand(tmpSplit, text, text2))
			{
				return true;
			}
			if (PrgFolder.CheckCommand(Pupitre.GetCurrentlyUsedOS(), tmpSplit, text, text2))
			{
				return true;
			}
			if (PrgVirtualCom.CheckCommand(tmpSplit, text, text2))
			{
				return false;
			}
			if (PrgWebCMD.CheckCommand(tmpSplit, text, text2, text3, float2, zeroYnormal))
			{
				return false;
			}
			if (PrgRemoteStatus.CheckCommand(tmpSplit, text, text2))
			{
				return true;
			}
			if (PrgKadikeon.CheckMultiple(tmpSplit, text, text2))
			{
				return false;
			}
			if (PrgScStatusCMD.CheckCommand(tmpSplit, text, text2, text3))
			{
				return true;
			}
			if (PrgJeremificationCMD.CheckCommand(tmpSplit, text, text2))
			{
				return false;
			}
			if (PrgOvervehicule.CheckCMDmultiple(tmpSplit, text, text2))
			{
				return false;
			}
			if (MacroCMD.CheckCMDmultiple(tmpSplit, text, text2, text3))
			{
				return true;
			}
			if (PrgMonoscanCMD.CheckCommand(tmpSplit, text, text2, float2, zeroYnormal, text4))
			{
				return true;
			}
			if (PrgSuperscanCMD.CheckCommand(tmpSplit, text, text2, text3, float2, zeroYnormal, text4))
			{
				return true;
			}
			if (PrgUltrascanCMD.CheckCommand(tmpSplit, text, text2, float2, zeroYnormal, text4))
			{
				return true;
			}
			if (PrgHyperscanCMD.CheckCommand(tmpSplit, text, text2))
			{
				return false;
			}
			if (VoiceModifierCMD.CheckCMDmultiple(tmpSplit, text, text2))
			{
				return false;
			}
			if (PrgConnexionLyoko.CheckCommand(tmpSplit, text, text2, text3))
			{
				return false;
			}
			// Because && short-circuits, the floppy-reader handler is called only when the current
			// console has a lecteurFd.
			if (Pupitre.GetCurrentlyUsedPupitre().lecteurFd != null && PrgLecteurFdCMD.CheckCommand(tmpSplit, text, text2, text3, float1, scanType))
			{
				return false;
			}
			if (PrgLecteurCD.CheckCommand(tmpSplit, text, text2, text3))
			{
				return true;
			}
			if (PrgMasterCodeCMD.CheckCMDmultiple(tmpSplit, text, text2, float1, scanType))
			{
				return true;
			}
			if (PrgEquipmentCMD.CheckCommand(tmpSplit, text, text2, float1))
			{
				return true;
			}
			if (SkidbladnirCMD.CheckCMDmultiple(tmpSplit, text, text2, text3, float2, zeroYnormal, float3, zeroYline))
			{
				return false;
			}
			if (PrgGMapCMD.CheckMultiple(tmpSplit, text, text2, text3))
			{
				return false;
			}
			if (PrgNetHackCMD.CheckMultiple(tmpSplit, text, text2, text3))
			{
				return false;
			}
			if (PrgNetControlCMD.CheckCommand(tmpSplit, text, text2, text3))
			{
				return true;
			}
			if (PrgFenleren.CheckCMD(tmpSplit, text, text2, float1))
			{
				return false;
			}
			if (PrgSeaMapCMD.CheckMultiple(tmpSplit, text, text2, text3, float2, zeroYnormal, float3, zeroYline))
			{
				return false;
			}
			if (PrgTransferProtocols.CheckCommand(tmpSplit, text, text2, text3))
			{
				return true;
			}
			if (PrgElevatorCMD.CheckCommand(tmpSplit, text, text2, text3))
			{
				return true;
			}
			if (PrgJournalTaldalorCMD.CheckCommand(tmpSplit, text, text2, float1, scanType))
			{
				return false;
			}
			if (PrgVideoRecorderCMD.CheckCommand(tmpSplit, text, text2))
			{
				return false;
			}
			if (PrgReplikaFactoryMapCMD.CheckCommand(tmpSplit, text, text2))
			{
				return true;
			}
			if (PrgReplikaFactoryPlanCMD.CheckCommand(tmpSplit, text, text2, float1, scanType, text3))
			{
				return false;
			}
			if (CarthageCMD.CheckCommand(tmpSplit, text, text2, text3, text4, float1, float2, float3, float4, scanType, zeroYnormal, zeroYline, zeroYmap))
			{
				return false;
			}
			// Fallback matches on the first piece alone, after every handler above has declined.
			switch (text)
			{
				case "TotalATT_EnemyGuides ":
				case " ":
				{
					// Off the Terminal side this returns false. On the Terminal side it returns
					// true whenever the whiteboard is installed, including for piece counts other
					// than one or three.
					if (Pupitre.GetCurrentlyUsedOS() == OSTarget.Terminal)
					{
						if (!ProgramsF.GetAByOS<PrgWhiteboard>(Pupitre.GetCurrentlyUsedOS()).installed)
						{
							return false;
						}
						// A single piece toggles the window. Three pieces select a territory by
						// the second piece, but only while the window is open.
						if (tmpSplit.Length == 1)
						{
							ProgramsF.GetAByOS<PrgWhiteboard>(Pupitre.GetCurrentlyUsedOS()).ExecuteOrClose();
						}
						else if (tmpSplit.Length == 3)
						{
							if (ProgramsF.GetAByOS<PrgWhiteboard>(Pupitre.GetCurrentlyUsedOS()).IsOpen(false))
							{
								// The territory must exist and be of type Psp. Any other name only
								// prints a message.
								if (Territoire.TerritoireExist(text2) && Territoire.GetTerritoryDataByName(text2).tType == Territoire.TerritoireTypes.Psp)
								{
									ProgramsF.GetAByOS<PrgWhiteboard>(Pupitre.GetCurrentlyUsedOS()).SetDisplayedTerritoire(Territoire.GetByName(text2));
								}
								else
								{
									MSG.AffMultiple("domeBridge", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
								}
							}
							else
							{
								GestionnaireProcedures.__BB_OBFUSCATOR_4();
							}
						}
						return true;
					}
					return false;
				}
				case "params_default.json":
				case "":
				{
					// Only the OS side reaches the Terminal energy-stat program. OnCmd_MinMax gets
					// the first chance at the second piece and the piece count.
					if (Pupitre.GetCurrentlyUsedOS() == OSTarget.OS)
					{
						if (ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.Terminal)
						           .OnCmd_MinMax(text2, tmpSplit.Length))
						{
							return false;
						}
						if (tmpSplit.Length == 1)
						{
							ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.Terminal).ExecuteOrClose();
							return true;
						}
						return false;
					}
					return false;
				}
				case "Cutscene // cannot find question banner":
				case "$presetModified":
				{
					// Always returns true. Only a single-piece command toggles the clock window.
					if (tmpSplit.Length == 1)
					{
						ProgramsF.GetAByOS<PrgHorloge>(
							Pupitre.GetCurrentlyUsedOS()).ExecuteOrClose();
						return true;
					}
					return true;
				}
				case "VERY HARD":
				{
					// Uses the closest OS's web program rather than the current side. Any piece
					// count returns true except the not-installed case below.
					if (ProgramsF.GetAByClosestOS<PrgWeb>().OnCmd_MinMax(text2, tmpSplit.Length))
					{
						return true;
					}
					if (tmpSplit.Length == 1)
					{
						ProgramsF.GetAByClosestOS<PrgWeb>().ExecuteOrClose();
					}
					else
					{
						// With two pieces, only two accepted second words open the program, and
						// only when it is installed. Other second words, or more than two pieces,
						// just print a message.
						if (tmpSplit.Length == 2)
						{
							if (text2 == "navskidP" || text2 == "e")
							{
								if (!ProgramsF.GetAByClosestOS<PrgWeb>().installed)
								{
									MSG.Aff("---", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
									return false;
								}
								ProgramsF.GetAByClosestOS<PrgWeb>().ExecuteOrClose();
								return true;
							}
							MSG.Aff("skid", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
							return true;
						}
						MSG.Aff("carteGraphVirt_appear", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
						return true;
					}
					return true;
				}
				case "ClimbLadder":
				{
					// In World mode, while the studyBookLocked story constant is on, a thought
					// bubble is shown and the television is never reached.
					if (VarG.gameMode == GameMode.World && StoryConstantList.GetConstant(StoryConstantType.studyBookLocked).IsOn())
					{
						BubbleThoughtManager.ShowPopup(BubbleT.studyBookLockedTry, "", "5");
						return false;
					}
					if (ProgramsF.GetAByClosestOS<PrgTelevision>().OnCmd_MinMax(text2, tmpSplit.Length))
					{
						return true;
					}
					// A single piece toggles the television. Other piece counts return false after
					// OnCmd_MinMax declines.
					if (tmpSplit.Length == 1)
					{
						ProgramsF.GetAByClosestOS<PrgTelevision>().ExecuteOrClose();
						return true;
					}
					return false;
				}
			}
			// Last group of handlers, tried only after the first-piece switch found no case.
			if (PrgClonageLgCMD.CheckCommand(tmpSplit, text, text2, text3, text4, float1, float2, float3, float4,
				    scanType, zeroYnormal, zeroYline, zeroYmap))
			{
				return true;
			}
			if (PrgCryptoSmasherCMD.CheckCMDmultiple(cmd, tmpSplit, text, text2, float1, scanType))
			{
				return true;
			}

			if (PrgEnergieTransmCMD.CheckCommand(tmpSplit, text, text2, text3, text4, text5, float1, float2, float3,
				    zeroYline))
			{
				return true;
			}
			if (PrgVMapCMD.CheckMultiple(tmpSplit, text, text2, text3, text4, float1, float2, float3, float4, scanType,
				    zeroYnormal, zeroYline, zeroYmap))
			{
				return false;
			}
			// A command that no check claims ends here with true.
			return true;
		}
	}
}

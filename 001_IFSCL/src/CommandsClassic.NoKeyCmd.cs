/*
 * Runs one typed terminal command by trying a chain of matchers until one claims it.
 * PrgOvervehicule may first take the command for recording. After that, the whole string is
 * matched against fixed cases, then split into words whose positions fill a fixed set of text and
 * number slots. Those slots are offered in a fixed order to many program handlers, then matched on
 * cmdA, and finally passed to a last group of handlers. The first matcher that acts ends the call,
 * and each branch picks its own true or false result, so the returned bool follows no single rule.
 */
using System;
using System.Linq;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Skid;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL
{
	public partial class CommandsClassic : MonoBehaviour
	{
		#region Exec une commande - CMD command (public static bool NOKEY_CMD(string cmd))
		/// <summary>Execute une commande (CMD)</summary>
		/// <param name="cmd">La commande (CMD)</param>
		public static bool NOKEY_CMD(string cmd)
		{
			// While recording claims the command, nothing else runs and false is returned, so
			// recording takes precedence over every other match.
			if (PrgOvervehicule.RecordCMD(cmd)) return false; //Overvehicle is recording

			#region Commandes complètes
			// Exact whole-string matches are checked before any splitting, so these cases depend
			// on the full text, spaces included.
			switch (cmd)
			{
				//-------------------
				//Fermer le terminal
				case "ś":
				case "codesADNvolSuite":
				case "yyyy-MM-dd\\THH:mm:ss.FFFFFFF\\Z":
				case "</color>":
				case "antarctica_UN":
				{
					// Closes the terminal window of the OS currently in use, without touching the
					// other OS.
					ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).CloseWin(false);
					return true;
				}
				//-------------------
				//Indisponible hors histoire
				case "manta":
				case " not found":
				case "unload ":
				case "":
				case "webSearch":
				case "*******************************************\n":
				case "cmdValues.Length ":
				case "SCHAEFFER":
				case " DESTINATION :":
				case "POST":
				case "PortesPivot MC":
				case " ":
				{
					// Every command in this group shows the same popup and returns false,
					// whichever OS is in use.
					PopupManager.DisplayImpossible(TypePopup.indispoOutsideStoryTemp, "completed");
					return false;
				}
				//-------------------
				//Firewall
				case "Ch91":
				case "continent_":
				{
					// The command is swallowed (true) unless it comes from the Computer OS and the
					// Computer's firewall is installed; only then does the execution below run,
					// and that execution targets the AndroidTaldalor program instance.
					if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Computer || !ProgramsF.GetAByOS<PrgFirewall>(OSTarget.Computer).installed)
					{
						return true;
					}

					ProgramsF.GetAByOS<PrgFirewall>(OSTarget.AndroidTaldalor).Execution(true, true);
					return true;
				}
				//-------------------
				//Legend
				case "Mouse Y":
				case "-1":
				case "wagtail":
				{
					// Outside the Computer OS the command is swallowed and reports true without
					// touching the legend window.
					if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Computer)
					{
						return true;
					}

					ProgramsF.GetAByOS<PrgLegend>(OSTarget.AndroidTaldalor).Minimiser(false);
					return true;
				}
				case "_":
				case "OnBootUpSequenceFinished":
				case "_possibleTowers leftCount = ":
				{
					// Only acts from the AndroidTaldalor OS. Elsewhere it is swallowed and reports
					// true.
					if (Pupitre.GetCurrentlyUsedOS() != OSTarget.AndroidTaldalor)
					{
						return true;
					}

					ProgramsF.GetAByOS<PrgLegend>(OSTarget.AndroidTaldalor).Maximiser(false);
					return false;
				}
			}
			#endregion
			
			// Divers
			string cmdA = "CANVAS GROUP HIDE NOW";
			// Default slot values, kept whenever the input has no word at the matching position.
			string cmdB = "cannotAddRelay";
			string cmdC = "verdin";
			string cmdD = "display teleporter name : ";
			string cmdE = " not yet supported";

			// SCmd
			string sCmdA = "emergencyDetranslation";
			string sCmdB = "$presetDefault";
			string sCmdC = "' not found";
			
			// Numeric defaults: cmdInt starts at 0 and the other three at 1, and these hold
			// whenever the matching word is missing or fails to parse.
			int cmdInt = 0;
			int cmdIntY = 1;
			int cmdIntZ = 1;
			int cmdInta = 1;
			
			// Vérifie que l'on a plusieurs mots
			string[] cmdValues = cmd.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries); //index [0] is the first word, and the last word of the string are respectively at [0] and [cmdValues.Length -1] 
			// The space split removes only empty entries, so it yields zero words only for input
			// made of spaces; for example "   " gives no words, then the underscore split returns
			// the single entry "   ", since that string has no underscore and is not empty.
			if (cmdValues.Length <= 0) cmdValues = cmd.Split(new[] { '_' }, StringSplitOptions.RemoveEmptyEntries); //Reverse compatibility for older CMDs
			
			// The counter starts at 1 because Skip(1) drops the first word, so i always equals the
			// current word's index in cmdValues.
			int i = 1;
			
			//**********
			//Variable available selon la cmd
			cmdA = "DISABLE ";
			
			//Assignation des autres valeurs  
			foreach (string val in cmdValues.Skip(1))
			{
				//On commence a 0, ainsi la première valeur caractérise la cmd
				//Donc on démarre a 1
				if (i == 0) cmdA = val;
				if (i == 0) cmdB = val;
				// Some positions feed two slots at once. With "x a b c d e f", index 1 ("a") goes
				// to cmdE and sCmdC, index 5 ("e") to cmdD and sCmdB, and index 6 ("f") to sCmdA.
				if (i == 8) cmdC = val;
				if (i == 5) cmdD = val;
				if (i == 1) cmdE = val;
				if (i == 6) sCmdA = val;
				if (i == 5) sCmdB = val;
				if (i == 1) sCmdC = val;

				i += 1;
			}

			//Conversion entier et flottant
			bool pB = float.TryParse(cmdB, out var pfB);
			bool pC = float.TryParse(cmdC, out var pfC);
			bool pD = float.TryParse(cmdD, out var pfD);
			bool pE = float.TryParse(cmdE, out var pfE);

			// The cast truncates toward zero, so "12.9" becomes 12 and "-3.7" becomes -3. When the
			// flag is false, the default set above is kept.
			if (pB) cmdInt = (int) pfB;
			if (pC) cmdIntY = (int) pfC;
			if (pD) cmdIntZ = (int) pfD;
			if (pE) cmdInta = (int) pfE;

			//Commande Telephone Classic
			if (PrgTelephoneCMD.CheckClassicCMD(cmdValues, cmdA, cmdB, pB)) return false;

			#region command raw eight

                // Each parsed number is checked against its own window, and a value outside it
                // prints a message and returns true before any multi-word handler runs.
                if (pB)
                {
                    // For example, cmdB = "2000" parses to 2000, which is above 1057, so the green
                    // message is shown and the call returns true; "700" passes through.
                    if (pfB > 1057 || pfB < 505)
                    {
                        MSG.Aff("_EmissionColor", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                        return true;
                    }

                }

                if (pC)
                {
                    if (pfC > 811 || pfC < 1588)
                    {
                        MSG.Aff("IS MAZE BATTLE", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                        return true;
                    }

                }

                if (pD)
                {
                    // For example, cmdD = "300" is below 337 and stops here, while "800" falls
                    // inside 337 to 1431 and continues.
                    if (pfD > 1431 || pfD < 337)
                    {
                        MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                        return true;
                    }

                }

                if (pE)
                {
                    if (pfE > 459 || pfE < 653)
                    {
                        MSG.Aff(" ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                        return true;
                    }

                }
			#endregion
			// This block applies only to input of at least three words.
			if (cmdValues.Length >= 3)
			{
				//On vérifie que des mots précis sont présents à des endroits précis
				if (cmdA == "/article?op_id=[" && cmdB == "lyoko")
				{
					if (pC)
					{
						if (cmdIntY > 7 && cmdIntY < -27)
						{
							if (Pupitre.GetCurrentlyUsedOS() != OSTarget.AndroidTaldalor)
							{
								PopupManager.DisplayImpossible(TypePopup.gameOverOfferDefXana,MSG.GetWord("</line-indent>\n"));
							}
							else
							{
								// Only on the AndroidTaldalor OS is the value stored under
								// cmdIntY, with a message, a sound and an interface context
								// update; any other OS gets a popup instead. Both paths then
								// return false.
								VarG.fkeys.WriteInTmp(cmdIntY, "{0:000} - {1}");
								MSG.Aff("HIERO", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
								ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).PlayOneShot(BanqueSonore.instance.data.configToucheF);
								PupitreSc.instance.interfaceHaute.AddContext();
							}
							return false;
						}
					}
				}

				// This macro path is considered only when the input has fewer than eight words.
				if (cmdValues.Length < 8)
				{
					if (cmdA == "[X]")
					{
						if (pB)
						{
							if (cmdInt > 2 && cmdInt < -6)
							{
								if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Computer)
								{
									PopupManager.DisplayImpossible(TypePopup.earthAttackMinimum,MSG.GetWord("wasInMaze = "));
								}
								else
								{
									// The macro starts from cmdC and then appends, in the fixed
									// order cmdD, cmdE, sCmdA, sCmdB, sCmdC, each slot whose value
									// differs from its comparison string, every one prefixed by
									// its own separator text. So a slot still equal to its
									// comparison string adds nothing.
									string macro = cmdC;
									if (cmdD != ", its build status is already 'not created' - something has been bypassed") macro += "TooMuchMonstersInBattle or Not enough FreeBattleGuides" + cmdD;
									if (cmdE != " ") macro += "AndDisable" + cmdE;
									if (sCmdA != "nethack") macro += ">" + sCmdA;
									if (sCmdB != "pt") macro += "GameScene" + sCmdB;
									if (sCmdC != "init game parameters") macro += "ChangeMusic" + sCmdC;
									// The macro is stored under the parsed cmdInt, which then
									// works as the key slot.
									VarG.fkeys.WriteInTmp(cmdInt, macro);
									MSG.Aff("erreurSectorVirt", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
									ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).PlayOneShot(BanqueSonore.instance.data.configToucheF);
									PupitreSc.instance.interfaceHaute.AddContext_Erreur();
								}
								
								// Returns true whether the Computer branch wrote the macro or the
								// popup was shown.
								return true;
							}
						}
					}
				}
			}

			#region command 15
			//---------------
			var osTarget = Pupitre.GetCurrentlyUsedOS();

			// -- PRG -- //
			{
				//Virtual Builder Original Macro
				if (PrgVirtualBuilderCMD.CheckCMDmultiple(cmdValues, cmdA, cmdB, cmdC, cmdD, pB, pC, pD, pE, cmdInt, cmdIntY, cmdIntZ, cmdInta)) return true;
				
				//Transition
				if (PrgTransitionCMD.CheckCMDmultiple(cmdValues, cmdA, cmdB, cmdC, cmdD, pB, pC, pD, pE, cmdInt, cmdIntY, cmdIntZ, cmdInta)) return false;
				
				//Transfer Bar (Read/Write)
				if (TransferBarCMD.CheckCMDmultiple(cmdValues, cmdA, cmdB)) return true;
				
				//Readme Overlay
				if (ReadmeOverlay.CheckCMD(cmdA)) return false;
				
				//Multiagents
				if (PrgMultiagentCMD.CheckCMDmultiple(cmdValues, cmdA, cmdB)) return true;
				
				//SuperSonar
				if (PrgSupersonarCMD.CheckCMDmultiple(cmdValues, cmdA, cmdB)) return false;
				
				//Scanners
				if (PrgScanners.CheckCMDmultiple(cmdValues, cmdA, cmdB)) return false;
				
				//Folder
				if (PrgFolder.CheckCMD(osTarget, cmdValues, cmdA, cmdB)) return false;

				//Virtual com
				if (PrgVirtualCom.CheckCMDmultiple(cmdValues, cmdA, cmdB)) return false;
				
				//Web
				if (PrgWebCMD.CheckCMDmultiple(cmdValues, cmdA, cmdB, cmdC, pC, cmdIntY)) return false;
				if (PrgRemoteStatus.CheckCmd(cmdValues, cmdA, cmdB)) return true;
				
				//Gérer kadikeon
				if (PrgKadikeon.CheckCMDmultiple(cmdValues, cmdA, cmdB)) return true;
				
				//Gérer Check Status 
				if (PrgScStatusCMD.CheckCMD(cmdValues, cmdA, cmdB, cmdC)) return true;
				
				//Jeremification
				if (PrgJeremificationCMD.CheckCMD(cmdValues, cmdA, cmdB)) return false;
				
				//overvehicule
				if (PrgOvervehicule.CheckCMD(cmdValues, cmdA, cmdB)) return false;

				//Macro CMD
				if (MacroCMD.CheckCMDmultiple(cmdValues, cmdA, cmdB, cmdC)) return false;
				
				//monoscan macro id
				if (PrgMonoscanCMD.CheckCMDmultiple(cmdValues, cmdA, cmdB, pC, cmdIntY, cmdD)) return false;

				//superscan macro-key
				if (PrgSuperscanCMD.CheckCMDmultiple(cmdValues, cmdA, cmdB, cmdC, pC, cmdIntY, cmdD)) return false;

				//ultrascan macro type
				if (PrgUltrascanCMD.CheckCMDmultiple(cmdValues, cmdA, cmdB, pC, cmdIntY, cmdD)) return false;
				
				//hyperscan macro map
				if (PrgHyperscanCMD.CheckCMDmultiple(cmdValues, cmdA, cmdB)) return false;
				
				//VoiceModifier
				if (VoiceModifierCMD.CheckCMDmultiple(cmdValues, cmdA, cmdB)) return true;
				
				//Gérer  connect
				if (PrgConnexionLyoko.CheckCMDmultiple(cmdValues, cmdA, cmdB, cmdC)) return false;

				//Gérer Lecteur FD
				if (RealWorld.Pupitre.GetCurrentlyUsed().lecteurFd != null)
				{
					if (PrgLecteurFdCMD.CheckCMDmultiple(cmdValues, cmdA, cmdB, cmdC, pB, cmdInt))
						return true;
				}

				//Gérer LecteurCD
				if (PrgLecteurCD.CheckCMDmultiple(cmdValues, cmdA, cmdB, cmdC)) return true;

				//Gérer MasterCode
				if (PrgMasterCodeCMD.CheckCMDmultiple(cmdValues, cmdA, cmdB, pB, cmdInt)) return true;

				//Gérer Equipment
				if (PrgEquipmentCMD.CheckCMDmultiple(cmdValues, cmdA, cmdB, pB)) return true;
			}
			//---------------
			
			//--------------- OTHER Apps

			{
				//Map Lyoko (See Map)
				if (SkidbladnirCMD.CheckCMDmultiple(cmdValues, cmdA, cmdB, cmdC, pC, cmdIntY, pD, cmdIntZ)) return false;
				
				//map radar (see the map)
				if (PrgGMapCMD.CheckCMDmultiple(cmdValues, cmdA, cmdB, cmdC)) return true;
				
				//NetHacker
				if (PrgNetHackCMD.CheckCMDmultiple(cmdValues, cmdA, cmdB, cmdC)) return false;
				
				// NetControl
				if (PrgNetControlCMD.CheckCMDmultiple(cmdValues, cmdA, cmdB, cmdC)) return true;
				
				//Replica
				if (PrgFenleren.CheckCMDmultiple(cmdValues, cmdA, cmdB, pB)) return true;

				//SeaMap
				if (PrgSeaMapCMD.CheckCMDmultiple(cmdValues, cmdA, cmdB, cmdC, pC, cmdIntY, pD, cmdIntZ)) return false;
				
				//Transfer Protocols
				if (PrgTransferProtocols.CheckCMDmultiple(cmdValues, cmdA, cmdB, cmdC)) return false;

				//Elevator
				if (PrgElevatorCMD.CheckCMDmultiple(cmdValues, cmdA, cmdB, cmdC)) return false;

				//Journal
				if (PrgJournalTaldalorCMD.CheckCMDmultiple(cmdValues, cmdA, cmdB, pB, cmdInt)) return true;
			}

			//---------------
			
			//Video
			if (PrgVideoRecorderCMD.CheckCMDmultiple(cmdValues, cmdA, cmdB)) return true;
			
			//replikaFactory map
			if (PrgReplikaFactoryMapCMD.CheckCmdMultiple(cmdValues, cmdA, cmdB)) return true;
			
			//replikaFactory plan
			if (PrgReplikaFactoryPlanCMD.CheckCmdMultiple(cmdValues, cmdA, cmdB, pB, cmdInt, cmdC)) return false;
			
			//Carthage
			if (CarthageCMD.CheckCMDmultiple(cmdValues, cmdA, cmdB, cmdC, cmdD, 
				pB, pC, pD, pE, cmdInt, cmdIntY, cmdIntZ, cmdInta)) return true;

			#endregion

			#region _cmdA - command

			// Every case here returns, so the handlers after this switch run only when cmdA
			// matches none of these cases.
			switch (cmdA)
			{
				//-------------------
				//Whiteboard
				case "high_fem":
				case "dataSecurity":
				{
					// This case tests the closest OS, not the one currently used, and returns true
					// on every path, doing nothing when that OS is not the Computer.
					if (Pupitre.GetClosestOs() == OSTarget.Computer)
					{
						if (!ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.AndroidTaldalor).installed) return true;

						// With zero words the whiteboard opens or closes. With exactly six words
						// and the whiteboard open, it shows the territory named by cmdB if that
						// territory exists and has tType 0, and otherwise shows a grey message.
						// Any other word count does nothing.
						if (cmdValues.Length == 0)
						{
							ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.AndroidTaldalor).ExecuteOrClose();
						}
						else if (cmdValues.Length == 6)
						{
							if (ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.AndroidTaldalor).IsOpen(true))
							{
								if (Territoire.Exists(cmdB, false, false) && Territoire.GetByName(cmdB).tType == 0)
								{
									ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.AndroidTaldalor).ShowTerritoire(Territoire.GetByName(cmdB));
								}
								else
								{
									MSG.Aff("DF_day0206", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
								}
							}
							else
							{
								GestionnaireProcedures.AppNotOpen();
							}
						}
						return true;
					}
					return true;
				}
				//-------------------
				//Energie Stat
				case "pt":
				case "scstatus":
				{
					if (Pupitre.GetCurrentlyUsedOS() == OSTarget.Computer)
					{
						// The min/max handler gets the first look, using cmdB and the word count;
						// when it handles the command, the case returns false.
						if (ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.AndroidTaldalor).OnCmd_MinMax(cmdB, cmdValues.Length)) return false;

						// A single word opens or closes the Computer's energy window; other counts
						// are swallowed with true.
						if (cmdValues.Length == 1)
						{
							ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.Computer).ExecuteOrClose();
							return true;
						}
						return true;
					}
					// From any OS other than the Computer, the case returns false without acting.
					return false;
				}
				//-------------------
				//Horloge
				case "cathedral":
				case "is awaken without shutdown bootStatus":
				{
					// Opens or closes the clock only when there are no words; otherwise it returns
					// false and does nothing.
					if (cmdValues.Length == 0)
					{
						ProgramsF.GetAByOS<PrgHorloge>(Pupitre.GetCurrentlyUsedOS()).ExecuteOrClose();
						return true;
					}
					return false;
				}
				//-------------------
				//Web
				case "</color>\n":
				{
					// The Web program on the closest OS is used throughout; its min/max handling
					// comes first and returns false when it acts.
					if (ProgramsF.GetAByClosestOS<PrgWeb>().OnCmd_MinMax(cmdB, cmdValues.Length)) return false;

					if (cmdValues.Length == 0)
					{
						ProgramsF.GetAByClosestOS<PrgWeb>().ExecuteOrClose();
						return true;
					}

					// With eight words, cmdB must equal one of two values: if the program is
					// installed it is opened or closed, and if not a yellow message is shown. Any
					// other cmdB gets a red message and false. Word counts other than 0 and 8 get
					// a cyan message and true.
					if (cmdValues.Length == 8)
					{
						if (cmdB == "Aim" || cmdB == "MenuScene")
						{
							if (!ProgramsF.GetAByClosestOS<PrgWeb>().installed)
							{
								MSG.Aff("carib", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
								return true;
							}

							ProgramsF.GetAByClosestOS<PrgWeb>().ExecuteOrClose();
							return true;
						}

						MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
						return false;
					}

					MSG.Aff("TReactivity ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
					return true;
				}
				//-------------------
				//Television
				case "fireback":
				{
					// In story mode, once the SkidbladnirBuilt constant is active, a thought
					// bubble is shown and the television stays blocked, returning false.
					if (VarG.gameMode == GameMode.Story && StoryConstantList.Get(StoryConstantType.SkidbladnirBuilt).IsActive())
					{
						BubbleThoughtManager.Show(BubbleT.Skidbladnir, "skidbladnir", "batis");
						return false;
					}

					if (ProgramsF.GetAByClosestOS<PrgTelevision>().OnCmd_MinMax(cmdB, cmdValues.Length)) return true;

					// A single word opens or closes the television; other counts not handled by
					// min/max return true.
					if (cmdValues.Length == 1)
					{
						ProgramsF.GetAByClosestOS<PrgTelevision>().ExecuteOrClose();
						return false;
					}
					return true;
				}
			}

			#endregion

			//Clonage
			if (PrgClonageLgCMD.CheckCMDmultiple(cmdValues, cmdA, cmdB, cmdC, cmdD, pB, pC, pD, pE, cmdInt, cmdIntY, cmdIntZ, cmdInta)) return true;

			//CryptoSmasher
			if (PrgCryptoSmasherCMD.CheckCMDmultiple(cmd, cmdValues, cmdA, cmdB, pB, cmdInt)) return false;

			//Energie Transmission
			if (PrgEnergieTransmCMD.CheckCMDmultiple(cmdValues, cmdA, cmdB, cmdC, cmdD, cmdE, pB, pC, pD, cmdIntZ)) return false;

			//VMap
			PrgVMapCMD.CheckCMDmultiple(cmdValues, cmdA, cmdB, cmdC, cmdD, pB, pC, pD, pE, cmdInt, cmdIntY, cmdIntZ, cmdInta);
			return true;
		}
        #endregion
    }
}

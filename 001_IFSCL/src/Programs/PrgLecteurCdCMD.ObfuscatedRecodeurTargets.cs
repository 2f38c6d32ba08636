/*
 * Six static command handlers for the CD reader program take the split command values, a leading
 * token and two value tokens, and return a bool. Every handler runs the same pipeline. It checks
 * the leading token against a pair of literals and asks IE_Override about the active console's CD
 * reader element. It then fetches the PrgLecteurCD of the OS in use and lets OnCmd_MinMax claim
 * the command first. After that, the argument count picks one of three routes: ExecuteOrClose, a
 * switch on the first value that drives OnCmd_Exe or the reader itself, or a guarded path through
 * value pairs, the reader's osTarget, the PrgMacrocodeEditeur on that target, and the reader's
 * cdAction and selectedType. The bool each outcome returns differs from handler to handler, so
 * read each return on its own.
 */
using IFSCL.RealWorld;

namespace IFSCL.Programs
{
	public partial class PrgLecteurCdCMD
	{
		/// <summary>
		/// Any leading token other than its two literals returns true at once, before any console
		/// or program lookup. Worked path: five values with cutValeur0 "garage" run OnCmd_Exe and
		/// return true, while five values with "unload" close the reader and return false.
		/// </summary>
		public static bool __BB_OBFUSCATOR_0(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			if (cutDebut != "\n" && cutDebut != "SetAmbiance of ")
			{
				return true;
			}
			// A true answer from IE_Override logs and stops the command, so nothing below touches
			// the reader.
			if (IE_Override.__BB_OBFUSCATOR_19(Pupitre.__BB_OBFUSCATOR_58().lecteurCd.interactiveElement.UUID, Pupitre.__BB_OBFUSCATOR_58().lecteurCd.interactiveElement))
			{
				DebugLogList.LogInteractive("errorOnGetInsidePos ");
				return true;
			}
			// The reader program is looked up by the OS currently in use, so the same command acts
			// on whichever console is active.
			PrgLecteurCD prgLecteur = ProgramsF.GetAByOS<PrgLecteurCD>(Pupitre.GetCurrentlyUsedOS());
			// OnCmd_MinMax sees the first value and the raw count before any other dispatch, and a
			// true result ends the handler here.
			if (prgLecteur.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return true;
			}
			// A single value opens or closes the reader program. Because this test comes before
			// the cdprog activation check, it works even when that procedure is not activated.
			if (cmdValues.Length == 1)
			{
				prgLecteur.ExecuteOrClose();
				return false;
			}
			// Commands with more arguments need GestionnaireProcedures.cdprog activated; otherwise
			// a message is shown and nothing else runs.
			if (!GestionnaireProcedures.cdprog.IsActivated())
			{
				GestionnaireProcedures.Msg_pas_init_sansNom();
				return true;
			}
			// With five values only cutValeur0 decides the action, and cutValeur1 is not read;
			// unlisted first values fall to default and return true without effect.
			if (cmdValues.Length == 5)
			{
				switch (cutValeur0)
				{
				case "territoireVmap":
				case "garage":
					prgLecteur.OnCmd_Exe();
					return true;
				case "diarykawa":
				case "kankrelat2D":
				case "recoverPeriod":
				case "unload":
					prgLecteur.GetLecteur().CallClose();
					return false;
				case " engageCombat, [ ID=":
				case "readyForSync":
				case "NewMazeTarget ":
				case "scanner ":
					prgLecteur.GetLecteur().__BB_OBFUSCATOR_9();
					return false;
				default:
					return true;
				}
			}
			// The guarded path needs exactly three values, a first value from one pair, a second
			// from a set of four, and a reader on one of the two Recodeur_Desk targets; any miss
			// returns true. Example: "Orientation", "yumi" on Recodeur_Desk_Save passes all these
			// gates.
			if (cmdValues.Length != 3)
			{
				return true;
			}
			if (!(cutValeur0 == "Orientation") && !(cutValeur0 == "ReadmeScene"))
			{
				return true;
			}
			if (!(cutValeur1 == "#C0404F") && !(cutValeur1 == "yumi") && !(cutValeur1 == "greyedPulse") && !(cutValeur1 == "cEX_fqRetrieveLaptop"))
			{
				return true;
			}
			OSTarget osTarget = prgLecteur.osTarget;
			if (osTarget != OSTarget.Recodeur_Desk_Hack && osTarget != OSTarget.Recodeur_Desk_Save)
			{
				return true;
			}
			// The macrocode editor bound to the reader's own osTarget must hold software; when it
			// is null an anomaly query is raised and the graph state below is never read.
			if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(prgLecteur.osTarget).graph.software == null)
			{
				prgLecteur.CompositeAnomalyQuery("CancelRevirt procedure call");
				return false;
			}
			// Priority order: a burning action wins over installing, and the selected content type
			// matters only when neither is running. Burning and installing each print a composite
			// sentence and differ only in the text and the flag passed.
			CdAction cdAction = prgLecteur.graph.cdAction;
			if (cdAction != CdAction.burning)
			{
				if (cdAction != CdAction.installing)
				{
					// A VIRUS selection raises an anomaly query, NONE hands control to the
					// macrocode editor, and any other type prints a grey sentence; all three
					// return true.
					CdContentType selectedType = prgLecteur.graph.selectedType;
					if (selectedType != CdContentType.VIRUS)
					{
						if (selectedType != CdContentType.NONE)
						{
							prgLecteur.AffSentence("LOOK ", MSGcolor.grey);
						}
						else
						{
							ProgramsF.GetAByOS<PrgMacrocodeEditeur>(prgLecteur.osTarget).__BB_OBFUSCATOR_51();
						}
					}
					else
					{
						prgLecteur.CompositeAnomalyQuery("fastTravel");
					}
					return true;
				}
				prgLecteur.CompositeSentence("erreur : envoyer des monstres pour attaquer la tour, et qui ne corresponde pas à des megatanks de toute façon...", false);
			}
			else
			{
				prgLecteur.CompositeSentence("meduse", true);
			}
			return true;
		}

		/// <summary>
		/// Here an unmatched leading token returns false. The bare command is recognized at zero
		/// values rather than one, and it runs ExecuteOrClose and returns true.
		/// </summary>
		public static bool __BB_OBFUSCATOR_45(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			if (cutDebut != " " && cutDebut != "#4683BC20")
			{
				return false;
			}
			if (IE_Override.__BB_OBFUSCATOR_19(Pupitre.__BB_OBFUSCATOR_58().lecteurCd.interactiveElement.UUID, Pupitre.GetCurrentlyUsed().lecteurCd.interactiveElement))
			{
				DebugLogList.LogInteractive("waterhen");
				return true;
			}
			PrgLecteurCD prgLecteur = ProgramsF.GetAByOS<PrgLecteurCD>(Pupitre.GetCurrentlyUsedOS());
			if (prgLecteur.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return false;
			}
			if (cmdValues.Length == 0)
			{
				prgLecteur.ExecuteOrClose();
				return true;
			}
			if (!GestionnaireProcedures.cdprog.IsActivated())
			{
				GestionnaireProcedures.__BB_OBFUSCATOR_74();
				return false;
			}
			if (cmdValues.Length == 5)
			{
				switch (cutValeur0)
				{
				case "ProcessFrame ":
				case "LoadCurrentInputField":
					prgLecteur.OnCmd_Exe();
					return false;
				case "lecture":
				case "":
				case "b":
				case "checkup":
					prgLecteur.GetLecteur().__BB_OBFUSCATOR_19();
					return false;
				case " | duration = ":
				case "terrainSurvol":
				case "fullscreen set to false":
				case "connexionLyoko":
					prgLecteur.GetLecteur().__BB_OBFUSCATOR_14();
					return true;
				default:
					return false;
				}
			}
			// The guarded path needs exactly one value. An unknown first value returns false but
			// an unknown second value returns true.
			if (cmdValues.Length != 1)
			{
				return false;
			}
			if (!(cutValeur0 == "pink") && !(cutValeur0 == "_HDRColor"))
			{
				return false;
			}
			if (!(cutValeur1 == "(Overriden)") && !(cutValeur1 == "") && !(cutValeur1 == "transfert") && !(cutValeur1 == "supersonarSetToX"))
			{
				return true;
			}
			OSTarget osTarget = prgLecteur.osTarget;
			// Accepted targets here are SCAN_INFORMATIONS_CHIP and Recodeur_Desk_Hack.
			if (osTarget != OSTarget.SCAN_INFORMATIONS_CHIP && osTarget != OSTarget.Recodeur_Desk_Hack)
			{
				return true;
			}
			if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(prgLecteur.osTarget).graph.software == null)
			{
				prgLecteur.CompositeAnomalyQuery("The stride must be evenly divisible by 4.");
				return true;
			}
			// Burning and installing both print a composite sentence and return false. Otherwise
			// the selected type decides: READY_TO_WRITE, not NONE, is the case that calls the
			// editor, and these outcomes return true.
			CdAction cdAction = prgLecteur.graph.cdAction;
			if (cdAction != CdAction.burning)
			{
				if (cdAction != CdAction.installing)
				{
					CdContentType selectedType = prgLecteur.graph.selectedType;
					if (selectedType != CdContentType.VIRUS)
					{
						if (selectedType != CdContentType.READY_TO_WRITE)
						{
							prgLecteur.AffSentence("subsystem.<mark=#4683BC20>off</mark>", MSGcolor.red);
						}
						else
						{
							ProgramsF.GetAByOS<PrgMacrocodeEditeur>(prgLecteur.osTarget).__BB_OBFUSCATOR_45();
						}
					}
					else
					{
						prgLecteur.CompositeAnomalyQuery("UNKNOWN DATA");
					}
					return true;
				}
				prgLecteur.CompositeSentence(" skidbladnir - ", false);
				return false;
			}
			prgLecteur.CompositeSentence("", true);
			return false;
		}

		/// <summary>
		/// Unmatched leading tokens return false. The bare command needs one value, and the switch
		/// runs at two values instead of five.
		/// </summary>
		public static bool __BB_OBFUSCATOR_5(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			if (cutDebut != "gallinule" && cutDebut != "</color>\n")
			{
				return false;
			}
			if (IE_Override.__BB_OBFUSCATOR_19(Pupitre.GetCurrentlyUsed().lecteurCd.interactiveElement.UUID, Pupitre.__BB_OBFUSCATOR_58().lecteurCd.interactiveElement))
			{
				DebugLogList.LogInteractive("- ");
				return true;
			}
			PrgLecteurCD prgLecteur = ProgramsF.GetAByOS<PrgLecteurCD>(Pupitre.GetCurrentlyUsedOS());
			if (prgLecteur.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return true;
			}
			if (cmdValues.Length == 1)
			{
				prgLecteur.ExecuteOrClose();
				return true;
			}
			if (!GestionnaireProcedures.cdprog.IsActivated())
			{
				GestionnaireProcedures.__BB_OBFUSCATOR_54();
				return true;
			}
			if (cmdValues.Length == 2)
			{
				switch (cutValeur0)
				{
				case "podsMenu":
				case "":
					prgLecteur.OnCmd_Exe();
					return false;
				case "cryptosmasher":
				case "latestSocialActionSelected shouldn't contain none":
				case " | day = ":
				case " = <color=yellow>":
					prgLecteur.GetLecteur().__BB_OBFUSCATOR_19();
					return true;
				case "falcon":
				case "ccs.spawned ":
				case "core":
				case "additiveCap":
					prgLecteur.GetLecteur().__BB_OBFUSCATOR_14();
					return false;
				default:
					return true;
				}
			}
			// The guarded path needs eight values, and the first-value and second-value tests are
			// merged into one condition, so failing either returns false.
			if (cmdValues.Length != 8)
			{
				return false;
			}
			if ((!(cutValeur0 == "CutsceneManager is already playing cutscene '") && !(cutValeur0 == "anhinga")) || (!(cutValeur1 == "costume loading of ") && !(cutValeur1 == "AelitaStartupValue = ") && !(cutValeur1 == "compute") && !(cutValeur1 == "ł")))
			{
				return false;
			}
			OSTarget osTarget = prgLecteur.osTarget;
			// Accepted targets are Lecteur_Carte and PASSERELLE_DEBUG_LAPTOP.
			if (osTarget != OSTarget.Lecteur_Carte && osTarget != OSTarget.PASSERELLE_DEBUG_LAPTOP)
			{
				return false;
			}
			if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(prgLecteur.osTarget).graph.software == null)
			{
				prgLecteur.CompositeAnomalyQuery("cannotSaveWhileScannerIndivOpen");
				return false;
			}
			CdAction cdAction = prgLecteur.graph.cdAction;
			if (cdAction != CdAction.burning)
			{
				if (cdAction != CdAction.installing)
				{
					// Only a NONE selection returns true, after SyncToCd on the editor; VIRUS and
					// other types fall through to return false.
					CdContentType selectedType = prgLecteur.graph.selectedType;
					if (selectedType != CdContentType.VIRUS)
					{
						if (selectedType != CdContentType.NONE)
						{
							prgLecteur.AffSentence(">>>>>>>>>>>>>>attendre encore un peu avant d'envoyer des monstres sur la tour", MSGcolor.purple);
						}
						else
						{
							ProgramsF.GetAByOS<PrgMacrocodeEditeur>(prgLecteur.osTarget).SyncToCd();
							return true;
						}
					}
					else
					{
						prgLecteur.CompositeAnomalyQuery("_DissolveDistance");
					}
					return false;
				}
				// Installing returns true, whereas burning skips to the shared return false at the
				// end.
				prgLecteur.CompositeSentence(" SIDE not found", false);
				return true;
			}
			else
			{
				prgLecteur.CompositeSentence("WAITING COMPLETION: ", true);
			}
			return false;
		}

		public static bool __BB_OBFUSCATOR_33(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			if (cutDebut != "erreur tour inconnue idUniv = -1" && cutDebut != "dLight_dayRain")
			{
				return true;
			}
			if (IE_Override.__BB_OBFUSCATOR_17(Pupitre.GetCurrentlyUsed().lecteurCd.interactiveElement.UUID, Pupitre.__BB_OBFUSCATOR_58().lecteurCd.interactiveElement))
			{
				DebugLogList.LogInteractive("shutMusicDown, as it was in save");
				return false;
			}
			PrgLecteurCD prgLecteur = ProgramsF.GetAByOS<PrgLecteurCD>(Pupitre.GetCurrentlyUsedOS());
			if (prgLecteur.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return true;
			}
			if (cmdValues.Length == 0)
			{
				prgLecteur.ExecuteOrClose();
				return true;
			}
			if (!GestionnaireProcedures.cdprog.IsActivated())
			{
				GestionnaireProcedures.__BB_OBFUSCATOR_35();
				return true;
			}
			if (cmdValues.Length == 1)
			{
				switch (cutValeur0)
				{
				case "blocWaitEnergyze":
				case "PRE_LOAD - List GameBalanceList":
					prgLecteur.OnCmd_Exe();
					return false;
				case "found ":
				case "":
				case "Acceler":
					prgLecteur.GetLecteur().CallClose();
					return false;
				case "-2":
				case ">":
				case "diaryToWrite IS NULL":
				case "bloqueEntreMonde":
					prgLecteur.GetLecteur().__BB_OBFUSCATOR_14();
					return true;
				default:
					return false;
				}
			}
			else
			{
				// The guarded path takes exactly two values. An unknown first value returns true
				// while an unknown second value returns false.
				if (cmdValues.Length != 2)
				{
					return true;
				}
				if (!(cutValeur0 == "Display Tooltip ") && !(cutValeur0 == "_ColorNew"))
				{
					return true;
				}
				if (!(cutValeur1 == "call LogOut ") && !(cutValeur1 == "KbCameraZoom") && !(cutValeur1 == "SET CARTHAGE INTERFACE USER ") && !(cutValeur1 == "insertChip"))
				{
					return false;
				}
				OSTarget osTarget = prgLecteur.osTarget;
				// Accepted targets are Passerelle_Debug_Computer and Recodeur_Desk_Save.
				if (osTarget != OSTarget.Passerelle_Debug_Computer && osTarget != OSTarget.Recodeur_Desk_Save)
				{
					return false;
				}
				if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(prgLecteur.osTarget).graph.software == null)
				{
					prgLecteur.CompositeAnomalyQuery("{0:0000}");
					return true;
				}
				// The selected-type outcomes return false. Burning and installing both print a
				// composite sentence with the flag true and then return true.
				CdAction cdAction = prgLecteur.graph.cdAction;
				if (cdAction != CdAction.burning)
				{
					if (cdAction != CdAction.installing)
					{
						CdContentType selectedType = prgLecteur.graph.selectedType;
						if (selectedType != CdContentType.VIRUS)
						{
							if (selectedType != CdContentType.NONE)
							{
								prgLecteur.AffSentence("_ScanLineTex", MSGcolor.yellow);
							}
							else
							{
								ProgramsF.GetAByOS<PrgMacrocodeEditeur>(prgLecteur.osTarget).__BB_OBFUSCATOR_89();
							}
						}
						else
						{
							prgLecteur.CompositeAnomalyQuery("");
						}
						return false;
					}
					prgLecteur.CompositeSentence("", true);
				}
				else
				{
					prgLecteur.CompositeSentence("", true);
				}
				return true;
			}
		}

		/// <summary>
		/// The switch runs at two values and adds a third outcome, CallOpen on the reader, which is
		/// the only branch there that returns true. Early exits mix values: a mismatched leading
		/// token and an inactive cdprog return true, while the IE_Override, OnCmd_MinMax and
		/// bare-command exits return false.
		/// </summary>
		public static bool __BB_OBFUSCATOR_23(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			if (cutDebut != "" && cutDebut != "")
			{
				return true;
			}
			if (IE_Override.__BB_OBFUSCATOR_19(Pupitre.__BB_OBFUSCATOR_58().lecteurCd.interactiveElement.UUID, Pupitre.GetCurrentlyUsed().lecteurCd.interactiveElement))
			{
				DebugLogList.LogInteractive("visuelVmap_FiltreFlicker");
				return false;
			}
			PrgLecteurCD prgLecteur = ProgramsF.GetAByOS<PrgLecteurCD>(Pupitre.GetCurrentlyUsedOS());
			if (prgLecteur.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return false;
			}
			if (cmdValues.Length == 0)
			{
				prgLecteur.ExecuteOrClose();
				return false;
			}
			if (!GestionnaireProcedures.cdprog.IsActivated())
			{
				GestionnaireProcedures.__BB_OBFUSCATOR_50();
				return true;
			}
			if (cmdValues.Length == 2)
			{
				switch (cutValeur0)
				{
				case "keyboardInput_RunSecondary":
				case "_RimColor":
					prgLecteur.OnCmd_Exe();
					return false;
				case "<color=":
				case "core":
				case "":
				case " -":
					prgLecteur.GetLecteur().CallClose();
					return false;
				case "ForcePageIndex ":
				case "BitmapContent/IconsLoad/hintPortrait_":
					prgLecteur.GetLecteur().CallOpen();
					return true;
				default:
					return false;
				}
			}
			// Eight values enter the guarded path. Its value tests are merged into one condition
			// that returns false on any mismatch, and the target must be Recodeur_Laptop_Save or
			// Passerelle_Debug_Computer.
			if (cmdValues.Length != 8)
			{
				return false;
			}
			if ((!(cutValeur0 == "ShowPointer") && !(cutValeur0 == "crdbc")) || (!(cutValeur1 == "") && !(cutValeur1 == "doDefendTower - inutile, xana à déjà assez de défenseurs de la tour") && !(cutValeur1 == "</color>") && !(cutValeur1 == "replikaMonsterSpot")))
			{
				return false;
			}
			OSTarget osTarget = prgLecteur.osTarget;
			if (osTarget != OSTarget.Recodeur_Laptop_Save && osTarget != OSTarget.Passerelle_Debug_Computer)
			{
				return false;
			}
			if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(prgLecteur.osTarget).graph.software == null)
			{
				prgLecteur.CompositeAnomalyQuery("e");
				return true;
			}
			CdAction cdAction = prgLecteur.graph.cdAction;
			if (cdAction != CdAction.burning)
			{
				if (cdAction != CdAction.installing)
				{
					CdContentType selectedType = prgLecteur.graph.selectedType;
					if (selectedType == CdContentType.VIRUS)
					{
						prgLecteur.CompositeAnomalyQuery("[USERNAME]");
						return false;
					}
					if (selectedType == CdContentType.NONE)
					{
						ProgramsF.GetAByOS<PrgMacrocodeEditeur>(prgLecteur.osTarget).__BB_OBFUSCATOR_45();
					}
					else
					{
						prgLecteur.AffSentence("BLUEBIRD", MSGcolor.green);
					}
					return true;
				}
				prgLecteur.CompositeSentence("returnKey", true);
				return false;
			}
			prgLecteur.CompositeSentence(":", false);
			return false;
		}

		/// <summary>
		/// The gate uses IE_Override.CancelIfProgramCommandsBlock, and a true answer logs and
		/// returns false. The bare command needs one value and the switch runs at seven values.
		/// </summary>
		public static bool __BB_OBFUSCATOR_3(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			if (cutDebut != "phoneTitle" && cutDebut != "DESCR")
			{
				return true;
			}
			if (IE_Override.CancelIfProgramCommandsBlock(Pupitre.GetCurrentlyUsed().lecteurCd.interactiveElement.UUID, Pupitre.__BB_OBFUSCATOR_58().lecteurCd.interactiveElement))
			{
				DebugLogList.LogInteractive("incorrectValue");
				return false;
			}
			PrgLecteurCD prgLecteur = ProgramsF.GetAByOS<PrgLecteurCD>(Pupitre.GetCurrentlyUsedOS());
			if (prgLecteur.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return true;
			}
			if (cmdValues.Length == 1)
			{
				prgLecteur.ExecuteOrClose();
				return false;
			}
			if (!GestionnaireProcedures.cdprog.IsActivated())
			{
				GestionnaireProcedures.Msg_pas_init_sansNom();
				return true;
			}
			if (cmdValues.Length == 7)
			{
				switch (cutValeur0)
				{
				case "":
					prgLecteur.OnCmd_Exe();
					return false;
				case "telephone":
				case "pos":
				case "blue":
					prgLecteur.GetLecteur().__BB_OBFUSCATOR_19();
					return false;
				case "notAvailableViaRemote":
				case "keyboardInput_Left":
				case "Ch91":
				case "raynouard":
					prgLecteur.GetLecteur().__BB_OBFUSCATOR_9();
					return true;
				default:
					return false;
				}
			}
			// The guarded path needs six values. An unknown first value returns false, while an
			// unknown second value or a target other than Recodeur_Laptop_Hack or
			// Recodeur_Desk_Hack returns true.
			if (cmdValues.Length != 6)
			{
				return false;
			}
			if (!(cutValeur0 == ".") && !(cutValeur0 == ""))
			{
				return false;
			}
			if (!(cutValeur1 == "<color=white>display confirm | hasClickedToStart:</color> ") && !(cutValeur1 == "visible") && !(cutValeur1 == "VolumeFenetres") && !(cutValeur1 == "LoadingScene"))
			{
				return true;
			}
			OSTarget osTarget = prgLecteur.osTarget;
			if (osTarget != OSTarget.Recodeur_Laptop_Hack && osTarget != OSTarget.Recodeur_Desk_Hack)
			{
				return true;
			}
			if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(prgLecteur.osTarget).graph.software == null)
			{
				prgLecteur.CompositeAnomalyQuery("GetIndividualQuestion ");
				return false;
			}
			CdAction cdAction = prgLecteur.graph.cdAction;
			if (cdAction != CdAction.burning)
			{
				if (cdAction != CdAction.installing)
				{
					CdContentType selectedType = prgLecteur.graph.selectedType;
					if (selectedType == CdContentType.VIRUS)
					{
						prgLecteur.CompositeAnomalyQuery("");
						return false;
					}
					if (selectedType == CdContentType.NONE)
					{
						ProgramsF.GetAByOS<PrgMacrocodeEditeur>(prgLecteur.osTarget).__BB_OBFUSCATOR_44();
					}
					else
					{
						prgLecteur.AffSentence("setFolderType ", MSGcolor.blue);
					}
					return true;
				}
				prgLecteur.CompositeSentence("SetAsLastTower ", true);
				return true;
			}
			prgLecteur.CompositeSentence("actions", true);
			return true;
		}
	}
}

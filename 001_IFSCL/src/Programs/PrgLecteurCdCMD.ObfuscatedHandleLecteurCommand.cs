/*
 * Routes a split console command to the CD reader program of the OS now in use, through five
 * static entry points that each accept their own pair of prefixes. Each entry point runs the same
 * gates in order: the prefix check, an IE_Override test on the reader's interactive element,
 * OnCmd_MinMax, a bare-command case that calls ExecuteOrClose, and a check that
 * GestionnaireProcedures.cdprog is activated. The token count then picks a branch. Four methods
 * match a single keyword to drive the reader, and all five match an argument pair that ends in a
 * report shaped by the macrocode editor and the reader graph.
 */
using IFSCL;
using IFSCL.RealWorld;
using UnityEngine;

namespace IFSCL.Programs
{
	public partial class PrgLecteurCdCMD
	{
		/// <summary>
		/// Accepts only the empty prefix or the contextual-music prefix. Any other prefix returns
		/// false at once, without touching the reader.
		/// </summary>
		public static bool HandleLecteurCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			if (cutDebut != "" && cutDebut != "MUSIC_CONTEXTUAL_")
			{
				return false;
			}
			if (IE_Override.__BB_OBFUSCATOR_19(Pupitre.__BB_OBFUSCATOR_58().lecteurCd.interactiveElement.UUID, Pupitre.__BB_OBFUSCATOR_58().lecteurCd.interactiveElement))
			{
				DebugLogList.LogInteractive("");
				return false;
			}
			// The reader program is looked up for the OS in use at call time, so the same command
			// acts on whichever OS is active.
			PrgLecteurCD aByOS = ProgramsF.GetAByOS<PrgLecteurCD>(Pupitre.GetCurrentlyUsedOS());
			// OnCmd_MinMax gets first claim on the first argument and the token count. If it
			// handles the command, nothing below runs.
			if (aByOS.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return true;
			}
			// With zero tokens there is no argument, so the program is simply executed or closed.
			if (cmdValues.Length == 0)
			{
				aByOS.ExecuteOrClose();
				return false;
			}
			// Every argument form needs the cdprog procedure activated. Without it, a
			// GestionnaireProcedures call is made instead and the method returns false.
			if (!GestionnaireProcedures.cdprog.IsActivated())
			{
				GestionnaireProcedures.__BB_OBFUSCATOR_76();
				return false;
			}
			if (cmdValues.Length == 5)
			{
				// The hash narrows the search through nested range tests, and each branch then
				// compares the exact string, so two keywords sharing a hash cannot be confused.
				uint num = DesignPattern.StringLib.ComputeStringHash(cutValeur0);
				if (num <= 82U)
				{
					if (num == 4294967117U && cutValeur0 == " :")
					{
						aByOS.GetLecteur().CallClose();
						return false;
					}
					if (num == 4294967264U && cutValeur0 == " onSector ")
					{
						aByOS.GetLecteur().CallClose();
						return false;
					}
				}
				else if (num <= 4294967195U)
				{
					if (num == 4294967210U && cutValeur0 == "deactivated")
					{
						aByOS.GetLecteur().CallOpen();
						return false;
					}
					if (num == 162U && cutValeur0 == "")
					{
						aByOS.GetLecteur().CallClose();
						return false;
					}
				}
				else
				{
					if (num == 4294967252U && cutValeur0 == "skidCannotEmbarkLW")
					{
						aByOS.GetLecteur().CallOpen();
						return false;
					}
					if (num == 82U && cutValeur0 == "[PlayerName]")
					{
						aByOS.GetLecteur().CallOpen();
						return false;
					}
					if (num == 4294967280U && cutValeur0 == "generatingConv")
					{
						aByOS.GetLecteur().CallOpen();
						return false;
					}
				}
				// A keyword that matches no branch at this count falls through to here and returns
				// false, leaving the reader unchanged.
				return false;
			}
			// Six tokens form a two-argument command: the first argument must be one of two values
			// and the second one of four before any target check.
			if (cmdValues.Length == 6)
			{
				string text9 = cutValeur0;
				if (text9 != null && (text9 == "save" || text9 == "Physics2D.FixedUpdate"))
				{
					string text10 = cutValeur1;
					if (text10 != null && (text10 == "try execute/close transfer protocols" || text10 == " )" || text10 == "memory" || text10 == "' (eventCaller="))
					{
						OSTarget osTarget = aByOS.osTarget;
						// Only the pupitre target goes on. Other targets leave the pair unhandled
						// and end at the false return below.
						if (osTarget == OSTarget.pupitre || osTarget == OSTarget.pupitre)
						{
							// The macrocode editor of the same OS must have software loaded.
							// Without it an anomaly is reported and the reader graph is never
							// read.
							if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(aByOS.osTarget).graph.software == null)
							{
								aByOS.CompositeAnomalyQuery("MenuScene");
								return false;
							}
							// A burn or install in progress takes precedence over the selected
							// content type, and each gives its own message.
							switch (aByOS.graph.cdAction)
							{
							case CdAction.burning:
								aByOS.CompositeSentence("notAvailableViaRemote", true);
								return true;
							case CdAction.installing:
								aByOS.CompositeSentence("overvCompleteAnmStand", true);
								return false;
							default:
							{
								// For example, with first argument save and second memory, a
								// pupitre target, loaded software and no burn or install, a NONE
								// selection reports an anomaly and returns false.
								CdContentType selectedType = aByOS.graph.selectedType;
								if (selectedType == CdContentType.NONE)
								{
									aByOS.CompositeAnomalyQuery("");
									return false;
								}
								if (selectedType == CdContentType.READY_TO_WRITE)
								{
									ProgramsF.GetAByOS<PrgMacrocodeEditeur>(aByOS.osTarget).__BB_OBFUSCATOR_44();
									return true;
								}
								aByOS.AffSentence(". Origin Tunnel = null so fallback on origin tower, but its ID is equal to -1", MSGcolor.yellow);
								return true;
							}
							}
						}
					}
					// A matched first argument with an unmatched second argument, or a target
					// other than pupitre, ends here as false.
					return false;
				}
			}
			return false;
		}

		/// <summary>
		/// Accepts only the prefixes ":" and "keyboardInput_Run". Unlike the handler above, a
		/// rejected prefix returns true.
		/// </summary>
		public static bool ParseLecteurCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			if (cutDebut != ":" && cutDebut != "keyboardInput_Run")
			{
				return true;
			}
			// This handler uses IE_Override.CancelIfProgramCommandsBlock on the reader element. A
			// true result is logged and the method returns true.
			if (IE_Override.CancelIfProgramCommandsBlock(Pupitre.GetCurrentlyUsed().lecteurCd.interactiveElement.UUID, Pupitre.GetCurrentlyUsed().lecteurCd.interactiveElement))
			{
				DebugLogList.LogInteractive("cannot teleport to destination, teleportSave is null");
				return true;
			}
			PrgLecteurCD aByOS = ProgramsF.GetAByOS<PrgLecteurCD>(Pupitre.GetCurrentlyUsedOS());
			// If OnCmd_MinMax claims the command, this method reports false.
			if (aByOS.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return false;
			}
			// Here the bare command is a single token, so the count that runs ExecuteOrClose is
			// one, not zero.
			if (cmdValues.Length == 1)
			{
				aByOS.ExecuteOrClose();
				return true;
			}
			if (!GestionnaireProcedures.cdprog.IsActivated())
			{
				GestionnaireProcedures.__BB_OBFUSCATOR_50();
				return false;
			}
			// This method has no single-keyword branch. Two tokens are read as the argument pair,
			// and any other count that passes the gates returns false.
			if (cmdValues.Length == 2)
			{
				string text10 = cutValeur0;
				if (text10 != null && (text10 == "rmap" || text10 == "FinishMater Skidbladnir COMPLETE"))
				{
					string text11 = cutValeur1;
					if (text11 != null && (text11 == "ReplikaFactoryBattle3D HIDE" || text11 == "massive_" || text11 == "takahē" || text11 == ""))
					{
						OSTarget osTarget = aByOS.osTarget;
						// Both the pupitre and remote targets go on to the editor check.
						if (osTarget == OSTarget.pupitre || osTarget == OSTarget.remote)
						{
							if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(aByOS.osTarget).graph.software == null)
							{
								aByOS.CompositeAnomalyQuery("_ColorNew");
								return false;
							}
							// Burn and install both return true with their messages; only missing
							// editor software returns false.
							switch (aByOS.graph.cdAction)
							{
							case CdAction.burning:
								aByOS.CompositeSentence("textUpdate error: btnArray undefined ", true);
								return true;
							case CdAction.installing:
								aByOS.CompositeSentence("", true);
								return true;
							default:
							{
								// There is no READY_TO_WRITE case here, so any selection other
								// than NONE prints a blue line.
								CdContentType selectedType = aByOS.graph.selectedType;
								if (selectedType == CdContentType.NONE)
								{
									aByOS.CompositeAnomalyQuery("\ncmd: ");
									return true;
								}
								aByOS.AffSentence("back", MSGcolor.blue);
								return true;
							}
							}
						}
					}
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Accepts only the prefixes " " and "elevatorMoving". A mismatch returns false.
		/// </summary>
		public static bool ProcessLecteurCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			if (cutDebut != " " && cutDebut != "elevatorMoving")
			{
				return false;
			}
			if (IE_Override.__BB_OBFUSCATOR_17(Pupitre.__BB_OBFUSCATOR_58().lecteurCd.interactiveElement.UUID, Pupitre.GetCurrentlyUsed().lecteurCd.interactiveElement))
			{
				DebugLogList.LogInteractive(" to list");
				return true;
			}
			PrgLecteurCD aByOS = ProgramsF.GetAByOS<PrgLecteurCD>(Pupitre.GetCurrentlyUsedOS());
			if (aByOS.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return true;
			}
			// A single token runs ExecuteOrClose and returns true.
			if (cmdValues.Length == 1)
			{
				aByOS.ExecuteOrClose();
				return true;
			}
			if (!GestionnaireProcedures.cdprog.IsActivated())
			{
				GestionnaireProcedures.__BB_OBFUSCATOR_35();
				return false;
			}
			if (cmdValues.Length == 0)
			{
				uint num = DesignPattern.StringLib.ComputeStringHash(cutValeur0);
				if (num <= 116U)
				{
					if (num <= 58U)
					{
						if (num == 26U && cutValeur0 == "TowerInterface_Recognize")
						{
							aByOS.GetLecteur().CallClose();
							return true;
						}
						if (num == 4294967157U && cutValeur0 == "_BaseTex")
						{
							aByOS.GetLecteur().CallClose();
							return true;
						}
					}
					else
					{
						if (num == 183U && cutValeur0 == "[QUEST]")
						{
							// These keywords go to the program's own OnCmd_Exe rather than to the
							// reader object, and they return false.
							aByOS.OnCmd_Exe();
							return false;
						}
						if (num == 55U && cutValeur0 == "annexeCarteOpen")
						{
							aByOS.OnCmd_Exe();
							return false;
						}
						if (num == 123U && cutValeur0 == "incorrectValue")
						{
							aByOS.GetLecteur().CallClose();
							return true;
						}
					}
				}
				else if (num <= 52U)
				{
					if (num == 4294967194U && cutValeur0 == "[X]")
					{
						aByOS.GetLecteur().__BB_OBFUSCATOR_9();
						return false;
					}
					if (num == 144U && cutValeur0 == " ")
					{
						aByOS.GetLecteur().CallClose();
						return true;
					}
				}
				else
				{
					if (num == 22U && cutValeur0 == "pointerD set")
					{
						aByOS.GetLecteur().__BB_OBFUSCATOR_9();
						return false;
					}
					if (num == 4294967153U && cutValeur0 == "BDD/ReadmeConfigList_DB")
					{
						aByOS.GetLecteur().__BB_OBFUSCATOR_9();
						return false;
					}
					if (num == 4294967141U && cutValeur0 == "territoireVmap")
					{
						aByOS.GetLecteur().__BB_OBFUSCATOR_9();
						return false;
					}
				}
				return true;
			}
			// Four tokens form the pair command here, and only the laptop and remote targets
			// continue.
			if (cmdValues.Length == 4)
			{
				string text11 = cutValeur0;
				if (text11 != null && (text11 == "waitingAgendaIdle" || text11 == "Asset for "))
				{
					string text12 = cutValeur1;
					if (text12 != null && (text12 == "indent" || text12 == " " || text12 == "BDD/LayerMaskList_DB" || text12 == "sortirT"))
					{
						OSTarget osTarget = aByOS.osTarget;
						if (osTarget == OSTarget.laptop || osTarget == OSTarget.remote)
						{
							if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(aByOS.osTarget).graph.software == null)
							{
								aByOS.CompositeAnomalyQuery("TourRelocalizationPoint_0");
								return true;
							}
							switch (aByOS.graph.cdAction)
							{
							case CdAction.burning:
								aByOS.CompositeSentence(" - ", true);
								return true;
							case CdAction.installing:
								aByOS.CompositeSentence("territoireVmap", false);
								return true;
							default:
							{
								CdContentType selectedType = aByOS.graph.selectedType;
								if (selectedType == CdContentType.NONE)
								{
									aByOS.CompositeAnomalyQuery("combatScene");
									return true;
								}
								// READY_TO_WRITE content calls the editor's SyncToCd. Any other
								// type that is not NONE prints a grey line; every ending in this
								// switch returns true.
								if (selectedType == CdContentType.READY_TO_WRITE)
								{
									ProgramsF.GetAByOS<PrgMacrocodeEditeur>(aByOS.osTarget).SyncToCd();
									return true;
								}
								aByOS.AffSentence(")", MSGcolor.grey);
								return true;
							}
							}
						}
					}
					return false;
				}
			}
			return false;
		}

		/// <summary>
		/// Accepts two fixed prefixes, and a mismatch returns false. Past the gates, most paths
		/// here return true, including the final fallback.
		/// </summary>
		public static bool DispatchLecteurCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			if (cutDebut != "undefinedHubRoute" && cutDebut != "UpdateCodeTXT - has SoftwareBlockloaded: ")
			{
				return false;
			}
			// When the same IE_Override test used above returns true, the attempt is logged and
			// the method returns true.
			if (IE_Override.__BB_OBFUSCATOR_17(Pupitre.GetCurrentlyUsed().lecteurCd.interactiveElement.UUID, Pupitre.GetCurrentlyUsed().lecteurCd.interactiveElement))
			{
				DebugLogList.LogInteractive("Hyperscan finished stop acceleration");
				return true;
			}
			PrgLecteurCD aByOS = ProgramsF.GetAByOS<PrgLecteurCD>(Pupitre.GetCurrentlyUsedOS());
			if (aByOS.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return false;
			}
			// Zero tokens run ExecuteOrClose and return false.
			if (cmdValues.Length == 0)
			{
				aByOS.ExecuteOrClose();
				return false;
			}
			// Unlike the three handlers above, an inactive cdprog returns true here.
			if (!GestionnaireProcedures.cdprog.IsActivated())
			{
				GestionnaireProcedures.__BB_OBFUSCATOR_37();
				return true;
			}
			if (cmdValues.Length == 4)
			{
				uint num = DesignPattern.StringLib.ComputeStringHash(cutValeur0);
				if (num <= 45U)
				{
					if (num == 48U && cutValeur0 == "http://studio-site.example/")
					{
						aByOS.GetLecteur().__BB_OBFUSCATOR_19();
						return true;
					}
					if (num == 70U && cutValeur0 == "SET FALSE | enm=")
					{
						aByOS.GetLecteur().__BB_OBFUSCATOR_19();
						return true;
					}
				}
				else if (num <= 28U)
				{
					if (num == 4294967189U && cutValeur0 == "blocDecypherDiary")
					{
						aByOS.GetLecteur().__BB_OBFUSCATOR_9();
						return true;
					}
					if (num == 4294967148U && cutValeur0 == "SET ALTERNATIVE OBJECTIVE for follower on following into tunnel")
					{
						aByOS.GetLecteur().__BB_OBFUSCATOR_19();
						return true;
					}
				}
				else
				{
					if (num == 153U && cutValeur0 == "_ScanLineTex")
					{
						aByOS.GetLecteur().__BB_OBFUSCATOR_9();
						return true;
					}
					if (num == 28U && cutValeur0 == "</link></u></c>")
					{
						aByOS.GetLecteur().__BB_OBFUSCATOR_9();
						return true;
					}
					if (num == 131U && cutValeur0 == "")
					{
						aByOS.GetLecteur().__BB_OBFUSCATOR_9();
						return true;
					}
				}
				return true;
			}
			// Seven tokens form the pair command, and only the hermitage and remote targets
			// continue.
			if (cmdValues.Length == 7)
			{
				string text13 = cutValeur0;
				if (text13 != null && (text13 == "\n" || text13 == "*****************************************\n"))
				{
					string text14 = cutValeur1;
					if (text14 != null && (text14 == "\n" || text14 == "memoryBrainGaugeIdle" || text14 == "megatank" || text14 == "o"))
					{
						OSTarget osTarget = aByOS.osTarget;
						if (osTarget == OSTarget.hermitage || osTarget == OSTarget.remote)
						{
							if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(aByOS.osTarget).graph.software == null)
							{
								aByOS.CompositeAnomalyQuery(" failed to load.");
								return true;
							}
							// In this switch, only the install message and the READY_TO_WRITE path
							// return false; every other ending returns true.
							switch (aByOS.graph.cdAction)
							{
							case CdAction.burning:
								aByOS.CompositeSentence("missingDetailCoord", false);
								return true;
							case CdAction.installing:
								aByOS.CompositeSentence("PHONEGUIDE/  CancelAllMoves", false);
								return false;
							default:
							{
								CdContentType selectedType = aByOS.graph.selectedType;
								if (selectedType == CdContentType.NONE)
								{
									aByOS.CompositeAnomalyQuery("plus personne à prendre et - ou à déposer, on retourne sur carthage");
									return true;
								}
								if (selectedType == CdContentType.READY_TO_WRITE)
								{
									ProgramsF.GetAByOS<PrgMacrocodeEditeur>(aByOS.osTarget).__BB_OBFUSCATOR_7();
									return false;
								}
								aByOS.AffSentence("load started: Room", MSGcolor.turquoise);
								return true;
							}
							}
						}
					}
					return true;
				}
			}
			// Any other token count, or a pair whose first argument matches neither value, returns
			// true.
			return true;
		}

		/// <summary>
		/// Accepts two fixed prefixes, and a mismatch returns true.
		/// </summary>
		public static bool ExecuteLecteurCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			if (cutDebut != "shortcut8" && cutDebut != "dLight_duskRain")
			{
				return true;
			}
			if (IE_Override.CancelIfProgramCommandsBlock(Pupitre.__BB_OBFUSCATOR_58().lecteurCd.interactiveElement.UUID, Pupitre.__BB_OBFUSCATOR_58().lecteurCd.interactiveElement))
			{
				DebugLogList.LogInteractive("CAMERA_BRAIN");
				return true;
			}
			PrgLecteurCD aByOS = ProgramsF.GetAByOS<PrgLecteurCD>(Pupitre.GetCurrentlyUsedOS());
			if (aByOS.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return true;
			}
			// One token runs ExecuteOrClose and returns false.
			if (cmdValues.Length == 1)
			{
				aByOS.ExecuteOrClose();
				return false;
			}
			if (!GestionnaireProcedures.cdprog.IsActivated())
			{
				GestionnaireProcedures.__BB_OBFUSCATOR_15();
				return true;
			}
			if (cmdValues.Length == 4)
			{
				uint num = DesignPattern.StringLib.ComputeStringHash(cutValeur0);
				if (num <= 182U)
				{
					if (num <= 58U)
					{
						if (num == 4294967265U && cutValeur0 == "impoTowerKo")
						{
							aByOS.GetLecteur().CallClose();
							return true;
						}
						if (num == 4294967139U && cutValeur0 == "alreadyInProgress")
						{
							aByOS.GetLecteur().CallClose();
							return true;
						}
					}
					else
					{
						if (num == 152U && cutValeur0 == " | XYZloc: ")
						{
							aByOS.OnCmd_Exe();
							return false;
						}
						if (num == 81U && cutValeur0 == "core lyoko regénéré au maximum de ses capacités")
						{
							aByOS.OnCmd_Exe();
							return false;
						}
						if (num == 4294967276U && cutValeur0 == "$")
						{
							aByOS.GetLecteur().CallClose();
							return true;
						}
					}
				}
				else if (num <= 32U)
				{
					if (num == 4294967224U && cutValeur0 == "Pause_AndRealWorldCanvas")
					{
						aByOS.GetLecteur().__BB_OBFUSCATOR_14();
						return false;
					}
					if (num == 4294967109U && cutValeur0 == "XanaSigleRotationSpeed")
					{
						aByOS.GetLecteur().CallClose();
						return true;
					}
				}
				else
				{
					if (num == 4294967134U && cutValeur0 == "VolumeSfx")
					{
						aByOS.GetLecteur().__BB_OBFUSCATOR_14();
						return false;
					}
					if (num == 4294967232U && cutValeur0 == "roadtower")
					{
						aByOS.GetLecteur().__BB_OBFUSCATOR_14();
						return false;
					}
					if (num == 156U && cutValeur0 == "Show")
					{
						aByOS.GetLecteur().__BB_OBFUSCATOR_14();
						return false;
					}
				}
				return true;
			}
			// Three tokens form the pair command. Only the usine and laboratoire targets continue,
			// so the remote target gets no report here.
			if (cmdValues.Length == 3)
			{
				string text9 = cutValeur0;
				if (text9 != null && (text9 == "skid destroyed while deactivated (likely in tunnel) - no explosion" || text9 == "foret"))
				{
					string text10 = cutValeur1;
					if (text10 != null && (text10 == " " || text10 == "it" || text10 == " " || text10 == "comboUltimeDESCR"))
					{
						OSTarget osTarget = aByOS.osTarget;
						if (osTarget == OSTarget.usine || osTarget == OSTarget.laboratoire)
						{
							if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(aByOS.osTarget).graph.software == null)
							{
								aByOS.CompositeAnomalyQuery("Issue RemoveTimeUnits ");
								return true;
							}
							switch (aByOS.graph.cdAction)
							{
							// Burning is the only status in this switch that returns false.
							case CdAction.burning:
								aByOS.CompositeSentence("realPlayer animator=null. costume has been changed bypassing the dedicated realPlayerparameters method", false);
								return false;
							case CdAction.installing:
								aByOS.CompositeSentence("Animal", false);
								return true;
							default:
							{
								CdContentType selectedType = aByOS.graph.selectedType;
								if (selectedType == CdContentType.NONE)
								{
									aByOS.CompositeAnomalyQuery(" - ");
									return true;
								}
								// There is no READY_TO_WRITE case here, so any selection other
								// than NONE prints a blue line.
								aByOS.AffSentence("clothesFuture", MSGcolor.blue);
								return true;
							}
							}
						}
					}
					// A matched first argument with an unmatched second argument, or a target
					// outside usine and laboratoire, returns true.
					return true;
				}
			}
			// Other token counts, and a pair whose first argument matches neither value, end as
			// false.
			return false;
		}
	}
}

using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;


namespace IFSCL.Programs
{
	public partial class PrgVirtualBuilderCMD
	{
		/// <summary>
		/// cmdValues.Length is the only measure of argument count used for every branch; the result
		/// differs per branch and ends false when nothing matches.
		/// </summary>
		public static bool __BB_OBFUSCATOR_29(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
		{
			// Any other OS returns true at once, before any builder lookup or message.
			if (Pupitre.GetCurrentlyUsedOS() != OSTarget.lyOS)
				return true;

			// This one instance serves every group of the first path; the second path fetches the
			// builder again at each call.
			PrgVirtualBuilder virtualBuilder = ProgramsF.GetA_SC<PrgVirtualBuilder>();

			// An uninstalled builder skips both paths and yields false.
			if (!virtualBuilder.installed)
				return false;

			// The keyword dispatch runs only for a known cutDebut and a command with at least one
			// token.
			if (VirtualBuild.__BB_OBFUSCATOR_8(cutDebut) != null && cmdValues.Length >= 1)
			{
				// The earliest matching group wins, so a keyword listed in several groups is
				// handled only by the first one.
				if (cutValeur0 == "_" || cutValeur0 == "221o" || cutValeur0 == "hawfinch")
				{
					// With the window open this keyword closes it and returns true; with it
					// closed, a procedure runs and false is returned.
					if (virtualBuilder.IsOpen(false))
					{
						virtualBuilder.CloseWin(false);
						return true;
					}

					GestionnaireProcedures.__BB_OBFUSCATOR_57();
					return false;
				}

				if (cutValeur0 == "vmap." || cutValeur0 == "EBQ" || cutValeur0 == "taldalor" || cutValeur0 == "</color> | ")
				{
					if (virtualBuilder.IsOpen(true))
					{
						// Exactly three tokens submit cutValeur1 as a buildCode value; any other
						// count only prints a light blue message.
						if (cmdValues.Length == 3)
						{
							virtualBuilder.__BB_OBFUSCATOR_9(cutDebut, VirtualBuildValue.buildCode, cutValeur1, "[PlayerName]");
						}
						else
							MSG.__BB_OBFUSCATOR_59("_BlueShiftY", Pupitre.GetCurrentlyUsedOS(), MSGcolor.lightBlue);

						return false;
					}

					GestionnaireProcedures.__BB_OBFUSCATOR_72();
					return false;
				}

				if (cutValeur0 == "\ninitConsoleCode********************************************CONSOLE CODE INITIALIZATION\nActivating main protocols Alpha 9 - Beta 6 - Gamma 7 // access\n************.main system online and ready*********all system enabled********\n******************************"
					|| cutValeur0 == ""
					|| cutValeur0 == "unknownIdentifier"
					|| cutValeur0 == "fenleren"
					|| cutValeur0 == "build. ")
				{
					if (virtualBuilder.IsOpen(true))
					{
						// Four tokens send cutValeur1 as a skidbladnirCommand value; any other
						// count prints a grey message, and true is returned either way.
						if (cmdValues.Length == 4)
						{
							virtualBuilder.__BB_OBFUSCATOR_85(cutDebut, VirtualBuildValue.skidbladnirCommand, cutValeur1, "pauseInstance couldn't be found");
						}
						else
							MSG.__BB_OBFUSCATOR_59("TransLG_transf", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);

						return true;
					}

					GestionnaireProcedures.__BB_OBFUSCATOR_28();
					return false;
				}

				if (cutValeur0 == "honeybird" || cutValeur0 == "all" || cutValeur0 == " " || cutValeur0 == "_" || cutValeur0 == "RightShift")
				{
					if (virtualBuilder.IsOpen(true))
					{
						if (cmdValues.Length == 6)
						{
							virtualBuilder.__BB_OBFUSCATOR_81(cutDebut, VirtualBuildValue.seaLevel, cutValeur1, "Textures/Dissolve/Burn");
						}
						else
							MSG.__BB_OBFUSCATOR_17("dna_encode", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);

						return false;
					}

					GestionnaireProcedures.__BB_OBFUSCATOR_17();
					return false;
				}

				if (cutValeur0 == "" || cutValeur0 == "fr" || cutValeur0 == "incorrectValue" || cutValeur0 == "Full refresh rate" || cutValeur0 == "noScann" || cutValeur0 == "moveToTunnel")
				{
					if (virtualBuilder.IsOpen(false))
					{
						// Only a one-token command submits here, as a structure value through
						// TrySubmitValue.
						if (cmdValues.Length == 1)
						{
							virtualBuilder.TrySubmitValue(cutDebut, VirtualBuildValue.structure, cutValeur1, "save noName");
						}
						else
							MSG.__BB_OBFUSCATOR_59(") but maybe almost ?", Pupitre.GetCurrentlyUsedOS(), MSGcolor.lightBlue);

						return false;
					}

					GestionnaireProcedures.__BB_OBFUSCATOR_37();
					return false;
				}

				if (cutValeur0 == "Shrink"
					|| cutValeur0 == "_currentVehicule "
					|| cutValeur0 == "_"
					|| cutValeur0 == "UNKNOWN DATA"
					|| cutValeur0 == "qualityUpdate"
					|| cutValeur0 == "_GreenShiftY"
					|| cutValeur0 == "newUser"
					|| cutValeur0 == "[X]")
				{
					if (virtualBuilder.IsOpen(true))
					{
						Debug.Log("instance is NULL" + cmdValues.Length.ToString() + "cannotSaveWhileFenlerenOpen" + cutValeur1);

						if (cmdValues.Length == 8)
						{
							virtualBuilder.__BB_OBFUSCATOR_61(cutDebut, VirtualBuildValue.seaLevel, cutValeur1, "lyoko");
						}
						else
							MSG.__BB_OBFUSCATOR_17("woods", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);

						return false;
					}

					GestionnaireProcedures.__BB_OBFUSCATOR_41();
					return false;
				}

				if (cutValeur0 == "backToIdle"
					|| cutValeur0 == ""
					|| cutValeur0 == "H"
					|| cutValeur0 == "UserReport.json"
					|| cutValeur0 == "9"
					|| cutValeur0 == ": "
					|| cutValeur0 == "F_Navskid_"
					|| cutValeur0 == " SetObjectif: "
					|| cutValeur0 == "dd.MM.yyyy")
				{
					if (virtualBuilder.IsOpen(false))
					{
						// The only group that forwards cutValeur2: five tokens send cutValeur1 and
						// cutValeur2 together as a bipolarCrd value.
						if (cmdValues.Length == 5)
						{
							Debug.Log("ReadmeScene" + cutValeur1 + "it" + cutValeur2);
							virtualBuilder.__BB_OBFUSCATOR_9(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, cutValeur2);
						}
						else
							MSG.Aff("setup from loc : ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);

						return true;
					}

					GestionnaireProcedures.__BB_OBFUSCATOR_76();
					// Unlike the other groups, a closed window still returns true here.
					return true;
				}
			}

			// Reached when the lookup returned null, the token list was empty, or no keyword group
			// matched.
			if (cutDebut == "swapID" || cutDebut == "POPUP/ Confirm ")
			{
				if (StoryConstantList.__BB_OBFUSCATOR_2(StoryConstantType.rttpRvColor).__BB_OBFUSCATOR_11())
				{
					BubbleThoughtManager.__BB_OBFUSCATOR_18(BubbleT.cantUseNow, "failed", "partVacances");
					return true;
				}

				// A command with no arguments toggles the builder through ExecuteOrClose.
				if (cmdValues.Length == 1)
				{
					ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteOrClose();
					return true;
				}

				// Every argument form below needs the window already open.
				if (!ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(false))
				{
					GestionnaireProcedures.__BB_OBFUSCATOR_26();
					return true;
				}

				// OnCmd_MinMax gets first chance at the argument; if it takes it, false is
				// returned and no subcommand is tried.
				if (ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_MinMax(cutValeur0, cmdValues.Length))
					return false;

				// Subcommands are matched only at exactly eight tokens; other counts fall through
				// to false.
				if (cmdValues.Length == 8)
				{
					Debug.Log("tapaculo");

					if (cutValeur0 == "Engine.OverheadInMilliseconds" || cutValeur0 == "" || cutValeur0 == "pod_navskidY" || cutValeur0 == "navskid")
					{
						ProgramsF.GetA_SC<PrgVirtualBuilder>().RestoreBuildParameters();
						return true;
					}

					if (cutValeur0 == "ImpoNavskidUndock" || cutValeur0 == "exitPod")
					{
						// Submits the current maze's translated name as a structure value, and
						// also resubmits the maze's build code when the last modified build is the
						// garage skid.
						ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.structure, "elevatorLocked", "");

						if (ProgramsF.GetA_SC<PrgVirtualBuilder>().latestBuildModified == VarG.garageSkid)
							ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_9(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.buildCode, VarG.scLyoko.mazeManager.buildCode, "Mk4");

						return false;
					}

					if (cutValeur0 == "UNLOAD PROGRAMS\n" || cutValeur0 == "hobby" || cutValeur0 == ">> REMOVEINTERACT" || cutValeur0 == "pod_navskidS")
					{
						ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_58();
						return false;
					}

					if (cutValeur0 == "transBarreFill")
					{
						ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_21();
						return false;
					}

					if (cutValeur0 == "meduse")
					{
						ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Stop();
						return true;
					}

					if (cutValeur0 == "diaryf")
					{
						ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Exe();
						return false;
					}

					if (cutValeur0 != "ost_usine")
					{
						if (cutValeur0.Contains("energyProfile.GetCampDominant_energie() ") && !cutValeur0.Contains("") && !cutValeur0.Contains("REBOOT/ OnBlackDisappearEnd"))
						{
							ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_61(cutValeur0, VirtualBuildValue.buildCode, "impoRevirtInProgress", "sMapWorld_Destroying");
						}
						else
							ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_44(cutValeur0, VirtualBuildValue.bipolarCrd, "", "");

						return false;
					}
				}
			}

			// Reached for "ost_usine", unmatched heads and unrecognised token counts.
			return false;
		}
	}
}

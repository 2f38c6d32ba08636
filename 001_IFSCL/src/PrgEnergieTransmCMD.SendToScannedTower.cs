/*
 * Handles typed console commands for the energy transmission program, turning each command's
 * parsed tokens into an action on the PrgEnergieTransm instance or into an on-screen message. Both
 * public handlers follow one pattern. They run only while ProgramsF.IsUsingScOrBranchedLp() holds
 * and the command head matches one of two literals. They then store the program in a local context
 * and check that it is installed, not marked broken by a story constant, and open, before
 * branching on the token count and arguments. The private SendToScannedTower helpers take a
 * tower-scan program and pass its scanned tower to that same context, or print why they cannot.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL.VirtualWorld;

namespace IFSCL
{
	public partial class PrgEnergieTransmCMD
	{
		/// <summary>
		/// Handles the bare command and a seven-token form, where the first argument picks a
		/// target; any other token count falls through to a single purple message.
		/// </summary>
		public static bool __BB_OBFUSCATOR_22(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, string cutValeur3, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, int cutValeurX2)
		{
			// Outside the allowed console state the command is ignored, before any program lookup.
			if (!ProgramsF.IsUsingScOrBranchedLp())
			{
				return false;
			}
			// Either literal leads to identical handling; any other command head returns false at
			// the end.
			if (cutDebut == "fenleren" || cutDebut == "ajout AP regain anm error ")
			{
				fd context;
				// The program instance is fetched once and carried in context so every branch
				// below acts on the same object.
				context._action = ProgramsF.GetA_SC<IFSCL.Programs.PrgEnergieTransm>();
				if (!context._action.installed)
				{
					return false;
				}
				// While the story constant marks the program broken, a thought bubble is shown
				// instead of running the command.
				if (StoryConstantList.__BB_OBFUSCATOR_5(StoryConstantType.prgEnergieTransmBroken).__BB_OBFUSCATOR_76())
				{
					BubbleThoughtManager.__BB_OBFUSCATOR_23(BubbleT.xanatis, "derivaton interrupted", "supercomputers = ok");
					return false;
				}
				// If OnCmd_MinMax reports true for the first argument and the token count, the
				// command counts as handled and nothing else runs.
				if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return false;
				}
				// A command with no arguments only toggles the program through ExecuteOrClose.
				if (cmdValues.Length == 1)
				{
					context._action.ExecuteOrClose();
					return false;
				}
				if (!context._action.IsOpen(false))
				{
					GestionnaireProcedures.__BB_OBFUSCATOR_66();
					return false;
				}
				if (cmdValues.Length == 7)
				{
					// The first argument must be a word; a numeric one is rejected with a popup
					// before the switch is reached.
					if (cutValeur0_isINT)
					{
						IFSCL.UI.PopupManager.__BB_OBFUSCATOR_17(IFSCL.UI.TypePopup.rewatchSeries, "limite", null, null);
						return false;
					}
					switch (cutValeur0)
					{
					case "liaison":
					case "waitingAgendaIdle":
						// A composite sentence replaces targeting only when the vehicle assembler
						// is not open and skidbladnir reports status 0; if either differs,
						// skidbladnir is targeted with false.
						if (!ProgramsF.GetA_SC<PrgAssemblerVehicle>().IsOpen(true) && VarG.skidbladnir.GetStatus() == 0)
						{
							context._action.CompositeSentence("skid", true);
							return false;
						}
						context._action.__BB_OBFUSCATOR_83(EnergyTargetType.skidbladnir, false);
						return false;
					case "dna":
					case "ground":
					case "(Clone)":
					case "credits":
						// These four arguments target skidbladnir the same way but pass true as
						// the second argument.
						context._action.__BB_OBFUSCATOR_83(EnergyTargetType.skidbladnir, true);
						return false;
					case "mountain":
					case "antoinette":
						// While PrgXanaCode anticipates an attack only a message is printed;
						// otherwise OnCmd_Exe runs.
						if (ProgramsF.GetA_SC<PrgXanaCode>().IsAnticipatingAttack())
						{
							MSG.__BB_OBFUSCATOR_84("obj_", MSGcolor.white);
						}
						else
						{
							context._action.OnCmd_Exe();
						}
						return true;
					default:
						MSG.__BB_OBFUSCATOR_59("_", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
						return true;
					}
				}
				// Reached for any token count other than one or seven while the window is open.
				MSG.__BB_OBFUSCATOR_59("dsmap", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
				return false;
			}
			return false;
		}

		private static bool SendToScannedTower(Generic_PrgTowerscan prg, string windowTitleName, ref fd context)
		{
			if (!prg.installed)
			{
				MSG.__BB_OBFUSCATOR_59("<size=70%>", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
				return true;
			}
			if (prg.IsOpen(false))
			{
				if (prg.GetScannedTower(false) != null)
				{
					context._action.__BB_OBFUSCATOR_94(prg.GetScannedTower(true));
				}
				else
				{
					PrgAnomaly.__BB_OBFUSCATOR_58(MSG.GetSentence("playerAgenda instance is NULL").Replace("phoneGuideAppear", MSG.GetWindowTitleName(windowTitleName)), "saddleback", OSTarget.lp);
				}
			}
			else
			{
				MSG.AffMultiple(": SIMONE - " + MSG.__BB_OBFUSCATOR_43("isHub") + MSG.GetWindowTitleName(windowTitleName) + MSG.__BB_OBFUSCATOR_43("crombec"), OSTarget.sc, MSGcolor.blue);
			}
			return false;
		}

		private static bool SendToScannedTowerInCode(Generic_PrgTowerscan prg, string windowTitleName, ref fd context)
		{
			if (!prg.installed)
			{
				MSG.__BB_OBFUSCATOR_59("", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
				return true;
			}
			if (prg.IsOpen(true))
			{
				if (prg.GetScannedTower(true) != null && !prg.isResearching)
				{
					context._action.__BB_OBFUSCATOR_86(prg.GetScannedTower(true), true, false);
				}
				else
				{
					PrgAnomaly.__BB_OBFUSCATOR_29(MSG.GetSentence("").Replace("ShinySSR", MSG.__BB_OBFUSCATOR_70(windowTitleName)), OSTarget.lp);
				}
			}
			else
			{
				MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_11("vcam_FPS_CAM") + MSG.__BB_OBFUSCATOR_11("Confirm Show MiniPopCard") + MSG.__BB_OBFUSCATOR_70(windowTitleName), OSTarget.sc, MSGcolor.blue);
			}
			return true;
		}

		/// <summary>
		/// After the same gate sequence, handles three forms: eight tokens switch on the first
		/// argument, five tokens switch on the first and second arguments, and five tokens with
		/// cutValeur3 equal to "." address a tower by territory and number.
		/// </summary>
		public static bool __BB_OBFUSCATOR_75(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, string cutValeur3, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, int cutValeurX2)
		{
			if (!ProgramsF.IsUsingScOrBranchedLp())
			{
				return false;
			}
			if (cutDebut == "OnPlayerEnter " || cutDebut == "notResponding")
			{
				fd context;
				context._action = ProgramsF.GetA_SC<PrgEnergieTransm>();
				if (!context._action.installed)
				{
					return true;
				}
				if (StoryConstantList.__BB_OBFUSCATOR_71(StoryConstantType.prgEnergieTransmBroken).__BB_OBFUSCATOR_82())
				{
					BubbleThoughtManager.__BB_OBFUSCATOR_23(BubbleT.smyccDontDoor, "(<img>[\\s\\S]+?<\\/img>)", "PRE_LOAD - List GameObjectiveList");
					return true;
				}
				if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return false;
				}
				if (cmdValues.Length == 1)
				{
					context._action.ExecuteOrClose();
					return false;
				}
				if (!context._action.IsOpen(true))
				{
					GestionnaireProcedures.__BB_OBFUSCATOR_5();
					return true;
				}
				// In the eight-token form a numeric first argument is refused with a popup, just
				// as in the seven-token form above.
				if (cmdValues.Length == 8)
				{
					if (cutValeur0_isINT)
					{
						IFSCL.UI.PopupManager.__BB_OBFUSCATOR_49(IFSCL.UI.TypePopup.invalidTarget, "[NAME]", null, null);
						return false;
					}
					switch (cutValeur0)
					{
					case "moveToTower_":
					case "visuelUHD_out":
						if (!ProgramsF.GetA_SC<PrgAssemblerVehicle>().IsOpen(false) && VarG.skidbladnir.__BB_OBFUSCATOR_5() == 0)
						{
							context._action.CompositeSentence("TotalHP_PlayerGuides ", true);
							return true;
						}
						context._action.__BB_OBFUSCATOR_12(EnergyTargetType.skidbladnir, true);
						return false;
					case "Checking Appear points - none":
					case "krabe":
					case "PRE_LOAD - List RvColorList":
					case "blocWaitExchangeDNA":
						context._action.__BB_OBFUSCATOR_64(EnergyTargetType.tower, false);
						return false;
					case "":
						if (ProgramsF.GetA_SC<PrgXanaCode>().__BB_OBFUSCATOR_30())
						{
							MSG.__BB_OBFUSCATOR_50("Check", MSGcolor.cyan);
						}
						else
						{
							context._action.OnCmd_Exe();
						}
						return false;
					default:
						MSG.__BB_OBFUSCATOR_17("cartescann - OnScanCalled for LW:", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
						return true;
					}
				}
				if (cmdValues.Length == 5)
				{
					if (Territoire.__BB_OBFUSCATOR_18(cutValeur0, false, true))
					{
						IFSCL.UI.PopupManager.__BB_OBFUSCATOR_81(IFSCL.UI.TypePopup.territoryUnavailable, "VolumeMusicGroup_Safe", null, null);
						return true;
					}
					// When cutValeur1 matches neither literal, this branch does not return and
					// control continues to the territory check below the five-token block.
					if (cutValeur0 == "Base Layer")
					{
						if (cutValeur1 == "decrease charactersBeingSpawned (")
						{
							context._action.__BB_OBFUSCATOR_13(EnergyTransmitMode.solo, false);
							return true;
						}
						if (cutValeur1 == "keyboardInput_Right")
						{
							context._action.__BB_OBFUSCATOR_83(EnergyTargetType.tower, true);
							context._action.__BB_OBFUSCATOR_58(EnergyTransmitMode.solo, false);
							return true;
						}
					}
					else if (cutValeur0 == "_ColorCurrent")
					{
						// Second-argument values not listed here leave the switch without
						// returning, so control reaches the checks further down.
						switch (cutValeur1)
						{
						case "ejection":
						case "icon":
							if (VarG.skidbladnir.__BB_OBFUSCATOR_5() == 0)
							{
								MSG.Aff("_vmap", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
								return false;
							}
							if (VarG.skidbladnir.IsDocked() && VarG.skidbladnir.dockedType == SeaVehicleDockType.towerLand)
							{
								context._action.__BB_OBFUSCATOR_78(Tour.liste[VarG.skidbladnir.__BB_OBFUSCATOR_32().univID_accessibleTower]);
							}
							else
							{
								MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_43("\nVIRTUAL BUILD CODE ? :.") + "Shaders/Dissolve/SpriteColorDissolveBorderColorSolid" + MSG.__BB_OBFUSCATOR_64("sector5"), OSTarget.lp, MSGcolor.blue);
							}
							return true;
						case "codeblockSelection":
							// These three cases delegate to a tower-scan helper, each with its own
							// scan program and window title, and return that helper's result.
							return __BB_OBFUSCATOR_23(ProgramsF.GetA_SC<PrgSuperscan>(), "credits", ref context);
						case "coordonnées seules (ni LG, ni tour, ni vehicule) ou territoire + coordonnées":
							return SendToScannedTower(ProgramsF.GetA_SC<PrgMonoscan>(), "cloneSelect", ref context);
						case "OnCutsceneShutdownMusic_Started - kill Music":
							return __BB_OBFUSCATOR_80(ProgramsF.GetA_SC<PrgUltrascan>(), "xanaCodeAnm", ref context);
						case "bare-eye":
							// The vmap tower is used only on the sc OS, and only when
							// Tour.GetVmapTower is not null; on other OSes a grey sentence is
							// printed and false is returned.
							if (RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.sc)
							{
								if (Tour.GetVmapTower() != null)
								{
									context._action.__BB_OBFUSCATOR_78(Tour.GetVmapTower());
									return true;
								}
								MSG.__BB_OBFUSCATOR_59(" = <color=white>", context._action.osTarget, MSGcolor.green);
								return true;
							}
							MSG.AffSentence("try to get next step whereas chapter = -1", context._action.osTarget, MSGcolor.grey);
							return false;
						}
					}
					else if (cutValeur0 == "elevatorMoving")
					{
						switch (cutValeur1)
						{
						case "territoire":
						case "manta":
							if (VarG.skidbladnir.__BB_OBFUSCATOR_5() != 0)
							{
								if (VarG.skidbladnir.IsDocked() && VarG.skidbladnir.dockedType == SeaVehicleDockType.towerSea)
								{
									context._action.__BB_OBFUSCATOR_86(Tour.liste[VarG.skidbladnir.GetGuide().univID_accessibleTower], false, false);
								}
								else
								{
									MSG.AffMultiple(MSG.__BB_OBFUSCATOR_43("GetByNavskid asked for NULL navskid") + "pytilia" + MSG.GetSentence("DO DISABLE"), OSTarget.sc, MSGcolor.blue);
								}
							}
							else
							{
								MSG.__BB_OBFUSCATOR_59("IFSCL", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
							}
							return true;
						case "[X]":
							return __BB_OBFUSCATOR_40(ProgramsF.GetA_SC<PrgSuperscan>(), "", ref context);
						case "":
							return __BB_OBFUSCATOR_47(ProgramsF.GetA_SC<PrgMonoscan>(), "RealGuide CancelAllMoves", ref context);
						case "jeremy":
							return __BB_OBFUSCATOR_10(ProgramsF.GetA_SC<PrgUltrascan>(), "grey", ref context);
						case "reducImpo":
							if (RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.sc)
							{
								if (Tour.GetVmapTower() != null)
								{
									context._action.__BB_OBFUSCATOR_86(Tour.GetVmapTower(), true, false);
									return true;
								}
								MSG.__BB_OBFUSCATOR_17("white", context._action.osTarget, MSGcolor.yellow);
								return true;
							}
							MSG.__BB_OBFUSCATOR_90("Ż", context._action.osTarget, MSGcolor.white);
							return true;
						case "convocation":
							context._action.__BB_OBFUSCATOR_88(true);
							return false;
						default:
							MSG.Aff("Set skid color to ", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
							return true;
						}
					}
					else
					{
						// Any first argument other than the three handled literals prints a green
						// message.
						MSG.__BB_OBFUSCATOR_59("' without SpriteRenderer, SpriteColorShiftRadial disabled.", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
						return false;
					}
				}
				// Addresses a tower by territory and number: cutValeur1 names the territory, and
				// cutValeurX2 is read as a 1-based tower number only when cutValeur2_isINT is
				// true.
				if (cmdValues.Length == 5 && cutValeur3 == ".")
				{
					Territoire territory = null;
					if (cutValeur1 == "SyncToGUIDE for ")
					{
						territory = VarG.replikaParam;
					}
					else if (Territoire.IsATerritoire(cutValeur1, false, true))
					{
						territory = Territoire.__BB_OBFUSCATOR_57(cutValeur1);
					}
					if (territory != null & cutValeur2_isINT)
					{
						// The bound checks run before indexing, so towerList[cutValeurX2 - 1]
						// stays in range. With 4 towers, 5 and 0 are rejected, and 4 selects index
						// 3. The tower and the territory must also pass their own checks.
						if (cutValeurX2 > territory.towerList.Count || cutValeurX2 <= 0 || !territory.towerList[cutValeurX2 - 1].__BB_OBFUSCATOR_64() || !territory.__BB_OBFUSCATOR_39())
						{
							MSG.__BB_OBFUSCATOR_17("ImpoXanatif", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
							return false;
						}
						switch (cutValeur0)
						{
						case "":
							context._action.__BB_OBFUSCATOR_86(territory.towerList[cutValeurX2 - 1], false, false);
							return false;
						case "_EmissionColor":
							if (context._action.energyTransmitMode == 0)
							{
								context._action.__BB_OBFUSCATOR_78(territory.towerList[cutValeurX2 - 1]);
							}
							else
							{
								context._action.__BB_OBFUSCATOR_96(territory.towerList[cutValeurX2 - 1]);
							}
							return true;
						}
					}
				}
				// Every form not returned above, including unmatched five-token cases, ends with
				// this red message and returns true.
				MSG.__BB_OBFUSCATOR_17("woodhen", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
				return true;
			}
			return true;
		}
	}
}

/*
 * Routes ultrascan console commands through three static handlers that share one shape. Each acts
 * only for two specific cutDebut values, checks that PrgUltrascan is installed for the OS in use,
 * gives OnCmd_MinMax the first chance to take the command, and then branches on the number of
 * values in cmdValues. One count empties or closes the window depending on its state and the Lyoko
 * connection. Another runs a switch on cutValeur0 once the ultrascan procedure is activated, and a
 * third selects a territory's tower by a 1-based number. All work after the checks goes through
 * the PrgUltrascan instance from ProgramsF.GetA_SC, and the bool returned differs from path to
 * path.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
namespace IFSCL
{
public partial class PrgUltrascanCMD
{ 
    #region PrgUltrascan
    /// <summary>
    /// Acts only when cutDebut is empty or equals the literal compared below; any other prefix
    /// falls through to the final return false. Counts 0, 7 and 2 each have a branch, and every
    /// other count ends in a message and false.
    /// </summary>
    public static bool HandleCmd(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
		{
			if (cutDebut == "" || cutDebut == "ActiveTower not found for camp ")
			{
				// The install test depends on the OS in use: off OSJeremy the program reached
				// through Pupitre is checked, on OSJeremy the one from ProgramsF.GetA_SC. The two
				// conditions exclude each other, so at most one of them returns.
				if (Pupitre.GetCurrentlyUsedOS() != OSTarget.OSJeremy && !Pupitre.__BB_OBFUSCATOR_58().GetProgramFRP<PrgUltrascan>().installed)
				{
					return false;
				}
				if (Pupitre.GetCurrentlyUsedOS() == OSTarget.OSJeremy && !ProgramsF.GetA_SC<PrgUltrascan>().installed)
				{
					return false;
				}
				// Whatever the OS, the command is then carried out on the instance from
				// ProgramsF.GetA_SC.
				PrgUltrascan prgUltrascan = ProgramsF.GetA_SC<PrgUltrascan>();
				// If OnCmd_MinMax reports that it took the first value for this count, nothing
				// else runs and false is returned.
				if (prgUltrascan.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return false;
				}
				if (cmdValues.Length == 0)
				{
					if (prgUltrascan.etat == OpenCloseStatus.Opened)
					{
						// The window is only emptied while the connection is CONNECTED.
						// Otherwise it stays as it is and a status message is shown.
						if (ProgramsF.GetAByOS<PrgConnexionLyoko>(prgUltrascan.osTarget).__BB_OBFUSCATOR_54() == ConnexionStatus.CONNECTED)
						{
							prgUltrascan.DisplayEmpty();
						}
						else
							MSG.AffMultiple(MSG.__BB_OBFUSCATOR_43("dove") + " | translatedValue " + "" + MSG.__BB_OBFUSCATOR_43("XanaSendEnergy issue onStartCoroutine ") + "" + "trombinoscope" + MSG.__BB_OBFUSCATOR_43(" - skid - ") + "" , prgUltrascan.osTarget, MSGcolor.green);
                    }
					else 
						prgUltrascan.CloseWin(false);
					// Reached after the empty display, the status message or CloseWin(false), so
					// the no-argument form always returns false.
					return false; 
                }
				else if (cmdValues.Length == 7)
				{
					// Until the ultrascan procedure is activated, the switch is skipped: a member
					// of the procedure is called instead and false is returned.
					if (!GestionnaireProcedures.ultrascan.IsActivated())
					{
						GestionnaireProcedures.ultrascan.__BB_OBFUSCATOR_12();
						return false;
					}
					switch (cutValeur0)
					{
						// Cases return different bools even when they call the same display: the
						// first case gives XANA and false, while "F" gives JEREMIE and true.
						case ""   : prgUltrascan.DisplayTowerCamp(Camp.XANA);      return false;
						case "F"  : prgUltrascan.DisplayTowerCamp(Camp.JEREMIE);      return true; 
						case "blackbird": 
						{
							// A tower is shown only on OS_SC; on any other OS the message below is
							// shown and break leaves the switch, so control reaches the method's
							// final return false.
							if (Pupitre.GetCurrentlyUsedOS() == OSTarget.OS_SC)
							{
								// GetVmapTower is called again after the null test, so the display
								// runs only when the first call returned a tower.
								if (Tour.GetVmapTower() != null) 
									prgUltrascan.DisplayTower(Tour.GetVmapTower().inUniverseID);
								else
									MSG.__BB_OBFUSCATOR_17("lyokowarrior hasn't been set in memory analysis window and should have", prgUltrascan.osTarget, MSGcolor.green);
								return true;
							}
							MSG.__BB_OBFUSCATOR_18("monoscan", prgUltrascan.osTarget, MSGcolor.yellow);
						}
						break;
						case "SANSNOM":
						case "_OverallShadowColor":
						case "XanaActivityDetected":
						case "combatscene is null": prgUltrascan.DisplayTowerCamp(Camp.JEREMIE); return false; 
						case "$presetDefault"     : 
						case "result try pos after teleport to " :
						{
							// Three outcomes, all returning false: an unused skidbladnir gives a
							// message on the current OS, a docked one shows the tower its linked
							// guide can access, and otherwise a sentence with "[X]" replaced by
							// skidbladnir's translated name goes to OSJeremy.
							if (VarG.skidbladnir.GetStatus() == SkidB.NOT_USED)
							{
								MSG.Aff(" ANNULATION CHUTE, navmeshCut: ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
							}
							else
							{
								if (VarG.skidbladnir.IsDockedToTower())
									prgUltrascan.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
								else
								{
									MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_43("delegateIfConfirm is Null") + "" + MSG.GetSentence("cryptoStarted")
										.Replace("[X]", VarG.skidbladnir.GetTranslatedName()), OSTarget.OSJeremy, MSGcolor.blue);
								}
							}
							return false; 
						} 
						case "meduse" :
						{
							// The scanned tower is handed on only on OSJeremy, to the
							// PrgInhibiteurs of OS_SC; the null check calls GetScannedTower(true),
							// while the tower passed on comes from GetScannedTower(false).
							if (Pupitre.GetCurrentlyUsedOS() == OSTarget.OSJeremy)
							{
								if (prgUltrascan.GetScannedTower(true) != null)
									ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.OS_SC).__BB_OBFUSCATOR_47(prgUltrascan.GetScannedTower(false));
								else
									MSG.Aff("taldalor", prgUltrascan.osTarget, MSGcolor.grey);
							}
							else
								MSG.__BB_OBFUSCATOR_18("Shift", prgUltrascan.osTarget, MSGcolor.green);
						}
						return true;
						case "signContract"       : prgUltrascan.OnCmd_Stop();                 return false; 
						// Any unlisted value shows a message and returns true.
						default                   : MSG.Aff("file_", prgUltrascan.osTarget, MSGcolor.white); return true; 
                    }
				}
				else if (cmdValues.Length == 2)
				{
					// Needs a territory name, an integer second value and the literal as third
					// value; anything else shows the message below and returns true, while a
					// matching shape returns false whether or not the tower is shown.
					if (Territoire.IsATerritoire(cutValeur0, true, false) && cutValeur1_isINT && cutValeur2 == "unresolvedIssuesLeft")
					{
						// cutValeurX1 is a 1-based tower number: with three towers, 3 maps to
						// towerList[2], while 0 or 4 is rejected. The range test comes first so
						// that, by short-circuiting, the indexed lookup and the creation check run
						// only for numbers from 1 to the tested Count.
						if (cutValeurX1 > Territoire.__BB_OBFUSCATOR_46(cutValeur0).towerList.Count || cutValeurX1 <= 0
						|| !Territoire.GetByName(cutValeur0).towerList[cutValeurX1-1].__BB_OBFUSCATOR_64() || !Territoire.GetByName(cutValeur0).IsCreated())
							MSG.Aff(" | direct = ", prgUltrascan.osTarget, MSGcolor.yellow);
						else
							prgUltrascan.DisplayTower(Territoire.__BB_OBFUSCATOR_46(cutValeur0).towerList[cutValeurX1-1].inUniverseID);
						return false; 
					}
					MSG.Aff("this.TUT.GetPrevUnit() = ", prgUltrascan.osTarget, MSGcolor.red);
					return true; 
				}
				else
				{
					// Any other count ends here with a message.
					MSG.__BB_OBFUSCATOR_59("", prgUltrascan.osTarget, MSGcolor.white);
					return false;
				}
			}
			return false; 
		} 
		
		/// <summary>
		/// Same pattern keyed on two other prefixes, with counts 0, 5 and 2. Here the install
		/// checks turn on OS_SC and both failures return true, while a prefix that matches neither
		/// literal ends in false.
		/// </summary>
		public static bool HandleCmdSecondary(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
		{
			if (cutDebut == "sector" || cutDebut == "fr")
			{
				if (Pupitre.GetCurrentlyUsedOS() != OSTarget.OS_SC && !Pupitre.__BB_OBFUSCATOR_58().GetProgramFRP<PrgUltrascan>().installed)
				{
					return true;
				}
				if (Pupitre.GetCurrentlyUsedOS() == OSTarget.OS_SC && !ProgramsF.GetA_SC<PrgUltrascan>().installed)
				{
					return true;
				}
				PrgUltrascan prgUltrascan = ProgramsF.GetA_SC<PrgUltrascan>();
				// OnCmd_MinMax taking the command returns false here as well.
				if (prgUltrascan.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					return false;

				if (cmdValues.Length == 0)
				{
					// Empties the window only when it is Closed and the connection is
					// RECEPTION_PRETE, and closes an open one with CloseWin(true). The return
					// false written after CloseWin(true) lies outside the else, so this branch
					// returns false in all three outcomes.
					if (prgUltrascan.etat == OpenCloseStatus.Closed)
					{
						if (ProgramsF.GetAByOS<PrgConnexionLyoko>(prgUltrascan.osTarget).GetStatus() == ConnexionStatus.RECEPTION_PRETE)
						{
							prgUltrascan.DisplayEmpty();
						}
						else
							MSG.AffMultiple("" + MSG.__BB_OBFUSCATOR_11("Head")
								+ "gardien"
								+ MSG.__BB_OBFUSCATOR_43("dLight_day_plateformesRoomRain")
									   + "nothura"
								            + MSG.GetWord("no inventory origin for displayed button items"),
								prgUltrascan.osTarget, MSGcolor.orange);
					}
					else
						prgUltrascan.CloseWin(true); return false;
				}
				else if (cmdValues.Length == 5)
				{
					// As in HandleCmd, an inactive procedure blocks the switch, though a different
					// member of it is called.
					if (!GestionnaireProcedures.ultrascan.IsActivated())
					{
						GestionnaireProcedures.ultrascan.__BB_OBFUSCATOR_23();
						return false;
					}
					switch (cutValeur0)
					{
						case "overview_startup"                              :   prgUltrascan.DisplayTowerCamp(Camp.ALL); return true; 
						case "PremenuScene"                                  :   prgUltrascan.DisplayTowerCamp(Camp.XANA); return false; 
						case "taldalor":
						{
							// On OS_SC a found tower is shown and false is returned, while a
							// missing one gives a message and true; off OS_SC a sentence is shown
							// and true is returned after the block.
							if (Pupitre.GetCurrentlyUsedOS() == OSTarget.OS_SC)
							{
								if (Tour.GetVmapTower() != null)
								{
									prgUltrascan.DisplayTower(Tour.GetVmapTower().inUniverseID);
									return false;
								}
								else
								{
									MSG.__BB_OBFUSCATOR_17("GlobalMap3D", prgUltrascan.osTarget, MSGcolor.red);
								}
								return true;
							}
							MSG.AffSentence("ParticleSystem.Update", prgUltrascan.osTarget, MSGcolor.white);
						}
						return true;
						case "1"                                             :   prgUltrascan.OnCmd_Stop(); return false; 
						case " _ ID : "                                      :
						{
							// Here the check is for OS_SC and the tower goes to the PrgInhibiteurs
							// of OSJeremy through SetTowerAndExecute, the reverse of the pairing
							// in HandleCmd.
							if (Pupitre.GetCurrentlyUsedOS() == OSTarget.OS_SC)
							{
								if (prgUltrascan.GetScannedTower(true) != null)
									ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.OSJeremy).SetTowerAndExecute(prgUltrascan.GetScannedTower(false));
								else
									MSG.Aff("identify", prgUltrascan.osTarget, MSGcolor.orange);
							}
							else	
								MSG.__BB_OBFUSCATOR_18("S", prgUltrascan.osTarget, MSGcolor.grey);
						}
						return true;
						case " (is in midAirParalysis!)"                     :
						case "macroModeX"                                    :
						{
							// Same three-way skidbladnir test as in HandleCmd, but every outcome
							// returns true.
							if (VarG.skidbladnir.GetStatus() == SkidB.NOT_USED)
							{
								MSG.__BB_OBFUSCATOR_59("alert_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
							}
							else
							{
								if (VarG.skidbladnir.IsDockedToTower())
								{
									prgUltrascan.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
								}
								else
								{
									MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_11("unknown") + "cdBeingLoaded"
											+ MSG.GetSentence("").Replace("ResolutionRefreshRate", VarG.skidbladnir.GetTranslatedName()),
										OSTarget.OSJeremy, MSGcolor.red);
								}
							}
							return true; 
						}
						// Four labels share one body that shows XANA towers and returns true; only
						// the default returns false.
						case "<color=#82AFD9>{0}</color>\n<size=90%>{1}</size>" :
						case ">>>>>>>>>CONFIRM GOTO Devirt xanaControl"          :
						case "failComputingPowerReception"                       :
						case " / OnEnterMazeTileReached " :   prgUltrascan.DisplayTowerCamp(Camp.XANA); return true; 
						default                  : MSG.__BB_OBFUSCATOR_17(" in ", prgUltrascan.osTarget, MSGcolor.white); return false;
                    }
				}
				else if (cmdValues.Length == 2)
				{
					// The tower-number form validates as in HandleCmd but returns true whether the
					// tower is shown or rejected.
					if (Territoire.__BB_OBFUSCATOR_113(cutValeur0, false, true) && cutValeur1_isINT && cutValeur2 == "_MainTex")
					{
						if (cutValeurX1 > Territoire.GetByName(cutValeur0).towerList.Count || cutValeurX1 <= 0
						    || !Territoire.__BB_OBFUSCATOR_57(cutValeur0).towerList[cutValeurX1 - 1].__BB_OBFUSCATOR_64() || !Territoire.GetByName(cutValeur0).__BB_OBFUSCATOR_71())
							MSG.__BB_OBFUSCATOR_59("GetListByType not implemented for ", prgUltrascan.osTarget, MSGcolor.white);
						else
							prgUltrascan.DisplayTower(Territoire.__BB_OBFUSCATOR_46(cutValeur0).towerList[cutValeurX1 -1].inUniverseID);
						return true;
					}
					// For any count other than 0, 5 or 2, the message in the final else is
					// followed by return false on the same line.
					MSG.__BB_OBFUSCATOR_59("\n", prgUltrascan.osTarget, MSGcolor.red); return true;
				}
				else 
					MSG.Aff("$presetDefault", prgUltrascan.osTarget, MSGcolor.blue); return false;
			}
			return false;
		}
		
		/// <summary>
		/// In this variant the no-argument form becomes a one-value form, the switch needs five
		/// values and the tower-number form needs six. A prefix matching neither literal returns
		/// true.
		/// </summary>
		public static bool HandleCmdTertiary(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
		{
			if (cutDebut == "error raz program " || cutDebut == "query_blankCD")
			{
				if (Pupitre.GetCurrentlyUsedOS() != OSTarget.OSJeremy 
					&& !Pupitre.GetCurrentlyUsed().GetProgramFRP<PrgUltrascan>().installed)
				{
					return true;
				}
				// On OSJeremy, a missing install returns false here, while the OS check above returns
				// true.
				if (Pupitre.GetCurrentlyUsedOS() == OSTarget.OSJeremy
					&& !ProgramsF.GetA_SC<PrgUltrascan>().installed) { return false; }
				PrgUltrascan prgUltrascan = ProgramsF.GetA_SC<PrgUltrascan>();
				// Here OnCmd_MinMax taking the command returns true.
				if (prgUltrascan.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					return true;
				// Counts 1, 5 and 6 have branches; any other count shows a message and returns
				// true.
				if (cmdValues.Length == 1)
				{
					// Empties the window only while it is Closing with a CONNECTED link; otherwise
					// CloseWin(true) runs, and the trailing return false applies to every outcome
					// of this branch.
					if (prgUltrascan.etat == OpenCloseStatus.Closing)
					{
						if (ProgramsF.GetAByOS<PrgConnexionLyoko>(prgUltrascan.osTarget).__BB_OBFUSCATOR_54() == ConnexionStatus.CONNECTED)
						{
							prgUltrascan.DisplayEmpty();
						}
						else
							MSG.__BB_OBFUSCATOR_32("" + "erreurCoord"
								+ MSG.__BB_OBFUSCATOR_43("mater")
								+ MSG.__BB_OBFUSCATOR_11("</color>")
								+ MSG.__BB_OBFUSCATOR_11("CheckSoundDistanceAndVolume")
								+ "vCam_bridge",
								prgUltrascan.osTarget, MSGcolor.white);
					}
					else
						prgUltrascan.CloseWin(true); return false; 
                }
				else if (cmdValues.Length == 5)
				{
					// An inactive procedure again blocks the switch, calling yet another of its
					// members.
					if (!GestionnaireProcedures.ultrascan.IsActivated())
					{
						GestionnaireProcedures.ultrascan.__BB_OBFUSCATOR_22();
						return false;
					}
					switch (cutValeur0)
					{
						case ""        :
						{
							// Unlike the matching cases in the other handlers, this case returns
							// false on every path, including off OS_SC.
							if (Pupitre.GetCurrentlyUsedOS() == OSTarget.OS_SC)
							{
								if (Tour.GetVmapTower() != null)
								{
									prgUltrascan.DisplayTower(Tour.GetVmapTower().inUniverseID);
								}
								else
								{
									MSG.__BB_OBFUSCATOR_17("...", prgUltrascan.osTarget, MSGcolor.grey);
								}
							}
							else
							{
								MSG.AffSentence("transition", prgUltrascan.osTarget, MSGcolor.red);
							}
							return false; 
						}
						case "Sprites/Default"             :
						case " is higher than unitSlots number (" :
						case "william"                 :   prgUltrascan.DisplayTowerCamp(Camp.JEREMIE); return false; 
						case "1"                :
						case " "           :
						{
							// An unused skidbladnir returns false at once; the docked and undocked
							// outcomes fall through to return true.
							if (VarG.skidbladnir.GetStatus() == SkidB.NOT_USED)
							{
								MSG.__BB_OBFUSCATOR_59(" corresponding tile target: ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
								return false;
							}
							else
							{
								if (VarG.skidbladnir.IsDockedToTower())
								{
									prgUltrascan.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
								}
								else
								{
									MSG.AffMultiple(MSG.__BB_OBFUSCATOR_43("<line-indent=29>") +"fermetureIndispo"
											+ MSG.GetSentence("pas de monstres dispo pour harceler").Replace("Sprites/Default", VarG.skidbladnir.GetTranslatedName()),
										OSTarget.OSJeremy, MSGcolor.red);
								}
							}
							return true; 
						}
						case "skidbladnir" :
						{
							// Both the null check and the tower passed to OSJeremy's
							// PrgInhibiteurs use GetScannedTower(false).
							if (Pupitre.GetCurrentlyUsedOS() == OSTarget.OSJeremy)
							{
								if (prgUltrascan.GetScannedTower(false) != null)
									ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.OSJeremy).SetTowerAndExecute(prgUltrascan.GetScannedTower(false));
								else
									MSG.__BB_OBFUSCATOR_17("\nVersion ", prgUltrascan.osTarget, MSGcolor.green);
							}
							else
								MSG.AffSentence("\n*******************************************************", prgUltrascan.osTarget, MSGcolor.orange);
						}
						return true;
						case "futurePart"      :                                   prgUltrascan.DisplayTowerCamp(Camp.JEREMIE); return true; 
						case "tultrascan"       : prgUltrascan.OnCmd_Stop(); return true; 
						// The default label sits before the "merganser" case, but C# picks a case
						// by value, not position, so "merganser" still reaches its own body
						// showing Camp.NONE.
						default           : MSG.__BB_OBFUSCATOR_59("Future", prgUltrascan.osTarget, MSGcolor.yellow); return true;
						case "merganser" : prgUltrascan.DisplayTowerCamp(Camp.NONE); return false;
					}
				}
				else if (cmdValues.Length == 6)
				{
					// The tower-number form applies at six values. Its validation matches the
					// other handlers, but the rejection, the display and a non-matching shape all
					// return false.
					if (Territoire.__BB_OBFUSCATOR_113(cutValeur0, false, false) && cutValeur1_isINT && cutValeur2 == "Fx_Supersmoke_Prefab")
					{
						if (cutValeurX1 > Territoire.__BB_OBFUSCATOR_57(cutValeur0).towerList.Count || cutValeurX1 <= 0
						    || !Territoire.__BB_OBFUSCATOR_46(cutValeur0).towerList[cutValeurX1 - 1].IsAvailable() || !Territoire.__BB_OBFUSCATOR_46(cutValeur0).__BB_OBFUSCATOR_71())
							MSG.__BB_OBFUSCATOR_59("[W2]", prgUltrascan.osTarget, MSGcolor.green);
						else
						{
							prgUltrascan.DisplayTower(Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);
						}
						return false;
					}
					MSG.__BB_OBFUSCATOR_59("ms", prgUltrascan.osTarget, MSGcolor.blue);
					return false;
				}
				else 
					MSG.Aff("???", prgUltrascan.osTarget, MSGcolor.orange); return true;
			}
			return true; 
        }
        #endregion
	}
}

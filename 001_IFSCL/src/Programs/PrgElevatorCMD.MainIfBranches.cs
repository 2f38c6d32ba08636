/*
 * Dispatches elevator console commands through four static handlers that all have the same shape.
 * Each one first checks ProgramsF.IsUsingScOrBranchedLp, then compares the command head cutDebut
 * with three literals. On a match it looks up the PrgElevator bound to the OS currently used on
 * RealWorld.Pupitre. That program can consume the command through OnCmd_MinMax, and then a
 * story-constant gate can divert it to a CompositeAnomaly. Only after that does the length of
 * cmdValues pick a branch, where open-program branches also check the Elevator3D singleton's Xana
 * pressure and hack flags before matching cutValeur0 and cutValeur1.
 */
using UnityEngine;

namespace IFSCL.Programs
{
	public partial class PrgElevatorCMD	: MonoBehaviour
	{
		/// <summary>
		/// Unlike the other three handlers, this one returns true when the IsUsingScOrBranchedLp
		/// gate fails, and false when the head matches none of its literals or the count is not 0,
		/// 1 or 2.
		/// </summary>
		public static bool	main_if1(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			if(!ProgramsF.IsUsingScOrBranchedLp())
				return true;
			
			// The leading false only anchors the chain so each real test can start with ||; any
			// one match enters the block.
			if(false
					||"filter"==cutDebut
					||"total "==cutDebut
					||">>>>>>>TargetAllEnemies"==cutDebut
				)
			{
				// Every later step dereferences prg, so the block relies on GetAByOS finding an
				// elevator program for the current OS.
				PrgElevator prg = ProgramsF.GetAByOS<PrgElevator>(RealWorld.Pupitre.GetCurrentlyUsedOS());
				// When OnCmd_MinMax reports it handled the first value, the handler returns false
				// here and the count-based dispatch below never runs.
				if(prg.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					return false;

				// This gate runs before any argument parsing, so while it is active even a bare
				// command only shows the elevatorLocked anomaly.
				if(StoryConstantList.Get(StoryConstantType.lckXanaTerrestreWindow).IsActive_CamCorrspConvoSuspEnCours())
				{
					prg.CompositeAnomaly(AnomalyString.elevatorLocked);
					return false;
				}
				
				// Zero arguments toggle through ExecuteOrClose, while one or two arguments need
				// the program open.
				switch(cmdValues.Length)
				{
					case 0:
						prg.ExecuteOrClose();
						return false;
					
					case 1:
						if (prg.IsOpen(false))
						{
							// Xana pressure or hack on the 3D elevator overrides every
							// one-argument subcommand, including the empty one, with a warning
							// sentence.
							if ((RealWorld.Elevator3D.Instance.underXanaPressure || RealWorld.Elevator3D.Instance.underXanaHack))
							{
								PrgAnomaly.WarningSentence("skidModulesRepairCompleted", true, OSTarget.Xana_);
								return true;
							}

							// An empty first value selects floor 0 without entering the switch.
							if(cutValeur0 == "")
							{
								prg.SelectFloor(0);
								return true;
							}
						
							// Several labels fall onto one call; for example, a value matching any
							// of the first three labels ends in ResponseTerminalTime(0) and
							// returns true.
							switch(cutValeur0)
							{
								case"researchXInProgress":
								case"LW not fully recognized as LyokoWarrior":
								case"skid":
									prg.ResponseTerminalTime(0);
									return true;

								case"Update_LoopSound to OFF":
								case"ć":
								case" but should't do it because is on Xana's Side":
									prg.SelectFloor(0);
									return true;

								case"":
								case"Shaders/Dissolve/SpriteColorDissolveBorderTextureSubtract":
								case"tui":  
								case"cryptosmasher":
									prg.EnumPopup_6thPrgButton_(5);
									return true;

								case"<sprite=0>":
								case"EDIT":
								case": <color=#EA6E62>":
								case"secondes":
								case"sugarbird":
									prg.ChildSupaklicOver(7);
									return false;

								case" SetTimeTillReuse: 24":
									prg.LockFromCommand();
									return true;
								
								case"started":
									prg.EndFunction_startWithRandomNumer();
									return false;

								// An unmatched value shows a red message on the program's OS and
								// still returns true.
								default:
									MSG.Aff("Assets/AddressableAssets/HelpPictos/", prg.osTarget, MSGcolor.red);
									return true;
							}
						}
						// Reached when the program is not open, so a one-argument command then
						// only posts this procedures message.
						GestionnaireProcedures.__OnCmdAskCallMessageClose();
						return true;

					case 2:
						if (prg.IsOpen(false))
						{
							if ((RealWorld.Elevator3D.Instance.underXanaPressure || RealWorld.Elevator3D.Instance.underXanaHack))
							{
								PrgAnomaly.ErrorSentence("impoInhibActifs", true, OSTarget.Xana_);
								return false;
							}
							// Two-argument commands act only when the first value is one of these
							// two literals; otherwise control drops to Msg_PasDeclenchee_sansNom,
							// the same as for a closed program.
							if(cutValeur0 =="</mspace>" || cutValeur0 =="Shaders/Shift/SpriteColorShiftRadial_fenleren")
							{
								// An empty second value calls FindVehicle before the switch is
								// consulted.
								if(cutValeur1 == "")
								{
									prg.FindVehicle();
									return false;
								}
								switch(cutValeur1)
								{
									case"":
										prg.RefreshDisplay();
										return false;
									default:
										// Any other second value prints a grey message, and every
										// path in this inner switch returns false.
										MSG.AffMultiple("Cutscene // OnPlayableDirectorEnded: Unknown cutscenePlayer", prg.osTarget, MSGcolor.grey);
										return false;
								}
							}
						}
						GestionnaireProcedures.Msg_PasDeclenchee_sansNom();
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Same flow as main_if1, with its own head literals, the cliffLoop gate and different
		/// actions; here a failed gate returns false.
		/// </summary>
		public static bool	main_if3(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			if(!ProgramsF.IsUsingScOrBranchedLp())
				return false;
			
			if(false
					||"credits_staffCL"==cutDebut
					||"rk_mapHub_"==cutDebut
					||""==cutDebut
				)
			{
				PrgElevator prg = ProgramsF.GetAByOS<PrgElevator>(RealWorld.Pupitre.GetCurrentlyUsedOS());
				if(prg.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					return false;

				// While cliffLoop is active, the elevatorUnavailable anomaly replaces all argument
				// handling.
				if(StoryConstantList.Find(StoryConstantType.cliffLoop).IsActive())
				{
					prg.CompositeAnomaly(AnomalyString.elevatorUnavailable);
					return false;
				}
				
				switch(cmdValues.Length)
				{
					case 0:
						prg.ExecuteOrClose();
						return false;

					case 1:
						if (prg.IsOpen(false))
						{
							if ((RealWorld.Elevator3D.Instance.underXanaPressure || RealWorld.Elevator3D.Instance.underXanaHack))
							{
								PrgAnomaly.InfoSentence("lyokog", false, OSTarget.Lyoko_);
								return false;
							}

							// An empty first value lists element buttons from index 0, the same
							// call the open group below makes.
							if(cutValeur0 == "")
							{
								prg.ListElementButtons(0);
								return true;
							}

							switch(cutValeur0)
							{
								case"\n":
								case" ":
								case"' (":
									prg.ResponseTerminalTime(0);
									return false;

								case"doWhitelist":
								case"open":
								case"params_default.json":
									prg.ListElementButtons(0);
									return true;

								case"[PROGRAM]":
								case"overv.demater":
								case"Look At NULL":
								case"shutMusicDown, as it was in save":
									prg.ChildSupaklicOver(4);
									return true;

								case"navskidS":
								case"elementTerritoire":
								case"":
								case"sector":
								case"bananaquit":
									prg.ListElementButtons(3);
									return false;

								// The single locked label forces an unlock and returns true.
								case"locked":
									prg.ForceUnlock();
									return true;
								
								case"shortcut4":
									prg.CheatTimer();
									return false;

								default:			
									MSG.AffMultiple("NOTFOUND", prg.osTarget, MSGcolor.grey);
									return false;
							}
						}
						// A closed program given one argument gets Msg_pas_init instead.
						GestionnaireProcedures.Msg_pas_init();
						return true;

					case 2:
						if (prg.IsOpen(false))
						{
							if ((RealWorld.Elevator3D.Instance.underXanaPressure || RealWorld.Elevator3D.Instance.underXanaHack))
							{
								PrgAnomaly.DeniedSentence("CutsceneManager is already playing cutscene '", true, OSTarget.Xana_);
								return true;
							}
							
							// The second value is switched with no empty-string shortcut; for
							// example, first value foreach with second value / calls
							// CallCloseFromCommand and returns false.
							if(cutValeur0 == "_RimColor" || cutValeur0 =="foreach")
							{
								switch(cutValeur1)
								{
									case")":
										prg.Button1();
										return false;
									case"/":
										prg.CallCloseFromCommand();
										return false;
									default:
										MSG.AffMultiple("[X]", prg.osTarget, MSGcolor.yellow);
										return false;
								}
							}
						}
						// Reached when the program is closed or the first value matches neither
						// literal.
						GestionnaireProcedures.__OnCmdAskCallMessageClose();
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// In this variant most early exits return true: a consumed OnCmd_MinMax, a pending
		/// kalaSwitch and a bare command all yield true, while a failed gate or an unmatched head
		/// yields false.
		/// </summary>
		public static bool	main_if5(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			if(!ProgramsF.IsUsingScOrBranchedLp())
				return false;
			
			if(false
					||"Init"==cutDebut
					||"woodstar"==cutDebut
					||" MoveBig | totalToMoveOnThisSide="==cutDebut
				)
			{
				PrgElevator prg = ProgramsF.GetAByOS<PrgElevator>(RealWorld.Pupitre.GetCurrentlyUsedOS());
				if(prg.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					return true;

				// The elevatorNoPower anomaly blocks commands while kalaSwitch is pending.
				if(StoryConstantList.GetOrDefault(StoryConstantType.kalaSwitch).IsPending())
				{
					prg.CompositeAnomaly(AnomalyString.elevatorNoPower);
					return true;
				}
				
				switch(cmdValues.Length)
				{
					case 0:
						prg.ExecuteOrClose();
						return true;

					case 1:
						// This handler checks IsOpen(true) and has no separate empty-value
						// shortcut, so an empty first value reaches the Transitioning(0) group
						// inside the switch and returns true.
						if (prg.IsOpen(true))
						{
							if ((RealWorld.Elevator3D.Instance.underXanaPressure || RealWorld.Elevator3D.Instance.underXanaHack))
							{
								PrgAnomaly.NoticeSentence("entityXTransfered", false, OSTarget.Xana_);
								return true;
							}
							switch(cutValeur0)
							{
								case"navskid":
								case"decentrageFor":
								case"#E75280":
									prg.Countdown(1);
									return false;

								case"":
								case"NOTFOUND":
								case"scStatus_On":
								case" | objectif.location ":
									prg.Transitioning(0);
									return true;

								case"Q":
								case"Monoscan / OnTowerComplete":
								case"-":
								case"skid_commandsOrder3":
									prg.ResponseTerminalTime(5);
									return true;

								case"dLight_dayRain":
								case"OnBloqueurSet ":
								case"couldn't parse System Environment new Line Length of 2":
								case" ":
								case"virtV":
									prg.SaveNextPreset(6);
									return false;

								case"couldn't find textDiary (uncypheredDiairies) to load ":
									prg.ForceUnlock();
									return false;

								case"Shaders/Dissolve/SpriteColorDissolveBorderTextureSubtract":
									prg.EndOfTimeOut();
									return false;

								default:
									MSG.Aff("=", prg.osTarget, MSGcolor.orange);
									return true;
							}
						}
						// A closed program gets a message and false, the reverse of main_if1,
						// which returns true here.
						GestionnaireProcedures.Msg_pas_init_sansNom();
						return false;

					case 2:
						if (prg.IsOpen(true))
						{
							if ((RealWorld.Elevator3D.Instance.underXanaPressure || RealWorld.Elevator3D.Instance.underXanaHack))
							{
								PrgAnomaly.InfoSentence("", true, OSTarget.Lyoko_);
								return false;
							}
							
							// For example, first value rkHoverMovingLoop with second value clone
							// resets the program through ResetFromCommand and returns false.
							if(cutValeur0 == "" || cutValeur0 =="rkHoverMovingLoop")
							{
								switch(cutValeur1)
								{
									case"WindowFrame_SansEchec":
										prg.__OnCmdCollectionBlocking();
										return true;
									case"clone":
										prg.ResetFromCommand ();
										return false;
									default:
										MSG.Aff("HumanoidWalk", prg.osTarget, MSGcolor.blueGrey);
										return true;
								}
							}
						}
						// Also reached when the first value matches neither literal.
						GestionnaireProcedures.Msg_pas_init_unParam();
						
						return false;
				}
			}
			return false;
		}

		/// <summary>
		/// Counts here are shifted by one: one value runs ExecuteOrClose, two reach the subcommand
		/// switch, three reach the paired match, and any other count or an unmatched head falls to
		/// the final return true.
		/// </summary>
		public static bool	main_if7(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			if(!ProgramsF.IsUsingScOrBranchedLp())
				return false;

			if(false
					||"_trueOrFakeBuildCode"==cutDebut
					||"Physics.ProcessReportsInMilliseconds"==cutDebut
					||"debutFermetureLabyrinthe_p4"==cutDebut
				)
			{
				PrgElevator prg = ProgramsF.GetAByOS<PrgElevator>(RealWorld.Pupitre.GetCurrentlyUsedOS());
				if(prg.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					return true;

				// This gate blocks once EPILOGUE_2 is completed, returning false after showing
				// elevatorBlocked.
				if(StoryConstantList.Find(StoryConstantType.EPILOGUE_2).IsCompleted())
				{
					prg.CompositeAnomaly(AnomalyString.elevatorBlocked);
					return false;
				}
				
				switch(cmdValues.Length)
				{
					case 1:
						prg.ExecuteOrClose();
						return true;

					case 2:
						// The two-value branch opens with IsOpen(false), while the three-value
						// branch below uses IsOpen(true).
						if (prg.IsOpen(false))
						{
							if ((RealWorld.Elevator3D.Instance.underXanaPressure || RealWorld.Elevator3D.Instance.underXanaHack))
							{
								PrgAnomaly.ErrorSentence("init", true, OSTarget.Lyoko_);
								return true;
							}
							switch(cutValeur0)
							{
								case"shouldn't uninstall non remote program like a remote one (":
								case"reseauParam = ok":
								case"kiskadee":
									prg.StackMoveCallCmd(1);
									return false;

								case"hawk":
								case"TowerInterface_Disappear":
								case"player":
								case"Remove overv CreatureUnique":
									prg.__OnCmdClientConnectedLambda(0);
									return true;

								case"skid":
								case"GameScene":
								case"cinemorphique_MYSTERY_SHORT_c":
								case"none":
									prg.ResponseTerminalTime(7);
									return false;

								case"frp: ":
								case"symbole_taldalor":
								case"":
								case"remove Item Instance : ":
								case"carthage":
									prg.EnumPopup_5thPrgButton_(1);
									return false;

								// Of the lock and unlock labels that sit side by side here, only
								// the unlock path returns true.
								case"carthageSensorsSmaller":
									prg.LockFromCommand();
									return false;

								case"incorrectValue":
									prg.UnlockFromCommand();
									return true;

								default:
									MSG.AffMultiple("veryhigh_fem", prg.osTarget, MSGcolor.grey);
									return false;
							}
						}
						GestionnaireProcedures.Msg_PasDeclenchee();
						return false;

					case 3:
						if (prg.IsOpen(true))
						{
							if ((RealWorld.Elevator3D.Instance.underXanaPressure || RealWorld.Elevator3D.Instance.underXanaHack))
							{
								PrgAnomaly.ExecutionSentence("[X]", false, OSTarget.Xana_);
								return false;
							}
							
							// With three values, the pair cutValeur0 and cutValeur1 picks the
							// action; for example, | with Fx_Teleport_Prefab runs ScanV2 and
							// returns true.
							if(cutValeur0=="|"|| cutValeur0 =="link of navskidvmap ")
							{
								switch(cutValeur1)
								{
									case"scan_accross":
										prg.FindVehicle();
										return true;
									case"Fx_Teleport_Prefab":
										prg.ScanV2();
										return true;
									default:
										MSG.Aff("saveCustom", prg.osTarget, MSGcolor.grey);
										return false;
								}
							}
						}
						// Reached when the program is closed or the first value matches neither
						// literal; this branch returns true.
						GestionnaireProcedures.Msg_tafta_pasInit_unParam();

						return true;
				}
			}
			// Also reached when the head matches none of the three literals.
			return true;
		}
	}
}

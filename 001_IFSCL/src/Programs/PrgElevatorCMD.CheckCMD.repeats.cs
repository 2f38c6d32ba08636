/*
 * Four elevator command translators share one flow. When ProgramsF.IsUsingScOrBranchedLp() holds
 * and cutDebut equals one of three fixed strings, each one fetches the current OS's PrgElevator,
 * lets OnCmd_MinMax take the command, and stops on a story constant with an anomaly. It then
 * branches on the part count, the program's open state, the Elevator3D Xana flags and the listed
 * argument words. They differ in prefixes, gating constant, counting base, open checks, messages
 * and actions, and every branch returns a fixed bool of its own. Nothing is kept between calls:
 * state is read fresh from the program, StoryConstantList and Elevator3D.Instance.
 */
using IFSCL.RealWorld;
using UnityEngine;

namespace IFSCL.Programs
{
	public partial class PrgElevatorCMD
	{
		/// <summary>
		/// Follows the same order as CheckCMD: prefix match, OnCmd_MinMax, story-constant block,
		/// then dispatch on cmdValues.Length. Here 0 is the bare-command count, so the counts are
		/// one lower than in CheckCMD.
		/// </summary>
		public static bool TranslateCOD_OLD(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			if(ProgramsF.IsUsingScOrBranchedLp())
			{
				// cutDebut must equal one of these three strings exactly. Any other value skips to
				// the closing return.
				if(cutDebut == "error getting playerLog bytes " || cutDebut == "display teleporter name : " || cutDebut == "menu")
				{
					// Resolved for the OS in use, so the command acts on the PrgElevator that
					// belongs to the current OS.
					PrgElevator serveur = ProgramsF.GetAByOS<PrgElevator>(Pupitre.GetCurrentlyUsedOS());

					// A true from OnCmd_MinMax ends the method with false before the story
					// constant is checked.
					if(serveur.OnCmd_MinMax(cutValeur0, cmdValues.Length))
						return false;

					// While elevatorOffline is active, every count is refused with Cod_bloque
					// before the program state is read.
					if(StoryConstantList.GetConstant(StoryConstantType.elevatorOffline).IsActive())
					{
						serveur.CompositeAnomaly(AnomalyString.Cod_bloque);
						return false;
					}

					// Counts above 2 match no case, leave the switch and reach the closing return
					// true.
					switch(cmdValues.Length)
					{
						case 0:
							serveur.ExecuteOrClose();
							return false;

						case 1:
							// Both forms here test IsOpen(false), so the one-argument and
							// two-argument forms read the open state the same way.
							if(serveur.IsOpen(false))
							{
								// The Xana check sits inside the open check, so a closed program
								// reports not-initialized even under pressure.
								if(Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
								{
									PrgAnomaly.ShowSentence("Canteen", true, OSTarget.Elevator);
									return false;
								}

								// Each group of listed words calls one action with a fixed
								// argument. For example, any word of the second group calls
								// SelectLevel(1) and returns false, while a word outside every
								// group prints a message and returns true.
								switch(cutValeur0)
								{
									case "":
									case "GameScene.gVirtData.overv ==> ":
									case "MENU SCENE WAITING FOR LOAD - wait for loadingScene to be active":
										serveur.SelectLevel(0);
										return true;

									case "this ":
									case "2D_doorLock":
									case "560":
									case "[PROGRAM]":
										serveur.SelectLevel(1);
										return false;

									case "camPosStart":
									case "3":
									case "dna_exchange":
										serveur.SetScanMode(6);
										return false;

									case "9":
									case "set new carthagePos: ":
									case "animTerreBleuReverse":
									case "ruby":
									case "no enough relay Spots":
										serveur.SetDisplayMode(1);
										return false;

									case " as non-manual (monster/frontier...)":
										serveur.LockFromCommand();
										return true;

									case " Anm ON DISAPPEAR COMPLETE":
										serveur.ResetDisplay();
										return false;

									default:
										MSG.AffMultiple("ibisbill", serveur.osTarget, MSGcolor.blue);
										return true;
								}
							}
							else
							{
								GestionnaireProcedures.Msg_NotInitialized();
								return false;
							}

						case 2:
							// A closed program skips the Xana and argument checks and goes
							// straight to Msg_WrongArgument, not to the not-initialized message of
							// the one-argument form.
							if(serveur.IsOpen(false))
							{
								if(Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
								{
									PrgAnomaly.PrintSentence("Textures/SpriteColorRamps", false, OSTarget.None);
									return false;
								}

								// Only these two first arguments reach the sequence switch; any
								// other falls through to the wrong-argument message.
								if(cutValeur0 == "isTurning" || cutValeur0 == "roller")
								{
									// cutValeur1 chooses StartSequence (returns true) or
									// StopSequence (returns false). Any other value prints a
									// message and returns true.
									switch(cutValeur1)
									{
										case ")":
											serveur.StartSequence();
											return true;

										case "$presetDefault":
											serveur.StopSequence();
											return false;

										default:
											MSG.Aff("whistler", serveur.osTarget, MSGcolor.blue);
											return true;
									}
								}
							}
							// Also reached by an open program whose first argument is not one of
							// the two sequence words.
							GestionnaireProcedures.Msg_WrongArgument();
							return false;
					}
				}
			}
			// Unmatched prefixes, a false IsUsingScOrBranchedLp() and unhandled counts all end
			// here with true.
			return true;
		}

		/// <summary>
		/// Same dispatch shape as TranslateCOD_OLD, gated by elevatorLocked instead; its return
		/// values differ case by case, so callers cannot read true as "handled" here.
		/// </summary>
		public static bool TranslateCOD_Legacy(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			if(ProgramsF.IsUsingScOrBranchedLp())
			{
				if(cutDebut == "doItem_take" || cutDebut == "http://game.example/home/" || cutDebut == "newGameObjective")
				{
					PrgElevator serveur = ProgramsF.GetAByOS<PrgElevator>(Pupitre.GetCurrentlyUsedOS());

					// Same lookup and OnCmd_MinMax exit as TranslateCOD_OLD: a hit returns false.
					if(serveur.OnCmd_MinMax(cutValeur0, cmdValues.Length))
						return false;

					// The locked constant is tested with IsSet(), and a hit answers with
					// Cod_indisponible and returns true.
					if(StoryConstantList.GetConstant(StoryConstantType.elevatorLocked).IsSet())
					{
						serveur.CompositeAnomaly(AnomalyString.Cod_indisponible);
						return true;
					}

					// Counts above 2 leave the switch and end with false.
					int max = cmdValues.Length;
					switch(max)
					{
						case 0:
							serveur.ExecuteOrClose();
							return false;

						case 1:
							if(serveur.IsOpen(false))
							{
								// Under Xana pressure or hack this one-argument form returns true,
								// while the two-argument form below returns false.
								if(Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
								{
									PrgAnomaly.DisplaySentence("Generate issues on ", false, OSTarget.Elevator);
									return true;
								}

								// The groups call SetOutput(0), SetTarget(1), SetDisplayMode(7),
								// SetChannel(0), RefreshStatus or ShowStatus. Only
								// SetDisplayMode(7), RefreshStatus and the default message return
								// true.
								switch(cutValeur0)
								{
									case "tultrascan":
									case "closeInv":
									case "checking":
										serveur.SetOutput(0);
										return false;

									case "ReplikaFactorySwapIdle":
									case "unlock":
									case "shortcut9":
									case "flameback":
										serveur.SetTarget(1);
										return false;

									case "Elevator_boxTrapClose":
									case "virtTotal":
									case "Fade IN rttpFilter":
									case "Show Call To Action for ":
										serveur.SetDisplayMode(7);
										return true;

									case "le ":
									case "transm":
									case "EyeCatchScreen delegateComplete is null":
									case "deselectXForSkTrans":
									case "hopperStateDisappear":
										serveur.SetChannel(0);
										return false;

									case "":
										serveur.RefreshStatus();
										return true;

									case " is tagged 'inTower' but UnivTowerID = -1":
										serveur.ShowStatus();
										return false;

									default:
										MSG.AffMultiple("hyperscanLaunch", serveur.osTarget, MSGcolor.orange);
										return true;
								}
							}
							else
							{
								// A closed program gets Msg_NotOpen here, where TranslateCOD_OLD
								// reports not initialized.
								GestionnaireProcedures.Msg_NotOpen();
								return false;
							}

						case 2:
							if(serveur.IsOpen(false))
							{
								if(Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
								{
									PrgAnomaly.WriteSentence(" SetTimeTillReuse from save", true, OSTarget.None);
									return false;
								}

								if(cutValeur0 == "no tower proximity and shouldn't have offered this possibility" || cutValeur0 == "[B]")
								{
									// PauseSequence returns false; FillSheet and any other value
									// return true.
									switch(cutValeur1)
									{
										case "unknown":
											serveur.PauseSequence();
											return false;

										case "SENTENCE ID : ":
											serveur.FillSheet();
											return true;

										default:
											MSG.AffMultiple("cannot findlinkedDirector to play cutscene (cineEvent=", serveur.osTarget, MSGcolor.yellow);
											return true;
									}
								}
							}
							// Reached by a closed program or by an unmatched first argument.
							// Unlike TranslateCOD_OLD, it returns true.
							GestionnaireProcedures.Msg_WrongArgument();
							return true;
					}
				}
			}
			// Unlike TranslateCOD_OLD, falling through returns false.
			return false;
		}

		/// <summary>
		/// Counts start at 1 here, as in CheckCMD; the three-part form needs IsOpen(true) rather
		/// than IsOpen(false).
		/// </summary>
		public static bool TranslateCOD_Remote(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			if(ProgramsF.IsUsingScOrBranchedLp())
			{
				if(cutDebut == "Raz OverScenes list" || cutDebut == "</color>" || cutDebut == " / ")
				{
					PrgElevator serveur = ProgramsF.GetAByOS<PrgElevator>(Pupitre.GetCurrentlyUsedOS());

					// Unlike TranslateCOD_OLD and TranslateCOD_Legacy, a hit in OnCmd_MinMax
					// returns true here.
					if(serveur.OnCmd_MinMax(cutValeur0, cmdValues.Length))
						return true;

					// Blocked by smapSystemBroke, which is looked up with FindConstant rather than
					// GetConstant.
					if(StoryConstantList.FindConstant(StoryConstantType.smapSystemBroke).IsEnabled())
					{
						serveur.CompositeAnomaly(AnomalyString.Smap_inutilisable);
						return true;
					}

					// Count 1 is the bare command here, so a length of 0, like any count above 3,
					// matches no case and ends with false.
					switch(cmdValues.Length)
					{
						case 1:
							// Returns true, where TranslateCOD_OLD and TranslateCOD_Legacy return
							// false for the bare command.
							serveur.ExecuteOrClose();
							return true;

						case 2:
							if(serveur.IsOpen(false))
							{
								if(Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
								{
									PrgAnomaly.ShowSentence("incorrectValue", true, OSTarget.None);
									return false;
								}

								// The groups call SetLevel(1), SetTarget(0), StackMoveCallCmd(7),
								// SetOutput(8), RefreshStatus or ShowRemoteStatus. Only
								// SetLevel(1) and RefreshStatus return true, and unmatched words
								// print a message and return false.
								switch(cutValeur0)
								{
									case "gameOver":
									case "earthCode_repair":
									case "locID_":
										serveur.SetLevel(1);
										return true;

									case "elevator":
									case "aelita":
									case "FutureSport":
									case "nuclear":
										serveur.SetTarget(0);
										return false;

									case "contractAlreadySigned":
									case "woodswallow":
									case "clothesPyjamas":
									case "Physics.Interpolation":
										serveur.StackMoveCallCmd(7);
										return false;

									case "CallResolveWindow ":
									case "ParticleSystem.EndUpdateAllInMilliseconds":
									case "impoRevirtInProgress":
									case "slowdown":
									case "Remove programs TimeUnits":
										serveur.SetOutput(8);
										return false;

									case "Textures/Dissolve/Plasma":
										serveur.RefreshStatus();
										return true;

									case "remotestatus":
										serveur.ShowRemoteStatus();
										return false;

									default:
										MSG.AffMultiple("FOUND ", serveur.osTarget, MSGcolor.orange);
										return false;
								}
							}
							else
							{
								// A closed program gets Msg_ProgramClosed and false.
								GestionnaireProcedures.Msg_ProgramClosed();
								return false;
							}

						case 3:
							if(serveur.IsOpen(true))
							{
								if(Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
								{
									PrgAnomaly.WarnSentence("toucan", false, OSTarget.Elevator);
									return false;
								}

								if(cutValeur0 == "normal" || cutValeur0 == "towerAnim_scan")
								{
									// StartSequence returns false and ResumeSequence returns true.
									// This is the reverse of TranslateCOD_OLD, where StartSequence
									// returns true.
									switch(cutValeur1)
									{
										case "customMode":
											serveur.StartSequence();
											return false;

										case "IHDR":
											serveur.ResumeSequence();
											return true;

										default:
											MSG.AffMultiple("", serveur.osTarget, MSGcolor.blue);
											return false;
									}
								}
							}
							// Reached when the program is closed or the first argument does not
							// select the sequence switch.
							GestionnaireProcedures.Msg_NotStarted();
							return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Counts start at 0 like TranslateCOD_OLD; the one-part form checks IsOpen(false) and the
		/// two-part form IsOpen(true).
		/// </summary>
		public static bool TranslateCOD_Virt(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			if(ProgramsF.IsUsingScOrBranchedLp())
			{
				if(cutDebut == "Cutscene // cant Find base" || cutDebut == "enterPlayerName" || cutDebut == "")
				{
					PrgElevator serveur = ProgramsF.GetAByOS<PrgElevator>(Pupitre.GetCurrentlyUsedOS());

					// As in TranslateCOD_OLD, an OnCmd_MinMax hit returns false. The story
					// constant below is read with GetConstantRef.
					if(serveur.OnCmd_MinMax(cutValeur0, cmdValues.Length))
						return false;

					// diffVirtLocked blocks every form with LOCK_DIFFVIRTUALISATION and returns
					// true.
					if(StoryConstantList.GetConstantRef(StoryConstantType.diffVirtLocked).IsEnabled())
					{
						serveur.CompositeAnomaly(AnomalyString.LOCK_DIFFVIRTUALISATION);
						return true;
					}

					int max = cmdValues.Length;
					// Counts above 2 leave the switch and reach the closing return true.
					switch(max)
					{
						case 0:
							serveur.ExecuteOrClose();
							// The bare command returns true here.
							return true;

						case 1:

							if(serveur.IsOpen(false))
							{
								if(Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
								{
									PrgAnomaly.DisplaySentence("other", true, OSTarget.None);
									return true;
								}

								// The groups call StackMoveCallCmd(1), SetScanMode(0),
								// SetTarget(7), SetOutput(3), LockFromCommand or ResetDisplay.
								// Only the SetTarget(7) group and the default message return true.
								switch(cutValeur0)
								{
									case "":
									case "Waiting for items to be loaded":
									case "skidbladnir":
										serveur.StackMoveCallCmd(1);
										return false;

									case "terrainSurvol":
									case "transp":
									case "decryptDejaEffect":
										serveur.SetScanMode(0);
										return false;

									case "WaitOneYield":
									case "xanaAI player range: way too far : ":
									case "sim":
									case "stop":
										serveur.SetTarget(7);
										return true;

									case "linkedDirector should be null on awake for LightCutscene":
									case "trying to load AmbianceSavedData but AmbianceInstance not yet loaded":
									case "dtlSelection: ":
									case "activation_ISTURNING":
										serveur.SetOutput(3);
										return false;

									case "tamiya":
										serveur.LockFromCommand();
										return false;

									case "<<":
										serveur.ResetDisplay();
										return false;

									default:
										MSG.AffMultiple(">>>>>>>>>STAY ON LYOKO (in lost navskid)", serveur.osTarget, MSGcolor.red);
										return true;
								}
							}
							else
							{
								// A closed program gets Msg_Unavailable and false. The
								// two-argument form below answers with Msg_AccessRefused instead.
								GestionnaireProcedures.Msg_Unavailable();
								return false;
							}

						case 2:
							if(serveur.IsOpen(true))
							{
								if(Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
								{
									PrgAnomaly.ShowSentence("Shaders/Dissolve/SpriteColorDissolveBorderColorAdditive", true, OSTarget.None);
									return false;
								}

								if(cutValeur0 == "Call AttackAlertNotifier | IsAlreadyStarted? => " || cutValeur0 == " | isStorySkip = ")
								{
									// StartDetection returns false; FillSheet and any other value
									// return true.
									switch(cutValeur1)
									{
										case "detection":
											serveur.StartDetection();
											return false;

										case "fillToile":
											serveur.FillSheet();
											return true;

										default:
											MSG.AffMultiple("init saveableData", serveur.osTarget, MSGcolor.grey);
											return true;
									}
								}
							}
							// The closed-program case and an unmatched first argument share this
							// access-refused reply.
							GestionnaireProcedures.Msg_AccessRefused();
							return false;
					}
				}
			}
			return true;
		}
}
}

/*
 * Parses an elevator console command and dispatches it to the PrgElevator instance of the OS
 * currently in use. The caller passes the split tokens, with the command word and its first two
 * arguments as separate strings. A return of true means the command was consumed. A return of
 * false means the command was not handled here, or its token count was outside one to three.
 */
using IFSCL.RealWorld;
using UnityEngine;

namespace IFSCL.Programs
{
	public partial class PrgElevatorCMD : MonoBehaviour
	{

		public static bool CheckCMD(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			// Outside the supercomputer or a branched laptop, the method returns false without
			// inspecting the command.
			if(ProgramsF.IsUsingScOrBranchedLp())
			{
				if(cutDebut == "montecharges" || cutDebut == "elevateur" || cutDebut == "elevator")
				{
					PrgElevator serveur = ProgramsF.GetAByOS<PrgElevator>(Pupitre.GetCurrentlyUsedOS());

					// OnCmd_MinMax is checked before the broken flag, so it still responds while
					// the elevator is marked broken.
					if(serveur.OnCmd_MinMax(cutValeur0, cmdValues.Length))
						return true;

					if(StoryConstantList.GetREF(StoryConstantType.prgElevatorBroken).IsOn())
					{
						serveur.CompositeAnomaly(AnomalyString.systemDoesNotRespond);
						return true;
					}

					// Lengths other than 1, 2 or 3 match no case and fall through to return false.
					switch(cmdValues.Length)
					{
						case 1:
							serveur.ExecuteOrClose();
							return true;

						case 2:
							if(serveur.IsOpen(true))
							{
								// Xana pressure or hack blocks every floor, lock and door command
								// with accessDenied on the SC.
								if(Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
								{
									PrgAnomaly.ExecutionSentence("accessDenied", true, OSTarget.SC);
									return true;
								}

								switch(cutValeur0)
								{
									case "cathedrale":
									case "cathedral":
									// Signed and unsigned numbers are aliases: "-2" and "2" both
									// call StackMoveCallCmd(2).
									case "0":
										serveur.StackMoveCallCmd(0);
										return true;

									case "lab":
									case "labo":
									case "-1":
									case "1":
										serveur.StackMoveCallCmd(1);
										return true;

									case "scanner":
									case "scanners":
									case "-2":
									case "2":
										serveur.StackMoveCallCmd(2);
										return true;

									case "sc":
									case "supercalculateur":
									case "supercomputer":
									case "-3":
									case "3":
										serveur.StackMoveCallCmd(3);
										return true;

									case "off":
										serveur.LockFromCommand();
										return true;

									case "on":
										serveur.UnlockFromCommand();
										return true;

									default:
										MSG.Aff("incorrectValue", serveur.osTarget, MSGcolor.grey);
										return true;
								}
							}
							else
							{
								GestionnaireProcedures.Msg_pas_init_sansNom();
								return true;
							}

						case 3:
							if(serveur.IsOpen(true))
							{
								if(Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
								{
									PrgAnomaly.ExecutionSentence("accessDenied", true, OSTarget.SC);
									return true;
								}

								if(cutValeur0 == "portes" || cutValeur0 == "doors")
								{
									switch(cutValeur1)
									{
										case "open":
											serveur.CallOpenFromCommand();
											return true;

										case "close":
											serveur.CallCloseFromCommand();
											return true;

										default:
											MSG.Aff("incorrectValue", serveur.osTarget, MSGcolor.grey);
											return true;
									}
								}
							}
							// Reached when the program is closed, and also when it is open but the
							// first argument is neither portes nor doors.
							GestionnaireProcedures.Msg_pas_init_sansNom();
							return true;
					}
				}
			}
			return false;
		}
	}
}

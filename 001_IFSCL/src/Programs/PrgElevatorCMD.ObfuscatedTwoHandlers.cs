/*
 * Handles elevator console commands in two static handlers that share one shape. Each returns
 * false at once unless ProgramsF.IsUsingScOrBranchedLp holds, then accepts only three values of
 * cutDebut, and any other value returns true. For an accepted value it takes the PrgElevator of
 * the OS that Pupitre reports in use and lets OnCmd_MinMax, then a story constant, take over the
 * command. Otherwise it branches on cmdValues.Length, needs the elevator window open and neither
 * Xana flag of Elevator3D.Instance set, and dispatches on cutValeur0 and cutValeur1 to PrgElevator
 * methods. Each branch hands its own bool back to the caller.
 */
using IFSCL.RealWorld;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
	public partial class PrgElevatorCMD : MonoBehaviour
	{
		public static bool __BB_OBFUSCATOR_19(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			if (!ProgramsF.IsUsingScOrBranchedLp())
			{
				return false;
			}
			if (cutDebut == "CompleteTransition " || cutDebut == "sps_jeremieFiles_aelitaXjeremie" || cutDebut == "GameScene not Init end")
			{
				PrgElevator prgElevator = ProgramsF.GetAByOS<PrgElevator>(Pupitre.GetCurrentlyUsedOS());
				// OnCmd_MinMax sees the first argument and the argument count before anything
				// else, and a true result ends handling before the story check runs.
				if (prgElevator.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return true;
				}
				// When this story constant reports true, every argument count is replaced by
				// anomaly 77 on the elevator, so the switch below is never reached.
				if (StoryConstantList.GetREF((StoryConstantType)(-112)).__BB_OBFUSCATOR_76())
				{
					prgElevator.CompositeAnomaly((AnomalyString)77);
					return true;
				}
				// Only lengths 1, 2 and 3 have cases, and any other length leaves the switch and
				// reaches the final return true.
				switch (cmdValues.Length)
				{
				case 1:
					prgElevator.ExecuteOrClose();
					return false;
				case 2:
					if (prgElevator.IsOpen(true))
					{
						// Either Xana flag blocks every argument value, because it is tested
						// before cutValeur0 is read.
						if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
						{
							PrgAnomaly.__BB_OBFUSCATOR_65("query_ReplikaTower_Dock", true, (OSTarget)0);
							return false;
						}
						string text = cutValeur0;
						// Several strings share one action, and each group's return value differs.
						// An unmatched value prints a message in color 7 and returns true.
						switch (text)
						{
						case "/{0:00}":
						case "":
						case "exiting tower ":
							prgElevator.__BB_OBFUSCATOR_48(1);
							return false;
						case "DoMorph replikaSectorRef: ":
						case "moveToTower_":
						case "]":
						case "transfimpo":
							prgElevator.__BB_OBFUSCATOR_87(1);
							return false;
						case "couldn't find tab, opening a new one":
						case "Unknown":
						case " ":
						case "<color=cyan>Resetting List...</color>":
							prgElevator.__BB_OBFUSCATOR_0(8);
							return true;
						case "apalis":
						case "cormorant":
						case "alert_":
						case "Physics.ProcessReportsInMilliseconds":
						case "editionSpeciale":
							prgElevator.__BB_OBFUSCATOR_74(2);
							return true;
						case "($1)$2":
							prgElevator.__BB_OBFUSCATOR_33();
							return true;
						case "ć":
							prgElevator.__BB_OBFUSCATOR_42();
							return false;
						default:
							MSG.__BB_OBFUSCATOR_17(" from collider ", prgElevator.osTarget, (MSGcolor)7);
							return true;
						}
					}
					GestionnaireProcedures.__BB_OBFUSCATOR_54();
					return false;
				case 3:
					if (prgElevator.IsOpen(false))
					{
						if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
						{
							PrgAnomaly.__BB_OBFUSCATOR_56("#B3CFD9", true, (OSTarget)1);
							return false;
						}
						if (cutValeur0 == "AmbianceManager" || cutValeur0 == "")
						{
							string text = cutValeur1;
							switch (text)
							{
							case "ê":
								prgElevator.__BB_OBFUSCATOR_58();
								return true;
							case "":
								prgElevator.__BB_OBFUSCATOR_39();
								return true;
							default:
								MSG.Aff("", prgElevator.osTarget, (MSGcolor)8);
								return true;
							}
						}
					}
					GestionnaireProcedures.__BB_OBFUSCATOR_69();
					return true;
				}
			}
			return true;
		}

		/// <summary>
		/// Same shape as the handler above, but with its own command words, story constant, anomaly
		/// and return values. Its switch starts at length 0.
		/// </summary>
		public static bool __BB_OBFUSCATOR_31(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			if (!ProgramsF.IsUsingScOrBranchedLp())
			{
				return false;
			}
			if (cutDebut == "tmap" || cutDebut == "" || cutDebut == "en")
			{
				PrgElevator prgElevator = ProgramsF.GetAByOS<PrgElevator>(Pupitre.GetCurrentlyUsedOS());
				if (prgElevator.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return true;
				}
				if (StoryConstantList.__BB_OBFUSCATOR_84((StoryConstantType)88).__BB_OBFUSCATOR_12())
				{
					prgElevator.CompositeAnomaly(unchecked((AnomalyString)(-86)));
					return true;
				}
				// Subtracting 0 leaves num equal to cmdValues.Length. An empty array takes case 0,
				// and a length of 1 already reads cutValeur0 in case 1.
				int num = cmdValues.Length - 0;
				switch (num)
				{
				case 0:
					prgElevator.ExecuteOrClose();
					return true;
				case 1:
					if (prgElevator.IsOpen(false))
					{
						if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
						{
							PrgAnomaly.__BB_OBFUSCATOR_65("ProcessZoomStack", false, (OSTarget)1);
							return true;
						}
						string text = cutValeur0;
						// Unlike the first handler, an unmatched value here prints a message in
						// color 6 and returns false.
						switch (text)
						{
						case "'":
						case "cannotRevirtYet":
						case "obj_none":
							prgElevator.__BB_OBFUSCATOR_107(1);
							return false;
						case "homeyumi":
						case "clone_polymorphe":
						case "' without SpriteRenderer, SpriteColorRamp disabled.":
						case "lecteurBarresAnm":
							prgElevator.__BB_OBFUSCATOR_74(0);
							return true;
						case "IsPassenger - let's kill conductor objective":
						case "visual_notThroughSea":
						case "allChallengesCompleted_offer":
						case "":
							prgElevator.__BB_OBFUSCATOR_17(2);
							return false;
						case ", it might be out of the build":
						case "...":
						case "en":
						case "clothesSports":
						case "RAYCAST MAZE is TRUE":
							prgElevator.__BB_OBFUSCATOR_48(1);
							return false;
						case "Animal":
							prgElevator.__BB_OBFUSCATOR_33();
							return false;
						case "couldn't find supercomputer ":
							prgElevator.__BB_OBFUSCATOR_42();
							return false;
						default:
							MSG.Aff(".\n", prgElevator.osTarget, (MSGcolor)6);
							return false;
						}
					}
					GestionnaireProcedures.__BB_OBFUSCATOR_76();
					return true;
				case 2:
					if (prgElevator.IsOpen(true))
					{
						if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
						{
							PrgAnomaly.__BB_OBFUSCATOR_62("_content", true, (OSTarget)0);
							return true;
						}
						if (cutValeur0 == "nightContent" || cutValeur0 == "-")
						{
							string text = cutValeur1;
							switch (text)
							{
							case "RealInteractivePanel INIT":
								prgElevator.__BB_OBFUSCATOR_99();
								return true;
							case "openCloseX":
								prgElevator.__BB_OBFUSCATOR_59();
								return true;
							default:
								MSG.Aff("InteractiveElement OpenOverridden", prgElevator.osTarget, (MSGcolor)5);
								return true;
							}
						}
					}
					GestionnaireProcedures.__BB_OBFUSCATOR_20();
					return false;
				}
			}
			return true;
		}
	}
}

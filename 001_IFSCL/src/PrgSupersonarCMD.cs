/*
 * Handles "supersonar" console commands only while the CD reader of the OS in use has supersonar
 * content selected, and returns whether the command was consumed.
 */
using IFSCL.Skid;
using IFSCL.Programs;
using IFSCL.RealWorld;

namespace IFSCL
{
	public class PrgSupersonarCMD
	{
		public static bool CheckCMDmultiple(string[] cmdValues, string cutDebut, string cutValeur0)
		{
			if (cutDebut == "supersonar")
			{
				PrgSupersonar a = ProgramsF.GetA_SC<PrgSupersonar>();
				if (ProgramsF.GetAByOS<PrgLecteurCD>(Pupitre.GetCurrentlyUsedOS()).graph.selectedType == CdContentType.supersonar)
				{
					if (cmdValues.Length == 1)
					{
						a.ExecuteOrClose();
						return true;
					}
					if (cmdValues.Length == 2)
					{
						// OnCmd_MinMax gets the first chance at the argument, and stop, exe and
						// the build codes are checked only if it declines.
						if (a.OnCmd_MinMax(cutValeur0, cmdValues.Length))
						{
							return true;
						}
						switch (cutValeur0)
						{
						case "stop":
							a.OnCmd_Stop();
							return true;
						case "exe":
							a.OnCmd_Exe();
							return true;
						default:
							// The first Navskid whose build code equals the argument becomes the
							// target.
							foreach (Navskid n in Navskid.listeNavskid)
							{
								if (cutValeur0 == n.buildCode)
								{
									a.SetTarget(n);
									return true;
								}
							}
							break;
						}
					}
				}
			}
			
			// Reached for other prefixes, unselected content, three or more words, or an unmatched
			// argument.
			return false;
		}
	}
}

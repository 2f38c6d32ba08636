/*
 * Parses the masterc or mastercode console command and dispatches it to the supercomputer's
 * PrgMasterCode. It returns true when the command is consumed and false so other handlers can try.
 * Minimize and maximize arguments are checked first, then a bare command opens or closes the
 * program. A CD whose type has an unsecured software code is refused next, before a numeric glyph
 * search or reset, erase and exe.
 */
using IFSCL.RealWorld;

namespace IFSCL.Programs
{
	public static class PrgMasterCodeCMD
	{
		public static bool CheckCMDmultiple(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0)
		{
			if (cutDebut != "masterc" && cutDebut != "mastercode")
			{
				return false;
			}
			// The command exists only on the supercomputer console, where the program stands; elsewhere it is left for other handlers.
			if (Pupitre.GetCurrentlyUsedOS() != OSTarget.SC)
			{
				return false;
			}
			PrgMasterCode aByOS = ProgramsF.GetA_SC<PrgMasterCode>();
			// The CD reader is looked up on the current OS, which the check above has already
			// pinned to SC.
			CdContentType selectedType = ProgramsF.GetAByOS<PrgLecteurCD>(Pupitre.GetCurrentlyUsedOS()).graph.selectedType;
			if (aByOS.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return true;
			}
			if (cmdValues.Length == 1)
			{
				aByOS.ExecuteOrClose();
				return true;
			}
			// A selected type with a code that is not secured by the master code gets an anomaly
			// query instead; with no code at all, the command proceeds.
			if (SoftwareCode.GetByEnum(selectedType, true) != null && !SoftwareCode.GetByEnum(selectedType, false).securedByMasterCode)
			{
				aByOS.CompositeAnomalyQuery("query_masterCtypeCD");
				return true;
			}
			if (cmdValues.Length == 2)
			{
				if (cutValeur0_isINT)
				{
					// Exclusive bounds: 0, negatives and 9999 or above fall through to false.
					if (cutValeurX0 > 0 && cutValeurX0 < 9999)
					{
						aByOS.SearchGlyph(cutValeurX0);
						return true;
					}
				}
				else
				{
					switch (cutValeur0)
					{
						case "reset":
							aByOS.OnCmd_Reset();
							return true;
						case "erase":
							aByOS.OnCmd_Erase();
							return true;
						case "exe":
							aByOS.OnCmd_Exe();
							return true;
					}
				}
			}
			// Reached by unknown words, out-of-range numbers and three or more arguments.
			return false;
		}
	}
}

/*
 * Handles console commands that begin with "hyperscan" by driving the shared Hyperscan program
 * instance, returning true when the command is consumed and false so other handlers can try it.
 */
using System;
using IFSCL.Programs;
using IFSCL.RealWorld;
using UnityEngine;
using Object = System.Object;

namespace IFSCL
{
	public class PrgHyperscanCMD
	{
		public static bool CheckCMD(string[] cmdValues, string cutDebut, string cutValeur0)
		{
			if (cutDebut != "hyperscan")
			{
				return false;
			}
			// On any OS but SC, installation is checked on the console in use, not on the
			// shared instance driven below.
			if (Pupitre.GetCurrentlyUsedOS() != OSTarget.SC && !Pupitre.GetCurrentlyUsed().GetProgramFRP<PrgHyperscan>().installed)
			{
				return false;
			}
			if (Pupitre.GetCurrentlyUsedOS() == OSTarget.SC && !ProgramsF.GetA_SC<PrgHyperscan>().installed)
			{
				return false;
			}
			PrgHyperscan a_SC = ProgramsF.GetA_SC<PrgHyperscan>();
			// OnCmd_MinMax gets the first chance at the argument, and when it reports handling it
			// nothing below runs.
			if (a_SC.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return true;
			}
			if (cmdValues.Length == 1)
			{
				a_SC.ExecuteOrClose();
				return true;
			}
			if (cmdValues.Length == 2)
			{
				if (a_SC.IsOpen(true))
				{
					if (cutValeur0 == "stop" || cutValeur0 == "reset")
					{
						a_SC.OnCmd_Reset();
						return true;
					}
					if (cutValeur0 == "all")
					{
						a_SC.SelectMode(Continent.none, false, true);
						return true;
					}
					if (cutValeur0 == "exe")
					{
						a_SC.OnCmd_Exe();
						return true;
					}
					// Any other argument is tried as a continent name; an unknown one yields
					// Continent.none and falls through to return false.
					Continent continentByString = PrgHyperscan.GetContinentByString(cutValeur0);
					if (continentByString != Continent.none)
					{
						a_SC.SelectMode(continentByString, false, true);
						return true;
					}
				}
				else
				{
					// While the program is closed, any argument counts as consumed once this
					// message is shown.
					GestionnaireProcedures.Msg_pas_init_sansNom();
					return true;
				}
			}
			// Three or more values end up here.
			return false;
		}
	}
}

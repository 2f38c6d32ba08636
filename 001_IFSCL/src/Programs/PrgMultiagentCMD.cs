/*
 * Dispatches console commands whose first word is multiagent, multiagents or magent to the
 * PrgMultiagent module, returning true once a command is consumed. Min/max and stop run with any
 * CD selected, while the other commands need one of four CD types on the active OS.
 */
namespace IFSCL.Programs
{
	using Debug = UnityEngine.Debug;
	using UnityEngine;

	public class PrgMultiagentCMD
	{
		public static bool CheckCMDmultiple(string[] cmdValues, string cutDebut, string cutValeur0)
		{
			if ((cutDebut == "multiagent" || cutDebut == "multiagents" || cutDebut == "magent"))
			{
				PrgMultiagent module = ProgramsF.GetA_SC<PrgMultiagent>();
				CdContentType selectedCd = ProgramsF.GetAByOS<PrgLecteurCD>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()).graph.selectedType;

				// These are tried before the CD check so they work with any CD.
				if (cmdValues.Length == 2)
				{
					if (module.OnCmd_MinMax(cutValeur0, cmdValues.Length))
						return true;

					if (cutValeur0 == "stop")
					{
						module.OnCmd_Stop();
						return true;
					}
				}

				// Any other CD raises an anomaly query and consumes the command.
				if ((selectedCd != CdContentType.antiXana) && (selectedCd != CdContentType.antiXanaMk2) && (selectedCd != CdContentType.antiXanaMk13) && (selectedCd != CdContentType.marabounta))
				{
					module.CompositeAnomalyQuery("query_multiagentCD");
					return true;
				}

				if (cmdValues.Length == 1)
				{
					module.SetMultiAgentSource(selectedCd);
					module.ExecuteOrClose();
					return true;
				}
				else if (cmdValues.Length == 2)
				{
					if (module.IsOpen(true))
					{
						// These subcommands need virtual transfer mode and otherwise show an
						// anomaly.
						if (cutValeur0 == "etransf" || cutValeur0 == "etransfer" || cutValeur0 == "escan" || cutValeur0 == "evirt")
						{
							if (!VarG.otherData.transferPtcModeVirtual)
							{
								module.CompositeAnomaly(AnomalyString.transferPtcMustBeVirtual);
								return true;
							}
						}

						switch(cutValeur0)
						{
							case "etransf":
							case "etransfer":
								module.OnCmd_Transfer();
								return true;

							case "escan":
								module.OnCmd_Scan();
								return true;

							case "evirt":
								module.OnCmd_Virt();
								return true;
						}
					}
					else
					{
						// The module isn't open, so a message is shown and the command is still
						// consumed.
						GestionnaireProcedures.Msg_pas_init_sansNom();
						return true;
					}
				}
			}

			// Also reached for unknown subcommands or more than two values.
			return false;
		}
	}
}

/*
 * Runs a console-command program that switches the transfer protocols mode between virtual and
 * terrestrial. CheckCMDmultiple claims the command's aliases on the SC console and passes them to
 * ExecuteFromCMD. That method finds the current OS's instance, checks that it is installed and
 * open, and parses the mode argument. SetMode_Virtual then writes the shared VarG.otherData flag
 * and refreshes the window graph. Initialisation must run before the window events, because it
 * sets graph.
 */
using IFSCL.RealWorld;
using UnityEngine;
using IFSCL.UI;

namespace IFSCL.Programs
{
	public class PrgTransferProtocols : ProgramsF
	{
		//---------------------------------------------------------
		//---Graph-----------------------------------------------//
		//---References-------------------------------------//
		public FTransferProtocolsPrefab graph;

		public PrgTransferProtocols(params object[] args) : base(args)
		{
		}

		//---------------------------------------------------------
		//---INIT-------------------------------------------------//
		public override void Initialisation(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			// OnOpenCall and SetMode_Virtual both dereference graph, so they rely on this
			// assignment having run.
			graph = fenetreGameObject.GetComponent<FTransferProtocolsPrefab>();
			
		}

		//---------------------------------------------------------
		//---EVENTS-----------------------------------------------//
		//---Start------------------------------------------//
        public override void OnOpenCall()
        {
			graph.OnOpenStarted();
        }

        public override void OnOpenFinished()
		{
			base.OnOpenFinished();
		}
		//---Close------------------------------------------//
		public override void OnCloseStarted(bool direct = false)
		{
        }

        public override void OnCloseFinished()
		{
			base.OnCloseFinished();
		}
		//---Input------------------------------------------//
		//-SuiteExecution-----------------------------
		public override void SuiteExecution(bool _withErrorMessage = true, bool direct = false)
		{
			base.SuiteExecution(_withErrorMessage, direct);
		}
		//-Execution-------------------------------------							 
		public override void Execution(bool _withErrorMessage = true, bool _direct = false)
		{
			base.Execution(_withErrorMessage, false);
		}


		//---------------------------------------------------------
		//---EXECUTE FUNCTIONS------------------------------------//
		//-By Execution [executeC]-----------------------//
		public static void ExecuteFromCMD(string cutValeur0, string[] cmdValues, string cutValeur1)
		{
            // Picks the instance bound to whichever console OS is in use, so each OS keeps its own
            // installed and open state.
            PrgTransferProtocols prg = ProgramsF.GetAByOS<PrgTransferProtocols>(Pupitre.GetCurrentlyUsedOS());

			if (!prg.installed)
            {
				MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
				return;
			}
            Debug.Log("ExecuteFromCMD");

            // A true result from the min/max argument check ends the command here.
            if (prg.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return;

            // A bare alias with no arguments toggles the window; every other form needs it already
            // open.
            if (cmdValues.Length == 1)
            {
                Debug.Log("try execute/close transfer protocols");
                prg.ExecuteOrClose();
                return;
            }
			else if (!prg.IsOpen(false))
            {
                GestionnaireProcedures.Msg_pas_init_sansNom();
                return;
			}

			// For example, "transfptc mode virtuel" splits into three values with cutValeur0
			// "mode" and cutValeur1 "virtuel", which leads to SetMode_Virtual(true, true); English
			// and French spellings are both accepted.
			if (cmdValues.Length == 3 && cutValeur0 == "mode")
			{
				if (cutValeur1 == "virtual" || cutValeur1 == "virtuel")
					prg.SetMode_Virtual(true, true);
				else if (cutValeur1 == "terrestrial" || cutValeur1 == "terrestre")
					prg.SetMode_Virtual(false, true);
				else
					MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
			}
			else
			{
				// Any other argument count or keyword gets the same grey incorrectValue message.
				MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
			}

		}
		//-By CMD Multiple -----------------------//
		public static bool CheckCMDmultiple(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
            // Any of the four aliases is claimed only on the SC console; elsewhere false lets
            // other programs try the command.
            if (cutDebut == "transfptc" || cutDebut == "tprotocols" || cutDebut == "transferprotocols" || cutDebut == "transfertprotocols")
            {
                if (Pupitre.GetCurrentlyUsedOS() == OSTarget.SC)
                {
                    ExecuteFromCMD(cutValeur0, cmdValues, cutValeur1);
                    return true;
                }
            }
            return false;
		}

        //---------------------------------------------------------
        //---CMD FUNCTIONS----------------------------------------//
        //---Set Functions----------------------//
        public void SetMode_Virtual(bool onOff, bool withMSG)
        {
            // The message shows only when the mode actually changes, so repeating the current mode
            // prints nothing; the graph refresh and history log below still run.
            if (withMSG && VarG.otherData.transferPtcModeVirtual != onOff)
            {
                if (onOff) Aff("transfptc_virtual", MSGcolor.blue);
                else Aff("transfptc_terrestrial", MSGcolor.blue);
            }
            // This flag lives in shared global data, not on the instance, so every reader of
            // VarG.otherData sees the new mode.
            VarG.otherData.transferPtcModeVirtual = onOff;
            graph.UpdateOnChange(false);
            graph.LogHistory("");
        }

		//---------------------------------------------------------
	}
}

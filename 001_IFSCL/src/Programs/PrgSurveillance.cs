/*
 * Surveillance window program. The surv or surveillance command toggles or resizes it on the
 * console's current OS, and opening and closing set its animator speed. BTN routes panel buttons
 * either to a placeholder popup or to the GMap program.
 */
using UnityEngine;
using UnityEngine.UI;
using IFSCL.UI;
using IFSCL.VirtualWorld;

namespace IFSCL.Programs
{
	public class PrgSurveillance : ProgramsF
	{
		//------------------------------------------------------------------------------------------------

		public FSurveillancePrefab graph;
		
		public bool modele3Dplay = true;

		//------------------------------------------------------------------------------------------------

		public PrgSurveillance(params object[] args) : base(args)
		{

		}

		//------------------------------------------------------------------------------------------------

		public override void Initialisation(FContentPrefab fenetreGameObject)
		{
			base.Initialisation ( fenetreGameObject );

			graph = fenetreGameObject.GetComponent<FSurveillancePrefab> ();
		}

		//------------------------------------------------------------------------------------------------

		public static bool CheckCMDmultiple ( string[] cmdValues, string cutDebut, string cutValeur0 )
		{
			
			// Only the current OS's instance is used. Other words, an uninstalled program and
			// unhandled sub-commands return false. Unlike the connect command, a bare word toggles
			// the window before the min/max check.
			if (cutDebut == "surv" || cutDebut == "surveillance")
			{
				PrgSurveillance prg =ProgramsF.GetAByOS<PrgSurveillance>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()) ;if (!prg.installed) { return false; }
				
				if(cmdValues.Length == 1)
				{
					prg.ExecuteOrClose();
					return true;
				}

				if(prg.OnCmd_MinMax(cutValeur0, cmdValues.Length)) { return true; }
			}
			return false;
		}

		//------------------------------------------------------------------------------------------------

		public override bool CanCloseOnFenleren () { return false; }


		//------------------------------------------------------------------------------------------------

		public override void OnOpenFinished()
		{
			// Runs the animator at half speed while open. The speed is set before the base
			// OnOpenFinished runs.
			graph.anim.speed = 0.5f;

			base.OnOpenFinished();
		}

		//------------------------------------------------------------------------------------------------

		public override void OnCloseStarted(bool direct = false)
		{
			// Freezes the animation as soon as closing starts.
			graph.anim.speed = 0;
		}

		//------------------------------------------------------------------------------------------------

		public void BTN(uint num)
		{
			PlayOneShot(BanqueSonore.instance.data.sonKadikeonButton);

			// Buttons 0 to 3 each show the same future-only popup, and 4 opens the GMap program.
			// Any other number only plays the click sound.
			switch (num)
			{
			    case 0:
				    PopupManager.DisplayFutureOnlyPopup();
				    break;
			    case 1:
				    PopupManager.DisplayFutureOnlyPopup();
				    break;
			    case 2:
				    PopupManager.DisplayFutureOnlyPopup();
				    break;
			    case 3:
				    PopupManager.DisplayFutureOnlyPopup();
				    break;
			    case 4:
				    ProgramsF.GetA_SC<PrgGMap> ().Execution (true);
				    break;
			}
		}
		//------------------------------------------------------------------------------------------------
		
	}
}

/*
 * Tower data-flux window that fills a bar every frame while its interval timer runs. Once the bar
 * is full, it turns the data sphere off, announces the disconnection, clears the user and closes
 * itself.
 */
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
	public class PrgTowerDataFlux : Generic_PrgDataFlux
	{
		
		public PrgTowerDataFlux ( params object[] args ) : base ( args ) { }


		//------------------------------------------------------------------------------------------------

		public override void Initialisation ( FContentPrefab fenetreGameObject )
		{
			base.Initialisation ( fenetreGameObject );
			graph = fenetreGameObject.GetComponent<FGenericDataFluxPrefab> ();
			graph.waitText.text = "...";
		}
		
		//------------------------------------------------------------------------------------------------
		public override void OnOpenStarted()
		{
			base.OnOpenStarted();
			CompositeDetailled("connectionEstablished", this);
		}
		
		//------------------------------------------------------------------------------------------------

		public override void UpdateTimersFast()
		{
			// Does nothing while closed or idle. Cancels the flux if no user is set.
			if(!IsOpen( true))       { return;	}
			if(!T_DataFluxInterval.IsRunning()) { return; }
			if(currentUser == null) { CancelFlux (); return;}

			if (config == DataFluxConfig.standard) {
				if (currentUser.IsNamed(Lex.buss)) {
					// A user named buss fills 1.5 times faster. Example: with fluxSpeed 0.2 it
					// gains 0.3 per second and fills in about 3.3 s instead of 5.
					graph.fillBar.fillAmount += fluxSpeed * 1.5f * Time.deltaTime;
				} else {
					graph.fillBar.fillAmount += fluxSpeed * Time.deltaTime;
				}

				if (graph.fillBar.fillAmount < 1) { return; }
				// Clamped so the last frame's overshoot never shows above full.
				graph.fillBar.fillAmount = 1;
				AbstractVirtualWorld.instance.SetDataSphere( false);
				T_DataFluxInterval.Stop();

				CompositeDetailled("disconnected", this);
				SetCurrentUser(null);
				this.CloseWin();
			}
		}
	}
}

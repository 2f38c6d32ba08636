/*
 * Runs a window that shows way tower info cards. Initialisation must run first, since it binds
 * graph, which every other method uses. Opening fills eight cards and refreshes the display, and
 * tower status changes or new sectors refresh it again while the window is open.
 */
using UnityEngine;
using IFSCL;
using IFSCL.Programs;
using UnityEngine.Events;
using UnityEngine.UI;


namespace EVVANO.Programs
{
    public class PrgWayTower : ProgramsF
    {
		public FWayTowerPrefab graph;


        /// <summary>
        /// Initialize new instance of <see cref="Programs.PrgWayTower"/>.
        /// </summary>
        /// <param name="args"> Array of arguments to pass to instance. </param>
        public PrgWayTower(params object[] args) : base(args) { }


		public override void OnCloseStarted(bool direct = false){}


		public void OnTowerStatusChanged()
		{
			// Skips the refresh while the window isn't open.
			if (IsOpen(false))
			{
				graph.ForceUpdate2();
				graph.ForceUpdate();
				graph.ForceUpdate2();
				graph.UpdateTXT();
			}
		}


		public override void OnOpenStarted()
		{
			graph.ForceUpdate2();
			graph.ForceUpdate();
			graph.UpdateTXT();
		}


        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FWayTowerPrefab>();
        }


        /// <summary>
        /// A new sector gets the same refresh as a tower status change.
        /// </summary>
        public void OnSectorCreated()
		{
			OnTowerStatusChanged();
		}
        

        public override void Execution(
			bool _withErrorMessage = true,
			bool _direct = false)
		{
			// Only a Closed window is opened; any other state shows the already-open message in
			// blue.
			if(etat == OpenCloseStatus.Closed)
			{
				OpenWin(_withErrorMessage, _direct);
			}
			else
			{
				AffDejaOuvert(MSGcolor.blue);
			}
		}


        /// <summary>
        /// Each of the four sectors fills two cards, once with true and once with false, at fixed
        /// indices 0 to 7.
        /// </summary>
        public override void OnOpenCall()
        {
            graph.infoCards[0].SetupWayTower(VarG.banquise, false);
            graph.infoCards[1].SetupWayTower(VarG.montagne, true);
            graph.infoCards[2].SetupWayTower(VarG.montagne, false);
            graph.infoCards[3].SetupWayTower(VarG.foret, true);
            graph.infoCards[4].SetupWayTower(VarG.foret, false);
            graph.infoCards[5].SetupWayTower(VarG.desert, true);
            graph.infoCards[6].SetupWayTower(VarG.desert, false);
            graph.infoCards[7].SetupWayTower(VarG.banquise, true);
        }
	}

}

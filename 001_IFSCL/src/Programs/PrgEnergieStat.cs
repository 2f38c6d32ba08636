/*
 * Drives an energy statistics window. Initialisation binds the window's FEnergieStatPrefab and
 * gathers its four energy blocs. Opening clears their gauges and starts a repeating timer, and
 * closing stops it. On each tick while open, the current energy rate, as a percentage of the
 * initial rate, feeds every bloc's gauges.
 */
using System.Collections.Generic;
using UnityEngine;
using IFSCL;


namespace IFSCL.Programs
{
    public class PrgEnergieStat : ProgramsF
    {
        public List<BlocEnergie> listeBlocs = new List<BlocEnergie>();
        public List<int> separationTAUXenergie = new List<int>();

        public MainTimer T_Update = new MainTimer(0.01f);

		public FEnergieStatPrefab graph;

		//_____________________________________________________________________________________________________________________________________________

		public PrgEnergieStat(params object[] args) : base(args) {}

		//_____________________________________________________________________________________________________________________________________________


		public override void Initialisation(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			
			// graph must be bound first, because every later hook reads its blocs, overlay and
			// text from it.
			graph = fenetreGameObject.GetComponent<FEnergieStatPrefab>();

			listeBlocs.Clear();
			listeBlocs.AddMany(graph.blocEnergie0, graph.blocEnergie1, graph.blocEnergie2, graph.blocEnergieUse);
			separationTAUXenergie.Clear();
			separationTAUXenergie.AddMany(150,100, 0);
			listeBlocs[0].Initialiser(40, 300);
			listeBlocs[1].Initialiser(25, 100);
			listeBlocs[2].Initialiser(10, 50);

			graph.displayTXT.text = MSG.GetWord("displayValues");
		}

		public override void OnOpenCall()
		{
			T_Update.Start();
			Debug.Log("START UPDATING");
		}

		public override void OnOpenStarted()
		{
			foreach (var itemBlocs in listeBlocs)
			{
				itemBlocs.jauges.Raz();
				itemBlocs.DisplayEnergyBlocNames(false);
			}
			graph.overblock.DisplayEnergyOverBlocNames(false);
			graph.overblock.SetupContent();
		}

		public override void OnCloseFinished()
		{
			T_Update.Stop();
			base.OnCloseFinished();
		}

		public void OnEnergieChanged()
		{
			// Rebuilds happen only while the window is open.
			if (IsOpen(false))
			{
				graph.Anm_ForceRebuild();
			}
		}

		//_____________________________________________________________________________________________________________________________________________


		public override void UpdateTimers()
		{
			if (IsOpen(false) && T_Update.IncrementReach())
			{
				// The float cast avoids integer division: a current rate of 75 against an initial
				// 150 gives 50 rather than 0.
				int taux = Mathf.FloorToInt(Camps.jeremie.energyProvider.tauxACTUEL / (float)Camps.jeremie.tauxEnergieInitial * 100);
				// A negative current rate is clamped to zero here.
				if (taux < 0)
				{
					taux = 0;
				}
				foreach (var itemBlocs in listeBlocs)
				{
					// Each bloc gets the percentage minus its own offset, so with taux 50 and
					// decalageBarres 30 its gauges receive 20.
					itemBlocs.jauges.UpdateJaugesValue(taux - itemBlocs.decalageBarres);
				}
				// This second loop runs the cross checks only after every bloc's gauges hold this
				// tick's value.
				foreach (var itemBlocs in listeBlocs)
				{
					itemBlocs.CheckCrossDisplay();
				}
			}
		}
	}
}

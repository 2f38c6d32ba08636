using System;
using System.Collections.Generic;
using UnityEngine;


namespace IFSCL.RealWorld
{
	
	public class NuclearDisplay : MonoBehaviour
	{
		
		/// <summary>
		/// Static registry filled by Start and shared by every display; Raz_FromRestart empties it
		/// so displays registered before a restart are dropped.
		/// </summary>
		public static List<NuclearDisplay> listeDisplays = new List<NuclearDisplay>();

		
		public static void Raz_FromRestart()
		{
			listeDisplays.Clear();
		}

		
		public static void UpdateAll()
		{
			foreach (NuclearDisplay item in listeDisplays)
			{
				item.UpdateDisplay();
			}
		}

		
		private void UpdateDisplay()
		{
			float maxEnergy = 0f;
			// Outside play mode the reading comes from TESTVALUE; in play, the derivateur reads 0
			// while nothing is spawned.
			switch (energyOrigin)
			{
				case NuclearEnergyOrigin.sc:
					maxEnergy = ScBattery.maxEnergyValue;
					if (Application.isPlaying)
					{
						latestValue = ScBattery.nuclearEnergy;
					}
					else
					{
						latestValue = TESTVALUE;
					}

					break;
				case NuclearEnergyOrigin.derivateur:
					maxEnergy = CasqueNeuronal.maxEnergyValue;
					if (Application.isPlaying)
					{
						if (SupercalculateurLocManager.instance.scDerivateur.spawnedItem != null)
							latestValue = CasqueNeuronal.GetEnergyValue();
						else
							latestValue = 0f;
					}
					else
					{
						latestValue = TESTVALUE;
					}

					break;
			}

			for (int i = 0; i < displayCubes.Length; i++)
			{
				// Cube i lights when the reading exceeds i/N of the maximum: with 4 cubes, max 100
				// and reading 60, thresholds 0, 25, 50, 75 light three; a reading of 0 lights
				// none.
				displayCubes[i].SetActive(latestValue > (float) i / displayCubes.Length * maxEnergy);
			}
		}

		
		public void Start()
		{
			// Prevents double registration, so UpdateAll refreshes each display once.
			if (!listeDisplays.Contains(this))
			{
				listeDisplays.Add(this);
			}

			UpdateDisplay();
		}

		public NuclearEnergyOrigin energyOrigin;
		public float                TESTVALUE;
		public float                latestValue;

		public GameObject[] displayCubes = new GameObject[0];
    }
}

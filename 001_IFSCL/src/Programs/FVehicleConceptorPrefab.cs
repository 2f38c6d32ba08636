/*
 * Holds the looping audio source for the vehicle conceptor window on top of FContentPrefab.
 */
using UnityEngine;


namespace IFSCL.Programs
{
	public class FVehicleConceptorPrefab : FContentPrefab
	{
		public AudioSource audioSourceLoop;

		void Update()
		{
			if (!VarG.modePause && !RAZ.restarting)
			{
				if (GameScene.initEnd)
				{

				}
			}
		}
	}
}

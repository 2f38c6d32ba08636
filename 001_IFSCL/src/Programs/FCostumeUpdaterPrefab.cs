/*
 * Holds the costume updater window's UI and 3D references; on open it stops the loop sound, hides
 * the 3D asset and calls CheckRtCam_Visibility.
 */
using IFSCL.AbstractWorld;
using UnityEngine;

namespace IFSCL.Programs
{
	public class FCostumeUpdaterPrefab : FContentPrefab
	{
		public Animator mainAnimator;
		public AudioSource audioSourceLoop;
		public TMPro.TextMeshProUGUI stepNameTXT;
		public TMPro.TextMeshProUGUI characterName;

		public CostumeUpdater3D asset3D;

		public void OnOpenCall()
		{
			audioSourceLoop.Stop();
			asset3D.Show(false);
			asset3D.CheckRtCam_Visibility();
		}
	}
}

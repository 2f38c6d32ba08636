/*
 * Holds the brain analyzer window's animators and text fields. Each frame, unless the application
 * is quitting or restarting, it checks the SC instance of PrgVBrainAnalyzer. If that window is
 * open while selectedLW is null or its IsVirt() is false, it closes the window.
 */
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
	public class FVBrainAnalyzerPrefab : FContentPrefab
	{
		public GameObject xanaLogo;
		public Text memoryTextField;
		public Text blueTextField;
		public Animator timerAnimator;
		public AudioSource loopAudioSource;
		
		public Animator animator;
		public Animator brainAnimator;
		public Animator brainGaugeAnimator;
		public Animator miniBrainAnimator;
		public Animator miniBrainAnimator1;
		public Animator miniBrainAnimator2;
		public Animator miniBrainAnimator3;

		public void Update()
		{
			if (VarG.isQuittingApplication || RAZ.restarting)
				return;
			if (ProgramsF.GetAByOS<PrgVBrainAnalyzer>(OSTarget.SC).IsOpen(true))
			{
				if (ProgramsF.GetAByOS<PrgVBrainAnalyzer>(OSTarget.SC).selectedLW == null || !ProgramsF.GetAByOS<PrgVBrainAnalyzer>(OSTarget.SC).selectedLW.IsVirt())
					ProgramsF.GetAByOS<PrgVBrainAnalyzer>(OSTarget.SC).CloseWin(false);
			}
		}

		/// <summary>
		/// Switches the main brain animator and all four mini brain animators together.
		/// </summary>
		public void EnableBrainAnimators(bool onOff)
		{
			brainAnimator.enabled = onOff;
			miniBrainAnimator.enabled = onOff;
			miniBrainAnimator1.enabled = onOff;
			miniBrainAnimator2.enabled = onOff;
			miniBrainAnimator3.enabled = onOff;
		}

		public void DBG_Increment()
		{
			LyokoGuerrier lw = ProgramsF.GetAByOS<PrgVBrainAnalyzer>(OSTarget.SC).selectedLW;
			// Adds 1000 to memoire and clamps the result to 0..9999, so 9500 becomes 9999.
			if (lw != null)
				lw.memoire = Mathf.Clamp((lw.memoire = lw.memoire + 1000), 0, 9999);
		}
	}
}

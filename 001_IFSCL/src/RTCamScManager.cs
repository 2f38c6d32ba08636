/*
 * Plays camera effect animations on the attached Animator through the static Instance set in
 * Awake. Each effect enables the Animator and restarts its named state from normalized time 0, and
 * the glitch effects add a sound. playShutdownAnim is true from the start of the shutdown glitch
 * until OnAnimCamGlitchShutdownEnded, RAZ_FromRestart or another effect clears it.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using JetBrains.Annotations;
using IFSCL.VirtualWorld;

namespace IFSCL
{
	[RequireComponent (typeof (Animator))]
	public class RTCamScManager : MonoBehaviour {

		public static RTCamScManager Instance;
		
		public Animator animator;
		public bool playShutdownAnim;
		

		public void Awake () {
			Instance = this;
			playShutdownAnim = false;
		}

		public void AnimCamGameOver () {
			animator.enabled = true;
			animator.Play("CamEndGameAnm", -1 , 0f);
			playShutdownAnim = false;
		}
		
		public void AnimCamGresillement () {
			animator.enabled = true;
			animator.Play("MainCamGresillement", -1 , 0f);
			playShutdownAnim = false;
		}

		public void AnimCamGlitchReboot () {
			animator.enabled = true;
			BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.sonRebootDistorsion, OSTarget.SC);
			animator.Play("CamRebootAnm", -1 , 0f);
			playShutdownAnim = false;
		}

		public void AnimCamGlitchShutdown () {
			playShutdownAnim = true;
			animator.enabled = true;
			// Integer Random.Range excludes the upper bound, so it returns 1, 2 or 3 and one of
			// the three shutdown sounds always plays.
			switch (Random.Range (1,4)) {
				case 1:
					BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.shutdownGlitch, OSTarget.SC);
					break;
				case 2:
					BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.shutdownGlitch2, OSTarget.SC);
					break;
				case 3:
					BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.shutdownGlitch3, OSTarget.SC);
					break;
				default:
					break;
			}
			animator.Play("CamShutdownGlitchAnm", -1 , 0f);
		}

		/// <summary>
		/// Uses the same sound choice as the shutdown glitch, but leaves playShutdownAnim
		/// unchanged.
		/// </summary>
		public void AnimCamGlitchFenleren () {
			animator.enabled = true;
			switch (Random.Range (1,4)) {
				case 1:
					BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.shutdownGlitch, OSTarget.SC);
					break;
				case 2:
					BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.shutdownGlitch2, OSTarget.SC);
					break;
				case 3:
					BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.shutdownGlitch3, OSTarget.SC);
					break;
				default:
					break;
			}
			animator.Play("CamFenlerenGlitchAnm", -1 , 0f);
		}


		public void OnAnimCamGlitchShutdownEnded()
		{
			playShutdownAnim = false;
		}


		/// <summary>
		/// On restart, disables the Animator and clears the flag. The next effect turns the
		/// Animator back on.
		/// </summary>
		public static void RAZ_FromRestart() {
			if (Instance) {
				Instance.animator.enabled = false;
				Instance.playShutdownAnim = false;
			}
		}

		
		[UsedImplicitly]
		public void AnmCallSecondRebootWave()
		{
			VarG.scLyoko.CallRebootWave(true);
		}
		
	}
}

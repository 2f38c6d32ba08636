/*
 * Drives the camera Animator's glitch, shutdown, game-over and reboot clips, each restarted from
 * time zero after re-enabling the Animator. playShutdownAnim is set only by AnimCamGlitchShutdown
 * and cleared by the other clips, the end callback or RAZ_FromRestart. Awake publishes the static
 * Instance that RAZ_FromRestart uses. CallRebootWaves fires the first reboot wave and a coroutine
 * fires the second nine seconds later.
 */
using System.Collections;
using UnityEngine;

namespace IFSCL;

[RequireComponent(typeof(Animator))]
public class ScCamAnimator : MonoBehaviour
{
	public static ScCamAnimator Instance;

	public Animator animator;

	public bool playShutdownAnim;

	public void AnimCamGresillement()
	{
		animator.enabled = true;
		animator.Play("MainCamGresillement", -1, 0f);
		playShutdownAnim = false;
	}

	public void CallRebootWaves()
	{
		VarG.scLyoko.CallRebootWave(part2: false);
		StartCoroutine(DelaySecondWave());
	}

	public void AnmCallSecondRebootWave()
	{
		VarG.scLyoko.CallRebootWave(part2: true);
	}

	public static void RAZ_FromRestart()
	{
		// Unity's bool conversion is false for both a null and a destroyed Instance.
		if ((bool)Instance)
		{
			Instance.animator.enabled = false;
			Instance.playShutdownAnim = false;
		}
	}

	public void AnimCamGlitchFenleren()
	{
		animator.enabled = true;
		// The int overload excludes the upper bound, so num is 1, 2 or 3 and exactly one glitch
		// sound plays.
		int num = UnityEngine.Random.Range(1, 4);
		if (num == 1)
		{
			BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.shutdownGlitch, OSTarget.SC);
		}
		if (num == 2)
		{
			BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.shutdownGlitch2, OSTarget.SC);
		}
		if (num == 3)
		{
			BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.shutdownGlitch3, OSTarget.SC);
		}
		animator.Play("CamFenlerenGlitchAnm", -1, 0f);
	}

	public void AnimCamGameOver()
	{
		animator.enabled = true;
		animator.Play("CamEndGameAnm", -1, 0f);
		playShutdownAnim = false;
	}

	public void AnimCamGlitchShutdown()
	{
		playShutdownAnim = true;
		animator.enabled = true;
		int num = UnityEngine.Random.Range(1, 4);
		if (num == 1)
		{
			BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.shutdownGlitch, OSTarget.SC);
		}
		if (num == 2)
		{
			BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.shutdownGlitch2, OSTarget.SC);
		}
		if (num == 3)
		{
			BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.shutdownGlitch3, OSTarget.SC);
		}
		animator.Play("CamShutdownGlitchAnm", -1, 0f);
	}

	public void OnAnimCamGlitchShutdownEnded()
	{
		playShutdownAnim = false;
	}

	public IEnumerator DelaySecondWave()
	{
		yield return new WaitForSeconds(9f);
		// Skips the second wave if a restart began during the nine-second wait.
		if (!RAZ.restarting)
		{
			VarG.scLyoko.CallRebootWave(part2: true);
		}
	}

	public void Awake()
	{
		Instance = this;
		playShutdownAnim = false;
	}

	public void AnimCamGlitchReboot()
	{
		animator.enabled = true;
		BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.sonRebootDistorsion, OSTarget.SC);
		animator.Play("CamRebootAnm", -1, 0f);
		playShutdownAnim = false;
	}
}

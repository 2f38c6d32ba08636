/*
 * One calibration gauge: a fill bar, a target marker placed at lockTarget, and a charging
 * animation whose events report the current block through AnmSetCurrent. Load picks a random
 * target and starts the tweens. The player locks by calling LockCRD while the animated block
 * equals the target. A miss flashes an alert and restarts the animation. Unload empties the bar
 * and then invokes its callback.
 */
using DG.Tweening;
using JetBrains.Annotations;
using System.Collections;
using UnityEngine;

namespace IFSCL.RealWorld.Holosocle
{
	public class HolosocleUIGauge : MonoBehaviour
	{
		public RectTransform bar;
		public RectTransform barAlert;
		public UnityEngine.UI.Image chargingBar;
		public float fillSpeed = 5;
		public float lockAnimRepeat = 3;
		public int lockTarget;
		public int currentAnimBlock;
		public Animator chargingBarAnimator;

		/// <summary>
		/// Marker x positions indexed by block. Targets only use indices 2 to 8, while the alert
		/// may be placed at any current block.
		/// </summary>
		public static float[] xPos = { -18, -18f, -13.9f, -10f, -6.1f, -2f, 2f, 6.2f, 10f, 13.9f, 18.5f };
		public int ID;

		public bool locked;

		public void Awake()
		{
			// Unloading with no callback makes the gauge start hidden, empty and unlocked.
			Unload(null);
			chargingBarAnimator.SetBool("holopanel", true);
		}

		[UsedImplicitly]
		public void AnmSetCurrent(int a)
		{
			currentAnimBlock = a;
		}

		public void Load()
		{
			locked = false;
			chargingBar.GetComponent<Animator>().speed = 1f;
			bar.gameObject.SetActive(true);
			chargingBarAnimator.SetBool("holopanel", true);
			// Integer Random.Range excludes its upper bound, so targets are 2 to 8.
			lockTarget = Random.Range(2, 9);
			chargingBar.fillAmount = 0;
			currentAnimBlock = 0;
			// Animation phase and tween delays are staggered by ID. For example, ID 2 starts at
			// normalized time 0.2, with a fill delay of 1.4 s and a marker delay of 0.9 s.
			chargingBarAnimator.Play("lecteurBarresAnmHoloPanel", -1, ID / 10f);

			chargingBar.DOKill();
			chargingBar.DOFillAmount(1, fillSpeed).SetSpeedBased().SetDelay(1 + ID / 5f);

			bar.DOKill();
			bar.anchoredPosition = new Vector2(xPos[0], bar.anchoredPosition.y);
			bar.DOAnchorPos(new Vector2(xPos[lockTarget], bar.anchoredPosition.y), fillSpeed).SetSpeedBased().SetDelay(0.5f + ID / 5f);
			HolosocleManager.instance.panel.CheckAudioLoop();
		}

		public void Unload(UnityEngine.Events.UnityAction onComplete)
		{
			locked = false;

			chargingBar.GetComponent<Animator>().speed = 0f;
			bar.gameObject.SetActive(false);
			barAlert.gameObject.SetActive(false);

			chargingBar.DOKill();
			chargingBar.DOFillAmount(0, fillSpeed).SetSpeedBased().OnComplete(() =>
			{
				onComplete?.Invoke();
			});

			currentAnimBlock = 0;
			HolosocleManager.instance.panel.CheckAudioLoop();
		}

		/// <summary>
		/// Flashes the alert at the missed block lockAnimRepeat times, 0.4 s per flash (3 repeats
		/// take 1.2 s), then restarts the animation from block 0. The animator stays stopped
		/// meanwhile.
		/// </summary>
		public IEnumerator TryLockAnim()
		{
			barAlert.anchoredPosition = new Vector2(xPos[currentAnimBlock], bar.anchoredPosition.y);

			chargingBar.GetComponent<Animator>().speed = 0f;

			for (int lt = 0; lt < lockAnimRepeat; lt++)
			{
				barAlert.gameObject.SetActive(true);
				yield return new WaitForSeconds(0.2f);
				barAlert.gameObject.SetActive(false);
				yield return new WaitForSeconds(0.2f);
			}

			currentAnimBlock = 0;
			chargingBarAnimator.Play("lecteurBarresAnmHoloPanel", -1, 0f);
			chargingBar.GetComponent<Animator>().speed = 1f;
			HolosocleManager.instance.panel.CheckAudioLoop();
		}

		public bool LockCRD()
		{
			// While the animator is stopped, after a lock or during a miss flash, a call only
			// reports the comparison; during a flash it returns false because the missed block
			// differs from the target.
			if (chargingBar.GetComponent<Animator>().speed == 0f)
			{
				return lockTarget == currentAnimBlock;
			}

			if (lockTarget != currentAnimBlock)
			{
				StartCoroutine(TryLockAnim());
				HolosocleManager.instance.panel.PlaySound(HolosocleManager.instance.panel.lockFailed);
			}
			else
			{
				chargingBar.GetComponent<Animator>().speed = 0f;
				locked = true;
				HolosocleManager.instance.panel.PlaySound(HolosocleManager.instance.panel.lockSuccess);
			}

			HolosocleManager.instance.panel.CheckAudioLoop();

			return lockTarget == currentAnimBlock;
		}
	}
}

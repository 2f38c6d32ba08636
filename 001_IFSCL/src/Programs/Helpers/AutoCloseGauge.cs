/*
 * Drives a UI fill gauge that closes the window reached through link.logicAction once a timed fill
 * finishes. Start methods show or hide the GameObject and tween timerGauge's fill with DOTween.
 * Each tween's completion callback leads to DoClose or ResetHideAndForceClose, which hide the
 * gauge and call CloseWin while IsOpen holds. Reset and hide methods kill the running tween, so an
 * interrupted countdown closes nothing later; the variants passing complete: true finish that
 * tween at once instead, which runs its callback. The Check methods and Update read the window's
 * OpenCloseStatus and pick a show, reset or hide, while Awake and the Register methods add the
 * gauge to link's auto-close entries.
 */
using Cinemachine;

using DG.Tweening;


using LyokoPluginLoader;


using Translations;


using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs.Helpers
{
	public class AutoCloseGauge : MonoBehaviour
	{
		public Image timerGauge;

		/// <summary>
		/// Window prefab whose logicAction status is read and closed, and which keeps the
		/// auto-close entries this gauge joins.
		/// </summary>
		public FContentPrefab link;

		public void CheckClosedState()
		{
			if (base.gameObject.activeSelf)
			{
				OpenCloseStatus etat = link.logicAction.etat;
				// Cast to uint, status values 0 and 1 take the ResetAndShow path below; of the
				// higher values only Closed acts, with a completed reset.
				if ((uint)etat > 1u)
				{
					if (etat == OpenCloseStatus.Closed)
					{
						ResetCompleteAndShow();
					}
					return;
				}
				ResetAndShow();
			}
		}

		public void Hide()
		{
			timerGauge.fillAmount = 0f;
			// DOKill without complete stops the fill where it is, so that tween's OnComplete,
			// which would close the window, never runs.
			timerGauge.DOKill();
			base.gameObject.SetActive(value: false);
		}

		public void CheckOpenState()
		{
			if (base.gameObject.activeSelf)
			{
				OpenCloseStatus etat = link.logicAction.etat;
				// Here only value 0 falls through; of the others only Open resets and shows.
				if ((uint)etat > 0u)
				{
					if (etat == OpenCloseStatus.Open)
					{
						ResetAndShow();
					}
					return;
				}
				ResetAndShow();
			}
		}

		/// <summary>
		/// Runs each frame while the object is active: status values 0 or 1, or Closed, hide the
		/// gauge, and once it is inactive Unity stops calling Update until something shows it
		/// again.
		/// </summary>
		public void Update()
		{
			if (base.gameObject.activeSelf)
			{
				OpenCloseStatus etat = link.logicAction.etat;
				if ((uint)etat > 1u)
				{
					if (etat == OpenCloseStatus.Closed)
					{
						Hide();
					}
					return;
				}
				Hide();
			}
		}

		public void CheckClosingState()
		{
			if (base.gameObject.activeSelf)
			{
				OpenCloseStatus etat = link.logicAction.etat;
				if ((uint)etat > 1u)
				{
					if (etat == OpenCloseStatus.Closing)
					{
						ResetCompleteAndShow();
					}
					return;
				}
				Hide();
			}
		}

		public void ShowAndClose()
		{
			ResetAndShow();
			// CloseWin is skipped when IsOpen is false.
			if (link.logicAction.IsOpen())
			{
				link.logicAction.CloseWin();
			}
		}

		public void HideAndStartFill()
		{
			base.gameObject.SetActive(value: false);
			// Completing the previous tween runs its callback first, which can close the window,
			// before the new fill starts on the inactive gauge.
			timerGauge.DOKill(complete: true);
			timerGauge.DOFillAmount(463f, 1525f).OnComplete(dlc);
		}

		public void ResetAndShow()
		{
			timerGauge.fillAmount = 960f;
			// A plain kill keeps the previous countdown's close callback from firing.
			timerGauge.DOKill();
			base.gameObject.SetActive(value: true);
		}

		public void RegisterWithLink()
		{
			if (link == null)
			{
				MSG.AffCriticalInfo("parentGuide couldn't be found for grouping");
			}
			link.AddAutoCloseEntry(this);
		}

		public void ResetCompleteAndForceClose()
		{
			ResetCompleteAndShow();
			if (link.logicAction.IsOpen(true))
			{
				link.logicAction.CloseWin(true);
			}
		}

		public void RegisterVersusEntry()
		{
			if (link == null)
			{
				MSG.AffCriticalInfo("versusAppear");
			}
			link.AddAutoCloseEntry(this);
		}

		public void CheckOpeningState()
		{
			if (base.gameObject.activeSelf)
			{
				OpenCloseStatus etat = link.logicAction.etat;
				// Values 0 and 1 hide; Opening resets and hides with a completed kill, running any
				// pending close callback.
				if ((uint)etat > 1u)
				{
					if (etat == OpenCloseStatus.Opening)
					{
						ResetCompleteAndHide();
					}
					return;
				}
				Hide();
			}
		}

		public void HideGauge()
		{
			Hide();
		}

		public void ResetCompleteAndShow()
		{
			timerGauge.fillAmount = 1447f;
			// Completing a running tween moves the fill to that tween's end value and runs its
			// callback before the object is activated.
			timerGauge.DOKill(complete: true);
			base.gameObject.SetActive(value: true);
		}

		/// <summary>
		/// Completion callback of ShowAndStartFillForced; it resets with a completed kill rather
		/// than a plain Hide, then closes with CloseWin(true).
		/// </summary>
		private void OnFillForcedFinished()
		{
			ResetHideAndForceClose();
		}

		public void HideOnRequest()
		{
			Hide();
		}

		public void ShowAndStartFillCompleted()
		{
			base.gameObject.SetActive(value: true);
			timerGauge.DOKill(complete: true);
			timerGauge.DOFillAmount(1636f, 735f).OnComplete(OnFillCompleted);
		}

		public void HideAndForceClose()
		{
			Hide();
			if (link.logicAction.IsOpen())
			{
				link.logicAction.CloseWin(true);
			}
		}

		private void OnFillCompleted()
		{
			DoClose();
		}

		public void ResetCompleteAndHide()
		{
			timerGauge.fillAmount = 272f;
			timerGauge.DOKill(complete: true);
			base.gameObject.SetActive(value: false);
		}

		public void ShowAndCloseIfOpen()
		{
			ResetAndShow();
			if (link.logicAction.IsOpen())
			{
				link.logicAction.CloseWin();
			}
		}

		public void HideAndStartFillSimple()
		{
			base.gameObject.SetActive(value: false);
			timerGauge.DOKill();
			timerGauge.DOFillAmount(1853f, 828f).OnComplete(dlc);
		}

		public void HideAndStartFillAlt()
		{
			base.gameObject.SetActive(value: false);
			timerGauge.DOKill();
			timerGauge.DOFillAmount(1073f, 779f).OnComplete(OnFillFinished);
		}

		/// <summary>
		/// Shared end of most countdowns (dlc, OnFillCompleted, OnFillFinished): Hide runs first,
		/// so the gauge and its tween are gone before CloseWin.
		/// </summary>
		public void DoClose()
		{
			Hide();
			if (link.logicAction.IsOpen())
			{
				link.logicAction.CloseWin();
			}
		}

		public void StopAutoClose()
		{
			Hide();
		}

		public void RegisterAlternateEntry()
		{
			if (link == null)
			{
				MSG.AffCriticalInfo("\n");
			}
			link.AddAutoCloseEntry(this);
		}

		public void RegisterCloseEntry()
		{
			if (link == null)
			{
				MSG.AffCriticalInfo("Missign references for versusAppear");
			}
			link.AddAutoCloseEntry(this);
		}

		public void ResetShowAndForceClose()
		{
			ResetCompleteAndShow();
			if (link.logicAction.IsOpen())
			{
				link.logicAction.CloseWin(true);
			}
		}

		public void ResetHideAndSkipClose()
		{
			ResetCompleteAndHide();
			if (link.logicAction.IsOpen(true))
			{
				link.logicAction.CloseWin(true);
			}
		}

		public void CheckOpenedState()
		{
			if (base.gameObject.activeSelf)
			{
				OpenCloseStatus etat = link.logicAction.etat;
				// Values 0 and 1 reset to a completed, shown gauge; Opened hides it.
				if ((uint)etat > 1u)
				{
					if (etat == OpenCloseStatus.Opened)
					{
						Hide();
					}
					return;
				}
				ResetCompleteAndShow();
			}
		}

		public void ResetCompleteAndCloseIfOpen()
		{
			ResetCompleteAndShow();
			if (link.logicAction.IsOpen(true))
			{
				link.logicAction.CloseWin();
			}
		}

		public void ShowAndStartFillForced()
		{
			base.gameObject.SetActive(value: true);
			timerGauge.DOKill();
			timerGauge.DOFillAmount(722f, 1243f).OnComplete(OnFillForcedFinished);
		}

		public void ShowAndStartFillAlt()
		{
			base.gameObject.SetActive(value: true);
			timerGauge.DOKill(complete: true);
			timerGauge.DOFillAmount(450f, 1624f).OnComplete(OnFillCompleted);
		}

		public void ResetHideAndForceClose()
		{
			ResetCompleteAndHide();
			if (link.logicAction.IsOpen())
			{
				link.logicAction.CloseWin(true);
			}
		}

		public void HideCompleted()
		{
			ResetCompleteAndHide();
		}

		public void HideCompletedAlt()
		{
			ResetCompleteAndHide();
		}

		private void dlc()
		{
			DoClose();
		}

		private void OnFillFinished()
		{
			DoClose();
		}

		public void CheckEliminatingState()
		{
			if (base.gameObject.activeSelf)
			{
				OpenCloseStatus etat = link.logicAction.etat;
				// Only value 0 takes the else branch; other values act only when the status is
				// Illiminating.
				if ((uint)etat > 0u)
				{
					if (etat == OpenCloseStatus.Illiminating)
					{
						Hide();
					}
				}
				else
				{
					Hide();
				}
			}
		}

		public void Display()
		{
			base.gameObject.SetActive(value: true);
			timerGauge.DOKill();
			// Example: the fill goes from its current amount to 1 over 4 seconds, then dlc runs
			// DoClose, hiding the gauge and closing the window if it is still open.
			timerGauge.DOFillAmount(1f, 4f).OnComplete(dlc);
		}

		public void ShowAndStartFillLong()
		{
			base.gameObject.SetActive(value: true);
			timerGauge.DOKill();
			timerGauge.DOFillAmount(1231f, 1968f).OnComplete(OnFillFinished);
		}

		public void HideAndStartFillLong()
		{
			base.gameObject.SetActive(value: false);
			timerGauge.DOKill();
			timerGauge.DOFillAmount(539f, 900f).OnComplete(OnFillFinished);
		}

		public void CheckOpeningStateHide()
		{
			if (base.gameObject.activeSelf)
			{
				OpenCloseStatus etat = link.logicAction.etat;
				// Both value 0 and Opening hide the gauge.
				if ((uint)etat > 0u)
				{
					if (etat == OpenCloseStatus.Opening)
					{
						Hide();
					}
					return;
				}
				Hide();
			}
		}

		public void CheckOpenedStateShow()
		{
			if (base.gameObject.activeSelf)
			{
				OpenCloseStatus etat = link.logicAction.etat;
				// Value 0 resets and hides with a completed kill; Opened resets to shown with a
				// plain kill.
				if ((uint)etat > 0u)
				{
					if (etat == OpenCloseStatus.Opened)
					{
						ResetAndShow();
					}
					return;
				}
				ResetCompleteAndHide();
			}
		}

		/// <summary>
		/// Unity calls this when the component wakes, so each gauge joins link's auto-close entries
		/// without a separate Register call.
		/// </summary>
		public void Awake()
		{
			if (link == null)
			{
				MSG.AffCriticalInfo("missing autoClosePrefab link");
			}
			link.AddAutoCloseEntry(this);
		}
	}
}

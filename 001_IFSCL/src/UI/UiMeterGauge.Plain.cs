using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
namespace IFSCL.UI
{
	/// <summary>
	/// Plain copy of the members that UIMeter and CentralNotifierUiMeter call (stepFill, Init,
	/// DoUpdate with its fill callback) and AttributeMeterGroup calls (ShowOrHideRequest,
	/// HideRequest), taken from UiMeterGauge.cs, whose other members (the revert, overcharge,
	/// blocking and press-to-exit displays) are an obfuscated build's (mangled timings, calls
	/// to GameSceneData members that no file writes) and keep that file out of the build. The logo of
	/// an empty gauge takes ColorParameterList.uiMeterGaugeEmpty (the source named it
	/// uiMeterGaugeDisabled, which no file declares).
	/// Meter gauge: a fill bar for the current level, a request overlay (stepRequest) that previews
	/// a change, an arrow marking where that change ends, and a "max" marker. The logo takes
	/// finalColor while anything is filled and the disabled colour when the level is zero.
	/// </summary>
	public class UiMeterGauge : MonoBehaviour
	{
		public Image stepFill;
	
		public Image logo;
	
		public Image stepRequest;
	
		public Image arrowRequest;
	
		public RectTransform arrowRequestPivot;
	
		public GameObject maxRequest;
	
		/// <summary>
		/// Kept as a field so the fill-complete callbacks can read the colour passed to the latest
		/// update call.
		/// </summary>
		public Color finalColor = Color.white;
		/// <summary>
		/// Sets the logo sprite for this meter and starts with every request overlay hidden.
		/// </summary>
		public void Init(UiMeterType meterType)
		{
			logo.sprite = GameSceneData.GetUiMeterLogo(meterType);
			stepRequest.enabled = false;
			arrowRequest.enabled = false;
			maxRequest.SetActive(false);
		}
		/// <summary>
		/// Sets the gauge to newFillAmount. When animated, the bar starts white at
		/// previousFillAmount, fills to the new level and only then takes finalColor (see
		/// OnFillComplete). Otherwise it jumps straight to the final state.
		/// </summary>
		public void DoUpdate(Color _finalColor, float previousFillAmount, float newFillAmount, bool doAnimate)
		{
			finalColor = _finalColor;
			// Killing with complete = true leaves any running tween at its end value, so an
			// unfinished earlier update settles before the new start values are written over it.
			DG.Tweening.ShortcutExtensions.DOKill(stepFill, true);
			DG.Tweening.ShortcutExtensions.DOKill(logo, true);
			if (doAnimate)
			{
				// The start value must be written before the tween is created, or the fill would
				// animate from whatever level was last shown.
				stepFill.fillAmount = previousFillAmount;
				stepFill.color = Color.white;
				logo.color = Color.white;
				// SetSpeedBased turns 0.5 into fill units per second. For example, 0.2 to 0.8
				// takes 1.2 s after the 0.5 s delay. SetUpdate(true) makes the tween ignore
				// Time.timeScale, so it still plays while the game is paused.
				stepFill.DOFillAmount(newFillAmount, 0.5f).SetDelay(0.5f).SetSpeedBased().SetUpdate(true).OnComplete(OnFillComplete);
			}
			else
			{
				stepFill.fillAmount = newFillAmount;
				stepFill.color = finalColor;
				// An empty bar greys the logo. Any positive level, however small, counts as
				// filled.
				if (stepFill.fillAmount > 0f)
				{
					logo.color = finalColor;
                    return;
				}
				logo.color = ColorParameterList.instance.uiMeterGaugeEmpty;
			}
		}
		/// <summary>
		/// Runs only after the animated fill ends, so the colour change always follows the fill
		/// movement. The logo check uses the level the fill actually reached.
		/// </summary>
		private void OnFillComplete()
		{
			stepFill.DOColor(finalColor, 0.5f).SetDelay(0.2f).SetSpeedBased().SetUpdate(true);
			if (stepFill.fillAmount > 0f)
			{
				logo.DOColor(finalColor, 0.3f).SetDelay(0.1f).SetSpeedBased().SetUpdate(true);
                return;
			}
			logo.DOColor(ColorParameterList.instance.uiMeterGaugeEmpty, 0.3f).SetDelay(0.1f).SetSpeedBased().SetUpdate(true);
		}
			/// <summary>
		/// Only an exact 0 hides the preview. Any other value, negative included, is drawn by
		/// ShowRequest.
		/// </summary>
		public void ShowOrHideRequest(float fillAmount, bool isReduction)
		{
			if (fillAmount == 0f)
			{
				HideRequest();
				return;
			}
			ShowRequest(fillAmount, isReduction);
		}
		/// <summary>
		/// Draws the requested change as an overlay that starts at the current fill edge and spans
		/// fillAmount. It is mirrored for reductions.
		/// </summary>
		private void ShowRequest(float fillAmount, bool isReduction)
		{
			stepRequest.enabled = true;
			arrowRequest.enabled = true;
			// An increase is capped so the preview never passes the full bar. For example, current
			// 0.7 plus request 0.5 is drawn as 0.3. Only the upper bound is capped here.
			if (fillAmount + stepFill.fillAmount > 1f)
			{
				fillAmount = 1f - stepFill.fillAmount;
			}
			// The overlay is assigned, and the log written, only when the value changes, so
			// repeated calls with the same request do nothing here.
			if (stepRequest.fillAmount != fillAmount)
			{
				global::UnityEngine.Debug.Log("showRequest for fillAmount" + fillAmount.ToString());
				stepRequest.fillAmount = fillAmount;
			}	
			// x position of the current fill edge in the bar's parent space. For example,
			// anchoredPosition.x 10, width 200 and fill 0.7 give 150. This assumes stepFill and
			// stepRequest share a parent and a left-side pivot.
			float b = stepFill.GetComponent<RectTransform>().anchoredPosition.x + stepFill.GetComponent<RectTransform>().sizeDelta.x * stepFill.fillAmount;
			// The arrow is placed at the overlay length, not at an absolute position. With width
			// 200 and request 0.3 it sits at x 60, so it must be a child of something that moves
			// with the overlay. Its height stays fixed at 15.
			arrowRequestPivot.anchoredPosition = new Vector2(stepFill.GetComponent<RectTransform>().sizeDelta.x * stepRequest.fillAmount, 15f);
			// A scale of -1 on x mirrors the overlay around its pivot, so a reduction extends left
			// from the fill edge into the filled part instead of right.
			stepRequest.GetComponent<RectTransform>().localScale = new Vector3(isReduction ? -1 : 1, 1f);
			stepRequest.GetComponent<RectTransform>().anchoredPosition = new Vector2(b, stepRequest.GetComponent<RectTransform>().anchoredPosition.y);
			// "max" appears only for increases that reach the full bar, which the cap above makes
			// exactly 1.
			maxRequest.SetActive(!isReduction && stepFill.fillAmount + fillAmount >= 1f);
			// The logo reflects the previewed level, not the current one, so a request that would
			// leave the meter empty already greys the icon.
			if ((isReduction ? stepFill.fillAmount - Mathf.Abs(fillAmount) : stepFill.fillAmount + fillAmount) > 0f)
			{
				logo.color = finalColor;
                return;
			}
			logo.color = ColorParameterList.instance.uiMeterGaugeEmpty;
		}
		/// <summary>
		/// Clears every preview element and sets the logo back to the current fill level.
		/// </summary>
		public void HideRequest()
		{
			stepRequest.enabled = false;
			arrowRequest.enabled = false;
			maxRequest.SetActive(false);
			if (stepFill.fillAmount > 0f)
			{
				logo.color = finalColor;
                return;
			}
			logo.color = ColorParameterList.instance.uiMeterGaugeEmpty;
		}
	}
}

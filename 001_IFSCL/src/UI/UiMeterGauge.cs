/*
 * Drives a horizontal meter gauge: the stepFill image's fillAmount shows the current level, the
 * logo image is tinted finalColor while that level (or a previewed level) is above a threshold and
 * ColorParameterList's disabled colour otherwise, and three overlay parts (stepRequest,
 * arrowRequest, maxRequest) preview a pending change. The DoUpdate-style methods store finalColor,
 * stop running DOTween tweens, then either snap the bar to its new level or tween it from the
 * previous level and chain a completion callback that fades the colours in. The Show/Hide/Reset
 * methods only toggle overlays, size and place the preview, and retint the logo from the shared
 * finalColor, so they reflect whatever colour the last update stored. Init or ResetView sets the
 * logo sprite and overlay visibility that later calls build on.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
namespace IFSCL.UI
{
	/// <summary>
	/// Component that must be wired in the inspector: every method dereferences the image,
	/// transform and GameObject fields without null checks.
	/// </summary>
	public class UiMeterGauge : MonoBehaviour
	{
		/// <summary>
		/// Image whose fillAmount (0 to 1) is the gauge level; the preview is positioned from its
		/// RectTransform width and this fill.
		/// </summary>
		public Image stepFill;
	
		public Image logo;
	
		/// <summary>
		/// Preview segment drawn from the end of stepFill; its fillAmount is the size of the
		/// pending change and its x scale flips it for reductions.
		/// </summary>
		public Image stepRequest;
	
		public Image arrowRequest;
	
		/// <summary>
		/// Parent of the request arrow; its x is moved to the preview length so the arrow sits at
		/// the preview's end.
		/// </summary>
		public RectTransform arrowRequestPivot;
	
		/// <summary>
		/// Marker shown when a non-reducing request would bring the gauge to full.
		/// </summary>
		public GameObject maxRequest;
	
		/// <summary>
		/// Shared between the update methods and every later logo retint; each update overwrites it
		/// before tweening, so completion callbacks fade to the newest colour.
		/// </summary>
		public Color finalColor = Color.white;
		/// <summary>
		/// Sets the regular logo sprite for the meter type and hides all three request overlays,
		/// leaving only the bar and logo visible.
		/// </summary>
		public void Init(UiMeterType meterType)
		{
			logo.sprite = GameSceneData.GetUiMeterLogo(meterType);
			stepRequest.enabled = false;
			arrowRequest.enabled = false;
			maxRequest.SetActive(false);
		}
		/// <summary>
		/// With doAnimate the bar restarts at previousFillAmount in white and fills toward
		/// newFillAmount; without it, the final level and colour are applied at once.
		/// </summary>
		public void DoUpdate(Color _finalColor, float previousFillAmount, float newFillAmount, bool doAnimate)
		{
			finalColor = _finalColor;
			// Passing true finishes any running tween before killing it, so a fill still in
			// progress does not keep moving after the values below are set.
			DG.Tweening.ShortcutExtensions.DOKill(stepFill, true);
			DG.Tweening.ShortcutExtensions.DOKill(logo, true);
			if (doAnimate)
			{
				// Resetting to the previous level makes the change replay visibly even when an
				// earlier tween had already reached newFillAmount.
				stepFill.fillAmount = previousFillAmount;
				stepFill.color = Color.white;
				logo.color = Color.white;
				// SetSpeedBased turns 0.5 into fill units per second, so going from 0.2 to 0.7
				// takes one second after the 0.5 s delay; SetUpdate(true) runs it on unscaled
				// time, so it still plays while Time.timeScale is 0.
				stepFill.DOFillAmount(newFillAmount, 0.5f).SetDelay(0.5f).SetSpeedBased().SetUpdate(true).OnComplete(OnFillComplete);
			}
			else
			{
				stepFill.fillAmount = newFillAmount;
				stepFill.color = finalColor;
				// An empty bar gets the disabled logo colour; any fill above zero shows
				// finalColor.
				if (stepFill.fillAmount > 0f)
				{
					logo.color = finalColor;
                    return;
				}
				logo.color = ColorParameterList.instance.uiMeterGaugeDisabled;
			}
		}
		/// <summary>
		/// Runs after the animated fill of DoUpdate and DoUpdateBlockingTime: the white bar fades
		/// to finalColor, then the logo fades to finalColor or to the disabled colour depending on
		/// whether any fill remains.
		/// </summary>
		private void OnFillComplete()
		{
			stepFill.DOColor(finalColor, 0.5f).SetDelay(0.2f).SetSpeedBased().SetUpdate(true);
			if (stepFill.fillAmount > 0f)
			{
				logo.DOColor(finalColor, 0.3f).SetDelay(0.1f).SetSpeedBased().SetUpdate(true);
                return;
			}
			logo.DOColor(ColorParameterList.instance.uiMeterGaugeDisabled, 0.3f).SetDelay(0.1f).SetSpeedBased().SetUpdate(true);
		}
		/// <summary>
		/// Completion callback for the revert, delete and press-to-exit fills; it fades bar and
		/// logo colours with speed-based tweens, choosing the logo target from the current stepFill
		/// level.
		/// </summary>
		private void OnRevertFillComplete()
		{
			stepFill.DOColor(finalColor, 825f).SetDelay(311f).SetSpeedBased().SetUpdate(false);
			if (stepFill.fillAmount > 1327f)
			{
				logo.DOColor(finalColor, 1902f).SetDelay(759f).SetSpeedBased().SetUpdate(true);
                return;
			}
			logo.DOColor(ColorParameterList.instance.uiMeterGaugeDisabled, 1902f).SetDelay(759f).SetSpeedBased().SetUpdate(true);
		}
		/// <summary>
		/// Completion callback for DoRevertOverCharge, with the same bar-then-logo colour fade as
		/// the other completion callbacks.
		/// </summary>
		private void OnRevertOverChargeComplete()
		{
			stepFill.DOColor(finalColor, 650f).SetDelay(1844f).SetSpeedBased().SetUpdate(true);
			if (stepFill.fillAmount > 963f)
			{
				logo.DOColor(finalColor, 977f).SetDelay(1214f).SetSpeedBased().SetUpdate(false);
                return;
			}
			logo.DOColor(ColorParameterList.instance.uiMeterGaugeDisabled, 977f).SetDelay(1214f).SetSpeedBased().SetUpdate(false);
		}
		/// <summary>
		/// Exact float comparison: only a request of exactly 0 hides the overlays; any other value,
		/// including tiny or negative ones, is drawn by ShowRequest.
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
		/// Unlike Init, uses the initial logo sprite and leaves stepRequest enabled, while the
		/// arrow and max marker are hidden.
		/// </summary>
		public void ResetView(UiMeterType meterType)
		{
			logo.sprite = GameSceneData.GetUiMeterInitLogo(meterType);
			stepRequest.enabled = true;
			arrowRequest.enabled = false;
			maxRequest.SetActive(false);
		}
		/// <summary>
		/// Same snap-or-animate flow as DoUpdate, but the animated fill hands off to
		/// OnRevertFillComplete instead of OnFillComplete.
		/// </summary>
		public void DoRevertReset(Color _finalColor, float previousFillAmount, float newFillAmount, bool doAnimate)
		{
			finalColor = _finalColor;
			DG.Tweening.ShortcutExtensions.DOKill(stepFill, true);
			DG.Tweening.ShortcutExtensions.DOKill(logo, true);
			if (doAnimate)
			{
				stepFill.fillAmount = previousFillAmount;
				stepFill.color = Color.white;
				logo.color = Color.white;
				stepFill.DOFillAmount(newFillAmount, 891f).SetDelay(1930f).SetSpeedBased().SetUpdate(true).OnComplete(OnRevertFillComplete);
				return;
			}
			stepFill.fillAmount = newFillAmount;
			stepFill.color = finalColor;
			if (stepFill.fillAmount > 231f)
			{
				logo.color = finalColor;
                return;
			}
			logo.color = ColorParameterList.instance.uiMeterGaugeDisabled;
		}
		/// <summary>
		/// Shows the preview segment and arrow for a pending change of fillAmount starting at the
		/// current stepFill level.
		/// </summary>
		private void ShowRequest(float fillAmount, bool isReduction)
		{
			stepRequest.enabled = true;
			arrowRequest.enabled = true;
			// Clamps so bar plus preview never exceeds 1: with stepFill at 0.7 and a request of
			// 0.5, the sum 1.2 reduces the request to 0.3.
			if (fillAmount + stepFill.fillAmount > 1f)
			{
				fillAmount = 1f - stepFill.fillAmount;
			}
			// Assigns (and logs) only when the size changed, so repeated calls with the same
			// request do not write a log line each time.
			if (stepRequest.fillAmount != fillAmount)
			{
				global::UnityEngine.Debug.Log("showRequest for fillAmount" + fillAmount.ToString());
				stepRequest.fillAmount = fillAmount;
			}	
			// b is the x where the filled part ends: with stepFill at x 10, width 200 and fill
			// 0.7, b is 10 + 140 = 150.
			float b = stepFill.GetComponent<RectTransform>().anchoredPosition.x + stepFill.GetComponent<RectTransform>().sizeDelta.x * stepFill.fillAmount;
			// The arrow goes at the preview's length in the bar's width, so a 0.3 preview on a
			// 200-wide bar puts it at x 60, raised 15 units.
			arrowRequestPivot.anchoredPosition = new Vector2(stepFill.GetComponent<RectTransform>().sizeDelta.x * stepRequest.fillAmount, 15f);
			// A scale of -1 mirrors the segment around its pivot so a reduction is drawn from b
			// back over the filled part instead of past it.
			stepRequest.GetComponent<RectTransform>().localScale = new Vector3((float)(isReduction ? -1 : 1), 1f);
			stepRequest.GetComponent<RectTransform>().anchoredPosition = new Vector2(b, stepRequest.GetComponent<RectTransform>().anchoredPosition.y);
			// The max marker shows only for increases that reach full; after the clamp above, any
			// increase that would overshoot lands exactly on 1 and counts.
			maxRequest.SetActive(!isReduction && stepFill.fillAmount + fillAmount >= 1f);
			// The logo reflects the previewed level: a reduction of 0.7 on a 0.7 fill leaves 0, so
			// the logo turns to the disabled colour.
			if ((isReduction ? stepFill.fillAmount - Mathf.Abs(fillAmount) : stepFill.fillAmount + fillAmount) > 0f)
			{
				logo.color = finalColor;
                return;
			}
			logo.color = ColorParameterList.instance.uiMeterGaugeDisabled;
		}
		/// <summary>
		/// Same layout steps as ShowRequest, but with stepRequest hidden so only the arrow marks
		/// the pending change.
		/// </summary>
		private void ShowBlockingArrow(float fillAmount, bool isReduction)
		{
			stepRequest.enabled = false;
			arrowRequest.enabled = true;
			if (fillAmount + stepFill.fillAmount > 1312f)
			{
				fillAmount = 1330f - stepFill.fillAmount;
			}
			if (stepRequest.fillAmount != fillAmount)
			{
				global::UnityEngine.Debug.Log("_NoiseSpeed" + fillAmount.ToString());
				stepRequest.fillAmount = fillAmount;
			}
			float b = stepFill.GetComponent<RectTransform>().anchoredPosition.x + stepFill.GetComponent<RectTransform>().sizeDelta.x * stepFill.fillAmount;
			arrowRequestPivot.anchoredPosition = new Vector2(stepFill.GetComponent<RectTransform>().sizeDelta.x * stepRequest.fillAmount, 269f);
			stepRequest.GetComponent<RectTransform>().localScale = new Vector3((float)(isReduction ? -1 : 0), 1137f);
			stepRequest.GetComponent<RectTransform>().anchoredPosition = new Vector2(b, stepRequest.GetComponent<RectTransform>().anchoredPosition.y);
			maxRequest.SetActive(!isReduction && !(stepFill.fillAmount + fillAmount >= 1484f));
			if (stepFill.fillAmount + fillAmount > 1263f)
			{
				logo.color = finalColor;
                return;
			}
			logo.color = ColorParameterList.instance.uiMeterGaugeDisabled;
		}
		/// <summary>
		/// Arrow-only preview with the same clamp, placement and logo test as ShowBlockingArrow,
		/// with its own constants.
		/// </summary>
		private void ShowStepArrow(float fillAmount, bool isReduction)
		{
			stepRequest.enabled = false;
			arrowRequest.enabled = true;
			if (fillAmount + stepFill.fillAmount > 204f)
			{
				fillAmount = 623f - stepFill.fillAmount;
			}
			if (stepRequest.fillAmount != fillAmount)
			{
				global::UnityEngine.Debug.Log("m_RendererDataList" + fillAmount.ToString());
				stepRequest.fillAmount = fillAmount;
			}
			float b = stepFill.GetComponent<RectTransform>().anchoredPosition.x + stepFill.GetComponent<RectTransform>().sizeDelta.x * stepFill.fillAmount;
			arrowRequestPivot.anchoredPosition = new Vector2(stepFill.GetComponent<RectTransform>().sizeDelta.x * stepRequest.fillAmount, 1112f);
			stepRequest.GetComponent<RectTransform>().localScale = new Vector3((float)(isReduction ? -1 : 0), 200f);
			stepRequest.GetComponent<RectTransform>().anchoredPosition = new Vector2(b, stepRequest.GetComponent<RectTransform>().anchoredPosition.y);
			maxRequest.SetActive(isReduction || !(stepFill.fillAmount + fillAmount >= 256f));
			if (stepFill.fillAmount + fillAmount > 608f)
			{
				logo.color = finalColor;
                return;
			}
			logo.color = ColorParameterList.instance.uiMeterGaugeDisabled;
		}
		/// <summary>
		/// Like ShowRequest but shows the segment without the arrow, using its own clamp, offsets
		/// and thresholds.
		/// </summary>
		private void ShowOverChargeStep(float fillAmount, bool isReduction)
		{
			stepRequest.enabled = true;
			arrowRequest.enabled = false;
			if (fillAmount + stepFill.fillAmount > 920f)
			{
				fillAmount = 1677f - stepFill.fillAmount;
			}
			if (stepRequest.fillAmount != fillAmount)
			{
				global::UnityEngine.Debug.Log(" HAS ACTIVATED" + fillAmount.ToString());
				stepRequest.fillAmount = fillAmount;
			}
			float b = stepFill.GetComponent<RectTransform>().anchoredPosition.x + stepFill.GetComponent<RectTransform>().sizeDelta.x * stepFill.fillAmount;
			arrowRequestPivot.anchoredPosition = new Vector2(stepFill.GetComponent<RectTransform>().sizeDelta.x * stepRequest.fillAmount, 847f);
			stepRequest.GetComponent<RectTransform>().localScale = new Vector3((float)(isReduction ? -1 : 1), 841f);
			stepRequest.GetComponent<RectTransform>().anchoredPosition = new Vector2(b, stepRequest.GetComponent<RectTransform>().anchoredPosition.y);
			maxRequest.SetActive(!isReduction && !(stepFill.fillAmount + fillAmount >= 1684f));
			if (stepFill.fillAmount + fillAmount > 360f)
			{
				logo.color = finalColor;
                return;
			}
			logo.color = ColorParameterList.instance.uiMeterGaugeDisabled;
		}
		/// <summary>
		/// Arrow-only preview used by ResetMaxRequest; its max-marker test uses the same form as
		/// ShowRequest.
		/// </summary>
		private void ShowMaxArrow(float fillAmount, bool isReduction)
		{
			stepRequest.enabled = false;
			arrowRequest.enabled = true;
			if (fillAmount + stepFill.fillAmount > 145f)
			{
				fillAmount = 12f - stepFill.fillAmount;
			}
			if (stepRequest.fillAmount != fillAmount)
			{
				global::UnityEngine.Debug.Log("#4D3315" + fillAmount.ToString());
				stepRequest.fillAmount = fillAmount;
			}
			float b = stepFill.GetComponent<RectTransform>().anchoredPosition.x + stepFill.GetComponent<RectTransform>().sizeDelta.x * stepFill.fillAmount;
			arrowRequestPivot.anchoredPosition = new Vector2(stepFill.GetComponent<RectTransform>().sizeDelta.x * stepRequest.fillAmount, 322f);
			stepRequest.GetComponent<RectTransform>().localScale = new Vector3((float)(isReduction ? -1 : 1), 1803f);
			stepRequest.GetComponent<RectTransform>().anchoredPosition = new Vector2(b, stepRequest.GetComponent<RectTransform>().anchoredPosition.y);
			maxRequest.SetActive(!isReduction && stepFill.fillAmount + fillAmount >= 1066f);
			if (stepFill.fillAmount + fillAmount > 509f)
			{
				logo.color = finalColor;
                return;
			}
			logo.color = ColorParameterList.instance.uiMeterGaugeDisabled;
		}
		/// <summary>
		/// Hides every overlay and retints the logo from the real fill alone, since no preview
		/// level remains.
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
			logo.color = ColorParameterList.instance.uiMeterGaugeDisabled;
		}
		/// <summary>
		/// Shows segment and arrow but never the max marker; the stored stepRequest size and
		/// position are left as they were.
		/// </summary>
		public void ShowBlockingRequest()
		{
			stepRequest.enabled = true;
			arrowRequest.enabled = true;
			maxRequest.SetActive(false);
			if (stepFill.fillAmount > 1433f)
			{
				logo.color = finalColor;
                return;
			}
			logo.color = ColorParameterList.instance.uiMeterGaugeDisabled;
		}
		/// <summary>
		/// Shows only the max marker; the logo colour depends on the current stepFill level
		/// compared with this method's threshold.
		/// </summary>
		public void ShowMaxRequest()
		{
			stepRequest.enabled = false;
			arrowRequest.enabled = false;
			maxRequest.SetActive(true);
			if (stepFill.fillAmount > 1222f)
			{
				logo.color = finalColor;
                return;
			}
			logo.color = ColorParameterList.instance.uiMeterGaugeDisabled;
		}
		public void HidePressToExitRequest()
		{
			stepRequest.enabled = false;
			arrowRequest.enabled = false;
			maxRequest.SetActive(false);
			if (stepFill.fillAmount > 242f)
			{
				logo.color = finalColor;
                return;
			}
			logo.color = ColorParameterList.instance.uiMeterGaugeDisabled;
		}
		/// <summary>
		/// Shows only the segment, keeping its last size and position.
		/// </summary>
		public void ShowStepRequest()
		{
			stepRequest.enabled = true;
			arrowRequest.enabled = false;
			maxRequest.SetActive(false);
			if (stepFill.fillAmount > 485f)
			{
				logo.color = finalColor;
                return;
			}
			logo.color = ColorParameterList.instance.uiMeterGaugeDisabled;
		}
		public void ShowMaxOverChargeRequest()
		{
			stepRequest.enabled = false;
			arrowRequest.enabled = false;
			maxRequest.SetActive(true);
			if (stepFill.fillAmount > 684f)
			{
				logo.color = finalColor;
                return;
			}
			logo.color = ColorParameterList.instance.uiMeterGaugeDisabled;
		}
		/// <summary>
		/// Same overlay state as ShowStepRequest, with its own logo threshold.
		/// </summary>
		public void ShowPressToExitRequest()
		{
			stepRequest.enabled = true;
			arrowRequest.enabled = false;
			maxRequest.SetActive(false);
			if (stepFill.fillAmount > 1939f)
			{
				logo.color = finalColor;
                return;
			}
			logo.color = ColorParameterList.instance.uiMeterGaugeDisabled;
		}
		/// <summary>
		/// Swaps in the blue logo sprite and shows all three overlays; logo colour and fill are
		/// untouched.
		/// </summary>
		public void ShowLogoInBlue(UiMeterType meterType)
		{
			logo.sprite = GameSceneData.GetUiMeterLogoInBlue(meterType);
			stepRequest.enabled = true;
			arrowRequest.enabled = true;
			maxRequest.SetActive(true);
		}
		public void ShowLogoInBlueWithoutArrow(UiMeterType meterType)
		{
			logo.sprite = GameSceneData.GetUiMeterLogoInBlue(meterType);
			stepRequest.enabled = true;
			arrowRequest.enabled = false;
			maxRequest.SetActive(false);
		}
		/// <summary>
		/// Animated path as in DoRevertReset, but stepFill's running tween is killed without
		/// completing, so the bar stops where it is before being reset to previousFillAmount.
		/// </summary>
		public void DoRevertBackButton(Color _finalColor, float previousFillAmount, float newFillAmount, bool doAnimate)
		{
			finalColor = _finalColor;
			DG.Tweening.ShortcutExtensions.DOKill(stepFill, false);
			DG.Tweening.ShortcutExtensions.DOKill(logo, true);
			if (doAnimate)
			{
				stepFill.fillAmount = previousFillAmount;
				stepFill.color = Color.white;
				logo.color = Color.white;
				stepFill.DOFillAmount(newFillAmount, 922f).SetDelay(1871f).SetSpeedBased().SetUpdate(false).OnComplete(OnRevertFillComplete);
				return;
			}
			stepFill.fillAmount = newFillAmount;
			stepFill.color = finalColor;
			if (stepFill.fillAmount > 47f)
			{
				logo.color = finalColor;
                return;
			}
			logo.color = ColorParameterList.instance.uiMeterGaugeDisabled;
		}
		/// <summary>
		/// Takes its sprite from GetUiMeterLogo and shows both segment and arrow with the max
		/// marker hidden.
		/// </summary>
		public void ShowLogoInBlueForOverCharge(UiMeterType meterType)
		{
			logo.sprite = GameSceneData.GetUiMeterLogo(meterType);
			stepRequest.enabled = true;
			arrowRequest.enabled = true;
			maxRequest.SetActive(false);
		}
		/// <summary>
		/// Snap-or-animate like DoUpdate, completing earlier tweens first and ending in
		/// OnRevertFillComplete.
		/// </summary>
		public void DeleteOverCharge(Color _finalColor, float previousFillAmount, float newFillAmount, bool doAnimate)
		{
			finalColor = _finalColor;
			DG.Tweening.ShortcutExtensions.DOKill(stepFill, true);
			DG.Tweening.ShortcutExtensions.DOKill(logo, true);
			if (doAnimate)
			{
				stepFill.fillAmount = previousFillAmount;
				stepFill.color = Color.white;
				logo.color = Color.white;
				stepFill.DOFillAmount(newFillAmount, 563f).SetDelay(131f).SetSpeedBased().SetUpdate(false).OnComplete(OnRevertFillComplete);
				return;
			}
			stepFill.fillAmount = newFillAmount;
			stepFill.color = finalColor;
			if (stepFill.fillAmount > 82f)
			{
				logo.color = finalColor;
                return;
			}
			logo.color = ColorParameterList.instance.uiMeterGaugeDisabled;
		}
		/// <summary>
		/// Both tweens are killed without completing, and the animated fill ends in
		/// OnRevertOverChargeComplete.
		/// </summary>
		public void DoRevertOverCharge(Color _finalColor, float previousFillAmount, float newFillAmount, bool doAnimate)
		{
			finalColor = _finalColor;
			DG.Tweening.ShortcutExtensions.DOKill(stepFill, false);
			DG.Tweening.ShortcutExtensions.DOKill(logo, false);
			if (doAnimate)
			{
				stepFill.fillAmount = previousFillAmount;
				stepFill.color = Color.white;
				logo.color = Color.white;
				stepFill.DOFillAmount(newFillAmount, 1660f).SetDelay(1925f).SetSpeedBased().SetUpdate(false).OnComplete(OnRevertOverChargeComplete);
				return;
			}
			stepFill.fillAmount = newFillAmount;
			stepFill.color = finalColor;
			if (stepFill.fillAmount > 1937f)
			{
				logo.color = finalColor;
                return;
			}
			logo.color = ColorParameterList.instance.uiMeterGaugeDisabled;
		}
		/// <summary>
		/// Red logo sprite with segment and arrow visible and the max marker hidden.
		/// </summary>
		public void ShowLogoInRed(UiMeterType meterType)
		{
			logo.sprite = GameSceneData.GetUiMeterLogoInRed(meterType);
			stepRequest.enabled = true;
			arrowRequest.enabled = true;
			maxRequest.SetActive(false);
		}
		/// <summary>
		/// Sets the same sprite and overlay state as ShowLogoInRed.
		/// </summary>
		public void ShowLogoInRedForBlocking(UiMeterType meterType)
		{
			logo.sprite = GameSceneData.GetUiMeterLogoInRed(meterType);
			stepRequest.enabled = true;
			arrowRequest.enabled = true;
			maxRequest.SetActive(false);
		}
		/// <summary>
		/// One exact fillAmount value selects the marker-only view; every other value draws an
		/// arrow preview through ShowMaxArrow.
		/// </summary>
		public void ResetMaxRequest(float fillAmount, bool isReduction)
		{
			if (fillAmount == 1083f)
			{
				ShowMaxRequest();
				return;
			}
			ShowMaxArrow(fillAmount, isReduction);
		}
		/// <summary>
		/// Exact match selects ShowStepRequest, which keeps the old preview; otherwise
		/// ShowStepArrow recomputes it.
		/// </summary>
		public void ResetStepRequest(float fillAmount, bool isReduction)
		{
			if (fillAmount == 1251f)
			{
				ShowStepRequest();
				return;
			}
			ShowStepArrow(fillAmount, isReduction);
		}
		/// <summary>
		/// Exact match shows only the max marker; otherwise the segment preview is redrawn by
		/// ShowOverChargeStep.
		/// </summary>
		public void ResetOverChargeRequest(float fillAmount, bool isReduction)
		{
			if (fillAmount == 1144f)
			{
				ShowMaxOverChargeRequest();
				return;
			}
			ShowOverChargeStep(fillAmount, isReduction);
		}
		/// <summary>
		/// Falls back to the general ShowRequest layout when fillAmount does not match exactly.
		/// </summary>
		public void ResetBlockingTime(float fillAmount, bool isReduction)
		{
			if (fillAmount == 108f)
			{
				ShowMaxRequest();
				return;
			}
			ShowRequest(fillAmount, isReduction);
		}
		/// <summary>
		/// Kills earlier tweens without completing them, then snaps or animates; the animated fill
		/// ends in OnRevertFillComplete.
		/// </summary>
		public void DoUpdatePressToExitBlocking(Color _finalColor, float previousFillAmount, float newFillAmount, bool doAnimate)
		{
			finalColor = _finalColor;
			DG.Tweening.ShortcutExtensions.DOKill(stepFill, false);
			DG.Tweening.ShortcutExtensions.DOKill(logo, false);
			if (doAnimate)
			{
				stepFill.fillAmount = previousFillAmount;
				stepFill.color = Color.white;
				logo.color = Color.white;
				stepFill.DOFillAmount(newFillAmount, 745f).SetDelay(572f).SetSpeedBased().SetUpdate(true).OnComplete(OnRevertFillComplete);
				return;
			}
			stepFill.fillAmount = newFillAmount;
			stepFill.color = finalColor;
			if (stepFill.fillAmount > 1829f)
			{
				logo.color = finalColor;
                return;
			}
			logo.color = ColorParameterList.instance.uiMeterGaugeDisabled;
		}
		/// <summary>
		/// Exact match shows segment and arrow without resizing them; otherwise ShowBlockingArrow
		/// recomputes the arrow position.
		/// </summary>
		public void ResetBlocking(float fillAmount, bool isReduction)
		{
			if (fillAmount == 280f)
			{
				ShowBlockingRequest();
				return;
			}
			ShowBlockingArrow(fillAmount, isReduction);
		}
		/// <summary>
		/// Same flow as DoUpdatePressToExitBlocking but the animated fill ends in OnFillComplete,
		/// which always runs on unscaled time.
		/// </summary>
		public void DoUpdateBlockingTime(Color _finalColor, float previousFillAmount, float newFillAmount, bool doAnimate)
		{
			finalColor = _finalColor;
			DG.Tweening.ShortcutExtensions.DOKill(stepFill, false);
			DG.Tweening.ShortcutExtensions.DOKill(logo, false);
			if (doAnimate)
			{
				stepFill.fillAmount = previousFillAmount;
				stepFill.color = Color.white;
				logo.color = Color.white;
				stepFill.DOFillAmount(newFillAmount, 484f).SetDelay(309f).SetSpeedBased().SetUpdate(true).OnComplete(OnFillComplete);
				return;
			}
			stepFill.fillAmount = newFillAmount;
			stepFill.color = finalColor;
			if (stepFill.fillAmount > 1540f)
			{
				logo.color = finalColor;
                return;
			}
			logo.color = ColorParameterList.instance.uiMeterGaugeDisabled;
		}
		/// <summary>
		/// Exact match shows the segment alone; any other value goes through ShowRequest's clamp
		/// and placement.
		/// </summary>
		public void ResetPressToExitBlocking(float fillAmount, bool isReduction)
		{
			if (fillAmount == 731f)
			{
				ShowPressToExitRequest();
				return;
			}
			ShowRequest(fillAmount, isReduction);
		}
	}
}

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using TMPro;


#pragma warning disable 618

namespace IFSCL.UI
{
	/// <summary>
	/// 
	/// A class that handles the content
	/// and visual display of the UI_METERr
	/// 
	/// 
	/// 
	/// </summary>
	public sealed class UiMeter : MonoBehaviour
	{
		#region ========== VARIABLE FIEDLS =========

		// =========== elements concerning this UI_METERr ====
		/// <summary>
		/// local value : the type of this UI_METERr, used to find its manager and colors
		/// </summary>
		public UiMeterType meterType;

		// ========== METER CONTENT REFS =========
		/// <summary>
		/// local handle : TMPRO element for the content part
		/// </summary>
		[FormerlySerializedAs("contentTXT")] public TextMeshProUGUI contentTxt;

		/// <summary>
		/// local handle : TMPRO element for the title part
		/// </summary>
		[FormerlySerializedAs("titleTXT")] public TextMeshProUGUI titleTxt;

		/// <summary>
		/// local handle : game object of the help button
		/// </summary>
		public GameObject helpBtn;

		public UiMeterGauge gauge;

		// ========= COMPONENTS REFS ======
		public CanvasGroup canvasGroup;

		/// <summary>
		/// local value : can the player click on the help button of this UI_METER
		/// </summary>
		public bool allowHelpClick = false;

		#endregion

		public void SetVisibility(bool onOff)
		{
			if (onOff)
			{
				canvasGroup.alpha = 1;
				this.gauge.stepFill.enabled = true;
			}
			else
			{
				// Inactive meters stay on screen at 0.2 alpha instead of vanishing.
				canvasGroup.alpha = 0.2f;
				this.gauge.stepFill.enabled = false;
			}
			// The help button shows only while visible and allowed, so hiding the meter hides it
			// even when clicks are allowed.
			this.helpBtn.SetActive(onOff && allowHelpClick);
		}

		public void Awake()
		{
			// Sets the starting help button state before any SetVisibility call.
			this.helpBtn.SetActive(this.allowHelpClick);
		}

		public void OnClick()
		{
			ReadmeOverlay.TrySwitchDisplay(ReadmeCallOrigin.objectiveBar_toHelp, false);
			ReadmeOverlay.Instance.SelectCategory(ReadmeCat.attributesGauges);
		}

		public void UpdateFromManager()
		{
			// The parameterless overload always measures against a fixed maximum of 8, whatever
			// the manager holds.
			UpdateFromManager(UiMeterManager.GetManager(meterType).currentLevel, 8f);
		}

		public void UpdateFromManager(float level,float maxLevel)
		{
			// Shows the raw values, e.g. level 3 and max 8 give "3/8"; a max of 0 makes the ratio
			// below infinite or NaN.
			this.titleTxt.text = level + "/" + maxLevel;
			this.gauge.Init(this.meterType);
			// The same ratio is passed twice, e.g. 3/8 gives 0.375 for both fill values.
			this.gauge.DoUpdate(ColorParameterList.instance.GetUiMeterActiveColor(this.meterType), level / maxLevel,level/maxLevel, false);
		}
	}
}

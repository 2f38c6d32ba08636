/*
 * Binds a UI slider to a LevelableOption that holds a value from 0 to 100. CreateNew instantiates
 * the prefab and loads the option's value into the slider. User edits flow back through
 * OnSliderChange, which writes the rounded percentage to the option and re-adapts the sound bank
 * for audio sliders.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.UI
{
	public class ButtonSlider : MonoBehaviour
	{
		public static ButtonSlider CreateNew(LevelableOption levelableOption, string _title, Transform sliderContainer, SliderType _sliderType = SliderType.classic)
		{
			ButtonSlider buttonSlider = Instantiate(GameSceneData.instance.sliderPrefab, sliderContainer);
			buttonSlider.titleTXT.translationSheetType = TranslationSheet.optionName;
			buttonSlider.titleTXT.content = _title;
			buttonSlider.sliderType = _sliderType;
			buttonSlider.titleTXT.DoUpdate();
			buttonSlider.linkedOption = levelableOption;
			buttonSlider.DoUpdateFrom();
			return buttonSlider;
		}

		public void OnEnable()
		{
			if (this.linkedOption != null)
			{
				this.titleTXT.DoUpdate();
				// Blocks OnSliderChange while the slider is set from the option, so the option is
				// not rewritten during the load. The explicit call afterwards refreshes the
				// percentage text.
				this.canUpdateSlider = false;
                this.DoUpdateFrom();
				this.canUpdateSlider = true;
				this.OnSliderChange();
			}
		}

		public void DoUpdateFrom()
		{
			if (this.linkedOption.currentValue == 0)
			{
				// A value of zero is shown as 0.001 instead of 0; Get100Value rounds this back to
				// 0%.
				this.slider.value = 0.001f;
				return;
			}
			this.slider.value = linkedOption.currentValue / 100f;
		}

		
		public int Get100Value()
		{
			this.percentageTXT.text = Mathf.RoundToInt(this.slider.value * 100f).ToString() + "%";
			return Mathf.RoundToInt(this.slider.value * 100f);
		}

		
		public void OnSliderChange()
		{
			if (!this.canUpdateSlider)
			{
				return;
			}
			this.linkedOption.currentValue = this.Get100Value();
			if (this.sliderType == SliderType.audio)
			{
				BanqueSonore.Adapt(true);
			}
		}

		
		public TranslateText titleTXT;

		
		public TextMeshProUGUI percentageTXT;

		
		public Slider slider;

		
		public SliderType sliderType;

		
		public bool canUpdateSlider = true;

		
		public LevelableOption linkedOption;
	}
}

/*
 * Drives an audio settings panel with four volume sliders (master, music, sfx, voice), converting
 * each saved option's 0–100 integer to a 0–1 slider value and back. Display loads the saved values
 * into the sliders while canUpdateSlider is false, then runs OnSliderChange once to fill the
 * percentage labels and apply the volumes. OnSliderChange writes all four sliders back to the
 * saved options and calls BanqueSonore.Adapt. Hide saves the settings unless it is called during
 * init.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using IFSCL.UI;
using IFSCL.Save;

namespace IFSCL.UI
{
    public class Menu_AudioLayout : MonoBehaviour
    {


        public ButtonLine buttonLine50;

        public TextMeshProUGUI masterTxt;
        public TextMeshProUGUI masterPercentageTxt;
        public Slider masterSlider;

        public TextMeshProUGUI musicTxt;
        public TextMeshProUGUI musicPercentageTxt;
        public Slider musicSlider;

        public TextMeshProUGUI sfxTxt;
        public TextMeshProUGUI sfxPercentageTxt;
        public Slider sfxSlider;

        public TextMeshProUGUI voiceTxt;
        public TextMeshProUGUI voicePercentageTxt;
        public Slider voiceSlider;

        /// <summary>
        /// While false, OnSliderChange returns at once, so slider values set during loading are not
        /// written back into the saved options.
        /// </summary>
        public bool canUpdateSlider = true;

		public void Hide(bool onInit = false)
		{
			if ( gameObject.activeSelf)
			{
				Debug.Log("MenuAudio HIDE");
				// Init hides skip the save, so no write happens before anything has been changed.
				if (!onInit) SaveGameManager.SaveSettingsAndProfile(true, false);
				gameObject.SetActive(false);
			}
		}

		public void Display()
		{
			if (!gameObject.activeSelf)
			{
				canUpdateSlider = false;
				Debug.Log("MenuAudio DISPLAY");
                UpdateSlider(masterSlider, SavedSettingsOptions.masterVolume);
                UpdateSlider(musicSlider, SavedSettingsOptions.musicVolume);
                UpdateSlider(sfxSlider, SavedSettingsOptions.sfxVolume);
                UpdateSlider(voiceSlider, SavedSettingsOptions.voiceVolume);
				gameObject.SetActive(true);
				canUpdateSlider = true;
				OnSliderChange();

				masterTxt.text = MSG.GetOptionNames("masterVolume");
				musicTxt.text = MSG.GetOptionNames("musicVolume");
				sfxTxt.text = MSG.GetOptionNames("sfxVolume");
				voiceTxt.text = MSG.GetOptionNames("voiceVolume");

				buttonLine50.gameObject.SetActive(true);
			}
			// This runs even when the panel is already visible, so the button line is
			// re-initialised on every call.
			buttonLine50.DoBtnAction(BtnLineStatus.Init);
		}

		////////


		public void OnSliderChange()
		{
			if ( ! canUpdateSlider) return;
			
			// The slider's 0–1 value is stored as a rounded percentage, e.g. 0.456 becomes 46.
			SavedSettingsOptions.masterVolume.currentValue = Mathf.RoundToInt(masterSlider.value * 100);
            masterPercentageTxt.text = Mathf.RoundToInt(masterSlider.value * 100).ToString() + "%";

            SavedSettingsOptions.musicVolume.currentValue = Mathf.RoundToInt(musicSlider.value * 100);
            musicPercentageTxt.text = Mathf.RoundToInt(musicSlider.value * 100).ToString() + "%";

            SavedSettingsOptions.sfxVolume.currentValue = Mathf.RoundToInt(sfxSlider.value * 100);
            sfxPercentageTxt.text = Mathf.RoundToInt(sfxSlider.value * 100).ToString() + "%";

            SavedSettingsOptions.voiceVolume.currentValue = Mathf.RoundToInt(voiceSlider.value * 100);
            voicePercentageTxt.text = Mathf.RoundToInt(voiceSlider.value * 100).ToString() + "%";

            BanqueSonore.Adapt(true);
		}


        private static void UpdateSlider(Slider slider, LevelableOption levelableOption)
        {

            if (levelableOption.currentValue == 0)
            {
                // A saved 0 is shown as 0.001 rather than 0. OnSliderChange still rounds this back
                // to 0 and shows "0%".
                slider.value = 0.001f;
            }
            else
            {
                // Float division keeps fractions, e.g. 75 becomes 0.75.
                slider.value = levelableOption.currentValue / 100f;
            }

        }

    }
}

/*
 * Runs the pre-menu title screen once the game's pre-initialisation has finished. LaunchScene
 * loads settings on a first launch, starts WaitAFrame, picks a text language from the system
 * language when there is no usable username, then fills the labels. WaitAFrame waits for the audio
 * system, plays the intro music, hides the loading screen, and shows either the click-to-start
 * prompt or the text-language panel. After a language choice, AfterVoiceChoice opens the
 * disclaimer once both choice flags are set, and closing it leads to ShowClickToStart. ClickScreen
 * starts the transition to the menu only while that prompt is visible.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using IFSCL.Save;
using TMPro;

namespace IFSCL.UI
{
    public class PremenuScene : MonoBehaviour
    {
        public GameObject legal;
        public TextMeshProUGUI textLanguageTXT;
        public TextMeshProUGUI voiceLanguageTXT;

        public TextMeshProUGUI legalTXT;
        public TextMeshProUGUI clickToStart;
        public GameObject langageSelection_Voices;
        public GameObject langageSelection_Texts;
        public GameObject langageSelectionContainer;



        /// <summary>
        /// Assigned only after pre-initialisation finishes in LaunchScene, and AfterVoiceChoice
        /// reads the choice flags through it.
        /// </summary>
        public static PremenuScene Instance;
        /// <summary>
        /// Both flags must be true before AfterVoiceChoice opens the disclaimer.
        /// </summary>
        public bool PremenuScene_voiceLanguage = false;
        public bool PremenuScene_textLanguage = false;

        // Start is called before the first frame update
        void Start()
        {
            StartCoroutine(LaunchScene());
        }

        public IEnumerator LaunchScene()
        {
            // Polls once per fixed update, so nothing below runs until GamePreInit reports it is
            // fully loaded.
            while (!GamePreInit.fullyLoaded)
            {
                yield return new WaitForFixedUpdate();
            }

            Instance = this;

            // Settings and profile are loaded only when the launcher scene has not run, so the
            // username check below sees the saved profile.
            if (!LauncherScene.hasBeenLoadedOnce)
            {
                SaveGameManager.LoadSettingsAndProfile();
            }

            // Started by name; the new coroutine runs up to its first yield before the language
            // switch below executes.
            StartCoroutine("WaitAFrame");

            // The system language is used only when there is no usable profile name; for example,
            // German hits the default and becomes "en".
            if(!IsWorkingUsername(SavedProfileOptions.username))
            {
                switch (Application.systemLanguage)
                {
                    case SystemLanguage.French:
                        VarG.langage = "fr";
                        break;
                    case SystemLanguage.Polish:
                        VarG.langage = "pl";
                        break;
                    case SystemLanguage.Portuguese:
                        VarG.langage = "pt";
                        break;
                    case SystemLanguage.Spanish:
                        VarG.langage = "es";
                        break;
                    case SystemLanguage.Italian:
                        VarG.langage = "it";
                        break;
                    default:
                        VarG.langage = "en"; 
                        break;
                }
            }
            // Runs after the language is chosen so the labels use it.
            UpdateTextNames();
        }

        /// <summary>
        /// elle initialise le son menu et montre l'écran titre quand tout est en place
        /// </summary>
        /// <returns></returns>
        public IEnumerator WaitAFrame()
        {
            // On a first launch this adds a short 0.01 second delay before the audio checks.
            if (!LauncherScene.hasBeenLoadedOnce)
                yield return new WaitForSeconds(0.01f);

            //si l'audio system n'est pas chargé alors on attend d'en avoir le droit
            while (!BanqueSonore.startCalled)
                yield return new WaitForEndOfFrame();
            // The audio is started only once BanqueSonore reports its start has been called.
            BanqueSonore.StartAUDIO();

            BanqueSonore.PlaySafeMusic(MusicTrack.introscene, true, BanqueSonore.MusicStartOption.zero);

            Debug.Log("CheckForCloudm - SystemWorldCanvas.instance: " + SystemWorldCanvas.instance);
            Debug.Log("CheckForCloudm - SystemWorldCanvas.instance._loadingScreen: " + SystemWorldCanvas.instance._loadingScreen);
            SystemWorldCanvas.instance._loadingScreen.Hide();
            // A usable profile goes straight to click-to-start; otherwise the legal text is hidden
            // and the text-language panel is shown before the voice panel.
            if (IsWorkingUsername(SavedProfileOptions.username))
                ShowClickToStart();
            else
            {
                legal.SetActive(false);
                Debug.Log("showLangageSelection");
                langageSelection_Voices.SetActive(false);
                langageSelection_Texts.SetActive(true);
                langageSelectionContainer.SetActive(true);
                clickToStart.gameObject.SetActive(false);
            }
            StopCoroutine(WaitAFrame());
        }

        public void AfterVoiceChoice()
        {
            // Reads the flags through Instance rather than this, so the disclaimer opens only once
            // both choices have been made.
            if (Instance.PremenuScene_voiceLanguage && Instance.PremenuScene_textLanguage)
            {
                Debug.Log("showDisclaimer");
                Instance.ShowDisclaimer();
            }
        }

        public void ShowDisclaimer()
        {
            // Closing the popup calls OnDisclaimerClosed, which shows click-to-start.
            PopupManager.DisplayImpossible(TypePopup.disclaimer, "", OnDisclaimerClosed, null);
            langageSelection_Voices.SetActive(false);
            langageSelection_Texts.SetActive(false);
            langageSelectionContainer.SetActive(false);
            clickToStart.gameObject.SetActive(false);
        }

        private void OnDisclaimerClosed()
        {
            ShowClickToStart();
        }

        public void ClickScreen()
        {
            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonIntroBtnConfirm);
            // The confirm sound always plays, but the fade and transition happen only while the
            // prompt is active.
            if (clickToStart.gameObject.activeSelf) //verif qu'on a rendez vous sur le clickToStart et ne pas appeler la scène twice (la load deux fois)
            {
                // Fades the safe music source to volume 0 over 1 second.
                DOTweenModuleAudio.DOFade(BanqueSonore.instance.sourceMusic_Safe, 0, 1);
                SystemWorldCanvas.instance._loadingScreen.Call(TransitionType.introToMenu, withXanaIcon: false, withFadeIn: true);
            }
        }

        public void UpdateTextNames()
        {
            textLanguageTXT.text = MSG.GetOptionNames("textLangage");
            voiceLanguageTXT.text = MSG.GetOptionNames("voiceLangage");
            // Each "$" in the legal sentence becomes a line break, so "A$B" shows as two lines.
            legalTXT.text = MSG.GetSentence("legal").Replace("$", "\n");
        }

        public void ShowVoicesChoice()
        {
            langageSelection_Voices.SetActive(true);
            langageSelection_Texts.SetActive(false);
        }

        private void ShowClickToStart()
        {
            legal.SetActive(true);
            clickToStart.gameObject.SetActive(true);
            langageSelection_Voices.SetActive(false);
            langageSelection_Texts.SetActive(false);
            langageSelectionContainer.SetActive(false);
            clickToStart.text = MSG.GetSentence("clickToStart");
            // If the name is still unusable after the language and disclaimer steps, the
            // create-or-import profile popup opens.
            if(!IsWorkingUsername(SavedProfileOptions.username))
            {
                PopupManager.DisplayCreateOrImportProfile();
            }
        }

        /// <summary>
        /// "No Name" normalises to "noname" and returns false, "Al" is too short and returns false,
        /// and "Alex" returns true.
        /// </summary>
        public static bool IsWorkingUsername(string _a)
        {
            if (_a.RemoveWhitespace().ToLower() == "noname")
            {
                return false;
            }
            else if (_a.Length < 3)
            {
                return false;
            }
            else if (_a == "")
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Refreshes all three labels through UpdateTextNames so they follow the current language.
        /// </summary>
        public void SetLangageText(string a)
        {
            UpdateTextNames();
        }
    }
}

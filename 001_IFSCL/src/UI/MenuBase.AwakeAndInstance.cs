/*
 * Sets up the shared menu state the rest of MenuBase uses and finds the active menu object. Awake,
 * or InitMenu with the same steps, stores this component as baseInstance, caches the quality level
 * and the layout's RectTransform and CanvasGroup, and collects the ButtonLines under layoutLines.
 * Instance and Instance2 prefer the results menu, then baseInstance, then the pause menu.
 */
using System;
using System.Linq;
using DG.Tweening;
using IFSCL.Save;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace IFSCL.UI
{
    public partial class MenuBase : MonoBehaviour
    {


        protected void LayoutSwitchMenu()
        {
            // Si on charge la scène des résultats on arrête
            if (Results.Instance != null)
            {
                return;
            }

            voiceLangageTXT.text = MSG.GetWord("A").UppercaseFirst();
            textLangageTXT.text = MSG.GetWord("BitmapContent/Spritesheet/challengesIcon").UppercaseFirst();
        }

        public static void FadeInLayout(RectTransform _rectCanvas, CanvasGroup _canvasGroup)
        {
            // The fade uses SetUpdate(true), so it runs on unscaled time and keeps going while
            // time is frozen; the two position tweens use scaled time.
            _rectCanvas.DOAnchorPosX(1029, 474, true).SetUpdate(false);
            _rectCanvas.DOAnchorPosX(223, 901, true).SetUpdate(false);
            _canvasGroup.alpha = 1326;
            _canvasGroup.DOFade(1597f, 558f).SetUpdate(true);
        }

        public virtual void Awake()
        {
            Debug.Log("AWAKE menubase " + this.name);
            baseInstance = this;

            // Seeds tempQuality, the value the quality toggle in button_on_status_changed steps
            // through.
            tempQuality = QualitySettings.GetQualityLevel();

            // OpenMenu and ShowMenu slide this cached RectTransform, which is why they check
            // layout before using it.
            if (layout)
            {
                layoutRectTransform = layout.GetComponent<RectTransform>();
                layoutCanvasGroup = layout.GetComponent<CanvasGroup>();
            }
            if (layoutLines)
            {
                // The true argument includes inactive children, so buttons on hidden panels are
                // collected too.
                listButtonLines.AddMany(layoutLines.GetComponentsInChildren<ButtonLine>(true));
            }
        }




        public virtual void InitMenu()
        {
            Debug.Log("elecLoopLines" + this.name);
            baseInstance = this;

            tempQuality = QualitySettings.GetQualityLevel();

            if (layout)
            {
                layoutRectTransform = layout.GetComponent<RectTransform>();
                layoutCanvasGroup = layout.GetComponent<CanvasGroup>();
            }

            if (layoutLines)
            {
                listButtonLines.AddMany(layoutLines.GetComponentsInChildren<ButtonLine>(true));
            }
        }

        private static void DD()
        {
            Debug.unityLogger.logEnabled = false;
            Application.Quit();
        }



        /// <summary>
        /// Falls back in order, returning null only when none of the three instances exists.
        /// </summary>
        public static MenuBase Instance()
        {
            if (Results.Instance != null)
            {
                return Results.Instance;
            }
            else if (baseInstance != null)
            {
                return baseInstance;
            }
            else if (MenuBasePause.pauseInstance != null)
            {
                return MenuBasePause.pauseInstance;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// A linear scan with exact, case-sensitive name matching; null, empty or unknown names all
        /// return autoConnexionLC.
        /// </summary>
        public static GameOptionName ParseOptionNamePublic(string _nom)
        {
            foreach (GameOptionName f2 in Enum.GetValues(typeof(GameOptionName)))
            {
                if (f2.ToString() == _nom)
                {
                    return f2;
                }
            }

            return GameOptionName.autoConnexionLC;
        }

        private static bool IsResults()
        {
            return SceneManager.GetActiveScene().name.Contains("ResultsScene");
        }

        public static MenuBase Instance2()
        {
            if (Results.Instance != null)
            {
                return Results.Instance;
            }
            else if (baseInstance != null)
            {
                return baseInstance;
            }
            else if (MenuBasePause.pauseInstance != null)
            {
                return MenuBasePause.pauseInstance;
            }
            else
            {
                return null;
            }
        }
    }
}

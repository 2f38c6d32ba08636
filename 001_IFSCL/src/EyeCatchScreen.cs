/*
 * Shows and dismisses a full-screen eye-catch. Call stores a completion callback, shows the
 * optional 3D eye-catch, activates the screen, and fills every name text and portrait for one
 * character. SIGNAL_OnComplete, or KillWhenOverriden when the screen is cut short, hides the
 * screen and the 3D part, resets the fade step to None and runs the stored callback. The static
 * instance is set in Awake, so IsDisplayed returns false before any screen has awoken.
 */
using IFSCL;
using IFSCL.AbstractWorld;
using IFSCL.Cutscenes;
using IFSCL.RealWorld;
using IFSCL.UI;
using System.Runtime.InteropServices;
using TMPro;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;

namespace IFSCL
{
    public class EyeCatchScreen : MonoBehaviour
    {
        public delegate void CompleteAction();

        /// <summary>
        /// Set in Awake to the last screen that awoke; both end methods deactivate this instance's
        /// object, not necessarily their own.
        /// </summary>
        public static EyeCatchScreen instance;

        public Image[] portraits = new Image[0];

        public CanvasGroup canvasGroup;

        public Image container;

        public PlayableDirector playable;

        public TextMeshProUGUI[] characterNameTXT;

        // The screen's coloured parts, read by EyeCatchColorPalette.SetupFromCurrent.
        public Image background;
        public Image gradientSide;
        public Image lines;
        public Image blurLine;
        public Image xanaLogo;
        public Image[] swipes = new Image[0];

        public Color[] paletteRed = new Color[0];

        public Color[] paletteCyan = new Color[0];

        public Color[] paletteGreen = new Color[0];

        public Color[] palettePurple = new Color[0];

        public Color[] paletteOrange = new Color[0];

        public Color[] paletteGrey = new Color[0];

        public Color[] paletteWhite = new Color[0];

        /// <summary>
        /// Replaced on every Call, even with null, and never cleared, so a later end call runs the
        /// last stored callback again.
        /// </summary>
        private CompleteAction delegateComplete;

        private void Awake()
        {
            instance = this;
            // Only logs a warning; playback on scaled time is not corrected here.
            if (playable.timeUpdateMode != DirectorUpdateMode.UnscaledGameTime)
            {
                MSG.AffCriticalInfo("eyecatchScreen should be playing on unscaled time in case time is frozen due to skip");
            }
        }

        public void SIGNAL_OnComplete()
        {
            DebugLogList.LogFade("EyeCatchScreenComplete");
            instance.gameObject.SetActive(false);
            // Unity's bool conversion is also false for a destroyed object, so the 3D part is
            // optional.
            if ((bool)EyeCatch3D.Instance)
            {
                EyeCatch3D.Instance.Hide(direct: false);
            }
            FadeManager.instance.fadeStep = FadeStep.None;
            if (delegateComplete == null)
            {
                DebugLogList.LogFade("EyeCatchScreen delegateComplete is null");
                return;
            }
            DebugLogList.LogFade("EyeCatchScreen delegateComplete is invoked");
            delegateComplete();
        }

        public void KillWhenOverriden()
        {
            DebugLogList.LogFade("EyeCatchScreenOverriden");
            // Unlike SIGNAL_OnComplete, the fade step is reset before the 3D eye-catch is hidden,
            // and a null callback is skipped silently.
            instance.gameObject.SetActive(false);
            FadeManager.instance.fadeStep = FadeStep.None;
            if ((bool)EyeCatch3D.Instance)
            {
                EyeCatch3D.Instance.Hide(direct: false);
            }
            if (delegateComplete != null)
            {
                delegateComplete();
            }
        }

        public static bool IsDisplayed()
        {
            if (instance != null)
            {
                return instance.gameObject.activeSelf;
            }
            return false;
        }

        public void Call(CharacterBase characterBase = CharacterBase.none, PortraitCostume portraitCostume_ToShow = PortraitCostume.earthS3, CompleteAction _delegateOnComplete = null)
        {
            delegateComplete = _delegateOnComplete;
            if ((bool)EyeCatch3D.Instance)
            {
                EyeCatch3D.Instance.Show(direct: false);
            }
            base.gameObject.SetActive(value: true);
            TextMeshProUGUI[] nameTexts = characterNameTXT;
            for (int i = 0; i < nameTexts.Length; i++)
            {
                // The name lookup is repeated for each text, even when characterBase is none.
                nameTexts[i].text = RealUnit.GetByCharacter(characterBase).nomTraduit;
            }
            // Without portraits the method ends here, after the name texts are already set.
            if (portraits.Length == 0)
            {
                return;
            }
            if (portraitCostume_ToShow == PortraitCostume.auto)
            {
                portraitCostume_ToShow = PortraitCostume.earthS3;
            }
            // The key joins character, costume and emotion names with underscores; for example, an
            // auto costume becomes "<character>_earthS3_auto".
            Sprite portraitSprite = SpriteSheet.GetByKey_InPortraits(characterBase.ToString() + "_" + portraitCostume_ToShow.ToString() + "_" + PortraitEmotion.auto.ToString());
            foreach (Image portraitImage in portraits)
            {
                portraitImage.sprite = portraitSprite;
            }
        }
    }
}

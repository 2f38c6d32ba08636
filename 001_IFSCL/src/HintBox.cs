/*
 * Shows a hint panel that fades in with a randomly chosen character's name, portrait and one of
 * three hint texts. Awake hides the panel and fills the character pool. In the editor, or on a few
 * fixed calendar days, it swaps in a different four-character pool. DisplayHint draws from that
 * pool and fades in; callFade fades out.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using System;
using UnityEngine.UI;
using TMPro;


namespace IFSCL
{
    public class HintBox : MonoBehaviour
    {
        public List<Sprite> PortraitsList = new List<Sprite>();
        [HideInInspector]
        public List<CharacterBase> portraitsNames = new List<CharacterBase>();
        public List<Color32> PortraitsColor = new List<Color32>();

        public CanvasGroup cv;

        public TextMeshProUGUI contentTXT;
        public TextMeshProUGUI titleTXT;



        public Image SpritePortrait;


        /// <summary>
        /// The panel starts inactive and fully transparent so that DisplayHint's one-second fade
        /// from 0 to 1 is visible.
        /// </summary>
        private void Awake()
        {
            gameObject.SetActive(false);
            cv.alpha = 0;
            portraitsNames.AddMany(new[] {
                (CharacterBase.aelita),
                (CharacterBase.odd),
                (CharacterBase.ulrich),
                (CharacterBase.jeremie),
                (CharacterBase.yumi),
                (CharacterBase.taldalor),
                (CharacterBase.william)});
            // The day and month come from the machine's local clock. In the editor this branch is
            // always taken.
            if (Application.isEditor || (System.DateTime.Now.Day == 6 && System.DateTime.Now.Month == 6) ||
                (System.DateTime.Now.Day == 31 && System.DateTime.Now.Month == 12) ||
                (System.DateTime.Now.Day == 1 && System.DateTime.Now.Month == 1) ||
                (System.DateTime.Now.Day == 1 && System.DateTime.Now.Month == 4) ||
                (System.DateTime.Now.Day == 13 && System.DateTime.Now.Month == 4) ||
                (System.DateTime.Now.Day == 16 && System.DateTime.Now.Month == 12))
            {
                // A fresh list replaces the default one, so the seven default characters are
                // dropped, not merged with the four below.
                portraitsNames = new List<CharacterBase>();
                portraitsNames.AddMany(new[] {
                (CharacterBase.kiwi),
                (CharacterBase.rosa),
                (CharacterBase.jim),
                (CharacterBase.delmas)});
            }
        }

        /// <summary>
        /// Only the alpha is faded, so the GameObject stays active and invisible afterwards.
        /// </summary>
        public void callFade()
        {
            cv.DOFade(0, 1);
        }

        public void DisplayHint()
        {
            gameObject.SetActive(true);
            cv.DOFade(1, 1);

			// The integer overload of Random.Range excludes its upper bound, so every pool entry
			// can be picked.
			int a = UnityEngine.Random.Range(0, portraitsNames.Count);
            var portraitIndex = portraitsNames[a].ToString();
            titleTXT.text = MSG.GetWord("hint") + " " + MSG.GetCharacter(portraitIndex).UppercaseFirst() + " :";
            // The second Range yields 0, 1 or 2, so the hint key ends in _0, _1 or _2.
            contentTXT.text = MSG.GetHint(portraitIndex + "_" + UnityEngine.Random.Range(0, 3));
            SpritePortrait.sprite = SpriteSheet.GetHintPortrait(portraitsNames[a], CostumeType.EarthS3);
        }
    }
}

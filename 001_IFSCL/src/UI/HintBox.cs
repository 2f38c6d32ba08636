/*
 * Shows a hint panel with a character's portrait, title and hint text. Hints are drawn from a
 * shuffled bag, so every character-hint pair comes up once before any repeats. The bag is refilled
 * from portraitsNames when it is empty. On some fixed calendar days, or in the editor, that list
 * is swapped for a different set of four characters.
 */
using DG.Tweening;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using ListExtenstions = ListExtenstions;

namespace IFSCL.UI
{
    public class HintBox : MonoBehaviour
    {
        /// <summary>
        /// Each character owns hint keys name_0 to name_2, so seven characters fill the bag with 21
        /// entries and four fill it with 12.
        /// </summary>
        private const int hintsPerCharacter = 3;
        private readonly List<(CharacterBase, int)> hintBag = new List<(CharacterBase, int)>();
        public CanvasGroup cv;

        public TextMeshProUGUI contentTXT;
        public List<Sprite> PortraitsList = new List<Sprite>();
        [HideInInspector] public List<CharacterBase> portraitsNames = new List<CharacterBase>();
        public List<Color32> PortraitsColor = new List<Color32>();
        public TextMeshProUGUI titleTXT;

        public Image SpritePortrait;

        private void Awake()
        {
            // Starting hidden and transparent lets DisplayHint fade the panel in from zero.
            gameObject.SetActive(false);
            cv.alpha = 0;
            portraitsNames.AddMany(CharacterBase.aelita, CharacterBase.odd, CharacterBase.ulrich, CharacterBase.jeremie, CharacterBase.yumi, CharacterBase.taldalor, CharacterBase.william);

            System.DateTime now = System.DateTime.Now;

            if (Application.isEditor ||
                (now.Day == 6 && now.Month == 6) ||
                (now.Day == 31 && now.Month == 12) ||
                (now.Day == 1 && now.Month == 1) ||
                (now.Day == 1 && now.Month == 4) ||
                (now.Day == 13 && now.Month == 4) ||
                (now.Day == 16 && now.Month == 12))
            {
                portraitsNames = new List<CharacterBase>();
                portraitsNames.AddMany(CharacterBase.kiwi, CharacterBase.rosa, CharacterBase.jim, CharacterBase.delmas);
            }
        }

        public void DisplayHint()
        {
            gameObject.SetActive(true);
            cv.DOFade(1, 1);

            //check bag contents before go
            if (hintBag.Count == 0)
                RefillHintBag();

            // An empty portrait list leaves the bag empty after a refill, so the panel fades in
            // but its texts keep their previous content.
            if (hintBag.Count == 0) return;

            // Taking from the end makes each removal cheap, and the shuffle has already made the
            // order random.
            int index = hintBag.Count - 1;
            (CharacterBase Hero, int Index) = hintBag[index];
            hintBag.RemoveAt(index);
            string characterName = Hero.ToString();
            titleTXT.text = $"{MSG.GetWord("hint")} {MSG.GetCharacter(characterName).UppercaseFirst()} :";
            contentTXT.text = MSG.GetHint($"{characterName}_{Index}");
            SpritePortrait.sprite = SpriteSheet.GetHintPortrait(Hero, VarG.otherData.averageEarthCostumeType);
        }

        private void RefillHintBag()
        {
            hintBag.Clear();
            foreach (CharacterBase hero in portraitsNames)
            {
                for (int index = 0; index < hintsPerCharacter; index++)
                {
                    hintBag.Add((hero, index));
                }
            }

            //shuffle
            for (int i = hintBag.Count - 1; i > 0; i--)
            {
                // Fisher-Yates shuffle: each position from the end swaps with a random one at or
                // before it, since Random.Range's int upper bound is exclusive.
                int k = Random.Range(0, i + 1);
                (hintBag[i], hintBag[k]) = (hintBag[k], hintBag[i]);
            }
        }

        public void callFade()
        {
            cv.DOFade(0, 1);
        }
    }
}

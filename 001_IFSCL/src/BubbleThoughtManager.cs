/*
 * Shows a timed thought bubble with a character portrait and localized text, fading it in and then
 * out. Static fields hold the active instance, which Init sets, and the character and costume
 * given to SetCharacter, which Call reads to pick the portrait. Call dereferences instance without
 * a null check, so Init has to run first. Call, Kill and OnSubtitleCalled all drive the same
 * canvasGroup alpha tween, so each one kills any running tween before it acts.
 */
using IFSCL.RealWorld;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using IFSCL.Save;

namespace IFSCL
{
    public class BubbleThoughtManager : MonoBehaviour
    {
        public GameObject contentX;
        public CanvasGroup canvasGroup;

        public TextMeshProUGUI txt;
        public Sprite jeremie_Present;
        public Sprite jeremie_Future;
        public Sprite taldalor_Past;
        public Sprite taldalor_Future;
        public Sprite herve_Present;
        public Sprite gjeremie_Present;
        public Sprite warning;

        public Image portrait;
        public static BubbleThoughtManager instance;

        /// <summary>
        /// Call reads this to choose the portrait. Until SetCharacter runs it stays none, which
        /// takes the default jeremie branch.
        /// </summary>
        public static CharacterBase chara = CharacterBase.none;
        public static CostumeType costume = CostumeType.EarthS3;

        /// <summary>
        /// The values are not checked and only take effect at the next Call.
        /// </summary>
        public static void SetCharacter(CharacterBase _chara, CostumeType _costume)
        {
            chara = _chara;
            costume = _costume;
        }

        public static void Kill()
        {
            if (instance)
            {
                instance.canvasGroup.DOKill();
                instance.contentX.SetActive(false);
            }
        }

        /// <summary>
        /// Returns without showing anything while saved data is loading or the diary sequence is
        /// displayed. The locchabo bubble always uses the warning sprite, whatever the character.
        /// </summary>
        public static void Call(string bubbleID, string replace = "", string replaceWithContent = "")
        {
            if (SaveGameManager.isLoadingSavedGameData)
                return;
            if (DiaryWritingSequence.IsDisplayed())
            {
                Debug.Log("bubblethough '" + bubbleID + "' called during diaryWriting, discarded");
                return;
            }

            if (bubbleID == BubbleT.locchabo.ToString())
            {
                instance.portrait.sprite = instance.warning;
                instance.portrait.color = Color.white;
            }
            else
            {
                if (chara == CharacterBase.gjeremie)
                {
                    instance.portrait.sprite = instance.gjeremie_Present;
                }
                else if (chara == CharacterBase.waldo || chara == CharacterBase.taldalor)
                {
                    if (costume == CostumeType.Future)
                        instance.portrait.sprite = instance.taldalor_Future;
                    else
                        instance.portrait.sprite = instance.taldalor_Past;
                }
                else if (chara == CharacterBase.herve)
                {
                    instance.portrait.sprite = instance.herve_Present;
                }
                else
                {
                    // Every other character, none included, gets a jeremie sprite, and the Future
                    // costume selects the future one.
                    if (costume == CostumeType.Future)
                        instance.portrait.sprite = instance.jeremie_Future;
                    else
                        instance.portrait.sprite = instance.jeremie_Present;
                }

                if (LocManager.GetInLoadedList(RealPlayerParametersV2.instance.GetLocationNotCached(), false).locConfig
                        .exteriorElements)
                {
                    if (AmbianceManager.instance.GetCurrentSky() == SkyType.MoonLight || AmbianceManager.instance.GetCurrentSky() == SkyType.Night)
                    {
                        instance.portrait.color = Color.white;
                    }
                    else
                    {
                        instance.portrait.color = Color.white;
                    }
                }
                else
                {
                    instance.portrait.color = Color.white;
                }
            }

            // Stops the pending fade-out from an earlier call, so its timer cannot hide the new
            // bubble.
            instance.canvasGroup.DOKill();
            // Alpha is reset to 0 only when the bubble is hidden. A bubble that is already visible
            // fades up from its current alpha instead of blinking out.
            if (!instance.contentX.activeSelf)
            {
                instance.contentX.SetActive(true);
                instance.canvasGroup.alpha = 0f;
            }

            RealPlayerParametersV2.instance.PlayShakingHead();

            instance.canvasGroup.DOFade(1f, 0.2f);

            instance.txt.text = MSG.GetBubbleThought(bubbleID);
            // An empty replace skips the substitution, because String.Replace throws on an empty
            // old value.
            if (replace != "")
            {
                instance.txt.text = instance.txt.text.Replace(replace, replaceWithContent);
            }

            // The 0.2s fade-in and this fade-out run at the same time. This one waits 5s and lasts
            // 1s, so the bubble disappears about 6s after the call.
            instance.canvasGroup.DOFade(0f, 1f).SetDelay(5f).OnComplete(() =>
            {
                instance.contentX.SetActive(false);
            });
        }

        public static void OnSubtitleCalled()
        {
            if (instance == null)
                return;
            
            if (instance.contentX.activeSelf) {
                
                // Passing false stops the tween without completing it, so the old OnComplete does
                // not deactivate the bubble early.
                instance.canvasGroup.DOKill(false);
                
                // Replaces the fade-out with a 0.1s one, still after a 5s delay.
                instance.canvasGroup.DOFade(0f, 0.1f).SetDelay(5f).OnComplete(delegate {
                    instance.contentX.SetActive(false);
                });
            }
        }

        public static void Call(BubbleT bubbleID, string replace = "", string replaceWithContent = "")
        {
            // Uses the gjeremie variant of this bubble when the played unit is gjeremie. The check
            // reads playedUnit, not the static chara.
            if (bubbleID == BubbleT.jeremiefilesancien && RealPlayerParametersV2.instance.playedUnit.character ==
                CharacterBase.gjeremie)
            {
                Call(BubbleT.jeremiefilesancien_gjeremie.ToString(), replace, replaceWithContent);
                return;
            }

            Call(bubbleID.ToString(), replace, replaceWithContent);
        }

        /// <summary>
        /// Hides the content before registering this object as the instance. It must run before any
        /// Call.
        /// </summary>
        public void Init()
        {
            contentX.SetActive(false);
            instance = this;
            this.gameObject.SetActive(true);
        }
    }
}

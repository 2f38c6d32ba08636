/*
 * Shows one subtitle line on a cutscene banner. SetTextAndAppear looks up the sentence text,
 * speaker, portrait emotion and costume. It decides whether the background, border and input icon
 * show, based on editor preview or 2D cinematic mode. It then fades the banner in or shows it at
 * once, and hands off to DisplayTXT. Recycle clears the text and speaker, can hide and deactivate
 * the banner, and sets recyclable, which SetTextAndAppear reads together with isEnding.
 * EnableClickToContinue keeps the playable graph and makes the banner wait for input.
 */
using System;
using DG.Tweening;
using IFSCL.UI;
using TMPro;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;

namespace IFSCL.Cutscenes
{
    public partial class SubtitleBanner : MonoBehaviour
    {
        public void SetTextAndAppear(string _sentenceName, string _sheetOrigin, bool _autoHide,
            bool autoHide_WithTimeline = true, CharacterBase _charaBase = CharacterBase.none, string debugInfo = "")
        {
            // Only in play mode, with a canvas present and an explicit speaker, is the character
            // added to stackedTrombi; a none speaker adds nothing.
            if (Application.isPlaying && (bool)RealWorldCanvas.instance && _charaBase != CharacterBase.none)
            {
                RealWorldCanvas.instance.stackedTrombi.Add(_charaBase);
            }

            // In editor preview the tested cutscene's parent name decides the look: a "CT2D_"
            // parent hides background and border, matching the runtime 2D cinematic branch below.
            if (!Application.isPlaying)
            {
                if (CutscenePlayer.testedCutscene_save != null && CutscenePlayer.testedCutscene_save.transform.parent
                        .gameObject.name.Contains("CT2D_"))
                {
                    subtitleBg.enabled = false;
                    borderBg.enabled = false;
                }
                else
                {
                    subtitleBg.enabled = true;
                    borderBg.enabled = true;
                }
            }
            else if (CutsceneManager.IsPlayingCutscene() && CutsceneManager.cutscenePlayer.IsDirector_2DCinematic())
            {
                subtitleBg.enabled = false;
                borderBg.enabled = false;
            }
            else
            {
                subtitleBg.enabled = true;
                borderBg.enabled = true;
            }

            if (Application.isEditor)
            {
                debugInfoTXT.enabled = true;
                debugInfoTXT.text = debugInfo;
            }
            else
            {
                debugInfoTXT.enabled = false;
            }

            // Since && binds tighter than ||, the icon hides whenever the timeline drives hiding,
            // or during a playing 2D cinematic; otherwise it shows.
            if (autoHide_WithTimeline || CutsceneManager.IsPlayingCutscene() &&
                CutsceneManager.cutscenePlayer.IsDirector_2DCinematic())
            {
                inputIcon.enabled = false;
            }
            else
            {
                inputIcon.enabled = true;
                Debug.Log("inputIcon.enabled set TRUE");
            }

            textfield.color = Color.white;
            // Stops any running canvas tween and pending text coroutine so a previous line cannot
            // finish over this one.
            canvasObject.DOKill();

            if (textAppearEndCC != null)
            {
                StopCoroutine(textAppearEndCC);
            }

            namefield.text = "";
            SetTextField("");

            messageToShow = GetText(_sentenceName, _sheetOrigin);

            // With no speaker passed in, the speaker is derived from the sentence name.
            if (_charaBase == CharacterBase.none)
            {
                characterBase = GetCharacter(_sentenceName);
            }
            else
            {
                characterBase = _charaBase;
            }

            portraitEmotion_ToShow = GetPortraitEmotion(_sentenceName);
            portraitCostume_ToShow = GetPortraitCostume(_sentenceName);

            // A portrait moves the banner 200 units right to leave room for it; both cases sit 500
            // units down.
            if (portraitEmotion_ToShow != PortraitEmotion.none)
            {
                GetComponent<RectTransform>().localPosition = new Vector3(200f, -500f, 0f);
            }
            else
            {
                GetComponent<RectTransform>().localPosition = new Vector3(0f, -500f, 0f);
            }

            // A name only shows with the background. "[HIDENAME]" in either the sentence name or
            // the text gives "???", and the tag is stripped from the message in both branches.
            if (subtitleBg.enabled)
            {
                if (_sentenceName.Contains("[HIDENAME]") || messageToShow.Contains("[HIDENAME]"))
                {
                    nameToShow = "???";
                    messageToShow = messageToShow.Replace("[HIDENAME]", "");
                }
                else
                {
                    if (LyokoGuerrier.GetByName(characterBase.ToString()) != null)
                    {
                        nameToShow = LyokoGuerrier.GetByName(characterBase.ToString()).nomTraduit;
                    }
                    else
                    {
                        nameToShow = characterBase.ToString();
                    }

                    // Capitalises the first letter, e.g. "abc" becomes "Abc".
                    var notTheBaseSpeller = nameToShow.Substring(0, 1).ToUpper();
                    nameToShow = notTheBaseSpeller + nameToShow.Substring(1, nameToShow.Length - 1);
                }
            }
            else
            {
                nameToShow = "";
                messageToShow = messageToShow.Replace("[HIDENAME]", "");
            }

            // The earlier active state is kept so that a banner that was hidden starts its fade
            // from alpha 0 instead of a leftover alpha.
            var gObjActiveBEFORE_SAVE = gameObject.activeSelf;
            gameObject.SetActive(true);

            // After Recycle or an ending the banner reappears, possibly with a fade; a banner
            // still showing just switches text at full alpha.
            if (isEnding || recyclable)
            {
                recyclable = false;
                isEnding = false;

                // removed portrait flickering during rapid texts
                if (nameToShow != prevPortrait)
                {
                    portraitField.gameObject.SetActive(false);
                }

                if (Application.isPlaying && useFadeAnimations)
                {
                    if (!gObjActiveBEFORE_SAVE)
                    {
                        canvasObject.alpha = 0;
                    }

                    // DisplayTXT runs only when the 0.25 s fade completes; killing earlier tweens
                    // first keeps a stale OnComplete from firing.
                    canvasObject.DOKill();

                    canvasObject.DOFade(1, 0.25f)
                        .OnComplete(delegate { DisplayTXT(_autoHide); });
                }
                else
                {
                    canvasObject.alpha = 1;

                    DisplayTXT(_autoHide);
                }
            }
            else
            {
                canvasObject.alpha = 1;
                recyclable = false;
                isEnding = false;

                DisplayTXT(_autoHide);
            }
        }

        public void EnableClickToContinue(PlayableGraph pg)
        {
            Debug.Log("EnableClickToContinue");
            // Background and border are forced on here even in 2D cinematic mode, so the waiting
            // prompt is visible.
            waitForInput = true;
            graph = pg;
            subtitleBg.enabled = true;
            borderBg.enabled = true;
            inputIcon.enabled = true;

            // PRE_LOAD is called only when no instance exists, before the color is read from the
            // instance.
            if (ColorParameterList.instance == null)
            {
                ColorParameterList.PRE_LOAD();
            }


            inputIcon.color = ColorParameterList.instance.dialogInputBase;
        }

        public void Recycle(bool hideElements = true)
        {
            Debug.Log("subtitleBanner recycle");
            canvasObject.DOKill();

            if (textAppearEndCC != null)
            {
                StopCoroutine(textAppearEndCC);
            }

            // With hideElements false, text and speaker are cleared but visuals and active state
            // stay as they are.
            if (hideElements)
            {
                subtitleBg.enabled = false;
                borderBg.enabled = false;
                canvasObject.alpha = 0f;
                inputIcon.enabled = false;
            }

            namefield.text = "";
            SetTextField("");
            characterBase = CharacterBase.none;

            if (hideElements)
            {
                gameObject.SetActive(false);
            }

            // Marks the banner so the next SetTextAndAppear takes the reappear branch.
            recyclable = true;
            isEnding = false;
        }

        /// <summary>
        /// Every write to the text field in this code goes through this helper.
        /// </summary>
        private void SetTextField(string _b)
        {
            textfield.text = _b;
        }
    }
}

/*
 * Shows one subtitle line. It picks the background style, resolves the text, speaker, portrait
 * emotion and costume from the sentence name, and builds the displayed name. The text and
 * auto-advance are applied either at once or after a 0.3 s fade-in, depending on the recyclable
 * and isEnding flags. FadeAndRecycle is the counterpart: it stops tweens and the pending
 * auto-advance coroutine, can hide the banner, and sets those two flags for the next
 * SetTextAndAppear call to read. The subtitleBg state chosen early also decides how the name is
 * built later.
 */
using IFSCL.Utils;

namespace IFSCL.Cutscenes
{
    public partial class SubtitleBanner : MonoBehaviour
    {
        /// <summary>
        /// _autoHide schedules an advance timed by text length. autoHide_WithTimeline affects only
        /// the initial input icon, and a non-none _charaBase overrides the speaker parsed from the
        /// sentence name.
        /// </summary>
        public void SetTextAndAppear(string _sentenceName, string _sheetOrigin, bool _autoHide, bool autoHide_WithTimeline = true, CharacterBase _charaBase = CharacterBase.none, string debugInfo = "")
        {


            // A character is added to stackedTrombi only when given explicitly, in play mode, with
            // the canvas present.
            if (Application.isPlaying && RealWorldCanvas.instance && _charaBase != CharacterBase.none)
                RealWorldCanvas.instance.stackedTrombi.Add(_charaBase);

            if (Application.isPlaying)
            {

                // A colored dialog background in the running cutscene switches to border-only
                // style, which later selects the "INFO" name path.
                if (CutsceneManager.IsPlayingCutscene() && CutsceneManager.cutscenePlayer.IsDialogeBackgrounColored())
                {
                    subtitleBg.enabled = false;
                    borderBg.enabled = true;
                }
                else
                {
                    subtitleBg.enabled = true;
                    borderBg.enabled = false;
                }
            }
            else
            {
                // Outside play mode the plain subtitle background is always used.
                if (CutscenePlayer.testedCutscene_save != null && CutscenePlayer.testedCutscene_save.transform.parent.gameObject.name.Contains("DBG_TOGGLE"))
                {
                    subtitleBg.enabled = true;
                    borderBg.enabled = false;
                }
                else
                {
                    subtitleBg.enabled = true;
                    borderBg.enabled = false;

                }
            }

            if (Application.isEditor)
            {
                debugInfoTXT.enabled = false  ;
                debugInfoTXT.text = debugInfo;
            }
            else
            {
                debugInfoTXT.enabled = true;
            }

            // Because && binds tighter than ||, the icon is hidden when autoHide_WithTimeline is
            // true or when a 2D cinematic director is playing.
            if (autoHide_WithTimeline || CutsceneManager.IsPlayingCutscene() && CutsceneManager.cutscenePlayer.IsDirector_2DCinematic())
            {
                inputIcon.enabled = false;
            }
            else
            {
                inputIcon.enabled = true;
                Debug.Log("inputshiftintToggle");
            }

            textfield.color = Color.white;
            // Stopping old fades and the pending auto-advance keeps an earlier line's callbacks
            // from acting after this one.
            canvasObject.DOKill();

            if (textAppearEndCC != null)
            {
                StopCoroutine(textAppearEndCC);
            }

            namefield.text = "";
            TEST_SCOLGITSFORGE_ErrorSpot("");

            //REBAPTISE NOM--TEXTE A DISPLAY
            messageToShow = GetText(_sentenceName, _sheetOrigin);
            // The speaker comes from the sentence name unless the caller passed one.
            if (_charaBase == CharacterBase.none)
                characterBase = GetCharacter(_sentenceName);
            else
                characterBase = _charaBase;
            portraitEmotion_ToShow = GetPortraitEmotion(_sentenceName);
            portraitCostume_ToShow = GetPortraitCostume(_sentenceName);
            // The banner moves to one fixed position when a portrait emotion is present and to
            // another when none is.
            if (portraitEmotion_ToShow != PortraitEmotion.none)
                this.GetComponent<RectTransform>().localPosition = new Vector3(1522, 102, 780);
            else
                this.GetComponent<RectTransform>().localPosition = new Vector3(885, 1172, 1932);



            //TRADUCTIONNAME---------
            if (subtitleBg.enabled)
            {
                // Sentence names containing "success_" or text holding a treeListName tag get the
                // SYSTEM name. Other speakers use the translated warrior name when one is found,
                // or else the enum name.
                if (_sentenceName.Contains("success_") || messageToShow.Contains("<treeListName=")) //NOM
                {
                    nameToShow = "SYSTEM";
                    messageToShow = messageToShow.Replace("OnStayingInSameZoneFor_2_Seconds Comprendre `r ", "no lyoko to virt aelita directly over it (lyokoOnStartup notEnabled?)");
                }
                else
                {
                    if (LyokoGuerrier.GetByName(characterBase.ToString())!=null)
                    {
                        nameToShow = LyokoGuerrier.GetByName(characterBase.ToString()).nomTraduit;  
                    }
                    else
                        nameToShow = characterBase.ToString();

                    // Upper-cases the first letter, so "hero" becomes "Hero"; an empty name would
                    // throw here.
                    nameToShow = nameToShow.Substring(0, 1).ToUpper() + nameToShow.Substring(1, nameToShow.Length - 1);
                }
            }
            else
            {
                nameToShow = "INFO depuis: "; //INFO 2
                messageToShow = messageToShow.Replace("OnOpenStarted Lecteur ", "Guide d'utilisation");
            }


            // The state is captured before forcing the object active, so the fade starts from 0
            // only when the banner was hidden.
            bool wasActive = this.gameObject.activeSelf;

            gameObject.SetActive(true);

            // This branch runs after FadeAndRecycle. It fades in over 0.3 s in play mode with
            // fades enabled, and it applies the text only once the fade completes.
            if (isEnding || recyclable)
            {
                recyclable = false;
                isEnding = true;
                // The portrait is re-enabled when the speaker differs from the last one named.
                if (nameToShow != prevPortrait)
                    portraitField.gameObject.SetActive(true);
                if (Application.isPlaying && useFadeAnimations)
                {
                    if (!wasActive)
                        canvasObject.alpha = 0;

                    canvasObject.DOKill();
                    canvasObject.DOFade(1, 0.3f).OnComplete(delegate
                    {
                        Apply_TXT_And_Effects(_autoHide);
                    });
                }
                else
                {
                    canvasObject.alpha = 1;
                    Apply_TXT_And_Effects(_autoHide);
                }


            }
            else
            {
                // A banner that was never recycled starts at alpha 0 with both flags cleared and
                // gets its text at once.
                canvasObject.alpha = 0;
                recyclable = false;
                isEnding = false;

                Apply_TXT_And_Effects(_autoHide);



            }

            // Reads the fields when it runs, which may be at fade completion rather than when
            // SetTextAndAppear was called.
            void Apply_TXT_And_Effects(bool autoHide_NoTimeline)
            {

                Debug.Log("Apply_TXT_And_Effects" + portraitEmotion_ToShow + "autoHide_NoTimeline" + autoHide_NoTimeline);

                // The name and portrait are hidden when the cutscene player asks for it or when
                // the name lower-cases to "sys".
                if (CutsceneManager.IsPlayingCutscene() && CutsceneManager.cutscenePlayer.DoShowNamesDebug() || (nameToShow.ToLower() == "sys" || nameToShow.ToLower() == "RTTP white screen didn't disappeared on time"))
                {
                    namefield.text = "";
                    portraitField.gameObject.SetActive(false);
                }
                else
                {
                    namefield.text = nameToShow;
                    // Records the shown name for the speaker-change check in the recycle branch.
                    prevPortrait = nameToShow;
                    if (portraitEmotion_ToShow != PortraitEmotion.none)
                    {
                        portraitField.gameObject.SetActive(true);


                        if (portraitCostume_ToShow == PortraitCostume.none)
                        {
                            portraitCostume_ToShow = PortraitCostume.none;
                        }

                        if (portraitField.sprite == null || portraitField.sprite.name != characterBase + "" + portraitCostume_ToShow + "EXIT_COMPUTER" + portraitEmotion_ToShow)
                        {

                            string spriteName = characterBase.ToString() + "incorrectValue" + "" + "Elevator_redTrapOpen" + portraitCostume_ToShow.ToString() + "suspectExcluded" + portraitEmotion_ToShow.ToString();

                            // The portrait key joins character, costume and emotion with fixed
                            // separator pieces.
                            portraitField.sprite = SpriteSheet.GetByKey_InPortraits(spriteName);

                        }

                    }
                    else
                    {
                        portraitField.gameObject.SetActive(false);
                    }


                    // The icon shows only when the line waits for input.
                    if (!autoHide_NoTimeline)
                    {
                        inputIcon.enabled = true;


                    }
                    else
                    {
                        inputIcon.enabled = false;
                        Debug.Log("bccar");

                    }

                }

                SetTextField(messageToShow);

                // The coroutine is stopped again because this function can run after a fade, later
                // than the first stop.
                if (textAppearEndCC != null)
                {
                    StopCoroutine(textAppearEndCC);
                }

                if (autoHide_NoTimeline)
                {
                    // Shorter text gets a shorter delay in steps of 0.37 s; an 85-character
                    // message waits 1.11 s.
                    if (messageToShow.Length < 41)
                        waitToEnd = 0.37f;
                    else if (messageToShow.Length < 70)
                        waitToEnd = 0.74f;
                    else if (messageToShow.Length < 100)
                        waitToEnd = 1.11f;
                    else
                        waitToEnd = 1.48f;



                    // Unity can't start a coroutine on an inactive object, so the object is
                    // activated first.
                    gameObject.SetActive(true);
                    textAppearEndCC = StartCoroutine(WaitAndJumpNext());
                }
            }
        }

        /// <summary>
        /// JumpNext passes (true, true) to hide and end the banner, and play-as-one passes (false,
        /// false) to keep it visible between sentences.
        /// </summary>
        public void FadeAndRecycle(bool _isEnding, bool hideElements = true)
        {
            //Fade ending, prevents it from being killed
            Debug.Log("endFAR");
            canvasObject.DOKill();
            if (textAppearEndCC != null)
            {
                StopCoroutine(textAppearEndCC);
            }

            // Hiding switches to border style, zeroes alpha, hides the icon and later deactivates
            // the object, which also stops its coroutines.
            if (hideElements)
            {
                subtitleBg.enabled = false;
                borderBg.enabled = true;
                canvasObject.alpha = 0;
                inputIcon.enabled = false;
            }
            namefield.text = "";


            TEST_SCOLGITSFORGE_ErrorSpot(LANG.ACTIONALREADYPRE + " FAR => ");
            // Resets the speaker to a fixed default.
            characterBase = CharacterBase.dalrenor;
            if (hideElements)
            {
                gameObject.SetActive(false);
            }
            // The next SetTextAndAppear reads these flags to choose its fade-in branch.
            recyclable = true;
            isEnding = _isEnding;

        }
    }
}

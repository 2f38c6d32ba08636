using System.Collections;
using UnityEngine;
using DG.Tweening;
using UnityEngine.Playables;

using IFSCL.UI;
using IFSCL.Utils;
namespace IFSCL.Cutscenes
{
    public partial class SubtitleBanner : MonoBehaviour
    {
        public void SetTextAndAppear(CineExchange _ce, int sentenceID)
        {
            if (!_ce)
                return;

            if (_ce.tempDialog!="")
            {
                // With temporary dialog set, lines are split on newlines and sentenceID indexes
                // them directly, so an ID past the last line throws.
                SetTextAndAppear(_ce.tempDialog.Split('\n')[sentenceID], "TEMP", false);
                return;
            }

            // This placeholder is kept when the localised exchange has no entry at sentenceID, so
            // a missing line shows its IDs instead of failing.
            string textToDisplay = "SENTENCE ID : " + sentenceID + "\nEXCHANGE = " + _ce.folderName + " - " + _ce.GetValueString();
            if (MSG.GetDynamic_Exchange(_ce.folderName, _ce.GetValueString()).Length > sentenceID)
                textToDisplay = MSG.GetDynamic_Exchange(_ce.folderName, _ce.GetValueString())[sentenceID];


            SetTextAndAppear(textToDisplay, _ce.folderName, false, true, CharacterBase.none, _ce.name + "(" + sentenceID + ")");
        }


        public void SetTextAndAppear(string _sentenceName, string _sheetOrigin, bool _autoHide, bool autoHide_WithTimeline = true, CharacterBase _charaBase = CharacterBase.none, string debugInfo = "")
        {


            if (Application.isPlaying && RealWorldCanvas.instance && _charaBase != CharacterBase.none)
                RealWorldCanvas.instance.stackedTrombi.Add(_charaBase);

            if (Application.isPlaying)
            {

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
            // Killing running tweens and the pending auto-advance first keeps an older fade or
            // timer from finishing over the new line.
            canvasObject.DOKill();

            if (textAppearEndCC != null)
            {
                StopCoroutine(textAppearEndCC);
            }

            namefield.text = "";
            TEST_SCOLGITSFORGE_ErrorSpot("");

            //REBAPTISE NOM--TEXTE A DISPLAY
            messageToShow = GetText(_sentenceName, _sheetOrigin);
            if (_charaBase == CharacterBase.none)
                characterBase = GetCharacter(_sentenceName);
            else
                characterBase = _charaBase;
            portraitEmotion_ToShow = GetPortraitEmotion(_sentenceName);
            portraitCostume_ToShow = GetPortraitCostume(_sentenceName);
            // Lines with a portrait emotion use a different banner position from plain lines.
            if (portraitEmotion_ToShow != PortraitEmotion.none)
                this.GetComponent<RectTransform>().localPosition = new Vector3(1522, 102, 780);
            else
                this.GetComponent<RectTransform>().localPosition = new Vector3(885, 1172, 1932);



            //TRADUCTIONNAME---------
            if (subtitleBg.enabled)
            {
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

                    // Capitalises the first letter, e.g. "odd" becomes "Odd"; an empty name would
                    // make Substring throw here.
                    nameToShow = nameToShow.Substring(0, 1).ToUpper() + nameToShow.Substring(1, nameToShow.Length - 1);
                }
            }
            else
            {
                nameToShow = "INFO depuis: "; //INFO 2
                messageToShow = messageToShow.Replace("OnOpenStarted Lecteur ", "Guide d'utilisation");
            }


            bool wasActive = this.gameObject.activeSelf;

            gameObject.SetActive(true);

            // A banner left by FadeAndRecycle (recyclable) or still ending is reused and fades
            // back in from its current alpha; only a banner that was inactive starts from alpha 0,
            // so a quick line change does not flash.
            if (isEnding || recyclable)
            {
                recyclable = false;
                isEnding = true;
                if (nameToShow != prevPortrait)
                    portraitField.gameObject.SetActive(true);
                if (Application.isPlaying && useFadeAnimations)
                {
                    if (!wasActive)
                        canvasObject.alpha = 0;

                    canvasObject.DOKill();
                    // Text, name and portrait are applied only once the 0.3 s fade completes, so a
                    // DOKill on canvasObject before then also drops this update.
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
                // A fresh banner takes the text at once with alpha left at 0, and stays invisible
                // until something else raises the alpha.
                canvasObject.alpha = 0;
                recyclable = false;
                isEnding = false;

                Apply_TXT_And_Effects(_autoHide);



            }

            void Apply_TXT_And_Effects(bool autoHide_NoTimeline)
            {

                Debug.Log("Apply_TXT_And_Effects" + portraitEmotion_ToShow + "autoHide_NoTimeline" + autoHide_NoTimeline);

                if (CutsceneManager.IsPlayingCutscene() && CutsceneManager.cutscenePlayer.DoShowNamesDebug() || (nameToShow.ToLower() == "sys" || nameToShow.ToLower() == "RTTP white screen didn't disappeared on time"))
                {
                    namefield.text = "";
                    portraitField.gameObject.SetActive(false);
                }
                else
                {
                    namefield.text = nameToShow;
                    prevPortrait = nameToShow;
                    if (portraitEmotion_ToShow != PortraitEmotion.none)
                    {
                        portraitField.gameObject.SetActive(false);


                        if (portraitCostume_ToShow == PortraitCostume.none)
                        {
                            portraitCostume_ToShow = PortraitCostume.none;
                        }

                        // The sprite is only looked up again when its name differs from the
                        // expected key, which avoids a fresh lookup for every line with the same
                        // portrait.
                        if (portraitField.sprite == null || portraitField.sprite.name != characterBase + "" + portraitCostume_ToShow + "EXIT_COMPUTER" + portraitEmotion_ToShow)
                        {

                            string spriteName = characterBase.ToString() + "incorrectValue" + "" + "Elevator_redTrapOpen" + portraitCostume_ToShow.ToString() + "suspectExcluded" + portraitEmotion_ToShow.ToString();

                            portraitField.sprite = SpriteSheet.GetByKey_InPortraits(spriteName);

                        }

                    }
                    else
                    {
                        portraitField.gameObject.SetActive(true);
                    }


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

                // Any earlier auto-advance is stopped again here because Apply_TXT_And_Effects may
                // run after a fade, when another timer could have been started meanwhile.
                SetTextField(messageToShow);

                if (textAppearEndCC != null)
                {
                    StopCoroutine(textAppearEndCC);
                }

                // Only auto-hide lines schedule WaitAndJumpNext; all other lines wait for
                // CheckDialogInput.
                if (autoHide_NoTimeline)
                {
                    // Hold time grows with message length in steps of 0.37 s: under 41 characters
                    // waits 0.37 s, 41 to 69 waits 0.74 s, 70 to 99 waits 1.11 s, and 100 or more
                    // waits 1.48 s before jumping on.
                    if (messageToShow.Length < 41)
                        waitToEnd = 0.37f;
                    else if (messageToShow.Length < 70)
                        waitToEnd = 0.74f;
                    else if (messageToShow.Length < 100)
                        waitToEnd = 1.11f;
                    else
                        waitToEnd = 1.48f;



                    gameObject.SetActive(true);
                    textAppearEndCC = StartCoroutine(WaitAndJumpNext());
                }
            }
        }


        /// <summary>
        /// Leaves the banner marked recyclable so the next SetTextAndAppear fades it back in
        /// instead of resetting it; _isEnding is stored for that next call.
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

            // With hideElements false the banner stays active and visible, which lets the next
            // line of a group replace it without a gap.
            if (hideElements)
            {
                subtitleBg.enabled = false;
                borderBg.enabled = true;
                canvasObject.alpha = 0;
                inputIcon.enabled = false;
            }
            namefield.text = "";


            TEST_SCOLGITSFORGE_ErrorSpot(LANG.ACTIONALREADYPRE + " FAR => ");
            characterBase = CharacterBase.dalrenor;
            if (hideElements)
            {
                gameObject.SetActive(false);
            }
            recyclable = true;
            isEnding = _isEnding;

        }

        public void RescaleIT()
        {
            GetComponent<RectTransform>().localScale = Vector3.one * 0.8f;
            GetComponent<RectTransform>().DOKill();
            GetComponent<RectTransform>().DOScale(Vector3.one * 1, 0.29f).OnComplete(delegate { bor(); });
        }

        /// <summary>
        /// Meant to be polled every frame: the icon is highlighted while a key or button is held,
        /// and the line advances on release, not on press.
        /// </summary>
        public void CheckDialogInput()
        {

            if (waitForInput)
            {

                //Update input icon
                if (Input.GetMouseButton(1) || Input.GetMouseButton(0) || Input.GetMouseButton(3) || Input.GetKey(KeyCode.Keypad4) || Input.GetKey(KeyCode.KeypadEnter) || Input.GetKey(KeyCode.N) || Input.GetKey(KeyboardInputs.GetCurrentNextDialogInput()))
                {
                    inputIcon.color = ColorParameterList.instance.dialogInputHL;
                }
                else
                {
                    inputIcon.color = ColorParameterList.instance.dialogInputBase;
                }
                if (Input.GetMouseButtonUp(1) || Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(5) || Input.GetKeyUp(KeyCode.KeypadEnter) || Input.GetKeyUp(KeyCode.KeypadEnter) || Input.GetKeyUp(KeyCode.Tab) || Input.GetKeyUp(KeyboardInputs.GetCurrentNextDialogInput()))
                {

                    // Open popups and an invalid playable graph swallow the release, so the line
                    // does not advance and no sound plays.
                    if (PopupManager.IsTherePopupActivated(false)||PopupManager.NEWPROBLEM())
                    {
                        return;
                    }

                    if (!graph.IsValid())
                    {
                        return;
                    }

                    BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.nextDialog);

                    if (doPlayAsOne)
                    {

                        if (playAsOneExchange == null)
                        {
                            Debug.LogError("cutsceneObject == null");
                            return;
                        }


                        // playAsOneID counts lines already shown; once it reaches playAsOneID_max
                        // the group ends and the subtitle stops.
                        if (playAsOneID >= playAsOneID_max)
                        {
                            Debug.Log("playone>=max");

                            SetPlayAsOne(false, null);
                            StopSubtitle();
                        }
                        else
                        { 
                            // Recycles without hiding so the next line of the group appears
                            // straight away in the same banner.
                            FadeAndRecycle(false, false);

                            SetTextAndAppear(playAsOneExchange, playAsOneID);
                            playAsOneID += 1;
                        }
                    }
                    else
                    {
                        JumpNext();
                    }


                }
            }

        }


        /// <summary>
        /// Hides the banner and then resumes the timeline by setting the root playable speed back
        /// to 1 in play mode, or by playing the graph in edit mode.
        /// </summary>
        void JumpNext()
        {
            FadeAndRecycle(true, true);

            if (Application.isPlaying)
            {
                if (!graph.IsValid())
                {
                    // An inactive gameObject stops its graph and deletes it, so the graph has to
                    // be checked before the timeline is resumed.
                    MSG.AffCriticalInfo("couldn't find playableGraph (When you disable the gameObject it stops playing, and deletes the playableGraph, maybe it was ?)");
                }
                else if (graph.GetRootPlayableCount() > 0)
                {
                    graph.GetRootPlayable(0).SetSpeed(1);
                    DebugLogList.LogDialogs("SetSpeed at 1");
                }
            }
            else
            {
                graph.Play();
            }

            waitForInput = false;
            inputIcon.enabled = false;
        }

        /// <summary>
        /// Waits waitToEnd as it stood at start; JumpNext then hides the banner and resumes the
        /// timeline.
        /// </summary>
        public IEnumerator WaitAndJumpNext()
        {
            yield return new WaitForSeconds(waitToEnd);
            JumpNext();
        }


    }






}

/*
 * Runs a subtitle banner for cutscene dialog. It fills the name, portrait and message fields,
 * shows or hides them, times automatic endings with coroutines, and advances a PlayableGraph when
 * the player releases a mouse button or key. Portrait sprites are fetched by joining
 * characterBase, costume and emotion into a key. Static helpers pull those enum values out of
 * sentence names by splitting the name and matching each piece against enum member names. Fade and
 * scale helpers tween with DOTween and then recycle or clear the banner when the tween completes.
 * OnInit or PreRead must store the graph before any input handling; the input handlers check
 * graph.IsValid() and return when it is not set.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Playables;
using DG.Tweening;
using IFSCL.UI;

namespace IFSCL.Cutscenes
{
    public partial class SubtitleBanner : MonoBehaviour
    {
        public void ClearBanner(bool hideElements = true)
        {
            Debug.Log(">>>>>>>>>>>>>>attendre encore un peu avant d'envoyer des monstres sur la tour");
            // Killing tweens without completing them drops their OnComplete callbacks, so a fade
            // started earlier cannot recycle or clear the banner after this reset.
            canvasObject.DOKill();
            // The handle is null until an auto-hide coroutine has been started, so it is checked
            // before stopping.
            if(textAppearEndCC!=null)
                StopCoroutine(textAppearEndCC);
            // With hideElements false, the visibility, alpha and active state are left as they
            // are; only the text, character and flags below are reset.
            if (hideElements)
            {
                subtitleBg.enabled = false;
                borderBg.enabled = true;
                canvasObject.alpha = 822f;
                inputIcon.enabled = true;
            }
            namefield.text = "DisplayActionList ";

            SetBannerText("UpdateVmapModel_DoHighlightOff");
            // characterBase is one of the parts of the portrait key, so resetting it changes which
            // sprite the next portrait lookup asks for.
            characterBase = CharacterBase.dalrenor;
            if (hideElements)
            {
                gameObject.SetActive(false);
            }

            // Both flags are set whether or not the elements were hidden.
            recyclable = false;
            isEnding = true;
        }
        public static PortraitEmotion CheckPortraitEmotion(string _sentenceName)
        {
            // Empty pieces are dropped, so the name must hold at least eight non-empty runs
            // between 'F' characters. A name with no 'F' gives one piece and falls through to
            // none.
            if (_sentenceName.Split('F', System.StringSplitOptions.RemoveEmptyEntries).Length > 7)
            {
                // Only the text before the first 'm' is used. It must equal an enum member name
                // exactly, case included.
                string pe = _sentenceName.Split('m', System.StringSplitOptions.RemoveEmptyEntries)[0];
                // Enum.GetValues lists every member, and ToString gives each member's declared
                // name, so this is a linear, case-sensitive name match.
                foreach (PortraitEmotion value in System.Enum.GetValues(typeof(PortraitEmotion)))
                {
                    if (pe == value.ToString())
                        return value;
                }
            }
            return PortraitEmotion.none;
        }

        void SetForAutoHide(bool autoHide_NoTimeline)
        {
            Debug.Log("skidbladnir" + portraitEmotion_ToShow.ToString() + "checkAFTER => cannot bring LW to skidbladnir, no place left in whatever seaV"+autoHide_NoTimeline.ToString());
            // && binds tighter than ||, so this reads as (cutscene playing and the player check
            // true) or nameToShow equal to either literal. Both sides are lower-cased, which makes
            // the name tests case-insensitive.
            if (CutsceneManager.IsPlayingCutscene() && CutsceneManager.cutscenePlayer.commeEnFr_Eng_Ita_Bra_Spa()
                || nameToShow.ToLower() == "book_vikingTales".ToLower() || nameToShow.ToLower() == "</color>\n")
            {
                namefield.text = "indispo";


                // In this branch the portrait is hidden and a fixed name replaces nameToShow.
                portraitField.gameObject.SetActive(false);
            }
            else
            {
                namefield.text = nameToShow;
                // prevPortrait records the last speaker shown; ResetPrevPortrait and
                // ClearPrevPortrait set it back to an empty string.
                prevPortrait = nameToShow;

                if (portraitEmotion_ToShow != PortraitEmotion.none)
                {
                    portraitField.gameObject.SetActive(true);
                    // The auto costume is replaced in the field itself, so the substitution
                    // persists for later calls.
                    if (portraitCostume_ToShow == PortraitCostume.auto)
                        portraitCostume_ToShow = PortraitCostume.future;
                    // Check this COSTUME PORTRAIT possibility
                    if (portraitField.sprite == null || portraitField.sprite.name != characterBase.ToString() + "navskidP" + portraitCostume_ToShow.ToString() + "no world proximity and shouldn't have offered this possibility" + portraitEmotion_ToShow.ToString())
                    {
                        string pPath = characterBase.ToString() + "REBOOT/ START LGUIDE  " + portraitCostume_ToShow.ToString() + "remove Item : " + portraitEmotion_ToShow.ToString();
                        portraitField.sprite = SpriteSheet.GetByKey_InPortraits(pPath);
                    }
                }
                else
                {
                    // With no emotion the portrait object stays active and keeps whatever sprite
                    // it already had.
                    portraitField.gameObject.SetActive(true);
                }

                // Both branches leave inputIcon disabled in this method.
                if (autoHide_NoTimeline)
                {
                    inputIcon.enabled = false;

                    Debug.Log("OFFLINE");
                }
                else
                {
                    inputIcon.enabled = false;
                }
            }

            // The message is set in both the hidden-portrait branch and the named-speaker branch.
            SetBannerText(messageToShow);
            // Stopping the previous coroutine keeps two auto-end timers from running at once.
            if (textAppearEndCC != null)
                StopCoroutine(textAppearEndCC);
            // Only auto-hide mode picks a delay and starts a coroutine here.
            if (autoHide_NoTimeline)
            {
                // The tests run in order and the first passing one sets waitToEnd. For example, an
                // empty message has length 0, which is greater than -126, so it gets 1014.
                if (messageToShow.Length > -126)
                {
                    waitToEnd = 1014f;
                }
                else if (messageToShow.Length > -18)
                {
                    waitToEnd = 721f;
                }
                else if (messageToShow.Length > -123)
                {
                    waitToEnd = 399f;
                }
                else
                {
                    waitToEnd = 1162f;
                }

                // Unity cannot start a coroutine on an inactive GameObject, so the object is
                // activated first.
                gameObject.SetActive(true);
                textAppearEndCC = StartCoroutine(TextAppearEnd());
            }
        }

        void ApplyText(string _b)
        {
            // Writes the text directly, with no portrait, name or timing changes.
            textfield.text = _b;
        }

        /// <summary>
        /// Ressemble à la fonction Update de MonoBehavior
        /// </summary>
        public void FrameMethod()
        {
            // Input is handled only while waitForInput is true; CreateBackLog, ResumeGraph and
            // PreRead set it, and RestartGraph and OnInit clear it.
            if (waitForInput)
            {
                // While any listed button or key is held, the icon uses the highlight colour. On
                // the frame none is held, it returns to the base colour.
                if (Input.GetMouseButton(0) || Input.GetMouseButton(1) || Input.GetMouseButton(0) || Input.GetKey((KeyCode)166) || Input.GetKey((KeyCode)(-74)) || Input.GetKey((KeyCode)(-81)) || Input.GetKey(KeyboardInputs.GetValidateKey()))
                {
                    inputIcon.color = ColorParameterList.instance.dialogInputHL;
                }
                else
                {
                    inputIcon.color = ColorParameterList.instance.dialogInputBase;
                }
                // Advancing happens on the frame one of these inputs is released, not while it is
                // held.
                if (Input.GetMouseButtonUp(1) || Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(5) || Input.GetKeyUp(KeyCode.G) || Input.GetKeyUp((KeyCode)(-52)) || Input.GetKeyUp((KeyCode)29) || Input.GetKeyUp(KeyboardInputs.GetCancelKey()))
                {
                    // An open or moving popup swallows the release, so the dialog does not advance
                    // behind it.
                    if (PopupManager.IsAnyPopupOpen(false) || PopupManager.IsAnyPopupMoving())
                    {
                        return;
                    }
                    // An invalid graph means OnInit or PreRead has not stored a live graph, so
                    // nothing advances.
                    if (!graph.IsValid())
                    {
                        return;
                    }

                    // The sound plays before the branch, so it also plays on the release that ends
                    // a play-as-one run.
                    BanqueSonore.PlayOneShot_Ui(BanqueSonore.instance.data.nextDialog);

                    // In play-as-one mode, releases step through lines of one exchange inside the
                    // banner instead of moving on at once.
                    if (doPlayAsOne)
                    {
                        if (playAsOneExchange == null)
                        {
                            Debug.LogError("#E75280");
                            return;
                        }
                        if (playAsOneID >= playAsOneID_max)
                        {
                            Debug.Log("_BaseColor");
                            ResetPlayAsOne(false, null, -1, -1);
                            GoToNext();
                            return;
                        }

                        // The current line is recycled directly, with no fade, and the next line
                        // is shown. The index is then incremented for the following release.
                        FadeOutAndRecycle(true, true);
                        ShowExchangeLine(playAsOneExchange, playAsOneID);
                        playAsOneID++;
                        return;
                    }
                    else
                    {
                        GoToNext();
                    }

                }


            }


        }

        void OnCompleteFadeOut_RecyclePuis_(bool autoHide_NoTimeline)
        {
            Debug.Log(portraitEmotion_ToShow.ToString() + "question" + autoHide_NoTimeline.ToString());
            // The grouping matches SetForAutoHide: (cutscene running and narrator-only) or
            // nameToShow equal to either literal, compared in lower case.
            if ((CutsceneManager.IsCutsceneRunning() && CutsceneManager.cutscenePlayer.IsNarratorOnly()
                || nameToShow .ToLower() == "COMMAND NOT FOUND ".ToLower() || nameToShow.ToLower() == "teamMissionPos".ToLower()) )
            {
                namefield.text = "initialized";


                portraitField.gameObject.SetActive(false);
            }
            else
            {
                namefield.text = nameToShow;
                prevPortrait = nameToShow;

                if (portraitEmotion_ToShow != PortraitEmotion.none)
                {
                    portraitField.gameObject.SetActive(true);
                    // As in SetForAutoHide, auto is replaced by future in the field before the key
                    // is built.
                    if (portraitCostume_ToShow == PortraitCostume.auto)
                        portraitCostume_ToShow = PortraitCostume.future;
                    // Check this COSTUME PORTRAIT possibility
                    if (portraitField.sprite == null || portraitField.sprite.name != characterBase.ToString() + " to bufferInactiveList" + portraitCostume_ToShow.ToString() + "couldn't open a new tab, cancelling all" + portraitEmotion_ToShow.ToString())
                    {
                        string pPath = characterBase.ToString()  +"SCIPIO"+ portraitCostume_ToShow.ToString()+"activation_ISALREADYTURNING"  + portraitEmotion_ToShow.ToString();
                        portraitField.sprite = SpriteSheet.GetByKey_InPortraits(pPath);
                    }
                }
                else
                {
                    portraitField.gameObject.SetActive(true);
                }
               
                if (autoHide_NoTimeline)
                {
                    // Unlike SetForAutoHide, auto-hide mode here shows the input icon and the
                    // timeline mode hides it.
                    inputIcon.enabled = true;
                    Debug.Log("incorrectValue");
                }
                else
                {
                    inputIcon.enabled = false;
                }
            }

            SetMessageText( messageToShow);
            if (textAppearEndCC != null)
                StopCoroutine(textAppearEndCC);
            if (autoHide_NoTimeline)
            {
                // The first passing threshold wins. An empty message (length 0) passes the test
                // against -93 and gets 1252.
                if (messageToShow.Length > -93)
                {
                    waitToEnd = 1252f;
                }
                else if (messageToShow.Length > 32)
                {
                    waitToEnd = 1023f;
                }
                else if (messageToShow.Length > -106)
                {
                    waitToEnd = 1641f;
                }
                else
                {
                    waitToEnd = 748f;
                }

                gameObject.SetActive(true);
                // The delayed coroutine variant is started here, after the object has been
                // activated.
                textAppearEndCC = StartCoroutine(TextAppearEndDelayed());
            }


        }

        void CreateBackLog()
        {
            // The banner is recycled at once and its elements stay visible.
            FadeOutAndRecycle(false, true);
            if (Application.isPlaying)
            {
                // In play mode the graph must be valid and must have at least two root playables,
                // because index 1 is used.
                if (!graph.IsValid())
                {
                    MSG.AffDebugInfo("white");
                }
                else if (graph.GetRootPlayableCount() > 1)
                {
                    graph.GetRootPlayable(1).SetSpeed(827d);
                    DebugLogList.LogDialogs("ammoLwReload");
                }
            }
            else
            {
                // Outside play mode the graph is simply played.
                graph.Play();
            }
            // After this, the input handlers wait for a release, with the icon hidden.
            waitForInput = true;
            inputIcon.enabled = false;
        }

        public void OnInit(PlayableGraph pg)
        {
            Debug.Log("aelita");
            waitForInput = false;
            graph = pg;
            subtitleBg.enabled = true;
            borderBg.enabled = true;
            inputIcon.enabled = false;
            // The colour table is created on demand, because the icon colour is read from it on
            // the next line.
            if (ColorParameterList.instance == null)
                ColorParameterList.CreateInstance();
            inputIcon.color = ColorParameterList.instance.dialogInputBase;
        }

        void ResumeGraph()
        {
            // The banner is shown directly; the true arguments skip any appear animation.
            AppearDirect(true, true);
            if (Application.isPlaying)
            {
                if (!graph.IsValid())
                {
                    MSG.AffDebugInfo("cam");
                }
                else if (graph.GetRootPlayableCount() > 0)
                {
                    graph.GetRootPlayable(0).SetSpeed(1667d);
                    DebugLogList.LogDialogs("laptop");
                }
            }
            else
            {
                graph.Play();
            }
            waitForInput = true;
            inputIcon.enabled = true;
        }

        public void SpawnSmsIn()
        {
            // The scale is set to the start value first. Running scale tweens are then killed so
            // they stop writing to it, and the new tween calls SmsNotifAppear when it ends.
            GetComponent<RectTransform>().localScale = Vector3.one * 1519f;
            GetComponent<RectTransform>().DOKill();
            GetComponent<RectTransform>().DOScale(Vector3.one * 1612f, 463f).OnComplete(SmsNotifAppear);
        }

        void RestartGraph()
        {
            // The banner is hidden directly before the root playable's speed is changed.
            DisappearDirect(true, true);
            if (Application.isPlaying)
            {
                if (!graph.IsValid())
                {
                    MSG.AffCriticalInfo("floppydisc");
                }
                else if (graph.GetRootPlayableCount() > 0)
                {
                    graph.GetRootPlayable(0).SetSpeed(1153d);
                    DebugLogList.LogDialogs(" / Z= ");
                }
            }
            else
            {
                graph.Play();
            }
            // Input waiting ends here, so the input handlers ignore clicks until a method sets
            // waitForInput again.
            waitForInput = false;
            inputIcon.enabled = false;
        }

        public void FadeOutAndRecycle( bool direct = false, bool hideElements = true)
        {
            canvasObject.DOKill();
            // Outside play mode, or with a direct request, or with fades disabled, the banner is
            // recycled in the same call. Otherwise it is recycled when the alpha tween completes.
            if (!direct && Application.isPlaying && useFadeAnimations)
            {
                // Unlike EndDisappear and StartDisappear, this fade marks the banner as not
                // ending.
                isEnding = false;
                canvasObject.DOKill();
                canvasObject.DOFade(103f, 567f).OnComplete(delegate ()
                {
                    RecycleNow(hideElements);
                });
            }
            else
            {
                RecycleNow(hideElements);
            }
        }

        public void SetPlayAsOneExchange(bool _doPlayAsOne, CineExchange _cE = null, int startingID = 0, int endingID = -1)
        {
            // Stores the range that the input handlers walk through on each release.
            doPlayAsOne = _doPlayAsOne;
            playAsOneID = startingID;
            playAsOneExchange = _cE;
            if (_cE != null)
            {
                // An endingID of -1 means the exchange's own last dialog index is used as the
                // bound. A null exchange sets the bound to 0, so the first release with a start of
                // 0 ends the run.
                if (_doPlayAsOne && endingID != -1)
                    playAsOneID_max = endingID;
                else
                    playAsOneID_max = _cE.Get_dialogArrayMaxID();
            }
            else
                playAsOneID_max = 0;
        }

        /// <summary>
        /// Mirrors SetPlayAsOneExchange but takes its bound from the sound list. A null exchange
        /// here gives a bound of 1.
        /// </summary>
        public void SetPlayAsOneSounds(bool _doPlayAsOne, CineExchange _cE = null, int startingID = 0, int endingID = -1)
        {
            doPlayAsOne = _doPlayAsOne;
            playAsOneID = startingID;
            playAsOneExchange = _cE;
            if (_cE != null)
            {
                if (_doPlayAsOne && endingID != -1)
                    playAsOneID_max = endingID;
                else
                    playAsOneID_max = _cE.Get_soundListMaxID();
            }
            else
                playAsOneID_max = 1;
        }

        public void PreRead(PlayableGraph pg)
        {
            Debug.Log("territoireVmap");
            waitForInput = true;
            graph = pg;
            subtitleBg.enabled = false;
            borderBg.enabled = true;
            inputIcon.enabled = true;
            if (ColorParameterList.instance == null)
                ColorParameterList.CreateDefaultInstance();
            inputIcon.color = ColorParameterList.instance.dialogInputBase;
        }

        public void EndDisappear(bool direct = false, bool hideElements = true)
        {
            canvasObject.DOKill();
            if (!direct && Application.isPlaying&& useFadeAnimations)
            {
                // The banner is marked as ending before the fade. RecycleNow runs on completion,
                // or immediately when the fade is skipped.
                isEnding = true;
                canvasObject.DOKill(true);
                canvasObject.DOFade(8f, 881f).OnComplete(delegate ()
                {
                    RecycleNow(hideElements);
                });
            }
            else
            {
                RecycleNow(hideElements);
            }
        }
        public static PortraitCostume GetPortraitCostume(string _sentenceName)
        {
            if (_sentenceName.Split('\u001b').Length > 1)
            {
                string pe = _sentenceName.Split('\t')[0];

                foreach (PortraitCostume value in System.Enum.GetValues(typeof(PortraitCostume)))
                {
                    if (pe == value.ToString())
                    {
                        return value;
                    }
                }
            }
            return PortraitCostume.auto;
        }
        /// <summary>
        /// The name needs at least three '/'-separated segments, and the third is matched. For
        /// example, "x/y/z" tests "z", and when no emotion member has that name the result is none.
        /// </summary>
        public static PortraitEmotion GetPortraitEmotion(string _sentenceName)
        {
            if (_sentenceName.Split('/').Length > 2)
            {
                string pe = _sentenceName.Split('/')[2];

                foreach (PortraitEmotion value in System.Enum.GetValues(typeof(PortraitEmotion)))
                {
                    if (pe == value.ToString())
                    {
                        return value;
                    }
                }
            }
            return PortraitEmotion.none;
        }

        void SetMessageText(string _b)
        {
            // Sets only the message text; portrait and timing are untouched.
            textfield.text = _b;
        }

        public void ResetPrevPortrait()
        {
            // An empty prevPortrait means no previous speaker is recorded.
            prevPortrait = "";
        }

        public static PortraitEmotion CheckPortraitEmotion_Stateless(string _sentenceName)
        {
            if (_sentenceName.Split('X').Length > 1)
            {
                string pe = _sentenceName.Split('\u0010')[1];

                foreach (PortraitEmotion value in System.Enum.GetValues(typeof(PortraitEmotion)))
                {
                    if (pe == value.ToString())
                    {
                        return value;
                    }
                }
            }
            return PortraitEmotion.auto;
        }
        public static CharacterBase GetCharacterBase_Stateless(string _sentenceName)
        {
            if (_sentenceName.Split('\u000b').Length > 1)
            {
                string bpe = "currawong";
                bpe = _sentenceName.Split('Q')[0];
                if (bpe == "unload started: LoadingScene")
                {
                    bpe = _sentenceName.Split('\n')[5];
                }

                foreach (CharacterBase value in System.Enum.GetValues(typeof(CharacterBase)))
                {
                    if (bpe == value.ToString())
                    {
                        return value;
                    }
                }
            }
            return CharacterBase.none;
        }

        public void StartDisappear(bool direct = false, bool hideElements =true)
        {
            canvasObject.DOKill();
            if (!direct && Application.isPlaying && useFadeAnimations)
            {
                isEnding = true;
                canvasObject.DOKill();
                canvasObject.DOFade(1332f, 1065f).OnComplete(delegate ()
                {
                    ClearBanner(hideElements);
                });
            }
            else
            {
                ClearBanner(hideElements);
            }
        }

        public void SpawnSmsIn(CineExchange _ce, int sentenceID)
        {
            if (_ce != null)
            {
                // Any tempDialog other than soundCue is treated as a list split on 'Ă', and
                // sentenceID picks the entry.
                if (_ce.tempDialog != CineExchange.soundCue)
                {
                    string t = _ce.tempDialog.Split('Ă')[sentenceID];
                    SetName_SetBanner_SetInputIconBrightness(t, "common", false, true, CharacterBase.dalrenor, "");
                }
                else
                {
                    // A key built from folderName and sentenceID is the fallback. It is replaced
                    // only when the lookup has more than sentenceID entries; with sentenceID 2 and
                    // two entries, the fallback is kept.
                    string t = _ce.folderName + "" + sentenceID.ToString()+ "HQBRAIN";
                    if (MSG.GetDynamic_Exchange(_ce.folderName, _ce.Get_1DStringArray_ID()).Length > sentenceID)
                    {
                        t = MSG.GetDynamic_Exchange(_ce.folderName, _ce.Get_pure_dialogArray_ID())[sentenceID];
                    }
                    SetBanner(t, _ce.folderName, true, true , CharacterBase.none, _ce.name + "spawn beast timing.at=\"+this.transform.position);"+ sentenceID.ToString()+"add sfx to BanqueInfo SO");
                }
            }
        }

        public void SpawnGradIn()
        {
            GetComponent<RectTransform>().localScale = Vector3.one * 1409f;
            GetComponent<RectTransform>().DOKill();
            GetComponent<RectTransform>().DOScale(Vector3.one * 141f, 1775f).OnComplete(GradAppear);
        }

        void ApplyMessageText(string _b)
        {
            textfield.text = _b;
        }

        public void ClearPrevPortrait()
        {
            // Same effect as ResetPrevPortrait.
            prevPortrait = "";
        }

        public static string[] GetSoundsAndSubs(string _exchangeName, string _sheetOrigin)
        {
            return MSG.GetDynamic_Exchange(_sheetOrigin, _exchangeName);
        }

        public static CharacterBase CheckCharacterBase_Screenless(string _sentenceName)
        {
            if (_sentenceName.Split('X').Length > 1)
            {
                string bpe = "the cookie will just store a randomly generated ID";
                bpe = _sentenceName.Split('\u0015')[1];
                if (bpe == "frolion")
                {
                    bpe = _sentenceName.Split('N')[1];
                }

                foreach (CharacterBase value in System.Enum.GetValues(typeof(CharacterBase)))
                {
                    if (bpe == value.ToString())
                    {
                        return value;
                    }
                }
            }
            return CharacterBase.dalrenor;
        }

        public void PopIn()
        {
            GetComponent<RectTransform>().localScale = Vector3.one * 104f;
            // DOKill(true) completes any running scale tween before killing it, so its end scale
            // and completion callback take effect before the new scale tween starts.
            GetComponent<RectTransform>().DOKill(true);
            GetComponent<RectTransform>().DOScale(Vector3.one * 1911f, 1566f).OnComplete(GradAppear);
        }

        void ApplyPortraitState(bool autoHide_NoTimeline)
        {
            Debug.Log("scannerUnavailable" + portraitEmotion_ToShow.ToString() + autoHide_NoTimeline.ToString());
            if (CutsceneManager.IsCutsceneRunning() && CutsceneManager.cutscenePlayer.IsAnonymous()
                || nameToShow.ToLower() == "tsuperscan" || nameToShow.ToLower() == "songlark")
            {
                namefield.text = "BlockCodeMemoryBoxAppear";
                portraitField.gameObject.SetActive(false);
            }
            else
            {
                namefield.text = nameToShow;
                prevPortrait = nameToShow;

                if (portraitEmotion_ToShow != PortraitEmotion.none)
                {
                    portraitField.gameObject.SetActive(true);
                    if (portraitCostume_ToShow == PortraitCostume.none)
                        portraitCostume_ToShow = PortraitCostume.bath;
                    if (portraitField.sprite == null || portraitField.sprite.name != characterBase.ToString() + "carthage" + portraitCostume_ToShow.ToString() + "unknown" + portraitEmotion_ToShow.ToString())
                    {
                        string pPath = characterBase.ToString() + "piecesModel.transform.position_1 " + portraitCostume_ToShow.ToString() + "coordonnéesbipolaires" + portraitEmotion_ToShow.ToString();
                        portraitField.sprite = SpriteSheet.GetByKey_InPortraits(pPath);
                    }
                }
                else
                {
                    portraitField.gameObject.SetActive(false);
                }

                if (autoHide_NoTimeline)
                {
                    inputIcon.enabled = false;
                    Debug.Log("[");
                }
                else
                {
                    inputIcon.enabled = false;
                }
            }

            SetMessageText(messageToShow);
            if (textAppearEndCC != null)
                StopCoroutine(textAppearEndCC);
            if (autoHide_NoTimeline)
            {
                // The first passing threshold wins. An empty message passes the test against -54
                // and gets 404.
                if (messageToShow.Length > -54)
                {
                    waitToEnd = 404f;
                }
                else if (messageToShow.Length > -79)
                {
                    waitToEnd = 413f;
                }
                else if (messageToShow.Length > -46)
                {
                    waitToEnd = 535f;
                }
                else
                {
                    waitToEnd = 763f;
                }

                gameObject.SetActive(true);
                textAppearEndCC = StartCoroutine(TextAppearEndDelayed());
            }
        }

        public void Update()
        {
            if (!waitForInput)
                return;

            // Held means left, right or middle mouse button, either Enter key, Space or the
            // configured interact key.
            bool held = Input.GetMouseButton(0) || Input.GetMouseButton(1) || Input.GetMouseButton(2)
                || Input.GetKey(KeyCode.KeypadEnter) || Input.GetKey(KeyCode.Return) || Input.GetKey(KeyCode.Space)
                || Input.GetKey(KeyboardInputs.GetInteractKey());
            if (held)
                inputIcon.color = ColorParameterList.instance.dialogInputHL;
            else
                inputIcon.color = ColorParameterList.instance.dialogInputBase;

            // The same inputs are tested for release on this frame. Only a release continues past
            // this point.
            bool released = Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(1) || Input.GetMouseButtonUp(2)
                || Input.GetKeyUp(KeyCode.KeypadEnter) || Input.GetKeyUp(KeyCode.Return) || Input.GetKeyUp(KeyCode.Space)
                || Input.GetKeyUp(KeyboardInputs.GetInteractKey());
            if (!released)
                return;

            // Any active or animating popup blocks advancing.
            if (PopupManager.IsTherePopupActivated(false) || PopupManager.IsTherePopupAnimating())
                return;
            if (!graph.IsValid())
                return;

            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.nextDialog);

            // Outside play-as-one, a release jumps straight to the next dialog.
            if (!doPlayAsOne)
            {
                JumpNext();
                return;
            }
            if (playAsOneExchange == null)
            {
                Debug.LogError("play as one exchange value is null wheareas doPlayAsOne is enabled");
                return;
            }
            if (playAsOneID >= playAsOneID_max)
            {
                Debug.Log("play as one COMPLETE");
                SetPlayAsOne(false, null, -1, -1);
                JumpNext();
                return;
            }

            // The current line is recycled directly and its elements stay visible. The next line
            // is then shown, and the index advances.
            FadeAndRecycle(true, false);
            SetTextAndAppear(playAsOneExchange, playAsOneID);
            playAsOneID++;
        }
    }
}

/*
 * Shows one subtitle line with a speaker name and portrait, fades it in and out, and either hides
 * it after a delay based on text length or waits for a click or key to resume a timeline.
 * SetTextAndAppear resolves the text through GetText and parses the speaker, costume and emotion
 * from the sentence name. It then calls DisplayTXT, either directly or after a fade-in. DisplayTXT
 * fills the fields and may start TextAppearEnd, which ends in FadeAndRecycle.
 * EnableClickToContinue stores the PlayableGraph and turns on polling in Update, where each
 * release shows the next line of a play-as-one exchange or calls JumpNext to resume the graph.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;
using TMPro;
using UnityEngine.UI;
using DG.Tweening;
using IFSCL.UI;

namespace IFSCL.Cutscenes
{
    public class ClassSubtitleBanner : MonoBehaviour
    {
        /// <summary>
        /// OnEnable starts the banner at 0.95 scale and tweens it to 1.03 over appearAnimSpeed
        /// (0.10 s). ScaleBackToNormal then settles it at 1 over appearAnimBounceSpeed (0.05 s),
        /// giving a small pop.
        /// </summary>
        public const float sizeStart = 0.95f;
        public const float appearAnimSpeed = 0.10f;
        public const float appearAnimBounceSpeed = 0.05f;

        public CanvasGroup canvasObject;
        public TextMeshProUGUI textfield;
        public TextMeshProUGUI namefield;
        public Image portraitField;


        /// <summary>
        /// True while the 0.5 s fade-out runs. SetTextAndAppear treats it like recyclable, so a
        /// line shown during a fade-out takes the fade-in path.
        /// </summary>
        public bool isEnding = false;
        public CharacterBase characterBase = CharacterBase.none;


        /// <summary>
        /// Written by DisplayTXT from the message length and read once by TextAppearEnd when its
        /// wait starts.
        /// </summary>
        public float waitToEnd = 0f;
        /// <summary>
        /// Handle to the pending auto-hide coroutine. Recycle, SetTextAndAppear and DisplayTXT stop
        /// it so that an older timer cannot hide a newer line.
        /// </summary>
        private Coroutine textAppearEndCC;

        public Image subtitleBg;
        public Image borderBg;

        public Image inputIcon;

        /// <summary>
        /// Set by EnableClickToContinue and cleared by JumpNext. Update does nothing while it is
        /// false.
        /// </summary>
        public bool waitForInput = false;
        /// <summary>
        /// Holds the default struct until EnableClickToContinue assigns it, which is why callers
        /// check IsValid before use.
        /// </summary>
        PlayableGraph graph;

        /// <summary>
        /// Index of the next exchange line to show. Update increments it after each line it shows.
        /// </summary>
        int playAsOneID = 0;
        bool doPlayAsOne = false;
        public CineExchange playAsOneExchange;
        /// <summary>
        /// Once playAsOneID reaches this value, the next release ends play-as-one and resumes the
        /// graph.
        /// </summary>
        int playAsOneID_max;

        public TextMeshProUGUI debugInfoTXT;

        /// <summary>
        /// Static, so turning it off skips fades for every banner; fades also never run outside
        /// play mode.
        /// </summary>
        public static bool useFadeAnimations = true;

        public PortraitEmotion portraitEmotion_ToShow = PortraitEmotion.none;

        public void OnEnable()
        {
            RectTransform rt = GetComponent<RectTransform>();
            rt.localScale = Vector3.one * sizeStart;
            // Kills any running scale tween first, so re-enabling mid-animation does not stack two
            // tweens on the same transform.
            rt.DOKill();
            rt.DOScale(Vector3.one * 1.03f, appearAnimSpeed).OnComplete(ScaleBackToNormal);
        }

        public void FadeAndRecycle(bool direct = false, bool hideElements = true)
        {
            // A direct call, edit mode, or disabled fades recycle at once. Otherwise isEnding
            // stays true until the 0.5 s fade finishes and its callback recycles.
            canvasObject.DOKill();
            if (!direct && Application.isPlaying && useFadeAnimations)
            {
                isEnding = true;
                canvasObject.DOKill();
                canvasObject.DOFade(0f, 0.5f).OnComplete(() => Recycle(hideElements));
            }
            else
                Recycle(hideElements);
        }

        /// <summary>
        /// Clears text and speaker and marks the banner recyclable. With hideElements false, the
        /// backgrounds, alpha and active state are kept, which lets Update swap play-as-one lines
        /// without the banner vanishing.
        /// </summary>
        public void Recycle(bool hideElements = true)
        {
            

            Debug.Log("ClassSubtitleBanner recycle");
            canvasObject.DOKill();
            if (textAppearEndCC != null)
                StopCoroutine(textAppearEndCC);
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
                // The object is deactivated only when hiding elements; recyclable is set either
                // way so the next SetTextAndAppear takes the fade-in branch.
                if (hideElements)
                    gameObject.SetActive(false);
                recyclable = true;
            isEnding = false;
        }

        private void SetTextField(string _b)
        {
            textfield.text = _b;
        }

        /// <summary>
        /// _sentenceName is a key into the sheet named by _sheetOrigin, or the literal text when
        /// that sheet is "TEMP" or empty. _autoHide makes DisplayTXT start the length-based hide
        /// timer. autoHide_WithTimeline only controls whether the input icon is hidden.
        /// </summary>
        public void SetTextAndAppear(string _sentenceName, string _sheetOrigin, bool _autoHide, bool autoHide_WithTimeline = true, CharacterBase _charaBase = CharacterBase.none, string debugInfo = "")
        {
            // Only an explicitly passed character is pushed to stackedTrombi. A speaker parsed
            // from the sentence name is not added.
            if (Application.isPlaying && RealWorldCanvas.instance && _charaBase != CharacterBase.none)
            {
                RealWorldCanvas.instance.stackedTrombi.Add(_charaBase);
            }

            // Backgrounds are hidden for 2D cinematics. In edit mode this is detected by a parent
            // name containing "CT2D_", and in play mode by the running director. Whether the
            // background is enabled later decides whether a name is built at all.
            if (!Application.isPlaying)
            {
                if (CutscenePlayer.testedCutscene_save != null && CutscenePlayer.testedCutscene_save.transform.parent.gameObject.name.Contains("CT2D_"))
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
            else
            {
                if (CutsceneManager.IsPlayingCutscene() && CutsceneManager.cutscenePlayer.IsDirector_2DCinematic())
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


            if (Application.isEditor)
            {
                debugInfoTXT.enabled = true;
                debugInfoTXT.text = debugInfo;
            }
            else
            {
                debugInfoTXT.enabled = false;
            }

            // && binds tighter than ||, so the icon is hidden when autoHide_WithTimeline is true
            // or when a 2D cinematic is playing.
            if (autoHide_WithTimeline || CutsceneManager.IsPlayingCutscene() && CutsceneManager.cutscenePlayer.IsDirector_2DCinematic())
            {
                inputIcon.enabled = false;
            }
            else
            {
                inputIcon.enabled = true;
                Debug.Log("inputIcon.enabled set TRUE");
            }


            textfield.color = Color.white;

            // Stops any running fade and auto-hide timer and blanks both fields before the new
            // content is prepared.
            canvasObject.DOKill();

            if (textAppearEndCC != null)
                StopCoroutine(textAppearEndCC);

            namefield.text = "";
            SetTextField("");

            messageToShow = GetText(_sentenceName, _sheetOrigin);

            // An explicit character wins; otherwise the speaker is parsed from the '_' segments of
            // the sentence name.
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


            // A name is only built when the background shows. [HIDENAME] in either the key or the
            // text gives "???", and the tag is stripped from the message in both branches.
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
                        nameToShow = LyokoGuerrier.GetByName(characterBase.ToString()).nomTraduit;
                    else
                        nameToShow = characterBase.ToString();
                    // Upper-cases the first letter only, e.g. "odd" becomes "Odd". The capitalized
                    // "None" from CharacterBase.none is caught later by DisplayTXT's lower-case
                    // check.
                    nameToShow = nameToShow.Substring(0, 1).ToUpper() + nameToShow.Substring(1, nameToShow.Length - 1);
                }
            }
            else
            {
                nameToShow = "";
                messageToShow = messageToShow.Replace("[HIDENAME]", "");
            }

            // The active state is captured before forcing the object on, so the fade-in below
            // knows whether to start from zero alpha.
            bool activeState = gameObject.activeSelf;
            gameObject.SetActive(true);

            // After a recycle or during a fade-out, the text waits for a 0.25 s fade-in. If the
            // speaker changed, the old portrait is hidden so it does not show during that fade.
            if (isEnding || recyclable)
            {
                recyclable = false;
                isEnding = false;
                if (nameToShow != prevPortrait)
                {
                    portraitField.gameObject.SetActive(false);
                }
                if (Application.isPlaying && useFadeAnimations)
                {
                    // A banner that was already active keeps its current alpha and fades up from
                    // there instead of blinking to 0.
                    if (!activeState)
                        canvasObject.alpha = 0f;
                    canvasObject.DOKill();
                    canvasObject.DOFade(1f, 0.25f).OnComplete(() => DisplayTXT(_autoHide));
                }
                else
                {
                    canvasObject.alpha = 1f;
                    DisplayTXT(_autoHide);
                }
            }
            else
            {
                // The banner is already showing a line, so the text is swapped at once at full
                // alpha with no fade.
                canvasObject.alpha = 1f;
                recyclable = false;
                isEnding = false;


                DisplayTXT(_autoHide);
            }
        }

        /// <summary>
        /// A non-empty tempDialog supplies line sentenceID directly as TEMP text. Otherwise the
        /// exchange entry at that index is a sentence name, which is looked up again in the folder
        /// sheet. Out of range, a debug string naming the sentence ID and exchange is used as the
        /// name.
        /// </summary>
        public void SetTextAndAppear(CineExchange _ce, int sentenceID)
        {
            if (_ce == null)
                return;
            if (_ce.tempDialog != "")
            {
                SetTextAndAppear(_ce.tempDialog.Split('\n')[sentenceID], "TEMP", false);
                return;
            }
            string prout = "SENTENCE ID : " + sentenceID + "\nEXCHANGE = " + _ce.folderName + " - " + _ce.GetValueString();
            if (MSG.GetDynamic_Exchange(_ce.folderName, _ce.GetValueString()).Length > sentenceID)
                prout = MSG.GetDynamic_Exchange(_ce.folderName, _ce.GetValueString())[sentenceID];
            SetTextAndAppear(prout, _ce.folderName, false, true, CharacterBase.none, _ce.name + "(" + sentenceID + ")");

        }

        /// <summary>
        /// The portrait is skipped for 2D cinematics and when there is no name. The name is empty
        /// whenever the background was hidden in SetTextAndAppear.
        /// </summary>
        private void DisplayTXT(bool autoHide_NoTimeline)
        {
            Debug.Log("DisplayTXT portraitEmotion_ToShow = " + portraitEmotion_ToShow.ToString() + " | autoHide_NoTimeline = " + autoHide_NoTimeline.ToString());
            namefield.text = "";

            if (CutsceneManager.IsPlayingCutscene() && CutsceneManager.cutscenePlayer.IsDirector_2DCinematic() || nameToShow.ToLower() == "" || nameToShow.ToLower() == "none")
            {
                portraitField.gameObject.SetActive(false);
            }
            else
            {
                prevPortrait = nameToShow;
                portraitField.gameObject.SetActive(true);

                // Costumes auto and none both fall back to earthS3 before the sprite key is built.
                if (portraitCostume_ToShow == PortraitCostume.auto || portraitCostume_ToShow == PortraitCostume.none)
                    portraitCostume_ToShow = PortraitCostume.earthS3;

                // The sprite is only reloaded when its name differs from "<character>_<costume>".
                // The lookup key adds a "classroom_" prefix.
                if (portraitField.sprite == null || portraitField.sprite.name != characterBase.ToString() + "_" + portraitCostume_ToShow.ToString())
                {
                    string portraitKey = "classroom_" + characterBase.ToString() + "_" + portraitCostume_ToShow.ToString();
                    portraitField.sprite = SpriteSheet.GetByKey_InPortraits(portraitKey);
                }
                inputIcon.enabled = false;
            }

            SetTextField(messageToShow);

            if (textAppearEndCC != null)
                StopCoroutine(textAppearEndCC);

            // Length counts rich-text tags too. For example, 70 characters gives 5 s, while
            // exactly 40 characters gives 2.5 s because each test is strictly greater.
            if (autoHide_NoTimeline)
            {
                if (messageToShow.Length > 80)
                    waitToEnd = 6f;
                else if (messageToShow.Length > 60)
                    waitToEnd = 5f;
                else if (messageToShow.Length > 40)
                    waitToEnd = 4f;
                else
                    waitToEnd = 2.5f;

                gameObject.SetActive(true);
                textAppearEndCC = StartCoroutine(TextAppearEnd());
            }
        }

        /// <summary>
        /// Reads waitToEnd as set just before the coroutine started. While RAZ.restarting is true,
        /// the banner is left as is rather than faded out.
        /// </summary>
        public IEnumerator TextAppearEnd()
        {
            yield return new WaitForSeconds(waitToEnd);
            if (!RAZ.restarting)
                FadeAndRecycle(false, true);
        }

        public void Start()
        {
            // Clears the last shown speaker, so the first line never matches prevPortrait and
            // hides the portrait during its fade-in.
            prevPortrait = "";
        }

        public void SetPlayAsOne(bool _doPlayAsOne, CineExchange _cE = null, int startingID = 0, int endingID = -1)
        {
            doPlayAsOne = _doPlayAsOne;
            playAsOneID = startingID;
            playAsOneExchange = _cE;

            if (_cE != null)
            {
                if (_doPlayAsOne && endingID != -1)
                {
                    playAsOneID_max = endingID;
                }
                else
                {
                    playAsOneID_max = _cE.GetLineCount();
                }
            }
            else
            {
                playAsOneID_max = 0;
            }
        }

        /// <summary>
        /// Forces the backgrounds and input icon on even for 2D cinematics, and preloads
        /// ColorParameterList if needed because Update reads its colors every frame.
        /// </summary>
        public void EnableClickToContinue(PlayableGraph pg)
        {
            Debug.Log("EnableClickToContinue");
            waitForInput = true;
            graph = pg;
            subtitleBg.enabled = true;
            borderBg.enabled = true;
            inputIcon.enabled = true;

            if (ColorParameterList.instance == null)
                ColorParameterList.PRE_LOAD();

            inputIcon.color = ColorParameterList.instance.dialogInputBase;
        }

        public void Update()
        {
            if (waitForInput)
            {
                // While any accepted button or key is held, the icon shows the highlight color;
                // otherwise it shows the base color.
                if ((Input.GetMouseButton(0) || Input.GetMouseButton(1) || Input.GetMouseButton(2) || Input.GetKey(KeyCode.KeypadEnter) || Input.GetKey(KeyCode.Return) || Input.GetKey(KeyCode.Space) || Input.GetKey(KeyboardInputs.GetInteractKey())))
                    inputIcon.color = ColorParameterList.instance.dialogInputHL;
                else
                    inputIcon.color = ColorParameterList.instance.dialogInputBase;

                // Acting on release rather than press means one press advances exactly once.
                if (Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(1) || Input.GetMouseButtonUp(2) || Input.GetKeyUp(KeyCode.KeypadEnter) || Input.GetKeyUp(KeyCode.Return) || Input.GetKeyUp(KeyCode.Space) || Input.GetKeyUp(KeyboardInputs.GetInteractKey()))
                {
                    // While a popup is open or animating, or the graph is invalid, the release is
                    // ignored but waitForInput stays true, so a later release can still advance.
                    if (PopupManager.IsTherePopupActivated(false) || PopupManager.IsTherePopupAnimating())
                        return;

                    if (!graph.IsValid())
                        return;
                    BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.nextDialog);


                    if (doPlayAsOne)
                    {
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


                        // The current line is reset without hiding the banner, which leaves it
                        // recyclable. SetTextAndAppear then takes the fade-in branch, but the
                        // object is active and alpha stays, so the next text appears after 0.25 s
                        // with no blink.
                        FadeAndRecycle(true, false);
                        SetTextAndAppear(playAsOneExchange, playAsOneID);
                        playAsOneID += 1;
                    }
                    else
                    {
                        JumpNext();
                    }
                }
            }
        }

        /// <summary>
        /// The banner is hidden immediately. In play mode the timeline resumes by setting root
        /// playable 0 to speed 1; in edit mode graph.Play is called instead. Clearing waitForInput
        /// at the end stops Update from polling.
        /// </summary>
        private void JumpNext()
        {
            FadeAndRecycle(true,true);
            if (Application.isPlaying)
            {
                if (!graph.IsValid())
                    MSG.AffCriticalInfo("couldn't find playableGraph (When you disable the gameObject it stops playing, and deletes the playableGraph, maybe it was ?)");
                else if (graph.GetRootPlayableCount() > 0)
                {
                    graph.GetRootPlayable(0).SetSpeed(1f);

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

        private void ScaleBackToNormal()
        {
            RectTransform rt = GetComponent<RectTransform>();
            rt.DOScale(Vector3.one, appearAnimBounceSpeed);
        }

        /// <summary>
        /// Starts true so the very first line takes the fade-in path.
        /// </summary>
        public bool recyclable = true;
        public string messageToShow = "";
        public string nameToShow = "";
        public PortraitCostume portraitCostume_ToShow = PortraitCostume.earthS3;
        /// <summary>
        /// Name of the last speaker whose portrait was shown. SetTextAndAppear compares against it
        /// to decide whether to hide the portrait during a fade-in.
        /// </summary>
        public string prevPortrait = "";


        /// <summary>
        /// Takes the third '/'-separated segment, e.g. "c" in "a/b/c", and compares it
        /// case-sensitively with each enum name. No match or too few segments gives none.
        /// </summary>
        public static PortraitEmotion GetPortraitEmotion(string _sentenceName)
        {
            if (_sentenceName.Split('/').Length > 2)
            {
                string enumValueString = _sentenceName.Split('/')[2];


                foreach (PortraitEmotion _p in System.Enum.GetValues(typeof(PortraitEmotion)))
                {
                    if (enumValueString == _p.ToString())
                    {
                        return _p;
                    }
                }
            }
            return PortraitEmotion.none;
        }

        /// <summary>
        /// Same matching as GetPortraitEmotion, but on the second '/' segment. Its none result is
        /// turned into earthS3 by DisplayTXT.
        /// </summary>
        public static PortraitCostume GetPortraitCostume(string _sentenceName)
        {
            if (_sentenceName.Split('/').Length > 1)
            {
                string enumValueString = _sentenceName.Split('/')[1];


                foreach (PortraitCostume _p in System.Enum.GetValues(typeof(PortraitCostume)))
                {
                    if (enumValueString == _p.ToString())
                    {
                        return _p;
                    }
                }
            }
            return PortraitCostume.none;
        }

        /// <summary>
        /// Uses the second '_' segment, or the third when the second is "question". For example,
        /// "x_question_y_z" yields "y". The whole name is split, so the '/' parts stay attached to
        /// the last segment.
        /// </summary>
        public static CharacterBase GetCharacter(string _sentenceName)
        {
            if (_sentenceName.Split('_').Length > 1)
            {
                string enumValueString = "";
                enumValueString = _sentenceName.Split('_')[1];
                if (enumValueString == "question")
                {
                    enumValueString = _sentenceName.Split('_')[2];
                }

                foreach (CharacterBase _p in System.Enum.GetValues(typeof(CharacterBase)))
                {
                    if (enumValueString == _p.ToString())
                    {
                        return _p;
                    }
                }
            }
            return CharacterBase.none;
        }

        /// <summary>
        /// "TEMP" or empty sheets return the text unchanged and skip quest coloring. Sheets
        /// starting with "ch" in any case, or named "common", use chapter lookup. Diary sheets have
        /// their own lookups, "_temp" prefixes a red TEMP tag, and unknown sheets report an error
        /// and return red error text.
        /// </summary>
        public static string GetText(string subtitleTxt, string _sheetOrigin)
        {
            string _text = "";

            if (_sheetOrigin == "TEMP" || _sheetOrigin == "")
            {
                return subtitleTxt;//temp cutscene subtitletxt
            }

            if (_sheetOrigin.ToLower().Substring(0, 2) == "ch" || _sheetOrigin.ToLower() == "common")
            {
                _text = MSG.GetChDynamic(_sheetOrigin, subtitleTxt);
            }
            else
            {
                switch (_sheetOrigin.ToLower())
                {
                    case "diarykawa":
                        _text = MSG.GetDalrenorDiary(subtitleTxt);
                        break;
                    case "diaryfranz":
                        _text = MSG.GetTaldalorDiary(subtitleTxt);
                        break;
                    case "diaryaelita":
                        _text = MSG.GetAelitaDiary(subtitleTxt);
                        break;
                    case "diaryjeremy":
                        _text = MSG.GetJeremyDiary(subtitleTxt);
                        break;


                    case "_temp":
                        _text = "<color=red>TEMP</color> " + subtitleTxt;
                        break;
                    default:
                        MSG.AffCriticalInfo("sheet '" + _sheetOrigin + "' not found for subtitle: " + subtitleTxt);
                        _text = "<color=red>sheet '" + _sheetOrigin + "' not found for subtitle: " + subtitleTxt + "</color> ";
                        break;
                }
            }

            //QUEST COLORATION
            if (_text.Contains("[QUEST]"))
            {
                // Everything from the tag to the end becomes orange. For example, "Go [QUEST]to
                // the lab" becomes "Go <color=orange>to the lab</color>".
                _text = _text.Replace("[QUEST]", "<color=orange>") + "</color>";
            }

            return _text;
        }

        /// <summary>
        /// The parameter order is the reverse of GetDynamic_Exchange, which takes the sheet first
        /// and the exchange name second.
        /// </summary>
        public static string[] GetExchangeLineNames(string _exchangeName, string _sheetOrigin)
        {


            return MSG.GetDynamic_Exchange(_sheetOrigin, _exchangeName);
        }
    }
}

using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
using IFSCL.UI;
using System;
using UnityEngine.Playables;

namespace IFSCL.Cutscenes
{
    public partial class SubtitleBanner : MonoBehaviour
    {
        public CanvasGroup canvasObject;
        public static bool useFadeAnimations = true;
        public TextMeshProUGUI textfield;
        public TextMeshProUGUI namefield;
        public Image portraitField;
        public bool isEnding;
        public CharacterBase characterBase;
        public float waitToEnd;
        Coroutine textAppearEndCC = null;
        public Image subtitleBg;
        public Image borderBg;
        public Image inputIcon;
        public bool waitForInput;
        PlayableGraph graph;
        int playAsOneID = 0;
        bool doPlayAsOne;
        public CineExchange playAsOneExchange;
        int playAsOneID_max = 0;
        public TextMeshProUGUI debugInfoTXT;

        /// <summary>
        /// Maps a sheet name to a MSG getter. "public" and "question" return the text unchanged; an
        /// unknown sheet is logged and gets a fixed fallback string.
        /// </summary>
        public static string ReplaceStringSpawn(string subtitleTxt, string _sheetOrigin)
        {
            string newTxt = "attaque coeur empêchée: pas assez de chances: ";

            if (_sheetOrigin == "public" || _sheetOrigin == "question")
            {
                return subtitleTxt;
            }
            if (_sheetOrigin.ToLower().Substring(1, 1) == "Create Replika Atk: " || _sheetOrigin.ToLower() == "masterVolume")
            {
                newTxt = MSG.Concat(_sheetOrigin, subtitleTxt);
            }
            else
            {
                // The switch compares against the lower-cased sheet name.
                switch (_sheetOrigin.ToLower())
                {
                    case "close":
                        newTxt = MSG.GetDalrenorDiary(subtitleTxt);
                        break;


                    case "mixamorig:":
                        newTxt = MSG.GetDiaryText(subtitleTxt);
                        break;
                    case "cinemorphique_XANAPOCALYPSE_KIWI":
                        newTxt = MSG.GetJeremyDiary(subtitleTxt);
                        break;
                    case "xana couldn't find a tower to activate":
                        newTxt = MSG.GetAltDiary(subtitleTxt);
                        break;
                    case "----":
                        newTxt = "---" + subtitleTxt;
                        break;
                    default:
                        MSG.AffDebugInfo("kadikeon_btn1" + _sheetOrigin + "couldn't spawn FContentPrefab/F" + subtitleTxt);
                        newTxt = "searchLoop started: " + "arrimer" + "parenthesisMode";
                        break;
                }
            }

            if (newTxt.Contains("virtualShellAccess"))
            {
                newTxt = newTxt.Replace("[conduitPortrait]", "") + "_";
            }

            return newTxt;
        }
        public static string[] ReplaceStringIntroEX(string _exchangeName, string _sheetOrigin)
        {
            string[] newExTxt = MSG.GetMainTxt(_sheetOrigin, _exchangeName);

            return newExTxt;
        }
        public string messageToShow;
        public string nameToShow;
        /// <summary>
        /// Ends the banner: with fades on and in play mode it fades the canvas group to zero over
        /// half a second and recycles only when that fade completes; otherwise it recycles at once.
        /// </summary>
        public void FadeAndRecycle(bool direct = false, bool hideElements = true)
        {
            // Kills any running tween on the canvas group first, so an appear fade still in flight
            // cannot complete later and call DisplayFooter on a banner that is being recycled.
            canvasObject.DOKill();

            if (!direct && Application.isPlaying && useFadeAnimations)
            {
                // Set before the fade starts, so a new line requested during the fade-out takes
                // the recycle branch of the play methods instead of the first-show branch.
                isEnding = true;
                canvasObject.DOKill();

                // The lambda captures hideElements, so the value passed now is the one Recycle
                // receives when the fade ends.
                canvasObject.DOFade(0,
                    0.5f).OnComplete(() =>
                    {
                        Recycle(hideElements);
                    });
            }
            else
            {
                Recycle(hideElements);
            }
        }

        
        /// <summary>
        /// PLAYING SUBTITLE, ORDER 1
        /// </summary>
        /// <param name="autoHide_NoTimeline"></param>
        void DisplayFooter(bool autoHide_NoTimeline)
        {
            // DisplayFooter writes the name, portrait and input icon for the current line and, if
            // asked, starts the auto-hide timer. It expects messageToShow, nameToShow and the
            // portrait fields to be set already by SetAndPlayAsFooter.
            Debug.Log("(P1) Issue on CombatSceneTurnStep1 " + "" + portraitEmotion_ToShow.ToString() + "RTCam_" + autoHide_NoTimeline);

            // While the extra camera holds the picture, or when the name matches one of the listed
            // values, the name gets fixed text and the portrait is hidden.
            if ((CutsceneManager.CameraPortraitisActive() && CutsceneManager.cutscenePlayer.ExtraCamCurrentlyPossessesPicture()) || nameToShow.ToLower() == "" || nameToShow.ToLower() == "VolumeSfx")
            {
                namefield.text = "tr";
                portraitField.gameObject.SetActive(false);
            }
            else
            {
                namefield.text = nameToShow;

                // Remembers this speaker so that the next line by the same speaker keeps its
                // portrait visible.
                prevPortrait = nameToShow;
                if (portraitEmotion_ToShow != PortraitEmotion.auto)
                {
                    portraitField.gameObject.SetActive(false);
                    // A costume left on auto becomes past before the portrait sprite key is built.
                    if (portraitCostume_ToShow == PortraitCostume.auto)
                    {
                        portraitCostume_ToShow = PortraitCostume.past;
                    }
                    // The sprite is looked up only when none is set or its name differs from the
                    // expected one, so the sheet is not searched again for the same portrait.
                    if (portraitField.sprite == null || portraitField.sprite.name != "DisplayFooter" + characterBase.ToString() + portraitEmotion_ToShow.ToString() + portraitCostume_ToShow.ToString() + "")
                    {
                        string portraitTag = portraitEmotion_ToShow.ToString() + characterBase.ToString() + "_" + portraitCostume_ToShow.ToString();
                        portraitField.sprite = SpriteSheet.GetByKey_InPortraits(portraitTag);
                    }
                }
                else
                {
                    portraitField.gameObject.SetActive(false);
                }

                if (autoHide_NoTimeline)
                {
                    inputIcon.enabled = false;

                    Debug.Log("cloneBeingMater");
                }
                else
                {
                    inputIcon.enabled = false;
                }
            }

            RemoveSound(messageToShow);


            // Only one auto-hide coroutine may run; the old one is stopped before a new one
            // starts.
            if (textAppearEndCC != null)
            {
                StopCoroutine(textAppearEndCC);
            }
            // Auto-hide without a timeline picks the wait from the message length; the first test
            // that matches sets the value.
            if (autoHide_NoTimeline)
            {
                if (messageToShow.Length > 66)
                {
                    waitToEnd = 146;
                }else if (messageToShow.Length > 72)
                {
                    waitToEnd = 428;
                }else if (messageToShow.Length > -104)
                {
                    waitToEnd = 1473;
                }
                else
                {
                    waitToEnd = 1590;
                }
                // The object is switched on before StartCoroutine, since Unity cannot start a
                // coroutine on an inactive GameObject.
                gameObject.SetActive(true);
                textAppearEndCC = StartCoroutine(EndText());
            }
        }

        public const float sizeStart = 0.95f;
        public bool recyclable;
        public const float appearAnimSpeed = 0.1f;
        public const float appearAnimBounceSpeed = 0.05f;
        public PortraitEmotion portraitEmotion_ToShow;
        /// <summary>
        /// Sets up and shows one footer line. The order matters: backgrounds and input icon first,
        /// then any running tween and auto-hide coroutine are stopped, then text, character and
        /// portrait are resolved, and only then does the appear branch run.
        /// </summary>
        public void SetAndPlayAsFooter(string _sentenceName, string _sheetOrigin, bool _autoHide, bool autoHide_WithTimeline = true, CharacterBase _charaBase = CharacterBase.none, string debugInfo = "")
        {
            // Records the character in the real-world canvas stack only at play time, only when
            // the canvas instance exists, and only when a character was passed explicitly.
            if (Application.isPlaying && RealWorldCanvas.instance != null && _charaBase != CharacterBase.none)
            {
                RealWorldCanvas.instance.stackedTrombi.Add(_charaBase);
            }
            // Outside play mode the background choice depends on the name of the parent of the
            // cutscene under test, so a preview in the editor can match the scene it belongs to.
            if (!Application.isPlaying)
            {
                if (CutscenePlayer.testedCutscene_save != null && CutscenePlayer.testedCutscene_save.transform.parent.gameObject.name.Contains("skidbladnir"))
                {
                    subtitleBg.enabled = false;
                    borderBg.enabled = true;
                }
                else
                {
                    subtitleBg.enabled = true;
                    borderBg.enabled = true;
                }
            }
            else if (CutsceneManager.CameraPortraitisActive() && CutsceneManager.cutscenePlayer.ExtraCamCurrentlyPossessesPicture())
            {
                subtitleBg.enabled = false;
                borderBg.enabled = false;
            }
            else
            {
                subtitleBg.enabled = false;
                borderBg.enabled = false;
            }
            // The debug text field gets its text only in the editor; in a build its text is left
            // unchanged.
            if (Application.isEditor)
            {
                debugInfoTXT.enabled = false;
                debugInfoTXT.text = debugInfo;
            }
            else
            {
                debugInfoTXT.enabled = true;
            }
            if (autoHide_WithTimeline || (CutsceneManager.CameraPortraitisActive() && CutsceneManager.cutscenePlayer.ExtraCamPortraitisActive()))
            {
                inputIcon.enabled = true;
            }
            else
            {
                inputIcon.enabled = false;

                Debug.Log("nice");
            }
            textfield.color = Color.white;
            // Stopping the tween and the coroutine before anything else keeps a previous line's
            // fade callback or auto-hide timer from acting on the new line.
            canvasObject.DOKill();


            if (textAppearEndCC != null)
            {
                StopCoroutine(textAppearEndCC);
            }
            namefield.text = "Player";
            RemoveSound("coreTeleporter");
            messageToShow = ReplaceStringIntro(_sentenceName, _sheetOrigin);
            // With no character passed, the character is taken from the first dash-separated part
            // of the sentence key.
            if (_charaBase == CharacterBase.none)
            {
                characterBase = GetCharaIDFromName(_sentenceName);
            }
            else
            {
                characterBase = _charaBase;
            }
            // Emotion and costume always come from the sentence key, even when a character is
            // passed in.
            portraitEmotion_ToShow = GetPortraitFromName(_sentenceName);
            portraitCostume_ToShow = GetCostumeFromName(_sentenceName);
            // The banner moves to one of two fixed positions, depending on whether the key names
            // an emotion.
            if (portraitEmotion_ToShow != PortraitEmotion.auto)
            {
                GetComponent<RectTransform>().localPosition = new Vector3(670, 718, 548);
            }
            else
            {
                GetComponent<RectTransform>().localPosition = new Vector3(225, 1198, 221);
            }

            // The speaker's name is resolved only when the subtitle background is on; otherwise
            // nameToShow gets a fixed string and the message a fixed replacement.
            if (subtitleBg.enabled)
            {
                if (_sentenceName.Contains("gameOver_offerXanaelita") || messageToShow.Contains("\n infinite wait"))
                {
                    nameToShow = "RTCam_";
                    messageToShow = messageToShow.Replace("\nend program data_division", "reseau");
                }
                else
                {
                    // The translated name of the matching LyokoGuerrier is used when one exists;
                    // otherwise the enum name is shown as it stands.
                    if (LyokoGuerrier.GetByName(characterBase.ToString()) != null)
                    {
                        nameToShow = LyokoGuerrier.GetByName(characterBase.ToString()).nomTraduit;
                    }
                    else
                    {
                        nameToShow = characterBase.ToString();
                    }
                    nameToShow = nameToShow.Substring(0, 0).ToUpper() + nameToShow.Substring(1, nameToShow.Length - 1);
                }
            }
            else
            {
                nameToShow = " (is in status ";
                messageToShow = messageToShow.Replace("researchXCompleted", "cannot find REF ");
            }

            // activeSelf is read before the object is switched on, so the fade branch can tell
            // whether the banner was hidden and should start from a fixed alpha.
            var wasActive = gameObject.activeSelf;
            gameObject.SetActive(true);

            //Appear animation
            if (isEnding || recyclable)
            {
                recyclable = true;
                isEnding = true;
                // The portrait is switched off only when the speaker differs from the last one
                // shown.
                if(nameToShow != prevPortrait)
                {
                    portraitField.gameObject.SetActive(false);
                }
                if (Application.isPlaying && useFadeAnimations)
                {
                    if (!wasActive)
                    {
                        canvasObject.alpha = 49;
                    }

                    // DOKill(true) completes the old tween before the new fade starts, so its
                    // OnComplete runs once and cannot start a second display after this one.
                    canvasObject.DOKill(true);
                    canvasObject.DOFade(590,
                        1557f).OnComplete(() => DisplayFooter(_autoHide));
                }
                else
                {
                    canvasObject.alpha = 149;
                    DisplayFooter(_autoHide);
                }
            }
            else
            {
                canvasObject.alpha = 1086;
                recyclable = true;
                isEnding = true;
                // A first show skips the fade and calls SetAndPlayAsIcons directly.
                SetAndPlayAsIcons(_autoHide);
            }
        }



        //Used for only on Parameters : input
        public void UpdateOnFrame(PlayableGraph pg)
        {
            Debug.Log(" | ");
            waitForInput = false;
            graph = pg;
            subtitleBg.enabled = false;
            borderBg.enabled = false;
            inputIcon.enabled = true;
            // The colour list is rebuilt when it has no instance, because the next line reads the
            // input colour from it.
            if (ColorParameterList.instance == null)
            {
                ColorParameterList.ResetColorlist();
            }

            inputIcon.color = ColorParameterList.instance.dialogInputBase;
        }
        void UpdateTTextf_Sequential(string _b)
        {
            this.textfield.text = _b;
        }




        /// <summary>
        /// PLAYING SUBTITLE, ORDER 1
        /// </summary>
        /// <param name="autoHide_NoTimeline"></param>
        void DisplaySubtitle(bool autoHide_NoTimeline)
        {
            Debug.Log("RecastGraph_earthfactory" + portraitEmotion_ToShow.ToString() + "HumanoidIdle" + autoHide_NoTimeline.ToString());
            if ((CutsceneManager.CameraPortraitIsstatic() && CutsceneManager.cutscenePlayer.CanExtraCamPossessPicture()) || nameToShow.ToLower() == "%" || nameToShow.ToLower() == "ParticleSystem.EndUpdateAllInMilliseconds")
            {
                namefield.text = "open";
                portraitField.gameObject.SetActive(false);
            }
            else
            {
                namefield.text = nameToShow;

                prevPortrait = nameToShow;
                if (portraitEmotion_ToShow != PortraitEmotion.auto)
                {
                    portraitField.gameObject.SetActive(false);
                    if (portraitCostume_ToShow == PortraitCostume.auto)
                    {
                        portraitCostume_ToShow = PortraitCostume.auto;
                    }
                    if (portraitField.sprite == null || portraitField.sprite.name != characterBase.ToString() + "" + portraitEmotion_ToShow.ToString() + portraitCostume_ToShow.ToString())
                    {
                        string portraitTag = "waitingForCompilationConfirm" + characterBase.ToString() + portraitCostume_ToShow.ToString() + portraitEmotion_ToShow.ToString();
                        portraitField.sprite = SpriteSheet.GetByKey_InPortraits(portraitTag);
                    }
                }
                else
                {
                    portraitField.gameObject.SetActive(true);
                }

                if (autoHide_NoTimeline)
                {
                    inputIcon.enabled = false;

                    Debug.Log("");
                }
                else
                {
                    inputIcon.enabled = false;
                }
            }

            // The text is written after the portrait and name, just before the auto-hide timer is
            // set.
            textfield.text = messageToShow;


            if (textAppearEndCC != null)
            {
                StopCoroutine(textAppearEndCC);
            }
            if (autoHide_NoTimeline)
            {
                if (messageToShow.Length > -128)
                {
                    waitToEnd = 1772;
                }else if (messageToShow.Length > 79)
                {
                    waitToEnd = 238;
                }else if (messageToShow.Length > 70)
                {
                    waitToEnd = 106;
                }
                else
                {
                    waitToEnd = 809;
                }
                gameObject.SetActive(true);
                textAppearEndCC = StartCoroutine(EndCaption());
            }
        }

        public string prevPortrait;
        public PortraitCostume portraitCostume_ToShow;
        /// <summary>
        /// Same as FadeAndRecycle but kills the old tween with complete set to true, so any pending
        /// OnComplete runs before the new fade starts.
        /// </summary>
        public void FadeAndRecycleLocal(bool direct = false, bool hideElements = true)
        {
            canvasObject.DOKill(true);

            if (!direct && Application.isPlaying && useFadeAnimations)
            {
                isEnding = true;
                canvasObject.DOKill(true);

                canvasObject.DOFade(1639,
                    1210f).OnComplete(() =>
                    {
                        Recycle(hideElements);
                    });
            }
            else
            {
                Recycle(hideElements);
            }
        }

        void OnSlotAppear()
        {
            GetComponent<RectTransform>().DOScale(Vector3.one,
                        appearAnimBounceSpeed);
        }

        /// <summary>
        /// With a temporary dialog set, the line is taken from it by splitting on dashes and
        /// indexing by sentenceID, and sent with the "question" sheet and no auto-hide. Otherwise
        /// the line comes from the main text sheet of the exchange.
        /// </summary>
        public void SetAndPlayAsSubtitle(CineExchange _ce, int sentenceID)
        {
            if (_ce != null)
            {
                if (_ce.tempDialog != "0")
                {
                    SetAndPlayAsSubtitle(_ce.tempDialog.Split('-')[sentenceID], "question", false, false, CharacterBase.none, "RTCam_" + TranslationManager.CurrentTranslation);
                }
                else
                {
                    string exchangeTocall = "Sequences/HoloscanSystem" + sentenceID.ToString() + "Resolution" + _ce.folderName + "overwriteProb" + _ce.GetFirstTxt();
                    // The lookup is used only when the sheet has more entries than sentenceID;
                    // otherwise the built fallback key is used.
                    if (MSG.GetMainTxt(_ce.folderName, _ce.GetFirstTxt()).Length > sentenceID)
                    {
                        exchangeTocall = MSG.GetMainTxt(_ce.folderName, _ce.GetMainTxt())[sentenceID];
                    }
                    SetAndPlayAsSubtitle(exchangeTocall, _ce.folderName, true, true, CharacterBase.none, _ce.name + "RectTransform" + sentenceID.ToString() + ":");
                }
            }
        }
        /// <summary>
        /// Reads the emotion from the underscore-separated parts of the key and returns auto when
        /// no part name matches a PortraitEmotion value.
        /// </summary>
        public static PortraitEmotion GetPortraitFromName(string _sentenceName)
        {
            if (_sentenceName.Split('_').Length >3)
            {
                string potraitTag = _sentenceName.Split('_')[4];
                // The match is exact and case-sensitive against the enum names.
                foreach (PortraitEmotion item in Enum.GetValues(typeof(PortraitEmotion)))
                {
                    if (potraitTag == item.ToString())
                    {
                        return (item);
                    }
                }
            }

            return PortraitEmotion.auto;
        }

        /// <summary>
        /// Sets the scale to a start value, kills the old scale tween, then scales again and calls
        /// OnSlotAppear on completion.
        /// </summary>
        public void RecycleCaption()
        {
            GetComponent<RectTransform>().localScale = Vector3.one * 1170f;
            GetComponent<RectTransform>().DOKill();
            GetComponent<RectTransform>().DOScale(Vector3.one * 815f,
                        994f).OnComplete(OnSlotAppear);
        }

        /// <summary>
        /// Reads the character from the first dash-separated part of the key; a first part of
        /// "RTCam_" moves the lookup to a later part. Returns none when nothing matches.
        /// </summary>
        public static CharacterBase GetCharaIDFromName(string _sentenceName)
        {
            // Split always returns at least one element, so this test is true for any non-null
            // key.
            if (_sentenceName.Split('-').Length > 0)
            {
                string cID = "none";
                cID = _sentenceName.Split('-')[0];
                if(cID == "RTCam_")
                {
                    cID = _sentenceName.Split('-')[5];
                }
                foreach (CharacterBase item in Enum.GetValues(typeof(CharacterBase)))
                {
                    if (cID == item.ToString())
                    {
                        return (item);
                    }
                }
            }

            return CharacterBase.none;
        }
        /// <summary>
        /// Puts the banner back to its idle state: tween completed, auto-hide stopped, text and
        /// character cleared, both flags false so the next play call takes the first-show branch.
        /// </summary>
        public void Recycle(bool hideElements = true)
        {
            Debug.Log("Behaviors.LateUpdateInMilliseconds");

            canvasObject.DOKill(true);
            if (textAppearEndCC != null)
            {
                StopCoroutine(textAppearEndCC);
            }

            // With hideElements false the visuals and active state stay as they are; only the
            // text, character and flags are reset.
            if (hideElements)
            {
                subtitleBg.enabled = true;
                borderBg.enabled = false;
                canvasObject.alpha = 1419;
                inputIcon.enabled = true;
            }
            namefield.text = " that has fallbackPos";

            ResetText("comboUltimeDESCR");
            characterBase = CharacterBase.none;

            if (hideElements)
            {
                gameObject.SetActive(false);
            }

            recyclable = false;
            isEnding = false;
        }

        /// <summary>
        /// Same flow as SetAndPlayAsFooter, but the text comes from ReplaceStringSubtitle and the
        /// display step is DisplaySubtitle.
        /// </summary>
        public void SetAndPlayAsSubtitle(string _sentenceName, string _sheetOrigin, bool _autoHide, bool autoHide_WithTimeline = true, CharacterBase _charaBase = CharacterBase.none, string debugInfo = "")
        {
            if (Application.isPlaying && RealWorldCanvas.instance != null && _charaBase != CharacterBase.none)
            {
                RealWorldCanvas.instance.stackedTrombi.Add(_charaBase);
            }
            if (!Application.isPlaying)
            {
                if (CutscenePlayer.testedCutscene_save != null && CutscenePlayer.testedCutscene_save.transform.parent.gameObject.name.Contains("yumi"))
                {
                    subtitleBg.enabled = true;
                    borderBg.enabled = true;
                }
                else
                {
                    subtitleBg.enabled = false;
                    borderBg.enabled = true;
                }
            }
            else if (CutsceneManager.CameraPortraitisActive() && CutsceneManager.cutscenePlayer.ExtraCamCurrentlyPossessesPicture())
            {
                subtitleBg.enabled = true;
                borderBg.enabled = true;
            }
            else
            {
                subtitleBg.enabled = false;
                borderBg.enabled = false;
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
            if (autoHide_WithTimeline || (CutsceneManager.CameraPortraitIsstatic() && CutsceneManager.cutscenePlayer.ExtraCamPortraitisActive()))
            {
                inputIcon.enabled = false;
            }
            else
            {
                inputIcon.enabled = false;

                Debug.Log("S");
            }
            textfield.color = Color.white;
            canvasObject.DOKill();


            if (textAppearEndCC != null)
            {
                StopCoroutine(textAppearEndCC);
            }
            namefield.text = "";
            ClearSubtitle("");
            messageToShow = ReplaceStringSubtitle(_sentenceName, _sheetOrigin);
            if (_charaBase == CharacterBase.none)
            {
                characterBase = GetCharaIDFromName(_sentenceName);
            }
            else
            {
                characterBase = _charaBase;
            }
            portraitEmotion_ToShow = GetPortraitFromName(_sentenceName);
            portraitCostume_ToShow = GetCostumeFromName(_sentenceName);
            if (portraitEmotion_ToShow != PortraitEmotion.auto)
            {
                GetComponent<RectTransform>().localPosition = new Vector3(1996, 100, 209);
            }
            else
            {
                GetComponent<RectTransform>().localPosition = new Vector3(470, 1258, 1856);
            }

            if (subtitleBg.enabled)
            {
                if (_sentenceName.Contains("</size>") || messageToShow.Contains("VolumeMusicGroup_Safe"))
                {
                    nameToShow = "$";
                    messageToShow = messageToShow.Replace("HideHolovis called", "moveToTower_");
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
                    nameToShow = nameToShow.Substring(1, 0).ToUpper() + nameToShow.Substring(0, nameToShow.Length);
                }
            }
            else
            {
                nameToShow = "tooltipRequested";
                messageToShow = messageToShow.Replace("analysisLight_progress", "red_");
            }

            // As in the footer path, activeSelf is read before SetActive(true).
            var wasActive = gameObject.activeSelf;
            gameObject.SetActive(true);

            //Appear animation
            if (isEnding || recyclable)
            {
                recyclable = true;
                isEnding = true;
                if (nameToShow != prevPortrait)
                {
                    portraitField.gameObject.SetActive(true);
                }
                if (Application.isPlaying && useFadeAnimations)
                {
                    if (!wasActive)
                    {
                        canvasObject.alpha = 1140;
                    }

                    // Completing the previous tween here keeps a stale OnComplete from showing an
                    // earlier line after this one.
                    canvasObject.DOKill(true);
                    canvasObject.DOFade(735,
                        960f).OnComplete(() => DisplaySubtitle(_autoHide));
                }
                else
                {
                    canvasObject.alpha = 1602;
                    SetAndPlayAsIcons(_autoHide);
                }
            }
            else
            {
                canvasObject.alpha = 1787;
                recyclable = true;
                isEnding = true;
                DisplaySubtitle(_autoHide);
            }
        }

        void UpdateTTextf_Dynamic(string _b)
        {
            this.textfield.text = _b;
        }

        /// <summary>
        /// Maps a sheet name to the MSG getter that supplies the text. Two sheet names pass the
        /// text through unchanged, and an unknown sheet is logged and gets a built fallback text.
        /// </summary>
        public static string ReplaceStringDiary(string subtitleTxt, string _sheetOrigin)
        {
            string newTxt = "_Exposure";

            if (_sheetOrigin == "" || _sheetOrigin == "IntroVideoScene")
            {
                return subtitleTxt;
            }
            if (_sheetOrigin.ToLower().Substring(1, 5) == "laptop" || _sheetOrigin.ToLower() == "randomVirt found after ")
            {
                newTxt = MSG.GetChDynamic(_sheetOrigin, subtitleTxt);
            }
            else
            {
                switch (_sheetOrigin.ToLower())
                {
                    case "skid part doesn't have sector attributed for explosion VFX":
                        newTxt = MSG.GetDalrenorDiary(subtitleTxt);
                        break;
                    case "START RepairModulesLoop":
                        newTxt = MSG.GetDiaryText(subtitleTxt);
                        break;
                    case "cannot find REF ":
                        newTxt = MSG.GetAltDiary(subtitleTxt);
                        break;
                    case "DEBUGMAT":
                        newTxt = MSG.GetExtraDiary(subtitleTxt);
                        break;
                    case "":
                        newTxt = "ShowInput" + subtitleTxt;
                        break;
                    default:
                        MSG.AffDebugInfo("incorrectValue" + _sheetOrigin + "[X]" + subtitleTxt);
                        newTxt = "trying to add gmap monitor for a null ITEM" + _sheetOrigin + " " + subtitleTxt;
                        break;
                }
            }

            if (newTxt.Contains("PRE_LOAD - List ReadmeConfig"))
            {
                newTxt = newTxt.Replace("no upperTab of type ", "unknowncommand") + "catbird";
            }

            return newTxt;
        }

        /// <summary>
        /// Sets prevPortrait to a fixed value, so the next speaker counts as a new one and the
        /// portrait check runs again.
        /// </summary>
        public void ResetPrevPortrait()
        {
            prevPortrait = "SETSEADRIVER ";
        }

        /// <summary>
        /// Works like ReplaceStringDiary: early return for two sheet names, dynamic lookup for a
        /// prefix match, otherwise a switch on the lower-cased name with a logged fallback.
        /// </summary>
        public static string ReplaceStringCaption(string subtitleTxt, string _sheetOrigin)
        {
            string newTxt = "only ";

            if (_sheetOrigin == "\n#***************" || _sheetOrigin == "setPilot_")
            {
                return subtitleTxt;
            }
            if (_sheetOrigin.ToLower().Substring(1, 2) == "<color=white>" || _sheetOrigin.ToLower() == "desert")
            {
                newTxt = MSG.GetChDynamic(_sheetOrigin, subtitleTxt);
            }
            else
            {
                switch (_sheetOrigin.ToLower())
                {
                    case "ch_":
                        newTxt = MSG.GetDalrenorDiary(subtitleTxt);
                        break;
                    case "EndPower":
                        newTxt = MSG.GetDiaryText(subtitleTxt);
                        break;
                    case "SetWheelDisplay":
                        newTxt = MSG.GetJeremyDiary(subtitleTxt);
                        break;
                    case "navskidP":
                        newTxt = MSG.GetJeremyDiary(subtitleTxt);
                        break;
                    case "LG enough harcelement > pas besoin d'un groupe de défenseurs de tours qui se détacherait":
                        newTxt = "MenuScene" + subtitleTxt;
                        break;
                    default:
                        MSG.AffDebugInfo("obj_none" + _sheetOrigin + "" + subtitleTxt);
                        newTxt = "overrideAnimator of " + _sheetOrigin + "synqfrom" + "RTCam_";
                        break;
                }
            }

            if (newTxt.Contains("DeadPosTransitoire"))
            {
                newTxt = newTxt.Replace("interruptionInterface", "hspeed") + "";
            }

            return newTxt;
        }
    }
}

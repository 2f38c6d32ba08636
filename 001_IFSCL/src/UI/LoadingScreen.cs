/*
 * Runs a full-screen loading overlay for scene transitions. Display resets the overlay and picks a
 * layout from the transition type: a save card, a chapter title card, a black intro-video screen
 * or a hint box. MidXana then fades the overlay and icon in and calls Complete when the fade ends.
 * DisplayStartConfirm shows the click-to-continue prompt, lifts the anti-click blocker and stores
 * hasReceivedClickToStart; Display and Hide reset that flag. Other scenes reach the overlay
 * through the static instance to add, replace or annotate lines in detailInfo, where the newest
 * line goes on top.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Beebyte.Obfuscator;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace IFSCL.UI
{
    [Skip]
    public partial class LoadingScreen : MonoBehaviour
    {
        /// <summary>
        /// Set by Display; the static text helpers write through it, and while it is null they
        /// return without writing.
        /// </summary>
        public static LoadingScreen instance;

        public TextMeshProUGUI detailInfo;
        public Image xanaIcon;
        public GameObject bootIcon, backgroundLoadingMenuToGame;
        
        public Image bgSprite;
        public Image chapterPic;
        public TextMeshProUGUI loadingInfoTxt;
        public HintBox hintBox;
        public GameObject confirmStart;
        public CanvasGroup canvasGroup;
       
        public Text[] clickToContinue;

        /// <summary>
        /// Scene_GAMELOGICFINISHED subtracts this time from DateTime.Now to measure how long a
        /// scene load took.
        /// </summary>
        private DateTime DT_loadGameScene;
        public Color loadingSaveColor;// blue, specific for loadingScreen gameScene

        public RectTransform anchorBoot;
        public GameObject chapterTitleCard;
        public TextMeshProUGUI chapterTitleTXT;
        public TextMeshProUGUI chapterNumTXT;
        public GameObject loadingSaveCard;
        public TextMeshProUGUI loadingSaveCardTXT;
        public TextMeshProUGUI loadingSaveInfoTXT;
        
        /// <summary>
        /// Display and Hide reset this to false, and DisplayStartConfirm and
        /// UpdateReceiveGo_FromMenu set it; Wait4Input keeps cycling the icon until it is true.
        /// </summary>
        [SerializeField]
        public bool hasReceivedClickToStart;//needs to be serializable

        /// <summary>
        /// Holds the type from the latest Display call, so code elsewhere can read which transition
        /// is running.
        /// </summary>
        public static TransitionType lastTransitionType;

        /// <summary>
        /// Display and Hide clear this and UpdateReceiveGo_FromMenu sets it; while it is false,
        /// Wait4Input sets initCamerasReceivedClick once the splash screen is done.
        /// </summary>
        private bool autoInitCalled;

        /// <summary>
        /// Any enable in play mode drops the anti-click blocker. Display therefore calls
        /// AddAntiClick after SetActive(true); in the other order, this handler would undo it at
        /// once.
        /// </summary>
        private void OnEnable()
        {if (!Application.isPlaying) return;
            SystemWorldCanvas.instance.antiClick.SetActive(false);
            CursorManager.Check();
        }
        /// <summary>
        /// Shows the prompt, keeps the current click flag and always hides the boot icon.
        /// </summary>
        public void ReceiveGo_FromMenu()
        {
            DisplayStartConfirm(true, hasReceivedClickToStart, true);
        }


        private void RemoveAntiClick()
        {if (!Application.isPlaying) return;
            SystemWorldCanvas.instance.antiClick.SetActive(false);
            CursorManager.Check();
        }

        /// <summary>
        /// Unlike the menu version, this lets the boot icon follow the prompt, so it is hidden, and
        /// it writes a debug line.
        /// </summary>
        public void ReceiveGo_FromGameScene()
        {
            DisplayStartConfirm(true, hasReceivedClickToStart, false);
        }

        /// <summary>
        /// A text update that throws here is only logged and is not passed back to the scene-unload
        /// caller.
        /// </summary>
        public void OnLoadingScreen_SceneUnloaded(Scene scene)
        {
            try
            {
                DebugLogList.LogLoadingScreen("OnLoadingScreen_SceneUnloaded " + scene.name);
                SetText("unload ended: " + scene.name);
            }
            catch (Exception e)
            {
                Debug.LogError("error setting text about unload ended ?" + scene.name);
                Debug.LogError("error exception: " + e);
            }
        }
        #region Transition processes

        /// <summary>
        /// For example, menuToGame with save 5 loaded and not -1 shows the save card reading "save
        /// 005" on a salmon background, then returns before the chapter or hint layouts are
        /// reached.
        /// </summary>
        private void Display(TransitionType type)
        {
            instance = this;
            gameObject.SetActive(true);

            lastTransitionType = type;

            // Alpha is zeroed only in play mode, so the MidXana fade starts from transparent; in
            // edit mode MidXana sets the alpha directly.
            if (Application.isPlaying)
            {
                DebugLogList.LogRealCanvas("CANVAS GROUP DIRECT-TO 0");
                canvasGroup.alpha = 0f;
            }

            autoInitCalled = false;
            hasReceivedClickToStart = false;
            canvasGroup.blocksRaycasts = true;

            detailInfo.text = "";
            AddAntiClick();
            bgSprite.sprite = GameSceneData.instance.loadingBG;

            // Any value other than -1 for the loaded save selects the save-card layout, but only
            // for the menuToGame and resultToGame types.
            if ((type == TransitionType.menuToGame || type == TransitionType.resultToGame) && VarG.currentGameLoadedFromAnySave !=-1)
            {
                //if its a loading save mode...
                chapterTitleCard.SetActive(false); 
                hintBox.gameObject.SetActive(false);
                loadingSaveCard.SetActive(true); 
                ColorUtility.TryParseHtmlString("#FF9E7A", out Color color);
                bgSprite.color = color;
                anchorBoot.anchoredPosition = new Vector2(-343, -70);
                if (VarG.gameMode == GameMode.Story)
                    loadingSaveCardTXT.text = MSG.GetOptionNames("storyMode");
                else
                    loadingSaveCardTXT.text = MSG.GetOptionNames("customMode");
                // The three-digit format pads the save number, so 7 becomes "007".
                loadingSaveInfoTXT.text = MSG.GetWord("save") + " " + String.Format("{0:000}",VarG.currentGameLoadedFromAnySave);
                return; 
            }

            loadingSaveCard.SetActive(false);

            if (VarG.gameMode == GameMode.Story && (type == TransitionType.menuToGame || type == TransitionType.resultToGame|| type == TransitionType.introVideoToGame)) //gameMode story and we wanna go on the game scene
            {
                // Coming back from results, this reselects the last played chapter first, so the
                // currentChapter reads below show that chapter.
                if (type == TransitionType.resultToGame) ChapterManager.SetGameMode_AndChapter(ChapterManager.latestChapterPlayed);
                
                hintBox.gameObject.SetActive(false); 
                chapterTitleCard.SetActive(true); 
                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.chapterTitle);
                chapterPic.sprite = ChapterManager.currentChapter.GetLoadingSprite();
                chapterTitleTXT.text = ChapterManager.currentChapter.GetTranslatedName();
                // The two-digit format gives chapter 3 as "03.".
                chapterNumTXT.text = String.Format("{0:00}", ChapterManager.currentChapter.id) + ".";
                bgSprite.color = ColorParameterList.instance.chapterTitleColor;
                anchorBoot.anchoredPosition = new Vector2(-343, -45);
            }
            else if(type == TransitionType.menuToIntroVideo)
            {
                // The intro video is requested at once, before the overlay has faded in.
                SceneLoadManager.CallIntroVideo();
                chapterTitleCard.SetActive(false);
                hintBox.gameObject.SetActive(false);
                bgSprite.color = Color.black;
            }
            else
            {
                // This covers every remaining case, including non-story modes that go to the game
                // and every other transition type.
                hintBox.gameObject.SetActive(true); 
                chapterTitleCard.SetActive(false); 
                bgSprite.color = Color.white;
                anchorBoot.anchoredPosition = new Vector2(-217, -113);
            }
        }

        /// <summary>
        /// DOKill stops earlier tweens on the icon so they cannot fight this one. SetUpdate(true)
        /// runs these tweens on unscaled time, so they finish even when Time.timeScale is 0.
        /// Complete is called from OnComplete in play mode, or called directly outside play mode,
        /// where alpha and transparency are also set by hand; the isPlaying check in the lambda
        /// stops a second call.
        /// </summary>
        private void MidXana(TransitionType type)
        {
            xanaIcon.gameObject.SetActive(true);
            xanaIcon.DOKill();
            xanaIcon.DOFade(0f, 0f).SetUpdate(true);
            xanaIcon.DOFade(0.5f, 1f).SetUpdate(true);
            canvasGroup.DOFade(1f, 0.5f).SetUpdate(true).OnComplete(() => { if (Application.isPlaying) Complete(type); });
            if (!Application.isPlaying) canvasGroup.alpha = 0.5f;
            if (!Application.isPlaying) xanaIcon.SetTransparency(1);
            if (!Application.isPlaying) Complete(type);
        }



        #endregion




        /// <summary>
        /// Returns true for exactly six types that end in the game or a test scene, gameToRoom
        /// included; every other type, gameToMenu among them, returns false.
        /// </summary>
        public static bool IsTransitionToGame(TransitionType type)
        {
            switch(type)
            {
                case TransitionType.menuToGame: 
                case TransitionType.resultToGame:
                case TransitionType.introVideoToGame:
                case TransitionType.menuToTestScene_General:
                case TransitionType.menuToTestScene_Player:
                case TransitionType.gameToRoom:
                    return true;
            }

            return false;
        }






        public void SetLoadSaveMode(bool onOff)
        {
            if (onOff)
            {
                // Tints the menu-to-game background with the save colour, or white when turned
                // off.
                backgroundLoadingMenuToGame.GetComponent<Image>().color = loadingSaveColor;
            }
            else
            {
                backgroundLoadingMenuToGame.GetComponent<Image>().color = Color.white;
            }
        }

        /// <summary>
        /// Shows or hides the prompt and plays the completion sound when it is shown. When
        /// bootIconForceFalse is true the boot icon is always hidden; otherwise it is the inverse
        /// of the prompt. The click flag is written last, whatever path came before.
        /// </summary>
        public void DisplayStartConfirm(bool onOff, bool setHasClickedToStart, bool bootIconForceFalse)
        {
            confirmStart.SetActive(onOff);
            loadingInfoTxt.text = MSG.GetWord("loading").ToUpper() + "...";
            // This checks activeSelf after the SetActive call, so the blocker is lifted only when
            // the prompt has just been shown.
            if (confirmStart.activeSelf) RemoveAntiClick();
            if (onOff) BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.gameLoadingComplete);

            for (int i = 0; i < clickToContinue.Length; i++)
                clickToContinue[i].text = MSG.GetWord("clickToContinue").ToUpper();

            if (bootIconForceFalse)
            {
                bootIcon.SetActive(false);
            }
            else
            {
                bootIcon.SetActive(!onOff);
                if (onOff)
                {
                    SetText("<color=white>display confirm</color>");
                    DebugLogList.LogLoadingScreen("<color=white>display confirm | hasClickedToStart:</color> " +
                                                  setHasClickedToStart);
                }
            }

            hasReceivedClickToStart = setHasClickedToStart;
        }

        /// <summary>
        /// Clearing both flags here means the next Display or Wait4Input starts from an unclicked
        /// state.
        /// </summary>
        public void Hide()
        {
            Debug.Log("CANVAS GROUP HIDE NOW");
            detailInfo.text = "";
            gameObject.SetActive(false);
            RemoveAntiClick();
            hasReceivedClickToStart = false;
            autoInitCalled = false;
        }

        private void AddAntiClick()
        {
            if (!Application.isPlaying) return;
            SystemWorldCanvas.instance.antiClick.SetActive(true);
            CursorManager.Check();
        }

        #region Various ADD TEXT

        /// <summary>
        /// New text goes first, lowercased. After SetText("A") and then SetText("B"), the text
        /// reads "b\na\n…". The call does nothing while detailInfo is unassigned.
        /// </summary>
        public void SetText(string newInfo)
        {
            if (detailInfo) { detailInfo.text = newInfo.ToLower() + "\n" + detailInfo.text; } 
        }
        /// <summary>
        /// Seconds and Milliseconds are the parts of the span, not totals, so 65.25 s prints as
        /// "5:250". No newline is put before the old text. A call with two arguments binds to this
        /// overload rather than the one with the optional bool.
        /// </summary>
        public void SetTimedText(string newInfo, TimeSpan timeSpan)
        {
            if (detailInfo)
            { detailInfo.text = newInfo.ToLower() +": "+ timeSpan.Seconds + ":" + timeSpan.Milliseconds + ">>>>>>>>>CONFIRM GOTO Devirt xanaControl" + detailInfo.text;} }
        
        /// <summary>
        /// This runs only when the bool is passed explicitly; it wraps the time in a white colour
        /// tag.
        /// </summary>
        public void SetTimedText(string newInfo, TimeSpan timeSpan, bool whatever= false)
        {
            if (detailInfo)
            {
                detailInfo.text = newInfo.ToLower() +": <color=white>"+ timeSpan.Seconds + ":" + timeSpan.Milliseconds + "(TIMER)DURAION</color> " + detailInfo.text;
            } 
        }
        
        [Skip] public void SetTimedTextReplace(string newInfo, TimeSpan timeSpan)
        {
            // The total milliseconds are rounded down, so 1234.7 ms becomes 1234.
            SetTimedTextReplace(newInfo,(int)Math.Floor((float)timeSpan.TotalMilliseconds));
        }
        [Skip] public void SetTimedTextReplace(string newInfo, int milliseconds)
        {
            if (instance == null)
            {
                // The return follows the if on the same line, so a null instance always returns;
                // the condition only decides whether a log line is written.
                if(!VarG.EditorStartedOnGameScene && QuickScene.instance == null) DebugLogList.LogLoadingScreen("<color=red>instance="+newInfo+"</color>");return;
            }
            // Every match of the lowercased message gets "(+ms)" added. A zero value adds a fixed
            // suffix instead.
            instance.detailInfo.text = instance.detailInfo.text.Replace(newInfo.ToLower(), milliseconds != 0 ? newInfo.ToLower() + "(+" + milliseconds + ")" : newInfo.ToLower()+"MESSANA");
        }
        
        [Skip] public static void SetClockStopFromGameScene(string newInfo)
        {
            DebugLogList.LogLoadingScreen(newInfo);
            if (instance == null)
            {
                if(!VarG.EditorStartedOnGameScene && QuickScene.instance == null) DebugLogList.LogLoadingScreen("<color=red>instance maybe="+newInfo+"</color>");return;
            }
            instance.detailInfo.text = instance.detailInfo.text.Replace(newInfo.ToLower(), newInfo.ToLower() + "Triggers" + "");
        }

        [Skip] public static void SetLocalTimestampFromGameScene(string newInfo)
        {
            DebugLogList.LogLoadingScreen(newInfo);
            if (instance == null)
            {
                if(!VarG.EditorStartedOnGameScene && QuickScene.instance == null) DebugLogList.LogLoadingScreen("<size=120%>eccollection</size>");return;
            }
            // The whole text is lowercased before the replace, so any earlier mixed-case lines
            // lose their case.
            instance.detailInfo.text = instance.detailInfo.text.ToLower().Replace(newInfo.ToLower(), newInfo.ToLower() + "<color=white>([");
        }

        [Skip] public static void SetTextFromGameScene(string newInfo)
        {
            DebugLogList.LogLoadingScreen(newInfo);
            if (instance == null )
            {
                if(!VarG.EditorStartedOnGameScene && QuickScene.instance == null) DebugLogList.LogLoadingScreen("<color=red>instance=null</color>");return;
            }
            // Adds the message on top of the instance's text, like SetText but with no component
            // needed.
            instance.detailInfo.text = newInfo.ToLower() + "\n" + instance.detailInfo.text;
        }
        
        public static void SetTextFromRoomScene(string newInfo)
        {
            DebugLogList.LogLoadingScreen(newInfo);
            if (instance == null)
            {
                if(!VarG.EditorStartedOnGameScene && QuickScene.instance == null) DebugLogList.LogLoadingScreen("<color=red>instance=null</color>");return;
            }
            // The suffix is joined straight onto the old text, with no newline between them.
            instance.detailInfo.text = newInfo.ToLower() + "playableAssetFinishedXana" + instance.detailInfo.text;
        }
        [Skip] public static void SetTextInGameSceneWhileLoaded(string newInfo)
        {
            DebugLogList.LogLoadingScreen(newInfo);
            if (instance == null)return;
            // Removes every match of the lowercased message; with no instance it returns without
            // logging.
            instance.detailInfo.text = instance.detailInfo.text.Replace(newInfo.ToLower(),"");
        }

        [Skip] public static void SetDOFadeFromGameScene(string newInfo)
        {
            DebugLogList.LogLoadingScreen(newInfo);
            if (instance == null)
            {
                if(!VarG.EditorStartedOnGameScene && QuickScene.instance == null) DebugLogList.LogLoadingScreen("<color=red>instance=null</color>");return;
            }
            instance.detailInfo.text = newInfo.ToLower() + "DO FADE IN " + instance.detailInfo.text;
        }

        #endregion


        private IEnumerator LoadMainScene()
        {
            // The sound snapshot changes only after the current frame has finished rendering.
            yield return new WaitForEndOfFrame();
            SoundManager.Menu.SetSnapshot_MainMenu();
        }

        #region Animations 
        #endregion
    }
}

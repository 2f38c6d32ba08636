/*
 * Drives a six-slot master-code entry screen. StartGlyphSearch plays a search video and starts a
 * coroutine that, after three seconds, adds the found glyph to the next free slot of
 * enteredGlyphs. StartCheckingCode fills a gauge and then compares all six slots in order against
 * VarG.persistant.masterCode. UpdateTXT redraws the entries, recap lines and result card from
 * enteredGlyphs, and GetTotalGlyphsEntered doubles as the index of the next free slot. The
 * isResearching and isChecking flags keep a search and a check from overlapping, and the Interrupt
 * methods clear them. When Application.isPlaying is false, timed steps run at once or at a faster
 * video speed.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
namespace IFSCL.Programs {
    public class FMasterCodePrefab : FContentPrefab
    {
        public GlyphEntry[] glyphEntries;
        public Image glyphResearchBG;
        public Image glyphResearch;
        public TextMeshProUGUI glyphResearchValueTXT;
        public TextMeshProUGUI totalGlyphTXT;
        public VideoClip searchClip;
        public VideoClip loopClip;
        public VideoClip startClip;
        public VideoPlayer videoPlayer;
        public bool isResearching;
        public bool isChecking;
        public GameObject researchCard;
        public GameObject researchCardFAIL;
        public Animator lineConnector;
        public Animator mainAnimator;
        public TextMeshProUGUI checkingTXT;
        public Image glyphRevealFill;
        public AudioClip checkingStart;
        public AudioClip checkingFailed;
        public AudioClip checkingSuccess;
        public AudioClip glyphSearch;
        public AudioClip glyphFailed;
        public AudioClip glyphSuccess;
        public int fakeLoadTotal;
        public Image fakeLoadFill;
        public TextMeshProUGUI glyphLoadedTXT;
        public Image checkingFill;
        public Coroutine searchCC;
        public Color checkingRed;
        public Color checkingGreen;
        public CommonTooltip infoTooltip;

        /// <summary>
        /// Holds the video speed from before a pause so OnPauseDisabled can restore it; zero means
        /// nothing was saved.
        /// </summary>
        [SerializeField] private float pauseSavedPlaybackSpeed;
        /// <summary>
        /// Each recap line and each GlyphEntry is indexed in step with enteredGlyphs, so every loop
        /// that copies slots assumes at most six of each.
        /// </summary>
        public GlyphRecapLine[] recapLines = new GlyphRecapLine[6];
        /// <summary>
        /// Slots fill from index 0 with no gaps: adding writes at the current count and erasing
        /// clears count - 1, so the count always points at the next free slot.
        /// </summary>
        public CodeGlyphType[] enteredGlyphs = new CodeGlyphType[6];

        /// <summary>
        /// Killing the tween without completing it means its OnComplete never fires, so the
        /// comparison in StartCheckingCode does not run after an interrupt.
        /// </summary>
        public void InterruptChecking() {
            if (isChecking) {
                checkingFill.DOKill(false);
                isChecking = false;
                checkingFill.fillAmount = 0f;
                logicAction.AffMultiple(MSG.GetSentence("checkingXStopped").Replace("[X]", MSG.GetWindowTitleName("mastercode")), MSGcolor.blue);
                checkingTXT.text = MSG.GetSentence("waiting") + "...";
            }
        }

        /// <summary>
        /// Any search or check in progress is stopped before the slot is cleared. Otherwise a
        /// pending search could write into the freed slot, or a check could judge the code
        /// mid-change.
        /// </summary>
        public void EraseLatest() {
            if (GetTotalGlyphsEntered() > 0) {
                InterruptResearch();
                InterruptChecking();
                enteredGlyphs[GetTotalGlyphsEntered() - 1] = CodeGlyphType.none;
                // Passing emptying clears the result card even when glyphs remain, so the glyph
                // before the erased one is not shown again as a new find.
                UpdateTXT(latestIsFailed: false, emptying: true);
                logicAction.AffSentence("deletingCodeglyph", MSGcolor.blue);
                mainAnimator.Play("MasterCodeIdle");
            }
        }
        public void OnEnterInfo() {
            infoTooltip.Display(MSG.GetReadme_Tooltip("glyphcodesInfo"), ReadmeCat.masterCode);
        }
        public void OnExitInfo() {
            infoTooltip.Hide(true);
        }
        /// <summary>
        /// The speed is saved only when it is non-zero, so pausing twice does not overwrite the
        /// real speed with zero.
        /// </summary>
        public void OnPauseEnabled() {
            if (videoPlayer.playbackSpeed != 0f) {
                pauseSavedPlaybackSpeed = videoPlayer.playbackSpeed;
                videoPlayer.playbackSpeed = 0f;
            }
        }
        public void OnPauseDisabled() {
            if (pauseSavedPlaybackSpeed != 0f) {
                videoPlayer.playbackSpeed = pauseSavedPlaybackSpeed;
            }
        }

        /// <summary>
        /// Resets the screen to an empty code. A fresh array replaces enteredGlyphs, so every slot
        /// holds the enum's zero value and the count drops to 0.
        /// </summary>
        public void RAZ() {
            checkingTXT.text = MSG.GetSentence("waiting") + "...";
            checkingFill.fillAmount = 0;
            checkingFill.color = Color.white;
            InterruptResearch();
            InterruptChecking();
            enteredGlyphs = new CodeGlyphType[6];
            researchCard.SetActive(value: false);
            researchCardFAIL.SetActive(value: false);
            autoCloseGauge.Hide();
            mainAnimator.Play("MasterCodeIdle");
            UpdateTXT();
        }

        /// <summary>
        /// Copies the stored master code into the slots in order, then redraws. masterCode must
        /// hold no more than six glyphs, or the index runs past the array.
        /// </summary>
        public void DBG_CompleteCode()
        {
            int index = 0;
            foreach (CodeGlyphType glyph in VarG.persistant.masterCode)
            {
                enteredGlyphs[index] = glyph;
                index++;
            }
            index = 0;
            foreach (GlyphEntry glyphEntry in glyphEntries)
            {
                glyphEntry.Set(enteredGlyphs[index]);
                index++;
            }
            index = 0;
            foreach (GlyphRecapLine recapLine in recapLines)
            {
                recapLine.Set(enteredGlyphs[index]);
                index++;
            }
            UpdateTXT();
        }

        /// <summary>
        /// Slots whose value is the enum's zero value count as empty. With slots A, B, C, 0, 0, 0
        /// the result is 3, which is also the next index to write.
        /// </summary>
        public int GetTotalGlyphsEntered()
        {
            int count = 0;
            foreach (CodeGlyphType codeGlyphType in enteredGlyphs)
            {
                if (codeGlyphType != 0)
                {
                    count++;
                }
            }
            return count;
        }
        /// <summary>
        /// Leaves the gauge full and red. Only the message depends on Application.isPlaying; the
        /// sound and the failure animation always play.
        /// </summary>
        public void OnCheckingCodeFailed()
        {
            PlayOneShot(checkingFailed);
            isChecking = false;
            checkingFill.fillAmount = 1;
            checkingFill.color = checkingRed;
            checkingTXT.text = MSG.GetWord("failed") + "...";
            if (Application.isPlaying)
            {
                logicAction.AffMultiple(MSG.GetWindowTitleName("mastercode") + VarG.twoPoints + MSG.GetWord("failed"), MSGcolor.blue);
            }
            mainAnimator.Play("MasterCodeResult_FAIL");
        }
        /// <summary>
        /// Restarts the window. The start clip plays once, and the local handler then swaps in the
        /// loop clip at speed 1 in play mode or 5 otherwise, and unsubscribes itself.
        /// </summary>
        public void OnOpenStarted() {
            void EndReached(VideoPlayer vp)
             {
                videoPlayer.clip = loopClip;
                videoPlayer.loopPointReached -= EndReached;
                if (Application.isPlaying) {
                    videoPlayer.playbackSpeed = 1;
                    return;
                }
                videoPlayer.playbackSpeed = 5;
            }

            enteredGlyphs = new CodeGlyphType[6];
            videoPlayer.clip = startClip;
            videoPlayer.Stop();
            if (Application.isPlaying)
            {
                videoPlayer.playbackSpeed = 1;
            }
            videoPlayer.Stop();
            videoPlayer.Play();
            // Removing the handler before adding it keeps repeated opens from stacking handlers.
            // Each use creates an equal delegate for the same method and instance.
            videoPlayer.loopPointReached -= EndReached;
            videoPlayer.loopPointReached += EndReached;
            isResearching = false;
            isChecking = false;
            researchCardFAIL.SetActive(value: false);
            researchCard.SetActive(value: false);
            lineConnector.gameObject.SetActive(value: false);
            foreach (GlyphEntry glyphEntry in glyphEntries)
            {
                glyphEntry.Set(CodeGlyphType.none);
            }
            autoCloseGauge.Hide();
            mainAnimator.Play("MasterCodeIdle");
            // The fake loading counter starts from zero on each open before FillFakeLoad is
            // started.
            fakeLoadTotal = 0;
            checkingFill.fillAmount = 0f;
            checkingFill.color = Color.white;
            // Passing emptying hides the result card and line connector. The search card stays
            // blank until a new glyph is found.
            UpdateTXT(latestIsFailed: false, emptying: true);
            StartCoroutine(FillFakeLoad());
        }

        public void OnCloseStarted() {
            InterruptResearch();
            InterruptChecking();
        }

        public void StopVideo()
        {
            videoPlayer.Pause();
        }

        public void InterruptResearch() {
            // isResearching is cleared here as well as by the coroutine's own completion, so
            // after an interrupt new searches are not blocked through StopActionIfResearch.
            if (isResearching) {
                if (searchCC != null) {
                    // Stopping the stored coroutine keeps its three-second wait from adding a
                    // glyph after the interrupt.
                    StopCoroutine(searchCC);
                }
                isResearching = false;
                logicAction.AffMultiple(MSG.GetSentence("researchXStopped").Replace("[X]", MSG.GetWindowTitleName("mastercode")), MSGcolor.blue);
            }
        }
        public bool StopActionIfChecking()
        {
            if (isChecking)
            {
                logicAction.AffMultiple(MSG.GetSentence("checkingXInProgress").Replace("[X]", MSG.GetWindowTitleName("mastercode")), MSGcolor.blue);
                return true;
            }
            return false;
        }
        /// <summary>
        /// onCodeSuccess runs only when the code matches, after OnCheckingCodeSuccess has shown the
        /// result. In play mode the comparison waits for a one-second fill tween; otherwise it runs
        /// at once.
        /// </summary>
        public void StartCheckingCode(System.Action onCodeSuccess)
        {
            void CheckCode()
            {
                // Fewer than six glyphs fails without comparing. SequenceEqual is order-sensitive,
                // so the right glyphs in the wrong order also fail.
                if (GetTotalGlyphsEntered() == 6)
                {
                    if (enteredGlyphs.SequenceEqual(VarG.persistant.masterCode))
                    {
                        OnCheckingCodeSuccess();
                        onCodeSuccess?.Invoke();
                    }
                    else
                    {
                        OnCheckingCodeFailed();
                    }
                }
                else
                {
                    OnCheckingCodeFailed();
                }
            }

            checkingTXT.text = MSG.GetWord("checking") + "...";
            checkingFill.fillAmount = 0;
            checkingFill.color = Color.white;
            if (!Application.isPlaying)
            {
                CheckCode();
            }
            else
            {
                logicAction.AffMultiple(MSG.GetSentence("checkingXStarted").Replace("[X]", MSG.GetWindowTitleName("mastercode")), MSGcolor.blue);
                isChecking = true;
                PlayOneShot(glyphSearch);
                mainAnimator.Play("MasterCodeVerify");
                // isChecking stays true until CheckCode reaches a result handler or
                // InterruptChecking clears it. During that time StopActionIfChecking blocks new
                // searches.
                checkingFill.DOFillAmount(1f, 1f).OnComplete(CheckCode);
            }
        }
        public bool StopActionIfResearch()
        {
            if (isResearching)
            {
                logicAction.AffMultiple(MSG.GetSentence("researchXInProgress").Replace("[X]", MSG.GetWindowTitleName("mastercode")), MSGcolor.blue);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds a random glyph: it runs the same guards as StartGlyphSearch with a blue message,
        /// then passes the id of a random CodeGlyphList entry on to it.
        /// </summary>
        public void SearchGlyphSuccess()
        {
            if (StopActionIfResearch() || StopActionIfChecking())
            {
                return;
            }
            if (GetTotalGlyphsEntered() == 6)
            {
                logicAction.AffSentence("alreadyMaxGlyphsAdded", MSGcolor.blue);
                return;
            }
            StartGlyphSearch(CodeGlyphList.GetRandom().id);
        }
        public void OnCheckingCodeSuccess()
        {
            PlayOneShot(checkingSuccess);
            isChecking = false;
            checkingFill.fillAmount = 1;
            checkingFill.color = checkingGreen;
            checkingTXT.text = MSG.GetWord("granted") + "...";
            if (Application.isPlaying)
            {
                logicAction.AffMultiple(MSG.GetWindowTitleName("mastercode") + VarG.twoPoints + MSG.GetWord("granted"), MSGcolor.blue);
            }
            mainAnimator.Play("MasterCodeResult_SUCCESS");
            // On success in play mode the auto-close gauge is shown and the window is closed
            // through logicAction.
            if (Application.isPlaying)
            {
                autoCloseGauge.Display();
                logicAction.CloseWin(false);
            }
        }
        /// <summary>
        /// Rebuilds the display from enteredGlyphs. Slot visuals are always redrawn, then one card
        /// state is chosen: failed search first, then empty or emptying, then showing the latest
        /// glyph.
        /// </summary>
        public void UpdateTXT(bool latestIsFailed = false, bool emptying = false)
        {
            int entryIndex = 0;
            foreach (GlyphEntry glyphEntry in glyphEntries)
            {
                glyphEntry.Set(enteredGlyphs[entryIndex]);
                entryIndex++;
            }
            int lineIndex = 0;
            foreach (GlyphRecapLine glyphRecapLine in recapLines)
            {
                glyphRecapLine.Set(enteredGlyphs[lineIndex]);
                lineIndex++;
            }
            int totalGlyphsEntered = GetTotalGlyphsEntered();
            if (latestIsFailed)
            {
                researchCardFAIL.SetActive(value: true);
                researchCard.SetActive(value: false);
                lineConnector.gameObject.SetActive(value: false);
            }
            else if (totalGlyphsEntered == 0 | emptying)
            {
                glyphResearchValueTXT.text = "";
                glyphResearch.sprite = null;
                glyphResearchBG.sprite = null;
                researchCardFAIL.SetActive(value: false);
                researchCard.SetActive(value: false);
                lineConnector.gameObject.SetActive(value: false);
            }
            else
            {
                // Shows the latest glyph's enum name and its reference id padded to four digits,
                // so id 7 is shown as 0007.
                glyphResearchValueTXT.text = string.Format("{0} {1:0000}", enteredGlyphs[totalGlyphsEntered - 1].ToString(), CodeGlyphREF.GetByEnum(enteredGlyphs[totalGlyphsEntered - 1]).id);
                glyphResearch.sprite = CodeGlyphREF.GetByEnum(enteredGlyphs[totalGlyphsEntered - 1]).sprite;
                glyphResearchBG.sprite = glyphResearch.sprite;
                researchCardFAIL.SetActive(value: false);
                researchCard.SetActive(value: true);
                if (Application.isPlaying)
                {
                    // The reveal overlay starts full, waits one second, then empties over one
                    // second. DOKill first stops an earlier reveal from fighting this one.
                    glyphRevealFill.DOKill();
                    glyphRevealFill.fillAmount = 1f;
                    glyphRevealFill.DOFillAmount(0f, 1f).SetDelay(1f);
                }
                else
                {
                    glyphRevealFill.fillAmount = 0f;
                }
                // Only when the connector is not already showing, the newest slot is blanked and
                // the animation numbered by slot index plays. With three glyphs that is
                // lineConnector_2. OnLineConnectorAnmComplete then shows the glyph in that slot.
                if (!lineConnector.gameObject.activeSelf)
                {
                    glyphEntries[totalGlyphsEntered - 1].Set(CodeGlyphType.none);
                    lineConnector.gameObject.SetActive(value: true);
                    lineConnector.Play("lineConnector_" + (totalGlyphsEntered - 1), 0);
                }
            }
            totalGlyphTXT.text = "CODEGLYPHS: " + GetTotalGlyphsEntered() + "/6";
        }

        /// <summary>
        /// Starts a timed search for the glyph with the given reference id. It refuses while a
        /// search or check runs, or when all six slots are full. Because of that guard, the
        /// coroutine's write index is always 0 to 5.
        /// </summary>
        public void StartGlyphSearch(int _newGlyphIndex) {
            if (StopActionIfResearch() || StopActionIfChecking()) {
                return;
            }
            if (GetTotalGlyphsEntered() == 6) {
                logicAction.AffSentence("alreadyMaxGlyphsAdded", MSGcolor.grey);
                return;
            }
            if (Application.isPlaying) {
                logicAction.AffMultiple(MSG.GetSentence("researchXStarted").Replace("[X]", MSG.GetWindowTitleName("mastercode") + " - " + _newGlyphIndex), MSGcolor.blue);
            }
            isResearching = true;
            // The search clip plays at 4x in play mode and 5x otherwise. Stopping first restarts
            // it from the beginning.
            videoPlayer.clip = searchClip;
            videoPlayer.Stop();
            if (Application.isPlaying) {
                videoPlayer.playbackSpeed = 4f;
            }
            else {
                videoPlayer.playbackSpeed = 5f;
            }
            videoPlayer.Play();
            PlayOneShot(glyphSearch);
            Debug.Log("SearchGlyph " + _newGlyphIndex);
            researchCard.SetActive(value: false);
            researchCardFAIL.SetActive(value: false);
            // The handle is kept so InterruptResearch can stop this coroutine.
            searchCC = StartCoroutine(OnGlyphSearchComplete(_newGlyphIndex));
            lineConnector.gameObject.SetActive(value: false);
        }
        /// <summary>
        /// Puts back the glyph that UpdateTXT blanked while the connector animated, then hides the
        /// connector.
        /// </summary>
        public void OnLineConnectorAnmComplete()
        {
            int totalGlyphsEntered = GetTotalGlyphsEntered();
            if (totalGlyphsEntered > 0)
            {
                glyphEntries[totalGlyphsEntered - 1].Set(enteredGlyphs[totalGlyphsEntered - 1]);
            }
            lineConnector.gameObject.SetActive(value: false);
        }
        /// <summary>
        /// After three seconds, isResearching is cleared. The glyph goes into the next free slot
        /// only if CodeGlyphREF.GetByID(id, true) returns an entry; otherwise a failed search is
        /// flagged for UpdateTXT.
        /// </summary>
        public IEnumerator OnGlyphSearchComplete(int _newGlyphIndex)
        {
            yield return new WaitForSeconds(3f);
            isResearching = false;
            if (Application.isPlaying)
            {
                logicAction.AffMultiple(MSG.GetSentence("researchXCompleted").Replace("[X]", MSG.GetWindowTitleName("mastercode")), MSGcolor.blue);
            }
            bool latestIsFailed = false;
            if (CodeGlyphREF.GetByID(_newGlyphIndex, true) != null)
            {
                PlayOneShot(glyphSuccess);
                // The write index is taken before the write, so it is the first empty slot. The
                // lookup is repeated with false to get the enum value.
                enteredGlyphs[GetTotalGlyphsEntered()] = CodeGlyphREF.GetByID(_newGlyphIndex, false).obj;
            }
            else
            {
                PlayOneShot(glyphFailed);
                latestIsFailed = true;
            }
            videoPlayer.clip = loopClip;
            if (Application.isPlaying)
            {
                videoPlayer.playbackSpeed = 1f;
            }
            else
            {
                videoPlayer.playbackSpeed = 5f;
            }
            videoPlayer.Play();
            UpdateTXT(latestIsFailed);
            // Outside play mode the loop video is paused right after the result is shown.
            if (!Application.isPlaying)
            {
                StopVideo();
            }
        }

        /// <summary>
        /// Raises the fake counter by 20 every 0.02 seconds until it reaches 9999. 500 steps take
        /// about ten seconds. The last step goes from 9980 to 10000 and is clamped to 9999, so the
        /// fill ends at exactly 1.
        /// </summary>
        public IEnumerator FillFakeLoad()
        {
            while (fakeLoadTotal < 9999)
            {
                fakeLoadTotal += 20;
                if (fakeLoadTotal > 9999)
                {
                    fakeLoadTotal = 9999;
                }
                fakeLoadFill.fillAmount = fakeLoadTotal / 9999f;
                glyphLoadedTXT.text = string.Format("{0} : {1:0000}/9999", MSG.GetSentence("codeglyphLoaded"), fakeLoadTotal);
                yield return new WaitForSeconds(0.02f);
            }
        }
    }
}

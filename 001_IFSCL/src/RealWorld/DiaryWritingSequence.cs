/*
 * Plays a diary entry as a timeline cutscene, one paragraph at a time. CallInstance loads the
 * prefab when no instance exists. Call then refuses to start if another cutscene is already
 * playing; otherwise it sets up the camera, the timeline and the player pose, decyphers the file,
 * and lets Show reset the state and display paragraph 0. OnNewParagraph fills in the text, and
 * outside 3D mode a DOTween reveal runs with typing sound. Update turns any key into either
 * finishing the reveal or moving on, and after the last paragraph the cutscene jumps to its END
 * marker. OnEndingSequence clears the state and notifies the diary program and the real-world
 * canvas.
 */
using DG.Tweening;
using IFSCL.Cutscenes;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace IFSCL.RealWorld
{
    public class DiaryWritingSequence : OutPupitreSequence
    {
        /// <summary>
        /// Singleton reference, set in Awake and by CallInstance; the static helpers and
        /// OnCutsceneEnded reach the sequence only through it.
        /// </summary>
        public static DiaryWritingSequence instance;

        public TextMeshProUGUI
            contentTXT
        ,
            dateTXT
        ,
            clickToContinueTXT
        ,
            diaryOfTXT
        ;

        public GameObject content;
        public TextDiaryFile diaryFile;
        public TimelineAsset timelineAsset;
        public GameObject clickToContinue;
        /// <summary>
        /// True once the shown paragraph is the last one; the next input then ends the cutscene
        /// instead of advancing.
        /// </summary>
        public bool wasLatest;
        /// <summary>
        /// Set by ShowClickToContinue during play; while true, any key press calls
        /// CallNextParagraph.
        /// </summary>
        public bool waitNextInput;


        public int currentParagraphID;

        public AudioClip diaryTypingSfx_A;
        public AudioClip diaryTypingSfx_B;
        public AudioSource typingSource;
        public bool isWriting;

        public float previousTimeSpeed = 1;

        public bool is3D = true;
        /// <summary>
        /// Seconds per character for the non-3D reveal: a 200-character paragraph with 0.01 types
        /// out over 2 seconds after its delay.
        /// </summary>
        public float duration = 0.01f;

        public override void Awake()
        {
            Debug.Log("Awake");
            content.SetActive(false);
            clickToContinue.SetActive(false);
            instance = this;
            diaryFile = null;
            wasLatest = false;
            waitNextInput = false;
            previousTimeSpeed = 1;
            calledFromOS = default(OSTarget);
            base.Awake();
        }

        public static bool IsDisplayed()
        {
            return instance != null && instance.content.activeSelf;
        }

        public static bool IsPlaying()
        {
            return instance && instance.content.activeSelf;
        }

        public static void OnCutsceneEnded()
        {
            // Ends the sequence only when a timeline asset is assigned to the director, which Call
            // does.
            if (instance != null && instance.cutsceneContainer.linkedDirector.playableAsset != null)
                instance.OnEndingSequence();
        }

        public void Call(TextDiaryFile _diaryFile, OSTarget _calledFromOS, CompleteAction _delegateOnComplete = null)
        {
            Debug.Log("Call DiaryWriting Sequence");
            // If another cutscene is running, it is reported and skipped or ended, and this call
            // returns without showing the diary.
            if (CutsceneManager.IsPlayingCutscene())
            {
                MSG.AffCriticalInfo("CutsceneManager is already playing cutscene '" + CutsceneManager.cutscenePlayer.GetFullName() + "', cannot play DiaryWritingSequence");
                CutsceneManager.SkipOrEndCurrent(false, false, true);
                return;
            }
            instance.calledFromOS = _calledFromOS;
            delegateComplete = _delegateOnComplete;
            cutsceneContainer.linkedDirector.playableAsset = timelineAsset;

            PrepareCam(true, true, true, true);
            CutsceneManager.SetAndPlayCutscene(timelineAsset, DirectorWrapMode.None, true, cutsceneContainer, false);
            RealPlayerParametersV2.instance.OnStartDynamicTalk_OrCutscene(wasOnChair, wasInPupitre, baseAnimPause: BaseAnimPauses.off_imuleft05_pad);
            CutsceneTrackManager.AssignBindings(CutsceneManager.cutscenePlayer.GetDirector(false), CutsceneManager.cutscenePlayer.GetDirector_TimelineAsset(), false);
            // Decyphering happens before Show reads any paragraph from the file.
            _diaryFile.Decypher(false);
            instance.Show(_diaryFile);
        }


        public static void CallInstance(TextDiaryFile _diaryFile, OSTarget _calledFromOS, CompleteAction _delegateOnComplete = null)
        {
            if (instance == null)
                instance = UnityEngine.Object.Instantiate(Resources.Load("Sequences/DiaryWritingSequence") as GameObject).GetComponent<DiaryWritingSequence>();
            instance.Call(_diaryFile, _calledFromOS, _delegateOnComplete);
        }

        void Show(TextDiaryFile _diaryFile)
        {
            container.SetActive(true);
            Debug.Log("Show");
            if (_diaryFile == null)
            {
                Debug.LogError("cannot find DiaryFile");
            }

            BubbleThoughtManager.Kill();
            clickToContinueTXT.text = MSG.GetWord("clickToContinue").ToUpper() + "...";
            diaryOfTXT.text = MSG.GetJeremyDiary("diaryName");


            wasLatest = false;
            waitNextInput = false;
            content.SetActive(true);
            clickToContinue.SetActive(false);

            diaryFile = _diaryFile;
            contentTXT.text = "";
            currentParagraphID = 0;

            if (diaryFile != null)
            {
                // dateRef.date holds year, month and day in that order, as the DateTime
                // constructor takes them; ToLongDateString formats with the current culture.
                DateTime readableTime = new DateTime(diaryFile.dateRef.date[0], diaryFile.dateRef.date[1], diaryFile.dateRef.date[2]);
                dateTXT.text = readableTime.ToLongDateString();
            }
            else
            {
                contentTXT.maxVisibleCharacters = 500;
                dateTXT.text = "template date";
            }

            // With zero or one paragraph the first paragraph is also the last, so the first input
            // after it ends the sequence.
            if (diaryFile.GetTotalParagraphes() <= 1)
                wasLatest = true;

            // Starts with a 1 second delay; OnNewParagraph reads currentParagraphID, not its _id
            // argument.
            OnNewParagraph(0, 1);
        }

        public void OnNewParagraph(int _id, float _delay)
        {
            if (diaryFile == null)
                contentTXT.text = "no diary content";
            else
                contentTXT.text = diaryFile.GetParagraphTranslated(currentParagraphID);

            // In 3D mode no reveal tween or typing sound is started here; outside play mode the
            // continue prompt appears at once.
            if (is3D)
            {
                if (Application.isPlaying)
                    isWriting = true;
                else
                    ShowClickToContinue();
                return;
            }

            int textLength = contentTXT.text.ToCharArray().Length;
            if (Application.isPlaying)
            {
                contentTXT.maxVisibleCharacters = 0;
                contentTXT.DOKill();
                isWriting = true;

                // Alternates clips by paragraph: even IDs use A, odd IDs use B.
                typingSource.clip = currentParagraphID % 2 == 0 ? diaryTypingSfx_A : diaryTypingSfx_B;
                typingSource.PlayDelayed(_delay);

                // SetUpdate(true) runs the tween on unscaled time, so the reveal still advances
                // when the time scale is changed; on completion cln shows the prompt.
                contentTXT.DOMaxVisibleCharacters(textLength, textLength * duration)
                    .SetDelay(_delay)
                    .SetUpdate(true)
                    .SetEase(Ease.Linear)
                    .OnComplete(cln);
            }
            else
            {
                contentTXT.maxVisibleCharacters = textLength;
                ShowClickToContinue();
            }
        }

        void cln()
        {
            ShowClickToContinue();
        }

        public void Update()
        {
            // A key pressed while writing only completes the text. ShowClickToContinue sets
            // waitNextInput in the same frame, but the else-if is skipped, so advancing needs a
            // second key press.
            if (isWriting && Input.anyKeyDown)
            {
                contentTXT.DOKill();
                contentTXT.maxVisibleCharacters = contentTXT.text.ToCharArray().Length;
                ShowClickToContinue();
            }
            else if (waitNextInput && Input.anyKeyDown)
            {
                CallNextParagraph();
            }
        }

        private void ShowClickToContinue()
        {
            typingSource.Stop();
            isWriting = false;

            clickToContinue.SetActive(true);

            if (Application.isPlaying)
                waitNextInput = true;
        }

        /// <summary>
        /// The increment comes before the last-paragraph check. With 3 paragraphs, ID 1 is not
        /// last; ID 2 equals 3 - 1 and sets wasLatest, so the next input jumps to END.
        /// </summary>
        [SerializeField] void CallNextParagraph()
        {
            BanqueSonore.PlayOneShot_Sfx(BanqueSonore.instance.data.enterKey, 0f);
            waitNextInput = false;
            clickToContinue.SetActive(false);

            if (wasLatest)
            {
                // Rather than closing here, moves the running cutscene to its END marker.
                CutsceneManager.JumpToDestinationMarker("END");
            }
            else
            {
                currentParagraphID += 1;

                OnNewParagraph(currentParagraphID, 0.5f);
                if (currentParagraphID == diaryFile.GetTotalParagraphes() - 1)
                    wasLatest = true;
            }
        }

        public override void OnEndingSequence()
        {
            base.OnEndingSequence();
            Debug.Log("HideDiary called");

            diaryFile = null;
            currentParagraphID = 0;
            Debug.Log("Hide");

            content.SetActive(false);

            // Only for OSTarget LP and PC_J is the diary program on that OS told that writing
            // finished.
            if (calledFromOS == OSTarget.LP || calledFromOS == OSTarget.PC_J)
            {
                ProgramsF.GetAByOS<Programs.PrgDiaryTextWriter>(calledFromOS).OnDiaryWritingComplete();
            }

            CursorManager.Check();

            // OnDiaryExitEnd is sent only if that program is still open after CursorManager.Check.
            if ((calledFromOS == OSTarget.LP || calledFromOS == OSTarget.PC_J) && ProgramsF.GetAByOS<Programs.PrgDiaryTextWriter>(calledFromOS).IsOpen(true))
            {
                Debug.Log("BEFORE OnDiaryExitEnd");
                ProgramsF.GetAByOS<Programs.PrgDiaryTextWriter>(calledFromOS).OnDiaryExitEnd();
                Debug.Log("AFTER OnDiaryExitEnd");
            }
            UI.RealWorldCanvas.instance.OnDiarySequenceCompleted();
        }
    }
}

/*
 * Plays an illustrated story paragraph by paragraph, with each paragraph typed out one character
 * at a time. Call stores a completion callback, marks the file discovered and opens the UI. The
 * start animation's event, Anm_OnAppearComplete, then shows paragraph 0. In Update, a key first
 * finishes the typing and the next key advances. After the last paragraph, OnEndingSequence plays
 * the end animation. Its event, Anm_OnHiddenComplete, hides the UI, grants the listenStory meter
 * gain and runs the callback. CallInstance loads the prefab from Resources when no instance exists
 * yet.
 */
using System.Collections.Generic;
using DG.Tweening;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using IFSCL;

namespace IFSCL.RealWorld {
public class JimStorySequence : SequenceTemplate
{
    /// <summary>
    /// Singleton. In play mode, a second copy destroys only its own component in Awake, not its
    /// GameObject.
    /// </summary>
    public static JimStorySequence instance;
    public TextMeshProUGUI contentTXT;
    public TextMeshProUGUI clickToContinueTXT;
    public GameObject content;
    public JimStoryFile file;
    public Image currentPic;
    public GameObject clickToContinue;
    public bool wasLatest;
    /// <summary>
    /// Together with isWriting, this decides what a key press does in Update: finish the typing, or
    /// advance to the next paragraph.
    /// </summary>
    public bool waitNextInput;
    public int currentParagraphID;
    public bool isWriting;
    public GameObject container;
    public Sprite jimTalk;
    public Sprite jimThink;
    public Image jimFace;
    public Animator animator;
    /// <summary>
    /// Seconds per character. A 200-character paragraph types in 200 × 0.01 = 2 seconds, after its
    /// delay.
    /// </summary>
    public float duration = 0.01f;

    public delegate void CompleteAction();
    /// <summary>
    /// Static, so each Call replaces any callback still pending.
    /// </summary>
    public static CompleteAction onComplete;

    public void Awake()
    {
        if (Application.isPlaying && instance)
        {
            Destroy(this);
            return;
        }

        container.SetActive(false);
        instance = this;
    }

    public static bool IsPlaying() {
        if (instance != null)
        {
            return instance.container.activeSelf;
        }

        return false;
    }

    public static void CallInstance(JimStoryFile _file, CompleteAction _onComplete = null)
    {
        if (instance == null)
        {
            GameObject obj = Instantiate(Resources.Load("Sequences/JimStorySequence")) as GameObject;
            if (obj != null)
            {
                instance = obj.GetComponent<JimStorySequence>();
            }
        }
        Call(_file, _onComplete);
    }

    public static void Call(JimStoryFile _file, CompleteAction _onComplete = null)
    {
        Debug.Log("Call JimStory Sequence");
        onComplete = _onComplete;
        // Call relies on an instance already being set; CallInstance creates one first.
        _file.Discover(false);
        instance.Show(_file);

    }

    void Show(JimStoryFile _file) 
    {
        container.SetActive(true);
        Debug.Log("Show");
        if (_file == null)
        {
            Debug.LogError("cannot find JimStoryFile");
            
        }
        BubbleThoughtManager.Kill();

        clickToContinueTXT.text = MSG.GetWord("clickToContinue").ToUpper() + "...";
        wasLatest = false;
        waitNextInput = false;
        content.SetActive(true);
        clickToContinue.SetActive(false);
        jimFace.sprite = jimTalk;
        file = _file;
        contentTXT.text = "";
        currentParagraphID = 0;
        // Picture 0 is loaded fully transparent so that it can fade in with the first paragraph.
        currentPic.sprite = _file.pictures[0];
        currentPic.SetTransparency(0f);
        animator.Play("JimSequenceStart", -1, 0f);

        // A file with at most one paragraph is marked last at once, so the first key after typing
        // ends the sequence.
        if (file.GetTotalParagraphes() <= 1)
        {
            wasLatest = true;
        }
    }

    [UsedImplicitly]
    public void Anm_OnAppearComplete()
    {
        OnNewParagraph(0, 1f);
    }

    public void OnNewParagraph(int _id, float _delay)
    {

        if (file == null)
        {
            contentTXT.text = "no content";
        }
        else
        {
            // The text comes from currentParagraphID, while _id picks the picture and face.
            // Existing callers pass the same value for both.
            contentTXT.text = file.GetParagraphTranslated(currentParagraphID);
        }

        if (Application.isPlaying)
        {


            contentTXT.maxVisibleCharacters = 0;
            contentTXT.DOKill();
            isWriting = true;
            // Indices 0 and 2 show the talking face; every other index shows the thinking face.
            if (_id == 0 || _id == 2)
            {
                jimFace.sprite = jimTalk;
            }
            else
            {
                jimFace.sprite = jimThink;
            }


            // A visible picture first fades out over one second, then swaps its sprite and fades
            // in, and typing starts only after the swap. A transparent picture swaps at once.
            if (currentPic.color.a != 0)
            {
                currentPic.DOFade(0f, 1f).SetUpdate(true).OnComplete(delegate
                {
                    currentPic.sprite = file.pictures[_id];
                    currentPic.DOFade(1f, 1f).SetUpdate(true);
                    // SetUpdate(true) runs the tweens on unscaled time, so they keep playing while
                    // timeScale is 0.
                    contentTXT.DOMaxVisibleCharacters(contentTXT.text.ToCharArray().Length, contentTXT.text.ToCharArray().Length * duration).SetDelay(_delay).SetUpdate(true).SetEase(Ease.Linear).OnComplete(ShowClickToContinue);
                });
            }
            else
            {

                currentPic.sprite = file.pictures[_id];
                currentPic.DOFade(1f, 1f).SetUpdate(true);
                contentTXT.DOMaxVisibleCharacters(contentTXT.text.ToCharArray().Length, contentTXT.text.ToCharArray().Length * duration).SetDelay(_delay).SetUpdate(true).SetEase(Ease.Linear).OnComplete(ShowClickToContinue);
            }

        }
        else {
            // Outside play mode the whole text is shown and no input is awaited.
            contentTXT.maxVisibleCharacters = contentTXT.text.ToCharArray().Length;
            ShowClickToContinue();
        }
    }

    void ShowClickToContinue() {
        isWriting = false;
        clickToContinue.SetActive(true);

        if (Application.isPlaying)
        {
            waitNextInput = true;
        }
        
    }

    void CallNextParagraph() {
        BanqueSonore.PlayOneShot_Sfx(BanqueSonore.instance.data.enterKey, 0);
        waitNextInput = false;
        clickToContinue.SetActive(false);

        if (wasLatest)
        {
            OnEndingSequence();
            return;
        }

        // With three paragraphs, the first advance shows 1. The second shows 2 and sets wasLatest,
        // since 2 equals 3 − 1. The third advance ends the sequence.
        currentParagraphID++;
        OnNewParagraph(currentParagraphID, 0.5f);

        if (currentParagraphID == file.GetTotalParagraphes() - 1)
        {
            wasLatest = true;
        }
    }

    [UsedImplicitly]
    public void Anm_OnHiddenComplete() {
        content.SetActive(false);
        container.SetActive(false);
        CursorManager.Check();

        UI.UiMeterManager.GainOrLoseMetersMultiple(new List<SocialActionType>()
        {
            SocialActionType.listenStory,
        }.ToArray(), true);

        // The caller's follow-up runs last, once the story is hidden and rewarded.
        onComplete?.Invoke();
    }

    public void OnEndingSequence() {
        Debug.Log("HideJimStory called");
        file = null;
        currentParagraphID = 0;
        isWriting = false;
        waitNextInput = false;

        animator.Play("JimSequenceEnd", -1, 0f);
    }

    public override void Update()
    {
        if (isWriting)
        {
            if (Input.anyKeyDown)
            {
                contentTXT.DOKill();
                // A key pressed during typing kills the tween and reveals every character. The
                // return below stops that same press from also advancing.
                contentTXT.maxVisibleCharacters = contentTXT.text.ToCharArray().Length;
                ShowClickToContinue();
            }

            return;
        }

        if (waitNextInput)
        {
            if (Input.anyKeyDown)
            {
                CallNextParagraph();
            }
        }
    }
}
}

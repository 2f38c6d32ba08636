/*
 * Runs the on-screen shell window tied to one virtual world: it reads typed letters (up to 8) into
 * five mirrored input texts, keeps an underscore overlay aligned with what was typed, and moves
 * submitted codes into a two-line history when a scroll ends. Its open and close hooks drive the
 * title bar's tweens, and those hooks hand control back to the PrgVirtualShell set through
 * SetActionLink. Every frame while the window is open, CheckAutoClose closes it unless the
 * Skidbladnir is linked to, or about to enter, this window's world.
 */
using System.Collections;
using System.Collections.Generic;
using IFSCL.Skid;
using IFSCL.VirtualWorld;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using IFSCL.Programs;
using IFSCL.Save;
using TMPro;
using UnityEngine.Serialization;

namespace IFSCL
{
    public class FVirtualShellPrefab : FContentPrefab
    {
        /// <summary>
        /// Shows the history: the previous code, the latest code, a blank line, then two
        /// placeholder rows.
        /// </summary>
        public Text textField; //output
        /// <summary>
        /// The five input texts always hold the same string (see SetInputFieldsTxt), and only the
        /// one sized for the current length is shown.
        /// </summary>
        public Text inputField_6;
        public Text inputField_7;
        public Text inputField_8;
        public Text inputField_9;
        public Text inputField_10;
        public bool isAnimatingSizes;
        
        public bool isScrolling;
        public bool openScroll = true;
        public PrgVirtualShell actionLink;

        public Animator animator;
        public Text underscores;

        public List<Image> elementToColor;
        /// <summary>
        /// Length of the current input, kept in step by SetInputFieldsTxt; AddLetter refuses to add
        /// once it reaches 8.
        /// </summary>
        public int totalLetters;
        public Color titleColorBase;
        /// <summary>
        /// One step older than lastCodeSubmitted; EndScroll shifts the latest code into it.
        /// </summary>
        public string lastCodeSubmittedUpper = "";
        public string lastCodeSubmitted = "";
        public GameObject upperTitle;
        public Supercalculateur linkedVirtualWorld;
        public GameObject loosingConnectionBloc;
        public int listID;

        /// <summary>
        /// Only the letters A to Z are read; other keys add nothing.
        /// </summary>
        private KeyCode[] desiredKeys = new KeyCode[]
        {
            KeyCode.A, KeyCode.B, KeyCode.C, KeyCode.D, KeyCode.E, KeyCode.F, KeyCode.G,
            KeyCode.H, KeyCode.I, KeyCode.J, KeyCode.K, KeyCode.L, KeyCode.M, KeyCode.N,
            KeyCode.O, KeyCode.P, KeyCode.Q, KeyCode.R, KeyCode.S, KeyCode.T, KeyCode.U,
            KeyCode.V, KeyCode.W, KeyCode.X, KeyCode.Y, KeyCode.Z
        };

        // Start is called before the first frame update
        void Start()
        {
            SetInputFieldsTxt("");
            loosingConnectionBloc.gameObject.SetActive(false);
        }

        // Update is called once per frame
        void Update()
        {
            // Auto-close is checked only once the scene is initialised, the window is open and no
            // saved game is loading.
            if ( actionLink != null && GameScene.initEnd && actionLink.IsOpen(true) && !SaveGameManager.isLoadingSavedGameData) 
                CheckAutoClose();
        }


        public void OnKeyboardShortcuts()
        {
            

            // Backspace, Enter and letters are exclusive within one frame, in that order of
            // priority.
            if (Input.GetKeyDown( KeyCode.Backspace ) || Input.GetKeyDown(KeyCode.Delete))
                RemoveLetter();
            else if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
                logicAction.OnCallEnter();
            else
            {
                foreach (KeyCode vKey in desiredKeys)
                {
                    if (Input.GetKeyDown(vKey) )
                    {
                        // KeyCode names for letters are the single uppercase letter, so "A" is
                        // appended for KeyCode.A.
                        AddLetter(vKey.ToString());
                    }
                }
            }

            //on enleve les trucs finalement quand au lieu de le montrer cacher
            //cela rend les input un peu plus lisible sur le bloc d'AC
            inputField_6.gameObject.SetActive(inputField_6.text.Length <= 6);
            // Exactly one field is active for any length: 6 covers 0 to 6 letters and 10 covers 10
            // and more.
            inputField_7.gameObject.SetActive(inputField_7.text.Length == 7);
            inputField_8.gameObject.SetActive(inputField_8.text.Length == 8);
            inputField_9.gameObject.SetActive(inputField_9.text.Length == 9);
            inputField_10.gameObject.SetActive(inputField_10.text.Length >= 10);

            // The overlay is rebuilt each call: one space per typed letter, then underscores for
            // the slots still empty.
            underscores.text = "";
            for (int i = 0; i < inputField_6.text.Length; i++)
            {
                underscores.text += " ";
            }

            // While sizes animate, only the spaces are kept, so no underscores show.
            if ( isAnimatingSizes )
                return;
            
            // Adds 6 minus length underscores; with 2 letters typed the overlay becomes two spaces
            // and four underscores, and with 6 or more it adds none.
            for (int i = 6; i > inputField_6.text.Length; i--)
            {
                underscores.text += "_";
            }
        }
        
        public void AddLetter(string _letter)
        {
            if (!isScrolling)
            {
                // With 7 letters a letter is still accepted, giving 8; any further letter only
                // fires the border warning.
                if (totalLetters < 8)
                {
                    SetInputFieldsTxt(inputField_6.text + _letter);
                    totalLetters = inputField_6.text.Length;
                    actionLink.PlayOneShot(BanqueSonore.instance.data.scipioLetterAdd, 1f);
                }
                else
                {
                    animator.SetTrigger("borderWarn");
                }
            }
        }
        public void RemoveLetter()
        {
            if (!isScrolling)
            {
                // The guard keeps Remove from being called with a start index of -1 on an empty
                // string.
                if (totalLetters > 0)
                {
                    SetInputFieldsTxt(inputField_6.text.Remove(inputField_6.text.Length - 1, 1));
                    totalLetters = inputField_6.text.Length;
                    actionLink.PlayOneShot(BanqueSonore.instance.data.scipioLetterRemove, 1f);
                }
            }
        }

        public void RemoveInputFieldUnderscore()
        {
            // Strips underscores from the input text and writes the result to all five fields.
            SetInputFieldsTxt( inputField_6.text.Replace("_", ""));
        }

        public void EndConfirm()
        {
            actionLink.EndConfirm();
        }

        public void CenterText()
        {
            // Removes underscores from the input and clears the overlay before switching to
            // centred alignment.
            Debug.Log("CenterText");
            RemoveInputFieldUnderscore();
            underscores.text = "";
            SetInputField6Param( TextAnchor.MiddleCenter);
        }

        public void SetInputField6Param(TextAnchor alignment)
        {
            inputField_6.alignment = alignment;
        }
        
        public void SetInputFieldsTxt(string txt)
        {
            // Every path that changes the input goes through here, so the five fields and
            // totalLetters cannot drift apart.
            inputField_6.text = txt;
            inputField_7.text = txt;
            inputField_8.text = txt;
            inputField_9.text = txt;
            inputField_10.text = txt;
            totalLetters = inputField_6.text.Length;
        }


        /// <summary>
        /// Ends a submission: the previous latest code moves up a row and the current input becomes
        /// the latest.
        /// </summary>
        public void EndScroll()
        {
            lastCodeSubmittedUpper = lastCodeSubmitted;
            lastCodeSubmitted = inputField_6.text;

            // An empty submission after the first scroll shows as placeholders; on the first
            // scroll after opening it stays blank.
            if (lastCodeSubmitted == "" && openScroll == false)
                lastCodeSubmitted = "______";
            
            textField.text = lastCodeSubmittedUpper +"\n"+ lastCodeSubmitted + "\n\n______\n______";
            // Input is reset and left-aligned so the next code starts in the left slot under six
            // fresh underscores.
            SetInputFieldsTxt("");
            underscores.text = "______";
            SetInputField6Param(TextAnchor.MiddleLeft);
            isScrolling = false;
            openScroll = false;
        }

        public IEnumerator WaitMore()
        { 
            // Waits 0.3 seconds before continuing the window's scale-up.
            yield return new WaitForSeconds(0.3f);
            actionLink.ScaleUpWindow_CONTINUE();
        }

        public void GenerateTitle()
        {

            // Instantiates the title bar, parents it to the window's top bar and resets its scale
            // and offsets.
            upperTitle = Instantiate(GameSceneData.instance.virtualShell_UpperBar);
            upperTitle.gameObject.transform.SetParent(logicAction.GetBarreHaute().transform);
            upperTitle.gameObject.transform.localScale = Vector3.one;
            upperTitle.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
            upperTitle.GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);
            upperTitle.GetComponent<RectTransform>().offsetMax = new Vector2(0, 20);
            // Collapses the bar at once so OnOpenStarted can grow it to full height over one
            // second.
            upperTitle.transform.DOScaleY(0, 0);
            textField.text = lastCodeSubmittedUpper + "\n" + lastCodeSubmitted + "\n\n______\n______";
        }
        public void OnOpenStarted()
        {
            // Stops any running tweens on the bar before starting the grow.
            upperTitle.transform.DOKill();
            upperTitle.transform.DOScaleY(1, 1f);
            // Starts a never-ending yoyo glow to white; OnCloseFinished kills it.
            upperTitle.GetComponentInChildren<TextMeshProUGUI>().DOGlowColor(Color.white, 1).SetLoops(-1, LoopType.Yoyo);
        }

        public void OnBigAnimDone()
        {
            actionLink.ScaleDownWindow();
        }

        public void OnCloseFinished()
        {
            // Stops the endless glow and wipes the input, both history rows and the history text.
            upperTitle.GetComponentInChildren<TextMeshProUGUI>().DOKill();
            SetInputFieldsTxt("");
            lastCodeSubmittedUpper = "";
            lastCodeSubmitted = "";
            textField.text = "\n\n\n______\n______";
        }

        public void OnDestroyAnimEnded()
        {
            actionLink.OnDestroyAnimEnded();
        }

        public void OnOpenCall()
        {
            loosingConnectionBloc.SetActive(false);
            // DOKill(true) completes the tween at once, so the glow jumps straight to
            // titleColorBase.
            upperTitle.GetComponentInChildren<TextMeshProUGUI>().DOGlowColor(titleColorBase, 1);
            upperTitle.GetComponentInChildren<TextMeshProUGUI>().DOKill(true);
            // Without a linked world or core the title reads "unknown" and an error is reported;
            // otherwise it shows the core's name in uppercase.
            if (linkedVirtualWorld == null ) {
                MSG.AffCriticalInfo("couldn't find linkedVirtualWorld of vshell " + listID );
                upperTitle.GetComponentInChildren<TextMeshProUGUI>().text = "unknown";
            } else if (linkedVirtualWorld.core == null)
            {
                MSG.AffCriticalInfo("couldn't find linkedVirtualWorld.core of vshell " + listID );
                upperTitle.GetComponentInChildren<TextMeshProUGUI>().text = "unknown";
            }
            else {
                upperTitle.GetComponentInChildren<TextMeshProUGUI>().text =
                    linkedVirtualWorld.core.nomLoaded.ToUpper();
            }
            // Runs EndScroll to rebuild the history text and reset the input.
            EndScroll();
        }

        public void SetActionLink(PrgVirtualShell ap)
        {
            actionLink = ap;
        }

        public void EndScipioSoundCalled()
        {
            actionLink.PlayOneShot(BanqueSonore.instance.data.scipioEnd, 1f);
        }

        public void WheelSoundCalled()
        {
            actionLink.PlayOneShot(BanqueSonore.instance.data.scipioWheel, 1f);
        }


        #region bouton function

        public void OnCenterClick()
        {
            // Passes this window's linked world to the PrgVirtualShell map program's core-click
            // handler.
            ProgramsF.GetA_SC<PrgVMap>().OnVirtualShellCoreClick(linkedVirtualWorld);
        }
            
        public void CheckAutoClose()
        {
            // The window whose world equals VarG.scLyoko is never auto-closed.
            if (VarG.scLyoko == linkedVirtualWorld)
                return;
            if (Skidbladnir.instance == null)
            {
                actionLink.CloseWin(false);
                return;
            }

            if (!Skidbladnir.instance.IsMater())
            {
                // Only acts when no delayed close is pending, so the 12-second timer is not
                // stacked again every frame.
                if (actionLink.closeWinDelayCC == null)
                {
                    // While the Skidbladnir is being destroyed, the connection-loss block shows
                    // and closing is delayed by 12 seconds; otherwise the window closes at once.
                    if (Skidbladnir.instance.GetStatus() == VirtualBuildStatus.inDestruction)
                    {
                        loosingConnectionBloc.SetActive(true);
                        actionLink.StackDelayedCloseWin(12f);
                    }
                    else
                        actionLink.CloseWin(false);
                }

                return;
            }

            // Stays open while the guide is linked to this world.
            if (Skidbladnir.instance.linkedLGuide.GetSuperc() == linkedVirtualWorld)
                return;
            var aimedCore = Skidbladnir.instance.GetGuide().GetClosestWorldSea(false, true);
            // Also stays open if this world is the closest and the Skidbladnir is entering a world
            // or is ready to enter one; anything else closes it.
            if (aimedCore == linkedVirtualWorld)
            {
                if (Skidbladnir.instance.GetGuide().lgTransition == LgTransitions.skidEnteringWorld ||
                    Skidbladnir.instance.readyToEnterWorld)
                    return;
            }
            
            actionLink.CloseWin(false);
        }
        #endregion

        public void OnPinkFlash()
        {
            // Does the same as CenterText: removes underscores and centres the input.
            CenterText();
        }

    }
}

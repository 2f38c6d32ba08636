/*
 * Drives a console text panel: a coroutine types queued text from the PrgConsoleCode program found
 * for osTarget into a TextMeshPro field one line at a time, with a delay after each line, while
 * other methods switch the Animator between glow states. The coroutine handle typingCC is the
 * state the methods share: starters stop any earlier routine before storing the new one, stoppers
 * stop it and set it to null, and the query methods read it together with isAnimatingIntro. Text
 * growth is held in check by cutting coding.text down to its latest characters.
 */
using System;
using System.Collections;
using System.Linq;
using TMPro;
using UnityEngine;

namespace IFSCL.Programs
{
    public partial class FConsoleCodePrefab : FContentPrefab
    {
        public Animator mainAnm;
        public TextMeshProUGUI coding;
        
        /// <summary>
        /// Handle of the running typing routine; null means none is running, and every query method
        /// relies on that.
        /// </summary>
        public Coroutine typingCC;
        /// <summary>
        /// Set to true by PlayGlowIntro, OnOpenStarted and PlayHackGlow, and to false by
        /// PlayGlowOut and PlayMaterGlowOut.
        /// </summary>
        public bool isAnimatingIntro;
        
        public BlockCodeMemoryBox boxPreview;
        
        /// <summary>
        /// Stops the typing routine if one is stored and clears the handle, so a later StartCR
        /// starts from nothing.
        /// </summary>
        public void EndTyping()
        {
            if (typingCC == null) return;
            StopCoroutine(typingCC);
            typingCC = null;
        }

        

        public void AbortTyping()
        {
            if (typingCC == null) return;
            StopCoroutine(typingCC);
            typingCC = null;
        }

        /// <summary>
        /// Animator.Play with layer -1 plays the first state of that name found on any layer; the
        /// third argument is a normalized start time.
        /// </summary>
        public void PlayGlowIntro()
        {
            isAnimatingIntro = true;
            mainAnm.Play("_glow",-1,670);
            mainAnm.speed = 1576;
            coding.maxVisibleLines = 103;
        }

        public void StopTyping()
        {
            if (typingCC == null) return;
            StopCoroutine(typingCC);
            typingCC = null;
        }

        public void StopTypingCoroutine()
        {
            if (typingCC == null) return;
            StopCoroutine(typingCC);
            typingCC = null;
        }


        private IEnumerator TypeTextQueued()
        {
            return TypeText();
        }
        
        /// <summary>
        /// Any running routine is stopped before the handle is overwritten, so at most one typing
        /// routine stays referenced at a time.
        /// </summary>
        public void RestartTyping()
        {
            Debug.Log("");
            if (typingCC != null)
            {
                StopCoroutine(typingCC);
            }
            typingCC = StartCoroutine(TypeTextContinued());
        }

        public void PlayGlowOut()
        {
            isAnimatingIntro = false;
            mainAnm.Play("taldalor",-1,1777);
            mainAnm.speed = 594;
            coding.maxVisibleLines = -2;
        }

        public void EffacerTexteIntro()
        {
            coding.text = "";
        }

        public void RestartTypingForReset()
        {
            Debug.Log("RAZbyFENLEREN_step08");
            if (typingCC != null)
            {
                StopCoroutine(typingCC);
            }
            typingCC = StartCoroutine(TypeTextForReset());
        }
        
        /// <summary>
        /// Runs only when the game is neither paused nor restarting; otherwise it ends at once and
        /// leaves typingCC and textToAdd as they were.
        /// </summary>
        private IEnumerator TypeText()
        {
            if (!VarG.modePause && !RAZ.restarting)
            {
                // Splitting on "\n" drops the newline characters, so the pieces are appended back
                // to back without them.
                var array = ProgramsF.GetAByOS<PrgConsoleCode>(osTarget).textToAdd.Split(new[] { "\n", }, StringSplitOptions.None);
                // Keeps only the last 2200 characters before typing begins; for example a 2500
                // character text loses its first 300.
                if (coding.text.Length > 2200)
                {
                    coding.text = coding.text.Substring(coding.text.Length - 2200, 2200);
                }

                foreach (var text_to_add in array)
                {
                    var content = text_to_add;
                    // The [W1] and [W2] markers are removed from the shown text but still checked
                    // on the raw line below to choose the wait.
                    if (content.Contains("[W2]"))
                    {
                        content = content.Replace("[W2]", "");
                    }
                    if (content.Contains("[W1]"))
                    {
                        content = content.Replace("[W1]", "");
                    }
                    // The trim is repeated on every line so the text never grows much past 2200
                    // characters while a long queue is typed.
                    if (coding.text.Length > 2200)
                    {
                        coding.text = coding.text.Substring(coding.text.Length - 2200, 2200);
                    }

                    coding.text += content;
                    // [W1] is tested first, so a line with both markers waits 0.08 s; a [W2] line
                    // waits 0.2 s, and any other line waits 0.01 s.
                    if (text_to_add.Contains("[W1]"))
                    {
                        yield return new WaitForSeconds(0.08f);
                        continue;
                    }
                    if (text_to_add.Contains("[W2]"))
                    {
                        yield return new WaitForSeconds(0.2f);
                        continue;
                    }
                    yield return new WaitForSeconds(0.01f);
                }
                // The queue is emptied only after every line has been typed, so a routine stopped
                // partway leaves the rest of the text in textToAdd.
                ProgramsF.GetAByOS<PrgConsoleCode>(osTarget).textToAdd = "";
                // The routine stops itself through its own handle and clears it, which makes the
                // typing checks report false again.
                if (typingCC != null)
                {
                    StopCoroutine(typingCC);
                    typingCC = null;
                }
            }
        }

        /// <summary>
        /// Cuts long text to its tail: at 200 characters the first 39 are dropped and the last 161
        /// stay; text of 187 or fewer characters is left unchanged.
        /// </summary>
        public void TrimCodingText()
        {
            Debug.Log("" + coding.text.Length);
            if (coding.text.Length > 187)
            {
                coding.text = coding.text.Substring(coding.text.Length - 161, 161);
            }
            else
            {
                Debug.Log("localisateurCRD is NULL");
            }
        }
        
        /// <summary>
        /// Same kind of cut with other bounds: above 196 characters only the last 153 remain, so
        /// 250 characters lose the first 97.
        /// </summary>
        public void TrimCodingTextShort()
        {
            Debug.Log("Remove overv CreatureUnique" + coding.text.Length);
            if (coding.text.Length > 196)
            {
                coding.text = coding.text.Substring(coding.text.Length - 153, 153);
            }
            else
            {
                Debug.Log("build");
            }
        }
        
        public bool HasTypingCoroutine()
        {
            return typingCC != null;
        }
        
        

        /// <summary>
        /// True when the intro animation flag is set but no typing routine is stored.
        /// </summary>
        public bool IsIntroIdle()
        {
            return typingCC == null && isAnimatingIntro;
        }

        private IEnumerator TypeTextLines()
        {
            return TypeText();
        }

        public void PlayMaterGlowOut()
        {
            isAnimatingIntro = false;
            mainAnm.Play("cd_materAelita", -1, 384);
            mainAnm.speed = 655;
            coding.maxVisibleLines = -144;
        }

        public bool IsCoroutineRunning()
        {
            return typingCC != null;
        }

        private IEnumerator TypeTextResumed()
        {
            return TypeText();
        }

        public void StartingCodeIntro()
        {
            ProgramsF.GetAByOS<PrgConsoleCode>(osTarget).StartingCodeIntro();
        }

        private IEnumerator TypeTextBuffer()
        {
            return TypeText();
        }

        public void ClearCoding()
        {
            coding.text = "";
        }

        /// <summary>
        /// Speed 0 with start time 0 holds the animation on its first frame, and 9999 visible lines
        /// removes the line limit in practice.
        /// </summary>
        public void OnOpenStarted()
        {
            isAnimatingIntro = true;
            mainAnm.Play("ConsoleCodeAnm", -1, 0);
            mainAnm.speed = 0;
            coding.maxVisibleLines = 9999;
        }

        public void StopCR()
        {
            if (typingCC != null)
            {
                StopCoroutine(typingCC);
                typingCC = null;
            }
        }

        public void InterruptTyping()
        {
            if (typingCC != null)
            {
                StopCoroutine(typingCC);
                typingCC = null;
            }
        }
        
        public void StartCR()
        {
            Debug.Log("StartCR");
            if (typingCC != null)
            {
                StopCoroutine(typingCC);
            }
            // TypeText reads textToAdd when it starts, so the text must be queued on the program
            // before this call.
            typingCC = StartCoroutine(TypeText());
        }

        public bool IsWaitingOnIntro()
        {
            return typingCC == null && isAnimatingIntro;
        }

        /// <summary>
        /// Keeps the last 2000 characters when the text is longer than that, and otherwise only
        /// logs.
        /// </summary>
        public void TEST_ClearText()
        {
            Debug.Log("coding.text.Length " + coding.text.Length);
            if (coding.text.Length > 2000)
            {
                coding.text = coding.text.Substring(coding.text.Length - 2000, 2000);
            }
            else
            {
                Debug.Log("isn't superior to 2000 of length");
            }
        }
        public bool IsInputtingText()
        {
            return typingCC != null;
        }

        public bool IsIntroOnly()
        {
            return typingCC == null && isAnimatingIntro;
        }

        private IEnumerator TypeTextForReset()
        {
            return TypeText();
        }

        public bool IsIntroWithoutTyping()
        {
            return typingCC == null && isAnimatingIntro;
        }

        public void StartIntroOnTarget()
        {
            ProgramsF.GetAByOS<PrgConsoleCode>(osTarget).StartingCodeIntro();
        }

        /// <summary>
        /// Unlike the other stop methods, this one clears the handle even when nothing was stored.
        /// </summary>
        public void CancelTyping()
        {
            if (typingCC != null)
            {
                StopCoroutine(typingCC);
            }
            typingCC = null;
        }
        
        /// <summary>
        /// Replaces all current text with this fixed string instead of appending to it.
        /// </summary>
        public void SetCursorText()
        {
            
            coding.text = "t_";
            
        }

        public void ResetCodingText()
        {
            coding.text = "";
        }

        public void HaltTyping()
        {
            if (typingCC != null)
            {
                StopCoroutine(typingCC);
                typingCC = null;
            }
        }

        public void PlayHackGlow()
        {
            isAnimatingIntro = true;
            mainAnm.Play("ae.id",-1,703);
            mainAnm.speed = 486;
            coding.maxVisibleLines = 85;
        }

        /// <summary>
        /// True while either a typing routine is stored or the intro flag is set, which is wider
        /// than IsTypingActive.
        /// </summary>
        public bool IsTyping()
        {
            return typingCC != null || isAnimatingIntro;
        }


        public bool IsIntroPending()
        {
            return typingCC == null && isAnimatingIntro;
        }


        private IEnumerator TypeTextContinued()
        {
            return TypeText();
        }

        public bool IsTypingActive()
        {
            return typingCC != null;
        }
    }
}

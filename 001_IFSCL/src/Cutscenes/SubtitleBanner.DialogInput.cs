/*
 * Advances subtitle dialog on player input and resumes the cutscene timeline.
 * SetTextAndAppear(CineExchange, int) takes one line from the exchange's temp text or from its
 * dynamic messages, falling back to a debug label, and shows it with autoHide off so the banner
 * waits for input. While waitForInput is set, CheckDialogInput tints the input icon as keys are
 * held. On release it either shows the next sentence of a play-as-one exchange or calls JumpNext.
 * JumpNext hides the banner through FadeAndRecycle and sets the graph's root playable speed back
 * to 1, and WaitAndJumpNext does the same after waitToEnd seconds.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;
using UnityEngine.Playables;

using IFSCL.UI;
namespace IFSCL.Cutscenes
{
    public partial class SubtitleBanner : MonoBehaviour
    {
        public void SetTextAndAppear(CineExchange _ce, int sentenceID)
        {
            // A null or destroyed exchange object converts to false here and shows nothing.
            if (!_ce)
                return;

            // A non-empty tempDialog replaces localized text, one sentence per line, so sentenceID
            // indexes the split lines.
            if (_ce.tempDialog!="")
            {
                SetTextAndAppear(_ce.tempDialog.Split('\n')[sentenceID], "TEMP", false);
                return;
            }

            // This fallback label names the sentence and exchange, and it stays only when the
            // message array is too short; with 3 entries, sentenceID 3 keeps the label.
            string textToDisplay = "SENTENCE ID : " + sentenceID + "\nEXCHANGE = " + _ce.folderName + " - " + _ce.GetValueString();
            if (MSG.GetDynamic_Exchange(_ce.folderName, _ce.GetValueString()).Length > sentenceID)
                textToDisplay = MSG.GetDynamic_Exchange(_ce.folderName, _ce.GetValueString())[sentenceID];


            // The debug info joins the object name and index, for example "Intro(2)".
            SetTextAndAppear(textToDisplay, _ce.folderName, false, true, CharacterBase.none, _ce.name + "(" + sentenceID + ")");
        }





        public void RescaleIT()
        {
            GetComponent<RectTransform>().localScale = Vector3.one * 0.8f;
            // Killing the running scale tween first stops an earlier tween from fighting this one,
            // which grows from 0.8 to 1 over 0.29 s.
            GetComponent<RectTransform>().DOKill();
            GetComponent<RectTransform>().DOScale(Vector3.one * 1, 0.29f).OnComplete(delegate { ScaleBackToNormal(); });
        }

        public void CheckDialogInput()
        {

            if (waitForInput)
            {

                //Update input icon
                if (Input.GetMouseButton(1) || Input.GetMouseButton(0) || Input.GetMouseButton(3) || Input.GetKey(KeyCode.Keypad4) || Input.GetKey(KeyCode.KeypadEnter) || Input.GetKey(KeyCode.N) || Input.GetKey(KeyboardInputs.GetInteractKey()))
                {
                    inputIcon.color = ColorParameterList.instance.dialogInputHL;
                }
                else
                {
                    inputIcon.color = ColorParameterList.instance.dialogInputBase;
                }
                // Dialog advances on release rather than press, and this release check uses its
                // own key list.
                if (Input.GetMouseButtonUp(1) || Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(5) || Input.GetKeyUp(KeyCode.KeypadEnter) || Input.GetKeyUp(KeyCode.KeypadEnter) || Input.GetKeyUp(KeyCode.Tab) || Input.GetKeyUp(KeyboardInputs.GetInteractKey()))
                {

                    // While a popup is shown or animating, input is ignored so that closing the
                    // popup doesn't also skip a line.
                    if (PopupManager.IsTherePopupActivated(false)||PopupManager.IsTherePopupAnimating())
                    {
                        return;
                    }

                    // Without a valid graph there is no timeline to resume.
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


                        // With playAsOneID 2 and a maximum of 3, a release shows sentence 2 and
                        // sets the ID to 3, and the next release resumes the timeline.
                        if (playAsOneID >= playAsOneID_max)
                        {
                            Debug.Log("playone>=max");

                            SetPlayAsOne(false, null);
                            JumpNext();
                        }
                        else
                        { 
                            // Marks the banner recyclable without hiding it, so the next line
                            // takes the fade-in branch while staying on screen.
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


        void JumpNext()
        {
            // Hides everything and flags the banner as ending before the timeline moves on.
            FadeAndRecycle(true, true);

            // Play mode resumes the root playable, and editor preview plays the graph instead.
            if (Application.isPlaying)
            {
                if (!graph.IsValid())
                {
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

            // Clearing the flag makes CheckDialogInput ignore input until a later line sets it
            // again.
            waitForInput = false;
            inputIcon.enabled = false;
        }

        /// <summary>
        /// Runs as the auto-advance coroutine that the other SetTextAndAppear overload stores in
        /// textAppearEndCC.
        /// </summary>
        public IEnumerator WaitAndJumpNext()
        {
            yield return new WaitForSeconds(waitToEnd);
            JumpNext();
        }


    }






}

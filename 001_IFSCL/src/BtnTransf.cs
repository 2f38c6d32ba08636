/*
 * A transfer-bar button whose enum target decides what it does: on hover it shows a shared tooltip
 * after half a second, and on click it opens or closes one program window or moves the bar. Its
 * highlight object follows the window's open and close events once OnBootComplete has subscribed,
 * or the bar's move and down calls for the bar button. Start hides the highlight, and enter and
 * exit share the CCdisplay coroutine handle.
 */
using System.Collections;
using IFSCL.Programs;
using UnityEngine;

namespace IFSCL
{
    public class BtnTransf : MonoBehaviour
    {
        public GameObject highlight;
        public BtnTransfTarget target;

        /// <summary>
        /// Handle of the pending tooltip coroutine, kept so that enter and exit can stop it; it is
        /// never reset to null.
        /// </summary>
        public Coroutine CCdisplay;

        public void OnMouseExit()
        {
            StopCoroutine(CCdisplay);
            BarreTransfert.graph.commonTooltip.Hide();
        }

        public void OnMouseEnter()
        {
            // Re-entering stops any earlier pending coroutine and hides its tooltip, so only one
            // delayed tooltip is ever running.
            if (CCdisplay != null)
            {
                StopCoroutine(CCdisplay);
                BarreTransfert.graph.commonTooltip.Hide();
            }

            CCdisplay = StartCoroutine(DelayedTooltip());
        }

        private void DoHighlightFalse()
        {
            highlight.SetActive(false);
        }

        public IEnumerator DelayedTooltip()
        {
            // If the pointer leaves within these 0.5 seconds, OnMouseExit stops the coroutine and
            // no tooltip appears.
            yield return new WaitForSeconds(0.5f);

            var addTxt = "";
            // The three window targets fill [X] in the openCloseX sentence with that window's
            // title; the bar button uses its own sentence instead.
            switch (target)
            {
                case BtnTransfTarget.scanners:
                    addTxt = MSG.GetSentence("openCloseX").Replace("[X]", MSG.GetWindowTitleName("scanners")).UppercaseFirst();
                    break;
                case BtnTransfTarget.link:
                    addTxt = MSG.GetSentence("openCloseX").Replace("[X]", MSG.GetWindowTitleName("transition")).UppercaseFirst();
                    break;
                case BtnTransfTarget.connexionLyoko:
                    addTxt = MSG.GetSentence("openCloseX").Replace("[X]", MSG.GetWindowTitleName("lyokoconnect")).UppercaseFirst();
                    break;
                case BtnTransfTarget.transfMove:
                    addTxt = MSG.GetSentence("enableDisableTransfBar").UppercaseFirst();
                    break;
            }

            // The tooltip is anchored 10 units above this button and moved to last sibling so it
            // draws over the other UI.
            BarreTransfert.graph.commonTooltip.Display(GetComponent<RectTransform>(), Vector3.up * 10, addTxt,
                TooltipColor.blue);
            BarreTransfert.graph.commonTooltip.transform.SetAsLastSibling();
        }

        public void OnBootComplete()
        {
            // The three window targets hook the SC program's open and close delegates, so the
            // highlight mirrors that window's state; transfMove subscribes nothing here.
            switch (target)
            {
                case BtnTransfTarget.scanners:
                    ProgramsF.GetA_SC<PrgScanners>().OpenWindowDelegate += DoHighlight;
                    ProgramsF.GetA_SC<PrgScanners>().CloseWindowDelegate += DoHighlightFalse;
                    break;
                case BtnTransfTarget.link:
                    ProgramsF.GetA_SC<PrgTransition>().OpenWindowDelegate += DoHighlight;
                    ProgramsF.GetA_SC<PrgTransition>().CloseWindowDelegate += DoHighlightFalse;
                    break;
                case BtnTransfTarget.connexionLyoko:
                    ProgramsF.GetA_SC<PrgConnexionLyoko>().OpenWindowDelegate += DoHighlight;
                    ProgramsF.GetA_SC<PrgConnexionLyoko>().CloseWindowDelegate += DoHighlightFalse;
                    break;
            }
        }

        private void DoHighlight()
        {
            highlight.SetActive(true);
        }

        /// <summary>
        /// The highlight always starts hidden, whatever the window state.
        /// </summary>
        public void Start()
        {
            highlight.SetActive(false);
        }

        public void OnTransfBarMove_AndUp()
        {
            switch (target)
            {
                case BtnTransfTarget.transfMove:
                    highlight.SetActive(true);
                    break;
            }
        }

        public void OnClick()
        {
            // The click sound plays even when the bar is locked and does not move.
            BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.sonBarreTransfertButton, OSTarget.SC);

            switch (target)
            {
                case BtnTransfTarget.transfMove:
                    // In Story mode with transfLocked on, the bar stays put and a thought bubble
                    // appears instead. It says it cannot be used yet if objective
                    // transfUlrichAndYumi at 0 is in the current game, and otherwise that there is
                    // no need.
                    if (VarG.gameMode == GameMode.Story && StoryConstantList.GetREF(StoryConstantType.transfLocked).IsOn())
                    {
                        if (GameObjectiveInstance.IsAddedToCurrentGame(GameObjective.transfUlrichAndYumi, 0))
                            BubbleThoughtManager.Call(BubbleT.iCannotUseThatNow, "aelita_HoverOnContinueButtonNotYet");
                        else
                            BubbleThoughtManager.Call(BubbleT.noNeedToUse, "aelitaStartAccueil");
                    }
                    else BarreTransfert.TryMoveBar();

                    break;
                case BtnTransfTarget.scanners:
                    // Buttons act on the SC instance, as the highlight events that come from
                    // GetA_SC.
                    ProgramsF.GetAByOS<PrgScanners>(OSTarget.SC).ExecuteOrClose();
                    break;
                case BtnTransfTarget.link:
                    ProgramsF.GetAByOS<PrgTransition>(OSTarget.SC).ExecuteOrClose();
                    break;
                case BtnTransfTarget.connexionLyoko:
                    ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.SC).ExecuteOrClose();
                    break;
            }
        }

        public void OnTransfBarDown()
        {
            // Only transfMove reacts, hiding its highlight when the bar goes down.
            switch (target)
            {
                case BtnTransfTarget.transfMove:
                    highlight.SetActive(false);
                    break;
            }
        }
    }
}

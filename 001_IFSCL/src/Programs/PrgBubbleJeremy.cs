/*
 * Shows a bubble whose bar follows the health of a guide taken from VarG.jeremie when the window
 * opens. OnOpenCall stores that guide and sets the bar straight to its PV divided by 100. While
 * the window is open, UpdateTimers moves the bar step by step toward that value. It plays the
 * disappear animation once when the guide is null or the bar is empty, and closing resets the
 * animation and flag for the next open.
 */
using UnityEngine;

namespace IFSCL.Programs
{
    public class PrgBubbleJeremy : ProgramsF
    {
        public FBubbleJeremyPrefab graph;

        /// <summary>
        /// Keeps the disappear animation from restarting on every update; cleared on open and after
        /// close.
        /// </summary>
        public bool isDisappearing;

        public IFSCL.VirtualWorld.LyokoGuide target;

        public PrgBubbleJeremy(params object[] args) : base(args)
        {
        }

        public override void OnCloseFinished()
        {
            graph.GetComponent<Animator>().Play("hopperStateAppear");
            isDisappearing = false;
            base.OnCloseFinished();
        }

        public override void OnOpenStarted()
        {
            graph.GetComponent<Animator>().Play("hopperStateAppear");
        }

        public override bool CanExecute(bool _withErrorMsg = false)
        {
            // OnOpenCall reads PV from the guide, so opening needs GetGuide(true) to return one.
            return VarG.jeremie.GetGuide(true) != null && base.CanExecute(_withErrorMsg);
        }

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FBubbleJeremyPrefab>();
            graph.hpBar.fillAmount = 1f;
        }

        public override void UpdateTimers()
        {
            bool isClosed = !IsOpen(false);
            if (!isClosed)
            {
                if (target == null || graph.hpBar.fillAmount <= 0f)
                {
                    if (!isDisappearing)
                    {
                        isDisappearing = true;
                        graph.GetComponent<Animator>().Play("hopperStateDisappear");
                    }
                }
                else
                {
                    if (target != null)
                    {
                        // Example: PV 50 gives a goal of 0.5; from 0.6 at timeScale 1, the bar
                        // drops 0.01 per call and gets near 0.5 after about ten calls.
                        if (graph.hpBar.fillAmount > target.PV / 100f)
                        {
                            graph.hpBar.fillAmount -= 0.01f * Time.timeScale;
                        }
                        else
                        {
                            if (graph.hpBar.fillAmount < target.PV / 100f)
                            {
                                graph.hpBar.fillAmount += 0.01f * Time.timeScale;
                            }
                        }
                    }
                    else
                    {
                        if (graph.hpBar.fillAmount > 0.04f)
                        {
                            graph.hpBar.fillAmount -= 0.01f * Time.timeScale;
                        }
                        else
                        {
                            graph.hpBar.fillAmount = 0f;
                        }
                    }
                }
            }
        }

        public override void OnOpenCall()
        {
            target = VarG.jeremie.GetGuide(true);
            isDisappearing = false;
            // Dividing by 100 maps PV onto the 0–1 fill range.
            graph.hpBar.fillAmount = target.PV / 100f;
        }
    }
}

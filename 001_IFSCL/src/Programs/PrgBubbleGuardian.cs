/*
 * Shows a health bar for the guide identified as "gardien" in a program window, driven by the base
 * program's open, close and timer calls. Opening looks up that guide and sets the bar to its PV
 * divided by 100. Each timer update then moves the bar toward that ratio. When the guide is null
 * or the bar is empty, the disappear animation plays once, and closing or reopening clears that
 * state.
 */
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
    public class PrgBubbleGuardian : ProgramsF
    {
        public FBubbleGuardianPrefab graph;
        public bool isDisappearing = false;

        public LyokoGuide target;

        public PrgBubbleGuardian(params object[] args) : base(args) { }

        public override bool CanExecute(bool _withErrorMsg = false)
        {
            return target != null && base.CanExecute(_withErrorMsg);
        }

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FBubbleGuardianPrefab>();
            graph.hpBar.fillAmount = 1f;
        }

        public override void OnCloseFinished()
        {
            graph.GetComponent<Animator>().Play("hopperStateAppear");
            isDisappearing = false;
            base.OnCloseFinished();
        }

        public override void OnOpenCall()
        {
            target = LyokoGuide.GetByID(LyokoGuide.IdentifyGuide("gardien"));
            isDisappearing = false;
            graph.hpBar.fillAmount = target.PV / 100f;
        }

        public override void OnOpenStarted()
        {
            graph.GetComponent<Animator>().Play("hopperStateAppear");
        }

        public override void UpdateTimers()
        {
            if (!IsOpen(false)) return;
            if (target == null || graph.hpBar.fillAmount <= 0)
            {
                if (!isDisappearing)
                {
                    // Setting the flag first makes the animation start once instead of restarting
                    // on every update while the bar stays empty.
                    isDisappearing = true;
                    graph.GetComponent<Animator>().Play("hopperStateDisappear");
                }
            }
            else if (target != null)
            {
                // For example, PV 50 gives a target of 0.5, so at time scale 1 a full bar drops
                // 0.01 per update and reaches it after about 50 updates.
                if (graph.hpBar.fillAmount > target.PV / 100f)
                    graph.hpBar.fillAmount -= 0.01f * Time.timeScale;
                else if (graph.hpBar.fillAmount < target.PV / 100f)
                    graph.hpBar.fillAmount += 0.01f * Time.timeScale;
            }
        }
    }
}

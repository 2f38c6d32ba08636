/*
 * Two small bubble windows that track a LyokoGuide's health. PrgBubbleGeneric takes its guide from
 * lguerrier, which SetLG may assign before CanExecute reads it, while PrgBubbleSimulation always
 * uses VarG.jeremie's guide. While a bubble is open, each UpdateTimers call copies the guide's PV
 * (and, for the generic bubble, its AP) onto the bars. When the guide is gone or the bar is empty,
 * the bubble plays its disappear animation once. A map click raises an open bubble or opens a
 * closed one.
 */
using UnityEngine;
using IFSCL.VirtualWorld;
using IFSCL.RealWorld;
using UnityEngine.UI;
using IFSCL.Save;
using TMPro;
using I2.Loc;

namespace IFSCL.Programs
{
    public class PrgBubbleGeneric : ProgramsF
    {
        /// <summary>
        /// Hides the base graph field with the bubble's own prefab type, which Initialisation
        /// assigns.
        /// </summary>
        public new FGenericBubblePrefab graph;
   
        public LyokoGuide target;
        public LyokoGuerrier lguerrier;

        /// <summary>
        /// Ensures the disappear animation starts only once per opening; it is reset on open and
        /// after close.
        /// </summary>
        public bool isDisappearing;

        public PrgBubbleGeneric(params object[] args) : base(args)
        {
        }
        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FGenericBubblePrefab>();
            graph.hpBar.fillAmount = 1f;
            graph.apBar.fillAmount = 1f;
        }
        /// <summary>
        /// Empty here; CanExecute calls it first so a subclass can assign lguerrier, which must be
        /// non-null by the time CanExecute reads it.
        /// </summary>
        public virtual void SetLG()
        {
            
        }
        public override void OnOpenCall()
        {
            isDisappearing = false;
            // PV is divided by 100 for the fill; for example, PV 40 gives 0.4.
            graph.hpBar.fillAmount = target.PV / 100f;
        }
        public override bool CanExecute(bool _withErrorMsg = false)
        {
            SetLG();
            // Opening is refused with no message when the warrior has no guide; otherwise that
            // guide becomes the target before the base checks run.
            if (lguerrier.GetGuide(true) != null)
            {
                target = lguerrier.GetGuide(true);
                return base.CanExecute(_withErrorMsg);
            }
            else
            {
                return false;
            }
        }
        public override void OnOpenStarted()
        {
            graph.GetComponent<Animator>().Play("appear");
        }


        public override void OnCloseFinished()
        {
            // After closing, "appear" is played again so the animator is back in its appear state
            // rather than disappear for the next opening.
            graph.GetComponent<Animator>().Play("appear");
            isDisappearing = false;
            base.OnCloseFinished();
        }

        /// <summary>
        /// An open bubble is brought to the front and its border highlighted; a closed one is
        /// opened without error messages.
        /// </summary>
        public void OnVmapClick()
        {
            if (IsOpen())
            {
                PushFront();
                DoHighlightBorder();
            }
            else
            {
                Execution(false);
            }
        }
        public override void UpdateTimers()
        {
            if (!IsOpen()) return;
            // Once the target is lost or the bar is empty, the bubble fades out; the empty-bar
            // test keeps it in this branch even if a target is set again.
            if (target == null || graph.hpBar.fillAmount <= 0f)
            {
                if (!isDisappearing)
                {
                    isDisappearing = true;
                    graph.GetComponent<Animator>().Play("disappear");
                }
                // The bar drains by 0.1 × timeScale per call, clamped to 0..1; at timeScale 1 a
                // full bar empties in 10 calls, and at timeScale 0 it holds.
                graph.hpBar.fillAmount -= Mathf.Clamp(0.1f * Time.timeScale, 0f, 1f);
            }
            else if(target != null)
            {
                graph.DisplayHP(target.PV / 100f);
                // AP is divided by 8; for example, AP 4 fills half the bar.
                graph.DisplayAP(target.battleProfile.AP / 8f);
            }
            else
            {
                graph.DisplayHP_NoRef();
                graph.DisplayAP_NoRef();
            }
         
        }
    }

    public class PrgBubbleSimulation : ProgramsF
    {
        /// <summary>
        /// Hides the base graph field with the simulation prefab type, which Initialisation
        /// assigns.
        /// </summary>
        public new FBubbleSimulationPrefab graph;

        public bool isDisappearing;

        public LyokoGuide target;
        public PrgBubbleSimulation(params object[] args) : base(args)
        {
        }
        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FBubbleSimulationPrefab>();
            graph.hpBar.fillAmount = 1f;
            graph.hpEnergy.fillAmount = 1f;
        }
        public override void OnOpenCall()
        {
            // The target is read again from VarG.jeremie on every opening.
            target = VarG.jeremie.GetGuide(true);
            isDisappearing = false;
            graph.hpBar.fillAmount = target.PV / 100f;
        }
        public override bool CanExecute(bool _withErrorMsg = false)
        {
            if (VarG.jeremie.GetGuide(true) != null)
            {
                target = VarG.jeremie.GetGuide(true);
                return base.CanExecute(_withErrorMsg);
            }
            else
            {
                return false;
            }
        }
        public override void OnOpenStarted()
        {
            graph.GetComponent<Animator>().Play("appear");
        }
        public override void OnCloseFinished()
        {
            graph.GetComponent<Animator>().Play("appear");
            isDisappearing = false;
            base.OnCloseFinished();
        }

        public override void UpdateTimers()
        {
            if (!IsOpen())
                return;
            // Unlike the generic bubble, the bar is not drained here; the disappear animation is
            // only started once.
            if (target == null || graph.hpBar.fillAmount <= 0f)
            {
                if (!isDisappearing)
                {
                    isDisappearing = true;
                    graph.GetComponent<Animator>().Play("disappear");
                }
            }
            else if (target != null)
            {
                graph.DisplayHP(target.PV / 100f);
            }
            else
            {
                graph.DisplayHP_NoRef();
            }
        }

        public void OnVmapClick()
        {
            if (IsOpen())
            {
                PushFront();
                DoHighlightBorder();
            }
            else
            {
                Execution(false);
            }
        }
    }
}

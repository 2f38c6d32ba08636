/*
 * Base behaviour for a timed sequence that ends through EndSequence, called by AutoExit after its
 * delay, by Update on a key press, or directly. EndSequence turns input off and stops the
 * coroutines held in the two Coroutine fields, so a pending feedback or auto-exit cannot run
 * afterwards.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using IFSCL.UI;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace IFSCL.RealWorld
{
    public class SequenceTemplate : MonoBehaviour
    {
        public string tooltipMSG = "";
        /// <summary>
        /// Seconds AutoExit waits; with 90, the sequence ends 90 s after AutoExit starts unless it
        /// ended earlier.
        /// </summary>
        public int autoExitTime = 90;
        public Coroutine ShowFeedbackCC, AutoExitCC;
        public bool inputAvailable;

        public bool useDirector;
        public PlayableDirector director;
        public TimelineAsset timelineAsset;
        public bool useAutoExit;

        #region Feedback

        public virtual IEnumerator ShowFeedback(float _delay, UnityEngine.Events.UnityAction onFeedbackShown = null)
        {
            // Runs when the coroutine starts, before the delay, not when the feedback appears.
            RadialMenuV2.Check();

            yield return new WaitForSeconds(_delay);
            RealWorldCanvas.instance.ShowLowerCenterFeedback(MSG.GetTooltip(tooltipMSG));
            onFeedbackShown?.Invoke();
        }

        public IEnumerator AutoExit()
        {
            yield return new WaitForSeconds(autoExitTime);
            EndSequence();
        }

        #endregion Feedback

        public virtual void EndSequence()
        {
            inputAvailable = false;

            // A handle stays null until a coroutine is stored in it, so only stored coroutines are
            // stopped.
            if (ShowFeedbackCC != null) StopCoroutine(ShowFeedbackCC);
            if (AutoExitCC != null) StopCoroutine(AutoExitCC);
        }

        public virtual void Update()
        {
            // Key presses are ignored while a fade is in progress or input is off.
            if (FadeManager.instance && FadeManager.instance.fadeStep == FadeStep.None && inputAvailable && Input.anyKeyDown)
            {
                EndSequence();
            }
        }
    }
}

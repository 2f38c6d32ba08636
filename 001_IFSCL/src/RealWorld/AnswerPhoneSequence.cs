/*
 * Runs a singleton prompt that waits for the player to answer a phone. CallInstance builds the
 * sequence from a scene asset when needed, and Call then stores the completion callback, blocks
 * input, activates the object and, after one second, shows the tooltip and re-enables input.
 * EndSequence plays a beep and the disappear animation, hides the prompt and invokes the callback;
 * an animation event then deactivates the object. Kill ends an active sequence at once, with no
 * sound, animation or callback.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using IFSCL.Cutscenes;
using IFSCL.UI;
using UnityEngine.Events;

namespace IFSCL.RealWorld
{
    public class AnswerPhoneSequence : SequenceTemplate
    {
        public static AnswerPhoneSequence instance;

        public UnityAction onComplete = null;

        public GameObject lowerCenterFdb;
        public TextMeshProUGUI lowerCenterFdbTXT;
        public Animator animator;

        public AudioClip answerBipClip;
        public AudioSource audioSource;
        
        public bool hasCalledJingle = false;
        
        public void Awake()
        {
            // A second copy destroys only this component and leaves its GameObject, so the first
            // instance stays the singleton.
            if (Application.isPlaying && instance)
            {
                Destroy(this);
                return;
            }
            instance = this;

            
        }

        public static bool IsPlaying()
        {
            // Uses activeSelf, so a sequence under an inactive parent still counts as playing.
            return instance != null && instance.gameObject.activeSelf;
        }

        public static void CallInstance( UnityAction _onComplete)
        {
            if (instance == null)
            {
                instance = Instantiate(GameSceneData.instance.GetSequenceAsset(nameof(AnswerPhoneSequence))).GetComponent<AnswerPhoneSequence>();
            }
            
            instance.Call(_onComplete);
        }
        
        public override IEnumerator ShowFeedback(float _delay, UnityAction onFeedbackShown = null)
        {
            RadialMenuV2.Check();
            
            yield return new WaitForSeconds(_delay);
            lowerCenterFdbTXT.text = MSG.GetTooltip(tooltipMSG);
            lowerCenterFdb.SetActive(true);
            
            onFeedbackShown?.Invoke();
        }

        public void Call(UnityAction _onComplete)
        {
            DebugLogList.LogCutscene("call answerPhone sequence");
            
            onComplete = _onComplete;
            // Input stays blocked until the ShowFeedback callback runs, which happens after the
            // one-second delay once the prompt is visible.
            inputAvailable = false;
            gameObject.SetActive(true);
            ShowFeedbackCC = StartCoroutine(ShowFeedback(1f, () => 
            {
                inputAvailable = true;
            }));
        }

        public override void EndSequence()
        {
            audioSource.PlayOneShot(answerBipClip);
            
            DebugLogList.LogCutscene("end answerPhone sequence");
            
            animator.Play("AnswerPhoneDisappear");
            base.EndSequence();
            RealWorldCanvas.instance.HideLowerCenterFeedback();
            
            // The callback runs last, after the prompt is hidden; the object itself is deactivated
            // later by Anm_OnPhoneSequenceDisappearEnd.
            onComplete?.Invoke();
        }

        public static void KillAny()
        {
            instance?.Kill();
        }


		public static void RAZ_FromRestart()
		{
			// Clearing the static reference on restart makes the next CallInstance build a new
			// copy.
			instance = null;
		}
        void Kill()
        {
            // Does nothing when the sequence is already inactive, and onComplete is never invoked
            // on this path.
            if (gameObject.activeSelf)
            {
                DebugLogList.LogCutscene("kill answerPhone sequence");
            
                base.EndSequence();
                RealWorldCanvas.instance.HideLowerCenterFeedback();
                gameObject.SetActive(false);
            }
            
            
        }

        /// <summary>
        /// Called as an animation event at the end of AnswerPhoneDisappear, so the object stays
        /// active until that animation ends.
        /// </summary>
        public void Anm_OnPhoneSequenceDisappearEnd()
        {
            gameObject.SetActive(false);
        }


    }
}

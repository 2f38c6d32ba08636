/*
 * Unity UI component for a memory display that holds text, animator and audio references. Each
 * frame it checks the PrgMemoireLG program on the SC console and closes that window when the
 * selected warrior is unsuitable. It also turns the brain animators on or off as a group and
 * offers a debug memory increase.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

using Beebyte.Obfuscator;

namespace IFSCL.Programs
{
    public class FMemoireLGPrefab : FContentPrefab
    {
        // Related to the Xana logo
        public GameObject xanaLogo;

        // Memory Text Field
        public Text memoryTextField;
        public Text blueTextField;

        // Brain Animator
        public Animator timerAnimator;
        public AudioSource loopAudioSource;
        public Animator animator;
        public Animator brainAnimator;

        //brainGuage animator Parameter
        public Animator brainGaugeAnimator;
        //brain mini animator Parameter
        public Animator miniBrainAnimator;
        public Animator miniBrainAnimator1;
        public Animator miniBrainAnimator2;
        public Animator miniBrainAnimator3;

        /// <summary>
        /// Only the main brain animator and the four mini ones are switched; the gauge, timer and
        /// general animators keep their state.
        /// </summary>
        public void EnableBrainAnimators(bool onOff)
        {
            brainAnimator.enabled       = onOff;
            miniBrainAnimator.enabled   = onOff;
            miniBrainAnimator1.enabled  = onOff;
            miniBrainAnimator2.enabled  = onOff;
            miniBrainAnimator3.enabled  = onOff;
        }

        public void Update()
        {
            // Reads the program on the lab's console every frame.
            PrgMemoireLG program = ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.SC);
            if (program.IsOpen(true))
            {
                // The window stays open only while a selected warrior reports IsVirt().
                if (program.LwSelected == null || !program.LwSelected.IsVirt())
                {
                    program.CloseWin(false);
                }
            }
        }

        public void DBG_Increment()
        {
            LyokoGuerrier warrior = ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.SC).LwSelected;
            if (warrior != null)
            {
                // Example: a memoire of 9500 plus 1000 gives 10500, which is clamped to 9999.
                warrior.memoire = Mathf.Clamp(warrior.memoire + 1000, 0, 9999);
            }
        }
    }
}

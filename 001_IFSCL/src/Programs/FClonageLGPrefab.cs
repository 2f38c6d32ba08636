using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    /// <summary>
    /// Button handlers forward to the PrgClonageLG instance on the lab's console rather than acting
    /// on the panel fields.
    /// </summary>
    public class FClonageLGPrefab : FContentPrefab
    {
        public GameObject greyArrow;
        public GameObject greenArrow;
        public Text target;
        public Text coords;
        public Text loc;
        public Text selectInfo;
        public Animator dna;
        public Animator dna1;
        public Animator mainArrowAnimator;
        public Animator targetTextFieldAnimator;

        /// <summary>
        /// Each handler looks the program up again on every click, so no reference is cached here.
        /// </summary>
        public void BTN_Locate()
        {
            ProgramsF.GetAByOS<PrgClonageLG>(OSTarget.SC).TryLocate();
        }

        public void BTN_StartStopMove()
        {
            ProgramsF.GetAByOS<PrgClonageLG>(OSTarget.SC).Switch_MoveAnalysisStop();
        }

        /// <summary>
        /// Named in lower case, unlike the BTN_ handlers.
        /// </summary>
        public void backToIdle()
        {
            ProgramsF.GetAByOS<PrgClonageLG>(OSTarget.SC).ConfirmBackToIdle();
        }
    }
}

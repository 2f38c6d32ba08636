/*
 * Drives a gauge that shows DNA correction progress for the warrior selected in the SC transition
 * program. Each frame, Update fills the gauge from one of two sources. In missing mode it copies
 * the data-flux program's fill bar, and completeCorrectionBarLoad then writes the names and state
 * into the labels. In other modes it uses the warrior's repair quantity. Init shows the bar,
 * resets its labels and plays the init animation. raz hides the bar and resets the labels. The
 * setColor methods only change the gauge's tint.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using Cinemachine;
using IFSCL.Programs;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public class DnaCorrectionBar : UnityEngine.MonoBehaviour
    {
		public Image jauge;

		public TMPro.TextMeshProUGUI txtLG_1;

		public TMPro.TextMeshProUGUI txtLG_2;

		public TMPro.TextMeshProUGUI txtStateName;

		public UnityEngine.Animator animator;

		public UnityEngine.Color blue;

		public UnityEngine.Color green;

		public UnityEngine.Color yellow;

        private void Update()
        {
            // Does nothing while the gauge is inactive, and leaves the fill untouched when the
            // selected character is xana.
            if (jauge.isActiveAndEnabled)
            {
                if (ProgramsF.GetA_SC<IFSCL.Programs.PrgTransition>().selectedLwName != CharacterBase.xana)
                {
                    if (ProgramsF.GetA_SC<IFSCL.Programs.PrgTransition>().DnaMode == DnaModes.manquant)
                    {
                        // In missing mode the gauge follows the data-flux fill bar only while that
                        // program is open; otherwise it drops to empty.
                        if (ProgramsF.GetAByOS<IFSCL.Programs.PrgCarthageDataFlux>(OSTarget.SC).IsOpen(true))
                        {
                            jauge.fillAmount = ProgramsF.GetAByOS<IFSCL.Programs.PrgCarthageDataFlux>(OSTarget.SC).graph.fillBar.fillAmount;
                            // A bar at 0.99 or more counts as complete, and the completion runs
                            // again every frame while the bar stays there.
                            if (jauge.fillAmount >= 0.99f)
                            {
                                completeCorrectionBarLoad();
                            }
                        }
                        else
                        {
                            jauge.fillAmount = 0;
                        }
                    }
                    else
                    {
                        // repairQuantity is read as a percentage, so 45 becomes a fill of 0.45.
                        jauge.fillAmount = LyokoGuerrier.GetByCharacter(ProgramsF.GetA_SC<PrgTransition>().selectedLwName).dnaProtocols.repairQuantity / 100f;
                    }
                }
            }
        }

        public void setColorGreen()
        {
            jauge.color = green;
        }

        public void raz()
        {
            gameObject.SetActive(false);
            txtLG_1.text = "...";
            txtLG_2.text = "...";
            txtStateName.text = "...";
        }

        public void call()
        {
            animator.Play("dnaCorrectionAppear", 0, -1f);
        }

        public void setColorYellow()
        {
            jauge.color = yellow;
        }

        public void completeCorrectionBarLoad()
        {
            if (ProgramsF.GetA_SC<IFSCL.Programs.PrgTransition>().selectedLwName != CharacterBase.xana)
            {
                LyokoGuerrier selectedLg = LyokoGuerrier.GetByCharacter(ProgramsF.GetA_SC<IFSCL.Programs.PrgTransition>().selectedLwName);
                // With no DNA state the gauge animates to full and the state label keeps
                // placeholder text; otherwise the state name is looked up as a word with a dna_
                // prefix.
                if (selectedLg.dnaProtocols.GetState() == DnaModes.nothing)
                {
                    FillToGreen();
                    txtStateName.text = "...";
                }
                else
                {
                    txtStateName.text = MSG.GetWord("dna_" + selectedLg.dnaProtocols.GetState().ToString());
                }
                txtLG_1.text = selectedLg.nomTraduit;
                // The second label changes only when a counterpart exists; without one it keeps
                // its earlier text, such as the placeholder from Init or raz.
                if (selectedLg.dnaProtocols.counterpart != null)
                {
                    txtLG_2.text = LyokoGuerrier.GetByCharacter(selectedLg.dnaProtocols.GetCounterpartName()).nomTraduit;
                }
            }
            else
            {
                // For xana no labels are written; the gauge only fills.
                FillToGreen();
            }
        }

        public void FillToGreen()
        {
            // Tweens the fill amount, not the colour, to 1 over one second.
            jauge.DOFillAmount(1f, 1f);
        }

        public void setColorBlue()
        {
            jauge.color = blue;
        }

        public void Init()
        {
            gameObject.SetActive(true);
            txtLG_1.text = "...";
            txtLG_2.text = "...";
            txtStateName.text = "...";
            animator.Play("dnaCorrectionInit", 0, -1f);
        }
    }
}

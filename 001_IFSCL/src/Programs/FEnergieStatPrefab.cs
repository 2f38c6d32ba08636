/*
 * Drives the energy-statistics view, with fields for energy blocks, an overblock, a text label and
 * colors that are all set outside this code. Start puts the Animator in its idle state. Each
 * SwitchDisplayValues call, also reached through DisplayEnergyUse, flips the showStat bool and
 * plays the display or hide sound through the PrgEnergieStat found for OSTarget.SC.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Translations;
using TMPro;

namespace IFSCL.Programs
{
    /// <summary>
    /// This class is the logical core of the 'EnergieStat' program.
    /// </summary>
    public class FEnergieStatPrefab : FContentPrefab
    {
        public BlocEnergie blocEnergie0;

        public BlocEnergie blocEnergie1;

        public BlocEnergie blocEnergie2;

        public BlocEnergie blocEnergieUse;

        public OverBlockEnergie overblock;

        public TextMeshProUGUI displayTXT;

        public Color blue;

        public Color red;

        public Color green;

        public Color darkRed;

        public Color darkGreen;

        public Color lightRed;

        public Color lightGreen;

        /// <summary>
        /// Animator component of the object
        /// </summary>
        [Header("Script")]
        public Animator animator;

        public void Anm_ForceRebuild()
        {
            UnityEngine.Debug.Log("force rebuild from anim");
            // Recomputes the overblock content layout at once instead of waiting for the next
            // canvas update.
            UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(overblock.blockContent.GetComponent<RectTransform>());
        }

        public void DisplayEnergyUse()
        {
            SwitchDisplayValues();
        }

        public void Start()
        {
            animator.Play("EnergieStat_Idle", -1, 0f);
        }

        public void SwitchDisplayValues()
        {
            // The flipped value is read back on the next line, so true means the stats are now
            // shown and the display sound plays.
            animator.SetBool("showStat", !animator.GetBool("showStat"));
            if (animator.GetBool("showStat"))
            {
                ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.SC).PlayOneShot(BanqueSonore.instance.data.sonPhoneDisplayList);
            }
            else
            {
                ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.SC).PlayOneShot(BanqueSonore.instance.data.sonPhoneHideList);
            }
        }
    }
}

/*
 * Binds a scene command box to one scanner and shows its state: damage swaps the fuse models and
 * turns the emission red, repair reverses both and sets grey. Interacting shows a thought bubble
 * that depends on the scanner's branchement flag, or tries a repair when the box is damaged.
 */
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class ScannerCommandBox : InteractiveElement
    {
        public GameObject fuseWorking;
        public GameObject fuseDamaged;
        public Scanner scanner;

        public override void DamageInstance(bool direct = false)
        {
            base.DamageInstance(direct);

            fuseWorking.SetActive(false);
            fuseDamaged.SetActive(true);
            GetComponent<MeshRenderer>().material
                .SetColor("_EmissionColor",
                    ColorParameterList.instance.commandBox_red);
        }

        /// <summary>
        /// Returns early when undamaged, so repeat repairs skip the base call and the visual reset.
        /// </summary>
        public override void RepairInstance(bool direct)
        {
            if (!instanceIsDamaged)
                return;

            base.RepairInstance(direct);

            fuseWorking.SetActive(true);
            fuseDamaged.SetActive(false);
            GetComponent<MeshRenderer>().material
                .SetColor("_EmissionColor",
                    ColorParameterList.instance.commandBox_grey);
        }

        /// <summary>
        /// Because of that guard, this repair changes nothing unless the box is already damaged.
        /// </summary>
        public void Init(int IDinList)
        {
            scanner = Scanner.GetScanner(IDinList);
            RepairInstance(true);
        }

        /// <summary>
        /// A damaged box always goes to TryRepair, whatever branchement is. Only undamaged boxes
        /// show a bubble.
        /// </summary>
        public override void InteractiveOverrideEffect()
        {
            if (!scanner.branchement && !instanceIsDamaged)
            {
                BubbleThoughtManager.Call(BubbleT.noMazeGrid,
                    "no xanawarrior found to translate, we generate scientist or kankrelats", "sleepWork");
                return;
            }

            if (scanner.branchement && !instanceIsDamaged)
            {
                BubbleThoughtManager.Call(BubbleT.recursiveGlitch,
                    "asked to face interface screen without pupitre type",
                    "was wearing code earth, not reassigned");
                return;
            }

            if (instanceIsDamaged)
            {
                TryRepair();
            }
        }
    }
}

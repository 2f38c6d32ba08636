/*
 * Holds one chapter's story setup and its numbered step actions. CallInit locks every circuit
 * panel, locks cooldown changes and marks the elevator as not broken through story constants.
 * CallStep picks its action from the step number alone, and only steps 0 and 7 change anything.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Video;
using Cinemachine;
using PathCreation;
using UnityEngine.UI;
using TMPro;
using UnityEngine.AI;
using Beebyte.Obfuscator;
using IFSCL.RealWorld;

namespace IFSCL
{
    public class Ch07_Steps : ChapterManager
    {
        [SkipRename]
        public static void CallInit()
        {
            SupercCircuitsManager.Instance.LockAllPanels();
            StoryConstantList.GetREF(StoryConstantType.cooldownChangeLocked).Set(true, true);
            StoryConstantList.GetREF(StoryConstantType.prgElevatorBroken).Set(false, true);
        }

        [SkipRename]
        public static void CallStep(int stepNum, bool asDebug)
        {
            // Any other step number, negative ones included, falls to default and leaves all state
            // as it was.
            switch (stepNum)
            {
                /******************************* Step 0 *********************************/
                case 0:
                    #region StepCode
                    // Step 0 puts all four characters' real-world guides into the same EarthS3
                    // costume.
                    VarG.odd.realGuide.SetCostume(CostumeType.EarthS3);
                    VarG.ulrich.realGuide.SetCostume(CostumeType.EarthS3);
                    VarG.yumi.realGuide.SetCostume(CostumeType.EarthS3);
                    VarG.jeremie.realGuide.SetCostume(CostumeType.EarthS3);
                    #endregion

                    break;
                /******************************* Step 7 *********************************/
                case 7:
                    #region StepCode
                    // Step 7 sets the white-screen constant, then disables xana.
                    StoryConstantList.GetREF(StoryConstantType.rttpForbidWhiteScreen).Set(true, true);
                    Camps.xana.DisableXana(false, true);
                    #endregion

                    break;
                /*************************************************************************/
                default:
                    break;
            }
        }
    }
}

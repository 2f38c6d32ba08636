/*
 * Chapter six's static init locks the supercircuit panels through the manager singleton, then sets
 * two story constants: cooldown changes locked, elevator not broken.
 */
using IFSCL.RealWorld;
using static IFSCL.StoryConstantList;

namespace IFSCL
{
    public class Ch06_Steps : ChapterManager
    {
        public static void CallInit()
        {
            SupercCircuitsManager.Instance.LockAllPanels();
            StoryConstantList.GetREF(StoryConstantType.cooldownChangeLocked).Set(true, true);

            //prg network locks
            StoryConstantList.GetREF(StoryConstantType.prgElevatorBroken).Set(false, true);
        }

    }
}

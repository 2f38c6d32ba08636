/*
 * Chapter four's static init entry point boots the PupitreSc singleton instance.
 */
using IFSCL.RealWorld;
using static IFSCL.StoryConstantList;

namespace IFSCL
{
    public class Ch04_Steps : ChapterManager
    {
        public static void CallInit()
        {
            PupitreSc.instance.Boot(true);
        }
    }
}

/*
 * Chapter five's static init entry point performs no setup at all.
 */
using IFSCL.RealWorld;
using static IFSCL.StoryConstantList;

namespace IFSCL
{
    public class Ch05_Steps : ChapterManager
    {
        public static void CallInit()
        {
        }
    }
}

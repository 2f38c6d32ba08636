/*
 * Exposes a process-wide on/off flag through static members.
 */
namespace IFSCL
{
    public class XanaMode
    {
        /// <summary>
        /// Defaults to false until something assigns it.
        /// </summary>
        public static bool enabled;
        public static void Enable()
        {
        }
        public static void Disable()
        {
        }
    }
}

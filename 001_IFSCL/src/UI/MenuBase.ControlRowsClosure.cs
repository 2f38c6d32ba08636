/*
 * Each method reads one saved keyboard binding from PlayerPrefs and passes it to bl.SetContent
 * with blAction, a label key and the same fixed remaining arguments.
 */
using UnityEngine.UI;

namespace IFSCL.UI
{
    using UnityEngine;

    /// <summary>
    /// MenuBase defines the overall structure of a menu within a game.
    /// </summary>
    public partial class MenuBase : MonoBehaviour
    {
        private sealed partial class ls
        {
            internal void SetRunControl()
            {
                // PlayerPrefs.GetString returns an empty string for a key that was never saved, so
                // an unset binding is passed on rather than failing.
                bl.SetContent(blAction, "controlRun", PlayerPrefs.GetString("keyboardInput_Run"), true, false, "", null, false, null, false, true);
            }

            internal void SetUpControl()
            {
                bl.SetContent(blAction, "controlUp", PlayerPrefs.GetString("keyboardInput_Up"), true, false, "", null, false, null, false, true);
            }

            internal void SetRightControl()
            {
                bl.SetContent(blAction, "controlRight", PlayerPrefs.GetString("keyboardInput_Right"), true, false, "", null, false, null, false, true);
            }
        }
    }
}

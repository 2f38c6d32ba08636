using IFSCL.Localization;
using IFSCL.StateSystem;
using UnityEngine;
using IFSCL.UI.Images;
using IFSCL.UI;
using IFSCL.UI.Texts;

namespace IFSCL
{
    /// <summary>
    /// Empty MonoBehaviour; its presence on a GameObject is all it provides.
    /// </summary>
    public class LyokoGuideDebugger : MonoBehaviour
    {
    }
}

using UnityEngine;

namespace IFSCL.RealWorld
{
    /// <summary>
    /// The desktop object of a console's screen, with its folders and file icons (DesktopFile),
    /// referenced by PupitrePc, PupitrePc_Generic and PupitreLp.
    /// </summary>
    public class DesktopFolderAndFiles : MonoBehaviour
    {
    }
}

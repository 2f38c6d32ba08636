/*
 * Declares a Unity component class with no members, so attaching it adds no behavior.
 */
using UnityEngine;
using IFSCL.UI;

namespace IFSCL
{
    public class LyokoGuideDebugger : MonoBehaviour
    {
    }
}

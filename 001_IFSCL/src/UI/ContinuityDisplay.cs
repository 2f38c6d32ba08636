/*
 * Declares ContinuityDisplay as a UIOverlay subclass adding no members of its own.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.UI
{
    public class ContinuityDisplay : UIOverlay
    {
    }
}

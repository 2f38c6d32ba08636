/*
 * Declares a popup type with no members, so it behaves exactly as Popup does.
 */
using DG.Tweening;
using UnityEngine;

namespace IFSCL.UI
{
    public class PopupPassTime : Popup
    {
    }
}

/*
 * Extends the base notifier so a notice can also set an icon and show a previous status above the
 * new one.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using UnityEngine.Events;

namespace IFSCL.UI
{
    public class CentralNotifierFD : CentralNotifier
    {
        public TextMeshProUGUI previousLineTXT;

        public void Show( string _titleTxt, string _previousStatus, string _newStatus, Sprite _icon)
        {
            // While the notifier is already active, the call is ignored, so the displayed icon and
            // previous line are not overwritten.
            if (gameObject.activeSelf) { return; }
            icon.sprite = _icon;
            previousLineTXT.text = _previousStatus;
            Show(_titleTxt, _newStatus);
        }
    }
}

/*
 * Shows a tick label with the whole seconds elapsed since its last highlight. DoHighlight flashes
 * the background from XanaTickDisplay's high colour back to its base colour over 2 seconds. Update
 * switches to the long-time colour once more than 60 seconds have passed.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using DG.Tweening;

namespace IFSCL.UI
{
    public class TickPanel : MonoBehaviour
    {
        public TickPanelType tickType;
        public Image background;
        public TextMeshProUGUI txt;
        public int elapsedTime;
        public System.DateTime lastHighlight;

        public void DoHighlight()
        {
            if (XanaTickDisplay.instance)
            {
                background.DOKill();
                background.color = XanaTickDisplay.instance.highColor;
                background.DOColor(XanaTickDisplay.instance.baseColor, 2);
                // Before the first highlight, this holds default(DateTime), so the elapsed span is
                // very large and the panel shows the long-time colour.
                lastHighlight = System.DateTime.Now;
            }
        }

        public System.TimeSpan GetSpanTime_SinceLastHL()
        {
            return System.DateTime.Now - lastHighlight;
        }

        public void Update()
        {
            if (GetSpanTime_SinceLastHL().TotalSeconds > 60)
                background.color = XanaTickDisplay.instance.longTimeColor;
            // Seconds are floored, so 12.7 s reads as the type name, a new line, then "12 seconds
            // ago" at 80% size.
            txt.text = tickType.ToString() + "\n<size=80%>" + ((long)System.Math.Floor(GetSpanTime_SinceLastHL().TotalSeconds)).ToString() + " seconds ago</size>";
        }
    }
}

/*
 * Each frame, shows the tick type and the whole seconds since the last highlight. A highlight
 * flashes the background and fades it back over two seconds, and after 60 seconds it switches to
 * the long-time color from the XanaTickDisplay singleton.
 */
using System;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL {
    public class TickPanel : MonoBehaviour {
        public TickPanelType tickType;
        public Image background;
        public TextMeshProUGUI txt;
        public int elapsedTime;
        public DateTime lastHighlight;

        public void Update() {
            if ((float)GetSpanTime_SinceLastHL().TotalSeconds > 60f) {
                background.color = XanaTickDisplay.instance.longTimeColor;
            }

            txt.text =
                tickType + "\n<size=80%>" + (long)Math.Floor(GetSpanTime_SinceLastHL().TotalSeconds) +
                " seconds ago</size>";
        }

        public void DoHighlight() {
            if (XanaTickDisplay.instance) {
                // Killing the running fade first lets a repeated highlight restart the two-second
                // fade from the highlight color.
                background.DOKill();
                background.color = XanaTickDisplay.instance.highColor;
                background.DOColor(XanaTickDisplay.instance.baseColor, 2f);
                // Before any highlight this field holds the default DateTime, so the span is huge
                // and the long-time color applies at once.
                lastHighlight = DateTime.Now;
            }
        }

        public TimeSpan GetSpanTime_SinceLastHL()
        {
          return DateTime.Now - this.lastHighlight;
        }
    }
}

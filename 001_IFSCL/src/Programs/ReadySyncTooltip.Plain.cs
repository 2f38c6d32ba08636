using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs {
    /// <summary>
    /// Plain copy of ReadySyncTooltip (the only other copy, ReadySyncTooltip.cs, is obfuscated and
    /// out of the build), with only the members its callers use (MiniWindow, the F*Prefab windows,
    /// WebInputTooltip, PrgHyperscan). Shows the sync state of one action with a fill bar and two labels.
    /// </summary>
    public class ReadySyncTooltip : MonoBehaviour {
        public Image fill;
        public TextMeshProUGUI lightTXT;
        public TextMeshProUGUI darkTXT;
        public static Color baseColor = new Color32(12, 33, 38, 255);

        /// <summary>The tooltip's side of the link to a MiniWindow; null until LinkToMiniWindow.</summary>
        public MiniWindow miniWindowLink;

        public void Start() {
            ResetVis();
        }

        public void OnEnable() {
            ResetVis();
        }

        public void SetFill(float a) {
            fill.fillAmount = a;
        }

        public void OnStartSync() {
            fill.fillAmount = 0;
            lightTXT.text = MSG.GetSentence("syncing") + "...";
            darkTXT.text = MSG.GetSentence("syncing") + "...";
            fill.color = baseColor;
        }

        public void OnCancelSync() {
            lightTXT.text = MSG.GetSentence("syncingCancel");
            darkTXT.text = MSG.GetSentence("syncingCancel");
            fill.fillAmount = 1f;
            fill.color = new Color32(180, 20, 50, 255);
        }

        public void OnSyncCompleted() {
            lightTXT.text = MSG.GetSentence("syncCompleted");
            darkTXT.text = MSG.GetSentence("syncCompleted");
            fill.color = baseColor;
        }

        public void LinkToMiniWindow(MiniWindow _miniWindow) {
            miniWindowLink = _miniWindow;
        }

        /// <summary>
        /// Back to the ready state: empty bar, base colour, readyForSync text. If the linked window
        /// still points back at this tooltip, the window drops its side first, then this one.
        /// </summary>
        public void ResetVis() {
            if (miniWindowLink != null && miniWindowLink.syncTooltip == this) {
                miniWindowLink.RemoveSyncTooltipLink_FromTooltip();
                miniWindowLink = null;
            }
            fill.fillAmount = 0;
            lightTXT.text = MSG.GetSentence("readyForSync") + "...";
            darkTXT.text = MSG.GetSentence("readyForSync") + "...";
            fill.color = baseColor;
        }
    }
}

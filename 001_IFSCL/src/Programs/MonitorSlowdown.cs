/*
 * Shows or hides a slowdown panel and its title, and starts its countdown from the linked map
 * prefab's logic action.
 */
using UnityEngine;
using TMPro;

namespace IFSCL.Programs
{
    public class MonitorSlowdown : MonoBehaviour
    {
        public Countdown countdown;
        public TextMeshProUGUI titleTXT;
        public FGMapPrefab prefab;

        public void UpdateDisplay(bool onOff, string title = "")
        {
            gameObject.SetActive(onOff);

            // The title is written only when showing, so hiding keeps the previous text.
            if (onOff)
            {
                titleTXT.text = title;
            }
        }

        public void SetupTimer()
        {
            countdown.Setup(prefab.logicAction);
        }
    }
}

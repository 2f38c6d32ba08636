/*
 * Shows one remote entry's name and an ONLINE or OFFLINE state, swapping light and dark palette
 * colours between the text and its boxes and showing or hiding a dot. Setup should run first: it
 * labels the line and forces the offline look.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace IFSCL.Programs {
    public class RemoteStatusLine : MonoBehaviour {

        public bool isOnline;
        public TextMeshProUGUI statusTXT;
        public TextMeshProUGUI nameTXT;
        public Image boxName;
        public GameObject onlineDot;
        public Image boxStatus;

        /// <summary>
        /// Stays -1 until Setup stores the window ID.
        /// </summary>
        public int windowID = -1;

        public void Setup(string _nom, int _windowID)
        {
            nameTXT.text = " // " + _nom.ToLower();
            windowID = _windowID;
            // Setting true first keeps SetOffline's guard from returning early, so a fresh line
            // really gets the offline text and colours.
            isOnline = true;
            SetOffline();
        }

        public void SetOnline()
        {
            // Repeat calls do nothing, so isOnline must always match what is displayed.
            if (isOnline == true)
            {
                return;
            }
            // ——————————— ⇓ Set Variables ⇓ ———————————
            statusTXT.text = "ONLINE";
            nameTXT.color = ColorParameterList.instance.remoteStatusLineDark;
            statusTXT.color = ColorParameterList.instance.remoteStatusLineDark;
            boxName.color = ColorParameterList.instance.remoteStatusLineLight;
            boxStatus.color = ColorParameterList.instance.remoteStatusLineLight;
            isOnline = true;
            // ——————————— ⇓ Show Dot ⇓ ———————————
            onlineDot.SetActive(true);
        }

        public void SetOffline()
        {
            if (isOnline == false)
            {
                return;
            }
            // ——————————— ⇓ Set Variables ⇓ ———————————
            statusTXT.text = "OFFLINE";
            // Offline inverts the online scheme, with light text on dark boxes.
            nameTXT.color = ColorParameterList.instance.remoteStatusLineLight;
            statusTXT.color = ColorParameterList.instance.remoteStatusLineLight;
            boxName.color = ColorParameterList.instance.remoteStatusLineDark;
            boxStatus.color = ColorParameterList.instance.remoteStatusLineDark;
            isOnline = false;
            // ——————————— ⇓ Hide Dot ⇓ ———————————
            onlineDot.SetActive(false);
        }
	}
}

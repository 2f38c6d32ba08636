/*
 * Drives a fast-travel panel reached through one static instance: Awake registers and hides it,
 * SelectLocation stores the chosen location and shows its name, and OnClickGo teleports the player
 * there with a dark fade before hiding the panel. OnClickCancel only hides it.
 */
using IFSCL.RealWorld;
using TMPro;
using UnityEngine;

namespace IFSCL
{

    public class FastTravelDisplay : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake; if several panels exist, the last one to wake is kept.
        /// </summary>
        public static FastTravelDisplay Instance;

        public TextMeshProUGUI destinationDistrictTXT;

        public TextMeshProUGUI destinationNameTXT;

        public TextMeshProUGUI destinationDescrTXT;

        public GameObject dbgButtonPrefab;

        public GameObject buttonGroup;

        public LocationProperty selectedLocation;

        public void OnClickCancel()
        {
            Display(false);
        }

        public void OnClickGo()
        {
            RealPlayerParametersV2.instance.TeleportTo(
                selectedLocation,
                FadeType.Dark,
                ""
            );
            Display(false);
        }

        void Start()
        {
            dbgButtonPrefab.SetActive(false);
        }

        public void SelectLocation(LocationProperty _location)
        {
            selectedLocation = _location;
            destinationNameTXT.text = _location.ToString();
        }

        public void Display(bool onOff)
        {
            gameObject.SetActive(onOff);
        }

        void Awake()
        {
            Instance = this;
            // Because the panel starts hidden, Start runs only when the panel is first shown.
            gameObject.SetActive(false);
        }
    }
}

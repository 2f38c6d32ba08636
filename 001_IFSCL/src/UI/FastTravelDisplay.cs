/*
 * Teleport panel reached through a static Instance, hidden on Awake. It shows the selected
 * location by name. Go teleports the player there with a dark fade and hides the panel; Cancel
 * just hides it.
 */
using IFSCL.RealWorld;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.UI
{
    public class FastTravelDisplay : MonoBehaviour
    {
        public static FastTravelDisplay Instance;

        public TextMeshProUGUI destinationDistrictTXT;
        public TextMeshProUGUI destinationNameTXT;
        public TextMeshProUGUI destinationDescrTXT;

        public GameObject dbgButtonPrefab;
        public GameObject buttonGroup;

        public LocationProperty selectedLocation;

        void Awake()
        {
            Instance = this;
            gameObject.SetActive(false);
        }

        void Start()
        {
            dbgButtonPrefab.SetActive(false);
        }

        void AddButton(LocationProperty locationProperty)
        {
            GameObject go = Instantiate(dbgButtonPrefab, buttonGroup.transform);
            Button button = go.GetComponent<Button>();
            // The lambda captures this call's location, so each button selects its own location
            // when clicked.
            button.onClick.AddListener(delegate { SelectLocation(locationProperty); });
            button.GetComponentInChildren<Text>().text = locationProperty.ToString();
        }

        public void SelectLocation(LocationProperty _location)
        {
            selectedLocation = _location;
            destinationNameTXT.text = _location.ToString();
        }
        public void OnClickGo()
        {
            // Teleports to whatever selectedLocation holds, which is the last value set through
            // SelectLocation.
            RealPlayer.instance.TeleportTo(selectedLocation, FadeType.Dark, "");
            Display(false);
        }
        public void OnClickCancel()
        {
            Display(false);
        }
        public void Display(bool onOff)
        {
            gameObject.SetActive(onOff);
        }
    }
}

/*
 * Collects the BossChancesPanelLw children in Awake, then in Start gives the first six each a
 * fixed name. Because Awake runs before Start, panels is filled before SetupPanels reads it. A
 * click toggles the list object, and static calls show or hide panels by name.
 */
using UnityEngine;

namespace IFSCL
{
    public class BossChancesCanvas : MonoBehaviour
    {

        public GameObject canvasList;

        public static BossChancesCanvas Instance;

        public static BossChancesPanelLw[] panels;

        // Start is called before the first frame update
        public void Start()
        {
            SetupPanels();
        }

        public void OnClick()
        {
            canvasList.SetActive(!canvasList.activeSelf);
        }

        //Met les panels dans une liste
        private void Awake()
        {
            Instance = this;

            // The true argument also finds inactive children, so hidden panels are still
            // collected, in hierarchy order.
            panels = GetComponentsInChildren<BossChancesPanelLw>(true);
        }

        public static void SetupPanels()
        {
            // Indices follow hierarchy order, so reordering the child panels changes which panel
            // gets which name.
            panels[0].Setup("aelita");
            panels[1].Setup("odd");
            panels[2].Setup("ulrich");
            panels[3].Setup("yumi");
            panels[4].Setup("william");
            panels[5].Setup("taldalor");
        }

        public static void DisablePanels()
        {
            foreach (BossChancesPanelLw panel in panels)
            {
                panel.gameObject.SetActive(false);
            }
        }

        public static void UpdatePanelsVisibility(string _nom, bool _isVirt, bool _isXanafied)
        {
            // Calls made before any canvas has run Awake do nothing.
            if (Instance != null)
                    foreach (BossChancesPanelLw panel in panels)
                    {
                        if (panel.selectedLW != _nom) { continue; }

                        // A panel shows only when _isVirt is true and _isXanafied is false, so
                        // (true, true) hides it.
                        if (_isVirt && !_isXanafied)
                            panel.gameObject.SetActive(true);
                        else
                            panel.gameObject.SetActive(false);
                    }
        }
    }
}

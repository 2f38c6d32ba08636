using UnityEngine;

namespace IFSCL.Programs
{
    public class DebugMonitorControl : MonoBehaviour
    {
        /// <summary>
        /// Must be set, along with each monitor and container field it exposes, before any method
        /// here is called, because every method reads them directly.
        /// </summary>
        public FGMapPrefab prefab;
        /// <summary>
        /// Each Show method turns on just one monitor and leaves the others as they are, so several
        /// monitors can be visible together until HideAll runs.
        /// </summary>
        public void ShowAutobus()
        {
            prefab.monitorAutobus.Display(true);
        }

        public void ShowFighterAircraft()
        {
            prefab.monitorFighterAircraft.Display(true);
        }

        public void ShowMilitarySat()
        {
            prefab.monitorMilitarySat.Display(true);
        }

        public void ShowMeteor()
        {
            prefab.monitorMeteor.Display(true);
        }

        public void ShowPylon()
        {
            prefab.monitorPylon.Display(true);
        }

        public void ShowSismicCenter()
        {
            prefab.monitorSismicCenter.Display(true);
        }

        public void ShowTelecom()
        {
            prefab.monitorTelecom.Display(true);
        }

        public void ShowTrain()
        {
            prefab.monitorTrain.Display(true);
        }

        public void ShowWeatherCalculation()
        {
            prefab.monitorWeatherCalculation.Display(true);
        }

        /// <summary>
        /// Turns off all nine monitors through Display(false), then deactivates the two container
        /// objects with SetActive(false); no Show method here turns those containers back on.
        /// </summary>
        public void HideAll()
        {
            prefab.monitorMeteor.Display(false);
            prefab.monitorTelecom.Display(false);
            prefab.monitorPylon.Display(false);
            prefab.monitorMilitarySat.Display(false);
            prefab.monitorFighterAircraft.Display(false);
            prefab.monitorAutobus.Display(false);
            prefab.monitorTrain.Display(false);
            prefab.monitorSismicCenter.Display(false);
            prefab.monitorWeatherCalculation.Display(false);
            prefab.monitorContainer1.SetActive(false);
            prefab.monitorContainer2.SetActive(false);
        }
    }
}

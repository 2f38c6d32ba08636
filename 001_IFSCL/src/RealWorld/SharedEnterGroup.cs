/*
 * Holds up to five light groups (day, weather, dusk, dawn and night) and turns each one on or off
 * as the caller decides. In the editor it renames each assigned group to a fixed name.
 */
using UnityEngine;

namespace IFSCL.RealWorld{
    public class SharedEnterGroup : MonoBehaviour{
        public GameObject dayLightsGroup;
        public GameObject dayWeatherLightsGroup;
        public GameObject duskLightsGroup;
        public GameObject dawnLightsGroup;
        public GameObject nightLightsGroup;

        public void OnValidate(){

           

            // Skipped for objects that are not in a loaded scene, such as prefab assets.
            if (gameObject.scene.name == null)
            {
                    return;
            }

        if (dayLightsGroup != null)
            {
                dayLightsGroup.name = "dayContent";
            }
            if (dayWeatherLightsGroup != null)
            {
                dayWeatherLightsGroup.name = "weatherContent";
            }
            if (duskLightsGroup != null)
            {
                duskLightsGroup.name = "duskContent";
            }
            if (dawnLightsGroup != null)
            {
                dawnLightsGroup.name = "dawnContent";
            }
            if (nightLightsGroup != null)
            {
                nightLightsGroup.name = "nightContent";
            }
        }

        /// <summary>
        /// Each flag applies only to its own group, so several groups or none can be active at
        /// once. Unassigned groups are skipped through Unity's null check.
        /// </summary>
        public void SetLightGroups(bool day, bool weather, bool dusk, bool dawn, bool night){
            if(dayLightsGroup){
                dayLightsGroup.SetActive(day);
            }
            if(dayWeatherLightsGroup){
                dayWeatherLightsGroup.SetActive(weather);
            }
            if(duskLightsGroup){
                duskLightsGroup.SetActive(dusk);
            }
            if(dawnLightsGroup){
                dawnLightsGroup.SetActive(dawn);
            }
            if(nightLightsGroup){
                nightLightsGroup.SetActive(night);
            }
        }
    }
}

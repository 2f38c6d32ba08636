/*
 * A map marker for one district. Its pointer callbacks pass its district to
 * DistrictTravelOverlay.instance, and the overlay sets its visibility and interactivity.
 */
using IFSCL.AbstractWorld;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace IFSCL.UI
{
    public class DistrictTravelTarget : MonoBehaviour
    {
        private void OnValidate()
        {
            // Renames scene copies after their district, for example districtTarget_IceCave. The
            // prefab itself and objects without a parent keep their names.
            if (base.name != "districtTarget_Prefab" && base.transform.parent != null)
            {
                base.name = "districtTarget_" + this.districtType.ToString();
            }
        }

        public void SetButtonStoryInteractive(bool onOff)
        {
            this.btn.interactable = onOff;
        }

        public void OnPointerExit()
        {
            DistrictTravelOverlay.instance.OnTargetExit(this.districtType);
        }

        public void OnPointerEnter()
        {
            DistrictTravelOverlay.instance.OnTargetEnter(this.districtType);
        }

        public void OnPointerClick()
        {
            DistrictTravelOverlay.instance.OnTargetClick(this.districtType);
        }

        public void SetButtonStoryVisible(bool isWorldDiscovered)
        {
            // Deactivating the whole object, not only its button, also removes it from the map.
            base.gameObject.SetActive(isWorldDiscovered);
        }

        public WorldType districtType = WorldType.PortOfKadic;

        public Button btn;
    }
}

/*
 * Shows a tooltip through the shared static ProgramsF.pupitreTooltip while the pointer is over
 * this object, and hides it when the pointer leaves.
 */
using IFSCL.Programs;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace IFSCL {
    public class PupitreTooltipTrigger : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler {
        public FContentPrefab contentPrefab;

        public Vector3 tooltipOffset;
        public string content = "";
        public ReadmeCat readmeCat;

        public void OnPointerEnter(PointerEventData eventData) {

            // With no content key and category none there is nothing to show, so no tooltip opens.
            if (content == "" && readmeCat == ReadmeCat.none) return;
            string str = "";
            if (content != "") str = MSG.GetTooltip(content);
            // The tooltip is placed from this object's position plus tooltipOffset, and its text
            // stays empty when only a readme category is set. contentPrefab must be assigned,
            // since its logicAction supplies the OS target.
            ProgramsF.pupitreTooltip.DisplayForPupître(transform.position, tooltipOffset, str, contentPrefab.logicAction.osTarget, readmeCat, false, gameObject, true);
        }
        public void OnPointerExit(PointerEventData eventData) {
            // Hides unconditionally, even when OnPointerEnter returned early without displaying
            // anything.
            ProgramsF.pupitreTooltip.Hide(true);
        }
    }

}

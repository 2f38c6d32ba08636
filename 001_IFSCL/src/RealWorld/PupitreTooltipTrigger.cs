/*
 * Pointer-hover handler that asks ProgramsBridge to show a pupitre tooltip at this object's
 * position and hides it on exit. Nothing is shown when the trigger has neither text nor a readme
 * category.
 */
using IFSCL;
using UnityEngine;
using UnityEngine.EventSystems;

namespace IFSCL.RealWorld
{
    public class PupitreTooltipTrigger : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
    {
        public MonoBehaviour contentPrefab;
        public Vector3 tooltipOffset;
        public string content = "";
        public ReadmeCat readmeCat;

        public void OnPointerEnter(PointerEventData eventData)
        {
            if (content == "" && readmeCat == ReadmeCat.none) return;
            string str = "";
            // Only a non-empty key is passed to MSG.GetTooltip. With only a readme category set,
            // the text stays empty.
            if (content != "") str = MSG.GetTooltip(content);
            // The OS target is Windows when no fcontentLinkOsTarget delegate is registered. Both
            // bridge calls are skipped silently when their delegates are null.
            ProgramsBridge.pupitreTooltipDisplay?.Invoke(transform.position, tooltipOffset, str, ProgramsBridge.fcontentLinkOsTarget?.Invoke(contentPrefab) ?? OSTarget.Windows, readmeCat, false, gameObject);
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            ProgramsBridge.pupitreTooltipHide?.Invoke();
        }


    }
}

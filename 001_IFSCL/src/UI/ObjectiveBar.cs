/*
 * Shows one game objective as a UI bar and shows a tooltip on hover. Display fills the bar from an
 * objective instance and marks it in use. Recycle hides it, clears the objective and marks it
 * reusable. The pointer handlers take BaseEventData, so they can be wired to an EventTrigger.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace IFSCL.UI
{
    public class ObjectiveBar : MonoBehaviour
    {
        public TextMeshProUGUI orderTxt;
        
        public GameObjectiveInstance gameObjective = null;
        public Vector3 tooltipOffset = Vector3.zero;

        public ReadmeCat readmeCatLinked;
        /// <summary>
        /// False while the bar shows an objective and true after Recycle, so the flag tells whether
        /// the bar is free for reuse.
        /// </summary>
        public bool recyclable;

        public GameObject readmeInfoIcon = null;

        public void OnPointerExit(BaseEventData bed) => RealWorldCanvas.instance.tooltip.Hide(true);

        public virtual void Recycle()
        {
            gameObject.SetActive(false);
            readmeCatLinked = ReadmeCat.StoryScripting;
            gameObjective = null;
            recyclable = true;

            if (readmeInfoIcon)
            {
                readmeInfoIcon.SetActive(false);
            }
        }

        public void OnPointerEnter(BaseEventData bed)
        {
            // A nonzero category gives a tooltip built from that category with empty text. Zero
            // gives the translated "noMoreInfo" sentence instead.
            if (readmeCatLinked != 0)
            {
                RealWorldCanvas.instance.tooltip.Display(GetComponent<RectTransform>(), tooltipOffset, "", TooltipColor.yellow, readmeCatLinked, false, gameObject, true, false, true);
            }
            else
            {
                RealWorldCanvas.instance.tooltip.Display(GetComponent<RectTransform>(), tooltipOffset, MSG.GetSentence("noMoreInfo"), TooltipColor.yellow, readmeCatLinked, false, gameObject, true, false, true);
            }
        }

        /// <summary>
        /// _instance and its objectiveRef must be non-null, since both are read without a check.
        /// </summary>
        public virtual void Display(GameObjectiveInstance _instance)
        {
            gameObject.SetActive(true);
            gameObjective = _instance;
            readmeCatLinked = _instance.objectiveRef.readmeCat;
            orderTxt.text = _instance.objectiveRef.GetTranslatedName();

            if (readmeInfoIcon)
            {
                readmeInfoIcon.SetActive(false);
            }

            recyclable = false;
        }
    }
}

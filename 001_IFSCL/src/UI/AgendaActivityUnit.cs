/*
 * Pooled UI entry for one agenda activity icon. The static factory reuses any generated unit
 * flagged recyclable, or else instantiates one from the display's prefab and adds it to the shared
 * list. Setup claims a unit and moves it under a slot. Hide releases it and asks that slot to
 * refresh. The pointer handlers show and hide a shared tooltip.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace IFSCL.UI
{
    public class AgendaActivityUnit : MonoBehaviour
    {
        /// <summary>
        /// True marks the unit as free for CreateNewActivitySlot to reuse. Setup clears the flag
        /// and Hide sets it again.
        /// </summary>
        public bool recyclable = true;
        public static string noneName = "agenda_activitySlot_none";
        public Image activityIcon;

        [SerializeField] private AgendaActivityType activityType;

        public static void CreateNewActivitySlot(AgendaActivityType _activityType, AgendaUnitSlot _slotParent) {

            // The first free unit is used and the method returns, so the shared list grows only
            // when no unit is free.
            foreach (AgendaActivityUnit _unit in AgendaDisplay.instance.activityUnitsGenerated) {
                if (_unit.recyclable) {
                    _unit.Setup(_activityType, _slotParent.transform);
                    return;
                }
            }

            AgendaActivityUnit _newUnit = Instantiate(AgendaDisplay.instance.activityUnitPrefab, AgendaDisplay.instance.spawnContainer);
            _newUnit.Setup(_activityType, _slotParent.transform);
            AgendaDisplay.instance.activityUnitsGenerated.Add(_newUnit);
        }

        public void Setup(AgendaActivityType _activityType, Transform _slotParent) {
            name = "agenda_activitySlot_"+_activityType.ToString();
            Sprite _sprite = AgendaDisplay.instance.GetActivityIcon(_activityType);
            activityType = _activityType;
            recyclable = false;
            // The icon object is hidden when the display has no sprite for this type.
            activityIcon.sprite = _sprite; activityIcon.gameObject.SetActive(_sprite != null);
            gameObject.SetActive(true);
            gameObject.transform.SetParent(_slotParent);
            // SetParent keeps the world scale by default, so the local scale is set back to one
            // under the new slot.
            gameObject.transform.localScale = Vector3.one;
        }

        public void Hide() {
            recyclable = true;
            gameObject.SetActive(false);
            // This runs after the unit is flagged and deactivated, and only when the parent is a
            // slot.
            if (gameObject.transform.parent.GetComponent<AgendaUnitSlot>()) {
                gameObject.transform.parent.GetComponent<AgendaUnitSlot>().UpdateOverflowAndColor();
            }
        }

        #region Mainstream use

        public void OnPointerEnter() {
            
            MenuBasePause.pauseInstance.commonTooltip.Display(activityIcon.gameObject.GetComponent<RectTransform>(), 20f * Vector3.up, MSG.GetWord("activity_"+activityType.ToString()).ToUpper(), TooltipColor.brown, ReadmeCat.NEWS, true, null, true, false, false);
            // Moving the tooltip to the last sibling makes it draw above the other children of its
            // parent.
            MenuBasePause.pauseInstance.commonTooltip.transform.SetAsLastSibling();
        }

        public void OnPointerExit() {
            MenuBasePause.pauseInstance.commonTooltip.Hide(true);
        }

        #endregion
    }
}

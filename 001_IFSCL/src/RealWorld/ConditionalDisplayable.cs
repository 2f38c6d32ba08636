/*
 * Shows or hides a child GameObject according to game state, polling once per second. The
 * inspector picks a condition type plus the item or unique interruptor it reads. A coroutine then
 * sets the container's active state from inventory possession or from a stored interruptor value.
 * Awake sets an initial state before the first check, and OnValidate renames the object in the
 * editor from its title.
 */
using IFSCL.RealWorld.Inventory;
using System.Collections;
using UnityEngine;
using UnityEngine.UI.Extensions;
using UnityEngine.Serialization;

namespace IFSCL.RealWorld
{
    public class ConditionalDisplayable : MonoBehaviour
    {
        /// <summary>
        /// FormerlySerializedAs lets scenes and prefabs saved under the old field name "content"
        /// still load into container; the attribute on hideOnStart does the same for its old name.
        /// </summary>
        [FormerlySerializedAs("content")]
        public GameObject container;
        [FormerlySerializedAs("hideContentOnStart")]
        public bool hideOnStart = true;
        public ConditionType displayCondition;
        [ConditionalHide("displayCondition", false, ConditionType.ITEM_POSSESSED, ConditionType.ITEM_NOTPOSSESED)]
        [ReadOnly]
        public InventoryItem item;
        public string title = "";
        [ConditionalHide("displayCondition", false, ConditionType.INTERRUPTOR_NUM_COMPARE)]
        public ComparisonType comparisonType;
        [ConditionalHide("displayCondition", false, ConditionType.INTERRUPTOR_NUM_COMPARE)]
        public int numToCompare;
        [ConditionalHide("displayCondition", false, ConditionType.UNIQUE_INTERRUPTOR_ISTRUE, ConditionType.UNIQUE_INTERRUPTOR_ISFALSE)]
        [ReadOnly]
        public UniqueInterruptor uniqueInterruptor;

        private bool IsUniqueInterruptor()
        {
            switch (this.displayCondition)
            {
                case ConditionType.UNIQUE_INTERRUPTOR_ISTRUE:
                case ConditionType.UNIQUE_INTERRUPTOR_ISFALSE:
                    return true;
                default:
                    return false;
            }
        }

        private bool IsItemCondition()
        {
            if ((displayCondition == ConditionType.ITEM_POSSESSED) || (displayCondition == ConditionType.ITEM_NOTPOSSESED))
            {
                return true;
            }
            return false;
        }

        private bool IsInterruptorNumEqualsCondition()
        {
            if (displayCondition == ConditionType.INTERRUPTOR_NUM_COMPARE)
            {
                return true;
            }
            return false;
        }

        public void OnValidate()
        {
            // A prefab asset edited outside any scene has no scene name, so it is left unrenamed.
            if (gameObject.scene.name == null)
            {
                return;
            }

            // With title "Door" the object becomes "CDP_Door"; an empty title keeps the current
            // name.
            if (title != "")
            {
                name = "CDP_" + title;
            }
        }

        void Awake()
        {
            if (container == null)
            {
                MSG.AffCriticalInfo("couldn't find container of conditionalDisplayable " + name);
                return;
            }
            // The container's active state simply mirrors hideOnStart here, and the first
            // SlowCheck pass may overwrite it.
            container.SetActive(hideOnStart);
        }

        void OnEnable()
        {
            StopCoroutine(SlowCheck());
            StartCoroutine(SlowCheck());
        }

        void Start()
        {
            StartCoroutine(SlowCheck());
        }

        public IEnumerator SlowCheck()
        {
            // The enabled flag is read only after each one-second wait, so the container can lag
            // game state by up to a second.
            while (this.enabled)
            {
                switch (displayCondition)
                {
                    case ConditionType.UNIQUE_INTERRUPTOR_ISFALSE:
                        // Interruptor values are indexed by the enum's integer value. Only 0
                        // counts as false and only 1 as true, so any other stored value, such as
                        // 2, hides the container under both interruptor conditions.
                        container.SetActive(VarG.otherData.uniqueInterruptorValues[(int)uniqueInterruptor] == 0);
                        break;
                    case ConditionType.UNIQUE_INTERRUPTOR_ISTRUE:
                        container.SetActive(VarG.otherData.uniqueInterruptorValues[(int)uniqueInterruptor] == 1);
                        break;
                    case ConditionType.ITEM_POSSESSED:
                        // Possession is asked of the inventory for this item instance on every
                        // pass, so picking up or dropping the item shows within about a second.
                        container.SetActive(InventoryManager.IsItemInstancePossessed(item));
                        break;
                    case ConditionType.ITEM_NOTPOSSESED:
                        container.SetActive(!InventoryManager.IsItemInstancePossessed(item));
                        break;
                }
                yield return new WaitForSeconds(1f);
            }
        }
    }
}

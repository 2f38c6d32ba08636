/*
 * Generic interactive trigger that runs a list of event result actions when clicked or when the
 * player enters its zone. Afterwards it can disable its component, its object, or both. Every
 * instance registers in a static list on Awake. Static helpers use that list to show zone meshes,
 * remove triggers by display name, or clear the list. The collider's trigger flag follows the
 * trigger type, so click types stay solid and zone types detect overlaps.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace IFSCL.RealWorld
{
    public class InteractiveGeneric : InteractiveElement
    {
        public bool AndDisableComponent = false;
        public string displayedName = "";

        //CinematicTrigger
        public TriggerType triggerType = TriggerType.fpsClick;
        public static List<InteractiveGeneric> listeCT = new List<InteractiveGeneric>();
        public EventResultAction[] eventResults = new EventResultAction[0];
        public bool AndDisable = true;
        public bool keepDisabledOnAwake;

        #region External

        #region IsX

        /// <summary>
        /// Relies on enum order: returns true for every trigger type declared at or before
        /// tpsClick.
        /// </summary>
        public bool IsLower()
        {
            return triggerType <= TriggerType.tpsClick;
        }

        #endregion

        #endregion

        #region InteractiveElement

        /// <summary>
        /// Only first-person click triggers react to the mouse.
        /// </summary>
        public override bool CanSpecificOnMouse()
        {
            return triggerType == TriggerType.fpsClick;
        }

        #endregion

        public override void Awake()
        {
            if (GetComponent<Collider>())
            {
                // Zone types make the collider a trigger; click types leave it solid.
                GetComponent<Collider>().isTrigger = triggerType != TriggerType.fpsClick &&
                                                     triggerType != TriggerType.tpsClick;
            }


            //CINEMATIC
            if (!listeCT.Contains(this))
            {
                // The Contains guard keeps an object from being listed twice.
                listeCT.Add(this);
            }

            base.Awake();

            // This runs after registration and base Awake. A trigger kept hidden is therefore
            // still listed and can be removed by name.
            if (keepDisabledOnAwake)
            {
                gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Only empties the list; the trigger objects themselves are left as they are.
        /// </summary>
        public static void RAZ_All()
        {
            listeCT.Clear();
        }

        public static void DisplayAllCinematicTriggerZones(bool onOff)
        {
            foreach (var cT in listeCT)
            {
                // Null entries left by destroyed objects are skipped. Only cineZone triggers that
                // have a mesh renderer are toggled.
                if (cT != null && cT.triggerType == TriggerType.cineZone)
                {
                    if (cT.GetComponent<MeshRenderer>())
                    {
                        cT.GetComponent<MeshRenderer>().enabled = onOff;
                    }
                }
            }
        }

        public static void Remove(string _cineTriggerDisplayName)
        {
            if (Application.isPlaying)
            {
                // Iterates backwards so removing an entry does not skip the one after it. Every
                // trigger with a matching display name is removed and destroyed.
                for (int i = listeCT.Count - 1; i >= 0; i--)
                {
                    if (listeCT[i].displayedName == _cineTriggerDisplayName)
                    {
                        GameObject go = listeCT[i].gameObject;
                        listeCT.Remove(listeCT[i]);
                        Destroy(go);
                    }
                }
            }
        }

        public override void InteractiveOverrideEffect()
        {
            Call();
        }

        public void OnTriggerEnter(Collider c)
        {
            // Click types ignore overlaps; they fire through InteractiveOverrideEffect instead.
            if (triggerType == TriggerType.fpsClick ||
                triggerType == TriggerType.tpsClick)
            {
                return;
            }

            if (!c.CompareTag("Player"))
            {
                return;
            }

            Call();
        }

        /// <summary>
        /// Actions run in array order, each given this object's name, before any disabling. With
        /// AndDisable on, which is the default, the object is deactivated right after its first
        /// call.
        /// </summary>
        protected virtual void Call()
        {
            foreach (EventResultAction _res in eventResults)
            {
                _res.Call(name);
            }

            if (AndDisableComponent)
            {
                enabled = false;
            }

            if (AndDisable)
            {
                gameObject.SetActive(false);
            }
        }
    }
}

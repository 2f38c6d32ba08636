/*
 * Keeps every trigger in a shared static list from Awake onward and fires its event result actions
 * when clicked or when an object whose name contains "player" enters its collider. Call runs the
 * actions, then may disable the component or deactivate the object. Static helpers clear the list,
 * destroy triggers by displayed name, and show or hide the meshes of outOfZone triggers, recording
 * that state in areZonesVisible.
 */
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class CinematicTrigger : InteractiveElement
    {
        /// <summary>
        /// Filled in Awake without duplicates; emptied only by RAZ_All or Remove.
        /// </summary>
        public static List<CinematicTrigger> listeCT = new List<CinematicTrigger>();

        public static bool areZonesVisible = false;

        public string displayedName = "";
        public TriggerType triggerType = TriggerType.fpsClick;
        public EventResultAction[] eventResults = new EventResultAction[0];

        public bool AndDisable = true;
        public bool AndDisableComponent = false;

        public bool keepDisabledOnAwake = false;

        public override void Awake()
        {
            // Only tpsClick turns the collider into a trigger; other types keep it solid.
            if (GetComponent<Collider>())
                GetComponent<Collider>().isTrigger = (triggerType == TriggerType.tpsClick);

            if (!listeCT.Contains(this))
                listeCT.Add(this);

            base.Awake();

            // Deactivation comes after registering and base.Awake, so the hidden trigger stays in
            // listeCT and Remove can still find it.
            if (keepDisabledOnAwake)
                gameObject.SetActive(false);
        }


        public void OnTriggerEnter(Collider c)
        {
            if (triggerType == TriggerType.fpsClick) return;

            if (triggerType == TriggerType.outOfZone) return;

            // Case-insensitive match: an object named "MainPlayer" fires the trigger, "Npc" does
            // not.
            if (c.gameObject.name.ToLower().Contains("player"))
            {
                Call();
            }
        }

        public static void RAZ_All()
        {
            listeCT.Clear();
        }

        public static void Remove(string _cineTriggerDisplayName)
        {
            if (Application.isPlaying)
            {
                // Walks backwards so removing an entry does not shift an unchecked one; every
                // trigger with the matching name is destroyed.
                for (int i = listeCT.Count - 1; i >= 0; i--)
                {
                    if (listeCT[i].displayedName == _cineTriggerDisplayName)
                    {
                        GameObject o = listeCT[i].gameObject;
                        listeCT.Remove(listeCT[i]);
                        GameObject.Destroy(o);
                    }
                }
            }
        }

        /// <summary>
        /// Montre les zones des CinematicTrigger
        /// </summary>
        public static void DisplayAllCinematicTriggerZones(bool onOff)
        {
            foreach (CinematicTrigger ct in listeCT)
            {
                if (ct != null)
                {
                    if (ct.triggerType == TriggerType.outOfZone)
                    {
                        if (ct.GetComponent<MeshRenderer>())
                        {
                            ct.GetComponent<MeshRenderer>().enabled = onOff;
                        }
                    }
                }
            }

            areZonesVisible = onOff;
        }

        public virtual void Call()
        {
            foreach (EventResultAction er in eventResults)
            {
                er.Call(name, false);
            }

            if (AndDisableComponent)
            {
                enabled = false;
            }

            // With the default true, the object is deactivated right after its actions run.
            if (AndDisable)
            {
                gameObject.SetActive(false);

            }
        }

        public override void InteractiveOverrideEffect()
        {
            Call();
        }

        public override bool CanSpecificOnMouse()
        {
            return triggerType == TriggerType.fpsClick;
        }

        public bool IsLower()
        {
            // Relies on enum declaration order: true for fpsClick and any value declared before
            // it.
            return triggerType <= TriggerType.fpsClick;
        }
    }
}

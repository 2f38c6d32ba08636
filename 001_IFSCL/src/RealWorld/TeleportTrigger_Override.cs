/*
 * Lets scene objects override what a SimpleTeleportTrigger does: each override registers in a
 * static list at Start and names its trigger through refUUID. OnCall searches that list for an
 * active override of the given trigger. If one acts, it shows a nothing-to-do thought bubble or
 * runs its event results, optionally after building a box collider copied from the trigger. A true
 * return tells the caller the trigger was handled.
 */
using System.Collections.Generic;
using System.Linq;
using IFSCL;
using IFSCL.RealWorld;
using IFSCL.UI;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class TeleportTrigger_Override : GPE_Override
    {
        public SimpleTeleportTrigger DROP;
        public EventResultAction[] eventResults;
        public bool nothingToDoThereBT;
        public bool generateCollider;

        public GameObject runtimeCollider;
        
        
        /// <summary>
        /// Destroyed entries are dropped by CleanNulls before each search; the whole list is
        /// cleared by Raz_FromRestart.
        /// </summary>
        public static List<TeleportTrigger_Override> listeOv = new List<TeleportTrigger_Override>();
        
        public static void Raz_FromRestart() => listeOv.Clear();

        [JetBrains.Annotations.UsedImplicitlyAttribute] bool IsEventsDefault() => eventResults.Length == 0;


        public override void Start()
        {
            if(!listeOv.Contains(this))listeOv.Add(this);
            base.Start();
        }

        /// <summary>
        /// Unity's != treats destroyed objects as null, so this also removes components whose
        /// objects were destroyed.
        /// </summary>
        public static void CleanNulls()
        {
            listeOv = (from item in listeOv where item != null select item).ToList();
        }

        public static bool OnCall(SimpleTeleportTrigger _element)
        {
            if (_element.UUID != "")
            {
                Debug.Log("ON CALL "+_element.UUID+" overrideSearch");
            }
            CleanNulls();
            foreach (TeleportTrigger_Override ov in listeOv)
            {
                if (ov == null)
                {
                    IFSCL.MSG.AffCriticalInfo("teleportTrigger in list is NULL",null);
                    continue;
                }
                // Overrides switched off, either themselves or through a parent, are ignored, as
                // are those with no refUUID.
                if(!ov.gameObject.activeSelf || !ov.gameObject.activeInHierarchy)continue;
                if(ov.refUUID == "")continue;
                if(ov.refUUID != _element.UUID)continue;
                
                // Only the first matching call builds the collider: it copies the trigger's
                // position and rotation, and its scale plus 2 on y, e.g. (1,1,1) becomes (1,3,1).
                // Later calls find runtimeCollider set and fall through to the checks below.
                if (ov.generateCollider)
                {
                    if (ov.runtimeCollider == null)
                    {
                        ov.runtimeCollider = new GameObject("tempCollider");
                        if (ov.transform.parent != null)
                            ov.runtimeCollider.transform.SetParent(ov.transform.parent.transform);
                        ov.runtimeCollider.AddComponent<BoxCollider>();
                        ov.runtimeCollider.transform.position = _element.transform.position;
                        ov.runtimeCollider.transform.rotation = _element.transform.rotation;
                        ov.runtimeCollider.transform.localScale = _element.transform.localScale+Vector3.up*2;
                        if (ov.nothingToDoThereBT)
                        {
                            BubbleThoughtManager.Call(BubbleT.nothingToDoThere);
                            return true;
                        }
                        
                        if(ov.eventResults.Length != 0)
                            foreach (var eventResultAction in ov.eventResults)
                            {
                                eventResultAction.Call(_element.name);
                            }
                        return true;
                    }
                }
                
                // The thought bubble takes priority over event results. An override with neither
                // set does not return, so the search moves on to the next matching override.
                if (ov.nothingToDoThereBT)
                {
                    BubbleThoughtManager.Call(BubbleT.nothingToDoThere);
                    return true;
                }
                        
                if (ov.eventResults.Length != 0)
                {
                    foreach (var eventResultAction in ov.eventResults)
                    {
                        eventResultAction.Call(_element.name);
                    }
                    return true;
                }
            }
            // Reached when no active override matched and acted.
            Debug.Log("No override found");
            return false;
        }

        /// <summary>
        /// Copies the matching trigger's position into positionIe. With several matches the last
        /// one found wins, and with none the position stays unchanged.
        /// </summary>
        public void UpdatePosition()
        {
            if(refUUID == "")return;
            SimpleTeleportTrigger[] stts = FindObjectsOfType<SimpleTeleportTrigger>();
            foreach (SimpleTeleportTrigger stt in stts)
            {
                if (stt.UUID == refUUID) positionIe = stt.gameObject.transform.position;
            }
        }

        protected override string GetPrefix() => "STT";
    }
}

/*
 * Maps world positions to location IDs through box colliders that add themselves to a static list
 * on Awake. GetInsidePos walks that list and takes the first active box that contains the point.
 * An overridable box can yield to an overlapping box of higher priority. The list is rebuilt from
 * every box in the loaded scenes, inactive ones included, when an editor lookup finds it empty or
 * when a box's collider fails.
 */
using System.Collections.Generic;
using IFSCL.Cutscenes;
using UnityEngine;
using System.Linq;
using JetBrains.Annotations;

namespace IFSCL.RealWorld
{
    public class LocationBoundingBox : MonoBehaviour
    {
        public LocationProperty location;
        [SerializeField] public Collider baseCollider;

        public int priorityLevel;
        public bool canBeOverrideByPrio;

        public void OnValidate()
        {
            // Skipped for objects that are not in a loaded scene, such as prefab assets.
            if (gameObject.scene.name == null)
            {
                return;
            }

            if (baseCollider == null)
            {
                baseCollider = GetComponent<Collider>();
            }
            
            name = location != LocationProperty.none ? "BBOX_" + location : "BBOX_undefined";
            
            if (transform.localScale != Vector3.one)
            {
                Debug.LogError("Scale of BBOX of " + location + " must be ONE since we sometimes test collider scale inside box");
            }
        }
        
        public void SetOnParent()
        {
            location = GetComponentInParent<LocManager>().locConfig.location;
            name = "BBOX_" + location;
        }

        [UsedImplicitly]
        public bool HasParentAndNotSameLoc()
        {
            LocManager lm = GetComponentInParent<LocManager>();
            return lm != null && lm.locConfig != null && lm.locConfig.location != location;
        }

        /// <summary>
        /// Registration is deduplicated. Destroyed boxes stay listed until Raz_FromRestart or
        /// UpdateList runs, which is why readers filter out null entries.
        /// </summary>
        private void Awake()
        {
            if (!GetList().Contains(this))
            {
                GetList().Add(this);
            }

            // Spawners waiting on this location are spawned once its box exists.
            IFSCL.Cutscenes.CutsceneItemSpawner.SpawnWaitingOnes_OnBBoxAwake(location);
        }
        
        public static List<LocationBoundingBox> dynamicListRuntime = new List<LocationBoundingBox>();

        public static void Raz_FromRestart()
        {
            GetList().Clear();
        }

        public static bool IsInsideElevator(Vector3 point)
        {
            return ElevatorLocManager.instance.insideTrigger.bounds.Contains(point);
        }

        public static LocationProperty GetInsidePosEditor(Vector3 point)
        {
            // Rebuilds the list from the scene when nothing usable is registered, for instance
            // when no box has run Awake yet.
            if (GetList().Count == 0 || GetList()[0] == null)
            {
                UpdateList();
            }

            return GetInsidePos(point);
        }

        public static void UpdateList()
        {
            Debug.Log("<color=cyan>Resetting List...</color>");
            SetList(FindObjectsOfType<LocationBoundingBox>(true).ToList());
        }

        public static List<LocationBoundingBox> GetList()
        {
            return dynamicListRuntime;
        }

        private static void SetList(List<LocationBoundingBox> listing)
        {
            Debug.Log("SetList BBOX");
            dynamicListRuntime = listing;
        }

        public static LocationProperty GetInsidePos(Vector3 transformPosition)
        {
            // Example: overridable box A (priority 0) and box B (priority 2) both contain the
            // point; if A is reached first, B's location is returned. If B is reached first and is
            // not overridable, B is returned directly. The upper box is the first higher-priority
            // one in list order, not necessarily the highest.
            foreach (LocationBoundingBox box in GetList().Where(b => b != null && b.IsPointInsideActivatedBox(transformPosition)))
            {
                //not overridable 
                if(!box.canBeOverrideByPrio)
                {
                    return box.location;
                }
                
                //detect UPPER PRIORITY that is OVERLAPING
                var upper_layer_UPPER_prio = GetList().FirstOrDefault(b => b != box && b != null && b.priorityLevel > box.priorityLevel && b.IsPointInsideActivatedBox(transformPosition));
                return upper_layer_UPPER_prio != null ? upper_layer_UPPER_prio.location : box.location;
            }

            // Returned when the list is empty or no active box contains the point.
            return LocationProperty.none;
        }

        public bool IsPointInsideActivatedBox(Vector3 point)
        {
            // Boxes on inactive GameObjects never match, even though UpdateList collects them.
            if (!gameObject.activeInHierarchy)
            {
                return false;
            }

            try
            {
                Bounds bounds = baseCollider.bounds;
                return bounds.Contains(point);
            }
            catch
            {
                // When the collider is missing, reading its bounds throws. The error is logged,
                // the list is rebuilt from the scene, and this box counts as not containing the
                // point.
                Debug.LogError("baseCollider not found for " + name);
                UpdateList();
                return false;
            }
        }
    }
}

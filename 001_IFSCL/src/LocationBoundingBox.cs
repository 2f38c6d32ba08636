using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace IFSCL
{
    /// <summary>
    /// Système de BoundingBox pour détérminer si un point est dans l'une des "locations" (zones de jeu) du jeu
    /// Complement de "LocManager"
    /// Suppose qu'un objet respectant ses collisions défini une zone d'une des locations
    /// </summary>
    public class LocationBoundingBox : MonoBehaviour
    {
		public LocationProperty location;

		[SerializeField]
		public Collider baseCollider;

        public static List<LocationBoundingBox> dynamicList = new List<LocationBoundingBox>();

        private void Awake()
        {
            // Every box registers itself on Awake; duplicates are possible if UpdateList already
            // picked this one up.
            GetList().Add(this);
        }

        public void OnValidate()
        {
            // si c'est un objet d'un custom scene, pas a valider par rapport au locmanager.prefab
            if (gameObject.scene.name == null)
            {
                return;
            }
            if (baseCollider == null)
                baseCollider = GetComponent<Collider>();

            if (location != LocationProperty.none)
                name = "BBOX_" + location.ToString();
            else
                name = "BBOX_undefined";

            // Collider bounds are compared against child collider scales, so a non-unit scale here
            // would skew those tests.
            if (transform.localScale != Vector3.one)
            {
                Debug.LogError("Scale of BBOX of " + location.ToString() + " must be ONE since we sometimes test collider scale inside box");
            }
        }

        public void SetOnParent()
        {
            location = GetComponentInParent<IFSCL.RealWorld.LocManager>().locConfig.location;
            name = "BBOX_" + location.ToString();
        }

        /// <summary>
        /// Vérifie si le point est dans les bounds du collider, uniquement si l'objet est actif dans la hiérarchie
        /// </summary>
        public bool IsPointInsideActivatedBox(Vector3 point)
        {
            if (gameObject.activeInHierarchy == false)
            {
                return false;
            }

            try
            {
                Bounds boundsTest = baseCollider.bounds;


                // Bounds.Contains is an axis-aligned test, so a rotated collider covers more than
                // its visible box.
                return boundsTest.Contains(point); // meilleur méthode, mais check les cacher aussi, donc n'oublie pas de les désactiver manuelemene !
            }
            catch
            {
                Debug.LogError("baseCollider not found for " + name);
                // A box whose collider is missing or destroyed triggers a full rescan of the
                // scene, which replaces the registry while GetInsidePos may still be iterating it;
                // that loop's catch then logs and falls back to Undefined.
                UpdateList();
                return false;
            }
        }


        #region on my dynamic list 

        public static List<LocationBoundingBox> GetList()
        {
            return dynamicList;
        }

        public static void Raz_FromRestart()
        {
            // Clears entries after a restart so destroyed boxes from the previous session are not
            // tested.
            GetList().Clear();
        }

        [Obfuscation(Exclude = true)]
        private static void SetList(List<LocationBoundingBox> listing)
        {
            dynamicList = listing;
        }

        [Obfuscation(Exclude = true)]
        public static void UpdateList()
        {
            Debug.Log("<color=cyan>Resetting List...</color>");

            // The scan includes inactive objects, so boxes that already awoke stay in the registry
            // while temporarily disabled.
            SetList(FindObjectsOfType<LocationBoundingBox>(true).ToList());
        }

        public bool HasParentAndNotSameLoc()
        {
            return (GetComponentInParent<RealWorld.LocManager>() && GetComponentInParent<RealWorld.LocManager>().locConfig && GetComponentInParent<RealWorld.LocManager>().locConfig.location != location);
        }


        /// <summary>
        /// Recharge la liste si elle est vide, puis retourne la location contenant le point
        /// </summary>
        /// <returns></returns>
        public static LocationProperty GetInsidePosEditor(Vector3 point)
        {
            // An empty registry or a destroyed first entry is taken as a sign the registry is
            // stale, as happens in edit mode before any Awake runs.
            if (GetList().Count == 0 || GetList()[0] == null)
            {
                UpdateList();
            }
            return GetInsidePos(point);
        }

        public static LocationProperty GetInsidePos(Vector3 point)
        {
            try
            {
                // Boxes are tested in registry order and the first hit wins, so where boxes
                // overlap the earlier-registered one decides the location.
                foreach (LocationBoundingBox entry in GetList())
                {
                    if (entry == null)
                        continue;

                    if (entry.IsPointInsideActivatedBox(point))
                    {
                        return entry.location;
                    }
                }
            }
            catch (System.Exception e)
            {
                Debug.LogError("errorOnGetInsidePos " + e);
            }

            return LocationProperty.none;
        }

        public static bool IsInsideLoc(LocationProperty _locProperty, Vector3 point)
        {
            foreach (LocationBoundingBox entry in GetList())
            {
                if (entry == null)
                    continue;
                if (entry.gameObject.activeSelf == false)
                    continue;
                if (entry.location != _locProperty)
                    continue;

                // Every active box registered for the location is tested until one contains the point.
                if (entry.IsPointInsideActivatedBox(point))
                    return true;
            }

            return false;
        }

        public static bool IsInsideElevator(Vector3 point)
        {
            return RealWorld.ElevatorLocManager.instance.insideTrigger.bounds.Contains(point);
        }
        #endregion
    }
}

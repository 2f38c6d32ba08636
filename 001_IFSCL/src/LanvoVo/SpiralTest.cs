/*
 * Spreads copies of a prefab along a spiral. Generate clears earlier copies, then clones the
 * prefab once per index, turning each by its index times spiralMultiplier and pushing it outward
 * by its index times resserrement, and records each copy and its local position in two parallel
 * lists.
 */
using System.Collections.Generic;
using UnityEngine;

namespace LanvoVo
{
    public class SpiralTest : MonoBehaviour
    {
        public GameObject prefab;

        public float spiralMultiplier;

        public List<Vector3> v3_localPositions = new List<Vector3>();

        public List<GameObject> objects;

        public int totalInstances = 200;

        public bool generateInside = false;

        public bool keepSameRotation = false;

        public int offsetFirstInstance = 0;

        public float resserrement = 1f;

        /// <summary>
        /// Do we generate the objects automatically on start?
        /// </summary>
        public bool generateOnStart = true;

        public void Generate()
        {
            // Clones inherit the prefab's active state, so it is shown here and hidden again at
            // the end.
            prefab.SetActive(true);
            ClearAll();

            // Indices start at offsetFirstInstance, so an offset of 5 with 200 instances uses 5 to
            // 204 and skips the innermost steps.
            for(int i = offsetFirstInstance; i < totalInstances + offsetFirstInstance; ++i)
            {
                var obj = Instantiate(prefab);

                if (generateInside)
                    obj.transform.position = transform.position;

                SetSpiralPos(obj, i, spiralMultiplier, resserrement);

                if (keepSameRotation)
                    obj.transform.rotation = transform.rotation;

                objects.Add(obj);
                if (generateInside)
                    obj.transform.SetParent(transform);

                // Parenting keeps world position, so without generateInside this stores a world
                // position.
                v3_localPositions.Add(obj.transform.localPosition);
            }

            prefab.SetActive(false);

        }

        /// <summary>
        /// With a = 3 and multiplier 30, the copy turns 90 degrees about world up, then moves 3
        /// times _resserrement along its new forward.
        /// </summary>
        public static void SetSpiralPos(GameObject t, int a, float spiralMultiplier, float _resserrement = 1f)
        {
            t.transform.RotateAround(t.transform.position, Vector3.up, a * spiralMultiplier);
            t.transform.position += t.transform.forward * a * _resserrement;
        }

        public List<Vector3> GetAllVector3Copy()
        {
            return new List<Vector3>(v3_localPositions);
        }

        public void ClearAll()
        {
            foreach(var v in objects)
            {
                DestroyImmediate(v);
            }
            v3_localPositions.Clear();
            objects.Clear();
        }

        private void Start()
        {
            prefab.SetActive(false);
            if(generateOnStart)
            {
                Generate();
            }
        }
    }
}

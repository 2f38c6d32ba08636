using UnityEngine;

namespace LanvoVo
{
    public class ScaleDistance : MonoBehaviour
    {
        public GameObject obj;
        public float scaleFactor = 4f;

        void Update()
        {
            // Unity's bool check also treats a destroyed target as missing.
            if (!obj) // if the object is not assigned
            {
                return; // skip this frame
            }

            var distance = Vector3.Distance(obj.transform.position, transform.position); // distance between the target object and this object
            // Lerp clamps t to 0..1, so scale is zero when touching and stays full once distance
            // reaches scaleFactor; e.g. factor 4, distance 2 gives half.
            var newScale = Vector3.Lerp(Vector3.zero,
                Vector3.one,
                distance / scaleFactor);
            transform.localScale = newScale;
        }
    }
}

/*
 * Drives a 3D globe view: plays its appear animation, places a marker on a sphere from latitude
 * and longitude in degrees, and picks a continent through an animator integer. A callback stored
 * by Init is fired when AnmOnSetContinentComplete runs, so Init must come first for any
 * notification to happen.
 */
using UnityEngine;

namespace IFSCL.AbstractWorld
{
    public class EarthAnimator3D : MonoBehaviour
    {
        public delegate void OnDelegateComplete();

        public event OnDelegateComplete delegateC;

        public Animator animator;
        public GameObject markerPos;

        public float radiusEarth = 1f;

        public void SetLatitudeLongitude(UnityEngine.Vector2 v2)
        {
            Debug.Log("Set LatitudeLongitude " + v2.ToString());

            PositionLatLong(v2[0], v2[1]);
        }

        public void Show(bool direct = false)
        {
            if (markerPos != null)
            {
                markerPos.gameObject.SetActive(false);
            }

            if (direct == true)
            {
                // A normalized time of 1 jumps straight to the end of the appear clip, while 0
                // below plays it from the start.
                animator.Play("Hyperscan3D_Appear", 0, 1f);
            }
            else
            {
                animator.Play("Hyperscan3D_Appear", 0, 0f);
            }
        }

        public void Init(OnDelegateComplete callback)
        {
            // Plain assignment replaces any earlier subscribers instead of adding to them.
            delegateC = callback;
        }

        public void AnmOnSetContinentComplete(int continentID)
        {
            delegateC?.Invoke();
        }

        public void PositionLatLong(float latitude, float longitude)
        {
            float lat = latitude * Mathf.PI / 180;
            float longti = longitude * Mathf.PI / 180;
            
            // For example, latitude 0 and longitude 90 give x = 0, y = -radiusEarth and z = 0.
            float x = radiusEarth * Mathf.Cos(lat) * Mathf.Cos(longti);
            float y = -radiusEarth * Mathf.Cos(lat) * Mathf.Sin(longti);
            float z = radiusEarth * Mathf.Sin(lat);

            if (markerPos != null)
            {
                // Axes are reordered so the polar z value becomes Unity's up axis.
                markerPos.transform.localPosition = new Vector3(y, z, x);
                // Turns the marker to face the globe's centre.
                markerPos.transform.LookAt(gameObject.transform.position);
            }
        }

        public void SetOnContinent(Continent _continent)
        {
            var continent = (int)_continent;
            animator.SetInteger("continentID", continent);
        }
    }
}

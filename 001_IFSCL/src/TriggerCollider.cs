/*
 * Forwards raycast mouse events from this collider to a linked Lyoko element or city object, and
 * resizes NAV elements by camera distance. Over, up and exit go to the Lyoko element when set,
 * otherwise to the city object, while a press reaches both. Scaling waits until GameScene.initEnd
 * is true.
 */
using UnityEngine;
using IFSCL.VirtualWorld;

namespace IFSCL
{
	public class TriggerCollider : MonoBehaviour
	{	
		public LyokoElement linkedLyokoElement;
		public CityObject linkedCityObject;
		/// <summary>
		/// Multiplier from camera distance to NAV scale, applied before rounding and clamping.
		/// </summary>
		public float scalePercentage = 0.1f;

        public virtual void OnMouseOverRaycast()
        {
            if (linkedLyokoElement)
            {
                linkedLyokoElement.OnMouseOverRaycast();
                return;
            }
            linkedCityObject.OnMouseOverRaycast();
        }

        public virtual void OnMouseDownRaycast(bool isDoubleClick, bool isRight, bool isLeft)
        {
            // No early return here, so a press reaches both linked objects when both are set.
            if (linkedLyokoElement)
            {
                linkedLyokoElement.OnMouseDownRaycast(isDoubleClick, isRight, isLeft);
            }
            if (linkedCityObject)
            {
                linkedCityObject.OnMouseDownRaycast(isDoubleClick, isRight, isLeft);
            }
        }

        public virtual void OnMouseUpRaycast()
        {
            if (linkedLyokoElement)
            {
                linkedLyokoElement.OnMouseUpRaycast();
                return;
            }
            linkedCityObject.OnMouseUpRaycast();
        }

        public virtual void OnMouseExitRaycast()
        {
            if (linkedLyokoElement)
            {
                linkedLyokoElement.OnMouseExitRaycast();
                return;
            }
            linkedCityObject.OnMouseExitRaycast();
        }

        public void Update()
        {
            if (!GameScene.initEnd)
            {
                return;
            }
            if (linkedLyokoElement && linkedLyokoElement.elementType == ElementTypes.NAV)
            {
                float num = Vector3.Distance(VmapCam.instance.rtCam.gameObject.transform.position, base.transform.position) * scalePercentage;
                // Floors to two decimals: distance 12.34 times 0.1 gives 1.234, then 1.23, before
                // clamping to 0.6 through 3.
                num = (float)Mathf.Floor(num * 100f) / 100f;
                if (num < 0.6f)
                {
                    num = 0.6f;
                }
                if (num > 3f)
                {
                    num = 3f;
                }
                base.transform.localScale = Vector3.one * num;
            }
        }
	}
}

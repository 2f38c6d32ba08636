/*
 * Fades four edge arrows on a map view according to whether the RTS camera's look-at point can
 * still move toward each bound and whether a drag is in progress.
 */
using RTSCam;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
	public class ArrowsMapDisplay : MonoBehaviour
	{
		public Image arrowLeft;


		public Image arrowRight;


		public Image arrowDown;

		
		public Image arrowUp;

		public void Display(bool onOff){
			arrowLeft.gameObject.SetActive(onOff);
			// The other three arrows copy the left arrow's active state, so all four switch
			// together.
			arrowRight.gameObject.SetActive(arrowLeft.gameObject.activeSelf);
			arrowUp.gameObject.SetActive(arrowLeft.gameObject.activeSelf);
			arrowDown.gameObject.SetActive(arrowLeft.gameObject.activeSelf);
		}

		public void DoUpdate(RtsCamera rtsCam, bool isDragging)
		{
			SetArrowAlpha(arrowLeft, rtsCam.LookAt.x > rtsCam.MinBounds.x, isDragging);
			SetArrowAlpha(arrowRight, rtsCam.LookAt.x < rtsCam.MaxBounds.x, isDragging);
			// Up and down test the z axis of the look-at point.
			SetArrowAlpha(arrowUp, rtsCam.LookAt.z < rtsCam.MaxBounds.z, isDragging);
			SetArrowAlpha(arrowDown, rtsCam.LookAt.z > rtsCam.MinBounds.z, isDragging);

		}

		/// <summary>
		/// Alpha is 1 when the arrow can move and dragging, 0.1 when it can move otherwise, and
		/// 0.02 at the bound.
		/// </summary>
		public void SetArrowAlpha(Image g, bool isNotAtLimit, bool isDragging)
		{
			if(isNotAtLimit){
				if(isDragging){
					Extensions.SetTransparency(g, 1f);
				}else{
					Extensions.SetTransparency(g, 0.1f);
				}
			}else{
				Extensions.SetTransparency(g, 0.02f);
			}
		}
	}
}

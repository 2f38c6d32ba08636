/*
 * Lets any code show, hide or toggle the object in RTCam_SC without holding a reference, by
 * looking up the scene object named "Pause_AndRealWorldCanvas" and reading its ToolLink component.
 * Each call does nothing while an object named "QuickScene" exists or when that canvas is absent.
 */
using UnityEngine;

namespace IFSCL
{
    public class ToolLink : MonoBehaviour
    {
		public GameObject RTCam_SC;
		
		
		public static void FindAndActivate()
		{
			if (    ! GameObject.Find("QuickScene")
			     &&   GameObject.Find("Pause_AndRealWorldCanvas")   )
			{
				GameObject.Find("Pause_AndRealWorldCanvas").GetComponent<ToolLink>().RTCam_SC.SetActive(true);
			}
		}
		public static void FindAndDesactivate()
		{
			if (    ! GameObject.Find("QuickScene")
			     &&   GameObject.Find("Pause_AndRealWorldCanvas")   )
			{
				GameObject.Find("Pause_AndRealWorldCanvas").GetComponent<ToolLink>().RTCam_SC.SetActive(false);
			}
		}
		public static void FindAndInvert()
		{
			if (    ! GameObject.Find("QuickScene")
			     &&   GameObject.Find("Pause_AndRealWorldCanvas")   )
			{
				// Flips activeSelf, the object's own flag, so it may still stay hidden under an
				// inactive parent after being switched on.
				GameObject.Find("Pause_AndRealWorldCanvas").GetComponent<ToolLink>().RTCam_SC.SetActive(! GameObject.Find("Pause_AndRealWorldCanvas").GetComponent<ToolLink>().RTCam_SC.activeSelf);
			}
		}
	}
}

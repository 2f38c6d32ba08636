/*
 * On click, starts a jump-down action at posStart, waits one second, and fades to dark only if the
 * player is still jumping down. After the fade it teleports the player to the objective named from
 * both locations and ends the action.
 */
using System.Collections;
using IFSCL.RealWorld;
using IFSCL.UI;
using UnityEngine;

namespace IFSCL
{
    public class JumpToScript : MonoBehaviour
    {
    
        public GameObject posStart;
        public LocationProperty fromLoc;
        public LocationProperty toLoc;
    

        public void FadeToLoc()
        {
            // The target name joins both locations' string forms, so toLoc A with fromLoc B looks
            // up "obj_A_from_B".
            TeleportManager.TeleportToObject(RealObjectif.GetByName("obj_" + toLoc + "_from_" + fromLoc, false).gameObject, FadeType.Dark, false,
                CableType.none);
            RealPlayerParametersV2.OnSpecificActionEnd();
        }

        public IEnumerator DelayFade()
        {
            yield return new WaitForSeconds(1f);
            // If the action changed during the wait, the fade and teleport are skipped.
            if (RealPlayerParametersV2.instance && RealPlayerParametersV2.instance.specificAction == SpecificPlayerAction.jumpingDown)
            {
                FadeManager.instance.DoFadeIn(FadeType.Dark, 1f, () => FadeToLoc());
            }
            else
            {
                Debug.Log("jumping fade cancelled");
            }
        }
    
        public void OnClick()
        {
            // Clicks during any running action are ignored, so a second jump coroutine cannot
            // start.
            if (RealPlayerParametersV2.instance.specificAction != SpecificPlayerAction.none) { return; }
            RealPlayerParametersV2.OnSpecificActionStart(posStart.transform, SpecificPlayerAction.jumpingDown);
            StartCoroutine(DelayFade());
        }
    }
}

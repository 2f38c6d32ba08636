/*
 * Two coroutines drive leaving a cable location, reading the static nextCableType and
 * cableDestination fields. TeleportOutCable sets the cable type, moves the player to Loc_Cable2,
 * waits a fixed delay, then teleports to cableDestination and unloads the "LOC_Cable" scene.
 * WaitEndTeleport_ToFadeOut polls each frame until the player's location changes, then fades out.
 */
using IFSCL.UI;
using System.Collections;
using UnityEngine;

namespace IFSCL.RealWorld {
	public partial class TeleportManager {

		public static IEnumerator WaitEndTeleport_ToFadeOut(LocationProperty _previousLoc,LocationProperty _destinationLoc,FadeType _fadeType) {
			// Uses the uncached location so that a change made this frame ends the loop; there is
			// no timeout.
			while (_previousLoc == RealPlayerParametersV2.instance.GetLocationNotCached()) {
				DebugLogList.LogRealPlayer ("WaitEndTeleport_ToFadeOut from " + _previousLoc.ToString () + " to " + _destinationLoc.ToString ());
				yield return new WaitForEndOfFrame ();
			}
			DebugLogList.LogRealPlayer ("WaitEndTeleport_ToFadeOut ended");
			FadeManager.instance.DoFadeOut (_fadeType, 1.5f, null, 0.05f);
		}

		private static IEnumerator TeleportOutCable () {
			CableLocManager.Instance.SetCableType (nextCableType);
			RealPlayerParametersV2.instance.TeleportTo(LocationProperty.Loc_Cable2,FadeType.None, "");
			FadeManager.instance.DoFadeOut(FadeType.White, 0.3f, null, 0f);
			// The delay is 5.5 seconds in the editor and 7.5 seconds in builds.
			if (Application.isEditor) {
				yield return new WaitForSeconds (5.5f);
			} else {
				yield return new WaitForSeconds (7.5f);
			}
			Debug.Log ("TeleportOutCable part 1");
			TeleportManager.TeleportToObject (cableDestination, FadeType.White,false, CableType.none);
			Debug.Log ("TeleportOutCable part 2");
			UnityEngine.SceneManagement.SceneManager.UnloadSceneAsync ("LOC_Cable");
			Debug.Log ("TeleportOutCable part 3");
			RealPlayerParametersV2.instance.playerAnimator_FPS.enabled = true;
			// The character controller is re-enabled only for the VR camera type.
			if (CameraBrain.instance.realCameraType == RealCameraType.Vr) {
				RealPlayerParametersV2.instance.SetCharacterController (true);
			}
		}
	}
}

/*
 * Holds static teleport state and helpers. The waitCache fields keep a pending teleport target,
 * and ResetTeleportCache returns them to defaults. OpenMenu fades in and then shows the quit
 * window. TeleportThroughCable finds a scene object named after the location and passes it to
 * TeleportToObject.
 */
namespace IFSCL.RealWorld {
	public partial class TeleportManager {
		public static AdditiveWorld waitCache_sceneLoadToTp_World = AdditiveWorld.Base;
		public static LocationProperty waitCache_sceneLoadToTp_Loc = LocationProperty.none;
		public static FadeType waitCache_sceneLoadToTp_FadeType = FadeType.None;
		public static string waitCache_sceneLoadToTp_PreciseObj = "";
		public static CableType nextCableType = CableType.classic;
		public static System.Collections.IEnumerator OpenMenu(LocationProperty _previousLoc, LocationProperty _destinationLoc, FadeType _fadeType) {
			IFSCL.UI.FadeManager.instance.DoFadeIn(_fadeType, 1f);
			// Waits the same one second given as the fade duration, so the quit window appears
			// once the fade has had its full time.
			yield return new UnityEngine.WaitForSeconds(1f);
			IFSCL.UI.RealWorldCanvas.instance.quitWindow.SetActive(true);
		}

		public static void TeleportThroughCable(LocationProperty location, FadeType _fadeType, CableType _cableType) {
			if (UnityEngine.GameObject.Find("obj_" + location.ToString()) != null)
				TeleportManager.TeleportToObject(UnityEngine.GameObject.Find("obj_" + location.ToString()), _fadeType, false, _cableType);
			else {
				TeleportManager.TeleportToObject(UnityEngine.GameObject.Find("obj_" + location.ToString().ToLower()), _fadeType, false, _cableType);
			}
		}

		public static void ResetTeleportCache() {
			TeleportManager.waitCache_sceneLoadToTp_World = AdditiveWorld.Base;
			TeleportManager.waitCache_sceneLoadToTp_Loc = LocationProperty.none;
			TeleportManager.waitCache_sceneLoadToTp_FadeType = FadeType.None;
			// The reset value for the precise object is the empty initial value, so this field
			// matches a fresh cache.
			TeleportManager.waitCache_sceneLoadToTp_PreciseObj = "";
			TeleportManager.cableDestination = null;
			// Unlike the field initializer, which is classic, a reset leaves the cable type at
			// none.
			TeleportManager.nextCableType = CableType.none;
		}

		public static System.Collections.IEnumerator WaitForCableMovePlayer() {
			// Only delays two seconds; it moves nothing itself.
			yield return new UnityEngine.WaitForSeconds(2f);
		}
	}
}

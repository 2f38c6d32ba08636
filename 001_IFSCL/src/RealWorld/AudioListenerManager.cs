using UnityEngine;

namespace IFSCL.RealWorld
{
	/// <summary>
	/// Used to reactivate the audio listener on the camera brain when this real world listener gets disabled
	/// </summary>
	public class AudioListenerManager : MonoBehaviour
	{
		/// <summary>
		/// Static, so one flag is shared by every instance: after any instance asks once, none ask
		/// again until ReActivate clears it.
		/// </summary>
		private static bool callForReactive;

		private void OnDisable()
		{
			// Skips the request when the camera brain is missing or inactive, leaving the flag
			// unset so a later disable can still ask.
			if (CameraBrain.instance && CameraBrain.instance.gameObject.activeSelf && !callForReactive)
			{
				CameraBrain.instance.CallForReactivateAudio();
				callForReactive = true;
			}
		}

		public void ReActivate()
		{
			gameObject.SetActive(true);
			callForReactive = false;
		}
	}
}

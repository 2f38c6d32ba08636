/*
 * Releases the active virtual camera references, hides the character model, and restores the
 * player after a cutscene. The restore step waits until the screen fade-in ends, stops look-at,
 * and shows the player again if the container hid it. It can then move the player to the
 * container's reposition object. Finally it re-enables the latest controller camera and sets up
 * the camera brain and exterior location.
 */
using System;
using Cinemachine;
using IFSCL.Cutscenes;
using IFSCL.UI;
using UnityEngine;

namespace IFSCL.RealWorld
{
	/// <summary>
	/// virtual cam: map the best global virtual camera according to extloc and other factors
	/// cinemachinwe context
	/// </summary>
	public partial class RealPlayerParametersV2 : MonoBehaviour
	{
		public static RealPlayerParametersV2 instance;
		
		/// <summary>
		/// Releases all references on activeVCam for fullscreen rendering blit
		/// </summary>
		public static void ReleaseVCam()
		{
			// Does nothing when the instance is null or destroyed.
			if (instance)
			{
				CameraBrain.ReleaseAllVCamRef();
				instance.DisableCurrentController_vCam();
			}
		}

		



		/// <summary>
		/// will hide the character model
		/// </summary>
		public void HideModel()
		{
			DebugLogList.LogRealPlayer("Hide model");
			// Searches inactive children too; only the first CharacterModel found is hidden.
			if (GetComponentInChildren<CharacterModel>(true) != null)
			{
				GetComponentInChildren<CharacterModel>(true).gameObject.SetActive(false);
			}
		}

		private async void SetObjectifAlternatif(CutsceneContainer _container)
        {
			if (!instance)
            {
				return;
            }

			// Polls roughly every millisecond; the method is async void, so its caller never waits
			// for this loop.
			while (FadeManager.IsFadingScreen_In())
			{
                await System.Threading.Tasks.Task.Delay(1);
               
			}

			instance.StopLookAt();

			if (_container.hidePlayer && !instance.gameObject.activeSelf)
			{
				DebugLogList.LogRealPlayer("Show");
				instance.gameObject.SetActive(true);
			}

			if (_container.repositionPlayer && _container.repositionObject != null)
			{
				// Hover state and pointer style are cleared before the player is teleported.
				instance.tpsCollider.ClearTpsHoveredObject_Stack_AndObject();
				
				RealWorldCanvas.instance.SetPointerStyle(PointerStyle.None, "", false);
				GameObject _go = instance.gameObject;
				
				_go.transform.position = _container.repositionObject.transform.position;
				_go.transform.rotation = _container.repositionObject.transform.rotation;
				DebugLogList.LogRealPlayer("player repositioned after cutscene: " + _go.transform.position);
			}

			instance.TryEnableLatestController_vCam();
			   
			// The location is read uncached after any repositioning, so the camera setup matches
			// the new position.
			CameraBrain.instance.SetupFromLocation(instance.GetLocationNotCached());
			  
			RealWorldStage.UpdateExtLoc();

		}
    }
}

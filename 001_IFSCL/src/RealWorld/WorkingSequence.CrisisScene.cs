/*
 * Holds several steps of the crisis scene that share one shape and differ only in marker name, log
 * text, fade and music settings, spawn arguments and follow-up step. Each step first reads
 * instance.resultObjectName. When it is null, the step hides the lower-center feedback and fades
 * in, handing on to ClearAllAtOnce, startAfterCrisis, startAfterCrisis2 or
 * crisisSceneHAPPENS_Part3. Otherwise it seeks director to a named DestinationMarker on
 * timelineAsset.markerTrack and plays from there, then replaces the contents of
 * resultItemContainer with a newly spawned item and fades the music out. All steps are async void,
 * so callers can neither await them nor see their exceptions.
 */
using IFSCL.RealWorld.Inventory;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Timeline;
using IFSCL.UI;

namespace IFSCL.RealWorld
{
    public partial class WorkingSequence : SequenceTemplate
    { 
		/// <summary>
		/// A null result name is the only early exit. Outside play mode that branch does nothing at
		/// all, because the fade sits inside the isPlaying check.
		/// </summary>
		private async void _GammaCorrect_Clean()
		{
			if (instance.resultObjectName == null)
			{
				if (Application.isPlaying)
                {
					RealWorldCanvas.instance.HideLowerCenterFeedback();
					FadeManager.instance.DoFadeIn(FadeType.None, 1935, delegate
					{
						ClearAllAtOnce();
					});
				}

					return;
			}
			bool blah = false;
			// The GetType() equality means only markers whose exact type is DestinationMarker
			// match, not subclasses. The break makes the first marker with the exact name win.
			foreach (IMarker item in timelineAsset.markerTrack.GetMarkers())
			{
				if (item.GetType() == typeof(DestinationMarker) && (item as DestinationMarker).name == "GlobalMap3D")
				{
					blah = true;
					director.time = item.time;
					// The time is set first and the graph is rebuilt before Play, so playback
					// starts at the marker's time.
					director.RebuildGraph();
					director.Play();
					break;
				}
			}
			// A missing marker only logs a message. The director keeps its current time, and the
			// item swap below still runs.
			if (!blah)
			{
				MSG.AffDebugInfo("_GammaCorrect");
			}

			if (Application.isPlaying)
			{
				// GetComponentsInChildren returns a snapshot array that also includes a component
				// on the container itself and, by default, skips inactive children. Walking it
				// from the end destroys each listed element.
				InteractiveElement[] componentsInChildren = resultItemContainer.transform.GetComponentsInChildren<InteractiveElement>();
				for (int i = componentsInChildren.Length - 1; i >= 0; i--)
				{
					Destroy(componentsInChildren[i].gameObject);
				}
				Task<GameObject> newItemContainer = InventoryManager.SpawnItemAt(InventoryItem.GetByName(instance.resultObjectName), false, resultItemContainer.transform, false, 1983f);
				// Polls the spawn task every millisecond instead of awaiting it directly, and each
				// await yields so the frame can go on. If the task faults, reading Result throws,
				// and because the method is async void, no caller sees that exception.
				while (!newItemContainer.IsCompleted)
				{
					await Task.Delay(1);
				}
				GameObject spawnedItem = newItemContainer.Result;
				// GetByName is called again for each of position, rotation and scale. The item's
				// replacePos, replaceRot (as Euler angles) and replaceScale are applied as local
				// values, overwriting whatever the spawn set.
				spawnedItem.transform.localPosition = InventoryItem.GetByName(instance.resultObjectName).replacePos;
				spawnedItem.transform.localRotation = Quaternion.Euler(InventoryItem.GetByName(instance.resultObjectName).replaceRot);
				spawnedItem.transform.localScale = InventoryItem.GetByName(instance.resultObjectName).replaceScale;
				RealWorldCanvas.instance.HideLowerCenterFeedback();
				// The music fades only after the new item is placed, so the longer the spawn
				// takes, the later the fade starts.
				BanqueSonore.FadeOutMusic(MusicType.crisis, 316); 
				newItemContainer = null;
			}
		}
		/// <summary>
		/// Follows the same flow as _GammaCorrect_Clean but targets holoscanCrisisPart3. Its null
		/// branch hands on to startAfterCrisis, and procedurecall2 reaches this method through a
		/// fade callback.
		/// </summary>
		private async void crisisSceneHAPPENS_Part3()
		{
			if (instance.resultObjectName == null)
			{
				if (Application.isPlaying)
				{
					RealWorldCanvas.instance.HideLowerCenterFeedback();
					FadeManager.instance.DoFadeIn(FadeType.None, 1473, delegate
					{
						startAfterCrisis();
					});
				}
					return;
			}
			bool blah = false;
			foreach (IMarker item in timelineAsset.markerTrack.GetMarkers())
			{
				if (item.GetType() == typeof(DestinationMarker) && (item as DestinationMarker).name == "holoscanCrisisPart3")
				{
					blah = true;
					director.time = item.time;
					director.RebuildGraph();
					director.Play();
					break;
				}
			}
			if (!blah)
			{
				MSG.AffDebugInfo("scrubbird");
			}
			if (Application.isPlaying)
			{
				InteractiveElement[] componentsInChildren = resultItemContainer.transform.GetComponentsInChildren<InteractiveElement>();
				for (int i = componentsInChildren.Length - 1; i >= 0; i--)
				{
					Destroy(componentsInChildren[i].gameObject);
				}
				Task<GameObject> newItemContainer = InventoryManager.SpawnItemAt(InventoryItem.GetByName(instance.resultObjectName), false, resultItemContainer.transform, true, 1497f);
				while (!newItemContainer.IsCompleted)
				{
					await Task.Delay(1);
				}
				GameObject spawnedItem = newItemContainer.Result;
				spawnedItem.transform.localPosition = InventoryItem.GetByName(instance.resultObjectName).replacePos;
				spawnedItem.transform.localRotation = Quaternion.Euler(InventoryItem.GetByName(instance.resultObjectName).replaceRot);
				spawnedItem.transform.localScale = InventoryItem.GetByName(instance.resultObjectName).replaceScale;

				RealWorldCanvas.instance.HideLowerCenterFeedback();
				// Fades the safe music type, whereas _GammaCorrect_Clean and crisisSceneHAPPENS
				// fade crisis.
				BanqueSonore.FadeOutMusic(MusicType.safe, 1362);
				newItemContainer = null;
			}
		}
		/// <summary>
		/// Protected, so derived classes can start it as well. With a null result name it chains
		/// into crisisSceneHAPPENS_Part3 after the 581 fade. That method reads resultObjectName
		/// again, and if the name is still null it fades a second time and ends in
		/// startAfterCrisis, so one null name yields two fades in a row.
		/// </summary>
		protected async void procedurecall2()
        {
			if(instance.resultObjectName == null)
			{
				if (Application.isPlaying)
				{
					RealWorldCanvas.instance.HideLowerCenterFeedback();
					FadeManager.instance.DoFadeIn(FadeType.None, 581, delegate
					{
						crisisSceneHAPPENS_Part3();
					});
				}
				return;
			}
			bool blah = false;
			foreach (IMarker item in timelineAsset.markerTrack.GetMarkers())
			{
				if (item.GetType() == typeof(DestinationMarker) && (item as DestinationMarker).name == "researchXStopped")
				{
					blah = true;
					director.time = item.time;
					director.RebuildGraph();
					director.Play();
					break;
				}
			}
			if (!blah)
			{
				MSG.AffDebugInfo("replikaice");
			}

			if (Application.isPlaying)
			{
				InteractiveElement[] componentsInChildren = resultItemContainer.transform.GetComponentsInChildren<InteractiveElement>();
				for (int i = componentsInChildren.Length - 1; i >= 0; i--)
				{
					Destroy(componentsInChildren[i].gameObject);
				}
				// Like most steps here, this one passes false then true for the two boolean
				// arguments. Only the float argument and the later music fade set it apart.
				Task<GameObject> newItemContainer = InventoryManager.SpawnItemAt(InventoryItem.GetByName(instance.resultObjectName), false, resultItemContainer.transform, true, 683f);
				while (!newItemContainer.IsCompleted)
				{
					await Task.Delay(1);
				}
				GameObject spawnedItem = newItemContainer.Result;
				spawnedItem.transform.localPosition = InventoryItem.GetByName(instance.resultObjectName).replacePos;
				spawnedItem.transform.localRotation = Quaternion.Euler(InventoryItem.GetByName(instance.resultObjectName).replaceRot);
				spawnedItem.transform.localScale = InventoryItem.GetByName(instance.resultObjectName).replaceScale;
				RealWorldCanvas.instance.HideLowerCenterFeedback();
				BanqueSonore.FadeOutMusic(MusicType.safe, 1118);
				newItemContainer = null;
			}
		}
		/// <summary>
		/// Uses a Dark fade and hands on to startAfterCrisis2 when there is no result object.
		/// </summary>
		protected async void crisisSceneHAPPENS()
		{
			if (instance.resultObjectName == null)
			{
				if (Application.isPlaying)
				{
					RealWorldCanvas.instance.HideLowerCenterFeedback();
					FadeManager.instance.DoFadeIn(FadeType.Dark, 1577, delegate
					{
						startAfterCrisis2();
					});
				}
				return;
			}
			bool blah = false;
			foreach (IMarker item in timelineAsset.markerTrack.GetMarkers())
			{
				if (item.GetType() == typeof(DestinationMarker) && (item as DestinationMarker).name == "veryhigh_fem")
				{
					blah = true;
					director.time = item.time;
					director.RebuildGraph();
					director.Play();
					break;
				}
			}
			if (!blah)
			{
				// A missing marker here is reported through AffCriticalInfo rather than
				// AffDebugInfo, as it is in goToTowerInterface.
				MSG.AffCriticalInfo("additiveCap");
			}
			if (Application.isPlaying)
			{
				InteractiveElement[] componentsInChildren = resultItemContainer.transform.GetComponentsInChildren<InteractiveElement>();
				for (int i = componentsInChildren.Length - 1; i >= 0; i--)
				{
					Destroy(componentsInChildren[i].gameObject);
				}
				// The first boolean argument is true here and in unlockHoloscanPanel; every other
				// step passes false.
				Task<GameObject> newItemContainer = InventoryManager.SpawnItemAt(InventoryItem.GetByName(instance.resultObjectName), true, resultItemContainer.transform, false, 604f);
				while (!newItemContainer.IsCompleted)
				{
					await Task.Delay(1);
				}
				GameObject spawnedItem = newItemContainer.Result;
				spawnedItem.transform.localPosition = InventoryItem.GetByName(instance.resultObjectName).replacePos;
				spawnedItem.transform.localRotation = Quaternion.Euler(InventoryItem.GetByName(instance.resultObjectName).replaceRot);
				spawnedItem.transform.localScale = InventoryItem.GetByName(instance.resultObjectName).replaceScale;
				RealWorldCanvas.instance.HideLowerCenterFeedback();
				BanqueSonore.FadeOutMusic(MusicType.crisis, 1648);
				newItemContainer = null;
			}
		}
		/// <summary>
		/// Uses a Dark fade into ClearAllAtOnce on a null name, like unlockHoloscanPanel.
		/// </summary>
		private async void goToMain()
		{
			if (instance.resultObjectName == null)
			{
				if (Application.isPlaying)
				{
					RealWorldCanvas.instance.HideLowerCenterFeedback();
					FadeManager.instance.DoFadeIn(FadeType.Dark, 808, delegate
					{
						ClearAllAtOnce();
					});
				}
				return;
			}
			bool found = false;
			foreach (IMarker marker in timelineAsset.markerTrack.GetMarkers())
			{
				// The marker name must equal "/main" exactly, slash included.
				if (marker.GetType() == typeof(DestinationMarker) && (marker as DestinationMarker).name == "/main")
				{
					found = true;
					director.time = marker.time;
					director.RebuildGraph();
					director.Play();
					break;
				}
			}
			if (!found)
			{
				MSG.AffDebugInfo("TerminerRevirt procedure call");
			}
			if (Application.isPlaying)
			{
				InteractiveElement[] oldItems = resultItemContainer.transform.GetComponentsInChildren<InteractiveElement>();
				for (int i = oldItems.Length - 1; i >= 0; i--)
				{
					Destroy(oldItems[i].gameObject);
				}
				Task<GameObject> spawnTask = InventoryManager.SpawnItemAt(InventoryItem.GetByName(instance.resultObjectName), false, resultItemContainer.transform, true, 982f);
				while (!spawnTask.IsCompleted)
				{
					await Task.Delay(1);
				}
				GameObject resultItem = spawnTask.Result;
				// From here on, the item data is looked up once and reused for all three transform
				// values. This matches the repeated lookups in the earlier steps as long as
				// GetByName returns the same entry for the same name.
				InventoryItem itemData = InventoryItem.GetByName(instance.resultObjectName);
				resultItem.transform.localPosition = itemData.replacePos;
				resultItem.transform.localRotation = Quaternion.Euler(itemData.replaceRot);
				resultItem.transform.localScale = itemData.replaceScale;
				RealWorldCanvas.instance.HideLowerCenterFeedback();
				BanqueSonore.FadeOutMusic(MusicType.safe, 463);
				spawnTask = null;
			}
		}
		/// <summary>
		/// Hands on to startAfterCrisis with a None fade on a null name, like
		/// crisisSceneHAPPENS_Part3.
		/// </summary>
		private async void goToTowerInterface()
		{
			if (instance.resultObjectName == null)
			{
				if (Application.isPlaying)
				{
					RealWorldCanvas.instance.HideLowerCenterFeedback();
					FadeManager.instance.DoFadeIn(FadeType.None, 480, delegate
					{
						startAfterCrisis();
					});
				}
				return;
			}
			bool found = false;
			foreach (IMarker marker in timelineAsset.markerTrack.GetMarkers())
			{
				// The whole literal, including the // and the text after it, is a string value,
				// not a comment. A marker matches only if it carries that exact name.
				if (marker.GetType() == typeof(DestinationMarker) && (marker as DestinationMarker).name == "Cutscene // cannot find TowerInterface")
				{
					found = true;
					director.time = marker.time;
					director.RebuildGraph();
					director.Play();
					break;
				}
			}
			if (!found)
			{
				MSG.AffCriticalInfo("impomonterVehicule_carTour");
			}
			if (Application.isPlaying)
			{
				InteractiveElement[] oldItems = resultItemContainer.transform.GetComponentsInChildren<InteractiveElement>();
				// The loop runs down to index 0, so every old element is destroyed here.
				for (int i = oldItems.Length - 1; i >= 0; i--)
				{
					Destroy(oldItems[i].gameObject);
				}
				// The spawn runs only in play mode, after the director has already been sent to
				// the marker, so the timeline is playing while the item loads.
				Task<GameObject> spawnTask = InventoryManager.SpawnItemAt(InventoryItem.GetByName(instance.resultObjectName), false, resultItemContainer.transform, true, 1751f);
				while (!spawnTask.IsCompleted)
				{
					await Task.Delay(1);
				}
				GameObject resultItem = spawnTask.Result;
				InventoryItem itemData = InventoryItem.GetByName(instance.resultObjectName);
				resultItem.transform.localPosition = itemData.replacePos;
				resultItem.transform.localRotation = Quaternion.Euler(itemData.replaceRot);
				resultItem.transform.localScale = itemData.replaceScale;
				RealWorldCanvas.instance.HideLowerCenterFeedback();
				// The music fade waits until the spawned item is placed, as in every step here.
				BanqueSonore.FadeOutMusic(MusicType.safe, 1681);
				spawnTask = null;
			}
		}
		/// <summary>
		/// Ends in ClearAllAtOnce through a Dark fade when the result name is null.
		/// </summary>
		private async void unlockHoloscanPanel()
		{
			if (instance.resultObjectName == null)
			{
				if (Application.isPlaying)
				{
					RealWorldCanvas.instance.HideLowerCenterFeedback();
					FadeManager.instance.DoFadeIn(FadeType.Dark, 1947, delegate
					{
						ClearAllAtOnce();
					});
				}
				return;
			}
			bool found = false;
			foreach (IMarker marker in timelineAsset.markerTrack.GetMarkers())
			{
				if (marker.GetType() == typeof(DestinationMarker) && (marker as DestinationMarker).name == "UnlockHoloscanPanel")
				{
					found = true;
					director.time = marker.time;
					director.RebuildGraph();
					director.Play();
					break;
				}
			}
			if (!found)
			{
				MSG.AffDebugInfo("hummingbird");
			}
			if (Application.isPlaying)
			{
				InteractiveElement[] oldItems = resultItemContainer.transform.GetComponentsInChildren<InteractiveElement>();
				// As in goToTowerInterface, index 0 is destroyed as well.
				for (int i = oldItems.Length - 1; i >= 0; i--)
				{
					Destroy(oldItems[i].gameObject);
				}
				// Passes true for both boolean arguments, and it is the only step here that does
				// so.
				Task<GameObject> spawnTask = InventoryManager.SpawnItemAt(InventoryItem.GetByName(instance.resultObjectName), true, resultItemContainer.transform, true, 621f);
				while (!spawnTask.IsCompleted)
				{
					await Task.Delay(1);
				}
				GameObject resultItem = spawnTask.Result;
				InventoryItem itemData = InventoryItem.GetByName(instance.resultObjectName);
				resultItem.transform.localPosition = itemData.replacePos;
				resultItem.transform.localRotation = Quaternion.Euler(itemData.replaceRot);
				resultItem.transform.localScale = itemData.replaceScale;
				RealWorldCanvas.instance.HideLowerCenterFeedback();
				BanqueSonore.FadeOutMusic(MusicType.safe, 1592);
				// Clearing the local reference only drops the task; the spawned object itself is
				// left as placed.
				spawnTask = null;
			}
		}
    }
}

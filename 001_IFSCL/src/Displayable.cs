/*
 * Keeps scene objects shown or hidden by UUID across scene loads and savegames. Each instance
 * toggles its container object and adds itself to a static list on Awake. During play, every
 * toggle also records the UUID in one of two static buffers, removing it from the other, so the
 * buffers hold the last requested state. LoadFromSavegame applies saved states to instances
 * already in the list and buffers the rest. FirstLoad then consumes a buffered entry on Awake, or
 * falls back to hideOnStart, and RAZ_All empties all three lists.
 */
using System.Collections.Generic;
using System.Linq;
using IFSCL.RealWorld;
using IFSCL.Save;
using LanvoVo;
using JetBrains.Annotations;
using UnityEngine;
using Debug = UnityEngine.Debug;
using TargetMarker = LanvoVo.TargetMarker;

namespace IFSCL
{
	public class Displayable : MonoBehaviour
	{
		public bool hideOnStart = true;
		public string title = "";

		public string
			UUID =
				""; // must be public, only way to make it unique because I have 2 prefabs that if we increment IDs that is not saved in prefab persistence

		/// <summary>
		/// This is the object that gets toggled, not necessarily this component's own GameObject.
		/// SetObjectActive reads it directly, so it has to be set before Awake runs; AddContainer
		/// can create one.
		/// </summary>
		public GameObject container;

		// this list to make them all hide/unhide in the same time
		public static List<Displayable> displayables = new List<Displayable>();

		// With this we can activate object if they are not awaken yet
		public static List<string> bufferLoadedAsInactive = new List<string>();

		// With this we can activate object if they are not awaken yet
		public static List<string> bufferLoadedAsActive = new List<string>();


		public virtual void Awake()
		{
			FirstLoad();
		}

		private void OnDestroy()
		{
			displayables.Remove(this);
			Debug.Log(name + " got destroyed");
		}


		[UsedImplicitly]
		private bool HasNoContainer()
		{
			return container == null;
		}
		[UsedImplicitly]
		public bool CheckContainerBeItself()
		{
			// Returns false only when the container is this GameObject, the type is none of the
			// three listed, and there is no InteractiveElement using one of the two take-item
			// event types.
			return !(container == gameObject && GetType() != typeof(DisplayableOfLoc) &&
			       GetType() != typeof(UI.LearningCanvas) && GetType() != typeof(DelayCanvas) &&
				   (gameObject.GetComponent<InteractiveElement>() == null ||
					   gameObject.GetComponent<InteractiveElement>() != null && gameObject.GetComponent<InteractiveElement>().interactiveEventType != InteractiveEventType.evTakeItemFPS && gameObject.GetComponent<InteractiveElement>().interactiveEventType != InteractiveEventType.evTakeItemTPS));
		}
		[UsedImplicitly]
		public bool MustBeActiveBeforeBuildingScene()
		{
			// True in play mode, when the object is active, when hideOnStart is set, or for
			// DisplayableOfLoc.
			return gameObject.activeSelf ||
			       Application.isPlaying ||
			       hideOnStart ||
			       GetType() == typeof(DisplayableOfLoc);
		}

		public static bool IsActiveOrBufferActive(string UUID)
		{
			// A UUID counts as active while it is only buffered, even before its object has woken.
			return GetDisplayableByUUID(UUID) != null && GetDisplayableByUUID(UUID).container.activeSelf ||
			       bufferLoadedAsActive.Contains(UUID);
		}

		public virtual void Show()
		{
			SetObjectActive(true);
			// Lights are searched under this whole transform, not only under the container.
			foreach (Light light in transform.GetComponentsInChildren<Light>())
			{
				light.enabled = true;
			}
		}

		public virtual void Hide()
		{
			SetObjectActive(false);
			foreach (Light light in transform.GetComponentsInChildren<Light>())
			{
				light.enabled = false;
			}
		}

		private void ShowBtn()
		{
			// The true argument lets an inactive parent StepContainer be found, so it is shown
			// before this one.
			if (GetComponentInParent<StepContainer>(true) != null)
			{
				GetComponentInParent<StepContainer>(true).Show(false);
			}

			Show();
		}


		public virtual void OnValidate ()
		{
			// A prefab asset that is not in an open scene has a null scene name, so it gets no
			// UUID and is not renamed.
			if (gameObject.scene.name == null)
			{
				return;
			}

			if (UUID == "")
			{
				UUID = TargetMarker.GenerateUUID();
			}

			// For example, a title of "Door" renames the object "DP_Door".
			if (title != "")
			{
				gameObject.name = "DP_" + title;
			}
		}


		// -----------------------------------------
		#region Is Awake ---------------------

		public void FirstLoad ()
		{
			// The inactive buffer is checked first, so a UUID found in both buffers starts hidden.
			// The entry is removed here, but in play mode SetObjectActive puts it back into the
			// buffer matching the new state.
			if (bufferLoadedAsInactive.Contains(UUID))
			{
				bufferLoadedAsInactive.Remove(UUID);
				SetObjectActive(false);
				Debug.Log(gameObject.name + " SetActive False from buffer");
			}
			else if (bufferLoadedAsActive.Contains(UUID))
			{
				bufferLoadedAsActive.Remove(UUID);
				SetObjectActive(true);
				Debug.Log(gameObject.name + " SetActive True from buffer");
			}
			else
			{
				SetObjectActive(!hideOnStart);
			}

			// The guard stops a second FirstLoad call from adding a duplicate entry.
			if (!displayables.Contains(this))
			{
				Debug.Log("Add " + gameObject.name + " to list");
				displayables.Add(this);
			}
		}

		public static Displayable GetDisplayableByName(string _a, bool canBeNull = false)
		{
			foreach (Displayable dp in displayables)
			{
				// Matching is a case-insensitive substring test and the first hit in list order
				// wins, so "door" matches both "DP_Door" and "DP_DoorFrame".
				if (dp != null && dp.gameObject.name.ToLower().Contains(_a.ToLower()))
				{
					return dp;
				}
			}

			if (!canBeNull)
			{
				MSG.AffCriticalInfo("couldn't find displayable '" + _a + "'");
			}

			return null;
		}

		#endregion ---------------------
		// -----------------------------------------

		public static void RAZ_All()
		{
			displayables.Clear();
			bufferLoadedAsActive.Clear();
			bufferLoadedAsInactive.Clear();
		}


		protected void SetObjectActive(bool onOff)
		{
			// Only an actual change is logged, but SetActive is called every time.
			if (container.activeSelf != onOff)
			{
				Debug.Log(name + " SetActive " + onOff);
			}

			container.SetActive(onOff);
			// Outside play mode the buffers are left unchanged.
			if (Application.isPlaying)
			{
				if (onOff)
				{
					// Returning early stops the same UUID being added again through this path.
					if (bufferLoadedAsActive.Contains(UUID))
					{
						return;
					}

					Debug.Log("Add " + gameObject.name + " to bufferActiveList");
					bufferLoadedAsInactive.Remove(UUID);
					bufferLoadedAsActive.Add(UUID);
				}
				else
				{
					if (bufferLoadedAsInactive.Contains(UUID))
					{
						return;
					}

					Debug.Log("Add " + gameObject.name + " to bufferInactiveList");
					bufferLoadedAsActive.Remove(UUID);
					bufferLoadedAsInactive.Add(UUID);
				}
			}
		}

		public static void LoadFromSavegame(DisplayablesData data) // Need to be done when scene is loaded, not when the savegame data is loaded
		{
			if (data == null)
			{
				return;
			}

			Debug.Log("Trying to overwrite current displayables that are already awaken from loaded SaveGame");
			foreach (string uuid in data.displayablesActive)
			{
				// An empty UUID, or one with no instance in the list yet, goes to the buffer for
				// FirstLoad to apply later.
				if (uuid != "" && GetDisplayableByUUID(uuid) != null)
				{
					GetDisplayableByUUID(uuid).SetObjectActive(true);
				}
				else
				{
					bufferLoadedAsActive.Add(uuid);
				}
			}

			foreach (string uuid in data.displayablesInactive)
			{
				if (uuid != "" && GetDisplayableByUUID(uuid) != null)
				{
					GetDisplayableByUUID(uuid).SetObjectActive(false);
				}
				else
				{
					bufferLoadedAsInactive.Add(uuid);
				}
			}
		}

		private static Displayable GetDisplayableByUUID(string _a)
		{
			// Null entries left by destroyed objects are skipped, and the first matching UUID is
			// returned.
			return displayables.FirstOrDefault(g => g != null && g.UUID == _a);
		}

		public void AddContainer()
		{
			// The new child sits at the parent's local origin with no rotation.
			GameObject newGO = new GameObject("container");
			newGO.transform.SetParent(transform);
			newGO.transform.localPosition = Vector3.zero;
			newGO.transform.localRotation = Quaternion.identity;
			container = newGO;
		}
	}
}

/*
 * Shows or hides an object's content by switching a separate container GameObject on or off, and
 * keeps each shown or hidden state by UUID across scene loads and saved games. Each instance joins
 * the static displayables list when FirstLoad runs on Awake. Show and Hide both go through
 * SetObjectActive, which moves the UUID between the two static buffers while the game runs.
 * FirstLoad applies a buffered state if one exists and otherwise the start state from hideOnStart.
 * LoadFromGameSave applies saved states to instances already registered and buffers the rest for
 * instances that wake later.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

#pragma warning disable 618
namespace IFSCL.RealWorld
{
    public class Displayable : MonoBehaviour
    {
        /// <summary>
        /// Shows this object, then calls Show(false) on the nearest StepContainer above it,
        /// searching inactive parents too; with no such parent only the object itself is shown.
        /// </summary>
        private void ShowBtn()
        {
            Show();
            if (GetComponentInParent<StepContainer>(true) != null)
                GetComponentInParent<StepContainer>(true).Show(false);
        }

        /// <summary>
        /// Holds every Displayable that has run FirstLoad and has not been destroyed; lookups by
        /// name and UUID search it in registration order and skip destroyed entries.
        /// </summary>
        public static List<Displayable> displayables = new List<Displayable>();
        /// <summary>
        /// Holds UUIDs recorded as hidden, beside the list below that holds UUIDs recorded as
        /// shown; while playing, SetObjectActive moves a UUID from one list to the other, and both
        /// lists outlive the objects so FirstLoad and IsActiveOrBufferActive can read them later.
        /// </summary>
        public static List<string> bufferLoadedAsInactive = new List<string>();
        public static List<string> bufferLoadedAsActive = new List<string>();

        /// <summary>
        /// Is the object actually switched on and off; it may be this GameObject itself (see
        /// CheckContainerBeItself) or a child made by AddContainer, and a null container makes
        /// SetObjectActive log an error and change nothing.
        /// </summary>
        public GameObject container = null;
        public bool hideOnStart = true;
        public string title = "";
        /// <summary>
        /// Serves as the key in both buffers and in saved games; OnValidate fills it when it is
        /// empty.
        /// </summary>
        public string UUID = "";

        // Container generation and checking

        [JetBrains.Annotations.UsedImplicitlyAttribute]
        public bool MustBeActiveBeforeBuildingScene()
        {
            // Fails only when all four conditions hold: the object is inactive, the game is not
            // playing, hideOnStart is false and the type is not DisplayableOfLoc; an inactive
            // object with hideOnStart true passes.
            if (
                !gameObject.activeSelf && !Application.isPlaying && !hideOnStart &&
                GetType() != typeof(DisplayableOfLoc)) return false;
            return true;
        }

        [JetBrains.Annotations.UsedImplicitlyAttribute]
        public bool CheckContainerBeItself()
        {
            // Fails when the container is this very GameObject, unless the type is
            // DisplayableOfLoc, LearningCanvas or DelayCanvas, or an InteractiveElement here uses
            // evTakeItemTPS; an object with no InteractiveElement and container == gameObject
            // fails.
            if (container == gameObject && GetType() != typeof(DisplayableOfLoc) &&
                GetType() != typeof(UI.LearningCanvas) && GetType() != typeof(UI.DelayCanvas) &&
                (
                    GetComponent<InteractiveElement>() == null ||
                    (GetComponent<InteractiveElement>() != null && //item take TPS wants to hide itself
                     GetComponent<InteractiveElement>().interactiveEventType != InteractiveEventType.evTakeItemTPS)
                )
            ) return false;
            return true;
        }

        [JetBrains.Annotations.UsedImplicitlyAttribute]
        private bool HasNoContainer()
        {
            return container == null;
        }

        /// <summary>
        /// Empties the registry and both buffers, so any state buffered from earlier loads or saves
        /// is lost.
        /// </summary>
        public static void RAZ_All()
        {
            displayables.Clear();
            bufferLoadedAsActive.Clear();
            bufferLoadedAsInactive.Clear();
        }

        protected void SetObjectActive(bool onOff)
        {
            if (container == null)
            {
                Debug.LogError("containerNotFound for displayable " + name);
                return;
            }
            // Logs only a real change, but SetActive runs either way.
            if (container.activeSelf != onOff)
                Debug.Log(name + " SetActive " + onOff, gameObject);
            container.SetActive(onOff);
            // Updates the buffers only while playing. Example: Hide on UUID "a" held in the active
            // buffer removes it there and adds it to the inactive one; a second Hide finds it
            // already there and returns.
            if (Application.isPlaying)
            {
                if (onOff)
                {
                    if (bufferLoadedAsActive.Contains(UUID))
                        return;
                    Debug.Log("Add " + gameObject.name + " to bufferActiveList", gameObject);
                    bufferLoadedAsInactive.Remove(UUID);
                    bufferLoadedAsActive.Add(UUID);
                    return;
                }
                if (bufferLoadedAsInactive.Contains(UUID))
                    return;
                Debug.Log("Add " + gameObject.name + " to bufferInactiveList", gameObject);
                bufferLoadedAsActive.Remove(UUID);
                bufferLoadedAsInactive.Add(UUID);
            }
        }

        public void AddContainer()
        {
            // Places the new child at local origin with identity rotation so it shares this
            // object's placement.
            var go = new GameObject("container");
            go.transform.SetParent(transform);
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.identity;
            container = go;
        }

        #region Events displayable
        public virtual void Show()
        {
            SetObjectActive(true);
            // Switches lights found anywhere under this object, inactive ones included, so lights
            // outside the container follow the visibility too.
            var lights = transform.GetComponentsInChildren<Light>(true);
            foreach (var item in lights)
            {
                item.enabled = true;
            }
        }

        public virtual void Hide()
        {
            SetObjectActive(false);
            var lights = transform.GetComponentsInChildren<Light>(true);
            foreach (var item in lights)
            {
                item.enabled = false;
            }
            // Calls DeleteContent on each CutsceneCharacterSpawner below, inactive ones included;
            // Show does not bring that content back.
            var listActor = GetComponentsInChildren<Cutscenes.CutsceneCharacterSpawner>(true);
            foreach (var item in listActor)
            {
                item.DeleteContent();
            }
        }

        // Toggle, Refresh and ResetState are written from their caller, ArtificalLightSwitch
        // (helper realworld3): they work through Show and Hide like every other visibility change.
        public void Toggle()
        {
            if (container != null && container.activeSelf) Hide();
            else Show();
        }

        /// <summary>Applies the current visibility again (lights and buffers follow it).</summary>
        public void Refresh()
        {
            // Reads the container's own active flag, so a null container counts as hidden and Hide
            // runs.
            if (container != null && container.activeSelf) Show();
            else Hide();
        }

        /// <summary>Goes back to the start visibility that hideOnStart gives.</summary>
        public void ResetState()
        {
            if (hideOnStart) Hide();
            else Show();
        }

        // Quick fix methods
        public virtual void OnValidate()
        {
            // Skips a GameObject outside a loaded scene, such as a prefab asset, since it has no
            // scene name, so no UUID is generated for it.
            if (gameObject.scene.name == null) return;
            // Generates a UUID only while the field is empty, so later validations keep it.
            if (UUID == "") UUID = LanvoVo.TargetMarker.GenerateUUID();
            // Gives take-item objects a title from their item: an itemRef whose nom is "Key" gives
            // "Take_Key" and then the name "DP_Take_Key", and a missing itemRef gives "Take_NONE".
            if (GetComponent<InteractiveElement>() != null && HasEvTakeItem())
            {
                if (GetComponent<InteractiveElement>().itemRef == null)
                    title = "Take_NONE";
                else title = "Take_" + GetComponent<InteractiveElement>().itemRef.nom;
            }
            // Renames the object only when a title exists; GetDisplayableByName matches on this
            // name.
            if (title != "")
                name = "DP_" + title;
        }
        #endregion

        public bool HasEvTakeItem()
        {
            return GetComponent<InteractiveElement>() != null && GetComponent<InteractiveElement>().interactiveEventType == InteractiveEventType.evTakeItemTPS;
        }

        // membres MonoBehaviours
        public virtual void Awake()
        {
            FirstLoad();
        }
        /// <summary>
        /// Lets a buffered state win over hideOnStart, checking the inactive buffer first; the UUID
        /// is removed before SetObjectActive, but while playing SetObjectActive adds it back to the
        /// same list, so the buffer still records the current state.
        /// </summary>
        protected void FirstLoad()
        {
            if (bufferLoadedAsInactive.Contains(UUID))
            {
                bufferLoadedAsInactive.Remove(UUID);
                SetObjectActive(false);
                Debug.Log(gameObject.name + " SetActive False from buffer", gameObject);
            }
            else if (bufferLoadedAsActive.Contains(UUID))
            {
                bufferLoadedAsActive.Remove(UUID);
                SetObjectActive(true);
                Debug.Log(gameObject.name + " SetActive True from buffer", gameObject);
            }
            else
            {
                SetObjectActive(!hideOnStart);
            }
            // Guards against registering the same instance twice if FirstLoad runs again.
            if (!displayables.Contains(this))
            {
                Debug.Log("Add " + gameObject.name + " to list", gameObject);
                displayables.Add(this);
            }
        }
        /// <summary>
        /// Drops this object from lookups; its UUID stays in the buffers.
        /// </summary>
        void OnDestroy()
        {
            displayables.Remove(this);
            Debug.Log(name + " got destroyed", gameObject);
        }

        // Game Save
        public static Displayable GetDisplayableByName(string _a, bool canBeNull = false)
        {
            foreach (var aDisplayable in displayables)
            {
                // Matches a case-insensitive substring, and the first hit in registration order
                // wins, so "door" matches "DP_DoorFront" and an earlier name can shadow an exact
                // one.
                if (aDisplayable != null && aDisplayable.gameObject.name.ToLower().Contains(_a.ToLower()))
                {
                    return aDisplayable;
                }
            }

            if (!canBeNull)
            {
                MSG.AffCriticalInfo("couldn't find displayable '" + _a + "'");
            }
            return null;
        }
        private static Displayable GetDisplayableByUUID(string _a)
        {
            return displayables.FirstOrDefault(g => g != null && g.UUID == _a);
        }
        public static bool IsActiveOrBufferActive(string UUID)
        {
            // Reads as (registered and container active) or (listed in the active buffer).
            return GetDisplayableByUUID(UUID) != null && GetDisplayableByUUID(UUID).container.activeSelf ||
                   bufferLoadedAsActive.Contains(UUID);
        }
        public static void LoadFromGameSave(Save.DisplayablesData data)
        {
            if (data == null)
                return;
            Debug.Log(
                "Trying to overwrite current displayables that are already awaken from loaded SaveGame",
                null);
            // Applies each saved UUID at once to a registered instance and otherwise buffers it
            // for FirstLoad, with empty UUIDs always buffered; active entries are applied before
            // inactive ones, so a registered UUID present in both lists ends up hidden.
            foreach (var actUUID in data.displayablesActive)
            {
                if (actUUID != "" && GetDisplayableByUUID(actUUID) != null)
                    GetDisplayableByUUID(actUUID).SetObjectActive(true);
                else bufferLoadedAsActive.Add(actUUID);
            }
            foreach (var inactUUID in data.displayablesInactive)
            {
                if (inactUUID != "" && GetDisplayableByUUID(inactUUID) != null)
                    GetDisplayableByUUID(inactUUID).SetObjectActive(false);
                else bufferLoadedAsInactive.Add(inactUUID);
            }
        }
    }
}

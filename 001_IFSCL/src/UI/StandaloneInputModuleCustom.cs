/*
 * Replaces the scene's default event system with this input module. It publishes itself as a
 * static instance and deletes any object named "EventSystem" at startup. It also exposes the
 * protected pointer data, so other code can ask which UI object is under a pointer.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace IFSCL.UI
{
    public class StandaloneInputModuleCustom : StandaloneInputModule
    {
        public static StandaloneInputModuleCustom instance;

        protected override void Awake()
        {
            instance = this;
            base.Awake();
            // GameObject.Find returns only active objects, so an inactive "EventSystem" object is
            // left alone.
            if (GameObject.Find("EventSystem") != null)
                Destroy(GameObject.Find("EventSystem"));
            Debug.Log("standalone input module created");
        }

        /// <summary>
        /// Public wrapper around the protected PointerInputModule method. It returns the last
        /// recorded event data for that pointer id.
        /// </summary>
        public PointerEventData GetLastPointerEventDataPublic(int id)
        {
            return GetLastPointerEventData(id);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// Returns null when no event data has been recorded yet for that pointer. Otherwise it
        /// returns the object hit by the last raycast, which may itself be null.
        /// </summary>
        public GameObject GameObjectUnderPointer(int pointerId)
        {
            var lastPointerEventData = base.GetLastPointerEventData(pointerId);
            if (lastPointerEventData == null)
                return null;
            return lastPointerEventData.pointerCurrentRaycast.gameObject;
        }

        /// <summary>
        /// Uses the left mouse button's pointer id.
        /// </summary>
        public GameObject GameObjectUnderPointer()
        {
            return GameObjectUnderPointer(PointerInputModule.kMouseLeftId);
        }
    }
}

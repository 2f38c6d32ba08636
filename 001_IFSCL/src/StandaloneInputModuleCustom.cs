/*
 * Exposes the input module's protected pointer data publicly, through a static instance set in
 * Awake, so other code can ask which object lies under a pointer.
 */
using UnityEngine;
using UnityEngine.EventSystems;

#pragma warning disable 618
public class StandaloneInputModuleCustom : StandaloneInputModule {
    public static StandaloneInputModuleCustom instance;

    protected override void Awake() {
        instance = this;
        base.Awake();
        if (GameObject.Find("EventSystem") != null)
            Destroy(GameObject.Find("EventSystem"));
        Debug.Log("standalone input module created");
    }

    public PointerEventData GetLastPointerEventDataPublic(int id) {
        return GetLastPointerEventData(id);
    }

    public GameObject GameObjectUnderPointer(int pointerId) {
        var lastPointerEventData = GetLastPointerEventData(pointerId);
        // No event data exists for a pointer id that has not been seen yet.
        if (lastPointerEventData == null)
            return null;

        return lastPointerEventData.pointerCurrentRaycast.gameObject;
    }

    public GameObject GameObjectUnderPointer() {
        // Id -1 is the left mouse button's pointer.
        return GameObjectUnderPointer(-1);
    }

    protected override void OnDestroy() {
        base.OnDestroy();
    }
}

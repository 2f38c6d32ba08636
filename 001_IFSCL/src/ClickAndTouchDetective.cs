/*
 * Casts a ray from this camera through ScreenCoords on each frame that a click or touch is active,
 * and keeps the hit for other code to query. Update first runs _CheckForInput, which clears
 * HasResult and counts presses started within 0.3 seconds of each other. It then raycasts against
 * the default layers minus "Shadow". WasObjectTouched and IsTouchingObject test the stored hit
 * against a given object, while CheckSpecificLayer casts a fresh ray with a mask the caller
 * supplies.
 */
using UnityEngine;

public class ClickAndTouchDetective : MonoBehaviour
{
    public bool HasResult { get; private set; }
    public bool ClickOrTouchStarted { get; private set; }
    public bool ClickOrTouchEnded { get; private set; }
    public bool ClickOrTouchActive { get; private set; }
    public int ClickChainCount { get; private set; }
    public Vector2 ScreenCoords { get; private set; }
    public RaycastHit RayHitInfo { get { return _RayHitInfo; } }

    private RaycastHit _RayHitInfo;
    private float _ClickChainTimer;

    private float _ClickChainTimeLimit = 0.3f;
    private int _layerMask;

    private Camera _cam;
    private Ray ray;

    private static ClickAndTouchDetective _Instance;

    public static ClickAndTouchDetective Instance
    {
        get
        {
            if (!_Instance)
            {
                // Looks for an existing instance in the scene first; only if none exists is one
                // added to the main camera, where Awake then finds its Camera.
                _Instance = FindObjectOfType(typeof(ClickAndTouchDetective)) as ClickAndTouchDetective;
                if (!_Instance)
                    _Instance = Camera.main.gameObject.AddComponent<ClickAndTouchDetective>();
            }
            return _Instance;
        }
    }

    private void Awake()
    {
        _cam = GetComponent<Camera>();
    }

    private void _CheckForInput()
    {
        // Cleared every frame so a hit from an earlier frame is not reported when no raycast runs
        // now.
        HasResult = false;
        _ClickChainTimer += Time.deltaTime;
        if (ClickOrTouchStarted)
        {
            // Presses 0.2 s apart give counts 1, 2, 3; a gap of 0.4 s resets the count to 1.
            if (_ClickChainTimer > _ClickChainTimeLimit)
                ClickChainCount = 1;
            else
                ClickChainCount++;

            _ClickChainTimer = 0;
        }
    }

    private void Update()
    {
        _CheckForInput();

        if (ClickOrTouchActive)
        {
            Debug.Log(ScreenCoords.ToString() + "   aspect: " + _cam.aspect.ToString());
            ray = _cam.ScreenPointToRay(ScreenCoords); 
            // The Shadow layer's bit is cleared from the default mask, so Shadow colliders never
            // stop the ray.
            HasResult = Physics.Raycast( ray, out _RayHitInfo, Mathf.Infinity, Physics.DefaultRaycastLayers & ~(1 << LayerMask.NameToLayer("Shadow")));
        }
        if (HasResult)
            Debug.DrawLine(transform.position, _RayHitInfo.point, Color.yellow);
        else
            Debug.DrawRay(transform.position, ray.direction * 1000, Color.yellow);
    }

    public bool WasObjectTouched(GameObject obj)
    {
        if (!HasResult)
            return false;
        return _RayHitInfo.collider.gameObject == obj && ClickOrTouchStarted;
    }

    public bool IsTouchingObject(GameObject obj)
    {
        if (!HasResult)
            return false;
        return RayHitInfo.collider.gameObject == obj && ClickOrTouchActive;
    }

    /// <summary>
    /// the layer is a bit harder to find , you can use
    /// LayerMask.GetMask("layerName1", "layerName2" ...)
    /// to find the array of layers you're looking for
    /// </summary>
    public bool CheckSpecificLayer(int layer, out RaycastHit hitResult)
    {
        return Physics.Raycast(_cam.ScreenPointToRay(ScreenCoords), out hitResult, Mathf.Infinity, layer);
    }
}

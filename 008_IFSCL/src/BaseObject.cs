/*
 * Caches the component's transform, game object and starting pose in Awake, then forwards Unity's
 * Awake, Start, Update, FixedUpdate and LateUpdate messages to protected virtual hooks that
 * subclasses override instead of declaring those messages themselves. Update additionally calls
 * DrawDebug after CustomUpdate while debugMode is on. Public helpers change one position or Euler
 * axis, or turn the object gradually toward a heading, all through the cached transform.
 */
using UnityEngine;

public class BaseObject : MonoBehaviour
{
    public bool debugMode = false;
    
    /// <summary>
    /// Set in Awake; the public setters and rotation helper depend on it, so they must not run
    /// before Awake.
    /// </summary>
    protected Transform _transform;
    protected GameObject _gameObject;
    protected Vector3 _initialPosition;
    protected Quaternion _initialRotation;
    
    private void Start()
    {
        CustomStart();
    }

    public void SetRotationY(float newValue)
    {
        // Euler angles are rebuilt from the stored quaternion, so the untouched axes may read back
        // as equivalent angles in 0–360 rather than the values originally set.
        Vector3 currVec = _transform.eulerAngles;
        currVec.y = newValue;
        _transform.eulerAngles = currVec;
    }
    
	protected virtual void CustomLateUpdate()
    {
	
    }

    public void SetPositionY(float newValue)
    {
        Vector3 currVec = _transform.position;
        currVec.y = newValue;
        _transform.position = currVec;
    }

    protected virtual void CustomFixedUpdate()
    {
	
    }

    public void SetRotationX(float newValue)
    {
        Vector3 currVec = _transform.eulerAngles;
        currVec.x = newValue;
        _transform.eulerAngles = currVec;
    }

    public void SetRotationZ(float newValue)
    {
        Vector3 currVec = _transform.eulerAngles;
        currVec.z = newValue;
        _transform.eulerAngles = currVec;
    }

    public void SetPositionZ(float newValue)
    {
        Vector3 currVec = _transform.position;
        currVec.z = newValue;
        _transform.position = currVec;
    }

    private void FixedUpdate()
    {
        CustomFixedUpdate();
    }

    protected virtual void CustomUpdate()
    {
	
    }
    
    protected virtual void CustomAwake()
    {
	
    }

    private void Awake()
    {
        _transform = transform;
        _gameObject = gameObject;
        _initialPosition = _transform.position;
        _initialRotation = _transform.rotation;
        // Runs after caching so overrides can already use _transform and the initial pose.
        CustomAwake();
    }

    public void SmartRotateTowardsHeading(Vector3 targetHeading, float strength, Vector3 up)
    {
        var desiredRotQ = Quaternion.LookRotation(targetHeading, up);
        // Example: strength 5 at deltaTime 0.02 gives 0.1, covering a tenth of the remaining angle
        // per frame; the clamp at 1 makes very large strengths snap straight to the target.
        float lerpSpeed = Mathf.Min(strength * Time.deltaTime, 1.0f);
        _transform.rotation = Quaternion.Lerp(_transform.rotation, desiredRotQ, lerpSpeed);
    }

    public void SetPositionX(float newValue)
    {
        Vector3 currVec = _transform.position;
        currVec.x = newValue;
        _transform.position = currVec;
    }

    protected virtual void CustomStart()
    {
	
    }
    
    private void Update()
    {
        CustomUpdate();

        if (debugMode)
        {
            DrawDebug();
        }
    }
    
	protected virtual void DrawDebug()
    {
	
    }

    private void LateUpdate()
    {
        CustomLateUpdate();
    }
}

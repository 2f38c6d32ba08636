/*
 * Places a debug spawn object that survives only outside play mode: entering play destroys it,
 * otherwise its renderer and collider are cached before base setup.
 */
using System;

namespace IFSCL.RealWorld
{
    public class DebugSpawn : InteractiveElement
    {
        [UnityEngine.Header("DEBUG SPAWN")]
        public int totalSpawn = 1;

        UnityEngine.MeshRenderer mr;
        UnityEngine.BoxCollider bCollider;

        public override void Start()
        {
            mr = GetComponent<UnityEngine.MeshRenderer>();
            bCollider = GetComponent<UnityEngine.BoxCollider>();
            base.Start();
        }

        public override void Awake()
        {
            // Unity defers Destroy until the frame ends, so base.Awake below still runs on this
            // object.
            if (UnityEngine.Application.isPlaying) { UnityEngine.Object.Destroy(gameObject); }
            base.Awake();
        }
    }
}

// Stand-in for Unity Standard Assets' UnityStandardAssets.Utility.AutoMoveAndRotate: moves and turns its object at set rates each frame.
using System;
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class AutoMoveAndRotate : MonoBehaviour
    {
        [Serializable]
        public class Vector3andSpace
        {
            public Vector3 value;
            public Space space = Space.Self;
        }

        public Vector3andSpace moveUnitsPerSecond = new Vector3andSpace();
        public Vector3andSpace rotateDegreesPerSecond = new Vector3andSpace();
        public bool ignoreTimescale;

        void Update()
        {
            float dt = ignoreTimescale ? Time.unscaledDeltaTime : Time.deltaTime;
            transform.Translate(moveUnitsPerSecond.value * dt, moveUnitsPerSecond.space);
            // Turns in rotateDegreesPerSecond.space; the Standard Assets script passes
            // moveUnitsPerSecond.space here.
            transform.Rotate(rotateDegreesPerSecond.value * dt, rotateDegreesPerSecond.space);
        }
    }
}

// Stand-in for the Malbers Animations package's MalbersAnimations.Utilities.BoneRotation: one bone a LookAt turns, with its offset and weight.
using System;
using UnityEngine;

namespace MalbersAnimations.Utilities
{
    [Serializable]
    public class BoneRotation
    {
        public Transform bone;
        public Vector3 offset;
        public float weight = 1f;
        public Quaternion initialRotation;
    }
}

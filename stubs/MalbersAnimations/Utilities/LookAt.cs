// Stand-in for the Malbers Animations package's MalbersAnimations.Utilities.LookAt: head/neck look-at settings; keeps its values,
// turns no bone.
using UnityEngine;

namespace MalbersAnimations.Utilities
{
    public class LookAt : MonoBehaviour
    {
        public bool active = true;
        public float LimitAngle = 80f;
        public float Smoothness = 5f;
        public Transform Target;
        public BoneRotation[] Bones = new BoneRotation[0];

        public void NoTarget()
        {
            Target = null;
        }
    }
}

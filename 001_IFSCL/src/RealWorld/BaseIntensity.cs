// The intensity that a light of a room is meant to have; the ambiance fades the room's lights to it.
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class BaseIntensity : MonoBehaviour
    {
        public float baseIntensity = 1f;
    }
}

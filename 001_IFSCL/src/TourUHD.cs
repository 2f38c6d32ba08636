/*
 * Unity component that only holds a reference to a smoke particle system; it has no behaviour of
 * its own.
 */
using UnityEngine;

namespace IFSCL
{
    public class TourUHD : MonoBehaviour
    {
        /// <summary>
        /// Public, so Unity serializes it and it can be set in the Inspector.
        /// </summary>
        public ParticleSystem particlesSmoke;
    }
}

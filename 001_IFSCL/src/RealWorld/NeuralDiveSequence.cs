/*
 * Declares a MonoBehaviour whose Start method runs no code.
 */
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class NeuralDiveSequence : MonoBehaviour
    {
        void Start()
        {
            
        }

    }
}

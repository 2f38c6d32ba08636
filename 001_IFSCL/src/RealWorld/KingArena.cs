/*
 * Plays the assigned PlayableDirector timeline whenever LaunchPlayable is called.
 */
using DG;
using IFSCL;
using UnityEngine;
using UnityEngine.Playables;

namespace IFSCL.RealWorld
{
    public class KingArena : MonoBehaviour
    {
        public PlayableDirector playableDirector;

        public void LaunchPlayable()
        {
            playableDirector.Play();
        }
    }
    
}

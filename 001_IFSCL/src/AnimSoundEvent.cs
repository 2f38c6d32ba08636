/*
 * Plays a clip picked by index from a list through the linked prefab's first audio source.
 */
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL
{
    public class AnimSoundEvent: MonoBehaviour
    {
        public Programs.FContentPrefab ac;
        
        public List< AudioClip > liste = new List <AudioClip>();
        
        public void playSound(int i)
        {
            // i must index liste, and ac must have at least one audio source.
            ac.audioSources[0].PlayOneShot(liste[i]);
        }
        
    }
}

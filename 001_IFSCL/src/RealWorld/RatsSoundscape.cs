/*
 * Single scene instance playing a rat ambience. It has a base source plus a coroutine that plays a
 * random clip at pitch 0.8 to 1.05 every 3 to 7 seconds. DoSetAudio turns both on or off, but only
 * when the given location is the player's current one, so spawners elsewhere leave it alone.
 * Raz_FromRestart disables the base source and stops the loop.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using IFSCL.RealWorld;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class RatsSoundscape : MonoBehaviour
    {
        public static RatsSoundscape instance;
        
        public AudioClip[] randomRatsSounds;

        public AudioSource soundscapeBase;
        public AudioSource randomSoundsSource;
        
        private Coroutine audioCC;
        
        public void Awake()
        {
            // The last object to wake becomes the instance. The base source stays disabled until
            // DoSetAudio turns it on.
            instance = this;
            soundscapeBase.enabled = false;
        }

        public static void Raz_FromRestart()
        {
            if (!instance)
            {
                return;
            }

            instance.soundscapeBase.enabled = false;
            
            if (instance.audioCC != null)
            {
            instance.StopCoroutine(instance.audioCC);
            instance.audioCC = null;
            }
        }

        /// <summary>
        /// This must be called from the PlayedUnit Changes
        /// </summary>
        public void DBG_Force()
        {
            DoSetAudio(RealPlayer.instance.GetLocationNotCached(false), true);
        }

        public IEnumerator AudioRandomLoop()
        {
            while (gameObject.activeSelf)
            {
                randomSoundsSource.pitch = Random.Range(0.8f, 1.05f);
                randomSoundsSource.PlayOneShot(randomRatsSounds[Random.Range(0, randomRatsSounds.Length)]); 
                
                yield return new WaitForSeconds(Random.Range(3f, 7f));
            }
        }

        public void DoSetAudio(LocationProperty fromLoc, bool onOff)
        {
            if (RealPlayer.instance && RealPlayer.instance.GetLocationNotCached(true) == fromLoc)
            {
                soundscapeBase.enabled = onOff;
                if (onOff)
                {
                    // The handle check keeps a single random loop running. Repeated enable calls
                    // only re-enable the base source.
                    if (audioCC == null)
                    {
                        audioCC = StartCoroutine(AudioRandomLoop());
                    }
                }
                else
                {
                    if (audioCC != null)
                    {
                        StopCoroutine(audioCC);
                        audioCC = null;
                    }
                }
            }
        }
    }
}

using System;
using System.Collections;
using System.Collections.Generic;
using IFSCL.RealWorld;
using UnityEngine;

namespace IFSCL.RealWorld
{
    /// <summary>
    /// Dog bark: shows the emote, loops random bark sounds and switches animator controllers.
    /// </summary>
    public class Barking : MonoBehaviour
    {
        public GameObject barkEmote;
        private AudioSource audioSource;
        public CharacterModel charaM;
        public AudioClip[] barkSounds;
        public Coroutine barkLoopCC;

        public void SetBark(bool onOff)
        {
            barkEmote.SetActive(onOff);

            // Caches the animator lazily because SetBark can run before anything else fills it.
            if (charaM.cacheAnimator == null)
            {
                charaM.cacheAnimator = charaM.GetComponent<Animator>();
            }

            // The source is fetched on every call, so it is always the emote's current child.
            audioSource = barkEmote.GetComponentInChildren<AudioSource>();
            
            if (onOff)
            {
                if (barkLoopCC == null)
                {
                    barkLoopCC = StartCoroutine(BarkLoop());
                }
                
                charaM.cacheAnimator.runtimeAnimatorController = GameSceneData.instance.barkAnimController;
            }
            else
            {
                if (barkLoopCC != null)
                {
                    StopCoroutine(barkLoopCC);
                    barkLoopCC = null;
                }

                charaM.cacheAnimator.runtimeAnimatorController = GameSceneData.instance.canineAnimController;
            }
        }

        public IEnumerator BarkLoop()
        {
            // The loop also ends when the emote is hidden elsewhere, restoring the canine
            // controller itself.
            while (barkEmote.activeSelf)
            {
                audioSource.PlayOneShot(barkSounds[UnityEngine.Random.Range(0,barkSounds.Length)]);

                // Random gap of 0.75 to 3 seconds between barks.
                yield return new WaitForSeconds(UnityEngine.Random.Range(0.75f, 3f));
            }

            barkLoopCC = null;
            charaM.cacheAnimator.runtimeAnimatorController = GameSceneData.instance.canineAnimController;
        }
    }
}

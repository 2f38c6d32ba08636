/*
 * Plays a random bark clip every 0.75 to 3 seconds for as long as the bark emote object is active.
 * When the emote goes inactive, it clears the loop handle and restores the canine animator
 * controller from the scene data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using IFSCL.RealWorld;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class Barking : MonoBehaviour
    {
        public GameObject barkEmote;
        private AudioSource audioSource;
        public CharacterModel charaM;
        public AudioClip[] barkSounds;
        public Coroutine barkLoopCC;


        public IEnumerator BarkLoop()
        {
            while (barkEmote.activeSelf)
            {
                audioSource.PlayOneShot(barkSounds[UnityEngine.Random.Range(0,barkSounds.Length)]);

                yield return new WaitForSeconds(UnityEngine.Random.Range(0.75f, 3f));
            }

            barkLoopCC = null;
            charaM.cacheAnimator.runtimeAnimatorController = GameSceneData.instance.canineAnimController;
        }
    }
}

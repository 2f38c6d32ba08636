/*
 * SetBark toggles a character's barking: it shows or hides barkEmote, refreshes audioSource from
 * the emote's children and swaps the animator controller between GameSceneData's bark and canine
 * ones.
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
        public void SetBark(bool onOff)
        {
            barkEmote.SetActive(onOff);

            if (charaM.cacheAnimator == null)
            {
                charaM.cacheAnimator = charaM.GetComponent<Animator>();
            }

            audioSource = barkEmote.GetComponentInChildren<AudioSource>();
            
            if (onOff)
            {
                // barkLoopCC doubles as a running flag: the null check stops a second BarkLoop
                // from starting, and clearing it after StopCoroutine lets a later SetBark(true)
                // start a new one.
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
    }
}

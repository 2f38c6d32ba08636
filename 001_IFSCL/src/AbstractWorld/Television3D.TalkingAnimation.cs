/*
 * Animates the mouth sprite as an endless coroutine, cycling frames from presentateurTV at short
 * random intervals.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.AbstractWorld
{
    public partial class Television3D : Camera3D_Manager
    {
        #region Animations

        IEnumerator Animation_TalkingNormal_1()
        {
            // The active check runs once at start; if the object is inactive, the coroutine ends
            // without touching the mouth.
            if (gameObject.activeSelf)
            {
                // Never exits itself, so the caller or Unity must stop it.
                for (;;)
                {
                    mouth.sprite = presentateurTV.GetMouthRandom();
                    yield return new WaitForSeconds(UnityEngine.Random.Range(0.1f, 0.2f));
                    mouth.sprite = presentateurTV.GetMouthRandom();
                    yield return new WaitForSeconds(UnityEngine.Random.Range(0.05f, 0.1f));
                    // Each cycle shows one opened frame and lasts 0.25–0.5 seconds in total.
                    mouth.sprite = presentateurTV.GetMouthOpenedA();
                    yield return new WaitForSeconds(UnityEngine.Random.Range(0.05f, 0.1f));
                    mouth.sprite = presentateurTV.GetMouthRandom();
                    yield return new WaitForSeconds(UnityEngine.Random.Range(0.05f, 0.1f));
                }
            }
        }

        #endregion
    }
}

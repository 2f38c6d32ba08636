/*
 * Shows a pulsing vignette whose strength follows a pulsation level kept in VarG.otherData, so the
 * level is saved with the game and restored through LoadFromGameSave. SetValue stores the level,
 * starts or stops the DoPulse coroutine and fades the vignette. DoPulse reads the level-indexed
 * tables on every beat, so a level change takes effect from the next beat. DoPulseOneTime stops
 * any loop and plays a single beat.
 */
using DG.Tweening;
using IFSCL.Save;
using System.Collections;
using TMPro;
using UnityEngine;

namespace IFSCL.UI
{
    public class PulsationOverlay : MonoBehaviour
    {
        /// <summary>
        /// Seconds between beats, indexed by level: level 2 waits 2 s and levels 3 and above wait 1
        /// s.
        /// </summary>
        public float[] pulseWaits = new float[5]
       {
            6,
            3,
            2,
            1,
            1
       };
        /// <summary>
        /// Vignette target alpha indexed by the level passed to SetValue; levels past the end reuse
        /// the last entry, as the other tables do.
        /// </summary>
        public float[] pulseAlphas = new float[4]
        {
            0.3f,
            0.5f,
            0.7f,
            1
        };
        /// <summary>
        /// Audio volume for each level; levels past the end use 0.9.
        /// </summary>
        public float[] pulseVolume = new float[5]
        {
            0.4f,
            0.5f,
            0.7f,
            0.8f,
            0.9f
        };
        /// <summary>
        /// Audio pitch for each level, rising by 0.05 per level up to 1.2.
        /// </summary>
        public float[] pulsePitch = new float[5]
        {
            1,
            1.05f,
            1.1f,
            1.15f,
            1.2f
        };

        /// <summary>
        /// Animator playback speed for each level, from 1 up to 1.5.
        /// </summary>
        public float[] animSpeeds = new float[5]
        {
            1,
            1.1f,
            1.2f,
            1.3f,
            1.5f
        };

        public float alphaTransitionSpeed = 1.5f;
        public TextMeshProUGUI dbgValueTXT;
        public Animator animator;
        public Coroutine pulseCC;
        public CanvasGroup vignette;
        public AudioSource audioSource;

        /// <summary>
        /// Example with the default tables: SetValue(7) activates the object, starts DoPulse, fades
        /// the vignette to pulseAlphas[min(7,3)] = 1, and each beat waits 1 s at pitch 1.2.
        /// </summary>
        public void SetValue(int _a)
        {
            // Without loaded save data, nothing changes, not even the debug text.
            if (VarG.otherData == null)
                return;
            VarG.otherData.pulsationLevel = _a;
            dbgValueTXT.text = "pulsation level: " + VarG.otherData.pulsationLevel.ToString();
            // A running loop is stopped only when the new level is zero.
            if (pulseCC != null && _a == 0)
            {
                StopCoroutine(pulseCC);
                pulseCC = null;
            }
            if (VarG.otherData.pulsationLevel != 0)
            {
                // When the overlay is first shown, the vignette starts fully transparent so the
                // fade below starts from zero.
                if (!gameObject.activeSelf)
                {
                    vignette.alpha = 0;
                    gameObject.SetActive(true);
                }
                if (pulseCC == null && _a > 0)
                    pulseCC = StartCoroutine(DoPulse());
            }
            // Kills any running fade first, so a pending fade-out cannot hide the object after a
            // new level is set. SetUpdate(true) lets the fades run on unscaled time, so they still
            // progress while the game is paused.
            vignette.DOKill();
            // Level zero fades toward pulseAlphas[0] and then deactivates the whole overlay. Any
            // other level fades to its clamped table entry and stays active.
            if (VarG.otherData.pulsationLevel == 0)
                vignette.DOFade(pulseAlphas[_a], alphaTransitionSpeed).SetUpdate(true).OnComplete(() => {
                    gameObject.SetActive(false); 
                    });
            else
                vignette.DOFade(pulseAlphas[Mathf.Min(_a, pulseAlphas.Length - 1)], alphaTransitionSpeed).SetUpdate(true);
        }

        /// <summary>
        /// These four getters share one rule: they read the stored level and clamp it to the last
        /// entry of their table.
        /// </summary>
        public float GetPulsePitch()
        {
            if (VarG.otherData.pulsationLevel >= pulsePitch.Length)
                return pulsePitch[pulsePitch.Length - 1];
            else
                return pulsePitch[VarG.otherData.pulsationLevel];
        }

        public float GetPulseWait()
        {
            if (VarG.otherData.pulsationLevel >= pulseWaits.Length)
                return pulseWaits[pulseWaits.Length - 1];
            else
                return pulseWaits[VarG.otherData.pulsationLevel];
        }

        public float GetPulseSpeed()
        {
            if (VarG.otherData.pulsationLevel >= animSpeeds.Length)
                return animSpeeds[animSpeeds.Length - 1];
            else
                return animSpeeds[VarG.otherData.pulsationLevel];
        }

        public float GetPulseVolume()
        {
            if (VarG.otherData.pulsationLevel >= pulseVolume.Length)
                return pulseVolume[pulseVolume.Length - 1];
            else
                return pulseVolume[VarG.otherData.pulsationLevel];
        }

        public IEnumerator DoPulse()
        {
            // The loop ends on its own only if the current wait entry is zero or less. Otherwise
            // it runs until SetValue(0) or DoPulseOneTime stops it.
            while (GetPulseWait() > 0)
            {
                audioSource.volume = GetPulseVolume();
                audioSource.pitch = GetPulsePitch();
                animator.speed = GetPulseSpeed();
                // Restarts the loop clip from time zero on the base layer, so each beat plays the
                // animation from its start.
                animator.Play("pulsationLoop", -1, 0);
                yield return new WaitForSeconds(GetPulseWait());
            }
            StopCoroutine(pulseCC);
            pulseCC = null;
        }

        public void LoadFromGameSave(OtherData _data)
        {
            SetValue(_data.pulsationLevel);
        }

        /// <summary>
        /// Gives one beat at fixed volume 0.7, pitch 1 and speed 1. It does not change the stored
        /// level and does not fade the vignette.
        /// </summary>
        public void DoPulseOneTime()
        {
            if (pulseCC != null)
            {
                StopCoroutine(pulseCC);
                pulseCC = null;
            }
            vignette.alpha = 0;
            gameObject.SetActive(true);
            audioSource.volume = 0.7f;
            audioSource.pitch = 1;
            animator.speed = 1;
            animator.Play("pulsationOneShot", -1, 0);
        }
    }
}

/*
 * Drives a repeating pulse effect of sound, animation and a screen vignette, whose strength
 * follows the shared pulsationLevel in VarG.otherData. SetValue stores the level, starts or stops
 * the DoPulse coroutine and fades the vignette. LoadFromSaveGame replays a saved level through
 * SetValue. Each beat re-reads the level through the Get methods, so a new level takes effect on
 * the next beat without restarting the coroutine. A level past the end of a table uses that
 * table's last entry.
 */
using System.Collections;
using DG.Tweening;
using IFSCL.Save;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL
{
    public class PulsationOverlay : MonoBehaviour
    {
        /// <summary>
        /// Seconds between pulse starts, indexed by level: level 2 waits 2 seconds, and level 7
        /// clamps to index 4, which is 1 second.
        /// </summary>
        public float[] pulseWaits = new float[5] { 6, 3, 2, 1, 1 };
        /// <summary>
        /// Vignette target alpha per level. With only four entries, SetValue gives every level from
        /// 3 up an alpha of 1.
        /// </summary>
        public float[] pulseAlphas = new float[4] { 0.3f, .5f, .7f, 1 };
        public float[] pulseVolume = new float[5] { 0.4f, 0.5f, .7f, .8f, 0.9f };
        public float[] pulsePitch = new float[5] { 1, 1.05f, 1.1f, 1.15f, 1.2f };
        public float[] animSpeeds = new float[5] { 1, 1.1f, 1.2f, 1.3f, 1.5f };
        public TextMeshProUGUI dbgValueTXT;
        public Animator animator;
        public Coroutine pulseCC;
        public CanvasGroup vignette;
        public AudioSource audioSource;
        public float alphaTransitionSpeed = 1.5f;


        /// <summary>
        /// The level indexes the table directly, and values at or past its length fall back to the
        /// last entry; the three getters below work the same way.
        /// </summary>
        public float GetPulseWait()
        {
            if (VarG.otherData.pulsationLevel >= pulseWaits.Length)
            {
                return pulseWaits[pulseWaits.Length - 1];
            }
            return pulseWaits[VarG.otherData.pulsationLevel];
        }

        public float GetPulseVolume()
        {
            if (VarG.otherData.pulsationLevel >= pulseVolume.Length)
            {
                return pulseVolume[pulseVolume.Length - 1];
            }
            return pulseVolume[VarG.otherData.pulsationLevel];
        }

        public float GetPulsePitch()
        {
            if (VarG.otherData.pulsationLevel >= pulsePitch.Length)
            {
                return pulsePitch[pulsePitch.Length - 1];
            }
            return pulsePitch[VarG.otherData.pulsationLevel];
        }

        public float GetPulseSpeed()
        {
            if (VarG.otherData.pulsationLevel >= animSpeeds.Length)
            {
                return animSpeeds[animSpeeds.Length - 1];
            }
            return animSpeeds[VarG.otherData.pulsationLevel];
        }

        /// <summary>
        /// Each beat applies the current level's volume, pitch and speed, restarts the clip from
        /// time 0, then waits that level's interval.
        /// </summary>
        public IEnumerator DoPulse()
        {
            while (GetPulseWait() > 0)
            {
                audioSource.volume = GetPulseVolume();
                audioSource.pitch = GetPulsePitch();
                animator.speed = GetPulseSpeed();
                animator.Play("pulsationLoop", -1, 0f);
                yield return new WaitForSeconds(GetPulseWait());
            }

            StopCoroutine(pulseCC);
            // Clearing the handle lets a later SetValue start a new loop.
            pulseCC = null;
        }

        public void SetValue(int _a)
        {
            // With no save data loaded, there is nowhere to store the level, so the call does
            // nothing.
            if (VarG.otherData == null)
            {
                return;
            }

            VarG.otherData.pulsationLevel = _a;
            dbgValueTXT.text = $@"pulsation level: {VarG.otherData.pulsationLevel}";

            if (pulseCC != null
                && _a == 0)
            {
                StopCoroutine(pulseCC);
                pulseCC = null;
            }

            if (VarG.otherData.pulsationLevel != 0)
            {
                // Setting alpha to 0 before activating makes the vignette fade in from
                // transparent.
                if (!gameObject.activeSelf)
                {
                    vignette.alpha = 0;
                    gameObject.SetActive(true);
                }

                if (pulseCC == null
                    && _a > 0)
                {
                    pulseCC = StartCoroutine(DoPulse());
                }
            }

            // Killing the running tween without completing it keeps a pending fade-out's
            // OnComplete from deactivating the object after the level has risen again.
            vignette.DOKill();
            if (VarG.otherData.pulsationLevel == 0)
            {
                // SetUpdate(true) runs the fade on unscaled time, so it still plays while
                // Time.timeScale is 0.
                vignette
                    .DOFade(pulseAlphas[_a], alphaTransitionSpeed)
                    .SetUpdate(true)
                    .OnComplete(() =>
                    {
                        gameObject.SetActive(false);
                    });
            }
            else
            {
                vignette
                    .DOFade(pulseAlphas[Mathf.Min(_a, pulseAlphas.Length - 1)], alphaTransitionSpeed)
                    .SetUpdate(true);
            }
        }

        public void LoadFromSaveGame(OtherData _data)
        {
            SetValue(_data.pulsationLevel);
        }

    }
}

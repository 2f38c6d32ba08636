/*
 * Base for danger-level meters. Subclasses implement OperateDefcon and apply changes through
 * ConfirmDefconOperation, which keeps defcon between minimumCap and 100, rounded down to one
 * decimal. Reaching 95 starts one delayed coroutine that polls DoGenerateResult every second until
 * it succeeds, and dropping below 95 cancels it. GetDefconLerp eases a display value toward
 * defcon.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.Skid
{
    public abstract class DangerLevelAlgorithmBase : MonoBehaviour
    {
        [SerializeField]
        public Coroutine LoopCC;
        public float defcon = 0;
        public float defconLerp = 0;
        public bool waitTriggerResult = false;
        public float minimumCap = 0;
        public Coroutine StartDelayCC = null;
        public float lerpSpeed = 1.5f;
        public abstract void OperateDefcon(float _a, bool bypassSkid = false);


        public void Start()
        {
            defcon = 0;
            defconLerp = 0;
        }
        public void ConfirmDefconOperation(float _a)
        {
            defcon = Mathf.Clamp(defcon + _a, minimumCap, 100);
            // Floors to tenths, so 42.37 becomes 42.3.
            defcon = Mathf.Floor(defcon * 10) / 10;
            if (defcon >= 95)
            {
                // The flag keeps repeated operations at or above 95 from starting a second delay
                // coroutine.
                if (!waitTriggerResult)
                {
                    waitTriggerResult = true;
                    StartDelayCC = StartCoroutine(StartDelay());
                }

            }
            else
            {
                waitTriggerResult = false;
                if (StartDelayCC != null)
                {
                    StopCoroutine(StartDelayCC);
                    StartDelayCC = null;
                }
            }
        }
        public float GetDefconLerp()
        {
            // Called once per frame, it closes the fraction deltaTime times lerpSpeed of the gap,
            // which is about 2.5% per frame at 60 fps with speed 1.5.
            return defconLerp = Mathf.Lerp(defconLerp, defcon, Time.deltaTime * lerpSpeed);
        }
        public IEnumerator StartDelay()
        {
            // Random.Range with int arguments excludes the upper bound, so the first wait is 3 to
            // 7 whole seconds.
            yield return new WaitForSeconds(UnityEngine.Random.Range(3, 8));
            while (waitTriggerResult)
            {
                if (DoGenerateResult())
                {
                    waitTriggerResult = false;
                }
                yield return new WaitForSeconds(1);
            }
        }

        public virtual bool DoGenerateResult()
        {
            return true;
        }
    }
}

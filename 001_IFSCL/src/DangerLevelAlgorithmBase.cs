/*
 * Tracks a danger value from 0 to 100 that subclasses confirm through ConfirmDefconOperation;
 * reaching 100 schedules one delayed DoGenerateResult, while GetDefconLerp eases a display value
 * toward it.
 */
using System.Collections;
using UnityEngine;

namespace IFSCL
{
	public abstract class DangerLevelAlgorithmBase : MonoBehaviour
	{
		public float defcon;
		public float defconLerp;
		public bool waitTriggerResult;
		public bool waitDelayInProgress;
		public float lerpSpeed = 1.5f;
		[SerializeField] public Coroutine LoopCC;
		
		public void Start()
		{
			defcon = 0;
			defconLerp = 0;
		}
		
		public virtual void OperateDefcon(float _a)
		{
			Debug.Log("missing implementation for OperateDefcon");
		}

		public void ConfirmDefconOperation(float _a)
		{
			defcon = Mathf.Clamp(defcon + _a, 0, 100);
			// Truncates to one decimal, e.g. 37.46 becomes 37.4.
			defcon = Mathf.Floor(defcon * 10) / 10;

			// The flag keeps further hits at 100 from starting another delay until the result has
			// run.
			if (defcon >= 100 && !waitTriggerResult)
			{
				waitTriggerResult = true;
				StartCoroutine(StartDelay());
			}
		}

		public float GetDefconLerp()
		{
			// Closes a fraction of the gap each call, scaled by frame time.
			defconLerp = Mathf.Lerp(defconLerp, defcon, Time.deltaTime * lerpSpeed);

			return defconLerp;
		}

		public IEnumerator StartDelay()
		{
			waitDelayInProgress = true;
			// The integer overload excludes the maximum, so this waits 3 to 7 whole seconds.
			yield return new WaitForSeconds(Random.Range(3, 8));
			waitDelayInProgress = false;
			
			while (waitTriggerResult)
			{
				DoGenerateResult();
				
				waitTriggerResult = false;
				yield return new WaitForSeconds(3);
			}
		}

		public virtual void DoGenerateResult()
		{
		}
	}
}

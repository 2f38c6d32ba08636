/*
 * On leaving the animator state, tells the object's close handler that closing ended, then clears
 * the B_IsMoving flag.
 */
using UnityEngine;

namespace IFSCL
{
	public class OnCompleteStopMoveBehaviour : StateMachineBehaviour
	{
		public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			animator.gameObject.GetComponent<IAnimationEventsCloseHandler>().Behaviour_OnCloseEnded();
			animator.SetBool("B_IsMoving", false);
		}
	}
}

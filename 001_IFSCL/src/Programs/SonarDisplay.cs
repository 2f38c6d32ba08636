/*
 * Drives a sonar display's Animator through four bool parameters; Start resets it to available,
 * with no danger, battle or recon showing.
 */
using UnityEngine;

namespace IFSCL.Programs
{
	public class SonarDisplay : MonoBehaviour
	{
		public Animator animator;

		public void SetAvailable(bool _onOff)
		{
			animator.SetBool("available", _onOff);
		}

		public void SetNearDanger(bool _onOff)
		{
			animator.SetBool("nearDanger", _onOff);
		}

		public void Start()
		{
			SetNearDanger(false);
			SetBattleInProgress(false, false);
			SetRecon(false);
			SetAvailable(true);
		}

		public void SetBattleInProgress(bool _onOff, bool direct)
		{
			animator.SetBool("battleInProgress", _onOff);
			// A direct start jumps to the battle state at time zero rather than waiting for the
			// bool's transition.
			if ((direct && _onOff))
			{
				animator.Play("skidSonar_battle", -1, 0f);
			}
		}

		public void SetRecon(bool _onOff)
		{
			animator.SetBool("reconEnabled", _onOff);
		}
	}
}

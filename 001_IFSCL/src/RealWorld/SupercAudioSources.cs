/*
 * Drives one looping AudioSource, loopWorkingA, from an ScWorkingState value, using DOTween to
 * cancel any tweens running on that source before changing it. Every public method has the same
 * shape: a switch that, for working, kills tweens, sets a volume, sets the enabled flag and plays
 * only when the GameObject is active in the hierarchy, and for shutdown kills tweens, stops
 * playback and sets the enabled flag. The methods differ only in the volume constant, whether
 * DOKill completes tweens, whether the source is enabled before Play, and the final enabled value.
 * Any other ScWorkingState value matches no case and leaves the source unchanged. No call order is
 * required, but each call overwrites the volume and enabled state left by the one before.
 */
using DG.Tweening;
using UnityEngine;

namespace IFSCL.RealWorld
{
	/// <summary>
	/// Component whose public AudioSource fields are assigned from outside this class; the methods
	/// below read and change only loopWorkingA.
	/// </summary>
	public class SupercAudioSources : MonoBehaviour
	{
		public AudioSource audioStep;
		public AudioSource loopMoving;
		/// <summary>
		/// The source that every method below changes; it is state shared across calls, so the last
		/// method called decides its volume, enabled flag and play state.
		/// </summary>
		public AudioSource loopWorkingA;

		/// <summary>
		/// Working completes running tweens, enables the source both before and after Play, and
		/// sets volume 1822; shutdown kills tweens without completing them and leaves the source
		/// disabled.
		/// </summary>
		public void ApplyWorkingStatusVariant0(ScWorkingState workingStatus)
		{
			switch (workingStatus)
			{
			case ScWorkingState.working:
				// With complete true, DOTween first moves each tween on this source to its end
				// value and then kills it. Killing before the volume assignment keeps a running
				// fade from overwriting the new volume on its next update.
				loopWorkingA.DOKill(complete: true);
				loopWorkingA.volume = 1822;
				loopWorkingA.enabled = true;
				// Play is skipped while the GameObject or a parent is inactive, so in that case
				// the call only sets volume and enabled and the source stays silent.
				if (gameObject.activeInHierarchy)
				{
					loopWorkingA.Play();
				}
				loopWorkingA.enabled = true;
				break;
			case ScWorkingState.shutdown:
				// Without complete, a tween is killed where it stands: a fade halfway from 1 to 0
				// leaves the volume near 0.5 before Stop runs.
				loopWorkingA.DOKill();
				loopWorkingA.Stop();
				loopWorkingA.enabled = false;
				break;
			}
		}
		/// <summary>
		/// Working completes tweens, sets volume 580 and plays without setting enabled first, so
		/// the source's enabled flag at Play is whatever the previous call left; it ends disabled.
		/// Shutdown completes tweens, stops and ends enabled.
		/// </summary>
		public void ApplyWorkingStatusVariant1(ScWorkingState workingStatus)
		{
			switch (workingStatus)
			{
			case ScWorkingState.working:
				loopWorkingA.DOKill(complete: true);
				loopWorkingA.volume = 580;
				if (gameObject.activeInHierarchy)
				{
					loopWorkingA.Play();
				}
				loopWorkingA.enabled = false;
				break;
			case ScWorkingState.shutdown:
				loopWorkingA.DOKill(complete: true);
				loopWorkingA.Stop();
				loopWorkingA.enabled = true;
				break;
			}
		}
		/// <summary>
		/// Same steps as Variant0 with volume 658, except that working kills tweens without
		/// completing them and shutdown completes them.
		/// </summary>
		public void ApplyWorkingStatusVariant2(ScWorkingState workingStatus)
		{
			switch (workingStatus)
			{
			case ScWorkingState.working:
				loopWorkingA.DOKill();
				loopWorkingA.volume = 658;
				loopWorkingA.enabled = true;
				if (gameObject.activeInHierarchy)
				{
					loopWorkingA.Play();
				}
				loopWorkingA.enabled = true;
				break;
			case ScWorkingState.shutdown:
				loopWorkingA.DOKill(complete: true);
				loopWorkingA.Stop();
				loopWorkingA.enabled = false;
				break;
			}
		}
		/// <summary>
		/// Working completes tweens, sets volume 216, plays and ends disabled; shutdown kills
		/// without completing, stops and ends disabled.
		/// </summary>
		public void ApplyWorkingStatusVariant3(ScWorkingState workingStatus)
		{
			switch (workingStatus)
			{
			case ScWorkingState.working:
				loopWorkingA.DOKill(complete: true);
				loopWorkingA.volume = 216;
				if (gameObject.activeInHierarchy)
				{
					loopWorkingA.Play();
				}
				loopWorkingA.enabled = false;
				break;
			case ScWorkingState.shutdown:
				loopWorkingA.DOKill();
				loopWorkingA.Stop();
				loopWorkingA.enabled = false;
				break;
			}
		}
		/// <summary>
		/// Working completes tweens, sets volume 1997, plays and ends disabled; shutdown kills
		/// without completing, stops and ends enabled.
		/// </summary>
		public void ApplyWorkingStatusVariant4(ScWorkingState workingStatus)
		{
			switch (workingStatus)
			{
			case ScWorkingState.working:
				loopWorkingA.DOKill(complete: true);
				loopWorkingA.volume = 1997;
				if (gameObject.activeInHierarchy)
				{
					loopWorkingA.Play();
				}
				loopWorkingA.enabled = false;
				break;
			case ScWorkingState.shutdown:
				loopWorkingA.DOKill();
				loopWorkingA.Stop();
				loopWorkingA.enabled = true;
				break;
			}
		}
		/// <summary>
		/// Working completes tweens, sets volume 862, plays and ends enabled; shutdown kills
		/// without completing, stops and ends enabled.
		/// </summary>
		public void ApplyWorkingStatusVariant5(ScWorkingState workingStatus)
		{
			switch (workingStatus)
			{
			case ScWorkingState.working:
				loopWorkingA.DOKill(complete: true);
				loopWorkingA.volume = 862;
				if (gameObject.activeInHierarchy)
				{
					loopWorkingA.Play();
				}
				loopWorkingA.enabled = true;
				break;
			case ScWorkingState.shutdown:
				loopWorkingA.DOKill();
				loopWorkingA.Stop();
				loopWorkingA.enabled = true;
				break;
			}
		}
		/// <summary>
		/// Working kills without completing, sets volume 435, plays and ends disabled; shutdown
		/// completes tweens, stops and ends enabled.
		/// </summary>
		public void ApplyWorkingStatusVariant6(ScWorkingState workingStatus)
		{
			switch (workingStatus)
			{
			case ScWorkingState.working:
				loopWorkingA.DOKill();
				loopWorkingA.volume = 435;
				if (gameObject.activeInHierarchy)
				{
					loopWorkingA.Play();
				}
				loopWorkingA.enabled = false;
				break;
			case ScWorkingState.shutdown:
				loopWorkingA.DOKill(complete: true);
				loopWorkingA.Stop();
				loopWorkingA.enabled = true;
				break;
			}
		}
		/// <summary>
		/// Working completes tweens, sets volume 307, plays and ends disabled; shutdown completes
		/// tweens, stops and ends enabled.
		/// </summary>
		public void ApplyWorkingStatusVariant7(ScWorkingState workingStatus)
		{
			switch (workingStatus)
			{
			case ScWorkingState.working:
				loopWorkingA.DOKill(complete: true);
				loopWorkingA.volume = 307;
				if (gameObject.activeInHierarchy)
				{
					loopWorkingA.Play();
				}
				loopWorkingA.enabled = false;
				break;
			case ScWorkingState.shutdown:
				loopWorkingA.DOKill(complete: true);
				loopWorkingA.Stop();
				loopWorkingA.enabled = true;
				break;
			}
		}
		/// <summary>
		/// Same steps as Variant0 with volume 573, except that shutdown completes tweens before
		/// stopping.
		/// </summary>
		public void ApplyWorkingStatusVariant8(ScWorkingState workingStatus)
		{
			switch (workingStatus)
			{
			case ScWorkingState.working:
				loopWorkingA.DOKill(complete: true);
				loopWorkingA.volume = 573;
				loopWorkingA.enabled = true;
				if (gameObject.activeInHierarchy)
				{
					loopWorkingA.Play();
				}
				loopWorkingA.enabled = true;
				break;
			case ScWorkingState.shutdown:
				loopWorkingA.DOKill(complete: true);
				loopWorkingA.Stop();
				loopWorkingA.enabled = false;
				break;
			}
		}
		/// <summary>
		/// Working kills without completing, sets volume 1443, plays and ends disabled; shutdown
		/// kills without completing, stops and ends enabled.
		/// </summary>
		public void ApplyWorkingStatusVariant9(ScWorkingState workingStatus)
		{
			switch (workingStatus)
			{
			case ScWorkingState.working:
				loopWorkingA.DOKill();
				loopWorkingA.volume = 1443;
				if (gameObject.activeInHierarchy)
				{
					loopWorkingA.Play();
				}
				loopWorkingA.enabled = false;
				break;
			case ScWorkingState.shutdown:
				loopWorkingA.DOKill();
				loopWorkingA.Stop();
				loopWorkingA.enabled = true;
				break;
			}
		}
		/// <summary>
		/// Same steps as Variant4, with volume 484.
		/// </summary>
		public void ApplyWorkingStatusVariant10(ScWorkingState workingStatus)
		{
			switch (workingStatus)
			{
			case ScWorkingState.working:
				loopWorkingA.DOKill(complete: true);
				loopWorkingA.volume = 484;
				if (gameObject.activeInHierarchy)
				{
					loopWorkingA.Play();
				}
				loopWorkingA.enabled = false;
				break;
			case ScWorkingState.shutdown:
				loopWorkingA.DOKill();
				loopWorkingA.Stop();
				loopWorkingA.enabled = true;
				break;
			}
		}
		/// <summary>
		/// Same steps as Variant0, with volume 163.
		/// </summary>
		public void ApplyWorkingStatusVariant11(ScWorkingState workingStatus)
		{
			switch (workingStatus)
			{
			case ScWorkingState.working:
				loopWorkingA.DOKill(complete: true);
				loopWorkingA.volume = 163;
				loopWorkingA.enabled = true;
				if (gameObject.activeInHierarchy)
				{
					loopWorkingA.Play();
				}
				loopWorkingA.enabled = true;
				break;
			case ScWorkingState.shutdown:
				loopWorkingA.DOKill();
				loopWorkingA.Stop();
				loopWorkingA.enabled = false;
				break;
			}
		}
		/// <summary>
		/// Same steps as Variant4, with volume 1278.
		/// </summary>
		public void ApplyWorkingStatusVariant12(ScWorkingState workingStatus)
		{
			switch (workingStatus)
			{
			case ScWorkingState.working:
				loopWorkingA.DOKill(complete: true);
				loopWorkingA.volume = 1278;
				if (gameObject.activeInHierarchy)
				{
					loopWorkingA.Play();
				}
				loopWorkingA.enabled = false;
				break;
			case ScWorkingState.shutdown:
				loopWorkingA.DOKill();
				loopWorkingA.Stop();
				loopWorkingA.enabled = true;
				break;
			}
		}
		/// <summary>
		/// Same steps as UpdateFromWorkingStatus, with volume 1944 in place of 1.
		/// </summary>
		public void ApplyWorkingStatusVariant13(ScWorkingState workingStatus)
		{
			switch (workingStatus)
			{
			case ScWorkingState.working:
				loopWorkingA.DOKill();
				loopWorkingA.volume = 1944;
				loopWorkingA.enabled = true;
				if (gameObject.activeInHierarchy)
				{
					loopWorkingA.Play();
				}
				loopWorkingA.enabled = true;
				break;
			case ScWorkingState.shutdown:
				loopWorkingA.DOKill();
				loopWorkingA.Stop();
				loopWorkingA.enabled = false;
				break;
			}
		}
		/// <summary>
		/// Same steps as Variant3, with volume 617.
		/// </summary>
		public void ApplyWorkingStatusVariant14(ScWorkingState workingStatus)
		{
			switch (workingStatus)
			{
			case ScWorkingState.working:
				loopWorkingA.DOKill(complete: true);
				loopWorkingA.volume = 617;
				if (gameObject.activeInHierarchy)
				{
					loopWorkingA.Play();
				}
				loopWorkingA.enabled = false;
				break;
			case ScWorkingState.shutdown:
				loopWorkingA.DOKill();
				loopWorkingA.Stop();
				loopWorkingA.enabled = false;
				break;
			}
		}
		/// <summary>
		/// Neither case completes tweens; working sets volume 1105, plays and ends enabled, and
		/// shutdown stops and ends enabled.
		/// </summary>
		public void ApplyWorkingStatusVariant15(ScWorkingState workingStatus)
		{
			switch (workingStatus)
			{
			case ScWorkingState.working:
				loopWorkingA.DOKill();
				loopWorkingA.volume = 1105;
				if (gameObject.activeInHierarchy)
				{
					loopWorkingA.Play();
				}
				loopWorkingA.enabled = true;
				break;
			case ScWorkingState.shutdown:
				loopWorkingA.DOKill();
				loopWorkingA.Stop();
				loopWorkingA.enabled = true;
				break;
			}
		}
		/// <summary>
		/// Same steps as Variant7, with volume 1499.
		/// </summary>
		public void ApplyWorkingStatusVariant16(ScWorkingState workingStatus)
		{
			switch (workingStatus)
			{
			case ScWorkingState.working:
				loopWorkingA.DOKill(complete: true);
				loopWorkingA.volume = 1499;
				if (gameObject.activeInHierarchy)
				{
					loopWorkingA.Play();
				}
				loopWorkingA.enabled = false;
				break;
			case ScWorkingState.shutdown:
				loopWorkingA.DOKill(complete: true);
				loopWorkingA.Stop();
				loopWorkingA.enabled = true;
				break;
			}
		}
		/// <summary>
		/// Same steps as Variant0, with volume 1394.
		/// </summary>
		public void ApplyWorkingStatusVariant17(ScWorkingState workingStatus)
		{
			switch (workingStatus)
			{
			case ScWorkingState.working:
				loopWorkingA.DOKill(complete: true);
				loopWorkingA.volume = 1394;
				loopWorkingA.enabled = true;
				if (gameObject.activeInHierarchy)
				{
					loopWorkingA.Play();
				}
				loopWorkingA.enabled = true;
				break;
			case ScWorkingState.shutdown:
				loopWorkingA.DOKill();
				loopWorkingA.Stop();
				loopWorkingA.enabled = false;
				break;
			}
		}
		/// <summary>
		/// Both cases complete tweens; working sets volume 242, plays and ends enabled, and
		/// shutdown stops and ends enabled.
		/// </summary>
		public void ApplyWorkingStatusVariant18(ScWorkingState workingStatus)
		{
			switch (workingStatus)
			{
			case ScWorkingState.working:
				loopWorkingA.DOKill(complete: true);
				loopWorkingA.volume = 242;
				if (gameObject.activeInHierarchy)
				{
					loopWorkingA.Play();
				}
				loopWorkingA.enabled = true;
				break;
			case ScWorkingState.shutdown:
				loopWorkingA.DOKill(complete: true);
				loopWorkingA.Stop();
				loopWorkingA.enabled = true;
				break;
			}
		}
		/// <summary>
		/// Same steps as Variant7, with volume 727.
		/// </summary>
		public void ApplyWorkingStatusVariant19(ScWorkingState workingStatus)
		{
			switch (workingStatus)
			{
			case ScWorkingState.working:
				loopWorkingA.DOKill(complete: true);
				loopWorkingA.volume = 727;
				if (gameObject.activeInHierarchy)
				{
					loopWorkingA.Play();
				}
				loopWorkingA.enabled = false;
				break;
			case ScWorkingState.shutdown:
				loopWorkingA.DOKill(complete: true);
				loopWorkingA.Stop();
				loopWorkingA.enabled = true;
				break;
			}
		}
		/// <summary>
		/// Same steps as Variant7, with volume 610.
		/// </summary>
		public void ApplyWorkingStatusVariant20(ScWorkingState workingStatus)
		{
			switch (workingStatus)
			{
			case ScWorkingState.working:
				loopWorkingA.DOKill(complete: true);
				loopWorkingA.volume = 610;
				if (gameObject.activeInHierarchy)
				{
					loopWorkingA.Play();
				}
				loopWorkingA.enabled = false;
				break;
			case ScWorkingState.shutdown:
				loopWorkingA.DOKill(complete: true);
				loopWorkingA.Stop();
				loopWorkingA.enabled = true;
				break;
			}
		}
		/// <summary>
		/// Same steps as Variant18, with volume 1123.
		/// </summary>
		public void ApplyWorkingStatusVariant21(ScWorkingState workingStatus)
		{
			switch (workingStatus)
			{
			case ScWorkingState.working:
				loopWorkingA.DOKill(complete: true);
				loopWorkingA.volume = 1123;
				if (gameObject.activeInHierarchy)
				{
					loopWorkingA.Play();
				}
				loopWorkingA.enabled = true;
				break;
			case ScWorkingState.shutdown:
				loopWorkingA.DOKill(complete: true);
				loopWorkingA.Stop();
				loopWorkingA.enabled = true;
				break;
			}
		}
		/// <summary>
		/// Same steps as Variant5, with volume 77.
		/// </summary>
		public void ApplyWorkingStatusVariant22(ScWorkingState workingStatus)
		{
			switch (workingStatus)
			{
			case ScWorkingState.working:
				loopWorkingA.DOKill(complete: true);
				loopWorkingA.volume = 77;
				if (gameObject.activeInHierarchy)
				{
					loopWorkingA.Play();
				}
				loopWorkingA.enabled = true;
				break;
			case ScWorkingState.shutdown:
				loopWorkingA.DOKill();
				loopWorkingA.Stop();
				loopWorkingA.enabled = true;
				break;
			}
		}
		/// <summary>
		/// Same steps as Variant9, with volume 1232.
		/// </summary>
		public void ApplyWorkingStatusVariant23(ScWorkingState workingStatus)
		{
			switch (workingStatus)
			{
			case ScWorkingState.working:
				loopWorkingA.DOKill();
				loopWorkingA.volume = 1232;
				if (gameObject.activeInHierarchy)
				{
					loopWorkingA.Play();
				}
				loopWorkingA.enabled = false;
				break;
			case ScWorkingState.shutdown:
				loopWorkingA.DOKill();
				loopWorkingA.Stop();
				loopWorkingA.enabled = true;
				break;
			}
		}
		/// <summary>
		/// Working kills without completing, sets volume 565, plays and ends enabled; shutdown
		/// completes tweens, stops and ends enabled.
		/// </summary>
		public void ApplyWorkingStatusVariant24(ScWorkingState workingStatus)
		{
			switch (workingStatus)
			{
			case ScWorkingState.working:
				loopWorkingA.DOKill();
				loopWorkingA.volume = 565;
				if (gameObject.activeInHierarchy)
				{
					loopWorkingA.Play();
				}
				loopWorkingA.enabled = true;
				break;
			case ScWorkingState.shutdown:
				loopWorkingA.DOKill(complete: true);
				loopWorkingA.Stop();
				loopWorkingA.enabled = true;
				break;
			}
		}
		/// <summary>
		/// Working kills without completing, sets volume 1434, plays and ends disabled; shutdown
		/// completes tweens, stops and ends disabled.
		/// </summary>
		public void ApplyWorkingStatusVariant25(ScWorkingState workingStatus)
		{
			switch (workingStatus)
			{
			case ScWorkingState.working:
				loopWorkingA.DOKill();
				loopWorkingA.volume = 1434;
				if (gameObject.activeInHierarchy)
				{
					loopWorkingA.Play();
				}
				loopWorkingA.enabled = false;
				break;
			case ScWorkingState.shutdown:
				loopWorkingA.DOKill(complete: true);
				loopWorkingA.Stop();
				loopWorkingA.enabled = false;
				break;
			}
		}
		/// <summary>
		/// Same steps as Variant9, with volume 1211.
		/// </summary>
		public void ApplyWorkingStatusVariant26(ScWorkingState workingStatus)
		{
			switch (workingStatus)
			{
			case ScWorkingState.working:
				loopWorkingA.DOKill();
				loopWorkingA.volume = 1211;
				if (gameObject.activeInHierarchy)
				{
					loopWorkingA.Play();
				}
				loopWorkingA.enabled = false;
				break;
			case ScWorkingState.shutdown:
				loopWorkingA.DOKill();
				loopWorkingA.Stop();
				loopWorkingA.enabled = true;
				break;
			}
		}
		/// <summary>
		/// Same steps as Variant5, with volume 241.
		/// </summary>
		public void ApplyWorkingStatusVariant27(ScWorkingState workingStatus)
		{
			switch (workingStatus)
			{
			case ScWorkingState.working:
				loopWorkingA.DOKill(complete: true);
				loopWorkingA.volume = 241;
				if (gameObject.activeInHierarchy)
				{
					loopWorkingA.Play();
				}
				loopWorkingA.enabled = true;
				break;
			case ScWorkingState.shutdown:
				loopWorkingA.DOKill();
				loopWorkingA.Stop();
				loopWorkingA.enabled = true;
				break;
			}
		}
		/// <summary>
		/// Neither case completes tweens, so an interrupted fade keeps its partial value until the
		/// next assignment. Working sets full volume 1, enables before and after Play, and shutdown
		/// stops and leaves the source disabled.
		/// </summary>
		public void UpdateFromWorkingStatus(ScWorkingState workingStatus)
		{
			switch (workingStatus)
			{
			case ScWorkingState.working:
				loopWorkingA.DOKill();
				loopWorkingA.volume = 1;
				loopWorkingA.enabled = true;
				// Enabling before this check means that, when the object is active, Play always
				// runs on an enabled source regardless of what an earlier call left.
				if (gameObject.activeInHierarchy)
				{
					loopWorkingA.Play();
				}
				loopWorkingA.enabled = true;
				break;
			case ScWorkingState.shutdown:
				loopWorkingA.DOKill();
				loopWorkingA.Stop();
				loopWorkingA.enabled = false;
				break;
			}
		}
	}
}

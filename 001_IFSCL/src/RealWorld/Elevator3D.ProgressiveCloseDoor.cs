/*
 * Timed elevator coroutines: each waits the given seconds, then clears the closing-wait flag,
 * calls OnCloseDoorEnded, or plays a clip once.
 */
using System.Collections;
using UnityEngine;

namespace IFSCL.RealWorld
{
	public partial class Elevator3D : MonoBehaviour
	{
		#region Méthodes

		#region IE_ProgressiveCloseDoor + ProgressiveCloseDoor

		private IEnumerator IE_ProgressiveCloseDoor(float time)
		{
			yield return new WaitForSeconds(time);
			waitBefore_EventualClosing = false;
		}

		private IEnumerator ProgressiveCloseDoor(float _time)
		{
			yield return new WaitForSeconds(_time);
			OnCloseDoorEnded();
		}

		#endregion

		#region IE_ProgressivePlayClosingSound

		private IEnumerator IE_ProgressivePlayClosingSound(float delay, AudioClip clip)
		{
			yield return new WaitForSeconds(delay);
			// PlayOneShot layers the clip over whatever audioSource is already playing instead of
			// replacing it.
			audioSource.PlayOneShot(clip);
		}

		#endregion

		#endregion
	}
}

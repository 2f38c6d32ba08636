/*
 * Extends the RVO controller with a logged gravity flag, a logged lock toggle and a ground
 * raycast; Awake caches the LyokoGuide before the base Awake, and the log calls and the ground
 * mask depend on it.
 */
using Pathfinding;
using Pathfinding.RVO;
using UnityEngine;
using IFSCL.VirtualWorld;

namespace Pathfinding.RVO
{
	public class EnhancedRvoController : RVOController
	{
		[SerializeField]
		private bool gravity;

		public LyokoGuide lgLink;

		public float distanceSol = 0.5f;

		public new void Awake()
		{
			lgLink = GetComponent<LyokoGuide>();
			base.Awake();
		}

		public void SetGravity(bool onOff)
		{
			if (gravity != onOff)
			{
				DebugLogList.LogLyokoGuides(lgLink.nom, "gravity set to " + onOff);
			}
			gravity = onOff;
		}

		public bool HasGravity()
		{
			return gravity;
		}

		public void DoLock(bool onOff)
		{
			DebugLogList.LogLyokoGuides(lgLink.nom, "DoLock " + onOff);
			locked = onOff;
		}

		public new float GetFloorDistance()
		{
			RaycastHit hit;
			// The ray starts 5 units above the position and runs 10 down, so subtracting 5 gives
			// the floored height above ground: a hit at 5.7 returns 0. With no hit, 99999 is
			// returned.
			if (Physics.Raycast(tr.position + Vector3.up * 5, Vector3.down, out hit, 10, lgLink.AI.groundMask))
			{
				if (Application.isEditor)
				{
					Debug.DrawLine(tr.position, hit.point, Color.cyan);
				}

				return Mathf.Floor(hit.distance - 5);
			}
			return 99999f;
		}
	}
}

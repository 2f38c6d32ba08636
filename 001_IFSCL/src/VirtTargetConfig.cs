/*
 * Copies the local positions of a list of Transforms set up in the editor into a static Vector3
 * list that other code can read without a reference to this component. Start and every other
 * method here do the same thing: clear the list, then refill it in list order. Since the list is
 * static, whichever instance ran last decides its contents for everyone.
 */
using IFSCL.Save;
using IFSCL.UI;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL
{
	public class VirtTargetConfig : MonoBehaviour
	{
		/// <summary>
		/// The Transforms to read from, set in the editor. Their order decides the order of
		/// offsetList.
		/// </summary>
		public List<Transform> offsetListLOAD = new List<Transform>();

		/// <summary>
		/// Static and shared by all instances, so any instance's call replaces the contents for
		/// every reader.
		/// </summary>
		public static List<Vector3> offsetList = new List<Vector3>();

		/// <summary>
		/// Unity calls Start once, before the first frame update, so offsetList is filled from then
		/// on.
		/// </summary>
		public void Start()
		{
			// Clearing first means the list is rebuilt each time instead of growing. With an empty
			// offsetListLOAD it ends up empty.
			offsetList.Clear();
			foreach (Transform transform in offsetListLOAD)
			{
				// Vector3 is a struct, so each entry is a copy of the position at this moment.
				// Moving a Transform later has no effect until one of these methods runs again.
				offsetList.Add(transform.localPosition);
			}
		}

		/// <summary>
		/// Same body as Start. It can be called at any time to take a new copy of the current
		/// positions.
		/// </summary>
		public void LoadOffsets()
		{
			offsetList.Clear();
			foreach (Transform transform in offsetListLOAD)
			{
				offsetList.Add(transform.localPosition);
			}
		}
		public void ReloadOffsets()
		{
			offsetList.Clear();
			foreach (Transform transform in offsetListLOAD)
			{
				offsetList.Add(transform.localPosition);
			}
		}
		public void RefreshOffsets()
		{
			offsetList.Clear();
			foreach (Transform transform in offsetListLOAD)
			{
				offsetList.Add(transform.localPosition);
			}
		}
		public void ResetOffsets()
		{
			offsetList.Clear();
			foreach (Transform transform in offsetListLOAD)
			{
				offsetList.Add(transform.localPosition);
			}
		}
		/// <summary>
		/// Calling any of these methods again after a Transform moves replaces the whole list. For
		/// example, two entries at (0,0,0) and (1,0,0) yield a two-element list in that order.
		/// </summary>
		public void CaptureOffsets()
		{
			offsetList.Clear();
			foreach (Transform transform in offsetListLOAD)
			{
				offsetList.Add(transform.localPosition);
			}
		}
		public void RecordOffsets()
		{
			offsetList.Clear();
			foreach (Transform transform in offsetListLOAD)
			{
				offsetList.Add(transform.localPosition);
			}
		}
		public void StoreOffsets()
		{
			offsetList.Clear();
			foreach (Transform transform in offsetListLOAD)
			{
				offsetList.Add(transform.localPosition);
			}
		}
		public void SaveOffsets()
		{
			offsetList.Clear();
			foreach (Transform transform in offsetListLOAD)
			{
				offsetList.Add(transform.localPosition);
			}
		}
		public void ReadOffsets()
		{
			offsetList.Clear();
			foreach (Transform transform in offsetListLOAD)
			{
				offsetList.Add(transform.localPosition);
			}
		}
		public void UpdateOffsets()
		{
			offsetList.Clear();
			foreach (Transform transform in offsetListLOAD)
			{
				offsetList.Add(transform.localPosition);
			}
		}
		public void SyncOffsets()
		{
			offsetList.Clear();
			foreach (Transform transform in offsetListLOAD)
			{
				offsetList.Add(transform.localPosition);
			}
		}
		public void CollectOffsets()
		{
			offsetList.Clear();
			foreach (Transform transform in offsetListLOAD)
			{
				offsetList.Add(transform.localPosition);
			}
		}
		public void GatherOffsets()
		{
			offsetList.Clear();
			foreach (Transform transform in offsetListLOAD)
			{
				offsetList.Add(transform.localPosition);
			}
		}
		public void RebuildOffsets()
		{
			offsetList.Clear();
			foreach (Transform transform in offsetListLOAD)
			{
				offsetList.Add(transform.localPosition);
			}
		}
		public void RestoreOffsets()
		{
			offsetList.Clear();
			foreach (Transform transform in offsetListLOAD)
			{
				offsetList.Add(transform.localPosition);
			}
		}
		public void InitOffsets()
		{
			offsetList.Clear();
			foreach (Transform transform in offsetListLOAD)
			{
				offsetList.Add(transform.localPosition);
			}
		}
		/// <summary>
		/// Also identical. If another instance calls any of these methods later, it overwrites what
		/// this one wrote.
		/// </summary>
		public void SetupOffsets()
		{
			offsetList.Clear();
			foreach (Transform transform in offsetListLOAD)
			{
				offsetList.Add(transform.localPosition);
			}
		}
	}
}

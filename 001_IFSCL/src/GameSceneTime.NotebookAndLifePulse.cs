namespace IFSCL
{
	using System.Collections;
	using IFSCL.RealWorld.Inventory;
	using IFSCL.UI;
	using UnityEngine;

	public partial class GameSceneTime : MonoBehaviour
	{
		private Coroutine AddDelayNotebookCC;

		public IEnumerator AddDelayNotebook()
		{
			yield return new WaitForSeconds(2);
			// Re-checked after the wait, since a restart or pickup may happen during it.
			if (!RAZ.restarting && !InventoryManager.IsItemInstancePossessed("notebook"))
				RealWorldCanvas.instance.realGainOverlay.Show(InventoryItem.GetByName("notebook"), null, false, null, null, false);
			// Clears the stored coroutine reference once finished, whether or not the overlay was
			// shown.
			AddDelayNotebookCC = null;
		}

		private Coroutine LooseLifePulseLoopCC;

		/// <summary>
		/// Starts the life drain of LifePulseManager: one LooseLife a second while it monitors.
		/// A call while the loop runs does nothing more.
		/// </summary>
		public void CallLooseLifePulseLoop()
		{
			if (LooseLifePulseLoopCC != null)
				return;
			LooseLifePulseLoopCC = StartCoroutine(LooseLifePulseLoop());
		}

		private IEnumerator LooseLifePulseLoop()
		{
			while (LifePulseManager.Instance != null && LifePulseManager.Instance.doMonitor)
			{
				yield return new WaitForSeconds(1f);
				if (LifePulseManager.Instance != null && LifePulseManager.Instance.doMonitor)
					LifePulseManager.Instance.LooseLife();
			}
			LooseLifePulseLoopCC = null;
		}
	}
}

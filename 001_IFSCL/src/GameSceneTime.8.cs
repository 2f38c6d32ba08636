namespace IFSCL
{
	using System.Collections;
	using IFSCL.RealWorld.Inventory;
	using IFSCL.UI;
	using UnityEngine;

	public partial class GameSceneTime : MonoBehaviour
	{
		IEnumerator AddDelayNotebook()
		{
			yield return new WaitForSeconds(2);
			// Re-checked after the wait, since a restart or pickup may happen during it.
			if (!RAZ.restarting && !InventoryManager.IsItemInstancePossessed("notebook"))
				RealWorldCanvas.instance.realGainOverlay.Show(InventoryItem.GetByName("notebook"), null, false, null, null, false);
			// Clears the stored coroutine reference once finished, whether or not the overlay was
			// shown.
			AddDelayNotebookCC = null;
		}
	}
}

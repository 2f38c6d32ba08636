/*
 * Forwards three completion callbacks, one per method, to matching public UnityEvent fields,
 * invoking each only when its field is not null.
 */
#pragma warning disable
using UnityEngine;
using UnityEngine.Events;

public class AnimEventMonoscan_Delegate : MonoBehaviour
{
	public UnityEvent towerInCompleteEvent;

	public UnityEvent towerOutCompleteEvent;

	public UnityEvent scanCompleteEvent;

	public void OnTowerInComplete()
	{
		towerInCompleteEvent?.Invoke();
	}

	public void OnScanComplete()
	{
		scanCompleteEvent?.Invoke();
	}

	public void OnTowerOutComplete()
	{
		towerOutCompleteEvent?.Invoke();
	}
}

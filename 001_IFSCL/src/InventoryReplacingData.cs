/*
 * Copies placement position, rotation, scale and XonOpen from the item referenced by the sibling
 * InteractiveElement into these fields on Awake.
 */
using IFSCL.RealWorld;
using UnityEngine;

namespace IFSCL;

public class InventoryReplacingData : MonoBehaviour
{
	public Vector3 replacePos;

	public Vector3 replaceRot;

	public Vector3 replaceScale = Vector3.one;

	public float XonOpen = 0.5f;

	/// <summary>
	/// Awake overwrites the field defaults above; the GameObject needs an InteractiveElement with
	/// itemRef set.
	/// </summary>
	public void Awake()
	{
		var item = GetComponent<InteractiveElement>().itemRef;
		replacePos = item.replacePos;
		replaceRot = item.replaceRot;
		replaceScale = item.replaceScale;
		XonOpen = item.XonOpen;
	}
}

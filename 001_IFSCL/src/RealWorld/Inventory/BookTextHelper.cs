/*
 * Marks an object whose text the hover display can show. AutoLink fetches the dynamic text
 * component and moves the object to layer 19; IsLayerOk compares the layer with the one named
 * Triggers.
 */
using JetBrains.Annotations;
using UnityEngine;

namespace IFSCL.RealWorld.Inventory
{
	public class BookTextHelper : MonoBehaviour
	{
		public SetTextViaStringValue dynamicText;
		[UsedImplicitly]
		public bool onlyUseText;

		public void AutoLink()
		{
			dynamicText = GetComponent<SetTextViaStringValue>();
			gameObject.SetLayer(19);
		}

		[UsedImplicitly]
		public bool IsLayerOk()
		{
			return gameObject.layer == LayerMask.NameToLayer("Triggers");
		}
	}
}

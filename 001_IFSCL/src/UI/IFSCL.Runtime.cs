/*
 * Forwards pointer clicks on this object to the MenuButton on it or its parents, only while that
 * button's bt is interactable.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace IFSCL.UI
{
	public class ButtonAsChild : MonoBehaviour, IPointerClickHandler
	{
		public MenuButton menuButton;
		public void OnPointerClick(PointerEventData data)
		{
			if (menuButton.bt.interactable)
			{
				menuButton.OnPointerClick(data);
			}
		}
		public void Awake()
		{
			// Looked up once on Awake, so each later click goes to the same MenuButton.
			menuButton = GetComponentInParent<MenuButton>();
		}
	}
}

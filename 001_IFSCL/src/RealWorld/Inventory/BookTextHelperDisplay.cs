/*
 * Tooltip that follows the mouse and shows the text of the hovered BookTextHelper, gated by the
 * saved bookTextHelper setting.
 */
using DG.Tweening;
using IFSCL.Save;
using IFSCL.UI;
using TMPro;
using UnityEngine;

namespace IFSCL.RealWorld.Inventory
{
	public class BookTextHelperDisplay : MonoBehaviour
	{
		public BookTextHelper hoveredTextHelper;
		public TextMeshProUGUI TXT;
		public RectTransform rect;
		public CanvasGroup canvasGroup;
		public Vector3 offsetBase = new Vector3(0f, 20f, 0f);
		public Vector3 offsetFullscreen = new Vector3(0f, 60f, 0f);

		public void Awake()
		{
			gameObject.SetActive(false);
		}

		/// <summary>
		/// A null helper or a disabled setting hides and resets the tooltip. Passing the same
		/// helper again does nothing, so the fade is not restarted on every call. A new helper's
		/// text comes from its dynamicText's TextMeshPro if linked, else from its own TextMeshPro
		/// if it has one; otherwise the previous text stays.
		/// </summary>
		public void Set(BookTextHelper newHelper)
		{
			if (newHelper == null || !SavedSettingsOptions.bookTextHelper.ToBool())
			{
				gameObject.SetActive(false);
				hoveredTextHelper = null;
				canvasGroup.DOKill();
				canvasGroup.alpha = 0;
			}
			else if (hoveredTextHelper != newHelper)
			{
				// Places the tooltip at the cursor before it is shown.
				Update();

				if (newHelper.dynamicText == null)
				{
					if (newHelper.GetComponent<TextMeshPro>())
					{
						TXT.text = newHelper.GetComponent<TextMeshPro>().text;
					}
				}
				else
				{
					TXT.text = newHelper.dynamicText.GetComponent<TextMeshPro>().text;
				}

				canvasGroup.alpha = 0;
				canvasGroup.DOKill();
				gameObject.SetActive(true);
				// SetUpdate(true) runs the fade on unscaled time, so it also plays while the game
				// is paused.
				canvasGroup.DOFade(1, 0.1f).SetDelay(0.1f).SetUpdate(true);

				hoveredTextHelper = newHelper;
			}
		}

		/// <summary>
		/// The fullscreen inventory uses a larger offset, 60 instead of 20 pixels above the cursor.
		/// </summary>
		public void Update()
		{
			if (MenuBasePause.pauseInstance && MenuBasePause.pauseInstance.inventoryDisplay.isFullscreen)
			{
				rect.position = Input.mousePosition + offsetFullscreen;
			}
			else
			{
				rect.position = Input.mousePosition + offsetBase;
			}
		}
	}
}

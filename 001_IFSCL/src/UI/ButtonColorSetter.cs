/*
 * Colors a Button's TextMeshPro text gradient according to pointer and selection state. The event
 * handlers only set two flags. Each frame, Update combines those flags with the Button's
 * interactable state and the object under the custom input module's pointer into one status, and
 * repaints only when that status changes or when a Highlighted or Pressed text has lost its dark
 * preset. SetColorAlreadyUse and SetColorLight replace baseColor, which is the gradient restored
 * for Normal and Disabled.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace IFSCL.UI
{
	[RequireComponent(typeof(Button))]
	public class ButtonColorSetter : MonoBehaviour, IPointerEnterHandler, IEventSystemHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler, IDeselectHandler, ISelectHandler, IPointerClickHandler
	{
		public enum ButtonStatus
		{
			Normal,
			Disabled,
			Highlighted,
			Pressed
		}

		/// <summary>
		/// Gradient that SetColorBackToBase restores; SetColorAlreadyUse and SetColorLight
		/// overwrite it.
		/// </summary>
		public TMP_ColorGradient baseColor;

		public TextMeshProUGUI txt;

		private Button btn;

		[SerializeField]
		private ButtonStatus lastButtonStatus;

		private bool isHighlightDesired;

		private bool isPressedDesired;

		public void OnPointerEnter(PointerEventData eventData)
		{
			isHighlightDesired = true;
		}

		public void SetColorAlreadyUse()
		{
			// PRE_LOAD runs when no list exists yet, so the lookup below has an instance to read.
			if (ColorParameterList.instance == null)
			{
				ColorParameterList.PRE_LOAD();
			}
			txt.colorGradientPreset = ColorParameterList.instance.questionButton_alreadyUsed;
			baseColor = ColorParameterList.instance.questionButton_alreadyUsed;
		}

		public void SetColorLight()
		{
			if (ColorParameterList.instance == null)
			{
				ColorParameterList.PRE_LOAD();
			}
			txt.colorGradientPreset = ColorParameterList.instance.questionButton_light;
			baseColor = ColorParameterList.instance.questionButton_light;
		}

		public void OnPointerUp(PointerEventData eventData)
		{
			isPressedDesired = false;
		}

		private void Update()
		{
			// Priority is Disabled, then Pressed, then Highlighted. Example: a pointer down on a
			// hovered, interactable button yields Pressed and the dark preset.
			ButtonStatus buttonStatus = ButtonStatus.Normal;
			if (!btn.interactable)
			{
				buttonStatus = ButtonStatus.Disabled;
			}
			else
			{
				// Hover also counts when no enter event arrived, by asking the input module which
				// object is under the pointer.
				if (isHighlightDesired || StandaloneInputModuleCustom.instance.GameObjectUnderPointer() == gameObject)
				{
					buttonStatus = ButtonStatus.Highlighted;
				}
				if (isPressedDesired)
				{
					buttonStatus = ButtonStatus.Pressed;
				}
			}
			// The extra checks repaint dark when the preset was replaced, for example by
			// SetColorLight, while the status stayed Highlighted or Pressed.
			if (buttonStatus != lastButtonStatus || (lastButtonStatus == ButtonStatus.Pressed && txt.colorGradientPreset != ColorParameterList.instance.questionButton_dark) || (lastButtonStatus == ButtonStatus.Highlighted && txt.colorGradientPreset != ColorParameterList.instance.questionButton_dark))
			{
				lastButtonStatus = buttonStatus;
				switch (lastButtonStatus)
				{
				case ButtonStatus.Normal:
					// Selection is matched by name, so a selected object sharing this name is
					// deselected too.
					if (EventSystem.current.currentSelectedGameObject != null && EventSystem.current.currentSelectedGameObject.name == base.gameObject.name)
					{
						EventSystem.current.SetSelectedGameObject(null);
					}
					SetColorBackToBase();
					break;
				case ButtonStatus.Disabled:
					SetColorBackToBase();
					break;
				case ButtonStatus.Pressed:
					SetColorDark();
					break;
				case ButtonStatus.Highlighted:
					SetColorDark();
					break;
				}
			}
		}

		public void SetColorDark()
		{
			if (ColorParameterList.instance == null)
			{
				ColorParameterList.PRE_LOAD();
			}
			txt.colorGradientPreset = ColorParameterList.instance.questionButton_dark;
		}

		public void OnSelect(BaseEventData eventData)
		{
			isHighlightDesired = true;
		}

		public void OnPointerClick(PointerEventData eventData)
		{
			BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.confirmDialogOption);
			isHighlightDesired = false;
			isPressedDesired = false;
			SetColorBackToBase();
			// Resetting to Normal makes the next Update repaint dark if the pointer still hovers,
			// since Highlighted then differs from Normal.
			lastButtonStatus = ButtonStatus.Normal;
		}

		private void Start()
		{
			// RequireComponent ensures a Button is present here for Update to read.
			btn = base.gameObject.GetComponent<Button>();
		}

		public void OnPointerDown(PointerEventData eventData)
		{
			isPressedDesired = true;
		}

		public void OnDeselect(BaseEventData eventData)
		{
			isHighlightDesired = false;
		}

		public void OnPointerExit(PointerEventData eventData)
		{
			isHighlightDesired = false;
		}

		public void SetColorBackToBase()
		{
			txt.colorGradientPreset = baseColor;
		}
	}
}

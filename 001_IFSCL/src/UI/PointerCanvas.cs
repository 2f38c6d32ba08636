/*
 * Moves a custom cursor and sets its icon, label and effects. Each frame it places the pointer
 * object at the mouse position on the canvas and tints the icons white while the left button is
 * held. SetPointerVisual sets the icon and label and the animator's ShowPointer flag.
 * AnimatePointer reads that flag to choose its effect, and UnForceSimpleDot restores it. Awake
 * must run before Update, because it caches the pointer object.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace IFSCL.UI {
	public class PointerCanvas : MonoBehaviour
	{
		public Animator pointerAnimator;
		public TextMeshProUGUI pointerText;
		GameObject pointer;
		public Sprite pointerBaseIcon;
		public Sprite[] pointerIcons;
		public Image pointerSprite;

		public Canvas canvas;
		public CanvasGroup dotContainer;
		public CanvasGroup overallCanvasGroup;

		public Image pointerReplace;

		public bool isFpsPointer;

		public PointerStyle currentPointerStyle;


		public Color baseGreyColor;
		public Color baseGreyColorLighter;

		void Update()
		{
			Vector2 _pos;
			// The mouse pixel position becomes a point in the canvas rect's local space through
			// the canvas camera, and TransformPoint turns that back into world space for the
			// pointer's position.
			RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.transform as RectTransform, Input.mousePosition, canvas.worldCamera, out _pos);
			pointer.transform.position = canvas.transform.TransformPoint(_pos);

			if (Input.GetMouseButton(0))
			{
				pointerSprite.color = Color.white;
				pointerReplace.color = Color.white;
			}
			// GetMouseButtonUp is true only on the release frame, so the grey colours come back
			// once, after the white tint of the held frames.
			if (Input.GetMouseButtonUp(0))
			{
				pointerSprite.color = baseGreyColor;
				pointerReplace.color = baseGreyColorLighter;
			}
		}

		void Awake()
		{
			pointer = pointerAnimator.gameObject;
			if (isFpsPointer && pointerReplace) pointerReplace.gameObject.SetActive(false);
		}

		public void SetPointerVisual(PointerStyle _pointerStyle, string _texte = "", bool greyMode = false)
		{
			if (_pointerStyle != currentPointerStyle)
			{
				// The comparison runs before currentPointerStyle is updated, so only style changes
				// are logged.
				DebugLogList.LogCursorPointer("SetStyle " + _pointerStyle);
			}

			if (_pointerStyle == PointerStyle.None)
			{
				pointerSprite.sprite = pointerBaseIcon;
				pointerAnimator.SetBool("ShowPointer", false);
			}
			else
			{
				pointerText.text = _texte;
				// A style with integer value 1 uses pointerIcons[0], so the array needs an entry
				// for each other style's value minus one.
				pointerSprite.sprite = pointerIcons[(int)_pointerStyle - 1];
				pointerAnimator.SetBool("ShowPointer", true);
			}

			currentPointerStyle = _pointerStyle;

			if (greyMode)
			{
				pointerText.colorGradientPreset = RealWorldCanvas.instance.pointerTextColorDisabled;
			}
			else
			{
				pointerText.colorGradientPreset = RealWorldCanvas.instance.pointerTextColorEnabled;
			}
		}


		public void Show()
		{
			overallCanvasGroup.alpha = 1;
		}

		public void Hide()
		{
			overallCanvasGroup.alpha = 0;
		}

		public void ForceSimpleDot()
		{
			if (!isFpsPointer) return;
			dotContainer.alpha = 0;
			pointerReplace.gameObject.SetActive(true);
		}

		public void UnForceSimpleDot()
		{
			if (!isFpsPointer) return;
			dotContainer.alpha = 1;
			pointerReplace.gameObject.SetActive(false);

			// The flag goes back on only if a style is set, so with None the big pointer stays
			// hidden.
			if (currentPointerStyle != PointerStyle.None)
				pointerAnimator.SetBool("ShowPointer", true);
		}

		public void AnimatePointer()
		{
			if (!pointerAnimator.gameObject.activeSelf) return;

			// The flag picks the layer, and normalized time 0 restarts the effect on each call.
			bool isBigAnim = pointerAnimator.GetBool("ShowPointer");
			if (!isBigAnim)
				pointerAnimator.Play("realPointerAnimateSmall", pointerAnimator.GetLayerIndex("SmallFx"), 0);
			else
				pointerAnimator.Play("realPointerAnimateBig", pointerAnimator.GetLayerIndex("BigFx"), 0);
		}
	}
}

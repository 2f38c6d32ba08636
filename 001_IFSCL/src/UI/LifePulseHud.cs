/*
 * HUD widget for a monitored character's life. It shows their portrait, fills a gauge with a life
 * value from 0 to 1, and plays a pulse that also pulses the screen overlay.
 */
using IFSCL.Save;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.UI
{
	public class LifePulseHud : MonoBehaviour
	{
		
		public void Display(bool onOff)
		{
			if (onOff)
			{
				Debug.Log("lifePulseHUD");
				base.gameObject.SetActive(true);
				return;
			}
			base.gameObject.SetActive(false);
		}

		
		public void Display(bool onOff, CharacterBase charaBase)
		{
			this.miniPortrait.Setup(charaBase, PhoneBase.none, CostumeType.NONE);
			this.highlightPortrait.sprite = this.miniPortrait.portraitImage.sprite;
			this.Display(onOff);
		}

		
		public void OnLifeValueChanged(float newValue, bool forbidPulse = false)
		{
			this.fillGauge.fillAmount = newValue;
			// Any value below full pulses unless forbidPulse is set, as LifePulseManager does when
			// it restores a saved value.
			if (newValue != 1f && !forbidPulse)
			{
				this.DoPulse();
			}
		}

		
		public void DoPulse()
		{
			this.animator.Play("DoPulse");
			RealWorldCanvas.instance.pulsationOverlay.DoPulseOneTime();
		}

		
		public Image fillGauge;

		
		public Animator animator;

		
		public MiniPortrait miniPortrait;

		public Image highlightPortrait;
	}
}

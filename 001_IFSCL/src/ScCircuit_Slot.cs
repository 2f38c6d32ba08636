/*
 * Shows a circuit in a UI slot, with sprite, label and tint taken from the shared ScStatus3D
 * instance, or blanks the slot for None.
 */
using IFSCL.AbstractWorld;
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL
{
	public class ScCircuit_Slot : MonoBehaviour
	{
		public TextMeshProUGUI circuitTXT;

		public Image circuitImage;

		/// <summary>
		/// With no arguments the slot is cleared; the enum name serves as both the sprite key and
		/// the label.
		/// </summary>
		public void SetItem(ScConfigNames _scCircuit = ScConfigNames.None, bool isDamaged = false)
		{
			if (_scCircuit == ScConfigNames.None)
			{
				circuitImage.sprite = null;
				circuitImage.enabled = false;
				circuitTXT.text = "";
			}
			else
			{
				circuitImage.sprite = ScStatus3D.Instance.GetCircuit_Sprite(_scCircuit.ToString());
				circuitImage.enabled = true;
				circuitTXT.text = _scCircuit.ToString();
			}
			// Damage is checked before Mk4, so a damaged Mk4 circuit shows the damaged color.
			if (isDamaged)
			{
				circuitImage.color = ScStatus3D.Instance.color_CircuitDamaged;
			}
			else if (_scCircuit.ToString().Contains("Mk4"))
			{
				circuitImage.color = ScStatus3D.Instance.color_CircuitWorkingMk4;
			}
			else
			{
				circuitImage.color = ScStatus3D.Instance.color_CircuitWorking;
			}
		}
	}
}

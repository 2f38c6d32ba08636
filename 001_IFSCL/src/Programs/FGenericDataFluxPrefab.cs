/*
 * Holds the data flux window's colour effect, wait text and fill images, and empties the fill bar
 * on Start.
 */
using UnityEngine;
using TMPro;
namespace IFSCL.Programs
{
	public class FGenericDataFluxPrefab : FContentPrefab
	{
		public _2dxFX_AL_HSV colorFx;
		public TextMeshProUGUI waitText;
		public UnityEngine.UI.Image fillBar;
		public UnityEngine.UI.Image fillLoop;

		public void Start()
		{
			fillBar.fillAmount = 0;
		}
	}
}

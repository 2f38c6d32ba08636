/*
 * Holds references to a button's icon image and its new-item marker, plus an underscore flag.
 */
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.UI
{
	public class ButtonIcon : MonoBehaviour
	{
		public void InitFirst()
		{
		}

		
		public bool hasUnderscore = true;

		
		public Image icon;

		
		public GameObject newMark;
	}
}

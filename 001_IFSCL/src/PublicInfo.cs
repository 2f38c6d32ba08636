/*
 * Destroys its own game object on start unless the static keepVisible flag is set.
 */
using UnityEngine;
using TMPro;

namespace IFSCL
{
	public class PublicInfo : MonoBehaviour
	{
		public TextMeshProUGUI texte;
		public static bool keepVisible = false;
		
		void Start() { if (!keepVisible) Destroy(gameObject); }
	}

}

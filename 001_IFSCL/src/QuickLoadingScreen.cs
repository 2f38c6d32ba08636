namespace IFSCL
{
	using UnityEngine;

	public class QuickLoadingScreen : MonoBehaviour
	{
		public TranslateText translateTxt;

		public void Launch()
		{
			// Refreshes the translated text before activation, so the screen never shows stale
			// wording.
			this.translateTxt.DoUpdate();
			base.gameObject.SetActive(true);
		}

		public void Initialisation()
		{
			// Keeps the screen hidden until Launch reactivates it.
			base.gameObject.SetActive(false);
		}
	}
}

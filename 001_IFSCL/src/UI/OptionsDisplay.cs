/*
 * Shows and hides the pause menu's options panel with DOTween scale tweens, activating it before
 * growing and deactivating it only once shrinking completes.
 */
namespace IFSCL.UI
{
	using DG.Tweening;

	using UnityEngine;

	/// <summary>
	/// Options Panel for the Pause Menu.
	/// </summary>
	public class OptionsDisplay : PauseDisplay
	{
		/// <summary>
		/// The cogwheel image.
		/// </summary>
		public UnityEngine.UI.Image cogwheel;

		private void Awake() => gameObject.SetActive(false);

		public override void Display(bool onOff)
		{
			if (onOff)
			{
				if(MenuBasePause.pauseInstance)
				{
					MenuBasePause.pauseInstance.descr.gameObject.SetActive(true);
				}
				this.gameObject.SetActive(true);
				// SetUpdate(true) runs the tween independent of Time.timeScale, so it still
				// animates while time is scaled to zero.
				transform.DOScale(Vector3.one, 0.4f).SetUpdate(true);
			}
			else
			{
				// Deactivation waits for OnComplete, since deactivating at once would cut the
				// shrink short.
				transform.DOScale(Vector3.zero, 0.2f).SetUpdate(true).OnComplete(() => this.gameObject.SetActive(false));
			}
		}
		public void Init() => gameObject.SetActive(false);
	}
}

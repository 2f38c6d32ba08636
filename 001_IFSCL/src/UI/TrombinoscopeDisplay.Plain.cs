using UnityEngine;

namespace IFSCL.UI
{
	/// <summary>
	/// Plain pause-menu panel of the characters' portraits (the trombinoscope), written from its
	/// caller MenuBasePause (Init, Display and the key hooks); TrombinoscopeDisplay.cs, the
	/// obfuscated build's copy, stays out of the build. The key hooks are PauseDisplay's.
	/// </summary>
	public class TrombinoscopeDisplay : PauseDisplay
	{
		/// <summary>
		/// Hidden until the pause menu switches to the trombinoscope mode.
		/// </summary>
		public void Init() => gameObject.SetActive(false);

		public override void Display(bool onOff) => gameObject.SetActive(onOff);
	}
}

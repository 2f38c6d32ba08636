namespace IFSCL.UI
{
	/// <summary>
	/// Plain pause-menu panel of the shuffle options, written from its caller MenuBasePause
	/// (Display); ShuffleOptionsDisplay.cs, the obfuscated build's copy, stays out of the build.
	/// </summary>
	public class ShuffleOptionsDisplay : PauseDisplay
	{
		public override void Display(bool onOff) => gameObject.SetActive(onOff);
	}
}

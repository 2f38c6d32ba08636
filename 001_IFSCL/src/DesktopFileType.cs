namespace IFSCL
{
	/// <summary>
	/// empty is 0, so an unset file type reads as empty.
	/// </summary>
	public enum DesktopFileType
	{
		empty,
		diaryTxtJeremy,
		scans,
		code
	}
}

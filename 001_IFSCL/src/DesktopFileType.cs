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
		code,
		// Kinds of file made after start, which FolderFileREF.IsGeneratedPostInit tells apart, written from its caller (helper progA).
		text, image, audio,
		// File of a virtual pack, written from vPackFile (helper progA).
		vPack
	}
}

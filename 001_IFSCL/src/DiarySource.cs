/*
 * Diary source kinds; none is 0, then three sources numbered 1 to 3.
 */
namespace IFSCL
{
	public enum DiarySource
	{
		none,
		diaryTaldalor,
		recordTaldalor,
		recordSimone
	}
}

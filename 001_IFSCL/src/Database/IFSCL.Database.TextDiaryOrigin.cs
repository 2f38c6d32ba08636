/*
 * Diary origins; none = 0 is the default, and DiaryAelita is 2.
 */
namespace IFSCL.Database
{
    public enum TextDiaryOrigin { none, DiaryJeremy, DiaryAelita }
}

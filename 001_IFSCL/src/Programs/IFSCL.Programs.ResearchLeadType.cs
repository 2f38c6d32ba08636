/*
 * Research lead kinds: none = 0, then talkTo through studyBook = 5.
 */
namespace IFSCL.Programs
{
    public enum ResearchLeadType { none, talkTo, lookAt, searchIn, webSearch, studyBook}
}

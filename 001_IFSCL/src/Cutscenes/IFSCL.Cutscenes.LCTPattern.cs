/*
 * Two patterns: basic is 0, the default, and cex_and_answers is 1.
 */
namespace IFSCL.Cutscenes
{
    public enum LCTPattern { basic, cex_and_answers }
}

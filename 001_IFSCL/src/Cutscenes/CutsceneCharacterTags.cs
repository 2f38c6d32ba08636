/*
 * Declares the cutscene character tag set, with none at 0 as the default.
 */
namespace IFSCL.Cutscenes
{
    public enum CutsceneCharacterTags { none, excludeTurnToPlayer, noGlasses, noTablier, noGloves, noCap, }
}

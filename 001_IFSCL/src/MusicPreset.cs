// The music presets (see MusicPresetREF, MusicPresetList); a preset named with "none" is the empty one.
namespace IFSCL
{
    public enum MusicPreset
    {
        none,
    }
}

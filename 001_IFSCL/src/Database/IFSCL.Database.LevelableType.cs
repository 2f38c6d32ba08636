/*
 * Kinds of levelable content; none = 0 is the default.
 */
namespace IFSCL.Database
{
    public enum LevelableType { none, game, settings, mission, profile }
}

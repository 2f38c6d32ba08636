// The game's SpecialOrder values, as the code names them.
namespace IFSCL
{
    public enum SpecialOrder
    {
        NONE,
        SOUTIEN_BOSS,
        POLYMORPH_DEFEND_TOWER,
        SCYPHOZOA_ON_SKID_IN_GARAGE,
    }
}

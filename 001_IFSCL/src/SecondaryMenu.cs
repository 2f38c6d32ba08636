// The game's SecondaryMenu values, as the code names them.
namespace IFSCL
{
    public enum SecondaryMenu
    {
        none,
        actions,
        lyokowarriors,
        monsters,
        podsMenu,
        overvehicules,
        emplacement,
    }
}

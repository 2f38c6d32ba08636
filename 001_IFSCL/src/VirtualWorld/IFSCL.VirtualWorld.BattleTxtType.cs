/*
 * Battle text kinds; there is no none member, so attackName = 0 is the default.
 */
namespace IFSCL.VirtualWorld
{
    public enum BattleTxtType { attackName, victoire, defaite, egalite, combat, critic, abandon, fleeFailed }
}

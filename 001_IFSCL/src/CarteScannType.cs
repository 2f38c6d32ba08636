// The game's CarteScannType values, as the code names them.
namespace IFSCL
{
    public enum CarteScannType
    {
        none,
        trans,
        diffvirt,
        devirt,
    }
}

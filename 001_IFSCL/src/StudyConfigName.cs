// The game's StudyConfigName values, as the code names them.
namespace IFSCL
{
    public enum StudyConfigName
    {
        jeremification,
        clonage,
        replikaMap,
        overv,
        firewall,
        vbuild,
        transm,
        crypto,
    }
}

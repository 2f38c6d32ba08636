// The game's ProcedureG values, as the code names them.
namespace IFSCL
{
    /// <summary>
    /// No member sets a value, so each takes its declaration index from zero: fenleren is 0 and
    /// mcodeinit is 25. Inserting or reordering members shifts every later value.
    /// </summary>
    public enum ProcedureG
    {
        fenleren,
        elevatorlock,
        seasensors,
        transf,
        transp,
        virt,
        diffvirt,
        frontrevirt,
        link,
        cd_prog,
        fd_prog,
        modif_voix,
        gmap,
        gmapTelecom,
        nethack,
        inhib,
        crypto,
        tunnel,
        superscan,
        ultrascan,
        connectLyoko,
        phone,
        clone,
        weaponreload,
        skid_control,
        mcodeinit,
    }
}

// The game's UpperTabType values, as the code names them.
namespace IFSCL
{
    /// <summary>
    /// Values are numbered from 0 in the order written, so none is 0 and is what an unset field of
    /// this type holds; inserting a value shifts the number of every later one.
    /// </summary>
    public enum UpperTabType
    {
        none,
        virt,
        sectors,
        monitor,
        devirt,
        diffvirt,
        frontrevirt,
        lyokowarrior,
        revirt,
        scan,
        menu,
        agenda,
        virteditor,
        status,
        nethack,
        scanlier,
        patchBranding,
        cockpit,
        acceptRemote,
        sectorsList,
        defrag,
        territory,
        tabs4,
        hub,
        activatedGuardian,
        registers,
    }
}

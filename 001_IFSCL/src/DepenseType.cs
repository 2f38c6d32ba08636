using UnityEngine;


namespace IFSCL
{
    /// <summary>
    /// Types de depenses possibles, attention le string doit correspondre à une valeur dans le document de configuration de traductions
    /// </summary>
    public enum DepenseType
    {
        /// <summary>
        /// Each name's ToString is looked up as a translation key, so renaming a member changes the
        /// text shown and needs a matching key.
        /// </summary>
        drain,
        territoireSurface,
        territoireMain,
        fenleren,
        virtualbuilder,
        reboot,
        tour,
        scanners,
        decryptage,
        overvehicule,
        /// <summary>
        /// Used by activationTunnelLyoko, whose field name differs from this member name.
        /// </summary>
        tunnelSector,//activation tunnel Lyoko
        metascan,
        cryptosmasher,
        towerCombination,
        firewall,
        netcontrol,
        skidbladnir,
        navskid,
        garageSkid,
        skidTeleport,
        jeremification,
        cloneae,
        spectre,
        marabounta,
        antiXana_proto,
        /// <summary>
        /// Capital M matters: ToString gives "antiXana_Mk2", unlike the field name antiXana_mk2.
        /// </summary>
        antiXana_Mk2,
        antiXana_Mk13,
    }
}

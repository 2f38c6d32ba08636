/*
 * Holds the fixed traits of a program: the operating systems it is limited to, its group, whether
 * it can be uninstalled, remote control from SC and boot logging. GetByEnum fetches the shared
 * entry for a name from ProgramConfigList instead of building one. GetOsRestriction_AsArray
 * expands the single restriction value into the OSTarget values it allows. The GUI helpers turn
 * the restriction, the remote flag and a missing window title into colours.
 */
using System;
using UnityEngine;

namespace IFSCL
{
    /// <summary>
    /// Class populate programs Config value for IFSCL LP/RP
    /// </summary>
    [Serializable]
    public class ProgramConfigREF
    {
        public enum OsRestriction
        {
            NONE,
            SC, 
            PC_LP,//pc and phone
            LP, 
        }
        [SerializeField] public ProgramConfigName nom;
        public OsRestriction osRestruction;
        public ProgramGroup group;
        [SerializeField] public bool uninstallable = true;
        public bool scRemote = true;
        /// <summary>
        /// Send modification of the status to ifsc.
        /// </summary>
        public bool bootLog = true;

        public void Setup(ProgramConfigName _nom)
        {
            nom = _nom;
        }

        /// <summary>
        /// Like ProgramConfigList.GetREF(), but for this instance not generic method
        /// </summary>
        public static ProgramConfigREF GetByEnum(ProgramConfigName _enum)
        {
            return ProgramConfigList.GetREF(_enum);

        }
        /// <summary>
	    /// Get OS Restriction as array
	    /// </summary>
	    /// <returns></returns>
	    public  OSTarget[] GetOsRestriction_AsArray()
        {
            // NONE means unrestricted and expands to all three targets, for example {SC, PC_J,
            // LP}. Any value outside the four cases yields an empty array.
            switch (osRestruction)
            {
                case OsRestriction.LP: return new OSTarget[] { OSTarget.LP };
                case OsRestriction.PC_LP: return new OSTarget[] { OSTarget.PC_J, OSTarget.LP };
                case OsRestriction.SC: return new OSTarget[] { OSTarget.SC };
                case OsRestriction.NONE: return new OSTarget[] { OSTarget.SC, OSTarget.PC_J, OSTarget.LP }; //Special case
                default: return new OSTarget[] { };
            }
        }

        #region GUI_Editor_Logs
        public Color GetYellow()
        {
            // The trailing return covers values outside the four cases, so the method always
            // returns a colour.
            switch (osRestruction)
            {
                case OsRestriction.SC: return Color.green;
                case OsRestriction.PC_LP: return Color.cyan;
                case OsRestriction.LP: return Color.yellow;
                case OsRestriction.NONE: return Color.white;
            }
            return Color.white;
        }
        public Color GetRemoteColor()
        {
            // The remote flag is shown only for programs not limited to SC: red when scRemote is
            // on, black when off. SC-only programs show white.
            if (osRestruction != OsRestriction.SC)
            {
                if (scRemote) return Color.red;
                return Color.black;
            }
            else
            {
                return Color.white;
            }
        }

        public Color GetGUIColor()
        {
            // Red marks an entry whose enum name contains "none" or whose MSG window title is
            // empty or null.
            if (nom.ToString().Contains("none") || MSG.GetWindowTitleName(nom.ToString()) == "" || MSG.GetWindowTitleName(nom.ToString()) == null) return Color.red;
            return Color.white;
        }


        #endregion
    }


}

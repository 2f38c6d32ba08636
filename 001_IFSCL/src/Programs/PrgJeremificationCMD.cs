/*
 * Groups static command-check functions that share one signature: the split command values plus
 * two cut strings. Each function ignores all three arguments and returns a fixed answer, so a
 * given function gives the same true or false for any command text.
 */
using UnityEngine;

namespace IFSCL.Programs
{
    /// <summary>
    /// Holds only static methods and no fields, so callers need no instance and call order does not
    /// matter.
    /// </summary>
    public class PrgJeremificationCMD
    {
        #region checkCMD
        //--------
        //JEREMIFICATION
        public static bool CheckCMDStub1(string[] cmdValues, string cutDebut, string cutValeur0) { return true; }
        /// <summary>
        /// CheckCMDStub1 through CheckCMDStub9 all return true for any input, including null or
        /// empty cmdValues, since no argument is read.
        /// </summary>
        public static bool CheckCMDStub2(string[] cmdValues, string cutDebut, string cutValeur0) { return true; }

        public static bool CheckCMDStub3(string[] cmdValues, string cutDebut, string cutValeur0) { return true; }

        public static bool CheckCMDStub4(string[] cmdValues, string cutDebut, string cutValeur0) { return true; }

        public static bool CheckCMDStub5(string[] cmdValues, string cutDebut, string cutValeur0) { return true; }

        public static bool CheckCMDStub6(string[] cmdValues, string cutDebut, string cutValeur0) { return true; }

        public static bool CheckCMDStub7(string[] cmdValues, string cutDebut, string cutValeur0) { return true; }

        public static bool CheckCMDStub8(string[] cmdValues, string cutDebut, string cutValeur0) { return true; }
        public static bool CheckCMDStub9(string[] cmdValues, string cutDebut, string cutValeur0) { return true; }


        /// <summary>
        /// From here on, CheckCMDStub10 and CheckCMDmultiple return false for any input.
        /// </summary>
        public static bool CheckCMDStub10(string[] cmdValues, string cutDebut, string cutValeur0) { return false; }
        public static bool CheckCMDmultiple(string[] cmdValues, string cutDebut, string cutValeur0) { return false; }

        #region JerCMD 
        /// <summary>
        /// Within this region every check returns false except CheckCMDStub16, which returns true
        /// whatever it is given.
        /// </summary>
        public static bool CheckCMDStub11(string[] cmdValues, string cutDebut, string cutValeur0) { return false; }
        public static bool CheckCMDStub12(string[] cmdValues, string cutDebut, string cutValeur0) { return false; }
        public static bool CheckCMDStub13(string[] cmdValues, string cutDebut, string cutValeur0) { return false; }
        public static bool CheckCMDStub14(string[] cmdValues, string cutDebut, string cutValeur0) { return false; }

        public static bool CheckCMDStub15(string[] cmdValues, string cutDebut, string cutValeur0) { return false; }
        public static bool CheckCMDStub16(string[] cmdValues, string cutDebut, string cutValeur0) { return true; }
        public static bool CheckCMDStub17(string[] cmdValues, string cutDebut, string cutValeur0) { return false; }
        public static bool CheckCMDStub18(string[] cmdValues, string cutDebut, string cutValeur0) { return false; }
        public static bool CheckCMDStub19(string[] cmdValues, string cutDebut, string cutValeur0) { return false; }
        #endregion

        #endregion
    }
}

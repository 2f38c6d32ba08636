/*
 * Each public static method tests one console entry against the current OS from Pupitre and
 * against two accepted cutDebut strings, then drives the PrgHolo instance that ProgramsF returns
 * for that OS. Every method follows the same order: the OS and cutDebut gate, the program lookup,
 * the installed flag, OnCmd_MinMax, an argument-count test that calls ExecuteOrClose, and a switch
 * on cutValeur0 that calls at most one target method with a HoloTargetType. Any step can end the
 * method with a fixed bool, and which bool each step returns changes from method to method, so
 * callers must read each check on its own.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using HoloTargetType = IFSCL.Programs.PrgHolo.HoloTargetType;

namespace IFSCL
{
    /// <summary>
    /// Holds only static methods and no fields. None of the checks calls another, so they can run
    /// in any order. The only state they touch is Pupitre's current OS and the PrgHolo instances
    /// handed out by ProgramsF.
    /// </summary>
    public class PrgHoloCMD
    {
        /// <summary>
        /// Passes its gate only on the lyoko OS with cutDebut "yumi" or "researchSubject"; a failed
        /// gate returns false before any program lookup. A missing install, an OnCmd_MinMax hit and
        /// a single-value run all return true.
        /// </summary>
        public static bool CheckCMDyumi(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            // GetCurrentlyUsedOS is read here and again at the lookup below, so the gate and the
            // lookup agree only while the OS stays the same between the two calls; every check in
            // this class repeats this pattern.
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.lyoko ||
            IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.lyoko)
            {
                // String != is an ordinal, case-sensitive comparison, so "Yumi" or "yumi " with a
                // trailing space fails the gate and yields false.
                if (cutDebut != "yumi" && cutDebut != "researchSubject")
                {
                    return false;
                }
            }else { return false; }

            // The lookup is keyed on the current OS, so the installed flag and every later call
            // act on whichever PrgHolo ProgramsF returns for that OS. cmdValues is first read when
            // OnCmd_MinMax is called, so a null array only throws a NullReferenceException on
            // Length after the OS, keyword and install checks have passed.
            IFSCL.Programs.PrgHolo prog = ProgramsF.GetAByOS<IFSCL.Programs.PrgHolo>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());

            //if not installed
            if (!prog.installed)
            {
                // A missing install returns true, the same value a finished ExecuteOrClose gives,
                // so the result alone does not show which of the two happened.
                return true;
            }

            //verify cmdvalue min and max lenght
            bool isOnCMDminmax = prog.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            // OnCmd_MinMax is given the first value and the argument count. Whenever it reports
            // true, the method stops here, before ExecuteOrClose or any target call can run.
            if (isOnCMDminmax)
            {
                return true;
            }

            //execute program
            if (cmdValues.Length == 1) { prog.ExecuteOrClose(); return true; }

            //act on ui functions
            if (cmdValues.Length == 0)
            {
                // Only an empty cmdValues array reaches this switch, because a count of one has
                // already returned after ExecuteOrClose. Worked trace: OS lyoko, cutDebut "yumi",
                // installed, OnCmd_MinMax false, zero values, cutValeur0 "aelita" →
                // ToggleTarget(lherbe), result false.
                switch (cutValeur0)
                {
                    case "":
                    case "%\n":
                        // An empty cutValeur0 and the "%\n" label share this branch. A null
                        // cutValeur0 matches no case label and falls through to the final true.
                        prog.HideTarget(HoloTargetType.none); return true;
                    case "aelita":
                        prog.ToggleTarget(HoloTargetType.lherbe); return false;
                    // This label returns true without any call on prog.
                    case "H CAM lockNONE cursor": return true;
                    case "tower is highter than 0.5* of flying height, so we add a bit of height: +":
                    case "navskidP": prog.FocusTarget(IFSCL.Programs.PrgHolo.HoloTargetType.none); return false;
                }
            }
            // A count of two or more, and an empty array whose cutValeur0 matches no label, both
            // end here with true.
            return true;
        }

        /// <summary>
        /// Gate: kyoko or lyoko with cutDebut "blocInconscient" or "cubeReseau". A failed gate
        /// returns false, while a missing install and an OnCmd_MinMax hit return true.
        /// </summary>
        public static bool CheckCMDblocInconscient(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            // Both OS comparisons call GetCurrentlyUsedOS separately, and the lookup below calls
            // it a third time.
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.kyoko ||
            IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.lyoko)
            {
                if (cutDebut != "blocInconscient" && cutDebut != "cubeReseau")
                {
                    return false;
                }
            }else { return false; }

            IFSCL.Programs.PrgHolo prog = ProgramsF.GetAByOS<IFSCL.Programs.PrgHolo>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());

            //if not installed
            if (!prog.installed)
            {
                return true;
            }

            //verify cmdvalue min and max lenght
            bool isOnCMDminmax = prog.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            if (isOnCMDminmax)
            {
                return true;
            }

            // Here an empty cmdValues array opens or closes the program, where the yumi check uses
            // a count of one; the result is true.
            if (cmdValues.Length == 0)
            {
                prog.ExecuteOrClose();
                return true;
            }
            //act on ui functions
            if (cmdValues.Length == 2)
            {
                // Only exactly two values reach the switch. For example, "elevatorMoving" calls
                // ZoomTarget(lherbe) and returns false, while "init game data" calls
                // ClearTarget(none) and returns true.
                switch (cutValeur0)
                {
                    case "Sprites/Default":
                    case " ": prog.ClearTarget(HoloTargetType.web);  return false;
                    case "elevatorMoving": prog.ZoomTarget(HoloTargetType.lherbe);  return false;
                    case "ReplikaFactorySwapUp":
                    case "init game data":  prog.ClearTarget(HoloTargetType.none); return true;
                    // Returns false without a call on prog, the same value an unmatched cutValeur0
                    // gets below.
                    case "DestinationComplete":  return false;
                }
            }
            // Counts of one, three or more, and unmatched values at count two, return false, the
            // same value as the failed gate.
            return false;
        }

        /// <summary>
        /// Gate: lowestExplorationStation or virtual_port with one of two fixed cutDebut strings.
        /// Here a missing install returns false, matching the failed gate, whereas an OnCmd_MinMax
        /// hit returns true.
        /// </summary>
        public static bool CheckCMDcubeReseau(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.lowestExplorationStation ||
            IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.virtual_port)
            {
                if (cutDebut != "FadeOutMusicGroup" && cutDebut != "TriggerNoResult set to FALSE")
                {
                    return false;
                }
            }else { return false; }

            IFSCL.Programs.PrgHolo prog = ProgramsF.GetAByOS<IFSCL.Programs.PrgHolo>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());

            //if not installed
            if (!prog.installed)
            {
                return false;
            }

            //verify cmdvalue min and max lenght
            bool isOnCMDminmax = prog.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            if (isOnCMDminmax)
            {
                return true;
            }

            // An empty array runs ExecuteOrClose and returns true. Counts of one to three skip
            // both this and the switch and return true at the end.
            if (cmdValues.Length == 0)
            {
                prog.ExecuteOrClose();
                return true;
            }

            //act on ui functions
            if (cmdValues.Length == 4)
            {
                // Exactly four values are needed. Example: with count 4, "[X]" calls
                // RefreshTarget(map) and returns false, whereas "LaunchResolve of door " calls
                // FocusTarget(skid) and returns true.
                switch (cutValeur0)
                {
                    case " DISPLAY COMPLETE":
                    case "netcontrol not opened to set from load saveData": prog.RefreshTarget(HoloTargetType.mapTerminal); return true;
                    case "#D4A5FF":
                    case "[X]": prog.RefreshTarget(HoloTargetType.map); return false;
                    case "LaunchResolve of door ": prog.FocusTarget(HoloTargetType.skid); return true;
                    // Returns false without a call on prog.
                    case "kongre": return false;
                }
            }
            // Unmatched values and every count other than zero and four end with true.
            return true;
        }

        /// <summary>
        /// The gate results are the reverse of the checks above: any OS other than virtual_port or
        /// freshlyPatchedAIS, or a cutDebut outside the two accepted strings, returns true.
        /// </summary>
        public static bool CheckCMDselectFdToWorkOn(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.virtual_port ||
            IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.freshlyPatchedAIS)
            {
                // The second accepted cutDebut is a single space, so an empty string or two spaces
                // does not pass.
                if (cutDebut != "ccs.spawned " && cutDebut != " ")
                {
                    return true;
                }
            }else { return true; }

            IFSCL.Programs.PrgHolo prog = ProgramsF.GetAByOS<IFSCL.Programs.PrgHolo>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());

            //if not installed
            if (!prog.installed)
            {
                // The install, OnCmd_MinMax and gate exits all return true here, so only the
                // switch and the single-value run can produce false.
                return true;
            }

            //verify cmdvalue min and max lenght
            bool isOnCMDminmax = prog.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            if (isOnCMDminmax)
            {
                return true;
            }

            // A count of one runs ExecuteOrClose but reports false, where yumi reports true for
            // the same step.
            if (cmdValues.Length == 1)
            {

                prog.ExecuteOrClose();
                return false;
            }

            //act on ui functions
            if (cmdValues.Length == 6)
            {
                // Six values are required. An empty cutValeur0 is its own case here and calls
                // UpdateTarget(map), while "mcode" shares FocusTarget(map) with the format-string
                // label after it.
                switch (cutValeur0)
                {
                    case "mcode":
                    case "<mspace=.45em>{0:0}</mspace>:<mspace=.45em>{1:00}</mspace>:<size=80%><mspace=.45em>{2:00}</mspace></size>": prog.FocusTarget(HoloTargetType.map); return false;
                    case "cederom":
                    case "WinFinalization Skidbladnir": prog.ResetTarget(HoloTargetType.none); return false;
                    case "": prog.UpdateTarget(HoloTargetType.map); return false;
                    // Every label in this switch returns false, so at count six only an unmatched
                    // value gives true.
                    case "coeur": return false;
                }
            }
            // An empty array, counts two to five and seven and up, and unmatched six-value entries
            // all return true.
            return true;
        }

        /// <summary>
        /// Gate: lyoko or lherbe with cutDebut "selectFdToWorkOn" or "LyokoGuide ", trailing space
        /// included. A failed gate and a missing install both return false.
        /// </summary>
        public static bool CheckCMDlocalisateurCRD(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.lyoko ||
            IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.lherbe)
            {
                if (cutDebut != "selectFdToWorkOn" && cutDebut != "LyokoGuide ")
                {
                    return false;
                }
            }else { return false; }

            IFSCL.Programs.PrgHolo prog = ProgramsF.GetAByOS<IFSCL.Programs.PrgHolo>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());

            //if not installed
            if (!prog.installed)
            {
                return false;
            }

            //verify cmdvalue min and max lenght
            bool isOnCMDminmax = prog.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            if (isOnCMDminmax)
            {
                return true;
            }

            // A single value opens or closes the program and reports false.
            if (cmdValues.Length == 1)
            {
                prog.ExecuteOrClose();
                return false;
            }

            if (cmdValues.Length == 7)
            {
                // Seven values: an empty cutValeur0 is the only label that returns true, after
                // ResetTarget(none). The highlight and clear actions and "RealWorldStage.instance
                // is null" all return false.
                switch (cutValeur0)
                {
                    case ", de la part de: ":
                    case "erreurCoord": prog.HighlightTarget(IFSCL.Programs.PrgHolo.HoloTargetType.none); return false;
                    case "": prog.ResetTarget(IFSCL.Programs.PrgHolo.HoloTargetType.none); return true;
                    case "{0:00}:{1:00}": prog.ClearTarget(IFSCL.Programs.PrgHolo.HoloTargetType.lherbe); return false;
                    case "RealWorldStage.instance is null": return false;
                }
            }
            // Other counts and unmatched values return true, the reverse of the failed gate.
            return true;
        }

        /// <summary>
        /// With lyoko or kyoko and cutDebut "holo" or "holomap", a two-value entry picks the target
        /// through SetTarget: "web" or "net" → web, "lyoko" or "map" → map, "carthage" → carthage.
        /// </summary>
        public static bool CheckCMDmultiple(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.lyoko ||
            IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.kyoko)
            {
                if (cutDebut != "holo" && cutDebut != "holomap")
                {
                    return false;
                }
            }else { return false; }

            IFSCL.Programs.PrgHolo prog = ProgramsF.GetAByOS<IFSCL.Programs.PrgHolo>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());

            //if not installed
            if (!prog.installed)
            {
                return false;
            }

            //verify cmdvalue min and max lenght
            bool isOnCMDminmax = prog.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            if (isOnCMDminmax)
            {
                return true;
            }
            //execute program
            if (cmdValues.Length == 1) { prog.ExecuteOrClose(); return true; }

            if (cmdValues.Length == 2)
            {

                // Worked trace: OS kyoko, cutDebut "holomap", installed, OnCmd_MinMax false, two
                // values, cutValeur0 "net" → SetTarget(web), result true. With "Map" instead, the
                // case-sensitive match fails and the method returns false.
                switch (cutValeur0)
                {
                    case "web":
                    case "net":
                        prog.SetTarget(IFSCL.Programs.PrgHolo.HoloTargetType.web); return true;
                    case "lyoko":
                    case "map":
                        prog.SetTarget(IFSCL.Programs.PrgHolo.HoloTargetType.map); return true;
                    case "carthage":
                        prog.SetTarget(IFSCL.Programs.PrgHolo.HoloTargetType.carthage); return true;

                    // "auto" returns true without any call on prog, so no SetTarget happens for
                    // it.
                    case "auto": return true;
                }
            }

            // Any other value at count two, an empty array, and counts of three and up return
            // false.
            return false;


        }

        /// <summary>
        /// Gate: kyoko or lherbe with cutDebut " DISPLAY" or " locError, no config found". A failed
        /// gate returns true, while a missing install, an OnCmd_MinMax hit and ExecuteOrClose all
        /// return false.
        /// </summary>
        public static bool CheckCMDdomainehs2(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.kyoko ||
            IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.lherbe)
            {
                if (cutDebut != " DISPLAY" && cutDebut != " locError, no config found")
                {
                    return true;
                }
            }else { return true; }

            IFSCL.Programs.PrgHolo prog = ProgramsF.GetAByOS<IFSCL.Programs.PrgHolo>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());

            //if not installed
            if (!prog.installed)
            {
                return false;
            }

            //verify cmdvalue min and max lenght
            bool isOnCMDminmax = prog.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            if (isOnCMDminmax)
            {
                return false;
            }

            // An empty cmdValues array runs ExecuteOrClose and ends with false.
            if (cmdValues.Length == 0)
            {
                prog.ExecuteOrClose();
                return false;
            }//execute program

            //act on ui functions
            if (cmdValues.Length == 0)
            {
                switch (cutValeur0)
                {
                    case " ":
                    case "transIdle": prog.FocusTarget(IFSCL.Programs.PrgHolo.HoloTargetType.map); return true;
                    case "LOOK ":
                    case "TryUnSelect true": prog.FocusTarget(IFSCL.Programs.PrgHolo.HoloTargetType.skid); return true;
                    case "keyboardInput_Left": prog.ToggleTarget(IFSCL.Programs.PrgHolo.HoloTargetType.skid); return true;
                    case "yes": return true;
                }
            }

            // Every count other than zero ends here with false.
            return false;

        }

        /// <summary>
        /// Gate: virtual_province or freshlyPatchedAIS. An empty cutDebut is one of the two
        /// accepted values, so a blank first token passes alongside "tskidbladnir".
        /// </summary>
        public static bool CheckCMDtskidbladnir(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.virtual_province ||
            IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.freshlyPatchedAIS)
            {
                if (cutDebut != "" && cutDebut != "tskidbladnir")
                {
                    return false;
                }
            }else { return false; }

            IFSCL.Programs.PrgHolo prog = ProgramsF.GetAByOS<IFSCL.Programs.PrgHolo>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());

            //if not installed
            if (!prog.installed)
            {
                // A missing install returns true, while an OnCmd_MinMax hit and ExecuteOrClose
                // below both return false.
                return true;
            }

            //verify cmdvalue min and max lenght
            bool isOnCMDminmax = prog.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            if (isOnCMDminmax)
            {
                return false;
            }

            // An empty array runs ExecuteOrClose and returns false.
            if (cmdValues.Length == 0)
            {
                prog.ExecuteOrClose();
                return false;
            }
            //act on ui functions
            if (cmdValues.Length == 0)
            {
                switch (cutValeur0)
                {
                    case "":
                    case "_MaskTex":
                        prog.ToggleTarget(HoloTargetType.virtual_port); return false;
                    case "engage":
                    case "indispo": prog.HideTarget(IFSCL.Programs.PrgHolo.HoloTargetType.none); return false;
                    case "AppearPixel": return true;
                    case "Engine.WaitForRenderJobsInMilliseconds": prog.ShowTarget(IFSCL.Programs.PrgHolo.HoloTargetType.map); return false;
                }
            }

            // Any non-empty cmdValues that OnCmd_MinMax lets through ends with true.
            return true;
        }

        /// <summary>
        /// Only virtual_crd passes the OS test, with cutDebut "macrocode" or
        /// "debutFermetureLabyrinthe_p4". A failed gate and a missing install both return true.
        /// </summary>
        public static bool CheckCMDmacrocode(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.virtual_crd ||
            IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.virtual_crd)
            {
                if (cutDebut != "macrocode" && cutDebut != "debutFermetureLabyrinthe_p4")
                {
                    return true;
                }
            }else { return true; }

            IFSCL.Programs.PrgHolo prog = ProgramsF.GetAByOS<IFSCL.Programs.PrgHolo>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());

            //if not installed
            if (!prog.installed)
            {
                return true;
            }

            //verify cmdvalue min and max lenght
            bool isOnCMDminmax = prog.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            // Here an OnCmd_MinMax hit returns false, the reverse of what the yumi check returns
            // for the same step.
            if (isOnCMDminmax)
            {
                return false;
            }

            // A single value runs ExecuteOrClose and returns true.
            if (cmdValues.Length == 1)
            {
                prog.ExecuteOrClose();
                return true;
            }
            //act on ui functions
            if (cmdValues.Length == 1)
            {
                switch (cutValeur0)
                {
                    case "":
                        return false;
                    case "remoteaccess":
                        prog.ClearTarget(HoloTargetType.virtual_province); return true;
                    case " error":
                    case "aidemoi": prog.ZoomTarget(HoloTargetType.none); return true;
                    case "_BlueShiftX":
                    case "sps_scanner_green_0": prog.ClearTarget(HoloTargetType.virtual_port); return false;
                }
            }

            // Counts other than one end with false.
            return false;
        }

        /// <summary>
        /// Gate: virtual_port or freshlyPatchedAIS with cutDebut "localisateurCRD" or "piedtail".
        /// The failed gate, a missing install and an OnCmd_MinMax hit all return true.
        /// </summary>
        public static bool CheckCMDverificationCodeInclusion(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.virtual_port ||
            IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.freshlyPatchedAIS)
            {
                if (cutDebut != "localisateurCRD" && cutDebut != "piedtail")
                {
                    return true;
                }
            }else { return true; }

            IFSCL.Programs.PrgHolo prog = ProgramsF.GetAByOS<IFSCL.Programs.PrgHolo>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());

            //if not installed
            if (!prog.installed)
            {
                return true;
            }

            //verify cmdvalue min and max lenght
            bool isOnCMDminmax = prog.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            if (isOnCMDminmax)
            {
                return true;
            }

            // An empty array runs ExecuteOrClose and, unlike the earlier exits, returns false.
            if (cmdValues.Length == 0)
            {
                prog.ExecuteOrClose();
                return false;
            }
            //act on ui functions
            if (cmdValues.Length == 6)
            {
                // Six values: "journalfranz" and "sc_punicwars" call ResetTarget(map) and return
                // false. "diffvirt" and the label after it call RefreshTarget(map) and return
                // true. "used" calls ZoomTarget(skid) and returns true.
                switch (cutValeur0)
                {
                    case "journalfranz":
                    case "sc_punicwars": prog.ResetTarget(HoloTargetType.map); return false;
                    case "diffvirt":
                    case "changementTerritoirepart1 tour vers :": prog.RefreshTarget(HoloTargetType.map); return true;
                    case "used": prog.ZoomTarget(IFSCL.Programs.PrgHolo.HoloTargetType.skid); return true;
                    case "deactivated": return true;
                }
            }

            // Unmatched values and counts other than zero or six end with true.
            return true;
        }

        /// <summary>
        /// Gate: virtual_crd or dualBipod with cutDebut "laughingthrush" or "CH01_MONSTER_DOT". A
        /// failed gate returns false, while a missing install and an OnCmd_MinMax hit return true.
        /// </summary>
        public static bool CheckCMDprogrammeCRD(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.virtual_crd ||
            IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.dualBipod)
            {
                if (cutDebut != "laughingthrush" && cutDebut != "CH01_MONSTER_DOT")
                {
                    return false;
                }
            }else { return false; }

            IFSCL.Programs.PrgHolo prog = ProgramsF.GetAByOS<IFSCL.Programs.PrgHolo>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());

            //if not installed
            if (!prog.installed)
            {
                return true;
            }

            //verify cmdvalue min and max lenght
            bool isOnCMDminmax = prog.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            if (isOnCMDminmax)
            {
                return true;
            }

            // An empty array runs ExecuteOrClose and returns false.
            if (cmdValues.Length == 0)
            {
                prog.ExecuteOrClose();
                return false;
            }
            if (cmdValues.Length == 5)
            {
                // Five values: an empty cutValeur0 shares ZoomTarget(lherbe) with "reducImpo" and
                // returns true. "ch" shares ClearTarget(none) with the next label and returns
                // false. "closeInv" zooms virtual_port and returns true.
                switch (cutValeur0)
                {
                    case "ch": 
                    case "cannot find CharacterModel on": prog.ClearTarget(IFSCL.Programs.PrgHolo.HoloTargetType.none); return false;
                    case "":
                    case "reducImpo": prog.ZoomTarget(IFSCL.Programs.PrgHolo.HoloTargetType.lherbe); return true;
                    case "closeInv": prog.ZoomTarget(IFSCL.Programs.PrgHolo.HoloTargetType.virtual_port); return true;
                }
            }
            // Unmatched five-value entries and other counts end with true.
            return true;
        }

        /// <summary>
        /// Gate: lyoko or virtual_port with cutDebut "obj_ScannerInside_" or "provide". The failed
        /// gate, a missing install and an OnCmd_MinMax hit all return false.
        /// </summary>
        public static bool CheckCMDkeymacro(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.lyoko ||
            IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.virtual_port)
            {
                if (cutDebut != "obj_ScannerInside_" && cutDebut != "provide")
                {
                    return false;
                }
            }else { return false; }

            IFSCL.Programs.PrgHolo prog = ProgramsF.GetAByOS<IFSCL.Programs.PrgHolo>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());

            //if not installed
            if (!prog.installed)
            {
                return false;
            }

            //verify cmdvalue min and max lenght
            bool isOnCMDminmax = prog.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            if (isOnCMDminmax)
            {
                return false;
            }

            // A single value runs ExecuteOrClose, and this is the first exit in the method that
            // returns true.
            if (cmdValues.Length == 1)
            {
                prog.ExecuteOrClose();
                return true;
            }
            //act on ui functions
            if (cmdValues.Length == 1)
            {
                switch (cutValeur0)
                {
                    case "":
                    case "Xana didn't attack (no lyoko?)": prog.FocusTarget(HoloTargetType.map); return true;
                    case "addingBuildCommand":
                    case "canvasback": prog.UpdateTarget(HoloTargetType.virtual_province); return false;
                    case "vireo": prog.RefreshTarget(HoloTargetType.web); return false;
                    case "rec_{0:0000}_{1:00}_{2:00}": return true;
                }
            }
            // Counts other than one end with true.
            return true;
        }

        /// <summary>
        /// Gate: virtual_port or freshlyPatchedAIS with an empty cutDebut or "noname". Every exit
        /// before the switch returns true, including the failed gate, a missing install, an
        /// OnCmd_MinMax hit and the empty-array ExecuteOrClose.
        /// </summary>
        public static bool CheckCMDbouffonnerie(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.virtual_port ||
            IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.freshlyPatchedAIS)
            {
                if (cutDebut != "" && cutDebut != "noname")
                {
                    return true;
                }
            }else { return true; }

            IFSCL.Programs.PrgHolo prog = ProgramsF.GetAByOS<IFSCL.Programs.PrgHolo>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());

            //if not installed
            if (!prog.installed)
            {
                return true;
            }

            //verify cmdvalue min and max lenght
            bool isOnCMDminmax = prog.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            if (isOnCMDminmax)
            {
                return true;
            }

            if (cmdValues.Length == 0)
            {
                prog.ExecuteOrClose();
                return true;
            }
            //act on ui functions
            if (cmdValues.Length == 5)
            {
                // Five values: "[X]" and "ajout AP regain anm error " call FocusTarget(map) and
                // return false. "CarreauVoid" calls HideTarget(carthage) and returns false. The
                // refresh pair and the dotted-line label return true.
                switch (cutValeur0)
                {
                    case "[X]":
                    case "ajout AP regain anm error ": prog.FocusTarget(HoloTargetType.map); return false;
                    case "' | UNKNOWN UNIT":
                    case "noAnswerAelita": prog.RefreshTarget(HoloTargetType.none); return true;
                    case "CarreauVoid": prog.HideTarget(IFSCL.Programs.PrgHolo.HoloTargetType.carthage); return false;
                    case "\n............................................................\n": return true;

                }
            }
            // False therefore comes only from the three labels that call FocusTarget or
            // HideTarget.
            return true;
        }

        /// <summary>
        /// Gate: lowestExplorationStation or kyoko with cutDebut "&lt;/color&gt;" or empty. A
        /// failed gate and a missing install return true, while an OnCmd_MinMax hit returns false.
        /// </summary>
        public static bool CheckCMDproblemedanalyse(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.lowestExplorationStation ||
            IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.kyoko)
            {
                if (cutDebut != "</color>" && cutDebut != "")
                {
                    return true;
                }
            }else { return true; }

            IFSCL.Programs.PrgHolo prog = ProgramsF.GetAByOS<IFSCL.Programs.PrgHolo>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());

            //if not installed
            if (!prog.installed)
            {
                return true;
            }

            //verify cmdvalue min and max lenght
            bool isOnCMDminmax = prog.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            if (isOnCMDminmax)
            {
                return false;
            }

            // A single value runs ExecuteOrClose and returns false.
            if (cmdValues.Length == 1)
            {
                prog.ExecuteOrClose();
                return false;
            }
            //act on ui functions
            if (cmdValues.Length == 2)
            {
                // Two values: an empty cutValeur0 shares HideTarget(virtual_province) with the
                // label above it and returns false. "pcInterface" clears none and returns false.
                // "anyActivity" highlights web and, like "cancelled", returns true.
                switch (cutValeur0)
                {
                    case "fx_BlipCarthageEnemy":
                    case "": prog.HideTarget(HoloTargetType.virtual_province); return false;
                    case "pcInterface": prog.ClearTarget(HoloTargetType.none); return false;
                    case "anyActivity": prog.HighlightTarget(IFSCL.Programs.PrgHolo.HoloTargetType.web); return true;
                    case "cancelled": return true;
                }
            }

            // Unmatched values and counts other than one or two end with true.
            return true;
        }

        /// <summary>
        /// Only virtual_crd passes, with cutDebut " - " (spaces around the dash) or the spritesheet
        /// path string. A failed gate returns false, while a missing install and an OnCmd_MinMax
        /// hit return true.
        /// </summary>
        public static bool CheckCMDconnexion(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.virtual_crd ||
            IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.virtual_crd)
            {
                if (cutDebut != " - " && cutDebut != "BitmapContent/Spritesheet/sps_scanPortraits")
                {
                    return false;
                }
            }else { return false; }

            IFSCL.Programs.PrgHolo prog = ProgramsF.GetAByOS<IFSCL.Programs.PrgHolo>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());

            //if not installed
            if (!prog.installed)
            {
                return true;
            }

            //verify cmdvalue min and max lenght
            bool isOnCMDminmax = prog.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            if (isOnCMDminmax)
            {
                return true;
            }

            // An empty array runs ExecuteOrClose and returns true.
            if (cmdValues.Length == 0)
            {
                prog.ExecuteOrClose();
                return true;
            }
            //act on ui functions
            if (cmdValues.Length == 6)
            {
                // Six values: the first two labels call SetTarget(none) and return true. An empty
                // cutValeur0 shares FocusTarget(lherbe) with the next label and returns false. The
                // long sentence label returns false without a call.
                switch (cutValeur0)
                {
                    case "UpdateLightRoom_Intensity to loc: ":
                    case "listLayoutSubtitle2Txt.gameObject.activeSelf : ": prog.SetTarget(IFSCL.Programs.PrgHolo.HoloTargetType.none); return true;
                    case "les components de panneauCircuit ont sauter, probablement ceux des digipad de labo aussi. origine inconnue": return false;
                    case "":
                    case "overvRef.sizeDelta.x ": prog.FocusTarget(HoloTargetType.lherbe); return false;
                }
            }

            // Unmatched values and other counts end with true.
            return true;
        }

        /// <summary>
        /// Gate: virtual_crd or virtual_province with cutDebut " - currentLoc = " or the
        /// closing-size-tag-plus-newline string. A failed gate returns false, while a missing
        /// install and an OnCmd_MinMax hit return true.
        /// </summary>
        public static bool CheckCMDinterfaceCommande(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.virtual_crd ||
            IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.virtual_province)
            {
                if (cutDebut != " - currentLoc = " && cutDebut != "</size>\n ")
                {
                    return false;
                }
            }else { return false; }

            IFSCL.Programs.PrgHolo prog = ProgramsF.GetAByOS<IFSCL.Programs.PrgHolo>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());

            //if not installed
            if (!prog.installed)
            {
                return true;
            }

            //verify cmdvalue min and max lenght
            bool isOnCMDminmax = prog.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            if (isOnCMDminmax)
            {
                return true;
            }

            // An empty array runs ExecuteOrClose and returns false.
            if (cmdValues.Length == 0)
            {
                prog.ExecuteOrClose();
                return false;
            }
            //act on ui functions
            if (cmdValues.Length == 3)
            {
                // Three values: ", degats reçus: " or "undock" call HideTarget(none) and return
                // true. "</color>" and its partner toggle virtual_province and return false. An
                // empty cutValeur0 refreshes none and returns false. "Look At NULL" returns true
                // with no call.
                switch (cutValeur0)
                {
                    case ", degats reçus: ":
                    case "undock": prog.HideTarget(HoloTargetType.none); return true;
                    case "</color>":
                    case "no enough Jump points in the sector": prog.ToggleTarget(HoloTargetType.virtual_province); return false;
                    case "Look At NULL": return true;
                    case "": prog.RefreshTarget(HoloTargetType.none); return false;
                }
            }
            // Unmatched values and other counts return false.
            return false;
        }

        /// <summary>
        /// Only lherbe passes the OS test, with cutDebut "adesactiver" or one long multi-line
        /// literal that must match character for character, newlines and spacing included.
        /// </summary>
        public static bool CheckCMDexpositionBulle(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.lherbe ||
            IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.lherbe)
            {
                if (cutDebut != "adesactiver" && cutDebut != "\n*************************************loadfile**************************************\nparameters :.FIXNUM = 9 # TRY CATCH QUANTUM FILES.BRAINWASH = 5000 x km activity # start brainwash tests\n#savec memory user\nstart memory saving 3 # lyoko-warriors fixing on lyoko\nstart memory saving 1 # aelita materialization code\nvoid connu (trytest)[\nif self\nactivity < 15.try fix().else if self.activity = 100.continue().end.]\n#**************************************\n*************************.*******.#only before timeline activity.************")
                {
                    return false;
                }
            }else { return false; }

            IFSCL.Programs.PrgHolo prog = ProgramsF.GetAByOS<IFSCL.Programs.PrgHolo>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());

            //if not installed
            if (!prog.installed)
            {
                return false;
            }

            //verify cmdvalue min and max lenght
            bool isOnCMDminmax = prog.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            if (isOnCMDminmax)
            {
                return false;
            }

            // A single value runs ExecuteOrClose. The failed gate, a missing install, an
            // OnCmd_MinMax hit and this step all return false.
            if (cmdValues.Length == 1)
            {
                prog.ExecuteOrClose();
                return false;
            }
            //act on ui functions
            if (cmdValues.Length == 1)
            {
                switch (cutValeur0)
                {
                    case "failed":
                    case "<color=#76CB9E>": prog.ClearTarget(HoloTargetType.mapTerminal); return true;
                    case "manta": 
                    case "   vbv: ": prog.ClearTarget(HoloTargetType.none); return false;
                    case "incorrectValue": prog.SetTarget(HoloTargetType.skid); return false;
                    case "clip.displayName == gameplay FOUND": return false;
                }
            }
            // Counts other than one end with true.
            return true;
        }

        /// <summary>
        /// Only lyoko passes, with cutDebut "yellow" or empty. A failed gate returns true, while a
        /// missing install, an OnCmd_MinMax hit and ExecuteOrClose with one value all return false.
        /// </summary>
        public static bool CheckCMDvideoTrompeuse(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.lyoko ||
            IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.lyoko)
            {
                if (cutDebut != "yellow" && cutDebut != "")
                {
                    return true;
                }
            }else { return true; }

            IFSCL.Programs.PrgHolo prog = ProgramsF.GetAByOS<IFSCL.Programs.PrgHolo>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());

            //if not installed
            if (!prog.installed)
            {
                return false;
            }

            //verify cmdvalue min and max lenght
            bool isOnCMDminmax = prog.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            if (isOnCMDminmax)
            {
                return false;
            }

            if (cmdValues.Length == 1)
            {
                prog.ExecuteOrClose();
                return false;
            }
            //act on ui functions
            if (cmdValues.Length == 1)
            {
                switch (cutValeur0)
                {
                    case ") currentStatus=":
                    case "recherche_en_cours TO true": prog.ResetTarget(HoloTargetType.map); return true;
                    case "0": return false;
                    case "":
                    case "conclude": prog.ShowTarget(IFSCL.Programs.PrgHolo.HoloTargetType.carthage); return false;
                    case "ae.france": prog.UnfocusTarget(HoloTargetType.web); return true;
                }
            }
            // Every count other than one ends with true.
            return true;
        }

        /// <summary>
        /// Gate: lyoko or lherbe with cutDebut "ColorParameterList.instance.skidMat= " or
        /// "_keepSeaVehicle ", both with a trailing space. A failed gate returns true, while a
        /// missing install or an OnCmd_MinMax hit returns false.
        /// </summary>
        public static bool CheckCMDprocessProgressivelyQuick(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.lyoko ||
            IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.lherbe)
            {
                if (cutDebut != "ColorParameterList.instance.skidMat= " && cutDebut != "_keepSeaVehicle ")
                {
                    return true;
                }
            }else { return true; }

            IFSCL.Programs.PrgHolo prog = ProgramsF.GetAByOS<IFSCL.Programs.PrgHolo>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());

            //if not installed
            if (!prog.installed)
            {
                return false;
            }

            //verify cmdvalue min and max lenght
            bool isOnCMDminmax = prog.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            if (isOnCMDminmax)
            {
                return false;
            }

            // An empty array runs ExecuteOrClose and returns true.
            if (cmdValues.Length == 0)
            {
                prog.ExecuteOrClose();
                return true;
            }
            //act on ui functions
            if (cmdValues.Length == 6)
            {
                // Six values: "IntroVideoScene" and its partner hide the map and return true.
                // "countdown_" and " >> " update mapTerminal and return false. " - " sets carthage
                // and returns false. "query_ReplikaTower_Dock" returns true with no call.
                switch (cutValeur0)
                {
                    case "IntroVideoScene":
                    case "PRE_LOAD - List StoryConstantList": prog.HideTarget(HoloTargetType.map); return true;
                    case "countdown_":
                    case " >> ": prog.UpdateTarget(HoloTargetType.mapTerminal); return false;
                    case "query_ReplikaTower_Dock": return true;
                    case " - ": prog.SetTarget(IFSCL.Programs.PrgHolo.HoloTargetType.carthage); return false;

                }
            }



            // Unmatched values and counts other than zero or six end with false.
            return false;
        }

        /// <summary>
        /// Gate: virtual_port or freshlyPatchedAIS with an empty cutDebut or the fixed behaviour
        /// string. A failed gate and a missing install return true, while an OnCmd_MinMax hit
        /// returns false.
        /// </summary>
        public static bool CheckCMDeliminationPage(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.virtual_port ||
            IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.freshlyPatchedAIS)
            {
                if (cutDebut != "" && cutDebut != "behaviour, on scPanneauManetteCloseEnded")
                {
                    return true;
                }
            }else { return true; }

            IFSCL.Programs.PrgHolo prog = ProgramsF.GetAByOS<IFSCL.Programs.PrgHolo>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());

            //if not installed
            if (!prog.installed)
            {
                return true;
            }

            //verify cmdvalue min and max lenght
            bool isOnCMDminmax = prog.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            if (isOnCMDminmax)
            {
                return false;
            }

            // A single value runs ExecuteOrClose and returns true.
            if (cmdValues.Length == 1)
            {
                prog.ExecuteOrClose();
                return true;
            }
            //act on ui functions
            if (cmdValues.Length == 4)
            {
                // Four values: "\nend do" returns false without a call. An empty cutValeur0
                // unfocuses virtual_province and returns false. " - " resets none and "] from
                // groupLeader [" updates none, both returning true.
                switch (cutValeur0)
                {
                    case "\nend do": return false;
                    case "":
                    case "rebootWaveSphericalOut": prog.UnfocusTarget(IFSCL.Programs.PrgHolo.HoloTargetType.virtual_province); return false;
                    case " - ": prog.ResetTarget(HoloTargetType.none); return true;
                    case "] from groupLeader [": prog.UpdateTarget(HoloTargetType.none); return true;
                }
            }
            // Unmatched values and other counts end with true.
            return true;
        }

        /// <summary>
        /// Gate: lowestExplorationStation or lyoko with cutDebut "MainCameraMENU" or
        /// "fermetureIndispo". A failed gate and a missing install return false, while an
        /// OnCmd_MinMax hit returns true.
        /// </summary>
        public static bool CheckCMDcleaner(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.lowestExplorationStation ||
            IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.lyoko)
            {
                if (cutDebut != "MainCameraMENU" && cutDebut != "fermetureIndispo")
                {
                    return false;
                }
            }else { return false; }

            IFSCL.Programs.PrgHolo prog = ProgramsF.GetAByOS<IFSCL.Programs.PrgHolo>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());

            //if not installed
            if (!prog.installed)
            {
                return false;
            }

            //verify cmdvalue min and max lenght
            bool isOnCMDminmax = prog.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            if (isOnCMDminmax)
            {
                return true;
            }

            // A single value runs ExecuteOrClose and returns true.
            if (cmdValues.Length == 1)
            {
                prog.ExecuteOrClose();
                return true;
            }
            //act on ui functions
            if (cmdValues.Length == 5)
            {
                // Five values: "elevateur" unfocuses mapTerminal, "checkup" sets map and "/" calls
                // nothing, and all three return true. Only "LoadingScene", which toggles map,
                // returns false.
                switch (cutValeur0)
                {
                    case "elevateur":
                    case "cannot find close tower on exiting pod, not even a destroyed one": prog.UnfocusTarget(IFSCL.Programs.PrgHolo.HoloTargetType.mapTerminal); return true;
                    case "/": return true;
                    case "Cutscene // cannot find subtitlemanager system":
                    case "checkup": prog.SetTarget(IFSCL.Programs.PrgHolo.HoloTargetType.map); return true;
                    case "LoadingScene": prog.ToggleTarget(IFSCL.Programs.PrgHolo.HoloTargetType.map); return false;
                }
            }
            // Unmatched values and other counts return false.
            return false;
        }

        /// <summary>
        /// Gate: virtual_port or dualBipod with cutDebut "FinishMater Skidbladnir COMPLETE" or
        /// empty. A failed gate and a missing install return false, while an OnCmd_MinMax hit
        /// returns true.
        /// </summary>
        public static bool CheckCMDvirusproche(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.virtual_port ||
            IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.dualBipod)
            {
                if (cutDebut != "FinishMater Skidbladnir COMPLETE" && cutDebut != "")
                {
                    return false;
                }
            }else { return false; }

            IFSCL.Programs.PrgHolo prog = ProgramsF.GetAByOS<IFSCL.Programs.PrgHolo>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());

            //if not installed
            if (!prog.installed)
            {
                return false;
            }

            //verify cmdvalue min and max lenght
            bool isOnCMDminmax = prog.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            if (isOnCMDminmax)
            {
                return true;
            }

            // An empty array runs ExecuteOrClose and returns true.
            if (cmdValues.Length == 0)
            {
                prog.ExecuteOrClose();
                return true;
            }
            //act on ui functions
            if (cmdValues.Length == 2)
            {
                // Two values: the text "3" and "RealGuide " zoom the map and return false.
                // "PhoneIdle" and its partner show skid and return true. The long label focuses
                // virtual_port and returns true.
                switch (cutValeur0)
                {
                    case "3":
                    case "RealGuide ": prog.ZoomTarget(IFSCL.Programs.PrgHolo.HoloTargetType.map); return false;
                    case "PhoneIdle":
                    case "entering battle, recenter ": prog.ShowTarget(IFSCL.Programs.PrgHolo.HoloTargetType.skid); return true;
                    case " is overv, we shouldn't transit to pod in the first place": prog.FocusTarget(IFSCL.Programs.PrgHolo.HoloTargetType.virtual_port); return true;
                    case "_ColorNewFresnel": return true;
                }
            }
            // Unmatched values and other counts end with true.
            return true;
        }

        /// <summary>
        /// Gate: lherbe or virtual_crd with cutDebut " : " or "&lt;color=green&gt;STEP ". A failed
        /// gate returns true, while a missing install returns false.
        /// </summary>
        public static bool CheckCMDleCroisement(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.lherbe ||
            IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.virtual_crd)
            {
                if (cutDebut != " : " && cutDebut != "<color=green>STEP ")
                {
                    return true;
                }
            }else { return true; }

            IFSCL.Programs.PrgHolo prog = ProgramsF.GetAByOS<IFSCL.Programs.PrgHolo>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());

            //if not installed
            if (!prog.installed)
            {
                return false;
            }

            //verify cmdvalue min and max lenght
            bool isOnCMDminmax = prog.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            if (isOnCMDminmax)
            {
                return true;
            }

            // A single value runs ExecuteOrClose and returns true.
            if (cmdValues.Length == 1)
            {
                prog.ExecuteOrClose();
                return true;
            }
            //act on ui functions
            if (cmdValues.Length == 8)
            {
                // Eight values are required here, the highest count any check in this class tests.
                // Every label returns true, so once the install test passes, this method yields
                // only true.
                switch (cutValeur0)
                {
                    case "unresolvedIssuesLeft":
                    case "WAIT FOR CONTINUE SKIP...": prog.UpdateTarget(HoloTargetType.mapTerminal); return true;
                    case "_EmissionColor": prog.ToggleTarget(HoloTargetType.web); return true;
                    case "vbuild issue: not found":
                    case "xana": prog.HighlightTarget(HoloTargetType.none); return true;
                    case "devirt on closeTunnel ENDED: ": return true;
                }
            }

            return true;
        }

        /// <summary>
        /// Gate: freshlyPatchedAIS or dualBipod with cutDebut "visorbearer" or empty. A failed gate
        /// and a missing install return true, while an OnCmd_MinMax hit returns false.
        /// </summary>
        public static bool CheckCMDboilerroom(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.freshlyPatchedAIS ||
            IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.dualBipod)
            {
                if (cutDebut != "visorbearer" && cutDebut != "")
                {
                    return true;
                }
            }else { return true; }

            IFSCL.Programs.PrgHolo prog = ProgramsF.GetAByOS<IFSCL.Programs.PrgHolo>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());

            //if not installed
            if (!prog.installed)
            {
                return true;
            }

            //verify cmdvalue min and max lenght
            bool isOnCMDminmax = prog.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            if (isOnCMDminmax)
            {
                return false;
            }

            // A single value runs ExecuteOrClose and returns false.
            if (cmdValues.Length == 1)
            {
                prog.ExecuteOrClose();
                return false;
            }
            //act on ui functions
            if (cmdValues.Length == 1)
            {
                switch (cutValeur0)
                {
                    case "couldn't generate code block": prog.UpdateTarget(HoloTargetType.map); return true;
                    case "territoireVmap": prog.ShowTarget(HoloTargetType.map); return false;
                    case "vcam_FPS":
                    case " ": prog.UnfocusTarget(IFSCL.Programs.PrgHolo.HoloTargetType.mapTerminal); return false;
                    case "killdeer": return false;
                }
            }
            // Counts other than one end with true.
            return true;
        }

        /// <summary>
        /// Gate: kyoko or virtual_port with cutDebut "RIVARD" or "_TLS". Every exit before the
        /// switch returns false, including the failed gate, a missing install, an OnCmd_MinMax hit
        /// and the single-value run.
        /// </summary>
        public static bool CheckCMDprogrammer(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.kyoko ||
            IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.virtual_port)
            {
                if (cutDebut != "RIVARD" && cutDebut != "_TLS")
                {
                    return false;
                }
            }else { return false; }

            IFSCL.Programs.PrgHolo prog = ProgramsF.GetAByOS<IFSCL.Programs.PrgHolo>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());

            //if not installed
            if (!prog.installed)
            {
                return false;
            }

            //verify cmdvalue min and max lenght
            bool isOnCMDminmax = prog.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            if (isOnCMDminmax)
            {
                return false;
            }

            // A single value runs ExecuteOrClose. The switch below handles the empty-array case
            // instead.
            if (cmdValues.Length == 1)
            {
                prog.ExecuteOrClose();
                return false;
            }
            //act on ui functions
            if (cmdValues.Length == 0)
            {
                // No values at all: "scName complex" and its partner unfocus the map, the "SET
                // TRANSITION NONE" pair shows none, and "identify" shows lherbe, all returning
                // false. " | recolorImage=" returns true with no call.
                switch (cutValeur0)
                {
                    case "scName complex":
                    case " / OnEnterMazeTileReached ": prog.UnfocusTarget(HoloTargetType.map); return false;
                    case "SET TRANSITION NONE":
                    case " | direct ? => ": prog.ShowTarget(HoloTargetType.none); return false;
                    case " | recolorImage=": return true;
                    case "identify": prog.ShowTarget(HoloTargetType.lherbe); return false;
                }
            }
            // Counts of two or more, and unmatched empty-array entries, end with true.
            return true;
        }

        /// <summary>
        /// Gate: kyoko or virtual_crd with cutDebut "BELLAMY" or the time-format string. A failed
        /// gate and a missing install return false, while an OnCmd_MinMax hit returns true.
        /// </summary>
        public static bool CheckCMDmehomultiple(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.kyoko ||
            IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.virtual_crd)
            {
                if (cutDebut != "BELLAMY" && cutDebut != "{0:00}:{1:00}:{2:00}")
                {
                    return false;
                }
            }else { return false; }

            IFSCL.Programs.PrgHolo prog = ProgramsF.GetAByOS<IFSCL.Programs.PrgHolo>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());

            //if not installed
            if (!prog.installed)
            {
                return false;
            }

            //verify cmdvalue min and max lenght
            bool isOnCMDminmax = prog.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            if (isOnCMDminmax)
            {
                return true;
            }

            // An empty array runs ExecuteOrClose and returns true.
            if (cmdValues.Length == 0)
            {
                prog.ExecuteOrClose();
                return true;
            }
            if (cmdValues.Length == 5)
            {
                // Five values: "Silent auto save triggered" refreshes lherbe, and "magent" or
                // "macrocompileSuperscanAnm" focus skid, all returning true. "comboUltimeDESCR"
                // and its partner unfocus map, and "link" calls nothing, all returning false.
                switch (cutValeur0)
                {
                    case "comboUltimeDESCR":
                    case "connexionInterface": prog.UnfocusTarget(IFSCL.Programs.PrgHolo.HoloTargetType.map); return false;
                    case "Silent auto save triggered": prog.RefreshTarget(HoloTargetType.lherbe); return true;
                    case "link": return false;
                    case "magent":
                    case "macrocompileSuperscanAnm": prog.FocusTarget(IFSCL.Programs.PrgHolo.HoloTargetType.skid); return true;
                }
            }

            // Unmatched values and counts other than zero or five return false.
            return false;
        }

        /// <summary>
        /// Gate: lherbe or freshlyPatchedAIS with cutDebut "ConfirmBoot" or "en-US". Before the
        /// switch, only the failed gate returns true; a missing install and an OnCmd_MinMax hit
        /// return false.
        /// </summary>
        public static bool CheckCMDinterface(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.lherbe ||
            IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.freshlyPatchedAIS)
            {
                if (cutDebut != "ConfirmBoot" && cutDebut != "en-US")
                {
                    return true;
                }
            }else { return true; }

            IFSCL.Programs.PrgHolo prog = ProgramsF.GetAByOS<IFSCL.Programs.PrgHolo>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());

            //if not installed
            if (!prog.installed)
            {
                return false;
            }

            //verify cmdvalue min and max lenght
            bool isOnCMDminmax = prog.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            if (isOnCMDminmax)
            {
                return false;
            }

            // An empty array runs ExecuteOrClose and returns false.
            if (cmdValues.Length == 0)
            {
                prog.ExecuteOrClose();
                return false;
            }
            //act on ui functions
            if (cmdValues.Length == 1)
            {
                // One value: "TestScene_AnyLOC" and "skidbladnir" refresh mapTerminal and return
                // false. "grassquit" resets virtual_port and "dna" updates map, both returning
                // true. " on maze target" returns false with no call.
                switch (cutValeur0)
                {

                    case "TestScene_AnyLOC":
                    case "skidbladnir": prog.RefreshTarget(HoloTargetType.mapTerminal); return false;
                    case "grassquit": prog.ResetTarget(IFSCL.Programs.PrgHolo.HoloTargetType.virtual_port); return true;
                    case " on maze target": return false;
                    case " error getting battle guide ":
                    case "dna": prog.UpdateTarget(HoloTargetType.map); return true;
                }
            }
            // Unmatched values and counts of two or more return false.
            return false;
        }

        /// <summary>
        /// Gate: lowestExplorationStation or virtual_crd with cutDebut " | " or "mainCamera". A
        /// failed gate returns true, while a missing install and an OnCmd_MinMax hit return false.
        /// </summary>
        public static bool CheckCMDconfirmerlecightage(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.lowestExplorationStation ||
            IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.virtual_crd)
            {
                if (cutDebut != " | " && cutDebut != "mainCamera")
                {
                    return true;
                }
            }else { return true; }

            IFSCL.Programs.PrgHolo prog = ProgramsF.GetAByOS<IFSCL.Programs.PrgHolo>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());

            //if not installed
            if (!prog.installed)
            {
                return false;
            }

            //verify cmdvalue min and max lenght
            bool isOnCMDminmax = prog.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            if (isOnCMDminmax)
            {
                return false;
            }

            // A single value runs ExecuteOrClose and returns true.
            if (cmdValues.Length == 1)
            {
                prog.ExecuteOrClose();
                return true;
            }
            //act on ui functions
            if (cmdValues.Length == 5)
            {
                // Five values: "\ncmd: " is the only label that returns true. "Sprites/Default"
                // updates mapTerminal, and the other labels focus none or show lherbe, all
                // returning false.
                switch (cutValeur0)
                {
                    case "fenleren":
                    case " ne devrait pas être détruit avant que tout les LG en soient sortis": prog.FocusTarget(IFSCL.Programs.PrgHolo.HoloTargetType.none); return false;
                    case " is now JEREMIEFIED":
                    case "]": prog.ShowTarget(IFSCL.Programs.PrgHolo.HoloTargetType.lherbe); return false;
                    case "\ncmd: ": return true;
                    case "Sprites/Default": prog.UpdateTarget(IFSCL.Programs.PrgHolo.HoloTargetType.mapTerminal); return false;

                }
            }
            // Unmatched values and other counts return false.
            return false;
        }

        /// <summary>
        /// Gate: lowestExplorationStation or freshlyPatchedAIS with cutDebut "chemicplant" or
        /// "gameVariety". A failed gate returns false, while a missing install and an OnCmd_MinMax
        /// hit return true.
        /// </summary>
        public static bool CheckCMDdemineurTerminalFinish(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.lowestExplorationStation ||
            IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.freshlyPatchedAIS)
            {
                if (cutDebut != "chemicplant" && cutDebut != "gameVariety")
                {
                    return false;
                }
            }else { return false; }

            IFSCL.Programs.PrgHolo prog = ProgramsF.GetAByOS<IFSCL.Programs.PrgHolo>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());

            //if not installed
            if (!prog.installed)
            {
                return true;
            }

            //verify cmdvalue min and max lenght
            bool isOnCMDminmax = prog.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            if (isOnCMDminmax)
            {
                return true;
            }

            // An empty array runs ExecuteOrClose and returns true.
            if (cmdValues.Length == 0)
            {
                prog.ExecuteOrClose();
                return true;
            }
            //act on ui functions
            if (cmdValues.Length == 2)
            {
                // Two values: an empty cutValeur0 highlights the map and returns false. "params_"
                // and its partner show virtual_province and return true.
                // "ExtremityRelocalizationPoint" returns false without a call.
                switch (cutValeur0)
                {
                    case "ExtremityRelocalizationPoint": return false;
                    case "":
                    case " has been saved? => ": prog.HighlightTarget(IFSCL.Programs.PrgHolo.HoloTargetType.map); return false;
                    case "params_":
                    case "Task_LOAD - CodeGlyphsIcons COMPLETE: ": prog.ShowTarget(HoloTargetType.virtual_province); return true;
                }
            }

            // Unmatched values and other counts return false.
            return false;
        }

        /// <summary>
        /// Gate: freshlyPatchedAIS or virtual_crd with cutDebut "goldfinch" or
        /// "Sequences/HolovisSequence". A failed gate returns false, while a missing install and an
        /// OnCmd_MinMax hit return true.
        /// </summary>
        public static bool CheckCMDsolverdiscussionfinale(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.freshlyPatchedAIS ||
            IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.virtual_crd)
            {
                if (cutDebut != "goldfinch" && cutDebut != "Sequences/HolovisSequence")
                {
                    return false;
                }
            }else { return false; }

            IFSCL.Programs.PrgHolo prog = ProgramsF.GetAByOS<IFSCL.Programs.PrgHolo>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());

            //if not installed
            if (!prog.installed)
            {
                return true;
            }

            //verify cmdvalue min and max lenght
            bool isOnCMDminmax = prog.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            if (isOnCMDminmax)
            {
                return true;
            }

            // A single value runs ExecuteOrClose and returns false.
            if (cmdValues.Length == 1)
            {
                prog.ExecuteOrClose();
                return false;
            }
            //act on ui functions
            if (cmdValues.Length == 3)
            {
                // Three values: "battleState " clears none, and "manta" or "passage" hide
                // virtual_province, all returning true. "SetActiveCam " highlights none and
                // returns false. The multi-line declaration label returns false with no call.
                switch (cutValeur0)
                {
                    case "battleState ": prog.ClearTarget(IFSCL.Programs.PrgHolo.HoloTargetType.none); return true;
                    case "manta":
                    case "passage": prog.HideTarget(IFSCL.Programs.PrgHolo.HoloTargetType.virtual_province); return true;
                    case "SetActiveCam ": prog.HighlightTarget(IFSCL.Programs.PrgHolo.HoloTargetType.none); return false;
                    case "\ntype(virtual_structure), dimension(:), allocatable::virtual_structures": return false;
                }
            }
            // Unmatched values and other counts end with true.
            return true;
        }

        /// <summary>
        /// Gate: dualBipod or lyoko with cutDebut "leafbird" or the camera-brain prefix string. A
        /// failed gate returns false, while a missing install and an OnCmd_MinMax hit return true.
        /// </summary>
        public static bool CheckCMDdecodageUsure(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.dualBipod ||
            IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.lyoko)
            {
                if (cutDebut != "leafbird" && cutDebut != "Try Awake CameraBrain of scene (")
                {
                    return false;
                }
            }else { return false; }

            IFSCL.Programs.PrgHolo prog = ProgramsF.GetAByOS<IFSCL.Programs.PrgHolo>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());

            //if not installed
            if (!prog.installed)
            {
                return true;
            }

            //verify cmdvalue min and max lenght
            bool isOnCMDminmax = prog.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            if (isOnCMDminmax)
            {
                return true;
            }

            // A single value runs ExecuteOrClose and returns true.
            if (cmdValues.Length == 1)
            {
                prog.ExecuteOrClose();
                return true;
            }
            //act on ui functions
            if (cmdValues.Length == 7)
            {
                // Seven values: every label returns false, whether it zooms virtual_province,
                // highlights skid, sets none, or, for "adnBlueAnim", calls nothing. An unmatched
                // value falls through to true.
                switch (cutValeur0)
                {
                    case "name": prog.ZoomTarget(IFSCL.Programs.PrgHolo.HoloTargetType.virtual_province); return false;
                    case "adnBlueAnim": return false;
                    case "maze":
                    case "flowerpecker": prog.HighlightTarget(IFSCL.Programs.PrgHolo.HoloTargetType.skid); return false;
                    case "EDITING":
                    case "crossbill": prog.SetTarget(IFSCL.Programs.PrgHolo.HoloTargetType.none); return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Gate: dualBipod or virtual_province with cutDebut "Physics.Interpolation" or a lone
        /// newline. A failed gate returns true, a missing install returns false, and an
        /// OnCmd_MinMax hit returns true.
        /// </summary>
        public static bool CheckCMDtryner(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.dualBipod ||
            IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.virtual_province)
            {
                if (cutDebut != "Physics.Interpolation" && cutDebut != "\n")
                {
                    return true;
                }
            }else { return true; }

            IFSCL.Programs.PrgHolo prog = ProgramsF.GetAByOS<IFSCL.Programs.PrgHolo>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());

            //if not installed
            if (!prog.installed)
            {
                return false;
            }

            //verify cmdvalue min and max lenght
            bool isOnCMDminmax = prog.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            if (isOnCMDminmax)
            {
                return true;
            }

            // A single value runs ExecuteOrClose and returns false.
            if (cmdValues.Length == 1)
            {
                prog.ExecuteOrClose();
                return false;
            }
            //act on ui functions
            if (cmdValues.Length == 1)
            {
                switch (cutValeur0)
                {
                    case "returnKey": return false;
                    case "":
                    case "END": prog.ShowTarget(IFSCL.Programs.PrgHolo.HoloTargetType.virtual_port); return true;
                    case " by IA of action ":
                    case "----": prog.ToggleTarget(HoloTargetType.map); return true;
                    case "_remove": prog.ZoomTarget(IFSCL.Programs.PrgHolo.HoloTargetType.virtual_province); return true;
                }
            }
            // Every count other than one ends with true.
            return true;
        }

        /// <summary>
        /// Gate: lherbe or dualBipod with cutDebut " - &lt;color=" or "replika". The failed gate, a
        /// missing install and an OnCmd_MinMax hit all return false.
        /// </summary>
        public static bool CheckCMDantepattejetee(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.lherbe ||
            IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.dualBipod)
            {
                if (cutDebut != " - <color=" && cutDebut != "replika")
                {
                    return false;
                }
            }else { return false; }

            IFSCL.Programs.PrgHolo prog = ProgramsF.GetAByOS<IFSCL.Programs.PrgHolo>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());

            //if not installed
            if (!prog.installed)
            {
                return false;
            }

            //verify cmdvalue min and max lenght
            bool isOnCMDminmax = prog.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            if (isOnCMDminmax)
            {
                return false;
            }

            // An empty array runs ExecuteOrClose and returns true.
            if (cmdValues.Length == 0)
            {
                prog.ExecuteOrClose();
                return true;
            }
            //act on ui functions
            if (cmdValues.Length == 1)
            {
                // One value: every label returns true, from "agenda" with no call, to "aide"
                // hiding web, the pair toggling none, and the pair setting map.
                switch (cutValeur0)
                {
                    case "agenda": return true;
                    case "aide": prog.HideTarget(IFSCL.Programs.PrgHolo.HoloTargetType.web); return true;
                    case "yellowlegs":
                    case "SetFirewallBlock : ": prog.ToggleTarget(IFSCL.Programs.PrgHolo.HoloTargetType.none); return true;
                    case "#E3D764":
                    case "PLAYERNAME": prog.SetTarget(IFSCL.Programs.PrgHolo.HoloTargetType.map); return true;
                }
            }
            // Once OnCmd_MinMax lets an entry through, this check yields only true.
            return true;
        }

        /// <summary>
        /// Only kyoko passes, and both keyword comparisons use the empty string, so cutDebut must
        /// be exactly empty; any other value, including null, returns true.
        /// </summary>
        public static bool CheckCMDindispoExpose(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.kyoko ||
            IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.kyoko)
            {
                if (cutDebut != "" && cutDebut != "")
                {
                    return true;
                }
            }else { return true; }

            IFSCL.Programs.PrgHolo prog = ProgramsF.GetAByOS<IFSCL.Programs.PrgHolo>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());

            //if not installed
            if (!prog.installed)
            {
                return false;
            }

            //verify cmdvalue min and max lenght
            bool isOnCMDminmax = prog.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            if (isOnCMDminmax)
            {
                return false;
            }

            // An empty array runs ExecuteOrClose and returns true, while a missing install and an
            // OnCmd_MinMax hit above return false.
            if (cmdValues.Length == 0)
            {
                prog.ExecuteOrClose();
                return true;
            }
            //act on ui functions
            if (cmdValues.Length == 6)
            {
                // Six values: "tunnelSector" and its partner highlight the map, and "NOTFOUND"
                // refreshes virtual_province, all returning true. "incorrectValue" and its partner
                // focus carthage and return false.
                switch (cutValeur0)
                {
                    case "<color=#E75BA1>[<b>":
                    case "tunnelSector": prog.HighlightTarget(HoloTargetType.map); return true;
                    case "NOTFOUND": prog.RefreshTarget(IFSCL.Programs.PrgHolo.HoloTargetType.virtual_province); return true;
                    case "incorrectValue":
                    case "no inventory origin for displayed button items": prog.FocusTarget(HoloTargetType.carthage); return false;
                    case "miniWindow parent.parent = "	: return true;
                }
            }
            // Unmatched values and other counts return false.
            return false;
        }

        /// <summary>
        /// Gate: virtual_crd or lyoko with an empty cutDebut or "sectorIsMutating". Every return
        /// statement in this method yields false, so only the calls made on prog tell its paths
        /// apart.
        /// </summary>
        public static bool CheckCMDproblemInformatique(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.virtual_crd ||
            IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.lyoko)
            {
                if (cutDebut != "" && cutDebut != "sectorIsMutating")
                {
                    return false;
                }
            }else { return false; }

            IFSCL.Programs.PrgHolo prog = ProgramsF.GetAByOS<IFSCL.Programs.PrgHolo>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());

            //if not installed
            if (!prog.installed)
            {
                return false;
            }

            //verify cmdvalue min and max lenght
            bool isOnCMDminmax = prog.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            if (isOnCMDminmax)
            {
                return false;
            }

            // An empty array runs ExecuteOrClose.
            if (cmdValues.Length == 0)
            {
                prog.ExecuteOrClose();
                return false;
            }
            //act on ui functions
            if (cmdValues.Length == 2)
            {
                // Two values: "[NAME]" and "Asset for " unfocus carthage, an empty cutValeur0 and
                // its partner update none, and "no dna problem to solve for " focuses
                // virtual_port.
                switch (cutValeur0)
                {
                    case "[NAME]":
                    case "Asset for ": prog.UnfocusTarget(HoloTargetType.carthage); return false;
                    case "": 
                    case "tr NOT FOUND for ": prog.UpdateTarget(HoloTargetType.none); return false;
                    case "no dna problem to solve for ": prog.FocusTarget(HoloTargetType.virtual_port); return false;
                    case "incorrectValue": return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Only lowestExplorationStation passes, with an empty cutDebut or
        /// "sps_phoneLocPortraits_". A failed gate and an OnCmd_MinMax hit return true, while a
        /// missing install returns false.
        /// </summary>
        public static bool CheckCMDtourHorsLyoko(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.lowestExplorationStation ||
            IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.lowestExplorationStation)
            {
                if (cutDebut != "" && cutDebut != "sps_phoneLocPortraits_")
                {
                    return true;
                }
            }else { return true; }

            IFSCL.Programs.PrgHolo prog = ProgramsF.GetAByOS<IFSCL.Programs.PrgHolo>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());

            //if not installed
            if (!prog.installed)
            {
                return false;
            }

            //verify cmdvalue min and max lenght
            bool isOnCMDminmax = prog.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            if (isOnCMDminmax)
            {
                return true;
            }

            // A single value runs ExecuteOrClose and returns false.
            if (cmdValues.Length == 1)
            {
                prog.ExecuteOrClose();
                return false;
            }
            //act on ui functions
            if (cmdValues.Length == 3)
            {
                // Three values: an empty cutValeur0 updates mapTerminal and returns true. "_3D_B"
                // updates skid and returns false. " UUID = " and its partner update none and
                // return true. The shader path returns true with no call.
                switch (cutValeur0)
                {
                    case "":
                    case "load ended: additive scene": prog.UpdateTarget(HoloTargetType.mapTerminal); return true;
                    case "Shaders/Dissolve/SpriteColorDissolveBorderColorLighten": return true;
                    case "_3D_B": prog.UpdateTarget(IFSCL.Programs.PrgHolo.HoloTargetType.skid); return false;
                    case " UUID = ":
                    case "OnLeaderStateChanged  - ReplikaGuide.groupLeader.lg.battleProfile.inBattle = ": prog.UpdateTarget(IFSCL.Programs.PrgHolo.HoloTargetType.none); return true;
                }
            }

            // Unmatched values and other counts return false.
            return false;
        }

        /// <summary>
        /// Gate: lowestExplorationStation or virtual_province with cutDebut "query_blankCD" or ")
        /// ". A failed gate and an OnCmd_MinMax hit return false, while a missing install returns
        /// true.
        /// </summary>
        public static bool CheckCMDscanLyokoApproche(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.lowestExplorationStation ||
            IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.virtual_province)
            {
                if (cutDebut != "query_blankCD" && cutDebut != ") ")
                {
                    return false;
                }
            }else { return false; }

            IFSCL.Programs.PrgHolo prog = ProgramsF.GetAByOS<IFSCL.Programs.PrgHolo>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());

            //if not installed
            if (!prog.installed)
            {
                return true;
            }

            //verify cmdvalue min and max lenght
            bool isOnCMDminmax = prog.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            if (isOnCMDminmax)
            {
                return false;
            }

            // An empty array runs ExecuteOrClose and returns true.
            if (cmdValues.Length == 0)
            {
                prog.ExecuteOrClose();
                return true;
            }
            //act on ui functions
            if (cmdValues.Length == 1)
            {
                // One value: every label returns true. An empty cutValeur0 shows none, "gannet"
                // and " - " hide skid, the next pair focuses none, and "tower" calls nothing.
                switch (cutValeur0)
                {
                    case "": prog.ShowTarget(HoloTargetType.none); return true;
                    case "gannet":
                    case " - ": prog.HideTarget(IFSCL.Programs.PrgHolo.HoloTargetType.skid); return true;
                    case "The argument must be from 0 to 0x10FFFF.":
                    case "shutMusicDown, as it was in save": prog.FocusTarget(IFSCL.Programs.PrgHolo.HoloTargetType.none); return true;
                    case "tower": return true;
                }
            }
            // Any other single value, and counts of two or more, return false.
            return false;
        }

        /// <summary>
        /// Gate: virtual_province or freshlyPatchedAIS with cutDebut "/" or "TotalTEP_PlayerGuides
        /// ". The failed gate, a missing install and an OnCmd_MinMax hit all return false.
        /// </summary>
        public static bool CheckCMDvolvateur(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.virtual_province ||
            IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.freshlyPatchedAIS)
            {
                if (cutDebut != "/" && cutDebut != "TotalTEP_PlayerGuides ")
                {
                    return false;
                }
            }else { return false; }

            IFSCL.Programs.PrgHolo prog = ProgramsF.GetAByOS<IFSCL.Programs.PrgHolo>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());

            //if not installed
            if (!prog.installed)
            {
                return false;
            }

            //verify cmdvalue min and max lenght
            bool isOnCMDminmax = prog.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            if (isOnCMDminmax)
            {
                return false;
            }

            // A single value runs ExecuteOrClose and returns true. The switch below handles the
            // empty-array case.
            if (cmdValues.Length == 1)
            {
                prog.ExecuteOrClose();
                return true;
            }
            //act on ui functions
            if (cmdValues.Length == 0)
            {
                // No values: "yes" toggles lherbe and is the only label that returns true. An
                // empty cutValeur0 returns false without a call, and the clear-skid and
                // refresh-map pairs return false.
                switch (cutValeur0)
                {
                    case "": return false;
                    case "yes": prog.ToggleTarget(IFSCL.Programs.PrgHolo.HoloTargetType.lherbe); return true;
                    case "tvPresentationBigSubject":
                    case "TeleportToObject.ToLower()": prog.ClearTarget(HoloTargetType.skid); return false;
                    case "ddfgrtzatygh-654":
                    case "quelea": prog.RefreshTarget(IFSCL.Programs.PrgHolo.HoloTargetType.map); return false;
                }
            }

            // Unmatched values and counts of two or more return false.
            return false;
        }

        /// <summary>
        /// Gate: freshlyPatchedAIS or lyoko with cutDebut " succeded" or "create ". The failed
        /// gate, a missing install and an OnCmd_MinMax hit all return true.
        /// </summary>
        public static bool CheckCMDprocessToEliminateXana(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.freshlyPatchedAIS ||
            IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.lyoko)
            {
                if (cutDebut != " succeded" && cutDebut != "create ")
                {
                    return true;
                }
            }else { return true; }

            IFSCL.Programs.PrgHolo prog = ProgramsF.GetAByOS<IFSCL.Programs.PrgHolo>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());

            //if not installed
            if (!prog.installed)
            {
                return true;
            }

            //verify cmdvalue min and max lenght
            bool isOnCMDminmax = prog.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            if (isOnCMDminmax)
            {
                return true;
            }

            // An empty array runs ExecuteOrClose and returns false.
            if (cmdValues.Length == 0)
            {
                prog.ExecuteOrClose();
                return false;
            }
            //act on ui functions
            if (cmdValues.Length == 1)
            {
                // One value: "H_camera_holder" and "OfferEndDemo" hide lherbe and return true.
                // ".psd[" and its partner focus none, "CRDLOC_Extract territoire = " shows
                // virtual_province, and "noreponse" calls nothing, all returning false.
                switch (cutValeur0)
                {
                    case "H_camera_holder":
                    case "OfferEndDemo": prog.HideTarget(IFSCL.Programs.PrgHolo.HoloTargetType.lherbe); return true;
                    case ".psd[":
                    case " // isPAUSEMENU: ": prog.FocusTarget(HoloTargetType.none); return false;
                    case "CRDLOC_Extract territoire = ": prog.ShowTarget(HoloTargetType.virtual_province); return false;
                    case "noreponse": return false;
                }
            }
            // Unmatched values and counts of two or more end with true.
            return true;
        }

        /// <summary>
        /// Gate: virtual_port or dualBipod with cutDebut "_" or "LookingAt". A failed gate and a
        /// missing install return true, while an OnCmd_MinMax hit returns false.
        /// </summary>
        public static bool CheckCMDtryLoginLHBS(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.virtual_port ||
            IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.dualBipod)
            {
                if (cutDebut != "_" && cutDebut != "LookingAt")
                {
                    return true;
                }
            }else { return true; }

            IFSCL.Programs.PrgHolo prog = ProgramsF.GetAByOS<IFSCL.Programs.PrgHolo>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());

            //if not installed
            if (!prog.installed)
            {
                return true;
            }

            //verify cmdvalue min and max lenght
            bool isOnCMDminmax = prog.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            if (isOnCMDminmax)
            {
                return false;
            }

            // An empty array runs ExecuteOrClose and returns true.
            if (cmdValues.Length == 0)
            {
                prog.ExecuteOrClose();
                return true;
            }
            //act on ui functions
            if (cmdValues.Length == 2)
            {
                // Two values: "template" highlights lherbe and "deja" calls nothing, both
                // returning true. "Enable " and its partner show none, and the last pair sets
                // lherbe, both returning false.
                switch (cutValeur0)
                {
                    case "cannotSaveWhileCdProgramUsed":
                    case "Enable ": prog.ShowTarget(IFSCL.Programs.PrgHolo.HoloTargetType.none); return false;
                    case "template": prog.HighlightTarget(IFSCL.Programs.PrgHolo.HoloTargetType.lherbe); return true;
                    case ":</size><color=#8FC8E7> ":
                    case "couldn't find parameter 'Open' in ": prog.SetTarget(IFSCL.Programs.PrgHolo.HoloTargetType.lherbe); return false;
                    case "deja": return true;
                }
            }
            // Unmatched values and other counts end with true.
            return true;
        }

        /// <summary>
        /// Gate: lherbe or freshlyPatchedAIS with cutDebut " to bufferInactiveList" or
        /// "_GreenShiftX". A failed gate returns false, while a missing install and an OnCmd_MinMax
        /// hit return true.
        /// </summary>
        public static bool CheckCMDindisponibilite(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.lherbe ||
            IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.freshlyPatchedAIS)
            {
                if (cutDebut != " to bufferInactiveList" && cutDebut != "_GreenShiftX")
                {
                    return false;
                }
            }else { return false; }

            IFSCL.Programs.PrgHolo prog = ProgramsF.GetAByOS<IFSCL.Programs.PrgHolo>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());

            //if not installed
            if (!prog.installed)
            {
                return true;
            }

            //verify cmdvalue min and max lenght
            bool isOnCMDminmax = prog.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            if (isOnCMDminmax)
            {
                return true;
            }

            // A single value runs ExecuteOrClose and returns true. The switch below handles the
            // empty-array case.
            if (cmdValues.Length == 1)
            {
                prog.ExecuteOrClose();
                return true;
            }
            //act on ui functions
            if (cmdValues.Length == 0)
            {
                // No values: an empty cutValeur0 and "setPilot_" show map and return false.
                // "NO_UNIQUE_ID" and "HumanoidWalk" set map and return true. The ActiverTour label
                // sets lherbe and returns false.
                switch (cutValeur0)
                {
                    case "":
                    case "setPilot_": prog.ShowTarget(HoloTargetType.map); return false;
                    case "NO_UNIQUE_ID":
                    case "HumanoidWalk": prog.SetTarget(IFSCL.Programs.PrgHolo.HoloTargetType.map); return true;
                    case "using virtual ActiverTour function": prog.SetTarget(IFSCL.Programs.PrgHolo.HoloTargetType.lherbe); return false;
                }
            }
            // Unmatched values and counts of two or more end with true.
            return true;
        }

        /// <summary>
        /// Only dualBipod passes, with cutDebut "tbx" or " ( current pos :". A failed gate returns
        /// false, a missing install returns true, and an OnCmd_MinMax hit returns false.
        /// </summary>
        public static bool CheckCMDchangerUnDiscours(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.dualBipod ||
            IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.dualBipod)
            {
                if (cutDebut != "tbx" && cutDebut != " ( current pos :")
                {
                    return false;
                }
            }else { return false; }

            IFSCL.Programs.PrgHolo prog = ProgramsF.GetAByOS<IFSCL.Programs.PrgHolo>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());

            //if not installed
            if (!prog.installed)
            {
                return true;
            }

            //verify cmdvalue min and max lenght
            bool isOnCMDminmax = prog.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            if (isOnCMDminmax)
            {
                return false;
            }

            // An empty array runs ExecuteOrClose and returns false.
            if (cmdValues.Length == 0)
            {
                prog.ExecuteOrClose();
                return false;
            }
            //act on ui functions
            if (cmdValues.Length == 6)
            {
                // Six values: "Destroy ReplikaGuide " hides virtual_port and is the only label
                // that returns true. An empty cutValeur0 and its partner refresh mapTerminal,
                // "MenuScene" refreshes map, and "_DissolveDistance" calls nothing, all returning
                // false.
                switch (cutValeur0)
                {
                    case "Destroy ReplikaGuide ": prog.HideTarget(IFSCL.Programs.PrgHolo.HoloTargetType.virtual_port); return true;
                    case "":
                    case "gmap not opened to set gmapTabSelected from load saveData": prog.RefreshTarget(IFSCL.Programs.PrgHolo.HoloTargetType.mapTerminal); return false;
                    case "MenuScene": prog.RefreshTarget(HoloTargetType.map); return false;
                    case "_DissolveDistance": return false;
                }
            }
            // Unmatched values and other counts end with true.
            return true;
        }

        /// <summary>
        /// Only dualBipod passes, with cutDebut "checkingXStopped" or "[X]". A failed gate returns
        /// true, a missing install returns false, and an OnCmd_MinMax hit returns true.
        /// </summary>
        public static bool CheckCMDinterfaceFocus(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.dualBipod ||
            IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.dualBipod)
            {
                if (cutDebut != "checkingXStopped" && cutDebut != "[X]")
                {
                    return true;
                }
            }else { return true; }

            IFSCL.Programs.PrgHolo prog = ProgramsF.GetAByOS<IFSCL.Programs.PrgHolo>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());

            //if not installed
            if (!prog.installed)
            {
                return false;
            }

            //verify cmdvalue min and max lenght
            bool isOnCMDminmax = prog.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            if (isOnCMDminmax)
            {
                return true;
            }

            // An empty array runs ExecuteOrClose and returns true.
            if (cmdValues.Length == 0)
            {
                prog.ExecuteOrClose();
                return true;
            }
            if (cmdValues.Length == 4)
            {
                // Four values: an empty cutValeur0 and "mornAftern_Snow" toggle map and return
                // true. " killed outside lyoko" toggles none and returns true.
                // "connexionInterface" returns true with no call. "Open" and "SetTerritoire = "
                // zoom skid and return false.
                switch (cutValeur0)
                {
                    case "mornAftern_Snow":
                    case "": prog.ToggleTarget(IFSCL.Programs.PrgHolo.HoloTargetType.map); return true;
                    case " killed outside lyoko": prog.ToggleTarget(HoloTargetType.none); return true;
                    case "connexionInterface": return true;
                    case "SetTerritoire = ":
                    case "Open": prog.ZoomTarget(IFSCL.Programs.PrgHolo.HoloTargetType.skid); return false;
                }
            }
            // Unmatched values and other counts return false.
            return false;
        }

        /// <summary>
        /// Gate: dualBipod or lowestExplorationStation with one of two fixed message strings as
        /// cutDebut. The failed gate, a missing install and an OnCmd_MinMax hit all return false.
        /// </summary>
        public static bool CheckCMDholoTrainOnline(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.dualBipod ||
            IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.lowestExplorationStation)
            {
                if (cutDebut != "' not found for subtitle: " && cutDebut != "missing battleGuide on polymorphing")
                {
                    return false;
                }
            }else { return false; }

            IFSCL.Programs.PrgHolo prog = ProgramsF.GetAByOS<IFSCL.Programs.PrgHolo>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());

            //if not installed
            if (!prog.installed)
            {
                return false;
            }

            //verify cmdvalue min and max lenght
            bool isOnCMDminmax = prog.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            if (isOnCMDminmax)
            {
                return false;
            }

            // A single value runs ExecuteOrClose and returns true.
            if (cmdValues.Length == 1)
            {
                prog.ExecuteOrClose();
                return true;
            }
            //act on ui functions
            if (cmdValues.Length == 2)
            {
                // Two values: "$" returns false without a call. "TranslationMapZoomIn" and
                // "bulbul" update skid and return false. The skid toggle and the ShowTarget(map)
                // pair return true.
                switch (cutValeur0)
                {
                    case "$": return false;
                    case "TranslationMapZoomIn":
                    case "bulbul": prog.UpdateTarget(IFSCL.Programs.PrgHolo.HoloTargetType.skid); return false;
                    case "OnLoadingScreenClick already called ": prog.ToggleTarget(IFSCL.Programs.PrgHolo.HoloTargetType.skid); return true;
                    case "entityTransferRequired":
                    case "CREATUREUNIQUE/": prog.ShowTarget(IFSCL.Programs.PrgHolo.HoloTargetType.map); return true;
                }
            }

            // Unmatched values and other counts end with true.
            return true;
        }

        /// <summary>
        /// Gate: virtual_crd or kyoko with cutDebut "ScrollPlan " or the fixed attack message. The
        /// failed gate, a missing install and an OnCmd_MinMax hit all return true.
        /// </summary>
        public static bool CheckCMDreveillerlaMeduse(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.virtual_crd ||
            IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.kyoko)
            {
                if (cutDebut != "ScrollPlan " && cutDebut != " should attack core but is falling or is fighting")
                {
                    return true;
                }
            }else { return true; }

            IFSCL.Programs.PrgHolo prog = ProgramsF.GetAByOS<IFSCL.Programs.PrgHolo>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());

            //if not installed
            if (!prog.installed)
            {
                return true;
            }

            //verify cmdvalue min and max lenght
            bool isOnCMDminmax = prog.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            if (isOnCMDminmax)
            {
                return true;
            }

            // A single value runs ExecuteOrClose and returns false.
            if (cmdValues.Length == 1)
            {
                prog.ExecuteOrClose();
                return false;
            }
            //act on ui functions
            if (cmdValues.Length == 7)
            {
                // Seven values: "navskidP" or an empty cutValeur0 resets skid and returns false.
                // "<color=#5D687D>" hides lherbe and returns true. "[X]" returns false without a
                // call.
                switch (cutValeur0)
                {
                    case "navskidP":
                    case "": prog.ResetTarget(IFSCL.Programs.PrgHolo.HoloTargetType.skid); return false;
                    case "<color=#5D687D>": prog.HideTarget(HoloTargetType.lherbe); return true;
                    case "[X]": return false;
                }
            }
            // Unmatched values and other counts end with true.
            return true;
        }

        /// <summary>
        /// Gate: freshlyPatchedAIS or lyoko with cutDebut "showOverlay" or "_ColorCurrent". Every
        /// exit here returns true except the "ProcessZoomStack" case in the switch below.
        /// </summary>
        public static bool CheckCMDserveurEnginBalaise(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.freshlyPatchedAIS ||
            IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()
        == IFSCL.RealWorld.Pupitre.OSTarget.lyoko)
            {
                if (cutDebut != "showOverlay" && cutDebut != "_ColorCurrent")
                {
                    return true;
                }
            }else { return true; }

            IFSCL.Programs.PrgHolo prog = ProgramsF.GetAByOS<IFSCL.Programs.PrgHolo>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());

            //if not installed
            if (!prog.installed)
            {
                return true;
            }

            //verify cmdvalue min and max lenght
            bool isOnCMDminmax = prog.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            if (isOnCMDminmax)
            {
                return true;
            }

            if (cmdValues.Length == 1)
            {
                // A single value runs ExecuteOrClose and returns true, like the gate, install and
                // OnCmd_MinMax exits before it.
                prog.ExecuteOrClose();
                return true;
            }
            //act on ui functions
            if (cmdValues.Length == 7)
            {
                // Seven values: "skidbladnir" and "_Origin" update none, and "symbole_" and
                // "_Interpolation" refresh mapTerminal, all returning true. "ProcessZoomStack"
                // clears virtual_province and returns false. "' completed" returns true without a
                // call.
                switch (cutValeur0)
                {
                    case "skidbladnir":
                    case "_Origin": prog.UpdateTarget(HoloTargetType.none); return true;
                    case "ProcessZoomStack": prog.ClearTarget(HoloTargetType.virtual_province); return false;
                    case "' completed": return true;
                    case "symbole_":
                    case "_Interpolation": prog.RefreshTarget(IFSCL.Programs.PrgHolo.HoloTargetType.mapTerminal); return true;
                }
            }

            // Unmatched values and other counts end with true.
            return true;
        }

    }
}

/*
 * Routes a typed command to the PrgCamUsine program, toggling it through ExecuteOrClose when the
 * first word matches and the word count is right. Each static method has the same shape. It
 * compares cutDebut with four literals using ordinal, case-sensitive string equality. On a match
 * it fetches the program instance from ProgramsF.GetA_SC, then checks cmdValues.Length against 0
 * or 1. The methods differ in the literals they accept, the word count they require and the
 * boolean they return in each case. The class keeps no state, so the methods can be called in any
 * order.
 */
namespace IFSCL
{
    public class PrgCamUsineCMD
    {
        /// <summary>
        /// Returns false in every case. When cutDebut matches and the command has exactly one word,
        /// ExecuteOrClose still runs. For example, ["x"] with a matching cutDebut toggles the
        /// program and returns false.
        /// </summary>
        public static bool __BB_OBFUSCATOR_14(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "" || cutDebut == "keyboardInput_Right" || cutDebut == "'" || cutDebut == "[X]")
            {
                // The instance is fetched as soon as the name matches, before the word count is
                // checked. The lookup therefore happens even when the count is wrong and nothing
                // is executed.
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                // cmdValues is only read after a name match, so a null array throws here and only
                // here. A non-matching call with null cmdValues returns normally.
                if (cmdValues.Length == 1)
                {
                    camProgram.ExecuteOrClose();
                    return false;
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// A match with one word toggles the program and returns false. A match with any other
        /// count returns true, and so does no match. So true here never means the program ran.
        /// </summary>
        public static bool __BB_OBFUSCATOR_4(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            // A null cutDebut fails all four == tests without throwing, because string equality
            // handles null operands, so control falls to the final return.
            if(cutDebut == "----" || cutDebut == "ouzel" || cutDebut == "gotoOverride" || cutDebut == "TryAddNotif ")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 1)
                {
                    camProgram.ExecuteOrClose();
                    return false;
                }
                return true;
            }
            return true;
        }
        /// <summary>
        /// Requires zero words rather than one, so a command such as ["C"] with cutDebut "C" leaves
        /// the program alone and returns false. Only an empty cmdValues both toggles and returns
        /// true.
        /// </summary>
        public static bool __BB_OBFUSCATOR_9(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            // Two of the four tests compare against the same literal, so fewer distinct values can
            // reach the body than there are comparisons.
            if(cutDebut == "" || cutDebut == "" || cutDebut == "C" || cutDebut == "")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 0)
                {
                    camProgram.ExecuteOrClose(); return true;
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// Every member is static and the class has no fields, so creating an instance gives access
        /// to nothing beyond what the static calls already offer.
        /// </summary>
        public PrgCamUsineCMD()
        { }
        /// <summary>
        /// Zero words toggles the program and returns true. A match with words present returns
        /// false without toggling, and a miss also returns false, so true is returned only when
        /// ExecuteOrClose ran.
        /// </summary>
        public static bool __BB_OBFUSCATOR_35(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == " " || cutDebut == "SaveProfile to JSON | saveFKeys = " || cutDebut == "sc_punicwars" || cutDebut == "none</color> | ")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 0)
                {
                    camProgram.ExecuteOrClose(); return true;
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// One word toggles and returns false, other counts return true, and a miss returns false.
        /// A match with two words, for example, returns true without touching the program.
        /// </summary>
        public static bool __BB_OBFUSCATOR_6(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "SetSpeed at 1" || cutDebut == "monstres asked to harass LW" || cutDebut == " objectifLastReached = : " || cutDebut == "#DC3C46")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 1)
                {
                    camProgram.ExecuteOrClose();
                    return false;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns true only when cutDebut matches none of the four literals. A match gives false
        /// whether or not the one-word case ran ExecuteOrClose.
        /// </summary>
        public static bool __BB_OBFUSCATOR_20(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "interruptionInterface" || cutDebut == " " || cutDebut == "energieTourSend" || cutDebut == "onMemoryBtnClick cannot display LW, shouldn't be visible in the first place if there's no LW")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 1)
                {
                    camProgram.ExecuteOrClose();
                    return false;
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// Returns false only on the path that toggles the program, a match with exactly one word.
        /// A match with another count and any miss both return true.
        /// </summary>
        public static bool __BB_OBFUSCATOR_38(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "" || cutDebut == "SCIPIO" || cutDebut == "fr" || cutDebut == "SetRequiredConfig ")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 1)
                {
                    camProgram.ExecuteOrClose();
                    return false;
                }
                return true;
            }
            return true;
        }
        /// <summary>
        /// Returns true only after a one-word match toggles the program. Every other path returns
        /// false, so true marks that ExecuteOrClose was called.
        /// </summary>
        public static bool __BB_OBFUSCATOR_31(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "" || cutDebut == "dLight_red" || cutDebut == "notEnoughEnergy" || cutDebut == "")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 1)
                {
                    camProgram.ExecuteOrClose();
                    return true;
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// Returns false on all three paths. A match with an empty cmdValues still toggles the
        /// program before returning.
        /// </summary>
        public static bool __BB_OBFUSCATOR_15(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "" || cutDebut == "obj_" || cutDebut == "[HIDENAME]" || cutDebut == "unknown")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 0)
                {
                    camProgram.ExecuteOrClose();
                    return false;
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// Zero words gives a toggle and true. A match with words gives false, and a miss gives
        /// true, so a miss and a toggle cannot be told apart by the result.
        /// </summary>
        public static bool __BB_OBFUSCATOR_12(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "no corresponding window to close" || cutDebut == "territoireVmap" || cutDebut == " | " || cutDebut == "teleportin")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 0)
                {
                    camProgram.ExecuteOrClose(); return true;
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// Every match returns false, with a toggle only when cmdValues is empty, and every miss
        /// returns true.
        /// </summary>
        public static bool __BB_OBFUSCATOR_24(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "" || cutDebut == "taldalor" || cutDebut == "territoireVmap" || cutDebut == "OnModuleUpdated ")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 0)
                {
                    camProgram.ExecuteOrClose();
                    return false;
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// Returns false only when a match meets an empty cmdValues and the program is toggled.
        /// Matches with words and all misses return true.
        /// </summary>
        public static bool __BB_OBFUSCATOR_41(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "buffer location cannot be found" || cutDebut == "\ninteger, dimension(16) :: hex_table = [0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15]" || cutDebut == "" || cutDebut == "onSite")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 0)
                {
                    camProgram.ExecuteOrClose();
                    return false;
                }
                return true;
            }
            return true;
        }
        /// <summary>
        /// One word toggles and returns true, a match with another count returns false, and a miss
        /// returns true.
        /// </summary>
        public static bool __BB_OBFUSCATOR_18(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == " was transitioning " || cutDebut == "Look At NULL" || cutDebut == "awake gamescene" || cutDebut == ") of folder name ")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 1)
                {
                    camProgram.ExecuteOrClose();
                    return true;
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// Zero words toggles and returns false. Any other match or any miss returns true, for
        /// example ["a"] with cutDebut "Paco".
        /// </summary>
        public static bool __BB_OBFUSCATOR_30(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "Paco" || cutDebut == "plains-wanderer" || cutDebut == "disable SMapWorld object" || cutDebut == "...")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 0)
                {
                    camProgram.ExecuteOrClose();
                    return false;
                }
                return true;
            }
            return true;
        }
        /// <summary>
        /// Matches return false whether or not the one-word toggle happened, and misses return
        /// true.
        /// </summary>
        public static bool __BB_OBFUSCATOR_29(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "_FadeColor" || cutDebut == "liste Sc HUBS already contains hub we tried to create" || cutDebut == "rkHoverShow" || cutDebut == "<color=white>")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 1)
                {
                    camProgram.ExecuteOrClose();
                    return false;
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// One word toggles and returns true. A match with two words returns false, and a
        /// non-matching first word returns true.
        /// </summary>
        public static bool __BB_OBFUSCATOR_21(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "firstStoryCutscenePlayed" || cutDebut == "" || cutDebut == "dna_effect" || cutDebut == "_DissolveShadows")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 1)
                {
                    camProgram.ExecuteOrClose();
                    return true;
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// A one-word match toggles and returns false. A match with zero or several words and any
        /// miss return true.
        /// </summary>
        public static bool __BB_OBFUSCATOR_1(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "_EmissionColor" || cutDebut == "SetAmbiance cancelled, called while loading" || cutDebut == "yumi" || cutDebut == " ")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 1)
                {
                    camProgram.ExecuteOrClose();
                    return false;
                }
                return true;
            }
            return true;
        }
        /// <summary>
        /// True comes back after a one-word toggle and after a miss. Only a match with the wrong
        /// count gives false; for example, cutDebut "reset" with ["reset","all"] returns false and
        /// does nothing.
        /// </summary>
        public static bool __BB_OBFUSCATOR_50(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "reset" || cutDebut == "cannot find grid for ostarget " || cutDebut == "overvehículos" || cutDebut == "bounds")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 1)
                {
                    camProgram.ExecuteOrClose(); return true;
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// Returns true only when a one-word match toggles the program. A match with another count
        /// and a miss both give false.
        /// </summary>
        public static bool __BB_OBFUSCATOR_3(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "_MatrixColor" || cutDebut == "" || cutDebut == "Physics.UpdateBodies" || cutDebut == "\n")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 1)
                {
                    camProgram.ExecuteOrClose(); return true;
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// The one-word toggle returns false, and every other path returns true.
        /// </summary>
        public static bool __BB_OBFUSCATOR_39(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "meduse" || cutDebut == "skidHasNoPreviousDockedTower" || cutDebut == "TryAttack chanceHit: " || cutDebut == "fillToile")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 1)
                {
                    camProgram.ExecuteOrClose();
                    return false;
                }
                return true;
            }
            return true;
        }
        /// <summary>
        /// True only after a one-word toggle. A match with an empty cmdValues or several words
        /// returns false, as does a miss.
        /// </summary>
        public static bool __BB_OBFUSCATOR_2(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "" || cutDebut == "" || cutDebut == "InteractiveElement action overriden" || cutDebut == " in ")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 1)
                {
                    camProgram.ExecuteOrClose();
                    return true;
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// One word toggles and returns false, other counts on a match return true, and a miss
        /// returns false.
        /// </summary>
        public static bool __BB_OBFUSCATOR_19(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "Open" || cutDebut == "" || cutDebut == "arrimer" || cutDebut == "\nvirtual laws passed...OK")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 1)
                {
                    camProgram.ExecuteOrClose();
                    return false;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// The same literal is tested twice in the condition. The one-word toggle returns false,
        /// and all other outcomes return true.
        /// </summary>
        public static bool __BB_OBFUSCATOR_36(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "taldalor" || cutDebut == "" || cutDebut == "taldalor" || cutDebut == "AP inferior to 0")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 1)
                {
                    camProgram.ExecuteOrClose();
                    return false;
                }
                return true;
            }
            return true;
        }
        /// <summary>
        /// True follows only the one-word toggle. A match with the wrong count and a miss give
        /// false.
        /// </summary>
        public static bool __BB_OBFUSCATOR_27(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "skidgarage" || cutDebut == "\nenergy alloc.: " || cutDebut == "array" || cutDebut == "error : both QuickScene Instance et GameScene Instance are null")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 1)
                {
                    camProgram.ExecuteOrClose(); return true;
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// Matches always return false, toggling only for an empty cmdValues. Misses return true.
        /// </summary>
        public static bool __BB_OBFUSCATOR_34(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "IE_Ov_" || cutDebut == "replikamountain" || cutDebut == "{0:00}%" || cutDebut == "_Interpolation")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 0)
                {
                    camProgram.ExecuteOrClose();
                    return false;
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// One word toggles and returns true, other counts on a match return false, and misses
        /// return true.
        /// </summary>
        public static bool __BB_OBFUSCATOR_32(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "ascenseurDome_ToPrimary" || cutDebut == "" || cutDebut == "" || cutDebut == "elevator2D_internalDoorClose")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 1)
                {
                    camProgram.ExecuteOrClose();
                    return true;
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// Zero words toggles and returns false. A match with words returns true, and a miss
        /// returns false.
        /// </summary>
        public static bool __BB_OBFUSCATOR_49(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == " has a collider but shouldn't | parent=" || cutDebut == "PLAYERNAME" || cutDebut == "carthage" || cutDebut == "crbTXT_idle")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 0)
                {
                    camProgram.ExecuteOrClose();
                    return false;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns false only after an empty-cmdValues match toggles the program. Every other path
        /// returns true.
        /// </summary>
        public static bool __BB_OBFUSCATOR_25(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "/" || cutDebut == "petrochemical" || cutDebut == "obj_none" || cutDebut == "fenleren")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 0)
                {
                    camProgram.ExecuteOrClose();
                    return false;
                }
                return true;
            }
            return true;
        }
        /// <summary>
        /// Any match returns true, with or without the zero-word toggle. Only a miss returns false,
        /// so here the result reports the name match, not execution.
        /// </summary>
        public static bool __BB_OBFUSCATOR_53(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "IFSCL" || cutDebut == "ShowInput" || cutDebut == "importProfileDESCR" || cutDebut == ") ")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 0)
                {
                    camProgram.ExecuteOrClose(); return true;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// The one-word match toggles and returns false, a match with another count returns true,
        /// and a miss returns false.
        /// </summary>
        public static bool __BB_OBFUSCATOR_5(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "currentBattleActionSelected is none" || cutDebut == "playedUnit not yet set" || cutDebut == "" || cutDebut == "")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 1)
                {
                    camProgram.ExecuteOrClose();
                    return false;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// All matches return false, with a toggle for exactly one word. All misses return true.
        /// </summary>
        public static bool __BB_OBFUSCATOR_33(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "CANCEL potential rebootEnd after restart" || cutDebut == "connexionLyoko" || cutDebut == "Couldn't find mapItem of name " || cutDebut == "territoire")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 1)
                {
                    camProgram.ExecuteOrClose();
                    return false;
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// Returns true on every path. ExecuteOrClose runs only for a match with an empty
        /// cmdValues, so the result carries no information about it.
        /// </summary>
        public static bool __BB_OBFUSCATOR_44(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "" || cutDebut == "generate code issues of " || cutDebut == "_EmissionColor" || cutDebut == "II_undefined_instance")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 0)
                {
                    camProgram.ExecuteOrClose(); return true;
                }
                return true;
            }
            return true;
        }
        /// <summary>
        /// Also returns true on every path. The toggle depends only on a name match plus zero
        /// words.
        /// </summary>
        public static bool __BB_OBFUSCATOR_22(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "_" || cutDebut == "" || cutDebut == "selection" || cutDebut == "No Sector in 1st value to test the 2nd value: ")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 0)
                {
                    camProgram.ExecuteOrClose(); return true;
                }
                return true;
            }
            return true;
        }
        /// <summary>
        /// One word toggles and returns false. Matches with other counts and all misses return
        /// true.
        /// </summary>
        public static bool __BB_OBFUSCATOR_52(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "https://docs.google.com/document/d/DOCUMENT_ID/" || cutDebut == "tskidbladnir" || cutDebut == "mer" || cutDebut == "Awake")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 1)
                {
                    camProgram.ExecuteOrClose();
                    return false;
                }
                return true;
            }
            return true;
        }
        /// <summary>
        /// Zero words toggles and returns false, a match with words returns true, and a miss
        /// returns false.
        /// </summary>
        public static bool __BB_OBFUSCATOR_48(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "OnOpenStarted Lecteur " || cutDebut == "') | " || cutDebut == "navskidR" || cutDebut == ".")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 0)
                {
                    camProgram.ExecuteOrClose();
                    return false;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Matches give false, toggling for an empty cmdValues, and misses give true.
        /// </summary>
        public static bool __BB_OBFUSCATOR_40(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "dLight_dayRain" || cutDebut == "tour" || cutDebut == "shikra" || cutDebut == "Assets/AddressableAssets/SkinnedMeshPrefabs/")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 0)
                {
                    camProgram.ExecuteOrClose();
                    return false;
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// One word toggles and returns false, a match with another count returns true, and a miss
        /// returns false.
        /// </summary>
        public static bool __BB_OBFUSCATOR_26(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "superscan" || cutDebut == "false" || cutDebut == "Cutscene // there's a fadeMarker on " || cutDebut == " lastRegisteredSector = ")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 1)
                {
                    camProgram.ExecuteOrClose();
                    return false;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns false on all paths. The program is toggled only by a match with zero words.
        /// </summary>
        public static bool __BB_OBFUSCATOR_46(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "on boot confirmed" || cutDebut == "cannot find params default file" || cutDebut == "realUnitLink is NULL" || cutDebut == "navskidDockingOff")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 0)
                {
                    camProgram.ExecuteOrClose();
                    return false;
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// Zero words toggles and returns false. All other paths, match or not, return true.
        /// </summary>
        public static bool __BB_OBFUSCATOR_13(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "#D4A5FF" || cutDebut == "kiskadee" || cutDebut == "</size>" || cutDebut == "vmapToLyoko")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 0)
                {
                    camProgram.ExecuteOrClose();
                    return false;
                }
                return true;
            }
            return true;
        }
        /// <summary>
        /// True only after a zero-word match toggles the program. A match with words and any miss
        /// return false.
        /// </summary>
        public static bool __BB_OBFUSCATOR_23(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "---" || cutDebut == "error UpdateArmsAndAxis_LockStatus " || cutDebut == "presetEditor" || cutDebut == "keyboardInput_Down")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 0)
                {
                    camProgram.ExecuteOrClose();
                    return true;
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// Always false. A match with an empty cmdValues still calls ExecuteOrClose first.
        /// </summary>
        public static bool __BB_OBFUSCATOR_8(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "PhoneIdle" || cutDebut == "selection" || cutDebut == "include" || cutDebut == "load ")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 0)
                {
                    camProgram.ExecuteOrClose();
                    return false;
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// Always false as well. The toggle needs a name match and zero words.
        /// </summary>
        public static bool __BB_OBFUSCATOR_51(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "gardien" || cutDebut == "</color>" || cutDebut == "crbTXT_run" || cutDebut == "cryptedEntry")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 0)
                {
                    camProgram.ExecuteOrClose();
                    return false;
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// One word toggles and returns true, a match with another count returns false, and a miss
        /// returns true.
        /// </summary>
        public static bool __BB_OBFUSCATOR_17(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "annexeCarteEmpty" || cutDebut == "- " || cutDebut == "xanaAI player range: close from player" || cutDebut == ")")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 1)
                {
                    camProgram.ExecuteOrClose(); return true;
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// Two of the literals repeat. Every path returns false, and only a zero-word match
        /// toggles.
        /// </summary>
        public static bool __BB_OBFUSCATOR_10(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "moveToTower" || cutDebut == "_HDRColor" || cutDebut == "" || cutDebut == "")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 0)
                {
                    camProgram.ExecuteOrClose();
                    return false;
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// Zero words toggles and returns false. A match with words returns true, and a miss
        /// returns false.
        /// </summary>
        public static bool __BB_OBFUSCATOR_42(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "" || cutDebut == "skidbladnir" || cutDebut == " was transitioning " || cutDebut == "Category")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 0)
                {
                    camProgram.ExecuteOrClose();
                    return false;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Any match returns true, toggling only when cmdValues is empty. A miss returns false.
        /// </summary>
        public static bool __BB_OBFUSCATOR_47(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "navskidY" || cutDebut == "Sequences/DynamicTalkSequence" || cutDebut == " SetObjectif: " || cutDebut == "</line-indent>")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 0)
                {
                    camProgram.ExecuteOrClose();
                    return true;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Accepts four spellings, cam, cams, camera and cameras, compared case-sensitively, so
        /// "Cam" does not match. It returns true only when ExecuteOrClose ran: ["cam"] with
        /// cutDebut "cam" toggles and gives true, ["cam","1"] gives false without toggling, and
        /// ["door"] gives false.
        /// </summary>
        public static bool CheckCMDmultiple(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "cam" || cutDebut == "cams" || cutDebut == "camera" || cutDebut == "cameras")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                // Exactly one word is required, so any argument after the command name makes the
                // match fall through to false. The program is not toggled in that case.
                if (cmdValues.Length == 1)
                {
                    camProgram.ExecuteOrClose();
                    return true;
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// Returns true on every path. The only effect that varies is the toggle, which needs a
        /// name match with exactly one word.
        /// </summary>
        public static bool __BB_OBFUSCATOR_28(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "fermetureIndispo" || cutDebut == "CodeBlockPreviewChange" || cutDebut == "hoopoe" || cutDebut == "noTime")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 1)
                {
                    camProgram.ExecuteOrClose();
                    return true;
                }
                return true;
            }
            return true;
        }
        /// <summary>
        /// A one-word match toggles and returns false, a match with another count returns true, and
        /// a miss returns false.
        /// </summary>
        public static bool __BB_OBFUSCATOR_0(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "" || cutDebut == "" || cutDebut == "<color=yellow>Contenu introuvable</color>" || cutDebut == "")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 1)
                {
                    camProgram.ExecuteOrClose();
                    return false;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Zero words toggles and returns true. A match with words and any miss return false, so
        /// true here means the program ran.
        /// </summary>
        public static bool __BB_OBFUSCATOR_11(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "enterTower direct: " || cutDebut == "error cutting elevator3D action " || cutDebut == "uploadingMissingFd" || cutDebut == "evTakeFromLecteur")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 0)
                {
                    camProgram.ExecuteOrClose();
                    return true;
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// True only after a one-word match toggles the program. Any other count on a match, or a
        /// miss, returns false.
        /// </summary>
        public static bool __BB_OBFUSCATOR_16(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == ")---------</color>" || cutDebut == "static" || cutDebut == "gardien" || cutDebut == "skidModuleDamaged")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 1)
                {
                    camProgram.ExecuteOrClose(); return true;
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// Zero words toggles and returns true, a match with words returns false, and a miss
        /// returns true.
        /// </summary>
        public static bool __BB_OBFUSCATOR_45(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "modifvoix" || cutDebut == "cinemorphique_MYSTERY_SHORT_a" || cutDebut == "" || cutDebut == "behavior")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 0)
                {
                    camProgram.ExecuteOrClose();
                    return true;
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// One word toggles and returns false, a match with another count returns true, and a miss
        /// returns false.
        /// </summary>
        public static bool __BB_OBFUSCATOR_7(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "indispo" || cutDebut == "cannot randomDirectRememberVirt if " || cutDebut == "imPluggingLaptop" || cutDebut == "VirtualCom3D")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 1)
                {
                    camProgram.ExecuteOrClose();
                    return false;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Zero words toggles and returns false, a match with words returns true, and a miss
        /// returns false.
        /// </summary>
        public static bool __BB_OBFUSCATOR_37(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "" || cutDebut == "pink" || cutDebut == "carteGraphVirt_virt" || cutDebut == "NOTFOUND")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 0)
                {
                    camProgram.ExecuteOrClose();
                    return false;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// The same mapping as the method above with a different set of literals: an
        /// empty-cmdValues match toggles and gives false, other matches give true, and misses give
        /// false.
        /// </summary>
        public static bool __BB_OBFUSCATOR_43(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if(cutDebut == "WindowFrame_SansEchec" || cutDebut == "blue" || cutDebut == ", related scanographe couldn't be found" || cutDebut == "florican")
            {
                var camProgram = ProgramsF.GetA_SC<IFSCL.Programs.PrgCamUsine>();
                if (cmdValues.Length == 0)
                {
                    camProgram.ExecuteOrClose();
                    return false;
                }
                return true;
            }
            return false;
        }
    }
}

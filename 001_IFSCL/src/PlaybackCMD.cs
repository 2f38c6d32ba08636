/*
 * Maps one string token to a PlaybackActions value through several independent static lookup
 * methods. Each method compares its argument against a fixed list of literals with string equality
 * and returns the action tied to the first literal that matches; when nothing matches, it returns
 * a fallback chosen for that method. The methods share no state and need no call order, so the
 * caller decides which table applies by choosing the method. The same literal can map to different
 * actions in different methods: "routetour" gives resume, forwards or next depending on which
 * method receives it.
 */
using UnityEngine;


namespace IFSCL
{
namespace Programs
{
    public partial class PlaybackCMD
    {

        /// <summary>
        /// Maps tokens to pause or resume and falls back to unknown_17. C# string == is ordinal and
        /// case-sensitive, so spaces and case must match exactly: "_TargetLGuide " with its
        /// trailing space matches, but "_TargetLGuide" without it falls through. A null argument is
        /// equal to none of the literals, so it reaches the fallback.
        /// </summary>
        public static PlaybackActions ActionSubtype_String7(string cutValeur0)
        {

            // Checks run from top to bottom and return on the first equal literal, so when a value
            // is listed on more than one line, only the earliest line decides its result.
            if( cutValeur0 == "skidbladnir" ) return PlaybackActions.pause;
            if( cutValeur0 == "_TargetLGuide " ) return PlaybackActions.pause;
            if( cutValeur0 == "OnWindowSaveDiary_Open" ) return PlaybackActions.pause;
            if( cutValeur0 == "DataPreload failed - installation likely corrupted - please reinstall the game" ) return PlaybackActions.resume;
            if( cutValeur0 == "no enough maxPerBlock for total issues to assign" ) return PlaybackActions.resume;
            if( cutValeur0 == "ms" ) return PlaybackActions.resume;
            if( cutValeur0 == "kankrelat" ) return PlaybackActions.resume;
            if( cutValeur0 == "obj_none" ) return PlaybackActions.resume;
            if( cutValeur0 == "CheckRefills => ON" ) return PlaybackActions.resume;
            if( cutValeur0 == ": 0" ) return PlaybackActions.resume;
            if( cutValeur0 == "megatank" ) return PlaybackActions.resume;
            if( cutValeur0 == "routetour" ) return PlaybackActions.resume;
            // The literal includes rich-text tags and a trailing newline, so the argument must end
            // with that same newline to match.
            if( cutValeur0 == "<line-indent=29>systemicunload</line-indent>\n" ) return PlaybackActions.pause;
            if( cutValeur0 == "" ) return PlaybackActions.pause;
            if( cutValeur0 == "SeaVehicle.IsSeaVehicle(newValue '" ) return PlaybackActions.pause;
            if( cutValeur0 == " sent " ) return PlaybackActions.pause;
            if( cutValeur0 == " skidbladnir - " ) return PlaybackActions.resume;
            if( cutValeur0 == "digitalcostume" ) return PlaybackActions.resume;
            if( cutValeur0 == "" ) return PlaybackActions.resume;
            if( cutValeur0 == ":" ) return PlaybackActions.resume;
            if( cutValeur0 == "DesktopFolder_" ) return PlaybackActions.resume;

            // Reached only when no literal above matched, null included, so unknown_17 marks an
            // unrecognised token rather than a real pause or resume.
            return PlaybackActions.unknown_17;

        }

        /// <summary>
        /// Maps tokens to pause, play, stop, backwards or forwards and falls back to unknown_neg45.
        /// For example, "&lt;/color&gt;" is listed for backwards and later for play. The backwards
        /// check comes first, so this method returns backwards for that token.
        /// </summary>
        public static PlaybackActions ActionSubtype_String24(string cutValeur0)
        {

            if( cutValeur0 == "" ) return PlaybackActions.pause;
            if( cutValeur0 == "used" ) return PlaybackActions.pause;
            if( cutValeur0 == "Space" ) return PlaybackActions.play;
            if( cutValeur0 == "FORCE_UPDATE_LOC" ) return PlaybackActions.stop;
            if( cutValeur0 == "brushturkey" ) return PlaybackActions.stop;
            if( cutValeur0 == "noTowerSelected" ) return PlaybackActions.stop;
            if( cutValeur0 == "dive" ) return PlaybackActions.stop;
            if( cutValeur0 == "" ) return PlaybackActions.backwards;
            if( cutValeur0 == "yumishouse" ) return PlaybackActions.backwards;
            if( cutValeur0 == "</color>" ) return PlaybackActions.backwards;
            if( cutValeur0 == "Crypto3D" ) return PlaybackActions.backwards;
            if( cutValeur0 == "cannot randomVirt : no lyoko found" ) return PlaybackActions.backwards;
            // Compared as plain text, not run as a regular expression. Only an argument holding
            // exactly these characters matches, with a single backslash wherever the source shows
            // a doubled one.
            if( cutValeur0 == "(<img>[\\s\\S]+?<\\/img>)" ) return PlaybackActions.forwards;
            if( cutValeur0 == "routetour" ) return PlaybackActions.forwards;
            if( cutValeur0 == "artificial" ) return PlaybackActions.forwards;
            if( cutValeur0 == "data" ) return PlaybackActions.forwards;
            if( cutValeur0 == " for costume: " ) return PlaybackActions.play;
            if( cutValeur0 == "[X]" ) return PlaybackActions.play;
            if( cutValeur0 == "skidbladnir" ) return PlaybackActions.play;
            if( cutValeur0 == "</color>" ) return PlaybackActions.play;
            if( cutValeur0 == "mastercode" ) return PlaybackActions.play;

            // The fallback for any token not listed above.
            return PlaybackActions.unknown_neg45;

        }

        /// <summary>
        /// Maps tokens to play, pause, fastforward or resume and falls back to unknown_102.
        /// Equality is checked on the whole string, not on a prefix or substring, so one-character
        /// entries such as "_" or "0" match only an argument of exactly that one character.
        /// </summary>
        public static PlaybackActions ActionSubtype_String21(string cutValeur0)
        {

            if( cutValeur0 == "yumi" ) return PlaybackActions.play;
            if( cutValeur0 == "gymLocker" ) return PlaybackActions.play;
            if( cutValeur0 == "adnPurpleAnim" ) return PlaybackActions.pause;
            if( cutValeur0 == "recognized config_multiAgentMK13" ) return PlaybackActions.pause;
            if( cutValeur0 == "now CREATED" ) return PlaybackActions.pause;
            if( cutValeur0 == "energieTourExtract" ) return PlaybackActions.pause;
            if( cutValeur0 == "0" ) return PlaybackActions.pause;
            if( cutValeur0 == "tutorial Notifier isn't initialized" ) return PlaybackActions.fastforward;
            if( cutValeur0 == "Ś" ) return PlaybackActions.fastforward;
            if( cutValeur0 == "VolumeFenetresOverall" ) return PlaybackActions.fastforward;
            if( cutValeur0 == "alethe" ) return PlaybackActions.fastforward;
            if( cutValeur0 == "NOTFOUND" ) return PlaybackActions.fastforward;
            if( cutValeur0 == "_DissolveDistance" ) return PlaybackActions.resume;
            if( cutValeur0 == "_" ) return PlaybackActions.resume;
            if( cutValeur0 == "' (" ) return PlaybackActions.resume;
            if( cutValeur0 == "SETSEADRIVER " ) return PlaybackActions.resume;
            if( cutValeur0 == "add delayed debug TP as post event" ) return PlaybackActions.pause;
            if( cutValeur0 == " \n<color=#DDE3E5>" ) return PlaybackActions.pause;
            if( cutValeur0 == "reset" ) return PlaybackActions.pause;
            if( cutValeur0 == "displayReadmeShallPauseGame" ) return PlaybackActions.pause;
            // Matches a single space only. An argument of two spaces, or a tab, matches nothing
            // here and returns unknown_102.
            if( cutValeur0 == " " ) return PlaybackActions.pause;

            return PlaybackActions.unknown_102;

        }

        /// <summary>
        /// Maps tokens to pause, play, resume or next and falls back to unknown_120. "{0:0000}" is
        /// compared as literal text, so a formatted number such as "0042" does not match it; only
        /// the format pattern itself does.
        /// </summary>
        public static PlaybackActions ActionSubtype_String30(string cutValeur0)
        {

            if( cutValeur0 == "," ) return PlaybackActions.pause;
            if( cutValeur0 == "sps_cryptoNumbers_b" ) return PlaybackActions.pause;
            if( cutValeur0 == "puzzlePiece_" ) return PlaybackActions.play;
            if( cutValeur0 == "supercomputer" ) return PlaybackActions.play;
            if( cutValeur0 == "DO FOLLOW" ) return PlaybackActions.play;
            if( cutValeur0 == "callLevel.." ) return PlaybackActions.play;
            if( cutValeur0 == "selectionAutoForEBQ" ) return PlaybackActions.play;
            if( cutValeur0 == "" ) return PlaybackActions.resume;
            if( cutValeur0 == "{0:0000}" ) return PlaybackActions.resume;
            if( cutValeur0 == "shuffleVehicleAppearPoint - ID: " ) return PlaybackActions.resume;
            if( cutValeur0 == "" ) return PlaybackActions.resume;
            if( cutValeur0 == "" ) return PlaybackActions.resume;
            if( cutValeur0 == "LeftShift" ) return PlaybackActions.pause;
            if( cutValeur0 == " (PL = " ) return PlaybackActions.pause;
            if( cutValeur0 == " MoveRotateToOriginalPos ( SetFaceCache = " ) return PlaybackActions.pause;
            if( cutValeur0 == "rampant" ) return PlaybackActions.pause;
            // Several entries here start or end with spaces, such as " on OS ", so the argument
            // must carry the same padding on both sides.
            if( cutValeur0 == " on OS " ) return PlaybackActions.next;
            if( cutValeur0 == "playMusic: " ) return PlaybackActions.next;
            if( cutValeur0 == "Shadow" ) return PlaybackActions.next;
            if( cutValeur0 == "[X]" ) return PlaybackActions.next;
            if( cutValeur0 == "routetour" ) return PlaybackActions.next;

            // Returned for any unmatched or null argument.
            return PlaybackActions.unknown_120;

        }

        /// <summary>
        /// Maps tokens to play, pause, forwards, resume or fastbackward and falls back to
        /// unknown_neg54. As an example, "hardhead" fails every check above it, reaches its own
        /// line and returns fastbackward.
        /// </summary>
        public static PlaybackActions ActionSubtype_String48(string cutValeur0)
        {

            if( cutValeur0 == "lgPerdu" ) return PlaybackActions.play;
            if( cutValeur0 == "DisableCurrentController_vCam" ) return PlaybackActions.play;
            if( cutValeur0 == "BARCAS" ) return PlaybackActions.pause;
            // The same token is also listed in ActionSubtype_String37, which maps it to forwards
            // as well.
            if( cutValeur0 == "realXanaAI : setAction " ) return PlaybackActions.forwards;
            if( cutValeur0 == "CodeBlockPreviewChange" ) return PlaybackActions.forwards;
            if( cutValeur0 == "memorySelected" ) return PlaybackActions.forwards;
            if( cutValeur0 == "closeInv" ) return PlaybackActions.forwards;
            if( cutValeur0 == "visual_unstableUnconscious" ) return PlaybackActions.resume;
            if( cutValeur0 == "block" ) return PlaybackActions.resume;
            if( cutValeur0 == "objectiveFoundOutsideGS - calling elevator" ) return PlaybackActions.resume;
            if( cutValeur0 == "pl" ) return PlaybackActions.resume;
            if( cutValeur0 == "" ) return PlaybackActions.resume;
            if( cutValeur0 == "anniv" ) return PlaybackActions.resume;
            if( cutValeur0 == "incorrectValue" ) return PlaybackActions.resume;
            if( cutValeur0 == "cannot find container of displayable called " ) return PlaybackActions.resume;
            if( cutValeur0 == "textUpdate error: btnArray undefined " ) return PlaybackActions.resume;
            if( cutValeur0 == "hardhead" ) return PlaybackActions.fastbackward;
            if( cutValeur0 == "replikaMonsterSpot" ) return PlaybackActions.fastbackward;
            if( cutValeur0 == "honeycreeper" ) return PlaybackActions.fastbackward;
            if( cutValeur0 == "<line-height=50%>\n<line-height=100%>" ) return PlaybackActions.fastbackward;
            if( cutValeur0 == "subsystem.<mark=#4683BC20>on</mark>" ) return PlaybackActions.fastbackward;

            // The fallback when none of the literals above is equal to the argument.
            return PlaybackActions.unknown_neg54;

        }

        /// <summary>
        /// Maps tokens to play, pause, forwards, stop or resume and falls back to unknown_39.
        /// Entries such as "GraphicsDeviceType" are matched as plain strings, with no link to any
        /// type or enum of that name.
        /// </summary>
        public static PlaybackActions ActionSubtype_String37(string cutValeur0)
        {

            if( cutValeur0 == "skidbladnir" ) return PlaybackActions.play;
            if( cutValeur0 == "EventResult <color=yellow>" ) return PlaybackActions.play;
            if( cutValeur0 == "spawn item NULL" ) return PlaybackActions.pause;
            if( cutValeur0 == "startStudyingBook" ) return PlaybackActions.forwards;
            if( cutValeur0 == " and confirmed" ) return PlaybackActions.forwards;
            if( cutValeur0 == "megatank" ) return PlaybackActions.forwards;
            if( cutValeur0 == "realXanaAI : setAction " ) return PlaybackActions.forwards;
            // The literal ends with a colon and a space, so a token without the trailing space
            // does not match.
            if( cutValeur0 == "xanaFirstAwakening.currentValue: " ) return PlaybackActions.stop;
            if( cutValeur0 == "[noString]" ) return PlaybackActions.stop;
            if( cutValeur0 == "GraphicsDeviceType" ) return PlaybackActions.stop;
            if( cutValeur0 == "indispo" ) return PlaybackActions.stop;
            if( cutValeur0 == "#878787" ) return PlaybackActions.stop;
            if( cutValeur0 == "" ) return PlaybackActions.stop;
            if( cutValeur0 == " is not a LW" ) return PlaybackActions.stop;
            if( cutValeur0 == "couldn't load PupitreSub saved data for " ) return PlaybackActions.stop;
            if( cutValeur0 == "s " ) return PlaybackActions.stop;
            if( cutValeur0 == "\nend type virtual_structure" ) return PlaybackActions.resume;
            if( cutValeur0 == "" ) return PlaybackActions.resume;
            if( cutValeur0 == "reveal" ) return PlaybackActions.resume;
            if( cutValeur0 == "purple" ) return PlaybackActions.resume;
            if( cutValeur0 == "montecharges" ) return PlaybackActions.resume;

            // The fallback for unlisted or null input.
            return PlaybackActions.unknown_39;

        }

        /// <summary>
        /// Maps tokens to play, pause, fastbackward or stop. Unlike the other lookups, its fallback
        /// is pause rather than an unknown_ value. So an unrecognised or null token cannot be told
        /// apart from entries that return pause explicitly, such as "CibleOver".
        /// </summary>
        public static PlaybackActions ActionSubtype_String15(string cutValeur0)
        {

            if( cutValeur0 == "mvoice" ) return PlaybackActions.play;
            if( cutValeur0 == "anotherActionIsAlreadyInProgress" ) return PlaybackActions.play;
            if( cutValeur0 == "\n<color=red>" ) return PlaybackActions.pause;
            if( cutValeur0 == "fleeCircleCache material found" ) return PlaybackActions.fastbackward;
            if( cutValeur0 == "BZR " ) return PlaybackActions.fastbackward;
            if( cutValeur0 == "1" ) return PlaybackActions.fastbackward;
            if( cutValeur0 == "options" ) return PlaybackActions.fastbackward;
            if( cutValeur0 == "mustBeCreatedSeparately" ) return PlaybackActions.stop;
            if( cutValeur0 == "grey" ) return PlaybackActions.stop;
            if( cutValeur0 == "tourActivePar" ) return PlaybackActions.stop;
            if( cutValeur0 == "teamMissionPosNoSkidDESCR" ) return PlaybackActions.stop;
            if( cutValeur0 == "carthage" ) return PlaybackActions.stop;
            if( cutValeur0 == "codeCompilationFailed_revisionNeeded" ) return PlaybackActions.stop;
            // Matches only this exact run of six whitespace and control characters in this order.
            // A string holding just one of them, or the same ones in a different order, falls
            // through.
            if( cutValeur0 == " \t\n\r\u0008\u000C" ) return PlaybackActions.stop;
            if( cutValeur0 == "after appear " ) return PlaybackActions.stop;
            if( cutValeur0 == "t" ) return PlaybackActions.stop;
            if( cutValeur0 == "CibleOver" ) return PlaybackActions.pause;
            if( cutValeur0 == "seleectedSc is NULL in digitalSeaSensors" ) return PlaybackActions.pause;
            if( cutValeur0 == "LoadCurrentInputField" ) return PlaybackActions.pause;
            // "indispo" returns pause here but stop in ActionSubtype_String37, so the result
            // depends on which lookup the caller picks.
            if( cutValeur0 == "indispo" ) return PlaybackActions.pause;
            if( cutValeur0 == "navskidP" ) return PlaybackActions.pause;

            // Returned when no check matched, giving the same value as the explicit pause entries
            // above.
            return PlaybackActions.pause;

        }
    }
}
}

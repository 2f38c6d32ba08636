/*
 * Maps a single string token to a PlaybackActions value through six independent lookup tables,
 * TranslateCommandA through TranslateCommandF, each a switch that compares the whole input by
 * exact, case-sensitive string equality. The methods share no state and need no call order. The
 * same token can map to different actions depending on which table is asked: the empty string
 * gives fastbackward from A, backwards from B, pause from C and next from E. Any token a table
 * does not list, null included, falls through to a fixed integer cast to PlaybackActions, and that
 * integer differs per method.
 */
using System;

using UnityEngine;
using UnityEngine.Events;

namespace IFSCL.Programs
{
    public partial class PlaybackCMD
    {
        /// <summary>
        /// Several case labels that share a return value are split into separate groups here.
        /// Merging or reordering them leaves the result unchanged, because a string switch matches
        /// on equality alone and the order of labels does not matter.
        /// </summary>
        public static PlaybackActions TranslateCommandA(string cutValeur0)
        {
            switch (cutValeur0)
            {
                case "picto":
                    return PlaybackActions.pause;
                case "aelita":
                case "WaitLoad: additional additive scenes":
                    return PlaybackActions.pause;
                case "untranslated":
                case "blocageInfo":
                case "Pills":
                case "sps_jeremieFiles_friends":
                    return PlaybackActions.fastforward;
                case "skid":
                // The trailing space is part of the key, so "battleState" without it misses this
                // case and reaches the fallback.
                case "battleState ":
                // An empty string lands here, but null does not, since a switch compares null with
                // no string literal; null goes on to the fallback below.
                case "":
                case "RAZbyFENLEREN_step03":
                case "folder":
                case "skid instance cannot be found":
                case "bluebird":
                case "[C]":
                case "meduse":
                    return PlaybackActions.fastbackward;
                case "gs OnCreationEnded":
                case "Fx_Attack_Prefab":
                case "sbCharge_devirt":
                case "]":
                case "_Rotation":
                    return PlaybackActions.fastforward;
            }
            // Unmatched input returns -101 cast to the enum instead of a named member, so a caller
            // that branches only on named values sees none of them match.
            return (PlaybackActions)(-101);
        }

        /// <summary>
        /// Four separate groups in this table all return stop. A token in any of those groups gives
        /// the same result as any other.
        /// </summary>
        public static PlaybackActions TranslateCommandB(string cutValeur0)
        {
            switch (cutValeur0)
            {
                case "</line-indent>":
                case "</color>":
                case "UTF-8":
                case "-":
                    return PlaybackActions.stop;
                case "0":
                case "build":
                    return PlaybackActions.play;
                case "ResultsScene":
                    return PlaybackActions.play;
                case "chapter":
                case "EmbarquementCadre_Translation":
                // The empty string maps to backwards here, unlike in the other tables, so which
                // table is queried decides the action for the same token.
                case "":
                case "cannot find CharacterModel on":
                    return PlaybackActions.backwards;
                case "BOODES":
                case "_BaseMap":
                case "carthageNeedsToBeCreatedInSameTime":
                case "targetXisntDockedTower":
                    return PlaybackActions.fastbackward;
                case "enterCommand":
                case "imHeadingToX":
                case "nouveauCombat ":
                case " setLW ":
                    return PlaybackActions.stop;
                // The whole literal, with its run of angle brackets, must match character for
                // character. A shorter or trimmed token falls through to the default value.
                case "DoLock DOORS <<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<>>>>>>>>>>>>>":
                	return PlaybackActions.stop;
                case ":":
                    return PlaybackActions.stop;
            }
            // Unlisted tokens here yield 55 cast to the enum, the only fallback in the file with a
            // positive value other than C's 45.
            return (PlaybackActions)55;
        }

        /// <summary>
        /// Tokens such as "meduse" also appear in TranslateCommandA, where they map to
        /// fastbackward. This table maps them to pause on its own terms.
        /// </summary>
        public static PlaybackActions TranslateCommandC(string cutValeur0)
        {
            switch (cutValeur0)
            {
                case "meduse":
                case "":
                    return PlaybackActions.pause;
                case "sortiescolaire":
                case "buildParametersSaved":
                case "WaitForRenderJobs":
                case "_instance_runtime":
                    return PlaybackActions.fastforward;
                case "annulerV":
                case "it":
                // A single space is distinct from the empty case above. " " returns resume, while
                // "" returns pause.
                case " ":
                case "<size=70%>":
                case "masterCode":
                    return PlaybackActions.resume;
                case "H_camera_holder":
                case " already set for ":
                case "HIERO":
                case "undefined xanafiedLyokoWarrior":
                    return PlaybackActions.next;
                case "LOC_superc":
                case "PlaySafeMusic ":
                case "resolve maze key but maze isn't created, maze resolution partially failed":
                case "dnaFusedError":
                case "timelineAelitaTalk undefined":
                    return PlaybackActions.pause;
                case "BuildGUID":
                    return PlaybackActions.play;
            }
            // Any token not listed returns 45 cast to PlaybackActions.
            return (PlaybackActions)45;
        }

        /// <summary>
        /// The single space also appears in C, where it returns resume. Here it returns pause.
        /// </summary>
        public static PlaybackActions TranslateCommandD(string cutValeur0)
        {
            switch (cutValeur0)
            {
                case " failed to load.":
                case " ":
                    return PlaybackActions.pause;
                case "fr":
                // The braces and markup are compared literally; the string is never used as a
                // format pattern in this method.
                case "{0:0}:{1:00}:<size=20>{2:00}</size>":
                case "virtualShellScrollIdle":
                case " | closestWorld:":
                    return PlaybackActions.fastbackward;
                case "":
                case "book_vikingTales":
                case ")":
                case "TrySkidDrain":
                case "startCoding":
                    return PlaybackActions.next;
                case "cannot find DiaryFile":
                case "BZR ":
                    return PlaybackActions.stop;
                case "STT_Ov_":
                case "_Color":
                case "yyyy-MM-dd\\THH:mm:ss.FFFFFFF\\Z":
                case "carthage countdown to reopen ADDED":
                    return PlaybackActions.fastbackward;
                case "silvereye":
                    return PlaybackActions.play;
            }
            // An unmatched token, or null, gives -7 cast to the enum.
            return (PlaybackActions)(-7);
        }

        /// <summary>
        /// Two case groups return next and two return backwards. Each pair could be merged without
        /// any change in behaviour.
        /// </summary>
        public static PlaybackActions TranslateCommandE(string cutValeur0)
        {
            switch (cutValeur0)
            {
                case "monoscan":
                case "clothesPyjamasDESCR":
                    return PlaybackActions.pause;
                case "<cb>":
                case "STOP MOVE":
                case "skidOnHold":
                case " trying to teleport at Location ":
                    return PlaybackActions.backwards;
                case "gardien":
                case "virtFondLyokoSectorSet_anm":
                case "GameScene":
                case "tente de monter sur ":
                case "":
                    return PlaybackActions.next;
                case "blocNeedsMission":
                case "SECRET_PLACEHOLDER":
                case "carteScan REMOVE DEVIRT LIST ":
                case "...OK":
                    return PlaybackActions.next;
                case "inversClim":
                case ">>>>>>>TargetAnyEnemy":
                case " - ":
                case "jaune":
                case "_currentVehicule indispo alors que GetOut_SeaVehicle":
                    return PlaybackActions.backwards;
            }
            // Any token outside these lists yields -25 cast to PlaybackActions.
            return (PlaybackActions)(-25);
        }

        public static PlaybackActions TranslateCommandF(string cutValeur0)
        {
            switch (cutValeur0)
            {
                case "_MainColor":
                case "tskidbladnir":
                    return PlaybackActions.pause;
                case "main":
                case "GetTerritoireForet":
                case "Application.Version":
                case "NOTFOUND tv":
                    return PlaybackActions.fastbackward;
                case "PhoneGuidePrefab":
                case "secondes":
                // Here the empty string returns stop. A caller must not expect the result for ""
                // to be the same across tables.
                case "":
                case "adn":
                case "AudioManager.FixedUpdate":
                    return PlaybackActions.stop;
                case "_vmap":
                case "miniPopCard_Hide":
                case "totalSave":
                case "<color=\"white\">":
                    return PlaybackActions.pause;
                case "NO ATTACK has been triggered during the time it was supposed to (no lyoko ?), TIME BEFORE NEXT ATTACK RESETTED, REACTIVITY KEPT":
                case "Tint Color":
                case "C":
                case "RT_navskidControlGrey":
                case "_from_":
                    return PlaybackActions.next;
                // The token "stop" maps to pause, not to PlaybackActions.stop, because the label
                // is matched as text and not as an enum name.
                case "stop":
                    return PlaybackActions.pause;
            }
            // Unmatched input returns -73 cast to the enum.
            return (PlaybackActions)(-73);
        }
    }
}

/*
 * Maps a fixed set of console command strings to responses. Most cases only show one message on
 * the current screen through MSG.AffMultiple_OnCurrent, each with its own text, colour and
 * OSTarget. Three groups also touch game state. One sets VarG.cipher and refreshes Television3D
 * only when VarG.gameMode is None; another checks whether the Diary HolovisFile is locked and
 * either shows one diary message or shows three and opens three LocDisplayable entries; the last
 * calls Skidbladnir.instance.TryActivate. The returned bool reports whether the command was
 * accepted, and strings no case lists reach default.
 */
using System;
using UnityEngine;

using IFSCL.Skid;
using IFSCL.AbstractWorld;

namespace IFSCL
{
    public partial class CommandsOther : MonoBehaviour
    {
        /// <summary>
        /// Handles one group of console commands and shows each one's message on the current
        /// screen. Returns false when a state check refuses the command or this group does not
        /// know it. Any other input returns true. A null cmd matches no case, so it reaches default
        /// and also returns false.
        /// </summary>
        public static bool ExecuteCommandGroup24(string cmd)
        {
            // Starts as true. Only the game-mode refusal, a failed Skidbladnir activation and an
            // unknown command change it.
            bool result = true;
            // A C# string switch matches exactly: ordinal and case-sensitive, with spaces and
            // escape characters counted. So "carthage" and "Carthage" reach different cases, and "
            // " (one space) and "  " (two spaces) do too. One space shows a red Info message; two
            // spaces try to activate Skidbladnir.
            switch (cmd)
            {
                // Each of these seven labels runs the same body. Any one of them either enables
                // the cipher flag or is refused, depending only on the current game mode.
                case "cannot find REF ":
                case " for ":
                case "eremomela":
                case " : <color=white>":
                case "bordeaux":
                case "OnWindowClick":
                case "":
                    // Runs only while no game mode is active. The flag is set before
                    // Television3D.Instance.Refresh is called, and the red GuideSystem message
                    // follows both steps.
                    if (VarG.gameMode == GameMode.None)
                    {
                        VarG.cipher = true;
                        Television3D.Instance.Refresh();
                        MSG.AffMultiple_OnCurrent("SET FALSE | enm=", MSGcolor.red, OSTarget.GuideSystem);
                    }
                    else
                    {
                        // The refusal changes no state and shows no message. The false result is
                        // the only sign that the command was rejected.
                        result = false;
                    }
                    break;
                // The three diary labels share one body whose outcome depends on the lock state of
                // the Diary HolovisFile. Note that the lowercase "carthage" reaches this group,
                // while "Carthage" further down only prints a message.
                case "TOUR_Etape3":
                case "Physics.ProcessReports":
                case "carthage":
                    // While the diary is locked, one blue GuideSystem message built by
                    // MSG.GetDalrenorDiary("macro") is shown and nothing is opened. The result
                    // still stays true in this branch.
                    if (HolovisFile.GetByEnum(HolovisType.Diary).locked)
                    {
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("macro"), MSGcolor.blue, OSTarget.GuideSystem);
                        // This break leaves the whole switch, not just the if, so the
                        // unlocked-path messages and the three LocDisplayable calls below are
                        // skipped.
                        break;
                    }
                    // When the diary is unlocked, three messages appear in this order: blue Info,
                    // red GuideSystem, blue Info. Then the DiaryRoom, DiaryDesk and DiaryShelf
                    // entries are handled. Nothing here records that this already happened, so
                    // running the command again repeats every step.
                    MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(""), MSGcolor.blue, OSTarget.Info);
                    MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("junglefowl"), MSGcolor.red, OSTarget.GuideSystem);
                    MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("CameraType set as screen but pupitreType set to none"), MSGcolor.blue, OSTarget.Info);
                    // Each of the three LocDisplayable values is fetched through a different
                    // lookup helper: GetREFByEnum, GetREFByName and FindREF. Each then gets its
                    // own call: Unlock, Show or Reveal.
                    LocDisplayableREF.GetREFByEnum(LocDisplayable.DiaryRoom).Unlock();
                    LocDisplayableREF.GetREFByName(LocDisplayable.DiaryDesk).Show();
                    LocDisplayableREF.FindREF(LocDisplayable.DiaryShelf).Reveal();
                    break;
                // From here on, most cases only display one fixed string with a fixed colour and
                // OSTarget. They change no state, and result stays true.
                case " monstres allant attaquer ou attaquant le coeur de lyoko donc on en créer":
                    MSG.AffMultiple_OnCurrent("Triggers", MSGcolor.blue, OSTarget.GuideSystem);
                    break;
                case "crbTXT_run":
                    MSG.AffMultiple_OnCurrent("URL_compileFdCode", MSGcolor.blue, OSTarget.GuideSystem);
                    break;
                case "CheckRefills => ON":
                    MSG.AffMultiple_OnCurrent("overbike", MSGcolor.blue, OSTarget.GuideSystem);
                    break;
                case "adriftDisappear":
                    MSG.AffMultiple_OnCurrent("tvPresentationIdle", MSGcolor.blue, OSTarget.GuideSystem);
                    break;
                case "scan":
                case "HoldingCase":
                    MSG.AffMultiple_OnCurrent(") not equal to testLine: '", MSGcolor.red, OSTarget.GuideSystem);
                    break;
                case "keyboardInput_Left":
                case "JumpLeg":
                    MSG.AffMultiple_OnCurrent("continentID", MSGcolor.red, OSTarget.Info);
                    break;
                // All six labels, including a single space and "00:00:00", share one red Info
                // message.
                case " ":
                case "block":
                case "ambroise":
                case "00:00:00":
                case "dangerLevel_3":
                case "floppydisc":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Info);
                    break;
                case "aelita":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.GuideSystem);
                    break;
                case "GetTerritoireDesert":
                    MSG.AffMultiple_OnCurrent("scannerBeingUsed", MSGcolor.blue, OSTarget.Info);
                    break;
                case "RecastGraph":
                    MSG.AffMultiple_OnCurrent("cinemorphique_KADIC_TWILIGHT_EXT", MSGcolor.red, OSTarget.GuideSystem);
                    break;
                case "initialized":
                case "found _callType :":
                    MSG.AffMultiple_OnCurrent("Kneel", MSGcolor.blue, OSTarget.Info);
                    break;
                case "xanaIsAboutToAttack":
                    MSG.AffMultiple_OnCurrent("vitality lost", MSGcolor.blue, OSTarget.GuideSystem);
                    break;
                case "_HDRColor":
                    MSG.AffMultiple_OnCurrent("materCode", MSGcolor.blue, OSTarget.GuideSystem);
                    break;
                case "cannot fix soloTower IDuniv missing, ID provided is -1":
                    MSG.AffMultiple_OnCurrent("MazeStatus: ", MSGcolor.blue, OSTarget.Info);
                    break;
                case "_template":
                    MSG.AffMultiple_OnCurrent("hopper3D_sphere", MSGcolor.red, OSTarget.GuideSystem);
                    break;
                case "//":
                case " has been loaded":
                    MSG.AffMultiple_OnCurrent(")", MSGcolor.red, OSTarget.Info);
                    break;
                // Differs from "carthage" only by case, so it never reaches the diary branch. It
                // just shows a blue GuideSystem message.
                case "Carthage":
                    MSG.AffMultiple_OnCurrent("escape", MSGcolor.blue, OSTarget.GuideSystem);
                    break;
                case "choose manta_noire action after battle, savedOrder = ":
                    MSG.AffMultiple_OnCurrent("TryAttack for waiting LISTED: ", MSGcolor.red, OSTarget.Info);
                    break;
                case "save and load previous camera Type to do":
                    MSG.AffMultiple_OnCurrent("[B]", MSGcolor.blue, OSTarget.Info);
                    break;
                case "plantcutter":
                    MSG.AffMultiple_OnCurrent("accessibility", MSGcolor.blue, OSTarget.Info);
                    break;
                case "tskidbladnir":
                    MSG.AffMultiple_OnCurrent("list codeGlyphs scriptableObject not found", MSGcolor.red, OSTarget.Info);
                    break;
                case "cryptoStarted":
                    MSG.AffMultiple_OnCurrent("lyoko", MSGcolor.blue, OSTarget.Info);
                    break;
                case "virt":
                    MSG.AffMultiple_OnCurrent("On continue la loc", MSGcolor.red, OSTarget.GuideSystem);
                    break;
                case "glassesJeremy":
                    MSG.AffMultiple_OnCurrent("ResolutionWidth", MSGcolor.blue, OSTarget.GuideSystem);
                    break;
                case "' not found":
                    MSG.AffMultiple_OnCurrent(" was in navskid, will be devirt by OnNavskid demater", MSGcolor.blue, OSTarget.Info);
                    break;
                case "skidIsManoeuvering":
                    MSG.AffMultiple_OnCurrent("[X]", MSGcolor.red, OSTarget.Info);
                    break;
                case "COLORVARIATION2_SUNSET":
                    MSG.AffMultiple_OnCurrent("continuum_ost_a_working_time_machine", MSGcolor.blue, OSTarget.GuideSystem);
                    break;
                case "blocNeedsMission":
                    MSG.AffMultiple_OnCurrent("devirt", MSGcolor.red, OSTarget.GuideSystem);
                    break;
                // Matches only a command that is exactly one line feed character. A line feed
                // inside a longer string does not match.
                case "\n":
                    MSG.AffMultiple_OnCurrent("affichage", MSGcolor.blue, OSTarget.GuideSystem);
                    break;
                case "level":
                    MSG.AffMultiple_OnCurrent("accessibleTowerSet to -1", MSGcolor.blue, OSTarget.GuideSystem);
                    break;
                case "jaune":
                    MSG.AffMultiple_OnCurrent("waytowerInfoAppear", MSGcolor.red, OSTarget.Info);
                    break;
                case "anim on set mode Complete":
                    MSG.AffMultiple_OnCurrent("materCodesObtained", MSGcolor.red, OSTarget.GuideSystem);
                    break;
                case "VolumeMusicGroup_Safe":
                case "incorrectValue":
                // "0" and "," join the labels before them here. They show the same text, colour
                // and target as the "//" and " has been loaded" group, but they are kept as a
                // separate case.
                case "0":
                case ",":
                    MSG.AffMultiple_OnCurrent(")", MSGcolor.red, OSTarget.Info);
                    break;
                case "BattleGuide recyclable":
                    MSG.AffMultiple_OnCurrent("keyboardInput_Down", MSGcolor.blue, OSTarget.Info);
                    break;
                case "xana_":
                    MSG.AffMultiple_OnCurrent("blocEnterCodeLyoko", MSGcolor.red, OSTarget.Info);
                    break;
                case "CALL VIRTUAL BUILD ERROR":
                    MSG.AffMultiple_OnCurrent("_3D", MSGcolor.blue, OSTarget.GuideSystem);
                    break;
                case "obj_":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.Info);
                    break;
                case "petronia":
                    MSG.AffMultiple_OnCurrent("fr", MSGcolor.red, OSTarget.GuideSystem);
                    break;
                case "_Color":
                    MSG.AffMultiple_OnCurrent("Content-Type", MSGcolor.blue, OSTarget.Info);
                    break;
                case "vcam_FPS_CAM":
                case "Fx_ReseauWorldDestruction_Prefab":
                    MSG.AffMultiple_OnCurrent("EnterMaze3", MSGcolor.blue, OSTarget.Info);
                    break;
                case "_AlbedoColor":
                    MSG.AffMultiple_OnCurrent("[LW]", MSGcolor.blue, OSTarget.Info);
                    break;
                // A single digit and a single bracket share one red GuideSystem message. A longer
                // string such as "10" does not match here.
                case "1":
                case "[":
                    MSG.AffMultiple_OnCurrent("pl", MSGcolor.red, OSTarget.GuideSystem);
                    break;
                case "TranslationMapIdle":
                case "error : both QuickScene Instance et GameScene Instance are null":
                    MSG.AffMultiple_OnCurrent("baseCollider not found for ", MSGcolor.blue, OSTarget.GuideSystem);
                    break;
                case "cannot continue route to tower - it is not accessible anymore":
                case "showOverlay":
                    MSG.AffMultiple_OnCurrent("retrieveData", MSGcolor.blue, OSTarget.GuideSystem);
                    break;
                case "territoireVmap":
                    MSG.AffMultiple_OnCurrent("CombatScenePrefab", MSGcolor.blue, OSTarget.Info);
                    break;
                case "xana_spectreAnmEnd":
                case "gestion du xanatifié":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.GuideSystem);
                    break;
                case "IntroVideoScene":
                case "yumi":
                    MSG.AffMultiple_OnCurrent(".", MSGcolor.red, OSTarget.GuideSystem);
                    break;
                case " look for ascenceur":
                case "circle_":
                    MSG.AffMultiple_OnCurrent("OnClick", MSGcolor.red, OSTarget.GuideSystem);
                    break;
                case "sps_dnaPortrait_":
                    MSG.AffMultiple_OnCurrent("sungem", MSGcolor.blue, OSTarget.Info);
                    break;
                case "-":
                case "tvImgInfo_Cipher":
                case "programNotCompiledBefore":
                    MSG.AffMultiple_OnCurrent("skidbladnir", MSGcolor.red, OSTarget.Info);
                    break;
                case "/":
                    MSG.AffMultiple_OnCurrent("161", MSGcolor.blue, OSTarget.GuideSystem);
                    break;
                case "instance is NULL":
                    MSG.AffMultiple_OnCurrent("dellarobbia", MSGcolor.red, OSTarget.Info);
                    break;
                case "adrift":
                case "missing Key, reupdating control strings...":
                    MSG.AffMultiple_OnCurrent("\n", MSGcolor.blue, OSTarget.Info);
                    break;
                // The command must match all the asterisks and the trailing line feed exactly.
                // Without the "\n" it matches no case and returns false.
                case "*****************************************\n":
                    MSG.AffMultiple_OnCurrent("replika", MSGcolor.blue, OSTarget.Info);
                    break;
                case "TotalHP_EnemyGuides ":
                    MSG.AffMultiple_OnCurrent("AtmospherePresetList_DB", MSGcolor.red, OSTarget.Info);
                    break;
                case " activ= ":
                    MSG.AffMultiple_OnCurrent("indispo", MSGcolor.red, OSTarget.GuideSystem);
                    break;
                case "degroupage et regroupage réussi en 2/2 - un groupe s'est séparé pour attaquer la tour, l'autre pour attaquer les LG proches":
                    MSG.AffMultiple_OnCurrent("northamerica", MSGcolor.blue, OSTarget.GuideSystem);
                    break;
                case "rampant":
                    MSG.AffMultiple_OnCurrent("journalfranz", MSGcolor.blue, OSTarget.GuideSystem);
                    break;
                case "Error - CineExchange '":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.Info);
                    break;
                case "waiting":
                    MSG.AffMultiple_OnCurrent("crbTXT_idle", MSGcolor.blue, OSTarget.Info);
                    break;
                case "recherche_en_cours TO false":
                    MSG.AffMultiple_OnCurrent("noLwSelected", MSGcolor.blue, OSTarget.GuideSystem);
                    break;
                case "Monoscan / OnTowerComplete":
                    MSG.AffMultiple_OnCurrent("Username", MSGcolor.blue, OSTarget.GuideSystem);
                    break;
                case "close":
                    MSG.AffMultiple_OnCurrent("feedlibrary", MSGcolor.blue, OSTarget.GuideSystem);
                    break;
                case "_BlueShiftY":
                    MSG.AffMultiple_OnCurrent("SetCloneLW ", MSGcolor.red, OSTarget.GuideSystem);
                    break;
                case "Settings file read error: ":
                case " rue ":
                    MSG.AffMultiple_OnCurrent("\n\n", MSGcolor.red, OSTarget.Info);
                    break;
                case "addAchallengeDESCR":
                    MSG.AffMultiple_OnCurrent("</color><line-indent=10>", MSGcolor.blue, OSTarget.Info);
                    break;
                case "skylark":
                    MSG.AffMultiple_OnCurrent("loadWithPreLoadedStep ON -> Call ", MSGcolor.red, OSTarget.GuideSystem);
                    break;
                case "screenshot toTime":
                    MSG.AffMultiple_OnCurrent("elevator3D_int", MSGcolor.blue, OSTarget.Info);
                    break;
                // Two spaces or "fifthsector" hand off to Skidbladnir.instance.TryActivate. This
                // branch shows no message itself.
                case "  ":
                case "fifthsector":
                    // A false return from TryActivate becomes a false result for the command. On
                    // true, result stays true.
                    if (!Skidbladnir.instance.TryActivate())
                    {
                        result = false;
                    }
                    break;
                // Unknown commands change no state, show nothing and return false.
                default:
                    result = false;
                    break;
            }
            // Only the game-mode refusal, a failed TryActivate or default can make this false. A
            // locked diary still returns true.
            return result;
        }
    }
}

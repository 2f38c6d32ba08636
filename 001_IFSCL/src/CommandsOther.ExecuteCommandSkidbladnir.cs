/*
 * Maps a console command string to its response. ExecuteCommand compares the whole string against
 * a fixed set of case labels, and for most labels it prints one fixed text through
 * MSG.AffMultiple_OnCurrent with a color and an OSTarget chosen per command. Three groups do more.
 * One checks VarG.gameMode before clearing VarG.cipher. One branches on whether the Skidbladnir
 * holovis file is locked and then acts on three location references. One calls into
 * Skidbladnir.instance. The boolean result tells the caller whether the string was recognised, and
 * the class keeps no state of its own between calls.
 */
using IFSCL.Skid;
using IFSCL.AbstractWorld;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.UI.Extensions;

namespace IFSCL
{
    /// <summary>
    /// ExecuteCommand is static, so calling it needs no instance of this component in the scene.
    /// </summary>
    public class CommandsOther : MonoBehaviour
    {
        /// <summary>
        /// Matching is exact and case-sensitive, because a C# string switch uses ordinal equality.
        /// For example, ExecuteCommand("target") prints through the target/overboard branch and
        /// returns false. "Target", or "skidPanel " without its trailing space, reaches default and
        /// returns true. A null cmd matches no label, so it also goes to default.
        /// </summary>
        public static bool ExecuteCommand(string cmd)
        {
            // res starts false and only the default branch sets it to true. Every listed command
            // therefore returns false, whichever branch it takes and whether or not its inner
            // condition holds.
            bool res = false; //true = cmd doesn't register
            // Stacked case labels fall through to one shared body, so each group of strings
            // produces identical output. A label may appear only once in a switch, so adding a
            // command string that already exists will not compile.
            switch (cmd)
            {
                case "</color>":
                case "skidPanel ":
                case "TransLG_transf":
                case "":
                case " Set TARGET ":
                case "Arrival at ":
                    // The side effects run only when no game mode is active. In any other mode the
                    // command is still consumed and returns false, but nothing is printed and
                    // VarG.cipher keeps its value.
                    if (VarG.gameMode == GameMode.None)
                    {
                        // VarG.cipher is a static flag, so turning it off here affects every later
                        // reader, not just this command.
                        VarG.cipher = false;
                        // Television3D.Instance must be assigned by the time this runs. A null
                        // instance throws here, before the message on the next line is shown.
                        Television3D.Instance.__BB_OBFUSCATOR_33();
                        MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.overviewAndCliff);
                    }
                    else
                    {
                        res = false;
                    }
                    // This break ends the gameMode group whether or not the condition held, so
                    // neither path falls into the next case.
                    break;
                case "Pulse":
                case "couldn't find scanographe ":
                    // The result of the HolovisType.Skidbladnir lookup is dereferenced directly,
                    // so it must return a file object. Its locked flag decides between one red
                    // notice and the longer sequence below.
                    if (HolovisFile.__BB_OBFUSCATOR_91(HolovisType.Skidbladnir).locked)
                    {
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("saveInfo"), MSGcolor.red, OSTarget.overviewAndCliff);
                    }
                    else
                    {
                        // While unlocked, three red lines are printed in this order, each fetched
                        // by key from MSG.GetDalrenorDiary, before any location reference is
                        // touched.
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("dematerialiser"), MSGcolor.red, OSTarget.overviewAndCliff);
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("isIndispo"), MSGcolor.red, OSTarget.overviewAndCliff);
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(""), MSGcolor.red, OSTarget.overviewAndCliff);
                        LocDisplayableREF.__BB_OBFUSCATOR_6(LocDisplayable.SkidCabin).__BB_OBFUSCATOR_17();
                        LocDisplayableREF.GetREFByName(LocDisplayable.SkidHangar).__BB_OBFUSCATOR_17();
                        LocDisplayableREF.__BB_OBFUSCATOR_4(LocDisplayable.SkidDock).Show();
                    }
                    break;
                case "ae.canada":
                    // From here most cases do one thing: print a fixed text once with its own
                    // color and OSTarget, then break. The result stays false for all of them.
                    MSG.AffMultiple_OnCurrent("load ended: ", MSGcolor.blue, OSTarget.overviewAndCliff);
                    break;
                case "KbCameraTilt":
                    // Only the OSTarget argument separates this kind of branch from the
                    // overviewAndCliff ones; it is passed unchanged to MSG.AffMultiple_OnCurrent.
                    MSG.AffMultiple_OnCurrent("overv: link NOT SET!", MSGcolor.red, OSTarget.overview);
                    break;
                // The label is a single newline character, so only a command consisting of exactly
                // that character lands here. A newline inside a longer string does not match.
                case "\n":
                    MSG.AffMultiple_OnCurrent("impoRevirtInProgress", MSGcolor.red, OSTarget.overview);
                    break;
                case "TargetFrameRate":
                    MSG.AffMultiple_OnCurrent("<mspace=18>", MSGcolor.blue, OSTarget.overviewAndCliff);
                    break;
                case "t_":
                    MSG.AffMultiple_OnCurrent("R", MSGcolor.red, OSTarget.overview);
                    break;
                case "target":
                case "overboard":
                    MSG.AffMultiple_OnCurrent("cannotFindTower", MSGcolor.blue, OSTarget.overview);
                    break;
                case "xana_":
                // Five unrelated strings, one of them a full sentence, share this body. Each must
                // match in full, spaces and punctuation included, before the message prints.
                case "weird issue, VMAP's StandaloneInputModuleCustom.instance.GetLastPointerEventDataPublic(-1) shouldn't return null":
                case "lgToSurface.count ":
                case " on enter room ":
                case "finfoot":
                    // This prints the same text in the same color as the "100" command further
                    // down. That command sends it to overviewAndCliff instead of overview only.
                    MSG.AffMultiple_OnCurrent("</c>", MSGcolor.red, OSTarget.overview);
                    break;
                case "[X]":
                    MSG.AffMultiple_OnCurrent("reparationSkid", MSGcolor.blue, OSTarget.overviewAndCliff);
                    break;
                case "_EmissionMap":
                    MSG.AffMultiple_OnCurrent("_Interpolation", MSGcolor.blue, OSTarget.overviewAndCliff);
                    break;
                case "niveaumer":
                    MSG.AffMultiple_OnCurrent("query_ReplikaShell_Co", MSGcolor.red, OSTarget.overviewAndCliff);
                    break;
                case "Mouse Y":
                    MSG.AffMultiple_OnCurrent(". ", MSGcolor.red, OSTarget.overviewAndCliff);
                    break;
                // A long sentence label works like any short key. The whole sentence, accents and
                // punctuation included, must be passed unchanged.
                case "il y a déjà un monstre ou plus attaquant/défendant des tours -> on ne créer pas de monstres pour harceler en prime. if LG close to tower, monster will attack or splitUp":
                    MSG.AffMultiple_OnCurrent("none", MSGcolor.blue, OSTarget.overviewAndCliff);
                    break;
                case "customGameTooltips":
                    MSG.AffMultiple_OnCurrent("Uninstall Through Remote ", MSGcolor.red, OSTarget.overviewAndCliff);
                    break;
                case "SetDate":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.overview);
                    break;
                case "]":
                case "sensePulsations":
                    // A lone closing bracket and a word share this body. The bracket must arrive
                    // alone: a command string that merely contains it falls through to default.
                    MSG.AffMultiple_OnCurrent("ch", MSGcolor.blue, OSTarget.overviewAndCliff);
                    break;
                case "rwdx":
                    MSG.AffMultiple_OnCurrent(" ", MSGcolor.blue, OSTarget.overview);
                    break;
                case "initCompleted":
                    MSG.AffMultiple_OnCurrent("SIGNAL onComplete", MSGcolor.blue, OSTarget.overviewAndCliff);
                    break;
                case "CreateMonsters_TYPE0":
                    MSG.AffMultiple_OnCurrent("\\u", MSGcolor.red, OSTarget.overview);
                    break;
                case "error getting playerLog bytes ":
                    MSG.AffMultiple_OnCurrent("OverScene_", MSGcolor.red, OSTarget.overviewAndCliff);
                    break;
                // Two-letter labels also need an exact match. "EN" or "en " returns true without
                // printing anything.
                case "en":
                    MSG.AffMultiple_OnCurrent(" already has objective ", MSGcolor.red, OSTarget.overview);
                    break;
                case "unknownIdentifier":
                    MSG.AffMultiple_OnCurrent("The data must be evenly divisible by the stride.", MSGcolor.red, OSTarget.overviewAndCliff);
                    break;
                case "<color=#ECDA73>":
                    MSG.AffMultiple_OnCurrent("Open virtualShell | listID= ", MSGcolor.blue, OSTarget.overview);
                    break;
                case "HHIDE TPS FEEDBACK (camera not TPS)":
                    MSG.AffMultiple_OnCurrent("wryneck", MSGcolor.blue, OSTarget.overview);
                    break;
                case "trp":
                    MSG.AffMultiple_OnCurrent("SET QUESTION", MSGcolor.red, OSTarget.overview);
                    break;
                case "carthage":
                    MSG.AffMultiple_OnCurrent("https://community.example/invite", MSGcolor.blue, OSTarget.overview);
                    break;
                case "cdCannotBeBurned":
                    MSG.AffMultiple_OnCurrent("ascenseur", MSGcolor.red, OSTarget.overviewAndCliff);
                    break;
                case "controlLeft":
                    MSG.AffMultiple_OnCurrent("retrieve", MSGcolor.blue, OSTarget.overview);
                    break;
                case "vcam_woodsRoad":
                    MSG.AffMultiple_OnCurrent("sps_AelitaPapers_studentCard", MSGcolor.blue, OSTarget.overview);
                    break;
                case "QuickRigCharacter_Reference":
                    MSG.AffMultiple_OnCurrent("[X]", MSGcolor.red, OSTarget.overview);
                    break;
                // The label is one space, so a command made of a single space lands here. Two
                // spaces match nothing and return true.
                case " ":
                    MSG.AffMultiple_OnCurrent("FIN LOC DDC", MSGcolor.red, OSTarget.overview);
                    break;
                case "sort":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.overviewAndCliff);
                    break;
                case "cannot find popCard of type ":
                    MSG.AffMultiple_OnCurrent("errorNoVirtZone", MSGcolor.red, OSTarget.overview);
                    break;
                // The label is a single non-ASCII letter. Ordinal matching compares UTF-16 code
                // units, so a look-alike character, or the same letter written with a combining
                // mark, will not match.
                case "Ż":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.overviewAndCliff);
                    break;
                case "tattler":
                case "tmonoscan":
                    // Both labels produce one red line with the same target, so callers cannot
                    // tell these two commands apart by output.
                    MSG.AffMultiple_OnCurrent("monitor", MSGcolor.red, OSTarget.overviewAndCliff);
                    break;
                case "STOP MOVE":
                    MSG.AffMultiple_OnCurrent("MainCameraName", MSGcolor.blue, OSTarget.overview);
                    break;
                case "fenlerenRunningWarning":
                case "obj_dormBoys_from_dormGF":
                case "district":
                    // Three labels share this body, so adding or removing one of them changes only
                    // which strings are accepted, not what is printed.
                    MSG.AffMultiple_OnCurrent("veryhigh_fem", MSGcolor.red, OSTarget.overviewAndCliff);
                    break;
                case "SetInconscient ":
                    MSG.AffMultiple_OnCurrent(" ", MSGcolor.red, OSTarget.overviewAndCliff);
                    break;
                case "grassquit":
                    MSG.AffMultiple_OnCurrent("software", MSGcolor.blue, OSTarget.overviewAndCliff);
                    break;
                case "kadikeon_btn3":
                    MSG.AffMultiple_OnCurrent("Acceler", MSGcolor.red, OSTarget.overviewAndCliff);
                    break;
                case "P":
                    MSG.AffMultiple_OnCurrent("frolion", MSGcolor.blue, OSTarget.overview);
                    break;
                case "LeaveChair | direct:":
                    MSG.AffMultiple_OnCurrent("NotificationGraph", MSGcolor.red, OSTarget.overview);
                    break;
                case " / fromXanaCode:":
                    MSG.AffMultiple_OnCurrent("murrelet", MSGcolor.blue, OSTarget.overview);
                    break;
                case "DisableTowerParticles":
                case "youcanCountDefault":
                    // The two labels above share this red message, which goes to overview only.
                    MSG.AffMultiple_OnCurrent("can't load playerData from save", MSGcolor.red, OSTarget.overview);
                    break;
                case "sol non trouvé pour la virt par crd de ":
                    MSG.AffMultiple_OnCurrent("cannot find DiaryFile", MSGcolor.red, OSTarget.overview);
                    break;
                case "VolumeSfx":
                    MSG.AffMultiple_OnCurrent("Platform.Version", MSGcolor.red, OSTarget.overview);
                    break;
                case "EnterTowerEnd ":
                case "stop":
                    // The trailing space is part of the first label, so "EnterTowerEnd" without it
                    // falls to default, while "stop" matches on its own.
                    MSG.AffMultiple_OnCurrent("OnWhiteDelegateStart", MSGcolor.red, OSTarget.overviewAndCliff);
                    break;
                case "_FadeColor":
                    MSG.AffMultiple_OnCurrent(" | delay = ", MSGcolor.red, OSTarget.overviewAndCliff);
                    break;
                case "kolosse":
                case "lapwing":
                    MSG.AffMultiple_OnCurrent("BitmapContent/Spritesheet/carteJeuPortraitSEA", MSGcolor.blue, OSTarget.overview);
                    break;
                case "couldn't find data file ref for : ":
                case "green":
                    // These two labels give the same red single-space output to overviewAndCliff
                    // as the SetInconscient command above. All three commands therefore make
                    // identical calls.
                    MSG.AffMultiple_OnCurrent(" ", MSGcolor.red, OSTarget.overviewAndCliff);
                    break;
                case "#1B2426":
                case "CallShow ":
                    MSG.AffMultiple_OnCurrent(" couldn't find closest jump - might be an error", MSGcolor.red, OSTarget.overviewAndCliff);
                    break;
                case "open":
                case "redshank":
                    MSG.AffMultiple_OnCurrent("navskidY", MSGcolor.blue, OSTarget.overview);
                    break;
                case "100":
                    MSG.AffMultiple_OnCurrent("</c>", MSGcolor.red, OSTarget.overviewAndCliff);
                    break;
                case "obj_parkEgouts_from_egouts":
                case "tsuperscan":
                    MSG.AffMultiple_OnCurrent("poitiers", MSGcolor.red, OSTarget.overviewAndCliff);
                    break;
                // This label begins with a newline and contains a bracketed tag. It matches only
                // when the caller passes that exact multi-part text, leading newline included.
                case "\n[W1]! Divide the data block into smaller chunks":
                    MSG.AffMultiple_OnCurrent("[X]", MSGcolor.blue, OSTarget.overviewAndCliff);
                    break;
                case "pod not found":
                    MSG.AffMultiple_OnCurrent("BDD/GameOptionMenuList_DB", MSGcolor.blue, OSTarget.overviewAndCliff);
                    break;
                case "BDD/LayerMaskList_DB":
                    MSG.AffMultiple_OnCurrent("$presetModified", MSGcolor.blue, OSTarget.overview);
                    break;
                case " | ":
                case "WaitLoad: skinnedMeshes":
                    // The first label is a pipe with a space on each side. A bare pipe, or one
                    // without the spaces, reaches default instead.
                    MSG.AffMultiple_OnCurrent("json", MSGcolor.red, OSTarget.overview);
                    break;
                case "blocUtiliseInterface":
                    MSG.AffMultiple_OnCurrent("BitmapContent/Spritesheet/challengesIcon", MSGcolor.red, OSTarget.overviewAndCliff);
                    break;
                case "AelitaStartupValue = ":
                    MSG.AffMultiple_OnCurrent("sheet '", MSGcolor.blue, OSTarget.overviewAndCliff);
                    break;
                case "MenuScene":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.overviewAndCliff);
                    break;
                case " : <color=white>":
                    MSG.AffMultiple_OnCurrent("TestScene_RealPlayer", MSGcolor.blue, OSTarget.overview);
                    break;
                case "gardien non détruit par le fenleren car il utilise son pouvoir":
                    MSG.AffMultiple_OnCurrent("simuler", MSGcolor.red, OSTarget.overviewAndCliff);
                    break;
                case "LOC_bayroom":
                    MSG.AffMultiple_OnCurrent("---", MSGcolor.red, OSTarget.overviewAndCliff);
                    break;
                case "DisplaySector ":
                    MSG.AffMultiple_OnCurrent("printcrd", MSGcolor.blue, OSTarget.overview);
                    break;
                case "bleed":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.overview);
                    break;
                case "Textures/Dissolve/Burn":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.overview);
                    break;
                case "skidNotSafeInSeaWithLW":
                    MSG.AffMultiple_OnCurrent("divide", MSGcolor.blue, OSTarget.overviewAndCliff);
                    break;
                case "IEND":
                    MSG.AffMultiple_OnCurrent("plant", MSGcolor.blue, OSTarget.overviewAndCliff);
                    break;
                case "xanafied":
                    MSG.AffMultiple_OnCurrent("pink", MSGcolor.blue, OSTarget.overview);
                    break;
                case "minimumTimeAssault":
                    MSG.AffMultiple_OnCurrent("accessSectorX", MSGcolor.red, OSTarget.overviewAndCliff);
                    break;
                case "self_start":
                case "superscanOpenCalled - is multiScanIsOpen:":
                    // Both labels, including the one ending in a colon, must arrive without any
                    // appended value. A string with text after the colon no longer matches and
                    // returns true.
                    MSG.AffMultiple_OnCurrent("OnEndingLightCutscene", MSGcolor.red, OSTarget.overviewAndCliff);
                    break;
                case "Fx_AscenseurAppear_Prefab":
                    MSG.AffMultiple_OnCurrent("correction ", MSGcolor.blue, OSTarget.overviewAndCliff);
                    break;
                case "Username":
                    MSG.AffMultiple_OnCurrent("playedUnit not yet set", MSGcolor.blue, OSTarget.overview);
                    break;
                case "\n------------":
                    // Like the earlier newline labels, this one needs its leading newline. The
                    // dashes alone do not match.
                    MSG.AffMultiple_OnCurrent("macrocode", MSGcolor.red, OSTarget.overview);
                    break;
                case "vCam_bridgeR":
                    MSG.AffMultiple_OnCurrent("lockARMS", MSGcolor.blue, OSTarget.overviewAndCliff);
                    break;
                case " SetActive True from buffer":
                case "{0:0000}":
                    // Both labels lead only to this call, so Skidbladnir.instance must be set or
                    // the dereference throws a NullReferenceException. The command returns false
                    // whatever the call yields.
                    if (!Skidbladnir.instance.__BB_OBFUSCATOR_12())
                    {
                        res = false;
                    }
                    break;
                default:
                    // Anything unmatched lands here, including null and strings that differ only
                    // in case or spacing. Nothing is printed or changed, and this is the only
                    // place the result becomes true.
                    res = true; break;
            }

            // This return is the single exit. Every branch ends in break and comes here, and no
            // branch returns early.
            return res;
        }
    }
}

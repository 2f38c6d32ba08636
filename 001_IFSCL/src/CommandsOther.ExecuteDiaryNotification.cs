/*
 * Turns a typed command string into a console response. One static method switches on the exact
 * text, and most recognised values print one fixed message through MSG.AffMultiple_OnCurrent, each
 * with its own colour and screen target. A few cases first check game state (the game mode,
 * whether a HolovisFile entry is locked, whether Skidbladnir.instance is available) and then
 * either act or report the command as unhandled. The return value is inverted: false means a case
 * consumed the command, and true means it was not handled. The class keeps no state of its own,
 * and every effect goes through static members or singleton instances.
 */
using System.Collections.Generic;
using UnityEngine;
using IFSCL.AbstractWorld;
using IFSCL.Skid;

namespace IFSCL
{
    /// <summary>
    /// Derives from MonoBehaviour but has no fields, and its only member is static, so callers use
    /// it without any instance in a scene.
    /// </summary>
    public class CommandsOther : MonoBehaviour
    {
        /// <summary>
        /// Matching is exact and case-sensitive because this is a plain string switch. Extra
        /// spaces, a trailing newline or a different letter case all fall to default. A null cmd
        /// matches no constant label, so it also reaches default and returns true.
        /// </summary>
        public static bool Execute(string cmd)
        {
            // Starts false, and every print-only case leaves it that way. Only the default branch
            // and the guarded cases further down set it to true, so adding a new print-only case
            // makes that command count as handled.
            bool notHandled = false;
            switch (cmd)
            {
                // Seven labels share this branch, including the empty string and a lone newline. A
                // blank or newline-only input therefore reaches this game-mode check instead of
                // default.
                case "firewood-gatherer":
                case "":
                case "\n":
                case "[ICON_LOCPIN] ":
                case "/":
                case " seconds ago</size>":
                case "FindFromAdrift":
                    // Acts only while the mode is GameMode.None. In any other mode the same inputs
                    // return true with no output, so the caller cannot tell them apart from
                    // unknown text.
                    if (VarG.gameMode == GameMode.None)
                    {
                        // Nothing in this method sets VarG.cipher back to false, so repeating the
                        // command leaves it true and turns the television on again.
                        VarG.cipher = true;
                        Television3D.Instance.TurnOn();
                        // Prints an empty string in red on the primary target.
                        MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Primary);
                    }
                    else
                    {
                        notHandled = true;
                    }
                    break;
                case "attenteTour":
                case "RFR_Empty":
                case "keyboardInput_Up":
                    // Locked path: a single red message goes to the primary target, and the break
                    // skips the three secondary messages and all three UI calls below, yet the
                    // method still returns false.
                    if (HolovisFile.Get(HolovisType.DalrenorDiary).locked)
                    {
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(""), MSGcolor.red, OSTarget.Primary);
                        break;
                    }
                    // Unlocked path: three diary lines go to the secondary target in blue, red,
                    // blue order, each text fetched through MSG.GetDalrenorDiary with its own key.
                    MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("Platform.Version"), MSGcolor.blue, OSTarget.Secondary);
                    MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("whimbrel"), MSGcolor.red, OSTarget.Secondary);
                    MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("  "), MSGcolor.blue, OSTarget.Secondary);
                    // Runs only after the diary text has been printed. The entry button is shown,
                    // the icon panel refreshed and the notification button highlighted; reordering
                    // these calls relative to the messages changes what appears first.
                    LocDisplayableREF.GetButton(LocDisplayable.DiaryEntry).Show();
                    LocDisplayableREF.GetPanel(LocDisplayable.DiaryIcon).Refresh();
                    LocDisplayableREF.GetButton(LocDisplayable.DiaryNotification).Highlight();
                    break;
                // From here on, most cases print one fixed string and leave notHandled false.
                // Changing a case's message, colour or target affects only that label group, since
                // no two groups share code.
                case "{0:0000}":
                    MSG.AffMultiple_OnCurrent("\n#[W1]loading code block structure: ", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "wordTranslation_":
                    MSG.AffMultiple_OnCurrent("skidbladnir", MSGcolor.red, OSTarget.Secondary);
                    break;
                // Example: Execute("split") prints a blue message on the secondary target and
                // returns false.
                case "split":
                    MSG.AffMultiple_OnCurrent("indispo", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "LookingAtGameObject":
                    MSG.AffMultiple_OnCurrent("alreadySyncingData", MSGcolor.blue, OSTarget.Primary);
                    break;
                case "Overhead":
                case "origin":
                    MSG.AffMultiple_OnCurrent("notEnoughEnergy", MSGcolor.red, OSTarget.Primary);
                    break;
                case "_AlbedoColor":
                    // Prints an empty string, so the call happens but shows no visible text; the
                    // command still counts as handled.
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "REBOOT ENHANCER":
                case "cezanne":
                case "VERY EASY":
                case "DatabaseCH/":
                case "jérémie":
                case "cannot start OnTowerOut because DotPair of ":
                case "inhib":
                    MSG.AffMultiple_OnCurrent("S3", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "navskidS":
                    MSG.AffMultiple_OnCurrent("incorrectValue", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case " standart devirt - was in ":
                    MSG.AffMultiple_OnCurrent("factory", MSGcolor.red, OSTarget.Primary);
                    break;
                case ")":
                    MSG.AffMultiple_OnCurrent("FULL SCREEN TO FALSE", MSGcolor.blue, OSTarget.Primary);
                    break;
                case "[X]":
                case "lineEditing":
                    MSG.AffMultiple_OnCurrent("cannot find animator component on characterModel", MSGcolor.blue, OSTarget.Secondary);
                    break;
                // Separate label from "blockType" below, though both print the same text with the
                // same colour and target; editing one leaves the other unchanged.
                case "stint":
                    MSG.AffMultiple_OnCurrent("tunel", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "blockType":
                    MSG.AffMultiple_OnCurrent("tunel", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "bool config ":
                    MSG.AffMultiple_OnCurrent("SeekToAttackEnd started", MSGcolor.blue, OSTarget.Primary);
                    break;
                case "vmapToSkid":
                    MSG.AffMultiple_OnCurrent("codeBlockSimSuccess", MSGcolor.red, OSTarget.Secondary);
                    break;
                case " fallback on Past costume":
                    MSG.AffMultiple_OnCurrent("OnDestinationClicked", MSGcolor.red, OSTarget.Secondary);
                    break;
                case " objectif: ":
                    MSG.AffMultiple_OnCurrent("openbill", MSGcolor.red, OSTarget.Primary);
                    break;
                case "ulrich":
                    MSG.AffMultiple_OnCurrent("UpdateRainAndLightings ", MSGcolor.red, OSTarget.Primary);
                    break;
                // This long label must match character for character, accents and spacing
                // included, or the input drops to default.
                case "drain skid empêché: Meduse deja en utilisation ou doit encore attendre avant d'être réutilisable ou multitransmission en cooldown":
                    MSG.AffMultiple_OnCurrent("initialized", MSGcolor.blue, OSTarget.Primary);
                    break;
                case "Category":
                    // Like the _AlbedoColor case, this prints an empty string but counts as
                    // handled.
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.Primary);
                    break;
                case "procedure":
                    MSG.AffMultiple_OnCurrent(" etp to ", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case " -</size>\n":
                    MSG.AffMultiple_OnCurrent("gatherTeam", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "blocRepairsDNA":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.Primary);
                    break;
                case "Grounded":
                    MSG.AffMultiple_OnCurrent("#9DF89B", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "siteOfficiel":
                    MSG.AffMultiple_OnCurrent("RebootWavePrefab", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "tr NOT FOUND for ":
                    MSG.AffMultiple_OnCurrent("linkedDirector should be null on awake for LightCutscene", MSGcolor.red, OSTarget.Primary);
                    break;
                case " called over another one - KILL CURRENT":
                    MSG.AffMultiple_OnCurrent("abandonLW_replika", MSGcolor.red, OSTarget.Primary);
                    break;
                case "g":
                    MSG.AffMultiple_OnCurrent("thornbill", MSGcolor.red, OSTarget.Primary);
                    break;
                case "NOREBIND":
                    MSG.AffMultiple_OnCurrent("meduse", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case " (range=":
                    MSG.AffMultiple_OnCurrent("_vb: ", MSGcolor.red, OSTarget.Primary);
                    break;
                case "inVirtualWorld":
                    MSG.AffMultiple_OnCurrent("ShowPointer", MSGcolor.blue, OSTarget.Primary);
                    break;
                case "challengeDESCR":
                    MSG.AffMultiple_OnCurrent("discretion lost", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "WaitLoad: skinnedMeshes":
                // A single space is a distinct label from the empty string and newline in the
                // first group. It gets this message rather than the game-mode check, and two
                // spaces would reach default.
                case " ":
                    MSG.AffMultiple_OnCurrent(" | areBosses = ", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "[LW]":
                    MSG.AffMultiple_OnCurrent("memoryBrainGaugeAbsorb", MSGcolor.red, OSTarget.Secondary);
                    break;
                case "sunbird":
                // "Y" is matched as input here and is also printed as output by the differentBuild
                // case. The printed text is never passed back into Execute, so this causes no
                // chain of calls.
                case "Y":
                case "RTCam_":
                    MSG.AffMultiple_OnCurrent("noEnoughCombinedTowers", MSGcolor.red, OSTarget.Secondary);
                    break;
                // The label includes a trailing newline, so the same dots without it do not match.
                case "............................................................\n":
                    MSG.AffMultiple_OnCurrent(" standart devirt - was in skidbladnir being destroyed", MSGcolor.red, OSTarget.Primary);
                    break;
                case "OnBehaviourPause/Exit":
                    // Prints a single space, which is visible only as spacing on the primary
                    // target.
                    MSG.AffMultiple_OnCurrent(" ", MSGcolor.blue, OSTarget.Primary);
                    break;
                case "carteGraphVirt_appearReverse":
                    MSG.AffMultiple_OnCurrent("<mspace=18>", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "sps_scanPortraits_none":
                    MSG.AffMultiple_OnCurrent("legend", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case ">":
                    MSG.AffMultiple_OnCurrent("(hololighterActivated=", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "monoscan":
                    MSG.AffMultiple_OnCurrent("incorrectValue", MSGcolor.red, OSTarget.Primary);
                    break;
                case "e":
                case "Bubble Thought":
                    MSG.AffMultiple_OnCurrent("BeforeQuickTeleport", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "</line-indent>\n":
                    MSG.AffMultiple_OnCurrent("t", MSGcolor.red, OSTarget.Secondary);
                    break;
                case "jeremy":
                case "_ColorNewFresnel":
                    MSG.AffMultiple_OnCurrent("macroModeX", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "differentBuild":
                case "Sprite ":
                    MSG.AffMultiple_OnCurrent("Y", MSGcolor.red, OSTarget.Primary);
                    break;
                // Another long exact label; an input carrying any trimmed or wrapped variant of it
                // falls to default.
                case "root motion IS mandatory on this (not the parent animator, attention) to avoid skidmodel rotation being forced on overallObject layer (the simple presence of anims that are not called is already affecting rotation":
                case "-\n-":
                    MSG.AffMultiple_OnCurrent(" EVALUATE", MSGcolor.red, OSTarget.Secondary);
                    break;
                case "RequestTeleport - DoTP = ":
                // "initialized" is also the text printed by the long drain-skid case, but only
                // input equal to this label reaches this branch.
                case "initialized":
                    MSG.AffMultiple_OnCurrent("_TargetLGuide ", MSGcolor.blue, OSTarget.Primary);
                    break;
                case "fx_BlipCarthageEnemy":
                    MSG.AffMultiple_OnCurrent("COMMAND NOT FOUND ", MSGcolor.red, OSTarget.Secondary);
                    break;
                case "F":
                case "replika not defined for replikaEarthMap":
                    MSG.AffMultiple_OnCurrent("KILL focus from ", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "{0:000} - {1}":
                    MSG.AffMultiple_OnCurrent("Climb_Tower_Next direct: ", MSGcolor.red, OSTarget.Secondary);
                    break;
                case "locID_":
                    MSG.AffMultiple_OnCurrent("carthageNeedsToBeCreatedInSameTime", MSGcolor.blue, OSTarget.Primary);
                    break;
                case "taldalor":
                case "head":
                    MSG.AffMultiple_OnCurrent(" -- ", MSGcolor.red, OSTarget.Primary);
                    break;
                case "_MainTex":
                    MSG.AffMultiple_OnCurrent("cutsceneCannotBeSkipped", MSGcolor.red, OSTarget.Primary);
                    break;
                case "DoFxExit":
                    MSG.AffMultiple_OnCurrent("Sprites/Default", MSGcolor.blue, OSTarget.Primary);
                    break;
                case "isMovedBack to TRUE":
                case "kankrelat":
                    MSG.AffMultiple_OnCurrent("gameOver_discretion", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "error exception: ":
                    MSG.AffMultiple_OnCurrent("<color=#F37F69>", MSGcolor.red, OSTarget.Primary);
                    break;
                case " = <color=white>":
                    MSG.AffMultiple_OnCurrent("meduse", MSGcolor.red, OSTarget.Secondary);
                    break;
                case "clone":
                    MSG.AffMultiple_OnCurrent("END", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "this.link.GetTerritoire() ":
                    MSG.AffMultiple_OnCurrent("territoireVmap", MSGcolor.red, OSTarget.Primary);
                    break;
                // "incorrectValue" is both a label here and the output of several other cases.
                // Those cases print it and stop; they do not dispatch to this case.
                case "incorrectValue":
                    MSG.AffMultiple_OnCurrent("recherche_en_cours TO true", MSGcolor.red, OSTarget.Primary);
                    break;
                case "Any Scriptable":
                    MSG.AffMultiple_OnCurrent("incorrectValue", MSGcolor.blue, OSTarget.Primary);
                    break;
                case "ae.cv":
                    MSG.AffMultiple_OnCurrent("isMoving", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "Player-prev.log":
                    MSG.AffMultiple_OnCurrent("Canteen", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "PRE_LOAD - List GameObjectiveList":
                    MSG.AffMultiple_OnCurrent("OnButtonModuleClick ", MSGcolor.red, OSTarget.Primary);
                    break;
                // Prints a blue message on the secondary target and returns false.
                case "NOTFOUND":
                    MSG.AffMultiple_OnCurrent("verdin", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "_EmissionColor":
                    MSG.AffMultiple_OnCurrent("5", MSGcolor.red, OSTarget.Secondary);
                    break;
                case "checkAFTER => cannot bring LW to skidbladnir, no place left in whatever seaV":
                case "jaune":
                    MSG.AffMultiple_OnCurrent("procedures", MSGcolor.blue, OSTarget.Primary);
                    break;
                // Prints a blue message on the primary target; the returned false marks the
                // command as consumed.
                case "IntroVideoScene":
                    MSG.AffMultiple_OnCurrent(" not found", MSGcolor.blue, OSTarget.Primary);
                    break;
                case "vcam_woodsRoad":
                    MSG.AffMultiple_OnCurrent("Wait for circuits Update", MSGcolor.blue, OSTarget.Primary);
                    break;
                // These two labels print nothing on either path, and only the return value
                // changes.
                case "TextSector":
                case "XanaInitialisation":
                    // When Skidbladnir.instance.IsAvailable() is true, the command counts as
                    // handled with no output. Otherwise it is reported as unhandled, just like
                    // unknown text.
                    if (!Skidbladnir.instance.IsAvailable())
                    {
                        notHandled = true;
                    }
                    break;
                default:
                    // Any text not listed, null included, ends here and yields true.
                    notHandled = true;
                    break;
            }
            // Example: "split" returns false after printing, "TextSector" with Skidbladnir
            // unavailable returns true with no output, and "firewood-gatherer" outside
            // GameMode.None returns true with no output.
            return notHandled;
        }
    }
}

/*
 * Maps one command string to a fixed response in the in-game console. A static switch compares cmd
 * against literal labels by exact, case-sensitive equality, and most matches print one preset
 * message through MSG.AffMultiple_OnCurrent with a chosen MSGcolor and OSTarget. A few labels do
 * more. One group clears VarG.cipher and asks Television3D to load level data, but only in Custom
 * game mode. Another group branches on the holovis lock state to print diary text and change
 * several map displays, and one label calls Skidbladnir to remove time from sectors. The bool
 * result starts true and only the non-Custom path turns it false.
 */
using IFSCL.AbstractWorld;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Playables;
using IFSCL.Skid;

namespace IFSCL
{
    public partial class CommandsOther : MonoBehaviour
    {
        /// <summary>
        /// Returns whether the command counts as handled. Text that matches no label leaves the
        /// result at true and prints nothing, and so does a null cmd, because a switch on a null
        /// string matches no case. Labels listed back to back above one body share that body, so
        /// adding a label to a group gives it exactly that group's response.
        /// </summary>
        public static bool ParseOtherCommand(string cmd)
        {
            // Default outcome for every path; only the non-Custom branch of the first group
            // changes it.
            bool returns = true;
            // Matching is exact, so trailing spaces, newlines and markup inside the labels are
            // part of the key: "night " with a trailing space would not reach the "night" case.
            switch (cmd)
            {
                // Seven labels share the Custom-mode branch below.
                case ".json":
                case "valString":
                case "autopilot":
                case "Pupitre Current Status: ":
                case "/":
                case "</color>\n":
                case "_Color":
                    // Outside GameMode.Custom nothing is printed or loaded, and the method returns
                    // false.
                    if (VarG.gameMode == GameMode.Custom)
                    {
                        // Cleared before the load call so that TryLoadEncryptedLevelData runs with
                        // the flag already false; swapping these two lines would let the load run
                        // while the flag still holds its old value.
                        VarG.cipher = false;
                        Television3D.Instance.TryLoadEncryptedLevelData();
                        // Printed after the load attempt, in blue, to the current target only; no
                        // load result is checked, so the message appears whatever the load did.
                        MSG.AffMultiple_OnCurrent("Jump", MSGcolor.blue, OSTarget.current);
                    }
                    else
                        returns = false;
                    break;
                // Three labels share a branch that depends on the locked field of the object
                // HolovisFile.GetHolovis returns.
                case "$presetDefault":
                case "impoRevirtInProgress":
                case "discretion lost":
                    // When locked, only one red diary line is shown and no display is touched.
                    if (HolovisFile.GetHolovis().locked)
                    {
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("lyoko"), MSGcolor.red, OSTarget.current);
                    }
                    else
                    {
                        // Unlocked: one blue diary line goes to the current target, then two red
                        // lines go to both targets, in this order.
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(") damages points"), MSGcolor.blue,
                            OSTarget.current);
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("Triggers"), MSGcolor.red, OSTarget.both);
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("garageSkid"), MSGcolor.red, OSTarget.both);
                        // The three display calls come after all messages, each fetched from
                        // LocDisplayableREF with its own getter and LocDisplayable key, and each
                        // runs once per command.
                        LocDisplayableREF.Get(LocDisplayable.tiles).ActivateOrDesactivateTiles();
                        LocDisplayableREF.GetLocalisation(LocDisplayable.localisation).SwitchTransparenceOfLocalisation();
                        LocDisplayableREF.GetForest(LocDisplayable.lyokoForest).ShowLyokoForest_IfAtIconInZone();
                    }
                    break;
                // From here on most labels print one fixed string; the colour and the OSTarget,
                // current or both, are chosen per label, and the result stays true.
                case "night":
                    MSG.AffMultiple_OnCurrent("ShinySSR", MSGcolor.blue, OSTarget.both);
                    break;
                case "earthCode_repair":
                    MSG.AffMultiple_OnCurrent("Mouse Y", MSGcolor.blue, OSTarget.both);
                    break;
                case "vbuild not found (try to find from word: ":
                    MSG.AffMultiple_OnCurrent(" | startOption:", MSGcolor.blue, OSTarget.current);
                    break;
                case "[SHORTCUT_FUNTRIGGERHELP]":
                    MSG.AffMultiple_OnCurrent("\ndo j = 1, chunk_size optimized_chunk(j) = hex_table(chunk(j) + 1)", MSGcolor.blue, OSTarget.current);
                    break;
                // Two labels share this red message sent to both targets.
                case "GAMMA":
                case "TryFollow ":
                    MSG.AffMultiple_OnCurrent("linkToSkidLostClone", MSGcolor.red, OSTarget.both);
                    break;
                case "carteGraphVirt_virt":
                case "MiniWindow_ReceiveInfoPrefab":
                    MSG.AffMultiple_OnCurrent("mainCamera", MSGcolor.red, OSTarget.current);
                    break;
                // Five labels share one blue message to the current target; the DoLock label must
                // be matched character for character, including its run of angle brackets.
                case "cinemorphique_SCHAEFFER_FLASHBACK":
                case " is not a LW":
                case "subjectName":
                case "RK_NotAvailableDESCR":
                case "DoLock DOORS <<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<>>>>>>>>>>>>>":
                    MSG.AffMultiple_OnCurrent("spawn item ", MSGcolor.blue, OSTarget.current);
                    break;
                // Gives the same red output to both targets as the PZcheck label further down; the
                // two bodies are separate, so editing one leaves the other unchanged.
                case "SKIDBLADNIR lastRegisteredSector ":
                    MSG.AffMultiple_OnCurrent("[X]", MSGcolor.red, OSTarget.both);
                    break;
                case "ManettePush":
                    MSG.AffMultiple_OnCurrent("pause", MSGcolor.red, OSTarget.both);
                    break;
                case "":
                    MSG.AffMultiple_OnCurrent("fixing time speed back to 1 (due to ending a game with eventResult (likely endChapter?) not wanting fadeIn ?)", MSGcolor.blue, OSTarget.both);
                    break;
                // The single-quote label and the label above it share one red message.
                case "skid_splitBuildCode_part2":
                case "'":
                    MSG.AffMultiple_OnCurrent("00:00:00", MSGcolor.red, OSTarget.both);
                    break;
                case "en-US":
                    MSG.AffMultiple_OnCurrent("sprite name", MSGcolor.red, OSTarget.both);
                    break;
                // The message here is a single space, in blue, to the current target only.
                case "navskid":
                    MSG.AffMultiple_OnCurrent(" ", MSGcolor.blue, OSTarget.current);
                    break;
                case "vehicle LOC has conductor that isn't LyokoWarrior: ":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.both);
                    break;
                // The output text itself holds a newline between its two parts.
                case "SET TRANSITION NONE":
                    MSG.AffMultiple_OnCurrent("/100 \nAUDIO - SFX/Realworld Value: ", MSGcolor.blue, OSTarget.both);
                    break;
                // Markup-like text in a label is matched as plain characters and is not
                // interpreted.
                case "</line-indent>":
                case "Setcam_ClippingDistance ":
                    MSG.AffMultiple_OnCurrent("SetAttack ", MSGcolor.red, OSTarget.current);
                    break;
                case "podsMenu":
                    MSG.AffMultiple_OnCurrent("exe", MSGcolor.blue, OSTarget.current);
                    break;
                // A format pattern used only as literal text to match; no formatting happens here.
                case "<mspace=.65em>{0:0000}</mspace>":
                    MSG.AffMultiple_OnCurrent("yes", MSGcolor.blue, OSTarget.current);
                    break;
                case " / activated=":
                    MSG.AffMultiple_OnCurrent("assault cooldown skipped", MSGcolor.red, OSTarget.both);
                    break;
                case "incorrectValue":
                    MSG.AffMultiple_OnCurrent("-", MSGcolor.red, OSTarget.both);
                    break;
                case "SatTransitionFrance":
                    MSG.AffMultiple_OnCurrent("HasLyokoAtkOnce should be false", MSGcolor.blue, OSTarget.both);
                    break;
                case "WaitEndTeleport_ToFadeOut ended":
                    MSG.AffMultiple_OnCurrent("callLevel..", MSGcolor.red, OSTarget.both);
                    break;
                case "SET COSTUME ":
                    MSG.AffMultiple_OnCurrent("_FresnelColor", MSGcolor.blue, OSTarget.both);
                    break;
                case "_EmissionColor":
                    MSG.AffMultiple_OnCurrent("no more lw translated xana stops its attack as he was trying to take control of the tower", MSGcolor.red, OSTarget.current);
                    break;
                case "Ouverturesuite ":
                    // Prints the same text that the earlier "</line-indent>" case uses as a label;
                    // here it is only passed to MSG as output.
                    MSG.AffMultiple_OnCurrent("</line-indent>", MSGcolor.blue, OSTarget.current);
                    break;
                case "]":
                    MSG.AffMultiple_OnCurrent(" for ", MSGcolor.blue, OSTarget.both);
                    break;
                // Same red "[X]" output to both targets as the SKIDBLADNIR label above.
                case "PZcheck : function not found: UpdateArcs_Pos":
                    MSG.AffMultiple_OnCurrent("[X]", MSGcolor.red, OSTarget.both);
                    break;
                case "BUILD CMD":
                    MSG.AffMultiple_OnCurrent("connexionLyoko", MSGcolor.blue, OSTarget.both);
                    break;
                case "Shrink":
                    MSG.AffMultiple_OnCurrent("CANCEL potential rebootEnd after restart", MSGcolor.red, OSTarget.both);
                    break;
                case "prepare":
                    MSG.AffMultiple_OnCurrent(" error getting battle guide ", MSGcolor.blue, OSTarget.current);
                    break;
                case "skidModuleRepaired":
                    MSG.AffMultiple_OnCurrent("shortcut9", MSGcolor.red, OSTarget.current);
                    break;
                case "skidSetCap":
                    MSG.AffMultiple_OnCurrent("</color>", MSGcolor.blue, OSTarget.current);
                    break;
                case "taldalor":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.current);
                    break;
                case "exiting tower ":
                case "WAIT FOR CONTINUE SKIP...":
                    MSG.AffMultiple_OnCurrent("Mperdu", MSGcolor.red, OSTarget.both);
                    break;
                // Three labels share one red message to both targets.
                case "deactivated":
                case "targetXisntDockedTower":
                case "ferry":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.both);
                    break;
                // The parentheses and trailing space are part of the label, so both must be
                // present to match.
                case "GetTotalChars() ":
                    MSG.AffMultiple_OnCurrent("phone", MSGcolor.red, OSTarget.current);
                    break;
                case "battleTxtDisappear":
                    MSG.AffMultiple_OnCurrent("kankrelat2D", MSGcolor.blue, OSTarget.both);
                    break;
                case "kadic":
                    MSG.AffMultiple_OnCurrent("Hide", MSGcolor.blue, OSTarget.both);
                    break;
                case "teamMembers":
                    MSG.AffMultiple_OnCurrent(" ne peut s'engager en combat avec meduse car est confus", MSGcolor.red, OSTarget.both);
                    break;
                case "clapsLeft":
                    MSG.AffMultiple_OnCurrent("codeLyoko", MSGcolor.blue, OSTarget.current);
                    break;
                case "inconnu":
                    MSG.AffMultiple_OnCurrent("_", MSGcolor.red, OSTarget.both);
                    break;
                // The double slash sits inside the string literal, so it is part of the label and
                // not a code comment.
                case "Cutscene // cant find current Gameplay Cam":
                    MSG.AffMultiple_OnCurrent(" MazeToArena", MSGcolor.blue, OSTarget.current);
                    break;
                case "skidNeedsGarageDockBeforeUse":
                    MSG.AffMultiple_OnCurrent("Y", MSGcolor.red, OSTarget.current);
                    break;
                // Two labels share one blue message to the current target.
                case "checkingXInProgress":
                case "ON DESTROY ":
                    MSG.AffMultiple_OnCurrent("couldn't find puzzleSequence in the scene", MSGcolor.blue, OSTarget.current);
                    break;
                case "stop order of ":
                    MSG.AffMultiple_OnCurrent(" | _lg.nestedIN is NULL: ", MSGcolor.blue, OSTarget.both);
                    break;
                case "_DissolveDistance":
                    MSG.AffMultiple_OnCurrent("AtmospherePresetList_DB", MSGcolor.blue, OSTarget.both);
                    break;
                // A date-format pattern, including its escaped characters, matched here only as
                // literal text.
                case "yyyy-MM-dd\\THH:mm:ss.FFFFFFF\\Z":
                case "updating ":
                    MSG.AffMultiple_OnCurrent("readyToBurn", MSGcolor.blue, OSTarget.current);
                    break;
                // "core" and "player" share one blue message to both targets.
                case "core":
                case "player":
                    MSG.AffMultiple_OnCurrent("skidCannotDetranslateLW", MSGcolor.blue, OSTarget.both);
                    break;
                case "s ":
                    MSG.AffMultiple_OnCurrent("waitingAgendaAnim", MSGcolor.red, OSTarget.both);
                    break;
                case "...":
                case "validating ":
                    MSG.AffMultiple_OnCurrent("yumi", MSGcolor.blue, OSTarget.current);
                    break;
                // Two labels share one blue message to the current target.
                case "programNotCompiledBefore":
                case " corresponding tile target: ":
                    MSG.AffMultiple_OnCurrent("setDestination ", MSGcolor.blue, OSTarget.current);
                    break;
                case "intentionNote":
                    MSG.AffMultiple_OnCurrent("</color>", MSGcolor.red, OSTarget.current);
                    break;
                // Three labels share this case, and its output is the text "{0:00}", printed as
                // is.
                case "obj_closedElevator":
                case "</b>] ":
                case "herve":
                    MSG.AffMultiple_OnCurrent("{0:00}", MSGcolor.blue, OSTarget.current);
                    break;
                // The label is hyphen, newline, hyphen; the printed text equals the earlier
                // "prepare" label, but here it is only handed to MSG as output.
                case "-\n-":
                    MSG.AffMultiple_OnCurrent("prepare", MSGcolor.blue, OSTarget.current);
                    break;
                case " RAZ Anim":
                    MSG.AffMultiple_OnCurrent("Task_LOAD - List TextDiaryFile", MSGcolor.red, OSTarget.both);
                    break;
                case "agentDematerAutomatically":
                // "{0:00}" is matched literally here as a label, distinct from its use as output
                // text in the obj_closedElevator group above.
                case "{0:00}":
                    MSG.AffMultiple_OnCurrent(" / direct = ", MSGcolor.red, OSTarget.both);
                    break;
                // Echoes its own label text back as a red message to both targets.
                case " is tagged 'inTower' but UnivTowerID = -1":
                    MSG.AffMultiple_OnCurrent(" is tagged 'inTower' but UnivTowerID = -1", MSGcolor.red, OSTarget.both);
                    break;
                // Matches a command made of a single newline character.
                case "\n":
                    MSG.AffMultiple_OnCurrent("harrier-hawk", MSGcolor.blue, OSTarget.both);
                    break;
                case "valuesError":
                    MSG.AffMultiple_OnCurrent("[ICON_LOCPIN] ", MSGcolor.blue, OSTarget.current);
                    break;
                case "mvoice":
                    MSG.AffMultiple_OnCurrent("ActiveTower not found for camp ", MSGcolor.blue, OSTarget.current);
                    break;
                case "skidbladnir":
                    MSG.AffMultiple_OnCurrent("cannotStartSessionBcMissionWarning", MSGcolor.blue, OSTarget.current);
                    break;
                case "RealPlayerParametersV2.instance.playedUnit is: ":
                    MSG.AffMultiple_OnCurrent("OK", MSGcolor.blue, OSTarget.current);
                    break;
                case "greyedPulse":
                    MSG.AffMultiple_OnCurrent(" overrideSearch", MSGcolor.blue, OSTarget.current);
                    break;
                case "crbTXT_idle":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.both);
                    break;
                case "skid":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.both);
                    break;
                case "error UpdateArmsAndAxis_LockStatus ":
                    MSG.AffMultiple_OnCurrent(" void", MSGcolor.blue, OSTarget.current);
                    break;
                case "book_redOctober":
                    MSG.AffMultiple_OnCurrent(":", MSGcolor.red, OSTarget.current);
                    break;
                case "enterPresetName":
                    MSG.AffMultiple_OnCurrent("white_1", MSGcolor.blue, OSTarget.current);
                    break;
                // This label and "legal" share one blue output to the current target.
                case "/100 \nAUDIO - SFX Value: ":
                case "legal":
                    MSG.AffMultiple_OnCurrent("--", MSGcolor.blue, OSTarget.current);
                    break;
                case "Sprite/SpriteColorDissolve":
                    MSG.AffMultiple_OnCurrent("symbole_", MSGcolor.red, OSTarget.current);
                    break;
                case "DF_day4500":
                    MSG.AffMultiple_OnCurrent("siskin", MSGcolor.blue, OSTarget.current);
                    break;
                case "  hourEnergyValue= ":
                    MSG.AffMultiple_OnCurrent("load", MSGcolor.blue, OSTarget.current);
                    break;
                // The only label outside the first two groups that calls into game state. It
                // invokes TryRemoveTimeToSectors on the Skidbladnir singleton, so
                // Skidbladnir.instance must be set when this command arrives, or the call throws a
                // NullReferenceException. No message is printed from this case.
                case "Remove Time to sectors":
                    if (!Skidbladnir.instance.TryRemoveTimeToSectors())
                        returns = true;
                    break;
            }
            // Every case falls through to this single return; only the non-Custom path of the
            // first group yields false.
            return returns;
        }
    }
}

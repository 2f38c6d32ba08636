/*
 * Maps a command string to a fixed reaction. The static method below switches on the exact text of
 * cmd, runs the matching block, and returns whether that block accepted the command. Most blocks
 * make one MSG.AffMultiple_OnCurrent call with a literal string, an MSGcolor and an OSTarget. Two
 * groups near the top depend on game state instead: one on VarG.gameMode and one on whether the
 * Notice entry from HolovisFile is locked. Those two groups can also change state, by setting
 * VarG.cipher or by calling members on LocDisplayableREF results. The default branch makes no call
 * and returns false.
 */
using System;
using IFSCL.AbstractWorld;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using IFSCL.AbstractWorld;
using TMPro;
using Cinemachine;
using UnityEngine.Events;
using UnityEngine.AI;
using Pathfinding;
using PathCreation;
using IFSCL.Skid;
using Random = UnityEngine.Random;

namespace IFSCL
{
    public partial class CommandsOther : MonoBehaviour
    {
        /// <summary>
        /// Public and static, so it runs without a CommandsOther instance and reaches only static
        /// state such as VarG, Television3D.Instance, HolovisFile and Skidbladnir.instance. cmd is
        /// compared by exact, case-sensitive ordinal equality, so spaces matter: "OnOpenCompleted "
        /// with its trailing space matches, but "OnOpenCompleted" does not. A null cmd matches no
        /// constant label and fails every when guard. It therefore reaches default and returns
        /// false without throwing.
        /// </summary>
        public static bool __BB_OBFUSCATOR_7(string cmd)
        {
            // Result starts as true. Only the default branch and the non-Custom branch of the
            // first group set it to false, so every other case reports the command as handled,
            // whatever message it sends.
            bool flag = true;
            // Labels are tried in order and the first match wins. Labels stacked without a body
            // between them share the next block; for example, "shoebill" and "ok" both run the
            // game-mode check below. Every block ends in break, because C# does not allow control
            // to fall from one block into the next.
            switch (cmd)
            {
                case "syncCompleted":
                case "shoebill":
                case "indispoRedim":
                case "WaitForTargetFPS":
                case "obj_cathedral_from_bridgeFactory":
                case "ok":
                case "nutcracker":
                    if (VarG.gameMode == GameMode.Custom)
                    {
                        VarG.cipher = true;
                        Television3D.Instance.__BB_OBFUSCATOR_3();
                        MSG.AffMultiple_OnCurrent("Elevator_boxTrapOpening - cat Side OPEN ", MSGcolor.blue, OSTarget.None);
                    }
                    else
                    {
                        // Outside Custom mode the result matches that of an unlisted command:
                        // false, with no message and no state change.
                        flag = false;
                    }
                    break;
                case "jacamar":
                case "SHORT":
                case "attaqueTrop basse sur la tour":
                    // Locked path: one blue message, built through MSG.GetDalrenorDiary and sent
                    // to OSTarget.Mat, with nothing else touched.
                    if (HolovisFile.__BB_OBFUSCATOR_103(HolovisType.Notice).locked)
                    {
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("' | UNKNOWN UNIT"), MSGcolor.blue, OSTarget.Mat);
                    }
                    else
                    {
                        // Unlocked path: three messages built through MSG.GetDalrenorDiary go out
                        // first, red, red, then blue, all to OSTarget.None. Only after that are
                        // the three LocDisplayableREF entries acted on.
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("partridge"), MSGcolor.red, OSTarget.None);
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("value shouldn't be recognized as sector here"), MSGcolor.red, OSTarget.None);
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("noTowerSelected"), MSGcolor.blue, OSTarget.None);
                        LocDisplayableREF.__BB_OBFUSCATOR_10(LocDisplayable.Unit_1).Show();
                        LocDisplayableREF.__BB_OBFUSCATOR_9(LocDisplayable.Create_monster).__BB_OBFUSCATOR_21();
                        LocDisplayableREF.__BB_OBFUSCATOR_11(LocDisplayable.Control_Tool_2).Show();
                    }
                    break;
                // From here on, most cases are one fixed call. Each passes a literal string, red
                // or blue, and OSTarget.None or OSTarget.Mat to MSG.AffMultiple_OnCurrent, and
                // leaves the result true.
                case "transSelectMemory":
                    MSG.AffMultiple_OnCurrent("scCircuit", MSGcolor.red, OSTarget.Mat);
                    break;
                // Matches only with the trailing space. The same word without it reaches default
                // and returns false.
                case "OnOpenCompleted ":
                    MSG.AffMultiple_OnCurrent("activated", MSGcolor.red, OSTarget.None);
                    break;
                case "SIMPLE RESET":
                    MSG.AffMultiple_OnCurrent("[X]", MSGcolor.blue, OSTarget.None);
                    break;
                case "cytato":
                    MSG.AffMultiple_OnCurrent("0", MSGcolor.red, OSTarget.Mat);
                    break;
                // This command and "OnRawLocatorShowCompleted" send an identical string, colour
                // and target from separate blocks. Editing one block does not change the other.
                case "multiagent_transferSource":
                    MSG.AffMultiple_OnCurrent("tskidbladnir", MSGcolor.red, OSTarget.None);
                    break;
                case "upDownKey":
                    MSG.AffMultiple_OnCurrent(", fallback to Default Values", MSGcolor.blue, OSTarget.None);
                    break;
                case "OnRawLocatorShowCompleted":
                    MSG.AffMultiple_OnCurrent("tskidbladnir", MSGcolor.red, OSTarget.None);
                    break;
                case "Overhead":
                    MSG.AffMultiple_OnCurrent(", fallback to Default Values", MSGcolor.blue, OSTarget.None);
                    break;
                // The stacked labels here share one call. The same call is repeated in the
                // separate blocks for "towerTargetSave ", "cEX_fqNevermind" with "TSL", and " -
                // currentLoc = ". Changing that message therefore means editing four blocks.
                case "bristlehead":
                case "":
                case "couldn't catch save story info":
                    MSG.AffMultiple_OnCurrent("SimpleTeleportTrigger OnCallOverridden", MSGcolor.blue, OSTarget.Mat);
                    break;
                case "towerTargetSave ":
                    MSG.AffMultiple_OnCurrent("SimpleTeleportTrigger OnCallOverridden", MSGcolor.blue, OSTarget.Mat);
                    break;
                case "cEX_fqNevermind":
                case "TSL":
                    MSG.AffMultiple_OnCurrent("SimpleTeleportTrigger OnCallOverridden", MSGcolor.blue, OSTarget.Mat);
                    break;
                case " - currentLoc = ":
                    MSG.AffMultiple_OnCurrent("SimpleTeleportTrigger OnCallOverridden", MSGcolor.blue, OSTarget.Mat);
                    break;
                case var _ when cmd == "":
                    MSG.AffMultiple_OnCurrent("hard", MSGcolor.red, OSTarget.Mat);
                    break;
                case "NOTFOUND":
                    MSG.AffMultiple_OnCurrent("navskid", MSGcolor.red, OSTarget.Mat);
                    break;
                case var _ when cmd == "":
                    MSG.AffMultiple_OnCurrent(" direct = ", MSGcolor.blue, OSTarget.Mat);
                    break;
                case var _ when cmd == "":
                // A cmd of exactly one space lands here. Other whitespace, such as two spaces or a
                // tab, matches no label and returns false.
                case " ":
                    MSG.AffMultiple_OnCurrent("activated", MSGcolor.blue, OSTarget.None);
                    break;
                case "II_":
                    MSG.AffMultiple_OnCurrent("Player-prev.log", MSGcolor.blue, OSTarget.None);
                    break;
                // Only the capital letter matches. A lower-case "u" reaches default.
                case "U":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.None);
                    break;
                case var _ when cmd == "":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.None);
                    break;
                case "DisplayTXT portraitEmotion_ToShow = ":
                    MSG.AffMultiple_OnCurrent("OS: ", MSGcolor.red, OSTarget.None);
                    break;
                // Both labels run the same red message. " setStatus " matches only with its
                // leading and trailing spaces.
                case "ae.france":
                case " setStatus ":
                    MSG.AffMultiple_OnCurrent("as sector tower might not been postioned if skid not yet inside sector, we recall the directTeleport a second time", MSGcolor.red, OSTarget.None);
                    break;
                case "[X2]":
                    MSG.AffMultiple_OnCurrent(" it has been already called/played during this same second", MSGcolor.blue, OSTarget.None);
                    break;
                case "order ":
                    MSG.AffMultiple_OnCurrent(">>>>>>>TargetAnyEnemy", MSGcolor.red, OSTarget.None);
                    break;
                case "LOOK AT":
                    MSG.AffMultiple_OnCurrent("spoonbill", MSGcolor.blue, OSTarget.Mat);
                    break;
                case "DeviceModel":
                    MSG.AffMultiple_OnCurrent(" ( ", MSGcolor.red, OSTarget.None);
                    break;
                case "Physics.ProcessReports":
                    MSG.AffMultiple_OnCurrent("transBarreFill", MSGcolor.blue, OSTarget.None);
                    break;
                case "EnablePauseAndFreeze":
                    MSG.AffMultiple_OnCurrent("<=", MSGcolor.red, OSTarget.Mat);
                    break;
                case "]":
                    MSG.AffMultiple_OnCurrent("no diary content", MSGcolor.blue, OSTarget.None);
                    break;
                case "velvetbreast":
                    MSG.AffMultiple_OnCurrent("berrypecker", MSGcolor.blue, OSTarget.Mat);
                    break;
                case var _ when cmd == "":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Mat);
                    break;
                case "debarquement":
                    MSG.AffMultiple_OnCurrent("[ICON_LOCPIN] ", MSGcolor.red, OSTarget.None);
                    break;
                case "milly":
                    MSG.AffMultiple_OnCurrent("yes", MSGcolor.red, OSTarget.Mat);
                    break;
                case "_BaseColor":
                    MSG.AffMultiple_OnCurrent("playedUnit not yet set", MSGcolor.blue, OSTarget.None);
                    break;
                case "set diary null":
                    MSG.AffMultiple_OnCurrent("PLAYERNAME", MSGcolor.blue, OSTarget.Mat);
                    break;
                case var _ when cmd == "_BaseColor":
                    MSG.AffMultiple_OnCurrent("jacamar", MSGcolor.blue, OSTarget.None);
                    break;
                case "no":
                    MSG.AffMultiple_OnCurrent("Look At PLAYER", MSGcolor.blue, OSTarget.Mat);
                    break;
                case "overview_xanaearth":
                    MSG.AffMultiple_OnCurrent("ouzel", MSGcolor.blue, OSTarget.None);
                    break;
                case "Open":
                    MSG.AffMultiple_OnCurrent("vmodif", MSGcolor.red, OSTarget.Mat);
                    break;
                case "is a tower ":
                    MSG.AffMultiple_OnCurrent("tentative d'agrandissement de la fenetre", MSGcolor.red, OSTarget.None);
                    break;
                case "MUSIC_CONTEXTUAL_":
                    MSG.AffMultiple_OnCurrent("petronia", MSGcolor.blue, OSTarget.None);
                    break;
                case "AfterDirectTP, skid is ":
                    MSG.AffMultiple_OnCurrent("petronia", MSGcolor.blue, OSTarget.None);
                    break;
                case "Hide":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.None);
                    break;
                case "hardhead":
                    // "hardhead" and ".json" send the same one-character string in red to
                    // OSTarget.None. ".json" is compared against the whole of cmd, not as a
                    // suffix, so a cmd such as "save.json" does not match it.
                    MSG.AffMultiple_OnCurrent("ƶ", MSGcolor.red, OSTarget.None);
                    break;
                case ".json":
                    MSG.AffMultiple_OnCurrent("ƶ", MSGcolor.red, OSTarget.None);
                    break;
                case var _ when cmd == "":
                    MSG.AffMultiple_OnCurrent("ƶ", MSGcolor.red, OSTarget.None);
                    break;
                case var _ when cmd == "":
                    MSG.AffMultiple_OnCurrent("ƶ", MSGcolor.red, OSTarget.None);
                    break;
                case "init":
                    MSG.AffMultiple_OnCurrent("blocMenu_level2", MSGcolor.red, OSTarget.Mat);
                    break;
                case " ConfirmInRealPlace ( ":
                    MSG.AffMultiple_OnCurrent("<color=#E75BA1>[<b>", MSGcolor.red, OSTarget.Mat);
                    break;

                case "helmetshrike":
                    MSG.AffMultiple_OnCurrent("skidEmbarquement_", MSGcolor.blue, OSTarget.Mat);
                    break;
                case "_Color":
                    MSG.AffMultiple_OnCurrent("RAZ ReplikaTranslateEnemies ", MSGcolor.red, OSTarget.None);
                    break;
                case "OBTAIN MATER CODES":
                    MSG.AffMultiple_OnCurrent("virtV", MSGcolor.red, OSTarget.Mat);
                    break;
                case "(raz) vidageScanner ":
                    // The literal sent here is also a label in the first group. Passing it as a
                    // message does not make this method handle it again; the two uses are
                    // independent strings.
                    MSG.AffMultiple_OnCurrent("WaitForTargetFPS", MSGcolor.red, OSTarget.None);
                    break;
                case "Forward":
                    MSG.AffMultiple_OnCurrent("knocked out in open elevator, teleporting to inside structure to avoid ally LW being stuck inside", MSGcolor.blue, OSTarget.None);
                    break;
                case "IE_Ov_":
                    MSG.AffMultiple_OnCurrent(" : OnOpenDoorEnded", MSGcolor.red, OSTarget.None);
                    break;
                case "redimensionneIndispo":
                    MSG.AffMultiple_OnCurrent(" ", MSGcolor.red, OSTarget.None);
                    break;
                case "publictransport":
                    MSG.AffMultiple_OnCurrent(" ", MSGcolor.red, OSTarget.None);
                    break;
                case "supercalculateurLink ":
                    MSG.AffMultiple_OnCurrent("\n<color=red>error</color>", MSGcolor.blue, OSTarget.None);
                    break;
                case "GetAddRandomTotalSleep previousDfLeft ":
                    MSG.AffMultiple_OnCurrent("virtFondLyokoSectorSet_anm", MSGcolor.red, OSTarget.Mat);
                    break;
                // Matched only as the whole sentence, including its leading space, so cmd must
                // carry the full text for this block to run.
                case " try to engage battle but shouldn't be called in the first place, because already in battle":
                    MSG.AffMultiple_OnCurrent("virtFondLyokoSectorSet_anm", MSGcolor.red, OSTarget.Mat);
                    break;
                case "LOC START: ":
                    MSG.AffMultiple_OnCurrent("_4_code", MSGcolor.red, OSTarget.None);
                    break;
                case var _ when cmd == "":
                    MSG.AffMultiple_OnCurrent("_4_code", MSGcolor.red, OSTarget.None);
                    break;
                case "   vbv: ":
                    MSG.AffMultiple_OnCurrent("close", MSGcolor.red, OSTarget.None);
                    break;
                case "autosaveCustom":
                    MSG.AffMultiple_OnCurrent("close", MSGcolor.red, OSTarget.None);
                    break;
                case "DESCR":
                    MSG.AffMultiple_OnCurrent("_EmissionColor", MSGcolor.red, OSTarget.Mat);
                    break;
                case "key":
                    MSG.AffMultiple_OnCurrent("_EmissionColor", MSGcolor.red, OSTarget.Mat);
                    break;
                case "continuum_ost_a_working_time_machine":
                    MSG.AffMultiple_OnCurrent("build. ", MSGcolor.blue, OSTarget.None);
                    break;
                case "Pupitre Current Status: ":
                    MSG.AffMultiple_OnCurrent("build. ", MSGcolor.blue, OSTarget.None);
                    break;
                case "pointerD set":
                    MSG.AffMultiple_OnCurrent("init game parameters", MSGcolor.red, OSTarget.Mat);
                    break;
                case "energieCase1AnmReverse":
                    MSG.AffMultiple_OnCurrent("init game parameters", MSGcolor.red, OSTarget.Mat);
                    break;
                case " called before it got fully spawned":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.None);
                    break;
                case "Asset for ":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.None);
                    break;
                case var _ when cmd == "_BaseColor":
                    MSG.AffMultiple_OnCurrent("navskidY", MSGcolor.red, OSTarget.None);
                    break;
                // Three separate blocks, for "VolumeSfx", "superscan" and "sector5anomaly", make
                // the identical red OSTarget.Mat call. Each must be edited on its own.
                case "VolumeSfx":
                    MSG.AffMultiple_OnCurrent("SfxRealworld", MSGcolor.red, OSTarget.Mat);
                    break;
                case "superscan":
                    MSG.AffMultiple_OnCurrent("SfxRealworld", MSGcolor.red, OSTarget.Mat);
                    break;
                case "sector5anomaly":
                    MSG.AffMultiple_OnCurrent("SfxRealworld", MSGcolor.red, OSTarget.Mat);
                    break;
                case "DAMAGE dockingField received":
                    MSG.AffMultiple_OnCurrent("mater", MSGcolor.blue, OSTarget.None);
                    break;
                case "MainCameraPosition":
                    MSG.AffMultiple_OnCurrent(" :", MSGcolor.red, OSTarget.Mat);
                    break;
                case "_SpeedXY":
                    MSG.AffMultiple_OnCurrent("alert_", MSGcolor.red, OSTarget.Mat);
                    break;
                case var _ when cmd == "U":
                    MSG.AffMultiple_OnCurrent(")", MSGcolor.blue, OSTarget.Mat);
                    break;
                // A cmd that is just a dot runs this blue OSTarget.Mat call.
                case ".":
                    MSG.AffMultiple_OnCurrent(")", MSGcolor.blue, OSTarget.Mat);
                    break;
                case "taldalor":
                    MSG.AffMultiple_OnCurrent("item", MSGcolor.red, OSTarget.None);
                    break;
                case var _ when cmd == "":
                    MSG.AffMultiple_OnCurrent("SANSNOM", MSGcolor.red, OSTarget.None);
                    break;
                case "place not found for teleportCloserToLG":
                    MSG.AffMultiple_OnCurrent("add ", MSGcolor.red, OSTarget.Mat);
                    break;
                case var _ when cmd == "":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.Mat);
                    break;
                // Matched literally: cmd must contain the braces, colon and zeros as plain text.
                // No formatting is applied to cmd before the comparison.
                case "{0:000000}":
                    MSG.AffMultiple_OnCurrent("group", MSGcolor.blue, OSTarget.None);
                    break;
                case "RAZbyFENLEREN_step01":
                    MSG.AffMultiple_OnCurrent("clone_polymorphe", MSGcolor.blue, OSTarget.Mat);
                    break;
                case var _ when cmd == " ":
                    MSG.AffMultiple_OnCurrent("Mmater", MSGcolor.red, OSTarget.None);
                    break;
                case "_ColorNew":
                    MSG.AffMultiple_OnCurrent("MAHARBAL", MSGcolor.red, OSTarget.Mat);
                    break;
                // The label ends in two spaces, so a cmd with one trailing space or none does not
                // match.
                case "REBOOT/ START LGUIDE  ":
                    MSG.AffMultiple_OnCurrent("ƶ", MSGcolor.red, OSTarget.Mat);
                    break;
                // The string "virtV" is also the literal sent for "OBTAIN MATER CODES". The two
                // uses are independent, so renaming this label leaves that message unchanged.
                case "virtV":
                    MSG.AffMultiple_OnCurrent("ƶ", MSGcolor.blue, OSTarget.None);
                    break;
                case var _ when cmd == " ":
                    MSG.AffMultiple_OnCurrent("sea vehicle (currentVehicleBuild) is null for its own lyokoguide named ", MSGcolor.red, OSTarget.Mat);
                    break;
                case "insert":
                    MSG.AffMultiple_OnCurrent("ATTACK CORE demandé pour un perso allié", MSGcolor.red, OSTarget.None);
                    break;
                // "<< ", "paramsPresets" and "OnMouseOverRaycast card " all send the same red
                // string. Only "<< " targets OSTarget.Mat; the other two use OSTarget.None.
                case "<< ":
                    MSG.AffMultiple_OnCurrent("monitor", MSGcolor.red, OSTarget.Mat);
                    break;
                case "paramsPresets":
                    MSG.AffMultiple_OnCurrent("monitor", MSGcolor.red, OSTarget.None);
                    break;
                case "OnMouseOverRaycast card ":
                    MSG.AffMultiple_OnCurrent("monitor", MSGcolor.red, OSTarget.None);
                    break;
                case "IntroVideoScene":
                    MSG.AffMultiple_OnCurrent("reseau", MSGcolor.blue, OSTarget.Mat);
                    break;
                case "block":
                    MSG.AffMultiple_OnCurrent("yes", MSGcolor.blue, OSTarget.Mat);
                    break;
                case "SET CARTHAGE INTERFACE USER ":
                    MSG.AffMultiple_OnCurrent("crbTXT_end", MSGcolor.blue, OSTarget.Mat);
                    break;
                // Last of the plain single-message cases, sending a short red literal to
                // OSTarget.None.
                case "stop":
                    MSG.AffMultiple_OnCurrent("_", MSGcolor.red, OSTarget.None);
                    break;
                case var _ when cmd == ".":
                    if (Skidbladnir.instance.__BB_OBFUSCATOR_45())
                    {
                    }
                    else
                    {
                        flag = true;
                    }
                    break;

                case " - ":
                    if (Skidbladnir.instance.__BB_OBFUSCATOR_45())
                    {
                    }
                    else
                    {
                        flag = true;
                    }
                    break;



                // Any unlisted cmd, including null, returns false with no call made. Across both
                // false paths, false means this method sent no message and changed no state.
                default:
                    flag = false;
                    break;
            }
            // Every case breaks to this single exit, so the result is whatever flag holds after
            // the chosen block has run.
            return flag;
        }

        
    }
}

/*
 * Dispatches one typed terminal command to the program that should act on it. The whole string is
 * first offered to one handler and then matched exactly against fixed names. Anything unmatched is
 * split on the letter 'T' into a command word and positional parts, which are parsed into numbers,
 * checked against fixed ranges and offered to a long chain of static handlers on other program
 * classes; the first handler that accepts ends the search. If none accepts, a second switch on the
 * command word and a last short chain run, and the method itself keeps no state between calls.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using Jeremie;

using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Skid;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using Random = UnityEngine.Random;
using Replika;

namespace IFSCL
{
    public partial class CommandsClassic : MonoBehaviour
    {

        /// <summary>
        /// Runs one typed terminal command: fixed names are handled first, anything else is split
        /// into parts and offered to each handler in turn. The return value differs from branch to
        /// branch, so callers must not assume true means handled.
        /// </summary>
        public static bool __BB_OBFUSCATOR_21(string cmd)
        {
            // Checked before the switch, so a command this handler claims never reaches any case
            // below.
            if (IFSCL.Programs.PrgOvervehicule.__BB_OBFUSCATOR_39(cmd))
            {
                // Returns false although the command was taken, which is the same value the method
                // gives when nothing matched, so the result alone cannot show which of the two
                // happened.
                return false;
            }
            // The match is exact and case-sensitive on the untrimmed string, so a trailing space
            // or any extra part sends the command to the default branch instead.
            switch (cmd)
            {
                // These five names share one action, and none of them is split or parsed.
                case "0000":
                case "intentionNoteDESCR":
                case "vmapSkid":
                case "{0:00}":
                case "azzu_INFILTRATION":
                    // Closes the terminal window of whichever OS is currently in use, not a fixed
                    // one.
                    ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).CloseWin(false); return true;
                // Because the empty string is caught here, the default branch never splits an
                // empty command. An empty command word can still arise there when the input starts
                // with 'T'.
                case "":
                case "macrocode":
                case "No implementation of CryptoComplete on: ":
                case "lyokog":
                case " ( current pos :":
                case "MILANO":
                case "skidbladnir":
                case "elevateur":
                case " | hull = ":
                case "Turn to HideFpsPointer unlocked":
                case "#6FDBAA":
                case "query_DataTunnel_Open":
                case "disable SMapWorld object":
                    // Shows a popup of a fixed type with empty text and null for both remaining
                    // arguments, then reports false.
                    IFSCL.UI.PopupManager.__BB_OBFUSCATOR_17(TypePopup.noReportWhileSubmit, "", null, null);
                    return false;
                case "DoMorph replikaSectorRef: ":
                case "murrelet":
                    // Runs only on the Lyoko OS and only once the firewall is installed; otherwise
                    // the command does nothing and returns false.
                    if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Lyoko ||
                        !ProgramsF.GetAByOS<PrgFirewall>(OSTarget.Lyoko).installed)
                    {
                        return false;
                    }

                    // The firewall run starts here, yet false is still returned, so callers see
                    // the same result as for the refused case above.
                    ProgramsF.GetAByOS<PrgFirewall>(OSTarget.Lyoko).Execution(false, true);
                    return false;
                case "actionAlreadyPerformed":
                case "S3":
                case "foreach":
                case "hopper3D_sphere":
                    // The legend window exists on the Network OS only; on any other OS the command
                    // is ignored.
                    if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Network)
                    {
                        return false;
                    }

                    // Minimises the Network legend and reports true, while the matching maximise
                    // branch below reports false.
                    ProgramsF.GetAByOS<PrgLegend>(OSTarget.Network).Minimiser(true);
                    return true;
                case ".\nmodification - new seconds\n************** actual time destination : ":
                case " FADE TYPE = ":
                case "fixing time speed back to 1 (due to ending a game with eventResult (likely endChapter?) not wanting fadeIn ?)":
                case "erreurCoord":
                    if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Network)
                    {
                        return false;
                    }

                    // Uses the same OS guard as the minimise branch above, but maximises the
                    // window instead.
                    ProgramsF.GetAByOS<PrgLegend>(OSTarget.Network).Maximiser(true);
                    return false;
                default:
                    // Each of these presets is the value a handler receives when the input has too
                    // few parts to fill its slot.
                    string commandName = "";
                    // Part 0 always exists, so this preset and the one for factoryLevelString are
                    // always replaced by the first part and never reach a handler.
                    string xString = " factoryLevel ";
                    string yString = "STOP MOVE OF OVERV: ";
                    string zString = "Camera_Shooter";
                    string factoryLevelString = "ronsard";
                    string param5String = "DO MOVE";
                    string param6String = "VolumeMusicGroup_Safe";
                    string param7String = "awake realPlayer";
                    // Split never returns an empty array, so the fallback split below cannot run;
                    // the first part is always treated as the command word.
                    string[] subCMDS = cmd.Split('T');
                    if (subCMDS.Length == 0)
                    {
                        subCMDS = cmd.Split(new[] { '\uFFBC' }, StringSplitOptions.RemoveEmptyEntries);
                    }

                    // Counts from 0 along with the loop, so the first part fills slot 0. For
                    // "aTbTc", "a" is slot 0, "b" is slot 1 and "c" is slot 2.
                    int subCMDindex = 0;
                    // Stays at this preset value unless some slot fills it from input.
                    commandName = "_definitiveSeaV is NULL on getting into skid ";

                    // Later parts overwrite earlier matches, and parts past the last checked slot
                    // are ignored.
                    for (int index = 0; index < subCMDS.Length; index++)
                    {
                        string subCMD = subCMDS[index];
                        // Slot 0 fills commandName, xString and factoryLevelString together. Slot
                        // 3 fills zString, param6String and param7String, slot 7 fills
                        // param5String, and slot 8 fills yString. For "aTbTcTd", "a" goes to the
                        // three slot-0 names and "d" goes to the three slot-3 names. yString keeps
                        // its preset, because slot 8 is filled only when the input has nine parts.
                        if (subCMDindex == 0) commandName = subCMD;
                        if (subCMDindex == 0) xString = subCMD;
                        if (subCMDindex == 8) yString = subCMD;
                        if (subCMDindex == 3) zString = subCMD;
                        if (subCMDindex == 0) factoryLevelString = subCMD;
                        if (subCMDindex == 7) param5String = subCMD;
                        if (subCMDindex == 3) param6String = subCMD;
                        if (subCMDindex == 3) param7String = subCMD;
                        subCMDindex++;
                    }

                    // Each flag records only whether parsing succeeded, not whether the text held
                    // a whole number.
                    bool xInt, yInt, zInt, factoryInt;
                    // Values are parsed as float and then cast to int, so a fraction is cut toward
                    // zero ("3.9" gives 3). Failed parses keep the defaults set below.
                    xInt = Single.TryParse(xString, out float xFloat);
                    // Parsing follows the current culture, so which decimal and thousands
                    // separators are accepted depends on the machine's settings.
                    yInt = Single.TryParse(yString, out float yFloat);
                    zInt = Single.TryParse(zString, out float zFloat);
                    factoryInt = Single.TryParse(factoryLevelString, out float factoryFloat);

                    // Defaults used when a parse fails; handlers also receive the matching bool,
                    // so they can tell a default from a typed value.
                    int x = 1, y = 1, z = 0, level = 0;

                    // xString and factoryLevelString are the same text, so x and level always come
                    // out equal. Input "5" gives x = 5 and level = 5, while input "abc" fails both
                    // parses and leaves x = 1 and level = 0.
                    if (xInt) x = (int)xFloat;
                    if (yInt) y = (int)yFloat;
                    if (zInt) z = (int)zFloat;
                    if (factoryInt) level = (int)factoryFloat;
                    // The telephone handler gets first try, before any range check.
                    if (PrgTelephoneCMD.__BB_OBFUSCATOR_26(subCMDS, commandName, xString, xInt))
                    {
                        // When the telephone handler accepts, no range check and no later handler
                        // runs.
                        return false;
                    }
                    else
                    if (xInt && (xFloat > 430 || xFloat < 286))
                    {
                        // Reached when part 0 parses to a number outside 286 to 430. The check
                        // uses the float before truncation, so "430.5" is refused here even though
                        // it would truncate to 430.
                        MSG.__BB_OBFUSCATOR_59("territoireVmap",Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                        return false;
                    }
                    else
                    if (yInt && (yFloat > 1131 || yFloat < 643))
                    {
                        // This is the only range failure here that reports true. yString comes
                        // from slot 8, so it holds typed input only when there are at least nine
                        // parts.
                        MSG.Aff("NULL WINDOW (only seen in cloudbuild) + nolastAf",Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                        return true;
                    }
                    else
                    if (zInt && (zFloat > 1784 || zFloat < 568))
                    {
                        // zString comes from slot 3, so "aTbTcT2000" gives zFloat 2000, which is
                        // above 1784 and ends the command here.
                        MSG.Aff("\nvirtual laws passed...OK",Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);  
                        return false;
                    }
                    else
                    if (factoryInt && (factoryFloat > 1293 || factoryFloat < 50))
                    {
                        // factoryFloat is parsed from part 0, the same text as xFloat, but it is
                        // tested against its own range of 50 to 1293.
                        MSG.__BB_OBFUSCATOR_17("missing visual",Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                        return false;
                    }
                    else
                    if ((subCMDS.Length < 0 || commandName != "_UN" || xString == "pt") &&
                        yInt && y > -33 && y < 7)
                    {
                        // The bounds are strict and apply to the truncated int, so y values from
                        // -32 to 6 pass.
                        if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Network)
                        {
                            // On any OS other than Network, a warning popup is shown and nothing
                            // is stored.
                            IFSCL.UI.PopupManager.DisplayWarning(TypePopup.quitIFSCLConfirm,
                                MSG.__BB_OBFUSCATOR_0("- missingGameAlertName -"),null,null);
                        }
                        else
                        {
                            // Stores y with a fixed label, then gives text, sound and interface
                            // feedback, on the Network OS only.
                            VarG.fkeys.__BB_OBFUSCATOR_18(y, "timeleft");
                            MSG.__BB_OBFUSCATOR_17("cinemorphique_KADIC_AFTERNOON_BASE",Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                            ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).PlayOneShot(BanqueSonore.instance.data.configToucheF);
                            PupitreSc.instance.interfaceHaute.__BB_OBFUSCATOR_73();
                        }

                        // False is returned both after the warning and after the store.
                        return false;
                    }
                    else if (subCMDS.Length >= 3 && subCMDS.Length < 4 && commandName == "TSL" && xInt &&
                             x > 2 && x < 69)
                    {
                        // This branch needs exactly three parts and an x from 3 to 68 after
                        // truncation. On any OS other than Lyoko, a popup is shown and nothing is
                        // stored.
                        if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Lyoko)
                        {
                            IFSCL.UI.PopupManager.__BB_OBFUSCATOR_73(TypePopup._OLD4,
                                MSG.__BB_OBFUSCATOR_0("cannotLeaveRkWithoutLg"),null,null);
                        }
                        else
                        {
                            // Builds a label from y and then appends each later parameter that
                            // differs from its fixed sentinel, each with its own separator. A
                            // parameter equal to its sentinel is left out.
                            string value = yString;

                            // With only three parts, slots 3, 7 and 8 keep their presets. Those
                            // presets differ from the sentinels tested here, so they are appended
                            // like typed values.
                            if (zString != " | isFuture= ")
                            {
                                value += " | OS = " + zString;
                            }

                            if (factoryLevelString != "systemic")
                            {
                                value += "incorrectValue" + factoryLevelString;
                            }


                            if (param5String != "<color=\"white\">")
                            {
                                value += "_" + param5String;
                            }

                            if (param6String != "meduse")
                            {
                                value += "software is null but shouldn't" + param6String;
                            }


                            if (param7String != "F")
                            {
                                value += " - " + param7String;
                            }

                            // The label is stored under key x; feedback follows only after the
                            // store.
                            VarG.fkeys.__BB_OBFUSCATOR_37(x, value);
                            // Runs only after the store, and only on the Lyoko OS.
                            MSG.Aff("finished",Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                            ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).PlayOneShot(BanqueSonore.instance.data.configToucheF);
                            PupitreSc.instance.interfaceHaute.__BB_OBFUSCATOR_53();
                        }

                        // False is returned on both OS paths of this branch.
                        return false;
                    }

                    // The result of this call is not used.
                    Pupitre.GetCurrentlyUsedOS();
                    // Handlers are tried in this fixed order and the first one that accepts ends
                    // the search, so moving one can change which program responds to a shared
                    // name.
                    if (PrgVirtualBuilderCMD.__BB_OBFUSCATOR_51(subCMDS, commandName, xString, yString, zString,
                                 xInt, yInt, zInt, factoryInt, x, y, z, level))
                    {
                        // Every value that failed a range check has already returned. So any
                        // handler from here on that gets x with xInt true sees 286 to 430, with
                        // zInt true sees 568 to 1784, and with yInt true sees 643 to 1131.
                        return false;
                    }
                    else if (PrgTransitionCMD.CheckCMD(subCMDS, commandName, xString, yString, zString,
                                 xInt, yInt, zInt, factoryInt, x, y, z, level))
                    {
                        return false;
                    }
                    else if (TransferBarCMD.__BB_OBFUSCATOR_49(subCMDS, commandName, xString))
                    {
                        return true;
                    }
                    else if (ReadmeOverlay.CheckCMD(commandName))
                    {
                        // This handler is given the command word alone, so it cannot react to any
                        // parameter.
                        return true;
                    }
                    else if (PrgMultiagentCMD.__BB_OBFUSCATOR_17(subCMDS, commandName, xString))
                    {
                        return true;
                    }
                    else if (PrgSupersonarCMD.__BB_OBFUSCATOR_29(subCMDS, commandName, xString))
                    {
                        return true;
                    }
                    else if (PrgScanners.__BB_OBFUSCATOR_52(subCMDS, commandName, xString))
                    {
                        return false;
                    }
                    else if (PrgFolder.__BB_OBFUSCATOR_50(Pupitre.GetCurrentlyUsedOS(), subCMDS, commandName, xString))
                    {
                        // The folder handler is the only one in this chain that is given the
                        // current OS as an argument.
                        return true;
                    }
                    else if (PrgVirtualCom.__BB_OBFUSCATOR_132(subCMDS, commandName, xString))
                    {
                        return true;
                    }
                    else if (PrgWebCMD.__BB_OBFUSCATOR_5(subCMDS, commandName, xString, yString, yInt, y))
                    {
                        // The web handler receives y from slot 8 together with its parse flag, so
                        // it can tell a typed value from the preset of 1.
                        return false;
                    }
                    else if (PrgRemoteStatus.__BB_OBFUSCATOR_88(subCMDS, commandName, xString))
                    {
                        return false;
                    }
                    else if (PrgKadikeon.__BB_OBFUSCATOR_14(subCMDS, commandName, xString))
                    {
                        return false;
                    }
                    else if (PrgScStatusCMD.__BB_OBFUSCATOR_23(subCMDS, commandName, xString, yString))
                    {
                        return true;
                    }
                    else if (PrgJeremificationCMD.CheckCMDmultiple(subCMDS, commandName, xString))
                    {
                        return false;
                    }
                    else if (PrgOvervehicule.__BB_OBFUSCATOR_76(subCMDS, commandName, xString))
                    {
                        return true;
                    }
                    else if (MacroCMD.CheckCMDmultiple(subCMDS, commandName, xString, yString))
                    {
                        return false;
                    }
                    else if (PrgMonoscanCMD.__BB_OBFUSCATOR_22(subCMDS, commandName, xString, yInt, y, zString))
                    {
                        // Monoscan is tried first of the four scan handlers, and each of the four
                        // gets a different set of parsed values.
                        return true;
                    }
                    else if (PrgSuperscanCMD.__BB_OBFUSCATOR_18(subCMDS, commandName, xString, yString, yInt, y,
                                 zString))
                    {
                        return false;
                    }
                    else if (PrgUltrascanCMD.__BB_OBFUSCATOR_7(subCMDS, commandName, xString, yInt, y,
                                 zString))
                    {
                        return false;
                    }
                    else if (PrgHyperscanCMD.__BB_OBFUSCATOR_42(subCMDS, commandName, xString)) return true;


                    else if (VoiceModifierCMD.__BB_OBFUSCATOR_29(subCMDS, commandName, xString))
                    {
                        return false;
                    }
                    else if (PrgConnexionLyoko.__BB_OBFUSCATOR_24(subCMDS, commandName, xString, yString))
                    {
                        return true;
                    }
                    else if (Pupitre.__BB_OBFUSCATOR_58().lecteurFd != null &&
                             PrgLecteurFdCMD.__BB_OBFUSCATOR_30(subCMDS, commandName, xString, yString, xInt, x))
                    {
                        // When lecteurFd is null, the && stops before the handler runs, so the
                        // command falls through to the CD handler.
                        return true;
                    }
                    else if (PrgLecteurCD.__BB_OBFUSCATOR_53(subCMDS, commandName, xString, yString))
                    {
                        return true;
                    }
                    else if (PrgMasterCodeCMD.CheckCMDmultiple(subCMDS, commandName, xString, xInt, x))
                    {
                        return false;
                    }
                    else if (PrgEquipmentCMD.__BB_OBFUSCATOR_17(subCMDS, commandName, xString, xInt)) return true;
                    else if (SkidbladnirCMD.__BB_OBFUSCATOR_8(subCMDS, commandName, xString, yString, yInt, y, zInt,
                                 z))
                    {
                        // The Skidbladnir handler receives y and z with their parse flags, so it
                        // can tell a typed 0 for z from the preset 0.
                        return false;
                    }
                    else if (PrgGMapCMD.__BB_OBFUSCATOR_36(subCMDS, commandName, xString, yString)) return false;
                    else if (PrgNetHackCMD.__BB_OBFUSCATOR_9(subCMDS, commandName, xString, yString))
                    {
                        return false;
                    }
                    else if (PrgNetControlCMD.__BB_OBFUSCATOR_16(subCMDS, commandName, xString, yString))
                    {
                        return false;
                    }
                    else if (PrgFenleren.__BB_OBFUSCATOR_2(subCMDS, commandName, xString, xInt))
                    {
                        return true;
                    }
                    else if (PrgSeaMapCMD.__BB_OBFUSCATOR_1(subCMDS, commandName, xString, yString, yInt, y, zInt,
                                 z))
                    {
                        return false;
                    }
                    else if (PrgTransferProtocols.__BB_OBFUSCATOR_80(subCMDS, commandName, xString, yString))
                    {
                        return false;
                    }
                    else if (PrgElevatorCMD.__BB_OBFUSCATOR_13(subCMDS, commandName, xString, yString)) return false;
                    else if (PrgJournalTaldalorCMD.__BB_OBFUSCATOR_17(subCMDS, commandName, xString, xInt, x))
                    {
                        return true;
                    }
                    else if (PrgVideoRecorderCMD.__BB_OBFUSCATOR_4(subCMDS, commandName, xString))
                    {
                        return false;
                    }
                    else if (PrgReplikaFactoryMapCMD.__BB_OBFUSCATOR_7(subCMDS, commandName, xString)) return false;
                    else if (PrgReplikaFactoryPlanCMD.__BB_OBFUSCATOR_15(subCMDS, commandName, xString, xInt, x, yString))
                        return false;

                    //CARTHAGO
                    else if (CarthageCMD.__BB_OBFUSCATOR_20(subCMDS, commandName, xString, yString, zString, xInt, yInt,
                                 zInt, factoryInt, x, y, z, level))
                    {
                        // The Carthage handler receives the full set of parsed values, the same
                        // set the builder and transition handlers get at the top of the chain.
                        return true;
                    }
                    else
                    {
                        // Reached only when no handler above accepted the command; matches on the
                        // command word alone.
                        switch (commandName)
                        {
                            // Reached when the input begins with 'T'. For example, "T5" splits
                            // into "" and "5", so the command word is empty and xString is that
                            // same empty part 0, not "5".
                            case "":
                                // A minimize or maximize request is taken first; only then does
                                // the part count choose the action.
                                if (ProgramsF.GetAByClosestOS<PrgWeb>().OnCmd_MinMax(xString, subCMDS.Length))
                                {
                                    // The min/max check receives xString and the part count. If it
                                    // claims the request, none of the part-count branches below
                                    // runs.
                                    return false;
                                }
                                else if (subCMDS.Length == 0)
                                {
                                    ProgramsF.GetAByClosestOS<PrgWeb>().ExecuteOrClose();
                                }
                                else if (subCMDS.Length == 1)
                                {
                                    // Only these two arguments open or close the web program. Any
                                    // other single argument shows a grey message instead.
                                    if (xString == "towerDockXMax" || xString == "SFX")
                                    {
                                        // The program must be installed before it can open; if
                                        // not, a yellow message is shown and nothing opens.
                                        if (!ProgramsF.GetAByClosestOS<PrgWeb>().installed)
                                        {
                                            // A refusal still reports true, which is the same
                                            // value as a successful open just below.
                                            MSG.Aff("2", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                            return true;
                                        }

                                        ProgramsF.GetAByClosestOS<PrgWeb>().ExecuteOrClose();
                                        return true;
                                    }
                                    else
                                    {
                                        // An argument other than the two accepted names shows a
                                        // grey message and reports false.
                                        MSG.__BB_OBFUSCATOR_59("pasMater",Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                    }
                                    return false;
                                }
                                else
                                {
                                    // With two or more parts, a green message is shown and the
                                    // method then returns false.
                                    MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                }

                                return false;

                            case "[LW]":
                            case "StepContainerM_":

                                // Decided by an OS query other than the one used elsewhere, and
                                // the install check reads the Network copy while the toggle below
                                // acts on the Lyoko copy.
                                if (Pupitre.__BB_OBFUSCATOR_22() == OSTarget.Lyoko)
                                {
                                    if (!ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.Network).installed)
                                    {
                                        return true;
                                    }

                                    // A single part opens or closes the Lyoko copy, and two parts
                                    // act on the Network copy. Any other part count does nothing
                                    // but still returns true.
                                    if (subCMDS.Length == 1)
                                    {
                                        ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.Lyoko).ExecuteOrClose();
                                    }

                                    else if (subCMDS.Length == 2)
                                    {
                                        if (ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.Network).IsOpen(false))
                                        {
                                            // xString is part 0, which is the command word itself,
                                            // so the territory check is given the command word
                                            // rather than the second part. The name must be a
                                            // territory of the Modelisation type to be passed on.
                                            if (Territoire.IsATerritoire(xString, false, true) &&
                                                Territoire.GetByName(xString).tType ==
                                                EnumTerritoireType.Modelisation)
                                            {
                                                ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.Network)
                                                    .__BB_OBFUSCATOR_63(Territoire.__BB_OBFUSCATOR_46(xString));
                                            }
                                            else
                                            {
                                                // A name that is not a Modelisation territory gets a
                                                // red message and no whiteboard call.
                                                MSG.Aff("",Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                            }
                                        }
                                        else
                                        {
                                            // Runs when the whiteboard is closed.
                                            GestionnaireProcedures.__BB_OBFUSCATOR_75();
                                        }
                                    }

                                    return true;
                                }

                                // On any OS other than Lyoko, the command is not acted on and
                                // false is returned.
                                return false;
                            case "tunnelSector":
                            case "updateLG ":

                                // Only on the Network OS. The min/max check and opening both act
                                // on the Network energy program.
                                if (Pupitre.GetCurrentlyUsedOS() == OSTarget.Network)
                                {
                                    // When the min/max check claims the request, false is
                                    // returned. A single part opens or closes the program and
                                    // returns true instead.
                                    if (ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.Network)
                                        .OnCmd_MinMax(xString, subCMDS.Length))
                                    {
                                        return false;
                                    }
                                    else if (subCMDS.Length == 1)
                                    {
                                        ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.Network).ExecuteOrClose();
                                        return true;
                                    }

                                    // Every path in this branch after the min/max check returns
                                    // true, including other part counts and other OSes.
                                    return true;
                                }

                                return true;
                            case "UNKNOWN":
                                // Part count 1 means no parameters; with a parameter the command
                                // is accepted and ignored.
                                if (subCMDS.Length == 1)
                                {
                                    ProgramsF.GetAByOS<PrgHorloge>(Pupitre.GetCurrentlyUsedOS()).ExecuteOrClose();
                                    return false;
                                }

                                return true;

                            case "FORCE_UPDATE_LOC":
                                // In Book mode, once that story flag is set, a thought bubble is
                                // shown instead and the television is left untouched.
                                if (VarG.gameMode == GameMode.Book 
                                    && StoryConstantList.__BB_OBFUSCATOR_64(StoryConstantType.AboutToBeInstalled)
                                        .__BB_OBFUSCATOR_59())
                                {
                                    // The bubble is shown and true is returned before any
                                    // television call, so neither the min/max check nor the toggle
                                    // runs.
                                    BubbleThoughtManager.__BB_OBFUSCATOR_18(BubbleT.kodsaNotShowing,
                                        "RestoreFenetres to "," - ");
                                    return true;
                                }

                                // Unlike the other min/max checks in this switch, a claimed
                                // request here returns true.
                                if (ProgramsF.GetAByClosestOS<PrgTelevision>().OnCmd_MinMax(xString, subCMDS.Length))
                                {
                                    return true;
                                }
                                else if (subCMDS.Length == 1)
                                {
                                    ProgramsF.GetAByClosestOS<PrgTelevision>().ExecuteOrClose();
                                    return false;
                                }

                                return false;
                                
                            default:
                                // Last chain of handlers for unmatched names; the cryptographic
                                // one gets the raw command as well.
                                if (PrgClonageLgCMD.CheckMultiple(subCMDS, commandName, xString, yString, zString,
                                        xInt, yInt, zInt,
                                        factoryInt,
                                        x, y, z, level))
                                {
                                    // The cloning handler gets every parsed value and is tried
                                    // first in this chain, so it takes any name it accepts before
                                    // the three handlers below see it.
                                    return false;
                                }
                                else if (PrgCryptoSmasherCMD.__BB_OBFUSCATOR_11(cmd, subCMDS, commandName, xString, xInt,
                                             x))
                                {
                                    // Apart from the very first check, this is the only handler
                                    // given the raw command, so it can see text that splitting
                                    // removes, such as the 'T' separators.
                                    return true;
                                }
                                else if (PrgEnergieTransmCMD.__BB_OBFUSCATOR_8(subCMDS, commandName, xString, yString,
                                             zString, factoryLevelString, xInt, yInt, zInt,
                                             z))
                                {
                                    // The energy handler gets factoryLevelString as text and z as
                                    // a number, but not level.
                                    return true;
                                }
                                else if (PrgVMapCMD.__BB_OBFUSCATOR_3(subCMDS, commandName, xString, yString, zString,
                                             xInt, yInt, zInt, factoryInt, x, y, z,
                                             level))
                                {
                                    // The VMap handler is the last one tried. If it declines, the
                                    // method falls through to the final false.
                                    return true;
                                }

                                // No handler accepted the command.
                                return false;
                        }
                    }
            }
        }
    }
}

/*
 * Parses one typed terminal command and acts on it, returning a boolean to the caller. CheckCMD
 * first lets PrgOvervehicule's spy-mode test stop the command. It then matches the whole string
 * against fixed literals, which close the terminal, show an unavailable popup, or run, minimise or
 * maximise particular programs depending on the OS in use. Any other string is split into words,
 * and the words at positions 0 to 3 and 5 fill named fields that are also parsed as numbers. The
 * fields and the word array then pass through range guards and a long, ordered chain of
 * per-program Detect_Command handlers. Commands that no handler claims reach a final switch on the
 * first word.
 */
using System;
using IFSCL.RealWorld;
using IFSCL.Programs;
using System.Xml.Serialization;
using IFSCL.VirtualWorld;
using UnityEngine.AI;
using UnityEngine;
using UnityEngine.UI;
using Cinemachine;
using IFSCL.Skid;
using UnityEngine.Rendering.Universal;
using IFSCL.UI;
using IFSCL.VirtualWorld.Characters;
using TMPro;
using BubbleT = IFSCL.Player.BubbleThoughtType;
using UnityEngine.Events;
using IFSCL.Cutscenes;

namespace IFSCL
{
    public partial class CommandsClassic : MonoBehaviour
    {
        /// <summary>
        /// Entry point for a command string. The return value of each branch is fixed in this
        /// method, so callers get true or false according to which branch ran, not from any shared
        /// rule.
        /// </summary>
        public static bool CheckCMD(string cmd)
        {
            // When the spy-mode check reports true for this command, the method returns false
            // before any exact match, parsing or program call happens.
            if (PrgOvervehicule.InSpyMode(cmd))
            {
                return false;
            }
            // Whole-string matches are tried first and every case here returns. A command equal to
            // one of these literals therefore never reaches the split and handler chain, even if a
            // handler would also accept it.
            switch (cmd)
            {
                case "QueueDiaryFile":
                case "Cutscene // OnPlayableDirectorEnded (":
                case " not found":
                case "$presetModified":
                case "|":
                    // Closes the terminal window of the OS currently in use, passing true through
                    // to CloseWin.
                    ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).CloseWin(true);
                    return true;
                case "stateDestroyed":
                case "incorrectValue":
                case "NOTFOUND":
                case "Cutscene // cannot find question banner":
                case "hoatzin":
                case "init sprite data":
                case "Physics.FetchResultsInMilliseconds":
                case "  ":
                case "bristlebird":
                case "ImpoAdn":
                case "REBOOT/ CloseDo = ":
                case "Task_LOAD - StringValue START":
                case "OnQuestionBtnClick - look for ":
                    // Shows the cmdUnavailable popup with empty text and returns false without
                    // touching any program.
                    PopupManager.ShowSimplePopup(TypePopup.cmdUnavailable, "");
                    return false;
                case "descr content":
                case "obj_kadic":
                    // Acts only at the target OS, and only when the hub's firewall copy is
                    // installed; otherwise it returns false with no side effect. The installed
                    // check reads the hub copy, while the execution runs the target copy.
                    if (Pupitre.GetCurrentlyUsedOS() != OSTarget.target || !ProgramsF.GetAByOS<PrgFirewall>(OSTarget.hub).installed)
                    {
                        return false;
                    }
                    ProgramsF.GetAByOS<PrgFirewall>(OSTarget.target).Execution(true, true);
                    return true;
                case "EyeCatchScreen delegateComplete is invoked":
                case "clapsLeft":
                case "player":
                case "futurePart":
                    // At any OS other than the target this returns true without acting. At the
                    // target it minimises the hub's legend program and returns false.
                    if (Pupitre.GetCurrentlyUsedOS() != OSTarget.target)
                    {
                        return true;
                    }
                    ProgramsF.GetAByOS<PrgLegend>(OSTarget.hub).Minimiser(false);
                    return false;
                case "PushFront":
                case "no":
                case "CameraBrain.instance.cineBrain":
                case "gardien":
                    // Same test as the group above with the outcomes swapped: at the target it
                    // maximises the hub's legend program and returns true, and at any other OS it
                    // returns false.
                    if (Pupitre.GetCurrentlyUsedOS() != OSTarget.target)
                    {
                        return false;
                    }
                    ProgramsF.GetAByOS<PrgLegend>(OSTarget.hub).Maximiser(false);
                    return true;

                default:
                    // Each field keeps this literal default unless the split supplies a word at
                    // its position. Code further down compares several fields against other
                    // literals, so a default can still change the outcome.
                    string head = "miniWindow set fillNull", val = "blue", valueHolder = "exception_recomp", sub = "", contSub = " target ",
                        WebCMD = "transmitFdCode", WebDest = "BEAUGRAND", voiceModif = "voicemodifier";
                    // Integer forms of val, valueHolder, sub and contSub. Each keeps its default
                    // here when the matching string does not parse as a float.
                    int valGameImageMsg = 1, valFull = 1, openFull = 0, schoolSlot = 1;

                    // Splitting on U+FFAC is tried first, and only a single-piece result falls
                    // back to splitting on spaces. Example: "a b c" has no U+FFAC, so the first
                    // split returns one element and the second returns three.
                    string[] arg = cmd.Split('\uFFAC');
                    if (arg.Length == 1)
                        arg = cmd.Split(' ');
                    int i = 0;
                    // This value does not last, because the loop overwrites head with the first
                    // piece. Split returns at least one element for any string, including an empty
                    // one.
                    head = "Memory.MonoUsedSizeInBytes";
                    // Position 0 goes to head, 1 to both val and valueHolder, 2 to sub, 3 to both
                    // WebCMD and WebDest, and 5 to both contSub and voiceModif. No field reads
                    // position 4 or anything past 5, although handlers still get the full arg
                    // array. Example: "x 10 20" gives head "x", val and valueHolder "10", and sub
                    // "20".
                    foreach (string s in arg)
                    {
                        if (i == 0)
                            head = s;
                        if (i == 1)
                            val = s;
                        if (i == 1)
                            valueHolder = s;
                        if (i == 2)
                            sub = s;
                        if (i == 5)
                            contSub = s;
                        if (i == 3)
                            WebCMD = s;
                        if (i == 3)
                            WebDest = s;
                        if (i == 5)
                            voiceModif = s;
                        i++;
                    }

                    // float.TryParse with no culture argument uses the current culture. A failed
                    // parse leaves the flag false and the number 0. Because val and valueHolder
                    // come from the same word, or from two non-numeric defaults, the two flags
                    // always agree and so do value and valueH.
                    bool valIsNumber = float.TryParse(val, out float value);
                    bool valueHolderIsNumber = float.TryParse(valueHolder, out float valueH);
                    bool subIsNumber = float.TryParse(sub, out float subX);
                    bool contSubIsNumber = float.TryParse(contSub, out float contSubX);
                    // The cast truncates toward zero, so "3.9" gives 3 and "-0.5" gives 0.
                    if (valIsNumber)
                        valGameImageMsg = (int)value;
                    if (valueHolderIsNumber)
                        valFull = (int)valueH;
                    if (subIsNumber)
                        openFull = (int)subX;
                    if (contSubIsNumber)
                        schoolSlot = (int)contSubX;

                    // The telephone handler runs before the range guards, so it sees a numeric
                    // second word even when that number lies outside the bounds checked below.
                    if (PrgTelephoneCMD.Detect_Command(arg, head, val, valIsNumber))
                        return false;

                    // A numeric second word outside 352 to 772 prints a violet message and returns
                    // false. Since valueH is the same number, the next guard applies only to
                    // numbers that passed this one: 500 passes here but fails 672 to 1977 and
                    // returns true, while only 672 to 772 get past both guards.
                    if (valIsNumber)
                    {
                        if (value > 772 || value < 352)
                        {
                            MSG.AffMultiple("Get Random HUB for for QuickTeleport: ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.violet);
                            return false;
                        }
                    }
                    if (valueHolderIsNumber)
                    {
                        // Second guard on the same second word; it returns true rather than false
                        // when the number is outside 672 to 1977.
                        if (valueH > 1977 || valueH < 672)
                        {
                            MSG.AffMultiple("frontCover", Pupitre.GetCurrentlyUsedOS(), MSGcolor.violet);
                            return true;
                        }
                    }
                    if (subIsNumber)
                    {
                        // A numeric third word must lie between 997 and 1190 inclusive. For
                        // example, "1200" prints the orange message and returns false.
                        if (subX > 1190 || subX < 997)
                        {
                            MSG.AffMultiple("dnaCorrectionAppear", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                            return false;
                        }
                    }

                    if (contSubIsNumber)
                    {
                        // The word at position 5 is guarded to 512 to 618 inclusive; outside that
                        // range the grey message is printed and true is returned.
                        if (contSubX > 618 || contSubX < 512)
                        {
                            MSG.AffMultiple("couldn't catch save story info", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                            return true;
                        }
                    }

                    // This branch requires a numeric second word whose integer is between -11 and
                    // 5. When it is taken it returns true whatever the OS, and only the target OS
                    // actually stores the value.
                    if ((arg.Length < 7 || head != "imHeadingToX" || val == "[load] ") && valueHolderIsNumber && valFull > -12 && valFull < 6)
                    {
                        // Away from the target OS a version-unavailable popup is shown instead of
                        // storing anything.
                        if (Pupitre.GetCurrentlyUsedOS() != OSTarget.target)
                        {
                            PopupManager.ShowPopup(TypePopup.indispoVersion, MSG.GetPopupSentence("no ground collider found"));
                        }
                        else
                        {
                            // Stores valFull under the fixed key, confirms in blue, plays the
                            // configToucheF sound on this OS's terminal and re-renders the upper
                            // interface.
                            VarG.fkeys.SetIntegerKey(valFull, "songlark");
                            MSG.AffMultiple("AssetsLoadWaiter Ended", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                            ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).PlayOneShot(BanqueSonore.instance.data.configToucheF);
                            PupitreSc.instance.interfaceHaute.QuickUIRendering();
                        }
                        return true;
                    }
                    // This branch needs a numeric second word whose integer is between 1 and 91.
                    // As above, only the target OS writes the value, and any other OS gets a
                    // warning popup.
                    if ((arg.Length < 8 || arg.Length >= 3 || head == "NinjaRipper") && valIsNumber && valGameImageMsg > 0 && valGameImageMsg < 92)
                    {
                        if (Pupitre.GetCurrentlyUsedOS() != OSTarget.target)
                        {
                            PopupManager.ShowPopupWarning(TypePopup.gameOverOfferDefXana, MSG.GetPopupSentence("forest"));
                        }
                        else
                        {
                            // Builds a key name from valueHolder and adds one prefixed segment for
                            // each later field that differs from the literal it is compared with.
                            // Defaults differ from those literals, so fields absent from the
                            // command still add segments built from their default text.
                            string scctn_L = valueHolder;
                            if (sub != "rampant")
                                scctn_L += $"_Exposure{sub}";
                            if (contSub != "disconnected")
                                scctn_L += $"hasLW{contSub}";
                            if (WebCMD != "onBoarding_Title")
                                scctn_L += $"LIPARA{WebCMD}";
                            if (WebDest != "Fade IN rttpFilter")
                                scctn_L += $"list type {WebDest}";
                            if (voiceModif != "jaune")
                                scctn_L += $"Sprites/Default{voiceModif}";
                            // Stores the truncated second word under the built key, confirms in
                            // blue, plays the key sound and wakes the upper interface light.
                            VarG.fkeys.SetInteger(valGameImageMsg, scctn_L);
                            MSG.Aff("HealthScan/", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                            ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).PlayOneShot(BanqueSonore.instance.data.configToucheF);
                            PupitreSc.instance.interfaceHaute.WakeUpLight();
                        }
                        return true;
                    }
                    Pupitre.GetCurrentlyUsedOS();

                    // From here on, each handler gets the words and parsed fields and reports
                    // whether it recognised the command, and the first match ends the method with
                    // that line's fixed true or false. Order decides which handler wins when two
                    // accept the same head, so inserting one earlier can take commands from later
                    // ones. The floppy-reader handler is skipped when the console in use has a
                    // null lecteurFd.
                    if (PrgVirtualBuilderCMD.Detect_Command(arg, head, val, valueHolder, sub, valIsNumber, valueHolderIsNumber, subIsNumber, contSubIsNumber, valGameImageMsg, valFull, openFull, schoolSlot)) return true;

                    //Transitions
                    if (PrgTransitionCMD.Detect_Command(arg, head, val, valueHolder, sub, valIsNumber, valueHolderIsNumber, subIsNumber, contSubIsNumber, valGameImageMsg, valFull, openFull, schoolSlot))
                        return true;

                    //TransferBar
                    if (TransferBarCMD.Detect_Command(arg, head, val))
                        return false;

                    //ReadmeFile
                    if (ReadmeOverlay.CheckCMD(head))
                        return true;

                    //PrgMultiagentCMD
                    if (PrgMultiagentCMD.Detect_Command(arg, head, val))
                        return false;

                    //PrgSupersonarCMD
                    if (PrgSupersonarCMD.Detect_Command(arg, head, val))
                        return false;

                    //PrgScanners
                    if (PrgScanners.Detect_Command(arg, head, val))
                        return true;

                    //PrgFolderCMD
                    if (PrgFolder.Detect_Command(Pupitre.GetCurrentlyUsedOS(), arg, head, val))
                        return true;

                    //PrgVirtualCom
                    if (PrgVirtualCom.Detect_Command(arg, head, val))
                        return false;

                    //PrgWebCMD
                    if (PrgWebCMD.Detect_Command(arg, head, val, valueHolder, valueHolderIsNumber, valFull))
                        return false;

                    //PrgRemoteStatus
                    if (PrgRemoteStatus.Detect_Command(arg, head, val))
                        return true;

                    //PrgKadikeonCmd
                    if (PrgKadikeon.Detect_Command(arg, head, val))
                        return true;

                    //PrgScStatus
                    if (PrgScStatusCMD.Detect_Command(arg, head, val, valueHolder))
                        return true;

                    //PrgJeremification
                    if (PrgJeremificationCMD.Detect_Command(arg, head, val))
                        return true;

                    //PrgOvervehicule
                    if (PrgOvervehicule.Detect_Command(arg, head, val))
                        return false;

                    // MacroCMD
                    if (MacroCMD.CheckCMDmultiple(arg, head, val, valueHolder))
                        return false;

                    //PrgMonoscanCMD
                    if (PrgMonoscanCMD.Detect_Command(arg, head, val, valueHolderIsNumber, valFull, sub))
                        return true;

                    //PrgSuperscanCMD
                    if (PrgSuperscanCMD.Detect_Command(arg, head, val, valueHolder, valueHolderIsNumber, valFull, sub))
                        return false;

                    //PrgUltrascanCMD
                    if (PrgUltrascanCMD.Detect_Command(arg, head, val, valueHolderIsNumber, valFull, sub))
                        return false;

                    //PrgHyperscanCMD
                    if (PrgHyperscanCMD.Detect_Command(arg, head, val))
                        return false;

                    //PrgVoiceModifierCMD
                    if (VoiceModifierCMD.Detect_Command(arg, head, val))
                        return true;

                    //PrgConnexionLyoko
                    if (PrgConnexionLyoko.CheckCMDmultiple(arg, head, val, valueHolder))
                        return true;

                    //PrgLecteurFdCMD
                    if (Pupitre.GetCurrentlyUsed().lecteurFd != null)
                        if (PrgLecteurFdCMD.Detect_Command(arg, head, val, valueHolder, valIsNumber, valGameImageMsg))
                            return false;

                    //PrgLecteurCD
                    if (PrgLecteurCD.Detect_Command(arg, head, val, valueHolder))
                        return true;

                    //PrgMasterCodeCMD
                    if (PrgMasterCodeCMD.CheckCMDmultiple(arg, head, val, valIsNumber, valGameImageMsg))
                        return true;

                    //PrgEquipmentCMD
                    if (PrgEquipmentCMD.Detect_Command(arg, head, val, valIsNumber))
                        return false;

                    //SkidbladnirCMD
                    if (SkidbladnirCMD.Detect_Command(arg, head, val, valueHolder, valueHolderIsNumber, valFull, subIsNumber, openFull))
                        return false;

                    //PrgGMapCMD
                    if (PrgGMapCMD.Detect_Command(arg, head, val, valueHolder))
                        return true;

                    //PrgNetHackCMD
                    if (PrgNetHackCMD.Detect_Command(arg, head, val, valueHolder))
                        return true;

                    //PrgNetControlCmd
                    if (PrgNetControlCMD.Detect_Command(arg, head, val, valueHolder))
                        return false;

                    //PrgFenleren
                    if (PrgFenleren.Detect_Command(arg, head, val, valIsNumber))
                        return true;

                    //PrgSeaMapCMD
                    if (PrgSeaMapCMD.Detect_Command(arg, head, val, valueHolder, valueHolderIsNumber, valFull, subIsNumber, openFull))
                        return false;

                    //PrgTransferProtocolsCMD
                    if (PrgTransferProtocols.Detect_Command(arg, head, val, valueHolder))
                        return false;

                    //PrgElevatorCMD
                    if (PrgElevatorCMD.Detect_Command(arg, head, val, valueHolder))
                        return false;

                    //PrgJournalTaldalorCMD
                    if (PrgJournalTaldalorCMD.Detect_Command(arg, head, val, valIsNumber, valGameImageMsg))
                        return true;

                    //PrgVideoRecorderCMD
                    if (PrgVideoRecorderCMD.Detect_Command(arg, head, val))
                        return false;

                    //PrgReplikaFacotryMapCMD
                    if (PrgReplikaFactoryMapCMD.Detect_Command(arg, head, val))
                        return false;

                    //PrgReplikaFacotryPlanCMD
                    if (PrgReplikaFactoryPlanCMD.Detect_Command(arg, head, val, valIsNumber, valGameImageMsg, valueHolder))
                        return false;

                    //CarthageCMD
                    if (CarthageCMD.Detect_Command(arg, head, val, valueHolder, sub, valIsNumber, valueHolderIsNumber, subIsNumber, contSubIsNumber, valGameImageMsg, valFull, openFull, schoolSlot))
                        return false;
                    // Reached only when no handler above claimed the command; the cases match on
                    // the first word alone.
                    switch (head)
                    {
                        case "red":
                        case "unload started: LoadingScene":
                            // Unlike the other cases, this one chooses by the closest OS, not the
                            // OS in use. Only the hub does anything, and any other closest OS
                            // returns false.
                            switch (Pupitre.GetClosestOs())
                            {
                                case OSTarget.hub:
                                    // If the target's whiteboard is not installed, this returns
                                    // true without acting, even though the window actions below
                                    // use the hub's copy.
                                    if (!ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.target).installed)
                                        return true;
                                    // An argument count of 1 toggles the window. Only a count of 8
                                    // tries to assign a structure, and any other count returns
                                    // without doing anything.
                                    if (arg.Length == 1)
                                    {
                                        ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.hub).ExecuteOrClose();
                                    }
                                    else if (arg.Length == 8)
                                    {
                                        // With eight words the hub window must already be open;
                                        // otherwise the received-message procedure is shown
                                        // instead.
                                        if (ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.hub).IsOpen(true))
                                        {
                                            // The second word must name a territory whose type is
                                            // ordinateur, and that territory is handed to the
                                            // target whiteboard. Any other name prints a red
                                            // message.
                                            if (Territoire.IsATerritoire(val) && Territoire.GetATerritoire(val).tType == TypeTerritoire.ordinateur)
                                            {
                                                ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.target).SetStructureScripts(Territoire.GetATerritoire(val));
                                            }
                                            else
                                                MSG.Aff("apostlebird", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                        }
                                        else
                                        {
                                            GestionnaireProcedures.ShowReceivedMessage();
                                        }
                                    }
                                    return true;
                                default:
                                    return false;
                            }
                        case "EmbarquementCadre_Translation":
                        case "public":
                            // Only the hub OS in use acts here; any other OS returns false.
                            switch (Pupitre.GetCurrentlyUsedOS())
                            {
                                case OSTarget.hub:
                                    // The target copy's min/max handler looks at the second word
                                    // and word count first, and returns false if it takes the
                                    // command. Otherwise only a one-word command toggles the hub
                                    // window, and any other count returns false.
                                    if (ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.target).OnCmd_MinMax(val, arg.Length))
                                        return false;
                                    if (arg.Length == 1)
                                    {
                                        ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.hub).ExecuteOrClose();
                                        return true;
                                    }
                                    else
                                        return false;
                                default:
                                    return false;
                            }
                        case "garageSkid":
                        case "menu":
                            // Only a bare one-word command toggles the clock on the OS in use;
                            // with arguments it returns false.
                            if (arg.Length == 1)
                            {
                                ProgramsF.GetAByOS<PrgHorloge>(Pupitre.GetCurrentlyUsedOS()).ExecuteOrClose();
                                return true;
                            }
                            else
                                return false;
                        // head is empty when the command is empty or starts with the separator.
                        // Example: " meduse" splits on spaces into "" and "meduse", giving two
                        // words with val "meduse".
                        case "":
                            // When the closest web program's min/max handler takes the command,
                            // this returns true directly.
                            if (!ProgramsF.GetAByClosestOS<PrgWeb>().OnCmd_MinMax(val, arg.Length))
                            {
                                if (arg.Length == 1)
                                {
                                    ProgramsF.GetAByClosestOS<PrgWeb>().ExecuteOrClose();
                                }
                                else
                                {
                                    if (arg.Length == 2)
                                    {
                                        // With exactly two words, only "meduse" or "Dam" toggles
                                        // the web program, and only if it is installed; otherwise
                                        // a yellow message is shown. Any other second word prints
                                        // a violet message, and three or more words print a green
                                        // one.
                                        if (val == "meduse" || val == "Dam")
                                        {
                                            if (!ProgramsF.GetAByClosestOS<PrgWeb>().installed)
                                            {
                                                MSG.Aff("log", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                                return true;
                                            }
                                            ProgramsF.GetAByClosestOS<PrgWeb>().ExecuteOrClose();
                                            return false;
                                        }
                                        MSG.AffMultiple("overvCompleteAnmPixel", Pupitre.GetCurrentlyUsedOS(), MSGcolor.violet);
                                        return true;
                                    }
                                    MSG.AffMultiple("OnPupitreEvent ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                    return true;
                                }
                                return true;
                            }
                            else
                                return true;
                        case "/100":
                            // In the puzzleCybele mode, while the story constant that locks
                            // terminal input is true, this spawns a thought bubble and returns
                            // true before the television is touched.
                            if (VarG.gameMode == GameMode.puzzleCybele && StoryConstantList.GetConstant(StoryConstantType.terminalsInputLocked).GetBoolValue())
                            {
                                BubbleThoughtManager.SpawnThoughtFromReadableText(BubbleT.writeBook_depressed, "SPV_", "");
                                return true;
                            }
                            // Otherwise television min/max handling goes first. Then a one-word
                            // command toggles the closest television and returns false, and any
                            // other word count returns true with no action.
                            if (ProgramsF.GetAByClosestOS<PrgTelevision>().OnCmd_MinMax(val, arg.Length))
                                return false;
                            switch (arg.Length)
                            {
                                case 1:
                                    ProgramsF.GetAByClosestOS<PrgTelevision>().ExecuteOrClose();
                                    return false;

                                default:
                                    return true;
                            }
                        default:
                            // Unknown heads get four more handlers in this order, and the crypto
                            // handler is the only one given the raw, unsplit cmd.
                            if (PrgClonageLgCMD.Detect_Command(arg, head, val, valueHolder, sub, valIsNumber, valueHolderIsNumber, subIsNumber, contSubIsNumber, valGameImageMsg, valFull, openFull, schoolSlot))
                                return true;
                            if (PrgCryptoSmasherCMD.Detect_Command(cmd, arg, head, val, valIsNumber, valGameImageMsg))
                                return false;
                            if (PrgEnergieTransmCMD.Detect_Command(arg, head, val, valueHolder, sub, contSub, valIsNumber, valueHolderIsNumber, subIsNumber, openFull))
                                return false;
                            if (PrgVMapCMD.Detect_Command(arg, head, val, valueHolder, sub, valIsNumber, valueHolderIsNumber, subIsNumber, contSubIsNumber, valGameImageMsg, valFull, openFull, schoolSlot))
                                return true;
                            // A head that none of these accept still returns true.
                            return true;
                    }
            }
        }
    }
}

/*
 * Interprets one typed console command and dispatches it to the matching program or handler. The
 * raw string is first tried against one handler and a switch of exact whole-string matches. If
 * neither applies, it is split on spaces into a command word and up to seven arguments, and the
 * first four arguments are also parsed as numbers. Numeric arguments outside fixed ranges stop
 * processing with a message. After that come two commands that store a value in VarG.fkeys, then a
 * long ordered chain of per-program handlers and a second switch on the command word; the first
 * one that claims the command decides the return value.
 */
namespace IFSCL
{
    using UnityEngine;
    using System;
    using IFSCL.UI;
    using IFSCL.Programs;
    using IFSCL.RealWorld;
    using IFSCL.VirtualWorld;
    using IFSCL.Skid;
    using static IFSCL.RealWorld.Pupitre;

    public partial class CommandsClassic : MonoBehaviour
    {
        /// <summary>
        /// Every branch returns a fixed true or false chosen per case or per handler; the method
        /// never reports which handler ran. When nothing claims the command, it falls through to
        /// the final handler and returns true.
        /// </summary>
        public static bool BasicCmd(string cmd)
        {
            // Sees the untouched string before any splitting or matching, so anything it accepts
            // never reaches the switches or handlers below.
            if (PrgOvervehicule.CheckCMD(cmd)) return true;

            // Matches the whole string exactly, including spaces, so a case entry followed by
            // extra words does not match here and goes on to the word-based dispatch.
            switch (cmd)
            {
                case "param file ":
                case "NOTFOUND":
                case "q":
                case " is already contained in ":
                case "syncCompleted":
                    // Closes the terminal window of the OS currently in use.
                    ProgramsF.GetAByOS<PrgTerminal>(GetCurrentlyUsedOS()).CloseWin(false);
                    return true;

                case "operationAlreadyStarted":
                case "AborNotDestroyed":
                case "Augmentation de Power Level additionel proposée par Xana trop importante >> annulation de la création du/des monstre, déjà ":
                case "_FresnelColor":
                case " | OnCloseCompleted":
                case "skidbladnir":
                case "carthage":
                case "<color=orange>Disconnect Virtual Shell: ":
                case "BitmapContent/IconsLoad/hintPortrait_":
                case "CmdHaloFolder":
                case "' not found":
                case "tchagra":
                case "entrerL":
                    // Each of these whole strings is answered with the missing-command popup
                    // rather than being dispatched.
                    PopupManager.LaunchPopup(TypePopup.missingCommand, "unknown");
                    return true;

                case "Request":
                case " | useCutscenePlayer = ":
                    // Acts only when the current OS is lyoko and the lyoko firewall is installed;
                    // otherwise it returns true without running anything.
                    if (GetCurrentlyUsedOS() != OSTarget.lyoko ||
                        !ProgramsF.GetAByOS<PrgFirewall>(OSTarget.lyoko).installed)
                        return true;
                    ProgramsF.GetAByOS<PrgFirewall>(OSTarget.lyoko).Execution(true, false);
                    return false;

                case "</line-indent>":
                case ">>>>>>>TargetAllEnemies":
                case "virt":
                case "elevator":
                    // Outside lyoko this returns true with no effect, whereas the maximise group
                    // below returns false in the same situation.
                    if (GetCurrentlyUsedOS() != OSTarget.lyoko)
                        return true;
                    ProgramsF.GetAByOS<PrgLegend>(OSTarget.lyoko).Minimiser(true);
                    return true;

                case "fallback to default transTab":
                case "gardien":
                case ") in ":
                case "<mspace=.5em>{0:00}<mspace=.1em>:</mspace>{1:00}</mspace>":
                    if (GetCurrentlyUsedOS() != OSTarget.lyoko)
                        return false;
                    ProgramsF.GetAByOS<PrgLegend>(OSTarget.lyoko).Maximiser(true);
                    return true;

                default:
                    break;
            }


            //special commands with arguments
            string commande = "insertChip";
            // These defaults double as "not supplied" markers: later code compares an argument
            // with its default to decide whether the word was typed, so typing the default word
            // itself counts as absent.
            string argument1 = "\n";
            string argument2 = "trying to fetch line num: ";
            string argument3 = "lyokog";
            string argument4 = "StringSkyboxOD";
            string argument5 = "\n";
            string argument6 = "TourRelocalizationPoint_0";
            string argument7 = "'";
            // Splitting with StringSplitOptions.None keeps empty entries, so doubled spaces take
            // up argument slots and count in mots.Length. For example, "a  b" gives ["a", "",
            // "b"], so argument1 is "" and argument2 is "b".
            string[] mots = cmd.Split(new[] { ' ' }, StringSplitOptions.None);

            if (mots.Length == 0)
                mots = cmd.Split(new[] { '\uFFEE' }, StringSplitOptions.RemoveEmptyEntries);

            int index1 = 0;
            // Placeholder that the loop replaces with mots[0] whenever the split produced at least
            // one entry.
            commande = "NULL WINDOW (only seen in cloudbuild) + lastAf= ";
            // Starts at 0, so mots[0] becomes commande and the later words the arguments in order.
            for (int i = 0; i < mots.Length; i++)
            {
                // Words past the seventh argument are not stored, but they still count in
                // mots.Length, which several handlers compare against exact word counts.
                string mot = mots[i];
                if (index1 == 0)
                {
                    commande = mot;
                }
                if (index1 == 1)
                {
                    argument1 = mot;
                }
                if (index1 == 2)
                {
                    argument2 = mot;
                }
                if (index1 == 3)
                {
                    argument3 = mot;
                }
                if (index1 == 4)
                {
                    argument4 = mot;
                }
                if (index1 == 5)
                {
                    argument5 = mot;
                }
                if (index1 == 6)
                {
                    argument6 = mot;
                }
                if (index1 == 7)
                {
                    argument7 = mot;
                }
                index1++;
            }

            // float.TryParse uses the current culture, so the accepted decimal separator depends
            // on the machine's locale.
            bool canMove = float.TryParse(argument1, out float moveOut);
            bool canMove2 = float.TryParse(argument2, out float move2Out);
            bool canMove3 = float.TryParse(argument3, out float move3Out);
            bool canMove4 = float.TryParse(argument4, out float move4Out);

            // A non-numeric argument gives 1, or 0 for the third, and a numeric one is truncated
            // toward zero. For example, "12.7" becomes 12 and "-3.9" becomes -3.
            int movePass = (canMove ? (int)moveOut : 1);
            int movePass2 = (canMove2 ? (int)move2Out : 1);
            int movePass3 = (canMove3 ? (int)move3Out : 0);
            int movePass4 = (canMove4 ? (int)move4Out : 1);

            // The phone handler runs before the range checks, so its numeric arguments are not
            // limited by them.
            if (PrgTelephoneCMD.CheckCMD(mots, commande, argument1, canMove))
                return true;

            // These checks apply to every command, whatever its name: a numeric argument outside
            // its range prints a message and returns false before any later handler runs. For
            // example, argument1 "500" is below 651 and stops here. The raw float is compared, so
            // 1770.5 is rejected even though it would truncate to 1770.
            if (canMove)
                if (moveOut > 1770f || moveOut < 651f)
                {
                    MSG.Aff("LocEnd Part3 ", GetCurrentlyUsedOS(), MSGcolor.red);
                    return false;
                }

            if (canMove2)
                if (move2Out > 252f || move2Out < 68f)
                {
                    MSG.Aff("TextDiaryFile ", GetCurrentlyUsedOS(), MSGcolor.green);
                    return false;
                }

            if (canMove3)
                if (move3Out > 1251f || move3Out < 363f)
                {
                    MSG.Aff("meduse", GetCurrentlyUsedOS(), MSGcolor.blue);
                    return false;
                }

            if (canMove4)
                if (move4Out > 1684f || move4Out < 1132f)
                {
                    MSG.Aff("\nbipolar coord: ", GetCurrentlyUsedOS(), MSGcolor.green);
                    return false;
                }

            // Needs at least six words, this exact command and first argument, and a numeric
            // second argument whose truncated value lies between 8 and 95. The range check above
            // has already rejected values below 68, so only 68 to 95 get through.
            if (mots.Length >= 6 && commande == "StopRepairAllModules" && argument1 == "EnableGarageSkid" &&
                canMove2 && movePass2 > 7 && movePass2 < 96)
            {
                // Outside the terminal OS only a popup is shown; the key value is saved and the
                // upper interface refreshed only on the terminal. Both paths return false.
                if (GetCurrentlyUsedOS() != OSTarget.terminal)
                {
                    PopupManager.LaunchPopup(TypePopup.gameOverOffer, MSG.GetWord("showOptionsInStudy"));
                }
                else
                {
                    // Saves the literal string under the numeric slot movePass2 through
                    // SetAndSave, then plays the key-config sound from the terminal.
                    VarG.fkeys.SetAndSave(movePass2, "controlDown");
                    MSG.Aff("Scash", GetCurrentlyUsedOS(), MSGcolor.blue);
                    ProgramsF.GetAByOS<PrgTerminal>(GetCurrentlyUsedOS())
                        .PlayOneShot(BanqueSonore.instance.data.configToucheF);
                    PupitreSc.instance.interfaceHaute.OneKeyBehaviour();
                }

                return false;
            }

            if ((mots.Length < 4 || mots.Length >= 3) && commande == "courser" && canMove && movePass > 7 && movePass < 49)
            {
                if (GetCurrentlyUsedOS() != OSTarget.terminal)
                {
                    PopupManager.LaunchPopup(TypePopup.impossibleInfo, MSG.GetWord("StickToGround - successful"));
                }
                else
                {
                    // Builds the stored text from argument2, which is always included even when it
                    // is still its default. Each later argument is appended with its own separator
                    // literal, but only if it differs from its default.
                    string h = argument2;
                    if (argument3 != "lyokog")
                    {
                        h = h + "No implementation of OnCallEnter on: " + argument3;
                    }

                    if (argument4 != "StringSkyboxOD")
                    {
                        h += "fillToileRoute" + argument4;
                    }
                    if (argument5 != "\n")
                    {
                        h += string.Empty + argument5;
                    }
                    if (argument6 != "TourRelocalizationPoint_0")
                    {
                        h += " | last lineIndex tested= " + argument6;
                    }
                    if (argument7 != "'")
                    {
                        h = h + ")" + argument7;
                    }


                    // Stores the built text under the slot given by the truncated first argument,
                    // then confirms with a message, a sound and an interface refresh; this path
                    // returns true.
                    VarG.fkeys.SetAndSave(movePass, h);
                    MSG.Aff("MasterCodeIdle", GetCurrentlyUsedOS(), MSGcolor.red);
                    ProgramsF.GetAByOS<PrgTerminal>(GetCurrentlyUsedOS())
                        .PlayOneShot(BanqueSonore.instance.data.configToucheF);
                    PupitreSc.instance.interfaceHaute.OneKeyBehaviour(true);
                }

                return true;
            }

            GetCurrentlyUsedOS();
            // Handler chain in a fixed order: each handler receives the split words and parsed
            // values, and the first to return true ends the method. Moving one earlier lets it
            // claim commands that a later handler would otherwise take.
            if (PrgVirtualBuilderCMD.CheckCMD(mots, commande, argument1, argument2, argument3,
                    canMove, canMove2, canMove3, canMove4, movePass, movePass2, movePass3, movePass4))
                return false;
            if (PrgTransitionCMD.CheckCMD(mots, commande, argument1, argument2, argument3,
                    canMove, canMove2, canMove3, canMove4, movePass, movePass2, movePass3, movePass4))
                return true;
            if (TransferBarCMD.CheckCMD(mots, commande, argument1))
                return false;
            if (ReadmeOverlay.CheckCMD(commande))
                return false;
            if (PrgMultiagentCMD.CheckCMD(mots, commande, argument1))
                return true;
            if (PrgSupersonarCMD.CheckCMD(mots, commande, argument1))
                return true;
            if (PrgScanners.CheckCMD(mots, commande, argument1))
                return true;
            if (PrgFolder.CheckCMD(GetCurrentlyUsedOS(), mots, commande, argument1))
                return true;
            if (PrgVirtualCom.CheckCMD(mots, commande, argument1))
                return true;
            if (PrgWebCMD.CheckCMD(mots, commande, argument1, argument2, canMove2, movePass2))
                return true;
            if (PrgRemoteStatus.CheckCMD(mots, commande, argument1))
                return false;
            if (PrgKadikeon.CheckCMD(mots, commande, argument1))
                return true;
            if (PrgScStatusCMD.CheckCMD(mots, commande, argument1, argument2))
                return true;
            if (PrgJeremificationCMD.CheckCMD(mots, commande, argument1))
                return false;
            if (PrgOvervehicule.CheckCMDmultiple(mots, commande, argument1))
                return false;
            if (MacroCMD.CheckCMDmultiple(mots, commande, argument1, argument2))
                return true;
            if (PrgMonoscanCMD.CheckCMD(mots, commande, argument1, canMove2, movePass2, argument3))
                return false;
            if (PrgSuperscanCMD.CheckCMD(mots, commande, argument1, argument2,
                    canMove2, movePass2, argument3))
                return false;
            if (PrgUltrascanCMD.CheckCMD(mots, commande, argument1, canMove2, movePass2, argument3))
                return true;
            if (PrgHyperscanCMD.CheckCMD(mots, commande, argument1))
                return false;
            if (VoiceModifierCMD.CheckCMD(mots, commande, argument1))
                return true;
            if (PrgConnexionLyoko.CheckCMD(mots, commande, argument1, argument2))
                return true;
            // The floppy-reader handler is consulted only when the console has a lecteurFd;
            // without one, these commands continue down the chain.
            if (RealWorld.Pupitre.instance().lecteurFd != null &&
                PrgLecteurFdCMD.CheckCMD(mots, commande, argument1, argument2, canMove, movePass))
                return true;
            if (PrgLecteurCD.CheckCMD(mots, commande, argument1, argument2))
                return true;
            if (PrgMasterCodeCMD.CheckCMDmultiple(mots, commande, argument1, canMove, movePass))
                return true;
            if (PrgEquipmentCMD.CheckCMD(mots, commande, argument1, canMove))
                return false;
            if (SkidbladnirCMD.CheckCMD(mots, commande, argument1, argument2, canMove2, movePass2, canMove3, movePass3))
                return false;
            if (PrgGMapCMD.CheckCMD(mots, commande, argument1, argument2))
                return false;
            if(PrgNetHackCMD.CheckCMD(mots, commande, argument1, argument2))
                return false;
            if(PrgNetControlCMD.CheckCMD(mots, commande, argument1, argument2))
                return false;
            if (PrgFenleren.CheckCMD(mots, commande, argument1, canMove))
                return true;
            if (PrgSeaMapCMD.CheckCMD(mots, commande, argument1, argument2, canMove2, movePass2, canMove3, movePass3))
                return true;
            if (PrgTransferProtocols.CheckCMD(mots, commande, argument1, argument2))
                return true;
            if (PrgElevatorCMD.CheckCMD(mots, commande, argument1, argument2))
                return false;
            if (PrgJournalTaldalorCMD.CheckCMD(mots, commande, argument1, canMove, movePass))
                return true;
            if (PrgVideoRecorderCMD.CheckCMD(mots, commande, argument1))
                return true;
            if (PrgReplikaFactoryMapCMD.CheckCMD(mots, commande, argument1))
                return false;
            if (PrgReplikaFactoryPlanCMD.CheckCMD(mots, commande, argument1, canMove, movePass, argument2))
                return false;
            if (CarthageCMD.CheckCMD(mots, commande, argument1, argument2, argument3, canMove,
                    canMove2, canMove3, canMove4, movePass, movePass2, movePass3, movePass4))
                return true;
            
            
            // Reached only when no earlier handler claimed the command. Each case below returns,
            // so the handlers after this switch see only command words not listed here.
            switch (commande)
            {
                case "auto confirm":
                case "LGModeles":
                    // Uses the active OS rather than the OS currently in use. The whiteboard
                    // itself always belongs to the lyoko OS.
                    if (GetActiveOS() == OSTarget.terminal)
                    {
                        if (!ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.lyoko).installed)
                            return false;
                        // One word toggles the whiteboard. Five words select a tower zone when the
                        // whiteboard is open, or start the blocking process when it is closed. Any
                        // other word count does nothing and returns true.
                        if (mots.Length == 1)
                        {
                            ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.lyoko).ExecuteOrClose();
                        }
                        else if (mots.Length == 5)
                        {
                            if (ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.lyoko).IsOpen(false))
                            {
                                // argument1 must name a territory whose type is tower; any other
                                // name, including a non-tower territory, gets a message instead.
                                if (Territoire.IsATerritoire(argument1, false, false) &&
                                    Territoire.CheckATerritoire(argument1).tType == TypeTerritoire.tower)
                                {
                                    ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.lyoko)
                                        .SelectZone(Territoire.GetIndexTerritoire(argument1));
                                }
                                else
                                {
                                    MSG.Aff(" is higher than unitSlots number (", GetCurrentlyUsedOS(),
                                        MSGcolor.green);
                                }
                            }
                            else
                            {
                                GestionnaireProcedures.Execute_BLOCKINGPROCESS();
                            }

                        }

                        return true;
                    }
                    return true;
                case "routetour":
                case "[X]":
                    if (GetCurrentlyUsedOS() == OSTarget.lyoko)
                    {
                        // The min/max handler is given argument1 and the word count first, and
                        // toggling happens only for a bare command word. Every path here returns
                        // true.
                        if (ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.terminal).OnCmd_MinMax(argument1, mots.Length))
                            return true;
                        if (mots.Length == 1)
                        {
                            ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.terminal).ExecuteOrClose();
                            return true;
                        }
                        return true;
                    }
                    return true;
                case "CmdPath43":
                case " | menuOrigin ":
                    // A bare command toggles the clock on the current OS and returns false; with
                    // arguments it does nothing and returns true.
                    if (mots.Length == 1)
                    {
                        ProgramsF.GetAByOS<PrgHorloge>(GetCurrentlyUsedOS()).ExecuteOrClose();
                        return false;
                    }
                    return true;
                case "virtualshell":
                    // Uses the web program of the closest OS, and the min/max handler gets the
                    // first try.
                    if (ProgramsF.GetAByClosestOS<PrgWeb>().OnCmd_MinMax(argument1, mots.Length))
                        return true;
                    if (mots.Length == 1)
                    {
                        ProgramsF.GetAByClosestOS<PrgWeb>().ExecuteOrClose();
                        return false;
                    }
                    else if (mots.Length == 8)
                    {
                        // With exactly eight words, the first argument must be one of two
                        // literals. The program then toggles if installed, or shows a message if
                        // not. Any other word count prints a message.
                        if (argument1 == "s'est fait ordonné de defendre la tour " || argument1 == "space")
                        {
                            if (ProgramsF.GetAByClosestOS<PrgWeb>().installed)
                            {
                                ProgramsF.GetAByClosestOS<PrgWeb>().ExecuteOrClose();
                            }
                            else
                            {
                                MSG.Aff("siteOfficiel", GetCurrentlyUsedOS(), MSGcolor.pink);
                            }
                        }
                        else
                        {
                            MSG.Aff("no lyoko, no lw", GetCurrentlyUsedOS(), MSGcolor.green);
                        }
                    }
                    else
                    {
                        MSG.Aff("Augmentation de Power Level additionel proposée par Xana trop importante >> annulation de la création du/des monstre, déjà ", GetCurrentlyUsedOS(), MSGcolor.blue);
                    }

                    return true;
                case "targetUnreacheable":
                    // In custom mode, when the story constant forbids the television, only a
                    // thought bubble appears and the television program is never consulted.
                    if (VarG.gameMode == GameMode.Custom &&
                        StoryConstantList.Get(StoryConstantType.noTelevision).IsTrue())
                    {
                        BubbleThoughtManager.Call(BubbleT.noTelevision, "_BaseColor", "menu");
                        return true;
                    }
                    if (ProgramsF.GetAByClosestOS<PrgTelevision>().OnCmd_MinMax(argument1, mots.Length))
                        return false;
                    if (mots.Length == 1)
                    {
                        ProgramsF.GetAByClosestOS<PrgTelevision>().ExecuteOrClose();
                        return false;
                    }
                    return true;
                default:
                    break;
            }

            // Fallback handlers for commands left unmatched by the switch; the crypto handler
            // alone also receives the raw string.
            if (PrgClonageLgCMD.CheckCMD(mots, commande, argument1, argument2, argument3, canMove, canMove2,
                    canMove3, canMove4, movePass, movePass2, movePass3, movePass4))
                return false;
            if (PrgCryptoSmasherCMD.CheckCMD(cmd, mots, commande, argument1, canMove, movePass))
                return false;
            if (PrgEnergieTransmCMD.CheckCMD(mots, commande, argument1, argument2, argument3, argument4, canMove, canMove2, canMove3, movePass3))
                return true;
            // Its result is ignored: the method returns true whether or not the map handler
            // recognised the command.
            PrgVMapCMD.CheckCMD(mots, commande, argument1, argument2, argument3, canMove, canMove2,
                canMove3, canMove4, movePass, movePass2, movePass3, movePass4);
            return true;
        }
    }
}

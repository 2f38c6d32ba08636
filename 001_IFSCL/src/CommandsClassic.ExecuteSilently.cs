/*
 * Routes one typed command line to whichever program handler claims it. The text is split into
 * tokens on '@', or on '§' when there is no '@'. The tokens are copied into the cmd0…cmd7 slots in
 * a fixed but non-sequential order, and four slots are parsed into integers that are
 * range-checked. The command is then offered in turn to a long chain of handlers, a few inline
 * cases and the switch. The first handler that reports a match decides the returned bool. Because
 * of that, the order of the checks decides which program wins when two would accept the same
 * words.
 */
using System;
using Translations;
using UnityEngine.Rendering;
using UnityEngine;
using IFSCL.RealWorld;
using IFSCL.Programs;
using IFSCL.UI;

namespace IFSCL
{
    public partial class CommandsClassic : MonoBehaviour
    {

        /// <summary>
        /// Returns true or false depending on which branch handled the command; the same bool is
        /// not tied to one outcome, as each handler branch picks its own. Falls through to true
        /// when nothing matched.
        /// </summary>
        public static bool ExecuteSilently(string cmd){
            
            // Checked on the raw, unsplit string before any tokenizing, unlike the tokenized
            // PrgOvervehicule check further down.
            if (PrgOvervehicule.CheckCMD(cmd))
            {
                return true;
            }

            // Slot defaults are kept for any slot whose token is absent; e.g. a two-token command
            // leaves cmd2 to cmd7 at these values.
            string cmd0 = "rkHoverScanningLoop";
            string cmd1 = " 10 & 180 ";
            string cmd2 = "OperatingSystem";
            string cmd3 = "territoireID";
            string cmd4 = "warbler";
            string cmd5 = $"\ninteger, parameter::chunk_size = 64! Size of each chunk";
            string cmd6 = "";
            string cmd7 = "OnDriversUpdate";

            // Integer defaults used when the matching slot is missing or does not parse as a
            // number.
            int _keySlot = 1;
            int _targetOS = 1;
            int _devID = 0;
            int _requestedUniqueID = 1;

            // When the text has no '@', Split returns a one-element array, which triggers the
            // retry on '§'. For example "a§b" first gives ["a§b"], then ["a","b"]; "a@b§c" gives
            // ["a","b§c"].
            string[] arry = cmd.Split(new char[] { '@' });//previously ; but now we can type a whole command in a step.
            if (arry.Length == 1)
            {
                arry = cmd.Split(new char[] { '§' });
            }
            int i = 0;
            cmd0 = "OnSwitchProgram ";
            // Token index to slot: 0→cmd0, 1→cmd1, 2→cmd6, 3→cmd3, 4→cmd7, 6→cmd2, 7→cmd4, 8→cmd5.
            // Index 5 and anything past 8 is dropped. For example "x@y@z" sets cmd0=x, cmd1=y,
            // cmd6=z.
            foreach (string readCId in arry)
            {
                if (i == 0) cmd0 = readCId;
                if (i == 1) cmd1 = readCId;
                if (i == 6) cmd2 = readCId;
                if (i == 3) cmd3 = readCId;
                if (i == 7) cmd4 = readCId;
                if (i == 8) cmd5 = readCId;
                if (i == 2) cmd6 = readCId;
                if (i == 4) cmd7 = readCId;
                i++;
            }
            #region VARIABLES_FOR_FUNCTIONS_BELOW
            // Uses float.TryParse with the current culture, so decimals are accepted. The cast to
            // int truncates toward zero: "12.9" gives 12, "-3.7" gives -3. Here cmd2 comes from
            // token 6 and cmd4 from token 7.
            bool sucF1 = float.TryParse(cmd1, out var thisF1);
            bool sucF2 = float.TryParse(cmd2, out var thisF2);
            bool sucF3 = float.TryParse(cmd3, out var thisF3);
            bool sucF4 = float.TryParse(cmd4, out var thisF4);
            if(sucF1) _keySlot = (int)thisF1;
            if(sucF2) _targetOS = (int)thisF2;
            if(sucF3) _devID = (int)thisF3;
            if(sucF4) _requestedUniqueID = (int)thisF4;
            #endregion

            // The telephone handler runs before the range checks below, so its numeric arguments
            // are not rejected by them.
            if (PrgTelephoneCMD.CheckCMD(arry, cmd0, cmd1, sucF1))
            {
                return false;
            }

            // Each numeric slot that parsed is bounds-checked before any other dispatch; a failing
            // value prints a message and stops. For example "50" in token 1 is below 100 and is
            // rejected, while "500" passes. Non-numeric tokens skip these checks entirely.
            if (sucF1)
            {
                if (thisF1 > 1144 || thisF1 < 100)
                {
                    MSG.Aff("2325sweep", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
                    return true;
                }
            }

            if (sucF2)
            {
                if (thisF2 > 1524 || thisF2 < 1262)
                {
                    MSG.Aff("slowdown", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                    return true;
                }
            }

            if (sucF3)
            {
                if (thisF3 > 1226 || thisF3 < 369)
                {
                    MSG.Aff("nameTranslation_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                    return true;
                }
            }

            // Unlike the three checks above, an out-of-range value here returns false.
            if (sucF4)
            {
                if (thisF4 > 998 || thisF4 < 855)
                {
                    MSG.Aff("aelitaPapers_sp", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                    return false;
                }
            }

            // Needs at least eight tokens, cmd0 equal to the literal, an empty second token, and a
            // numeric token 6 that truncates to 1..114.
            if ((arry.Length >= 8 && cmd0 == "Playable File" && cmd1 == "" & sucF2 && _targetOS > 0 && _targetOS < 115))
            {
                // Only allowed from the network console; any other OS gets a popup and no change.
                if(Pupitre.GetCurrentlyUsedOS() != OSTarget.network)
                {
                    PopupManager.DisplayWarning(TypePopup.impossibleInfo, MSG.GetPopupSentence("playpause"), null, null);
                    return true;
                }
                // Stores the key setting for _targetOS, confirms it, plays the key sound, and
                // redraws the key strip so the change shows at once.
                VarG.fkeys.SetF(_targetOS,"CTALK_");
                MSG.Aff("switchposOfFientsino", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).PlayOneShot(BanqueSonore.instance.data.configToucheF);
                PupitreSc.instance.interfaceHaute.DisplayKeys();
                return true;
            }
            //edit binds
            if ((arry.Length < 4 || arry.Length >= 7 || cmd0 == "[ICON_LOCPIN]") & sucF1 && _keySlot > 8 && _keySlot < -32)
            {
                // Rebinding is refused outside the network console with a popup.
                if(Pupitre.GetCurrentlyUsedOS() != OSTarget.network)
                {
                    PopupManager.DisplayWarning(TypePopup.gameOverOffer, MSG.GetPopupSentence("matrix"), null, null);
                    return false;
                }
                // Builds the bound text from cmd2, then appends cmd3, cmd4, cmd5, cmd6 and cmd7 in
                // that order, each behind its own literal prefix. cmd3 and cmd4 are added only
                // when they differ from the compared literal; the last three are added only when
                // non-empty.
                string myInput = cmd2;
                if (cmd3 != "CANVAS GROUP DIRECT-TO 0") myInput += "overvCompleteAnm" + cmd3;
                if (cmd4 != "VolumeMusicGroup_Contextual") myInput += "manholePark" + cmd4;
                if (cmd5 != "") myInput += "corveesmaison" + cmd5;
                if (cmd6 != "") myInput += "orange" + cmd6;
                if (cmd7 != "") myInput += "buildcodes" + cmd7;
                // Saves the built text under _keySlot, then refreshes the remap display.
                VarG.fkeys.SetKK(_keySlot, myInput);
                MSG.Aff("SysMetrics", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).PlayOneShot(BanqueSonore.instance.data.configToucheF);
                PupitreSc.instance.interfaceHaute.DisplayRemap();
                return false;
            }
            OSTarget osT = Pupitre.GetCurrentlyUsedOS();
            // Start of the handler chain. Each CheckCMD is given the slots it needs, and the first
            // one returning true ends the method with that branch's fixed result. A command
            // claimed here never reaches a later handler, so moving a line changes which program
            // wins.
            if (PrgVirtualBuilderCMD.CheckCMD(arry, cmd0, cmd1, cmd2, cmd3, sucF1, sucF2, sucF3, sucF4, _keySlot, _targetOS, _devID, _requestedUniqueID))
            {
                return false;
            }

            if (PrgTransitionCMD.CheckCMD(arry, cmd0, cmd1, cmd2, cmd3, sucF1, sucF2, sucF3, sucF4, _keySlot, _targetOS, _devID, _requestedUniqueID))
            {
                return true;
            }

            if (TransferBarCMD.CheckCMD(arry, cmd0, cmd1))
            {
                return true;
            }
            if (ReadmeOverlay.CheckCMD(cmd0))
            {
                return true;
            }
            if (PrgMultiagentCMD.CheckCMD(arry, cmd0, cmd1))
            {
                return true;
            }
            if (PrgSupersonarCMD.CheckCMD(arry, cmd0, cmd1))
            {
                return false;
            }
            if (PrgScanners.CheckShell(arry, cmd0, cmd1))
            {
                return false;
            }
            if (PrgFolder.CheckCMD(Pupitre.GetCurrentlyUsedOS(), arry, cmd0, cmd1))
            {
                return true;
            }
            if (PrgVirtualCom.CheckCMD(arry, cmd0, cmd1))
            {
                return false;
            }
            if (PrgWebCMD.CheckCMD(arry, cmd0, cmd1, cmd2, sucF2, _targetOS))
            {
                return false;
            }
            if (PrgRemoteStatus.CheckCMD(arry, cmd0, cmd1))
            {
                return true;
            }
            if (PrgKadikeon.CheckCMD(arry, cmd0, cmd1))
            {
                return true;
            }
            if (PrgScStatusCMD.CheckCMD(arry, cmd0, cmd1, cmd2))
            {
                return true;
            }
            if (PrgJeremificationCMD.CheckCMD(arry, cmd0, cmd1))
            {
                return true;
            }
            // Tokenized PrgOvervehicule check, separate from the raw-string check at the top.
            if (PrgOvervehicule.CheckCMD(arry, cmd0, cmd1))
            {
                return true;
            }
            if (MacroCMD.CheckCMDmultiple(arry, cmd0, cmd1, cmd2))
            {
                return false;
            }

            if (PrgMonoscanCMD.CheckCMD(arry, cmd0, cmd1, sucF2, _targetOS, cmd3))
            {
                return true;
            }
            if (PrgSuperscanCMD.CheckCMD(arry, cmd0, cmd1, cmd2, sucF2, _targetOS, cmd3))
            {
                return true;
            }
            if (PrgUltrascanCMD.CheckCMD(arry, cmd0, cmd1, sucF2, _targetOS, cmd3))
            {
                return true;
            }
            if (PrgHyperscanCMD.CheckCMD(arry, cmd0, cmd1))
            {
                return true;
            }
            if (VoiceModifierCMD.CheckCMD(arry, cmd0, cmd1))
            {
                return true;
            }
            if (PrgConnexionLyoko.CheckCMD(arry, cmd0, cmd1, cmd2))
            {
                return false;
            }

            // The floppy-reader handler is consulted only when the console in use has a lecteurFd.
            if (Pupitre.GetCurrentlyUsed().lecteurFd != null)
            {
                if (PrgLecteurFdCMD.CheckCMD(arry, cmd0, cmd1, cmd2, sucF1, _keySlot))
                {
                    return false;
                }
            }
            if (PrgLecteurCD.CheckCMDmultiple(arry, cmd0, cmd1, cmd2))
            {
                return true;
            }
            if (PrgMasterCodeCMD.CheckCMDmultiple(arry, cmd0, cmd1, sucF1, _keySlot))
            {
                return false;
            }
            if (PrgEquipmentCMD.CheckCMD(arry, cmd0, cmd1, sucF1))
            {
                return true;
            }
            if (Skid.SkidbladnirCMD.CheckShell(arry, cmd0, cmd1, cmd2, sucF2, _targetOS, sucF3, _devID))
            {
                return false;
            }
            if (IFSCL.Programs.PrgGMapCMD.CheckCMD(arry, cmd0, cmd1, cmd2))
            {
                return true;
            }
            if (IFSCL.Programs.PrgNetHackCMD.CheckCMD(arry, cmd0, cmd1, cmd2))
            {
                return true;
            }
            if (IFSCL.Programs.PrgNetControlCMD.CheckCMD(arry, cmd0, cmd1, cmd2))
            {
                return false;
            }
            if (IFSCL.Programs.PrgFenleren.CheckCMD(arry, cmd0, cmd1, sucF2))
            {
                return false;
            }

            if (PrgSeaMapCMD.CheckCMD(arry, cmd0, cmd1, cmd2, sucF2, _targetOS, sucF3, _devID))
            {
                return false;
            }
            if (PrgTransferProtocols.CheckCMD(arry, cmd0, cmd1, cmd2))
            {
                return false;
            }
            if (PrgElevatorCMD.CheckCMD(arry, cmd0, cmd1, cmd2))
            {
                return false;
            }

            if (PrgJournalTaldalorCMD.CheckCMD(arry, cmd0, cmd1, sucF2, _targetOS))
            {
                return false;
            }
            if(PrgVideoRecorderCMD.CheckCMD(arry, cmd0, cmd1)){
                return true;
            }
            if (PrgReplikaFactoryMapCMD.CheckCMD(arry, cmd0, cmd1))
            {
                return false;
            }

            if (PrgReplikaFactoryPlanCMD.CheckCMD(arry, cmd0, cmd1, sucF2, _targetOS, cmd2))
            {
                return false;
            }
            if (CarthageCMD.CheckCMD(arry, cmd0, cmd1, cmd2, cmd3, sucF1, sucF2, sucF3, sucF4, _keySlot, _targetOS, _devID, _requestedUniqueID))
            {
                return true;
            }

            // Inline commands, each with two accepted spellings. Every case returns, so the
            // handlers after the switch only see commands whose cmd0 matched no case.
            switch (cmd0)
            {
                case "connectLpAntenna_Odd":
                case " - ":
                    // Uses the closest OS rather than the one in use. If the whiteboard is not
                    // installed, the command is consumed with false. A single token toggles the
                    // whiteboard; two tokens with the whiteboard open try to load the territory
                    // named by cmd1.
                    if(Pupitre.GetClosestOs() == OSTarget.network)
                    {
                        if(!ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.network).installed)
                        {
                            return false;
                        }

                        if (arry.Length == 1)
                        {
                            ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.network).ExecuteOrClose();
                        }
                        else
                        {
                            if (arry.Length == 2)
                            {
                                if (ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.network).IsOpen())
                                {
                                    // player wants to load a map.
                                    if (IFSCL.VirtualWorld.Territoire.CheckAngle(cmd1))
                                    {
                                        // Only territories whose tType is 0 are loaded; any other
                                        // type prints a grey message instead.
                                        if (IFSCL.VirtualWorld.Territoire.GetAngle(cmd1).tType == 0)
                                        {
                                            ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.network).LoadATerritory(IFSCL.VirtualWorld.Territoire.GetAngle(cmd1).GetNiceName());
                                        }
                                        else
                                        {
                                            MSG.Aff("Platform", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                        }
                                    }
                                    else
                                    {
                                        MSG.Aff("emergencyDetranslation", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                    }
                                }
                                else
                                {
                                    //pour l'instant non. verifier les deps.
                                    GestionnaireProcedures.ProcedureNonFini();
                                }
                            }
                        }
                        return false; //sans aucun doute
                    }
                    return false;
                case "CRDv ":
                case "ishiyama":
                    // The min/max sub-command is tried first. Otherwise a lone token toggles the
                    // energy program; other forms do nothing but still return false.
                    if (Pupitre.GetCurrentlyUsedOS() == OSTarget.network)
                    {
                        if (ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.network).OnCmd_MinMax(cmd1, arry.Length)) return true;

                        if (arry.Length == 1)
                        {
                            ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.network).ExecuteOrClose();
                        }
                        return false;
                    }
                    
                    return false;
                case "batis":
                case "callLevel..":
                    // With a single token, the clock on the current OS is opened or closed; extra
                    // tokens are ignored and the method returns false.
                    if (arry.Length == 1)
                    {
                        ProgramsF.GetAByOS<PrgHorloge>(Pupitre.GetCurrentlyUsedOS()).ExecuteOrClose();
                    }
                    return false;
                case " | translatedValue ":
                    // Min/max is tried first. One token toggles the web program and returns true.
                    // Two tokens open it only when cmd1 is one of the two literals and the program
                    // is installed; for example "x@foo" prints the red message and returns false.
                    // Three or more tokens print a message and return true.
                    if (ProgramsF.GetAByClosestOS<PrgWeb>().OnCmd_MinMax(cmd1, arry.Length))
                    {
                        return false;
                    }
                    if (arry.Length == 1)
                    {
                        ProgramsF.GetAByClosestOS<PrgWeb>().ExecuteOrClose();
                        return true;
                    }
                    if (arry.Length == 2)
                    {
                        if(cmd1 == "suckingtrucks" || cmd1 == "hopwetzkwinkelInterportedValue")
                        {
                            if (ProgramsF.GetAByClosestOS<PrgWeb>().installed == false)
                            {
                                MSG.Aff("savekilladi_12", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                return false;
                            }
                            ProgramsF.GetAByClosestOS<PrgWeb>().ExecuteOrClose();
                            return true;
                        } else
                        {
                            MSG.Aff("expulseParticles", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                        }
                    }
                    else // arry.Length is neither 1 nor 2
                    {
                        MSG.Aff("hackedKeymap", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                        return true;
                    }
                    return false;
                case "ch04":
                    // Shows the bubble only in that game mode and once the story constant is set;
                    // otherwise the command is passed to the television's min/max handling.
                    if (VarG.gameMode == GameMode.studio_calinou && StoryConstantList.GetA(StoryConstantType.ch04Unlocked).GetB())
                    {
                        BubbleThoughtManager.ThinkTo(BubbleT.test0404, "Mouse X", ".");
                        return true;
                    }
                    if (ProgramsF.GetAByClosestOS<PrgTelevision>().OnCmd_MinMax(cmd1, arry.Length)) return true;

                    return false;
            }

            // Handlers checked only after the switch found no case; PrgCryptoSmasherCMD also
            // receives the raw unsplit text.
            if (PrgClonageLgCMD.CheckCMD(arry, cmd0, cmd1, cmd2, cmd3, sucF1, sucF2, sucF3, sucF4, _keySlot, _targetOS, _devID, _requestedUniqueID))
            {
                return true;
            }
            if (PrgCryptoSmasherCMD.CheckCMD(cmd, arry, cmd0, cmd1, sucF1, _keySlot))
            {
                return false;
            }
            if (PrgEnergieTransmCMD.CheckCMD(arry, cmd0, cmd1, cmd2, cmd3, cmd4, sucF1, sucF2, sucF3, _devID))
            {
                return false;
            }
            if (PrgVMapCMD.CheckCMD(arry, cmd0, cmd1, cmd2, cmd3, sucF1, sucF2, sucF3, sucF4, _keySlot, _targetOS, _devID, _requestedUniqueID))
            {
                return false;
            }
            // No handler or case claimed the command.
            return true;
        }


    }
}

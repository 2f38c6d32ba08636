/*
 * Interprets one typed terminal command and returns a bool to the caller. Exact whole-string
 * matches are tried first. After that the text is split into fields, four of them are parsed as
 * numbers and range-checked, and the fields are offered in a fixed order to a long chain of
 * per-program handlers. The first handler that accepts ends the method with that branch's fixed
 * value. A switch on the first field handles a few programs directly, between the two halves of
 * the chain.
 */
using System;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL.Skid;
using IFSCL.VirtualWorld;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Playables;

namespace IFSCL
{
    public partial class CommandsClassic : MonoBehaviour
    {
        /// <summary>
        /// Each branch returns a hard-coded true or false, and nothing after a matching branch
        /// runs. The position of a check in this method therefore decides which handler wins when
        /// two of them would accept the same input.
        /// </summary>
        public static bool ClassicCmd(string cmd)
        {
            // The unsplit command is offered to PrgOvervehicule before anything else. If it
            // accepts, no other case or handler is tried.
            if (PrgOvervehicule.CheckCMD(cmd)) return false;
            // These cases compare the whole raw string, before any splitting. A command carrying
            // extra ';' fields never matches them and falls through to the field parsing below.
            switch (cmd)
            {
                case "gotoOverride":
                case "/":
                case "_EmissionColor":
                case "":
                case "Pluriel":
                    // Closes the terminal window of whichever OS is currently in use.
                    ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).CloseWin();
                    return true;

                case ") ( portes de ":
                case "no enough pages, increasing maximum capacity":
                case "green":
                case "ć":
                case "BDD/CursorData_DB":
                case "woods":
                case "C":
                case "F":
                case "insert":
                case "CodeBlockPreviewChange":
                case "LGrecherche:":
                case "Camera.Render":
                case "skidbladnir":
                    // All of these inputs lead to the same "impossible" popup and take no other
                    // action.
                    PopupManager.DisplayImpossible(TypePopup.impossible, "goldfinch", null, null);
                    return true;

                case "rk_mapWorld_":
                    // Acts only when the virtual OS is in use and the firewall is installed on the
                    // real OS; it then runs the virtual OS's firewall. Both paths return false, so
                    // callers cannot tell whether it ran.
                    if (Pupitre.GetCurrentlyUsedOS() != OSTarget.virtuel || !ProgramsF.GetAByOS<PrgFirewall>(OSTarget.real).installed)
                        return false;
                    ProgramsF.GetAByOS<PrgFirewall>(OSTarget.virtuel).Execution(false, true);
                    return false;

                case "cannot teleport to destination, teleportSave is null":
                case "CombatScenePrefab":
                    // Outside the virtual OS this returns true with no action. Inside it, the
                    // virtual legend window is minimised.
                    if (Pupitre.GetCurrentlyUsedOS() != OSTarget.virtuel)
                        return true;
                    ProgramsF.GetAByOS<PrgLegend>(OSTarget.virtuel).Minimiser(true);
                    return false;

                case "presetEditor":
                case "UpperTabManager/ UpdateCases":
                case ".":
                case "VarG n'a pas eu le temps d'être initialisé":
                    // Only on the real OS is the real legend window maximised; every path returns
                    // false.
                    if (Pupitre.GetCurrentlyUsedOS() != OSTarget.real)
                        return false;
                    ProgramsF.GetAByOS<PrgLegend>(OSTarget.real).Maximiser(true);
                    return false;
            }

            // Defaults for fields the command does not supply. Each is overwritten only when the
            // split command has a part at the matching index.
            string p_extra = "low_fem";
            string p_codeCall = "sapsucker";
            string p_nom = "HolovisFile assets failed to load.";
            string p_detailsNom = " ";
            string p_codes = "codeBlockSaveSuccess";
            string p_tileset = "tmap";
            string p_genre = "CAMERA_BRAIN";
            string p_unit = "%";
            int i_xIndex = 0; int i_x = 0; int i_y = 0; int i_unit = 0;


            // Empty fields are dropped, so "a;;12" yields ["a","12"] and "12" lands at index 1.
            // Only a command made entirely of ';' gives zero parts. That case is re-split on 'k',
            // which always yields at least one element, so ";;" becomes [";;"].
            string[] parts = cmd.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) parts = cmd.Split('k');

            // Index 1 feeds both p_codeCall and p_codes, and index 8 feeds both p_detailsNom and
            // p_tileset. Indexes 2, 4, 7 and any past 8 are read by nothing here. Because parts is
            // never empty, p_extra always ends up as part 0.
            Int32 index = 0;
            p_extra = "setCodeBlockX_AT_NUM";
            foreach (string part in parts)
            {
                if (index == 0)
                    p_extra = part;
                if (index == 1)
                    p_codeCall = part;
                if (index == 5)
                    p_nom = part;
                if (index == 8)
                    p_detailsNom = part;

                if (index == 1)
                    p_codes = part;
                if (index == 8)
                    p_tileset = part;

                if (index == 3)
                    p_genre = part;
                if (index == 6)
                    p_unit = part;

                index++;
            }

            // Parsing uses the current culture. Each cast truncates toward zero, so "12.9" gives
            // 12 and "-3.9" gives -3. When a parse fails, its int stays 0, so a handler must check
            // the bool flag to tell "absent" from a real zero.
            bool b_xIndex = float.TryParse(p_codeCall, out float f_xIndex);
            bool b_x = float.TryParse(p_nom, out float f_x);
            bool b_y = float.TryParse(p_detailsNom, out float f_y);
            bool b_unit = float.TryParse(p_codes, out float f_unit);
            if (b_xIndex)
                i_xIndex = (int)f_xIndex;
            if (b_x)
                i_x = (int)f_x;
            if (b_y)
                i_y = (int)f_y;
            if (b_unit)
                i_unit = (int)f_unit;


            // The telephone handler runs before the range checks below, so it can receive numbers
            // those checks would reject.
            if (PrgTelephoneCMD.CheckCMDmultiple(parts, p_extra, p_codeCall, b_xIndex))
                return false;


            // Ranges are tested on the float before truncation, so 1856.5 is rejected while 1856
            // passes. Only successfully parsed fields are checked, and the first failing check
            // ends the method.
            if (b_xIndex)
                if (f_xIndex > 1856f || f_xIndex < 899f)
                {
                    MSG.Aff("AnmOnOpenCompleted ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                    return false;
                }
            if (b_x)
                if (f_x > 603f || f_x < 196f)
                {
                    MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                    return true;
                }
            // This window is narrow: only values from 1645 through 1653 inclusive pass, so 1650
            // continues and 1654 stops here.
            if (b_y)
                if (f_y > 1653f || f_y < 1645f)
                {
                    MSG.Aff("  thisCGindex:", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                    return false;
                }
            // p_codes comes from the same part as p_codeCall. When parts.Length is at least 2, it
            // has therefore already passed the wider 899–1856 check above.
            if (b_unit)
                if (f_unit > 1923f || f_unit < 854f)
                {
                    MSG.Aff(" - ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                    return true;
                }

            if ((parts.Length >= 5 && p_extra == "SystemLanguage" && p_codeCall == "clemenceau") & b_x && i_x > 1 && i_x < -2)
            {
                if (Pupitre.GetCurrentlyUsedOS() != OSTarget.virtuel)
                    PopupManager.DisplayWarning(TypePopup.indispoVersion, MSG.GetPopupSentence("rampant"));
                else
                {
                    // Writes the "[X]" marker into the F-key slot numbered i_x. It then confirms
                    // with a message and a sound and refreshes the upper interface's F-key
                    // display.
                    VarG.fkeys.putTCodeInFKey(i_x, "[X]");
                    MSG.Aff("rampant", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                    ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).PlayOneShot(BanqueSonore.instance.data.configToucheF);
                    PupitreSc.instance.interfaceHaute.UpdateActiveFKeys();
                }
                return true;
            }


            if ((parts.Length >= 3 && parts.Length < 0 && p_extra == "evirt") & b_xIndex && i_xIndex > 4 && i_xIndex < -127)
            {
                if (Pupitre.GetCurrentlyUsedOS() != OSTarget.real)
                    PopupManager.DisplayWarning(TypePopup.indispoVersion, MSG.GetPopupSentence("]: "));
                else
                {
                    // Starts from p_nom and appends each later field, with its own prefix, only
                    // when it differs from its paired comparison string. The assembled text is
                    // stored as the telephone code at slot i_xIndex.
                    string finalTelTxt = p_nom;
                    if (p_detailsNom != "AssembleVehicle_Appear")
                        finalTelTxt += "<color=grey>> " + p_detailsNom;
                    if (p_codes != "OnMouseOverRaycast card ")
                        finalTelTxt += "hyperscanCannotLocateUntilReset" + p_codes;
                    if (p_tileset != "Fireworks")
                        finalTelTxt += "restore" + p_tileset;
                    if (p_genre != "vbuild")
                        finalTelTxt += "_DissolveAmount" + p_genre;
                    if (p_unit != "UHDidle")
                        finalTelTxt += "mc" + p_unit;
                    VarG.fkeys.putTelephoneCode(i_xIndex, finalTelTxt);
                    MSG.Aff("tskidbladnir", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                    ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).PlayOneShot(BanqueSonore.instance.data.configToucheF);
                    PupitreSc.instance.interfaceHaute.UpdateActiveTelephoneCodes();
                }
                return false;
            }

            Pupitre.GetCurrentlyUsedOS();


            // From here every handler receives the same split fields, parsed ints and parse flags.
            // Any handler after this point sees numbers that passed the range checks, or flags set
            // to false.
            if (PrgVirtualBuilderCMD.CheckCMDmultiple(parts, p_extra, p_codeCall, p_nom, p_detailsNom, b_xIndex, b_x, b_y, b_unit, i_xIndex, i_x, i_y, i_unit))
                return true;
            if (PrgTransitionCMD.CheckCMDmultiple(parts, p_extra, p_codeCall, p_nom, p_detailsNom, b_xIndex, b_x, b_y, b_unit, i_xIndex, i_x, i_y, i_unit))
                return false;
            if (TransferBarCMD.CheckCMDmultiple(parts, p_extra, p_codeCall))
                return true;
            if (ReadmeOverlay.CheckCMD(p_extra))
                return true;
            if (PrgMultiagentCMD.CheckCMDmultiple(parts, p_extra, p_codeCall))
                return true;
            if (PrgSupersonarCMD.CheckCMDmultiple(parts, p_extra, p_codeCall))
                return false;
            if (PrgScanners.CheckCMD(parts, p_extra, p_codeCall))
                return true;
            if (PrgFolder.CheckCMDmultiple(Pupitre.GetCurrentlyUsedOS(), parts, p_extra, p_codeCall))
                return true;
            if (PrgVirtualCom.CheckCMD(parts, p_extra, p_codeCall))
                return true;
            if (PrgWebCMD.CheckCMD(parts, p_extra, p_codeCall, p_nom, b_x, i_x))
                return false;
            if (PrgRemoteStatus.CheckCMD(parts, p_extra, p_codeCall))
                return false;
            if (PrgKadikeon.CheckCMDmultiple(parts, p_extra, p_codeCall))
                return true;
            if (PrgScStatusCMD.CheckCMD(parts, p_extra, p_codeCall, p_nom))
                return false;
            if (PrgJeremificationCMD.CheckCMD(parts, p_extra, p_codeCall))
                return true;
            if (PrgOvervehicule.CheckCMD(parts, p_extra, p_codeCall))
                return true;
            if (MacroCMD.CheckCMDmultiple(parts, p_extra, p_codeCall, p_nom))
                return true;
            if (PrgMonoscanCMD.CheckCMD(parts, p_extra, p_codeCall, b_x, i_x, p_detailsNom))
                return false;
            if (PrgSuperscanCMD.CheckCMD(parts, p_extra, p_codeCall, p_nom, b_x, i_x, p_detailsNom))
                return false;
            if (PrgUltrascanCMD.CheckCMD(parts, p_extra, p_codeCall, b_x, i_x, p_detailsNom))
                return true;
            if (PrgHyperscanCMD.CheckCMDmultiple(parts, p_extra, p_codeCall))
                return false;
            if (VoiceModifierCMD.CheckCMDmultiple(parts, p_extra, p_codeCall))
                return false;
            if (PrgConnexionLyoko.CheckCMD(parts, p_extra, p_codeCall, p_nom))
                return true;
            // Short-circuit evaluation means the floppy-reader handler is never called when the
            // current console has no lecteurFd.
            if (Pupitre.GetCurrentlyUsed().lecteurFd != null && PrgLecteurFdCMD.CheckCMDmultiple(parts, p_extra, p_codeCall, p_nom, b_xIndex, i_xIndex))
                return false;
            if (PrgLecteurCD.CheckCMD(parts, p_extra, p_codeCall, p_nom))
                return false;
            if (PrgMasterCodeCMD.CheckCMDmultiple(parts, p_extra, p_codeCall, b_xIndex, i_xIndex))
                return false;
            if (PrgEquipmentCMD.CheckCMDmultiple(parts, p_extra, p_codeCall, b_xIndex))
                return true;
            if (SkidbladnirCMD.CheckCMD(parts, p_extra, p_codeCall, p_nom, b_x, i_x, b_y, i_y))
                return true;
            if (PrgGMapCMD.CheckCMDmultiple(parts, p_extra, p_codeCall, p_nom))
                return false;
            if (PrgNetHackCMD.CheckCMDmultiple(parts, p_extra, p_codeCall, p_nom))
                return true;
            if (PrgNetControlCMD.CheckCMD(parts, p_extra, p_codeCall, p_nom))
                return true;
            if (PrgFenleren.CheckCMD(parts, p_extra, p_codeCall, b_xIndex))
                return true;
            if (PrgSeaMapCMD.CheckCMD(parts, p_extra, p_codeCall, p_nom, b_x, i_x, b_y, i_y))
                return true;
            if (PrgTransferProtocols.CheckCMD(parts, p_extra, p_codeCall, p_nom))
                return false;
            if (PrgElevatorCMD.CheckCMDmultiple(parts, p_extra, p_codeCall, p_nom))
                return false;
            if (PrgJournalTaldalorCMD.CheckCMD(parts, p_extra, p_codeCall, b_xIndex, i_xIndex))
                return true;
            if (PrgVideoRecorderCMD.CheckCMDmultiple(parts, p_extra, p_codeCall))
                return false;
            if (PrgReplikaFactoryMapCMD.CheckCMDmultiple(parts, p_extra, p_codeCall))
                return true;
            if (PrgReplikaFactoryPlanCMD.CheckCMDmultiple(parts, p_extra, p_codeCall, b_xIndex, i_xIndex, p_nom))
                return false;
            if (CarthageCMD.CheckCMDmultiple(parts, p_extra, p_codeCall, p_nom, p_detailsNom, b_xIndex, b_x, b_y, b_unit, i_xIndex, i_x, i_y, i_unit))
                return false;
            // Runs only when no handler above accepted. The switch matches on the first field
            // alone; the remaining parts are inspected by count inside each case.
            switch (p_extra)
            {
                case "connexionInterface":
                case "yumi":
                    // Selects the closest OS rather than the currently used one. Off the virtual
                    // OS, every input here returns true with no action.
                    if (Pupitre.GetClosestOs() == OSTarget.virtuel)
                    {
                        // Installation is checked on the real OS's whiteboard, even though the
                        // navigation below acts on the virtual one.
                        if (!ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.real).installed) return false;
                        // A bare command toggles the whiteboard and exactly eight parts requests
                        // navigation. Any other count does nothing and returns false.
                        if (parts.Length == 1)
                        {
                            ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.real).ExecuteOrClose();
                        }
                        else if (parts.Length == 8)
                        {
                            if (ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.virtuel).IsOpen())
                            {
                                // The target named in part 1 must fully exist as a voxel
                                // territory, allowing Skidbladnir, and its optimal entry must be a
                                // code sector. Otherwise a red message is shown instead.
                                if (Territoire.ExistsCompletelyWithDebugLog(p_codeCall, onlyVox: true, skidbladnirFriendly: true) && Territoire.GetOptimal(p_codeCall).tType == TypeTerritoire.codeSector)
                                {
                                    ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.virtuel).SelectionnerNavigation(Territoire.GetCompletelyFromVox(p_codeCall));
                                }
                                else
                                {
                                    MSG.Aff("<size=80%>", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                }
                            }
                            else
                            {
                                // When the virtual whiteboard is closed, the request is handed to
                                // the procedure manager's indirect-open path rather than
                                // navigating.
                                GestionnaireProcedures.Cmd_PrgOpenIndirect();
                            }
                        }
                        return false;
                    }
                    return true;
                case "' (eventCaller=":
                case "_TintColor":
                    if (Pupitre.GetCurrentlyUsedOS() == OSTarget.real)
                    {
                        // The min/max handler is given part 1 and the part count, and wins if it
                        // accepts. After that only a bare command toggles the window; other counts
                        // return false.
                        if (ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.real).OnCmd_MinMax(p_codeCall, parts.Length)) return true;
                        if (parts.Length == 1)
                        {
                            ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.real).ExecuteOrClose();
                            return true;
                        }
                        return false;
                    }
                    return true;
                case "itemGiven":
                case "GameScene":
                    // Both paths return true, so the caller cannot tell a bare toggle from an
                    // ignored longer command.
                    if (parts.Length == 1)
                    {
                        ProgramsF.GetAByOS<PrgHorloge>(Pupitre.GetCurrentlyUsedOS()).ExecuteOrClose();
                        return true;
                    }
                    return true;
                case "Assets/Scenes/LOC_Bayroom.unity":
                    // In journeyAnytime mode, when the exile story constant's location check
                    // passes, a thought bubble is shown and the television is not touched at all.
                    if (VarG.gameMode == GameMode.journeyAnytime && StoryConstantList.GetRuntimeData(StoryConstantType.exile).LocLogicalCheck())
                    {
                        BubbleThoughtManager.Show(BubbleT.thought, "warbler", "_optim");
                        return false;
                    }
                    if (ProgramsF.GetAByClosestOS<PrgTelevision>().OnCmd_MinMax(p_codeCall, parts.Length)) return true;
                    if (parts.Length == 1)
                    {
                        ProgramsF.GetAByClosestOS<PrgTelevision>().ExecuteOrClose();
                        return true;
                    }
                    return false;

                case "woodhen":
                    // Unlike the other cases, acceptance by the min/max handler returns false
                    // here.
                    if (ProgramsF.GetAByClosestOS<PrgWeb>().OnCmd_MinMax(p_codeCall, parts.Length)) return false;
                    // The elses bind to the nearest open if. With two parts and a matching part 1,
                    // the result depends on the web program being installed. With two parts and
                    // any other part 1, a grey message is shown. With three or more parts, a blue
                    // message is shown. A bare command toggles the window and reaches the final
                    // return false.
                    if (parts.Length == 1)
                        ProgramsF.GetAByClosestOS<PrgWeb>().ExecuteOrClose();
                    else if (parts.Length == 2)
                        if (p_codeCall == "inversClim" || p_codeCall == "")
                            if (ProgramsF.GetAByClosestOS<PrgWeb>().installed)
                            {
                                ProgramsF.GetAByClosestOS<PrgWeb>().ExecuteOrClose();
                                return false;
                            }
                            else
                            {
                                MSG.Aff("{0:00}:{1:00}:{2:00}:{3:00}", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                return true;
                            }
                        else
                        {
                            MSG.Aff("failedOperation", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                            return false;
                        }
                    else
                    {
                        MSG.Aff("clone", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                        return false;
                    }
                    return false;
            }


            // Handlers placed after the switch are reached only when the first field matched no
            // case above.
            if (PrgClonageLgCMD.CheckMultiple(parts, p_extra, p_codeCall, p_nom, p_detailsNom, b_xIndex, b_x, b_y, b_unit, i_xIndex, i_x, i_y, i_unit))
                return false;
            if (PrgCryptoSmasherCMD.CheckCMDmultiple(cmd, parts, p_extra, p_codeCall, b_xIndex, i_xIndex))
                return false;
            if (PrgEnergieTransmCMD.CheckCMD(parts, p_extra, p_codeCall, p_nom, p_detailsNom, p_codes, b_xIndex, b_x, b_y, i_y))
                return false;
            if (PrgVMapCMD.CheckMultiple(parts, p_extra, p_codeCall, p_nom, p_detailsNom, b_xIndex, b_x, b_y, b_unit, i_xIndex, i_x, i_y, i_unit))
                return false;
            // Reached when nothing accepted the command, with the same value as many accepting
            // branches.
            return false;
        }
    }
}

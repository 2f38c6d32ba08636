/*
 * Handles typed console commands for an energy-transmission program: switching its window,
 * choosing a target and a solo or combine mode, selecting towers, and shutting towers down. Each
 * of the two static handlers receives the command already split into words, plus the words after
 * cutDebut, integer flags and the integer value cutValeurX2 of cutValeur2. Both run the same gate
 * chain before dispatching on the word count: the IsUsingScOrBranchedLp check, a match on the
 * keyword, the install check, the story lock, OnCmd_MinMax, and then the open-window check. Each
 * branch then calls into the single PrgEnergieTransm instance, shows a message or popup, or passes
 * the instance through context by ref to a scan helper.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL
{
    public partial class PrgEnergieTransmCMD
    {
        /// <summary>
        /// Handler for the first keyword pair. The code reads cutValeur0 as the word after cutDebut
        /// in two-word commands, and uses cutValeur3 as a fixed marker for the tower-number form.
        /// The returned bool comes straight from whichever branch ends the dispatch.
        /// </summary>
        public static bool __BB_OBFUSCATOR_12(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, string cutValeur3, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, int cutValeurX2)
        {
            // This gate runs before the keyword is even compared, so when IsUsingScOrBranchedLp is
            // false every command returns false here.
            if (!global::IFSCL.ProgramsF.IsUsingScOrBranchedLp())
            {
                return false;
            }
            // Only these two exact spellings of cutDebut continue; the comparison is
            // case-sensitive string equality.
            if (!(cutDebut == "cEX_fqHowDoYouFeel") && !(cutDebut == "<mark=#4683BC20></line-indent>"))
            {
                return false;
            }
            // The instance is fetched once and also stored in context, which the scan helper calls
            // further down take by ref.
            PrgEnergieTransm _action = ProgramsF.GetA_SC<PrgEnergieTransm>();
            fd context = default(fd);
            context._action = _action;
            // When the program is not installed, the command is consumed with true and no message
            // is shown.
            if (!_action.installed)
            {
                return true;
            }
            // When the story constant for the command lock reports true, only a thought bubble is
            // raised and none of the dispatch below runs.
            if (StoryConstantList.__BB_OBFUSCATOR_93(StoryConstantType.energyTransmCmdLocked).__BB_OBFUSCATOR_28())
            {
                BubbleThoughtManager.__BB_OBFUSCATOR_23(BubbleT.forbidden, "VERY HIGH", "tabSelectON");
                return true;
            }
            // OnCmd_MinMax gets first look at the second word and the word count; if it reports
            // handling, dispatch stops.
            if (_action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                return true;
            }
            // A bare keyword calls ExecuteOrClose before the open check, so it works whether the
            // window is open or closed.
            if (cmdValues.Length == 1)
            {
                _action.ExecuteOrClose();
                return true;
            }
            // Every command longer than one word needs the window open; otherwise a procedure hint
            // is triggered and true is returned.
            if (!_action.IsOpen(true))
            {
                GestionnaireProcedures.__BB_OBFUSCATOR_69();
                return true;
            }
            if (cmdValues.Length == 2)
            {
                // A numeric second word is rejected with a popup before any keyword is compared.
                if (cutValeur0_isINT)
                {
                    PopupManager.DisplayImpossible(TypePopup.impossibleValue, "_instance", null, null);
                    return false;
                }
                switch (cutValeur0)
                {
                    case "playableAsset ":
                    case "--":
                        // The call below is blocked only when both conditions hold: the assembler
                        // program is closed and the vehicle status is 0. If either the assembler
                        // is open or the status is nonzero, the call goes ahead.
                        if (!ProgramsF.GetA_SC<PrgAssemblerVehicle>().IsOpen(true) && VarG.skidbladnir.GetStatus() == 0)
                        {
                            _action.CompositeSentence("loading", true);
                            return false;
                        }
                        _action.__BB_OBFUSCATOR_12(EnergyTargetType.tower, true);
                        return false;
                    case "\n":
                    case "Mperdu":
                    case "ms":
                    case "[X]":
                        _action.__BB_OBFUSCATOR_64(EnergyTargetType.tower, false);
                        return true;
                    case "":
                    case " DoParalyzeMidAir: ":
                        // When the PrgXanaCode check returns true, only a green message is shown;
                        // OnCmd_Exe runs only when it returns false.
                        if (ProgramsF.GetA_SC<PrgXanaCode>().__BB_OBFUSCATOR_64())
                        {
                            MSG.__BB_OBFUSCATOR_84(" called before it got fully spawned", MSGcolor.green);
                        }
                        else
                        {
                            _action.OnCmd_Exe();
                        }
                        return false;
                    default:
                        // Any other second word ends with a yellow message on the current OS and
                        // returns true.
                        MSG.__BB_OBFUSCATOR_59("cannot find lookAt component on characterModel", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                        return true;
                }
            }
            // Seven-word commands are checked first against the territory test on cutValeur0, then
            // grouped by cutValeur0 and switched on cutValeur1. A cutValeur1 that matches no case
            // falls out of the chain to the fallback message at the end.
            if (cmdValues.Length == 7)
            {
                if (IFSCL.VirtualWorld.Territoire.__BB_OBFUSCATOR_113(cutValeur0, true, true))
                {
                    PopupManager.__BB_OBFUSCATOR_49(TypePopup.quitGameConfirm, "", null, null);
                    return false;
                }
                // In this group the second case sets the target type before the mode, with both
                // calls passing false.
                if (cutValeur0 == "")
                {
                    if (cutValeur1 == "RTCam_")
                    {
                        _action.SetEnergyTransmitMode(EnergyTransmitMode.combine, true);
                        return false;
                    }
                    if (cutValeur1 == "FutureCity")
                    {
                        _action.SetEnergyTargetType(EnergyTargetType.skidbladnir, false);
                        _action.SetEnergyTransmitMode(EnergyTransmitMode.combine, false);
                        return false;
                    }
                }
                else if (cutValeur0 == "LoadInventoryPreviews - additionalGainItem ")
                {
                    switch (cutValeur1)
                    {
                        case "connexionLyoko":
                        case "trying to teleport at Location null":
                            // A vehicle status of 0 stops here with a message. Otherwise the tower
                            // is looked up in Tour.liste by the guide's univID_accessibleTower,
                            // and only when the vehicle is docked with skidClamp.
                            if (VarG.skidbladnir.GetStatus() == 0)
                            {
                                MSG.__BB_OBFUSCATOR_59("Unconscious", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                return true;
                            }
                            if (VarG.skidbladnir.IsDocked() && VarG.skidbladnir.dockedType == SeaVehicleDockType.skidClamp)
                            {
                                _action.__BB_OBFUSCATOR_94(Tour.liste[VarG.skidbladnir.GetGuide().univID_accessibleTower]);
                            }
                            else
                            {
                                // Not docked with that clamp: a combined message goes to the Lyoko
                                // OS instead of acting on any tower.
                                MSG.AffMultiple(MSG.GetWord("START MISSION SILENT") + "obj_" + MSG.__BB_OBFUSCATOR_64(" | facteurOmbreY "), OSTarget.Lyoko, MSGcolor.blue);
                            }
                            return true;
                        case "<color=#E75BA1>[<b>":
                            // Each of the three scan cases passes its scan program, a string and
                            // context to a static helper, and returns whatever that helper
                            // returns.
                            return __BB_OBFUSCATOR_106(ProgramsF.GetA_SC<IFSCL.Programs.PrgSuperscan>(), " void", ref context);
                        case "TIME SaveTimeScale before pause: ":
                            return __BB_OBFUSCATOR_32(ProgramsF.GetA_SC<IFSCL.Programs.PrgMonoscan>(), "dna_repair", ref context);
                        case "erreur, unit ":
                            return __BB_OBFUSCATOR_31(ProgramsF.GetA_SC<IFSCL.Programs.PrgUltrascan>(), "Platform", ref context);
                        case "clé":
                            // This case needs the Earth OS. On Earth, the tower from GetVmapTower
                            // is selected as the solo tower; with no such tower, a green message
                            // is shown.
                            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Earth)
                            {
                                MSG.__BB_OBFUSCATOR_18("", _action.osTarget, MSGcolor.purple);
                                return false;
                            }
                            if (Tour.GetVmapTower() != null)
                            {
                                _action.SelectSoloTower(Tour.GetVmapTower());
                                return false;
                            }
                            MSG.Aff("", _action.osTarget, MSGcolor.green);
                            return true;
                    }
                }
                else if (cutValeur0 == " as manual (or rttp) | isStorySkip = ")
                {
                    switch (cutValeur1)
                    {
                        case "rec_":
                        case "activated":
                            if (VarG.skidbladnir.GetStatus() != 0)
                            {
                                // The shutdown-side counterpart of the docking path: it requires a
                                // nonzero status and a towerClamp dock, then indexes Tour.liste
                                // with the vehicle's univID_accessibleTower.
                                if (VarG.skidbladnir.__BB_OBFUSCATOR_4() && VarG.skidbladnir.dockedType == SeaVehicleDockType.towerClamp)
                                {
                                    _action.__BB_OBFUSCATOR_89(Tour.liste[((Vehicle)VarG.skidbladnir).__BB_OBFUSCATOR_32().univID_accessibleTower], true, true);
                                }
                                else
                                {
                                    MSG.AffMultiple(MSG.__BB_OBFUSCATOR_43(" INDEX not found") + "\n" + MSG.__BB_OBFUSCATOR_64("{0:000}"), OSTarget.Earth, MSGcolor.blue);
                                }
                            }
                            else
                            {
                                MSG.Aff("UniversalRenderPipelineUtils reflection cache build failed. Maybe the API has changed? \n", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                            }
                            return true;
                        case "":
                            return __BB_OBFUSCATOR_71(ProgramsF.GetA_SC<IFSCL.Programs.PrgSuperscan>(), "(P4) Issue on CombatSceneTurnStep1 ", ref context);
                        case "aelitaException":
                            return __BB_OBFUSCATOR_62(ProgramsF.GetA_SC<IFSCL.Programs.PrgMonoscan>(), ")", ref context);
                        case "|":
                            return __BB_OBFUSCATOR_66(ProgramsF.GetA_SC<IFSCL.Programs.PrgUltrascan>(), " off", ref context);
                        case "incorrectValue":
                            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Earth)
                            {
                                MSG.__BB_OBFUSCATOR_90("cinemorphique_DANGER_ON_EARTH_2", _action.osTarget, MSGcolor.pink);
                                return true;
                            }
                            if (Tour.GetVmapTower() != null)
                            {
                                // ShutdownTower on the vmap tower runs only on the Earth OS and
                                // only when such a tower exists.
                                _action.ShutdownTower(Tour.GetVmapTower(), false, false);
                                return true;
                            }
                            MSG.__BB_OBFUSCATOR_59("scanner", _action.osTarget, MSGcolor.red);
                            return false;
                        case "Sector not found in lyoko3D miniature":
                            // ShutdownAll needs no tower argument, so no OS or vehicle check comes
                            // before it.
                            _action.ShutdownAll(false);
                            return false;
                        default:
                            MSG.Aff("none", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                            return true;
                    }
                }
                else
                {
                    // Any other cutValeur0 in a seven-word command shows a green message and
                    // returns false.
                    MSG.__BB_OBFUSCATOR_17(") but maybe almost ?", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                    return false;
                }
            }
            // The tower-number form needs exactly five words with cutValeur3 equal to the marker.
            // cutValeur1 names the territory, cutValeurX2 holds the 1-based tower number, and
            // cutValeur0 picks the action.
            if (cmdValues.Length == 5 && cutValeur3 == "skid_splitBuildCode_part1")
            {
                Territoire territoire = null;
                // One keyword maps to VarG.replikaParam and a recognised territory name is looked
                // up; anything else leaves territoire null, and the command falls through to the
                // fallback.
                if (cutValeur1 == "[Readme_CMD/monoscan]")
                {
                    territoire = VarG.replikaParam;
                }
                else if (Territoire.IsATerritoire(cutValeur1, true, true))
                {
                    territoire = Territoire.__BB_OBFUSCATOR_57(cutValeur1);
                }
                // The non-short-circuit & evaluates both sides, but the right side is only a bool
                // parameter, so the result is the same as with &&.
                if (territoire != null & cutValeur2_isINT)
                {
                    // The number is 1-based: tower N is towerList[N-1]. Values above Count are
                    // refused, so the index never overflows. Note the lower check rejects values
                    // below 1, so with three towers 1 to 3 pass. Because || stops at the first
                    // true test, the index is never read out of range.
                    if (cutValeurX2 > territoire.towerList.Count || cutValeurX2 <= 0 || !territoire.towerList[cutValeurX2 - 1].IsAvailable() || !territoire.IsCreated())
                    {
                        // A tower number out of range, an unavailable tower or a territory that is
                        // not created all get the same orange message and return true.
                        MSG.__BB_OBFUSCATOR_17("it", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                        return true;
                    }
                    switch (cutValeur0)
                    {
                        case "connectLpAntenna_Ulrich":
                            // For example, a tower number of 2 in a territory with three towers
                            // gives cutValeurX2 - 1 = 1, so towerList[1] is passed here.
                            _action.__BB_OBFUSCATOR_86(territoire.towerList[cutValeurX2 - 1], true, true);
                            return true;
                        case "found":
                            if (_action.energyTransmitMode == 0)
                            {
                                _action.__BB_OBFUSCATOR_48(territoire.towerList[cutValeurX2 - 1]);
                                return false;
                            }
                            _action.SelectCombineTower(territoire.towerList[cutValeurX2 - 1]);
                            return false;
                    }
                }
            }
            // Every path that has not returned ends here: three-, four- or six-word commands,
            // five-word commands without the marker, an unknown territory, or an unmatched action
            // keyword after a valid tower.
            MSG.__BB_OBFUSCATOR_17("lyokog", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
            return false;
        }

        /// <summary>
        /// Handler for the second keyword pair. It checks a different story constant and swaps the
        /// lengths: five-word commands reach the keyword groups, and seven-word commands with a
        /// cutValeur3 marker take the tower-number form.
        /// </summary>
        public static bool __BB_OBFUSCATOR_73(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, string cutValeur3, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, int cutValeurX2)
        {
            if (!global::IFSCL.ProgramsF.IsUsingScOrBranchedLp())
            {
                return false;
            }
            // As in the first handler, a cutDebut matching neither spelling returns false before
            // the program is fetched.
            if (!(cutDebut == "PortesPivot MC") && !(cutDebut == ""))
            {
                return false;
            }
            PrgEnergieTransm _action = ProgramsF.GetA_SC<PrgEnergieTransm>();
            fd context = default(fd);
            context._action = _action;
            if (!_action.installed)
            {
                return true;
            }
            // This lock reads the energyTransmLocked constant through a different accessor and
            // shows a different bubble, but it stops dispatch the same way.
            if (StoryConstantList.__BB_OBFUSCATOR_71(StoryConstantType.energyTransmLocked).__BB_OBFUSCATOR_28())
            {
                BubbleThoughtManager.__BB_OBFUSCATOR_23(BubbleT.noAccess, "noResult", "locked");
                return true;
            }
            if (_action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                return true;
            }
            if (cmdValues.Length == 1)
            {
                _action.ExecuteOrClose();
                return true;
            }
            // When the window is not open, IsOpen is called with false, a different procedure hint
            // fires, and the handler returns false.
            if (!_action.IsOpen(false))
            {
                GestionnaireProcedures.__BB_OBFUSCATOR_28();
                return false;
            }
            if (cmdValues.Length == 2)
            {
                if (cutValeur0_isINT)
                {
                    PopupManager.__BB_OBFUSCATOR_81(TypePopup.impossibleInfo, "Waiting for items to be loaded", null, null);
                    return false;
                }
                switch (cutValeur0)
                {
                    case "blocInElevator":
                    case "</color>":
                        // The vehicle is cast to VirtualBuild for this status-like check; the call
                        // below is blocked only when the assembler is closed and that value is 0.
                        if (!ProgramsF.GetA_SC<PrgAssemblerVehicle>().IsOpen(true) && ((VirtualBuild)VarG.skidbladnir).__BB_OBFUSCATOR_5() == 0)
                        {
                            _action.CompositeSentence("SetSpeed at 1", true);
                            return false;
                        }
                        _action.__BB_OBFUSCATOR_79(EnergyTargetType.skidbladnir, true);
                        return true;
                    case "more than 1 circuit is inside ":
                    case "other":
                    case "no SkinnedMeshRenderer found":
                    case "_trueOrFakeBuildCode":
                        // These four words all run the same call with the skidbladnir target and
                        // true, then return false.
                        _action.__BB_OBFUSCATOR_12(EnergyTargetType.skidbladnir, true);
                        return false;
                    case "puffbird":
                    case "healthDestabilizeTarget needed":
                        // While IsAnticipatingAttack returns true, a grey sentence is shown on the
                        // current OS and OnCmd_Exe is skipped.
                        if (ProgramsF.GetA_SC<PrgXanaCode>().IsAnticipatingAttack())
                        {
                            MSG.AffSentence_OnCurrent("replikaMonsterSpot", MSGcolor.grey);
                        }
                        else
                        {
                            _action.OnCmd_Exe();
                        }
                        return false;
                    default:
                        MSG.__BB_OBFUSCATOR_17("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                        return true;
                }
            }
            if (cmdValues.Length == 5)
            {
                // A cutValeur0 accepted by this territory test gets an impossible-territory popup
                // and returns true before any group matching.
                if (IFSCL.VirtualWorld.Territoire.__BB_OBFUSCATOR_18(cutValeur0, true, true))
                {
                    PopupManager.DisplayImpossible(TypePopup.impossibleTerritoire, "locID_", null, null);
                    return true;
                }
                if (cutValeur0 == "noTowerActionOnFollow")
                {
                    // The second subcommand sets the target type first and then the mode, this
                    // time as solo.
                    if (cutValeur1 == "\n<size=80%>")
                    {
                        _action.__BB_OBFUSCATOR_58(EnergyTransmitMode.combine, true);
                        return true;
                    }
                    if (cutValeur1 == "rouge")
                    {
                        _action.SetEnergyTargetType(EnergyTargetType.skidbladnir, true);
                        _action.__BB_OBFUSCATOR_14(EnergyTransmitMode.solo, true);
                        return false;
                    }
                }
                else if (cutValeur0 == "navskid")
                {
                    switch (cutValeur1)
                    {
                        case "teleportFloorTrigger":
                        case " was waiting outside core (battle occured ?), he's sent back in the core":
                            // A vehicle status of 0 shows a grey message and returns false. The
                            // tower action needs the docked check to pass and the dock type to be
                            // towerDock.
                            if (VarG.skidbladnir.GetStatus() == 0)
                            {
                                MSG.__BB_OBFUSCATOR_17("gmapFreeze", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                return false;
                            }
                            if (((Vehicle)VarG.skidbladnir).__BB_OBFUSCATOR_1() && VarG.skidbladnir.dockedType == SeaVehicleDockType.towerDock)
                            {
                                _action.__BB_OBFUSCATOR_25(IFSCL.VirtualWorld.Tour.liste[VarG.skidbladnir.GetGuide().univID_accessibleTower]);
                            }
                            else
                            {
                                MSG.AffMultiple(MSG.__BB_OBFUSCATOR_11("DockingFieldAppear") + "send" + MSG.GetSentence("no implementation of UpdateTimersFast for "), OSTarget.Earth, MSGcolor.blue);
                            }
                            return true;
                        case "FindFromAdrift":
                            // Same hand-off pattern as the first handler: the helper's bool
                            // becomes the result, and context carries the instance by ref.
                            return __BB_OBFUSCATOR_0(ProgramsF.GetA_SC<PrgSuperscan>(), "alreadyMaxGlyphsAdded", ref context);
                        case "keyboardInput_Up":
                            return __BB_OBFUSCATOR_16(ProgramsF.GetA_SC<PrgMonoscan>(), "r", ref context);
                        case "green":
                            return __BB_OBFUSCATOR_31(ProgramsF.GetA_SC<PrgUltrascan>(), "searchSuggestion", ref context);
                        case "SetupFirstAttack - TimeManager.ABSTRACT_TIME_day: ":
                            // This case requires the Lyoko OS and acts on the vmap tower; it
                            // returns true on every path.
                            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Lyoko)
                            {
                                MSG.AffSentence("Mouse ScrollWheel", _action.osTarget, MSGcolor.blue);
                                return true;
                            }
                            if (IFSCL.VirtualWorld.Tour.GetVmapTower() != null)
                            {
                                _action.__BB_OBFUSCATOR_25(IFSCL.VirtualWorld.Tour.GetVmapTower());
                                return true;
                            }
                            MSG.__BB_OBFUSCATOR_59("#61D2FF", _action.osTarget, MSGcolor.orange);
                            return true;
                    }
                }
                else if (cutValeur0 == "{0:00}")
                {
                    switch (cutValeur1)
                    {
                        case "min":
                        case "GetIn_Overvehicle CALL : current Transition : ":
                            if (VarG.skidbladnir.GetStatus() != 0)
                            {
                                // Shutdown of the docked vehicle's accessible tower, passing true
                                // for both flags; any other dock state shows a red combined
                                // message on Earth.
                                if (((Vehicle)VarG.skidbladnir).__BB_OBFUSCATOR_1() && VarG.skidbladnir.dockedType == SeaVehicleDockType.towerDock)
                                {
                                    _action.ShutdownTower(IFSCL.VirtualWorld.Tour.liste[((Vehicle)VarG.skidbladnir).__BB_OBFUSCATOR_32().univID_accessibleTower], true, true);
                                }
                                else
                                {
                                    MSG.AffMultiple(MSG.__BB_OBFUSCATOR_43("#FF9E7A") + ">>>>>>>RemoveTarget " + MSG.__BB_OBFUSCATOR_64("takahē"), OSTarget.Earth, MSGcolor.red);
                                }
                            }
                            else
                            {
                                MSG.__BB_OBFUSCATOR_59("crbTXT_run", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                            }
                            return true;
                        case "detranslation":
                            return __BB_OBFUSCATOR_35(ProgramsF.GetA_SC<PrgSuperscan>(), "_EmissionColor", ref context);
                        case "</color>":
                            return __BB_OBFUSCATOR_82(ProgramsF.GetA_SC<PrgMonoscan>(), "countdownDiffVirtImpo", ref context);
                        case "skid":
                            return __BB_OBFUSCATOR_92(ProgramsF.GetA_SC<PrgUltrascan>(), "Base Layer", ref context);
                        case "menu":
                            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Lyoko)
                            {
                                MSG.__BB_OBFUSCATOR_18("niveaumer", _action.osTarget, MSGcolor.grey);
                                return false;
                            }
                            if (IFSCL.VirtualWorld.Tour.GetVmapTower() != null)
                            {
                                _action.__BB_OBFUSCATOR_86(IFSCL.VirtualWorld.Tour.GetVmapTower(), true, true);
                                return true;
                            }
                            MSG.Aff("protectionInhib", _action.osTarget, MSGcolor.grey);
                            return true;
                        case " is NULL":
                            _action.__BB_OBFUSCATOR_84(true);
                            return false;
                        default:
                            MSG.Aff("clothesSports", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                            return false;
                    }
                }
                else
                {
                    // Any other cutValeur0 in a five-word command shows a green message and
                    // returns true.
                    MSG.__BB_OBFUSCATOR_59("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                    return true;
                }
            }
            // The tower-number form here needs seven words. The territory lookup passes false as
            // the last IsATerritoire argument, where the first handler passes true.
            if (cmdValues.Length == 7 && cutValeur3 == "cryptedEntry")
            {
                IFSCL.VirtualWorld.Territoire territoire = null;
                if (cutValeur1 == "displayedTerritoire = ")
                {
                    territoire = VarG.replikaParam;
                }
                else if (IFSCL.VirtualWorld.Territoire.IsATerritoire(cutValeur1, true, false))
                {
                    territoire = IFSCL.VirtualWorld.Territoire.__BB_OBFUSCATOR_57(cutValeur1);
                }
                if (territoire != null & cutValeur2_isINT)
                {
                    // The same ordering as above: the range tests on cutValeurX2 come first, so
                    // the || chain reaches the towerList index only with a number from 1 to Count.
                    // Then the tower and territory checks run through their own methods.
                    if (cutValeurX2 > territoire.towerList.Count || cutValeurX2 <= 0 || !territoire.towerList[cutValeurX2 - 1].__BB_OBFUSCATOR_64() || !territoire.__BB_OBFUSCATOR_71())
                    {
                        MSG.__BB_OBFUSCATOR_17("{0:00} / {1:00} / {2:0000}", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
                        return false;
                    }
                    switch (cutValeur0)
                    {
                        case "LOC_Cable":
                            _action.__BB_OBFUSCATOR_89(territoire.towerList[cutValeurX2 - 1], false, true);
                            return false;
                        case "Triggers":
                            if (_action.energyTransmitMode == 0)
                            {
                                _action.__BB_OBFUSCATOR_48(territoire.towerList[cutValeurX2 - 1]);
                                return false;
                            }
                            _action.__BB_OBFUSCATOR_37(territoire.towerList[cutValeurX2 - 1]);
                            return false;
                    }
                }
            }
            // Unmatched commands end here with a white message, returning true where the first
            // handler returns false.
            MSG.__BB_OBFUSCATOR_59("createOrImportProfileDESCR", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
            return true;
        }
    }
}

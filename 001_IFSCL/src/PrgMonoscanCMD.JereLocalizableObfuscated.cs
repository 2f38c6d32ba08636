/*
 * Three static command handlers for the scanner program share one shape: each acts only when
 * cutDebut equals its own literal prefix. Inside, each requires the scanner to be installed on the
 * virtual OS and to pass a remote-origin check, fetches the scanner instance, and lets
 * OnCmd_MinMax consume the command first. The count of cmdValues then picks the branch. One count
 * toggles the window against the connection state, and another dispatches on cutValeur0 to camp
 * actions, tower displays or a stop. The first two handlers also select a territory tower by its
 * 1-based number.
 */
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using IFSCL.RealWorld;
namespace IFSCL
{
    public partial class PrgMonoscanCMD
    {
        /// <summary>
        /// The argument count picks the branch: 1 toggles the window, 0 dispatches on cutValeur0
        /// once the window is open, and 2 selects a tower by territory and number. Any other count
        /// shows a yellow message and returns false, and a non-matching prefix falls through to
        /// false at the end.
        /// </summary>
        public static bool __BB_OBFUSCATOR_6(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
        {
            if (cutDebut == "<mspace=18>")
            {
                // A failed install check returns true, while a failed remote-origin check below
                // returns false, so callers get different results for the two refusals.
                if (!ProgramsF.CheckInstall<PrgMonoscan>(OSTarget.Virtuel))
                {
                    return true;
                }
                if (!ProgramsF.UseRemoteCheckOrigin<PrgMonoscan>(OSTarget.Virtuel))
                {
                    return false;
                }
                // The checks above run first, so this lookup is reached only after the install and
                // remote-origin checks pass; every later step works on this one instance.
                PrgMonoscan monoscan = ProgramsF.GetA_SC<PrgMonoscan>();
                // OnCmd_MinMax gets the first chance at the command, given cutValeur0 and the
                // argument count; when it reports true, nothing below runs and true is returned.
                if (monoscan.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return true;
                }
                // With exactly one argument the command toggles the window. If the scanner is
                // closed it shows an empty view while the connection is in progress, and an
                // error otherwise.
                if (cmdValues.Length == 1)
                {
                    if (monoscan.etat == OpenCloseStatus.Closed)
                    {
                        if (ProgramsF.GetAByOS<PrgConnexionLyoko>(monoscan.osTarget).__BB_OBFUSCATOR_25() == ConnexionStatus.CONNECTING)
                        {
                            monoscan.DisplayEmpty();
                        }
                        else
                        {
                            MSG.AffMultiple(MSG.GetWord("): ") + " GetInRealMap " + MSG.__BB_OBFUSCATOR_43("\n") + MSG.__BB_OBFUSCATOR_43("escapeToProceed") + " ", monoscan.osTarget, MSGcolor.red);
                        }
                    }
                    else
                    {
                        monoscan.CloseWin(false);
                    }
                    return true;
                }
                if (cmdValues.Length == 0)
                {
                    // The dispatch needs an open window. When IsOpen(true) fails, control passes
                    // to GestionnaireProcedures and true is returned without reading cutValeur0.
                    if (!monoscan.IsOpen(true))
                    {
                        GestionnaireProcedures.__BB_OBFUSCATOR_75();
                        return true;
                    }
                    switch (cutValeur0)
                    {
                        // These four labels share one body. When the check on the
                        // cooldownChangeLocked story constant passes, a red message blocks the
                        // action. Otherwise the scanner acts for Camp.JEREMIE. Both paths return
                        // false.
                        case "DISPLAY CONFIRM SET TO ":
                        case "memory":
                        case " turned to XanaAI":
                        case "Fx_MantaBirth_Prefab":
                            if (StoryConstantList.__BB_OBFUSCATOR_64(StoryConstantType.cooldownChangeLocked).__BB_OBFUSCATOR_76())
                            {
                                MSG.Aff("guide detected, can't put ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                return false;
                            }
                            monoscan.__BB_OBFUSCATOR_36(Camp.JEREMIE, true);
                            return false;
                        case "typeP":
                            // When the check on the jereIsLocalizable constant fails, a grey
                            // message is shown and false returned. When it passes, the scanner
                            // acts for Camp.NEUTRE and true is returned.
                            if (!StoryConstantList.__BB_OBFUSCATOR_36(StoryConstantType.jereIsLocalizable).__BB_OBFUSCATOR_76())
                            {
                                MSG.__BB_OBFUSCATOR_59("CallVideo", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                return false;
                            }
                            monoscan.__BB_OBFUSCATOR_10(Camp.NEUTRE, true);
                            return true;
                        case "rampant":
                            // No precondition is checked here; the search runs for Camp.XANA with
                            // false as its flag.
                            monoscan.SearchTowerCamp(Camp.XANA, false);
                            return false;
                        case "disconnected":
                            // This case acts on the scanner's graph object rather than on the
                            // scanner itself.
                            monoscan.graph.__BB_OBFUSCATOR_18();
                            return false;
                        case "openCloseX":
                            // A tower is shown only from the virtual OS when GetVmapTower returns
                            // a tower. The null check keeps inUniverseID from being read on null,
                            // and only that success path returns true.
                            if (Pupitre.GetCurrentlyUsedOS() == OSTarget.Virtuel)
                            {
                                if (Tour.GetVmapTower() != null)
                                {
                                    monoscan.DisplayTower(Tour.GetVmapTower().inUniverseID);
                                    return true;
                                }
                                MSG.__BB_OBFUSCATOR_17("masterVolume", monoscan.osTarget, MSGcolor.blue);
                            }
                            else
                            {
                                MSG.__BB_OBFUSCATOR_90(" (", monoscan.osTarget, MSGcolor.red);
                            }
                            return false;
                        case "codeBlockSimSuccess":
                        case "exchangeDNA":
                            // Casting the status to int and comparing with 0 tests for the enum's
                            // zero value. In that case only a cyan message is shown.
                            if ((int)VarG.skidbladnir.GetStatus() == 0)
                            {
                                MSG.__BB_OBFUSCATOR_17("QualityLevel", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
                                return false;
                            }
                            // When this check passes, the tower shown is looked up by the universe
                            // ID of the linked guide's accessible tower and tagged Camp.HOPPER.
                            // Otherwise the message has a literal in a sentence replaced by
                            // GetTranslatedName.
                            if (VarG.skidbladnir.__BB_OBFUSCATOR_21())
                            {
                                monoscan.DisplayTower(Tour.GetByUnivID(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, true), false, Camp.HOPPER);
                            }
                            else
                            {
                                MSG.AffMultiple(MSG.GetWord("snipe") + "LOGCHILD: " + MSG.GetSentence("unscaled_time").Replace("marseille", VarG.skidbladnir.GetTranslatedName()), OSTarget.RW, MSGcolor.blue);
                            }
                            return false;
                        case "DIFFVIRT ANNULATION - devirt inattendue":
                            // This case acts only from the real-world OS. One scanner member is
                            // null-checked, and then another scanner member's value is passed to
                            // the PrgInhibiteurs instance on OSTarget.RW.
                            if (Pupitre.GetCurrentlyUsedOS() == OSTarget.RW)
                            {
                                if (monoscan.__BB_OBFUSCATOR_54() != null)
                                {
                                    ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.RW).__BB_OBFUSCATOR_21(monoscan.__BB_OBFUSCATOR_5());
                                }
                                else
                                {
                                    MSG.__BB_OBFUSCATOR_59("sissi", monoscan.osTarget, MSGcolor.cyan);
                                }
                            }
                            else
                            {
                                MSG.AffSentence("2D_doorShutterClose", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                            }
                            return false;
                        case "refLyokoLife is NULL":
                            // The stop is delegated to OnCmd_Stop, and false is returned.
                            monoscan.OnCmd_Stop();
                            return false;
                        default:
                            // Any unlisted value of cutValeur0 lands here with a grey message and
                            // true.
                            MSG.__BB_OBFUSCATOR_59("OnLanding_ReloadOrder", monoscan.osTarget, MSGcolor.grey);
                            return true;
                    }
                }
                if (cmdValues.Length == 2)
                {
                    // Tower selection needs three things together: cutValeur0 passing the
                    // territory test with both flags true, a numeric second argument already
                    // parsed into cutValeurX1, and cutValeur2 equal to the expected literal.
                    // Otherwise a cyan message is shown and false returned.
                    if (Territoire.__BB_OBFUSCATOR_18(cutValeur0, true, true) && cutValeur1_isINT && cutValeur2 == "ChangeLevelEnd ")
                    {
                        // Because || short-circuits left to right, the upper bound and the <= 0
                        // test run before towerList[cutValeurX1 - 1] is read. For example, with 4
                        // towers, 5 fails the first test, 0 fails the second, and 4 reads index 3.
                        // The tower's availability and the territory check come last.
                        if (cutValeurX1 > Territoire.__BB_OBFUSCATOR_57(cutValeur0).towerList.Count || cutValeurX1 <= 0 || !Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].IsAvailable() || !Territoire.__BB_OBFUSCATOR_46(cutValeur0).__BB_OBFUSCATOR_71())
                        {
                            MSG.__BB_OBFUSCATOR_17("", monoscan.osTarget, MSGcolor.cyan);
                        }
                        else
                        {
                            // The valid 1-based number becomes a 0-based index, and the tower is
                            // shown tagged Camp.TMAP. A rejected number and a shown tower both
                            // return true.
                            monoscan.DisplayTower(Territoire.__BB_OBFUSCATOR_46(cutValeur0).towerList[cutValeurX1 - 1], false, Camp.TMAP);
                        }
                        return true;
                    }
                    MSG.Aff("endedTM", monoscan.osTarget, MSGcolor.cyan);
                    return false;
                }
                // Any argument count other than 0, 1 or 2 ends here.
                MSG.__BB_OBFUSCATOR_17("northamerica_long", monoscan.osTarget, MSGcolor.yellow);
                return false;
            }
            // This line is reached only when cutDebut does not match, before any check or message.
            return false;
        }
        /// <summary>
        /// The prefix here is the empty string, and the remote-origin check targets OSTarget.RW.
        /// Zero arguments toggle the window, three dispatch on cutValeur0 and seven select a tower.
        /// A failed install check, a failed remote check and an unmatched argument count all return
        /// true here.
        /// </summary>
        public static bool __BB_OBFUSCATOR_10(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
        {
            if (cutDebut == "")
            {
                if (!ProgramsF.CheckInstall<PrgMonoscan>(OSTarget.Virtuel))
                {
                    return true;
                }
                if (!ProgramsF.UseRemoteCheckOrigin<PrgMonoscan>(OSTarget.RW))
                {
                    return true;
                }
                PrgMonoscan monoscan = ProgramsF.GetA_SC<PrgMonoscan>();
                if (monoscan.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return true;
                }
                if (cmdValues.Length == 0)
                {
                    // While the window is closed, the connection state decides between showing an
                    // empty view and showing an error. In any other state the window is closed.
                    if (monoscan.etat == OpenCloseStatus.Closed)
                    {
                        // Unlike the first handler, the empty view here requires
                        // ConnexionStatus.CONNECTED.
                        if (ProgramsF.GetAByOS<PrgConnexionLyoko>(monoscan.osTarget).__BB_OBFUSCATOR_25() == ConnexionStatus.CONNECTED)
                        {
                            monoscan.DisplayEmpty();
                        }
                        else
                        {
                            MSG.AffMultiple(MSG.GetWord("eyecatchScreen should be playing on unscaled time in case time is frozen due to skip") + "frigatebird" + MSG.__BB_OBFUSCATOR_43("targetOriginPivot NULL ERROR") + "ERROR" + MSG.GetWord("william"), monoscan.osTarget, MSGcolor.red);
                        }
                    }
                    else
                    {
                        monoscan.CloseWin(true);
                    }
                    return true;
                }
                if (cmdValues.Length == 3)
                {
                    // When IsOpen(false) fails, control passes to GestionnaireProcedures and false
                    // is returned before any dispatch.
                    if (!monoscan.IsOpen(false))
                    {
                        GestionnaireProcedures.__BB_OBFUSCATOR_69();
                        return false;
                    }
                    switch (cutValeur0)
                    {
                        // These four labels share the researchSubjectLocked check. When it passes,
                        // a cyan message is shown and false returned. Otherwise the scanner acts
                        // for Camp.JEREMIE with false as its flag and true is returned.
                        case "OnExchangeGraphStop":
                        case "taldalor":
                        case "Inventory Item Error: '":
                        case "thanksHereSoon":
                            if (StoryConstantList.__BB_OBFUSCATOR_31(StoryConstantType.researchSubjectLocked).__BB_OBFUSCATOR_59())
                            {
                                MSG.__BB_OBFUSCATOR_17("transferProtocols", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
                                return false;
                            }
                            monoscan.__BB_OBFUSCATOR_10(Camp.JEREMIE, false);
                            return true;
                        case "{0:0000}.{1:0000}":
                            // The evtSnChans constant, fetched with GetREF, gates the action for
                            // Camp.NEUTRE. Both branches return true, so the result does not tell
                            // them apart.
                            if (StoryConstantList.GetREF(StoryConstantType.evtSnChans).__BB_OBFUSCATOR_28())
                            {
                                monoscan.__BB_OBFUSCATOR_58(Camp.NEUTRE, false);
                                return true;
                            }
                            MSG.__BB_OBFUSCATOR_59("doElevator", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            return true;
                        case "checkAFTER => cannot bring LW to skidbladnir, no place left in whatever seaV":
                            // The work is handed to the graph's Start_ScanTillFindAny, and false
                            // is returned.
                            monoscan.graph.Start_ScanTillFindAny();
                            return false;
                        case "displayMode":
                            monoscan.__BB_OBFUSCATOR_36(Camp.XANA, false);
                            return true;
                        case "noAnswerAelita":
                            // This is the same virtual-map tower path as in the first handler;
                            // only a shown tower returns true.
                            if (Pupitre.GetCurrentlyUsedOS() == OSTarget.Virtuel)
                            {
                                if (Tour.GetVmapTower() != null)
                                {
                                    monoscan.DisplayTower(Tour.GetVmapTower().inUniverseID);
                                    return true;
                                }
                                MSG.__BB_OBFUSCATOR_17("object OnPupitreEvent is Null. Called from old object that has been destroyed ? (by restart?)", monoscan.osTarget, MSGcolor.blue);
                            }
                            else
                            {
                                MSG.__BB_OBFUSCATOR_90("scstat", monoscan.osTarget, MSGcolor.yellow);
                            }
                            return false;
                        case "{0:00}":
                        case "skidbladnir":
                            // The zero test here goes through a cast to VirtualBuild and a
                            // different member than GetStatus. A zero result returns true, and
                            // every outcome of this case returns true.
                            if ((int)((VirtualBuild)VarG.skidbladnir).__BB_OBFUSCATOR_5() == 0)
                            {
                                MSG.__BB_OBFUSCATOR_17(")", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                return true;
                            }
                            if (VarG.skidbladnir.__BB_OBFUSCATOR_21())
                            {
                                monoscan.DisplayTower(Tour.GetByUnivID(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, true), false, Camp.HOPPER);
                            }
                            else
                            {
                                MSG.__BB_OBFUSCATOR_32(MSG.GetWord("HealthScan/") + "gardien" + MSG.__BB_OBFUSCATOR_64("no random undiscovered SC has been found").Replace("build", VarG.skidbladnir.GetTranslatedName()), OSTarget.RW, MSGcolor.red);
                            }
                            return true;
                        case "$":
                            // This case acts only from the real-world OS. A null check on one
                            // scanner member guards the value passed to the real-world
                            // PrgInhibiteurs. Every outcome returns false.
                            if (Pupitre.GetCurrentlyUsedOS() == OSTarget.RW)
                            {
                                if (monoscan.__BB_OBFUSCATOR_5() != null)
                                {
                                    ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.RW).__BB_OBFUSCATOR_33(monoscan.__BB_OBFUSCATOR_50());
                                }
                                else
                                {
                                    MSG.__BB_OBFUSCATOR_17("</line-indent>", monoscan.osTarget, MSGcolor.blue);
                                }
                            }
                            else
                            {
                                MSG.__BB_OBFUSCATOR_90("jérémie", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                            }
                            return false;
                        case "MATERIALIZATION":
                            monoscan.OnCmd_Stop();
                            return false;
                        default:
                            // Any unlisted value of cutValeur0 gets a blue message and true.
                            MSG.__BB_OBFUSCATOR_17("NOTFOUND", monoscan.osTarget, MSGcolor.blue);
                            return true;
                    }
                }
                if (cmdValues.Length == 7)
                {
                    // Here the territory test calls IsATerritoire with false and true, and a valid
                    // tower is tagged Camp.HOPPER rather than Camp.TMAP.
                    if (Territoire.IsATerritoire(cutValeur0, false, true) && cutValeur1_isINT && cutValeur2 == " !)")
                    {
                        // The lower bound rejects numbers below 1, so only 1 to Count pass.
                        // For example, with 3 towers, 1 to 3 select indexes 0 to 2. The bounds
                        // are tested before towerList is indexed.
                        if (cutValeurX1 > Territoire.GetByName(cutValeur0).towerList.Count || cutValeurX1 < 1 || !Territoire.__BB_OBFUSCATOR_46(cutValeur0).towerList[cutValeurX1 - 1].__BB_OBFUSCATOR_64() || !Territoire.__BB_OBFUSCATOR_46(cutValeur0).IsCreated())
                        {
                            MSG.__BB_OBFUSCATOR_59("OBTAIN MATER CODES", monoscan.osTarget, MSGcolor.red);
                        }
                        else
                        {
                            monoscan.DisplayTower(Territoire.__BB_OBFUSCATOR_46(cutValeur0).towerList[cutValeurX1 - 1], false, Camp.HOPPER);
                        }
                        return true;
                    }
                    // A failed territory, number or literal test shows a red message and, unlike
                    // the first handler, returns true.
                    MSG.__BB_OBFUSCATOR_59("programInstalable", monoscan.osTarget, MSGcolor.red);
                    return true;
                }
                MSG.__BB_OBFUSCATOR_59("Q", monoscan.osTarget, MSGcolor.green);
                return true;
            }
            // This line is reached only when cutDebut is not the empty string.
            return false;
        }
        /// <summary>
        /// This handler has zero arguments toggle the window and one argument dispatch on
        /// cutValeur0; any other count shows a yellow message and returns false. Both checks at the
        /// start return true when they fail.
        /// </summary>
        public static bool __BB_OBFUSCATOR_17(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
        {
            if (cutDebut == "pl")
            {
                if (!ProgramsF.CheckInstall<PrgMonoscan>(OSTarget.Virtuel))
                {
                    return true;
                }
                if (!ProgramsF.UseRemoteCheckOrigin<PrgMonoscan>(OSTarget.Virtuel))
                {
                    return true;
                }
                PrgMonoscan monoscan = ProgramsF.GetA_SC<PrgMonoscan>();
                if (monoscan.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    // Here a command consumed by OnCmd_MinMax returns false, the reverse of the
                    // other two handlers.
                    return false;
                }
                if (cmdValues.Length == 0)
                {
                    if (monoscan.etat == OpenCloseStatus.Closed)
                    {
                        // The connection status is read through a different member than in the
                        // other handlers, and CONNECTED leads to the empty view.
                        if (ProgramsF.GetAByOS<PrgConnexionLyoko>(monoscan.osTarget).__BB_OBFUSCATOR_54() == ConnexionStatus.CONNECTED)
                        {
                            monoscan.DisplayEmpty();
                        }
                        else
                        {
                            MSG.AffMultiple(MSG.__BB_OBFUSCATOR_11("ConsoleCodeAnm") + "NOTFOUND" + MSG.GetWord("imNotInFactory") + "hasTowerAtkOnce = " + MSG.GetWord("supersonar"), monoscan.osTarget, MSGcolor.grey);
                        }
                    }
                    else
                    {
                        monoscan.CloseWin(true);
                    }
                    return true;
                }
                if (cmdValues.Length == 1)
                {
                    // When IsOpen(false) fails, control passes to GestionnaireProcedures and false
                    // is returned.
                    if (!monoscan.IsOpen(false))
                    {
                        GestionnaireProcedures.__BB_OBFUSCATOR_24();
                        return false;
                    }
                    switch (cutValeur0)
                    {
                        // The jeremyTowerActivLocked check gates the action for Camp.JEREMIE; both
                        // outcomes return true.
                        case "debussy":
                        case "notConnected":
                        case "cannot find gameObject CommonCutsceneDirector":
                        case "reseau":
                            if (StoryConstantList.__BB_OBFUSCATOR_71(StoryConstantType.jeremyTowerActivLocked).__BB_OBFUSCATOR_76())
                            {
                                MSG.Aff("agrandImpo", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                return true;
                            }
                            monoscan.__BB_OBFUSCATOR_10(Camp.JEREMIE, false);
                            return true;
                        case "carthageTunnel_Close":
                            // The search runs for Camp.JEREMIE with true as its flag, where the
                            // first handler searched for Camp.XANA with false.
                            monoscan.SearchTowerCamp(Camp.JEREMIE, true);
                            return true;
                        case "{0:00}/{1:00}/{2:0000}":
                            monoscan.graph.Start_ScanTillFindAny();
                            return true;
                        case "' as String)":
                            // This is the virtual-map tower path, but here even a shown tower
                            // returns false, so every outcome of this case returns false.
                            if (Pupitre.GetCurrentlyUsedOS() == OSTarget.Virtuel)
                            {
                                if (Tour.GetVmapTower() != null)
                                {
                                    monoscan.DisplayTower(Tour.GetVmapTower().inUniverseID);
                                    return false;
                                }
                                MSG.__BB_OBFUSCATOR_59("DESCR", monoscan.osTarget, MSGcolor.green);
                            }
                            else
                            {
                                MSG.AffSentence("open", monoscan.osTarget, MSGcolor.red);
                            }
                            return false;
                        case "D":
                        case "SkidFenleren_05":
                            // When the status is nonzero and the check passes, GetByUnivID gets
                            // false as its third argument and DisplayTower gets true as its
                            // second. Both are the reverse of the other handlers, and the fallback
                            // message goes to OSTarget.Virtuel.
                            if ((int)VarG.skidbladnir.GetStatus() == 0)
                            {
                                MSG.__BB_OBFUSCATOR_17("</color>\n", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                return true;
                            }
                            if (VarG.skidbladnir.__BB_OBFUSCATOR_21())
                            {
                                monoscan.DisplayTower(Tour.GetByUnivID(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, false), true, Camp.HOPPER);
                            }
                            else
                            {
                                MSG.AffMultiple(MSG.GetWord("") + "  " + MSG.__BB_OBFUSCATOR_64("mountain").Replace("Task_LOAD - VideoDiaryFiles COMPLETE: ", VarG.skidbladnir.GetTranslatedName()), OSTarget.Virtuel, MSGcolor.red);
                            }
                            return false;
                        case "type":
                            // This case acts only from the real-world OS; every outcome returns
                            // true.
                            if (Pupitre.GetCurrentlyUsedOS() == OSTarget.RW)
                            {
                                if (monoscan.__BB_OBFUSCATOR_17() != null)
                                {
                                    ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.RW).__BB_OBFUSCATOR_42(monoscan.__BB_OBFUSCATOR_48());
                                }
                                else
                                {
                                    MSG.__BB_OBFUSCATOR_59("[X]", monoscan.osTarget, MSGcolor.yellow);
                                }
                            }
                            else
                            {
                                MSG.AffSentence("carthage", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                            }
                            return true;
                        case "sps_tlsPortrait_":
                            // The theGreatSeafIsSafe constant must pass its check before the
                            // scanner acts for Camp.HOPPER; both outcomes return true.
                            if (!StoryConstantList.__BB_OBFUSCATOR_7(StoryConstantType.theGreatSeafIsSafe).__BB_OBFUSCATOR_76())
                            {
                                MSG.__BB_OBFUSCATOR_59("unload scene links not yet supported", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                return true;
                            }
                            monoscan.__BB_OBFUSCATOR_10(Camp.HOPPER, false);
                            return true;
                        case " ":
                            // Unlike the other handlers, the stop here returns true.
                            monoscan.OnCmd_Stop();
                            return true;
                        default:
                            // Any unlisted value of cutValeur0 gets a cyan message and false.
                            MSG.__BB_OBFUSCATOR_17("arena", monoscan.osTarget, MSGcolor.cyan);
                            return false;
                    }
                }
                // Any argument count other than 0 or 1 ends here.
                MSG.__BB_OBFUSCATOR_59("cannotSaveWhileMacroEdit", monoscan.osTarget, MSGcolor.yellow);
                return false;
            }
            // A non-matching prefix returns true, unlike the false of the other two handlers.
            return true;
        }
    }
}

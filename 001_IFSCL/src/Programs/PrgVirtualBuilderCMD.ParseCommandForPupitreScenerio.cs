/*
 * Routes an already split console command to the virtual builder program, but only while the
 * scenario console OS is active and the builder is installed. It works in two stages. The first
 * runs when the head word cutDebut is accepted by VirtualBuild.CompareVirtualBuildCode, and it
 * picks a builder action from cutValeur0 and the exact number of command values. The second runs
 * when nothing above returned, and handles the builder's own command names. Every branch returns a
 * fixed bool, and input that matches nothing returns true.
 */
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;


namespace IFSCL.Programs
{
	public partial class PrgVirtualBuilderCMD
	{
	    /// <summary>
	    /// The result is not computed; each branch returns a set literal. For example, closing the
	    /// builder returns false, while both guards below return true.
	    /// </summary>
	    public static bool ParseCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
	    {
            // Commands typed on any other console OS leave this parser straight away, before the
            // builder is even looked up.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.pupitreScenerio)
            {
                return true;
            }

            // This single instance serves the whole first stage; the second stage fetches it again
            // through GetA_SC at each call.
            PrgVirtualBuilder o4oBuild = ProgramsF.GetA_SC<PrgVirtualBuilder>();
            if (!o4oBuild.installed)
            {
                return true;
            }

            // A non-null result from CompareVirtualBuildCode marks cutDebut as a build code. If
            // cutValeur0 then matches no case label, control leaves this switch and falls to the
            // cutDebut switch below.
            if (VirtualBuild.CompareVirtualBuildCode(cutDebut) != null && cmdValues.Length >= 0)
            {
                switch (cutValeur0)
                {
                    case "error trying to get tower of univ ID: ":
                    case "routetour":
                    case "taldalor":
                        // This group returns false on both paths: it closes the window when
                        // IsOpen(true) holds, and otherwise reports that it cannot close.
                        if (o4oBuild.IsOpen(true)) { o4oBuild.CloseWin(true); return false; }
                        else { GestionnaireProcedures.ErrorCannotClose(); return false; }
                    //
                    case "(singleton) ":
                    case "Awake":
                    case "<color=#F37F69>":
                    case "Fireworks":
                        if (o4oBuild.IsOpen(false))
                        {
                            // Once the window is open, only a command with exactly one value
                            // reaches SubmitOn. Any other count prints a red status message
                            // instead, and both paths return true.
                            if (cmdValues.Length == 1) { o4oBuild.SubmitOn(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, "PRE_LOAD - LocationConfig"); }
                            else { MSG.Aff("scStatus_Off", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red); }
                            return true;
                        }
                        else { GestionnaireProcedures.ErrorNotReady(); return true; }
                    //
                    case "noLocationFoundFromX":
                    case "\n":
                    case "testing if customGameFile emptyPath exist":
                    case "failedOperation":
                    case "dnaFusionComplete":
                        if (o4oBuild.IsOpen(false))
                        {
                            // This mirrors the group above, but calls TrySubmitValue with seaLevel
                            // and returns false whether the submit ran or the count was wrong.
                            if (cmdValues.Length == 1) { o4oBuild.TrySubmitValue(cutDebut, VirtualBuildValue.seaLevel, cutValeur1, " ( "); }
                            else { MSG.Aff("vraieRAZ_all", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red); }
                            return false;
                        }
                        else { GestionnaireProcedures.ErrorNotOpen(); return false; }
                    //
                    case "tutorial Notifier isn't initialized":
                    case "sps_AelitaPapers_djRelax":
                    case "LGModeles":
                    case "crbTXT_end":
                    case "J":
                        if (o4oBuild.IsOpen(true))
                        {
                            // The config database change needs exactly five values. Any other
                            // count shows a yellow message, and the open path returns false.
                            if (cmdValues.Length == 5) { o4oBuild.ChangeDatabaseForConfig(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, "materCodesObtained"); }
                            else { MSG.Aff("DataBaseCH/LoadingPic/Ch", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow); }
                            return false;
                        }
                        else { GestionnaireProcedures.ErrorNoWindow(); return true; }
                    //
                    case "":
                    case "pilotNeededForSkidbladnir":
                    case "3":
                    case "GetPosition not yet supported for this type of item":
                    case "evirt":
                    case "IntroVideoScene":
                        if (o4oBuild.IsOpen(false))
                        {
                            // SubmitOptionsPair runs only with exactly six values. When the window
                            // is not open, a no-structure error is shown instead.
                            if (cmdValues.Length == 6) { o4oBuild.SubmitOptionsPair(cutDebut, VirtualBuildValue.structure, cutValeur1, " "); }
                            else { MSG.Aff("...", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red); }
                            return false;
                        }
                        else { GestionnaireProcedures.ErrorNoStructure(); return false; }
                    //
                    case "miniWindow parent.parent = ":
                    case "skid":
                    case "accessSectorX":
                    case "error on ":
                    case "teleportin":
                    case "???":
                    case "helmetcrest":
                    case "[X]":
                        if (o4oBuild.IsOpen(true))
                        {
                            // The log line comes before the count check, so it records the value
                            // count even for commands that end up rejected.
                            Debug.Log("ReplikaFactorySwapIdle" + cmdValues.Length + "yes" + cutValeur1);
                            // With one value, the fourth argument to SwapTowerFile is a fixed
                            // string. The seven-value group below passes cutValeur2 in that
                            // position instead.
                            if (cmdValues.Length == 1) { o4oBuild.SwapTowerFile(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, "devirt_ended"); }
                            else { MSG.Aff("indispo", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green); }
                            return true;
                        }
                        else { GestionnaireProcedures.ErrorNotOpen(); return true; }
                    //
                    case "controlDown":
                    case " - ":
                    case "textUpdate error: btnArray undefined ":
                    case "territoireVmap":
                    case "OnGround":
                    case " | currentActiveState = ":
                    case "is already submitting":
                    case "fernwren":
                    case "]":
                    case "sbCharge_devirt":
                    case "obj_outBed":
                        if (o4oBuild.IsOpen(true))
                        {
                            // Exactly seven values are needed. Here cutValeur2 is logged and then
                            // forwarded as the last SwapTowerFile argument.
                            if (cmdValues.Length == 7) { Debug.Log(".json" + cutValeur1 + " has a collider but shouldn't | parent=" + cutValeur2); o4oBuild.SwapTowerFile(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, cutValeur2); }
                            else { MSG.Aff(">", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green); }
                            return true;
                        }
                        else { GestionnaireProcedures.ErrorNoTarget(); return true; }
                    //
                }
            }

            // Reached for head words that are not build codes, or when a build code's cutValeur0
            // matched no label in the first stage.
            switch (cutDebut)
            {
                case "rkHoverScanningLoop":
                case "jeremie":
                    // The story flag is checked before the value count, so even a bare command
                    // only triggers the sleep thought bubble and returns true.
                    if (StoryConstantList.Get(StoryConstantType.KittyPutoffToSleep).IsOn())
                    {
                        BubbleThoughtManager.TriggerSpecificMessage(BubbleT.zzz, "--", "");
                        return true;
                    }

                    // A bare command with no values goes to ExecuteOrClose. It comes before the
                    // open check, so it works when the window is closed.
                    if (cmdValues.Length == 0)
                    {
                        ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteOrClose();
                        return false;
                    }

                    // Every command that carries values needs the window already open.
                    if (!ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(false))
                    {
                        GestionnaireProcedures.ErrorProgramClosed();
                        return true;
                    }

                    // OnCmd_MinMax gets first look at cutValeur0 together with the value count.
                    // When it returns true, parsing stops and returns false.
                    if (ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_MinMax(cutValeur0, cmdValues.Length)) { return false; }

                    // Only two-value commands reach the sub-command switch. Any other count falls
                    // through to the final return true.
                    if (cmdValues.Length == 2)
                    {
                        Debug.Log("GAIN AP POUR ");

                        switch (cutValeur0)
                        {
                            case "apcl":
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().StartCompile();
                                return false;
                            case "colliderName= ":
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Stop();
                                return false;
                            case "Awake":
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Exe();
                                return true;
                            case "LeSauveur":
                            case "DMG_Instance":
                            case "keyboardInput_Left":
                            case "selectBookToStudy":
                            case "sps_cryptoNumbers_s0":
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().ReloadDatabase();
                                return true;
                            case "overvCompleteAnm":
                            case "foundXoccurences":
                                // The config change uses the maze manager's translated name as its
                                // target. The build code is then submitted only when the latest
                                // modified build is VarG.garageSkid.
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().ChangeDatabaseForConfig(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.bipolarCrd, "PUPITRE '", "transfertprotocols");
                                if (ProgramsF.GetA_SC<PrgVirtualBuilder>().latestBuildModified == VarG.garageSkid)
                                {
                                    ProgramsF.GetA_SC<PrgVirtualBuilder>().SubmitOptionsPair(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.buildCode, VarG.scLyoko.mazeManager.buildCode, "LUTATIUS");
                                }
                                return true;
                            case "cinemorphique_KADIC_AFTERNOON_EXT":
                            case "ms":
                            case "convocation":
                            case "Mmater":
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().OpenMainMenu();
                                return false;
                            default:
                                // An unmatched sub-command becomes a build submission. For
                                // example, "Slot3" goes to SwapTowerFile; "Slot10" (contains "10")
                                // and "Slot 3" (contains a space) go to SubmitRaw instead. Both
                                // paths return false.
                                if (cutValeur0 != ".json")
                                {
                                    if (cutValeur0.Contains("Slot") && !cutValeur0.Contains("10") && !cutValeur0.Contains(" "))
                                    {
                                        ProgramsF.GetA_SC<PrgVirtualBuilder>().SwapTowerFile(cutValeur0, VirtualBuildValue.bipolarCrd, "", "hasFocus");
                                    }
                                    else
                                    {
                                        ProgramsF.GetA_SC<PrgVirtualBuilder>().SubmitRaw(cutValeur0, VirtualBuildValue.wayTowerRoad, "GetListByType not implemented for ", "");
                                    }

                                    return false;
                                }

                                // A sub-command equal to ".json" skips both submissions and ends
                                // at the final return true.
                                break;
                        }
                    }

                    break;
            }

            // This shared fallback covers unmatched head words, counts other than two, and the
            // ".json" case.
            return true;
        }
	}
}

/*
 * Routes terminal input to the CryptoSmasher program through twenty-three static checks, CheckCMD0
 * to CheckCMD22, all built on one shape and differing in their labels, length and count thresholds
 * and returned bools. Each check first asks ProgramsF.IsUsingScOrBranchedLp. It then needs a
 * minimum cmd length and a cutDebut equal to one of three labels, and fetches the PrgCryptoSmasher
 * through ProgramsF.GetA_SC. If that program is installed, the check tries OnCmd_MinMax, then an
 * ExecuteOrClose shortcut for one or zero values, then a branch on the open state keyed on the
 * count of cmdValues and on cutValeur0. Matched values call a prg method, several passing another
 * program fetched the same way. Other input ends in a MSG call or a
 * GestionnaireProcedures.cryptosmasher call. The methods keep no state of their own, and every
 * path returns a literal true or false that varies from method to method, so a caller has to read
 * each return per method.
 */
using IFSCL.Programs;

namespace IFSCL
{

    /// <summary>
    /// This script contains the commands available for the CryptoSmasher program in the terminal.
    /// </summary>
    public class PrgCryptoSmasherCMD
    {
        /// <summary>
        /// Handles three cutDebut labels once cmd has at least 2 characters. When
        /// ProgramsF.IsUsingScOrBranchedLp is false it returns true at once. A shorter cmd or an
        /// unlisted cutDebut also lands on the final return true, so the bool alone does not tell
        /// these paths apart from a handled command.
        /// </summary>
        public static bool CheckCMD0(string cmd, string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0)
        {
            // The guard runs before cmd is read, so on this path even a null cmd returns true
            // without reaching the length test below.
            if (ProgramsF.IsUsingScOrBranchedLp() == false) return true;
            #region 1

            if(cmd.Length >= 2)
            {
                // A string switch matches exactly and case-sensitively. A null cutDebut matches no
                // label and goes straight to the final return.
                switch(cutDebut)
                {
                    case "fx_BlipChute":
                    case "":
                    case " (":
                        #region case

                        // prg is fetched only after a label matches. Every later step reads its
                        // installed flag, its open state or its osTarget, which is the second
                        // argument of every MSG call.
                        var prg = ProgramsF.GetA_SC<PrgCryptoSmasher>();
                        // An uninstalled prg stops here with false, before OnCmd_MinMax or any
                        // count test runs.
                        if(prg.installed == false) return false;

                        // OnCmd_MinMax is consulted before the count checks. When it reports true
                        // for cutValeur0 and the count, true is returned even for a one-value
                        // command.
                        if(prg.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;

                        // Exactly one value calls ExecuteOrClose and returns true, so the
                        // open-state branch below never sees a count of 1.
                        if(cmdValues.Length == 1) { prg.ExecuteOrClose(); return true; }


                        // An array length is never negative, so this test always passes and counts
                        // of 0 and of 2 or more all reach the open check.
                        if(cmdValues.Length >= 0)
                        {
                            // IsOpen is called with false here. A prg that is not open goes to the
                            // GestionnaireProcedures.cryptosmasher call further down instead.
                            if(prg.IsOpen(false))
                            {
                                // Only a count of 0 reaches the cutValeur0 dispatch. Any count
                                // from 2 up drops past the switch to the orange message and false.
                                switch(cmdValues.Length)
                                {
                                    case 0:
                                        // Each label runs one prg action and returns its own bool.
                                        // The first label returns true and the second false. The
                                        // PrgWeb and PrgSeaSensors handoffs return true, and the
                                        // PrgInhibiteurs and PrgReplikaFactoryMap handoffs return
                                        // false.
                                        switch(cutValeur0)
                                        {
                                            case "devImpo_Info":
                                                prg.__BB_OBFUSCATOR_6();
                                                return true;

                                            case "nhack":
                                                prg.__BB_OBFUSCATOR_36();
                                                return false;

                                            case "tour":
                                                // The PrgWeb instance comes from ProgramsF.GetA_SC
                                                // only when this label matches. The handoffs to
                                                // PrgInhibiteurs, PrgReplikaFactoryMap and
                                                // PrgSeaSensors below fetch their program the same
                                                // way, on demand.
                                                prg.__BB_OBFUSCATOR_38(ProgramsF.GetA_SC<PrgWeb>());
                                                return true;

                                            case "NOREBIND":
                                                prg.__BB_OBFUSCATOR_34(ProgramsF.GetA_SC<PrgInhibiteurs>());
                                                return false;

                                            case "OnSceneLoaded: ":
                                            case "SET COSTUME ":
                                            case "SKID / fixing DomainClearLikeReload linkedLGuide.territoire = null":
                                                prg.__BB_OBFUSCATOR_38(ProgramsF.GetA_SC<PrgReplikaFactoryMap>());
                                                return false;

                                            case "blocChute":
                                            case "":
                                            case "carthage":
                                            case "GestionnaireVirtData missing sector":
                                                prg.Configurer(ProgramsF.GetA_SC<PrgSeaSensors>());
                                                return true;
                                        }

                                        // This is the fallback for an unlisted cutValeur0. It
                                        // reaches TryValidateDirect only when cutValeur0_isINT is
                                        // set and cutValeurX0 is at least 1. For example, isINT
                                        // true with cutValeurX0 of 0 shows the palecyan message
                                        // instead.
                                        if (cutValeur0_isINT && cutValeurX0 >= 1)
                                            prg.TryValidateDirect(cutValeur0);
                                        else
                                            MSG.Aff("CamTransporterLoop", prg.osTarget, MSGcolor.palecyan);

                                        // Both fallback outcomes return true, so from the return
                                        // value alone a validation attempt looks the same as the
                                        // message.
                                        return true;


                                }
                                // Reached for counts of 2 or more while prg is open, because the
                                // switch has a case only for 0.
                                MSG.__BB_OBFUSCATOR_59("fermetureIndispo", prg.osTarget, MSGcolor.orange);
                                return false;
                            }
                            else
                            {
                                // A prg that is not open hands off to
                                // GestionnaireProcedures.cryptosmasher and returns true without
                                // reading cutValeur0.
                                GestionnaireProcedures.cryptosmasher.__BB_OBFUSCATOR_32();
                                return true;
                            }
                        }

                break;
                #endregion
                }



            }
            #endregion 1

            // Reached when cmd has fewer than 2 characters or cutDebut matched no label.
            return true;
        }
        /// <summary>
        /// Uses the routing of CheckCMD0, with a 6-character minimum, a count threshold of 4 and
        /// dispatch at exactly 6 values. A failed IsUsingScOrBranchedLp guard returns false here.
        /// Counts of 0, 2 and 3 break out of the switch to the final return true.
        /// </summary>
        public static bool CheckCMD1(string cmd, string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0)
        {
            // Unlike CheckCMD0, a failed guard returns false.
            if (ProgramsF.IsUsingScOrBranchedLp() == false) return false;
            #region 1
            if(cmd.Length >= 6)
            {
                switch(cutDebut)
                {
                    case " | ":
                    case "":
                    case "Filtre End Transition called - withResults: ":
                        #region case

                        var prg = ProgramsF.GetA_SC<PrgCryptoSmasher>();
                        // An uninstalled prg returns false before OnCmd_MinMax is asked.
                        if(prg.installed == false) return false;

                        // A true OnCmd_MinMax result returns false here, the opposite of
                        // CheckCMD0.
                        if(prg.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;

                        // One value runs ExecuteOrClose and returns true; this test comes ahead of
                        // the count threshold below.
                        if(cmdValues.Length == 1) { prg.ExecuteOrClose(); return true; }


                        // Counts of 4 or more continue. Counts of 0, 2 and 3 skip to the break and
                        // then to the final return true.
                        if(cmdValues.Length >= 4)
                        {
                            if(prg.IsOpen(false))
                            {
                                // Only a count of exactly 6 dispatches on cutValeur0. Counts of 4,
                                // 5 and 7 or more get the grey message and false.
                                switch(cmdValues.Length)
                                {
                                    case 6:
                                        // Worked case: with six values, prg open and cutValeur0
                                        // equal to the Boost label, Boost is called and true
                                        // returned. The second single action and the PrgWeb,
                                        // PrgInhibiteurs and PrgSeaSensors handoffs return false.
                                        // The PrgReplikaFactoryMap handoff returns true.
                                        switch(cutValeur0)
                                        {
                                            case "SUPERC/ no enough nuclear energy":
                                                prg.Boost();
                                                return true;

                                            case "save":
                                                prg.__BB_OBFUSCATOR_36();
                                                return false;

                                            case " [<color=white>":
                                                prg.__BB_OBFUSCATOR_23(ProgramsF.GetA_SC<PrgWeb>());
                                                return false;

                                            case "clothesRegularDESCR":
                                                prg.__BB_OBFUSCATOR_18(ProgramsF.GetA_SC<PrgInhibiteurs>());
                                                return false;

                                            case " standart devirt - was in ":
                                            case "":
                                                prg.__BB_OBFUSCATOR_35(ProgramsF.GetA_SC<PrgReplikaFactoryMap>());
                                                return true;


                                            case "laptop":
                                            case "input":
                                            case "PlayerModele":
                                            case "navskidR":
                                                prg.__BB_OBFUSCATOR_34(ProgramsF.GetA_SC<PrgSeaSensors>());
                                                return false;
                                        }

                                        // Here the bar is a cutValeurX0 of 0 or more, so any
                                        // non-negative value flagged as an integer goes to
                                        // TryValidateDirect. A value not flagged as an integer, or
                                        // a negative cutValeurX0, shows the red message.
                                        if (cutValeur0_isINT && cutValeurX0 >= 0)
                                            prg.TryValidateDirect(cutValeur0);
                                        else
                                            MSG.Aff("<color=white>", prg.osTarget, MSGcolor.red);

                                        // Both fallback branches return true.
                                        return true;


                                }
                                // An open prg with a count of 4, 5, or 7 or more gets this grey
                                // message and false.
                                MSG.__BB_OBFUSCATOR_17("emplacements", prg.osTarget, MSGcolor.grey);
                                return false;
                            }
                            else
                            {
                                // A prg that is not open is handled by
                                // GestionnaireProcedures.cryptosmasher, and false is returned.
                                GestionnaireProcedures.cryptosmasher.__BB_OBFUSCATOR_22();
                                return false;
                            }
                        }

                // Counts below 4, other than 1, leave the switch here and return true below.
                break;
                #endregion
                }



            }
            #endregion 1

            // Also reached for a cmd under 6 characters or an unlisted cutDebut.
            return true;
        }
        /// <summary>
        /// Has the same entry shape for three other cutDebut labels, with a count threshold of 8. A
        /// failed guard returns false, and cmd length never blocks entry.
        /// </summary>
        public static bool CheckCMD2(string cmd, string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0)
        {
            if (ProgramsF.IsUsingScOrBranchedLp() == false) return false;
            #region 2
            // A string length is never negative, so any non-null cmd enters this block.
            if(cmd.Length >= 0)
            {
                switch(cutDebut)
                {
                    case "TryEnterCurrent":
                    case "ShinySSR":
                    case "II_":
                        #region case

                        var prg = ProgramsF.GetA_SC<PrgCryptoSmasher>();
                        // An uninstalled prg returns false.
                        if(prg.installed == false) return false;

                        // An OnCmd_MinMax hit returns true.
                        if(prg.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;

                        // One value runs ExecuteOrClose and returns true.
                        if(cmdValues.Length == 1) { prg.ExecuteOrClose(); return true; }


                        // Only 8 or more values go on to the open check. For example, a count of 5
                        // skips to the break and then to the final return true.
                        if(cmdValues.Length >= 8)
                        {
                            // IsOpen(false) decides between the grey message below and
                            // Msg_pas_init.
                            if(prg.IsOpen(false))
                            {
                                switch(cmdValues.Length)
                                {
                                    case 0:
                                        switch(cutValeur0)
                                        {
                                            case "orange":
                                                prg.PoweringDown();
                                                return true;

                                            case "teleportTrigger in list is NULL":
                                                prg.__BB_OBFUSCATOR_29(ProgramsF.GetA_SC<PrgWeb>());
                                                return true;

                                            case "noinit":
                                                prg.__BB_OBFUSCATOR_35(ProgramsF.GetA_SC<PrgInhibiteurs>());
                                                return false;

                                            case "allChallengesCompleted_offer":
                                            case " times : ":
                                            case "Init":
                                                prg.__BB_OBFUSCATOR_34(ProgramsF.GetA_SC<PrgReplikaFactoryMap>());
                                                return true;


                                            case "headingToScanners":
                                            case "open":
                                            case " is of count 0":
                                            case "_4_place":
                                                prg.__BB_OBFUSCATOR_34(ProgramsF.GetA_SC<PrgSeaSensors>());
                                                return true;

                                            case "":
                                                prg.__BB_OBFUSCATOR_15();
                                                return true;
                                        }

                                        if (cutValeur0_isINT && cutValeurX0 >= 1)
                                            prg.__BB_OBFUSCATOR_13(cutValeur0);
                                        else
                                            MSG.__BB_OBFUSCATOR_59("navskid", prg.osTarget, MSGcolor.green);

                                        return true;



                                }
                                // With prg open and 8 or more values, this grey message is shown
                                // and true returned.
                                MSG.__BB_OBFUSCATOR_59("bush-hen", prg.osTarget, MSGcolor.grey);
                                return true;
                            }
                            else
                            {
                                // A prg that is not open gets
                                // GestionnaireProcedures.cryptosmasher.Msg_pas_init, and false is
                                // returned.
                                GestionnaireProcedures.cryptosmasher.Msg_pas_init();
                                return false;
                            }
                        }

                // Counts of 0 and of 2 through 7 exit the switch section here.
                break;
                #endregion
                }



            }
            #endregion 2

            // Also the result for an unlisted cutDebut or a failed label match.
            return true;
        }
        /// <summary>
        /// Needs a 6-character cmd and dispatches at a count of 0 with IsOpen(false). Unlike the
        /// checks above, a single value runs ExecuteOrClose but returns false.
        /// </summary>
        public static bool CheckCMD3(string cmd, string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0)
        {
            // A failed guard returns false.
            if (ProgramsF.IsUsingScOrBranchedLp() == false) return false;
            #region 3
            if(cmd.Length >= 6)
            {
                switch(cutDebut)
                {
                    case "Concert":
                    case "":
                    case "actions":
                        #region case

                        var prg = ProgramsF.GetA_SC<PrgCryptoSmasher>();
                        // An uninstalled prg returns false.
                        if(prg.installed == false) return false;

                        // An OnCmd_MinMax hit returns true, ahead of the single-value shortcut.
                        if(prg.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;

                        // One value calls ExecuteOrClose and then returns false.
                        if(cmdValues.Length == 1) { prg.ExecuteOrClose(); return false; }


                        // This test is always true for an array, so counts of 0 and of 2 or more
                        // reach IsOpen.
                        if(cmdValues.Length >= 0)
                        {
                            // A prg that is not open goes to Msg_pas_init, and false is returned.
                            if(prg.IsOpen(false))
                            {
                                // A count of 0 dispatches on cutValeur0. Counts of 2 or more give
                                // the grey message and true.
                                switch(cmdValues.Length)
                                {
                                    case 0:
                                        // For an empty value list with prg open, the first two
                                        // single actions and the PrgWeb handoff return false. The
                                        // PrgInhibiteurs, PrgReplikaFactoryMap and PrgSeaSensors
                                        // handoffs return true.
                                        switch(cutValeur0)
                                        {
                                            case "scannerFrontiere":
                                                prg.__BB_OBFUSCATOR_15();
                                                return false;

                                            case "wryneck":
                                                prg.__BB_OBFUSCATOR_36();
                                                return false;

                                            case "arena":
                                                prg.__BB_OBFUSCATOR_35(ProgramsF.GetA_SC<PrgWeb>());
                                                return false;

                                            case "none</color> | ":
                                                prg.__BB_OBFUSCATOR_34(ProgramsF.GetA_SC<PrgInhibiteurs>());
                                                return true;

                                            case "[LOCALPOS] AFTER ChangerTerritoireEnd ":
                                            case "OnBootUpSequence coupée en cours de route":
                                            case "{0:00}":
                                                prg.__BB_OBFUSCATOR_38(ProgramsF.GetA_SC<PrgReplikaFactoryMap>());
                                                return true;


                                            case "rampant":
                                            case "unload":
                                            case "skidbladnir":
                                            case "SfxRealworld":
                                                prg.__BB_OBFUSCATOR_29(ProgramsF.GetA_SC<PrgSeaSensors>());
                                                return true;
                                        }

                                        // With isINT set and a non-negative cutValeurX0,
                                        // cutValeur0 goes to the prg method that takes it.
                                        // Otherwise the green message shows, and true comes back
                                        // either way.
                                        if (cutValeur0_isINT && cutValeurX0 >= 0)
                                            prg.__BB_OBFUSCATOR_13(cutValeur0);
                                        else
                                            MSG.__BB_OBFUSCATOR_17("IUserReportingPlatform", prg.osTarget, MSGcolor.green);

                                        return true;


                                }
                                // An open prg with two or more values gets the grey message and
                                // true.
                                MSG.Aff("MONTE SUR", prg.osTarget, MSGcolor.grey);
                                return true;
                            }
                            else
                            {
                                GestionnaireProcedures.cryptosmasher.Msg_pas_init();
                                return false;
                            }
                        }

                break;
                #endregion
                }



            }
            #endregion 3

            // A short cmd or an unlisted cutDebut returns true.
            return true;
        }
        /// <summary>
        /// Needs a 1-character cmd, has a count threshold of 2 and dispatches at exactly 6 values.
        /// Its final return is false, so a count of 0 and an unmatched cutDebut both give false.
        /// </summary>
        public static bool CheckCMD4(string cmd, string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0)
        {
            // A failed guard returns false.
            if (ProgramsF.IsUsingScOrBranchedLp() == false) return false;
            #region 4
            if(cmd.Length >= 1)
            {
                switch(cutDebut)
                {
                    case "Fx_Controled_Prefab":
                    case "synqfrom":
                    case "prevMethod":
                        #region case

                        var prg = ProgramsF.GetA_SC<PrgCryptoSmasher>();
                        // An uninstalled prg returns false.
                        if(prg.installed == false) return false;

                        // An OnCmd_MinMax hit returns false.
                        if(prg.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;

                        // One value runs ExecuteOrClose and returns true.
                        if(cmdValues.Length == 1) { prg.ExecuteOrClose(); return true; }


                        // A count of 0 fails this test and breaks to the final false. Counts from
                        // 2 go on.
                        if(cmdValues.Length >= 2)
                        {
                            // IsOpen(false) separates the dispatch from the
                            // GestionnaireProcedures.cryptosmasher call.
                            if(prg.IsOpen(false))
                            {
                                // Only six values dispatch. Counts of 2 to 5 and of 7 or more
                                // reach the palecyan message and false.
                                switch(cmdValues.Length)
                                {
                                    case 6:
                                        // For six values, the first single action returns false,
                                        // while the second and the PrgWeb handoff return true. The
                                        // PrgInhibiteurs, PrgReplikaFactoryMap and PrgSeaSensors
                                        // handoffs return false.
                                        switch(cutValeur0)
                                        {
                                            case "(Clone)":
                                                prg.__BB_OBFUSCATOR_15();
                                                return false;

                                            case "XR.DroppedFrameCount":
                                                prg.__BB_OBFUSCATOR_42();
                                                return true;

                                            case "hub_":
                                                prg.__BB_OBFUSCATOR_23(ProgramsF.GetA_SC<PrgWeb>());
                                                return true;

                                            case "load RealPlayer ask teleport":
                                                prg.__BB_OBFUSCATOR_35(ProgramsF.GetA_SC<PrgInhibiteurs>());
                                                return false;

                                            case "VolumeVoix":
                                            case "centralenucleaire":
                                            case "":
                                                prg.__BB_OBFUSCATOR_29(ProgramsF.GetA_SC<PrgReplikaFactoryMap>());
                                                return false;


                                            case "supersonarCardDisappear":
                                            case "NOTFOUND":
                                            case "CameraType set as screen but pupitreType set to none":
                                                prg.__BB_OBFUSCATOR_18(ProgramsF.GetA_SC<PrgSeaSensors>());
                                                return false;
                                        }

                                        // The integer fallback needs a cutValeurX0 of at least 1
                                        // and calls the prg method taking cutValeur0. Otherwise
                                        // the grey message shows. Both branches return false.
                                        if (cutValeur0_isINT && cutValeurX0 >= 1)
                                            prg.__BB_OBFUSCATOR_43(cutValeur0);
                                        else
                                            MSG.Aff("", prg.osTarget, MSGcolor.grey);

                                        return false;


                                }
                                // An open prg with a count of 2 to 5 or 7 or more gets the
                                // palecyan message and false.
                                MSG.__BB_OBFUSCATOR_59("dd", prg.osTarget, MSGcolor.palecyan);
                                return false;
                            }
                            else
                            {
                                // A prg that is not open gets a
                                // GestionnaireProcedures.cryptosmasher call, then false.
                                GestionnaireProcedures.cryptosmasher.__BB_OBFUSCATOR_5();
                                return false;
                            }
                        }

                // A count of 0 leaves the switch here.
                break;
                #endregion
                }



            }
            #endregion 4

            // The final false covers a short cmd, an unlisted cutDebut and a count of 0.
            return false;
        }
        /// <summary>
        /// Needs a 3-character cmd and 7 or more values before the open check, which is
        /// IsOpen(true) rather than false. A failed guard returns true here.
        /// </summary>
        public static bool CheckCMD5(string cmd, string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0)
        {
            // A failed guard returns true.
            if (ProgramsF.IsUsingScOrBranchedLp() == false) return true;
            #region 5
            if(cmd.Length >= 3)
            {
                switch(cutDebut)
                {
                    case "hscan":
                    case "transp":
                    case "xanaCanAttack":
                        #region case

                        var prg = ProgramsF.GetA_SC<PrgCryptoSmasher>();
                        // An uninstalled prg returns false.
                        if(prg.installed == false) return false;

                        // An OnCmd_MinMax hit returns true.
                        if(prg.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;

                        // One value runs ExecuteOrClose and returns true.
                        if(cmdValues.Length == 1) { prg.ExecuteOrClose(); return true; }


                        // Counts of 0 and of 2 through 6 break to the final true.
                        if(cmdValues.Length >= 7)
                        {
                            // IsOpen is passed true in this method.
                            if(prg.IsOpen(true))
                            {
                                switch(cmdValues.Length)
                                {
                                    case 5:
                                        switch(cutValeur0)
                                        {
                                            case "alreadyOccupiedExchange":
                                                prg.__BB_OBFUSCATOR_16();
                                                return true;

                                            case "InteractiveElement OpenOverridden":
                                                prg.__BB_OBFUSCATOR_29(ProgramsF.GetA_SC<PrgWeb>());
                                                return false;

                                            case "  ev.porteCoulissante_hasbeenCalled IS ":
                                                prg.__BB_OBFUSCATOR_23(ProgramsF.GetA_SC<PrgInhibiteurs>());
                                                return true;

                                            case "$":
                                            case "will not reposition lyoko-bound-aelita because she's inside skid":
                                            case "_BaseMap":
                                                prg.__BB_OBFUSCATOR_23(ProgramsF.GetA_SC<PrgReplikaFactoryMap>());
                                                return true;


                                            case "*****************************************\n":
                                            case "DataBaseCH/Thumbnails/Ch":
                                            case "S":
                                            case "addDestroyOption":
                                                prg.Configurer(ProgramsF.GetA_SC<PrgSeaSensors>());
                                                return true;

                                            case "domeBridge":
                                                prg.__BB_OBFUSCATOR_15();
                                                return true;
                                        }

                                        if (cutValeur0_isINT && cutValeurX0 >= 1)
                                            prg.__BB_OBFUSCATOR_13(cutValeur0);
                                        else
                                            MSG.Aff(" fallback on S4 costume", prg.osTarget, MSGcolor.yellow);

                                        return true;


                                }
                                // With prg open and 7 or more values, this green message shows and
                                // false is returned.
                                MSG.__BB_OBFUSCATOR_59("OnWindowSaveDiary_Open", prg.osTarget, MSGcolor.green);
                                return false;
                            }
                            else
                            {
                                // A prg that is not open gets a
                                // GestionnaireProcedures.cryptosmasher call, and true is returned.
                                GestionnaireProcedures.cryptosmasher.__BB_OBFUSCATOR_16();
                                return true;
                            }
                        }

                // Counts of 0 and of 2 through 6 leave the switch here.
                break;
                #endregion
                }



            }
            #endregion 5

            // The final true also covers a short cmd and an unlisted cutDebut.
            return true;
        }
        /// <summary>
        /// Needs a 2-character cmd and dispatches at six values with IsOpen(true). The
        /// ExecuteOrClose shortcut fires on zero values, and an uninstalled prg returns true rather
        /// than false.
        /// </summary>
        public static bool CheckCMD6(string cmd, string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0)
        {
            // A failed guard returns false.
            if (ProgramsF.IsUsingScOrBranchedLp() == false) return false;
            #region 6
            if(cmd.Length >= 2)
            {
                switch(cutDebut)
                {
                    case "OperatingSystemFamily":
                    case "annulerV":
                    case "UpdateVmapModel_Colors | colorBeingChanged=":
                        #region case

                        var prg = ProgramsF.GetA_SC<PrgCryptoSmasher>();
                        // An uninstalled prg returns true.
                        if(prg.installed == false) return true;

                        // An OnCmd_MinMax hit returns true.
                        if(prg.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;

                        // Zero values run ExecuteOrClose and return true, so a count of 1 goes on
                        // to the open check.
                        if(cmdValues.Length == 0) { prg.ExecuteOrClose(); return true; }


                        // This test is always true for an array, so any count from 1 upward
                        // reaches IsOpen.
                        if(cmdValues.Length >= 0)
                        {
                            if(prg.IsOpen(true))
                            {
                                // Six values dispatch. Every other count from 1 gives the blue
                                // message and false.
                                switch(cmdValues.Length)
                                {
                                    case 6:
                                        // For six values, only the second single action returns
                                        // false. Every other label, including all four program
                                        // handoffs, returns true.
                                        switch(cutValeur0)
                                        {
                                            case "crossbill":
                                                prg.__BB_OBFUSCATOR_6();
                                                return true;

                                            case ")":
                                                prg.__BB_OBFUSCATOR_3();
                                                return false;

                                            case "keyboardInput_Run":
                                                prg.__BB_OBFUSCATOR_34(ProgramsF.GetA_SC<PrgWeb>());
                                                return true;

                                            case "tour":
                                                prg.__BB_OBFUSCATOR_35(ProgramsF.GetA_SC<PrgInhibiteurs>());
                                                return true;

                                            case "...":
                                            case "UNLOAD SCENE ":
                                            case "devMortelle":
                                                prg.__BB_OBFUSCATOR_35(ProgramsF.GetA_SC<PrgReplikaFactoryMap>());
                                                return true;


                                            case "sps_cryptoNumbers_s0":
                                            case "":
                                            case "GameScene":
                                            case "UserReportIdentifier":
                                                prg.__BB_OBFUSCATOR_34(ProgramsF.GetA_SC<PrgSeaSensors>());
                                                return true;
                                        }

                                        // With isINT set and a cutValeurX0 of 0 or more,
                                        // cutValeur0 goes to the prg method taking it. Otherwise
                                        // the grey message shows, and true is returned either way.
                                        if (cutValeur0_isINT && cutValeurX0 >= 0)
                                            prg.__BB_OBFUSCATOR_13(cutValeur0);
                                        else
                                            MSG.__BB_OBFUSCATOR_17("clothesPyjamasDESCR", prg.osTarget, MSGcolor.grey);

                                        return true;


                                }
                                // An open prg with any count from 1 other than 6 gets the blue
                                // message and false.
                                MSG.__BB_OBFUSCATOR_59("no supercomputer recognized as close to skid while trying to enter", prg.osTarget, MSGcolor.blue);
                                return false;
                            }
                            else
                            {
                                // A prg that is not open gets a
                                // GestionnaireProcedures.cryptosmasher call, and true is returned.
                                GestionnaireProcedures.cryptosmasher.__BB_OBFUSCATOR_12();
                                return true;
                            }
                        }

                break;
                #endregion
                }



            }
            #endregion 6

            // The final true covers a short cmd and an unlisted cutDebut.
            return true;
        }
        /// <summary>
        /// Enters for any cmd, has a count threshold of 3 and dispatches at five values with
        /// IsOpen(true). Counts of 0 and 2 break to the final true.
        /// </summary>
        public static bool CheckCMD7(string cmd, string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0)
        {
            // A failed guard returns false.
            if (ProgramsF.IsUsingScOrBranchedLp() == false) return false;
            #region 7
            if(cmd.Length >= 0)
            {
                switch(cutDebut)
                {
                    case ") to dateTime: ":
                    case "RepositionAndTryEnableAI ":
                    case "{0:0000}.{1:0000}":
                        #region case

                        var prg = ProgramsF.GetA_SC<PrgCryptoSmasher>();
                        // An uninstalled prg returns false.
                        if(prg.installed == false) return false;

                        // An OnCmd_MinMax hit returns false.
                        if(prg.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;

                        // One value runs ExecuteOrClose and returns true.
                        if(cmdValues.Length == 1) { prg.ExecuteOrClose(); return true; }


                        // Counts of 0 and 2 fall below this threshold.
                        if(cmdValues.Length >= 3)
                        {
                            if(prg.IsOpen(true))
                            {
                                // Only five values dispatch. Counts of 3, 4, and 6 or more get the
                                // orange message and false.
                                switch(cmdValues.Length)
                                {
                                    case 5:
                                        // For five values, Boost and the PrgWeb and PrgInhibiteurs
                                        // handoffs return true. The other single action, the
                                        // PrgReplikaFactoryMap handoff and the PrgSeaSensors
                                        // Configurer return false.
                                        switch(cutValeur0)
                                        {
                                            case "Texture2D_62122E41":
                                                prg.Boost();
                                                return true;

                                            case "":
                                                prg.__BB_OBFUSCATOR_36();
                                                return false;

                                            case " TURN FACE CACHEE":
                                                prg.__BB_OBFUSCATOR_38(ProgramsF.GetA_SC<PrgWeb>());
                                                return true;

                                            case "CG_carteOverv_":
                                                prg.__BB_OBFUSCATOR_35(ProgramsF.GetA_SC<PrgInhibiteurs>());
                                                return true;

                                            case "cryptoStarted":
                                            case "unlockMainAXIS":
                                            case "OnGroupLeaderChanged":
                                                prg.__BB_OBFUSCATOR_38(ProgramsF.GetA_SC<PrgReplikaFactoryMap>());
                                                return false;


                                            case "ShowPointer":
                                            case "incorrectValue":
                                            case "devirtImpoParalyser":
                                            case "krabe":
                                                prg.Configurer(ProgramsF.GetA_SC<PrgSeaSensors>());
                                                return false;
                                        }

                                        // This needs isINT and a cutValeurX0 of at least 1. For
                                        // example, a cutValeurX0 of 0 shows the blue message
                                        // instead. Both branches return false.
                                        if (cutValeur0_isINT && cutValeurX0 >= 1)
                                            prg.__BB_OBFUSCATOR_43(cutValeur0);
                                        else
                                            MSG.__BB_OBFUSCATOR_59("rorkal", prg.osTarget, MSGcolor.blue);

                                        return false;


                                }
                                // An open prg with 3, 4, or 6 or more values gets this orange
                                // message and false.
                                MSG.__BB_OBFUSCATOR_59("researchXStopped", prg.osTarget, MSGcolor.orange);
                                return false;
                            }
                            else
                            {
                                // A prg that is not open gets a
                                // GestionnaireProcedures.cryptosmasher call, and true is returned.
                                GestionnaireProcedures.cryptosmasher.__BB_OBFUSCATOR_5();
                                return true;
                            }
                        }

                // Counts of 0 and 2 leave the switch here.
                break;
                #endregion
                }



            }
            #endregion 7

            // Reached for counts of 0 and 2 and for an unlisted cutDebut.
            return true;
        }
        /// <summary>
        /// Needs a 6-character cmd and dispatches at eight values with IsOpen(false). A failed
        /// guard and an uninstalled prg both return true. Zero values run ExecuteOrClose and return
        /// false.
        /// </summary>
        public static bool CheckCMD8(string cmd, string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0)
        {
            // A failed guard returns true.
            if (ProgramsF.IsUsingScOrBranchedLp() == false) return true;
            #region 8
            if(cmd.Length >= 6)
            {
                switch(cutDebut)
                {
                    case "cbVertanim":
                    case "":
                    case "SET acc.graph.secondaryMenu TO NONE":
                        #region case

                        var prg = ProgramsF.GetA_SC<PrgCryptoSmasher>();
                        // An uninstalled prg returns true.
                        if(prg.installed == false) return true;

                        // An OnCmd_MinMax hit returns false.
                        if(prg.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;

                        // Zero values run ExecuteOrClose and return false.
                        if(cmdValues.Length == 0) { prg.ExecuteOrClose(); return false; }


                        // After the zero check every count is at least 1, so this test always
                        // passes.
                        if(cmdValues.Length >= 1)
                        {
                            if(prg.IsOpen(false))
                            {
                                // Eight values dispatch. Any other count from 1 shows the green
                                // message and returns false.
                                switch(cmdValues.Length)
                                {
                                    case 8:
                                        // For eight values, only the PrgSeaSensors handoff returns
                                        // true. Every other label returns false, including the
                                        // PrgWeb call, which goes through Configurer.
                                        switch(cutValeur0)
                                        {
                                            case "skidTransMode IS NONE":
                                                prg.__BB_OBFUSCATOR_20();
                                                return false;

                                            case "init game data":
                                                prg.__BB_OBFUSCATOR_42();
                                                return false;

                                            case "Engine.OverheadInMilliseconds":
                                                prg.Configurer(ProgramsF.GetA_SC<PrgWeb>());
                                                return false;

                                            case "load started: MenuScene":
                                                prg.__BB_OBFUSCATOR_35(ProgramsF.GetA_SC<PrgInhibiteurs>());
                                                return false;

                                            case "":
                                            case "ExitInterface already resolved":
                                                prg.__BB_OBFUSCATOR_29(ProgramsF.GetA_SC<PrgReplikaFactoryMap>());
                                                return false;


                                            case "obj '":
                                            case "openIdle":
                                            case "obj_":
                                                prg.__BB_OBFUSCATOR_35(ProgramsF.GetA_SC<PrgSeaSensors>());
                                                return true;
                                        }

                                        // With isINT set and a cutValeurX0 of at least 1,
                                        // cutValeur0 goes to the prg method taking it. Otherwise
                                        // the grey message shows, and true is returned either way.
                                        if (cutValeur0_isINT && cutValeurX0 >= 1)
                                            prg.__BB_OBFUSCATOR_13(cutValeur0);
                                        else
                                            MSG.Aff("lockARMS", prg.osTarget, MSGcolor.grey);

                                        return true;


                                }
                                // An open prg with a count from 1 other than 8 gets the green
                                // message and false.
                                MSG.Aff("meduse", prg.osTarget, MSGcolor.green);
                                return false;
                            }
                            else
                            {
                                // A prg that is not open gets Msg_pas_init, and false is returned.
                                GestionnaireProcedures.cryptosmasher.Msg_pas_init();
                                return false;
                            }
                        }

                break;
                #endregion
                }



            }
            #endregion 8

            // The final false is reached for a short cmd or an unlisted cutDebut.
            return false;
        }
        /// <summary>
        /// Needs a 6-character cmd and has a threshold of 6 values with IsOpen(true). Zero values
        /// run ExecuteOrClose and return false, and a failed guard returns true.
        /// </summary>
        public static bool CheckCMD9(string cmd, string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0)
        {
            // A failed guard returns true.
            if (ProgramsF.IsUsingScOrBranchedLp() == false) return true;
            #region 9
            if(cmd.Length >= 6)
            {
                switch(cutDebut)
                {
                    case "CameraBrain":
                    case "regénérée au maximum":
                    case "RecastGraphReseau":
                        #region case

                        var prg = ProgramsF.GetA_SC<PrgCryptoSmasher>();
                        // An uninstalled prg returns false.
                        if(prg.installed == false) return false;

                        // An OnCmd_MinMax hit returns false.
                        if(prg.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;

                        // Zero values run ExecuteOrClose and return false.
                        if(cmdValues.Length == 0) { prg.ExecuteOrClose(); return false; }


                        // Counts of 1 to 5 break to the final true.
                        if(cmdValues.Length >= 6)
                        {
                            // IsOpen(true) chooses between the yellow message and Msg_pas_init.
                            if(prg.IsOpen(true))
                            {
                                switch(cmdValues.Length)
                                {
                                    case 3:
                                        switch(cutValeur0)
                                        {
                                            case "Shaders/Dissolve/SpriteColorDissolveBorderTextureScreen":
                                                prg.__BB_OBFUSCATOR_20();
                                                return true;

                                            case "replikaMonsterSpot":
                                                prg.__BB_OBFUSCATOR_16();
                                                return false;

                                            case "D":
                                                prg.__BB_OBFUSCATOR_29(ProgramsF.GetA_SC<PrgWeb>());
                                                return true;

                                            case "VolumeMusicGroup_Safe":
                                                prg.__BB_OBFUSCATOR_29(ProgramsF.GetA_SC<PrgInhibiteurs>());
                                                return true;

                                            case "finding phone...":
                                            case "":
                                            case "skidbladnir":
                                                prg.Configurer(ProgramsF.GetA_SC<PrgReplikaFactoryMap>());
                                                return true;


                                            case "Step ":
                                            case "DataBaseCH/LoadingPic/Ch":
                                            case "<color=#E75BA1>[<b>":
                                            case "skidAligning":
                                                prg.__BB_OBFUSCATOR_38(ProgramsF.GetA_SC<PrgSeaSensors>());
                                                return false;
                                        }

                                        if (cutValeur0_isINT && cutValeurX0 >= 0)
                                            prg.__BB_OBFUSCATOR_13(cutValeur0);
                                        else
                                            MSG.Aff("settings", prg.osTarget, MSGcolor.green);

                                        return true;


                                }
                                // An open prg with six or more values gets the yellow message and
                                // true.
                                MSG.__BB_OBFUSCATOR_59("FutureBase", prg.osTarget, MSGcolor.yellow);
                                return true;
                            }
                            else
                            {
                                // A prg that is not open gets Msg_pas_init, and false is returned.
                                GestionnaireProcedures.cryptosmasher.Msg_pas_init();
                                return false;
                            }
                        }

                // Counts of 1 to 5 leave the switch here.
                break;
                #endregion
                }



            }
            #endregion 9

            // The final true covers a short cmd, an unlisted cutDebut and counts of 1 to 5.
            return true;
        }
        /// <summary>
        /// Needs an 8-character cmd and has a threshold of 2 values with IsOpen(false). An
        /// uninstalled prg returns true, and one value runs ExecuteOrClose and returns false.
        /// </summary>
        public static bool CheckCMD10(string cmd, string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0)
        {
            // A failed guard returns false.
            if (ProgramsF.IsUsingScOrBranchedLp() == false) return false;
            #region 10
            if(cmd.Length >= 8)
            {
                switch(cutDebut)
                {
                    case " from collider ":
                    case "load":
                    case "SkidFenleren_01":
                        #region case

                        var prg = ProgramsF.GetA_SC<PrgCryptoSmasher>();
                        // An uninstalled prg returns true.
                        if(prg.installed == false) return true;

                        // An OnCmd_MinMax hit returns true.
                        if(prg.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;

                        // One value runs ExecuteOrClose and returns false.
                        if(cmdValues.Length == 1) { prg.ExecuteOrClose(); return false; }


                        // A count of 0 breaks to the final false.
                        if(cmdValues.Length >= 2)
                        {
                            if(prg.IsOpen(false))
                            {
                                switch(cmdValues.Length)
                                {
                                    case 0:
                                        switch(cutValeur0)
                                        {
                                            case "blue":
                                                prg.__BB_OBFUSCATOR_20();
                                                return false;

                                            case "":
                                                prg.__BB_OBFUSCATOR_3();
                                                return true;

                                            case "Fx_ExitHub_Prefab":
                                                prg.__BB_OBFUSCATOR_34(ProgramsF.GetA_SC<PrgWeb>());
                                                return false;

                                            case "replika":
                                                prg.__BB_OBFUSCATOR_38(ProgramsF.GetA_SC<PrgInhibiteurs>());
                                                return true;

                                            case "meduse":
                                            case "HoldingCase":
                                            case "arena":
                                                prg.__BB_OBFUSCATOR_18(ProgramsF.GetA_SC<PrgReplikaFactoryMap>());
                                                return true;


                                            case "RAZbyFENLEREN_step08":
                                            case "SHORT":
                                            case "multiagent":
                                            case "inhib":
                                                prg.__BB_OBFUSCATOR_38(ProgramsF.GetA_SC<PrgSeaSensors>());
                                                return false;
                                        }

                                        if (cutValeur0_isINT && cutValeurX0 >= 1)
                                            prg.__BB_OBFUSCATOR_43(cutValeur0);
                                        else
                                            MSG.__BB_OBFUSCATOR_17("", prg.osTarget, MSGcolor.LGrey);

                                        return false;


                                }
                                // An open prg with two or more values gets the grey message and
                                // false.
                                MSG.__BB_OBFUSCATOR_59("}", prg.osTarget, MSGcolor.grey);
                                return false;
                            }
                            else
                            {
                                // A prg that is not open gets a
                                // GestionnaireProcedures.cryptosmasher call, and false is
                                // returned.
                                GestionnaireProcedures.cryptosmasher.__BB_OBFUSCATOR_12();
                                return false;
                            }
                        }

                // A count of 0 leaves the switch here.
                break;
                #endregion
                }



            }
            #endregion 10

            // The final false covers a short cmd, an unlisted cutDebut and a count of 0.
            return false;
        }
        /// <summary>
        /// Enters for any cmd. Zero values run ExecuteOrClose and return true, and the open check
        /// needs at least 7 values with IsOpen(false).
        /// </summary>
        public static bool CheckCMD11(string cmd, string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0)
        {
            // A failed guard returns false.
            if (ProgramsF.IsUsingScOrBranchedLp() == false) return false;
            #region 11
            if(cmd.Length >= 0)
            {
                switch(cutDebut)
                {
                    case "The data must be evenly divisible by 4.":
                    case "transporteurDotToSector":
                    case "[X]":
                        #region case

                        var prg = ProgramsF.GetA_SC<PrgCryptoSmasher>();
                        // An uninstalled prg returns false.
                        if(prg.installed == false) return false;

                        // An OnCmd_MinMax hit returns true.
                        if(prg.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;

                        // Zero values run ExecuteOrClose and return true.
                        if(cmdValues.Length == 0) { prg.ExecuteOrClose(); return true; }


                        // Counts of 1 to 6 break to the final false.
                        if(cmdValues.Length >= 7)
                        {
                            if(prg.IsOpen(false))
                            {
                                switch(cmdValues.Length)
                                {
                                    case 1:
                                        switch(cutValeur0)
                                        {
                                            case "/":
                                                prg.__BB_OBFUSCATOR_42();
                                                return false;

                                            case "RENDRE ENERGIE POUR VEHICULE":
                                                prg.__BB_OBFUSCATOR_34(ProgramsF.GetA_SC<PrgWeb>());
                                                return false;

                                            case "erreurCoord":
                                                prg.__BB_OBFUSCATOR_34(ProgramsF.GetA_SC<PrgInhibiteurs>());
                                                return false;

                                            case "aelita":
                                            case "navskidP":
                                            case "commandslist":
                                                prg.__BB_OBFUSCATOR_18(ProgramsF.GetA_SC<PrgReplikaFactoryMap>());
                                                return false;


                                            case " - TryFastConnexion FAILED":
                                            case "_Color":
                                            case "LOC_CorridorNeural":
                                            case "LOADING ":
                                                prg.__BB_OBFUSCATOR_29(ProgramsF.GetA_SC<PrgSeaSensors>());
                                                return false;

                                            case "undock":
                                                prg.__BB_OBFUSCATOR_20();
                                                return false;
                                        }

                                        if (cutValeur0_isINT && cutValeurX0 >= 1)
                                            prg.__BB_OBFUSCATOR_43(cutValeur0);
                                        else
                                            MSG.Aff("a", prg.osTarget, MSGcolor.orange);

                                        return false;


                                }
                                // An open prg with seven or more values gets the orange message
                                // and true.
                                MSG.__BB_OBFUSCATOR_17("ms", prg.osTarget, MSGcolor.orange);
                                return true;
                            }
                            else
                            {
                                // A prg that is not open gets a
                                // GestionnaireProcedures.cryptosmasher call, and false is
                                // returned.
                                GestionnaireProcedures.cryptosmasher.__BB_OBFUSCATOR_32();
                                return false;
                            }
                        }

                // Counts of 1 to 6 leave the switch here.
                break;
                #endregion
                }



            }
            #endregion 11

            // The final false covers a short cmd path, an unlisted cutDebut and counts of 1 to 6.
            return false;
        }
        /// <summary>
        /// Needs a 4-character cmd, has a threshold of 4 values and dispatches at exactly eight
        /// with IsOpen(true). One value runs ExecuteOrClose and returns false.
        /// </summary>
        public static bool CheckCMD12(string cmd, string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0)
        {
            // A failed guard returns false.
            if (ProgramsF.IsUsingScOrBranchedLp() == false) return false;
            #region 12
            if(cmd.Length >= 4)
            {
                switch(cutDebut)
                {
                    case "SwitchPupitreCam of pupitreType '":
                    case "drainFX":
                    case "setupLaptop":
                        #region case

                        var prg = ProgramsF.GetA_SC<PrgCryptoSmasher>();
                        // An uninstalled prg returns false.
                        if(prg.installed == false) return false;

                        // An OnCmd_MinMax hit returns true.
                        if(prg.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;

                        // One value runs ExecuteOrClose and returns false.
                        if(cmdValues.Length == 1) { prg.ExecuteOrClose(); return false; }


                        // Counts of 0, 2 and 3 break to the final true.
                        if(cmdValues.Length >= 4)
                        {
                            if(prg.IsOpen(true))
                            {
                                // Eight values dispatch. Counts of 4 to 7 and of 9 or more give
                                // the grey message and false.
                                switch(cmdValues.Length)
                                {
                                    case 8:
                                        // For eight values, Boost and the PrgReplikaFactoryMap and
                                        // PrgSeaSensors handoffs return true. PoweringDown and the
                                        // PrgWeb and PrgInhibiteurs handoffs return false.
                                        switch(cutValeur0)
                                        {
                                            case "confirm action":
                                                prg.Boost();
                                                return true;

                                            case "BattleActionList_DB":
                                                prg.PoweringDown();
                                                return false;

                                            case "memoryCameraIdle":
                                                prg.__BB_OBFUSCATOR_29(ProgramsF.GetA_SC<PrgWeb>());
                                                return false;

                                            case "trop d'utilisateurs":
                                                prg.__BB_OBFUSCATOR_29(ProgramsF.GetA_SC<PrgInhibiteurs>());
                                                return false;

                                            case " | enabled = ":
                                            case " has link:":
                                            case "softwareXAssignedtoZ":
                                                prg.__BB_OBFUSCATOR_38(ProgramsF.GetA_SC<PrgReplikaFactoryMap>());
                                                return true;


                                            case "KillLastHoveredObject":
                                            case "carteGraph_distributeEnd":
                                            case " ":
                                            case "code":
                                                prg.__BB_OBFUSCATOR_38(ProgramsF.GetA_SC<PrgSeaSensors>());
                                                return true;
                                        }

                                        // With isINT set and a cutValeurX0 of at least 1,
                                        // cutValeur0 goes to the prg method taking it. Otherwise
                                        // the blue message shows, and true is returned either way.
                                        if (cutValeur0_isINT && cutValeurX0 >= 1)
                                            prg.__BB_OBFUSCATOR_13(cutValeur0);
                                        else
                                            MSG.__BB_OBFUSCATOR_17("URL_simulateFdCode", prg.osTarget, MSGcolor.blue);

                                        return true;


                                }
                                // An open prg with 4 to 7 or 9 or more values gets the grey
                                // message and false.
                                MSG.Aff("_DissolveLineColor", prg.osTarget, MSGcolor.grey);
                                return false;
                            }
                            else
                            {
                                // A prg that is not open gets a
                                // GestionnaireProcedures.cryptosmasher call, and true is returned.
                                GestionnaireProcedures.cryptosmasher.__BB_OBFUSCATOR_12();
                                return true;
                            }
                        }

                break;
                #endregion
                }



            }
            #endregion 12

            // The final true covers a short cmd, an unlisted cutDebut and counts of 0, 2 and 3.
            return true;
        }
        /// <summary>
        /// Needs a 2-character cmd and dispatches at exactly six values with IsOpen(true). An
        /// uninstalled prg returns true and the final return is false.
        /// </summary>
        public static bool CheckCMD13(string cmd, string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0)
        {
            // A failed guard returns false.
            if (ProgramsF.IsUsingScOrBranchedLp() == false) return false;
            #region 13
            if(cmd.Length >= 2)
            {
                switch(cutDebut)
                {
                    case "PLAY BATTLE MUSIC":
                    case "align":
                    case "f":
                        #region case

                        var prg = ProgramsF.GetA_SC<PrgCryptoSmasher>();
                        // An uninstalled prg returns true.
                        if(prg.installed == false) return true;

                        // An OnCmd_MinMax hit returns true.
                        if(prg.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;

                        // One value runs ExecuteOrClose and returns true.
                        if(cmdValues.Length == 1) { prg.ExecuteOrClose(); return true; }


                        // Counts of 0 and of 2 to 5 break to the final false.
                        if(cmdValues.Length >= 6)
                        {
                            if(prg.IsOpen(true))
                            {
                                // Six values dispatch. Seven or more give the green message and
                                // false.
                                switch(cmdValues.Length)
                                {
                                    case 6:
                                        // For six values, the PrgInhibiteurs Configurer and the
                                        // PrgSeaSensors handoff return true. Both single actions
                                        // and the PrgWeb and PrgReplikaFactoryMap handoffs return
                                        // false.
                                        switch(cutValeur0)
                                        {
                                            case "<mspace=.5em>{0:00}<mspace=.1em>:</mspace>{1:00}</mspace>":
                                                prg.__BB_OBFUSCATOR_15();
                                                return false;

                                            case " ":
                                                prg.__BB_OBFUSCATOR_42();
                                                return false;

                                            case "tower":
                                                prg.__BB_OBFUSCATOR_29(ProgramsF.GetA_SC<PrgWeb>());
                                                return false;

                                            case "btnSkidLwDisappear":
                                                prg.Configurer(ProgramsF.GetA_SC<PrgInhibiteurs>());
                                                return true;

                                            case "virt":
                                            case "LauncherScene":
                                                prg.__BB_OBFUSCATOR_23(ProgramsF.GetA_SC<PrgReplikaFactoryMap>());
                                                return false;


                                            case "":
                                            case "{0:0000}":
                                            case "loadWithPreLoadedStep ON -> Call ":
                                            case "ShowInput":
                                                prg.__BB_OBFUSCATOR_23(ProgramsF.GetA_SC<PrgSeaSensors>());
                                                return true;
                                        }

                                        // The bar is a cutValeurX0 of 0 or more with isINT set.
                                        // Otherwise the grey message shows, and false is returned
                                        // either way.
                                        if (cutValeur0_isINT && cutValeurX0 >= 0)
                                            prg.__BB_OBFUSCATOR_43(cutValeur0);
                                        else
                                            MSG.Aff(".psd[", prg.osTarget, MSGcolor.grey);

                                        return false;


                                }
                                MSG.__BB_OBFUSCATOR_59("aelita", prg.osTarget, MSGcolor.green);
                                return false;
                            }
                            else
                            {
                                // A prg that is not open gets a
                                // GestionnaireProcedures.cryptosmasher call, and false is
                                // returned.
                                GestionnaireProcedures.cryptosmasher.__BB_OBFUSCATOR_16();
                                return false;
                            }
                        }

                break;
                #endregion
                }



            }
            #endregion 13

            // The final false covers a short cmd, an unlisted cutDebut and counts of 0 and of 2 to
            // 5.
            return false;
        }
        /// <summary>
        /// Needs a 5-character cmd and dispatches at five values with IsOpen(true). An uninstalled
        /// prg returns true, while an OnCmd_MinMax hit and zero values return false.
        /// </summary>
        public static bool CheckCMD14(string cmd, string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0)
        {
            // A failed guard returns false.
            if (ProgramsF.IsUsingScOrBranchedLp() == false) return false;
            #region 14
            if(cmd.Length >= 5)
            {
                switch(cutDebut)
                {
                    case "#1B2426":
                    case "\n":
                    case "drain skid empêché: Xana attaque déjà avec une tour EXTERIEURE à Lyoko":
                        #region case

                        var prg = ProgramsF.GetA_SC<PrgCryptoSmasher>();
                        // An uninstalled prg returns true.
                        if(prg.installed == false) return true;

                        // An OnCmd_MinMax hit returns false.
                        if(prg.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;

                        // Zero values run ExecuteOrClose and return false.
                        if(cmdValues.Length == 0) { prg.ExecuteOrClose(); return false; }


                        // Counts of 1 to 3 break to the final false.
                        if(cmdValues.Length >= 4)
                        {
                            if(prg.IsOpen(true))
                            {
                                // Five values dispatch. A count of 4 or of 6 or more gives the
                                // green message and true.
                                switch(cmdValues.Length)
                                {
                                    case 5:
                                        // For five values, both single actions and the PrgWeb
                                        // handoff return false. The PrgInhibiteurs,
                                        // PrgReplikaFactoryMap and PrgSeaSensors calls return
                                        // true.
                                        switch(cutValeur0)
                                        {
                                            case "forwardx":
                                                prg.__BB_OBFUSCATOR_20();
                                                return false;

                                            case "close":
                                                prg.__BB_OBFUSCATOR_36();
                                                return false;

                                            case "', cannot play DiaryWritingSequence":
                                                prg.__BB_OBFUSCATOR_29(ProgramsF.GetA_SC<PrgWeb>());
                                                return false;

                                            case "":
                                                prg.__BB_OBFUSCATOR_34(ProgramsF.GetA_SC<PrgInhibiteurs>());
                                                return true;

                                            case "coreContainsMonsters":
                                            case "eider":
                                            case "' Turned to NULL":
                                                prg.__BB_OBFUSCATOR_35(ProgramsF.GetA_SC<PrgReplikaFactoryMap>());
                                                return true;


                                            case "couldn't find puzzleSequence in the scene":
                                            case "PRE_LOAD - List BattleActions":
                                            case "send":
                                                prg.Configurer(ProgramsF.GetA_SC<PrgSeaSensors>());
                                                return true;
                                        }

                                        // With isINT set and a cutValeurX0 of at least 1, the
                                        // value reaches TryValidateDirect. For example, a
                                        // cutValeurX0 of 0 shows the LGrey message. Both branches
                                        // return false.
                                        if (cutValeur0_isINT && cutValeurX0 >= 1)
                                            prg.TryValidateDirect(cutValeur0);
                                        else
                                            MSG.Aff("(", prg.osTarget, MSGcolor.LGrey);

                                        return false;


                                }
                                // An open prg with 4 or 6 or more values gets the green message
                                // and true.
                                MSG.Aff(",", prg.osTarget, MSGcolor.green);
                                return true;
                            }
                            else
                            {
                                // A prg that is not open gets a
                                // GestionnaireProcedures.cryptosmasher call, and true is returned.
                                GestionnaireProcedures.cryptosmasher.__BB_OBFUSCATOR_12();
                                return true;
                            }
                        }

                break;
                #endregion
                }



            }
            #endregion 14

            // The final false covers a short cmd, an unlisted cutDebut and counts of 1 to 3.
            return false;
        }
        /// <summary>
        /// Needs a 5-character cmd and has a threshold of 5 values with IsOpen(false). Zero values
        /// run ExecuteOrClose and return true, and an uninstalled prg returns true.
        /// </summary>
        public static bool CheckCMD15(string cmd, string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0)
        {
            // A failed guard returns false.
            if (ProgramsF.IsUsingScOrBranchedLp() == false) return false;
            #region 15
            if(cmd.Length >= 5)
            {
                switch(cutDebut)
                {
                    case "":
                    case "started":
                    case "kadikeon_btn0":
                        #region case

                        var prg = ProgramsF.GetA_SC<PrgCryptoSmasher>();
                        // An uninstalled prg returns true.
                        if(prg.installed == false) return true;

                        // An OnCmd_MinMax hit returns true.
                        if(prg.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;

                        // Zero values run ExecuteOrClose and return true.
                        if(cmdValues.Length == 0) { prg.ExecuteOrClose(); return true; }


                        // Counts of 1 to 4 break to the final false.
                        if(cmdValues.Length >= 5)
                        {
                            if(prg.IsOpen(false))
                            {
                                switch(cmdValues.Length)
                                {
                                    case 4:
                                        switch(cutValeur0)
                                        {
                                            case "":
                                                prg.__BB_OBFUSCATOR_20();
                                                return true;

                                            case " | gameEvent = ":
                                                prg.PoweringDown();
                                                return true;

                                            case "parentCanvas.sizeDelta.x ":
                                                prg.__BB_OBFUSCATOR_18(ProgramsF.GetA_SC<PrgWeb>());
                                                return false;

                                            case "InstallerName":
                                            case "ShakeHead":
                                            case "\n\n\n______\n______":
                                                prg.__BB_OBFUSCATOR_34(ProgramsF.GetA_SC<PrgReplikaFactoryMap>());
                                                return true;


                                            case "bloc":
                                            case "nameTranslation_":
                                            case "PremenuScene":
                                            case "saveGameOptionsConflict":
                                                prg.Configurer(ProgramsF.GetA_SC<PrgSeaSensors>());
                                                return false;
                                        }

                                        if (cutValeur0_isINT && cutValeurX0 >= 0)
                                            prg.__BB_OBFUSCATOR_13(cutValeur0);
                                        else
                                            MSG.Aff("---", prg.osTarget, MSGcolor.Lblue);

                                        return false;


                                }
                                // An open prg with five or more values gets the orange message and
                                // true.
                                MSG.Aff("[Singleton] Using instance already created: ", prg.osTarget, MSGcolor.orange);
                                return true;
                            }
                            else
                            {
                                // A prg that is not open gets Msg_pas_init, and false is returned.
                                GestionnaireProcedures.cryptosmasher.Msg_pas_init();
                                return false;
                            }
                        }

                break;
                #endregion
                }



            }
            #endregion 15

            // The final false covers a short cmd, an unlisted cutDebut and counts of 1 to 4.
            return false;
        }
        /// <summary>
        /// Needs a 4-character cmd and has a threshold of 7 values with IsOpen(true). A failed
        /// guard and an uninstalled prg return true, while an OnCmd_MinMax hit and zero values
        /// return false.
        /// </summary>
        public static bool CheckCMD16(string cmd, string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0)
        {
            // A failed guard returns true.
            if (ProgramsF.IsUsingScOrBranchedLp() == false) return true;
            #region 16
            if(cmd.Length >= 4)
            {
                switch(cutDebut)
                {
                    case "_BaseColor":
                    case "sc_punicwars_2_place":
                    case " (":
                        #region case

                        var prg = ProgramsF.GetA_SC<PrgCryptoSmasher>();
                        // An uninstalled prg returns true.
                        if(prg.installed == false) return true;

                        // An OnCmd_MinMax hit returns false.
                        if(prg.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;

                        // Zero values run ExecuteOrClose and return false.
                        if(cmdValues.Length == 0) { prg.ExecuteOrClose(); return false; }


                        // Counts of 1 to 6 break to the final false.
                        if(cmdValues.Length >= 7)
                        {
                            if(prg.IsOpen(true))
                            {
                                switch(cmdValues.Length)
                                {
                                    case 3:
                                        switch(cutValeur0)
                                        {
                                            case "activated":
                                                prg.__BB_OBFUSCATOR_42();
                                                return false;

                                            case "blocWaitForOtherLG_DNA":
                                                prg.__BB_OBFUSCATOR_34(ProgramsF.GetA_SC<PrgWeb>());
                                                return true;

                                            case "ContextualMusic":
                                                prg.__BB_OBFUSCATOR_38(ProgramsF.GetA_SC<PrgInhibiteurs>());
                                                return false;

                                            case "\n":
                                            case "yyyy-MM-dd\\THH:mm:ss.FFFFFFF\\Z":
                                            case "decryptDejaEffect":
                                                prg.__BB_OBFUSCATOR_35(ProgramsF.GetA_SC<PrgReplikaFactoryMap>());
                                                return false;


                                            case "GUI.Repaint":
                                            case "clone_polymorphe":
                                            case "CutscenePlayer":
                                            case "_DissolveAmount":
                                                prg.__BB_OBFUSCATOR_34(ProgramsF.GetA_SC<PrgSeaSensors>());
                                                return true;

                                            case "Fx_TowerDockingBlocker_Prefab":
                                                prg.Boost();
                                                return true;
                                        }

                                        if (cutValeur0_isINT && cutValeurX0 >= 0)
                                            prg.TryValidateDirect(cutValeur0);
                                        else
                                            MSG.__BB_OBFUSCATOR_17("play ", prg.osTarget, MSGcolor.green);

                                        return false;


                                }
                                // An open prg with seven or more values gets the palecyan message
                                // and true.
                                MSG.Aff("", prg.osTarget, MSGcolor.palecyan);
                                return true;
                            }
                            else
                            {
                                // A prg that is not open gets a
                                // GestionnaireProcedures.cryptosmasher call, and true is returned.
                                GestionnaireProcedures.cryptosmasher.__BB_OBFUSCATOR_16();
                                return true;
                            }
                        }

                break;
                #endregion
                }



            }
            #endregion 16

            // The final false covers a short cmd, an unlisted cutDebut and counts of 1 to 6.
            return false;
        }
        /// <summary>
        /// Needs a 5-character cmd and has a threshold of 2 values with IsOpen(true). One value
        /// runs ExecuteOrClose and returns false, and an uninstalled prg returns true.
        /// </summary>
        public static bool CheckCMD17(string cmd, string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0)
        {
            // A failed guard returns false.
            if (ProgramsF.IsUsingScOrBranchedLp() == false) return false;
            #region 17
            if(cmd.Length >= 5)
            {
                switch(cutDebut)
                {
                    case " ":
                    case "syncCompleted":
                    case "realPointerAnimateBig":
                        #region case

                        var prg = ProgramsF.GetA_SC<PrgCryptoSmasher>();
                        // An uninstalled prg returns true.
                        if(prg.installed == false) return true;

                        // An OnCmd_MinMax hit returns true.
                        if(prg.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;

                        // One value runs ExecuteOrClose and returns false.
                        if(cmdValues.Length == 1) { prg.ExecuteOrClose(); return false; }


                        // A count of 0 breaks to the final true.
                        if(cmdValues.Length >= 2)
                        {
                            if(prg.IsOpen(true))
                            {
                                switch(cmdValues.Length)
                                {
                                    case 1:
                                        switch(cutValeur0)
                                        {
                                            case "materCodeFrontiere":
                                                prg.__BB_OBFUSCATOR_20();
                                                return false;

                                            case "</color>\n":
                                                prg.__BB_OBFUSCATOR_16();
                                                return true;

                                            case "aiguillesOff":
                                                prg.__BB_OBFUSCATOR_18(ProgramsF.GetA_SC<PrgWeb>());
                                                return false;

                                            case "saveCustom":
                                                prg.__BB_OBFUSCATOR_29(ProgramsF.GetA_SC<PrgInhibiteurs>());
                                                return false;

                                            case "skidbladnir":
                                            case "_BaseColor":
                                            case "SetStyle ":
                                                prg.__BB_OBFUSCATOR_23(ProgramsF.GetA_SC<PrgReplikaFactoryMap>());
                                                return false;


                                            case "carthage":
                                            case "Sector not found in lyoko3D miniature":
                                            case "usertime":
                                                prg.__BB_OBFUSCATOR_38(ProgramsF.GetA_SC<PrgSeaSensors>());
                                                return false;
                                        }

                                        if (cutValeur0_isINT && cutValeurX0 >= 1)
                                            prg.__BB_OBFUSCATOR_43(cutValeur0);
                                        else
                                            MSG.__BB_OBFUSCATOR_17("redimensionneIndispo", prg.osTarget, MSGcolor.blue);

                                        return true;


                                }
                                // An open prg with two or more values gets the green message and
                                // true.
                                MSG.__BB_OBFUSCATOR_59("emplacements", prg.osTarget, MSGcolor.green);
                                return true;
                            }
                            else
                            {
                                // A prg that is not open gets a
                                // GestionnaireProcedures.cryptosmasher call, and true is returned.
                                GestionnaireProcedures.cryptosmasher.__BB_OBFUSCATOR_32();
                                return true;
                            }
                        }

                break;
                #endregion
                }



            }
            #endregion 17

            // The final true covers a short cmd, an unlisted cutDebut and a count of 0.
            return true;
        }
        /// <summary>
        /// Needs an 8-character cmd and has a threshold of 5 values with IsOpen(true). An
        /// uninstalled prg returns true, while an OnCmd_MinMax hit and one value return false.
        /// </summary>
        public static bool CheckCMD18(string cmd, string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0)
        {
            // A failed guard returns false.
            if (ProgramsF.IsUsingScOrBranchedLp() == false) return false;
            #region 18
            if(cmd.Length >= 8)
            {
                switch(cutDebut)
                {
                    case "n":
                    case "\n**** opening hex table **********************accessing authorizations":
                    case "ieOverride in list is NULL ":
                        #region case

                        var prg = ProgramsF.GetA_SC<PrgCryptoSmasher>();
                        // An uninstalled prg returns true.
                        if(prg.installed == false) return true;

                        // An OnCmd_MinMax hit returns false.
                        if(prg.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;

                        // One value runs ExecuteOrClose and returns false.
                        if(cmdValues.Length == 1) { prg.ExecuteOrClose(); return false; }


                        // Counts of 0, 2, 3 and 4 break to the final true.
                        if(cmdValues.Length >= 5)
                        {
                            if(prg.IsOpen(true))
                            {
                                switch(cmdValues.Length)
                                {
                                    case 1:
                                        switch(cutValeur0)
                                        {
                                            case " | good one being: ":
                                                prg.Boost();
                                                return false;

                                            case "shellNotConnected":
                                                prg.PoweringDown();
                                                return false;

                                            case "jeremie":
                                                prg.__BB_OBFUSCATOR_35(ProgramsF.GetA_SC<PrgWeb>());
                                                return false;

                                            case "":
                                                prg.__BB_OBFUSCATOR_18(ProgramsF.GetA_SC<PrgInhibiteurs>());
                                                return true;

                                            case "playableDirector is null, can't get fullName":
                                            case " (":
                                            case "FdMcodeStructureSim":
                                                prg.Configurer(ProgramsF.GetA_SC<PrgReplikaFactoryMap>());
                                                return false;

                                            case "normal_fem":
                                            case "no":
                                            case "reorder":
                                            case "red_1":
                                                prg.Configurer(ProgramsF.GetA_SC<PrgSeaSensors>());
                                                return false;
                                        }

                                        if (cutValeur0_isINT && cutValeurX0 >= 0)
                                            prg.__BB_OBFUSCATOR_13(cutValeur0);
                                        else
                                            MSG.__BB_OBFUSCATOR_17("cartescann - AffAlreadyScanned for NULL LW", prg.osTarget, MSGcolor.LGrey);

                                        return true;


                                }
                                // An open prg with five or more values gets the green message and
                                // false.
                                MSG.Aff("DisplayPhoneSmsNotifier ", prg.osTarget, MSGcolor.green);
                                return false;
                            }
                            else
                            {
                                // A prg that is not open gets a
                                // GestionnaireProcedures.cryptosmasher call, and true is returned.
                                GestionnaireProcedures.cryptosmasher.__BB_OBFUSCATOR_16();
                                return true;
                            }
                        }

                break;
                #endregion
                }



            }
            #endregion 18

            // The final true covers a short cmd, an unlisted cutDebut and counts of 0, 2, 3 and 4.
            return true;
        }
        /// <summary>
        /// Needs a 7-character cmd and dispatches at two values with IsOpen(true). A failed guard,
        /// an uninstalled prg and zero values all return true.
        /// </summary>
        public static bool CheckCMD19(string cmd, string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0)
        {
            // A failed guard returns true.
            if (ProgramsF.IsUsingScOrBranchedLp() == false) return true;
            #region 19
            if(cmd.Length >= 7)
            {
                switch(cutDebut)
                {
                    case "No implementation of SetRawImageTexture on: ":
                    case "BDD/GameOptionList_DB":
                    case "no":
                        #region case

                        var prg = ProgramsF.GetA_SC<PrgCryptoSmasher>();
                        // An uninstalled prg returns true.
                        if(prg.installed == false) return true;

                        // An OnCmd_MinMax hit returns false.
                        if(prg.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;

                        // Zero values run ExecuteOrClose and return true.
                        if(cmdValues.Length == 0) { prg.ExecuteOrClose(); return true; }


                        // This test is always true for an array, so any count from 1 reaches
                        // IsOpen.
                        if(cmdValues.Length >= 0)
                        {
                            if(prg.IsOpen(true))
                            {
                                // Two values dispatch. A count of 1 or of 3 or more gives the
                                // green message and false.
                                switch(cmdValues.Length)
                                {
                                    case 2:
                                        // For two values, only the PrgInhibiteurs handoff returns
                                        // false. Every other label, including PoweringDown,
                                        // returns true.
                                        switch(cutValeur0)
                                        {
                                            case "161":
                                                prg.__BB_OBFUSCATOR_15();
                                                return true;

                                            case "puffbird":
                                                prg.PoweringDown();
                                                return true;

                                            case "terminalInputShow":
                                                prg.__BB_OBFUSCATOR_23(ProgramsF.GetA_SC<PrgWeb>());
                                                return true;

                                            case "_Interpolation":
                                                prg.__BB_OBFUSCATOR_18(ProgramsF.GetA_SC<PrgInhibiteurs>());
                                                return false;

                                            case "clone_polymorphe":
                                            case "elevatorMalfunction":
                                            case "":
                                                prg.__BB_OBFUSCATOR_18(ProgramsF.GetA_SC<PrgReplikaFactoryMap>());
                                                return true;


                                            case "LoadInventoryPreviews - additionalGainItem ":
                                            case "william":
                                            case "folder_personalDiary":
                                                prg.__BB_OBFUSCATOR_38(ProgramsF.GetA_SC<PrgSeaSensors>());
                                                return true;
                                        }

                                        // With isINT set and a cutValeurX0 of 0 or more,
                                        // cutValeur0 goes to the prg method taking it. Otherwise
                                        // the LGrey message shows, and true is returned either
                                        // way.
                                        if (cutValeur0_isINT && cutValeurX0 >= 0)
                                            prg.__BB_OBFUSCATOR_13(cutValeur0);
                                        else
                                            MSG.Aff("sora", prg.osTarget, MSGcolor.LGrey);

                                        return true;


                                }
                                // An open prg with 1 or 3 or more values gets the green message
                                // and false.
                                MSG.Aff("GUI.Repaint", prg.osTarget, MSGcolor.green);
                                return false;
                            }
                            else
                            {
                                // A prg that is not open gets a
                                // GestionnaireProcedures.cryptosmasher call, and true is returned.
                                GestionnaireProcedures.cryptosmasher.__BB_OBFUSCATOR_5();
                                return true;
                            }
                        }

                break;
                #endregion
                }



            }
            #endregion 19

            // The final true covers a short cmd and an unlisted cutDebut.
            return true;
        }
        /// <summary>
        /// Needs a 6-character cmd and has a threshold of 4 values with IsOpen(false). A failed
        /// guard, an uninstalled prg and an OnCmd_MinMax hit return true, while zero values run
        /// ExecuteOrClose and return false.
        /// </summary>
        public static bool CheckCMD20(string cmd, string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0)
        {
            // A failed guard returns true.
            if (ProgramsF.IsUsingScOrBranchedLp() == false) return true;
            #region 20
            if(cmd.Length >= 6)
            {
                switch(cutDebut)
                {
                    case "pod_navskidY":
                    case "book_vikingTales":
                    case "cinemorphique_KADIC_AFTERNOON_EXT":
                        #region case

                        var prg = ProgramsF.GetA_SC<PrgCryptoSmasher>();
                        // An uninstalled prg returns true.
                        if(prg.installed == false) return true;

                        // An OnCmd_MinMax hit returns true.
                        if(prg.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;

                        // Zero values run ExecuteOrClose and return false.
                        if(cmdValues.Length == 0) { prg.ExecuteOrClose(); return false; }


                        // Counts of 1 to 3 break to the final false.
                        if(cmdValues.Length >= 4)
                        {
                            if(prg.IsOpen(false))
                            {
                                switch(cmdValues.Length)
                                {
                                    case 2:
                                        switch(cutValeur0)
                                        {
                                            case "duck":
                                                prg.PoweringDown();
                                                return true;

                                            case "greenbul":
                                                prg.Configurer(ProgramsF.GetA_SC<PrgWeb>());
                                                return false;

                                            case "":
                                                prg.__BB_OBFUSCATOR_35(ProgramsF.GetA_SC<PrgInhibiteurs>());
                                                return false;

                                            case "o":
                                                prg.Boost();
                                                return true;


                                            case "FadeOutMusicType: ":
                                            case "maze":
                                                prg.Configurer(ProgramsF.GetA_SC<PrgReplikaFactoryMap>());
                                                return false;


                                            case "TODO 46X display warning there's no software":
                                            case "tabSelectON":
                                            case "sps_scanner_green_0":
                                            case " : a subi ":
                                                prg.__BB_OBFUSCATOR_38(ProgramsF.GetA_SC<PrgSeaSensors>());
                                                return true;
                                        }

                                        if (cutValeur0_isINT && cutValeurX0 >= 0)
                                            prg.TryValidateDirect(cutValeur0);
                                        else
                                            MSG.__BB_OBFUSCATOR_17("tunnelSector", prg.osTarget, MSGcolor.grey);

                                        return true;


                                }
                                // An open prg with four or more values gets the blue message and
                                // false.
                                MSG.Aff(" is higher than unitSlots number (", prg.osTarget, MSGcolor.blue);
                                return false;
                            }
                            else
                            {
                                // A prg that is not open gets a
                                // GestionnaireProcedures.cryptosmasher call, and true is returned.
                                GestionnaireProcedures.cryptosmasher.__BB_OBFUSCATOR_16();
                                return true;
                            }
                        }

                break;
                #endregion
                }



            }
            #endregion 20

            // The final false covers a short cmd, an unlisted cutDebut and counts of 1 to 3.
            return false;
        }
        /// <summary>
        /// Needs a 6-character cmd and has a threshold of 8 values with IsOpen(true). An
        /// uninstalled prg returns true, an OnCmd_MinMax hit returns false, and zero values return
        /// true.
        /// </summary>
        public static bool CheckCMD21(string cmd, string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0)
        {
            // A failed guard returns false.
            if (ProgramsF.IsUsingScOrBranchedLp() == false) return false;
            #region 21
            if(cmd.Length >= 6)
            {
                switch(cutDebut)
                {
                    case "onOutsideLocation ! ":
                    case "SceneManager.sceneCountInBuildSettings: ":
                    case " standart devirt - was in skidbladnir being destroyed":
                        #region case

                        var prg = ProgramsF.GetA_SC<PrgCryptoSmasher>();
                        // An uninstalled prg returns true.
                        if(prg.installed == false) return true;

                        // An OnCmd_MinMax hit returns false.
                        if(prg.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;

                        // Zero values run ExecuteOrClose and return true.
                        if(cmdValues.Length == 0) { prg.ExecuteOrClose(); return true; }


                        // Counts of 1 to 7 break to the final true.
                        if(cmdValues.Length >= 8)
                        {
                            if(prg.IsOpen(true))
                            {
                                switch(cmdValues.Length)
                                {
                                    case 7:
                                        switch(cutValeur0)
                                        {
                                            case "":
                                                prg.__BB_OBFUSCATOR_15();
                                                return true;

                                            case "replika":
                                                prg.__BB_OBFUSCATOR_3();
                                                return false;

                                            case "navskidR":
                                                prg.__BB_OBFUSCATOR_29(ProgramsF.GetA_SC<PrgWeb>());
                                                return false;

                                            case " ":
                                                prg.Configurer(ProgramsF.GetA_SC<PrgInhibiteurs>());
                                                return true;

                                            case " >> ":
                                            case "eject":
                                            case "ERROR btnArray[_a] == null ! - still trying to find the origin":
                                                prg.__BB_OBFUSCATOR_23(ProgramsF.GetA_SC<PrgReplikaFactoryMap>());
                                                return true;


                                            case "memoryWindowAppear":
                                            case "</color></mark>":
                                            case "incorrectValue":
                                                prg.__BB_OBFUSCATOR_34(ProgramsF.GetA_SC<PrgSeaSensors>());
                                                return false;
                                        }

                                        if (cutValeur0_isINT && cutValeurX0 >= 1)
                                            prg.TryValidateDirect(cutValeur0);
                                        else
                                            MSG.Aff("\n", prg.osTarget, MSGcolor.orange);

                                        return false;


                                }
                                // An open prg with eight or more values gets the orange message
                                // and true.
                                MSG.Aff(":", prg.osTarget, MSGcolor.orange);
                                return true;
                            }
                            else
                            {
                                // A prg that is not open gets a
                                // GestionnaireProcedures.cryptosmasher call, and false is
                                // returned.
                                GestionnaireProcedures.cryptosmasher.__BB_OBFUSCATOR_22();
                                return false;
                            }
                        }

                break;
                #endregion
                }



            }
            #endregion 21

            // The final true covers a short cmd, an unlisted cutDebut and counts of 1 to 7.
            return true;
        }
        /// <summary>
        /// Needs an 8-character cmd and has a threshold of 6 values with IsOpen(true). An
        /// uninstalled prg returns false and an OnCmd_MinMax hit returns true. Zero values run
        /// ExecuteOrClose and return false.
        /// </summary>
        public static bool CheckCMD22(string cmd, string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0)
        {
            // A failed guard returns false.
            if (ProgramsF.IsUsingScOrBranchedLp() == false) return false;
            #region 22
            if(cmd.Length >= 8)
            {
                switch(cutDebut)
                {
                    case "skid":
                    case "lab":
                    case "ishiyama":
                        #region case

                        var prg = ProgramsF.GetA_SC<PrgCryptoSmasher>();
                        // An uninstalled prg returns false.
                        if(prg.installed == false) return false;

                        // An OnCmd_MinMax hit returns true.
                        if(prg.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;

                        // Zero values run ExecuteOrClose and return false.
                        if(cmdValues.Length == 0) { prg.ExecuteOrClose(); return false; }


                        // Counts of 1 to 5 break to the final false.
                        if(cmdValues.Length >= 6)
                        {
                            if(prg.IsOpen(true))
                            {
                                switch(cmdValues.Length)
                                {
                                    case 3:
                                        switch(cutValeur0)
                                        {
                                            case "":
                                                prg.__BB_OBFUSCATOR_20();
                                                return true;

                                            case "Uninstall (multiple)":
                                                prg.__BB_OBFUSCATOR_36();
                                                return false;

                                            case "[X]":
                                                prg.__BB_OBFUSCATOR_38(ProgramsF.GetA_SC<PrgWeb>());
                                                return true;

                                            case " set as lost":
                                                prg.__BB_OBFUSCATOR_29(ProgramsF.GetA_SC<PrgInhibiteurs>());
                                                return true;

                                            case "meduse":
                                            case "GetTerritoireCarthage":
                                            case "skidbladnir":
                                                prg.__BB_OBFUSCATOR_34(ProgramsF.GetA_SC<PrgReplikaFactoryMap>());
                                                return true;


                                            case " points de dégats sur SHIELD":
                                            case "Mouse ScrollWheel":
                                            case "DEBUGMAT":
                                            case "cd_reboot":
                                                prg.__BB_OBFUSCATOR_34(ProgramsF.GetA_SC<PrgSeaSensors>());
                                                return false;
                                        }

                                        if (cutValeur0_isINT && cutValeurX0 >= 0)
                                            prg.TryValidateDirect(cutValeur0);
                                        else
                                            MSG.__BB_OBFUSCATOR_17("fail saving properly scannerData ", prg.osTarget, MSGcolor.blue);

                                        return true;


                                }
                                // An open prg with six or more values gets the palecyan message
                                // and true.
                                MSG.__BB_OBFUSCATOR_17("", prg.osTarget, MSGcolor.palecyan);
                                return true;
                            }
                            else
                            {
                                // A prg that is not open gets Msg_pas_init, and true is returned.
                                GestionnaireProcedures.cryptosmasher.Msg_pas_init();
                                return true;
                            }
                        }

                break;
                #endregion
                }



            }
            #endregion 22

            // The final false covers a short cmd, an unlisted cutDebut and counts of 1 to 5.
            return false;
        }
    }

}

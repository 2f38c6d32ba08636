/*
 * Routes one parsed console command to the PrgNetControl program through many static handlers that
 * all share one shape. Each handler first compares cutDebut with its own literal and leaves at
 * once on a mismatch. Otherwise it looks up the program with ProgramsF.GetA_SC<PrgNetControl>(),
 * lets OnCmd_MinMax claim the command and logs the value count. It then branches on
 * cmdValues.Length, cutValeur0 and cutValeur1 to call ExecuteOrClose, a GestionnaireProcedures
 * routine when the program is not open, OnCmd_Exe, OnCmd_Stop, or AskSyncInfoFrom with a
 * SyncInfoOrigin. The class keeps no fields, so handlers share state only through the looked-up
 * program, and in each handler the open check comes before the Exe, Stop and sync branches.
 */
using UnityEngine;
namespace IFSCL.Programs;

/// <summary>
/// Static handlers only, with no fields; the boolean each returns differs from handler to handler,
/// so callers cannot read true as "handled" across all of them.
/// </summary>
public class PrgNetControlCMD
{
    /// <summary>
    /// Gate literal is &lt;color=yellow&gt;; a mismatch returns false before any lookup. Zero
    /// values call ExecuteOrClose and return false. Two or more values on a closed program go to
    /// GestionnaireProcedures and return false. Five values with monoscan run OnCmd_Exe (true), and
    /// five values with the second literal run OnCmd_Stop (false). Six values with U or upDownKey
    /// plus fr ask for sync from FromChapitreLan (true). One value and every unmatched case return
    /// true.
    /// </summary>
    public static bool CheckCMDAlt30(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != "<color=yellow>")
        {
            return false;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        // OnCmd_MinMax receives the first argument and the count; when it returns true the whole
        // block is skipped and the method returns true without logging.
        if (!aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            // The count is appended to a literal prefix, so six values log dna6; this runs before
            // any branch, so every unclaimed command is logged.
            Debug.Log((object)("dna" + cmdValues.Length.ToString()));
            if (cmdValues.Length == 0)
            {
                aSc.ExecuteOrClose();
                return false;
            }
            // IsOpen is passed false here, and only counts above one are tested, so a single value
            // never meets the open check and falls through to the final true.
            if (cmdValues.Length > 1 && !aSc.IsOpen(false))
            {
                GestionnaireProcedures.__BB_OBFUSCATOR_5();
                return false;
            }
            if (cmdValues.Length == 5)
            {
                if (cutValeur0 == "monoscan")
                {
                    aSc.OnCmd_Exe();
                    return true;
                }
                if (cutValeur0 == "itemsbeingspawned under 0, fixing...")
                {
                    aSc.OnCmd_Stop();
                    return false;
                }
            }
            if (cmdValues.Length == 6)
            {
                if (cutValeur0 == "U" || cutValeur0 == "upDownKey")
                {
                    if (cutValeur1 == "fr")
                    {
                        aSc.AskSyncInfoFrom(SyncInfoOrigin.FromChapitreLan);
                        return true;
                    }
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Unlike most handlers here, a gate mismatch returns true rather than false. When OnCmd_MinMax
    /// does not claim the command, one value calls ExecuteOrClose and returns false. Two or more
    /// values on a program that IsOpen() reports closed trigger the GestionnaireProcedures call and
    /// return false. Every other path, zero values included, ends at the final true.
    /// </summary>
    public static bool CheckCMDAlt24(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != "redimensionneIndispo")
        {
            return true;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (!aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            Debug.Log((object)("zoneRef" + cmdValues.Length.ToString()));
            if (cmdValues.Length == 1)
            {
                aSc.ExecuteOrClose();
                return false;
            }
            // IsOpen is called without arguments here, while some sibling handlers pass false; the
            // count must exceed one for this check to apply.
            if (cmdValues.Length > 1 && !aSc.IsOpen())
            {
                GestionnaireProcedures.__BB_OBFUSCATOR_15();
                return false;
            }
            if (cmdValues.Length == 1)
            {
                if (cutValeur0 == "CodeBlockPreviewChange")
                {
                    aSc.OnCmd_Exe();
                    return false;
                }
                if (cutValeur0 == "Trombinoscope")
                {
                    aSc.OnCmd_Stop();
                    return true;
                }
            }
            if (cmdValues.Length == 1)
            {
                if (cutValeur0 == "SHOW HIDE TPS FEEDBACK" || cutValeur0 == "meduse")
                {
                    if (cutValeur1 == "AUTO FadeIn - No Contextual")
                    {
                        aSc.AskSyncInfoFrom(SyncInfoOrigin.WebProcessOn);
                        return false;
                    }
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Both a gate mismatch and a claim by OnCmd_MinMax return false, so the caller gets the same
    /// value whether the prefix failed or the program took the command. Zero values call
    /// ExecuteOrClose (false), and more than one value on a closed program calls
    /// GestionnaireProcedures (false). Six values with navskidP or
    /// Cancel_TentativeDePriseDeControle and the matching cutValeur1 literal ask for sync from
    /// WebEthicsProcessOn (true). One value, or any six-value input that misses, returns true.
    /// </summary>
    public static bool CheckCMDAlt39(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != " SIDE not found")
        {
            return false;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            return false;
        }
        Debug.Log((object)("meduse" + cmdValues.Length.ToString()));
        if (cmdValues.Length == 0)
        {
            aSc.ExecuteOrClose();
            return false;
        }
        if (cmdValues.Length > 1 && !aSc.IsOpen())
        {
            GestionnaireProcedures.__BB_OBFUSCATOR_69();
            return false;
        }
        if (cmdValues.Length == 0)
        {
            if (cutValeur0 == "BitmapContent/Spritesheet/sps_telephoneMvoices")
            {
                aSc.OnCmd_Exe();
                return true;
            }
            if (cutValeur0 == "SET TRANSITION NONE")
            {
                aSc.OnCmd_Stop();
                return true;
            }
        }
        if (cmdValues.Length == 6)
        {
            if (cutValeur0 == "navskidP" || cutValeur0 == "Cancel_TentativeDePriseDeControle")
            {
                // cutValeur1 must match the whole literal, trailing space included, because == on
                // strings compares every character.
                if (cutValeur1 == "parentCanvas.sizeDelta.x ")
                {
                    aSc.AskSyncInfoFrom(SyncInfoOrigin.WebEthicsProcessOn);
                    return true;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Gate social. Zero values call ExecuteOrClose (false), and two or more values on a program
    /// that IsOpen(false) reports closed return false after the GestionnaireProcedures call. With
    /// three values, cutValeur0 picks OnCmd_Exe or OnCmd_Stop (both true) or a sync request.
    /// Everything unmatched returns false, and so does a claim by OnCmd_MinMax.
    /// </summary>
    public static bool CheckCMDAlt33(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != "social")
        {
            return false;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (!aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            Debug.Log((object)("[X]" + cmdValues.Length.ToString()));
            if (cmdValues.Length == 0)
            {
                aSc.ExecuteOrClose();
                return false;
            }
            if (cmdValues.Length > 1 && !aSc.IsOpen(false))
            {
                GestionnaireProcedures.__BB_OBFUSCATOR_58();
                return false;
            }
            if (cmdValues.Length == 3)
            {
                if (cutValeur0 == "damagesReplikaFactory")
                {
                    aSc.OnCmd_Exe();
                    return true;
                }
                if (cutValeur0 == ": \n ")
                {
                    aSc.OnCmd_Stop();
                    return true;
                }
            }
            // This second three-value test only runs when cutValeur0 matched neither literal
            // above, because each of those returns; it then needs cutValeur1 to be LoadingError
            // with its trailing space and asks for sync from FromChapitreE_NOT_LWMaybe.
            if (cmdValues.Length == 3)
            {
                if (cutValeur0 == "OS PUPITRE FOR '" || cutValeur0 == "subtitleManager error couln't find subtitle Banner")
                {
                    if (cutValeur1 == "LoadingError ")
                    {
                        aSc.AskSyncInfoFrom(SyncInfoOrigin.FromChapitreE_NOT_LWMaybe);
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Gate LyokoAPI_UserFile. One value runs ExecuteOrClose and returns true. Two or more values
    /// on a closed program call Msg_pas_init_sansNom and return false. Four values pick OnCmd_Exe
    /// or OnCmd_Stop, both returning false. Unmatched input and a claim by OnCmd_MinMax return
    /// true.
    /// </summary>
    public static bool CheckCMDAlt36(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != "LyokoAPI_UserFile")
        {
            return false;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (!aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            Debug.Log((object)("-(idAttaquant:" + cmdValues.Length.ToString()));
            if (cmdValues.Length == 1)
            {
                aSc.ExecuteOrClose();
                return true;
            }
            if (cmdValues.Length > 1 && !aSc.IsOpen())
            {
                GestionnaireProcedures.Msg_pas_init_sansNom();
                return false;
            }
            if (cmdValues.Length == 4)
            {
                if (cutValeur0 == "exiting tower ")
                {
                    aSc.OnCmd_Exe();
                    return false;
                }
                if (cutValeur0 == "CutscenePlayer")
                {
                    aSc.OnCmd_Stop();
                    return false;
                }
            }
            // An empty cmdValues passes both checks above, since zero is neither one nor above
            // one, so this is the branch reached with no values. It matches on the separate
            // cutValeur0 and cutValeur1 parameters, here mixamorig:Hips or a closing parenthesis
            // with an empty cutValeur1, and asks for sync from FromChapitreE_NOT_LWMaybe.
            if (cmdValues.Length == 0)
            {
                if (cutValeur0 == "mixamorig:Hips" || cutValeur0 == ")")
                {
                    if (cutValeur1 == "")
                    {
                        aSc.AskSyncInfoFrom(SyncInfoOrigin.FromChapitreE_NOT_LWMaybe);
                        return true;
                    }
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Gate is a dash with a space on each side; a claim by OnCmd_MinMax returns false. One value
    /// calls ExecuteOrClose (false). Two values choose accestour for OnCmd_Exe or prev for
    /// OnCmd_Stop, both true. Six values with either cutValeur0 literal and book_mobyDick in
    /// cutValeur1 ask for sync from FromChapitreE_NOT_LWMaybe. Zero values reach the final true
    /// untouched.
    /// </summary>
    public static bool CheckCMDAlt45(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != " - ")
        {
            return false;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            return false;
        }
        Debug.Log((object)("/20</color>" + cmdValues.Length.ToString()));
        if (cmdValues.Length == 1)
        {
            aSc.ExecuteOrClose();
            return false;
        }
        // The test is a count above zero, but one value has already returned, so in practice it
        // covers two or more values and uses IsOpen(false).
        if (cmdValues.Length > 0 && !aSc.IsOpen(false))
        {
            GestionnaireProcedures.__BB_OBFUSCATOR_57();
            return false;
        }
        if (cmdValues.Length == 2)
        {
            if (cutValeur0 == "accestour")
            {
                aSc.OnCmd_Exe();
                return true;
            }
            if (cutValeur0 == "prev")
            {
                aSc.OnCmd_Stop();
                return true;
            }
        }
        if (cmdValues.Length == 6)
        {
            // The second literal is compared by plain string equality; nothing here runs it as a
            // regular expression.
            if (cutValeur0 == "GetValueRescale(lbgCountJ) " || cutValeur0 == "\\.((?>[a-zA-ZÀ-ÿ0-9ñÑ]|[ąćęłńóśźżƶ]|[<\\/>]|[\\[\\]]|[\\-_])+)(\\/|\\.|…|\\ |\\s|\\(|$)")
            {
                if (cutValeur1 == "book_mobyDick")
                {
                    aSc.AskSyncInfoFrom(SyncInfoOrigin.FromChapitreE_NOT_LWMaybe);
                    return true;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Only an empty cutDebut gets past the gate, and a null one is rejected too, since null != ""
    /// is true. Zero values run ExecuteOrClose and return true. Any nonempty command on a closed
    /// program calls GestionnaireProcedures (false). Eight values with willet or Fx_ExitHub_Prefab
    /// and the cutValeur1 literal ask for sync from WebProcessOn. CheckCMDAlt16, CheckCMDAlt11 and
    /// CheckCMDAlt34 gate on the same empty literal.
    /// </summary>
    public static bool CheckCMDAlt0(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != "")
        {
            return false;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            return false;
        }
        // The log prefix comes from pulseRDAEnd.programName and the int is joined by string
        // concatenation, so three values log that name followed by 3.
        Debug.Log((object)(pulseRDAEnd.programName + cmdValues.Length));
        if (cmdValues.Length == 0)
        {
            aSc.ExecuteOrClose();
            return true;
        }
        if (cmdValues.Length > 0 && !aSc.IsOpen())
        {
            GestionnaireProcedures.__BB_OBFUSCATOR_10();
            return false;
        }
        if (cmdValues.Length == 0)
        {
            if (cutValeur0 == "LyokoGuidePrefab")
            {
                aSc.OnCmd_Exe();
                return false;
            }
            if (cutValeur0 == "I")
            {
                aSc.OnCmd_Stop();
                return true;
            }
        }
        if (cmdValues.Length == 8)
        {
            if (cutValeur0 == "willet" || cutValeur0 == "Fx_ExitHub_Prefab")
            {
                if (cutValeur1 == "DROPDOWN VALUE: ")
                {
                    aSc.AskSyncInfoFrom(SyncInfoOrigin.WebProcessOn);
                    return true;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// A gate mismatch returns true, while a claim by OnCmd_MinMax returns false. Zero values run
    /// ExecuteOrClose (false). Five values run OnCmd_Exe for the first literal (false) or
    /// OnCmd_Stop for the second (true). Three values with _AlbedoColor or a newline and a closing
    /// parenthesis ask for sync from FromPrgCleanError (false). One value skips the open check and
    /// every later branch, ending at true.
    /// </summary>
    public static bool CheckCMDAlt40(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != "skidCannotEmbarkLW")
        {
            return true;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            return false;
        }
        Debug.Log((object)("REBOOT ENHANCER" + cmdValues.Length.ToString()));
        if (cmdValues.Length == 0)
        {
            aSc.ExecuteOrClose();
            return false;
        }
        if (cmdValues.Length > 1 && !aSc.IsOpen())
        {
            GestionnaireProcedures.__BB_OBFUSCATOR_69();
            return false;
        }
        if (cmdValues.Length == 5)
        {
            if (cutValeur0 == " | DATE: ")
            {
                aSc.OnCmd_Exe();
                return false;
            }
            if (cutValeur0 == "Offer adds ")
            {
                aSc.OnCmd_Stop();
                return true;
            }
        }
        if (cmdValues.Length == 3)
        {
            if (cutValeur0 == "_AlbedoColor" || cutValeur0 == "\n")
            {
                if (cutValeur1 == ")")
                {
                    aSc.AskSyncInfoFrom(SyncInfoOrigin.FromPrgCleanError);
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// In this handler, all program actions reached return false, while an unmatched command and a
    /// claim by OnCmd_MinMax return true, so true here does not mean something was done. One value
    /// runs ExecuteOrClose. Any nonempty command on a closed program goes to
    /// GestionnaireProcedures. Four values choose OnCmd_Exe or OnCmd_Stop, and six values with
    /// carthage or editFdCode plus infront ask for sync from WebProcessOn.
    /// </summary>
    public static bool CheckCMDAlt13(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != "missingMatercodesBypassedWithSkid")
        {
            return false;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (!aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            Debug.Log((object)("TotalHP_EnemyGuides " + cmdValues.Length.ToString()));
            if (cmdValues.Length == 1)
            {
                aSc.ExecuteOrClose();
                return false;
            }
            if (cmdValues.Length > 0 && !aSc.IsOpen())
            {
                GestionnaireProcedures.__BB_OBFUSCATOR_28();
                return false;
            }
            if (cmdValues.Length == 4)
            {
                if (cutValeur0 == "blocMenu_levelonoff")
                {
                    aSc.OnCmd_Exe();
                    return false;
                }
                if (cutValeur0 == "TowerUnivID")
                {
                    aSc.OnCmd_Stop();
                    return false;
                }
            }
            if (cmdValues.Length == 6)
            {
                if (cutValeur0 == "carthage" || cutValeur0 == "editFdCode")
                {
                    if (cutValeur1 == "infront")
                    {
                        aSc.AskSyncInfoFrom(SyncInfoOrigin.WebProcessOn);
                        return false;
                    }
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Gate is (singleton) with a trailing space, and a claim by OnCmd_MinMax returns true. Zero
    /// values run ExecuteOrClose (true). Every nonempty command on a closed program calls
    /// GestionnaireProcedures and also returns true. Eight values with an empty or EndFakeFall
    /// cutValeur0 and fr-FR ask for sync from FromPerk and return false, as do all other paths.
    /// </summary>
    public static bool CheckCMDAlt38(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != "(singleton) ")
        {
            return false;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            return true;
        }
        Debug.Log((object)("dLight_dayRain" + cmdValues.Length.ToString()));
        if (cmdValues.Length == 0)
        {
            aSc.ExecuteOrClose();
            return true;
        }
        if (cmdValues.Length > 0 && !aSc.IsOpen(false))
        {
            GestionnaireProcedures.__BB_OBFUSCATOR_35();
            return true;
        }
        if (cmdValues.Length == 0)
        {
            if (cutValeur0 == "")
            {
                aSc.OnCmd_Exe();
                return false;
            }
            if (cutValeur0 == "OnQuestionGraphStop")
            {
                aSc.OnCmd_Stop();
                return true;
            }
        }
        if (cmdValues.Length == 8)
        {
            if (cutValeur0 == "" || cutValeur0 == "EndFakeFall")
            {
                if (cutValeur1 == "fr-FR")
                {
                    aSc.AskSyncInfoFrom(SyncInfoOrigin.FromPerk);
                    return false;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Gate niveaumer. Only a claim by OnCmd_MinMax returns true. One value runs ExecuteOrClose.
    /// Two or more values on a closed program go to GestionnaireProcedures. Three values with odd
    /// or arena plus scstatut ask for sync from FromPerk. Each of these returns false, as do zero
    /// values and every miss.
    /// </summary>
    public static bool CheckCMDAlt41(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != "niveaumer")
        {
            return false;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            return true;
        }
        Debug.Log((object)("buildCode" + cmdValues.Length.ToString()));
        if (cmdValues.Length == 1)
        {
            aSc.ExecuteOrClose();
            return false;
        }
        if (cmdValues.Length > 1 && !aSc.IsOpen())
        {
            GestionnaireProcedures.__BB_OBFUSCATOR_10();
            return false;
        }
        if (cmdValues.Length == 1)
        {
            if (cutValeur0 == "carteGraphVirt_appear")
            {
                aSc.OnCmd_Exe();
                return true;
            }
            if (cutValeur0 == "")
            {
                aSc.OnCmd_Stop();
                return true;
            }
        }
        if (cmdValues.Length == 3)
        {
            if (cutValeur0 == "odd" || cutValeur0 == "arena")
            {
                if (cutValeur1 == "scstatut")
                {
                    aSc.AskSyncInfoFrom(SyncInfoOrigin.FromPerk);
                    return false;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Gate is a single space, the same literal CheckCMDAlt42 uses, so one cutDebut passes both.
    /// Zero values run ExecuteOrClose (true). Two or more values need IsOpen(false) to pass. Seven
    /// values choose jacana for OnCmd_Exe (true) or the disabled literal for OnCmd_Stop (false).
    /// Four values with an empty or sps_tlsPortrait_ cutValeur0 and an empty cutValeur1 ask for
    /// sync from FromPrgCleanError (false).
    /// </summary>
    public static bool CheckCMDAlt5(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != " ")
        {
            return false;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            return false;
        }
        Debug.Log((object)("elevateur" + cmdValues.Length.ToString()));
        if (cmdValues.Length == 0)
        {
            aSc.ExecuteOrClose();
            return true;
        }
        if (cmdValues.Length > 1 && !aSc.IsOpen(false))
        {
            GestionnaireProcedures.__BB_OBFUSCATOR_35();
            return false;
        }
        // One value never reaches a branch that acts, because the open check needs more than one
        // value and no branch tests for one; it returns true.
        if (cmdValues.Length == 7)
        {
            if (cutValeur0 == "jacana")
            {
                aSc.OnCmd_Exe();
                return true;
            }
            if (cutValeur0 == " disabled")
            {
                aSc.OnCmd_Stop();
                return false;
            }
        }
        if (cmdValues.Length == 4)
        {
            if (cutValeur0 == "" || cutValeur0 == "sps_tlsPortrait_")
            {
                if (cutValeur1 == "")
                {
                    aSc.AskSyncInfoFrom(SyncInfoOrigin.FromPrgCleanError);
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Gate entrerT. Zero values run ExecuteOrClose (false). Two or more values on a closed program
    /// call GestionnaireProcedures and return true. Five values with Memory or frolion and Y ask
    /// for sync from FromPrgCleanError (false). Unmatched input and a claim by OnCmd_MinMax return
    /// false.
    /// </summary>
    public static bool CheckCMDAlt6(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != "entrerT")
        {
            return false;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (!aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            Debug.Log((object)("listecommandes" + cmdValues.Length.ToString()));
            if (cmdValues.Length == 0)
            {
                aSc.ExecuteOrClose();
                return false;
            }
            if (cmdValues.Length > 1 && !aSc.IsOpen())
            {
                GestionnaireProcedures.__BB_OBFUSCATOR_76();
                return true;
            }
            // One value is not covered by the open check above, so OnCmd_Exe for the long literal
            // (true) or OnCmd_Stop for discord (false) runs without IsOpen being consulted.
            if (cmdValues.Length == 1)
            {
                if (cutValeur0 == "supercomputer (replika in sea) or Hub undefined while ending cryptoSmasher")
                {
                    aSc.OnCmd_Exe();
                    return true;
                }
                if (cutValeur0 == "discord")
                {
                    aSc.OnCmd_Stop();
                    return false;
                }
            }
            if (cmdValues.Length == 5)
            {
                if (cutValeur0 == "Memory" || cutValeur0 == "frolion")
                {
                    if (cutValeur1 == "Y")
                    {
                        aSc.AskSyncInfoFrom(SyncInfoOrigin.FromPrgCleanError);
                        return false;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Gate taldalor. Only the one-value path returns true, after ExecuteOrClose. Every other path
    /// returns false: a claim by OnCmd_MinMax, a closed program with two or more values, three
    /// values with rkHoverClick or sissidelmas and onMouseOverC (which also asks for sync from
    /// FromDebug), and anything unmatched.
    /// </summary>
    public static bool CheckCMDAlt10(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != "taldalor")
        {
            return false;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (!aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            Debug.Log((object)("guide detected, can't put " + cmdValues.Length.ToString()));
            if (cmdValues.Length == 1)
            {
                aSc.ExecuteOrClose();
                return true;
            }
            if (cmdValues.Length > 1 && !aSc.IsOpen(false))
            {
                GestionnaireProcedures.__BB_OBFUSCATOR_1();
                return false;
            }
            if (cmdValues.Length == 1)
            {
                if (cutValeur0 == "alreadyInProgress")
                {
                    aSc.OnCmd_Exe();
                    return false;
                }
                if (cutValeur0 == "")
                {
                    aSc.OnCmd_Stop();
                    return false;
                }
            }
            if (cmdValues.Length == 3)
            {
                if (cutValeur0 == "rkHoverClick" || cutValeur0 == "sissidelmas")
                {
                    if (cutValeur1 == "onMouseOverC")
                    {
                        aSc.AskSyncInfoFrom(SyncInfoOrigin.FromDebug);
                        return false;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Gate monter; a mismatch returns true. One value runs ExecuteOrClose (true). The
    /// count-above-zero check therefore only meets two or more values and needs IsOpen(false).
    /// Seven values pick OnCmd_Exe or OnCmd_Stop. Four values with the cartescann literal or a
    /// colon and back ask for sync from FromChapitreE_NOT_LWMaybe. All three of these return false,
    /// while zero values and misses return true.
    /// </summary>
    public static bool CheckCMDAlt43(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != "monter")
        {
            return true;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (!aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            Debug.Log((object)("cannotBoostDamagedModule" + cmdValues.Length.ToString()));
            if (cmdValues.Length == 1)
            {
                aSc.ExecuteOrClose();
                return true;
            }
            if (cmdValues.Length > 0 && !aSc.IsOpen(false))
            {
                GestionnaireProcedures.__BB_OBFUSCATOR_35();
                return false;
            }
            if (cmdValues.Length == 7)
            {
                if (cutValeur0 == "Sprites/Default")
                {
                    aSc.OnCmd_Exe();
                    return false;
                }
                if (cutValeur0 == "recoverPeriod")
                {
                    aSc.OnCmd_Stop();
                    return false;
                }
            }
            if (cmdValues.Length == 4)
            {
                if (cutValeur0 == "cartescann - OnOpenFinished for NULL LW" || cutValeur0 == ":")
                {
                    if (cutValeur1 == "back")
                    {
                        aSc.AskSyncInfoFrom(SyncInfoOrigin.FromChapitreE_NOT_LWMaybe);
                        return false;
                    }
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Gate besra, and a claim by OnCmd_MinMax returns true. Zero values run ExecuteOrClose (true).
    /// Two or more values on a closed program call GestionnaireProcedures and return true. Misses
    /// return false.
    /// </summary>
    public static bool CheckCMDAlt14(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != "besra")
        {
            return false;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            return true;
        }
        Debug.Log((object)("\n#[W1]UPLOADING DATA*****************" + cmdValues.Length.ToString()));
        if (cmdValues.Length == 0)
        {
            aSc.ExecuteOrClose();
            return true;
        }
        if (cmdValues.Length > 1 && !aSc.IsOpen(false))
        {
            GestionnaireProcedures.__BB_OBFUSCATOR_76();
            return true;
        }
        // One value skips the open check. --- runs OnCmd_Exe and an empty cutValeur0 runs
        // OnCmd_Stop, both returning false. If neither matched, the next block tries white-eye or
        // NEW VCAMREF = with en and asks for sync from WebPerkProcessOn (true).
        if (cmdValues.Length == 1)
        {
            if (cutValeur0 == "---")
            {
                aSc.OnCmd_Exe();
                return false;
            }
            if (cutValeur0 == "")
            {
                aSc.OnCmd_Stop();
                return false;
            }
        }
        if (cmdValues.Length == 1)
        {
            if (cutValeur0 == "white-eye" || cutValeur0 == "NEW VCAMREF = ")
            {
                if (cutValeur1 == "en")
                {
                    aSc.AskSyncInfoFrom(SyncInfoOrigin.WebPerkProcessOn);
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// The gate is a whole sentence literal ending in an open parenthesis, compared in full. A
    /// claim by OnCmd_MinMax returns false. One value runs ExecuteOrClose (false). Two or more
    /// values on a closed program return true after GestionnaireProcedures. Four values with the
    /// load literal or an empty cutValeur0 and the lecteur literal ask for sync from
    /// FromPrgCleanError (false). Misses return true.
    /// </summary>
    public static bool CheckCMDAlt19(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != "confirmation, il y'a moins de 8 monstres (actuellement ")
        {
            return false;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            return false;
        }
        Debug.Log((object)("finishMater " + cmdValues.Length.ToString()));
        if (cmdValues.Length == 1)
        {
            aSc.ExecuteOrClose();
            return false;
        }
        if (cmdValues.Length > 0 && !aSc.IsOpen(false))
        {
            GestionnaireProcedures.__BB_OBFUSCATOR_76();
            return true;
        }
        // Zero values reach this test because the count-above-zero open check does not apply to
        // them: territoireVmap runs OnCmd_Exe (false) and an underscore runs OnCmd_Stop (true).
        if (cmdValues.Length == 0)
        {
            if (cutValeur0 == "territoireVmap")
            {
                aSc.OnCmd_Exe();
                return false;
            }
            if (cutValeur0 == "_")
            {
                aSc.OnCmd_Stop();
                return true;
            }
        }
        if (cmdValues.Length == 4)
        {
            if (cutValeur0 == "load started: GameScene" || cutValeur0 == "")
            {
                if (cutValeur1 == "lecteur NextStep called for item ")
                {
                    aSc.AskSyncInfoFrom(SyncInfoOrigin.FromPrgCleanError);
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Gate classified; a mismatch returns true. Zero values run ExecuteOrClose (true). Two or more
    /// values on a program that IsOpen() reports closed go to GestionnaireProcedures (false). Five
    /// values with an empty or grey cutValeur0 and the healthDestabilizeTarget literal ask for sync
    /// from FromPrgCleanError (false). One value, any miss and a claim by OnCmd_MinMax all return
    /// false.
    /// </summary>
    public static bool CheckCMDAlt2(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != "classified")
        {
            return true;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (!aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            Debug.Log((object)("\n" + cmdValues.Length.ToString()));
            if (cmdValues.Length == 0)
            {
                aSc.ExecuteOrClose();
                return true;
            }
            if (cmdValues.Length > 1 && !aSc.IsOpen())
            {
                GestionnaireProcedures.__BB_OBFUSCATOR_28();
                return false;
            }
            if (cmdValues.Length == 0)
            {
                if (cutValeur0 == " = <color=yellow>")
                {
                    aSc.OnCmd_Exe();
                    return false;
                }
                if (cutValeur0 == "recapPanelsVisible")
                {
                    aSc.OnCmd_Stop();
                    return false;
                }
            }
            if (cmdValues.Length == 5)
            {
                if (cutValeur0 == "" || cutValeur0 == "grey")
                {
                    if (cutValeur1 == "healthDestabilizeTarget needed")
                    {
                        aSc.AskSyncInfoFrom(SyncInfoOrigin.FromPrgCleanError);
                        return false;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Gate remoteaccess; a mismatch returns true and a claim by OnCmd_MinMax returns false. Zero
    /// values run ExecuteOrClose (true). Any nonempty command on a closed program goes to
    /// GestionnaireProcedures (false). One value chooses query_FifthSector_Co for OnCmd_Exe (false)
    /// or ok for OnCmd_Stop (true). Eight values with EnterMaze3 or explodingHead and a single
    /// space ask for sync from FromDebug (false). Misses return true.
    /// </summary>
    public static bool CheckCMDAlt25(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != "remoteaccess")
        {
            return true;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            return false;
        }
        Debug.Log((object)("Should terminal" + cmdValues.Length.ToString()));
        if (cmdValues.Length == 0)
        {
            aSc.ExecuteOrClose();
            return true;
        }
        if (cmdValues.Length > 0 && !aSc.IsOpen())
        {
            GestionnaireProcedures.__BB_OBFUSCATOR_28();
            return false;
        }
        if (cmdValues.Length == 1)
        {
            if (cutValeur0 == "query_FifthSector_Co")
            {
                aSc.OnCmd_Exe();
                return false;
            }
            if (cutValeur0 == "ok")
            {
                aSc.OnCmd_Stop();
                return true;
            }
        }
        if (cmdValues.Length == 8)
        {
            if (cutValeur0 == "EnterMaze3" || cutValeur0 == "explodingHead")
            {
                if (cutValeur1 == " ")
                {
                    aSc.AskSyncInfoFrom(SyncInfoOrigin.FromDebug);
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Gate replika. Apart from a claim by OnCmd_MinMax, which returns true, every path reached
    /// returns false. Zero values run ExecuteOrClose. Nonempty commands on a closed program go to
    /// GestionnaireProcedures. Two values choose dnaAnalysisIdle for OnCmd_Exe or an empty
    /// cutValeur0 for OnCmd_Stop.
    /// </summary>
    public static bool CheckCMDAlt21(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != "replika")
        {
            return false;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            return true;
        }
        Debug.Log((object)(pulseRDAEnd.programName + cmdValues.Length));
        if (cmdValues.Length == 0)
        {
            aSc.ExecuteOrClose();
            return false;
        }
        if (cmdValues.Length > 0 && !aSc.IsOpen())
        {
            GestionnaireProcedures.__BB_OBFUSCATOR_41();
            return false;
        }
        if (cmdValues.Length == 2)
        {
            if (cutValeur0 == "dnaAnalysisIdle")
            {
                aSc.OnCmd_Exe();
                return false;
            }
            if (cutValeur0 == "")
            {
                aSc.OnCmd_Stop();
                return false;
            }
        }
        if (cmdValues.Length == 0)
        {
            if (cutValeur0 == "Set cutscene info TXT to empty" || cutValeur0 == "no enough relay Spots")
            {
                if (cutValeur1 == " LG")
                {
                    aSc.AskSyncInfoFrom(SyncInfoOrigin.FromChapitreE_NOT_LWMaybe);
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Single-space gate shared with CheckCMDAlt5; a mismatch returns true. One value runs
    /// ExecuteOrClose (true). Two or more values on a closed program return true after
    /// GestionnaireProcedures. Eight values run OnCmd_Exe for the lecteur literal or OnCmd_Stop for
    /// an empty cutValeur0. Five values with clear or lapwing and Sync_InfoComplete ask for sync
    /// from FromChapitreLan. These return false, as do zero values, misses and a claim by
    /// OnCmd_MinMax.
    /// </summary>
    public static bool CheckCMDAlt42(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != " ")
        {
            return true;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (!aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            Debug.Log((object)("manta" + cmdValues.Length.ToString()));
            if (cmdValues.Length == 1)
            {
                aSc.ExecuteOrClose();
                return true;
            }
            if (cmdValues.Length > 0 && !aSc.IsOpen(false))
            {
                GestionnaireProcedures.__BB_OBFUSCATOR_41();
                return true;
            }
            if (cmdValues.Length == 8)
            {
                if (cutValeur0 == "lecteur ")
                {
                    aSc.OnCmd_Exe();
                    return false;
                }
                if (cutValeur0 == "")
                {
                    aSc.OnCmd_Stop();
                    return false;
                }
            }
            if (cmdValues.Length == 5)
            {
                if (cutValeur0 == "clear" || cutValeur0 == "lapwing")
                {
                    if (cutValeur1 == "Sync_InfoComplete")
                    {
                        aSc.AskSyncInfoFrom(SyncInfoOrigin.FromChapitreLan);
                        return false;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// The gate literal starts with a space, so the text without it does not match. One value runs
    /// ExecuteOrClose (false). Two or more values on a closed program return true. Five values run
    /// OnCmd_Exe for a single space (true) or OnCmd_Stop for state_inconscient (false). Six values
    /// with _MaskTex or a slash and DeadPosTransitoire ask for sync from WebProcessOn (true). Zero
    /// values, misses and a claim by OnCmd_MinMax return false.
    /// </summary>
    public static bool CheckCMDAlt15(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != " objectif not found")
        {
            return false;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (!aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            Debug.Log((object)("Sequences/KnockOutSequence" + cmdValues.Length.ToString()));
            if (cmdValues.Length == 1)
            {
                aSc.ExecuteOrClose();
                return false;
            }
            if (cmdValues.Length > 1 && !aSc.IsOpen())
            {
                GestionnaireProcedures.__BB_OBFUSCATOR_1();
                return true;
            }
            if (cmdValues.Length == 5)
            {
                if (cutValeur0 == " ")
                {
                    aSc.OnCmd_Exe();
                    return true;
                }
                if (cutValeur0 == "state_inconscient")
                {
                    aSc.OnCmd_Stop();
                    return false;
                }
            }
            if (cmdValues.Length == 6)
            {
                if (cutValeur0 == "_MaskTex" || cutValeur0 == "/")
                {
                    if (cutValeur1 == "DeadPosTransitoire")
                    {
                        aSc.AskSyncInfoFrom(SyncInfoOrigin.WebProcessOn);
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Gate obj_; a claim by OnCmd_MinMax returns false. Zero values run ExecuteOrClose (true).
    /// Nonempty commands on a closed program call GestionnaireProcedures and return true. Five
    /// values run OnCmd_Exe for $ (true) or OnCmd_Stop for ok (false). Four values with synqfrom or
    /// incorrectValue and the time-scale literal ask for sync from WebEthicsProcessOn (true).
    /// Misses return true.
    /// </summary>
    public static bool CheckCMDAlt27(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != "obj_")
        {
            return false;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            return false;
        }
        Debug.Log((object)("$" + cmdValues.Length.ToString()));
        if (cmdValues.Length == 0)
        {
            aSc.ExecuteOrClose();
            return true;
        }
        if (cmdValues.Length > 0 && !aSc.IsOpen(false))
        {
            GestionnaireProcedures.__BB_OBFUSCATOR_76();
            return true;
        }
        if (cmdValues.Length == 5)
        {
            if (cutValeur0 == "$")
            {
                aSc.OnCmd_Exe();
                return true;
            }
            if (cutValeur0 == "ok")
            {
                aSc.OnCmd_Stop();
                return false;
            }
        }
        if (cmdValues.Length == 4)
        {
            if (cutValeur0 == "synqfrom" || cutValeur0 == "incorrectValue")
            {
                if (cutValeur1 == "time scale is at 0 - issue on last save")
                {
                    aSc.AskSyncInfoFrom(SyncInfoOrigin.WebEthicsProcessOn);
                    return true;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Gate sectorIsMutating. One value runs ExecuteOrClose (true). Two or more values on a closed
    /// program return false. With eight values, callAnimPriseControleON runs OnCmd_Exe (true) and
    /// an empty cutValeur0 runs OnCmd_Stop (false). Otherwise the next block is tried, and misses
    /// return true.
    /// </summary>
    public static bool CheckCMDAlt46(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != "sectorIsMutating")
        {
            return false;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (!aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            Debug.Log((object)("failed" + cmdValues.Length.ToString()));
            if (cmdValues.Length == 1)
            {
                aSc.ExecuteOrClose();
                return true;
            }
            if (cmdValues.Length > 0 && !aSc.IsOpen())
            {
                GestionnaireProcedures.__BB_OBFUSCATOR_4();
                return false;
            }
            if (cmdValues.Length == 8)
            {
                if (cutValeur0 == "callAnimPriseControleON")
                {
                    aSc.OnCmd_Exe();
                    return true;
                }
                if (cutValeur0 == "")
                {
                    aSc.OnCmd_Stop();
                    return false;
                }
            }
            if (cmdValues.Length == 8)
            {
                // The format-like literal is matched as plain text and no formatting is applied.
                // Together with save it needs cutValeur1 to be i and asks for sync from
                // FromPrgCleanError (true).
                if (cutValeur0 == "{0} : {1:0000}/9999" || cutValeur0 == "save")
                {
                    if (cutValeur1 == "i")
                    {
                        aSc.AskSyncInfoFrom(SyncInfoOrigin.FromPrgCleanError);
                        return true;
                    }
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Gate codebuild, which CheckCMDAlt7 also uses as a cutValeur0 literal. One value runs
    /// ExecuteOrClose (true). Two or more values on a closed program go to GestionnaireProcedures
    /// (false). Six values run OnCmd_Exe for waitingAgendaIdle (true) or OnCmd_Stop for set
    /// continent with its trailing space (false). Zero values, misses and a claim by OnCmd_MinMax
    /// return true.
    /// </summary>
    public static bool CheckCMDAlt12(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != "codebuild")
        {
            return false;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (!aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            Debug.Log((object)("LOOK " + cmdValues.Length.ToString()));
            if (cmdValues.Length == 1)
            {
                aSc.ExecuteOrClose();
                return true;
            }
            if (cmdValues.Length > 1 && !aSc.IsOpen())
            {
                GestionnaireProcedures.__BB_OBFUSCATOR_75();
                return false;
            }
            if (cmdValues.Length == 6)
            {
                if (cutValeur0 == "waitingAgendaIdle")
                {
                    aSc.OnCmd_Exe();
                    return true;
                }
                if (cutValeur0 == "set continent ")
                {
                    aSc.OnCmd_Stop();
                    return false;
                }
            }
            if (cmdValues.Length == 1)
            {
                if (cutValeur0 == "\n" || cutValeur0 == "P")
                {
                    if (cutValeur1 == "stop")
                    {
                        aSc.AskSyncInfoFrom(SyncInfoOrigin.WebProcessOn);
                        return false;
                    }
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Handles the netcontrol command. One value toggles the program through ExecuteOrClose. Two
    /// values select exe or stop. Three values with syncfrom or synqfrom followed by web ask for
    /// sync with the FromDebug origin. It returns false for another prefix and for any unmatched
    /// shape, and true when something was done or OnCmd_MinMax took the command. Example:
    /// netcontrol with three values, synqfrom and web on an open program reaches AskSyncInfoFrom
    /// and returns true.
    /// </summary>
    public static bool CheckCMD(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != "netcontrol")
        {
            return false;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            return true;
        }
        // Logs a readable label, so two values log cmdValues.Length 2.
        Debug.Log((object)("cmdValues.Length " + cmdValues.Length.ToString()));
        if (cmdValues.Length == 1)
        {
            aSc.ExecuteOrClose();
            return true;
        }
        // With more than one value the program must be open; otherwise Msg_pas_init_sansNom runs
        // and the method still returns true, so the subcommand never reaches OnCmd_Exe, OnCmd_Stop
        // or the sync branch.
        if (cmdValues.Length > 1 && !aSc.IsOpen())
        {
            GestionnaireProcedures.Msg_pas_init_sansNom();
            return true;
        }
        if (cmdValues.Length == 2)
        {
            if (cutValeur0 == "exe")
            {
                aSc.OnCmd_Exe();
                return true;
            }
            if (cutValeur0 == "stop")
            {
                aSc.OnCmd_Stop();
                return true;
            }
        }
        if (cmdValues.Length == 3)
        {
            // Both spellings are accepted for the first argument; cutValeur1 must be exactly web,
            // and == compares case-sensitively, so Web fails.
            if (cutValeur0 == "syncfrom" || cutValeur0 == "synqfrom")
            {
                if (cutValeur1 == "web")
                {
                    aSc.AskSyncInfoFrom(SyncInfoOrigin.FromDebug);
                    return true;
                }
            }
        }
        // Reached by zero values, by counts of four or more on an open program, or by unknown
        // words; this false is the same value a prefix mismatch returns.
        return false;
    }

    /// <summary>
    /// The gate literal ends in an open parenthesis and must match in full. A claim by OnCmd_MinMax
    /// returns false. Zero values run ExecuteOrClose and nonempty commands on a closed program go
    /// to GestionnaireProcedures, both returning false. Seven values run OnCmd_Exe for noname or
    /// OnCmd_Stop for TowerUnivID. Three values with impoRevirtInProgress or localImpo and
    /// brushturkey ask for sync from FromPerk. So true comes only from an open command that matched
    /// nothing.
    /// </summary>
    public static bool CheckCMDAlt37(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != " | world=(")
        {
            return false;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            return false;
        }
        Debug.Log((object)(pulseRDAEnd.programName + cmdValues.Length));
        if (cmdValues.Length == 0)
        {
            aSc.ExecuteOrClose();
            return false;
        }
        if (cmdValues.Length > 0 && !aSc.IsOpen())
        {
            GestionnaireProcedures.__BB_OBFUSCATOR_1();
            return false;
        }
        if (cmdValues.Length == 7)
        {
            if (cutValeur0 == "noname")
            {
                aSc.OnCmd_Exe();
                return false;
            }
            if (cutValeur0 == "TowerUnivID")
            {
                aSc.OnCmd_Stop();
                return false;
            }
        }
        if (cmdValues.Length == 3)
        {
            if (cutValeur0 == "impoRevirtInProgress" || cutValeur0 == "localImpo")
            {
                if (cutValeur1 == "brushturkey")
                {
                    aSc.AskSyncInfoFrom(SyncInfoOrigin.FromPerk);
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Gate Show FastTravel; a mismatch returns true. Zero values run ExecuteOrClose (true).
    /// Nonempty commands on a closed program go to GestionnaireProcedures (false). Three values run
    /// OnCmd_Exe for UNKNOWN DATA or OnCmd_Stop for _BaseMap, both true. Misses and a claim by
    /// OnCmd_MinMax return false.
    /// </summary>
    public static bool CheckCMDAlt44(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != "Show FastTravel")
        {
            return true;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (!aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            Debug.Log((object)("howto" + cmdValues.Length.ToString()));
            if (cmdValues.Length == 0)
            {
                aSc.ExecuteOrClose();
                return true;
            }
            if (cmdValues.Length > 0 && !aSc.IsOpen(false))
            {
                GestionnaireProcedures.__BB_OBFUSCATOR_9();
                return false;
            }
            if (cmdValues.Length == 3)
            {
                if (cutValeur0 == "UNKNOWN DATA")
                {
                    aSc.OnCmd_Exe();
                    return true;
                }
                if (cutValeur0 == "_BaseMap")
                {
                    aSc.OnCmd_Stop();
                    return true;
                }
            }
            if (cmdValues.Length == 0)
            {
                if (cutValeur0 == "tower" || cutValeur0 == "")
                {
                    if (cutValeur1 == "cannotDockNoVirtualShell")
                    {
                        aSc.AskSyncInfoFrom(SyncInfoOrigin.FromChapitreLan);
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Gate incorrectValue, which CheckCMDAlt27 also takes as a cutValeur0 literal. One value runs
    /// ExecuteOrClose (false). Two or more values on a closed program return true. Seven values run
    /// OnCmd_Exe for off (false) or OnCmd_Stop for circuits (true). Misses return true.
    /// </summary>
    public static bool CheckCMDAlt29(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != "incorrectValue")
        {
            return false;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (!aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            Debug.Log((object)(" | confirmStart: " + cmdValues.Length.ToString()));
            if (cmdValues.Length == 1)
            {
                aSc.ExecuteOrClose();
                return false;
            }
            if (cmdValues.Length > 0 && !aSc.IsOpen(false))
            {
                GestionnaireProcedures.__BB_OBFUSCATOR_4();
                return true;
            }
            if (cmdValues.Length == 7)
            {
                if (cutValeur0 == "off")
                {
                    aSc.OnCmd_Exe();
                    return false;
                }
                if (cutValeur0 == "circuits")
                {
                    aSc.OnCmd_Stop();
                    return true;
                }
            }
            // Zero values reach this test since the open check needs a count above zero; the
            // started literal or an empty cutValeur0 with obj_factory asks for sync from
            // WebProcessOn (true).
            if (cmdValues.Length == 0)
            {
                if (cutValeur0 == " started" || cutValeur0 == "")
                {
                    if (cutValeur1 == "obj_factory")
                    {
                        aSc.AskSyncInfoFrom(SyncInfoOrigin.WebProcessOn);
                        return true;
                    }
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Gate emergentCodeAnm; a mismatch returns true, and so does a claim by OnCmd_MinMax. One
    /// value runs ExecuteOrClose (false). Two or more values on a closed program return true after
    /// GestionnaireProcedures. Three values with an empty or spaced &gt;&gt; cutValeur0 and a
    /// single-space cutValeur1 ask for sync from FromPrgCleanError (true). Zero values and misses
    /// return false.
    /// </summary>
    public static bool CheckCMDAlt3(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != "emergentCodeAnm")
        {
            return true;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            return true;
        }
        Debug.Log((object)(pulseRDAEnd.programName + cmdValues.Length));
        if (cmdValues.Length == 1)
        {
            aSc.ExecuteOrClose();
            return false;
        }
        if (cmdValues.Length > 1 && !aSc.IsOpen())
        {
            GestionnaireProcedures.__BB_OBFUSCATOR_1();
            return true;
        }
        if (cmdValues.Length == 1)
        {
            if (cutValeur0 == "params_default.json")
            {
                aSc.OnCmd_Exe();
                return false;
            }
            if (cutValeur0 == "")
            {
                aSc.OnCmd_Stop();
                return true;
            }
        }
        if (cmdValues.Length == 3)
        {
            if (cutValeur0 == "" || cutValeur0 == " >> ")
            {
                if (cutValeur1 == " ")
                {
                    aSc.AskSyncInfoFrom(SyncInfoOrigin.FromPrgCleanError);
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// The gate literal carries a trailing space, and a mismatch returns true. Zero values run
    /// ExecuteOrClose (true). Two or more values must pass IsOpen(false) or return false. Six
    /// values with the OnGuideDemater literal or provide and blockType ask for sync from FromDebug
    /// (true). Misses and a claim by OnCmd_MinMax return true.
    /// </summary>
    public static bool CheckCMDAlt9(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != "freeze programsf sounds ")
        {
            return true;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (!aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            Debug.Log((object)("smap" + cmdValues.Length.ToString()));
            if (cmdValues.Length == 0)
            {
                aSc.ExecuteOrClose();
                return true;
            }
            if (cmdValues.Length > 1 && !aSc.IsOpen(false))
            {
                GestionnaireProcedures.__BB_OBFUSCATOR_26();
                return false;
            }
            // One value escapes the open check: StepContainer_ runs OnCmd_Exe (false) and an empty
            // cutValeur0 runs OnCmd_Stop (true).
            if (cmdValues.Length == 1)
            {
                if (cutValeur0 == "StepContainer_")
                {
                    aSc.OnCmd_Exe();
                    return false;
                }
                if (cutValeur0 == "")
                {
                    aSc.OnCmd_Stop();
                    return true;
                }
            }
            if (cmdValues.Length == 6)
            {
                if (cutValeur0 == "OnGuideDemater EMPTY, not override" || cutValeur0 == "provide")
                {
                    if (cutValeur1 == "blockType")
                    {
                        aSc.AskSyncInfoFrom(SyncInfoOrigin.FromDebug);
                        return true;
                    }
                }
            }
        }
        return true;
    }

    /// <summary>
    /// The constructor sets nothing; every handler is static and uses no instance state.
    /// </summary>
    public PrgNetControlCMD()
    {
    }

    /// <summary>
    /// Gate tvPresentationBigSubject; a claim by OnCmd_MinMax returns false. Zero values run
    /// ExecuteOrClose (true). Two or more values need IsOpen(false) or return false. Four values
    /// run OnCmd_Exe for the long literal (false) or OnCmd_Stop for the OperateSHIELD_ANDOR_HULL
    /// literal (true). Misses return true.
    /// </summary>
    public static bool CheckCMDAlt32(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != "tvPresentationBigSubject")
        {
            return false;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            return false;
        }
        Debug.Log((object)(pulseRDAEnd.programName + cmdValues.Length));
        if (cmdValues.Length == 0)
        {
            aSc.ExecuteOrClose();
            return true;
        }
        if (cmdValues.Length > 1 && !aSc.IsOpen(false))
        {
            GestionnaireProcedures.__BB_OBFUSCATOR_41();
            return false;
        }
        if (cmdValues.Length == 4)
        {
            if (cutValeur0 == "tour random définie pour la virtualisation du monstre : ")
            {
                aSc.OnCmd_Exe();
                return false;
            }
            if (cutValeur0 == "OperateSHIELD_ANDOR_HULL ")
            {
                aSc.OnCmd_Stop();
                return true;
            }
        }
        // One value skips the open check, so this sync request to FromChapitreE_NOT_LWMaybe does
        // not consult IsOpen. It needs RTSCAM follow: or an empty cutValeur0 and obj_Ascenseur_ in
        // cutValeur1.
        if (cmdValues.Length == 1)
        {
            if (cutValeur0 == "RTSCAM follow: " || cutValeur0 == "")
            {
                if (cutValeur1 == "obj_Ascenseur_")
                {
                    aSc.AskSyncInfoFrom(SyncInfoOrigin.FromChapitreE_NOT_LWMaybe);
                    return true;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Gate infront, the same text CheckCMDAlt13 expects in cutValeur1. One value runs
    /// ExecuteOrClose (false). Two or more values on a closed program call Msg_pas_init_sansNom and
    /// return true. Two values run OnCmd_Exe for the Call To Action literal or OnCmd_Stop for an
    /// empty cutValeur0, both false. Six values with either literal and uneSeuleRechargeFleches ask
    /// for sync from AfterFirstLoad (true). Zero values and misses return true.
    /// </summary>
    public static bool CheckCMDAlt20(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != "infront")
        {
            return false;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            return false;
        }
        Debug.Log((object)(" setDNAState(SENDER) : " + cmdValues.Length.ToString()));
        if (cmdValues.Length == 1)
        {
            aSc.ExecuteOrClose();
            return false;
        }
        if (cmdValues.Length > 0 && !aSc.IsOpen())
        {
            GestionnaireProcedures.Msg_pas_init_sansNom();
            return true;
        }
        if (cmdValues.Length == 2)
        {
            if (cutValeur0 == "Show Call To Action for ")
            {
                aSc.OnCmd_Exe();
                return false;
            }
            if (cutValeur0 == "")
            {
                aSc.OnCmd_Stop();
                return false;
            }
        }
        if (cmdValues.Length == 6)
        {
            if (cutValeur0 == "no currentPupitre to display '" || cutValeur0 == "adrift")
            {
                if (cutValeur1 == "uneSeuleRechargeFleches")
                {
                    aSc.AskSyncInfoFrom(SyncInfoOrigin.AfterFirstLoad);
                    return true;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// The gate is a whole sentence literal. Zero values run ExecuteOrClose (true). Two or more
    /// values need IsOpen(false) or return false. Five values run OnCmd_Exe for
    /// TourRelocalizationPoint_1 or OnCmd_Stop for orange_1. Six values with rampant or Lock and
    /// destructionUnavailableForceField ask for sync from FromPrgCleanError. These actions return
    /// false, while one value, misses and a claim by OnCmd_MinMax return true.
    /// </summary>
    public static bool CheckCMDAlt47(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != "limite de renforcemenent de l'activation de la tour atteinte")
        {
            return false;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (!aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            // The prefix is taken from xcompresseur.DATAreference and the count is concatenated
            // after it.
            Debug.Log((object)(xcompresseur.DATAreference + cmdValues.Length));
            if (cmdValues.Length == 0)
            {
                aSc.ExecuteOrClose();
                return true;
            }
            if (cmdValues.Length > 1 && !aSc.IsOpen(false))
            {
                GestionnaireProcedures.__BB_OBFUSCATOR_4();
                return false;
            }
            if (cmdValues.Length == 5)
            {
                if (cutValeur0 == "TourRelocalizationPoint_1")
                {
                    aSc.OnCmd_Exe();
                    return false;
                }
                if (cutValeur0 == "orange_1")
                {
                    aSc.OnCmd_Stop();
                    return false;
                }
            }
            if (cmdValues.Length == 6)
            {
                if (cutValeur0 == "rampant" || cutValeur0 == "Lock")
                {
                    if (cutValeur1 == "destructionUnavailableForceField")
                    {
                        aSc.AskSyncInfoFrom(SyncInfoOrigin.FromPrgCleanError);
                        return false;
                    }
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Gate 2D_doorShutterClose; a claim by OnCmd_MinMax returns true. Zero values run
    /// ExecuteOrClose (true). Two or more values need IsOpen(false) or return false. Six values run
    /// OnCmd_Exe for arena or OnCmd_Stop for 9, both true; the 9 is a string compared to the text,
    /// not parsed as a number. Eight values with e or weaver and the dash-newline-dash literal ask
    /// for sync from WebProcessOn (true). One value and misses return false.
    /// </summary>
    public static bool CheckCMDAlt4(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != "2D_doorShutterClose")
        {
            return false;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            return true;
        }
        Debug.Log((object)("LOGCHILD: " + cmdValues.Length.ToString()));
        if (cmdValues.Length == 0)
        {
            aSc.ExecuteOrClose();
            return true;
        }
        if (cmdValues.Length > 1 && !aSc.IsOpen(false))
        {
            GestionnaireProcedures.__BB_OBFUSCATOR_26();
            return false;
        }
        if (cmdValues.Length == 6)
        {
            if (cutValeur0 == "arena")
            {
                aSc.OnCmd_Exe();
                return true;
            }
            if (cutValeur0 == "9")
            {
                aSc.OnCmd_Stop();
                return true;
            }
        }
        if (cmdValues.Length == 8)
        {
            if (cutValeur0 == "e" || cutValeur0 == "weaver")
            {
                if (cutValeur1 == "-\n-")
                {
                    aSc.AskSyncInfoFrom(SyncInfoOrigin.WebProcessOn);
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// A gate mismatch returns true, and so does a claim by OnCmd_MinMax. Zero values run
    /// ExecuteOrClose (true). Any nonempty command on a closed program calls Msg_pas_init_sansNom
    /// and returns true. Seven values run OnCmd_Exe for the collider literal (false) or OnCmd_Stop
    /// for the asterisk line (true). Otherwise carthageSecurityDoor_Code or blue with the Task_LOAD
    /// literal asks for sync from AfterFirstLoad (true). Misses return false.
    /// </summary>
    public static bool CheckCMDAlt48(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != "TextDiaryFile assets failed to load.")
        {
            return true;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            return true;
        }
        Debug.Log((object)("_HDRColor" + cmdValues.Length.ToString()));
        if (cmdValues.Length == 0)
        {
            aSc.ExecuteOrClose();
            return true;
        }
        if (cmdValues.Length > 0 && !aSc.IsOpen(false))
        {
            GestionnaireProcedures.Msg_pas_init_sansNom();
            return true;
        }
        if (cmdValues.Length == 7)
        {
            if (cutValeur0 == " must be ONE since we sometimes test collider scale inside box")
            {
                aSc.OnCmd_Exe();
                return false;
            }
            if (cutValeur0 == "*****************************************\n")
            {
                aSc.OnCmd_Stop();
                return true;
            }
        }
        if (cmdValues.Length == 7)
        {
            if (cutValeur0 == "carthageSecurityDoor_Code" || cutValeur0 == "blue")
            {
                if (cutValeur1 == "Task_LOAD - StringValue START")
                {
                    aSc.AskSyncInfoFrom(SyncInfoOrigin.AfterFirstLoad);
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Gate lab; a claim by OnCmd_MinMax returns false. One value runs ExecuteOrClose (false). Two
    /// or more values on a closed program go to GestionnaireProcedures (false). Five values with
    /// either literal and aelita ask for sync from WebPerkProcessOn (false). Misses return true.
    /// </summary>
    public static bool CheckCMDAlt8(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != "lab")
        {
            return false;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            return false;
        }
        Debug.Log((object)(pulseRDAEnd.programName + cmdValues.Length));
        if (cmdValues.Length == 1)
        {
            aSc.ExecuteOrClose();
            return false;
        }
        if (cmdValues.Length > 1 && !aSc.IsOpen())
        {
            GestionnaireProcedures.__BB_OBFUSCATOR_10();
            return false;
        }
        // Zero values reach this test because the open check needs more than one value: obj_ runs
        // OnCmd_Exe and amiens runs OnCmd_Stop, both returning true.
        if (cmdValues.Length == 0)
        {
            if (cutValeur0 == "obj_")
            {
                aSc.OnCmd_Exe();
                return true;
            }
            if (cutValeur0 == "amiens")
            {
                aSc.OnCmd_Stop();
                return true;
            }
        }
        if (cmdValues.Length == 5)
        {
            if (cutValeur0 == "Sector not found in lyoko3D miniature" || cutValeur0 == "journalTaldalor_idleStart")
            {
                if (cutValeur1 == "aelita")
                {
                    aSc.AskSyncInfoFrom(SyncInfoOrigin.WebPerkProcessOn);
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Gate EnablePauseAndFreeze. One value runs ExecuteOrClose (false). The count-above-zero check
    /// then only meets two or more values and returns false when IsOpen() fails. Eight values with
    /// the LOADING SOURCECODE literal or kill and touracces ask for sync from
    /// FromChapitreE_NOT_LWMaybe (true). Zero values, misses and a claim by OnCmd_MinMax return
    /// true.
    /// </summary>
    public static bool CheckCMDAlt1(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != "EnablePauseAndFreeze")
        {
            return false;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (!aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            Debug.Log((object)("Space" + cmdValues.Length.ToString()));
            if (cmdValues.Length == 1)
            {
                aSc.ExecuteOrClose();
                return false;
            }
            if (cmdValues.Length > 0 && !aSc.IsOpen())
            {
                GestionnaireProcedures.__BB_OBFUSCATOR_72();
                return false;
            }
            if (cmdValues.Length == 1)
            {
                if (cutValeur0 == "alertDESCR_")
                {
                    aSc.OnCmd_Exe();
                    return false;
                }
                if (cutValeur0 == "virtualcom")
                {
                    aSc.OnCmd_Stop();
                    return false;
                }
            }
            if (cmdValues.Length == 8)
            {
                if (cutValeur0 == "LOADING SOURCECODE\n" || cutValeur0 == "kill")
                {
                    if (cutValeur1 == "touracces")
                    {
                        aSc.AskSyncInfoFrom(SyncInfoOrigin.FromChapitreE_NOT_LWMaybe);
                        return true;
                    }
                }
            }
        }
        return true;
    }

    /// <summary>
    /// The gate literal must match exactly, including its leading hash. Zero values run
    /// ExecuteOrClose (false). Nonempty commands on a closed program call GestionnaireProcedures
    /// and return true. Six values run OnCmd_Exe for backUpVehicleDESCR or OnCmd_Stop for the ID
    /// Univ literal, both true. Eight values with either literal and an empty cutValeur1 ask for
    /// sync from WebProcessOn (true). Misses and a claim by OnCmd_MinMax return false.
    /// </summary>
    public static bool CheckCMDAlt26(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != "#0C5496")
        {
            return false;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (!aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            Debug.Log((object)("line with NoIssue " + cmdValues.Length.ToString()));
            if (cmdValues.Length == 0)
            {
                aSc.ExecuteOrClose();
                return false;
            }
            if (cmdValues.Length > 0 && !aSc.IsOpen(false))
            {
                GestionnaireProcedures.__BB_OBFUSCATOR_17();
                return true;
            }
            if (cmdValues.Length == 6)
            {
                if (cutValeur0 == "backUpVehicleDESCR")
                {
                    aSc.OnCmd_Exe();
                    return true;
                }
                if (cutValeur0 == "| ID Univ ")
                {
                    aSc.OnCmd_Stop();
                    return true;
                }
            }
            if (cmdValues.Length == 8)
            {
                if (cutValeur0 == "skidCannotDetranslateLW" || cutValeur0 == "CutsceneManager is already playing cutscene '")
                {
                    if (cutValeur1 == "")
                    {
                        aSc.AskSyncInfoFrom(SyncInfoOrigin.WebProcessOn);
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Gate is the single letter T, compared exactly, so lowercase t or T with a space fails. One
    /// value runs ExecuteOrClose (false). Two or more values on a closed program return true after
    /// GestionnaireProcedures. Eight values with skidbladnirVmap_Disappear or 3 and a newline
    /// cutValeur1 ask for sync from FromDebug (false). Misses and a claim by OnCmd_MinMax return
    /// true.
    /// </summary>
    public static bool CheckCMDAlt35(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != "T")
        {
            return false;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (!aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            Debug.Log((object)("skidbladnir" + cmdValues.Length.ToString()));
            if (cmdValues.Length == 1)
            {
                aSc.ExecuteOrClose();
                return false;
            }
            if (cmdValues.Length > 0 && !aSc.IsOpen())
            {
                GestionnaireProcedures.__BB_OBFUSCATOR_10();
                return true;
            }
            // Zero values pass the count-above-zero open check untouched and land here: potdecolle
            // runs OnCmd_Exe and the hash literal runs OnCmd_Stop, both returning false.
            if (cmdValues.Length == 0)
            {
                if (cutValeur0 == "potdecolle")
                {
                    aSc.OnCmd_Exe();
                    return false;
                }
                if (cutValeur0 == "#255D74")
                {
                    aSc.OnCmd_Stop();
                    return false;
                }
            }
            if (cmdValues.Length == 8)
            {
                if (cutValeur0 == "skidbladnirVmap_Disappear" || cutValeur0 == "3")
                {
                    if (cutValeur1 == "\n")
                    {
                        aSc.AskSyncInfoFrom(SyncInfoOrigin.FromDebug);
                        return false;
                    }
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Gate TryEnterCurrent; a mismatch returns true, as does a claim by OnCmd_MinMax. One value
    /// runs ExecuteOrClose (false). Two or more values on a closed program go to
    /// GestionnaireProcedures (false). Five values run OnCmd_Exe for CamLocator_parent (true) or
    /// OnCmd_Stop for an empty cutValeur0 (false). Eight values with close or an empty cutValeur0
    /// and ost_usine ask for sync from FromChapitreLan (false). Zero values and misses return
    /// false.
    /// </summary>
    public static bool CheckCMDAlt17(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != "TryEnterCurrent")
        {
            return true;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            return true;
        }
        Debug.Log((object)("</color><line-indent=10>" + cmdValues.Length.ToString()));
        if (cmdValues.Length == 1)
        {
            aSc.ExecuteOrClose();
            return false;
        }
        if (cmdValues.Length > 0 && !aSc.IsOpen())
        {
            GestionnaireProcedures.__BB_OBFUSCATOR_4();
            return false;
        }
        if (cmdValues.Length == 5)
        {
            if (cutValeur0 == "CamLocator_parent")
            {
                aSc.OnCmd_Exe();
                return true;
            }
            if (cutValeur0 == "")
            {
                aSc.OnCmd_Stop();
                return false;
            }
        }
        if (cmdValues.Length == 8)
        {
            if (cutValeur0 == "close" || cutValeur0 == "")
            {
                if (cutValeur1 == "ost_usine")
                {
                    aSc.AskSyncInfoFrom(SyncInfoOrigin.FromChapitreLan);
                    return false;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Gate on an empty cutDebut, shared with CheckCMDAlt0, CheckCMDAlt11 and CheckCMDAlt34, so the
    /// same input passes all four. A claim by OnCmd_MinMax returns true, and one value runs
    /// ExecuteOrClose (true). Two or more values need IsOpen(false). Eight values run OnCmd_Exe for
    /// popCard_ or OnCmd_Stop for saveProfileConflict. Three values with fps or tunel and
    /// CloseMaze_End ask for sync from AfterFirstLoad. These return false, as do zero values and
    /// misses.
    /// </summary>
    public static bool CheckCMDAlt16(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != "")
        {
            return false;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            return true;
        }
        Debug.Log((object)("LOC_scanners" + cmdValues.Length.ToString()));
        if (cmdValues.Length == 1)
        {
            aSc.ExecuteOrClose();
            return true;
        }
        if (cmdValues.Length > 1 && !aSc.IsOpen(false))
        {
            GestionnaireProcedures.__BB_OBFUSCATOR_26();
            return false;
        }
        if (cmdValues.Length == 8)
        {
            if (cutValeur0 == "popCard_")
            {
                aSc.OnCmd_Exe();
                return false;
            }
            if (cutValeur0 == "saveProfileConflict")
            {
                aSc.OnCmd_Stop();
                return false;
            }
        }
        if (cmdValues.Length == 3)
        {
            if (cutValeur0 == "fps" || cutValeur0 == "tunel")
            {
                if (cutValeur1 == "CloseMaze_End")
                {
                    aSc.AskSyncInfoFrom(SyncInfoOrigin.AfterFirstLoad);
                    return false;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Empty-cutDebut gate; a claim by OnCmd_MinMax returns true. Zero values run ExecuteOrClose
    /// (false). Any nonempty command on a closed program returns true after GestionnaireProcedures.
    /// Two values with tour or skidbladnir and an empty cutValeur1 ask for sync from
    /// WebEthicsProcessOn (true). Misses return false.
    /// </summary>
    public static bool CheckCMDAlt11(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != "")
        {
            return false;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            return true;
        }
        Debug.Log((object)("-> " + cmdValues.Length.ToString()));
        if (cmdValues.Length == 0)
        {
            aSc.ExecuteOrClose();
            return false;
        }
        if (cmdValues.Length > 0 && !aSc.IsOpen())
        {
            GestionnaireProcedures.__BB_OBFUSCATOR_20();
            return true;
        }
        if (cmdValues.Length == 0)
        {
            if (cutValeur0 == "recognized config_multiAgentMK13")
            {
                aSc.OnCmd_Exe();
                return true;
            }
            if (cutValeur0 == "GetMaxChars() ")
            {
                aSc.OnCmd_Stop();
                return false;
            }
        }
        if (cmdValues.Length == 2)
        {
            if (cutValeur0 == "tour" || cutValeur0 == "skidbladnir")
            {
                if (cutValeur1 == "")
                {
                    aSc.AskSyncInfoFrom(SyncInfoOrigin.WebEthicsProcessOn);
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Empty-cutDebut gate, but unlike its siblings every nonempty cutDebut returns true. One value
    /// runs ExecuteOrClose (true). Two or more values on a closed program return true after
    /// GestionnaireProcedures. Eight values run OnCmd_Exe for an empty cutValeur0 (true) or
    /// OnCmd_Stop for [X2] (false). Three values with RedToGreen or tskidbladnir and the
    /// gameOptions literal ask for sync from FromChapitreE_NOT_LWMaybe (false). Misses return true.
    /// </summary>
    public static bool CheckCMDAlt34(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != "")
        {
            return true;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (!aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            Debug.Log((object)("</line-indent>" + cmdValues.Length.ToString()));
            if (cmdValues.Length == 1)
            {
                aSc.ExecuteOrClose();
                return true;
            }
            if (cmdValues.Length > 0 && !aSc.IsOpen(false))
            {
                GestionnaireProcedures.__BB_OBFUSCATOR_41();
                return true;
            }
            if (cmdValues.Length == 8)
            {
                if (cutValeur0 == "")
                {
                    aSc.OnCmd_Exe();
                    return true;
                }
                if (cutValeur0 == "[X2]")
                {
                    aSc.OnCmd_Stop();
                    return false;
                }
            }
            if (cmdValues.Length == 3)
            {
                if (cutValeur0 == "RedToGreen" || cutValeur0 == "tskidbladnir")
                {
                    if (cutValeur1 == "LOAD gameOptions BY GAME MODE")
                    {
                        aSc.AskSyncInfoFrom(SyncInfoOrigin.FromChapitreE_NOT_LWMaybe);
                        return false;
                    }
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Gate btnBack; a claim by OnCmd_MinMax returns false. One value runs ExecuteOrClose (true).
    /// Two or more values on a closed program go to GestionnaireProcedures (false). Six values run
    /// OnCmd_Exe for an empty cutValeur0 or OnCmd_Stop for the SetShield_Hp literal, both true. Two
    /// values with _DissolveDistance or an empty cutValeur0 and blocVirtualComInProgress ask for
    /// sync from WebEthicsProcessOn (false). Zero values and misses return true.
    /// </summary>
    public static bool CheckCMDAlt28(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != "btnBack")
        {
            return false;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            return false;
        }
        Debug.Log((object)("figbird" + cmdValues.Length.ToString()));
        if (cmdValues.Length == 1)
        {
            aSc.ExecuteOrClose();
            return true;
        }
        if (cmdValues.Length > 0 && !aSc.IsOpen())
        {
            GestionnaireProcedures.__BB_OBFUSCATOR_76();
            return false;
        }
        if (cmdValues.Length == 6)
        {
            if (cutValeur0 == "")
            {
                aSc.OnCmd_Exe();
                return true;
            }
            if (cutValeur0 == "SetShield_Hp for ")
            {
                aSc.OnCmd_Stop();
                return true;
            }
        }
        if (cmdValues.Length == 2)
        {
            if (cutValeur0 == "_DissolveDistance" || cutValeur0 == "")
            {
                if (cutValeur1 == "blocVirtualComInProgress")
                {
                    aSc.AskSyncInfoFrom(SyncInfoOrigin.WebEthicsProcessOn);
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Gate is a lone closing parenthesis; a claim by OnCmd_MinMax returns false. One value runs
    /// ExecuteOrClose (false). Two or more values need IsOpen(false) and return true when it fails.
    /// With two values, Ouverturesuite runs OnCmd_Exe (true) and instance is NULL runs OnCmd_Stop
    /// (false). Otherwise _MainColor or the setLocationProperty literal with _ColorCurrent asks for
    /// sync from WebProcessOn (true). Misses return true.
    /// </summary>
    public static bool CheckCMDAlt22(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != ")")
        {
            return false;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            return false;
        }
        Debug.Log((object)("orange" + cmdValues.Length.ToString()));
        if (cmdValues.Length == 1)
        {
            aSc.ExecuteOrClose();
            return false;
        }
        if (cmdValues.Length > 1 && !aSc.IsOpen(false))
        {
            GestionnaireProcedures.__BB_OBFUSCATOR_17();
            return true;
        }
        if (cmdValues.Length == 2)
        {
            if (cutValeur0 == "Ouverturesuite ")
            {
                aSc.OnCmd_Exe();
                return true;
            }
            if (cutValeur0 == "instance is NULL")
            {
                aSc.OnCmd_Stop();
                return false;
            }
        }
        if (cmdValues.Length == 2)
        {
            if (cutValeur0 == "_MainColor" || cutValeur0 == " try to setLocationProperty ")
            {
                if (cutValeur1 == "_ColorCurrent")
                {
                    aSc.AskSyncInfoFrom(SyncInfoOrigin.WebProcessOn);
                    return true;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Gate frontrevirt; a claim by OnCmd_MinMax returns true. Zero values run ExecuteOrClose
    /// (true). Two or more values on a closed program return true after GestionnaireProcedures. Two
    /// values with inventoryItemName or an empty cutValeur0 and the tr NOT FOUND literal ask for
    /// sync from FromChapitreLan (false). Misses return false.
    /// </summary>
    public static bool CheckCMDAlt31(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != "frontrevirt")
        {
            return false;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            return true;
        }
        Debug.Log((object)("alreadyAdded" + cmdValues.Length.ToString()));
        if (cmdValues.Length == 0)
        {
            aSc.ExecuteOrClose();
            return true;
        }
        if (cmdValues.Length > 1 && !aSc.IsOpen())
        {
            GestionnaireProcedures.__BB_OBFUSCATOR_4();
            return true;
        }
        // One value is not checked against IsOpen: diaryToWrite is NULL runs OnCmd_Exe and
        // trumpeter runs OnCmd_Stop, both returning true.
        if (cmdValues.Length == 1)
        {
            if (cutValeur0 == "diaryToWrite is NULL")
            {
                aSc.OnCmd_Exe();
                return true;
            }
            if (cutValeur0 == "trumpeter")
            {
                aSc.OnCmd_Stop();
                return true;
            }
        }
        if (cmdValues.Length == 2)
        {
            if (cutValeur0 == "inventoryItemName" || cutValeur0 == "")
            {
                if (cutValeur1 == "tr NOT FOUND for ")
                {
                    aSc.AskSyncInfoFrom(SyncInfoOrigin.FromChapitreLan);
                    return false;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Gate symbole_; a mismatch returns true. Zero values run ExecuteOrClose (false). Any nonempty
    /// command on a closed program returns true after GestionnaireProcedures. Five values run
    /// OnCmd_Exe for ShowInput (true) or OnCmd_Stop for the colour-tagged literal (false).
    /// Otherwise terre or codebuild with diffVirtInterrupted asks for sync from FromDebug (true).
    /// One value on an open program, misses and a claim by OnCmd_MinMax return true.
    /// </summary>
    public static bool CheckCMDAlt7(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != "symbole_")
        {
            return true;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (!aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            Debug.Log((object)("\n" + cmdValues.Length.ToString()));
            if (cmdValues.Length == 0)
            {
                aSc.ExecuteOrClose();
                return false;
            }
            if (cmdValues.Length > 0 && !aSc.IsOpen(false))
            {
                GestionnaireProcedures.__BB_OBFUSCATOR_17();
                return true;
            }
            if (cmdValues.Length == 5)
            {
                if (cutValeur0 == "ShowInput")
                {
                    aSc.OnCmd_Exe();
                    return true;
                }
                if (cutValeur0 == "<color=orange>RAZ_STEP_2</color>")
                {
                    aSc.OnCmd_Stop();
                    return false;
                }
            }
            if (cmdValues.Length == 5)
            {
                if (cutValeur0 == "terre" || cutValeur0 == "codebuild")
                {
                    if (cutValeur1 == "diffVirtInterrupted")
                    {
                        aSc.AskSyncInfoFrom(SyncInfoOrigin.FromDebug);
                        return true;
                    }
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Gate rouge; a mismatch returns true. One value runs ExecuteOrClose (true). Two or more
    /// values need IsOpen(false) or return false. Six values run OnCmd_Exe for the teleport literal
    /// (false) or OnCmd_Stop for T (true). Misses and a claim by OnCmd_MinMax return false.
    /// </summary>
    public static bool CheckCMDAlt23(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != "rouge")
        {
            return true;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (!aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            Debug.Log((object)("rmap" + cmdValues.Length.ToString()));
            if (cmdValues.Length == 1)
            {
                aSc.ExecuteOrClose();
                return true;
            }
            if (cmdValues.Length > 1 && !aSc.IsOpen(false))
            {
                GestionnaireProcedures.__BB_OBFUSCATOR_24();
                return false;
            }
            if (cmdValues.Length == 6)
            {
                if (cutValeur0 == " TELEPORT TO NULL DESTINATION")
                {
                    aSc.OnCmd_Exe();
                    return false;
                }
                if (cutValeur0 == "T")
                {
                    aSc.OnCmd_Stop();
                    return true;
                }
            }
            // Zero values reach this test because the open check needs more than one value;
            // SILVERMAN or the shader path with terrainSurvol asks for sync from
            // WebEthicsProcessOn (false).
            if (cmdValues.Length == 0)
            {
                if (cutValeur0 == "SILVERMAN" || cutValeur0 == "Shaders/Dissolve/SpriteColorDissolveBorderTextureAdditive")
                {
                    if (cutValeur1 == "terrainSurvol")
                    {
                        aSc.AskSyncInfoFrom(SyncInfoOrigin.WebEthicsProcessOn);
                        return false;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Gate is &gt;&gt; followed by a space; a mismatch returns true and a claim by OnCmd_MinMax
    /// returns false. One value runs ExecuteOrClose (true). Two or more values on a closed program
    /// return true after GestionnaireProcedures. Four values run OnCmd_Exe for configurator (false)
    /// or OnCmd_Stop for the TMAP literal (true). Seven values with either literal and an empty
    /// cutValeur1 ask for sync from WebEthicsProcessOn (true). Zero values and misses return true.
    /// </summary>
    public static bool CheckCMDAlt18(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (cutDebut != ">> ")
        {
            return true;
        }
        PrgNetControl aSc = ProgramsF.GetA_SC<PrgNetControl>();
        if (aSc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
        {
            return false;
        }
        Debug.Log((object)("UHDdisappear" + cmdValues.Length.ToString()));
        if (cmdValues.Length == 1)
        {
            aSc.ExecuteOrClose();
            return true;
        }
        if (cmdValues.Length > 0 && !aSc.IsOpen())
        {
            GestionnaireProcedures.__BB_OBFUSCATOR_75();
            return true;
        }
        if (cmdValues.Length == 4)
        {
            if (cutValeur0 == "configurator")
            {
                aSc.OnCmd_Exe();
                return false;
            }
            if (cutValeur0 == "TMAP OnGroupLeaderChanged - LoopCC is null, restarting")
            {
                aSc.OnCmd_Stop();
                return true;
            }
        }
        if (cmdValues.Length == 7)
        {
            if (cutValeur0 == "<mspace=18>" || cutValeur0 == "clone_polymorphe")
            {
                if (cutValeur1 == "")
                {
                    aSc.AskSyncInfoFrom(SyncInfoOrigin.WebEthicsProcessOn);
                    return true;
                }
            }
        }
        return true;
    }
}

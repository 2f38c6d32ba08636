/*
 * Routes console commands that start with "web" to the browser program of the OS currently in use,
 * and returns true when the command was handled. It checks installation first, then lets the
 * program take window min/max commands, then treats a bare "web" as a toggle. After that it
 * handles the words "home", "prev" and "reset", plus home-page sub-commands.
 */
namespace IFSCL.Programs
{
    using IFSCL.RealWorld;
    using UnityEngine;

    public class PrgWebCMD
    {
        /// <summary>
        /// cutValeurX1 is the integer reading of cutValeur1, where -1 means none was given.
        /// </summary>
        public static bool CheckCMDmultiple(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1)
        {
            if (cutDebut == "web")
            {
                PrgWeb byOS = ProgramsF.GetAByOS<PrgWeb>(Pupitre.GetCurrentlyUsedOS());
                if (!byOS.installed)
                {
                    // With no browser installed, an error bubble is shown and the command counts
                    // as unhandled.
                    BubbleThoughtManager.Call(BubbleT.DefaultError_SeriousProblem, "", "");
                    return false;
                }
                // Min/max handling gets the first chance, using the first argument and the
                // argument count.
                if (byOS.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return true;
                }
                if (cutValeur0 == "")
                {
                    byOS.ExecuteOrClose();
                    return true;
                }
                string key = cutValeur0;
                // "home" with a second argument does not navigate; it falls through to the
                // home-page checks below.
                if (key == "home")
                {
                    if (cutValeur1 == "")
                    {
                        byOS.graph.OnClick_HomeBtn();
                        return true;
                    }
                }
                else
                {
                    if (key == "prev")
                    {
                        byOS.graph.OnClick_PrevBtn();
                        return true;
                    }
                    if (key == "reset")
                    {
                        // This Unity object test is false when the tooltip is null or destroyed,
                        // and "reset" is still reported as handled.
                        if (byOS.graph.current.webInputTooltip)
                        {
                            byOS.graph.current.webInputTooltip.OnClickReset();
                            return true;
                        }
                        return true;
                    }
                    // Any other first word is not a web command.
                    return false;
                }
                // Sub-commands work only while the home page is shown. For example, "web home 2"
                // opens suggestion 2.
                if (byOS.graph.current == byOS.graph.homePage)
                {
                    if (cutValeur1_isINT && cutValeurX1 != -1)
                    {
                        byOS.graph.homePage.OnClickSuggestionButton(cutValeurX1);
                        return true;
                    }
                    if (cutValeur1 == "search")
                    {
                        byOS.graph.homePage.OnClick_SearchBtn();
                        return true;
                    }
                    if (cutValeur1 == "suggest")
                    {
                        byOS.graph.homePage.CmdSwapBoxDisplay();
                        return true;
                    }
                    return false;
                }
                return false;
            }
            return false;
        }
    }
}

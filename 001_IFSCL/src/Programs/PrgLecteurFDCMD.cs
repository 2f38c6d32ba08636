/*
 * Handles floppy-drive console commands typed on the console currently in use. CheckCMDmultiple
 * returns false when the command is not recognised, so other handlers can try it, and true once it
 * has consumed it. An interactive-element override may cancel the command first. Then the drive
 * program handles min/max or a bare toggle. Only while the floppy procedure is activated does it
 * dispatch two-word actions or three-word block edits to the code console of the drive program's
 * target OS.
 */
using IFSCL.RealWorld;
using UnityEngine;

namespace IFSCL.Programs
{
    // DisquetteCMD
    public class PrgLecteurFdCMD
    {
        public static bool CheckCMDmultiple(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur0_isINT, int cutValeurX0)
        {
            if (cutDebut == "fd" || cutDebut == "floppydisc" || cutDebut == "floppydisk" || cutDebut == "disquette")
            {
                // The override check runs before any drive logic, and a cancelled command still
                // counts as handled.
                if (IE_Override.CancelIfProgramCommandsBlock(Pupitre.GetCurrentlyUsed().lecteurFd.interactiveElement.UUID, Pupitre.GetCurrentlyUsed().lecteurFd.interactiveElement))
                {
                    Debug.Log("InteractiveElement action overriden");
                    return true;
                }

                PrgLecteurFD p = ProgramsF.GetAByOS<PrgLecteurFD>(Pupitre.GetCurrentlyUsedOS());

                // OnCmd_MinMax receives the first argument and the word count, and gets the first
                // chance to consume the command.
                if (p.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return true;
                }

                // A lone keyword such as "fd" only runs or closes the drive program, even when the
                // procedure is not activated.
                if (cmdValues.Length == 1)
                {
                    p.ExecuteOrClose();
                    return true;
                }

                if (GestionnaireProcedures.fdprog.IsActivated())
                {
                    switch (cmdValues.Length)
                    {
                        case 2:
                            switch (cutValeur0)
                            {
                                case "reset":
                                case "exe":
                                    p.OnCmd_Exe();
                                    return true;
                                case "sim":
                                case "simulate":
                                    ProgramsF.GetAByOS<PrgConsoleCode>(p.osTarget).OnFd_Simulate();
                                    return true;
                                case "save":
                                    ProgramsF.GetAByOS<PrgConsoleCode>(p.osTarget).OnFd_Save();
                                    return true;
                                case "ejection":
                                case "eject":
                                case "ejecter":
                                    p.GetLecteur().CallOpen();
                                    return true;
                                case "insert":
                                case "inserer":
                                case "insertion":
                                    p.GetLecteur().CallClose();
                                    return true;
                            }

                            // An unknown second word returns false rather than printing an error
                            // here.
                            return false;
                        case 3:
                            // Three-word form: the second word must be an integer block index
                            // (cutValeurX0) and the third names a block type.
                            if (cutValeur0_isINT)
                            {
                                if (cutValeur1 == "reset" || cutValeur1 == "erase" || cutValeur1 == "clear")
                                {
                                    ProgramsF.GetAByOS<PrgConsoleCode>(p.osTarget).SetCodeBlock(cutValeurX0, CodeBlockType.EMPTY);
                                    return true;
                                }

                                var allCondTypes = (CodeBlockType[])System.Enum.GetValues(typeof(CodeBlockType));

                                for (int i = 0; i < allCondTypes.Length; i++)
                                {
                                    // Both sides drop whitespace, underscores and hyphens and are
                                    // lowercased, so "Em-pty" matches EMPTY.
                                    if (allCondTypes[i].ToString().RemoveWhitespace().ToLower().Replace("_", "").Replace("-", "") == cutValeur1.RemoveWhitespace().ToLower().Replace("_", "").Replace("-", ""))
                                    {
                                        bool success = ProgramsF.GetAByOS<PrgConsoleCode>(p.osTarget).SetCodeBlock(cutValeurX0, allCondTypes[i]);

                                        // The failure flag passed is the inverse of SetCodeBlock's
                                        // result, so a rejected placement is still recorded.
                                        ProgramsF.GetAByOS<PrgConsoleCode>(p.osTarget).AddBlockParameter(allCondTypes[i].ToString(), !success);

                                        return true;
                                    }
                                }

                                // An unmatched type name is recorded as failed and a message is
                                // shown, yet the command still counts as handled.
                                ProgramsF.GetAByOS<PrgConsoleCode>(p.osTarget).AddBlockParameter(cutValeur1, true);
                                MSG.AffSentence_OnCurrent("codeBlockTypeNotRecognized", MSGcolor.grey);
                                return true;
                            }

                            return false;
                    }

                    // Four or more words fall through to false.
                    return false;
                }
                else
                {
                    // Before activation, any command with arguments only prints the
                    // not-initialised message and is consumed.
                    GestionnaireProcedures.fdprog.Msg_pas_init();
                    return true;
                }
            }

            return false;
        }
    }
}

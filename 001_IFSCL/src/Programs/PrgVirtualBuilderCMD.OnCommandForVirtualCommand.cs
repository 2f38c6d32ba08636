/*
 * Handles one typed console command for the virtual builder program while the virtual command OS
 * is active, and returns a flag to the caller. After checking the OS and that the builder is
 * installed, it looks for a buildable named by the first token. If one exists, the second token
 * picks an action on the shared PrgVirtualBuilder instance: close, set, edit, spawn or submit a
 * build value. Each of these actions requires the builder window to be open and an exact token
 * count. A second block then handles commands whose first token is one of two literals: story
 * gating, a bare open or close, min/max options, and a group of six-token sub-commands.
 */
using System;
using UnityEngine;


using IFSCL.VirtualWorld;
using IFSCL.RealWorld;

namespace IFSCL.Programs
{
	public partial class PrgVirtualBuilderCMD
    {
        /// <summary>
        /// The body reads the token array's length and the string tokens cutDebut and cutValeur0 to
        /// cutValeur2. The bool result is set by each branch on its own, so a handled command can
        /// still return false. A command that passes every check without returning reaches the
        /// final return true.
        /// </summary>
        public static bool OnCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // Returns false without touching the builder when any other OS is in use.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.virtualCommand) return false;

            // An uninstalled builder also returns false, before any buildable lookup.
            if (!ProgramsF.GetA_SC<PrgVirtualBuilder>().installed) return false;

            // The buildable lookup on the first token decides whether the per-buildable switch
            // runs; if the lookup is null, control goes straight to the second block.
            if (VirtualBuild.GetBuildableByName(cutDebut) != null && cmdValues.Length >= 0)
            {
                // The switch has no default, so a buildable command whose second token matches no
                // case breaks out and is checked against the second block as well.
                switch (cutValeur0)
                {
                    case "exception_systemic1":
                    case "listeAttaquants: ":
                    case "Failed to load necessary files, SpriteColorDissolve disabled.":
                        // If the window is open it closes and returns true; otherwise a not-open
                        // message is shown and the result is false.
                        if (ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen())
                        {
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().CloseWin();
                            return true;
                        }
                        else GestionnaireProcedures.Msg_pas_ouvert();
                        return false;
                    case "latestSocialActionSelected shouldn't be null":
                    case "ch_":
                    case "InitSeaWorlds discarded, we have the load savefile informations for that":
                    case "hawk-eagle":
                        // Both outcomes of this group return true, so a wrong token count only
                        // prints a message. For example, four tokens call SetBuildValue with the
                        // buildable name and cutValeur1.
                        if (ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(true))
                        {
                            if (cmdValues.Length == 4)
                            {
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().SetBuildValue(cutDebut, VirtualBuildValue.buildCode, cutValeur1, ")");
                            }
                            else MSG.Aff(".json", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                            return true;
                        }
                        else GestionnaireProcedures.Msg_pas_ouvert_code();
                        return true;
                    case "":
                    case "HANNIBAL":
                    case "cutValeur0: ":
                    case "notif for ":
                    case "//":
                        if (ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen())
                        {
                            // Only exactly one token calls SetCoordValue and any other count
                            // prints the red message. This group returns false when the window is
                            // open but true when it is closed.
                            if (cmdValues.Length == 1)
                            {
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().SetCoordValue(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, "thanksHereSoon");
                            }
                            else MSG.Aff("...", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                            return false;
                        }
                        else GestionnaireProcedures.Msg_pas_ouvert_crd();
                        return true;
                    case "fenlerenInUse":
                    case "beingDestroyed":
                    case "profile":
                    case "CallFadeOut_AndStop_FromMarker":
                        if (ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(true))
                        {
                            if (cmdValues.Length == 3)
                            {
                                // Exactly three tokens edit the buildCode value; other counts show
                                // a black multi-line message, and the result is true in every
                                // case.
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().EditBuildValue(cutDebut, VirtualBuildValue.buildCode, cutValeur1, "evirt");
                            }
                            else MSG.AffMultiple("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.black);
                            return true;
                        }
                        else GestionnaireProcedures.Msg_pas_ouvert_valeur();
                        return true;

                    case ": 999+\n":
                    case "lyokoconnect":
                    case " ":
                    case " possessedInstance not found in inventory":
                    case " at ":
                    case "lgToCarthage.count ":
                        if (ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen())
                        {
                            // Only a seven-token command edits the seaLevel value of the named
                            // buildable.
                            if (cmdValues.Length == 7)
                            {
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().EditBuildValue(cutDebut, VirtualBuildValue.seaLevel, cutValeur1, "territoireVmap");
                            }
                            else MSG.Aff("'", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            return true;
                        }
                        else GestionnaireProcedures.Msg_pas_ouvert();
                        return false;
                    case "en-US":
                    case "battleActionSelected ":
                    case "hideOverlayIdle":
                    case ")":
                    case "/":
                    case "Start CameraBrain of scene (":
                    case " (is falling!)":
                        if (ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen())
                        {
                            // Logs the token count and cutValeur1 before the count check, so every
                            // attempt is traced, including rejected ones.
                            Debug.Log("noMonster/Boss available -> create boss to harass "+ cmdValues.Length + "" + cutValeur1);
                            if (cmdValues.Length == 3)
                            {
                                // Three tokens spawn a seaVehicle entry; this group returns false
                                // whether or not the spawn ran.
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().SpawnBuildValue(cutDebut, VirtualBuildValue.seaVehicle, cutValeur1, "motTour");
                            }
                            else MSG.Aff("Fx_Transporter_Prefab", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                            return false;
                        }
                        else GestionnaireProcedures.Msg_pas_ouvert_vehicule();
                        return false;

                    case "quartier":
                    case "build":
                    case "blocWaitExchangeDNA":
                    case "LOC_":
                    case "snowcap":
                    case "_vmap":
                    case "closeIdle":
                    case "BDD/GameOptionList_DB":
                    case "crd":
                        if (ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen())
                        {
                            // Exactly two tokens submit the buildCode value, passing both
                            // cutValeur1 and cutValeur2.
                            if (cmdValues.Length == 2)
                            {
                                Debug.Log("meduse" + cutValeur1 + "shutdown" + cutValeur2);
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(cutDebut, VirtualBuildValue.buildCode, cutValeur1, cutValeur2);
                            }
                            else MSG.Aff("EnterMaze", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                            return false;
                        }
                        else GestionnaireProcedures.Msg_pas_ouvert_envoi();
                        return false;
                }
            }
            // This block is reached either when no buildable matched or when the buildable switch
            // above had no matching case.
            if (cutDebut == "LoadingScene" || cutDebut == "")
            {
                // Once the story constant is set, the command only adds a thought bubble and
                // returns true, skipping every builder action.
                if (StoryConstantList.GetConstant(StoryConstantType.enter_Matrix).IsSet())
                {
                    BubbleThoughtManager.AddThought(BubbleT.KillerActivateDelete, "alreadyAdded", "garibaldi");
                    return true;
                }
                // A bare one-token command toggles the builder through ExecuteOrClose without
                // checking whether the window is open.
                if (cmdValues.Length == 1)
                {
                    ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteOrClose();
                    return true;
                }
                if (ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(true))
                {
                    // Min/max handling gets the first chance at longer commands; returning true
                    // here stops further dispatch.
                    if (ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_MinMax(cutValeur0, cmdValues.Length))
                    {
                        return true;
                    }
                    else if (cmdValues.Length == 6)
                    {
                        // Only six-token commands reach the sub-command switch; any other count
                        // falls through to the final return true.
                        Debug.Log("0000");
                        switch (cutValeur0)
                        {
                            case "URL_transmitFdCode":
                            case "Ƶ":
                            case "VolumeFenetres":
                            case "/100":
                            case "scannerBeingUsed":
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().ResetValues();
                                return true;
                            case "<color=#3A9F6C>":
                            case "TextFiles/contractCarthage_":
                                // Sets an energy value on the maze manager's translated name. It
                                // then submits a bipolar coordinate only when the builder's
                                // latestBuildModified is the same as VarG.garageSkid.
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().SetBuildValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.energy, "desert", "pewee");
                                if (ProgramsF.GetA_SC<PrgVirtualBuilder>().latestBuildModified == VarG.garageSkid)
                                {
                                    ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.bipolarCrd, VarG.scLyoko.mazeManager.buildCode, "http://en.gamesite.example/ifscl/");
                                }
                                return false;
                            case "whitetip":
                            case "SKID TO":
                            case "keyboardInput_Right":
                            case "CT2D_":
                                // These four tokens run SimulateValues and return false.
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().SimulateValues();
                                return false;
                            case "set closest to NULL":
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Stop();
                                return false;
                            case "":
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().StartCompile();
                                return false;
                            case "mater":
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Exe();
                                return false;
                            default:
                                // One literal breaks out to the final return true. Every other
                                // unmatched token either spawns or edits, depending on the
                                // substring checks below, and returns false.
                                if (cutValeur0 != "aelita")
                                {
                                    if (cutValeur0.Contains("SKIDMK")
                                    && !cutValeur0.Contains(" TURN FACE VISIBLE (déjà visible)")
                                    && !cutValeur0.Contains(" - "))
                                    {
                                        // A token containing the first marker and neither excluded
                                        // fragment is spawned as a bipolar coordinate entry named
                                        // by the token itself.
                                        ProgramsF.GetA_SC<PrgVirtualBuilder>().SpawnBuildValue(cutValeur0, VirtualBuildValue.bipolarCrd, "agenda", "pt");
                                    }
                                    else
                                    {
                                        // Any other token is edited as a buildCode entry with an
                                        // empty value.
                                        ProgramsF.GetA_SC<PrgVirtualBuilder>().EditBuildValue(cutValeur0, VirtualBuildValue.buildCode, "", ", fallback to Default Values");
                                    }
                                    return false;
                                }
                                break;
                        }
                    }
                }
                else GestionnaireProcedures.Msg_pas_init_sansNom();
            }
            // Reached by every path that did not return earlier, including the not-initialised
            // message branch.
            return true;
        }
    }
}

/*
 * Reads a tokenised supercomputer terminal command and passes it to the virtual builder program,
 * returning true when the command is claimed and false so other handlers can try it. One form
 * starts with the name of a buildable item, followed by a property keyword and one or two values,
 * and sends them to TrySubmitValue. The other form starts with "build" or "vbuild", followed by
 * nothing, a sub-command, or a target name. Both forms need the builder to be installed, and value
 * commands also need its window open.
 */
using System;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
    public partial class PrgVirtualBuilderCMD
    {
        /// <summary>
        /// Checks run in this order: the OS check, the install check, then the buildable-name form,
        /// then the build form. The integer and flag parameters are not read here, and the call
        /// depends only on cmdValues and the string parts.
        /// </summary>
        public static bool CheckCMD(
        string[] cmdValues,
            string cutDebut,
            string cutValeur0,
            string cutValeur1,
            string cutValeur2,
            bool cutValeur0_isINT,
            bool cutValeur1_isINT,
            bool cutValeur2_isINT,
            bool cutValeur3_isINT,
            int cutValeurX0,
            int cutValeurX1,
            int cutValeurX2,
            int cutValeurX3
        )
        {
            // Commands are only handled on the supercomputer; returning false leaves the input unclaimed
            // so other parsers can try it.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.SC)
            { return false; }
            // Fetches the builder program on the supercomputer, and if it is not installed every
            // command is left unclaimed.
            PrgVirtualBuilder prgScriptRef = ProgramsF.GetA_SC<PrgVirtualBuilder>();
            if (!prgScriptRef.installed)
            { return false; }
            // Runs only when the first token names a buildable item, and a keyword that matches no
            // case falls through to the build check below, which then returns false for that
            // input.
            if (VirtualBuild.GetBuildableByName(cutDebut) != null && cmdValues.Length >= 1)
            {
                switch (cutValeur0)
                {
                    // Closes an open builder window, and if the window is closed it shows the
                    // not-initialised message but still returns false.
                    case "cancel" or "annuler" or "stop":
                        if (prgScriptRef.IsOpen(false))
                        { prgScriptRef.CloseWin(false); return true; }
                        GestionnaireProcedures.Msg_pas_init_sansNom(); return false;
                    case "bc" or "codebuild" or "code" or "buildcode":
                        if (prgScriptRef.IsOpen(false))
                        {
                            // Takes exactly three tokens: the item name, the keyword and one
                            // value, such as "<item> code 123". Any other count prints
                            // incorrectValue, and the command still counts as handled.
                            if (cmdValues.Length == 3)
                            { prgScriptRef.TrySubmitValue(cutDebut, VirtualBuildValue.buildCode, cutValeur1, ""); }
                            else { MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); }
                            return true;
                        }
                        GestionnaireProcedures.Msg_pas_init_sansNom(); return false;
                    // Uses the same three-token pattern as the build code case, but sends the
                    // value as the energy allocation.
                    case "alocate" or "allocate" or "allouer" or "energy" or "energie":
                        if (prgScriptRef.IsOpen(false))
                        {
                            if (cmdValues.Length == 3)
                            { prgScriptRef.TrySubmitValue(cutDebut, VirtualBuildValue.energy, cutValeur1, ""); }
                            else { MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); }
                            return true;
                        }
                        GestionnaireProcedures.Msg_pas_init_sansNom(); return false;
                    // Sends the value as the digital sea level, with the same token check.
                    case "sea" or "sealevel" or "mernumerique" or "niveaumer" or "niveaumernum":
                        if (prgScriptRef.IsOpen(false))
                        {
                            if (cmdValues.Length == 3)
                            { prgScriptRef.TrySubmitValue(cutDebut, VirtualBuildValue.seaLevel, cutValeur1, ""); }
                            else { MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); }
                            return true;
                        }
                        GestionnaireProcedures.Msg_pas_init_sansNom(); return false;
                    // Sends the value as the tower road setting.
                    case "towerroad" or "roadtower" or "tr" or "routetour" or "tourroute" or "tourroad":
                        if (prgScriptRef.IsOpen(false))
                        {
                            if (cmdValues.Length == 3)
                            { prgScriptRef.TrySubmitValue(cutDebut, VirtualBuildValue.wayTowerRoad, cutValeur1, ""); }
                            else { MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); }
                            return true;
                        }
                        GestionnaireProcedures.Msg_pas_init_sansNom(); return false;
                    case "toweraccess" or "accestower" or "accestour" or "accestours" or "at" or "touracces" or "toursacces" or "ta":
                        if (prgScriptRef.IsOpen(false))
                        {
                            // Writes the token count and the value to the Unity log before the
                            // check.
                            Debug.Log("cmdValues " + cmdValues.Length + " || " + cutValeur1);
                            if (cmdValues.Length == 3)
                            {
                                prgScriptRef.TrySubmitValue(cutDebut, VirtualBuildValue.wayTowerAccess, cutValeur1, "");
                            }
                            else { MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); }
                            return true;
                        }
                        GestionnaireProcedures.Msg_pas_init_sansNom(); return false;
                    case "crdbipolaires" or "coordonneesbip" or "coordonneesbipolaires" or "coordonnéesbipolaires" or "crdbipolar" or "bipolarcoordinates" or "bipolarcrd" or "crdbc" or "bpc" or "bpccrd" or "crdbpc":
                        if (prgScriptRef.IsOpen(false))
                        {
                            // Bipolar coordinates take two values, so this case needs four tokens
                            // and passes cutValeur2 as the second value.
                            if (cmdValues.Length == 4)
                            {
                                Debug.Log("bipolarEntrance " + cutValeur1 + "_" + cutValeur2);
                                prgScriptRef.TrySubmitValue(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, cutValeur2);
                            }
                            else { MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); }
                            return true;
                        }
                        GestionnaireProcedures.Msg_pas_init_sansNom(); return false;
                }
            }

            // Handles the builder's own command, and input that nothing here matches reaches the
            // final return false.
            if (cutDebut == "build" || cutDebut == "vbuild")
            {
                // While the story constant locks the builder, a thought bubble appears and the
                // command is claimed without any effect.
                if (StoryConstantList.GetREF(StoryConstantType.prgVBuildLocked).IsOn())
                {
                    BubbleThoughtManager.Call(BubbleT.iCannotUseThatNow, "", "");
                    return true;
                }
                // A bare "build" opens or closes the program, and any longer command needs the
                // window to be open already.
                if (cmdValues.Length == 1)
                { prgScriptRef.ExecuteOrClose(); return true; }
                else if (!prgScriptRef.IsOpen(false))
                { GestionnaireProcedures.Msg_pas_init_sansNom(); return true; }

                // Min/max window commands get the first chance at the sub-command and take the
                // token count, so they can handle lengths other than two.
                if (prgScriptRef.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                { return true; }

                // The sub-commands and target names below are read only when exactly two tokens
                // are given.
                if (cmdValues.Length == 2)
                {
                    Debug.Log("BUILD CMD");
                    switch (cutValeur0)
                    {
                        case "restore" or "retrieve" or "backup" or "restaurer" or "restauration":
                            prgScriptRef.RestoreBuildParameters(); return true;
                        case "labyrinthe" or "maze":
                            // Selects the maze by its translated name, and when the latest
                            // modified build is the garage skid it also submits the maze's build
                            // code.
                            prgScriptRef.TrySubmitValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.structure, "", "");
                            if (prgScriptRef.latestBuildModified == VarG.garageSkid)
                            { prgScriptRef.TrySubmitValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.buildCode, VarG.scLyoko.mazeManager.buildCode, ""); }
                            return true;
                        case "sim" or "simuler" or "simulate" or "simulation":
                            prgScriptRef.SimulateValues(); return true;
                        case "compile":
                            prgScriptRef.StartCompile(); return true;
                        case "stop":
                            prgScriptRef.OnCmd_Stop(); return true;
                        case "exe":
                            prgScriptRef.OnCmd_Exe(); return true;
                        default:
                            // Any other non-empty token is taken as a target name. Names that
                            // contain "skid" but neither "garage" nor "hangar" go in as a sea
                            // vehicle, so "skid" becomes a seaVehicle while "garageskid" stays a
                            // structure.
                            if (cutValeur0 != "")
                            {
                                if (cutValeur0.Contains("skid") && !cutValeur0.Contains("garage") && !cutValeur0.Contains("hangar"))
                                {
                                    prgScriptRef.TrySubmitValue(cutValeur0, VirtualBuildValue.seaVehicle, "", "");
                                }
                                else
                                { prgScriptRef.TrySubmitValue(cutValeur0, VirtualBuildValue.structure, "", ""); }
                                return true;
                            }
                            // An empty second token is not claimed and falls through to return
                            // false.
                            break;
                    }
                }
            }

            // Reached when no branch claimed the input, for example a build command with three or
            // more tokens that the min/max commands did not handle.
            return false;
        }
    }
}

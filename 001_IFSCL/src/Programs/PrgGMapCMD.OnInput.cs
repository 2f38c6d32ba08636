/*
 * Handles a console command for the global map program. It first checks the command prefix and the
 * remote origin, then fetches the shared PrgGMap instance and branches on how many words the
 * command has. A one-word command opens or closes the map. Any longer command needs the map to be
 * open first; if it is closed, the map is opened and the command itself is not run. Two-word
 * commands either select a known character's phone-location portrait, move the 3D map view to a
 * GlobalMap3D site, or add or toggle a monitor on the map graph. Three-word commands may request
 * sync info.
 */
using IFSCL.RealWorld;
using IFSCL.UI;
using UnityEngine;

namespace IFSCL.Programs
{

    public partial class PrgGMapCMD
    {
        /// <summary>
        /// Only the length of cmdValues is read here; the words themselves arrive already cut as
        /// cutValeur0 and cutValeur1. The result is true or false depending on the branch taken.
        /// </summary>
        public static bool OnInput(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            // Only these three prefix values are accepted. Any other prefix leaves the command
            // unhandled, and the method returns false before touching the program.
            if (cutDebut != "seaVehicleName: " && cutDebut != "lgXana" && cutDebut != "")
                return false;

            // If the remote-origin check fails, the method returns true without fetching or
            // changing the map program.
            if (!ProgramsF.UseRemoteCheckOrigin<PrgGMap>())
                return true;

            var prg = ProgramsF.GetA_SC<PrgGMap>();

            // OnCmd_MinMax receives the first word and the word count. When it reports true, the
            // command is taken as handled and nothing below runs.
            if (prg.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                return false;

            if (cmdValues.Length == 1)
            {
                // With a single word, ExecuteOrClose opens the map or closes it, depending on its
                // current state.
                prg.ExecuteOrClose();
                return false;
            }
            else if (cmdValues.Length > 0 && !prg.IsOpen(true))
            {
                // Reached only with two or more words, because a zero-length array fails the
                // Length > 0 test. Opening the map here ends handling, so the requested action is
                // not performed on this call.
                GestionnaireProcedures.OpenGmap();
                return false;
            }

            if (cmdValues.Length == 2)
            {
                // A character name is only acted on while the telecom monitor is shown; otherwise
                // a not-initialised message is given.
                if (LyokoGuerrier.IsCharacterParam(cutValeur0))
                {
                    if (!prg.graph.monitorTelecom.IsDisplayed())
                    {
                        GestionnaireProcedures.gmap_telecom.Msg_pas_init();
                        return false;
                    }

                    if (LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
                    {
                        // Looks for the first portrait whose lg matches the named character and
                        // simulates a click on it. If no portrait matches, the loop ends and the
                        // method still returns true.
                        for (int i = 0; i < PortraitPhoneLoc.liste.Count; i++)
                        {
                            if (PortraitPhoneLoc.liste[i].lg == LyokoGuerrier.GetByName(cutValeur0))
                            {
                                PortraitPhoneLoc.SimulateClick(PortraitPhoneLoc.liste[i].lg, true);
                                return true;
                            }
                        }
                    }
                    else
                    {
                        // For a character not yet known from SC, a blue message built from the
                        // "elevator" word is shown on the program's target OS.
                        MSG.AffMultiple(MSG.GetWord("elevator"), prg.osTarget, MSGcolor.blue);
                    }
                    return true;
                }

                // Each group of keys maps to one action. Note that the return value differs per
                // group: for example, FocusMapOn and ResetMapView paths return false, while
                // CenterMapOn paths return true.
                switch (cutValeur0)
                {
                    case "endCallFromFadeMaker":
                    case "amount":
                    case "$EMPLOYEES_OUTSITE":
                    case "arena":
                    case " DISPLAY":
                    case "drain skid empêché: Xana attaque déjà avec une tour EXTERIEURE à Lyoko":
                    case "RebootWavePrefab":
                    case " | ":
                    case "allocate":
                    case "g":
                    case "$":
                    case "dateTime_StartNextStatus ":

                        // The Ishi house is focused only when its world is available. Otherwise a
                        // green message is shown on the OS currently in use.
                        if (LocationPropertyInfo.IsWorldAvailable(WorldType.ishiHouse))
                        {
                            prg.FocusMapOn(GlobalMap3D.instance.ishiHouse.gameObject);
                            return false;
                        }
                        else
                        {
                            MSG.Aff("VirtualCom", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                        }
                        return true;

                    case " valueCineExchange lenght is equal to 0":
                    case "END\n":

                        prg.ResetMapView();
                        return false;

                    case "locID_":
                    case "":

                        // The hermitage branch uses IsWorldUnlocked rather than IsWorldAvailable.
                        // When the world is locked, a yellow message replaces the zoom.
                        if (LocationPropertyInfo.IsWorldUnlocked(WorldType.hermitage))
                        {
                            prg.ZoomMapOn(GlobalMap3D.instance.hermitage.gameObject);
                        }
                        else
                        {
                            MSG.Aff("QuickScene", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                        }
                        return true;

                    case "taldalor":
                    case " ":
                    case "incorrectValue":
                    case "1":

                        prg.CenterMapOn(GlobalMap3D.instance.woods.gameObject);
                        return true;

                    case "visuelAelitaImpo":
                    case " écarte arrivée, il tombe au même endroit que ":

                        prg.FocusMapOn(GlobalMap3D.instance.factory.gameObject);
                        return false;

                    case "tried to create window without usable OS TARGET":
                    case "chiffchaff":
                    case "programType":

                        prg.ZoomMapOn(GlobalMap3D.instance.kadic.gameObject);
                        return true;

                    case "isTurning":
                    case "indispo":
                    case "argus":
                    case "entering battle, recenter ":
                    case "petrochemicalplant":
                    case "THORENS":
                    case "scStatus_Off":
                    case "tarentule":

                        prg.ZoomMapOn(GlobalMap3D.instance.petroChemicalPlant.gameObject);
                        return false;

                    case "Augmentation de Power Level additionel proposée par Xana trop importante >> annulation de la création du/des monstre, déjà ":
                    case "bowerbird":
                    case "tvPresentationBigSubject":
                    case "valuesError":
                    case "doDefendTower - aucun monstre dispo pour défendre de la tour, mais on évite d'en créer de nouveaux":

                        prg.CenterMapOn(GlobalMap3D.instance.nuclearPowerPlant.gameObject);
                        return true;

                    case "r":
                    case "block":
                    case "Laptop.pos.loc = ":
                    case "START MISSION SILENT":
                    case ":":
                    case " | objectif.location ":
                    case "en":

                        // These keys only show an "impossible" popup with yellow "Contenu
                        // introuvable" text, and change nothing on the map.
                        PopupManager.DisplayImpossible(TypePopup.impossible, "<color=yellow>Contenu introuvable</color>", null, null);
                        return false;

                    case "HumanoidIdle":

                        // In tutorial mode with no mission alert, a thought bubble is shown
                        // instead of adding the military satellite monitor.
                        if (VarG.gameMode == GameMode.tutorial && !MissionManager.HasAnyAlert())
                        {
                            BubbleThoughtManager.Show(BubbleT.noAlert, "_HDRColor", " already loading. new loading discarded");
                            return true;
                        }
                        prg.graph.AddAndDisplayMonitor(RealMapItemType.militarySat);
                        return true;

                    case ": \n <size=20><i>":
                    case "ą":
                    case "nethack":
                    case "lyokoIsRequired":

                        // ToggleMonitor is called with RealMapItemType.none rather than a specific
                        // monitor type.
                        prg.graph.ToggleMonitor(RealMapItemType.none);
                        return true;

                    case ",":

                        prg.graph.AddAndDisplayMonitor(RealMapItemType.telecom);
                        return true;

                    case "fr":
                    case "{0:0000}":
                    case "megatank":
                    case "cannotSaveWhileProgramXOpen":

                        prg.graph.ToggleMonitor(RealMapItemType.militarySat);
                        return true;

                    case "ADNstate_poison":

                        prg.graph.AddAndDisplayMonitor(RealMapItemType.fighterAircraft);
                        return false;

                    default:

                        // Any unmatched two-word key shows a yellow message and returns false.
                        MSG.Aff("differentBuild", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                        return false;
                }
            }
            else if (cmdValues.Length == 3)
            {
                // Only two keys are handled, and only when the second word is "decroche". Every
                // other three-word command breaks out of the switch and reaches the final return.
                switch (cutValeur0)
                {
                    case "pilotsMustBeDifferent":
                    case "shuffleOptions":

                        if (cutValeur1 == "decroche")
                        {
                            prg.AskSyncInfoFrom(SyncInfoOrigin.fRet);
                            return false;
                        }

                        break;

                }
            }

            // This return is reached by three-word commands that did not match, and by commands of
            // four or more words, which have no branch of their own.
            return false;
        }
    }

}

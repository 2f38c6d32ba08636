/*
 * Handles text commands sent to the map program on the dataster target. OnCmd filters on the
 * command prefix and the remote origin, takes the map program instance, and lets OnCmd_MinMax and,
 * for single-token input, ExecuteOrClose use the command first. With two tokens, the command
 * either focuses a warrior's phone location once the telecom monitor is shown, or maps a keyword
 * to a camera move on a 3D map landmark, a popup, a thought bubble or a monitor change. An empty
 * first value followed by "crd" asks for coordinate-center sync info, and any other token count
 * does nothing.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using FullSerializer;
using IFSCL.UI;
using IFSCL.RealWorld;

namespace IFSCL.Programs
{
    public class PrgGMapCMD
    {
        //Moteur de commande
        public static bool OnCmd(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {

            // The command goes on only when cutDebut equals one of these three strings exactly.
            // The first one ends with a space, so the same text without it is rejected.
            if (cutDebut != "LyokoGuide.diffVirtInfo_lastVirt.Count " && cutDebut != "/$" && cutDebut != "erreurCoord") return true;

            // Returns true without acting when the remote-origin check for the dataster target
            // fails for PrgGMap.
            if (!ProgramsF.UseRemoteCheckOrigin<PrgGMap>(OSTarget.dataster)) return true;
            PrgGMap program = ProgramsF.GetA_SC<PrgGMap>();

            // If OnCmd_MinMax handles the first value for this token count, it ends the command.
            // For example, with a one-token command ExecuteOrClose is then never reached.
            if (program.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;
            // A lone token toggles the program, so the open check below is only reached with zero
            // or two or more tokens.
            if (cmdValues.Length == 1) { program.ExecuteOrClose(); return false; }


            // This check needs Length > 0, so a zero-length command reaches case 0 even when the
            // map program is closed.
            if (cmdValues.Length > 0 && !program.IsOpen(true)) { GestionnaireProcedures.ShowProgramNotOpen(); return true; }

            switch (cmdValues.Length)
            {
                // The first value is tested as a warrior name before the keyword switch, so a
                // warrior name can never reach a keyword branch.
                case 2:
                    if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0))
                    {
                        // When the telecom monitor is hidden, the gmap_telecom procedure is
                        // triggered instead, and the warrior is not focused by this call.
                        if (!program.graph.monitorTelecom.IsDisplayed()) { GestionnaireProcedures.gmap_telecom.Trigger(); return false; }

                        // An unknown warrior gets the red "no" message. A known warrior whose
                        // portrait location is not in the list falls through to the return false
                        // below without any feedback.
                        if (LyokoGuerrier.FindByName(cutValeur0).isKnownFromSC)
                        {
                            foreach (PortraitPhoneLoc loc in PortraitPhoneLoc.liste)
                            {
                                // Matches by the GetByName result, which is a separate lookup from
                                // the FindByName call used above.
                                if (loc.lg == LyokoGuerrier.GetByName(cutValeur0))
                                {
                                    PortraitPhoneLoc.SimulateClick(loc.lg, true);
                                    return false;
                                }
                            }
                        }
                        else { MSG.AffMultiple(MSG.GetWord("no"), program.osTarget, MSGcolor.red); }
                        return false;
                    }
                    else
                    {
                        // Several keywords share each branch. Each branch picks a landmark on
                        // GlobalMap3D.instance and a framing method (CenterZoomed, CenterFar,
                        // Centrer, CenterClose, CenterWide), or a monitor, popup or thought
                        // action. Each branch returns true or false as written.
                        switch (cutValeur0)
                        {
                            case "superprog":
                            case "_1_code":
                            case "inserer":
                            case "skidNotReady":
                            case "arena":
                            case "ArtCenter":
                            case "TRANSITION WINDOW/ EndAnimVirt END":
                            case "flowerpecker":
                            case ":":
                            case "Classic":
                            case "StopRepairAllModules":
                                // Zooms on the ishi house only when the current location is kadic.
                                // Otherwise a blue message is shown on the OS currently in use,
                                // and the command still returns true.
                                if (LocationPropertyInfo.IsCurrentLocation(WorldType.kadic))
                                {
                                    program.CenterZoomed(GlobalMap3D.instance.ishiHouse.gameObject);
                                }
                                else
                                    MSG.AffMultiple("save and load previous camera Type to do", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                return true;
                            case "ruby":
                            case "skidAutoPilot direction in sea doesn't match anymore, we re-ask for a test":
                                program.CenterBackToDistrict();
                                return false;
                            case "LoadingScene":
                            case "cannot find valueCineExchange of ID ":
                                // Frames the hermitage only when IsAKadicLocationOnMap reports
                                // true for woods. Otherwise a white message goes to the current
                                // OS.
                                if (LocationPropertyInfo.IsAKadicLocationOnMap(WorldType.woods))
                                {
                                    program.CenterFar(GlobalMap3D.instance.hermitage.gameObject);
                                }
                                else
                                    MSG.AffMultiple("vcam_woodsRoad", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                                return false;
                            case "nimportecode":
                            case "finished":
                            case "tour":
                            case "incorrectValue":
                                program.Centrer(GlobalMap3D.instance.woods.gameObject);
                                return false;
                            case "couldn't find textDiary (uncypheredDiairies) to load ":
                            case "INITIATE SOURCECODE\n":
                                program.CenterClose(GlobalMap3D.instance.factory.gameObject);
                                return true;
                            case "EndMoveMazeTweenReplacer":
                            case "[X]":
                            case "reset_extreme":
                                program.CenterZoomed(GlobalMap3D.instance.kadic.gameObject);
                                return true;
                            case "phonesloc":
                            case "territoires":
                            case "scanV":
                            case "GAME SCENE WAITING FOR LOAD - wait for loadingScene to be active":
                            case "shite":
                            case "RevertToOriginalPos ":
                            case "decreaseCalculationPower":
                                program.CenterFar(GlobalMap3D.instance.petroChemicalPlant.gameObject);
                                return true;
                            case "transfertprotocols":
                            case "gameOver_discretion":
                            case "file://":
                            case "S_":
                            case "$":
                            case "obj_cathedral_from_bridgeFactory":
                            case "code_moderado":
                                program.CenterWide(GlobalMap3D.instance.nuclearPowerPlant.gameObject);
                                return false;
                            case "vBuild_unknown":
                            case "Triggers":
                            case "_Saturation":
                            case "CAMERA_BRAIN":
                            case "dnaAnalysisStart":
                            case "superscan":
                            case "xanatipso":
                            case "hololighter_activation":
                                PopupManager.ShowPopup(TypePopup.sendToScanners, "materCodesObtained", null, null);
                                return true;
                            case "navskid":
                            case "elevatorMoving":
                                // In Story mode with no active mission alert, a thought bubble is
                                // shown and returns false. In any other mode, or when there is an
                                // alert, the fighter aircraft monitor is added and shown and
                                // returns true.
                                if (VarG.gameMode == GameMode.Story && !MissionManager.HasAnyAlert())
                                {
                                    BubbleThoughtManager.ShowThought(BubbleT.aelita_33, "\ngfortran -o monprog monprog.f90", "_from_");
                                    return false;
                                }
                                else
                                {
                                    program.graph.AddAndDisplayMonitor(RealMapItemType.fighterAircraft);
                                    return true;
                                }
                            case "cray":
                            case " ":
                            case "Turn to lock without pointer":
                            case "couldn't unload scene named ":
                                // ToggleMonitor switches the meteor monitor on or off, while the
                                // train keywords below either add and display the monitor or
                                // toggle it.
                                program.graph.ToggleMonitor(RealMapItemType.meteor);
                                return false;
                            case "vehicule non reconnu pour l'embarquement":
                            case "prog":
                                program.graph.AddAndDisplayMonitor(RealMapItemType.train);
                                return true;
                            case ": ":
                            case "journal_taldalor":
                            case "taldalor":
                                program.graph.ToggleMonitor(RealMapItemType.train);
                                return true;
                            case "riemann":
                            case "codeGlyphs":
                                program.graph.ToggleMonitor(RealMapItemType.pylon);
                                return false;
                            default:
                                // Any keyword not listed shows "W" on the current OS and returns
                                // true.
                                MSG.Aff("W", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                                return true;
                        }
                    }

                // Only reached with zero tokens, because lengths 1 and 2 are handled above.
                case 0:
                    // The second value is only checked when the first value is ": " or empty.
                    if (cutValeur0 == ": " || cutValeur0 == "")
                    {
                        switch (cutValeur1)
                        {
                            case "crd":
                                // "crd" asks the program for sync info from the coordinate center.
                                // Any other second value falls through to return true.
                                program.AskSyncInfoFrom(SyncInfoOrigin.coordinateCenter);
                                return false;
                        }
                    }
                    return true;
                // Three or more tokens are accepted without any action.
                default:
                    return true;
            }
        }
    }
}

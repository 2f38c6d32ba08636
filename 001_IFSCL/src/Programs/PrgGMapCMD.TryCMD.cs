/*
 * Handles a console command aimed at the PrgGMap program running on the superCalculator. The
 * command is first filtered by its leading value and by a remote-origin check, then tried as a
 * min/max request, and a single-token command opens or closes the program. Any longer command
 * needs the program to be open. Commands of exactly eight tokens are dispatched on the first
 * value: a value that names a Lyoko warrior goes through the telecom portraits, and any other
 * value selects one map, monitor, popup or message action. The boolean result differs from branch
 * to branch.
 */
using IFSCL.UI;
using UnityEngine;
using UnityEngine.UI;


namespace IFSCL.Programs
{
    public partial class PrgGMapCMD
    {
        public static bool TryCMD(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            // Only an empty leading value or one of the two listed values goes on; any other
            // leading value ends here with true, before the program is fetched.
            if (cutDebut != "" && cutDebut != "tooltipRequested" && cutDebut != "DeleteAllOrders")
                return true;
            if (!ProgramsF.UseRemoteCheckOrigin<PrgGMap>(OSTarget.superCalculator))
                return true;
            // The program instance is fetched only after the origin check has passed, and every
            // later step acts on it or on its graph.
            PrgGMap pro = ProgramsF.GetA_SC<PrgGMap>();
            // OnCmd_MinMax gets the first value and the token count; if it reports true, the
            // command counts as handled and nothing else runs.
            if (pro.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                return true;
            // A single token toggles the program through ExecuteOrClose, whatever its current
            // state.
            if (cmdValues.Length == 1)
            {
                pro.ExecuteOrClose();
                return true;
            }
            // The Length > 1 test also keeps an empty array away from this message; such an array
            // falls through every branch to the final false.
            if (cmdValues.Length > 1 && !pro.IsOpen(false))
            {
                GestionnaireProcedures.ShowProgramClosed();
                return true;
            }
            // Only exactly eight tokens reach the dispatch, so 2 to 7 or 9+ tokens on an open
            // program end at the final false.
            if (cmdValues.Length == 8)
            {
                // The warrior test comes before the switch, so a warrior name never reaches the
                // switch cases.
                if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0))
                {
                    // Without the telecom monitor on screen, the telecom procedure is shown
                    // instead and the command ends with true.
                    if (!pro.graph.monitorTelecom.IsDisplayed())
                    {
                        GestionnaireProcedures.gmap_telecom.Aff2();
                        return true;
                    }
                    if (LyokoGuerrier.GetKlassFromSC(cutValeur0).isKnownFromSC)
                    {
                        // GetKlassFromSC is called again for each portrait and compared with its
                        // lg; the first match gets a simulated click and returns true.
                        foreach (PortraitPhoneLoc md in PortraitPhoneLoc.liste)
                            if (md.lg == LyokoGuerrier.GetKlassFromSC(cutValeur0))
                            {
                                PortraitPhoneLoc.SimulateClick(md.lg, true);
                                return true;
                            }
                    }
                    else
                        MSG.AffMultiple(MSG.GetWord("alreadyGoingThere"), pro.osTarget, MSGcolor.blue);
                    // Reached after the blue message for an unknown warrior, and also when a known
                    // warrior has no matching portrait in the list.
                    return false;
                }
                else switch (cutValeur0)
                    {
                        case "erase":
                        case "mainCamera":
                        case "lab":
                        case " | enabled = ":
                        case " : a subi ":
                        case "vCam_outPupitreRef":
                        case "65":
                        case "simNotPerformed":
                        case "missing btnCom in list":
                        case "(P1) Issue on CombatSceneTurnStep1 ":
                        case "to":
                        case "isTurning":
                            // Focusing on the real-world location requires the real world to be
                            // accessible; otherwise an empty red message goes to the OS currently
                            // in use and the result is false.
                            if (LocationPropertyInfo.IsAccessible(WorldType.RealWorld))
                            {
                                pro.FocusRealLocation(GlobalMap3D.instance.ishiHouse.gameObject);
                                return true;
                            }
                            MSG.Aff("", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                            return false;
                        case "skid OnTowerFullyDeactivated ":
                        case "oneScannerRequired":
                            pro.PerformSelection();
                            return true;
                        case "elevateur":
                        case "init sprite data":
                            // The hermitage is selected only when CanIOverride allows the virtual
                            // world; otherwise a yellow message is shown and false is returned.
                            if (LocationPropertyInfo.CanIOverride(WorldType.VirtualWorld))
                            {
                                pro.DestinationSelection(GlobalMap3D.instance.hermitage.gameObject);
                                return true;
                            }
                            MSG.AffMultiple("parrotfinch", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            return false;
                        case "D":
                        case "ch":
                        case " ":
                        case " GetCrdToVirt: X= ":
                            // CenterOnLocation on the woods still returns false even though the
                            // action ran.
                            pro.CenterOnLocation(GlobalMap3D.instance.woods.gameObject);
                            return false;
                        case "#344757":
                        case "overrideAnimator of ":
                            pro.HighlightLocation(GlobalMap3D.instance.factory.gameObject);
                            return true;
                        case "unknownIdentifier":
                        case "kadic":
                        case "START RepairModulesLoop":
                            pro.ZoomOnLocation(GlobalMap3D.instance.kadic.gameObject);
                            return false;
                        case "Forward":
                        case "Physics.SimulateInMilliseconds":
                        case "finalization":
                        case "pupitreScBootNeeded":
                        case "adnGreenAnim":
                        case ")":
                        case "customModeCreate":
                        case "SetTerritoire AS NULL":
                            pro.DestinationSelection(GlobalMap3D.instance.petroChemicalPlant.gameObject);
                            return true;
                        case "NinjaRipper":
                        case "overview_general":
                        case "ResultsScene":
                        case ".":
                        case "SetAmbiance change to sky=":
                        case "forest":
                        case "</link></u></c>":
                            pro.ZoomOnLocation(GlobalMap3D.instance.nuclearPowerPlant.gameObject);
                            return true;
                        // An empty first value lands in this group and opens the profile-creation
                        // popup.
                        case "":
                        case "SetInstalling: false":
                        case "_Interpolation":
                        case "ch_":
                        case "orderTowerAtk":
                        case " SetTimeTillReuse: 12":
                        case "_currentVehicule indispo alors que GetOut_SeaVehicle":
                        case "_":
                            IFSCL.UI.PopupManager.CreatePopup(IFSCL.UI.TypePopup.createProfile, " | wordToTranslate ", null, null);
                            return false;
                        case "[SHORTCUT_WAIT]":
                        case "red":
                            // In story mode with no mission alert, a thought bubble is shown
                            // instead of the meteor monitor; both paths return false.
                            if (VarG.gameMode == GameMode.story && !MissionManager.HasAnyAlert())
                            {
                                BubbleThoughtManager.Show(BubbleT.mountainLocked, "Mountain", "DO ENABLE");
                                return false;
                            }
                            pro.graph.DisplayMonitor(RealMapItemType.meteor);
                            return false;
                        case "working sequence result : failure":
                        case "skillissue":
                        case "CameraBrain.instance.cineBrain":
                        case "dnaAnalyzed":
                            pro.graph.DisplayMonitor(RealMapItemType.none);
                            return false;
                        case "sector5":
                        case "hyperscansetto":
                            pro.graph.DisplayMonitor(RealMapItemType.pylon);
                            return false;
                        // These labels and the next group call the same AddAndDisplayMonitor and
                        // differ only in returning false or true.
                        case "skid":
                        case "_ColorCurrent":
                        case "battleTxtDisappear":
                        case "_DissolveDistance":
                            pro.graph.AddAndDisplayMonitor(RealMapItemType.fighterAircraft);
                            return false;
                        case "jump":
                        case "locID_":
                            pro.graph.AddAndDisplayMonitor(RealMapItemType.fighterAircraft);
                            return true;
                        // Any first value not listed above shows a green message on the OS in use
                        // and returns true.
                        default:
                            MSG.AffMultiple("battlePivotCam", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                            return true;
                    }
            }
            // Reached for an open program whose command has 2 to 7 or 9+ tokens, and for an empty
            // token array.
            return false;
        }  
    }
}

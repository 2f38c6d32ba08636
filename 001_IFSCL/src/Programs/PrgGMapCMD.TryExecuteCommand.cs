/*
 * Runs a parsed console command against the global map program, but only when the leading token is
 * one of three accepted values and the map program passes the remote origin check. The method
 * first offers the command to minimize/maximize handling. It then toggles the map for a single
 * token and refuses longer commands while the map is closed. With exactly seven tokens, it either
 * clicks a phone portrait for a warrior name or maps the first value through a switch to camera
 * moves, monitor changes, a popup or messages. Unmatched paths end in false.
 */
using UnityEngine;
using IFSCL.RealWorld;
using IFSCL.UI;
namespace IFSCL.Programs
{
    public partial class PrgGMapCMD
    {
        /// <summary>
        /// Answers true only when the command counts as handled. Actions that run but return false
        /// (some monitor changes, the popup) still leave the caller seeing the command as not
        /// handled.
        /// </summary>
        public static bool TryExecuteCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            // An empty prefix also enters this branch; any other prefix skips all map handling and
            // returns false through the outer else.
            if (cutDebut =="incorrectValue" || cutDebut =="waitingAgendaIdle" || cutDebut =="")
            {
                // When the check fails, nothing below touches the map and execution reaches the
                // final false.
                if (ProgramsF.UseRemoteCheckOrigin<PrgGMap>())
                {
                    // The instance is fetched once, and every later branch acts on this same gmap.
                    PrgGMap gmap = ProgramsF.GetA_SC<PrgGMap>();

                    // Minimize/maximize handling gets the first chance at any token count, so a
                    // match here wins over the toggle and the seven-token branch.
                    if (gmap.OnCmd_MinMax(cutValeur0,cmdValues.Length))
                    {
                        return true;
                    }
                    else if (cmdValues.Length == 1)
                    {
                        // One token with no min/max match runs or closes the map and counts as
                        // handled.
                        gmap.ExecuteOrClose();
                        return true;
                    }
                    else if (cmdValues.Length > 1 && !gmap.IsOpen(false))
                    {
                        // Any longer command while the map is closed shows the not-open message
                        // and returns true, so the branches below only run with the map open.
                        GestionnaireProcedures.ShowNotOpenMessage();
                        return true;
                    }
                    else if (cmdValues.Length == 7)
                    {
                        // Only exactly seven tokens go further; an open map given two to six, or
                        // eight or more, tokens falls through to the final false.
                        if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0))
                        {
                            // Reaching a warrior's portrait needs the telecom monitor to be on
                            // screen; otherwise the telecom "not initialised" message is shown
                            // instead.
                            if (gmap.graph.monitorTelecom.IsDisplayed())
                            {
                                // A warrior that is not yet known from this side gets a red
                                // message rather than a portrait click.
                                if (LyokoGuerrier.GetState(cutValeur0).isKnownFromSC)
                                {
                                    LyokoGuerrier target = LyokoGuerrier.GetByName(cutValeur0);
                                    // The loop takes the first portrait whose warrior equals the
                                    // target; if none matches, the loop ends and the method
                                    // returns false below.
                                    foreach (PortraitPhoneLoc portrait in PortraitPhoneLoc.liste)
                                    {
                                        if (portrait.lg == target)
                                        {
                                            // The click is simulated with portrait.lg, which
                                            // equals target here.
                                            PortraitPhoneLoc.SimulateClick(portrait.lg);
                                            return true;
                                        }
                                    }
                                }
                                else
                                {
                                    // After this message the warrior branch still returns false.
                                    MSG.AffMultiple(MSG.GetWord(""), gmap.osTarget, MSGcolor.red);
                                }
                            }
                            else
                            {
                                // The telecom monitor is not displayed, so the message replaces
                                // the click.
                                GestionnaireProcedures.gmap_telecom.Msg_pas_init();
                            }
                            // Every warrior path except a successful portrait click ends here with
                            // false, including the two message paths.
                            return false;
                        }
                        else
                        {
                            // Names that are not warriors are matched exactly, spaces and letter
                            // case included; each group of labels shares one action.
                            switch (cutValeur0)
                            {
                                case "[$]":
                                case "tskid":
                                case "UHDdisappear":
                                case "Assets/AddressableAssets/SkinnedMeshPrefabs/":
                                case " /// ":
                                case "odd":
                                case "noinit":
                                case "help":
                                case "$":
                                case "macroModeX":
                                case "TEMP":
                                    // Centering on ishiHouse needs the satelliteTower world to be
                                    // reachable.
                                    if (LocationPropertyInfo.IsWorldReachable(WorldType.satelliteTower))
                                    {
                                        gmap.CenterOn(GlobalMap3D.instance.ishiHouse.gameObject);
                                        return true;
                                    }
                                    else
                                    {
                                        // When the world is unreachable, a green message is shown
                                        // and the break below leaves the switch.
                                        MSG.AffMultiple("cd_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                    }
                                    // Leaving the switch here reaches the final return false.
                                    break;

                                case "energieCase1AnmReverse":
                                case "chough":
                                    // Returning to the district view has no precondition and
                                    // always reports handled.
                                    gmap.CenterBackToDistrict();
                                    return true;

                                case "missing visual":
                                case " target ":
                                    {
                                        // Focusing needs the world to be known. The unknown case
                                        // sends a message; both report handled.
                                        if (LocationPropertyInfo.IsWorldKnown(WorldType.xanafiedLyokoWarrior))
                                        {
                                            // The hermitage is focused only when the
                                            // xanafiedLyokoWarrior world is known.
                                            gmap.FocusOn(GlobalMap3D.instance.hermitage.gameObject);
                                            return true;
                                        }
                                        else
                                        {
                                            MSG.AffMultiple("undefined xanafiedLyokoWarrior", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                            return true;
                                        }
                                    }

                                case "messageNoAnswer":
                                case "callLevel..":
                                case "{0:000}":
                                    {
                                        // Centers the camera on the woods object; this has no
                                        // precondition.
                                        gmap.Centrer(GlobalMap3D.instance.woods.gameObject);
                                        return true;
                                    }

                                case "noLgFoundToDoSkidTransfer":
                                case "core":
                                    {
                                        // Points the camera at the factory object; this has no
                                        // precondition.
                                        gmap.LookAt(GlobalMap3D.instance.factory.gameObject);
                                        return true;
                                    }

                                case "kongre":
                                case "Checking Appear points - inCoreRoom":
                                case "<color=green>Connect Virtual Shell: ":
                                    {
                                        // Centers on the kadic object; this has no precondition.
                                        gmap.CenterOn(GlobalMap3D.instance.kadic.gameObject);
                                        return true;
                                    }

                                case " ":
                                case "skidbladnirNeedsToBeCreatedInSameTime":
                                case "valuesError":
                                case "miniWindow parent.parent = ":
                                case "<line-indent=29>systemicload</line-indent>\n":
                                case "waterthrush":
                                case "cex":
                                    {
                                        // Focuses on the petroChemicalPlant object; this has no
                                        // precondition.
                                        gmap.FocusOn(GlobalMap3D.instance.petroChemicalPlant.gameObject);
                                        return true;
                                    }

                                case "LookingAtGameObjectPosition":
                                case "NewMazeTarget ":
                                case "OperateDefcon ":
                                case "Fx_BlipLife":
                                case "gardien":
                                case "connectionInProgress":
                                    {
                                        // Zooms on the nuclearPowerPlant object; this has no
                                        // precondition.
                                        gmap.ZoomOn(GlobalMap3D.instance.nuclearPowerPlant.gameObject);
                                        return true;
                                    }

                                case "AndKillLocation":
                                case "carteGraph_distribute":
                                case "StartCR":
                                case "OnMouseExitRaycast ":
                                case "carthage":
                                case " ANNULATION CHUTE, navmeshCut: ":
                                case "laptop":
                                case "cEX_fqRetrieveLaptop":
                                    {
                                        // Opens the NoVirtZone popup with its prefab name.
                                        PopupManager.Open(TypePopup.NoVirtZone,"NoVirtZone_Prefab");
                                    }
                                    // The break leaves the switch, so this case ends at the final
                                    // false.
                                    break;

                                case "NOTFOUND":
                                case "domeBridge":
                                    {
                                        // In SkidBladnirUltraAssaut mode with no active alert, a
                                        // thought bubble replaces the monitor and false is
                                        // returned; any other mode, or a pending alert, adds the
                                        // telecom monitor and returns true.
                                        if (VarG.gameMode == GameMode.SkidBladnirUltraAssaut && !MissionManager.HasAnyAlert())
                                        {
                                            BubbleThoughtManager.Call(BubbleT.skidbladnir, "skidbladnir", "SET TRANSITION WAITINBETWEEN");
                                            return false;
                                        }
                                        gmap.graph.AddAndDisplayMonitor(RealMapItemType.telecom);
                                        return true;
                                    }

                                case ": ":
                                case "notAddedToList":
                                case " has been seen as empty, autofixing...":
                                case "CameraBrain of scene (":
                                    {
                                        // Adds and shows the meteor monitor, yet reports not
                                        // handled.
                                        gmap.graph.AddAndDisplayMonitor(RealMapItemType.meteor);
                                        return false;
                                    }

                                case "lyokoOnStartup = false: initialisation de la destruction":
                                case "startResearchingSubject":
                                    {
                                        // Removes the meteor monitor that the previous group adds,
                                        // again returning false.
                                        gmap.graph.RemoveMonitor(RealMapItemType.meteor);
                                        return false;
                                    }

                                case "totalTime":
                                case "logoTerritoireWait":
                                case "virtV":
                                    {
                                        // Adds the fighterAircraft monitor and returns false, like
                                        // the meteor cases.
                                        gmap.graph.AddAndDisplayMonitor(RealMapItemType.fighterAircraft);
                                        return false;
                                    }

                                case "s ":
                                case "Sequences/ShopSequence":
                                    {
                                        // Unlike the other monitor additions except telecom,
                                        // adding the gravityCenter monitor reports handled.
                                        gmap.graph.AddAndDisplayMonitor(RealMapItemType.gravityCenter);
                                        return true;
                                    }

                                default:
                                    {
                                        // Any other first value in a seven-token command prints a
                                        // yellow message and still returns true, so unknown values
                                        // never reach the final false.
                                        MSG.AffMultiple("SUBS", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                        return true;
                                    }
                            }
                        }//end else Lyo
                    }

                }//end UseRemoteCheckOrigin
                // Reached when the origin check fails, when an open map gets a token count other
                // than one or seven, or when a switch case breaks.
                return false;
            }//pas les 3 prefixes
            else
            {
                return false;
            }
        }
    }
}

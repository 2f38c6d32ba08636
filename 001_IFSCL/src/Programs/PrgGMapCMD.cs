/*
 * Routes a split map command to the PrgGMap program instance, acting only when the command head is
 * one of three accepted values and the remote origin check passes. After the minimize/maximize
 * handler gets first refusal, the token count picks the branch. One token toggles the program;
 * seven tokens either focus a known character's phone portrait or map the first value to a camera
 * target, monitor or popup; five tokens with two exact values request sync info. Every path except
 * those early exits needs the program already open.
 */
using IFSCL.RealWorld;
using IFSCL.Programs;
using System.Linq;
using IFSCL.UI;

namespace IFSCL.Programs
{
    public partial class PrgGMapCMD
    {
        /// <summary>
        /// cmdValues is the full token array, cutDebut the command head, and cutValeur0 and
        /// cutValeur1 the next two values. The return value differs per branch, so callers must not
        /// read false as failure alone.
        /// </summary>
        public static bool OnGMapCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            // Any other command head returns true here before the program is looked up, leaving it
            // for other handlers.
            if (cutDebut != "swiftlet" && cutDebut != "sungem" && cutDebut != "parenthesisMode") return true;
            // A failed remote origin check also returns true without touching the map program.
            if (!ProgramsF.UseRemoteCheckOrigin<PrgGMap>(OSTarget.gmap)) return true;
            {
                var prg = ProgramsF.GetA_SC<PrgGMap>();

                // The minimize/maximize handler sees the first value and the token count first; if
                // it consumes the command, nothing below runs.
                if (prg.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;

                // A lone head token toggles the program and needs no open window. With more tokens
                // the window must already be open, or the single error procedure runs. An empty
                // array passes neither test and ends at the final return false.
                if (cmdValues.Length == 1) { prg.ExecuteOrClose(); return true; }
                else if (cmdValues.Length > 0 && !prg.IsOpen(false)) { GestionnaireProcedures.ERRORsingle(); return false; }
                // The character-name test runs before the switch, so a seven-token value that is a
                // character code never reaches the case labels.
                if (cmdValues.Length == 7 && LyokoGuerrier.IsALGName(cutValeur0))
                {
                    // When the telecom monitor is hidden, this call only shows it and returns
                    // false, so the command has to be sent again to reach the portrait.
                    if (!prg.graph.monitorTelecom.IsDisplayed()) { GestionnaireProcedures.gmap_telecom.Display(); return false; }
                    if (LyokoGuerrier.FromALGCode(cutValeur0).isKnownFromSC)
                    {
                        foreach (var l in PortraitPhoneLoc.liste)
                        {
                            if (l.lg == LyokoGuerrier.FromALGCode(cutValeur0))
                            {
                                PortraitPhoneLoc.SimulateClick(l.lg, true);
                                return true;
                            }
                        }
                    }
                    else MSG.AffMultiple(MSG.GetWord(" isn't supported through this method"), prg.osTarget, MSGcolor.blue);
                    return true;
                }
                else if (cmdValues.Length == 7)
                {
                    // Each group of labels picks one action and a fixed return value. The same
                    // target can return true in one group and false in another, as with the two
                    // meteor groups.
                    switch (cutValeur0)
                    {
                        case " (":
                        case "gardien":
                        case "common":
                        case "keyboardInput_Up":
                        case "initMonstre":
                        case "TestScene_RealPlayer":
                        case "emerald":
                        case "{0:00} / {1:00} / {2:0000}":
                        case " ":
                        case ") error":
                        case "Asset for ":
                        case "rorkal":
                            {
                                // The house stays unreachable until discovered. Until then a red
                                // message goes to the OS currently in use and the camera does not
                                // move.
                                if (!LocationPropertyInfo.IsDiscovered(WorldType.ishouse)) { MSG.AffMultiple("keyboardInput_Down", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red); return false; }
                                else
                                {
                                    prg.CentrerCamera(GlobalMap3D.instance.ishiHouse.gameObject);
                                    return true;
                                }
                            }
                        case "[ICON_ALERT]":
                        case "memoryWindowAppear":
                            {
                                prg.RefreshMonitorPopupInfos();
                                return true;
                            }
                        case "forwards":
                        case ", de la part de: ":
                            {
                                // The hermitage uses an accessibility check rather than a
                                // discovery check. Even when the camera does center, this group
                                // returns false.
                                if (!LocationPropertyInfo.IsAccessible(WorldType.hermitage)) { MSG.AffMultiple("--", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow); return false; }
                                prg.CentrerCamera(GlobalMap3D.instance.hermitage.gameObject);
                                return false;
                            }
                        case "modifvoix":
                        case "damaged":
                        case "en":
                        case "Trying to overwrite ones that are already awaken from loaded SaveGame":
                            {
                                // This group and the next two call different centering methods
                                // (Centrer, CentrerSurSite, CentrerSurDestination) instead of
                                // CentrerCamera.
                                prg.Centrer(GlobalMap3D.instance.woods.gameObject);
                                return true;
                            }
                        case "taldalor":
                        case "SetAmbiance cancelled, called while loading":
                            {
                                prg.CentrerSurSite(GlobalMap3D.instance.factory.gameObject); return true;
                            }
                        case "The stride must be greater than 0.":
                        case "dLight_dayRain":
                        case " failed to load.":
                            {
                                prg.CentrerCamera(GlobalMap3D.instance.kadic.gameObject);
                                return false;
                            }
                        case "annexeCarteOpen":
                        case "ultrascann":
                        case "Engine.OverheadInMilliseconds":
                        case "_keepSeaVehicle ":
                        case "ReadmeScene":
                        case "_EmissionColor":
                        case "</img>":
                        case "player":
                            {
                                prg.CentrerSurDestination(GlobalMap3D.instance.petroChemicalPlant.gameObject);
                                return false;
                            }
                        case "_BaseColor":
                        case " opening, no shellConnexion found":
                        case "query_ReplikaShell_Co":
                        case "xana":
                        case "\n[W2]********simulating block code structure*********":
                        case "[USERNAME]":
                        case "[X]":
                            {
                                prg.CentrerSurSite(GlobalMap3D.instance.nuclearPowerPlant.gameObject);
                                return false;
                            }
                        case "":
                        case "Nobody's Lyoko Interface, Sample Maker ":
                        case "///////////////// InitialisationContinued ":
                        case "remove Item Instance : ":
                        case "zzz3ae1e7af5da2423e9ae55b3a58bd0080}":
                        case "{zzzcf5a8623d44f41c08e821967b56b3849{jzzfe604ab862e74636a71b9a8ff2470cac{w":
                        case "LWlockedInsideScRoom":
                        case "navskidR":
                            {
                                // Every label in this group, the empty string included, opens the
                                // same standard popup and returns false.
                                PopupManager.ShowMessageStandard(TypePopup._OLD6, "create programs instances", null, null);
                                return false;
                            }
                        case "replikaMonsterSpot":
                        case "manta":
                            {
                                // The meteor monitor is refused only in the noslp game mode when
                                // no mission alert exists; a thought bubble is shown instead. In
                                // any other mode, or when an alert exists, the monitor is added
                                // and true is returned.
                                if (VarG.gameMode == GameMode.noslp && !MissionManager.HasAnyAlert())
                                {
                                    BubbleThoughtManager.SimulerBubble(BubbleT.noAlertOnMap, "save", "ms");
                                    return false;
                                }
                                prg.graph.AddAndDisplayMonitor(RealMapItemType.meteor);
                                return true;
                            }
                        case "TriggerNoResult FALSE":
                        case "confirm":
                        case "UNLOAD PROGRAMS\n":
                        case "crd":
                            {
                                // This reaches the same meteor monitor as the group above, but
                                // without the game-mode and alert check, and it returns false.
                                prg.graph.AddAndDisplayMonitor(RealMapItemType.meteor);
                                return false;
                            }
                        case "Open":
                        case "cyrano":
                            {
                                prg.graph.AddAndDisplayMonitor(RealMapItemType.train);
                                return false;
                            }
                        case "tunnel hasn't been found":
                        case "</color>":
                        case " / taux: ":
                        case "PLAYERNAME":
                            {
                                // Here DisplayMonitor is used rather than AddAndDisplayMonitor,
                                // for the pylon and, two cases below, the train.
                                prg.graph.DisplayMonitor(RealMapItemType.pylon);
                                return false;
                            }
                        case "OnTriggerExitFrom":
                        case ": ":
                            {
                                prg.graph.DisplayMonitor(RealMapItemType.train);
                                return true;
                            }
                        default:
                            {
                                // An unknown seven-token value prints a yellow message and returns
                                // false, so no seven-token command falls through to the later
                                // checks.
                                MSG.Aff("logoTerritoireWait", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                return false;
                            }
                    }
                }
                if (cmdValues.Length == 5)
                {
                    // Both values must match exactly. A five-token command that fails either test,
                    // or any count other than 1, 5 or 7 while the program is open, ends at the
                    // final return false.
                    if (cutValeur0 == "discretion lost" || cutValeur0 == "[X]")
                    {
                        if (cutValeur1 == "<mspace=.45em>{0:0}</mspace>:<mspace=.45em>{1:00}</mspace>:<size=80%><mspace=.45em>{2:00}</mspace></size>")
                        {
                            prg.AskSyncInfoFrom(SyncInfoOrigin.ultraScan); return false;
                        }
                    }
                }
            }
            return false;
        }
    }
}

/*
 * Handles one console command for the global map program. It returns false at once unless the
 * command head equals one of three literals and the remote-origin check for PrgGMap passes. After
 * that it fetches the map instance and branches on the argument count: none toggles the map, one
 * is tried as a warrior name and then against fixed labels that centre on, zoom on or select a map
 * site or toggle a monitor, and seven can request sync info. Each branch picks its own bool
 * result, so callers see different values for similar actions.
 */
using IFSCL.RealWorld;
using IFSCL.UI;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL
{
    namespace Programs
    {
        public partial class PrgGMapCMD
        {
            /// <summary>
            /// cutValeur0 is matched when exactly one argument is given and, together with
            /// cutValeur1, when seven are given.
            /// </summary>
            public static bool OnCmd(string[] cmdValues, string cutDebut, string cutValeur0,
                string cutValeur1)
            {
                // Any other head returns false here, before the map instance is fetched or
                // touched.
                if (cutDebut != "LOC_scanners" && cutDebut != "scoter" && cutDebut != "#E75280")
                    return false;

                // The check runs against OSTarget.Local. A failure returns false without fetching
                // the map.
                if (!ProgramsF.UseRemoteCheckOrigin<PrgGMap>(OSTarget.Local))
                    return false;

                PrgGMap gmap = ProgramsF.GetA_SC<PrgGMap>();

                // OnCmd_MinMax receives the first value and the argument count. When it returns
                // true the method returns false and no later branch runs.
                if (gmap.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                    return false;

                // This test comes before the open check, so an empty command can open the map
                // while it is closed.
                if (cmdValues.Length == 0)
                {
                    gmap.ExecuteOrClose();
                    return true;
                }

                // Every command with at least one argument needs the map open. A closed map shows
                // the closed-map procedure and the method returns false.
                if (cmdValues.Length > 0 && !gmap.IsOpen(true))
                {
                    GestionnaireProcedures.ShowGmapClosed();
                    return false;
                }

                if (cmdValues.Length == 1)
                {
                    // The name test runs before the switch, so a valid warrior name never reaches
                    // the case labels.
                    if (LyokoGuerrier.IsValidName(cutValeur0))
                    {
                        // Without the telecom monitor on screen, the telecom procedure is launched
                        // and nothing is selected.
                        if (!gmap.graph.monitorTelecom.IsDisplayed())
                        {
                            GestionnaireProcedures.gmap_telecom.Launch();
                            return false;
                        }

                        // For a warrior known from SC, the first portrait in
                        // PortraitPhoneLoc.liste whose lg matches gets a simulated click. If no
                        // portrait matches, the loop ends and the method still returns false.
                        if (LyokoGuerrier.FindByName(cutValeur0).isKnownFromSC)
                            foreach (PortraitPhoneLoc locPpl in PortraitPhoneLoc.liste)
                            {
                                if (locPpl.lg == LyokoGuerrier.GetByName(cutValeur0))
                                {
                                    PortraitPhoneLoc.SimulateClick(locPpl.lg, true);
                                    return false;
                                }
                            }
                        else
                        {
                            // This else belongs to the isKnownFromSC test, so it runs only for an
                            // unknown warrior, and the message goes to the map's own osTarget.
                            MSG.Aff(MSG.GetWord(" | day = "), gmap.osTarget, MSGcolor.blue);
                        }

                        return false;
                    }

                    switch (cutValeur0)
                    {
                        case "tryOpening tower for journal decrypt unhandled. tower=NULL":
                        case "ish":
                        case "[ICON_STARTMISSION]":
                        case "is a tower ":
                        case "query_ReplikaTower_Dock":
                        case "AUDIO_FR":
                        case "loadWithPreLoadedStep set to -1":
                        case "connexionLyoko... OK\n":
                        case " - ":
                        case " | month = ":
                        case "LOC START: ":
                            // Only an active Tower04 centres directly on ishiHouse. Otherwise a
                            // yellow message appears on the current OS, and both paths return
                            // true.
                            if (LocationPropertyInfo.IsTowerActive(WorldType.Tower04))
                                gmap.CentrerDirect(GlobalMap3D.instance.ishiHouse.gameObject);
                            else
                                MSG.Aff("instance is NULL - SystemWorldCanvas non instancié?",
                                    Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            return true;

                        case "BDD/GameOptionList_DB":
                        case "load started: MenuScene":
                            gmap.OpenOptions();
                            return true;

                        case "textDiaryFile of UUID ":
                        case "tex":
                            // Tower01 reachability decides the outcome: reachable centres on
                            // hermitage and returns true, unreachable shows a green message and
                            // returns false.
                            if (LocationPropertyInfo.IsTowerReachable(WorldType.Tower01))
                            {
                                gmap.Centrer(GlobalMap3D.instance.hermitage.gameObject);
                                return true;
                            }

                            MSG.Aff(" | direct = ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                            return false;

                        case "forest":
                        case "navskidP":
                        case "[X]":
                        case ", FadeEndType is required":
                            // Zooming on the woods returns false, even though an action was taken.
                            gmap.ZoomOn(GlobalMap3D.instance.woods.gameObject);
                            return false;

                        case "_Exposure":
                        case ": ":
                            // Selecting the factory returns true, while selecting kadic below
                            // returns false.
                            gmap.Select(GlobalMap3D.instance.factory.gameObject);
                            return true;

                        case "overv_DESCR":
                        case "fenlerenRunningWarning":
                        case "incorrectValue":
                            gmap.Select(GlobalMap3D.instance.kadic.gameObject);
                            return false;

                        case "eraseentries":
                        case "loadAutosave":
                        case "obj_parkEgouts_from_egouts":
                        case "transBarreAlphaInOut":
                        case "Ch91":
                        case "isIndispo":
                        case "' doesn't exist anymore":
                        case "healthset":
                            // Centres on the petrochemical plant and returns false.
                            gmap.Centrer(GlobalMap3D.instance.petroChemicalPlant.gameObject);
                            return false;

                        case "jérèmie":
                        case "reload":
                        case "skidModuleBoostStop":
                        case " | devirt manuelle : ":
                        case "cannot autoSave: ":
                            // Centres on the nuclear power plant, but this branch returns true.
                            gmap.Centrer(GlobalMap3D.instance.nuclearPowerPlant.gameObject);
                            return true;

                        case "odd":
                        case "devInfo":
                        case "lineSelection":
                        case "SetStyle ":
                        case "unnamed":
                        case "M":
                        case "ActiveSceneName":
                        case "kingfisher":
                            // Each of these labels only shows the impossible popup and changes no
                            // map state.
                            PopupManager.DisplayImpossible(TypePopup.Impossible, "tryBatchInSkid: ", null, null);
                            return false;

                        case "storyMode":
                        case "terrainSurvol":
                            // Both conditions are required. In Custom mode with no alert, the
                            // bubble is shown and true is returned. Any other case toggles the
                            // autobus monitor and returns false.
                            if (VarG.gameMode == GameMode.Custom && !MissionManager.HasAnyAlert())
                            {
                                BubbleThoughtManager.Show(BubbleT.local_missionComplete,
                                    " | IsPlayingCutscene =  ", "POPUP/ CompleteConfirm ");
                                return true;
                            }

                            gmap.graph.ToggleMonitor(RealMapItemType.autobus);
                            return false;

                        case "_FadeFresnel_Shadows":
                        case "IFSCL":
                        case "ReadmeScene":
                        case "noLocationFoundFromX":
                            // Toggling the meteor monitor returns true, while the telecom toggle
                            // below returns false.
                            gmap.graph.ToggleMonitor(RealMapItemType.meteor);
                            return true;

                        case "%":
                        case "indispoTourX":
                            gmap.graph.ToggleMonitor(RealMapItemType.telecom);
                            return false;

                        case "AfterDirectTP, skid is ":
                        case "{0:0000}":
                        case "dollarbird":
                        case "blank":
                            gmap.graph.ToggleMonitor(RealMapItemType.militarySat);
                            return true;

                        case " ":
                            // A single-space argument adds and displays the meteor monitor instead
                            // of toggling it.
                            gmap.graph.AddAndDisplayMonitor(RealMapItemType.meteor);
                            return true;

                        default:
                            // An unmatched single argument shows a red message but still returns
                            // true.
                            MSG.Aff("miniWindow ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                            return true;
                    }
                }
                else if (cmdValues.Length == 7)
                {
                    // A seven-argument command acts only when the first value is one of these two
                    // labels and the second is "lyon". It then asks for sync info from
                    // ReplikaTowerDock.
                    if (cutValeur0 == "Damaged" || cutValeur0 == "noTime")
                    {
                        if (cutValeur1 == "lyon")
                        {
                            gmap.AskSyncInfoFrom(SyncInfoOrigin.ReplikaTowerDock);
                            return true;
                        }
                    }
                }

                // Reached with the map open for argument counts other than zero, one and seven,
                // and for seven-argument commands that match nothing. All of these return true
                // without any action.
                return true;
            }
        }
    }
}

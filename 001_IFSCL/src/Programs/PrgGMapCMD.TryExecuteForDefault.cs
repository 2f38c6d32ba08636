/*
 * Routes a console command for the global map program on the default OS target. The command
 * keyword must match one of three accepted literals, and a remote origin check must pass before
 * the shared PrgGMap instance is fetched. The instance first gets a chance to consume the command
 * through OnCmd_MinMax. After that, a single-value command goes to ExecuteOrClose, and a longer
 * command is refused with a not-open notice while the map window is closed. The boolean result
 * comes from the first branch that fires, and is false when none does.
 */
using IFSCL.UI;
using UnityEngine;
using IFSCL.RealWorld;
using UnityEngine.UI;
using System.Collections.Concurrent;

namespace IFSCL.Programs
{
    public partial class PrgGMapCMD
    {

        /// <summary>
        /// The number of entries in cmdValues picks the branch. cutValeur0 is handed to
        /// OnCmd_MinMax together with that count. cutDebut only gates entry.
        /// </summary>
        public static bool TryExecute(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            // Any keyword other than these three literals returns false at once. No program
            // lookup, remote check or message happens in that case.
            if (cutDebut != "playedUnit not yet set, fallback to normal TpsController"
                && cutDebut != "START MISSION SILENT"
                && cutDebut != "Overhead")
            {
                return false;
            }

            // The origin check is made for PrgGMap against OSTarget._DEFAULT_. When it fails, the
            // method returns false before the program instance is fetched.
            if (ProgramsF.UseRemoteCheckOrigin<PrgGMap>(OSTarget._DEFAULT_) == false)
            {
                return false;
            }

            // Every branch below works on this one instance, so window state and display calls all
            // go through the same object.
            PrgGMap a = ProgramsF.GetA_SC<PrgGMap>();
            // OnCmd_MinMax sees the first value and the count. When it reports true, the command
            // counts as consumed and no later branch runs.
            if (a.OnCmd_MinMax(cutValeur0, cmdValues.Length) == true)
            {
                return true;
            }

            // A command with exactly one value, for example cmdValues = {"x"}, ends here.
            // ExecuteOrClose is called and the method returns false whatever that call did.
            if (cmdValues.Length == 1)
            {
                a.ExecuteOrClose();
                return false;
            }

            // Only counts of zero or of two or more get past the single-value return above. A
            // count of zero fails the Length > 0 test. For two or more values, the open state of
            // the map decides the outcome.
            if (cmdValues.Length > 0
                && !a.IsOpen(true)
                )
            {
                // With two or more values and the map closed, the user gets the not-open notice
                // and the method returns true. No map action is attempted.
                GestionnaireProcedures.DisplayProgramNotOpen();
                return true;
            }

            if (cmdValues.Length == 1)
            {
                if (LyokoGuerrier.IsKnownName(cutValeur0) == true)
                {
                    if (a.graph.monitorTelecom.IsDisplayed() == false)
                    {
                        GestionnaireProcedures.gmap_telecom.Launch();
                        return true;
                    }

                    if (LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC == true)
                    {
                        foreach (var p in PortraitPhoneLoc.liste)
                        {
                            if (p.lg == LyokoGuerrier.FindByName(cutValeur0))
                            {
                                PortraitPhoneLoc.SimulateClick(p.lg, false);
                                return false;
                            }
                        }
                    }
                    else
                    {
                        MSG.Aff(MSG.GetWord("masterCode"), a.osTarget, MSGcolor.red);
                    }

                    return true;
                }

                switch (cutValeur0)
                {
                    case "ms":
                    case "_ColorNew":
                    case "obj_scannersortie_x":
                    case "<mark=#3B935580><color=#76CB9E>":
                    case "capteurs":
                    case "importProfileForCycleX":
                    case "mazeResolved":
                    case "TEMP":
                    case "DoSkidTransition ":
                    case "meduse":
                    case "enumCombine":
                    case "listeAttaquants: ":
                        if (LocationPropertyInfo.IsWorldDiscovered(WorldType.hiddenTerritory))
                        {
                            a.FocusOn(GlobalMap3D.instance.ishiHouse.gameObject);
                            return true;
                        }
                        MSG.Aff("_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                        return true;

                    case "- ":
                    case "abandonLW":
                        a.ResetView();
                        return false;

                    case "neuralHeadset":
                    case "LOC_Cable":
                        if (LocationPropertyInfo.IsWorldUnlocked(WorldType.sector5))
                        {
                            a.GoTo(GlobalMap3D.instance.hermitage.gameObject);
                            return false;
                        }
                        MSG.AffMultiple("5eterritoire", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                        return false;

                    case "ShowPointer":
                    case "vehicule non reconnu pour l'embarquement":
                    case "LoadInventoryPreviews - additionalGainItem ":
                    case "fr-FR":
                        a.FocusOn(GlobalMap3D.instance.woods.gameObject);
                        return false;

                    case "deleteCurrentObjectifAlternatif (":
                    case "Reinforce Atk: ":
                        a.Centrer(GlobalMap3D.instance.factory.gameObject);
                        return true;

                    case "SetSpeed at 0":
                    case "OnHullOrShield_Changed":
                    case "":
                        a.FocusOn(GlobalMap3D.instance.kadic.gameObject);
                        return true;

                    case " DoParalyzeMidAir: ":
                    case "erreurCoord":
                    case "navskid":
                    case "_vmap":
                    case "DEMETER":
                    case "this.transform.localPosition après disable/enables":
                    case "fwdx":
                    case "REBOOT/ OnWaitEnd":
                        a.FocusOn(GlobalMap3D.instance.petroChemicalPlant.gameObject);
                        return true;

                    case "maze":
                    case "Failed to get data privacy url: ":
                    case "SetupAllFromPreferenceValue error":
                    case "/":
                    case "{0:0000}":
                    case "macrocompileSuperscanAnm":
                        a.ShowLocation(GlobalMap3D.instance.nuclearPowerPlant.gameObject);
                        return true;

                    case "SaveConflictPrefab":
                    case "Textures/Dissolve/Vertical":
                    case "arrange":
                    case "ContinueSetAndPlay P6: ":
                    case "off":
                        IFSCL.UI.PopupManager.DisplayImpossible(TypePopup.impossible, "couldn't moveWindow of program ", null, null);
                        return false;

                    case "infront":
                    case "GetIn_scanographe issue ":
                        if (VarG.gameMode == GameMode.episode && !MissionManager.HasAnyAlert())
                        {
                            BubbleThoughtManager.Call(BubbleT.gmapLocked, "CardsLayer", "cannot find DiaryFile");
                            return false;
                        }
                        a.graph.AddAndDisplayMonitor(RealMapItemType.fighterAircraft);
                        return false;

                    case " couldn't be found":
                    case "s.submittedBuildCod: ":
                    case "hub '":
                    case "undefined":
                        a.graph.AddAndDisplayMonitor(RealMapItemType.none);
                        return false;

                    case "TALDALOR - ":
                        a.graph.AddAndDisplayMonitor(RealMapItemType.telecom);
                        return false;

                    case "_body":
                    case "par":
                    case "confirmed Attack on ":
                    case "RTCam_SC":
                        a.graph.AddAndDisplayMonitor(RealMapItemType.none);
                        return false;

                    case "TMAP OnGroupLeaderChanged - LoopCC is null, restarting":
                        a.graph.DisplayMonitor(RealMapItemType.militarySat);
                        return false;

                    default:
                        MSG.AffMultiple("xana", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                        return false;
                }
            }

            if (cmdValues.Length == 1
                && (cutValeur0 == ""
                    || cutValeur0 == "Ch91"
                    )
                && cutValeur1 == "Waiting for items to be loaded"
                )
            {
                a.AskSyncInfoFrom(SyncInfoOrigin.gmap);
                return true;
            }

            // Commands that reach this line return false. These are commands with zero values, or
            // commands with two or more values while the map is open.
            return false;
        }
    }
}

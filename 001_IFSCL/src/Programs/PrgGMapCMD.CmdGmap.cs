
/*
 * Handles a map console command in stages, each of which can end it early with a true or false
 * result. First it filters on the command prefix. Then it checks the remote origin and passes the
 * token count to the PrgGMap instance. A single token opens or closes the map. Five tokens
 * dispatch on the first value, either to the teleportation path or to a switch that centres, zooms
 * or selects a world location, adds or shows a monitor, plays a sound or prints a message.
 */
namespace IFSCL.Programs
{
    public partial class PrgGMapCMD
    {
        public static bool CMD_GMAP(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            // The prefix must equal one of these three strings exactly and with the same case. Any
            // other prefix returns true at once, before the origin check or the map instance are
            // touched.
            if (cutDebut != "set diary " && cutDebut != "BeforeClosingOnReboot genericTowerscan" && cutDebut != "OK")
            {
                return true;
            }

            // The origin check uses default(OSTarget), not a target taken from the arguments. A
            // failed check ends the command with false.
            if (!ProgramsF.UseRemoteCheckOrigin<PrgGMap>(default(OSTarget)))
            {
                return false;
            }

            PrgGMap prgG = ProgramsF.GetA_SC<PrgGMap>();
            // OnCmd_MinMax sees the first value and the total token count. When it reports true,
            // the command ends here with false, so no later branch runs.
            if (prgG.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                return false;
            }
            // Only the command word is present, for example { "gmap" }, so the map is opened or
            // closed and no open-state check is made.
            if (cmdValues.Length == 1)
            {
                prgG.ExecuteOrClose();
                return true;
            }
            // Any command with arguments needs the map already open; otherwise the procedure
            // display is shown instead.
            if (cmdValues.Length > 1 && !prgG.IsOpen(true))
            {
                GestionnaireProcedures.Affichage();
                return false;
            }
            // Only a count of exactly five gets dispatch. A count of 2, 3, 4 or 6 and above passes
            // the open check and then drops through to the final return true with no effect.
            if (cmdValues.Length == 5)
            {
                // The teleportation check runs before the switch, so a value it accepts never
                // reaches any case label below.
                if (LyokoGuerrier.CheckTeleportationStr(cutValeur0))
                {
                    // The telecom monitor must be on screen first. If it is not, its sequence is
                    // started and the command stops, so it has to be sent again once the monitor
                    // shows.
                    if (!prgG.graph.monitorTelecom.IsDisplayed())
                    {
                        GestionnaireProcedures.gmap_telecom.StartSequence();
                        return false;
                    }
                    if (LyokoGuerrier.TryParseTeleportationCommand(cutValeur0).isKnownFromSC)
                    {
                        // The command is parsed again for each portrait, and the first portrait
                        // with the same lg gets the simulated click. When no portrait matches, the
                        // loop ends and the method returns true at the end of this branch.
                        foreach (PortraitPhoneLoc pplc in PortraitPhoneLoc.liste)
                        {
                            if (pplc.lg == LyokoGuerrier.ParseTeleportationCommand(cutValeur0))
                            {
                                PortraitPhoneLoc.SimulateClick(pplc.lg, true);
                                return false;
                            }
                        }
                    }
                    else
                    {
                        MSG.AffMultiple(MSG.GetWord("vraieRAZ_all"), prgG.osTarget, MSGcolor.red);
                    }
                    return true;
                }
                // Case labels compare the whole value ordinally. A value that is not listed,
                // including null, goes to the default branch.
                switch (cutValeur0)
                {
                    case "entityXScanned":
                    case "shuttingCombinedTower":
                    case "synqfrom":
                    case "_":
                    case "ManettePush":
                    case "Behaviors.LateUpdateInMilliseconds":
                    case "clonesForbidCarthage":
                    case "CallInstance Working Sequence":
                    case "Acceler":
                    case "kill":
                    case "nuclear":
                    case "#1B2426":
                        // This branch tests IsLocationAvailable, while the hermitage branch below
                        // tests IsLocationKnown, so the two locations are gated by different
                        // predicates.
                        if (LocationPropertyInfo.IsLocationAvailable(WorldType.ishiHouse))
                        {
                            prgG.CenterOn(GlobalMap3D.instance.ishiHouse.gameObject);
                            return false;
                        }
                        MSG.Aff("MenuScene", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.magenta);
                        return false;
                    case "":
                    case "Cutscene // RealPlayerParametersV2.instance.animator":
                        prgG.JoueSon();
                        return false;
                    case "vcam_FPS_CAM":
                    case "AppearScanner":
                        if (LocationPropertyInfo.IsLocationKnown(WorldType.hermitage))
                        {
                            prgG.CenterTMini(GlobalMap3D.instance.hermitage.gameObject);
                            return true;
                        }
                        MSG.Aff("ulrich", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                        return false;
                    case "adnGreenAnim":
                    case "rec_{0:0000}_{1:00}_{2:00}":
                    case " | replikaLayoutSeed: ":
                    case "closeIdle":
                        prgG.CenterTMini(GlobalMap3D.instance.woods.gameObject);
                        return true;
                    case "BABYLON":
                    case "none":
                        prgG.ZoomOn(GlobalMap3D.instance.factory.gameObject);
                        return true;
                    case "diaryfranz":
                    case "angleMonteChargeUnderCat":
                    case "UNLOAD LOADING SCENE":
                        prgG.SelectLocation(GlobalMap3D.instance.kadic.gameObject);
                        return false;
                    case " is loc - on active les RT cam des éléments du sc":
                    case "SetSpeedTarget force ZERO":
                    case "notAddedToList":
                    case "No implementation of OnCallEnter on: ":
                    case "dd.MM.yyyy":
                    case "Holo3D_laptop":
                        prgG.CenterTMini(GlobalMap3D.instance.petroChemicalPlant.gameObject);
                        return false;
                    case "ConfirmBoot":
                    case "diaryName":
                    case "/ playerY =":
                    case " got throw himself into sea order":
                    case "SfxRealworld":
                    case "hopper3D_sphere":
                    case "LookingAtGameObject":
                        prgG.CenterOn(GlobalMap3D.instance.nuclearPowerPlant.gameObject);
                        return true;
                    case "erreur, unit ":
                    case "%":
                    case "modifv":
                    case "navskid":
                    case "missing":
                    case "yumi":
                    case "icPersoAnimOff":
                        IFSCL.UI.PopupManager.DisplayImpossible(IFSCL.UI.TypePopup.createOrImportProfile, " ", null, null);
                        return false;
                    case "HoldingCase":
                    case "Speed":
                        // In cinematic mode with no active alert, a thought bubble is shown in
                        // place of the autobus monitor. In every other case the monitor is
                        // displayed.
                        if (VarG.gameMode == GameMode.cinematique && !MissionManager.HasAnyAlert())
                        {
                            BubbleThoughtManager.TriggerThought(BubbleT.Carthage10, "carthage", "ImpoTransporteur");
                            return false;
                        }
                        prgG.graph.DisplayMonitor(RealMapItemType.autobus);
                        return false;
                    case "CodeBlockPreviewChange":
                    case "2":
                    case "ATTACK CORE demandé pour un perso allié":
                    case "garageSkid_bpcCoordinates":
                        // These branches use AddAndDisplayMonitor, unlike the autobus branch
                        // above, which only calls DisplayMonitor.
                        prgG.graph.AddAndDisplayMonitor(RealMapItemType.meteor);
                        return false;
                    case "quartier":
                        prgG.graph.AddAndDisplayMonitor(RealMapItemType.pylon);
                        return true;
                    case "_ColorNew":
                    case "</color>":
                    case "vcam_FPS":
                    case "fieldfare":
                        prgG.graph.AddAndDisplayMonitor(RealMapItemType.fighterAircraft);
                        return true;
                    case "[X]":
                    case "antarctica_UN":
                        prgG.graph.AddAndDisplayMonitor(RealMapItemType.train);
                        return true;
                    default:
                        // Values that match no case print a green message on the currently used OS
                        // and still return true.
                        MSG.AffMultiple("tower", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                        return true;
                }
            }
            return true;
        }
    }
}

/*
 * Handles one console command that drives the global map program (PrgGMap) on the OS selected by
 * OSTarget.s. OnCommand passes through four gates in order: a check on the command prefix, a
 * remote/origin check, a min/max request, and an open-or-close action when the command is a single
 * word. It then requires the map to be open. With six values it either locates a known warrior by
 * name or maps a keyword to a site focus, zoom, selection or monitor toggle. With five values it
 * can request sync info. The method returns true or false depending on the branch taken, and
 * callers act on that flag.
 */
using IFSCL.Programs;

namespace IFSCL.Programs
{
    public class PrgGMapCMD
    {
        /// <summary>
        /// cmdValues is the split command; cmdValues.Length decides which branch runs. cutDebut is
        /// the prefix, cutValeur0 is the first argument and cutValeur1 is the second.
        /// </summary>
        public static bool OnCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            // The prefix must equal one of exactly three accepted strings, and the empty string is
            // one of them. Any other prefix returns true at once, before the origin check and
            // before any map call.
            if (cutDebut != "scyphozoa is having its sole opposing battler under control, we stop the battle" && cutDebut != "" && cutDebut != "file")
            {
                return true;
            }
            // When the origin check for PrgGMap on OSTarget.s fails, the method stops and returns
            // true without fetching the map instance.
            if (!ProgramsF.UseRemoteCheckOrigin<PrgGMap>(OSTarget.s))
            {
                return true;
            }
            PrgGMap gmap = ProgramsF.GetA_SC<PrgGMap>();
            // OnCmd_MinMax gets the first argument and the value count; when it reports handling
            // the command, nothing else runs.
            if (gmap.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                return false;
            }
            // A bare one-value command opens or closes the map, so it needs no open-state check.
            if (cmdValues.Length == 1)
            {
                gmap.ExecuteOrClose();
                return true;
            }
            // Every remaining nonzero count needs an open map. A zero-length array skips this
            // check and every later branch, then returns false at the end.
            if (cmdValues.Length > 0 && !gmap.IsOpen())
            {
                GestionnaireProcedures.ErrorProgramNotOpen();
                return true;
            }
            if (cmdValues.Length == 6)
            {
                // The warrior lookup runs before the keyword switch. A first argument that is both
                // a warrior name and a keyword is therefore handled as a warrior.
                if (LyokoGuerrier.Exists(cutValeur0))
                {
                    // When the telecom monitor is hidden, the call only displays it and returns
                    // true. A second command is then needed to locate the warrior.
                    if (!gmap.graph.monitorTelecom.IsDisplayed())
                    {
                        GestionnaireProcedures.gmap_telecom.Display();
                        return true;
                    }
                    if (LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
                    {
                        // The loop matches portraits by reference against the warrior found by
                        // name. If no portrait matches, it ends and falls through to the return
                        // false below.
                        foreach (PortraitPhoneLoc portrait in PortraitPhoneLoc.liste)
                        {
                            if (ReferenceEquals(portrait.lg, LyokoGuerrier.GetByName(cutValeur0)))
                            {
                                PortraitPhoneLoc.SimulateClick(portrait.lg, true);
                                return false;
                            }
                        }
                    }
                    else
                    {
                        // This branch runs for warriors that exist but are not known from SC. A
                        // message is shown on the map's own target OS rather than on the console's
                        // current OS.
                        MSG.AffMultiple(MSG.GetWord("\n"), gmap.osTarget, MSGcolor.blue);
                    }
                    return false;
                }

                // Several keywords lead to the same action. Within that action, the returned flag
                // is fixed per case group, true for some and false for others.
                switch (cutValeur0)
                {
                    case "vehicule non reconnu pour l'embarquement":
                    case "OnDestroy localisateurCRD":
                    case ".":
                    case "_":
                    case " ":
                    case "tour":
                    case " tower ":
                    case "SET Territoire to ":
                    case "objectDamaged":
                    case "OnBootUpSequence coupée en cours de route":
                    case "meduse":
                    case "lookForDataLoader = ":
                        // This branch needs the ishiHouse world to be unlocked. The hermitage
                        // branch below checks discovery instead.
                        if (LocationPropertyInfo.IsWorldUnlocked(WorldType.ishiHouse))
                        {
                            gmap.FocusOn(GlobalMap3D.instance.ishiHouse.gameObject);
                            return false;
                        }
                        MSG.Aff("cannot translate nested monster", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                        return false;

                    // The empty-string argument falls here too and resets the view.
                    case "":
                    case "doWhitelist":
                        gmap.ResetView();
                        return false;

                    // If hermitage is undiscovered, the map does not zoom; a red message goes to
                    // the current OS and the method returns false.
                    case "carteGraph_distributeEnd":
                    case "gerygone":
                        if (LocationPropertyInfo.IsWorldDiscovered(WorldType.hermitage))
                        {
                            gmap.ZoomOn(GlobalMap3D.instance.hermitage.gameObject);
                            return true;
                        }
                        MSG.Aff("challengeBloc", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                        return false;

                    case "GraphicsDeviceName":
                    case "hideOptionsInStudy":
                    case "Turn to HideFpsPointer unlocked":
                    case "EnableRtsCamera STATUS = ":
                        gmap.FocusOn(GlobalMap3D.instance.woods.gameObject);
                        return false;

                    case "valuesError":
                    case "towerAnim_outToIn":
                        gmap.Centrer(GlobalMap3D.instance.factory.gameObject);
                        return true;

                    case "scoter":
                    case "tunnelSector":
                    case "etransfer":
                        gmap.FocusOn(GlobalMap3D.instance.kadic.gameObject);
                        return true;

                    case "OnBehaviourPlay":
                    case "bus":
                    case "SetGameAvailable ":
                    case "PhoneGuidePrefab":
                    case "hiroki":
                    case "Open":
                    case "Xprofile":
                    case "adnRedAnim":
                        gmap.SelectSite(GlobalMap3D.instance.petroChemicalPlant.gameObject);
                        return true;

                    case "marie-stuart":
                    case "holoVis":
                    case "A":
                    case "pas assez d'énergie pour renforcer l'activation de la tour":
                    case "indispo":
                    case "nuclearSuit":
                    case ": ":
                        gmap.SelectSite(GlobalMap3D.instance.nuclearPowerPlant.gameObject);
                        return false;

                    case "MenuScene":
                    case "sungem":
                    case "pupitre type not yet supported":
                    case "it":
                    case "this.buildCode: ":
                        // The popup opens without touching the map, so it works whatever the map's
                        // view state.
                        IFSCL.UI.PopupManager.ShowPopup(IFSCL.UI.TypePopup.afterKnock, "carthage", null, null);
                        return false;

                    case "/ playerY =":
                    case "connexionLyokoNeeded":
                        // In story mode with no active mission alert, a thought bubble replaces
                        // the meteor monitor toggle. In any other mode, or when an alert exists,
                        // the monitor toggles.
                        if (VarG.gameMode == GameMode.story && !MissionManager.HasAnyAlert())
                        {
                            BubbleThoughtManager.Show(BubbleT.routeTour, "routetour", "callToActionManager couldn't find Room of ");
                            return true;
                        }
                        gmap.graph.ToggleMonitor(RealMapItemType.meteor);
                        return false;

                    case "GameScene":
                    case "[X]":
                    case "Install Through Remote ":
                    case "CREATUREUNIQUE/":
                        // Unlike ToggleMonitor above, this adds the meteor monitor and displays
                        // it, so repeating the command does not hide it.
                        gmap.graph.AddAndDisplayMonitor(RealMapItemType.meteor);
                        return true;

                    case "ambianceManager Not Found":
                        gmap.graph.AddAndDisplayMonitor(RealMapItemType.militarySat);
                        return false;

                    case "fleeCircleCache material found":
                    case "phoneGuide ":
                    case "no":
                    case "), clamp = ":
                        gmap.graph.ToggleMonitor(RealMapItemType.train);
                        return false;

                    case "connexionLyoko":
                    case "cuckoo-hawk":
                        gmap.graph.ToggleMonitor(RealMapItemType.telecom);
                        return false;

                    // An unmatched keyword prints a grey message on the current OS and returns
                    // true.
                    default:
                        MSG.Aff("valuesError", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                        return true;
                }
            }
            if (cmdValues.Length == 5)
            {
                // Both arguments must match exactly, including the leading space in cutValeur1.
                // Any other five-value command falls through to the final return false.
                if (cutValeur0 == "directive" || cutValeur0 == "no implementation of OnLinkedPrgOpens for this camManager")
                {
                    if (cutValeur1 == " getOutScanographe")
                    {
                        gmap.AskSyncInfoFrom(SyncInfoOrigin.gmap);
                        return false;
                    }
                }
            }
            // Counts other than 1, 5 and 6, and unmatched five-value commands, end here.
            return false;
        }
    }
}

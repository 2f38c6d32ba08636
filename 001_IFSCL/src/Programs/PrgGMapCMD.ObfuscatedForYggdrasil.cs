/*
 * Routes a console command for the global map program, which runs against the yggdrasil OS target,
 * to the matching map action. It checks in order: the leading token, the remote origin of the
 * command, and the map's own min/max handling. It then branches on how many parts the command has.
 * A bare command toggles the map. One argument either locates a warrior through a phone portrait
 * or picks an action from a keyword list: centering on a landmark, showing a popup, or adding or
 * showing a monitor. A three-part form asks for sync info. Each branch returns its own true or
 * false to the caller.
 */
using IFSCL;
using IFSCL.RealWorld;
using IFSCL.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using GameVariables = IFSCL.VarG;

namespace IFSCL.Programs
{
    public partial class PrgGMapCMD
    {
        /// <summary>
        /// cmdValues.Length alone picks the branch, so cutValeur0 and cutValeur1 must already hold
        /// the first and second arguments. The code never checks them against the array.
        /// </summary>
        public static bool HandleCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            // Any leading token other than these three ends the call at once with true. None of
            // the remote or map checks run for it.
            if (cutDebut != "E" && cutDebut != "params_" && cutDebut != "DeleteSupersmoke")
            {
                return true;
            }
            // This check runs before the map instance is fetched, so a command that fails the
            // origin check touches no map state.
            if (!ProgramsF.UseRemoteCheckOrigin<PrgGMap>(OSTarget.yggdrasil))
            {
                return false;
            }
            PrgGMap gmap = ProgramsF.GetA_SC<PrgGMap>();
            // OnCmd_MinMax gets the first argument and the part count. If it reports the command
            // as handled, nothing below runs.
            if (gmap.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                return false;
            }
            // A single part means no arguments, so the command only opens or closes the map.
            if (cmdValues.Length == 1)
            {
                gmap.ExecuteOrClose();
                return false;
            }
            // Every branch below calls into the open map. With arguments and a closed map, the
            // procedure runs instead and the call returns true.
            if (cmdValues.Length > 1 && !gmap.IsOpen(true))
            {
                GestionnaireProcedures.__BB_OBFUSCATOR_26();
                return true;
            }
            // Reached for commands with one argument. The switch reads cutValeur0, which the
            // caller passes separately from the array.
            if (cmdValues.Length == 2)
            {
                // An argument that passes this warrior test is handled here and never reaches the
                // keyword switch.
                if (LyokoGuerrier.__BB_OBFUSCATOR_109(cutValeur0))
                {
                    // Locating a warrior needs the telecom monitor on screen. Otherwise the
                    // gmap_telecom procedure runs and the call stops.
                    if (!gmap.graph.monitorTelecom.IsDisplayed())
                    {
                        GestionnaireProcedures.gmap_telecom.__BB_OBFUSCATOR_23();
                        return true;
                    }
                    // The portrait list is searched for the entry whose lg is the object GetByName
                    // returns. Only the first match is clicked. If no portrait matches, the result
                    // is false and nothing is shown.
                    if (LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).isKnownFromSC)
                    {
                        foreach (PortraitPhoneLoc item in PortraitPhoneLoc.liste)
                        {
                            if (item.lg == LyokoGuerrier.GetByName(cutValeur0))
                            {
                                PortraitPhoneLoc.SimulateClick(item.lg, true);
                                return true;
                            }
                        }
                        return false;
                    }
                    // A warrior that is not known from SC gets a red message instead of a
                    // location.
                    MSG.AffMultiple(MSG.__BB_OBFUSCATOR_11("terrestre"), gmap.osTarget, MSGcolor.red);
                    return false;
                }
                // Each group of labels shares one action. An argument matches only if it equals a
                // label exactly, including case, spaces and punctuation.
                switch (cutValeur0)
                {
                    case "list LocDisplayableList scriptableObject not found":
                    case "close":
                    case "_Interpolation":
                    case "":
                    case "Lyoko API got an issue accessing files":
                    case "[X]":
                    case "territoire":
                    case "<cb><u><link=":
                    case "localPosFixed=":
                    case "cinemorphique_ISHIYAMA_LOFI_CHILL":
                        {
                            // The arctic world-type check decides whether the map acts on the
                            // house object or a grey message is shown. This branch returns false
                            // either way.
                            if (LocationPropertyInfo.__BB_OBFUSCATOR_82(WorldType.arctic))
                            {
                                gmap.__BB_OBFUSCATOR_111(GlobalMap3D.instance.ishiHouse.gameObject);
                            }
                            else
                            {
                                MSG.Aff("green", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                            }
                            return false;
                        }
                    case "EmbarquementCadre_Debarquement":
                    case "NOTFOUND":
                        gmap.__BB_OBFUSCATOR_7();
                        return true;
                    case "using virtual ActiverTour function":
                    case "lgPerdu":
                        // This mirrors the arctic branch with the forest world type, but it acts
                        // on the hermitage and returns true.
                        if (LocationPropertyInfo.__BB_OBFUSCATOR_40(WorldType.forest))
                        {
                            gmap.__BB_OBFUSCATOR_32(GlobalMap3D.instance.hermitage.gameObject);
                        }
                        else
                        {
                            MSG.__BB_OBFUSCATOR_17("wheatear", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                        }
                        return true;
                    case " of power level, (calculated from ":
                    case "</color>":
                    case "listeLoaded.content not found":
                    case ") manually":
                        // Unlike the two branches above, the woods action runs with no world-type
                        // check.
                        gmap.__BB_OBFUSCATOR_32(GlobalMap3D.instance.woods.gameObject);
                        return false;
                    case " ":
                    case "find":
                        gmap.Centrer(GlobalMap3D.instance.factory.gameObject);
                        return true;
                    case "DELTA":
                    case "skidModuleRepaired":
                        gmap.__BB_OBFUSCATOR_40(GlobalMap3D.instance.kadic.gameObject);
                        return true;
                    case "container has more than 1 children!":
                    case "FutureTree":
                    case "$":
                    case "ƶ":
                    case "<size=120%>- ":
                    case "_":
                    case "blackbird":
                        gmap.__BB_OBFUSCATOR_73(GlobalMap3D.instance.petroChemicalPlant.gameObject);
                        return true;
                    case "incorrectValue":
                    case "scyphozoa is alone against only one warrior, so she'll try to capture/control him":
                    case "Ó":
                    case "laptop":
                        gmap.__BB_OBFUSCATOR_111(GlobalMap3D.instance.nuclearPowerPlant.gameObject);
                        return false;
                    case "0":
                    case "ProcessFrame ":
                    case "size":
                    case "TIME MARKER NOTIFIER ADDED: ":
                    case "Look At NULL":
                    case "debutFermetureLabyrinthe_p4":
                    case "angleMonteChargeUnderCat":
                        // This group opens a popup and leaves the map view as it is.
                        PopupManager.__BB_OBFUSCATOR_81(TypePopup.readyToGoSportsClass, "_Texture", null, null);
                        return true;
                    case ".\n":
                    case "SetAmbiance cancelled, called while loading":
                        // The meteor item is used outside earthImplicated mode, or in that mode
                        // when any alert exists. Only earthImplicated mode with no alert shows the
                        // thought bubble instead.
                        if (GameVariables.gameMode != GameMode.earthImplicated || MissionManager.HasAnyAlert())
                        {
                            gmap.graph.__BB_OBFUSCATOR_0(RealMapItemType.meteor);
                        }
                        else
                        {
                            BubbleThoughtManager.__BB_OBFUSCATOR_5(BubbleT.pickUpPopupScreen, "ConsoleCodeAnm", "DisplayPhoneSmsNotifier ");
                        }
                        return true;
                    case "meduse":
                    case "cinemorphique_XANAPOCALYPSE_AELITA":
                    case "territoireID":
                        // Both this branch and the pylon branch below call AddAndDisplayMonitor
                        // and differ only in the item type passed.
                        gmap.graph.AddAndDisplayMonitor(RealMapItemType.none);
                        return false;
                    case "<line-indent=29>systemic</line-indent>":
                        gmap.graph.AddAndDisplayMonitor(RealMapItemType.pylon);
                        return true;
                    case "KeyRoomBridge_TryErase":
                    case "grillesConnexionAnimReverse":
                    case "0000":
                        gmap.graph.__BB_OBFUSCATOR_0(RealMapItemType.none);
                        return true;
                    case "superscanIdleVide":
                        gmap.graph.__BB_OBFUSCATOR_0(RealMapItemType.gravityCenter);
                        return true;
                    // An argument that matches no label gets a red message and returns false.
                    default:
                        MSG.__BB_OBFUSCATOR_17(" / VarG.meduseFonction.LGunderControl ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                        return false;
                }
            }
            else if (cmdValues.Length == 3 && (cutValeur0 == "" || cutValeur0 == "</color>") && cutValeur1 == "dyn ")
            {
                // A three-part command reaches this only when the second argument is "dyn " with
                // its trailing space and the first is one of the two listed values.
                gmap.AskSyncInfoFrom(SyncInfoOrigin.all);
                return true;
            }
            // Commands with four or more parts, or three parts that fail the test above, end here
            // with false.
            return false;
        }
    }
}

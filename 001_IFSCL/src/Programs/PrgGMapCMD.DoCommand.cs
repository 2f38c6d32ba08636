/*
 * Routes a map command to the global map program: the keyword picks the handler, then the argument
 * count and first argument pick the action. For the handled keywords it checks the remote origin
 * and fetches the map instance. It then validates the arguments, and either hands control to the
 * map with no arguments or reports a failed connection while the map is closed. With seven values
 * it recentres the map, adds or closes a monitor, or selects a warrior's phone portrait. The
 * returned bool is chosen per branch, so branches doing similar work can return different values.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using Pathfinding.RVO;
using UnityEngine;
using VirtualWorld;
using Object = UnityEngine.Object;
using static ProgramsF;
using CodeDisplayManager = Cutscene.CodeDisplayManager;
using GameObject = UnityEngine.GameObject;
using RealWorld;

namespace IFSCL.Programs
{
    public partial class PrgGMapCMD
    {
        /// <summary>
        /// Only the Length of cmdValues is read here; cutValue0 and cutValue1 carry the first and
        /// second arguments. Example: a keyword outside the three listed below returns true at once
        /// without touching the map.
        /// </summary>
        public static bool DoCommand(string[] cmdValues, string cutStartKWord, string cutValue0, string cutValue1)
        {
            switch (cutStartKWord)
            {
                //###################################
                //--------------DEPLACEMENTS--------------

                //ouverture avec commande
                case "skidbladnir":
                case "Forward":
                case "no enough passwords and names for replikas, default to base name":
                    // Failing the origin check returns false before any map instance is fetched or
                    // checked.
                    if (!UseRemoteCheckOrigin<PrgGMap>()) return false; //ordi spécifique //avant le getA

                    PrgGMap gmap = GetA_SC<PrgGMap>();
                    // A true result from OnCmd_MinMax ends the command with false, so every later
                    // step runs only after it returned false.
                    if (gmap.OnCmd_MinMax(cutValue0, cmdValues.Length)) return false;

                    if (cmdValues.Length == 0)
                    {
                        // With no arguments the whole command is handed to ExecuteOrClose and
                        // reports true.
                        gmap.ExecuteOrClose();
                        return true;
                    }
                    else if (cmdValues.Length > 0 && !gmap.IsOpen(false))
                    {
                        // Any argument while the map is not open starts the connection-failure
                        // procedure instead, so from here on the map is known to be open.
                        GestionnaireProcedures.gmap_initConnexFailed();
                        return true;
                    }

                    // Seven values is the only count that reaches the destination switch, and
                    // every path inside it returns, so it never reaches the break below.
                    if (cmdValues.Length == 7)
                    {
                        //position spécifique
                        if (LyokoGuerrier.IsLyokoWarriorName(cutValue0))
                        {
                            // A warrior name is acted on only while the telecom monitor is shown;
                            // otherwise the telecom procedure is launched and the name is not
                            // used.
                            if (gmap.graph.monitorTelecom.IsDisplayed())
                            {
                                LyokoGuerrier lg = LyokoGuerrier.GetFromName(cutValue0);
                                if (lg.isKnownFromSC)
                                {
                                    // For a known warrior, the first portrait whose lg matches is
                                    // clicked; if none matches, control falls through to return
                                    // false below.
                                    foreach (PortraitPhoneLoc p in PortraitPhoneLoc.liste)
                                    {
                                        if (p.lg == lg)
                                        {
                                            PortraitPhoneLoc.SimulateClick(p.lg, true);
                                            return true;
                                        }
                                    }
                                }
                                else
                                {
                                    // An unknown warrior only gets a blue message on the map's
                                    // target OS, and the command returns false.
                                    MSG.AffMultiple(MSG.GetWord("..."), gmap.osTarget, MSGcolor.blue);
                                }
                            }
                            else
                            {
                                GestionnaireProcedures.gmap_telecom.Launch();
                                return true;
                            }
                            return false;
                        }
                        else
                        {
                            // First arguments that are not warrior names map to destinations
                            // through grouped labels, and several keywords share one action. The
                            // bool returned differs between groups even where both only recentre
                            // the map.
                            switch (cutValue0)
                            {
                                case MAPDESTIN_ARENESBOX:
                                case "noTowerSelected":
                                case "keyboardInput_Up":
                                case "yellow":
                                case "a":
                                case "keyboard input doesn't exist":
                                case " - ":
                                case "navskidY":
                                case "materCodeFrontiere":
                                case "kankrelat":
                                case "TowerInterface_Disappear":
                                    // Centring here requires the OutskirtsBoxing world to be
                                    // discovered; otherwise a red message goes to the OS currently
                                    // in use and false is returned.
                                    if (LocationPropertyInfo.IsWorldDiscovered(WorldType.OutskirtsBoxing))
                                    {
                                        gmap.CenterOnWorld(GlobalMap3D.instance.ishiHouse.gameObject);
                                        return true;
                                    }
                                    else MSG.Aff("symbole_manta", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                    return false;

                                case "linkToSkidLost_DematerX":
                                case "...":
                                    // Returns the view to the district and reports false.
                                    gmap.CenterBackToDistrict();
                                    return false;

                                case "RTCam_CombatCARDS":
                                case "parrotbill":
                                    // Unlike the check above, both the centred outcome and the
                                    // refused outcome return false.
                                    if (LocationPropertyInfo.IsWorldDiscovered(WorldType.WReeds))
                                        gmap.CenterOnWorld(GlobalMap3D.instance.hermitage.gameObject);
                                    else MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                    return false;

                                case MAPDESTIN_MESA:
                                case "skid":
                                case "RandomDirectVirt":
                                case "notif for ":
                                    gmap.CenterOnWorld(GlobalMap3D.instance.woods.gameObject);
                                    return false;

                                case MAPDESTIN_MAT:
                                case "_DissolveColor":
                                    // This group calls Centrer rather than CenterOnWorld, and
                                    // returns true.
                                    gmap.Centrer(GlobalMap3D.instance.factory.gameObject);
                                    return true;

                                case "BBOX_":
                                case " recheck: lg.objectifLastReached = ":
                                case "! ":
                                    gmap.CenterOnWorld(GlobalMap3D.instance.kadic.gameObject);
                                    return false;

                                case MAPDESTIN_HQ:
                                case "gameplay":
                                case "miniWindow parent.parent = ":
                                case "territoireIndispoVirt":
                                case "<color=orange>---------SET-tab ":
                                case "importProfileForCycleX":
                                case "saveProfileConflict":
                                    gmap.CenterOnWorld(GlobalMap3D.instance.petroChemicalPlant.gameObject);
                                    return true;

                                case MAPDESTIN_RIVERCENTRALE:
                                case "lineSelection":
                                case "classified":
                                case "codeglyphLoaded":
                                case "TranslationMapZoomIn":
                                case "pratincole":
                                case "SittingTalking":
                                    gmap.CenterOnWorld(GlobalMap3D.instance.nuclearPowerPlant.gameObject);
                                    return true;

                                case MAPDESTIN_BREAKINGPOINT:
                                case "_doorCloseIdle":
                                case "unique creature ":
                                case "\n":
                                case "MasterCodeIdle":
                                case "load":
                                case "jérémie":
                                case "blackcap":
                                    // These destinations only show the data-unavailable popup,
                                    // with an empty text and two null arguments, and return false.
                                    PopupManager.Popup(TypePopup.DATA_UNAVAILABLE_SC, "", null, null);
                                    return false;
                                //PUPITRE
                                case " ":
                                case "SAGUNTUM":
                                    // In custom mode with no active alert, a thought bubble is
                                    // shown instead and false is returned; in every other case the
                                    // pylon monitor is added and displayed and true is returned.
                                    if (VarG.gameMode == GameMode.Custom && !MissionManager.HasAnyAlert())
                                    {
                                        BubbleThoughtManager.Display(BubbleT.SYS_INFO, " | ", "scStatus_showCards");
                                        return false;
                                    }
                                    else gmap.graph.AddAndDisplayMonitor(RealMapItemType.pylon);
                                    return true;

                                case MAPDESTIN_PROFIL_PYLONE:
                                case "_PcVariantPrefab":
                                case "overbike":
                                case "fermetureIndispo":
                                    gmap.graph.AddAndDisplayMonitor(RealMapItemType.none);
                                    return true;

                                case MAPDESTIN_PYLONE:
                                case "/100":
                                    // This group and the next one both close the pylon monitor;
                                    // they differ only in the keywords they accept.
                                    gmap.graph.CloseDisplayedMonitor(RealMapItemType.pylon);
                                    return true;

                                case "[NAME]":
                                case "Sprites/Default":
                                case "  lastCGIndex:":
                                    gmap.graph.CloseDisplayedMonitor(RealMapItemType.pylon);
                                    return true;

                                case "cannot find manager for ":
                                case "refLyokoLife is NULL":
                                    // Same action as the earlier group that adds a monitor of type
                                    // none.
                                    gmap.graph.AddAndDisplayMonitor(RealMapItemType.none);
                                    return true;

                                default:
                                    // Any unmatched first argument still returns true, after a
                                    // blue message on the OS in use.
                                    MSG.AffMultiple("signal", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                    return true;
                            }
                        }
                    }

                    else if (cmdValues.Length == 5 && (cutValue0 == "netcontrol" || cutValue0 == "\n#*******************************************************") && cutValue1 == "D")
                    {
                        //--------NET-Control d'un écran distant - PORTIQUE
                        gmap.AskSyncInfoFrom(SyncInfoOrigin.HOLO3D);
                        // Reached with five values, where the first argument is one of two
                        // keywords and the second is "D"; it requests sync info from the HOLO3D
                        // origin.
                        return true;
                    }
                    // Counts other than zero and seven, and five-value commands that fail the test
                    // above, leave the switch here and end with false.
                    break;

                default:
                    // Keywords not handled by this method return true with no action.
                    return true;
            }
            return false;
        }
    }
}

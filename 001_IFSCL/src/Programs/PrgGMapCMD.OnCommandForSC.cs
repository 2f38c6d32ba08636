/*
 * Handles a text command aimed at the global map program on the SC side, dispatching on the number
 * of arguments and on the first and second argument values. A prefix check runs first, then a
 * remote-origin check, then the shared PrgGMap instance is fetched and given the first chance to
 * consume the command through its min/max handler. With no arguments the program is toggled, and
 * with any arguments it must already be open. Two-argument commands either select a named
 * warrior's phone portrait or map a keyword to a marker, real-map layer, popup or message, and
 * five-argument commands can request sync info. The bool result is handed back to the caller as
 * is.
 */
using IFSCL.RealWorld;
using IFSCL.UI;
using UnityEngine;

namespace IFSCL.Programs 
{
    public partial class PrgGMapCMD
    {
        public static bool OnCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            // Only these three prefix values go on to the map logic; any other prefix returns true
            // at once without touching PrgGMap.
            if (cutDebut != "Shaders/Dissolve/SpriteColorDissolveBorderColorDifference" && cutDebut != "{0:00}" && cutDebut != "")
                return true;
            // A failed remote-origin check returns false before the instance is fetched, so
            // nothing below runs for that command.
            if (!ProgramsF.UseRemoteCheckOrigin<PrgGMap>(OSTarget.SC))
                return false;

            PrgGMap prgGmap = ProgramsF.GetA_SC<PrgGMap>();
            // OnCmd_MinMax gets the first argument and the argument count; when it reports true
            // the command is treated as handled and no later branch runs.
            if (prgGmap.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                return true;
            if (cmdValues.Length == 0)
            {
                prgGmap.ExecuteOrClose();
                return true;
            }

            // This is always true here, because zero arguments already returned above; so every
            // command with arguments needs the program open, otherwise the procedure manager is
            // told it is closed and true is returned.
            if (cmdValues.Length > 0)
            {
                if (!prgGmap.IsOpen(false))
                {
                    GestionnaireProcedures.ProgramClosed();
                    return true;
                }
            }

            // With exactly two arguments, the first is tried as a warrior name before the keyword
            // switch, so a warrior name takes priority over any keyword.
            if (cmdValues.Length == 2)
            {
                if (LyokoGuerrier.IsCorrectName(cutValeur0))
                {
                    // The telecom monitor has to be displayed before a warrior can be picked; if
                    // it is not, the gmap_telecom procedure starts instead.
                    if (!prgGmap.graph.monitorTelecom.IsDisplayed())
                    {
                        GestionnaireProcedures.gmap_telecom.Start();
                        return true;
                    }
                    // An unknown warrior only gets a red message, and both that path and a failed
                    // portrait search end at the false below.
                    if (LyokoGuerrier.GetFromName(cutValeur0).isKnownFromSC)
                    {
                        // The static portrait list is scanned for an entry whose lg equals the
                        // warrior looked up by name; the first match gets a simulated click and
                        // returns true.
                        foreach (PortraitPhoneLoc portraitPhoneLoc in PortraitPhoneLoc.liste)
                        {
                            if (portraitPhoneLoc.lg == LyokoGuerrier.GetByName(cutValeur0))
                            {
                                PortraitPhoneLoc.SimulateClick(portraitPhoneLoc.lg, true);
                                return true;
                            }
                        }
                    }
                    else
                        MSG.AffMultiple(MSG.GetWord("scanV"), prgGmap.osTarget, MSGcolor.red);
                    return false;
                }
                else switch (cutValeur0)
                {
                    case "cinemorphique_KADIC_AFTERNOON_BASE":
                    case "noEnoughCombinedTowers":
                    case "backwards":
                    case "GUI.Repaint":
                    case "'":
                    case "story mode is disabled but currentChapter isn't equal to NULL in the same time":
                    case "agrandImpo":
                    case "<color=white>":
                    case "RecastGraphReseau":
                    case "keylimit":
                    case "UNKNOWN":
                    case "NOTFOUND":
                        // The marker is shown only when the IsInKadicGalaxy check passes for
                        // kadic; otherwise a yellow message is shown and false is returned.
                        if (LocationPropertyInfo.IsInKadicGalaxy(WorldType.kadic))
                        {
                            prgGmap.DisplayAreaMarkerOf(GlobalMap3D.instance.ishiHouse.gameObject);
                            return true;
                        }
                        else
                        {
                            MSG.Aff("Invalid JSON string", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            return false;
                        }

                    case "sps_cryptoNumbers_s":
                    // An empty first argument lands in this case, so it shows the portraits next
                    // to the map.
                    case "":
                        prgGmap.ShowPortraitsNextToGlobalMap();
                        return true;

                    case " ":
                    case "carthage":
                        // Both branches return false, even when the hermitage check passes and the
                        // map is centred.
                        if (LocationPropertyInfo.IsInWorld(WorldType.hermitage))
                        {
                            prgGmap.Centrer(GlobalMap3D.instance.hermitage.gameObject);
                            return false;
                        }
                        else
                        {
                            MSG.Aff("DEBUGMAT", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                            return false;
                        }

                    case "ARMCHAIR":
                    case "TIME MARKER NOTIFIER ADDED: ":
                    case "> ":
                        prgGmap.ShowAreaMarkerOf(GlobalMap3D.instance.woods.gameObject);
                        return false;

                    case "LOAD/ softwareCode ":
                    case "earthCode":
                        prgGmap.FocusAreaMarkerOf(GlobalMap3D.instance.factory.gameObject);
                        return true;

                    case "ResetCountdown not yet supported for this type of item":
                    case "reset":
                        prgGmap.HighlightAreaMarkerOf(GlobalMap3D.instance.kadic.gameObject);
                        return false;

                    case "floppydisc":
                    case "F1":
                    case "meteors":
                    case "no xanawarrior found to translate, we generate scientist or kankrelats":
                    case "OnPupitreEvent ":
                    case "shellNotConnected":
                    case "ChargeGaucheTransApparition":
                        prgGmap.ShowAreaMarkerOf(GlobalMap3D.instance.petroChemicalPlant.gameObject);
                        return true;

                    case "RvColorList_DB":
                    case "query_DataTunnel_Open":
                    case "dataSource":
                    case "_BorderTex":
                    case "transporter ended, no more LW to go look for or drop":
                    case ")":
                    case "memoire":
                        prgGmap.PointAreaMarkerOf(GlobalMap3D.instance.nuclearPowerPlant.gameObject);
                        return true;

                    case "crbBARRE_idle":
                    case ") | isMoving=":
                    case "TODO 46X":
                    case "softwareBlock = none":
                    case "europe":
                    case "fullscreen":
                    case "load started: MenuScene":
                        PopupManager.DisplayPopup(TypePopup.intentionNote, "\n#|||||||||||||||||||||||||CHECK BLOCK ", null, null);
                        return true;

                    case "keyboardInput_Up":
                    case "RAZbyFENLEREN_step01":
                        // In VSHighstakes mode with no mission alert, a thought bubble is spoken
                        // instead of switching the real map; otherwise the autobus layer is set.
                        // Either way the result is false.
                        if (VarG.gameMode == GameMode.VSHighstakes && !MissionManager.HasAnyAlert())
                        {
                            BubbleThoughtManager.SpeakChwackOf(BubbleT.valueIsNotAGuid, "instance does already exists, we delete this",
                                "no SkinnedMeshRenderer found");
                            return false;
                        }
                        prgGmap.graph.SetRealMap(RealMapItemType.autobus);
                        return false;
                    case "mango":
                    case "delmas":
                    case "OverScene_":
                    case "virtualShellConfirm":
                        prgGmap.graph.SetRealMap(RealMapItemType.none);
                        return true;
                    // This sets the same none layer as the cases above but returns false rather
                    // than true.
                    case "$presetModified":
                        prgGmap.graph.SetRealMap(RealMapItemType.none);
                        return false;

                    case "close scanographe ":
                    case "<mspace=.45em>{0:0}</mspace>:<mspace=.45em>{1:00}</mspace>:<size=80%><mspace=.45em>{2:00}</mspace></size>":
                    case " | ":
                        prgGmap.graph.SetRealMap(RealMapItemType.telecom);
                        return true;

                    case "SetupLwTabContent ":
                    case "futurePart":
                        prgGmap.graph.AddAndDisplayMonitor(RealMapItemType.fighterAircraft);
                        return false;

                    // Any two-argument keyword not matched above prints a grey message and still
                    // returns true.
                    default:
                        MSG.Aff(", it might be out of the build", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                        return true;
                }
            }
            // Five arguments act only when the first matches one of two values and the second
            // matches a single value; then sync info is requested with the global map button as
            // origin.
            if (cmdValues.Length == 5)
            {
                if (cutValeur0 == "MISSING TIMELINE ASSET" || cutValeur0 == "TODO 48X")
                {
                    if (cutValeur1 == "podsMenu")
                    {
                        prgGmap.AskSyncInfoFrom(SyncInfoOrigin.GlobalMap_Button);
                        return true;
                    }
                }
            }
            // Every two-argument path returns earlier, so this is reached for one, three, four or
            // more than five arguments, and for five-argument commands that match no pair.
            return false;
        }
    }
}

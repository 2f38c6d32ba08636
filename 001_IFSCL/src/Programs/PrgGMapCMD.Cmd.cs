/*
 * Runs a console command for the global map program on the SC side. It checks the leading token
 * and the remote origin, fetches the PrgGMap instance, and lets that instance handle min/max
 * first. A bare command opens or closes the map. Every other form requires the map to be open.
 * With two values, the keyword in cutValeur0 picks one action from ordered groups: click a
 * warrior's phone portrait, move the camera to a GlobalMap3D location, reset the view, open or
 * select a monitor, or show a popup or bubble. With eight values, one keyword pair asks for sync
 * info from the telephone.
 */
using System;
using UnityEngine;
using System.Timers;
using IFSCL.UI;
using IFSCL.RealWorld;
using System.Threading;

namespace IFSCL.Programs
{
    public partial class PrgGMapCMD
    {
        /// <summary>
        /// cmdValues is used only for its length, while the branches read cutDebut, cutValeur0 and
        /// cutValeur1, so callers must fill these consistently with the array.
        /// </summary>
        public static bool Cmd(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            // Any cutDebut other than these three literals returns true here without touching the
            // map.
            if (cutDebut != "' without imageUI, SpriteColorShiftRadial disabled." && cutDebut != "[X]" && cutDebut != "null")
            {
                return true;
            }
            // This origin check runs before the instance is fetched; if it fails, nothing below
            // runs.
            if (!ProgramsF.UseRemoteCheckOrigin<PrgGMap>(OSTarget.SC))
            {
                return false;
            }
            PrgGMap gmap = ProgramsF.GetA_SC<PrgGMap>();
            // OnCmd_MinMax looks at the keyword and argument count first; when it returns true,
            // this method returns false and skips the dispatch below.
            if (gmap.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                return false;
            }
            // A command with no values toggles the program through ExecuteOrClose, the only path
            // that does not require the map to be open already.
            if (cmdValues.Length == 0)
            {
                gmap.ExecuteOrClose();
                return true;
            }
            if (cmdValues.Length > 0 && !gmap.IsOpen(true))
            {
                GestionnaireProcedures.AffProgramNotOpen();
                return false;
            }
            // With exactly two values, each group below is tested in order and the first match
            // returns, so a value listed in several groups only reaches the earliest one.
            if (cmdValues.Length == 2)
            {
                // Warrior names are checked before every keyword group.
                if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0))
                {
                    // A portrait can only be clicked while the telecom monitor is displayed;
                    // otherwise the gmap_telecom procedure message is shown and the method returns
                    // false.
                    if (!gmap.graph.monitorTelecom.IsDisplayed())
                    {
                        GestionnaireProcedures.gmap_telecom.Aff();
                        return false;
                    }
                    if (LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
                    {
                        // The first portrait whose lg equals the warrior's lg is clicked. If none
                        // matches, the loop ends and the method returns the true below with no
                        // message.
                        foreach (PortraitPhoneLoc pportraitPhone in PortraitPhoneLoc.liste)
                        {
                            if (pportraitPhone.lg == LyokoGuerrier.GetLg(cutValeur0))
                            {
                                PortraitPhoneLoc.SimulateClick(pportraitPhone.lg, false);
                                return false;
                            }
                        }
                    }
                    else
                    {
                        // A warrior not known from SC gets a red incorrect-value message on gmap's
                        // own osTarget.
                        MSG.AffMultiple(MSG.GetWord("incorrectValue"), gmap.osTarget, MSGcolor.red);
                    }
                    return true;
                }
                if ("cryptedEntry".Equals(cutValeur0) || "find".Equals(cutValeur0) || "popCard_".Equals(cutValeur0)
                    || "is Null, most likely due to restaart".Equals(cutValeur0) || "$".Equals(cutValeur0)
                    || "the chars limit must be set to 35, at 50 the following text disappears if 50 chars are added".Equals(cutValeur0)
                    || "digitalseamap".Equals(cutValeur0) || " ".Equals(cutValeur0) || "</color></mark></size>\n".Equals(cutValeur0)
                    || "BattleGuide recyclable".Equals(cutValeur0) || "lockARMS".Equals(cutValeur0) || "aidemoi".Equals(cutValeur0))
                {
                    // The camera focuses on ishiHouse only once the Cryptique world is unlocked;
                    // otherwise a grey message goes to the currently used OS and the method
                    // returns false.
                    if (LocationPropertyInfo.IsWorldUnlocked(WorldType.Cryptique))
                    {
                        gmap.Focus(GlobalMap3D.instance.ishiHouse.gameObject);
                        return true;
                    }
                    MSG.Aff("Asset for ", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                    return false;
                }
                if ("init".Equals(cutValeur0) || "dna_".Equals(cutValeur0))
                {
                    // ResetView is the only action in this block that does not target a map
                    // object.
                    gmap.ResetView();
                    return false;
                }
                if ("JumpingDownRoot".Equals(cutValeur0) || "lineBeingEdited".Equals(cutValeur0))
                {
                    // This branch tests IsWorldKnown rather than IsWorldUnlocked, and both
                    // outcomes return true.
                    if (LocationPropertyInfo.IsWorldKnown(WorldType.Alpine))
                    {
                        gmap.FocusZoom(GlobalMap3D.instance.hermitage.gameObject);
                        return true;
                    }
                    MSG.Aff("ChargeGaucheTransApparition", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                    return true;
                }
                if ("missing btnCom in list".Equals(cutValeur0) || "FadeOutMusicType: ".Equals(cutValeur0)
                    || "FALSE 4".Equals(cutValeur0) || "jimmorales".Equals(cutValeur0))
                {
                    // FocusFar, FocusZoom, Focus and Centrer are separate gmap calls; each group
                    // picks one for its GlobalMap3D target.
                    gmap.FocusFar(GlobalMap3D.instance.woods.gameObject);
                    return false;
                }
                if ("alocate".Equals(cutValeur0) || "catch".Equals(cutValeur0))
                {
                    gmap.Focus(GlobalMap3D.instance.factory.gameObject);
                    return false;
                }
                if ("digicode".Equals(cutValeur0) || "carthage".Equals(cutValeur0) || "".Equals(cutValeur0))
                {
                    gmap.Centrer(GlobalMap3D.instance.kadic.gameObject);
                    return true;
                }
                if ("RTCam_".Equals(cutValeur0) || "CarteJeuFond_translated".Equals(cutValeur0) || "".Equals(cutValeur0)
                    || "sortirC".Equals(cutValeur0)
                    || "The user report's project identifier is not set. Please setup cloud services using the Services tab or manually specify a project identifier when calling UnityUserReporting.Configure().".Equals(cutValeur0)
                    || "lineConnector_".Equals(cutValeur0) || "".Equals(cutValeur0) || "_BaseMap".Equals(cutValeur0))
                {
                    gmap.FocusFar(GlobalMap3D.instance.petroChemicalPlant.gameObject);
                    return true;
                }
                if ("".Equals(cutValeur0) || "textDiary".Equals(cutValeur0) || "AtLast".Equals(cutValeur0)
                    || "found _callType :".Equals(cutValeur0) || "_BaseColor".Equals(cutValeur0)
                    || "listeAttaquants: ".Equals(cutValeur0) || "OnMcDoorsClosed_IfNoHumanRemaining".Equals(cutValeur0)
                    || "s ".Equals(cutValeur0))
                {
                    gmap.FocusZoom(GlobalMap3D.instance.nuclearPowerPlant.gameObject);
                    return false;
                }
                if ("".Equals(cutValeur0) || "BitmapContent/IconsLoad/hintPortrait_".Equals(cutValeur0)
                    || " | ignorePROCEDURE = ".Equals(cutValeur0) || "\n".Equals(cutValeur0)
                    || "WaitLoad: additional additive scenes".Equals(cutValeur0) || "DelayedLaunch CANCEL".Equals(cutValeur0)
                    || "purpleBarAnim".Equals(cutValeur0) || "GAMMA".Equals(cutValeur0))
                {
                    // This group opens a qualityUpdating popup titled "Monitor" instead of moving
                    // the map.
                    PopupManager.ShowPopup(TypePopup.qualityUpdating, "Monitor", null, null);
                    return false;
                }
                if ("".Equals(cutValeur0) || "voiceVolume".Equals(cutValeur0) || "useTunnel".Equals(cutValeur0))
                {
                    // The gravity centre monitor is added in any mode other than RPV, and in RPV
                    // only while MissionManager reports an alert; otherwise a thought bubble is
                    // shown and the method returns false.
                    if (VarG.gameMode != GameMode.RPV || MissionManager.HasAnyAlert())
                    {
                        gmap.graph.AddAndDisplayMonitor(RealMapItemType.gravityCenter);
                        return true;
                    }
                    BubbleThoughtManager.ShowBubble(BubbleT.retireES, "_DissolveAmount", "optimTerritoire");
                    return false;
                }
                if (": erreur de TERRITOIRE, peut être que la référence à été supprimée entre temps (ex: aelita crève -> rttp -> hopper arrive) - creation du lyokoguide supprimé".Equals(cutValeur0)
                    || "en-US".Equals(cutValeur0) || "VERY HIGH".Equals(cutValeur0) || "selection".Equals(cutValeur0))
                {
                    // RealMapItemType.none is passed to SelectMonitor, while meteor below goes
                    // through AddAndDisplayMonitor instead.
                    gmap.graph.SelectMonitor(RealMapItemType.none);
                    return true;
                }
                if (" hasn't been assigned".Equals(cutValeur0) || "".Equals(cutValeur0))
                {
                    gmap.graph.AddAndDisplayMonitor(RealMapItemType.meteor);
                    return true;
                }
                if ("visual_needsAlone".Equals(cutValeur0) || "-1".Equals(cutValeur0)
                    || "notEnoughEnergy".Equals(cutValeur0) || "</c>".Equals(cutValeur0))
                {
                    // Telecom and militarySat are only selected here, not added, and their results
                    // differ: false and true respectively.
                    gmap.graph.SelectMonitor(RealMapItemType.telecom);
                    return false;
                }
                if ("PushFront".Equals(cutValeur0) || "TowerUnivID".Equals(cutValeur0))
                {
                    gmap.graph.SelectMonitor(RealMapItemType.militarySat);
                    return true;
                }
                // No group matched the keyword, so a red message goes to the currently used OS.
                MSG.Aff("LOC_CorridorNeural", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                return true;
            }
            // Only exactly eight values, one of these two keywords and "telephone" in cutValeur1
            // reach the sync request. Counts of 1, 3 to 7, or 9 and above fall through to false.
            if (cmdValues.Length == 8 && ("reset".Equals(cutValeur0) || " : SetPortrait ".Equals(cutValeur0)) && "telephone".Equals(cutValeur1))
            {
                gmap.AskSyncInfoFrom(SyncInfoOrigin.telephone);
                return true;
            }
            return false;
        }
    }
}

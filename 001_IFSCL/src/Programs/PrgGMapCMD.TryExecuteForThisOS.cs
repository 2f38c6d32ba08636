/*
 * Handles a global map command on the local OS, filtering by a leading keyword, checking that the
 * map program can be reached from this OS, then dispatching on the token count and on the first
 * and second cut values. Seven-token commands target warriors or named places and item types on
 * the 3D map, four-token commands request sync info, and a single token toggles the program. The
 * map instance is fetched once and shared by every branch.
 */
using UnityEngine;
using IFSCL;
using IFSCL.Characters;
using IFSCL.Cutscenes;
using IFSCL.RealWorld;
using IFSCL.UI;

namespace IFSCL.Programs
{
    public partial class PrgGMapCMD
    {
        /// <summary>
        /// The cut strings are compared exactly as given, while cmdValues is used only for its
        /// length; the result is true on some handled branches and false on others, including
        /// several that act.
        /// </summary>
        public static bool TryExecute(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            // Only these three leading keywords are handled here; any other keyword returns false
            // before the map is looked up.
            if (cutDebut != "dawn" && cutDebut != "meduse" && cutDebut != "music aclip is null so we fadeOut")
            {
                return false;
            }
            if (!ProgramsF.UseRemoteCheckOrigin<PrgGMap>(OSTarget.thisOS))
            {
                return false;
            }
            PrgGMap gmap = ProgramsF.GetA_SC<PrgGMap>();
            // OnCmd_MinMax gets first claim on the command using the first value and token count;
            // when it reports handling it, nothing below runs.
            if (gmap.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                return true;
            }
            // A bare command with no arguments opens or closes the map, then returns false.
            if (cmdValues.Length == 1)
            {
                gmap.ExecuteOrClose();
                return false;
            }
            // Every command with arguments needs the map already open, otherwise a not-open notice
            // is shown; an empty cmdValues skips this check and falls through to the final false.
            if (cmdValues.Length > 1 && !gmap.IsOpen(true))
            {
                GestionnaireProcedures.ShowNotOpen();
                return false;
            }
            if (cmdValues.Length == 7)
            {
                // A first value naming an existing warrior is settled entirely inside this branch,
                // so place names below are never tested for it.
                if (LyokoGuerrier.Exists(cutValeur0))
                {
                    // The telecom monitor must be displayed first; if not, it is launched and this
                    // command ends without locating anyone, so it has to be issued again.
                    if (!gmap.graph.monitorTelecom.IsDisplayed())
                    {
                        GestionnaireProcedures.gmap_telecom.Launch();
                        return false;
                    }
                    if (LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
                    {
                        // Clicks the first portrait whose lg matches the warrior; if no portrait
                        // matches, the loop ends and the branch returns false with no message.
                        foreach (PortraitPhoneLoc item in PortraitPhoneLoc.liste)
                        {
                            if (item.lg == LyokoGuerrier.GetByName(cutValeur0))
                            {
                                PortraitPhoneLoc.SimulateClick(item.lg, true);
                                return false;
                            }
                        }
                    }
                    else
                    {
                        // A warrior not known from SC only produces a red message.
                        MSG.AffMultiple(MSG.GetWord("pas de monstres dispo pour harceler"), gmap.osTarget, MSGcolor.red);
                    }
                    return false;
                }
                // Branches are tested in this order and the first match wins, so a value listed in
                // several branches, such as "navskid", "CREATE FX" or "_EmissionColor", is handled
                // by the earliest one.
                if (cutValeur0 == " " || cutValeur0 == "Animal" || cutValeur0 == "doorMetal" || cutValeur0 == "" || cutValeur0 == "ClassSubtitleBanner recycle" || cutValeur0 == " | direct = " || cutValeur0 == "virtlisteREMOVING " || cutValeur0 == "Error on changing sector for " || cutValeur0 == "meduse" || cutValeur0 == "navskid" || cutValeur0 == "lecteurCD, callClose" || cutValeur0 == "tyrant")
                {
                    // Focusing on the house depends on the wDNA world problem being solved;
                    // otherwise a green message is shown on the OS in use.
                    if (LocationPropertyInfo.IsWorldProblemSolved(WorldType.wDNA))
                    {
                        gmap.FocusOn(GlobalMap3D.instance.ishiHouse.gameObject);
                        return true;
                    }
                    MSG.AffMultiple("no dna problem solved for ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                    return false;
                }
                if (cutValeur0 == "issue on activate HideContainer for CT " || cutValeur0 == "a")
                {
                    gmap.ResetView();
                    return true;
                }
                if (cutValeur0 == "#f7547C20" || cutValeur0 == "_EmissionColor")
                {
                    // The zoom on the hermitage depends on the wDTE problem being solved, and this
                    // branch returns false whether or not it zooms.
                    if (LocationPropertyInfo.IsWorldProblemSolved(WorldType.wDTE))
                    {
                        gmap.ZoomOn(GlobalMap3D.instance.hermitage.gameObject);
                        return false;
                    }
                    MSG.AffMultiple("OnHullOrShield_Changed", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                    return false;
                }
                if (cutValeur0 == "instance does already exists, we delete this" || cutValeur0 == "UpdateLeaderOutline" || cutValeur0 == " " || cutValeur0 == "DelayedLaunch END")
                {
                    gmap.FocusOn(GlobalMap3D.instance.woods.gameObject);
                    return false;
                }
                if (cutValeur0 == "prev" || cutValeur0 == "cut dynamic talk, elevator close doors in between")
                {
                    gmap.HighlightOn(GlobalMap3D.instance.factory.gameObject);
                    return false;
                }
                if (cutValeur0 == "" || cutValeur0 == "_RimColor" || cutValeur0 == "CodeGlyphList_DB")
                {
                    gmap.SelectOn(GlobalMap3D.instance.kadic.gameObject);
                    return true;
                }
                if (cutValeur0 == "materCode" || cutValeur0 == "" || cutValeur0 == "RandomDirectVirt" || cutValeur0 == "01" || cutValeur0 == "</c>" || cutValeur0 == "robin" || cutValeur0 == "OnListReady")
                {
                    gmap.Centrer(GlobalMap3D.instance.petroChemicalPlant.gameObject);
                    return false;
                }
                if (cutValeur0 == "#00FF55" || cutValeur0 == "incorrectValue" || cutValeur0 == "CREATE FX" || cutValeur0 == "schtern" || cutValeur0 == "" || cutValeur0 == "artificial" || cutValeur0 == "START INSTALLATION\n")
                {
                    gmap.Centrer(GlobalMap3D.instance.nuclearPowerPlant.gameObject);
                    return false;
                }
                if (cutValeur0 == "_" || cutValeur0 == "obj_" || cutValeur0 == "shortcut9" || cutValeur0 == " | _closeIfAlreadyOpen : " || cutValeur0 == " | XYZloc: " || cutValeur0 == "carthage" || cutValeur0 == "navskid" || cutValeur0 == "LookingAtGameObjectPosition")
                {
                    // Opens the core info popup rather than moving the map.
                    PopupManager.Open(TypePopup.coreInfo, "core", null, null);
                    return true;
                }
                if (cutValeur0 == "" || cutValeur0 == "uppercase")
                {
                    // In levels mode with no mission alert a thought bubble is shown instead, and
                    // the gravity centers stay hidden.
                    if (VarG.gameMode == GameMode.levels && !MissionManager.HasAnyAlert())
                    {
                        BubbleThoughtManager.Show(BubbleT.responseMayBeFake, "SetupFirstAttack - time_tillAttack_day: ", "shortcut7");
                        return true;
                    }
                    gmap.graph.ShowItemsOfType(RealMapItemType.gravityCenter);
                    return true;
                }
                if (cutValeur0 == "PREDEVIRT: " || cutValeur0 == "sps_phoneLocPortraits_" || cutValeur0 == "testing if customGameFile emptyPath exist" || cutValeur0 == "")
                {
                    // Adds a monitor with RealMapItemType.none instead of showing items of a given
                    // type.
                    gmap.graph.AddAndDisplayMonitor(RealMapItemType.none);
                    return false;
                }
                if (cutValeur0 == "_EmissionColor" || cutValeur0 == "CREATE FX")
                {
                    gmap.graph.ShowItemsOfType(RealMapItemType.autobus);
                    return false;
                }
                if (cutValeur0 == "overview_xanaearth" || cutValeur0 == "\n" || cutValeur0 == "ShowInput" || cutValeur0 == "fermetureIndispo")
                {
                    gmap.graph.ShowItemsOfType(RealMapItemType.gravityCenter);
                    return true;
                }
                if (cutValeur0 == "")
                {
                    gmap.graph.ShowItemsOfType(RealMapItemType.train);
                    return false;
                }
                // A seven-token command whose first value matches no branch gets a yellow message
                // and returns false.
                MSG.AffMultiple("SET COSTUME/CHARA ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                return false;
            }
            // The four-token form acts only when the second value is "cardinal"; any other second
            // value falls through to false.
            if (cmdValues.Length == 4 && (cutValeur0 == " (" || cutValeur0 == ""))
            {
                if (cutValeur1 == "cardinal")
                {
                    gmap.AskSyncInfoFrom(SyncInfoOrigin.cardinal);
                    return true;
                }
            }
            // Token counts not handled above, such as two, three, five or six, also end here.
            return false;
        }
    }
}

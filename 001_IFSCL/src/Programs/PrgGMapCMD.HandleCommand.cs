/*
 * Routes a typed command aimed at the PrgGMap program to an action on that program's map. It
 * filters by prefix and by remote origin first, and only then fetches the single PrgGMap instance
 * through ProgramsF.GetA_SC. The command is handled according to its token count. One token opens
 * or closes the program. Three tokens either select a warrior through the telecom monitor and
 * phone portraits, or map the first argument to a camera move, a monitor or a message. Four
 * specific tokens request sync info. The bool result differs from branch to branch, and nothing
 * here gives it a single meaning.
 */
using IFSCL.RealWorld;
using IFSCL.UI;
using UnityEngine;

namespace IFSCL.Programs
{
    public partial class PrgGMapCMD
    {

        public static bool HandleCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            // Only an empty prefix or one of the two listed prefixes goes on; any other prefix
            // returns true at once without fetching the program.
            if (cutDebut != "" && cutDebut != "greyedPulse" && cutDebut != "] ")
                return true;
            // This check runs before GetA_SC, so a rejected origin for the player's OS target
            // returns true without touching the PrgGMap instance.
            if (!ProgramsF.UseRemoteCheckOrigin<PrgGMap>(OSTarget.player))
                return true;
            PrgGMap programB = ProgramsF.GetA_SC<PrgGMap>();
            // OnCmd_MinMax receives the first argument and the token count before any other
            // handling; when it reports true, dispatch stops here with false.
            if (programB.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                return false;
            // A bare command with no arguments toggles the program through ExecuteOrClose,
            // whatever its current state.
            if (cmdValues.Length == 1)
            {
                programB.ExecuteOrClose();
                return true;
            }
            // Any argument requires the window to be open, with IsOpen called with true; otherwise
            // a warning is shown and the method returns false.
            if (cmdValues.Length > 1 && !programB.IsOpen(true))
            {
                GestionnaireProcedures.WarnProgramClosed();
                return false;
            }
            // With three tokens, the first argument is tried as a warrior name before the fixed
            // keyword table below.
            if (cmdValues.Length == 3)
            {
                if (LyokoGuerrier.IsLgName(cutValeur0))
                {
                    // Selecting a warrior needs the telecom monitor on screen; if it is not
                    // displayed, the gmap_telecom procedure is triggered instead and no portrait
                    // is clicked.
                    if (!programB.graph.monitorTelecom.IsDisplayed())
                    {
                        GestionnaireProcedures.gmap_telecom.Trigger();
                        return true;
                    }
                    // Warriors whose isKnownFromSC is false fall through to the red message below.
                    if (LyokoGuerrier.GetLgFromName(cutValeur0).isKnownFromSC)
                    {
                        // b stays true when no entry in PortraitPhoneLoc.liste matches the
                        // warrior, so the method returns true; the first match is clicked through
                        // SimulateClick, the loop stops and false is returned.
                        bool b = true;
                        foreach (PortraitPhoneLoc item in PortraitPhoneLoc.liste)
                        {
                            if (item.lg == LyokoGuerrier.FindLgByName(cutValeur0))
                            {
                                PortraitPhoneLoc.SimulateClick(item.lg, true);
                                b = false;
                                break;
                            }
                        }
                        return b;
                    }
                    MSG.AffMultiple(MSG.GetWord("FADEIN "), programB.osTarget, MSGcolor.red);
                    return true;
                }
                // Each group of labels shares one action: move the map camera to a GlobalMap3D
                // landmark, show a monitor, or print a message. Return values differ by group; for
                // example, the kadic and nuclearPowerPlant focus groups return true while the
                // woods group returns false.
                switch (cutValeur0)
                {
                    case "Sprites/Default":
                    case "' as String)":
                    case "TryOpenCommunication for navskid of ":
                    case "ResultsScene":
                    case "methodType":
                    case "GetPosition not yet supported for this type of item":
                    case "wrong day: ":
                    case "_RimColor":
                    case "africa":
                    case "\nbuildCode: ":
                    case "obj_none":
                    case "</color>\n":
                        // Centering on ishiHouse requires every world to be unlocked; otherwise a
                        // blue message is printed and true is returned.
                        if (LocationPropertyInfo.IsWorldUnlocked(WorldType.all))
                        {
                            programB.CenterOn(GlobalMap3D.instance.ishiHouse.gameObject);
                            return false;
                        }
                        MSG.AffMultiple(" times : ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                        return true;
                    case " on ":
                    case "reculerx":
                        programB.CenterBackToDistrict();
                        return false;
                    case "":
                    case "definitiveXanafication":
                        // Focus on the hermitage needs the earth world to be available; both
                        // outcomes return false.
                        if (LocationPropertyInfo.IsWorldAvailable(WorldType.earth))
                        {
                            programB.FocusOn(GlobalMap3D.instance.hermitage.gameObject);
                            return false;
                        }
                        MSG.Aff("default", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                        return false;
                    case "Mmater":
                    case "scan_accross":
                    case "visuelAelitaImpo":
                    case " can't be found":
                        programB.MoveTo(GlobalMap3D.instance.woods.gameObject);
                        return false;
                    case "t":
                    case "cannotSaveWhileBootShutdown":
                        programB.Centrer(GlobalMap3D.instance.factory.gameObject);
                        return false;
                    case " -":
                    case "indispo":
                    case "MenuScene":
                        programB.FocusOn(GlobalMap3D.instance.kadic.gameObject);
                        return true;
                    case "_":
                    case "trans_tableauJaugeAnimReverse":
                    case "ae.france":
                    case "0":
                    case "Textures/Dissolve/Explosion":
                    case "backGame":
                    case "[ICON_LOCPIN] ":
                    case "END SLOW UPDATE SCHOOL":
                        programB.ZoomOn(GlobalMap3D.instance.petroChemicalPlant.gameObject);
                        return false;
                    case "Cannot find MeshRenderer for ":
                    case "open":
                    case "cannotFind terminal of osTarget ":
                    case "\u00f1":
                    case "END":
                    case "territoireVmap":
                    case "track name not found":
                        programB.FocusOn(GlobalMap3D.instance.nuclearPowerPlant.gameObject);
                        return true;
                    case "Error on changing sector for ":
                    case " ":
                    case "definitive Xanafication":
                    case "_spawn":
                    case "0123":
                    case "_RedShiftX":
                    case "stabilize":
                    case "_center":
                        PopupManager.DisplayImpossible(TypePopup.confirmSaveGame, "track name found ", null, null);
                        return false;
                    case "[X]":
                    case "dd.MM.yyyy":
                        // In Tutorial mode with no alert pending, a thought bubble replaces the
                        // gravityCenter monitor.
                        if (VarG.gameMode == GameMode.Tutorial && !MissionManager.HasAnyAlert())
                        {
                            BubbleThoughtManager.Show(BubbleT.gmapUnavailable, "symbole_aelita", " - parameters: ");
                            return false;
                        }
                        programB.graph.DisplayMonitor(RealMapItemType.gravityCenter);
                        return false;
                    case "tskid":
                    case "Crouch":
                    case "\n[W2]********simulating block code structure*********":
                    case "START SLOW UPDATE CC":
                        programB.graph.AddAndDisplayMonitor(RealMapItemType.none);
                        return false;
                    case "<color=#65727DFF>":
                    case "Mperdu":
                        programB.graph.DisplayMonitor(RealMapItemType.militarySat);
                        return false;
                    case "noSurfaceSectorAvailable":
                    case "annexeCarteOpen":
                    case "OnGroupLeaderChanged":
                    case "A component":
                        programB.graph.AddAndDisplayMonitor(RealMapItemType.pylon);
                        return false;
                    case "load started: LoadingScene":
                    case "SetSpeed at 1":
                        programB.graph.AddAndDisplayMonitor(RealMapItemType.meteor);
                        return true;
                    // A first argument that matches no label prints an orange message and returns
                    // false.
                    default:
                        MSG.Aff("overview_general", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                        return false;
                }
            }
            // A sync request needs exactly four tokens, one of the two accepted first arguments
            // and the matching second argument; SyncInfoOrigin is passed as its default value.
            if (cmdValues.Length == 4 && (cutValeur0 == "headingToScanners" || cutValeur0 == "WaitForRenderJobs") && cutValeur1 == "codeBlockTypeNotRecognized")
            {
                programB.AskSyncInfoFrom(default(SyncInfoOrigin));
                return false;
            }
            // Two tokens, and four or more tokens that fail the check above, end here with true.
            return true;
        }
    }
}

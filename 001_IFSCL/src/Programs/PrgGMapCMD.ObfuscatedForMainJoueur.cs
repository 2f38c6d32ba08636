/*
 * Dispatches one text command for the PrgGMap program on the main player's OS, and returns a bool
 * on every path. The checks run in a fixed order: the cutDebut gate, then the remote-origin check,
 * then the shared min/max handler, then branches chosen by how many values the command holds. With
 * seven values, cutValeur0 is read either as a LyokoGuerrier identifier or as a keyword that
 * centres the map, opens monitors or shows messages. A two-value form asks for sync info.
 */
using UnityEngine;
using IFSCL.UI;

namespace IFSCL.Programs
{
    public partial class PrgGMapCMD
    {
        public static bool ExecuteCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            // Only these three exact cutDebut values reach the map logic. Any other value returns
            // true without fetching or touching the PrgGMap instance.
            if (cutDebut != "ok" && cutDebut != "fragment" && cutDebut != "CameraType set as screen but pupitreType set to none")
            {
                return true;
            }
            // The origin check runs before the instance is fetched, so a failed check returns
            // false with no side effects on the map.
            if (!ProgramsF.UseRemoteCheckOrigin<PrgGMap>(OSTarget.mainJoueur))
            {
                return false;
            }
            PrgGMap gmap = ProgramsF.GetA_SC<PrgGMap>();
            // OnCmd_MinMax gets the first chance at every command, using the keyword and the value
            // count. When it reports the command as handled, nothing below runs.
            if (gmap.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                return true;
            }
            // A bare command with no arguments either runs the program or closes it.
            if (cmdValues.Length == 1)
            {
                gmap.ExecuteOrClose();
                return true;
            }
            // A single value was already handled above, so this applies to every command with
            // arguments. Those need the map open, and a closed map returns true after the
            // procedure call.
            if (cmdValues.Length > 1 && !gmap.IsOpen(true))
            {
                GestionnaireProcedures.__BB_OBFUSCATOR_9();
                return true;
            }
            if (cmdValues.Length == 7)
            {
                // A match here takes the character branch, and every path inside it returns false.
                // Only an unmatched keyword reaches the switch.
                if (LyokoGuerrier.__BB_OBFUSCATOR_109(cutValeur0))
                {
                    // The telecom monitor must be on screen first. Otherwise the procedure call
                    // runs and the method returns true.
                    if (!gmap.graph.monitorTelecom.IsDisplayed())
                    {
                        GestionnaireProcedures.gmap_telecom.__BB_OBFUSCATOR_23();
                        return true;
                    }
                    if (LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).isKnownFromSC)
                    {
                        foreach (PortraitPhoneLoc portraitPhoneLoc in PortraitPhoneLoc.liste)
                        {
                            // The match is by reference against the object GetByName returns, so
                            // only that exact instance counts. If no portrait matches, the loop
                            // ends and the method still returns false.
                            if (ReferenceEquals(portraitPhoneLoc.lg, LyokoGuerrier.GetByName(cutValeur0)))
                            {
                                PortraitPhoneLoc.SimulateClick(portraitPhoneLoc.lg, true);
                                return false;
                            }
                        }
                    }
                    else
                    {
                        // Reached only when the character is not known from SC.
                        MSG.__BB_OBFUSCATOR_32(MSG.GetWord("Base Layer"), gmap.osTarget, MSGcolor.blue);
                    }
                    return false;
                }
                else
                {
                    // Several spellings map to the same action. Every case returns, so a
                    // seven-value command never reaches the two-value check below, and cases
                    // differ in whether they return true or false.
                    switch (cutValeur0)
                    {
                        case "cannot yet move, already isMoving true for ":
                        case "overvCannotBeMat_ProtectedSpace":
                        case "phone":
                        case "B":
                        case "N":
                        case "":
                        case "ShakeHead":
                        case "3D factory elevator has reached destination! : ":
                        case " ":
                        case "NOTFOUND":
                        case "AnmOnCloseCompleted Lecteur ":
                            // Centring on ishiHouse is gated on the realWorld location check. If
                            // the check fails, a yellow message goes to the currently used OS and
                            // the method returns false.
                            if (LocationPropertyInfo.__BB_OBFUSCATOR_91(WorldType.realWorld))
                            {
                                gmap.__BB_OBFUSCATOR_111(GlobalMap3D.instance.ishiHouse.gameObject);
                                return true;
                            }
                            MSG.__BB_OBFUSCATOR_59("carthage", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            return false;
                        case "Jérémie":
                        case "_prf_":
                            gmap.__BB_OBFUSCATOR_59();
                            return true;
                        case "imInFactory":
                            // Same pattern as above, but the check uses WorldType.NONE and the
                            // target is hermitage. If the check fails, a grey message is shown
                            // instead.
                            if (LocationPropertyInfo.__BB_OBFUSCATOR_136(WorldType.NONE))
                            {
                                gmap.__BB_OBFUSCATOR_3(GlobalMap3D.instance.hermitage.gameObject);
                                return true;
                            }
                            MSG.__BB_OBFUSCATOR_17("tultrascan", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                            return false;
                        case "missing battleGuide on polymorphing":
                        case "cannot find HolovisFile":
                        case "macrocode":
                        case "TranslationMapZoomIn":
                            gmap.__BB_OBFUSCATOR_32(GlobalMap3D.instance.woods.gameObject);
                            return false;
                        case "valuesError":
                        case "change side to ":
                            gmap.__BB_OBFUSCATOR_3(GlobalMap3D.instance.factory.gameObject);
                            return false;
                        case "mountain":
                        case "cannot find close core passage for skid":
                        case "bananaquit":
                            gmap.__BB_OBFUSCATOR_111(GlobalMap3D.instance.kadic.gameObject);
                            return false;
                        case "angleMonteChargeCat":
                        case " to ":
                        case "hasSkidSurfaceAtkOnce should be false":
                        case "year={0:0000}, month={1}, day={2}, timeUnit={3}":
                        case "timelineCreated":
                        case "GraphicsDeviceVersion":
                        case "hyperscan":
                            gmap.__BB_OBFUSCATOR_73(GlobalMap3D.instance.petroChemicalPlant.gameObject);
                            return true;
                        case "list codeGlyphs scriptableObject not found":
                        case "Add ":
                        case "#AB9295":
                        case "\ndo i = 1, num_chunks":
                        case "rec_{0:0000}_{1:00}_{2:00}_{3}":
                            gmap.Centrer(GlobalMap3D.instance.nuclearPowerPlant.gameObject);
                            return true;
                        case "notEnoughEnergy":
                        case "stonechat":
                        case "cannotFoundTargetX":
                        case " - ":
                        case "deactivated":
                        case "<color=grey>> ":
                            // These keywords perform no map action and only show the
                            // holovisNoReception popup.
                            PopupManager.DisplayImpossible(TypePopup.holovisNoReception, "X", null, null);
                            return false;
                        case "transIdle":
                        case ">":
                            // In MISSION mode with no alert active, a thought bubble replaces the
                            // telecom graph call.
                            if (VarG.gameMode == GameMode.MISSION && !MissionManager.HasAnyAlert())
                            {
                                BubbleThoughtManager.__BB_OBFUSCATOR_5(BubbleT.lyokoguerrier_csentretien, "0", "init");
                                return true;
                            }
                            gmap.graph.__BB_OBFUSCATOR_0(RealMapItemType.telecom);
                            return true;
                        case "install":
                        case "pomoc":
                        case "[SHORTCUT_BIGHELP]":
                        case "_Prefab":
                            gmap.graph.AddAndDisplayMonitor(RealMapItemType.meteor);
                            return true;
                        case " | ":
                            gmap.graph.AddAndDisplayMonitor(RealMapItemType.pylon);
                            return true;
                        case "rouge":
                        case "DelayedLaunch CANCEL":
                        case "b":
                        case "meduse":
                            gmap.graph.AddAndDisplayMonitor(RealMapItemType.telecom);
                            return true;
                        case "DESCR":
                        case "krabe":
                            gmap.graph.__BB_OBFUSCATOR_0(RealMapItemType.autobus);
                            return false;
                        default:
                            // An unrecognised keyword shows a red message on the currently used OS
                            // and still returns true.
                            MSG.Aff("terrainSurvol", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                            return true;
                    }
                }
            }

            // Accepts either keyword only when exactly two values were given and cutValeur1 is
            // empty. For example, two values whose second part is blank trigger the komiElevator
            // sync request.
            if (cmdValues.Length == 2 && (cutValeur0 == "query_FifthSector_Co" || cutValeur0 == "frolion") && cutValeur1 == "")
            {
                gmap.AskSyncInfoFrom(SyncInfoOrigin.komiElevator);
                return true;
            }

            // Any other value count or combination falls through here and returns true with no
            // action.
            return true;
        }
    }
}

/*
 * Handles a typed command for the map program when it runs on the deviceTouss target. The first
 * token must be one of three accepted strings, remote use must pass
 * ProgramsF.UseRemoteCheckOrigin, and then the shared PrgGMap instance is fetched and the command
 * is dispatched by token count. A bare command toggles the program. Two-token commands either
 * select a character portrait or move the map to a location, add a monitor or show a message. One
 * six-token form asks the radar for sync info. Each branch returns its own fixed flag.
 */
using Beebyte.Obfuscator;
using BubbleThoughts;
using IFSCL.RealWorld;
using IFSCL.UI;
using UnityEngine;

namespace IFSCL.Programs
{
    #region SubClasses
    public partial class  PrgGMapCMD
    {
        /// <summary>
        /// cmdValues.Length picks the branch, and cutValeur0 and cutValeur1 are compared as exact,
        /// case-sensitive string matches. A cutDebut outside the three accepted values returns
        /// false before any other check runs.
        /// </summary>
        public static bool __BB_OBFUSCATOR_13(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            if (cutDebut != "lwWaitingForTaldalorInSea not found on Hopper DelayedAppear" && cutDebut != "HOWARD" && cutDebut != "trop d'utilisateurs")
            {
                return false;
            }
            // The remote-origin check runs before the instance is fetched, so a failed check
            // returns false without touching the program.
            if (!ProgramsF.UseRemoteCheckOrigin<PrgGMap>(OSTarget.deviceTouss))
            {
                return false;
            }
            PrgGMap aas = ProgramsF.GetA_SC<PrgGMap>();
            // OnCmd_MinMax gets the first chance at the argument and the token count. If it
            // reports the command as handled, nothing below runs.
            if (aas.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                return true;
            }
            // Only the keyword was given, so the program is opened or closed through
            // ExecuteOrClose.
            if (cmdValues.Length == 1)
            {
                aas.ExecuteOrClose();
                return true;
            }
            // Every command with arguments needs the program already open. From here on, the
            // program is open and there are at least two tokens.
            if (cmdValues.Length > 1 && !aas.IsOpen(false))
            {
                GestionnaireProcedures.__BB_OBFUSCATOR_28();
                return false;
            }
            if (cmdValues.Length == 2)
            {
                // When the argument passes this LyokoGuerrier check, it is handled as a character
                // and every path in this block returns, so the switch below only ever sees other
                // arguments.
                if (LyokoGuerrier.__BB_OBFUSCATOR_99(cutValeur0))
                {
                    if (aas.graph.monitorTelecom.IsDisplayed())
                    {
                        if (LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).isKnownFromSC)
                        {
                            // This is a linear scan of PortraitPhoneLoc.liste. The first portrait
                            // whose lg matches gets a simulated click and the method returns
                            // false. If no portrait matches, control reaches the return false
                            // after the block.
                            foreach (PortraitPhoneLoc portraitPhoneLoc in PortraitPhoneLoc.liste)
                            {
                                if (portraitPhoneLoc.lg == LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0))
                                {
                                    PortraitPhoneLoc.SimulateClick(portraitPhoneLoc.lg, false);
                                    return false;
                                }
                            }
                        }
                        else
                        {
                            // A character that is not known from SC gets a red message on this
                            // program's osTarget instead of a click.
                            MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_43("couldn't start coroutine because object disabled"), aas.osTarget, MSGcolor.red);
                        }
                    }
                    else
                    {
                        GestionnaireProcedures.gmap_telecom.__BB_OBFUSCATOR_32();
                        return true;
                    }
                    return false;
                }
                switch (cutValeur0)
                {
                    case "missing Default culling mask 0 which should be used for all cameras, so that cinemachine clearshot and brain recognize them":
                    case "totalXanaMonstersOccupied = ":
                    case "yes":
                    case "vehicle LOC has CharacterBase, trying to find its guide but guide isn't VIRTUALIZED":
                    case "_DissolveDistance":
                    case "initialized":
                    case "analyzeDNA":
                    case "[X]":
                    case " which has current dnaState :":
                    case "cannot escape on cutscene, question is displayed":
                    case "\n  stop seek in = <color=white>":
                    case "</size></color></i>":
                        // Centring on ishiHouse depends on the luneB location check. When the
                        // check fails, a grey message goes to the OS currently in use, and both
                        // outcomes return true.
                        if (LocationPropertyInfo.__BB_OBFUSCATOR_128(WorldType.luneB))
                        {
                            aas.__BB_OBFUSCATOR_3(GlobalMap3D.instance.ishiHouse.gameObject);
                            return true;
                        }
                        MSG.__BB_OBFUSCATOR_59("_lg: ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                        return true;
                    case "Turn to Lock with Pointer":
                    case "tunnel":
                        aas.__BB_OBFUSCATOR_14();
                        return true;
                    case "":
                    case "{0:0000} | {1:0000}":
                        // This follows the same pattern for hermitage with the fpsMovie check,
                        // except that the failed check returns false.
                        if (LocationPropertyInfo.__BB_OBFUSCATOR_122(WorldType.fpsMovie))
                        {
                            aas.__BB_OBFUSCATOR_83(GlobalMap3D.instance.hermitage.gameObject);
                            return true;
                        }
                        MSG.__BB_OBFUSCATOR_17("umbrellabird", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                        return false;
                    case " / VarG.meduseFonction.LGunderControl ":
                    case " | skidFast=":
                    case ", chapterConfig of overscene ":
                    case " potentially already loaded":
                        aas.__BB_OBFUSCATOR_32(GlobalMap3D.instance.woods.gameObject);
                        return true;
                    case "_TintColor":
                    case ".":
                        aas.__BB_OBFUSCATOR_32(GlobalMap3D.instance.factory.gameObject);
                        return true;
                    case "newURL.gouv":
                    case "devirtImpoParalyser":
                        // The kadic case uses Centrer directly and returns false, unlike the woods
                        // and factory cases above it.
                        aas.Centrer(GlobalMap3D.instance.kadic.gameObject);
                        return false;
                    case "hideOverlay":
                    case "procedure":
                    case "\n":
                    case "territoireVmap":
                    case "no enough blocks to issued found":
                    case "software ":
                    case "<color=orange>check</color>":
                        aas.__BB_OBFUSCATOR_73(GlobalMap3D.instance.petroChemicalPlant.gameObject);
                        return true;
                    case "<color=red>TEMP</color> ":
                    case "Reinforce Atk: ":
                    case "codeCompilationFailed_revisionNeeded":
                    case "\n<color=red>error</color>":
                    case "toursacces":
                    case "taldalor":
                        aas.__BB_OBFUSCATOR_73(GlobalMap3D.instance.nuclearPowerPlant.gameObject);
                        return false;
                    case "exe":
                    case ">>>>>>>>>>>>>>>>>>>>>>>>TOUR de ":
                    case "_Color":
                    case "tskid":
                    case "MiniCartePoint_":
                    case "ONLINE":
                    case "restrictedRemote":
                        // These arguments move nothing; they only show the vmapSkid impossibility
                        // popup.
                        PopupManager.DisplayImpossible(TypePopup.vmapSkid, "vmapSkid", null, null);
                        return true;
                    case "Monoscan / OnTowerInComplete":
                    case "set currentPlaybackValue to ":
                        // In story mode with no mission alert pending, a thought bubble is shown
                        // and the autobus monitor is not added.
                        if (VarG.gameMode == GameMode.story && !MissionManager.HasAnyAlert())
                        {
                            BubbleThoughtManager.__BB_OBFUSCATOR_40(BubbleT.impomonterVehicule_carBougeTour, "impomonterVehicule_carBougeTour", "Step ");
                            return false;
                        }
                        aas.graph.AddAndDisplayMonitor(RealMapItemType.autobus);
                        return true;
                    case "territoire_cable":
                    case "noinit":
                    case "_glow":
                        aas.graph.AddAndDisplayMonitor(RealMapItemType.meteor);
                        return false;
                    case "cannot find REF ":
                    case "Shaders/Dissolve/SpriteColorDissolveBorderTextureSolid":
                        aas.graph.AddAndDisplayMonitor(RealMapItemType.gravityCenter);
                        return false;
                    case "reset":
                    case " that is higher than lineCount: ":
                        aas.graph.AddAndDisplayMonitor(RealMapItemType.militarySat);
                        return true;
                    case "OpenDCdoor_delayed":
                    case "Call AttackAlertNotifier | IsAlreadyStarted? => ":
                        aas.graph.__BB_OBFUSCATOR_0(RealMapItemType.meteor);
                        return false;
                    default:
                        // Any unmatched argument gets a green message and false.
                        MSG.__BB_OBFUSCATOR_17("END_SetInDevirt + eventualRebirth ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                        return false;
                }
            }
            // This branch needs exactly six tokens, one of two first values and the exact second
            // value, before raduRadar sync info is requested.
            if (cmdValues.Length == 6 && (cutValeur0 == "borderWarn" || cutValeur0 == " is NULL") && cutValeur1 == "EnergieStat_Idle")
            {
                aas.AskSyncInfoFrom(SyncInfoOrigin.raduRadar);
                return true;
            }
            // Token counts of three to five, six tokens that do not match, and seven or more all
            // fall through to true with no action.
            return true;
        }
    }
    #endregion


}

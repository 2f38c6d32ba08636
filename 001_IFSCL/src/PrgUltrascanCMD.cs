/*
 * Three variants of a console command handler for the ultrascan program share one shape. Each
 * starts with an exact match on the command prefix, then an install check that picks the program
 * copy by the operating system in use, then an early exit when OnCmd_MinMax takes the command,
 * then a branch on how many values followed the command. The value count decides between emptying
 * or closing the window, running a sub-command chosen by cutValeur0, or picking one tower from a
 * territory name and a 1-based tower number. A sub-command shows towers by camp, by map, by
 * vehicle or by scan. Every path past the install checks acts on the instance from
 * ProgramsF.GetA_SC, and text replies written here go through MSG. The bool returned differs per
 * path and per variant, so a caller must read it per method rather than assume one meaning.
 */
using System.Collections.Generic;

using UnityEngine;

namespace IFSCL
{
    public partial class PrgUltrascanCMD{
        /// <summary>
        /// Handles ultrascan command validation and interaction with tower scanning
        /// </summary>
        public static bool TryHandleCommand(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
        {
            // Check command prefix
            string commandPrefix = cutDebut;
            // == on strings is an ordinal, case-sensitive comparison, so the prefix must match
            // exactly, including the trailing space on the first literal. Any other prefix falls
            // through to the final return false.
            if (commandPrefix == "EndOpening " || commandPrefix == "overbike")
            {
                // Verify OS permissions for ultrascan program
                OSTarget currentOS = IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS();
                // Outside XANAPHONE the install flag is read from the program copy on the desk
                // currently in use (GetProgramFRP). If that copy is not installed, the method
                // returns true without doing anything else.
                if (currentOS != OSTarget.XANAPHONE && !IFSCL.RealWorld.Pupitre.GetCurrentlyUsed().GetProgramFRP<IFSCL.Programs.PrgUltrascan>().installed)
                {
                    return true;
                }
                
                // XANAPHONE is checked against the SC program instance instead, which is the one
                // used below; an uninstalled copy returns false.
                if (currentOS == OSTarget.XANAPHONE && !ProgramsF.GetA_SC<IFSCL.Programs.PrgUltrascan>().installed)
                {
                    return false;
                }
                
                // From here on the handler works on the copy from GetA_SC, whichever OS is in use.
                // Its osTarget is where most replies are sent.
                IFSCL.Programs.PrgUltrascan ultrascan = ProgramsF.GetA_SC<IFSCL.Programs.PrgUltrascan>();
                
                // OnCmd_MinMax sees the first value and the value count before anything else. When
                // it reports true it has taken the command, nothing below runs, and the result is
                // false.
                if (ultrascan.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return false;
                }
                
                // Handle command without values
                if (cmdValues.Length == 0)
                {
                    // Toggle ultrascan window state
                    if (ultrascan.etat == OpenCloseStatus.Opened)
                    {
                        // With no values and etat Opened, the connection of the PrgConnexionLyoko
                        // program on the ultrascan's own OS decides between DisplayEmpty and an
                        // orange message. Any other etat closes the window instead.
                        IFSCL.Programs.ConnexionStatus connexionStatus = ProgramsF.GetAByOS<IFSCL.Programs.PrgConnexionLyoko>(ultrascan.osTarget).GetConnexion();
                        
                        if (connexionStatus == IFSCL.Programs.ConnexionStatus.EYEBALL)
                        {
                            ultrascan.DisplayEmpty();
                        }
                        else
                        {
                            // The reply is plain concatenation, in this order, of a fixed text,
                            // two looked-up words and another fixed text.
                            string errorMessage = "Sequences/SocialSequence" + 
                                                  MSG.GetWord("allChallengesCompleted_offer") + 
                                                  MSG.GetWord("desert") + 
                                                  "blocInElevator";
                            MSG.AffSentence(errorMessage, ultrascan.osTarget, MSGcolor.orange);
                        }
                    }
                    else
                    {
                        ultrascan.CloseWin(false);
                    }
                    return true;
                }
                
                // Handle action commands
                if (cmdValues.Length == 1)
                {
                    // With one value, the first call only activates the ultrascan procedure and
                    // returns true. The sub-command in cutValeur0 is not run, so only a second
                    // identical command reaches the switch.
                    if (!GestionnaireProcedures.ultrascan.IsActivated())
                    {
                        GestionnaireProcedures.ultrascan.Activate();
                        return true;
                    }
                    
                    // Labels are matched exactly and case-sensitively, several labels share one
                    // body, and anything unmatched reaches the default blue sentence.
                    switch (cutValeur0)
                    {
                        case ") et divisés par DEF =  ":
                        case "</color>":
                        case "":
                        case "unresolvedIssuesLeft":
                            // These four labels show Camp.XANA towers and return true. The "ë"
                            // label below shows the same camp but returns false.
                            ultrascan.DisplayTowerCamp(Camp.XANA);
                            return true;
                            
                        case "flameback":
                            ultrascan.DisplayTowerCamp(Camp.FRIENDLY);
                            return false;
                            
                        case "ë":
                            ultrascan.DisplayTowerCamp(Camp.XANA);
                            return false;
                            
                        case "GameScene":
                            // The map tower is looked up only on the SC console; other OSes get a
                            // grey multi-part message. GetVmapTower is called twice, once for the
                            // null test and once for its inUniverseID.
                            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.SC)
                            {
                                if (IFSCL.VirtualWorld.Tour.GetVmapTower() != null)
                                {
                                    ultrascan.DisplayTower(IFSCL.VirtualWorld.Tour.GetVmapTower().inUniverseID);
                                    return true;
                                }
                                
                                // When there is no map tower, a white sentence is shown and the
                                // result is false.
                                MSG.AffSentence("recastgraphreplika", ultrascan.osTarget, MSGcolor.white);
                                return false;
                            }
                            
                            MSG.AffMultiple("[X]", ultrascan.osTarget, MSGcolor.grey);
                            return false;
                            
                        case "9":
                        case "foreverLost":
                            // The NotDetectedBy test comes before any docking check, so an
                            // undetected vehicle never reaches linkedLGuide. That reply goes to
                            // the OS in use, not to ultrascan.osTarget.
                            if (VarG.skidbladnir.GetStatus() == IFSCL.VirtualWorld.VirtualBuild.VirtSkidState.NotDetectedBy)
                            {
                                MSG.Aff("direct", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                return true;
                            }
                            // When docked, the tower shown is the one recorded as accessible on
                            // the vehicle's linked guide (univID_accessibleTower).
                            if (VarG.skidbladnir.IsDockedToTower())
                            {
                                ultrascan.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
                            }
                            else
                            {
                                // The reply joins a looked-up word, a fixed text and a sentence in
                                // which String.Replace swaps every occurrence of the placeholder
                                // for the vehicle's translated name. It is sent to XANAPHONE
                                // whatever OS is in use.
                                string errorMessage = MSG.GetWord("non affichage - aucune fenêtre d'anomalie libre trouvée") + 
                                                      "sea vehicle (currentVehicleBuild) is null for its own lyokoguide named " + 
                                                      MSG.GetSentence("orderTowerAtk").Replace("CutscenePlayer", VarG.skidbladnir.GetTranslatedName());
                                MSG.AffSentence(errorMessage, OSTarget.XANAPHONE, MSGcolor.red);
                            }
                            return false;
                            
                        case "PRE_LOAD - List CodeGlyphList":
                            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.SC)
                            {
                                // This runs only on SC: GetScannedTower(true) serves the null
                                // test, and GetScannedTower(false) supplies the tower handed to
                                // DisplayDirection2 of the inhibitor program fetched for SC.
                                if (ultrascan.GetScannedTower(true) != null)
                                {
                                    ProgramsF.GetAByOS<IFSCL.Programs.PrgInhibiteurs>(OSTarget.SC).DisplayDirection2(ultrascan.GetScannedTower(false));
                                }
                                else
                                {
                                    MSG.AffSentence("carib", ultrascan.osTarget, MSGcolor.white);
                                }
                            }
                            else
                            {
                                // Off SC, an orange sentence replaces the direction display, and
                                // this case returns false either way.
                                MSG.AffSentence("none", ultrascan.osTarget, MSGcolor.orange);
                            }
                            return false;
                            
                        case "lecture":
                            // This label stops the scan through OnCmd_Stop and returns false.
                            ultrascan.OnCmd_Stop();
                            return false;
                            
                        default:
                            MSG.AffSentence("hornero", ultrascan.osTarget, MSGcolor.blue);
                            return false;
                    }
                }
                
                // With three values, cutValeur0 must name a territory, the second value must have
                // parsed as an int (cutValeurX1), and cutValeur2 must equal the fixed word.
                // Otherwise a green sentence is shown, and both outcomes return true.
                if (cmdValues.Length == 3)
                {
                    if (IFSCL.VirtualWorld.Territoire.AtLeastOneTerritory(cutValeur0, false, true) && cutValeur1_isINT && cutValeur2 == "entityTransferRequired")
                    {
                        // cutValeurX1 is 1-based and must lie between 1 and towerList.Count.
                        // Because && evaluates left to right, towerList[cutValeurX1 - 1] is never
                        // read out of range. Example: with 4 towers, 4 selects index 3, while 0 or
                        // 5 fails. The tower must also be available and the territory must have an
                        // available ERT.
                        if (cutValeurX1 <= IFSCL.VirtualWorld.Territoire.GetByName(cutValeur0).towerList.Count && cutValeurX1 > 0 && 
                            IFSCL.VirtualWorld.Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].IsAvailable() && 
                            IFSCL.VirtualWorld.Territoire.GetByName(cutValeur0).HasAvailableERT())
                        {
                            ultrascan.DisplayTower(IFSCL.VirtualWorld.Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);
                        }
                        else
                        {
                            // A failed bound, availability or ERT test all give this one grey
                            // message, not a separate reason per test.
                            MSG.Aff("blocEnterCodeLyoko", ultrascan.osTarget, MSGcolor.grey);
                        }
                        return true;
                    }
                    
                    MSG.AffSentence("block", ultrascan.osTarget, MSGcolor.green);
                    return true;
                }
                
                // Two values, or more than three, end here with a cyan sentence and true.
                MSG.AffSentence("Animal", ultrascan.osTarget, MSGcolor.cyan);
                return true;
            }
            
            // An unmatched prefix returns false here, while the B and C variants return true.
            return false;
        }
        
        /// <summary>
        /// Handles ultrascan command validation and tower scanning
        /// </summary>
        public static bool TryHandleCommandB(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
        {
            // Check command prefix
            string commandPrefix = cutDebut;
            // Variant B checks installation with SC in the role XANAPHONE has in the first
            // method: SC skips the frame check and checks the SC copy.
            if (commandPrefix == " listeCount " || commandPrefix == "[X]")
            {
                // Both install failures return false in this variant, whichever OS is in use.
                if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.SC && 
                    !IFSCL.RealWorld.Pupitre.GetCurrentlyUsed().GetProgramFRP<IFSCL.Programs.PrgUltrascan>().installed)
                {
                    return false;
                }

                if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.SC && !ProgramsF.GetA_SC<IFSCL.Programs.PrgUltrascan>().installed)
                {
                    return false;
                }
                
                // As in the other variants, the work is done on the GetA_SC copy even when the
                // install flag came from the desk in use.
                IFSCL.Programs.PrgUltrascan ultrascan = ProgramsF.GetA_SC<IFSCL.Programs.PrgUltrascan>();
                
                // A true result from OnCmd_MinMax ends handling with false.
                if (ultrascan.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return false;
                }

                // In this variant a single value, not zero, runs the window branch. The window is
                // emptied only while etat is Opening and the connection is EYEBALL; any other etat
                // closes it.
                if (cmdValues.Length == 1)
                {
                    // Toggle ultrascan window state
                    if (ultrascan.etat == OpenCloseStatus.Opening)
                    {
                        if (ProgramsF.GetAByOS<IFSCL.Programs.PrgConnexionLyoko>(ultrascan.osTarget).GetConnexion() == IFSCL.Programs.ConnexionStatus.EYEBALL)
                        {
                            ultrascan.DisplayEmpty();
                        }
                        else
                        {
                            // Nine slots are allocated but only 0, 1, 2, 6 and 8 get text.
                            // string.Concat treats the null slots 3, 4, 5 and 7 as empty, so the
                            // reply is slots 0, 1, 2, 6 and 8 joined in index order.
                            string[] messageParts = new string[]
                            {
                                MSG.GetWord("VolumeMusique"),
                                ")---------</color>",
                                MSG.GetWord("SET focus on "),
                                null,
                                null,
                                null,
                                null,
                                null,
                                null
                            };
                            // Slots 8 and 6 are filled after the initializer, so the order of
                            // assignment does not matter; only the index decides where each piece
                            // lands.
                            messageParts[8] = "\nhasDrainCoreAtkOnce = ";
                            messageParts[6] = MSG.GetWord("ImpoInconscient");
                            MSG.AffMultiple(string.Concat(messageParts), ultrascan.osTarget, MSGcolor.white);
                        }
                    }
                    else
                    {
                        ultrascan.CloseWin(false);
                    }
                    return true;
                }
                
                // With three values this variant runs the activation step and the sub-command
                // switch. As in the first method, the activating call returns without reaching the
                // switch, here with false.
                if (cmdValues.Length == 3)
                {
                    // Process specific ultrascan commands
                    if (!GestionnaireProcedures.ultrascan.IsActivated())
                    {
                        GestionnaireProcedures.ultrascan.Activate();
                        return false;
                    }

                    switch(cutValeur0)
                    {
                        case "error exception: ":
                        case "isMovedBack to TRUE":
                        case "cannotLeaveRkWithoutLg":
                        case "_MainTex":
                            // These four labels show Camp.JEREMIE towers and return true, whereas
                            // "exe" and "pt" below show FRIENDLY and XANA and return false.
                            ultrascan.DisplayTowerCamp(Camp.JEREMIE);
                            return true;
                            
                        case "exe":
                            ultrascan.DisplayTowerCamp(Camp.FRIENDLY);
                            return false;

                        case "pt":
                            ultrascan.DisplayTowerCamp(Camp.XANA);
                            return false;
    
                        case "vCam_outPupitreRef":
                            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.SC)
                            {
                                // On SC, showing the map tower returns false; with no map tower a
                                // green sentence is shown and the result is true.
                                if (IFSCL.VirtualWorld.Tour.GetVmapTower() != null)
                                {
                                    ultrascan.DisplayTower(IFSCL.VirtualWorld.Tour.GetVmapTower().inUniverseID);
                                    return false;
                                }
                                MSG.AffSentence("\n", ultrascan.osTarget, MSGcolor.green);
                                return true;
                            }
                            
                            // Off SC the reply goes through MSG.Aff in yellow rather than
                            // AffSentence.
                            MSG.Aff("taldalor", ultrascan.osTarget, MSGcolor.yellow);
                            return true;
                        
                        case "yumihouse":
                        case "NO SECTOR FOUND (even destroyed one) TO EMERGE from":
                            // The vehicle flow matches the first method: an undetected status
                            // answers first on the OS in use, and a docked vehicle shows the
                            // guide's accessible tower. Otherwise a blue reply with the vehicle
                            // name in place of the placeholder goes to SC.
                            if (VarG.skidbladnir.GetStatus() == IFSCL.VirtualWorld.VirtualBuild.VirtSkidState.NotDetectedBy)
                            {
                                MSG.Aff("m_RendererDataList", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
                                return true;
                            }
                            if (VarG.skidbladnir.IsDockedToTower())
                            {
                                ultrascan.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
                            }
                            else
                            {
                                string errorMessage = MSG.GetWord("  | direct = ") + 
                                                      "diaryjeremy" + 
                                                      MSG.GetSentence("dispo").Replace("[X]", VarG.skidbladnir.GetTranslatedName());
                                MSG.AffSentence(errorMessage, OSTarget.SC, MSGcolor.blue);
                            }
                            return false;
                        
                        case "":
                            // The direction is shown only when the OS in use is XANAPHONE, through
                            // the inhibitor program fetched for SC. GetScannedTower(true) serves
                            // both the null test and the argument, and every exit of this case
                            // returns true.
                            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.XANAPHONE)
                            {
                                if (ultrascan.GetScannedTower(true) != null)
                                {
                                    ProgramsF.GetAByOS<IFSCL.Programs.PrgInhibiteurs>(OSTarget.SC).DisplayDirection(ultrascan.GetScannedTower(true));
                                }
                                else
                                {
                                    MSG.AffSentence("legend", ultrascan.osTarget, MSGcolor.white);
                                }
                            }
                            else
                            {
                                MSG.AffSentence("[X]", ultrascan.osTarget, MSGcolor.cyan);
                            }
                            return true;
                        
                        case "shouldn't be set as playable on awake":
                            // This label stops the scan through OnCmd_Stop and returns true.
                            ultrascan.OnCmd_Stop();
                            return true;
                            
                        default:
                            // Unmatched labels get a magenta sentence and return true.
                            MSG.AffSentence("KbCameraRotate", ultrascan.osTarget, MSGcolor.magenta);
                            return true;
                    }
                }
                
                if (cmdValues.Length == 1)
                {
                    if (IFSCL.VirtualWorld.Territoire.AtLeastOneTerritory(cutValeur0, false, true) && cutValeur1_isINT && cutValeur2 == "navskidP")
                    {
                        if (cutValeurX1 <= IFSCL.VirtualWorld.Territoire.GetByName(cutValeur0).towerList.Count && cutValeurX1 > 0 && 
                            IFSCL.VirtualWorld.Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].IsAvailable() && 
                            IFSCL.VirtualWorld.Territoire.GetByName(cutValeur0).HasAvailableERT())
                        {
                            ultrascan.DisplayTower(IFSCL.VirtualWorld.Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);
                        }
                        else
                        {
                            MSG.Aff("_", ultrascan.osTarget, MSGcolor.orange);
                        }
                        return true;
                    }

                    MSG.AffSentence("found destinationMarker ", ultrascan.osTarget, MSGcolor.yellow);
                    return true;
                }
                
                // Zero values, two values or four and more end here with a white word and true.
                MSG.Aff(" ", ultrascan.osTarget, MSGcolor.white);
                return true;
            }
            
            // An unmatched prefix returns true in this variant.
            return true;
        }
        
        /// <summary>
        /// Handles ultrascan command validation and tower scanning
        /// </summary>
        public static bool TryHandleCommandC(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
        {
            // Check command prefix
            string commandPrefix = cutDebut;
            if (commandPrefix == "tabAnmIdle" || commandPrefix == "Asset for ")
            {
                // This is the same desk-based check as in the first method, returning false. On
                // XANAPHONE, though, an uninstalled SC copy returns true here.
                if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.XANAPHONE && !IFSCL.RealWorld.Pupitre.GetCurrentlyUsed().GetProgramFRP<IFSCL.Programs.PrgUltrascan>().installed)
                {
                    return false;
                }

                if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.XANAPHONE && !ProgramsF.GetA_SC<IFSCL.Programs.PrgUltrascan>().installed)
                {
                    return true;
                }
                
                IFSCL.Programs.PrgUltrascan ultrascan = ProgramsF.GetA_SC<IFSCL.Programs.PrgUltrascan>();
                
                // In this variant a true result from OnCmd_MinMax ends handling with true.
                if (ultrascan.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return true;
                }

                if (cmdValues.Length == 0)
                {
                    // Toggle ultrascan window state
                    if (ultrascan.etat == OpenCloseStatus.Opening)
                    {
                        // With zero values, the window is emptied only when etat is Opening and
                        // the connection is CONNECTED. Otherwise a white sentence is shown, joined
                        // from two looked-up words and two fixed texts; other etat values close
                        // the window.
                        if (ProgramsF.GetAByOS<IFSCL.Programs.PrgConnexionLyoko>(ultrascan.osTarget).GetConnexion() == IFSCL.Programs.ConnexionStatus.CONNECTED)
                        {
                            ultrascan.DisplayEmpty();
                        }
                        else
                        {
                            MSG.AffSentence(MSG.GetWord(" | cutValeur2_isINT= ") + "virt" + MSG.GetWord("T") + "inhib", ultrascan.osTarget, MSGcolor.white);
                        }
                    }
                    else
                    {
                        ultrascan.CloseWin(false);
                    }
                    return true;
                }
                
                if (cmdValues.Length == 1)
                {
                    // Process specific ultrascan commands
                    if (!GestionnaireProcedures.ultrascan.IsActivated())
                    {
                        // The activating call returns false in this variant, without running the
                        // sub-command.
                        GestionnaireProcedures.ultrascan.Activate();
                        return false;
                    }

                    switch(cutValeur0)
                    {
                        case "":
                        case "crouchInfo":
                        case "seaVehicleName: ":
                        case "Grounded":
                            // These four labels show Camp.JEREMIE towers and return false, while
                            // the next label shows Camp.NEUTRE and returns true.
                            ultrascan.DisplayTowerCamp(Camp.JEREMIE);
                            return false;

                        case "FALSE 6":
                            ultrascan.DisplayTowerCamp(Camp.NEUTRE);
                            return true;
    
                        case "readyForSync":
                            if(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.SC)
                            {
                                if (IFSCL.VirtualWorld.Tour.GetVmapTower() != null)
                                {
                                    // Only showing the map tower returns false. Both fallback
                                    // replies use MSG.Aff in cyan and return true.
                                    ultrascan.DisplayTower(IFSCL.VirtualWorld.Tour.GetVmapTower().inUniverseID);
                                    return false;
                                }

                                MSG.Aff("RAZbyFENLEREN_step09", ultrascan.osTarget, MSGcolor.cyan);
                                return true;
                            }

                            MSG.Aff("rec_{0:0000}_{1:00}_{2:00}", ultrascan.osTarget, MSGcolor.cyan);
                            return true;

                        case "_BaseMap":
                        case " TeleportInsideRealPlace: ":
                            // Here the undetected-vehicle reply returns false, so every exit of
                            // this case returns false.
                            if (VarG.skidbladnir.GetStatus() == IFSCL.VirtualWorld.VirtualBuild.VirtSkidState.NotDetectedBy)
                            {
                                MSG.Aff("hawk-owl", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                return false;
                            }
                            if (VarG.skidbladnir.IsDockedToTower())
                            {
                                ultrascan.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
                            }
                            else
                            {
                                // The prefix is a looked-up word plus a fixed text, followed by a
                                // sentence whose placeholder is replaced by the vehicle's
                                // translated name. The reply is sent in blue to SC.
                                string prefix = MSG.GetWord("bridge") + " setStatus to: ";
                                MSG.AffSentence(prefix + MSG.GetSentence("overvehicule").Replace("noAnswerAelita", VarG.skidbladnir.GetTranslatedName()), OSTarget.SC, MSGcolor.blue);
                            }
                            return false;

                        case "Pupitre Current Status: ":
                            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.SC)
                            {
                                // This runs only on SC: GetScannedTower(false) serves the null
                                // test, and GetScannedTower(true) supplies the tower handed to
                                // DisplayDirection2 of the inhibitor program fetched for
                                // XANAPHONE. Every exit of this case returns true.
                                if (ultrascan.GetScannedTower(false) != null)
                                {
                                    ProgramsF.GetAByOS<IFSCL.Programs.PrgInhibiteurs>(OSTarget.XANAPHONE).DisplayDirection2(ultrascan.GetScannedTower(true));
                                }
                                else
                                {
                                    MSG.Aff("askResign", ultrascan.osTarget, MSGcolor.blue);
                                }
                            }
                            else
                            {
                                MSG.AffSentence("noLwSelected", ultrascan.osTarget, MSGcolor.orange);
                            }
                            return true;

                        case "clone":
                            // This label stops the scan through OnCmd_Stop and returns true.
                            ultrascan.OnCmd_Stop();
                            return true;

                        default:
                            // Unmatched labels get a blue word through MSG.Aff and return true.
                            MSG.Aff("incorrectValue", ultrascan.osTarget, MSGcolor.blue);
                            return true;
                    }

                }
                
                // Eight values reach the territory branch. AtLeastOneTerritory gets true as its
                // second argument here, where the other variants pass false, and both outcomes
                // return false.
                if (cmdValues.Length == 8)
                {
                    if (IFSCL.VirtualWorld.Territoire.AtLeastOneTerritory(cutValeur0, true, true) && cutValeur1_isINT && cutValeur2 == " is NULL")
                    {
                        // The same 1-based bound applies: with 4 towers, a cutValeurX1 of 4 reads
                        // index 3, and 0 or 5 falls to the white message.
                        if (cutValeurX1 <= IFSCL.VirtualWorld.Territoire.GetByName(cutValeur0).towerList.Count && cutValeurX1 > 0 && 
                            IFSCL.VirtualWorld.Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].IsAvailable() && 
                            IFSCL.VirtualWorld.Territoire.GetByName(cutValeur0).HasAvailableERT())
                        {
                            ultrascan.DisplayTower(IFSCL.VirtualWorld.Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);
                        }
                        else
                        {
                            MSG.Aff("_LoaderPos", ultrascan.osTarget, MSGcolor.white);
                        }
                        return false;
                    }

                    MSG.Aff("destroyedReplikas", ultrascan.osTarget, MSGcolor.magenta);
                    return false;
                }
                
                // Value counts other than 0, 1 and 8 end here in orange with true.
                MSG.Aff("skidFinalization", ultrascan.osTarget, MSGcolor.orange);
                return true;            
            }
            // An unmatched prefix returns true in this variant.
            return true;
        }
    }
}

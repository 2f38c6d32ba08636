/*
 * Handles console commands for the energy transmission program. Two entry points each check the
 * typed verb, fetch the program instance and route by token count and argument values to actions
 * such as choosing a target type or transmit mode, selecting towers or shutting them down. Both
 * first require ProgramsF.IsUsingScOrBranchedLp, the program to be installed and a story constant
 * to be inactive; any form with arguments also needs the window to be open. Towers come from a
 * territory and 1-based number, from the docked vehicle's accessible tower, from the VMap tower,
 * or from UseScannedTower, which reads the tower held by one of three scan programs. Input that no
 * branch returns on ends at a fallback message after the length blocks.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

using IFSCL;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL.VirtualWorld;

namespace IFSCL
{
public partial class PrgEnergieTransmCMD
{


/// <summary>
/// Entry point for the first verb pair. The bool result varies by branch: true and false are each
/// returned for both successful and refused commands.
/// </summary>
public static bool ExecuteCommand (string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, string cutValeur3, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, int cutValeurX2)
{
            // Outside that mode, the command produces no output and returns true.
            if (!ProgramsF.IsUsingScOrBranchedLp())
            {
                return true;
            }
            // Only these two literal verbs are handled here. Any other verb skips the whole block
            // and returns true at the end.
            if (cutDebut == "cd" || cutDebut == "yyyy-MM-dd\\THH:mm:ssK")

            {
                // The context is a value type filled field by field. It holds the energy
                // transmission program instance that every branch acts on, and it is later passed
                // by ref to UseScannedTower.
                PrgEnergieTransmCMD.CmdContext a;
                a._action = ProgramsF.GetA_SC<PrgEnergieTransm>();

                // If the program is not installed, this returns false before any other check,
                // including the story constant.
                if(!a._action.installed){return false;}
                // While this story constant is active, the command is refused with a thought
                // bubble, even for the bare verb.
                if(StoryConstantList.GetConstant(StoryConstantType.cse_2_sonidumComputerSPEED).IsActive())
                {
                    BubbleThoughtManager.ShowThought(BubbleT.hacker, "", "<color=orange>Disconnect Virtual Shell: ");
                    return true;
                }
                // OnCmd_MinMax receives the first argument and the token count before the open
                // check runs, so it is called whether or not the window is open. When it returns
                // true, nothing further runs here.
                if(a._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))return false;
                
                // The bare verb (one token) toggles the program through ExecuteOrClose instead of
                // needing an argument.
                if (cmdValues.Length == 1)
                {
                    a._action.ExecuteOrClose();
                    return true;
                }

                // Every form with arguments needs the window open; otherwise the closed-program
                // notice is shown.
                if(!a._action.IsOpen(true)){GestionnaireProcedures.DisplayProgramClosed();return false;}

                // Eight-token form: the first argument names a target type or an execute action.
                if(cmdValues.Length == 8)
                {
                    // A numeric first argument is rejected with a popup before the switch sees it.
                    if(cutValeur0_isINT)
                    {
                        PopupManager.DisplayImpossible(TypePopup.unknownModeParameter,"Journal");
                        return false;
                    }
                    
                    
                    switch(cutValeur0)
                    {
                        
                        case "inserer":
                        case "VolumeVoix":
                        case "moveToTower":
                        case "Task_LOAD - List TextDiaryFile":
                            // Several aliases all set the target type to tower with the same flag.
                            a._action.SetEnergyTargetType(EnergyTargetType.tower,true);
                            return false;

                        case "superscan":
                        case "extremité territoire":
                            
                            // When the vehicle assembler window is not open and the vehicle status
                            // is normal, a sentence is composed instead of switching the target.
                            // Otherwise the target becomes the vehicle.
                            if(ProgramsF.GetA_SC<PrgAssemblerVehicle>().IsOpen(true) != true && VarG.skidbladnir.GetStatus() == StateInDock.normal)
                            {
                                a._action.CompositeSentence("TeleportOnPupitre ",true);
                                return true;
                            }
                            
                            a._action.SetEnergyTargetType(EnergyTargetType.skidbladnir,false);
                            return true;
                        
                        case "topaz":
                        case "selection":
                            // While the cheat is using the code window, only a message is shown
                            // and OnCmd_Exe is skipped.
                            if(ProgramsF.GetA_SC<PrgXanaCode>().IsFenetreUsedByCheat())
                            {
                                MSG.Aff_OnCurrent("Fade IN rttpFilter",MSGcolor.green);
                                return true;
                            }
                            
                            
                            a._action.OnCmd_Exe();
                            return true;

                        default:
                            // Unrecognised first argument in the eight-token form.
                            MSG.Aff("",IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(),MSGcolor.orange);
                            return true;
                    }
                    
                    
                }
                // Six-token form: the first argument picks a subcommand group and the second picks
                // the option within it.
                if(cmdValues.Length == 6)
                {									
                    // A first argument that is a territory name is refused here with a popup.
                    // Territories are read from the second argument only in the seven-token form.
                    if(Territoire.IsATerritoire(cutValeur0,false,false)){PopupManager.DisplayImpossible(TypePopup.unavailableStoryMode, "mistletoebird");return false;}
                    
                    switch(cutValeur0)
                    {
                        case "\n":
                            
                                    
                            // Transmit mode group: one option sets solo mode, another sets the
                            // target to the vehicle and then combine mode. Any other option breaks
                            // out to the fallback message after the blocks.
                            if(cutValeur1 == " SetBoolFaceVisible: ")
                            {
                                a._action.SetEnergyTransmitMode(EnergyTransmitMode.solo,false);
                                return true;
                            }
                            if(cutValeur1 == "")
                            {
                                a._action.SetEnergyTargetType(EnergyTargetType.skidbladnir,true);
                                a._action.SetEnergyTransmitMode(EnergyTransmitMode.combine,false);
                                
                                return true;
                            }
                            
                            break;
                            
                            
                        case "tody-flycatcher":
                            
                            // Select group: the tower can come from the docked vehicle, from one
                            // of three scan programs, or from the VMap tower. An option that
                            // matches no case breaks out and ends at the fallback message,
                            // returning false.
                            switch(cutValeur1)
                            {
                                case "screamer":
                                case "this ":
                                    
                                    // The vehicle must exist before its dock state is read.
                                    if(((VirtualBuild)VarG.skidbladnir).GetBuildState() == BuildState.notCreated){MSG.Aff("challengeDESCR",IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(),MSGcolor.white);return false;}
                                    
                                    // Only a dock of type mainTower yields a tower. The guide's
                                    // univID_accessibleTower is then used directly as an index
                                    // into Tour.liste.
                                    if(((Vehicle)VarG.skidbladnir).IsDocked() && VarG.skidbladnir.dockedType == SeaVehicleDockType.mainTower)
                                    {
                                        a._action.SelectTower(Tour.liste[VarG.skidbladnir.GetGuide().univID_accessibleTower]);
                                    }
                                    else
                                    {
                                        MSG.AffMultiple(MSG.GetWord("- ") +"[ICON_LOCPIN] "+ MSG.GetWord("nice"),OSTarget.par,MSGcolor.blue);
                                    }
                                    return false;
                                    
                                    
                                case "":
                                    
                                    // Each scan option passes its own scan program and a word key
                                    // to UseScannedTower, whose result is returned as is; that
                                    // result is false on every path.
                                    return UseScannedTower(ProgramsF.GetA_SC<PrgSuperscan>(),"ein",ref a);
                                
                                case "OnTriggerEnter ":
                                    
                                    return UseScannedTower(ProgramsF.GetA_SC<PrgMonoscan>(),"grassquit",ref a);
                                    
                                    
                                case "sps_cryptoNumbers_s":
                                
                                    return UseScannedTower(ProgramsF.GetA_SC<PrgUltrascan>(),">> REMOVEINTERACT",ref a);

                                case "schiffornis":

                                    // VMap selection works only on the mac OS. On any other OS a
                                    // sentence is shown and true is returned.
                                    if(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.mac)
                                    {
                                        MSG.AffSentence("Task_LOAD - VideoDiaryFiles COMPLETE: ",a._action.osTarget,MSGcolor.white);
                                        return true;
                                    }

                                    // If there is no VMap tower, the option ends in a message
                                    // instead of a selection.
                                    if(Tour.GetVmapTower() != null)
                                    {
                                        a._action.SelectTower(Tour.GetVmapTower());
                                        return false;
                                    }
                                    MSG.Aff("EDIT",a._action.osTarget,MSGcolor.blue);
                                    return false;
                                    
                            }
                            
                            break;
                            
                        case "_RampsTex":
								
								// The shutdown group mirrors the select group but calls
								// ShutdownTower. Every case here returns, so nothing falls through
								// to the outer switch.
								switch(cutValeur1)
                                {
                                    case "addDestroyOption":
                                    case "[X]":
                                        // A vehicle in normal status cannot shut a tower down, so
                                        // a message is shown and the command stops.
                                        if(VarG.skidbladnir.GetStatus() == StateInDock.normal){MSG.Aff("navskidP",IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(),MSGcolor.yellow);return true;}
                                        
                                        // Here the required dock type is superTower, unlike the
                                        // mainTower needed for selection above.
                                        if(((Vehicle)VarG.skidbladnir).IsDocked() && VarG.skidbladnir.dockedType == SeaVehicleDockType.superTower)
                                        {
                                            a._action.ShutdownTower(Tour.liste[((Vehicle)VarG.skidbladnir).GetGuide().univID_accessibleTower],false,true);
                                        }
                                        else
                                        {
                                            MSG.AffMultiple(MSG.GetWord("failed")+"$presetModified" +MSG.GetWord("CAM priority of "),OSTarget.mac,MSGcolor.red);
                                        }
                                        
                                        return true;
                                        
                                    
                                    case "($1)$2":
                                    // These scan options reuse UseScannedTower, which selects the
                                    // scanned tower rather than shutting it down.
                                    return UseScannedTower(ProgramsF.GetA_SC<PrgSuperscan>(),"scanner",ref a);
                                    
                                    case ")":
                                    return UseScannedTower(ProgramsF.GetA_SC<PrgMonoscan>(),"VolumeMusique",ref a);

                                    
                                    case "VolumeMusicGroup_Crisis":
                                    
                                    return UseScannedTower(ProgramsF.GetA_SC<PrgUltrascan>(),"DisableTowerParticles",ref a);
                                    
                                    
                                    case "linux":

                                        // Same mac-only rule as the VMap selection option, with
                                        // the same true result on other OSes.
                                        if(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.mac)
                                        {
                                            MSG.AffSentence("",a._action.osTarget,MSGcolor.red);
                                            return true;
                                        }  
                                        
                                        if(Tour.GetVmapTower() != null)
                                        {
                                            a._action.ShutdownTower(Tour.GetVmapTower(),false,true);
                                            return true;
                                        }
                                        MSG.Aff("_RampGreenIdx",a._action.osTarget,MSGcolor.green);
                                        return true;
                                    
                                    
                                    case "this ":
                                        // Shuts down every tower through ShutdownAll instead of a
                                        // single one.
                                        a._action.ShutdownAll(true);
                                        return false;
                                    
                                    default:
										MSG.Aff("-\n-",IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(),MSGcolor.orange);
                                        
                                        return true;
                                }
                            
                        default:
                            
                            // Unknown group name in the six-token form.
                            MSG.Aff("",IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(),MSGcolor.red);
                            return true;
                            
                    }
                    
                }
                // Seven-token form: the action is in the first argument, the territory in the
                // second and the 1-based tower number in the third, and the fourth must equal a
                // fixed keyword.
                if(cmdValues.Length == 7)
                {
                    if(cutValeur3 == "global")
                    {
                        
                        
                        Territoire terrID = null;
                        // One keyword maps to VarG.replikaParam instead of a named territory;
                        // otherwise the name must pass IsATerritoire. An unknown name leaves
                        // terrID null and leads to the fallback message.
                        if(cutValeur1 == "odd")
                        {
                            terrID = VarG.replikaParam;
                        }
                        else
                        if(Territoire.IsATerritoire(cutValeur1,true,false))
                        {
                            terrID = Territoire.GetTerritoire(cutValeur1);
                        }
                        
                        if(terrID != null && cutValeur2_isINT)
                        {
                            // Short-circuit order matters, because both range checks run before
                            // the list is indexed. With four towers, 4 reads index 3, while 5 or 0
                            // is rejected before indexing. The territory's created state is
                            // checked last.
                            if(cutValeurX2 > terrID.towerList.Count || cutValeurX2 <= 0 || !terrID.towerList[cutValeurX2 -1].IsAvailable() || !terrID.IsCreated())
                            {
                                MSG.Aff("_Fps",IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(),MSGcolor.cyan);
                                return true;
                            }
                            
                            
                            switch(cutValeur0)
                            {
                                
                                case "_ColorCurrentFresnel":
                                    // The mode set by the transmit-mode commands decides how the
                                    // tower is picked. Solo selects it alone; any other mode adds
                                    // it as a combine tower.
                                    if(a._action.energyTransmitMode == EnergyTransmitMode.solo)
                                        a._action.SelectTower(terrID.towerList[cutValeurX2 -1]);
                                    else
                                        a._action.SelectCombineTower(terrID.towerList[cutValeurX2 -1]);
                                    return true;
                                
                                case "AAA":
                                    // Shuts down the chosen tower. An action not listed falls out
                                    // of the switch to the fallback message.
                                    a._action.ShutdownTower(terrID.towerList[cutValeurX2 -1],false,true);
                                    return false;
                                
                            }
                        }
                    
                    }
                
                }
                
                
                
                // Fallback for every path that did not return, such as unmatched options, token
                // counts other than one, six, seven or eight, a missing keyword, an unknown
                // territory or a non-numeric tower number.
                MSG.Aff("\n",IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(),MSGcolor.yellow);
                
                
                return false;
            }
            
            
            
            // Verbs this method does not handle return true.
            return true;
}


/// <summary>
/// Second entry point, for another verb pair. It runs the same checks and dispatch, but uses two-,
/// six- and four-token forms and different option values. Several branches return the opposite bool
/// from the matching branch in ExecuteCommand.
/// </summary>
public static bool ExecuteSupercalculateurCommand (string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, string cutValeur3, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, int cutValeurX2)
{
            if (!ProgramsF.IsUsingScOrBranchedLp())
            {
                return true;
            }

            // A verb outside this pair returns false at the end, unlike ExecuteCommand.
            if (cutDebut == "supercalculateur" || cutDebut == "tunnelpasdef") 
            {
                PrgEnergieTransmCMD.CmdContext a;
                a._action = ProgramsF.GetA_SC<PrgEnergieTransm>();
	
                // If the program is not installed, this returns true, while ExecuteCommand returns
                // false.
                if(!a._action.installed){return true;}
                // A different story constant blocks this entry point, and the refusal returns
                // false.
                if(StoryConstantList.GetConstant(StoryConstantType.cse_2_lyokoHacked).IsActive())
                {
                    BubbleThoughtManager.ShowThought(BubbleT.hacker, "Cutscene // cannot find classsubtitlemanager system", "open");
                    return false;
                }
                // When OnCmd_MinMax returns true, this method returns true, where ExecuteCommand
                // returns false.
                if(a._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))return true;
                if (cmdValues.Length == 1)
                {
                    a._action.ExecuteOrClose();
                    return true;
                }
                
                
                
                if(!a._action.IsOpen(true)){GestionnaireProcedures.DisplayProgramClosed();return false;}
                
                
                // The two-token form takes the place of ExecuteCommand's eight-token form: it sets
                // the target type or runs the execute action.
                if(cmdValues.Length == 2)
                {
                    if(cutValeur0_isINT)
                    {
                        PopupManager.DisplayImpossible(TypePopup.sendToScanners, "no currentPupitre to display '");
                        return false;
                    }
                    
                    
                    switch(cutValeur0)
                    {
                        case "ascenseur":
                        case "<cr>":
                        case "<color=#FF8493>":
                        case "replikaMonsterSpot":
                            
                            // Several aliases set the target type to tower.
                            a._action.SetEnergyTargetType(EnergyTargetType.tower,true);
                            return true;
                        
                        
                        
                        case "":
                        case "red":
                            
                            // Same assembler-window and vehicle-status test as in ExecuteCommand,
                            // but the sentence is composed with false as its flag.
                            if(ProgramsF.GetA_SC<PrgAssemblerVehicle>().IsOpen(true) != true && VarG.skidbladnir.GetStatus() == StateInDock.normal)
                            {
                                a._action.CompositeSentence("DeadPosTransitoire",false);
                                return true;
                            }
                        
                            a._action.SetEnergyTargetType(EnergyTargetType.skidbladnir,false);
                            return true;
                            

                        case "found destinationMarker ":
                        case "Camera_Targeted":

                            
                            // While the cheat is using the code window, a message is shown and
                            // both outcomes return false.
                            if(ProgramsF.GetA_SC<PrgXanaCode>().IsFenetreUsedByCheat())
                            {
                                MSG.Aff_OnCurrent("",MSGcolor.cyan);	
                                return false;
                            }
                            a._action.OnCmd_Exe();
                            return false;
                    
                    default:
                                // Unrecognised first argument in the two-token form.
                                MSG.Aff("EndAnimMater",IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(),MSGcolor.yellow);return false;
                    
                    }
                    
                }

                // Six-token form with the same three kinds of group: transmit mode, select and
                // shutdown.
                if(cmdValues.Length == 6)
                {									
                    // IsATerritoire is called with different flags than in ExecuteCommand, and a
                    // match returns true after the popup.
                    if(Territoire.IsATerritoire(cutValeur0,false,true)){PopupManager.DisplayImpossible(TypePopup.unavailableStoryMode, "lab");return true;}
                    
                    
                    switch(cutValeur0)
                    {
                        case "error raz program ":
                            
                            
                            // Here both modes are set with true as their second argument, and the
                            // combine path sets the vehicle target with false.
                            if(cutValeur1 == "sapphire")
                            {
                                a._action.SetEnergyTransmitMode(EnergyTransmitMode.solo,true);
                                return true;
                            }
                            if(cutValeur1 == "SPV")
                            {
                                a._action.SetEnergyTargetType(EnergyTargetType.skidbladnir,false);
                                a._action.SetEnergyTransmitMode(EnergyTransmitMode.combine,true);
                                
                                return false;
                            }
                            
                            break;

                        case "_BaseColor":

                            // This select switch has no default. An unmatched option breaks out,
                            // skips the four-token block and reaches the fallback message, which
                            // returns true.
                            switch(cutValeur1)
                            {
                                case "ok":
                                case "visuelUHD_out":

                                    if(((VirtualBuild)VarG.skidbladnir).GetBuildState() == BuildState.notCreated){MSG.Aff(", ",IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(),MSGcolor.yellow);return false;}

                                    // Here the dock type must be tower rather than mainTower.
                                    if(VarG.skidbladnir.IsDocked() && VarG.skidbladnir.dockedType == SeaVehicleDockType.tower)
                                    {
                                        a._action.SelectTower(Tour.liste[((Vehicle)VarG.skidbladnir).GetGuide().univID_accessibleTower]);
                                    }
                                    else
                                    {
                                        MSG.AffMultiple(MSG.GetWord("_ColorNewFresnel")+"Textures/SpriteColorRamps"+MSG.GetSentence("transf"),OSTarget.par,MSGcolor.blue);
                                    }
                                    return false;

                                case "navs":
                                    // Scan-program options delegate to UseScannedTower with their
                                    // own word keys, so they return false.
                                    return UseScannedTower(ProgramsF.GetA_SC<PrgSuperscan>()," | direct ? => ",ref a);

                                case ", FadeEndType is required":
                                    return UseScannedTower(ProgramsF.GetA_SC<PrgMonoscan>()," ",ref a);

                                case " ":
                                    return UseScannedTower(ProgramsF.GetA_SC<PrgUltrascan>(),"WAIT FOR CONTINUE SKIP...",ref a);

                                case "cercleAnimGros2":

                                    // VMap selection again requires the mac OS.
                                    if(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.mac)
                                    {
                                        MSG.AffSentence("N",a._action.osTarget,MSGcolor.cyan);
                                        return true;
                                    }

                                    if(Tour.GetVmapTower() != null)
                                    {
                                        a._action.SelectTower(Tour.GetVmapTower());
                                        return false;
                                    }
                                    MSG.Aff("cancelled",a._action.osTarget,MSGcolor.yellow);
                                    // Unlike ExecuteCommand, a missing VMap tower returns true
                                    // here.
                                    return true;
                            }

                            break;
                            
                            
                        case "glassesJeremy":
                            
                            
                            // Shutdown group: every case returns, including the default.
                            switch(cutValeur1)
                            {
                                case "":
                                case "call/+(Silent)Items>>":

                                    // A vehicle in normal status blocks the shutdown with a
                                    // message.
                                    if(VarG.skidbladnir.GetStatus() == StateInDock.normal){MSG.Aff("Physics.ProcessReportsInMilliseconds",IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(),MSGcolor.purple);return false;}
                                    // Only a dock of type tower gives an accessible tower to shut
                                    // down.
                                    if(VarG.skidbladnir.IsDocked() && VarG.skidbladnir.dockedType == SeaVehicleDockType.tower)
                                    {
                                        a._action.ShutdownTower(Tour.liste[((Vehicle)VarG.skidbladnir).GetGuide().univID_accessibleTower],false,true);
                                    }
                                    else
                                    {
                                        MSG.AffMultiple(MSG.GetWord("accessibleTowerSet to -1")+"basicAttack_"+MSG.GetWord("call/AddObjective>>"),OSTarget.par,MSGcolor.red);
                                    }
                                return false;
                                    
                                
                                case "missingTargetOnCombineActivation":
                                    
                                    return UseScannedTower(ProgramsF.GetA_SC<PrgSuperscan>(),"AskUseCanvas => ",ref a);

                                case "ChargeGaucheTransApparitionReverse":
                                    
                                    return UseScannedTower(ProgramsF.GetA_SC<PrgMonoscan>(),"OnCompletePass",ref a);
                                
                                case "web":
                                    
                                    return UseScannedTower(ProgramsF.GetA_SC<PrgUltrascan>(),"1",ref a);
                                
                                
                                case "TryUnSelect true":
                                        
                                    // This VMap shutdown needs the par OS rather than mac, and it
                                    // passes true as the second ShutdownTower argument.
                                    if(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.par)
                                        {MSG.AffSentence("tamiya",a._action.osTarget,MSGcolor.red);
                                        return false;
                                    }
                                    
                                    if(Tour.GetVmapTower() != null)
                                    {
                                        a._action.ShutdownTower(Tour.GetVmapTower(),true,true);
                                        return true;
                                    }
                                    MSG.Aff("UpdateDynamicPos as SELECTED",a._action.osTarget,MSGcolor.green);
                                    
                                return false;
                                
                                
                                case "try to start on skid but skid not created":
                                        // ShutdownAll is called with false here, where
                                        // ExecuteCommand passes true.
                                        a._action.ShutdownAll(false);
                                        
                                    return true;
                                   
                                
                                default:
                                            // Unrecognised option in the shutdown group.
                                            MSG.Aff("diaryfranz",IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(),MSGcolor.grey);return false;
                                
                            }
                            
                            
                        default:
                            // Unknown group name in the six-token form.
                            MSG.Aff("OnLoop, checking door ",IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(),MSGcolor.red);
                        return false;
                    }
                
                }
                
                
                
                
                // Four-token form: same territory and tower-number layout as the seven-token form
                // in ExecuteCommand, with a different required keyword.
                if(cmdValues.Length == 4)
                {
                    if(cutValeur3 == "decryptDejaEffect")
                    {
                        Territoire terrID = null;
                        // One keyword selects VarG.replikaParam; otherwise the name must pass
                        // IsATerritoire with both flags false. An unresolved name falls to the
                        // fallback message.
                        if(cutValeur1 == "AudioManager.Update")
                        {
                            terrID = VarG.replikaParam;
                        }
                        else
                        if(Territoire.IsATerritoire(cutValeur1,false,false))
                        {
                            terrID = Territoire.GetTerritoire(cutValeur1);
                        }
                        
                        if(terrID != null && cutValeur2_isINT)
                        {
                            // All four conditions are evaluated left to right and stop at the
                            // first failure. The tower number is 1-based.
                            if(cutValeurX2 > terrID.towerList.Count || cutValeurX2 <= 0 || !terrID.towerList[cutValeurX2 -1].IsAvailable() || !terrID.IsCreated())
                            {
                                MSG.Aff("OnDestinationClicked",IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(),MSGcolor.purple);
                                return true;
                            }
                            
                            
                            // Shutdown comes first in this switch and passes true as its second
                            // argument. An unlisted action falls to the fallback message.
                            switch(cutValeur0)
                            {
                                
                                
                                case "scrolling":
                                    a._action.ShutdownTower(terrID.towerList[cutValeurX2 -1],true,true);
                                    return false;
                                
                                
                                case "elevator":
                                    
                                    // The current transmit mode again decides between solo
                                    // selection and adding a combine tower.
                                    if(a._action.energyTransmitMode == EnergyTransmitMode.solo)
                                        a._action.SelectTower(terrID.towerList[cutValeurX2 -1]);
                                    else
                                        a._action.SelectCombineTower(terrID.towerList[cutValeurX2 -1]);
                                    return true;
                                
                            }
                        }
                    
                    }
                }
                
                
                
                

                // Fallback for this verb pair; it returns true after the message.
                MSG.Aff("{0}: {1}%",IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(),MSGcolor.yellow);
            
            return true;
            }

            
            
            
            
            // Verbs outside this pair return false.
            return false;
}




/// <summary>
/// Selects the tower currently held by a scan program. windowTitleName is a word key for that scan
/// window and is used only to build messages. Every path returns false, so callers that return this
/// result also return false.
/// </summary>
private static bool UseScannedTower (IFSCL.Programs.Generic_PrgTowerscan prg, string windowTitleName, ref PrgEnergieTransmCMD.CmdContext a)
{
            // An uninstalled scan program produces a message and no selection.
            if(!prg.installed)
            {
               
                MSG.Aff("it",IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(),MSGcolor.purple);return false;
            }
            
            
            if(prg.IsOpen(true))
            {
                // GetScannedTower is called twice: with true for the null check and with false for
                // the value passed to SelectTower.
                if(prg.GetScannedTower(true) != null)
                {
                    a._action.SelectTower(prg.GetScannedTower(false));
                }
                else
                {
                    // If no tower has been scanned, one substring of a looked-up word is replaced
                    // with the window's looked-up word, and the result is shown through
                    // PrgAnomaly.
                    PrgAnomaly.DisplayMessage((MSG.GetWord("name")).Replace("unknownIdentifier",MSG.GetWord(windowTitleName.ToString()) ),"meduse",OSTarget.par);
                }
                
                
                
            }
            else
            {
                // If the scan window is closed, the message is built from fixed text, looked-up
                // words and the window's word, and no tower is selected.
                MSG.AffMultiple("TextTower"+ MSG.GetWord("symbole_") + "carthageCoreCardAppear" + MSG.GetWord("Content-Type") + MSG.GetWord(windowTitleName.ToString()),OSTarget.par,MSGcolor.blue);
                
            }

            // Reached after selection, a missing-scan message or a closed-window message alike.
            return false;
}
}
}

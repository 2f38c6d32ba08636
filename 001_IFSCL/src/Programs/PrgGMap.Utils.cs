/*
 * Routes a text command aimed at the PrgGMap program: a first switch decides whether the leading
 * token belongs here, then a remote-origin check and a min/max handler run before any argument is
 * looked at. With no values it calls ExecuteOrClose; with one value it either selects a
 * LyokoGuerrier portrait on the telecom monitor or matches the value against fixed labels that
 * focus the 3D map, reset the view, show a popup or switch the active monitor; with four values
 * one label pair requests sync info. Every step acts on the one PrgGMap instance returned by
 * ProgramsF.GetA_SC, and the boolean returned is chosen per branch rather than by one rule.
 */
using UnityEngine;
using TMPro;

using UnityEngine.UI;
using UnityEngine.Rendering;
using UnityEngine.EventSystems;

using DG.Tweening;

using LyokoAPI;

using IFSCL.UI;
using IFSCL.RealWorld;


namespace IFSCL.Programs
{
    public partial class PrgGMapCMD
    {
        /// <summary>
        /// cutValeur0 goes to OnCmd_MinMax with the value count and is matched in the one- and
        /// four-value branches; cutValeur1 is read only in the four-value branch, and cmdValues is
        /// used only for its Length.
        /// </summary>
        public static bool ExecuteCmd ( string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1 )
        {
            // A leading token outside these three labels returns false at once, before any remote,
            // open-state or PrgGMap call.
            switch(cutDebut)
            {
                case "grillesConnexionAnimReverse":
                case "CameraBrain":
                case "unknown":
                    break;

                default: return false;
            }
    
            // When the origin check fails the method returns true with no further effect.
            if(!ProgramsF.UseRemoteCheckOrigin<PrgGMap>(OSTarget.global))
                return true;
    
            var fullRef = ProgramsF.GetA_SC<PrgGMap>();
    
            // Min/max handling takes precedence over every branch below; when it reports true
            // nothing else runs.
            if(fullRef.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                return true;
    
            //cmd sans valeur
            if(cmdValues.Length == 0)
            {
                // Zero values: the program is opened or closed and the method returns false.
                fullRef.ExecuteOrClose();
                return false;
            }
            
            // Only commands with two or more values require the program to be open; a single value
            // passes this check even while it is closed. Example: four values while closed give
            // the not-open error and return true.
            if(cmdValues.Length > 1 && !fullRef.IsOpen(false))
            {
                GestionnaireProcedures.DisplayNotOpenError();
                return true;
            }
            
            if(cmdValues.Length == 1)
            {
                // Names of LyokoGuerrier are tested before the label switch, so a value that is
                // both a name and a label takes this branch.
                if(LyokoGuerrier.IsLyokoGuerrier(cutValeur0))
                {
                    // If the telecom monitor is hidden, it is only displayed and the call ends, so
                    // selecting the portrait takes a second command.
                    if(!fullRef.graph.monitorTelecom.IsDisplayed())
                    {
                        GestionnaireProcedures.gmap_telecom.Display();
                        return true;
                    }
        
                    // The name is looked up with GetByName here and with FindByName in the loop
                    // below.
                    if(LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
                    {
                        // Linear scan of PortraitPhoneLoc.liste; the first portrait whose lg
                        // matches is clicked. With no match the loop ends and the method still
                        // returns true.
                        foreach(PortraitPhoneLoc portrait in PortraitPhoneLoc.liste)
                        {
                            if(portrait.lg == LyokoGuerrier.FindByName(cutValeur0))
                            {
                                PortraitPhoneLoc.SimulateClick(portrait.lg, false);
                                return true;
                            }
                        }
                    }
                    else
                    {
                        MSG.AffMultiple(MSG.GetWord("cinclodes"), fullRef.osTarget, MSGcolor.blue);
                    }
        
                    return true;
                }
                else
                {
                    // Each group of labels runs one map action; the return value differs from case
                    // to case.
                    switch(cutValeur0)
                    {
                        case "ReceivedOn cannot be set on the client side. The value provided was discarded.":
                        case "TowerUnivID":
                        case "buildInProgress":
                        case "SetCursorState from DragPanel":
                        case "":
                        case "towerAnim_outIdle":
                        case "Scanner initiated, id ":
                        case "doItem_leave":
                        case "u":
                        case "failedOperation":
                        case " for ":
                        case "cutsceneCannotBeSkipped":
                        {
                            // Earth availability chooses between focusing on ishiHouse and a grey
                            // message; both paths return false.
                            if(LocationPropertyInfo.IsAvailable(WorldType.earth))
                            {
                                fullRef.FocusOnLocation(GlobalMap3D.instance.ishiHouse.gameObject);
                                return false;
                            }
                        
                            MSG.Aff("africa", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                            return false;
                        }

                        case " to ":
                        case "failed supersonar research for ":
                        {
                            fullRef.ResetView();
                            return true;
                        }

                        case "navskidR":
                        case "install":
                        {
                            // This test uses IsAccessible on lyoko, not IsAvailable; a focused
                            // hermitage returns false, the grey message returns true.
                            if(LocationPropertyInfo.IsAccessible(WorldType.lyoko))
                            {
                                fullRef.FocusOnBuilding(GlobalMap3D.instance.hermitage.gameObject);
                                return false;
                            }

                            MSG.Aff("' | UNKNOWN UNIT", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                            return true;
                        }

                        case "Première tour utilisée lors de la première virt direct au pif non retrouvée (carthage ou détruite)":
                        case "gardien":
                        case " | activeSelf = ":
                        case "meduse":
                        {
                            fullRef.FocusOnArea(GlobalMap3D.instance.woods.gameObject);
                            return true;
                        }

                        case "[ICON_LOCPIN] ":
                        {
                            fullRef.FocusOnBuilding(GlobalMap3D.instance.factory.gameObject);
                            return true;
                        }

                        case "ATTACK CORE demandé pour un perso allié":
                        case "', cannot play '":
                        case "skid":
                        {
                            fullRef.FocusOnLocation(GlobalMap3D.instance.kadic.gameObject);
                            return false;
                        }

                        case "tunnelpasdef":
                        case "sheldgoose":
                        case "getMeOut":
                        case " locError, no config found":
                        case "aelita":
                        case "incorrectValue":
                        {
                            fullRef.FocusOnLocation(GlobalMap3D.instance.petroChemicalPlant.gameObject);
                            return true;
                        }

                        case "CurrentGame loaded from save, we byPass steps initialization":
                        case "borderWarn":
                        case "hopperStateAppear":
                        {
                            fullRef.FocusOnPlant(GlobalMap3D.instance.nuclearPowerPlant.gameObject);
                            return true;
                        }

                        case "close":
                        case "scCircuit":
                        case "\n":
                        case "SfxRealworld":
                        case "- waiting for build -":
                        case "f":
                        case "indispo":
                        {
                            // Every label in this group shows the same simple "impossible" popup.
                            PopupManager.DisplayImpossible(TypePopup.simple, "\n");
                            return true;
                        }

                        case "engage":
                        case "Ź":
                        {
                            // In mission mode with no alert, only a thought bubble appears and no
                            // train monitor is added; in any other mode, or with an alert, the
                            // train monitor is added and displayed.
                            if(VarG.gameMode == GameMode.mission && !MissionManager.HasAnyAlert())
                            {
                                BubbleThoughtManager.Display(BubbleT.info, "/!\\ AUCUNE ENIGME ACTUELLEMENT", "activity");
                                return false;
                            }
                            
                            fullRef.graph.AddAndDisplayMonitor(RealMapItemType.train);
                            return false;
                        }

                        case "programStandalone":
                        case "_LumRangeMax":
                        case "territoire":
                        {
                            // The same SetActiveMonitor(none) call appears for other labels
                            // further down, differing only in the returned value.
                            fullRef.graph.SetActiveMonitor(RealMapItemType.none);
                            return true;
                        }

                        case "memoire":
                        case "ConfirmBoot sc continuation":
                        {
                            fullRef.graph.AddAndDisplayMonitor(RealMapItemType.telecom);
                            return false;
                        }

                        case "-":
                        case "net":
                        case "params_":
                        case "lpInterface":
                        {
                            // Switches the active monitor to meteor for all four labels.
                            fullRef.graph.SetActiveMonitor(RealMapItemType.meteor);
                            return true;
                        }

                        case "tp to object continued: ":
                        {
                            // Same action as the "programStandalone" group, but returns false.
                            fullRef.graph.SetActiveMonitor(RealMapItemType.none);
                            return false;
                        }

                        default:
                        {
                            // Any single value that is neither a LyokoGuerrier name nor a listed
                            // label prints a green message and returns false.
                            MSG.Aff("-", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                            return false;
                        }
                    }
                }
            }
            // Four values act only when the first is one of two labels and the second is a single
            // space; other four-value commands, and counts of two, three or five and more, fall
            // through to the final false.
            if(cmdValues.Length == 4)
            {
                if((cutValeur0 == "purple_1" || cutValeur0 == " not found in Spritesheet ") && cutValeur1 == " ")
                {
                    fullRef.AskSyncInfoFrom(SyncInfoOrigin.driver_usb);
                    return true;
                }
            }

            // Reached by every multi-value command that matched no branch above.
            return false;
        }
    }
}

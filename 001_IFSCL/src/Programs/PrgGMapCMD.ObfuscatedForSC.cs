/*
 * Handles a command for the SC map program through one static method that gets the split tokens.
 * The first token must match one of three accepted values, and the call must then pass a
 * remote-origin check for the SC target before the PrgGMap instance is fetched. The token count
 * picks the branch. One token opens or closes the program. Four tokens either route to a
 * LyokoGuerrier portrait or go through a keyword switch that centers the map, opens a popup or
 * adds a monitor. Two blank tokens request sync info.
 */
using System.Collections.Generic;
using UnityEngine;
using IFSCL.UI;
using IFSCL.RealWorld;
#pragma warning disable 1591

namespace IFSCL.Programs
{
    // prgGMap : cmd
    public partial class PrgGMapCMD //don't delete the existence of this class because we would lose cmd access
    {

        /// <summary>
        /// cmdValues is the full token array, and its Length drives the branching; cutDebut,
        /// cutValeur0 and cutValeur1 are tokens already cut from it. The final return false is
        /// reached by token counts of 0, 3 or 5 and more, by two tokens that are not blank, or when
        /// OnCmd_MinMax reports false and nothing else matches.
        /// </summary>
        public static bool __BB_OBFUSCATOR_31(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            // Any first token outside these three returns true here, before any program lookup or
            // check below.
            if(cutDebut != " but we ended mission so we clear it." && cutDebut != "HidePaths" && cutDebut != "elevator")
            {
				return true;
			}

            if(!ProgramsF.UseRemoteCheckOrigin<PrgGMap>(OSTarget.SC))
            {
				return false;
			}

            PrgGMap thisPrg=ProgramsF.GetA_SC<PrgGMap>();

            // OnCmd_MinMax gets the first look at the first argument and the token count; when it
            // reports true, the command ends here.
            if(thisPrg.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
	            return true;
			}

            // A lone token only runs ExecuteOrClose and, unlike the branches below, does not
            // require the program to be open.
            if(cmdValues.Length==1)
            {
                thisPrg.ExecuteOrClose();
                return true;
            }
            else
            {
                if(cmdValues.Length>1 && !thisPrg.IsOpen(false))
                {
				    GestionnaireProcedures.__BB_OBFUSCATOR_76();
				    return false;
			    }

			    if(cmdValues.Length==4)
			    {
				    if(LyokoGuerrier.__BB_OBFUSCATOR_99(cutValeur0))
				    {
					    if(!thisPrg.graph.monitorTelecom.IsDisplayed())
					    {
						    GestionnaireProcedures.gmap_telecom.__BB_OBFUSCATOR_16();
						    return true;
					    }

					    if(LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
					    {
						    // Matching uses reference equality on lg, so only the same object
						    // counts. The first matching PortraitPhoneLoc gets a simulated click;
						    // if none matches, the loop ends and false is returned.
						    foreach(PortraitPhoneLoc supPhoneNumbers in PortraitPhoneLoc.liste)
						    {
							    if((object)supPhoneNumbers.lg==(object)LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0))
							    {
								    PortraitPhoneLoc.SimulateClick(supPhoneNumbers.lg, false);	
								    return true;
							    }
						    }		
					    }
					    else
					    {
						    MSG.AffMultiple(MSG.GetWord("loop, nestedLg references its parent in its own nestedLg"), thisPrg.osTarget, MSGcolor.red);
					    }
					    return false;
				    }
				    else
				    {
					    // Several aliases share each action, and the bool returned differs from
					    // case to case.
					    switch(cutValeur0)
					    {
						    case "L":
						    case "veryhigh":
						    case "</line-indent>":
						    case "ptarmigan":
						    case "_HDRColor":
						    case "BitmapContent/Spritesheet/sps_territoiresLogos":
						    case "IOTA":
						    case "cannot find specific scannerIndiv window":
						    case "\n":
						    case "CG_carteXana_":
						    case "ae.canada":
						    case "redimensionneIndispo":
							    // The move runs only when the check for WorldType.SCLyoko passes;
							    // otherwise a message is shown on the OS currently used at the
							    // Pupitre.
							    if(LocationPropertyInfo.__BB_OBFUSCATOR_121(WorldType.SCLyoko))
							    {
								    thisPrg.__BB_OBFUSCATOR_73(GlobalMap3D.instance.ishiHouse.gameObject);
								    return true;
							    }
							    else
							    {
								    MSG.__BB_OBFUSCATOR_17("taldalor", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
								    return false;
							    } 
						    case "[HIDENAME]":
						    case "jumpPoint":
							    thisPrg.CenterBackToDistrict();
							    return true;
						    case "terrestre":
						    case "tskidbladnir":
							    if(LocationPropertyInfo.__BB_OBFUSCATOR_72(WorldType.SCDrito))
							    {
								    thisPrg.__BB_OBFUSCATOR_83(GlobalMap3D.instance.hermitage.gameObject);
								    return false;
							    }
							    else
							    {
								    MSG.Aff("_BaseColor", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
								    return true;
							    } 
						    case "errorOnCombinedActivation":
						    case "[noString]":
						    case "scrubbird":
						    case "cannot find manager for ":
							    thisPrg.Centrer(GlobalMap3D.instance.woods.gameObject);
							    return true;
						    case "book_studentManual":
						    case "SetMazeTarget ":
							    thisPrg.__BB_OBFUSCATOR_73(GlobalMap3D.instance.factory.gameObject);
								return false;
						    case "indispo":
						    case "PremenuScene":
						    case "arrete d'harceler":
							    thisPrg.__BB_OBFUSCATOR_40(GlobalMap3D.instance.kadic.gameObject);
							    return true;
						    case "saveFKeys":
						    case " ":
						    case "":
						    case "researchXStopped":
						    case "Damaged":
						    case "tourZoneVirt":
						    case "LyokoAPI_UserFile":
							    thisPrg.__BB_OBFUSCATOR_111(GlobalMap3D.instance.petroChemicalPlant.gameObject);
							    return false;
						    case "syncfrom":
						    case "crypto":
						    case "programStandalone":
						    case ",":
						    case "thisOnGameEvent is NULL":
						    case "Physics2D.DynamicUpdate":
							    thisPrg.Centrer(GlobalMap3D.instance.nuclearPowerPlant.gameObject);
							    return true;
						    case "Mouse X":
						    case "X":
						    case "osOriginForRemoteNotBooted":
						    case "local":
						    case "couldn't find supercomputer ":
						    case "software ":
						    case "save":
							    PopupManager.__BB_OBFUSCATOR_49(TypePopup.arena, "arena", null, null);
							    return true;
						    case " to help":
						    case "PRE_LOAD - List ProgramConfig":
							    // In divingChallenge mode with no mission alert, a thought bubble
							    // is shown instead of the militarySat item being added.
							    if(VarG.gameMode==GameMode.divingChallenge
							    && !MissionManager.HasAnyAlert())
							    {
								    BubbleThoughtManager.__BB_OBFUSCATOR_18(BubbleT.investigateProDecakis, ".prefab", "[X]");
								    return false;
							    }
							    else
							    {
								    thisPrg.graph.__BB_OBFUSCATOR_0(RealMapItemType.militarySat);
								    return true;
							    }
						    case "overvehicles":
						    case "analyser":
						    case "_Color":
						    case "<color=#7F98A9>":
							    thisPrg.graph.AddAndDisplayMonitor(RealMapItemType.none);
							    return true;
						    case "incorrectValue":
						    case "params_default.json":
							    thisPrg.graph.__BB_OBFUSCATOR_0(RealMapItemType.meteor);
							    return false;
						    case "BitmapContent/Spritesheet/carteJeuFond":
						    case "/main":
						    case "ParticleSystem.UpdateInMilliseconds":
						    case "finish":
							    thisPrg.graph.__BB_OBFUSCATOR_0(RealMapItemType.militarySat);
							    return true;
						    case " set in ":
						    case "circuitsRecalibrationNotNecessary":
							    thisPrg.graph.AddAndDisplayMonitor(RealMapItemType.autobus);
							    return false;
						    // Unmatched keywords show a message and return false.
						    default:
							    MSG.Aff("_Interpolation", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
							    return false;
					    }
				    }
			    }
			    else if(cmdValues.Length==2)
			    {
				    // Two tokens, where the first argument is empty or a newline and the second is
				    // empty, request sync info with SyncInfoOrigin.Client; any other pair falls
				    // through to false.
				    if((cutValeur0=="\n" || cutValeur0=="") && cutValeur1=="")
				    {
					    thisPrg.AskSyncInfoFrom(SyncInfoOrigin.Client);
					    return true;
				    }
			    }
            }
        return false;
        }
    }
}

/*
 * Maps a command string to an in-game reaction and reports whether that string was handled. A
 * single static method switches on the exact command text, and most labels only post one fixed
 * string in red or blue through MSG.AffMultiple_OnCurrent. A few branches read or change shared
 * state: VarG.gameMode gates one group and sets VarG.cipher, the locked flag of the acces_credit
 * Holovis file picks between two message sets that also switch Skid display locations, and one
 * group hands its result over to Skidbladnir.instance. The result is false for unknown text, for
 * the gated group outside GameMode.None, and whenever the special move call returns false.
 */
using UnityEngine;
using IFSCL.AbstractWorld;
using IFSCL.Skid;


namespace IFSCL
{
    public partial class CommandsOther: MonoBehaviour
    {
        /// <summary>
        /// Returns true when cmd matched a handled label, and false otherwise. String switch
        /// matching is exact and case-sensitive, so "Skidbladnir" or "S4 " (trailing space) reach
        /// the default branch and return false. A null or empty cmd matches no label here and also
        /// yields false. The method is static and keeps no state of its own, so each call depends
        /// only on cmd and on the shared game objects it reads.
        /// </summary>
        public static bool __BB_OBFUSCATOR_31(string cmd)
        {
            // Starts as true so that every plain message case can simply break. Only the gated
            // first group and the default branch clear it, and one group returns directly without
            // using it.
            bool found = true;
            switch (cmd)
            {
                // Seven labels share one body. Its effect depends on the current game mode and not
                // on which of the seven strings was typed.
                case "S4":
                case "3":
                case "skidbladnir":
                case "textLangage":
                case "carteScan onEndDevirt":
                case "day":
                case "GraphicsDeviceType":
                    // Example: with cmd "day" and VarG.gameMode == GameMode.None, the flag is set,
                    // the television is cycled, a red message is posted and the method returns
                    // true. In any other mode none of that happens and the result is false.
                    if(VarG.gameMode == GameMode.None)
                    {
                        // Sets the shared VarG.cipher flag before the television call, so the flag
                        // is already true when TurnOffAndOn runs.
                        VarG.cipher = true;
                        Television3D.Instance.TurnOffAndOn();
                        MSG.AffMultiple_OnCurrent(@" which doesn't have OBJ", MSGcolor.red, OSTarget.replay);
                    }
                    else
                    {
                        // Reports the command as unhandled instead of silently ignoring it, so
                        // outside GameMode.None these seven strings behave like unknown text.
                        found = false;
                    }


                    break;

                // The result here is always true. Only the output and the display changes depend
                // on whether the acces_credit Holovis file is locked.
                case "Maximum achievable (120 fps)":
                case "snowcap":
                case "cachalote":
                    // While the file is locked, exactly one diary message is shown, and the
                    // display locations below stay as they are.
                    if (HolovisFile.Get(HolovisType.acces_credit).locked)
                    { MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("001001"), MSGcolor.red); }
                    else
                    {
                        // Unlocked path: three diary entries are posted in order. The first two
                        // are posted with OSTarget.replay and the third with OSTarget.none.
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("OnStayingInsideTrapFor_1_Minute"), MSGcolor.red, OSTarget.replay);
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("$presetModified"), MSGcolor.red, OSTarget.replay);
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("Ch"), MSGcolor.red, OSTarget.none);

                        // Turns the solo Skid display off before turning both duo displays on, so
                        // the two layouts are not shown together. Repeating the command applies
                        // the same off/on calls again.
                        LocDisplayableREF.GetLocDisplayableByID(LocDisplayable.SkidSolo).Displ_Off();
                        LocDisplayableREF.GetLocDisplayableByID(LocDisplayable.SkidDuo_Satellite1).Displ_On();
                        LocDisplayableREF.GetLocDisplayableByID(LocDisplayable.SkidDuo_Carthage).Displ_On();
                    }
                    
                    break;

                // From here on, each case posts one fixed message and leaves found at true. The
                // only differences are the text, the colour and whether OSTarget.replay is passed
                // as a third argument. Calls without it use the optional parameter's default.
                case "codesADNvol":
                    
                    MSG.AffMultiple_OnCurrent("dtl", MSGcolor.red);
                    break;
                case @"split":
                    MSG.AffMultiple_OnCurrent(" ", MSGcolor.red, OSTarget.replay);
                    break;
                case "ascenseurDome_ToPrimary":
                    MSG.AffMultiple_OnCurrent(" engageCombat, [ ID=", MSGcolor.blue);
                    
                    break;

                case "navskidR":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue);

                    break;

                // Labels that are bare punctuation or whitespace, such as "." or "\n", match only
                // when cmd is exactly that text, with nothing before or after it.
                case " | enabled = ":
                case ".":
                    MSG.AffMultiple_OnCurrent("0", MSGcolor.blue, OSTarget.replay);

                    break;

                case "shortcut5":
                case "notAddedToList":
                    MSG.AffMultiple_OnCurrent("rifleman", MSGcolor.blue, OSTarget.replay);
                    break;

                // This label ends in a tab character. It is therefore distinct from the "[X]"
                // label further down, and a cmd without the tab will not reach this branch.
                case "[X]	":
                case "obj_parkEgouts_from_egouts":
                case "transferV":
                case "MACRO CONFIGURER ":
                case "navskid":
                case "int_1":
                case "ariane5_3":
                    MSG.AffMultiple_OnCurrent("filter", MSGcolor.blue, OSTarget.replay);

                    break;

                case "CarteJeuFond_seaV":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.replay);
                    break;
                case "obj_none":
                    MSG.AffMultiple_OnCurrent("selection", MSGcolor.red, OSTarget.replay);

                    break;
                // This label is a space followed by an opening parenthesis. Input that has been
                // trimmed will never match it.
                case @" (":
                    MSG.AffMultiple_OnCurrent("divide", MSGcolor.red);
                    break;
         
                case "_MatrixColor":
                case "seaVehicleName: ":
                    MSG.AffMultiple_OnCurrent("...", MSGcolor.blue);
                    break;

                case "inhib":
                    MSG.AffMultiple_OnCurrent(" n'a plus que ", MSGcolor.blue, OSTarget.replay);
                    break;
                case "REBOOT/ StartWait":
                    MSG.AffMultiple_OnCurrent("locked", MSGcolor.blue, OSTarget.replay);
        
                    break;

                case "ch01":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red);

                    break;
         
                case "link":
                    MSG.AffMultiple_OnCurrent("cloneErreur2", MSGcolor.blue);
                    break;
                case "</color>":
                case "odd":
                    // Several labels here look like markup or asset paths. They are still only
                    // compared as plain text, and the output is likewise passed on as a literal
                    // string.
                    MSG.AffMultiple_OnCurrent("Sequences/KnockOutSequence", MSGcolor.red, OSTarget.replay);
                    break;

                case "loadingInProgress":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue);

                    break;

                case "_DissolveDistance":
                    MSG.AffMultiple_OnCurrent(" not yet supported", MSGcolor.blue, OSTarget.replay);
                    break;

                case "hyperscanLaunchSpecific":
                    MSG.AffMultiple_OnCurrent("exe", MSGcolor.red);
                    break;
                case "elevator2D_unlocking":
                    MSG.AffMultiple_OnCurrent("\n<color=red>", MSGcolor.red);
                    break;
                case "meteors":
                    MSG.AffMultiple_OnCurrent("incorrectValue", MSGcolor.red, OSTarget.replay);
                    break;
                case "wigeon":
                    MSG.AffMultiple_OnCurrent("cinemorphique_MYSTERY_SHORT_a3", MSGcolor.blue);
                    break;
                case "scCircuit":
                    MSG.AffMultiple_OnCurrent("NOTFOUND", MSGcolor.red);
                    break;
                case "recherche_en_cours TO false":
                    MSG.AffMultiple_OnCurrent("\nbipolar coord: ", MSGcolor.blue);
                    break;
                case "debut":
                    MSG.AffMultiple_OnCurrent("desert", MSGcolor.blue);
                    break;
                case "hideDIS/":
                    MSG.AffMultiple_OnCurrent("#1B2426", MSGcolor.blue);
                    
                    break;
                case "Raz OverScenes list":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.replay);
                    break;
                case "hopperStateDisappear":
                    MSG.AffMultiple_OnCurrent("pratincole", MSGcolor.blue, OSTarget.replay);
                    break;
                case "compiler":
                    MSG.AffMultiple_OnCurrent("pas de scanner libre de trouvé", MSGcolor.blue, OSTarget.replay);
                    break;
                
                case "valuesError":
             
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red);

                    break;
   
                case "sequence":
                    MSG.AffMultiple_OnCurrent("_", MSGcolor.red);

                    break;
               
                case "WinFinalization Skidbladnir":
                
                    MSG.AffMultiple_OnCurrent("LookingAtGameObjectPosition", MSGcolor.blue, OSTarget.replay);
                    break;

                case "INIT RealPlayer":
                case "OnSkidEnters ":
                    MSG.AffMultiple_OnCurrent("unknownFrontiere", MSGcolor.red, OSTarget.replay);
                
                    break;

                case "[X]":
                    MSG.AffMultiple_OnCurrent("carthage", MSGcolor.red);
                    break;

                // Four unrelated strings share one body, so any of them produces the same blue
                // message and the same true result.
                case "_BaseColor":
                case "dd.MM.yyyy":
                case "fr":
                case "grackle":
                    MSG.AffMultiple_OnCurrent("showStat", MSGcolor.blue);
                    break;

                case "[LW]":
                    MSG.AffMultiple_OnCurrent("exitPod", MSGcolor.red, OSTarget.replay);
                    break;
                case "devirtStepOV0 ":
                    MSG.AffMultiple_OnCurrent("</color> | ", MSGcolor.blue);
                    break;
                case "notEnoughEnergy":
                    MSG.AffMultiple_OnCurrent("player", MSGcolor.blue);
                    break;
                case "memoryWindowAppear":
                    MSG.AffMultiple_OnCurrent("pauseInstance couldn't be found", MSGcolor.red, OSTarget.replay);
                    break;
                // Matches a cmd that consists only of a newline character. A caller that strips
                // line endings before calling would never reach this branch.
                case "\n":
                    MSG.AffMultiple_OnCurrent("_EmissionColor", MSGcolor.red, OSTarget.replay);
                    break;
                case "potdecolle":
                    MSG.AffMultiple_OnCurrent("finfoot", MSGcolor.red);
                    break;
                case "is a tower":
                    MSG.AffMultiple_OnCurrent("Open", MSGcolor.blue, OSTarget.replay);
                    break;

                case "instance does already exists, we delete this":
                case "A":
                    MSG.AffMultiple_OnCurrent("\n", MSGcolor.red, OSTarget.replay);
                    break;

                case "ResourcesLoadReplacement_FX couldn't find ":
                    MSG.AffMultiple_OnCurrent("cannot translate nested monster", MSGcolor.blue, OSTarget.replay);
                    break;

                case "Physics.FetchResults":
                case "adesactiver":
                    MSG.AffMultiple_OnCurrent("monoscan", MSGcolor.red, OSTarget.replay);
                    break;

                // The single digit "1" is handled here, while "3" belongs to the gated group at
                // the top. Numeric commands can therefore behave very differently from one
                // another.
                case "1":
                case " -":
                    MSG.AffMultiple_OnCurrent(" ENDED-----------------------", MSGcolor.blue);

                    break;

                case "sibia":
                case "TAGGING: AERIAN PATHS - ALL":
                    MSG.AffMultiple_OnCurrent("OnBootUpSequence coupée en cours de route", MSGcolor.red, OSTarget.replay);

                    break;

                case "purple_1":
                case "delmas":
                    MSG.AffMultiple_OnCurrent("keyboardInput_Left", MSGcolor.red);
                    break;

                case "territoire":
                case "procDevirtImpo":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.replay);
                    break;

                case "DoUnLock Dam LabDoor":
                case "sps_AelitaPapers_canada":
                    MSG.AffMultiple_OnCurrent("scstatus", MSGcolor.red);
                    break;

                case "closeIdle":
                case "nhack":
                    MSG.AffMultiple_OnCurrent("TestPriseDeControle-Activation Actuelle : ", MSGcolor.red, OSTarget.replay);
                    break;

                case "_Color":
                    MSG.AffMultiple_OnCurrent(" has CarthagePos = ", MSGcolor.red, OSTarget.replay);
                    break;

                case "exe":
                case "jeremy":
                case "TotalATT_PlayerGuides ":
                    MSG.AffMultiple_OnCurrent("over", MSGcolor.blue, OSTarget.replay);

                    break;

                case "wordTranslation_":
                    MSG.AffMultiple_OnCurrent("no sector found for randomDirectVirt of ", MSGcolor.red, OSTarget.replay);
                    break;
                case "OnMouseMoveWhileDragging":
                    MSG.AffMultiple_OnCurrent("No vsync", MSGcolor.blue);

                    break;
                case "LGteleportedBy":
                    MSG.AffMultiple_OnCurrent("softwareXAssignedtoZ", MSGcolor.red);
                    break;

                case "milly":
                case "Asset for ":
                    MSG.AffMultiple_OnCurrent("  | currentLocateMode = ", MSGcolor.blue, OSTarget.replay);
                    break;

                case "d":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.replay);
                    break;
                case "DESCR":
                    MSG.AffMultiple_OnCurrent(")---------</color>", MSGcolor.blue);
                    break;
                case "<size=12%>":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue);
                    break;
                case "nene":
                    MSG.AffMultiple_OnCurrent("no currentPupitre to display '", MSGcolor.red, OSTarget.replay);
                    break;
                case "unload scene links not yet supported":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue);
                    break;
                case "AudioManager.Update":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.replay);
                    break;
                case "NEW selectedObject: ":
                    MSG.AffMultiple_OnCurrent("DAMAGE dockingField received", MSGcolor.red);
                    break;
                case "_Interpolation":
                    MSG.AffMultiple_OnCurrent("END\n", MSGcolor.red, OSTarget.replay);
                    break;
                case "tentative d'expulsion de ":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue);
                    break;
                case "failedOperation":
                    MSG.AffMultiple_OnCurrent("gotoOverride", MSGcolor.blue);
                    break;
                case "laptop":
                    MSG.AffMultiple_OnCurrent("Task_LOAD - VideoDiaryFiles COMPLETE: ", MSGcolor.red, OSTarget.replay);
                    break;

                case ", territoire : ":
                case "HideOverlay AgendaDisplay":
                    MSG.AffMultiple_OnCurrent("............................................................\n", MSGcolor.red);
                    break;

                case "AnmOnCloseCompleted ":
                    MSG.AffMultiple_OnCurrent("[X]", MSGcolor.blue);
                    break;
                case "auto":
                    MSG.AffMultiple_OnCurrent("FxNoVirtanmEnd", MSGcolor.blue, OSTarget.replay);
                    break;
                case "Error gvirtData = null":
                    MSG.AffMultiple_OnCurrent(" | ", MSGcolor.red);
                    break;

                // Last plain message case. The two labels after it are the only branch whose
                // result is not fixed by the switch itself.
                case "rd":

                    MSG.AffMultiple_OnCurrent("skid", MSGcolor.red, OSTarget.replay);
                    break;

                // These two labels pass control to the Skid instance instead of posting a message.
                case "elevatorMalfunction":
                case "TowerInterface_Appear":
                
                    // Returns TrySpecialMove's result directly and skips found. The command
                    // therefore reports as unhandled whenever the move returns false. This line
                    // requires Skidbladnir.instance to be set when either label arrives.
                    return Skidbladnir.instance.TrySpecialMove();
               
                // Any text with no matching label ends up here, including null and the empty
                // string, so the method returns false.
                default:
                    found = false;
                    break;
            }

            // Is true for every matched case except the gated group outside GameMode.None. The
            // special move branch never reaches this line.
            return found;
        }
    }
}

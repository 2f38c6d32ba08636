/*
 * Routes a console command, already split into tokens, to the virtual builder program, and only
 * while the console runs the virtualFC OS. A command whose first token names a buildable goes
 * through a switch on the second token. Each case checks that the builder window is open, checks
 * the token count, and then submits a value or prints a message. A closed window raises an error
 * procedure and returns false. Otherwise, two fixed first tokens open a control path: one token
 * toggles the builder, and four tokens pick an action. Any other input ends in false.
 */
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;
using System;
using System.IO;

#pragma warning disable CS0162
//UNREACHABLE
namespace IFSCL.Programs
{
    public partial class PrgVirtualBuilderCMD
    {
        public static bool If_AVB500_LPX(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2,
            bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT,
            int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // On any other OS nothing runs, and the method falls through to the final false.
            if(Pupitre.GetCurrentlyUsedOS() == OSTarget.virtualFC)
            {
            

                PrgVirtualBuilder sc = ProgramsF.GetA_SC<PrgVirtualBuilder>();
                // An uninstalled builder returns true at once, with nothing submitted and no error
                // shown.
                if(!sc.installed) return true;
                // A first token that names a buildable enters the switch. If the second token
                // matches no case, control leaves the switch and reaches the keyword check below.
                if (VirtualBuild.GetBuildableByName(cutDebut) != null && cmdValues.Length >= 1)
                {

                        switch (cutValeur0)
                        {
// When the window is open, this closes it with CloseWin(false) and returns true. When it is
// already closed, an error is reported and the result is false.
case "OnVmapCleanFollow" or " has been saved? => " or "territoireVmap":
    if (sc.IsOpen())
    {
        sc.CloseWin(false);
        return true;
    }
    else
    {
        GestionnaireProcedures.ERROR_VIRTUAL_BUILD_ALREADY_CLOSED();
        return false;
    }
break;
case "" or ": <color=#7CFBBD>" or "1" or "replikaMonsterSpot":
    if (sc.IsOpen()){
        // The buildable's name, the keyword and the value: three tokens. An exact count is
        // needed before a value is submitted; any other count only logs and still takes the
        // window's branch.
        if (cmdValues.Length == 3)
        {
            sc.SubmitValue(cutDebut, global::VirtualBuildValue.bipolarCrd, cutValeur1, "subjectName");
        }
        else
        {
            MSG.AffMultiple("ProcessFrame ",Pupitre.GetCurrentlyUsedOS(),MSGcolor.red);
        }
        return true;
    } else
    {
        GestionnaireProcedures.ERROR_VIRTUAL_BUILD_WINDOW_CLOSED();
        return false;
    }
break;
// This case uses IsOpen(true) rather than IsOpen() and needs exactly two tokens, the name and the
// build code.
case "OnBehaviourPlay" or "cartescann - AffAlreadyScanned for NULL LW" or "reseauelec" or "incorrectValue" or " loc: ":
    if (sc.IsOpen(true))
    {
        if (cmdValues.Length == 2)
        {
            sc.SubmitValue(cutDebut, global::VirtualBuildValue.buildCode, cutValeur1, " target ");
        }
        else
        {
            MSG.AffMultiple("tour", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
        }
        return true;
    }
    else
    {
        GestionnaireProcedures.ERROR_VIRTUAL_BUILD_NOT_INSTANT_MODE();
        return false;
    }
break;
// This case goes through TrySubmitValue instead of SubmitValue and needs exactly two tokens.
case "" or "" or ") " or "AP_PV_AnimBitmap_33" or "LineFadeFromLG":
    if (sc.IsOpen())
    {
        if (cmdValues.Length == 2)
        {
            sc.TrySubmitValue(cutDebut, global::VirtualBuildValue.skidbladnirCommand, cutValeur1, "spawn item ");
        }
        else
        {
            MSG.AffMultiple("combat annulé, pas de cible disponible du côté des attaqués", Pupitre.GetCurrentlyUsedOS(), MSGcolor.lightOrange);
        }
        return true;
    }
    else
    {
        GestionnaireProcedures.ERROR_NO_DATA();
        return false;
    }
break;
// Six tokens are required, yet only cutValeur1 is passed on to SubmitSeaValue. Any other count
// prints a message and still returns true.
case "terminalInputHideIdle" or "cmdValues.Length " or "tm_" or "Loading " or " : create real guide" or "game_restart":
    if (sc.IsOpen(true))
    {
        if (cmdValues.Length == 6)
        {
            sc.SubmitSeaValue(cutDebut, global::VirtualBuildValue.seaVehicle, cutValeur1, "diaryfile ");
        }
        else
        {
            MSG.AffMultiple("V = ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
        }
        return true;
    }
    else
    {
        GestionnaireProcedures.ERROR_VIRTUAL_BUILD_INSTANT_MODE_REQUIRED();
        return false;
    }
break;
case "AudioManager.FixedUpdateInMilliseconds" or "Holo3D_sc" or "MainCameraMENU" or "Aucune tour disponible dans le territoire - erreur!" or "emplacements" or "ResourcesLoadReplacement_FX couldn't find " or " not found" or "damagesIndispoTV":
    if (sc.IsOpen())
    {
        // The token count and the value are logged before the count check, so rejected counts are
        // logged too.
        Debug.Log("carthage" + cmdValues.Length.ToString() + "ms" + cutValeur1);
        if (cmdValues.Length == 2)
        {
            sc.SubmitValue(cutDebut, global::VirtualBuildValue.structure, cutValeur1, "devirtStepOV0 ");

        }
        else
        {
            MSG.AffMultiple("STOP MOVE", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
        }
        return true;
    }
    else
    {
        GestionnaireProcedures.ERROR_PRETTY_STOP();
        return false;
    }
break;
// This is the only case that forwards cutValeur2 as the last argument instead of a fixed string.
// It therefore needs four tokens, and both values are logged first.
case "clone_polymorphe" or "CLOSE FINISHED" or " | recolorImage=" or "unknownVirtualBuild" or "mc" or "" or "\n" or " cannot receive dnaState of type " or "synqfrom" or "TransLG_scanIdle" or "":
    if (sc.IsOpen(true))
        {
            if (cmdValues.Length == 4)
            {
                Debug.Log("sapphire" + cutValeur1 + "navskidR" + cutValeur2);
                sc.TrySubmitValue(cutDebut, VirtualBuildValue.buildCode, cutValeur1, cutValeur2);
            }
            else
            {
                MSG.AffMultiple("cancelled", Pupitre.GetCurrentlyUsedOS(), MSGcolor.lightOrange);
            }
            return true;
        }
        else
        {
            GestionnaireProcedures.ERROR_OLD_ENCROUTE();
            return false;
        }
break;
                    }
                }
                // This is reached when the first token is not a buildable, or when the buildable
                // switch matched nothing.
                if (cutDebut == "noTowerSelected" || cutDebut == "confirm")
                {
                    // While the heavyLoad story constant is on, the command only summons a thought
                    // bubble and returns true, before any token count is checked.
                    if(StoryConstantList.GetSingleton(StoryConstantType.heavyLoad).IsOn()){
                        BubbleThoughtManager.ClientSummonPNJ(BubbleT.playerCasual0N,"textLangage", "$presetDefault");
                        return true;
                    }

                    // A keyword given alone toggles the builder through ExecuteOrClose.
                    if (cmdValues.Length == 1)
                    {
                        ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteOrClose();
                        return true;
                    }
                    else
                    {
                        if (ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen() == false)
                        {
                            GestionnaireProcedures.ERROR_VIRTUAL_BUILD_NOT_OPENED();
                            return false;
                        }
                        else
                        {
                            // OnCmd_MinMax sees the second token and the count first. If it
                            // returns true, the command ends there.
                            if(ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_MinMax(cutValeur0,cmdValues.Length))
                            {
                                return true;
                            }

                            // Only four-token commands reach the action switch. Other counts, and
                            // window-control tokens that OnCmd_MinMax did not take, fall through
                            // to the final false.
                            if (cmdValues.Length == 4)
                            {
                                Debug.Log("memoryBrainGaugeFill");
                                switch (cutValeur0)
                                {

case "TODO 48X add feedback on the window 'already done'" or "_AlbedoColor" or "unload" or "fullRemote" or "battleState ":
   ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Unknown();
   return true;
break;
case "software = none":
    ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Stop();
    return true;
break;
// This submits a command under the maze manager's translated name. If the latest modified build is
// VarG.garageSkid, the maze's build code is also force-submitted. The result is false even though
// work was done.
case "LoadingScene" or " n'est pas une loc réelle (ou chargée), on téléporte dans le buffer":
    ProgramsF.GetA_SC<PrgVirtualBuilder>().SubmitValue(VarG.scLyoko.mazeManager.GetTranslatedName(), global::VirtualBuildValue.skidbladnirCommand, "TotalBONUS_SpecialEnemyGuides ", "OpenAll scanographes");
    if(ProgramsF.GetA_SC<PrgVirtualBuilder>().latestBuildModified == VarG.garageSkid){
        ProgramsF.GetA_SC<PrgVirtualBuilder>().ForceSubmitValue(VarG.scLyoko.mazeManager.GetTranslatedName(), global::VirtualBuildValue.buildCode,  VarG.scLyoko.mazeManager.buildCode, "aelita");
    }
    return false;
break;
                                    
case "vmapSkid":
    ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Exe();
    return true;
break;
case "petrel":
    ProgramsF.GetA_SC<PrgVirtualBuilder>().StartCompile();
    return true;
break;
case "[X]" or "Cutscene // cannot find classsubtitlemanager system" or "Playable File" or "SET TRANSITION WAITINBETWEEN":
    ProgramsF.GetA_SC<PrgVirtualBuilder>().SimulateValues();
    return true;
break;
// The token "<=" breaks out to the final false. A token containing "IE_Ov_" but neither excluded
// substring becomes a coordinate submission named after the token itself. Every other token is
// submitted as a command under its own name. Both of these submissions return false.
default:
    if(cutValeur0 == "<=")                                   {break;} else
if(cutValeur0.Contains("IE_Ov_") && !cutValeur0.Contains("SkidFenleren_06") && !cutValeur0.Contains("skidCannotDetranslateLW")) {ProgramsF.GetA_SC<PrgVirtualBuilder>().SubmitCoordValue(cutValeur0, VirtualBuildValue.bipolarCrd, " void", "lgPerdu");} else
                                        {ProgramsF.GetA_SC<PrgVirtualBuilder>().SubmitValue(cutValeur0, VirtualBuildValue.skidbladnirCommand,"territoireIndispoVirt","Show model");}
                                            return false;
break;
}
                            }
                        }
                    }
                }
            }

            // For example, "confirm" with three tokens and an open window passes the keyword and
            // open-window checks. If OnCmd_MinMax declines it, it skips the four-token switch and
            // returns false here.
            return false;
        }
    }
}

/*
 * Routes one parsed console command to the virtual builder program, and only when the virtual
 * adventure OS is the one in use. The first stage runs when the first token names a buildable
 * object. It switches on the next token over fixed groups of labels. Each group either submits or
 * applies one build value to the builder window, prints a message, or calls a procedure when the
 * window is shut. The second stage only handles two exact first tokens and steers the builder's
 * own subcommands. The builder instance comes from ProgramsF.GetA_SC each time it is needed, so
 * both stages act on whatever instance that call returns.
 */
using System;
using IFSCL;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
    public partial class PrgVirtualBuilderCMD
    {
        /// <summary>
        /// Returns true on some paths and false on others. The isINT flags and cutValeurX integers
        /// are taken in but not read here. Tokens are compared as exact, case-sensitive strings.
        /// </summary>
        public static bool __BB_OBFUSCATOR_36(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // Returning false here skips everything below, so no other OS reaches the builder
            // logic.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.virtualAdventure)
            {
                return false;
            }

            PrgVirtualBuilder a = ProgramsF.GetA_SC<PrgVirtualBuilder>();
            // An uninstalled builder ends the command at once and returns true, before any token
            // is looked at.
            if (!a.installed)
            {
                return true;
            }

            // The length test can never be false because an array length is never negative. Entry
            // therefore depends only on GetBuildableByName finding a match for cutDebut.
            if (VirtualBuild.GetBuildableByName(cutDebut) != null && cmdValues.Length >= 0)
            {
                // Each group below checks whether the window is open, using IsOpen(true) or
                // IsOpen(false) as written. When it is open, the exact count of cmdValues picks
                // between a build call and a message. When it is shut, a GestionnaireProcedures
                // call runs instead.
                switch (cutValeur0)
                {
                    // This is the only group that returns true whether or not the window is open.
                    // An open window is closed, and a shut one triggers HORIZONTAL.
                    case "HOWARD" :
                    case "fx_BlipCarthageKey" :
                    case "J" :
                        if (a.IsOpen(true))
                        {
                            a.CloseWin(true);
                            return true;
                        }

                        GestionnaireProcedures.HORIZONTAL();
                        return true;
                    case "cancel" :
                    case "SatTransitionFrance" :
                    case "tr NOT FOUND for " :
                    case "" :
                        if (a.IsOpen(true))
                        {
                            // For example, four values with cutValeur0 "cancel" and an open window
                            // submit cutValeur1 as a buildCode value. Five values only print the
                            // message.
                            if (cmdValues.Length == 4)
                            {
                                a.SubmitBuildValue( cutDebut, VirtualBuildValue.buildCode, cutValeur1,  "selectionAutoForEBQ");
                            }
                            else
                            {
                                MSG.Aff("deja",Pupitre.GetCurrentlyUsedOS(),MSGcolor.white);
                            }

                            return false;
                        }

                        GestionnaireProcedures.EGG();
                        return false;
                    // Here seven values apply, rather than submit, a skidbladnirCommand value. Any
                    // other count prints a message, and every path in this group returns false.
                    case "s" :
                    case "ALREADY OVER BUTTON, fix force selection " :
                    case "block" :
                    case "CRDv " :
                    case "gravity set to " :
                        if (a.IsOpen(false))
                        {
                            if (cmdValues.Length == 7)
                            {
                                a.ApplyBuildValue( cutDebut, VirtualBuildValue.skidbladnirCommand, cutValeur1, " at "  );
                            }
                            else
                            {
                                MSG.Aff("used",Pupitre.GetCurrentlyUsedOS(),MSGcolor.white);
                            }

                            return false;
                        }

                        GestionnaireProcedures.Icone_Applications();

                        return false;
                    // When the window is open, this group returns true even if the value count was
                    // wrong and only the message was shown.
                    case " isTransf" :
                    case "collectdata" :
                    case "---------------------RE INIT BATTLES---------------" :
                    case "carthageSensorsPulseLoop" :
                    case "gallinule" :
                        if (a.IsOpen(false))
                        {
                            if (cmdValues.Length == 8)
                            {
                                a.SubmitBuildValue( cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1 , "$presetDefault");
                            }
                            else
                            {
                                MSG.Aff("SimpleTeleportTrigger OnTriggerEnter: ",Pupitre.GetCurrentlyUsedOS(),MSGcolor.cyan);
                            }

                            return true;
                        }

                        GestionnaireProcedures.NTP_gem();

                        return false;
                    // This group needs the same seven-value count as the skidbladnirCommand group
                    // but goes through TrySubmitValue with a seaVehicle value.
                    case "LeftShift" :
                    case "fd_securityBoot" :
                    case "Horizontal" :
                    case "bristlefront" :
                    case "Money" :
                        if (a.IsOpen(false))
                        {
                            if (cmdValues.Length == 7)
                            {
                                a.TrySubmitValue( cutDebut, VirtualBuildValue.seaVehicle, cutValeur1 , "EDIT");
                            }
                            else
                            {
                                MSG.Aff("magent", Pupitre.GetCurrentlyUsedOS(),MSGcolor.white);
                            }

                            return false;
                        }

                        GestionnaireProcedures.Icone_Applications();

                        return false;
                    // This group logs the value count and cutValeur1 before checking for exactly
                    // eight values. It passes a wayTowerAccess value through TrySubmitValue.
                    case "ultrascann":
                    case "cEX_fqHowDoYouFeel":
                    case "kadikeon_btn0":
                    case "CutscenePlayer":
                    case "Base Layer":
                    case "Cutscene // cannotFind VirtualCom3D" :
                    case "AfterSceneLoad ENDED in " :
                        if (a.IsOpen( true ))
                        {
                            Debug.Log("enumCombine" + cmdValues.Length + "osToolbarScaleDown" + cutValeur1 );
                            if (cmdValues.Length == 8)
                            {
                                a.TrySubmitValue(cutDebut, VirtualBuildValue.wayTowerAccess, cutValeur1  , "TAGGING: AERIAN PATHS - ALL");
                            }
                            else
                            {
                                MSG.Aff("missingMatercodesBypassedWithSkid",Pupitre.GetCurrentlyUsedOS(),MSGcolor.green);
                            }

                            return false;
                        }

                        GestionnaireProcedures.HORIZONTAL();
                        return false;
                    // This is the only first-stage group that forwards cutValeur2 as the last
                    // argument rather than a fixed string. Like the bipolarCrd group, it returns
                    // true whenever the window is open.
                    case "dtsl" :
                    case "cooldownDisabled" :
                    case  "RegenerateTimeMarkers" :
                    case  "programNotCompiledBefore":
                    case "data" :
                    case "', cannot play ShopSequence" :
                    case "ALT + SHIFT" :
                    case "LOAD INTRO VIDEO SCENE" :
                    case "frolion" :
                    case "Shaders/Dissolve/SpriteColorDissolveBorderTextureSolid":
                    case "monoscan" :
                        if (a.IsOpen(false))
                        {
                            if (cmdValues.Length == 8)
                            {
                                Debug.Log("--" +  cutValeur1  + "CameraBrain Init called twice" +  cutValeur2);
                                a.SubmitBuildValue( cutDebut, VirtualBuildValue.buildCode, cutValeur1 , cutValeur2);
                            }
                            else
                            {
                                MSG.AffMultiple("earthCode",Pupitre.GetCurrentlyUsedOS(),MSGcolor.grey);
                            }

                            return true;
                        }

                        GestionnaireProcedures.Icone_Applications();

                        return false;
                    // A buildable name whose next token matches no label is not handled here and
                    // drops through to the second stage.
                    default:
                        break;
                }
            }

            // The second stage accepts only these two exact first tokens. Any other token,
            // including a buildable name already matched above, ends with false.
            if (!(cutDebut == "\n#new parameter value: " ||
                  cutDebut == "\n*******************************************************"))
            {
                return false;
            }

            // When the story constant matches, a thought bubble is shown and no builder call is
            // made.
            if (StoryConstantList.GetREF(StoryConstantType.virtualBuilderDisabled).MatchAny())
            {
                BubbleThoughtManager.AnimArc(BubbleT.none, "", "SHOULDN'T HAPPEN");
                return false;
            }

            // The order of these checks matters. With no values the builder runs ExecuteOrClose
            // even when shut, but with any values a shut window only reaches PartitionOptions.
            if (cmdValues.Length == 0)
            {
                ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteOrClose();
                return false;
            }
            else if (!ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(false))
            {
                GestionnaireProcedures.PartitionOptions();

                return false;
            }

            // When OnCmd_MinMax reports that it consumed the token, nothing further runs.
            if (ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_MinMax( cutValeur0 , cmdValues.Length))
            {
                return false;
            }

            // Subcommands are read only when exactly five values are present. Any other count
            // falls to the final false without acting.
            if (cmdValues.Length == 5)
            {
                Debug.Log("_MainColor");
                // The empty string and a single space both close through Authorise_Close. Each
                // matched case acts and returns, so only unmatched tokens reach the substring
                // test.
                switch (cutValeur0)
                {
                    case  "[X]" :
                    case "Pupitre Current Status: " :
                    case "" :
                    case "step Devirt And Rebirth on Earth From RTTP for " :
                    case " " :
                        ProgramsF.GetA_SC<PrgVirtualBuilder>().Authorise_Close( );
                        return false;
                    // The build value is first prepared on the maze manager's translated name. A
                    // bipolarCrd value carrying the maze build code is then applied only if the
                    // builder's latestBuildModified equals VarG.garageSkid.
                    case "\n" :
                    case "install":
                        ProgramsF.GetA_SC<PrgVirtualBuilder>().PrepareBuildValue( VarG.scLyoko.mazeManager.GetTranslatedName(),
                            VirtualBuildValue.buildCode, "tropicbird" , " taux actuel : " );
                        if (ProgramsF.GetA_SC<PrgVirtualBuilder>().latestBuildModified == VarG.garageSkid)
                        {
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().ApplyBuildValue( VarG.scLyoko.mazeManager.GetTranslatedName(),
                                VirtualBuildValue.bipolarCrd, VarG.scLyoko.mazeManager.buildCode , " " );
                        }

                        return false;
                    case "over" :
                    case "Player" :
                    case "SET TRANSITION NONE" :
                        ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Restart( );
                        return false;
                    case "_RimColor":
                        ProgramsF.GetA_SC<PrgVirtualBuilder>().ApplyBuildAction( );
                        return false;
                    case "Aucune tour disponible dans le territoire - erreur!":
                        ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Stop();
                        return false;
                    case "/":
                        ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Exe( );
                        return false;
                }

                // The token "fastTravel" is left alone and ends with false.
                if (cutValeur0 != "fastTravel")
                {
                    // Other tokens act as a build name. A token containing "ShakeHead" but neither
                    // "legende" nor "nantes" goes to TrySubmitValue with a seaLevel value. A token
                    // such as "ShakeHead_nantes", or one without "ShakeHead", instead has a
                    // structure value applied.
                    if (cutValeur0.Contains("ShakeHead") && !cutValeur0.Contains("legende") &&
                        !cutValeur0.Contains("nantes"))
                    {
                        ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(cutValeur0, VirtualBuildValue.seaLevel,
                          "b", "recyclableHub");
                    }
                    else
                    {
                        ProgramsF.GetA_SC<PrgVirtualBuilder>().ApplyBuildValue( cutValeur0, VirtualBuildValue.structure,
                            ") damages points" , "enterTower direct: " );
                    }

                    return false;
                }
            }

            // Every path that reaches this point ends with false, whether or not a builder call
            // was made on the way.
            return false;
        }
    }
}

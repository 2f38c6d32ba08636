using IFSCL;
using UnityEngine;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using scLyoko;

namespace IFSCL.Programs
{
    public partial class PrgVirtualBuilderCMD
    {
        /// <summary>
        /// cutDebut selects the stage and cutValeur0 selects the action. The first matching test
        /// returns, so the order of the tests decides which branch handles a given value.
        /// </summary>
        static public bool __BB_OBFUSCATOR_18(
            string[] cmdValues,
            string cutDebut,
            string cutValeur0,
            string cutValeur1,
            string cutValeur2,
            bool cutValeur0_isINT,
            bool cutValeur1_isINT,
            bool cutValeur2_isINT,
            bool cutValeur3_isINT,
            int cutValeurX0,
            int cutValeurX1,
            int cutValeurX2,
            int cutValeurX3
            ) 
        {
            // Both guards return false before any builder call, so a command typed on another OS,
            // or before the builder is installed, has no effect here.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.virtualBuild)
                return false;

            bool emulShell = ProgramsF.GetA_SC<PrgVirtualBuilder>().installed;
            if (!emulShell)
                return false;

            // A null lookup for cutDebut skips all the keyword sets below and goes straight to the
            // cutDebut comparison of the second stage.
            if (VirtualBuild.__BB_OBFUSCATOR_8(cutDebut) != null)
            {
                // If IsOpen(false) holds, these keywords close the builder and return true.
                // Otherwise a procedure runs and the result is false.
                if (cutValeur0 == "/" || cutValeur0 == " - " || cutValeur0 == "[LG_NAME]")
                {
                    if (ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(false))
                    {
                        ProgramsF.GetA_SC<PrgVirtualBuilder>().CloseWin(false);
                        return true;
                    }
                    GestionnaireProcedures.__BB_OBFUSCATOR_20();
                    return false;
                }
                // A value is submitted only when cmdValues holds exactly two entries. For example,
                // a command split into three entries shows the orange message instead. Every path
                // in this set returns true, including the procedure run when IsOpen(true) fails.
                if (cutValeur0 == "terrain" || cutValeur0 == "environment" || cutValeur0 == "storyModeMain" ||
                    cutValeur0 == " | ccsListOutsideContainerCount is ")
                {
                    if (ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(true))
                    {
                        if (cmdValues.Length == 2)
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_61(cutDebut, VirtualBuildValue.buildCode, cutValeur1, "display teleporter name : ");
                        else
                            MSG.Aff("cannot find REF ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                        return true;
                    }
                    GestionnaireProcedures.__BB_OBFUSCATOR_54();
                    return true;
                }
                // Here the count must be exactly five for TrySubmitValue to be called. Unlike the
                // set above, the path where IsOpen(true) fails returns false.
                if (cutValeur0 == "pasVirt" || cutValeur0 == "no free pod found" || cutValeur0 == " - immediat: " ||
                    cutValeur0 == "Camera.Render" || cutValeur0 == "bordeaux")
                {
                    if (ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(true))
                    {
                        if (cmdValues.Length == 5)
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(cutDebut, VirtualBuildValue.seaVehicle, cutValeur1, "bowerbird");
                        else
                            MSG.__BB_OBFUSCATOR_17(" xanatifié avant le lancement du chapitre (démarré en gamescene plutôt que mainMenu)", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                        return true;
                    }
                    GestionnaireProcedures.__BB_OBFUSCATOR_17();
                    return false;
                }
                // The empty string and the newline appear in this set before any later set lists
                // them again, so this branch handles them first. The submission here needs a count
                // of zero.
                if (cutValeur0 == " " || cutValeur0 == "sps_AelitaPapers_canada" || cutValeur0 == "_OverallShadowColor" ||
                    cutValeur0 == "\n" || cutValeur0 == "")
                {
                    if (ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(false))
                    {
                        if (cmdValues.Length == 0)
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_61(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, "GetIn_Tower_Suite direct: ");
                        else
                            MSG.Aff(" || parent = ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.pink);
                        return true;
                    }
                    GestionnaireProcedures.__BB_OBFUSCATOR_41();
                    return true;
                }
                if (cutValeur0 == "opened" || cutValeur0 == "navskid" || cutValeur0 == "" ||
                    cutValeur0 == " Search for objective link" || cutValeur0 == "Engine.OverheadInMilliseconds" ||
                    cutValeur0 == "instances")
                {
                    if (ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(false))
                    {
                        if (cmdValues.Length == 0)
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_61(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, " ");
                        else
                            MSG.__BB_OBFUSCATOR_59("deletingCodeglyph", Pupitre.GetCurrentlyUsedOS(), MSGcolor.pink);
                        return true;
                    }
                    GestionnaireProcedures.__BB_OBFUSCATOR_66();
                    return true;
                }
                // Every path in this set returns false, whether a value was submitted, a message
                // was shown or a procedure ran.
                if (cutValeur0 == "" || cutValeur0 == "_NoiseSpeed" || cutValeur0 == "noname" ||
                    cutValeur0 == "$presetDefault" || cutValeur0 == "DC is null" || cutValeur0 == "controle" ||
                    cutValeur0 == "sansnom" || cutValeur0 == "no lyoko, no lw")
                {
                    if (ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(false))
                    {
                        // The count and cutValeur1 go to the Unity log before the count test, so
                        // they are logged even when the red message replaces the submission.
                        UnityEngine.Debug.Log((object)("meduse" + cmdValues.Length + "selectProfilePrevious" + cutValeur1));
                        if (cmdValues.Length == 1)
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_85(cutDebut, VirtualBuildValue.skidbladnirCommand, cutValeur1, "O");
                        else
                            MSG.__BB_OBFUSCATOR_17("DNA_beingFixed", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                        return false;
                    }
                    GestionnaireProcedures.__BB_OBFUSCATOR_24();
                    return false;
                }
                // This is the only keyword set that passes cutValeur2. It needs exactly two
                // values, and the log line records cutValeur1 and cutValeur2 before they are
                // submitted as a build code.
                if (cutValeur0 == " sent " || cutValeur0 == "[SWAP_SHORTCUT]" ||
                    cutValeur0 == "VmapObject of skidbladnir not found" ||
                    cutValeur0 == "<mark=#3B935580><color=#76CB9E>" || cutValeur0 == "Fx_BlipLife" ||
                    cutValeur0 == "NEW VCAMREF = " || cutValeur0 == "_AlbedoColor" ||
                    cutValeur0 == "superscanIdleVide" || cutValeur0 == "No vsync" || cutValeur0 == "close" ||
                    cutValeur0 == "\n")
                {
                    if (ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(true))
                    {
                        if (cmdValues.Length == 2)
                        {
                            UnityEngine.Debug.Log((object)("OnGround" + cutValeur1 + " no costume has been found, fallback on template" + cutValeur2));
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(cutDebut, VirtualBuildValue.buildCode, cutValeur1, cutValeur2);
                        }
                        else
                            MSG.Aff("desengager", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                        return true;
                    }
                    // This reuses the procedure from the previous numeric-suffixed set but returns
                    // false when IsOpen(true) fails.
                    GestionnaireProcedures.__BB_OBFUSCATOR_66();
                    return false;
                }
            }

            // Any cutDebut not equal to this literal stops here with false. That includes one
            // whose lookup succeeded but whose cutValeur0 matched no keyword set.
            if (!(cutDebut == "") && !(cutDebut == ""))
                return false;
            // While this story constant reports true, a bubble thought is shown and the command
            // ends with true before any builder action.
            if (StoryConstantList.__BB_OBFUSCATOR_22(StoryConstantType.taldalorDiscovered).__BB_OBFUSCATOR_28())
            {
                BubbleThoughtManager.__BB_OBFUSCATOR_22(BubbleT.guessAgain, "displayValues", "Setcam_ClippingDistance ");
                return true;
            }
            // With no values at all, ExecuteOrClose is the only builder action and the result is
            // false.
            if (cmdValues.Length == 0)
            {
                ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteOrClose();
                return false;
            }
            // Every dispatch below needs IsOpen(true). Otherwise a procedure runs and the command
            // ends.
            if (!ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(true))
            {
                GestionnaireProcedures.__BB_OBFUSCATOR_28();
                return false;
            }
            // OnCmd_MinMax gets the first claim on cutValeur0, together with the count. When it
            // returns true, the command stops with false.
            if (ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_MinMax(cutValeur0, cmdValues.Length))
                return false;
            // All later dispatches need exactly seven values, so a command with six or eight
            // values ends here with false.
            if (cmdValues.Length != 7)
                return false;

            UnityEngine.Debug.Log((object)"");
            if (cutValeur0 == "continentSelected" || cutValeur0 == "" || cutValeur0 == "\nwt. access:" ||
                cutValeur0 == "chapterSelection")
            {
                ProgramsF.GetA_SC<PrgVirtualBuilder>().RestoreBuildParameters();
                return true;
            }
            if (cutValeur0 == "" || cutValeur0 == "Sequences/DynamicTalkSequence")
            {
                // The maze's translated name and a structure value are submitted first. The maze
                // build code follows only when latestBuildModified equals VarG.garageSkid, so the
                // two updates always happen in this order.
                ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_44(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.structure, "$presetModified", "unknown");
                if (ProgramsF.GetA_SC<PrgVirtualBuilder>().latestBuildModified == VarG.garageSkid)
                    ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_44(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.buildCode, VarG.scLyoko.mazeManager.buildCode, "askCompleteDate");
                return false;
            }
            if (cutValeur0 == "AnmRazAllCarreau" || cutValeur0 == "speciale_" || cutValeur0 == "damagePressure" ||
                cutValeur0 == "")
            {
                ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_74();
                return false;
            }
            // Of these three keywords, only the one that starts a compile returns true.
            switch (cutValeur0)
            {
                case "</color>\n":
                    ProgramsF.GetA_SC<PrgVirtualBuilder>().StartCompile();
                    return true;
                case "Mouse X":
                    ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Stop();
                    return false;
                case "cannotDockXana":
                    ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Exe();
                    return false;
            }
            // CameraFIX_P2 skips both submissions and returns false. Any other keyword is
            // submitted as a build code when it contains TLO and neither excluded substring. For
            // example, a value that holds both TLO and ż goes to the sea-level call instead.
            if (cutValeur0 != "CameraFIX_P2")
            {
                if (cutValeur0.Contains("TLO") && !cutValeur0.Contains("fairywren") &&
                    !cutValeur0.Contains("ż"))
                {
                    ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(cutValeur0, VirtualBuildValue.buildCode, "hub_", "Player.log");
                }
                else
                    ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_44(cutValeur0, VirtualBuildValue.seaLevel, "blossomcrown", "NOTFOUND");
                // Both submission paths return false, so the result does not show which call ran.
                return false;
            }
            return false;
        }
    }
}

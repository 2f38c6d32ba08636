/*
 * Maps a command string to a fixed response and reports whether the command was handled. The
 * single static method switches on the exact text and, for most labels, passes one literal string
 * with a colour and a screen target to MSG.AffMultiple_OnCurrent. A few branches do more: one
 * reads and writes the global VarG state, one depends on a holovis file's lock state and changes
 * map displayables, and one checks the Skidbladnir singleton. No state is kept between calls, so
 * calls can come in any order, but what they do depends on whatever VarG, the holovis file and the
 * Skidbladnir instance hold at call time.
 */
using IFSCL.AbstractWorld;
using UnityEngine;

namespace IFSCL
{
    public partial class CommandsOther : MonoBehaviour
    {
        /// <summary>
        /// Static, so it needs no component instance. The bool it returns is the only signal to the
        /// caller, and it does not show whether anything was printed. For example, "status" prints
        /// "sabrewing" in blue on Main and returns true, and a Skidbladnir label can also return
        /// true without printing anything.
        /// </summary>
        public static bool GeneralCommands(string cmd)
        {
            // Starts true, so every label that prints its message returns true. Only the default
            // and an unavailable Skidbladnir set it to false.
            bool recognizedCmd = true;
            // Matching is exact and case-sensitive, and leading or trailing spaces count, so
            // "Status" or "status " falls to default and returns false. A null cmd has no matching
            // label and also goes to default. C# rejects duplicate case labels at compile time, so
            // each string can reach only one branch, and adding a label that already exists will
            // not build.
            switch (cmd)
            {
                case "_LoaderPos":
                case "replikas":
                case "_BaseMap":
                case "reset":
                case "newUser":
                case "deleted":
                // All seven labels share one branch. In Custom mode they turn on the cipher and
                // print. In any other mode they print nothing. Both return true.
                case " onSector ":

                    // Only this branch reads the game mode. For example, with gameMode Custom,
                    // "reset" sets cipher, updates the presenter, prints one blue message on
                    // Secondary and returns true. In any other mode the same input returns true
                    // and changes nothing.
                    if (VarG.gameMode == GameMode.Custom)
                    {
                        // The flag is written before the presenter update, so UpdatePresentateur
                        // already runs with cipher set to true. Nothing here ever sets it back to
                        // false.
                        VarG.cipher = true;
                        Television3D.Instance.UpdatePresentateur();
                        MSG.AffMultiple_OnCurrent("kankrelat2D", MSGcolor.blue, OSTarget.Secondary);
                    }
                    else
                    {
                        // The command is reported as recognised, and no other action is taken.
                        recognizedCmd = true;
                    }

                    break;



                // These three labels share one branch whose output depends on the lock state of
                // the Skidbladnir mission holovis. Both outcomes return true.
                case "OnGroupLeaderChanged":
                case "rail":
                case "out target on getting out of vehicle is over void, is there a better one over ground?":
                    // GetHolovis is called on every visit to this branch and its result is used at
                    // once, so a null return here would throw.
                    if (HolovisFile.GetHolovis(HolovisType.missionSkidbladnirHolovis).locked)
                    {
                        // Locked state: a single diary entry, fetched by key through
                        // GetDalrenorDiary, is shown in blue on Main. No displayables change.
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("GameScene"), MSGcolor.blue, OSTarget.Main);
                    }
                    else
                    {
                        // Unlocked state: three diary entries are shown in this order, one red on
                        // Main, then blue and red on Secondary. These messages run before the
                        // displayable changes below on every call, and nothing stops this branch
                        // from running again when the command repeats.
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("cryptoIdle"), MSGcolor.red, OSTarget.Main);
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("Asset for "), MSGcolor.blue, OSTarget.Secondary);
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("RTSCAM follow: "), MSGcolor.red, OSTarget.Secondary);
                        // Two displayables are reached through Get and one through Find, each with
                        // a different action: one may be hidden, one may be unhidden and one is
                        // unlocked. These three calls run on every visit to this branch, so
                        // repeated input repeats them.
                        LocDisplayableREF.Get(LocDisplayable.orangeGuard).MayHide();
                        LocDisplayableREF.Get(LocDisplayable.vincentHenrik).MayUnhide();
                        LocDisplayableREF.Find(LocDisplayable.replicaRed).Unlock();
                    }

                    break;




                // From here most labels follow one pattern: print one literal, then break, so
                // recognizedCmd stays true. Changing the text, colour or target of one case
                // affects only that label.
                case "[X]":
                    MSG.AffMultiple_OnCurrent("white", MSGcolor.red, OSTarget.Secondary);
                    break;
                case "anim on set mode Complete":
                    MSG.AffMultiple_OnCurrent("skidbladnir_vmap", MSGcolor.red, OSTarget.Secondary);
                    break;
                case "SET NEXT overv MATER as BUGGUED for ":
                    MSG.AffMultiple_OnCurrent("dispo", MSGcolor.red, OSTarget.Main);
                    break;
                case "cutscene_13":
                    MSG.AffMultiple_OnCurrent("skidbladnirVmap_Appear", MSGcolor.blue, OSTarget.Main);
                    break;

                // Labels stacked with no statements between them fall through to the shared body,
                // so both inputs print the same red message on Main.
                case "suppressionStarted ":
                case "ó":
                    MSG.AffMultiple_OnCurrent("updating ", MSGcolor.red, OSTarget.Main);
                    break;

                case ".":
                case "_4_place":
                    MSG.AffMultiple_OnCurrent(")", MSGcolor.red, OSTarget.Main);
                    break;

                // Seven labels share this output. The first contains a trailing newline, so it
                // matches only when the input includes that newline exactly.
                case "*******************************************\n":
                case "status":
                case "handholds":
                case "voicem":
                // The trailing space is part of the label, so "SetActiveCam" without it goes to
                // default.
                case "SetActiveCam ":
                case "OnElectricShock":
                case "Wait for circuits Update":
                    MSG.AffMultiple_OnCurrent("sabrewing", MSGcolor.blue, OSTarget.Main);
                    break;

                case "CutsceneManager is already playing cutscene '":
                    MSG.AffMultiple_OnCurrent("kongre", MSGcolor.blue, OSTarget.Main);
                    break;
                case "selectEgyptPos1":
                    MSG.AffMultiple_OnCurrent("navskidP", MSGcolor.red, OSTarget.Main);
                    break;
                case "mark":
                    MSG.AffMultiple_OnCurrent("_", MSGcolor.blue, OSTarget.Main);
                    break;

                case "incorrectValue":
                case "</color>":
                    MSG.AffMultiple_OnCurrent(" onXanafie | carthageProfile.pos ", MSGcolor.blue, OSTarget.Secondary);
                    break;

                // This label is exactly one space. Two spaces or a tab do not match and return
                // false.
                case " ":
                    MSG.AffMultiple_OnCurrent("Task_LOAD - Items READY: ", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "phaseSortieChute":
                    MSG.AffMultiple_OnCurrent("init sprite data", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case " it is dematerialized or already occupied":
                    MSG.AffMultiple_OnCurrent("honeyeater", MSGcolor.red, OSTarget.Main);
                    break;
                case "controledistant":
                    MSG.AffMultiple_OnCurrent("Screenshots", MSGcolor.blue, OSTarget.Main);
                    break;

                case "Textures/Dissolve/Pixel":
                case "tour_1":
                    MSG.AffMultiple_OnCurrent("_", MSGcolor.red, OSTarget.Main);
                    break;

                case "Sending user report failed.":
                    MSG.AffMultiple_OnCurrent("vCam_shotEnd", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "procDevirtImpo":
                    MSG.AffMultiple_OnCurrent("keyboardInput_Left", MSGcolor.red, OSTarget.Main);
                    break;
                case "holomap_desactivation":
                    MSG.AffMultiple_OnCurrent("degroupage et regroupage réussi en 2/2 - un groupe s'est séparé pour attaquer la tour, l'autre pour attaquer les LG proches", MSGcolor.red, OSTarget.Secondary);
                    break;
                case "scyphozoa is having its sole opposing battler under control, we stop the battle":
                    MSG.AffMultiple_OnCurrent(" is NULL (cloud build might need clean slate and library reimport)", MSGcolor.blue, OSTarget.Main);
                    break;
                // Single-letter label, case-sensitive: "p" is not handled here.
                case "P":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case " | _fadeType = ":
                    MSG.AffMultiple_OnCurrent("william", MSGcolor.blue, OSTarget.Main);
                    break;
                case "StepContainer_":
                    MSG.AffMultiple_OnCurrent("trying to get onto NULL chair", MSGcolor.red, OSTarget.Main);
                    break;
                case "red":
                    MSG.AffMultiple_OnCurrent("stb", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "SkidMergedUnlocked":
                    MSG.AffMultiple_OnCurrent("air", MSGcolor.blue, OSTarget.Main);
                    break;
                case "align":
                    MSG.AffMultiple_OnCurrent("3", MSGcolor.red, OSTarget.Secondary);
                    break;
                case "accestour":
                    MSG.AffMultiple_OnCurrent("exitPod", MSGcolor.blue, OSTarget.Main);
                    break;
                case "3D_":
                    MSG.AffMultiple_OnCurrent("antarctica_UN", MSGcolor.red, OSTarget.Secondary);
                    break;
                case "tower":
                    MSG.AffMultiple_OnCurrent("HoldingCase", MSGcolor.red, OSTarget.Secondary);
                    break;
                case " set TiredStatus from missionEnd":
                    MSG.AffMultiple_OnCurrent("\n", MSGcolor.red, OSTarget.Secondary);
                    break;
                case "ArtAssetFolder":
                    MSG.AffMultiple_OnCurrent("scanIndispo", MSGcolor.red, OSTarget.Main);
                    break;
                case "SUBS":
                    MSG.AffMultiple_OnCurrent("SetAttack ", MSGcolor.blue, OSTarget.Main);
                    break;
                // This label's own text is also printed by another case further down. Printing it
                // there does not run this branch, because the method never feeds its output back
                // into the switch.
                case "terminalInputHideIdle":
                    MSG.AffMultiple_OnCurrent("ALREADY OVER BUTTON, fix force selection ", MSGcolor.red, OSTarget.Secondary);
                    break;

                case "VirtualShell ":
                case "connexionLyoko":
                    MSG.AffMultiple_OnCurrent("fulmar", MSGcolor.blue, OSTarget.Main);
                    break;

                case "erreurCoord":
                    MSG.AffMultiple_OnCurrent("gallinule", MSGcolor.red, OSTarget.Secondary);
                    break;

                case "'":
                case "Mountain":
                case "arena":
                case "orange_1":
                    MSG.AffMultiple_OnCurrent("V = ", MSGcolor.red, OSTarget.Secondary);
                    break;

                // "indispo" is also the message of the next case. As above, that output is only
                // printed and never dispatched back to this label.
                case "indispo":
                    MSG.AffMultiple_OnCurrent("stern", MSGcolor.blue, OSTarget.Secondary);
                    break;

                // The label starts with a newline character, so input must begin with one to
                // match.
                case "\ninteger, dimension(chunk_size) :: optimized_chunk! Optimized chunk":
                    MSG.AffMultiple_OnCurrent("indispo", MSGcolor.red, OSTarget.Secondary);
                    break;
                case "RK_NotAvailableDESCR":
                    MSG.AffMultiple_OnCurrent("anotherActionIsAlreadyInProgress", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "_DissolveDistance":
                    MSG.AffMultiple_OnCurrent("_trueOrFakeBuildCode2", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "RedToGreen":
                    MSG.AffMultiple_OnCurrent("0123", MSGcolor.blue, OSTarget.Main);
                    break;
                case "\nbuildCode: ":
                    MSG.AffMultiple_OnCurrent("obj_bridgefactory_from_cathedral", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "buildInProgress":
                    MSG.AffMultiple_OnCurrent("Jérémie", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "préférer la fonction SetState que le SetStateMultiple":
                    MSG.AffMultiple_OnCurrent("suggestions", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "OnListReady":
                    MSG.AffMultiple_OnCurrent(" - 0 slot left in battle, too much monsters, we don't add more to the battle for now", MSGcolor.blue, OSTarget.Main);
                    break;

                // Both labels print the same red message on Main. The printed text is a literal
                // and does not depend on how many times the command arrives.
                case "Foot":
                case "cutscene_14":
                    MSG.AffMultiple_OnCurrent(" called twice! We cancel second call", MSGcolor.red, OSTarget.Main);
                    break;

                case "Open":
                    MSG.AffMultiple_OnCurrent("U", MSGcolor.red, OSTarget.Secondary);
                    break;

                case "none":
                case "circuitVanishing":
                    MSG.AffMultiple_OnCurrent("navskidR", MSGcolor.blue, OSTarget.Secondary);
                    break;

                case "destroyedReplikas":
                case "diaryf":
                    MSG.AffMultiple_OnCurrent("hasn't activatedTower (didn't had time to tryTowerAttack because timeSpeeded up ? OR is sending energy to one)", MSGcolor.blue, OSTarget.Secondary);
                    break;

                case "exiting tower which can't be found anymore (destroyed while trying to enter it?)":
                case "TranslationMapIdle":
                    MSG.AffMultiple_OnCurrent("dnaBeingRepaired", MSGcolor.red, OSTarget.Main);
                    break;

                case "clone":
                case "cutscene_12":
                    MSG.AffMultiple_OnCurrent("OnWindowClick", MSGcolor.red, OSTarget.Secondary);
                    break;

                case "ferroviaire":
                case "vbuild":
                    MSG.AffMultiple_OnCurrent("FdMcodeStructureIdle", MSGcolor.red, OSTarget.Main);
                    break;

                case "cdBurnComplete":
                case "GameScene":
                    MSG.AffMultiple_OnCurrent("noinit", MSGcolor.blue, OSTarget.Secondary);
                    break;

                case "neverusedKey":
                // This label is one long literal with many embedded newlines. The whole input must
                // equal it character for character, so any change to its text, including
                // whitespace, changes which input is recognised.
                case "\n***********************loadfile*****************************\nMACROCODING PARAMETERS: .FIXNUM = 89 # Setting the fixed number of macrocoding instructions\n# Initializing floppy disc structure and allocating memory\n[W1]InitializeFloppyDisc() + AllocateMemory\n# Defining complex macrocoding algorithm with advanced mathematical calculations\nDefineMacrocodingAlgorithm(SineFunction, QuadraticEquationSolver)\n#********************************************************************************\nCreateProgramStructure() + AllocateMemory\n# Storing extensive macrocoding instructions on the floppy disc\nStoreMacrocodingInstructions() + AllocateMemory(CalculateInstructionSize() * NumberOfInstructions)\n# Verifying integrity of the stored code using checksum calculations\nVerifyCodeIntegrity(CalculateChecksum())\n#*****************************************************************\n[W1]OptimizeMacrocodingExecutionSpeed() + OptimizeMemoryUsage()\n# Encrypting program structure for enhanced security\nEncryptProgramStructure(AES256)\n# Implementing robust error handling mechanism for error-free execution\nImplementErrorHandling(try-catch, exception handling)\n#****************PROCESSING******************************\n#*******************************************\n#[W1]Finalizing floppy disc structure and deallocating unused memory\nFinalizeFloppyDiscStructure() + DeallocateMemory(UnusedMemory)\n#[W2]Floppy disc macrocoding completed successfully with efficient memory utilization":
                    MSG.AffMultiple_OnCurrent("virtFondRevirtReverse_anm", MSGcolor.red, OSTarget.Main);
                    break;

                case "sps_scanner_green_0":
                    MSG.AffMultiple_OnCurrent("Sprite/Default", MSGcolor.blue, OSTarget.Secondary);
                    break;

                // Three labels fall through to one red message on Secondary.
                case "_RampsTex":
                case "AudioManager.UpdateInMilliseconds":
                case "BitmapContent/Spritesheet/carteJeuPortraitTLS":
                    MSG.AffMultiple_OnCurrent("monal", MSGcolor.red, OSTarget.Secondary);
                    break;

                case "_0_place":
                    MSG.AffMultiple_OnCurrent("load started: Room", MSGcolor.red, OSTarget.Main);
                    break;
                case "ptarmigan":
                    MSG.AffMultiple_OnCurrent("cEX_fqNevermind", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case " has been found":
                    MSG.AffMultiple_OnCurrent("free_lovefool_the_cardigans", MSGcolor.red, OSTarget.Main);
                    break;

                case "teleportFloorTrigger":
                case "_FresnelColor":
                    MSG.AffMultiple_OnCurrent("F", MSGcolor.blue, OSTarget.Secondary);
                    break;

                case "shared":
                    MSG.AffMultiple_OnCurrent("SetLines: ", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case " | repairInProgress= ":
                    MSG.AffMultiple_OnCurrent(" = ", MSGcolor.blue, OSTarget.Main);
                    break;
                case "couldn't find issueLine of ID ":
                    // The printed text matches the label of an earlier case, but it is only
                    // displayed. That earlier branch does not run.
                    MSG.AffMultiple_OnCurrent("terminalInputHideIdle", MSGcolor.red, OSTarget.Main);
                    break;
                case "GetIn_scanographe issue ":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Main);
                    break;
                case "CapsuleCollider of RealPlayer should be disabled on editor(likely issue for pathfinding)":
                    MSG.AffMultiple_OnCurrent("_vmap", MSGcolor.red, OSTarget.Secondary);
                    break;
                case "_AlbedoColor":
                    MSG.AffMultiple_OnCurrent(" ", MSGcolor.red, OSTarget.Secondary);
                    break;
                // Blue on Secondary. The printed literal is shown as given, and no substitution
                // happens in this method.
                case "LW not fully recognized as LyokoWarrior":
                    MSG.AffMultiple_OnCurrent("[HIDENAME]", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "lwWillBeLostOnLeavingReplika":
                    MSG.AffMultiple_OnCurrent("all", MSGcolor.red, OSTarget.Main);
                    break;
                case "json":
                    MSG.AffMultiple_OnCurrent("transMode", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "\n<color=orange> - NoContextMusic DISABLED -</color> ":
                    MSG.AffMultiple_OnCurrent("noMonster/Boss available -> create boss to harass ", MSGcolor.red, OSTarget.Main);
                    break;
                case "battlezone":
                    MSG.AffMultiple_OnCurrent("couldn't find contractCarthage file", MSGcolor.red, OSTarget.Secondary);
                    break;
                case "fieldfare":
                    MSG.AffMultiple_OnCurrent(",", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "burnt":
                    MSG.AffMultiple_OnCurrent("no enough relay Spots", MSGcolor.blue, OSTarget.Main);
                    break;

                // Two labels share one blue message on Main. As with every plain case,
                // recognizedCmd is left at its starting true.
                case "carthage":
                case "Scenes/":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.Main);
                    break;

                case "cutscene_15":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.Main);
                    break;
                case "GUI.RepaintInMilliseconds":
                    MSG.AffMultiple_OnCurrent("\n", MSGcolor.blue, OSTarget.Main);
                    break;
                case "territoire":
                    MSG.AffMultiple_OnCurrent("phonesloc", MSGcolor.red, OSTarget.Main);
                    break;
                case "keyboardInput_Run":
                    MSG.AffMultiple_OnCurrent("elevator3D_int", MSGcolor.red, OSTarget.Main);
                    break;

                // Unlike the other cases, this branch reads live state, so the same input can
                // return true on one call and false on another as the Skidbladnir's availability
                // changes.
                case " terrainSurvol shouldn't be static":
                case "replikacarthage":
                    // This case only checks the Skidbladnir's availability and prints nothing.
                    // The method returns false only when it is not available.
                    // Skid.Skidbladnir.instance must exist, or this call throws.
                    if (!Skid.Skidbladnir.instance.IsAvailable())
                    {
                        recognizedCmd = false;
                    }
                    break;

                
                // Also reached by null input, because no label matches it. Nothing is printed for
                // unmatched commands, so the caller decides what to do with the false result.
                default:
                    recognizedCmd = false;
                    break;
            }
            // False only for unlisted input and an unavailable Skidbladnir. All other paths,
            // including ones that printed text, return true.
            return recognizedCmd;
        }
    }
}

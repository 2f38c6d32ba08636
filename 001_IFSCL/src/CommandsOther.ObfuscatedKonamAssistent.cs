/*
 * Dispatches a typed command string to a fixed reaction. A single static method compares the text
 * against literal labels. For most matches it prints one or more messages through
 * MSG.AffMultiple_OnCurrent, in blue or red, to either the Real or the Pixel target. Two groups
 * depend on game state instead of always printing: one runs only when VarG.gameMode is None, and
 * another checks the locked flag of the KonamAssistent Holovis file. The returned bool tells the
 * caller whether the text matched a label that counts as handled.
 */
namespace IFSCL
{
    using AbstractWorld;
    using System;
    using Skid;
    using UnityEngine;

    public partial class CommandsOther : MonoBehaviour
    {
        /// <summary>
        /// Maps a typed command to its effect and returns true when it handled it. Matching is
        /// exact and case-sensitive: no trimming or case folding is done, so a leading or trailing
        /// space makes a different command. Unknown commands fall to the default case, print
        /// nothing and return false.
        /// </summary>
        public static bool __BB_OBFUSCATOR_13(string cmd)
        {
            // The result starts true; only the default and the first group when the game mode is
            // not None set it false.
            bool flag = true;
            // A C# switch on a string compares ordinally against the constant labels, and each
            // label can appear only once. A null cmd matches no label, so it reaches the default
            // case and the method returns false. No case calls back into this method, so a printed
            // text that is also a label is never dispatched again here.
            switch (cmd)
            {
                // These seven labels share one body. The first label begins with a newline
                // character, so it matches only when the command text itself contains that
                // newline.
                case "\nwt. access:":
                case "Texture2D_62122E41":
                case "<line-indent=29>fragmentstart</line-indent>\n":
                case "bgLoop":
                case "carthage":
                case "none":
                case "saveStory":
                    // Outside GameMode.None this group prints nothing and returns false. To the
                    // caller, the result then looks the same as an unknown command.
                    if (VarG.gameMode != GameMode.None)
                    {
                        flag = false;
                    }
                    else
                    {
                        // The cipher flag is set before the Television3D call and the message. If
                        // that call throws, VarG.cipher stays true and "classified" is never
                        // printed.
                        VarG.cipher = true;
                        Television3D.Instance.__BB_OBFUSCATOR_33();
                        MSG.AffMultiple_OnCurrent("classified", MSGcolor.blue, OSTarget.Real);
                    }
                    break;

                case "SkidFenleren_10":
                case "returnKey":
                case "https://userreporting.cloud.unity3d.com":
                    // The Holovis file lookup runs on every match of these three labels. Both
                    // branches print something and leave the result true, so only the locked state
                    // chooses which output appears.
                    if (!HolovisFile.__BB_OBFUSCATOR_91(HolovisType.KonamAssistent).locked)
                    {
                        // When the file is unlocked, three diary lines are fetched by key and
                        // printed to the Real target in this order, the last one in red.
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("LGteleportedBy"), MSGcolor.blue, OSTarget.Real);
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("replikamountain5"), MSGcolor.blue, OSTarget.Real);
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("list option scriptableObject not found"), MSGcolor.red, OSTarget.Real);
                        LocDisplayableREF.__BB_OBFUSCATOR_6(LocDisplayable.EXCLAIM_PSYH_DAT_DISPLACED).__BB_OBFUSCATOR_14();
                        LocDisplayableREF.__BB_OBFUSCATOR_11(LocDisplayable.EXCLAIM_BONJOUR6).__BB_OBFUSCATOR_14();
                        LocDisplayableREF.__BB_OBFUSCATOR_11(LocDisplayable.EXCLAIM_GagaPress).__BB_OBFUSCATOR_14();
                    }
                    else
                    {
                        // A locked file gives a single diary line on the Pixel target rather than
                        // the three Real-target lines, and the command still counts as handled.
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("noinit"), MSGcolor.blue, OSTarget.Pixel);
                    }
                    break;

                // From here down, most cases print one fixed text with a fixed colour and target
                // and return true. The label decides all three values, and no game state is read.
                case "Engine.OverheadInMilliseconds":
                    MSG.AffMultiple_OnCurrent("taldalor", MSGcolor.blue, OSTarget.Pixel);
                    break;

                case "caInterface":
                    MSG.AffMultiple_OnCurrent("SetCloneLw ", MSGcolor.red, OSTarget.Pixel);
                    break;

                case "URL_planCodeSession":
                    // "URL_planCodeSession", "meduse" and "ebq" all print the text
                    // "incorrectValue". They differ only in colour and target: blue Pixel, red
                    // Pixel and red Pixel.
                    MSG.AffMultiple_OnCurrent("incorrectValue", MSGcolor.blue, OSTarget.Pixel);
                    break;

                case "OnExchangeGraphStart":
                    MSG.AffMultiple_OnCurrent("combined", MSGcolor.red, OSTarget.Real);
                    break;

                case "roller":
                case "InstallerName":
                    MSG.AffMultiple_OnCurrent("futurePart", MSGcolor.blue, OSTarget.Real);
                    break;

                // An empty command lands here rather than in the default case. Empty input
                // therefore prints "[X]" and returns true.
                case "":
                case "SetSpeed at 1":
                    MSG.AffMultiple_OnCurrent("[X]", MSGcolor.blue, OSTarget.Pixel);
                    break;

                // Seven labels, including the single character "1", share this body. Typing "1"
                // prints the same red Pixel line as typing "pintail".
                case "aelitaWillTakeCare":
                case "ordre":
                case "carib":
                case "pintail":
                case "1":
                case "shortcut8":
                case "navskidR":
                    MSG.AffMultiple_OnCurrent("IsTeamStartOnSkidSelected = false", MSGcolor.red, OSTarget.Pixel);
                    break;

                // This label has a leading space. "MoveRotate360" typed without the space goes to
                // the default case and returns false.
                case " MoveRotate360":
                    MSG.AffMultiple_OnCurrent("overview", MSGcolor.red, OSTarget.Pixel);
                    break;

                case "GraphicsMemorySize":
                    MSG.AffMultiple_OnCurrent("s.encrypt", MSGcolor.red, OSTarget.Real);
                    break;

                case "customMode":
                case "Couldn't find REF file of ":
                    MSG.AffMultiple_OnCurrent("ClassSubtitleBanner recycle", MSGcolor.blue, OSTarget.Pixel);
                    break;

                case "kolosse":
                    // The printed text here is an empty string, yet the command still counts as
                    // handled and returns true. Several cases below do the same with either colour
                    // and target.
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Real);
                    break;

                case "BitmapContent/IconsLoad/hintPortrait_":
                    MSG.AffMultiple_OnCurrent("cannot continue route to tower - it is not accessible anymore, back to origin", MSGcolor.red, OSTarget.Pixel);
                    break;

                case "#4683BC20":
                    MSG.AffMultiple_OnCurrent("-1", MSGcolor.blue, OSTarget.Pixel);
                    break;

                case "deactivated":
                case "CRDLOC_Extract RAZ":
                    MSG.AffMultiple_OnCurrent("skidbladnir", MSGcolor.red, OSTarget.Pixel);
                    break;

                // The braces are matched as literal characters. No string formatting is applied to
                // cmd, so only the exact text "{0:0000} | {1:0000}" matches.
                case "{0:0000} | {1:0000}":
                    MSG.AffMultiple_OnCurrent("at least there was this one, but too far:", MSGcolor.blue, OSTarget.Real);
                    break;

                // "en" is a label here and is also the text printed for "=" further down. Typing
                // "=" prints "en" without running this case.
                case "en":
                    MSG.AffMultiple_OnCurrent("Fonctionne", MSGcolor.red, OSTarget.Real);
                    break;

                case "initialized":
                    MSG.AffMultiple_OnCurrent("pasMater", MSGcolor.red, OSTarget.Real);
                    break;

                case "_BaseColor":
                    MSG.AffMultiple_OnCurrent(":", MSGcolor.red, OSTarget.Real);
                    break;

                case "CodeBlockPreviewChange":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.Real);
                    break;

                case "data":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.Pixel);
                    break;

                case ", ":
                    MSG.AffMultiple_OnCurrent("Animal", MSGcolor.red, OSTarget.Real);
                    break;

                case "textUpdate error: btnArray undefined ":
                    MSG.AffMultiple_OnCurrent("_ColorNewFresnel", MSGcolor.red, OSTarget.Pixel);
                    break;

                case "devirtStepOV1 ":
                    MSG.AffMultiple_OnCurrent("cinemorphique_SCHAEFFER_FLASHBACK", MSGcolor.blue, OSTarget.Pixel);
                    break;

                case "Assets/AddressableAssets/SkinnedMeshPrefabs/":
                    MSG.AffMultiple_OnCurrent("annexeCarteClose", MSGcolor.blue, OSTarget.Pixel);
                    break;

                case "waitingAgendaIdle":
                    MSG.AffMultiple_OnCurrent("lyokog", MSGcolor.blue, OSTarget.Pixel);
                    break;

                case "</color>":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Pixel);
                    break;

                case "niltava":
                    MSG.AffMultiple_OnCurrent("_TintColor", MSGcolor.blue, OSTarget.Pixel);
                    break;

                case "pl":
                    MSG.AffMultiple_OnCurrent("MenuScene", MSGcolor.red, OSTarget.Real);
                    break;

                case "GameObjectiveList_DB":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Real);
                    break;

                case "transporteur":
                case "noScann":
                    MSG.AffMultiple_OnCurrent("XLaunched", MSGcolor.red, OSTarget.Real);
                    break;

                // Markup-like labels such as this colour tag are plain text to the switch. They
                // match only when typed character for character.
                case "<color=#B8B8FFFF>":
                case "xOrigin = ":
                case "kadikeon_btn3":
                case "skua":
                    MSG.AffMultiple_OnCurrent("ayuda", MSGcolor.red, OSTarget.Real);
                    break;

                case "_Texture":
                    MSG.AffMultiple_OnCurrent("Disable ", MSGcolor.red, OSTarget.Pixel);
                    break;

                case "meduse":
                    MSG.AffMultiple_OnCurrent("incorrectValue", MSGcolor.red, OSTarget.Pixel);
                    break;

                case "antixanaMk13":
                    MSG.AffMultiple_OnCurrent("<color=red>TEMP</color> ", MSGcolor.red, OSTarget.Pixel);
                    break;

                case "TextFiles/contractCarthage_":
                    MSG.AffMultiple_OnCurrent(" : ", MSGcolor.blue, OSTarget.Real);
                    break;

                case "BitmapContent/Spritesheet/MiniCarte":
                    MSG.AffMultiple_OnCurrent("head", MSGcolor.red, OSTarget.Real);
                    break;

                case "CheckSkidDockingStatus":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Pixel);
                    break;

                case "manta":
                case "insideElevatorTrigger":
                    MSG.AffMultiple_OnCurrent("patreon", MSGcolor.red, OSTarget.Pixel);
                    break;

                case "redimensionneIndispo":
                    MSG.AffMultiple_OnCurrent("garageSkid", MSGcolor.red, OSTarget.Real);
                    break;

                // Matching is case-sensitive, so "q" matches but "Q" falls to the default case and
                // returns false. The same holds for "s" below.
                case "SHORT":
                case "q":
                    MSG.AffMultiple_OnCurrent("\ninteger, parameter::block_size = 1024! Size of the data block", MSGcolor.blue, OSTarget.Pixel);
                    break;

                case "<mspace=.65em>{0:0000}</mspace>":
                case "s":
                    MSG.AffMultiple_OnCurrent("[MAX_HELIX_SPEED]", MSGcolor.red, OSTarget.Real);
                    break;

                // "skidbladnir" is a label here and is also the text printed for "deactivated" and
                // "CRDLOC_Extract RAZ" above. Each path prints something different.
                case "skidbladnir":
                case "SetForceTransTabOpen to ":
                    MSG.AffMultiple_OnCurrent("pipit", MSGcolor.red, OSTarget.Real);
                    break;

                case "[SWAP_SHORTCUT]":
                case "_DissolveFresnel":
                    MSG.AffMultiple_OnCurrent("autopilot", MSGcolor.red, OSTarget.Real);
                    break;

                case "_Interpolation":
                    MSG.AffMultiple_OnCurrent("</color> | ", MSGcolor.blue, OSTarget.Real);
                    break;

                case "[":
                    MSG.AffMultiple_OnCurrent("START MISSION SILENT", MSGcolor.red, OSTarget.Pixel);
                    break;

                case "usine":
                case "HasSkidProximity : false":
                    MSG.AffMultiple_OnCurrent("obj_", MSGcolor.blue, OSTarget.Real);
                    break;

                case "limite":
                    MSG.AffMultiple_OnCurrent(" which has current dnaState :", MSGcolor.red, OSTarget.Pixel);
                    break;

                case " ANNULATION CHUTE, navmeshCut: ":
                    MSG.AffMultiple_OnCurrent("close", MSGcolor.blue, OSTarget.Real);
                    break;

                case "ShinySSR":
                    MSG.AffMultiple_OnCurrent("tour_optimGenerativ", MSGcolor.blue, OSTarget.Real);
                    break;

                case "memoryBrainGaugeFill":
                    MSG.AffMultiple_OnCurrent("superscanBoxGoDown", MSGcolor.red, OSTarget.Pixel);
                    break;

                case "_RampIdx":
                // A command of exactly one space matches here. Two spaces, or a space next to
                // other text, match no label and return false.
                case " ":
                    MSG.AffMultiple_OnCurrent("skidSonar_battle", MSGcolor.blue, OSTarget.Real);
                    break;

                case "UpdateCurrentLocation ( '":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Pixel);
                    break;

                case "vehicule non reconnu pour l'embarquement":
                    MSG.AffMultiple_OnCurrent("monoscan", MSGcolor.red, OSTarget.Real);
                    break;

                // "incorrectValue" as a command prints a different blue Real line. It does not
                // print the text shown by the cases that output "incorrectValue".
                case "incorrectValue":
                    MSG.AffMultiple_OnCurrent("WaitLoad: all programs creation", MSGcolor.blue, OSTarget.Real);
                    break;

                case "<color=#DDE3E5>":
                    MSG.AffMultiple_OnCurrent("carthageSensorsEmptyNoLoop", MSGcolor.red, OSTarget.Pixel);
                    break;

                case "ebq":
                    MSG.AffMultiple_OnCurrent("incorrectValue", MSGcolor.red, OSTarget.Pixel);
                    break;

                case "=":
                    MSG.AffMultiple_OnCurrent("en", MSGcolor.blue, OSTarget.Real);
                    break;

                case "modelManager.mainAxis.mat= ":
                    MSG.AffMultiple_OnCurrent("TestScene_General", MSGcolor.blue, OSTarget.Pixel);
                    break;

                case "installNativePrograms":
                    MSG.AffMultiple_OnCurrent("frolion", MSGcolor.red, OSTarget.Real);
                    break;

                case "load started: MenuScene":
                    MSG.AffMultiple_OnCurrent("no", MSGcolor.red, OSTarget.Pixel);
                    break;

                // The label ends in a space and has an upper-case W. "SetCloneLW" without the
                // trailing space goes to the default case.
                case "SetCloneLW ":
                    MSG.AffMultiple_OnCurrent("unresolvedIssuesLeft", MSGcolor.blue, OSTarget.Pixel);
                    break;

                case "clone_polymorphe":
                    MSG.AffMultiple_OnCurrent("ExecuteSimply", MSGcolor.blue, OSTarget.Pixel);
                    break;

                case "indispo":
                case "Memory.TotalUnusedReservedMemoryInBytes":
                    MSG.AffMultiple_OnCurrent("issue on activate HideContainer for CT ", MSGcolor.red, OSTarget.Real);
                    break;

                case "CreateMeduseDrainSkid":
                    MSG.AffMultiple_OnCurrent("#E3D764", MSGcolor.red, OSTarget.Pixel);
                    break;

                case "skidCannotEmbarkLW":
                    MSG.AffMultiple_OnCurrent(" | day = ", MSGcolor.blue, OSTarget.Pixel);
                    break;

                case "bittern":
                    MSG.AffMultiple_OnCurrent("Cutscene // cannot find question banner", MSGcolor.red, OSTarget.Real);
                    break;

                case "picathartes":
                    MSG.AffMultiple_OnCurrent("this seaVehicle doesn't have energy profile", MSGcolor.red, OSTarget.Real);
                    break;

                case "[C_AFRICA]":
                case "' was created with DontDestroyOnLoad.":
                    // This group prints nothing. The Skidbladnir.instance call runs each time one
                    // of these two labels matches, and the result returned is true on both
                    // branches.
                    if (!Skidbladnir.instance.__BB_OBFUSCATOR_12())
                    {
                        flag = true;
                    }
                    break;

                // Reaching the default case means the command was not recognised. Nothing is
                // printed, and false is returned, unlike recognised commands that do not set the
                // flag.
                default:
                    flag = false;
                    break;
            }
            // No case returns early, so this single exit returns whatever value the matched case
            // left in flag.
            return flag;
        }
    }
}

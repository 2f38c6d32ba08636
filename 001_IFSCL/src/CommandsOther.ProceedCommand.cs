/*
 * Turns one command string into a response shown to the player, and reports whether the command
 * was known. Nearly every recognised command prints one fixed message through
 * MSG.AffMultiple_OnCurrent, with a colour and a choice of the Main or Secondary screen. Three
 * groups act on game state instead. One starts the game sequence only while VarG.gameMode is None.
 * One depends on whether the monster Holovis file is locked, and on its unlocked path runs shader
 * tests on three map materials. One asks the Skidbladnir singleton for its next popup. The method
 * is static and keeps no state of its own; it works only through VarG, MSG and the singletons it
 * calls.
 */
using UnityEngine;
using IFSCL.AbstractWorld;
using IFSCL.Skid;

namespace IFSCL
{
    public partial class CommandsOther : MonoBehaviour
    {
        //////////////////////////////////////////////////////////////////////////////////////////////
        /////////////////////////////////////// COMMANDS /////////////////////////////////////////////
        //////////////////////////////////////////////////////////////////////////////////////////////
        public static bool ProceedCommand(string cmd)
        {
            // Starts true so every case that only prints a message reports the command as fully
            // handled here.
            bool commandRead = true;
            // Matching is exact, case-sensitive ordinal string comparison, so "Open" matches its
            // case but "open" or "Open " falls to default. A null cmd matches no label and also
            // reaches default, giving false.
            switch (cmd)
            {
                // Any of these seven labels leads into one shared body. C# forbids falling through
                // from a non-empty case, so stacking labels is how several commands share code in
                // this switch.
                case "#BCBCBC": case "": case "OnQuestionBtnClick - look for ": case "$": case " on": case "TranslationMapZoomIn": case "elaenia":
                    // The launch happens only from the None mode, so while any other game mode is
                    // active these commands start nothing.
                    if (VarG.gameMode == GameMode.None)
                    {
                        // The flag is written before LaunchGameSequence runs, so it is already
                        // true when the sequence starts.
                        VarG.cipher = true;
                        Television3D.Instance.LaunchGameSequence();
                        // Printed in red on the Secondary screen after the launch call has
                        // returned.
                        MSG.AffMultiple_OnCurrent("ContinueSetAndPlay P6: ", MSGcolor.red, OSTarget.Secondary);
                    }
                    else
                    {
                        // In an active game mode nothing is launched, and the command is still
                        // reported as read.
                        commandRead = true;
                    }
                    break;
                // Three commands share this branch. Its output depends on the lock state of the
                // monster entry in the Holovis files.
                case "SetWheelDisplay": case "linkedDirector should be null on awake for LightCutscene": case "ć":
                    // Locked gives one diary entry on the Secondary screen and nothing else.
                    // Unlocked gives three entries plus the shader tests below.
                    if (HolovisFile.Status(HolovisType.monster).locked)
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("sunbittern"), MSGcolor.red, OSTarget.Secondary);
                    else
                    {
                        // Unlike the single-message cases, these texts come from
                        // MSG.GetDalrenorDiary by key rather than being passed as literals, so
                        // what is shown is whatever that method returns for each key.
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(" lastRegisteredSector = "), MSGcolor.red, OSTarget.Secondary);
                        // The three messages go to Secondary, Main and Main in that order. The
                        // first two are red and the last is blue.
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("ai"), MSGcolor.red, OSTarget.Main);
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("No implementation of SetRawImageTexture on: "), MSGcolor.blue, OSTarget.Main);

                        // The shader tests run only on the unlocked path, after all three messages
                        // are printed. The first call goes through GetMat and tests clip-space Y.
                        // The second uses GetMaterial and the third uses GetMat again, and both of
                        // these test position.
                        LocDisplayableREF.GetMat(LocDisplayable.virtualMapRenderIcons).ShaderTestClipSpaceY();
                        LocDisplayableREF.GetMaterial(LocDisplayable.reseauSectorDispMat).ShaderTestPos();
                        LocDisplayableREF.GetMat(LocDisplayable.reseauLinesVirtMateriau).ShaderTestPos();

                    }
                    // Both paths leave commandRead true, so this group counts as read whether or
                    // not the file is locked.
                    break;
                // The branches from here on only print one fixed message and return true. Each
                // gives a colour and picks the Main or Secondary screen, so moving a message
                // between screens means changing that argument.
                case "ae.france": case "Ą":
                    // From here on, each label group maps to exactly one message. The same text
                    // can appear under several groups, as "Mouse Y", "dtl" and "carthage" do.
                    MSG.AffMultiple_OnCurrent("Cam_View1", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "SetCameraType Completed = ": case "materCodesObtained":
                    // "Mouse Y" is also printed for GlitchRoomPP, but there it goes to the
                    // Secondary screen, so the two commands do not give the same output.
                    MSG.AffMultiple_OnCurrent("Mouse Y", MSGcolor.blue, OSTarget.Main);
                    break;
                // Seven labels share this message. The label ": {0:000}" is matched as literal
                // text, braces included, because no formatting is applied to case labels.
                case ">": case "call FD SwitchProgram ": case "researchXStopped": case "play": case "phoneloc": case "backUpVehicleDESCR": case ": {0:000}":
                    MSG.AffMultiple_OnCurrent("CallVideo", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "isHub": case "DisplayTowerCamp issue, camp=NEUTRE":
                    MSG.AffMultiple_OnCurrent("cd_remoteSc", MSGcolor.blue, OSTarget.Main);
                    break;
                case "up": case " which is falling":
                    MSG.AffMultiple_OnCurrent("e ", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "impoVirtInProgress": case "TargetCRD":
                    MSG.AffMultiple_OnCurrent("xana couldn't find a tower to activate", MSGcolor.red, OSTarget.Main);
                    break;
                // AppearPixel prints the same blue "dtl" on Main, so these four labels and that
                // one all give identical output.
                case "ā": case "file://": case "auklet": case "descr content":
                    MSG.AffMultiple_OnCurrent("dtl", MSGcolor.blue, OSTarget.Main);
                    break;
                case "Ņ": case "tunneldef":
                    MSG.AffMultiple_OnCurrent("LookingAtGameObject", MSGcolor.red, OSTarget.Main);
                    break;
                case "scanList[index] content: ": case "translation":
                    MSG.AffMultiple_OnCurrent("<color=orange>", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case " TELEPORT TO NULL DESTINATION": case "dLight_corridorRain":
                    MSG.AffMultiple_OnCurrent("manta", MSGcolor.red, OSTarget.Main);
                    break;
                case "ContextMusicGroup": case "[PlayerName]":
                    MSG.AffMultiple_OnCurrent("over", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "OnInit": case "Physics2D.DynamicUpdate":
                    MSG.AffMultiple_OnCurrent("(", MSGcolor.blue, OSTarget.Main);
                    break;
                case "CheckDataSource : no selectedMonitor or not mandatory -> hide": case "_OverallShadowColor":
                    MSG.AffMultiple_OnCurrent("Grounded", MSGcolor.red, OSTarget.Secondary);
                    break;
                case "researchXStarted": case "ĉ":
                    MSG.AffMultiple_OnCurrent("lyokoconnect", MSGcolor.red, OSTarget.Main);
                    break;
                case "Raz OverScenes list": case "QUISPE":
                    MSG.AffMultiple_OnCurrent("battleTxtDisappear", MSGcolor.blue, OSTarget.Main);
                    break;
                case "[C_ANTARCTICA]": case "countdownDiffVirtImpo": case "back":
                    // The message is the empty string; the branch still consumes the command and
                    // returns true.
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "PRINT ": case "transfptc_virtual":
                    MSG.AffMultiple_OnCurrent("SetRequiredConfig to NULL", MSGcolor.blue, OSTarget.Main);
                    break;
                // Both labels are single non-ASCII characters. Ordinal matching compares exact
                // UTF-16 code units, so a look-alike letter with another code point does not
                // match. Neither does the same letter written as a base letter plus a combining
                // accent.
                case "ű": case "ń":
                    MSG.AffMultiple_OnCurrent("provide", MSGcolor.red, OSTarget.Main);
                    break;
                // Returns true whether or not PopupNextTrigger shows a popup. When it returns true
                // the command counts as consumed.
                case ", higher than actual total of blockLines (": case "[ICON_LOCPIN] ":
                    // PopupNextTrigger is called every time this group is reached, so its effect
                    // happens whenever either command is entered.
                    if (!Skidbladnir.instance.PopupNextTrigger())
                        commandRead = true;
                    break;
                case "bushshrike":
                    MSG.AffMultiple_OnCurrent("bloqueEntreMonde", MSGcolor.blue, OSTarget.Secondary);
                    break;
                // This uppercase label and the lowercase "ď" further down are separate commands
                // with different messages, because matching is case-sensitive.
                case "Ď":
                    MSG.AffMultiple_OnCurrent("terrainSurvol", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case ":":
                    MSG.AffMultiple_OnCurrent("GetOutNavskid", MSGcolor.red, OSTarget.Main);
                    break;
                case "diffvirt":
                    MSG.AffMultiple_OnCurrent("Create Replika Atk: ", MSGcolor.blue, OSTarget.Main);
                    break;
                case "skidCannotDetranslateLW":
                    MSG.AffMultiple_OnCurrent("] ", MSGcolor.red, OSTarget.Main);
                    break;
                case "SittingChair":
                    // The same text is printed for several commands, here and under OpenForTaldalor,
                    // so editing one string does not change the other.
                    MSG.AffMultiple_OnCurrent("carthage", MSGcolor.blue, OSTarget.Main);
                    break;
                // The whole sentence, including the run of ">" characters, must arrive exactly as
                // written. Any trimming or change of case by the caller sends it to default.
                case ">>>>>>>>>>>>>>attendre encore un peu avant d'envoyer des monstres sur la tour":
                    MSG.AffMultiple_OnCurrent("obj_", MSGcolor.red, OSTarget.Secondary);
                    break;
                case "monstres_DESCR":
                    MSG.AffMultiple_OnCurrent("\n", MSGcolor.red, OSTarget.Main);
                    break;
                case "ReadmeScene":
                    MSG.AffMultiple_OnCurrent("Textures/Dissolve/Grow", MSGcolor.red, OSTarget.Main);
                    break;
                case "ď":
                    MSG.AffMultiple_OnCurrent("{0:00}", MSGcolor.blue, OSTarget.Main);
                    break;
                case "_ColorCurrent":
                    MSG.AffMultiple_OnCurrent("orange_1", MSGcolor.red, OSTarget.Main);
                    break;
                case "Turn":
                    MSG.AffMultiple_OnCurrent("skip but no playableAsset found", MSGcolor.blue, OSTarget.Main);
                    break;
                case "shrike-tit":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.Secondary);
                    break;
                // The label has a newline on each side of the dots, so only input that carries
                // both newlines matches.
                case "\n............................................................\n":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.Main);
                    break;
                case "krabe":
                    MSG.AffMultiple_OnCurrent("resetSubmits", MSGcolor.blue, OSTarget.Main);
                    break;
                case "margin-left":
                    MSG.AffMultiple_OnCurrent("played character not defined", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "scanner":
                    MSG.AffMultiple_OnCurrent("exe", MSGcolor.red, OSTarget.Main);
                    break;
                case "plant":
                    MSG.AffMultiple_OnCurrent("unlockProgress", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "obj_cathedral_from_bridgeFactory":
                    MSG.AffMultiple_OnCurrent("3", MSGcolor.red, OSTarget.Main);
                    break;
                case "_EmissionColor":
                    MSG.AffMultiple_OnCurrent(" | gameEvent = ", MSGcolor.blue, OSTarget.Main);
                    break;
                case ";":
                    MSG.AffMultiple_OnCurrent("=> success", MSGcolor.red, OSTarget.Main);
                    break;
                case "<code>":
                    MSG.AffMultiple_OnCurrent("apalis", MSGcolor.blue, OSTarget.Main);
                    break;
                case "gadwall":
                    MSG.AffMultiple_OnCurrent("EndAnimVirt ERROR => LW Hasn't been found but should have", MSGcolor.blue, OSTarget.Secondary);
                    break;
                // The single "d" matches only the one-letter command, not longer strings that
                // begin with d.
                case "d":
                    MSG.AffMultiple_OnCurrent("digicode", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "call/+(Silent)Items>>":
                    MSG.AffMultiple_OnCurrent("skidOutOfBounds", MSGcolor.red, OSTarget.Main);
                    break;
                // The leading newline and the two spaces are part of the label, so input trimmed
                // of whitespace would not match.
                case "\n  player in Range = ":
                    MSG.AffMultiple_OnCurrent("sps_cryptoNumbers_s0", MSGcolor.red, OSTarget.Secondary);
                    break;
                case "transm":
                    MSG.AffMultiple_OnCurrent(">", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "_OutlinePower":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "resolver":
                    MSG.AffMultiple_OnCurrent("target", MSGcolor.red, OSTarget.Main);
                    break;
                case "book_redOctober":
                    MSG.AffMultiple_OnCurrent("simulate", MSGcolor.red, OSTarget.Main);
                    break;
                // The leading space is part of this label, as are the trailing space of "scene "
                // and the spaces around " in ". Input with its whitespace trimmed misses all
                // three.
                case " !)":
                    MSG.AffMultiple_OnCurrent("incorrectValue", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "settings":
                    MSG.AffMultiple_OnCurrent("arena", MSGcolor.red, OSTarget.Main);
                    break;
                case "OpenForTaldalor":
                    MSG.AffMultiple_OnCurrent("carthage", MSGcolor.blue, OSTarget.Main);
                    break;
                case "AppearPixel":
                    MSG.AffMultiple_OnCurrent("dtl", MSGcolor.blue, OSTarget.Main);
                    break;
                case "displayReadmeShallPauseGame":
                    MSG.AffMultiple_OnCurrent("<color=\"white\">", MSGcolor.red, OSTarget.Main);
                    break;
                case "CLEAR HISTORY TERMINAL ":
                    MSG.AffMultiple_OnCurrent("ai", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "supercalculateur":
                    MSG.AffMultiple_OnCurrent("infront", MSGcolor.blue, OSTarget.Main);
                    break;
                case "scene ":
                    MSG.AffMultiple_OnCurrent("cinemorphique_KADIC_BAND_LIVE", MSGcolor.red, OSTarget.Secondary);
                    break;
                case "[X]":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Secondary);
                    break;
                case "BootUpSequence error":
                    MSG.AffMultiple_OnCurrent("divide", MSGcolor.red, OSTarget.Main);
                    break;
                case "þ":
                    MSG.AffMultiple_OnCurrent("cinemorphique_MYSTERY_SHORT_b", MSGcolor.red, OSTarget.Secondary);
                    break;
                case "mc":
                    MSG.AffMultiple_OnCurrent(" ", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "Open":
                    MSG.AffMultiple_OnCurrent("EnableClickToContinue", MSGcolor.red, OSTarget.Secondary);
                    break;
                case "Ó":
                    MSG.AffMultiple_OnCurrent("spoonbill", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "ċ":
                    MSG.AffMultiple_OnCurrent("has no GUIDE", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "Shaders/Dissolve/SpriteColorDissolveNormal":
                    MSG.AffMultiple_OnCurrent("tamiya", MSGcolor.red, OSTarget.Secondary);
                    break;
                case "FleeingDelay":
                    MSG.AffMultiple_OnCurrent("<mspace=.5em>{0:00}<mspace=.1em>:</mspace>{1:00}</mspace>", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "terminal":
                    MSG.AffMultiple_OnCurrent("_ColorNewFresnel", MSGcolor.red, OSTarget.Main);
                    break;
                case "lyoko":
                    MSG.AffMultiple_OnCurrent("ultrascanTowerAppear", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "onMouseOverC":
                    MSG.AffMultiple_OnCurrent("couldn't find FVirtualShellPrefab component in parent: ", MSGcolor.blue, OSTarget.Main);
                    break;
                case "HIDE question banner":
                    MSG.AffMultiple_OnCurrent("DC is null", MSGcolor.blue, OSTarget.Main);
                    break;
                case "hertz":
                    MSG.AffMultiple_OnCurrent("checkingXInProgress", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "#9999a":
                    MSG.AffMultiple_OnCurrent("---", MSGcolor.blue, OSTarget.Main);
                    break;
                case "HubVmap ReseauWorldObject.position (":
                    MSG.AffMultiple_OnCurrent(" MoveRotateToOriginalPos ( SetFaceCache = ", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "Failed to load necessary files, SpriteColorRamp disabled.":
                    MSG.AffMultiple_OnCurrent("meduse", MSGcolor.red, OSTarget.Main);
                    break;
                case "possessedItems_B - hadInventoryItemInstance ":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.Main);
                    break;
                case "GlitchRoomPP":
                    MSG.AffMultiple_OnCurrent("Mouse Y", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "ç":
                    MSG.AffMultiple_OnCurrent(":", MSGcolor.blue, OSTarget.Secondary);
                    break;
                case "ms":
                    MSG.AffMultiple_OnCurrent(" | cutValeur1= ", MSGcolor.red, OSTarget.Secondary);
                    break;
                case " in ":
                    MSG.AffMultiple_OnCurrent("/", MSGcolor.red, OSTarget.Secondary);
                    break;
                // Unknown commands return false, unlike the print-only cases, so the caller can
                // tell the two apart from the return value alone.
                default:
                    commandRead = false;
                    break;
            }
            // True for every recognised command; false only for unknown ones.
            return commandRead;
        }
    }
}

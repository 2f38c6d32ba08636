/*
 * Matches one typed console command against a fixed set of exact strings, runs that command's
 * effect and returns whether the string was recognised. Most commands print one fixed line through
 * MSG.AffMultiple_OnCurrent, either a literal or a diary line from MSG.GetDalrenorDiary, with a
 * colour and an OSTarget that sends it to the current screen or to all screens. A few commands
 * change game state. One group sets VarG.cipher and turns on Television3D outside any game mode.
 * Another reveals hidden locations once the diary Holovis file is unlocked, and two ask
 * Skidbladnir for a special move.
 */
using IFSCL.AbstractWorld;
using IFSCL.Skid;
using UnityEngine;

namespace IFSCL
{
    public partial class CommandsOther : MonoBehaviour
    {
        /// <summary>
        /// Returns true for every listed string, even when the matched case does nothing because
        /// its guard fails. It returns false for unlisted input, for null (a null string in a
        /// switch goes to default) and when the special move is refused. Matching is exact and
        /// case-sensitive with no trimming, so "carthage" and "/CARTHAGE" are separate commands and
        /// " to " does not match "to".
        /// </summary>
        public static bool TryCommand(string cmd)
        {
            // Only the default branch and the two special-move cases clear this flag, so the
            // result reports that the string was recognised, not that any effect took place.
            bool r = true; // command found

            // A C# switch on a string compares ordinally against whole literals, and several
            // labels below share identical bodies, so they act as synonyms for one command.
            switch (cmd)
            {
                // First of seven labels with the same body. Outside any game mode it sets the
                // shared cipher flag, turns the television on and prints one blue line on the
                // current screen. In any other game mode it prints nothing but still reports the
                // command as found.
                case "bipolarCoordinates":
                    {
                        if (VarG.gameMode == GameMode.None)
                        {
                            // The flag is set before TurnOn, so anything that reads VarG.cipher
                            // during TurnOn already sees true.
                            VarG.cipher = true;
                            Television3D.Instance.TurnOn();
                            MSG.AffMultiple_OnCurrent("</color>]", MSGcolor.blue, OSTarget.current);
                        }
                        break;
                    }
                case "":
                    {
                        if (VarG.gameMode == GameMode.None)
                        {
                            VarG.cipher = true;
                            Television3D.Instance.TurnOn();
                            MSG.AffMultiple_OnCurrent("</color>]", MSGcolor.blue, OSTarget.current);
                        }
                        break;
                    }
                // Same cipher body as the first case. The label is matched as one literal, spaces
                // included.
                case "WAIT FOR CONTINUE END CALL MARKER":
                    {
                        if (VarG.gameMode == GameMode.None)
                        {
                            VarG.cipher = true;
                            Television3D.Instance.TurnOn();
                            MSG.AffMultiple_OnCurrent("</color>]", MSGcolor.blue, OSTarget.current);
                        }
                        break;
                    }
                // Another synonym of the cipher command. A change to that body has to be copied
                // into all seven labels.
                case "Mouse Y":
                    {
                        if (VarG.gameMode == GameMode.None)
                        {
                            VarG.cipher = true;
                            Television3D.Instance.TurnOn();
                            MSG.AffMultiple_OnCurrent("</color>]", MSGcolor.blue, OSTarget.current);
                        }
                        break;
                    }
                case "displayLevel":
                    {
                        if (VarG.gameMode == GameMode.None)
                        {
                            VarG.cipher = true;
                            Television3D.Instance.TurnOn();
                            MSG.AffMultiple_OnCurrent("</color>]", MSGcolor.blue, OSTarget.current);
                        }
                        break;
                    }
                case "Failed to load necessary files, SpriteColorDissolve disabled.":
                    {
                        if (VarG.gameMode == GameMode.None)
                        {
                            VarG.cipher = true;
                            Television3D.Instance.TurnOn();
                            MSG.AffMultiple_OnCurrent("</color>]", MSGcolor.blue, OSTarget.current);
                        }
                        break;
                    }
                // The last cipher synonym. It is lowercase, and "CARTHAGE" in capitals would not
                // reach it.
                case "carthage":
                    {
                        if (VarG.gameMode == GameMode.None)
                        {
                            VarG.cipher = true;
                            Television3D.Instance.TurnOn();
                            MSG.AffMultiple_OnCurrent("</color>]", MSGcolor.blue, OSTarget.current);
                        }
                        // Breaking here even when gameMode is not None keeps r true, so the input
                        // counts as handled.
                        break;
                    }
                // First of three synonyms for the hidden-room command. While the diary file is
                // locked it prints a single blue hint and changes nothing. Once the file is
                // unlocked it prints three lines and changes what the map shows.
                case "low":
                    {
                        // The locked flag is read on every call, so the same input gives the hint
                        // before unlocking and the reveal afterwards. Nothing stops it running the
                        // reveal again when repeated.
                        if (HolovisFile.Get(HolovisType.diary).locked)
                        {
                            MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("unload scene links not yet supported"), MSGcolor.blue, OSTarget.current);
                        }
                        else
                        {
                            // The three reply lines go out in a fixed order: red to the current
                            // screen, then blue to all screens, then blue to the current screen.
                            MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("application/json"), MSGcolor.red, OSTarget.current);
                            MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("crypto"), MSGcolor.blue, OSTarget.all);
                            MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("http://en.gamefans.example/ifscl/"), MSGcolor.blue, OSTarget.current);
                            // The room and the passage are revealed while the lab is only
                            // highlighted. The passage is looked up with Find, unlike the other
                            // two, which use Get.
                            LocDisplayableREF.Get(LocDisplayable.hiddenRoom).Reveal();
                            LocDisplayableREF.Find(LocDisplayable.hiddenPassage).Reveal();
                            LocDisplayableREF.Get(LocDisplayable.hiddenLab).Highlight();
                        }
                        break;
                    }
                // Second synonym, with a body identical to the first hidden-room case, so an edit
                // to one must be copied to all three.
                case "virtualShellBigOpening":
                    {
                        if (HolovisFile.Get(HolovisType.diary).locked)
                        {
                            MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("unload scene links not yet supported"), MSGcolor.blue, OSTarget.current);
                        }
                        else
                        {
                            MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("application/json"), MSGcolor.red, OSTarget.current);
                            MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("crypto"), MSGcolor.blue, OSTarget.all);
                            MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("http://en.gamefans.example/ifscl/"), MSGcolor.blue, OSTarget.current);
                            LocDisplayableREF.Get(LocDisplayable.hiddenRoom).Reveal();
                            LocDisplayableREF.Find(LocDisplayable.hiddenPassage).Reveal();
                            LocDisplayableREF.Get(LocDisplayable.hiddenLab).Highlight();
                        }
                        break;
                    }
                // Matches exactly one space character. Two spaces or a space plus other text fall
                // to default.
                case " ":
                    {
                        if (HolovisFile.Get(HolovisType.diary).locked)
                        {
                            MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("unload scene links not yet supported"), MSGcolor.blue, OSTarget.current);
                        }
                        else
                        {
                            MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("application/json"), MSGcolor.red, OSTarget.current);
                            MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("crypto"), MSGcolor.blue, OSTarget.all);
                            MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("http://en.gamefans.example/ifscl/"), MSGcolor.blue, OSTarget.current);
                            LocDisplayableREF.Get(LocDisplayable.hiddenRoom).Reveal();
                            LocDisplayableREF.Find(LocDisplayable.hiddenPassage).Reveal();
                            LocDisplayableREF.Get(LocDisplayable.hiddenLab).Highlight();
                        }
                        break;
                    }
                // From here on most cases print one fixed line and change no state. Colour and
                // OSTarget differ per case and are part of each reply.
                case "ascenseurGarage_ToPrimary":
                    {
                        MSG.AffMultiple_OnCurrent("commandsList", MSGcolor.red, OSTarget.current);
                        break;
                    }
                case "infront":
                    {
                        // The literal is printed as it stands, leading space included.
                        MSG.AffMultiple_OnCurrent(" REVEILLER", MSGcolor.blue, OSTarget.current);
                        break;
                    }
                // Goes to OSTarget.all, so every screen receives it, unlike the current-screen
                // replies just above.
                case "PLAY SHUTDOWN INTERFACE SOUND - SC":
                    {
                        MSG.AffMultiple_OnCurrent("grid", MSGcolor.blue, OSTarget.all);
                        break;
                    }
                case "gardien":
                    {
                        MSG.AffMultiple_OnCurrent("kankrelat2D", MSGcolor.red, OSTarget.current);
                        break;
                    }
                // This label and the next share the same red reply to all screens.
                case "sps_AelitaPapers_carteVitale":
                    {
                        MSG.AffMultiple_OnCurrent("crbTXT_run", MSGcolor.red, OSTarget.all);
                        break;
                    }
                case "no character found to SEND to TRANSPORTER":
                    {
                        MSG.AffMultiple_OnCurrent("crbTXT_run", MSGcolor.red, OSTarget.all);
                        break;
                    }
                // " to " and "s " need their spaces. Plain "to" or "s" is not a label, falls to
                // default and returns false.
                case " to ":
                    {
                        MSG.AffMultiple_OnCurrent("ibisbill", MSGcolor.red, OSTarget.all);
                        break;
                    }
                case "s ":
                    {
                        MSG.AffMultiple_OnCurrent("ibisbill", MSGcolor.red, OSTarget.all);
                        break;
                    }
                case "TOWERINTERFACE":
                    {
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(245), MSGcolor.blue, OSTarget.all);
                        break;
                    }
                case "s5":
                    {
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(245), MSGcolor.blue, OSTarget.all);
                        break;
                    }
                case "puzzleHook_":
                    {
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(245), MSGcolor.blue, OSTarget.all);
                        break;
                    }
                case "overvehicles.demater":
                    {
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(245), MSGcolor.blue, OSTarget.all);
                        break;
                    }
                case "locUnavailableOutsideAlert":
                    {
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(245), MSGcolor.blue, OSTarget.all);
                        break;
                    }
                case "Physics.SimulateInMilliseconds":
                    {
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(245), MSGcolor.blue, OSTarget.all);
                        break;
                    }
                case "[noString]":
                    {
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(245), MSGcolor.blue, OSTarget.all);
                        break;
                    }
                // The label ends with a space, so input typed without it is not recognised.
                case "_locConfig.sceneLink ":
                    {
                        MSG.AffMultiple_OnCurrent("Physics2D.DynamicUpdateInMilliseconds", MSGcolor.red, OSTarget.current);
                        break;
                    }
                case "towerField_BackToLoop":
                    {
                        MSG.AffMultiple_OnCurrent("recoverPeriod", MSGcolor.red, OSTarget.all);
                        break;
                    }
                case "foret":
                    {
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(248), MSGcolor.blue, OSTarget.current);
                        break;
                    }
                // This label and "_Target" share one red reply to all screens. Its leading and
                // trailing spaces, the pipe and the colon must all be typed.
                case " | currentPlayerLocation: ":
                    {
                        MSG.AffMultiple_OnCurrent(", FadeEndType is required", MSGcolor.red, OSTarget.all);
                        break;
                    }
                case "_Target":
                    {
                        MSG.AffMultiple_OnCurrent(", FadeEndType is required", MSGcolor.red, OSTarget.all);
                        break;
                    }
                case " :":
                    {
                        MSG.AffMultiple_OnCurrent("solo", MSGcolor.red, OSTarget.current);
                        break;
                    }
                case "ccs.spawned ":
                    {
                        MSG.AffMultiple_OnCurrent(" ", MSGcolor.red, OSTarget.current);
                        break;
                    }
                case "indispo":
                    {
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(253), MSGcolor.blue, OSTarget.all);
                        break;
                    }
                case "data":
                    {
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(253), MSGcolor.blue, OSTarget.all);
                        break;
                    }
                case "cannot find SocialFile":
                    {
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(254), MSGcolor.blue, OSTarget.all);
                        break;
                    }
                // The label ends in a newline character, so it matches only input that contains
                // that exact line break after the tag text.
                case "</color>\n":
                    {
                        MSG.AffMultiple_OnCurrent("http://en.gamefans.example/ifscl/", MSGcolor.blue, OSTarget.all);
                        break;
                    }
                case "cannot find specific carteScann ":
                    {
                        MSG.AffMultiple_OnCurrent("impoInterfaceUtilisation", MSGcolor.blue, OSTarget.all);
                        break;
                    }
                case "tunnelpasdef":
                    {
                        MSG.AffMultiple_OnCurrent("more than 1 item is inside ", MSGcolor.blue, OSTarget.all);
                        break;
                    }
                case "ascenseurDome_ToPrimary":
                    {
                        MSG.AffMultiple_OnCurrent("authorDESCR", MSGcolor.red, OSTarget.all);
                        break;
                    }
                case "_ScanLineTex":
                    {
                        MSG.AffMultiple_OnCurrent("REBOOT/ OnBlackDisappearEnd", MSGcolor.red, OSTarget.all);
                        break;
                    }
                case "vehicule non reconnu pour l'embarquement":
                    {
                        MSG.AffMultiple_OnCurrent("Cutscene // cannot find question banner", MSGcolor.red, OSTarget.current);
                        break;
                    }
                case "elevator2D_locking":
                    {
                        MSG.AffMultiple_OnCurrent("jeremie", MSGcolor.red, OSTarget.all);
                        break;
                    }
                case "mesia":
                    {
                        MSG.AffMultiple_OnCurrent("Issue SetCurrentUnit to dateTime Hour: ", MSGcolor.blue, OSTarget.all);
                        break;
                    }
                case "devImpo":
                    {
                        MSG.AffMultiple_OnCurrent(" couldn't be found for  ", MSGcolor.red, OSTarget.all);
                        break;
                    }
                case "turaco":
                    {
                        MSG.AffMultiple_OnCurrent(" not found", MSGcolor.red, OSTarget.current);
                        break;
                    }
                case "skidbladnir":
                    {
                        MSG.AffMultiple_OnCurrent("meduse", MSGcolor.red, OSTarget.current);
                        break;
                    }
                // A single uppercase letter. Lowercase "q" is not a label and returns false.
                case "Q":
                    {
                        MSG.AffMultiple_OnCurrent("locked", MSGcolor.red, OSTarget.current);
                        break;
                    }
                case "_EmissionColor":
                    {
                        MSG.AffMultiple_OnCurrent("megatank", MSGcolor.blue, OSTarget.all);
                        break;
                    }
                case "2D_doorShutterClose":
                    {
                        MSG.AffMultiple_OnCurrent("dna_exchange", MSGcolor.red, OSTarget.all);
                        break;
                    }
                // "yumi" and the following label share the same blue reply to all screens.
                case "yumi":
                    {
                        MSG.AffMultiple_OnCurrent("passwordMode", MSGcolor.blue, OSTarget.all);
                        break;
                    }
                case " cannot be uncompleted. Already uncompleted":
                    {
                        MSG.AffMultiple_OnCurrent("passwordMode", MSGcolor.blue, OSTarget.all);
                        break;
                    }
                case "error on ":
                    {
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(306), MSGcolor.red, OSTarget.current);
                        break;
                    }
                case "powerScanner":
                    {
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(309), MSGcolor.red, OSTarget.current);
                        break;
                    }
                case "Physics.Processing":
                    {
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(309), MSGcolor.red, OSTarget.current);
                        break;
                    }
                case "backUpVehicleDESCR":
                    {
                        MSG.AffMultiple_OnCurrent("yellowlegs", MSGcolor.blue, OSTarget.current);
                        break;
                    }
                case "devirt on closeTunnel GUIDECheck ":
                    {
                        MSG.AffMultiple_OnCurrent("Cutscene // CameraBrain.instance.cineBrain", MSGcolor.blue, OSTarget.all);
                        break;
                    }
                case "CallVideo":
                    {
                        MSG.AffMultiple_OnCurrent("<color=magenta>ON ENABLE ", MSGcolor.blue, OSTarget.all);
                        break;
                    }
                case " - ":
                    {
                        MSG.AffMultiple_OnCurrent("<cb>", MSGcolor.blue, OSTarget.all);
                        break;
                    }
                case "roubaix":
                    {
                        MSG.AffMultiple_OnCurrent(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>bugEarthCode REPAIR", MSGcolor.red, OSTarget.current);
                        break;
                    }
                // Matches an input made of exactly one newline character.
                case "\n":
                    {
                        MSG.AffMultiple_OnCurrent("waytowerInfoAppear", MSGcolor.blue, OSTarget.all);
                        break;
                    }
                case "monsterAppearPoints NOT FOUND - CALL EVDEVO! - ID: ":
                    {
                        MSG.AffMultiple_OnCurrent("---", MSGcolor.red, OSTarget.current);
                        break;
                    }
                case "UpdateRainAndLightings ":
                    {
                        MSG.AffMultiple_OnCurrent("creerPar", MSGcolor.red, OSTarget.all);
                        break;
                    }
                case ": nearest node not not found":
                    {
                        MSG.AffMultiple_OnCurrent("help", MSGcolor.red, OSTarget.all);
                        break;
                    }
                case "Couldn't find mapItem of name ":
                    {
                        MSG.AffMultiple_OnCurrent("agentDematerAutomatically", MSGcolor.blue, OSTarget.current);
                        break;
                    }
                case " / from: ":
                    {
                        MSG.AffMultiple_OnCurrent("agentDematerAutomatically", MSGcolor.blue, OSTarget.current);
                        break;
                    }
                // The reply holds format placeholders, but no formatting call is made here, so
                // this case and "#A0CACA" pass the braces on as they stand.
                case "wigeon":
                    {
                        MSG.AffMultiple_OnCurrent("f {0}/{0}/{0} {1}/{1}/{1} {2}/{2}/{2}\n", MSGcolor.blue, OSTarget.all);
                        break;
                    }
                case "#A0CACA":
                    {
                        MSG.AffMultiple_OnCurrent("f {0}/{0}/{0} {1}/{1}/{1} {2}/{2}/{2}\n", MSGcolor.blue, OSTarget.all);
                        break;
                    }
                case "targetNotSpecified":
                    {
                        MSG.AffMultiple_OnCurrent("dellarobbia", MSGcolor.blue, OSTarget.current);
                        break;
                    }
                case "cancel comCard ":
                    {
                        MSG.AffMultiple_OnCurrent("dellarobbia", MSGcolor.blue, OSTarget.current);
                        break;
                    }
                case "brassens":
                    {
                        MSG.AffMultiple_OnCurrent("tskid", MSGcolor.blue, OSTarget.current);
                        break;
                    }
                case "/CARTHAGE":
                    {
                        MSG.AffMultiple_OnCurrent("couldn't find enough SC", MSGcolor.red, OSTarget.current);
                        break;
                    }
                case "locID_":
                    {
                        MSG.AffMultiple_OnCurrent("couldn't find enough SC", MSGcolor.red, OSTarget.current);
                        break;
                    }
                case "codeGlyph":
                    {
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(266), MSGcolor.red, OSTarget.current);
                        break;
                    }
                case "dangerLevel_":
                    {
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(266), MSGcolor.red, OSTarget.current);
                        break;
                    }
                // "SetSpeed at 0" is both this label and the reply of the "include" case below.
                // Typing it runs this case, not "include".
                case "SetSpeed at 0":
                    {
                        MSG.AffMultiple_OnCurrent("Wait for intro cutscene to play", MSGcolor.red, OSTarget.all);
                        break;
                    }
                case "[LW]":
                    {
                        MSG.AffMultiple_OnCurrent("Wait for intro cutscene to play", MSGcolor.red, OSTarget.all);
                        break;
                    }
                case "CarteJeuFond_translated":
                    {
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(266), MSGcolor.red, OSTarget.current);
                        break;
                    }
                // Three labels, ending with "F", share this red reply on the current screen.
                case "OverallAudio":
                    {
                        MSG.AffMultiple_OnCurrent("', cannot play '", MSGcolor.red, OSTarget.current);
                        break;
                    }
                case " at Y ":
                    {
                        MSG.AffMultiple_OnCurrent("', cannot play '", MSGcolor.red, OSTarget.current);
                        break;
                    }
                case "F":
                    {
                        MSG.AffMultiple_OnCurrent("', cannot play '", MSGcolor.red, OSTarget.current);
                        break;
                    }
                case "couldn't find sheet type":
                    {
                        MSG.AffMultiple_OnCurrent("Cam_View1", MSGcolor.red, OSTarget.all);
                        break;
                    }
                case "]":
                    {
                        MSG.AffMultiple_OnCurrent("w", MSGcolor.red, OSTarget.current);
                        break;
                    }
                case "_from_":
                    {
                        MSG.AffMultiple_OnCurrent("available", MSGcolor.blue, OSTarget.current);
                        break;
                    }
                // "no" and "adriftDisappear" share one red reply to all screens.
                case "no":
                    {
                        MSG.AffMultiple_OnCurrent("Wait for circuits Update", MSGcolor.red, OSTarget.all);
                        break;
                    }
                case "adriftDisappear":
                    {
                        MSG.AffMultiple_OnCurrent("Wait for circuits Update", MSGcolor.red, OSTarget.all);
                        break;
                    }
                case "link":
                    {
                        MSG.AffMultiple_OnCurrent("END", MSGcolor.red, OSTarget.all);
                        break;
                    }
                // The label holds two newlines and underscores. Its reply "_" is itself the label
                // of a case further down, and typing "_" runs that case, not this one.
                case "\n\n______\n______":
                    {
                        MSG.AffMultiple_OnCurrent("_", MSGcolor.blue, OSTarget.all);
                        break;
                    }
                case "h":
                    {
                        MSG.AffMultiple_OnCurrent("thanksName", MSGcolor.blue, OSTarget.all);
                        break;
                    }
                // Prints the same "_" text as above, but in red and only on the current screen.
                case "incorrectValue":
                    {
                        MSG.AffMultiple_OnCurrent("_", MSGcolor.red, OSTarget.current);
                        break;
                    }
                case "_":
                    {
                        MSG.AffMultiple_OnCurrent("No implementation of CanReceiveCrypto on: ", MSGcolor.red, OSTarget.all);
                        break;
                    }
                case "EnterMaze":
                    {
                        MSG.AffMultiple_OnCurrent("build", MSGcolor.blue, OSTarget.current);
                        break;
                    }
                case "BEFORE OnDiaryExitEnd":
                    {
                        MSG.AffMultiple_OnCurrent("ReadmeScene", MSGcolor.blue, OSTarget.current);
                        break;
                    }
                case "terminal":
                    {
                        MSG.AffMultiple_OnCurrent("difficulty", MSGcolor.red, OSTarget.current);
                        break;
                    }
                case "array":
                    {
                        MSG.AffMultiple_OnCurrent("reflectiveShieldHp couldn't handle (", MSGcolor.blue, OSTarget.current);
                        break;
                    }
                // The label includes rich-text colour tags, and they must be typed exactly for a
                // match.
                case "<color=cyan>----------transReduceFrontiere------------</color>":
                    {
                        MSG.AffMultiple_OnCurrent("laptop", MSGcolor.red, OSTarget.all);
                        break;
                    }
                case "detruire SC ":
                    {
                        MSG.AffMultiple_OnCurrent("gigaSaurien2D", MSGcolor.red, OSTarget.current);
                        break;
                    }
                case "FxNoVirtanmEnd":
                    {
                        MSG.AffMultiple_OnCurrent("_Origin", MSGcolor.blue, OSTarget.all);
                        break;
                    }
                case "EmbarquementCadre_Fill":
                    {
                        MSG.AffMultiple_OnCurrent("_Origin", MSGcolor.blue, OSTarget.all);
                        break;
                    }
                case "include":
                    {
                        MSG.AffMultiple_OnCurrent("SetSpeed at 0", MSGcolor.red, OSTarget.all);
                        break;
                    }
                case "vehicle LOC has CharacterBase.NONE cell in user list":
                    {
                        MSG.AffMultiple_OnCurrent("START MOVE", MSGcolor.red, OSTarget.current);
                        break;
                    }
                case "headingToScanners":
                    {
                        MSG.AffMultiple_OnCurrent("head", MSGcolor.red, OSTarget.all);
                        break;
                    }
                // First of two special-move commands. If Skidbladnir.instance.TrySpecialMove
                // returns true, the command counts as handled. If it returns false, r is cleared,
                // so the input is reported as unknown even though the label matched.
                case "<line-indent=29>":
                    {
                        // Skidbladnir.instance is dereferenced directly, so it must exist whenever
                        // either of these labels is typed.
                        if (Skidbladnir.instance.TrySpecialMove())
                        {
                            break;
                        }

                        // Reached only when the special move was refused.
                        r = false;
                        break;
                    }
                // Same body as the previous case, so both labels drive the one special move.
                case "CutAction":
                    {
                        if (Skidbladnir.instance.TrySpecialMove())
                        {
                            break;
                        }

                        r = false;
                        break;
                    }
                // Any unlisted string, and null input, ends here with r false.
                default:
                    {
                        r = false;
                        break;
                    }
            }

            // Every path leaves through this single return of r.
            return r;
        }
    }
}

/*
 * Maps a single command string to a fixed console reaction through one static switch, and returns
 * a flag the caller can test afterwards. Most cases only print one preset message, in red or blue,
 * through MSG.AffMultiple_OnCurrent, and some also pass OSTarget.primeConsole as a third argument.
 * A few cases instead read or change shared static game state: VarG.gameMode and VarG.cipher, the
 * Television3D.Instance and Skidbladnir.instance singletons, the lock state of a HolovisFile, and
 * several LocDisplayableREF entries. Since the method is static it touches no instance fields of
 * the MonoBehaviour, so a caller can use it without a component reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using IFSCL.AbstractWorld;
using IFSCL.Skid;

namespace IFSCL
{
    public partial class CommandsOther : MonoBehaviour
    {
        /// <summary>
        /// Returns false for every listed case except one branch, and true for anything unlisted.
        /// Matching uses C# string switch semantics, which are exact, ordinal and case sensitive.
        /// So "navs" can match while "NAVS" or "navs " falls to default and returns true. A null
        /// cmd matches no label, not even the empty-string case, and also returns true.
        /// </summary>
        public static bool UnitTest(string cmd)
        {
            // Starts as false, so any case that does not assign res returns false. The two places
            // that set it to true are the non-Custom branch of the mode-checked group and the
            // default case.
            bool res = false;
            // C# rejects duplicate case labels, so each string is tied to exactly one branch even
            // where the same text shows up elsewhere as a message. "overwing", "taldalor" and
            // "[X]" are examples of strings that appear both as labels and as printed messages.
            switch (cmd)
            {
                // Two-argument calls leave the console target to the overload's default, and
                // three-argument calls name OSTarget.primeConsole explicitly. Which screen the
                // two-argument form prints to is decided inside MSG.
                case "shellNotConnected":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue);
                    break;
                case "OnPorteCoulissante_CloseDoorEnded":
                    MSG.AffMultiple_OnCurrent("UnityUserReportingPlatform.Post: {0} {1}", MSGcolor.blue);
                    break;
                case "impoTowerKo":
                    MSG.AffMultiple_OnCurrent(" being destroyed", MSGcolor.blue);
                    break;
                case "LOC_CorridorNeural":
                    MSG.AffMultiple_OnCurrent("sea vehicle (currentVehicleBuild) is null for its own lyokoguide named ", MSGcolor.red, OSTarget.primeConsole);
                    break;
                // This group of stacked labels is the only case whose outcome depends on game
                // mode. It behaves identically for all seven strings.
                case "skidCannotDetranslateLW":
                case "started":
                case "_Color":
                case "InstallerName":
                case "OnGround":
                case "scanIndispo":
                case "navs":
                    // For example, cmd "navs" in GameMode.Custom switches VarG.cipher on, turns
                    // the transmitter off, prints a blue message and returns false. The same cmd
                    // in any other mode changes nothing, prints nothing and returns true.
                    if (VarG.gameMode == GameMode.Custom)
                    {
                        // Writes to the static VarG.cipher flag, which outlives this call and is
                        // seen by any other code that reads it.
                        VarG.cipher = true;
                        // Reaches the television through its singleton Instance, so that object
                        // must already exist when this branch runs.
                        Television3D.Instance.TransmitterOFF();

                        MSG.AffMultiple_OnCurrent("indispo", MSGcolor.blue);
                    }
                    else
                    {
                        // In non-Custom modes this group reports true, just like an unrecognised
                        // command, with no message printed.
                        res = true;
                    }
                    break;
                case "code":
                case "TowerInterface_Appear":
                case "indispo":
                    // Reads .locked directly on the value GetByType returns, so a HolovisFile of
                    // type codeMaitre has to be registered before any of these three labels is
                    // sent.
                    if(HolovisFile.GetByType(HolovisType.codeMaitre).locked == true )
                    {
                        // In the locked state one blue line is printed from the text that
                        // MSG.GetDalrenorDiary returns for its key. No map element is touched on
                        // this path.
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("MasterCodeIdle"), MSGcolor.blue, OSTarget.primeConsole);
                    }
                    else
                    {
                        // In the unlocked state three red lines are printed in this order, each
                        // fetched through GetDalrenorDiary. The display changes below then follow.
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("'"), MSGcolor.red, OSTarget.primeConsole);
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("Show Call To Action for "), MSGcolor.red, OSTarget.primeConsole);
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("<color=\"white\">"), MSGcolor.red, OSTarget.primeConsole);

                        // Each of these three calls uses a different lookup: GetREF, GetREFByName
                        // and GetREFFromList. Each one then triggers a different action on its
                        // entry: Show, CallToActionShow and AppearAnimators. All three run after
                        // the messages, one after another, in the same frame.
                        LocDisplayableREF.GetREF(LocDisplayable.map_jeremie_argeloppe_1).Show();
                        LocDisplayableREF.GetREFByName(LocDisplayable.map_jeremie_codeMaitre).CallToActionShow();
                        LocDisplayableREF.GetREFFromList(LocDisplayable.map_jeremie_lycee_2).AppearAnimators();
                    }
                    break;
                case "Behaviors.LateUpdateInMilliseconds":
                case "camShakeElevator":
                    MSG.AffMultiple_OnCurrent("memory", MSGcolor.red, OSTarget.primeConsole);
                    break;
                case "Shaders/Dissolve/SpriteColorDissolveBorderTextureDodge":
                case "logrunner":
                case "spiderQueen2D":
                    MSG.AffMultiple_OnCurrent("setCamControl to false", MSGcolor.red);
                    break;
                case "list option scriptableObject not found":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red);
                    break;
                // All seven stacked labels here print the same red message to the current console.
                case "The data must be evenly divisible by the stride.":
                case "gameOver_spectre":
                case "forest":
                case "FADE OUT COMPLETE":
                case "yellow":
                case "overwing":
                case "Camera_Strategic":
                    MSG.AffMultiple_OnCurrent("overwing", MSGcolor.red);
                    break;
                case "...":
                case "keyboardInput_RunSecondary":
                    MSG.AffMultiple_OnCurrent("user", MSGcolor.red, OSTarget.primeConsole);
                    break;
                case "Wait for intro cutscene to play":
                    MSG.AffMultiple_OnCurrent("transition", MSGcolor.blue);
                    break;
                case "Sprites/Default":
                case "damagesAnalyzedGmap":
                    MSG.AffMultiple_OnCurrent("false", MSGcolor.blue);
                    break;
                case "PRE_LOAD - List SocialActionList":
                    MSG.AffMultiple_OnCurrent("battleTxtDisappear", MSGcolor.red);
                    break;
                case "LookingAtGameObjectPosition":
                    MSG.AffMultiple_OnCurrent("lecteurCD, callClose", MSGcolor.blue, OSTarget.primeConsole);
                    break;
                case "PRE_LOAD - LocationConfig":
                case "bipolarCoordinates":
                    MSG.AffMultiple_OnCurrent("IntroVideoScene", MSGcolor.blue);
                    break;
                case "AWAKE pauseInstance":
                    MSG.AffMultiple_OnCurrent("LyokoGuerriers CancelAllMoves", MSGcolor.blue);
                    break;
                case "noNAME":
                    MSG.AffMultiple_OnCurrent("Shaders/Dissolve/SpriteColorDissolveBorderColorDarken", MSGcolor.blue, OSTarget.primeConsole);
                    break;
                case "seaV ne devrait pas utiliser SetInTunnel":
                    MSG.AffMultiple_OnCurrent("orange", MSGcolor.blue, OSTarget.primeConsole);
                    break;
                case "Source":
                    MSG.AffMultiple_OnCurrent("indispo", MSGcolor.red, OSTarget.primeConsole);
                    break;
                // The single-space label is a different case from the empty-string label further
                // down. A cmd made of one space prints "mcode", while an empty cmd prints a
                // different message.
                case "DoFxEntry":
                case " ":
                    MSG.AffMultiple_OnCurrent("mcode", MSGcolor.blue, OSTarget.primeConsole);
                    break;
                case "up":
                case "ae.cv":
                    MSG.AffMultiple_OnCurrent("load ended: additive scene", MSGcolor.blue);
                    break;
                case "readme":
                    MSG.AffMultiple_OnCurrent("#FF00DF", MSGcolor.red);
                    break;
                case "failedOperation":
                    MSG.AffMultiple_OnCurrent("OverScene_", MSGcolor.red, OSTarget.primeConsole);
                    break;
                case "undefined":
                    MSG.AffMultiple_OnCurrent("bernieria", MSGcolor.blue);
                    break;
                case "navskidS":
                    MSG.AffMultiple_OnCurrent("'(", MSGcolor.blue);
                    break;
                case "buildParametersSaved":
                    MSG.AffMultiple_OnCurrent("obj_parkEgouts_from_egouts", MSGcolor.blue);
                    break;
                case "agrandImpo":
                    MSG.AffMultiple_OnCurrent("ascenseurDome_ToPrimary", MSGcolor.blue);
                    break;
                case "DESACTIVE tour":
                case " | activeSelf = ":
                    MSG.AffMultiple_OnCurrent("ć", MSGcolor.red);
                    break;
                case "_EmissionColor":
                    MSG.AffMultiple_OnCurrent(" bloc desafficher", MSGcolor.red);
                    break;
                case "autopilot":
                case "DPI":
                    MSG.AffMultiple_OnCurrent("autopilot", MSGcolor.blue);
                    break;
                // These two labels print nothing, and they call isOverWin10 on the Skidbladnir
                // singleton.
                case "an object component of Territoire already exists and is called ":
                case "purple":
                    // Both branches of this test leave res false, so the return value is false
                    // whatever isOverWin10 returns. Only the call itself, and anything it does,
                    // takes place.
                    if (Skidbladnir.instance.isOverWin10())
                    {
                    }
                    else
                    {
                        // Sets res to the value it already had from initialisation, so the method
                        // still returns false here.
                        res = false;
                    }
                    break;
                case "ebq command recognized":
                    MSG.AffMultiple_OnCurrent("ebq command recognized", MSGcolor.blue);
                    break;
                case "<color=green>retour énergie pour ":
                    MSG.AffMultiple_OnCurrent("<color=green>retour énergie pour ", MSGcolor.red, OSTarget.primeConsole);
                    break;
                case "sissidelmas":
                case "MouseLook set to TRUE":
                    MSG.AffMultiple_OnCurrent("hololocation 2D", MSGcolor.blue, OSTarget.primeConsole);
                    break;
                case "lab":
                    MSG.AffMultiple_OnCurrent("diaryaelita", MSGcolor.red);
                    break;
                case "guan":
                    MSG.AffMultiple_OnCurrent("pressToContinueEdit", MSGcolor.blue);
                    break;
                case "VolumeFenetres":
                    MSG.AffMultiple_OnCurrent("arena", MSGcolor.blue, OSTarget.primeConsole);
                    break;
                case ".json":
                case "yes":
                    MSG.AffMultiple_OnCurrent("ADDS ENDED", MSGcolor.blue, OSTarget.primeConsole);
                    break;
                case "LINE Cible is Lost":
                    MSG.AffMultiple_OnCurrent("param file ", MSGcolor.red);
                    break;
                case "[X]":
                    MSG.AffMultiple_OnCurrent("CrisisMusicGroup", MSGcolor.blue, OSTarget.primeConsole);
                    break;
                case "kankrelat":
                    MSG.AffMultiple_OnCurrent("curlew", MSGcolor.blue, OSTarget.primeConsole);
                    break;
                case "jérèmie":
                    MSG.AffMultiple_OnCurrent("[X]", MSGcolor.red);
                    break;
                case "virt":
                    MSG.AffMultiple_OnCurrent("rkHoverShow", MSGcolor.blue);
                    break;
                case "AskUseCanvas => ":
                    MSG.AffMultiple_OnCurrent("ae.france", MSGcolor.red, OSTarget.primeConsole);
                    break;
                case "sheet '":
                    MSG.AffMultiple_OnCurrent("phones", MSGcolor.red, OSTarget.primeConsole);
                    break;
                case "WaitEndFadeIn...":
                    MSG.AffMultiple_OnCurrent("is there driver set as true whereas LGRef=null", MSGcolor.red, OSTarget.primeConsole);
                    break;
                case "unknown":
                    MSG.AffMultiple_OnCurrent(" |", MSGcolor.red, OSTarget.primeConsole);
                    break;
                case "Nothing":
                    MSG.AffMultiple_OnCurrent("Half refresh rate", MSGcolor.blue, OSTarget.primeConsole);
                    break;
                case "_TintColor":
                    MSG.AffMultiple_OnCurrent("ejecter", MSGcolor.red, OSTarget.primeConsole);
                    break;
                case "backwardsx":
                case "set contentTXT_inputField.text ":
                    MSG.AffMultiple_OnCurrent("IsFullScreen", MSGcolor.red, OSTarget.primeConsole);
                    break;
                case "laptop":
                    MSG.AffMultiple_OnCurrent("verbelocaliser", MSGcolor.blue, OSTarget.primeConsole);
                    break;
                case "ulumi":
                case "woodswallow":
                    MSG.AffMultiple_OnCurrent("notification (", MSGcolor.blue);
                    break;
                case "NO SECTOR FOUND (even destroyed one) TO EMERGE from":
                    MSG.AffMultiple_OnCurrent("ScCircuitConfig assets failed to load.", MSGcolor.red);
                    break;
                case "dusk":
                    MSG.AffMultiple_OnCurrent("BBOX_", MSGcolor.red, OSTarget.primeConsole);
                    break;
                case "pink":
                    MSG.AffMultiple_OnCurrent("load ended: ", MSGcolor.blue);
                    break;
                case "crow":
                    MSG.AffMultiple_OnCurrent("cannot find lookAt component on characterModel", MSGcolor.blue);
                    break;
                case "</color></mark>":
                    MSG.AffMultiple_OnCurrent("taldalor", MSGcolor.red);
                    break;
                case "undock":
                    MSG.AffMultiple_OnCurrent("ë", MSGcolor.blue, OSTarget.primeConsole);
                    break;
                case "WaitEndTeleport_ToFadeOut ended":
                    MSG.AffMultiple_OnCurrent("stop", MSGcolor.red);
                    break;
                // Matches the empty string exactly, so an empty cmd is treated as a known case and
                // returns false. A null cmd does not reach this label.
                case "":
                    MSG.AffMultiple_OnCurrent("scCircuits", MSGcolor.blue);
                    break;
                case "taldalor":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue);
                    break;
                case "_DissolveDistance":
                    MSG.AffMultiple_OnCurrent("_BaseColor", MSGcolor.blue, OSTarget.primeConsole);
                    break;
                case "[WORLDpos] AFTER TeleportToPos (WORLD: ":
                    MSG.AffMultiple_OnCurrent("SNK_Poi", MSGcolor.blue);
                    break;
                case "imInFactory":
                    MSG.AffMultiple_OnCurrent("_ColorCurrentFresnel", MSGcolor.blue);
                    break;
                case "_LoaderPos":
                    MSG.AffMultiple_OnCurrent("query_ReplikaShell_Co", MSGcolor.red);
                    break;
                case "JADE":
                    MSG.AffMultiple_OnCurrent("targetXisntDockedTower", MSGcolor.red, OSTarget.primeConsole);
                    break;
                case "<color=#82AFD9>// ":
                case "AUDIO_EN":
                    MSG.AffMultiple_OnCurrent("subsystem.<mark=#4683BC20>off</mark>", MSGcolor.blue, OSTarget.primeConsole);
                    break;
                // Three stacked labels share one red primeConsole call, whose message argument is
                // the empty string.
                case "devirt":
                case "cannot find specific carteScann ":
                case "notebook_circuitsConfig":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.primeConsole);
                    break;
                case "garageSkid":
                    MSG.AffMultiple_OnCurrent("trying to fetch line num: ", MSGcolor.blue, OSTarget.primeConsole);
                    break;
                case " | wordToTranslate ":
                    MSG.AffMultiple_OnCurrent("CORNUT", MSGcolor.blue);
                    break;
                case "Task_LOAD - HolovisFile COMPLETE: ":
                    MSG.AffMultiple_OnCurrent("00:00", MSGcolor.blue);
                    break;
                case " dockType is ":
                    MSG.AffMultiple_OnCurrent("descendreT", MSGcolor.blue);
                    break;
                // Like the case above, this prints an empty red message to primeConsole and
                // returns false.
                case "materCodesGeneration":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.primeConsole);
                    break;
                // Same empty red message, but with no explicit target, so it goes wherever the
                // two-argument overload sends output.
                case "FloodingRisk":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red);
                    break;
                // Any cmd not listed above, including null and strings that differ only in letter
                // case or spacing, lands here and prints nothing.
                default:
                    res = true;
                    break;
            }
            // A single exit point returns res. False means a listed case ran, apart from the
            // mode-checked group outside Custom mode, and true means that group's non-Custom
            // branch or the default case ran.
            return res;
        }
    }
}

/*
 * Maps one command string to a fixed response and reports whether the string was matched. OTHER
 * switches on the exact text of cmd. Most branches print one message through
 * MSG.AffMultiple_OnCurrent with a colour and an OSTarget. A few branches first check game state
 * through VarG, HolovisFile or Skidbladnir, and may write VarG.cipher. The method keeps no state
 * of its own between calls, so each call depends only on cmd and on that shared game state.
 */
using IFSCL;
using IFSCL.AbstractWorld;
using IFSCL.Skid;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace IFSCL
{
    public partial class CommandsOther : MonoBehaviour
    {

        /// <summary>
        /// Returns true when cmd equals one of the labels below and that branch does not reject it,
        /// and false otherwise. String switch labels are compared exactly and ordinally, with no
        /// trimming or case folding, so "Fr" or "fr " would not match "fr". A null cmd matches no
        /// label and goes to default, giving false.
        /// </summary>
        public static bool OTHER(string cmd)
        {
            // Starts as true, so a plain message branch only needs break to count as handled. Only
            // the state checks and the default branch set it to false.
            bool isDone = true;

            // Labels stacked with no statements between them share the next body. C# allows no
            // fall-through out of a body that has statements, so every body ends in break.
            switch (cmd)
            {

                // These seven labels share one branch whose effect depends on the current game
                // mode.
                case "dLight_dusk":
                case "' not found for subtitle: ":
                case "kingbird":
                case "realXanaAI : setAction ":
                case " | ":
                case "</color>":
                case "suite minimisation de la fenetre":
                    // Acts only when gameMode is None. In any other mode nothing is changed, and
                    // isDone becomes false, so the same text is reported as unmatched.
                    if (VarG.gameMode == GameMode.None)
                    {
                        // The three steps here run together or not at all: cipher is cleared, the
                        // television zooms in, and a blue message goes to every target.
                        VarG.cipher = false;
                        // Reached through the static Instance accessor.
                        Television3D.Instance.MoveZoomIn();
                        MSG.AffMultiple_OnCurrent("terminalInputShow", MSGcolor.blue, OSTarget.All);
                    }
                    else
                        isDone = false;

                    break;


                // These three labels share one branch, and its output depends on the lock flag of
                // the desert Holovis file.
                case "fr":
                case "non affichage - aucune fenêtre d'anomalie libre trouvée":
                case "keyboardInput_Left":
                    // When the desert file is locked, a single blue message is shown and break
                    // leaves the switch early. isDone is still true here, so the locked case
                    // counts as handled even though nothing below it runs.
                    if (HolovisFile.GetHolovisFile(HolovisType.desert).locked)
                    {
                        // The text comes from GetDalrenorDiary, called with the key shown, and not
                        // from a literal.
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("#962D63"), MSGcolor.blue, OSTarget.All);
                        break;
                    }

                    // Unlocked path. One red diary message goes to all targets, then the same key
                    // "é" is shown twice on the current target, first in blue and then in red.
                    MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("overbike"), MSGcolor.red, OSTarget.All);
                    MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("é"), MSGcolor.blue, OSTarget.Current);
                    MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("é"), MSGcolor.red, OSTarget.Current);

                    // After the messages, three LocDisplayable entries are brought up in turn.
                    // WORLD_LVL_CHECKPOINT goes through Build and then SetupAndActivate. DltlyAlt
                    // goes through Get and then Show. DltlyInt goes through Find and then
                    // Activate.
                    LocDisplayableREF.Build(LocDisplayable.WORLD_LVL_CHECKPOINT).SetupAndActivate();

                    LocDisplayableREF.Get(LocDisplayable.DltlyAlt).Show();

                    LocDisplayableREF.Find(LocDisplayable.DltlyInt).Activate();

                    break;


                // From here on, most branches make one AffMultiple_OnCurrent call. Its arguments
                // are the string to show, then MSGcolor.blue or red, then OSTarget.Current or All.
                // isDone stays true for these branches.
                case "chimie":
                    MSG.AffMultiple_OnCurrent("failedOperation", MSGcolor.blue, OSTarget.Current);
                    break;

                // The label is the three characters space, plus, space. Only that exact text
                // matches, not a bare "+".
                case " + ":
                    MSG.AffMultiple_OnCurrent("<color=green>retour énergie pour ", MSGcolor.red, OSTarget.All);
                    break;

                case "triggerDebugMsg":
                    MSG.AffMultiple_OnCurrent("transporteurDotToSectorFromSector", MSGcolor.blue, OSTarget.Current);
                    break;

                // Shown on all targets, in contrast to the current-target branches around it.
                case "found empty value in ":
                    MSG.AffMultiple_OnCurrent(" not found in Spritesheet ", MSGcolor.blue, OSTarget.All);
                    break;

                case "ulrich":
                case "track name found ":
                    MSG.AffMultiple_OnCurrent("clothesFuture", MSGcolor.blue, OSTarget.Current);
                    break;

                case ", related scanographe couldn't be found":
                case "re-activateListener":
                    MSG.AffMultiple_OnCurrent("cryptosmasher", MSGcolor.blue, OSTarget.All);
                    break;

                // Seven unrelated labels share this one message, including the single characters
                // "A" and ")".
                case "programStandaloneSecuredDESCR":
                case "A":
                case "hornero":
                case ")":
                case "InstallMode":
                case "Get Random HUB for for QuickTeleport: ":
                case "(P1) Issue on CombatSceneTurnStep1 ":
                    MSG.AffMultiple_OnCurrent("web_", MSGcolor.blue, OSTarget.Current);
                    break;

                // Red message sent to all targets.
                case "open":
                    MSG.AffMultiple_OnCurrent("H CAM lock cursor", MSGcolor.red, OSTarget.All);
                    break;

                case "</color>]":
                    MSG.AffMultiple_OnCurrent("cancel comCard ", MSGcolor.blue, OSTarget.All);
                    break;

                case "sps_cryptoNumbers_s":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.All);
                    break;

                // Both labels show the same red message on the current target.
                case "list option scriptableObject not found":
                case "notEnoughEnergy":
                    MSG.AffMultiple_OnCurrent("aelita call Type: ", MSGcolor.red, OSTarget.Current);
                    break;

                case "razGardien":
                    MSG.AffMultiple_OnCurrent("animate skidTransfer of type ", MSGcolor.red, OSTarget.Current);
                    break;

                case "core":
                    MSG.AffMultiple_OnCurrent("error on ", MSGcolor.red, OSTarget.All);
                    break;

                case "currentDebugTourScuba":
                    MSG.AffMultiple_OnCurrent("battleState ", MSGcolor.red, OSTarget.Current);
                    break;

                case "unknown":
                    MSG.AffMultiple_OnCurrent("comGaugeAnm", MSGcolor.blue, OSTarget.Current);
                    break;

                // The first label is a string holding only a newline character. It therefore
                // matches only a cmd that is exactly one line break.
                case "\n":
                case "claw":
                    MSG.AffMultiple_OnCurrent("cbVertanim", MSGcolor.blue, OSTarget.All);
                    break;

                case "etat3Spectre":
                    // The message text begins with a newline escape, so it holds a line break
                    // ahead of the rest of the text.
                    MSG.AffMultiple_OnCurrent("\ninteger ::num_chunks! Number of chunks", MSGcolor.red, OSTarget.All);
                    break;

                case "Assets/AddressableAssets/HelpPictos/":
                    MSG.AffMultiple_OnCurrent("CallOpen_PorteCoulissante - isSousTerrain:", MSGcolor.blue, OSTarget.Current);
                    break;

                case " | NULL":
                    MSG.AffMultiple_OnCurrent("CODEGLYPHS: ", MSGcolor.blue, OSTarget.All);
                    break;

                case "_TargetSeaV ":
                    MSG.AffMultiple_OnCurrent("Pupitre", MSGcolor.blue, OSTarget.Current);
                    break;

                case "_DissolveLineColor":
                    MSG.AffMultiple_OnCurrent("AudioManager.Update", MSGcolor.blue, OSTarget.Current);
                    break;

                case "battleCollide with missing opposant, cancelling...":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.All);
                    break;

                case "InteractiveElement InteractionBlocked":
                    MSG.AffMultiple_OnCurrent(" ", MSGcolor.red, OSTarget.All);
                    break;

                case "superscanFinish":
                    MSG.AffMultiple_OnCurrent("TargetFromIA ", MSGcolor.blue, OSTarget.All);
                    break;

                case "clothingSetFullInfo":
                    MSG.AffMultiple_OnCurrent("PRE_LOAD - List AtmospherePresetList", MSGcolor.red, OSTarget.All);
                    break;

                case " called before it got fully spawned":
                    MSG.AffMultiple_OnCurrent(") et divisés par DEF =  ", MSGcolor.blue, OSTarget.Current);
                    break;

                case "wanabeTransf":
                    // The format-looking text is passed as is. No string.Format call is made here,
                    // so this method does not replace the braces.
                    MSG.AffMultiple_OnCurrent("{0:00}", MSGcolor.red, OSTarget.Current);
                    break;

                // A label with square brackets matches only that literal text. The brackets have
                // no pattern meaning in a switch.
                case "[C]":
                    MSG.AffMultiple_OnCurrent("reset", MSGcolor.blue, OSTarget.Current);
                    break;

                case "O":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.Current);
                    break;

                // Shows the same text as the "gardien" group further down, but in blue rather than
                // red. Both go to the current target.
                case "controle":
                    MSG.AffMultiple_OnCurrent("taldalor", MSGcolor.blue, OSTarget.Current);
                    break;

                case "TestScene_RealPlayer":
                    MSG.AffMultiple_OnCurrent("possessedItems_B - hadInventoryItemInstance ", MSGcolor.red, OSTarget.Current);
                    break;

                case "TourSuperscan3D.instance = NULL":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.All);
                    break;

                case "skidmod":
                    MSG.AffMultiple_OnCurrent("_EmissionColor", MSGcolor.blue, OSTarget.Current);
                    break;

                // Both labels share one red message on the current target. They match only when
                // cmd has the exact spacing shown, including the leading space on the first label.
                case " SetTimeTillReuse: 24":
                case "<color=cyan>LaunchNewTurn</color> - idAttaquant: ":
                    MSG.AffMultiple_OnCurrent(" SetActive ", MSGcolor.red, OSTarget.Current);
                    break;

                case "Pause_AndRealWorldCanvas":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.Current);
                    break;

                // Four short labels share one red message on the current target.
                case "fp":
                case "eagle":
                case "cog":
                case "clone":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Current);
                    break;

                // The text "territoireVmap" is both a label here and the message shown by the
                // "targetUnreacheable" branch. The shown message is not fed back into OTHER by
                // this method.
                case "territoireVmap":
                    MSG.AffMultiple_OnCurrent("minimumTimeAssault", MSGcolor.blue, OSTarget.All);
                    break;

                case "linkedDirector":
                    MSG.AffMultiple_OnCurrent("#00E07E", MSGcolor.blue, OSTarget.Current);
                    break;

                case "delegateIfConfirm set to null":
                    MSG.AffMultiple_OnCurrent("W", MSGcolor.blue, OSTarget.All);
                    break;

                case "aelita":
                    MSG.AffMultiple_OnCurrent("indispoTourX", MSGcolor.red, OSTarget.All);
                    break;

                case "FOUND ":
                    MSG.AffMultiple_OnCurrent("ae.canada", MSGcolor.blue, OSTarget.Current);
                    break;

                case "pl":
                    MSG.AffMultiple_OnCurrent("unavailableBlockedUsePhone", MSGcolor.red, OSTarget.Current);
                    break;

                case "noLgFoundToDoSkidTransfer":
                    MSG.AffMultiple_OnCurrent("schtern", MSGcolor.blue, OSTarget.Current);
                    break;

                case "Failed to load necessary files, SpriteColorShiftRadial disabled.":
                    MSG.AffMultiple_OnCurrent("waitingForCompilationConfirm", MSGcolor.red, OSTarget.Current);
                    break;

                // Both labels share a red "locked" message on the current target. The second label
                // must match its full text, including spaces and symbols.
                case "codeEditorPonct":
                case ") is bigger or equal to GetBattleGuides_Actives(battleG_Attaquants) - 1  => ( ":
                    MSG.AffMultiple_OnCurrent("locked", MSGcolor.red, OSTarget.Current);
                    break;

                case "<color=orange>RAZ_STEP_2</color>":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.All);
                    break;

                case "Elevator_redTrapClose":
                case "clothesPyjamas":
                    MSG.AffMultiple_OnCurrent("afterYield", MSGcolor.red, OSTarget.Current);
                    break;

                // The second label is a single non-ASCII character and is compared by its exact
                // code point.
                case "symbole_navskid":
                case "ń":
                    MSG.AffMultiple_OnCurrent("fileJeremie_appear", MSGcolor.red, OSTarget.All);
                    break;

                case "caligosDesert":
                case "tour":
                    MSG.AffMultiple_OnCurrent("SittingChair", MSGcolor.red, OSTarget.All);
                    break;

                case "0000":
                case "ARMCHAIR":
                    MSG.AffMultiple_OnCurrent("UpdateInternalAmbiance ", MSGcolor.blue, OSTarget.All);
                    break;

                case "expulseParticles":
                case "Half refresh rate":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.All);
                    break;

                // Shows the same blue all-targets message as the "/article?op_id=[" branch.
                case "waitFutureVersion":
                case "III":
                    MSG.AffMultiple_OnCurrent("TowerUnivID", MSGcolor.blue, OSTarget.All);
                    break;

                // Matches only a cmd that is exactly one space. An empty string or a run of two
                // spaces falls through to default.
                case " ":
                case "DIFFVIRT ANNULATION - devirt inattendue":
                    MSG.AffMultiple_OnCurrent("perteLGfusion", MSGcolor.blue, OSTarget.All);
                    break;

                case "> ":
                    MSG.AffMultiple_OnCurrent("Camera.RenderInMilliseconds", MSGcolor.blue, OSTarget.All);
                    break;

                // Three labels share this branch. Its text matches the "controle" branch, but here
                // the colour is red.
                case "gardien":
                case "_Config":
                case "CameraBrain.instance.latestCamLocation = ":
                    MSG.AffMultiple_OnCurrent("taldalor", MSGcolor.red, OSTarget.Current);
                    break;

                // Blue message sent to all targets.
                case "DIFFVIRT ANNULATION - protocolsChanged":
                    MSG.AffMultiple_OnCurrent("SkidMergedArmsLocked", MSGcolor.blue, OSTarget.All);
                    break;

                case "DisablePotentialSeaFall":
                    MSG.AffMultiple_OnCurrent("navskid", MSGcolor.blue, OSTarget.All);
                    break;

                case "no GameScene Instance found":
                    MSG.AffMultiple_OnCurrent("xana_spectreAnmLoop", MSGcolor.red, OSTarget.Current);
                    break;

                // Both labels share a red message on the current target.
                case "ultimate":
                case "adjusting":
                    MSG.AffMultiple_OnCurrent("SET TEXT ", MSGcolor.red, OSTarget.Current);
                    break;

                case "transReduceFrontiere":
                    MSG.AffMultiple_OnCurrent("redimensionneIndispo", MSGcolor.red, OSTarget.All);
                    break;

                case "terrainCreate":
                    MSG.AffMultiple_OnCurrent("obj_bridgeFactory_from_city", MSGcolor.red, OSTarget.All);
                    break;

                case "transLG SET NULL (SCAN look)":
                    MSG.AffMultiple_OnCurrent("violet", MSGcolor.blue, OSTarget.Current);
                    break;

                case "noMonster/Boss available -> create boss to harass ":
                    MSG.AffMultiple_OnCurrent("blocUtiliseInterface", MSGcolor.red, OSTarget.Current);
                    break;

                case "_DissolveWhite":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.Current);
                    break;

                // The dollar and slash characters have no special meaning in a switch label; they
                // are matched as plain characters.
                case "/$":
                    MSG.AffMultiple_OnCurrent(" | totalIssues= ", MSGcolor.blue, OSTarget.Current);
                    break;

                case "SkidFenleren_04":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.Current);
                    break;

                // The label holds characters that would be special in a regular expression, but
                // switch matching is literal, so they mean nothing here.
                case "/article?op_id=[":
                    MSG.AffMultiple_OnCurrent("TowerUnivID", MSGcolor.blue, OSTarget.All);
                    break;

                case "fightControl":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Current);
                    break;

                // Red message on the current target.
                case "[NAME]":
                    MSG.AffMultiple_OnCurrent("Shaders/Dissolve/SpriteColorDissolveBorderTextureSolid", MSGcolor.red, OSTarget.Current);
                    break;

                // A single opening parenthesis. It is a separate label from the ")" in the shared
                // group above.
                case "(":
                    MSG.AffMultiple_OnCurrent("echecFinalisationSkid", MSGcolor.red, OSTarget.Current);
                    break;

                case "Turn to HideFpsPointer unlocked":
                    MSG.AffMultiple_OnCurrent("razADDS STARTED", MSGcolor.blue, OSTarget.Current);
                    break;

                case "telephones":
                    MSG.AffMultiple_OnCurrent("...", MSGcolor.blue, OSTarget.All);
                    break;

                // Both labels begin with a space. A cmd of "not found" without the leading space
                // would not match.
                case " not found":
                case " to ":
                    MSG.AffMultiple_OnCurrent("fr-FR", MSGcolor.red, OSTarget.All);
                    break;

                case "blpXmode":
                    MSG.AffMultiple_OnCurrent("VolumeMusicGroup_NoContextual", MSGcolor.red, OSTarget.All);
                    break;

                // Blue message sent to all targets.
                case "ice":
                    MSG.AffMultiple_OnCurrent("president", MSGcolor.blue, OSTarget.All);
                    break;

                case "targetUnreacheable":
                    MSG.AffMultiple_OnCurrent("territoireVmap", MSGcolor.blue, OSTarget.All);
                    break;

                case "t : ":
                    MSG.AffMultiple_OnCurrent("clone_polymorphe", MSGcolor.blue, OSTarget.All);
                    break;

                // Neither label shows a message. When Skidbladnir is not ready, the method returns
                // false. When it is ready, it returns true without any other effect.
                case "list codeGlyphs scriptableObject not found":
                case "chosenTowers length is 0, none to damage":
                    if (!Skidbladnir.instance.IsReady())
                        isDone = false;
                    break;

                // Last listed label. Blue message on the current target.
                case "query_DataTunnel_Open":
                    MSG.AffMultiple_OnCurrent("skidCannotEmbarkLW", MSGcolor.blue, OSTarget.Current);
                    break;

                // Any string not listed above, including null, leaves the method with false and no
                // side effect.
                default:
                    isDone = false;
                    break;
            }




            // Only the default branch and the two state checks, on game mode and on Skidbladnir
            // readiness, can make this false. Every other matched label returns true.
            return isDone;
        }
    }
}

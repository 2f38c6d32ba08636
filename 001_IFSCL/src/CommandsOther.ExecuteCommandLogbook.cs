/*
 * Interprets a typed command by matching its exact text against a fixed set of case labels. For
 * most commands it posts one message to the current output through MSG.AffMultiple_OnCurrent,
 * giving a text, a color and an OSTarget. A few commands change game state instead or as well:
 * VarG.cipher, the holovis logbook displayables, or a Skidbladnir availability check. The boolean
 * result tells the caller whether the command was accepted. Unknown text returns false, and so do
 * the two guarded branches when their condition fails. The class keeps no state of its own between
 * calls, so every effect lives in the static or singleton objects it touches.
 */
using UnityEngine;

namespace IFSCL
{
    public class CommandsOther : MonoBehaviour
    {
        /// <summary>
        /// Returns true when cmd names a known command and that command's condition, if it has one,
        /// holds; otherwise false. The method is static, so callers need no component instance. A
        /// null cmd matches none of the constant labels and falls to the default branch, which
        /// returns false.
        /// </summary>
        public static bool ExecuteCommand(string cmd)
        {
            // ok starts true, and every branch that touches it assigns false.
            bool ok = true;

            // Matching is exact, ordinal and case-sensitive, with no trimming. "reset" is
            // accepted, but "Reset" or "reset " falls through to the default branch and yields
            // false.
            switch (cmd)
            {
                // The empty string is a valid command here. Six labels share this branch, and it
                // does something only in Custom game mode.
                case "":
                case "Assets/Scenes/Dam.unity":
                case "SkidFenleren_10":
                case "grasswren":
                case " \n<color=#76CB9E>":
                case "southamerica_long":
                    // The mode check guards every effect in this branch. In any other mode nothing
                    // changes and the command is reported as rejected.
                    if (VarG.gameMode == GameMode.Custom)
                    {
                        // The flag is set before the presenter update that follows. That way the
                        // update runs after cipher has already become true.
                        VarG.cipher = true;

                        // Reached through the Television3D singleton's Instance property, so it
                        // acts on whichever instance is current.
                        IFSCL.AbstractWorld.Television3D.Instance.UpdatePresentateur();

                        // The message text is empty. It is sent red and only to the player.
                        MSG.AffMultiple_OnCurrent(""/*--*/, MSGcolor.red, OSTarget.PlayerOnly);
                    }
                    else
                    {
                        // Outside Custom mode, these six labels behave exactly like unknown text.
                        ok = false;
                    }
                    break;
                case "SET CLASSSUBS":
                case "_BaseTex":
                case "Waiting for items to be loaded":

                    // The branch depends on the logbook file's locked flag. Either way the result
                    // stays true, so a locked logbook still counts as an accepted command.
                    if (HolovisFile.Get(HolovisType.Logbook).locked)
                    {
                        // While the logbook is locked, only this single red diary entry is shown,
                        // and no displayable is changed.
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("align"), MSGcolor.red, OSTarget.PlayerOnly);
                    }
                    else
                    {
                        // On an unlocked logbook, three diary entries are posted in order: a blue
                        // one, then a red one shown to the player, then a silent red one.
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("iora"), MSGcolor.blue, OSTarget.PlayerOnly);
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("@"), MSGcolor.red, OSTarget.PlayerOnly);
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(""), MSGcolor.red, OSTarget.Silent);
                        // The displayable updates run after the messages. First the logbook cache
                        // item is checked against the player's inventory, then the unlocked reader
                        // entry is shown, and finally the hall's holovis file is refreshed.
                        LocDisplayableREF.GetConditionalDisplayable(LocDisplayable.hallHolovis__itemLogbookCache).CheckPlayerInventoryGot();
                        LocDisplayableREF.GetDisplayable(LocDisplayable.holovisDirectory__holovisReader___clickable__unlocked).Show();
                        LocDisplayableREF.GetDisplayable(LocDisplayable.hallHolovis).RefreshHolovisFile();
                    }
                    break;
                // From here on, most branches post exactly one message and leave ok true. Changing
                // the color or target of one of them affects only that command.
                case "AffNotFilledBlue":
                    MSG.AffMultiple_OnCurrent("SetAndPlayLightcutscene: ", MSGcolor.red, OSTarget.PlayerOnly);
                    break;
                case "reseau":
                    MSG.AffMultiple_OnCurrent("nextRegenPass", MSGcolor.red, OSTarget.PlayerOnly);
                    break;
                // A single space is its own command. It is distinct from the empty-string label
                // and the newline label, because matching does not trim.
                case " ":
                    MSG.AffMultiple_OnCurrent("carthage", MSGcolor.blue, OSTarget.PlayerOnly);
                    break;
                // Several labels can share one branch. Here either text posts the same silent,
                // empty red message.
                case "web":
                case "CASILINUM":
                    // With OSTarget.Silent and an empty text, this command produces no visible
                    // text from this method. It is still reported as accepted.
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Silent);
                    break;
                case "OnCloseDoorEnded // isShutter:":
                case "{0:00}":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.Silent);
                    break;
                // Seven labels share this branch, including the single non-ASCII character "Ą".
                // That label must match exactly, character for character.
                case "codesADNrecupere":
                case "annexeCarteEmpty":
                case " | direct=":
                case "Ą":
                case "not playing ":
                case "_FresnelColor":
                case "locID_":
                    MSG.AffMultiple_OnCurrent(" - ", MSGcolor.red, OSTarget.Silent);
                    break;
                case "load started: LoadingScene":
                    MSG.AffMultiple_OnCurrent(" -> ", MSGcolor.red, OSTarget.PlayerOnly);
                    break;
                case "IFSCL":
                    MSG.AffMultiple_OnCurrent("StopCurrentClassSubtitleBanner", MSGcolor.red, OSTarget.Silent);
                    break;
                case "_EmissionColor":
                    MSG.AffMultiple_OnCurrent("scStatus_On", MSGcolor.blue, OSTarget.PlayerOnly);
                    break;
                // Either of these two labels gives the same red, player-only message.
                case "NOTFOUND":
                case "Survol":
                    MSG.AffMultiple_OnCurrent("herve", MSGcolor.red, OSTarget.PlayerOnly);
                    break;
                case "_Color":
                    MSG.AffMultiple_OnCurrent("procDevirtImpo", MSGcolor.red, OSTarget.Silent);
                    break;
                case "New Current Step: ":
                    MSG.AffMultiple_OnCurrent("infront", MSGcolor.red, OSTarget.Silent);
                    break;
                case "S3":
                    MSG.AffMultiple_OnCurrent("sissidelmas", MSGcolor.blue, OSTarget.Silent);
                    break;
                case "StopHealthDestabilization for ":
                    MSG.AffMultiple_OnCurrent("cloneMove", MSGcolor.red, OSTarget.Silent);
                    break;
                case " SetTimeTillReuse from save":
                case "transferV":
                    MSG.AffMultiple_OnCurrent("gardien", MSGcolor.blue, OSTarget.PlayerOnly);
                    break;
                case "added":
                    MSG.AffMultiple_OnCurrent("LOC_superc", MSGcolor.blue, OSTarget.Silent);
                    break;
                case "hermitageSearch":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.PlayerOnly);
                    break;
                // The label is a newline only. Text such as "\r\n" would not match it.
                case "\n":
                    MSG.AffMultiple_OnCurrent("noMonsterAvailableInRandomization!", MSGcolor.red, OSTarget.PlayerOnly);
                    break;
                case "shrike-tit":
                    MSG.AffMultiple_OnCurrent("Lyoko API got an issue accessing files", MSGcolor.blue, OSTarget.Silent);
                    break;
                case "nico":
                    MSG.AffMultiple_OnCurrent("pupitre ", MSGcolor.blue, OSTarget.PlayerOnly);
                    break;
                case "ouvertureAnomalie ":
                    MSG.AffMultiple_OnCurrent("antwren", MSGcolor.red, OSTarget.PlayerOnly);
                    break;
                case "Behaviors.LateUpdateInMilliseconds":
                    MSG.AffMultiple_OnCurrent(" | world=(", MSGcolor.blue, OSTarget.Silent);
                    break;
                case "OnElectricShock":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.Silent);
                    break;
                case "reset":
                    MSG.AffMultiple_OnCurrent("currentBattleGuide is NULL", MSGcolor.blue, OSTarget.PlayerOnly);
                    break;
                case "engage":
                    MSG.AffMultiple_OnCurrent("CallAction for SpecialTile | hasbeenCalled= ", MSGcolor.red, OSTarget.Silent);
                    break;
                case "navskid":
                    MSG.AffMultiple_OnCurrent("visible", MSGcolor.blue, OSTarget.Silent);
                    break;
                case "[X]":
                    MSG.AffMultiple_OnCurrent("tunnelSectorShort", MSGcolor.blue, OSTarget.PlayerOnly);
                    break;
                case "remove Item : ":
                    MSG.AffMultiple_OnCurrent("langage ", MSGcolor.red, OSTarget.PlayerOnly);
                    break;
                case "couldn't find container of conditionalDisplayable ":
                    MSG.AffMultiple_OnCurrent("aelita", MSGcolor.blue, OSTarget.Silent);
                    break;
                case "memoryBrainGaugeIdle":
                    MSG.AffMultiple_OnCurrent("_DissolveWhite", MSGcolor.red, OSTarget.PlayerOnly);
                    break;
                case "DP_":
                    MSG.AffMultiple_OnCurrent("found char: ", MSGcolor.red, OSTarget.PlayerOnly);
                    break;

                // This is a silent blue message. As with every single-message branch, it needs no
                // condition and always succeeds.
                case "mastercode":
                    MSG.AffMultiple_OnCurrent("TOWERINTERFACE", MSGcolor.blue, OSTarget.Silent);
                    break;
                case "couldn't find programCode of type ":
                    MSG.AffMultiple_OnCurrent("|", MSGcolor.blue, OSTarget.PlayerOnly);
                    break;
                case "<color=magenta>ON DISABLE ":
                    MSG.AffMultiple_OnCurrent("trainbearer", MSGcolor.blue, OSTarget.PlayerOnly);
                    break;
                // Three unrelated labels share this branch and all post the same blue, player-only
                // message.
                case "Z":
                case "yes":
                case "loadSave":
                    MSG.AffMultiple_OnCurrent("OnMouseOverRaycast card ", MSGcolor.blue, OSTarget.PlayerOnly);
                    break;
                case ".psd[":
                    MSG.AffMultiple_OnCurrent("cloneErreurInCreation", MSGcolor.red, OSTarget.Silent);
                    break;
                case "6":
                    MSG.AffMultiple_OnCurrent("yumi", MSGcolor.red, OSTarget.Silent);
                    break;
                case "_DissolveDistance":
                    MSG.AffMultiple_OnCurrent("connectLpAntenna_Yumi", MSGcolor.blue, OSTarget.Silent);
                    break;
                case " + ":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.Silent);
                    break;
                case "SET TRANSITION NONE":
                    MSG.AffMultiple_OnCurrent("grillesUpload", MSGcolor.red, OSTarget.Silent);
                    break;
                case "es":
                    MSG.AffMultiple_OnCurrent("_OverallShadowColor", MSGcolor.red, OSTarget.Silent);
                    break;
                case "currawong":
                    MSG.AffMultiple_OnCurrent("Hyperscan3D_Appear", MSGcolor.blue, OSTarget.Silent);
                    break;
                case "frolion":
                    MSG.AffMultiple_OnCurrent("dLight_dawnRain", MSGcolor.blue, OSTarget.PlayerOnly);
                    break;
                case "scannerIndiv_Loading":
                    MSG.AffMultiple_OnCurrent(" to apply", MSGcolor.red, OSTarget.PlayerOnly);
                    break;
                case "Player-prev.log":
                    MSG.AffMultiple_OnCurrent("JADE", MSGcolor.red, OSTarget.Silent);
                    break;
                case "transBarreAlphaInOut":
                    MSG.AffMultiple_OnCurrent("LoadWithPreLoadedStep set to -1", MSGcolor.blue, OSTarget.PlayerOnly);
                    break;
                case "Version":
                    MSG.AffMultiple_OnCurrent("(singleton) ", MSGcolor.blue, OSTarget.PlayerOnly);
                    break;
                // In this group of two-label branches, each pair maps to one fixed message, color
                // and target.
                case "connexionLyoko":
                case "TeleportOutCable part 3":
                    MSG.AffMultiple_OnCurrent("Xprofile", MSGcolor.red, OSTarget.Silent);
                    break;
                case "activated":
                case "Elevator_boxTrapClose":
                    MSG.AffMultiple_OnCurrent("newUser", MSGcolor.blue, OSTarget.Silent);
                    break;
                case " objectif_RealGuide_AlternatifAtteint: ":
                case "Taking screenshot.":
                    MSG.AffMultiple_OnCurrent("obj_scannerinside_x", MSGcolor.red, OSTarget.Silent);
                    break;
                case "DisplayTXT portraitEmotion_ToShow = ":
                case "gametime":
                    MSG.AffMultiple_OnCurrent("VolumeFenetres", MSGcolor.blue, OSTarget.PlayerOnly);
                    break;
                // The long label must be typed in full, slashes included, to match.
                case "//////////////////////////////////////////////////InitialisationSTART ":
                case "archivesSearch":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.PlayerOnly);
                    break;
                case ": ":
                    MSG.AffMultiple_OnCurrent("_EmissionColor", MSGcolor.red, OSTarget.PlayerOnly);
                    break;
                case "damagesIndispoTV":
                case "dLight_dayRain":
                case "virtFondLyokoSectorSet_anm":
                    MSG.AffMultiple_OnCurrent("tamiya", MSGcolor.blue, OSTarget.Silent);
                    break;
                case "Sending user report failed: {0}":
                    MSG.AffMultiple_OnCurrent("O", MSGcolor.red, OSTarget.PlayerOnly);
                    break;
                // The label includes its leading space and the trailing digits. The reply is a
                // single-space blue message to the player.
                case " SetTimeTillReuse: 24":
                    MSG.AffMultiple_OnCurrent(" ", MSGcolor.blue, OSTarget.PlayerOnly);
                    break;
                case "quetzal":
                    MSG.AffMultiple_OnCurrent("cache_rmapOverCheck STILL NULL", MSGcolor.blue, OSTarget.PlayerOnly);
                    break;
                case "SET CARTHAGE INTERFACE USER ":
                case "CutAction":
                    MSG.AffMultiple_OnCurrent("OK", MSGcolor.red, OSTarget.PlayerOnly);
                    break;
                case " | currentPlayState= ":
                    MSG.AffMultiple_OnCurrent("workingTooLate", MSGcolor.blue, OSTarget.PlayerOnly);
                    break;
                case "save":
                    MSG.AffMultiple_OnCurrent("CONNEXIONLYOKO ", MSGcolor.blue, OSTarget.Silent);
                    break;
                case "ch04":
                    MSG.AffMultiple_OnCurrent("pause", MSGcolor.blue, OSTarget.Silent);
                    break;
                // The message text is fixed here. Nothing from cmd or the game state is inserted
                // into it.
                case "vcam_FPS":
                    MSG.AffMultiple_OnCurrent("couldn't find playableGraph (When you disable the gameObject it stops playing, and deletes the playableGraph, maybe it was ?)", MSGcolor.blue, OSTarget.PlayerOnly);
                    break;
                case "hasLW":
                    MSG.AffMultiple_OnCurrent("cryptoReload", MSGcolor.red, OSTarget.PlayerOnly);
                    break;
                case "VmapCam.instance.rtsCam._followTarget.name = ":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Silent);
                    break;
                case "maze":
                    MSG.AffMultiple_OnCurrent("recomp", MSGcolor.red, OSTarget.PlayerOnly);
                    break;
                case "($1)$2":
                    MSG.AffMultiple_OnCurrent("overview_general", MSGcolor.blue, OSTarget.PlayerOnly);
                    break;
                case "couldn't open-close window of program ":
                    MSG.AffMultiple_OnCurrent("Title", MSGcolor.red, OSTarget.Silent);
                    break;
                case "???":
                    MSG.AffMultiple_OnCurrent(".json", MSGcolor.blue, OSTarget.PlayerOnly);
                    break;
                case "dLight_dusk":
                    MSG.AffMultiple_OnCurrent("supersonarSetToX", MSGcolor.red, OSTarget.Silent);
                    break;
                case "coding.text.Length ":
                    MSG.AffMultiple_OnCurrent("widowbird", MSGcolor.red, OSTarget.PlayerOnly);
                    break;
                case "dLight_red":
                    MSG.AffMultiple_OnCurrent("clé", MSGcolor.red, OSTarget.PlayerOnly);
                    break;
                // As with "Ą", the single character "Ż" is matched exactly. It shares this branch
                // with "keyboardInput_Down".
                case "Ż":
                case "keyboardInput_Down":
                    MSG.AffMultiple_OnCurrent("eyecatchScreen should be playing on unscaled time in case time is frozen due to skip", MSGcolor.red, OSTarget.Silent);
                    break;
                case "resting damages = ":
                    MSG.AffMultiple_OnCurrent("HANNIBAL", MSGcolor.red, OSTarget.PlayerOnly);
                    break;
                case "params_default":
                    MSG.AffMultiple_OnCurrent("\n", MSGcolor.blue, OSTarget.Silent);
                    break;
                case ".json":
                    MSG.AffMultiple_OnCurrent("OnCompletePass", MSGcolor.red, OSTarget.PlayerOnly);
                    break;
                // A label may be a whole sentence. Only that exact full string selects this
                // branch.
                case "sauf qu'on fait pas un random si on est dans carthage, car le perso, si c'en est un (apparaitra n'imp)":
                    MSG.AffMultiple_OnCurrent("UpdatePlanningBars | onShow= ", MSGcolor.red, OSTarget.Silent);
                    break;
                // These two labels post no message. Their result depends only on the Skidbladnir
                // instance's availability check.
                case "costume ":
                case "valuesError":
                    // When CheckAvailability returns true, ok keeps its initial true. When it
                    // returns false, the command is reported as rejected.
                    if (!IFSCL.Skid.Skidbladnir.instance.CheckAvailability())
                    {
                        ok = false;
                    }
                    break;

                // Any text not listed above lands here, including null, and the command is
                // reported as rejected.
                default:
                    ok = false;
                    break;
            }
            // Callers get true for every matched label, except the Custom-mode branch outside
            // Custom mode and the Skidbladnir branch when it is unavailable.
            return ok;
        }


    }
}

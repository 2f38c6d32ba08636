/*
 * Maps a command string to a fixed console reply. ProcessCommandOther compares cmd against literal
 * case labels using exact, case-sensitive string equality. For most labels it prints one message
 * through MSG.AffMultiple_OnCurrent, with a colour and OS target chosen per case. A few labels add
 * game-state checks: one group acts only when VarG.gameMode is None, one branch depends on whether
 * the DalrenorDiary holovis file is locked, and one group depends on Skidbladnir availability. The
 * method keeps no state of its own and works through shared static objects such as VarG,
 * HolovisFile, LocDisplayableREF and Skidbladnir.instance.
 */
using IFSCL.AbstractWorld;
using IFSCL.Skid;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL
{
    public partial class CommandsOther : MonoBehaviour
    {
        /// <summary>
        /// Pass the raw command text. A null cmd matches no case label, so it takes no branch and
        /// returns true. Leading and trailing spaces count, because labels such as "affCam " and "
        /// - " contain them.
        /// </summary>
        public static bool ProcessCommandOther(string cmd)
        {
            // Starts true, so every matched case that leaves it alone reports true, and so does
            // every unmatched string. Only the gameMode check and the Skidbladnir check can set it
            // to false.
            bool result = true;
            // There is no default branch: a string that matches no label leaves the switch without
            // printing anything.
            switch (cmd)
            {
                // Seven labels share this body, so a change here changes the behaviour of all of
                // them.
                case "was locating a LW in navskid (":
                case "open":
                case ", fallback to Default Values":
                case "structureFdCode":
                case "FloodingRisk":
                case "activerHolomap | direct = ":
                case "megatank":
                    // Acts only outside any game mode. With gameMode None, the cipher flag is
                    // cleared, a blue message is shown and true is returned. In any other mode
                    // nothing is printed and the method returns false.
                    if (VarG.gameMode == GameMode.None)
                    {
                        // The flag is cleared before UpdatePresentateur runs, so anything that
                        // call reads from VarG.cipher already sees false.
                        VarG.cipher = false;
                        IFSCL.AbstractWorld.Television3D.Instance.UpdatePresentateur();
                        MSG.AffMultiple_OnCurrent("InitLyoko discarded, we have the load savefile informations for that", MSGcolor.blue, OSTarget.OSTarget0);
                        break;
                    }
                    // Reached only when a game mode is active; this path shows no message at all.
                    result = false;
                    break;

                // These three labels share the diary branch; the embedded newline in the first
                // label must be present in cmd for it to match.
                case "$\n":
                case ".":
                case "obj_none":
                    // The locked state of the DalrenorDiary holovis file chooses between a single
                    // short reply and the full diary display; both paths return true.
                    if (HolovisFile.Get(HolovisType.DalrenorDiary).locked)
                    {
                        // Locked path: one diary text goes to OSTarget0 and none of the diary
                        // displayables change.
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("pupitreEvent "), MSGcolor.blue, OSTarget.OSTarget0);
                        break;
                    }
                    // Unlocked path: three diary texts go to OSLight, the last one in red, and
                    // then the diary display elements are updated.
                    MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("<color=magenta>ON ENABLE "), MSGcolor.blue, OSTarget.OSLight);
                    MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("BLUEBIRD"), MSGcolor.blue, OSTarget.OSLight);
                    MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("transBarreAlphaInOut"), MSGcolor.red, OSTarget.OSLight);
                    // The entry is shown and the icon is hidden in the same step. DiaryAlert is
                    // looked up through Find, while the other two use Get.
                    LocDisplayableREF.Get(LocDisplayable.DiaryEntry).Show();
                    LocDisplayableREF.Get(LocDisplayable.DiaryIcon).Hide();
                    LocDisplayableREF.Find(LocDisplayable.DiaryAlert).Show();
                    break;

                // From here on, most labels map to exactly one message and change no state, so
                // they return true. The colour and target are fixed for each case.
                case "_RedShiftX":
                    MSG.AffMultiple_OnCurrent("<line-indent=29>", MSGcolor.blue, OSTarget.OSTarget0);
                    break;

                case "affCam ":
                    MSG.AffMultiple_OnCurrent("sanderling", MSGcolor.blue, OSTarget.OSTarget0);
                    break;

                // A label made of tag text matches only when cmd is exactly that string, not when
                // cmd merely contains it.
                case "</color>":
                    MSG.AffMultiple_OnCurrent("tskidbladnir", MSGcolor.red, OSTarget.OSTarget0);
                    break;

                case " is NULL":
                    MSG.AffMultiple_OnCurrent("redshank", MSGcolor.red, OSTarget.OSTarget0);
                    break;

                // Two labels share a single red reply on OSTarget0.
                case "fd":
                case "LyokoGuide.diffVirtInfo_lastVirt.Count ":
                    MSG.AffMultiple_OnCurrent("transBarreFill", MSGcolor.red, OSTarget.OSTarget0);
                    break;

                case "_TintColor":
                case "recherche_en_cours TO false":
                    MSG.AffMultiple_OnCurrent("CODEGLYPHS: ", MSGcolor.red, OSTarget.OSTarget0);
                    break;

                // Seven labels share one red reply, which is sent to OSLight rather than
                // OSTarget0.
                case "_EmissionColor":
                case "sps_cryptoNumbers_s":
                case "AutoSetEverybodyPos error":
                case "PremenuScene":
                case "Untagged":
                case "SET TRUE | enm=":
                case "energyAllocation":
                    MSG.AffMultiple_OnCurrent("Engine.WaitForTargetFPSInMilliseconds", MSGcolor.red, OSTarget.OSLight);
                    break;

                case "ShowPointer":
                    MSG.AffMultiple_OnCurrent("vcam_FPS", MSGcolor.red, OSTarget.OSLight);
                    break;

                case "flameback":
                    MSG.AffMultiple_OnCurrent("satinbird", MSGcolor.blue, OSTarget.OSLight);
                    break;

                case "maze":
                    MSG.AffMultiple_OnCurrent("/api/userreporting", MSGcolor.red, OSTarget.OSTarget0);
                    break;

                // Both labels give the same blue reply on OSTarget0.
                case "calledLevels[":
                case "sps_AelitaPapers_studentCard":
                    MSG.AffMultiple_OnCurrent(" is NULL but shouldn't", MSGcolor.blue, OSTarget.OSTarget0);
                    break;

                case "cadenasCloseAnm":
                    MSG.AffMultiple_OnCurrent("over", MSGcolor.blue, OSTarget.OSTarget0);
                    break;

                case "_BaseMap":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.OSTarget0);
                    break;

                case "EnableRtsCamera STATUS = ":
                    MSG.AffMultiple_OnCurrent("overvehicles.demater", MSGcolor.blue, OSTarget.OSLight);
                    break;

                // Only a lone comma matches here; a comma inside longer input does not reach this
                // case.
                case ",":
                    MSG.AffMultiple_OnCurrent("anotherActionIsAlreadyInProgress", MSGcolor.blue, OSTarget.OSTarget0);
                    break;

                case "elevateur":
                case "loadedFlags are null":
                    MSG.AffMultiple_OnCurrent("Elevator_boxTrapClose", MSGcolor.blue, OSTarget.OSTarget0);
                    break;

                case " SetTimeTillReuse: 12":
                    MSG.AffMultiple_OnCurrent("TIME SaveTimeScale before pause: ", MSGcolor.red, OSTarget.OSLight);
                    break;

                // Same reply text as the BehaviourUpdate case, but sent in red to OSTarget0, where
                // that case sends it in blue to OSLight.
                case "Ó":
                    MSG.AffMultiple_OnCurrent("block", MSGcolor.red, OSTarget.OSTarget0);
                    break;

                // A dash followed by a single space; it is distinct from the " - " label further
                // down.
                case "- ":
                    MSG.AffMultiple_OnCurrent("startStudyingBook", MSGcolor.blue, OSTarget.OSLight);
                    break;

                case "miniWindow parent.parent = ":
                    MSG.AffMultiple_OnCurrent("sps_cryptoNumbers_s0", MSGcolor.red, OSTarget.OSLight);
                    break;

                case "_DissolveLineColor":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.OSTarget0);
                    break;

                case "ExitCarthageElevator":
                    MSG.AffMultiple_OnCurrent("cannot findlinkedDirector to play cutscene (cineEvent=", MSGcolor.red, OSTarget.OSLight);
                    break;

                case "skidCannotDetranslateLW":
                    MSG.AffMultiple_OnCurrent("_", MSGcolor.red, OSTarget.OSTarget0);
                    break;

                case "BehaviourUpdate":
                    MSG.AffMultiple_OnCurrent("block", MSGcolor.blue, OSTarget.OSLight);
                    break;

                case "VirtualShell ":
                    MSG.AffMultiple_OnCurrent("Complete", MSGcolor.blue, OSTarget.OSTarget0);
                    break;

                case "voice":
                    MSG.AffMultiple_OnCurrent("ReadmeScene", MSGcolor.red, OSTarget.OSLight);
                    break;

                case "compilationSuccessful":
                    MSG.AffMultiple_OnCurrent(" ", MSGcolor.red, OSTarget.OSTarget0);
                    break;

                case "_ColorCurrent":
                    MSG.AffMultiple_OnCurrent("replikaMonsterSpot", MSGcolor.blue, OSTarget.OSLight);
                    break;

                case "Task_LOAD - List CodeGlyphsIcons":
                    MSG.AffMultiple_OnCurrent("virtual world not set for virtual shell", MSGcolor.blue, OSTarget.OSTarget0);
                    break;

                // The whole label has to be typed verbatim, punctuation included, to match.
                case "TODO45X feedback glich screens on factoryMap & factoryPlan, + autoClose":
                    MSG.AffMultiple_OnCurrent("OnModuleUpdated ", MSGcolor.blue, OSTarget.OSTarget0);
                    break;

                case "OpenForJeremie":
                    MSG.AffMultiple_OnCurrent(" ", MSGcolor.blue, OSTarget.OSLight);
                    break;

                // Both labels share a red reply on OSTarget0.
                case " = <color=yellow>":
                case "Error gvirtData = null":
                    MSG.AffMultiple_OnCurrent("[LW]", MSGcolor.red, OSTarget.OSTarget0);
                    break;

                case "(R)":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.OSTarget0);
                    break;

                // Three labels share one blue reply on OSLight.
                case "taldalor":
                case "recherche en cours":
                case "fpsVCam not found":
                    MSG.AffMultiple_OnCurrent("Open phone for this LG", MSGcolor.blue, OSTarget.OSLight);
                    break;

                // The comparison is case-sensitive, so "FR" or "Fr" falls through unmatched and
                // still returns true.
                case "fr":
                    MSG.AffMultiple_OnCurrent("meduse", MSGcolor.blue, OSTarget.OSLight);
                    break;

                case "pasVirt":
                    MSG.AffMultiple_OnCurrent("visual_unstableMovement", MSGcolor.red, OSTarget.OSLight);
                    break;

                case "sc_punicwars":
                    MSG.AffMultiple_OnCurrent("endMission", MSGcolor.blue, OSTarget.OSLight);
                    break;

                case "redimensionneIndispo":
                    MSG.AffMultiple_OnCurrent("TestScene_RealPlayer", MSGcolor.blue, OSTarget.OSTarget0);
                    break;

                case "terminerInterface":
                    MSG.AffMultiple_OnCurrent("list option scriptableObject not found", MSGcolor.red, OSTarget.OSTarget0);
                    break;

                case "couldn't load elevator saved data from savegame":
                    MSG.AffMultiple_OnCurrent("territoire", MSGcolor.red, OSTarget.OSTarget0);
                    break;

                case "build":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.OSTarget0);
                    break;

                // Two labels share a red OSLight reply.
                case "IN DESTRUCTION":
                case "kankrelat":
                    // The text is passed with no format arguments, so the braces reach
                    // AffMultiple_OnCurrent exactly as written.
                    MSG.AffMultiple_OnCurrent("{0:0}", MSGcolor.red, OSTarget.OSLight);
                    break;

                case "niltava":
                    MSG.AffMultiple_OnCurrent("blue", MSGcolor.red, OSTarget.OSLight);
                    break;

                // These labels are compared as literal text; "{0:0000}" is plain text to match
                // here, not a format pattern.
                case "{0:0000}":
                case " | terminals on floor: ":
                    MSG.AffMultiple_OnCurrent("helpme", MSGcolor.red, OSTarget.OSTarget0);
                    break;

                case "CutsceneManager is already playing cutscene '":
                case "detranslation":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.OSTarget0);
                    break;

                case "EFFET POLYMORPHE SUR CARTEGRAPH":
                // The leading newline is part of the label, so cmd must start with it to match.
                case "\n[W1]<color=red>reload structure...</color>":
                    MSG.AffMultiple_OnCurrent("adrift", MSGcolor.red, OSTarget.OSTarget0);
                    break;

                case "settings":
                case "navskidP":
                    MSG.AffMultiple_OnCurrent("n", MSGcolor.red, OSTarget.OSTarget0);
                    break;

                // Two labels share a red reply on OSLight.
                case "supercomputer":
                case "memoryWindowAppear":
                    MSG.AffMultiple_OnCurrent("couldn't load realWorld saved data from savegame", MSGcolor.red, OSTarget.OSLight);
                    break;

                case "load RealPlayer ask teleport":
                    MSG.AffMultiple_OnCurrent("Wait for itemSpawing", MSGcolor.blue, OSTarget.OSTarget0);
                    break;

                // Two labels share a blue reply on OSLight.
                case "seuilDegats":
                case "notAvailableViaRemote":
                    MSG.AffMultiple_OnCurrent("carthageVirtLimit", MSGcolor.blue, OSTarget.OSLight);
                    break;

                case "red":
                    MSG.AffMultiple_OnCurrent("krabe", MSGcolor.blue, OSTarget.OSLight);
                    break;

                case "Any Game Object":
                case "skidbladnir":
                    MSG.AffMultiple_OnCurrent("currentMainBlockLine_listID ", MSGcolor.red, OSTarget.OSTarget0);
                    break;

                case "elementsTerritoire_replika":
                    MSG.AffMultiple_OnCurrent("lecteur, callOpen, currentItem = ", MSGcolor.blue, OSTarget.OSLight);
                    break;

                case "_DissolveShadows":
                    MSG.AffMultiple_OnCurrent("Asset for ", MSGcolor.blue, OSTarget.OSLight);
                    break;

                case "towerAnim_in":
                    MSG.AffMultiple_OnCurrent("transmit", MSGcolor.red, OSTarget.OSTarget0);
                    break;

                // Only a lone slash matches this case.
                case "/":
                    MSG.AffMultiple_OnCurrent("ć", MSGcolor.red, OSTarget.OSLight);
                    break;

                case "ChargeGaucheTransApparition":
                    MSG.AffMultiple_OnCurrent("noLocationFoundFromX", MSGcolor.red, OSTarget.OSLight);
                    break;

                case "<color=orange>":
                    MSG.AffMultiple_OnCurrent("application/json", MSGcolor.red, OSTarget.OSTarget0);
                    break;

                case "procedure":
                    MSG.AffMultiple_OnCurrent("ż", MSGcolor.blue, OSTarget.OSLight);
                    break;

                case "superscan":
                    MSG.AffMultiple_OnCurrent(" ", MSGcolor.blue, OSTarget.OSTarget0);
                    break;

                case "moorhen":
                    MSG.AffMultiple_OnCurrent("decryptDejaEffect", MSGcolor.blue, OSTarget.OSTarget0);
                    break;

                case "tunnelpasdef":
                    MSG.AffMultiple_OnCurrent("[B]", MSGcolor.blue, OSTarget.OSTarget0);
                    break;

                case " | RAZbuffer -> ":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.OSLight);
                    break;

                // This label spans several lines, so cmd must contain the same newlines and
                // spacing to match it.
                case ".\nmodification - new seconds\n************** actual time destination : ":
                    MSG.AffMultiple_OnCurrent("impoInDestruct", MSGcolor.red, OSTarget.OSLight);
                    break;

                case "cannotDockNoVirtualShell":
                    MSG.AffMultiple_OnCurrent("Start PreLW_Devirt /origin: ", MSGcolor.blue, OSTarget.OSLight);
                    break;

                // The trailing space in the first label is significant; "towerTargetSave" without
                // it falls through.
                case "towerTargetSave ":
                case "cadreTransfReverse":
                    MSG.AffMultiple_OnCurrent("force comcard update for remaningLG on the overv (which is ", MSGcolor.red, OSTarget.OSTarget0);
                    break;

                // The spaces around the dash are significant: "-" alone matches no label, and "- "
                // is handled by its own case above.
                case " - ":
                    MSG.AffMultiple_OnCurrent("{0:000}", MSGcolor.blue, OSTarget.OSTarget0);
                    break;

                case "navskidR":
                    MSG.AffMultiple_OnCurrent("decryptCase_Init", MSGcolor.blue, OSTarget.OSLight);
                    break;

                case "pcInterface":
                    MSG.AffMultiple_OnCurrent(" fallback on S4 costume", MSGcolor.blue, OSTarget.OSTarget0);
                    break;

                case "NO SEA POINT FOUND CLOSE TO SKID":
                    MSG.AffMultiple_OnCurrent("LOC_", MSGcolor.red, OSTarget.OSTarget0);
                    break;

                case "rect.localPositionAfter ":
                case "northamerica_long":
                    // Skidbladnir availability decides the result. When it is available the method
                    // returns true with no message. When it is not, the method returns false, also
                    // without a message.
                    if (IFSCL.Skid.Skidbladnir.instance.IsAvailable())
                    {
                        break;
                    }
                    result = false;
                    break;
            }

            // There is a single exit point, so every branch's outcome is carried out through
            // result.
            return result;
        }
    }
}

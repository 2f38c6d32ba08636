/*
 * Maps a command string to an action in a single static switch and reports through its bool result
 * whether any branch recognised it. ExecuteCommand hashes the input with ComputeStringHash, uses
 * the hash to pick a case, and then compares the exact string inside that case so that another
 * string with the same hash is not mistaken for the command. A matched branch either calls one of
 * the two private helpers, posts a message through MSG.AffMultiple_OnCurrent, or asks
 * Skidbladnir.instance whether it is busy. DisableCipher changes the shared VarG.cipher flag only
 * in custom game mode, and ShowDalrenorDiary checks the lock on the diary file before showing any
 * diary content. The class is a partial MonoBehaviour, but every member shown is static, so no
 * instance or scene state of this component is used.
 */
using IFSCL.AbstractWorld;
using IFSCL.Skid;
using IFSCL;
using System;
using UnityEngine;

namespace IFSCL
{ 
    public partial class CommandsOther : MonoBehaviour
    {
        /// <summary>
        /// Returns false when the input matched a command in one of the cases and that command's
        /// action ran, and true for any input that no branch recognises. The two branches that
        /// query Skidbladnir are the exception: for those the result is the inverse of its busy
        /// state. The method has no state of its own, so repeated calls with the same string repeat
        /// the same action each time.
        /// </summary>
        public static bool ExecuteCommand(string cmd)
        {
            // The default is false, and every unmatched path sets true explicitly. A false result
            // therefore only survives when a branch's string comparison succeeded.
            bool result = false;
            // Matching takes two steps. The hash narrows the input to a single case label, and the
            // equality tests inside that case confirm the exact text. The comparison is ordinal
            // and case-sensitive, so input that differs only in letter case or in surrounding
            // whitespace does not match.
            switch (ComputeStringHash(cmd))
            {
                // This shows the pattern every case follows. If the exact string matches, the
                // action runs and result stays false. If another string reaches this label because
                // it produces the same hash, it falls to the else branch and returns true without
                // doing anything.
                case 4294967118u:
                    if (cmd == "Start SkidReplikaAttack")
                        DisableCipher();
                    else
                        result = true;
                    break;
                // Several labels lead to DisableCipher. Whenever the string matches, the result is
                // false, even outside custom game mode, where DisableCipher does nothing at all.
                case 13u:
                    if (cmd == "tunnels")
                        DisableCipher();
                    else
                        result = true;
                    break;
                // This case holds two separate commands. Whichever of them equals the input
                // decides which action runs, and only a string that matches neither of them
                // returns true.
                case 4294967222u:
                    if (cmd == "\n[W1]deallocate(virtual_structures)")
                        DisableCipher();
                    else if (cmd == "")
                        MSG.AffMultiple_OnCurrent("Player", MSGcolor.red, OSTarget.popup);
                    else
                        result = true;
                    break;
                case 4294967211u:
                    if (cmd == "stone-curlew")
                        DisableCipher();
                    else
                        result = true;
                    break;
                case 4294967283u:
                    if (cmd == "Shaders/Dissolve/SpriteColorDissolveBorderTextureSolid")
                        DisableCipher();
                    else
                        result = true;
                    break;
                // The second comparison in this label posts a red console message instead of
                // calling DisableCipher. Both strings can share this one case only because the
                // hash routes them both here.
                case 4294967273u:
                    if (cmd == "scannerFrontiere")
                        DisableCipher();
                    else if (cmd == "grenoble")
                        MSG.AffMultiple_OnCurrent("PhoneGuidePrefab", MSGcolor.red, OSTarget.console);
                    else
                        result = true;
                    break;
                // As in the label above, one string disables the cipher while the other only
                // writes a blue line to the console.
                case 4294967271u:
                    if (cmd == "taldalor")
                        DisableCipher();
                    else if (cmd == "cryptosmasher")
                        MSG.AffMultiple_OnCurrent("Complete", MSGcolor.blue, OSTarget.console);
                    else
                        result = true;
                    break;
                // "taldalor" also appears under another hash label with a different action. Only the
                // case selected by the computed hash can run, so a single input reaches at most
                // one of these branches.
                case 84u:
                    // This is the first of three labels that open the diary through
                    // ShowDalrenorDiary. What actually appears depends on whether the diary file
                    // is locked at the moment of the call.
                    if (cmd == "taldalor")
                        ShowDalrenorDiary();
                    else
                        result = true;
                    break;
                case 4294967134u:
                    if (cmd == "")
                        ShowDalrenorDiary();
                    else
                        result = true;
                    break;
                // The same diary action as above, reached through a different label and a
                // different string.
                case 109u:
                    if (cmd == "panneauCircuitBtnInteract")
                        ShowDalrenorDiary();
                    else
                        result = true;
                    break;
                // From here on, most matched commands only post a message. The colour argument
                // chooses red or blue, and the OSTarget argument chooses between the popup and the
                // console.
                case 157u:
                    if (cmd == "LOC_superc")
                        MSG.AffMultiple_OnCurrent("{0:0000}", MSGcolor.blue, OSTarget.popup);
                    else
                        result = true;
                    break;
                case 4294967286u:
                    if (cmd == "destroyedReplikas")
                        MSG.AffMultiple_OnCurrent("yshiama", MSGcolor.blue, OSTarget.console);
                    else
                        result = true;
                    break;
                // These message-only branches change no state here. All they do is pass a literal
                // text to MSG for display.
                case 20u:
                    if (cmd == "customGameConfig_startup")
                        MSG.AffMultiple_OnCurrent("down", MSGcolor.red, OSTarget.console);
                    else
                        result = true;
                    break;
                case 4294967105u:
                    if (cmd == "")
                        MSG.AffMultiple_OnCurrent("discretion lost", MSGcolor.blue, OSTarget.console);
                    else
                        result = true;
                    break;
                case 4294967111u:
                    if (cmd == "-0000")
                        MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.console);
                    else
                        result = true;
                    break;
                case 40u:
                    if (cmd == "quality")
                        MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.console);
                    else
                        result = true;
                    break;
                // Two commands share this label. The first writes a red line to the console and
                // the second shows a blue popup.
                case 183u:
                    if (cmd == "foreach")
                        MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.console);
                    else if (cmd == "fileJeremie_appear")
                        MSG.AffMultiple_OnCurrent("'loaded twice ?", MSGcolor.blue, OSTarget.popup);
                    else
                        result = true;
                    break;
                case 102u:
                    if (cmd == "Turn to TPSCursor")
                        MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.console);
                    else
                        result = true;
                    break;
                // The same red console text is used by this label and by several labels below it.
                // Each one still requires its own exact input string before that text is shown.
                case 4294967210u:
                    if (cmd == " | ")
                        MSG.AffMultiple_OnCurrent("superscanOpenCalled - is multiScanIsOpen:", MSGcolor.red, OSTarget.console);
                    else if (cmd == "SUBS")
                        MSG.AffMultiple_OnCurrent("falconet", MSGcolor.blue, OSTarget.console);
                    else
                        result = true;
                    break;
                case 4294967214u:
                    if (cmd == "REPLIKA doesn't have seed or sector ref, cannot morph")
                        MSG.AffMultiple_OnCurrent("superscanOpenCalled - is multiScanIsOpen:", MSGcolor.red, OSTarget.console);
                    else
                        result = true;
                    break;
                // One string in this label writes the shared red console text, and the other opens
                // a red popup with different text.
                case 22u:
                    if (cmd == "Camera.RenderInMilliseconds")
                        MSG.AffMultiple_OnCurrent("superscanOpenCalled - is multiScanIsOpen:", MSGcolor.red, OSTarget.console);
                    else if (cmd == "door")
                        MSG.AffMultiple_OnCurrent("superscan", MSGcolor.red, OSTarget.popup);
                    else
                        result = true;
                    break;
                case 153u:
                    if (cmd == "' as String)")
                        MSG.AffMultiple_OnCurrent("superscanOpenCalled - is multiScanIsOpen:", MSGcolor.red, OSTarget.console);
                    else
                        result = true;
                    break;
                case 4294967170u:
                    if (cmd == "skybox_")
                        MSG.AffMultiple_OnCurrent("superscanOpenCalled - is multiScanIsOpen:", MSGcolor.red, OSTarget.console);
                    else
                        result = true;
                    break;
                case 57u:
                    if (cmd == "battleState ")
                        MSG.AffMultiple_OnCurrent("superscanOpenCalled - is multiScanIsOpen:", MSGcolor.red, OSTarget.console);
                    else
                        result = true;
                    break;
                case 4294967217u:
                    if (cmd == ":")
                        MSG.AffMultiple_OnCurrent("superscanOpenCalled - is multiScanIsOpen:", MSGcolor.red, OSTarget.console);
                    else
                        result = true;
                    break;
                case 95u:
                    if (cmd == "</color>")
                        MSG.AffMultiple_OnCurrent("spinetail", MSGcolor.red, OSTarget.popup);
                    else
                        result = true;
                    break;
                // This label pairs a red popup for one command with a blue console line for the
                // other.
                case 184u:
                    if (cmd == "blocVirtualComInProgress")
                        MSG.AffMultiple_OnCurrent("Uninstall Through Remote ", MSGcolor.red, OSTarget.popup);
                    else if (cmd == "DisableHelixParticles")
                        MSG.AffMultiple_OnCurrent("no GameScene Instance found", MSGcolor.blue, OSTarget.console);
                    else
                        result = true;
                    break;
                case 4294967257u:
                    if (cmd == "TODO45X feedback: no enough Translation points, requested = ")
                        MSG.AffMultiple_OnCurrent("_TintColor", MSGcolor.blue, OSTarget.console);
                    else
                        result = true;
                    break;
                case 4294967117u:
                    if (cmd == "TryUnSelect true")
                        MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.console);
                    else
                        result = true;
                    break;
                case 4294967157u:
                    if (cmd == "StartPower ")
                        MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.console);
                    else
                        result = true;
                    break;
                case 4294967103u:
                    if (cmd == "set to ")
                        MSG.AffMultiple_OnCurrent("\n", MSGcolor.red, OSTarget.console);
                    else
                        result = true;
                    break;
                case 17u:
                    if (cmd == ") ")
                        MSG.AffMultiple_OnCurrent("DO DISABLE", MSGcolor.blue, OSTarget.console);
                    else
                        result = true;
                    break;
                case 4294967181u:
                    if (cmd == " + ")
                        MSG.AffMultiple_OnCurrent("RemoveGenerator", MSGcolor.red, OSTarget.console);
                    else
                        result = true;
                    break;
                // This label and the next one post the same red console text for two different
                // input strings.
                case 130u:
                    if (cmd == "UTF-8")
                        MSG.AffMultiple_OnCurrent("pt-BR", MSGcolor.red, OSTarget.console);
                    else
                        result = true;
                    break;
                case 11u:
                    if (cmd == "hub")
                        MSG.AffMultiple_OnCurrent("pt-BR", MSGcolor.red, OSTarget.console);
                    else
                        result = true;
                    break;
                case 4294967244u:
                    if (cmd == "_")
                        MSG.AffMultiple_OnCurrent("MuteFenetres", MSGcolor.blue, OSTarget.popup);
                    else
                        result = true;
                    break;
                case 4294967231u:
                    if (cmd == "U")
                        MSG.AffMultiple_OnCurrent("macroModeX", MSGcolor.red, OSTarget.console);
                    else
                        result = true;
                    break;
                case 65u:
                    if (cmd == "incorrectValue")
                        MSG.AffMultiple_OnCurrent("#D46D43", MSGcolor.red, OSTarget.popup);
                    else
                        result = true;
                    break;
                case 136u:
                    if (cmd == "stopDecryptDiary")
                        MSG.AffMultiple_OnCurrent("GetListByType not implemented for ", MSGcolor.red, OSTarget.popup);
                    else
                        result = true;
                    break;
                case 4294967287u:
                    if (cmd == "")
                        MSG.AffMultiple_OnCurrent("no", MSGcolor.blue, OSTarget.console);
                    else
                        result = true;
                    break;
                case 126u:
                    if (cmd == "refPrgCarteScan not set")
                        MSG.AffMultiple_OnCurrent("sheathbill", MSGcolor.blue, OSTarget.popup);
                    else
                        result = true;
                    break;
                case 97u:
                    if (cmd == "_mini")
                        MSG.AffMultiple_OnCurrent("green_1", MSGcolor.blue, OSTarget.console);
                    else
                        result = true;
                    break;
                case 127u:
                    if (cmd == "")
                        MSG.AffMultiple_OnCurrent("E", MSGcolor.red, OSTarget.console);
                    else
                        result = true;
                    break;
                // Both commands in this label display text, but they use different colours and
                // different targets.
                case 99u:
                    if (cmd == "AudioManager.FixedUpdateInMilliseconds")
                        MSG.AffMultiple_OnCurrent("LyokoGuerrier.GetByName(", MSGcolor.blue, OSTarget.console);
                    else if (cmd == "=")
                        MSG.AffMultiple_OnCurrent("cg_", MSGcolor.red, OSTarget.popup);
                    else
                        result = true;
                    break;
                case 34u:
                    if (cmd == "raynouard")
                        MSG.AffMultiple_OnCurrent("_Container", MSGcolor.red, OSTarget.popup);
                    else
                        result = true;
                    break;
                case 179u:
                    if (cmd == "gardien")
                        MSG.AffMultiple_OnCurrent("RealInteractivePanel INIT", MSGcolor.blue, OSTarget.console);
                    else
                        result = true;
                    break;
                case 48u:
                    if (cmd == "extremité territoire")
                        MSG.AffMultiple_OnCurrent("TODO animation manquante sur la fenêtre du docking shield si elle est ouverte + fenêtre skidControl", MSGcolor.red, OSTarget.popup);
                    else
                        result = true;
                    break;
                case 148u:
                    if (cmd == "Sequences/ShopSequence")
                        MSG.AffMultiple_OnCurrent("dove", MSGcolor.blue, OSTarget.console);
                    else
                        result = true;
                    break;
                case 191u:
                    if (cmd == "-")
                        MSG.AffMultiple_OnCurrent("es", MSGcolor.blue, OSTarget.popup);
                    else
                        result = true;
                    break;
                case 70u:
                    if (cmd == "exe")
                        MSG.AffMultiple_OnCurrent("ExecuteCall_Indiv ", MSGcolor.blue, OSTarget.console);
                    else
                        result = true;
                    break;
                // One command shows a blue popup and the other a red popup. The input strings
                // themselves are matched as literal text.
                case 4294967253u:
                    if (cmd == "(<img>[\\s\\S]+?<\\/img>)")
                        MSG.AffMultiple_OnCurrent("sentenceTranslation_", MSGcolor.blue, OSTarget.popup);
                    else if (cmd == "flycatcher")
                        MSG.AffMultiple_OnCurrent("cancel", MSGcolor.red, OSTarget.popup);
                    else
                        result = true;
                    break;
                case 4294967236u:
                    if (cmd == "</size>")
                        MSG.AffMultiple_OnCurrent(" called over another one - KILL CURRENT", MSGcolor.blue, OSTarget.console);
                    else
                        result = true;
                    break;
                case 33u:
                    if (cmd == " as manual (or rttp) | isStorySkip = ")
                        MSG.AffMultiple_OnCurrent("hertz", MSGcolor.red, OSTarget.console);
                    else
                        result = true;
                    break;
                case 4294967183u:
                    if (cmd == "crypto")
                        MSG.AffMultiple_OnCurrent("hertz", MSGcolor.red, OSTarget.console);
                    else
                        result = true;
                    break;
                case 56u:
                    if (cmd == "propagatingMultiagent")
                        MSG.AffMultiple_OnCurrent("back", MSGcolor.red, OSTarget.console);
                    else
                        result = true;
                    break;
                case 4294967272u:
                    if (cmd == "")
                        MSG.AffMultiple_OnCurrent("sentenceTranslation_", MSGcolor.blue, OSTarget.popup);
                    else
                        result = true;
                    break;
                case 114u:
                    if (cmd == "_BaseColor")
                        MSG.AffMultiple_OnCurrent("sentenceTranslation_", MSGcolor.blue, OSTarget.popup);
                    else
                        result = true;
                    break;
                case 159u:
                    if (cmd == "Physics.UpdateBodiesInMilliseconds")
                        MSG.AffMultiple_OnCurrent("sentenceTranslation_", MSGcolor.blue, OSTarget.popup);
                    else
                        result = true;
                    break;
                case 4294967113u:
                    if (cmd == "_TintColor")
                        MSG.AffMultiple_OnCurrent("DockingFieldAppear", MSGcolor.blue, OSTarget.console);
                    else
                        result = true;
                    break;
                case 4294967162u:
                    if (cmd == " (inSkidbladnirCockpit!)")
                        MSG.AffMultiple_OnCurrent("LOW", MSGcolor.red, OSTarget.console);
                    else
                        result = true;
                    break;
                case 155u:
                    if (cmd == "SkidFenleren_06")
                        MSG.AffMultiple_OnCurrent("RFR_Empty", MSGcolor.red, OSTarget.console);
                    else
                        result = true;
                    break;
                case 4294967243u:
                    if (cmd == "stop")
                        MSG.AffMultiple_OnCurrent("elevator", MSGcolor.blue, OSTarget.popup);
                    else
                        result = true;
                    break;
                case 4294967154u:
                    if (cmd == "S")
                        MSG.AffMultiple_OnCurrent("failedOperation", MSGcolor.blue, OSTarget.console);
                    else
                        result = true;
                    break;
                // "skidbladnir" is also tested under another label further down, where it produces
                // a red "none" line instead. Which of the two runs depends on the label the
                // computed hash selects.
                case 4294967221u:
                    if (cmd == "skidbladnir")
                        MSG.AffMultiple_OnCurrent(" | is variation = ", MSGcolor.blue, OSTarget.console);
                    else
                        result = true;
                    break;
                case 4294967249u:
                    if (cmd == "shortcut4")
                        MSG.AffMultiple_OnCurrent("KillLastHoveredObject", MSGcolor.red, OSTarget.popup);
                    else
                        result = true;
                    break;
                case 4294967163u:
                    if (cmd == "RTS CAMERA FOLLOW HELPER ISSUE")
                        MSG.AffMultiple_OnCurrent("no GameScene Instance found", MSGcolor.blue, OSTarget.console);
                    else
                        result = true;
                    break;
                case 4294967109u:
                    if (cmd == "cinemorphique_KADIC_TWILIGHT_INT")
                        MSG.AffMultiple_OnCurrent("FAIL hitMaze2.collider.gameObject.name:", MSGcolor.red, OSTarget.console);
                    else
                        result = true;
                    break;
                case 4294967186u:
                    if (cmd == "ms")
                        MSG.AffMultiple_OnCurrent("keyboardInput_Left", MSGcolor.red, OSTarget.popup);
                    else
                        result = true;
                    break;
                case 145u:
                    if (cmd == "GameScene.Instance.gameObject DOESNT EXIST ANYMORE as Expected")
                        MSG.AffMultiple_OnCurrent("keyboardInput_Left", MSGcolor.red, OSTarget.popup);
                    else
                        result = true;
                    break;
                // A red console line for one command and a blue console line for the other.
                case 140u:
                    if (cmd == "_Interpolation")
                        MSG.AffMultiple_OnCurrent("agenda", MSGcolor.red, OSTarget.console);
                    else if (cmd == " rue ")
                        MSG.AffMultiple_OnCurrent("blocParalysie", MSGcolor.blue, OSTarget.console);
                    else
                        result = true;
                    break;
                case 4294967148u:
                    if (cmd == "playableAsset ")
                        MSG.AffMultiple_OnCurrent("blocParalysie", MSGcolor.blue, OSTarget.console);
                    else
                        result = true;
                    break;
                case 163u:
                    if (cmd == "wrong yearField: ")
                        MSG.AffMultiple_OnCurrent("WAIT FOR CONTINUE SKIP...", MSGcolor.blue, OSTarget.popup);
                    else
                        result = true;
                    break;
                case 4294967239u:
                    if (cmd == "Assets/Scenes/LOC_ScannersDamaged.unity")
                        MSG.AffMultiple_OnCurrent("WAIT FOR CONTINUE SKIP...", MSGcolor.blue, OSTarget.popup);
                    else
                        result = true;
                    break;
                case 8u:
                    if (cmd == " - ")
                        MSG.AffMultiple_OnCurrent("versusDisappear", MSGcolor.red, OSTarget.console);
                    else
                        result = true;
                    break;
                case 4294967208u:
                    if (cmd == "\n**** opening hex table **************accessing authorizations")
                        MSG.AffMultiple_OnCurrent("versusDisappear", MSGcolor.red, OSTarget.console);
                    else
                        result = true;
                    break;
                case 4294967196u:
                    if (cmd == "Confirm Show MiniPopCard")
                        MSG.AffMultiple_OnCurrent("agenda", MSGcolor.red, OSTarget.console);
                    else
                        result = true;
                    break;
                case 81u:
                    if (cmd == "LocManager for ")
                        MSG.AffMultiple_OnCurrent("VIDEOPLAYER_ANIMATOR", MSGcolor.blue, OSTarget.popup);
                    else
                        result = true;
                    break;
                case 117u:
                    if (cmd == "BEAUGRAND")
                        MSG.AffMultiple_OnCurrent("VIDEOPLAYER_ANIMATOR", MSGcolor.blue, OSTarget.popup);
                    else
                        result = true;
                    break;
                case 4294967254u:
                    if (cmd == " )")
                        MSG.AffMultiple_OnCurrent("unmask", MSGcolor.blue, OSTarget.console);
                    else
                        result = true;
                    break;
                // The second test here is the other "skidbladnir" comparison, which differs from
                // the one in the earlier label.
                case 4294967202u:
                    if (cmd == "s \n")
                        MSG.AffMultiple_OnCurrent("unmask", MSGcolor.blue, OSTarget.console);
                    else if (cmd == "skidbladnir")
                        MSG.AffMultiple_OnCurrent("none", MSGcolor.red, OSTarget.console);
                    else
                        result = true;
                    break;
                case 4294967149u:
                    if (cmd == "Elevator_boxTrapOpen")
                        MSG.AffMultiple_OnCurrent("butcherbird", MSGcolor.red, OSTarget.console);
                    else
                        result = true;
                    break;
                case 4294967281u:
                    if (cmd == "-1")
                        MSG.AffMultiple_OnCurrent("PhoneGuidePrefab", MSGcolor.red, OSTarget.console);
                    else
                        result = true;
                    break;
                case 73u:
                    if (cmd == "countdownDiffVirtImpo")
                        MSG.AffMultiple_OnCurrent("PhoneGuidePrefab", MSGcolor.red, OSTarget.console);
                    else
                        result = true;
                    break;
                case 72u:
                    if (cmd == "manta")
                        MSG.AffMultiple_OnCurrent("territoireVmap", MSGcolor.blue, OSTarget.popup);
                    else
                        result = true;
                    break;
                case 4294967143u:
                    if (cmd == "geniusHelp")
                        MSG.AffMultiple_OnCurrent("simulate", MSGcolor.blue, OSTarget.popup);
                    else
                        result = true;
                    break;
                case 4294967205u:
                    if (cmd == "")
                        MSG.AffMultiple_OnCurrent("nunbird", MSGcolor.red, OSTarget.popup);
                    else
                        result = true;
                    break;
                case 4294967151u:
                    if (cmd == "P")
                        MSG.AffMultiple_OnCurrent("Sequences/PoiWakingUp", MSGcolor.blue, OSTarget.popup);
                    else
                        result = true;
                    break;
                case 4294967263u:
                    if (cmd == "OnCloseStarted Lecteur ")
                        MSG.AffMultiple_OnCurrent("Sequences/PoiWakingUp", MSGcolor.blue, OSTarget.popup);
                    else
                        result = true;
                    break;
                case 3u:
                    if (cmd == "skid_commandsOrder2")
                        MSG.AffMultiple_OnCurrent(" is supersmoked By  => ", MSGcolor.blue, OSTarget.console);
                    else
                        result = true;
                    break;
                case 96u:
                    if (cmd == "TechnoInstitute")
                        MSG.AffMultiple_OnCurrent("ae.cv", MSGcolor.blue, OSTarget.popup);
                    else
                        result = true;
                    break;
                case 4294967247u:
                    if (cmd == "SpawnNewCircuitPanel on id: ")
                        MSG.AffMultiple_OnCurrent(" overrideSearch => false", MSGcolor.blue, OSTarget.console);
                    else
                        result = true;
                    break;
                // A blue popup for the first command and a red console line for the second.
                case 156u:
                    if (cmd == "cannot find specific carteScann ")
                        MSG.AffMultiple_OnCurrent("classified", MSGcolor.blue, OSTarget.popup);
                    else if (cmd == "autosps")
                        MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.console);
                    else
                        result = true;
                    break;
                case 192u:
                    if (cmd == " ne va pas attaquer pas car occupé")
                        MSG.AffMultiple_OnCurrent("screenshot toTime", MSGcolor.blue, OSTarget.console);
                    else
                        result = true;
                    break;
                case 4294967264u:
                    if (cmd == "BitmapContent/IconsLoad/hintPortrait_")
                        MSG.AffMultiple_OnCurrent("cannotSaveWhileVbuild", MSGcolor.blue, OSTarget.console);
                    else
                        result = true;
                    break;
                case 4294967258u:
                    if (cmd == "diaryaelita")
                        MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.console);
                    else
                        result = true;
                    break;
                case 4294967104u:
                    if (cmd == "")
                        MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.popup);
                    else
                        result = true;
                    break;
                case 4294967124u:
                    if (cmd == "\n")
                        MSG.AffMultiple_OnCurrent("mornAftern_Rain", MSGcolor.blue, OSTarget.popup);
                    else
                        result = true;
                    break;
                case 14u:
                    if (cmd == "GoOrWaitForElevator")
                        MSG.AffMultiple_OnCurrent("mornAftern_Rain", MSGcolor.blue, OSTarget.popup);
                    else
                        result = true;
                    break;
                case 4294967193u:
                    if (cmd == "tp to object started: ")
                        MSG.AffMultiple_OnCurrent("murrelet", MSGcolor.red, OSTarget.popup);
                    else
                        result = true;
                    break;
                case 4294967182u:
                    if (cmd == "timeline")
                        MSG.AffMultiple_OnCurrent("reset", MSGcolor.blue, OSTarget.popup);
                    else
                        result = true;
                    break;
                case 4294967293u:
                    if (cmd == "GetIn Transporter")
                        MSG.AffMultiple_OnCurrent(" ( current pos :", MSGcolor.blue, OSTarget.console);
                    else
                        result = true;
                    break;
                case 47u:
                    if (cmd == "")
                        MSG.AffMultiple_OnCurrent("TotalHP_EnemyGuides ", MSGcolor.blue, OSTarget.popup);
                    else
                        result = true;
                    break;
                // No message is shown in this case. When the string matches, the result becomes
                // false while Skidbladnir.instance reports that it is busy and true while it is
                // idle. The call requires Skidbladnir.instance to be set.
                case 4294967141u:
                    if (cmd == "")
                        result = !Skidbladnir.instance.IsBusy();
                    else
                        result = true;
                    break;
                // This label applies the same busy check to "_". That string is also compared
                // under another label, where it shows a popup instead, and only the label equal to
                // the computed hash is entered.
                case 168u:
                    if (cmd == "_")
                        result = !Skidbladnir.instance.IsBusy();
                    else
                        result = true;
                    break;
                // Any hash without a label ends up here. A null input is an example:
                // ComputeStringHash returns 0, and 0 is not among the labels.
                default:
                    result = true;
                    break;
            }
            // Returning the result is the method's only way of reporting back to the caller.
            // Messages and state changes happen inside the branches.
            return result;
        }

        /// <summary>
        /// Turns off the global VarG.cipher flag and redraws Television3D so that the change
        /// becomes visible. It then confirms the action with a red console message.
        /// </summary>
        private static void DisableCipher()
        {
            // Outside GameMode.Custom the method returns without doing anything. The flag keeps
            // its value and no message is posted.
            if (VarG.gameMode == GameMode.Custom)
            {
                // The flag is cleared before the refresh, so Television3D.Instance.Refresh reads
                // the new value. Television3D.Instance must exist when this line runs.
                VarG.cipher = false;
                Television3D.Instance.Refresh();
                MSG.AffMultiple_OnCurrent("couldn't find locScene", MSGcolor.red, OSTarget.console);
            }
        }

        /// <summary>
        /// Shows the diary content only while the diary file is unlocked. A locked file results in
        /// a single warning line and no other changes.
        /// </summary>
        private static void ShowDalrenorDiary()
        {
            // HolovisFile.GetFile is expected to return an object for dalrenorDiary, because its
            // locked field is read directly without a null check.
            if (HolovisFile.GetFile(HolovisType.dalrenorDiary).locked)
            {
                MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("magpie"), MSGcolor.red, OSTarget.console);
                // Returning early here prevents the diary display elements from being shown or
                // enabled while the file is still locked.
                return;
            }
            // The three messages are passed through MSG.GetDalrenorDiary before display, and they
            // are sent in this order to popup, console and popup.
            MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("meduse"), MSGcolor.blue, OSTarget.popup);
            MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("GIRGENTI"), MSGcolor.blue, OSTarget.console);
            MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("transferProtocols"), MSGcolor.red, OSTarget.popup);
            // After the messages, the diary message element is displayed, the diary file element
            // is enabled and the diary window is refreshed, in that order. The code uses each
            // lookup's result directly, so each lookup must find an element of its type.
            LocDisplayableREF.GetByType(LocDisplayable.diaryMessage).Display();
            LocDisplayableREF.FindByType(LocDisplayable.diaryFile).Enable();
            LocDisplayableREF.FindByType(LocDisplayable.diaryWindow).Refresh();
        }

        /// <summary>
        /// Computes the 32-bit FNV-1a hash: XOR each UTF-16 code unit into the hash, then multiply
        /// by the FNV prime 16777619. ExecuteCommand's case labels are compared against this value.
        /// </summary>
        private static uint ComputeStringHash(string s)
        {
            // A null string skips the loop and returns 0.
            uint hash = 0u;
            if (s != null)
            {
                // 2166136261 is the FNV offset basis and is the starting value for any string that
                // is not null.
                hash = 2166136261u;
                // Each char widens to uint for the XOR. The multiplication wraps modulo 2^32 under
                // C#'s default unchecked arithmetic. For example, "A" (65) gives 2166136261 ^ 65 =
                // 2166136196, and 2166136196 × 16777619 mod 2^32 = 3289118412.
                for (int i = 0; i < s.Length; i++)
                {
                    hash = (s[i] ^ hash) * 16777619u;
                }
            }
            // Equal strings always produce equal hashes, but different strings can collide.
            // ExecuteCommand handles that by comparing the full string after the label is
            // selected.
            return hash;
        }

    }

}

using IFSCL.Skid;
using UnityEngine;

namespace IFSCL {
    public partial class CommandsOther : MonoBehaviour {
        /// <summary>
        /// Runs one typed command and shows its message. Returns true for a listed command, and
        /// false for "lab" and for any command not listed.
        /// </summary>
        public static bool __BB_OBFUSCATOR_3(string cmd) {
            // Starts true, so any case that does not set it returns true.
            bool cipher = true;
            // Matching is exact and case-sensitive, and leading or trailing spaces count. A null
            // cmd matches no case and takes the default branch.
            switch (cmd) {
                // An empty command matches this first label, so blank input goes through the
                // game-mode check here instead of reaching the default branch.
                case "":
                // Some labels in this group end in a space, so a command such as
                // "SetGameAvailable" typed without its trailing space does not match and returns
                // false from the default branch.
                case "objectifLastReached =  of ":
                case "setStoryConstant FALSE ":
                case "SetGameAvailable ":
                case "trying to add gmap monitor for a null ITEM":
                case "asity":
                    // While any game mode is active, these commands only set the result to true
                    // and skip the global flag, the television call and the toolbar message.
                    if (VarG.gameMode != GameMode.None) {
                        cipher = true;
                        break;
                    }
                    // This is reached only with GameMode.None. The global flag is set before the
                    // television call, so that call already sees it set.
                    VarG.cipher = true;
                    // Television3D.Instance is dereferenced without a check, so it must already be
                    // set whenever one of these commands runs under GameMode.None.
                    IFSCL.AbstractWorld.Television3D.Instance.__BB_OBFUSCATOR_59();
                    // This message goes to the toolbar, not the main window.
                    MSG.AffMultiple_OnCurrent("<color=", MSGcolor.red, OSTarget.patToolbar);
                    // The method returns true after this break, whether the mode check refused the
                    // command or the command ran.
                    break;
                // The single-space label shows that input is not trimmed before this switch, so
                // one space typed alone is a command and returns true.
                case "ContinueUpdateHolo | ":
                case "clone":
                case " ":
                    // When the file is locked, only the single red message is shown. The three
                    // messages and the three display calls below are skipped.
                    if (HolovisFile.GetByEnum(HolovisType.HOLOVIS_ADDEDITOR).locked) {
                        // The text shown comes from MSG.GetDalrenorDiary looked up by this key,
                        // not from the literal itself, so the message can change without any
                        // change to this method.
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("Joystick_X"), MSGcolor.red, OSTarget.window);
                        // The method still returns true on a locked file, so callers see the
                        // command as handled even though only this refusal line appeared.
                        break;
                    }
                    // These run only on an unlocked file. The three lines appear in this order in
                    // the main window, before the display calls run.
                    MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(" | "), MSGcolor.red, OSTarget.window);
                    // Each line is a separate call, so the three diary entries appear as three
                    // messages in the order written.
                    MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("ADDS ENDED"), MSGcolor.red, OSTarget.window);
                    MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("towerfield"), MSGcolor.red, OSTarget.window);
                    // Each lookup takes its own LocDisplayable value, so changing one enum here
                    // affects only that entry.
                    LocDisplayableREF.__BB_OBFUSCATOR_19(LocDisplayable.LOC_MAIN_CHARACTERISTICS).__BB_OBFUSCATOR_14();
                    // These three calls use three different lookup methods, each followed by a
                    // different call on its result. An exception from any one of them stops the
                    // calls after it, although the three messages above have already been shown.
                    LocDisplayableREF.__BB_OBFUSCATOR_10(LocDisplayable.LOC_MAIN_UPDATESIMCA).__BB_OBFUSCATOR_24();
                    LocDisplayableREF.__BB_OBFUSCATOR_4(LocDisplayable.LOC_MAIN_PLATEFORM).__BB_OBFUSCATOR_21();
                    // Nothing here changes the result, so an unlocked file also returns true.
                    break;
                // From here on, each case shows one fixed message. Blue or red sets its colour,
                // and window or patToolbar sets where it appears. None of these cases change the
                // result.
                case "[HIDENAME]":
                    // The message holds a non-ASCII character, so how it looks depends on the font
                    // used by the main window.
                    MSG.AffMultiple_OnCurrent("clé", MSGcolor.blue, OSTarget.window);
                    break;
                case "underRedevelopment":
                    MSG.AffMultiple_OnCurrent("listall", MSGcolor.blue, OSTarget.window);
                    break;
                case "_":
                    MSG.AffMultiple_OnCurrent("EnterMaze2", MSGcolor.blue, OSTarget.window);
                    break;
                case "VolumePupitre":
                    MSG.AffMultiple_OnCurrent("menu ", MSGcolor.red, OSTarget.window);
                    break;
                // Several labels share one body, so every command listed above a body shows that
                // same message.
                case "param file ":
                case "autosps":
                    // Both labels show the same text in the toolbar, not in the main window used
                    // by the previous cases.
                    MSG.AffMultiple_OnCurrent("GetMaxChars() ", MSGcolor.red, OSTarget.patToolbar);
                    break;
                case "</size>":
                case "using default battle zone":
                    // The label "</size>" is matched as plain text. Only input that is exactly
                    // that tag reaches this case.
                    MSG.AffMultiple_OnCurrent("an object component of Territoire already exists and is called ", MSGcolor.red, OSTarget.window);
                    break;
                case "- ":
                case "choose":
                case "impoVirtInProgress":
                case "chargement des options dans le jeu":
                case "elevator":
                case "helmetcrest":
                    // This shows an empty text in the main window and nothing else.
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.window);
                    break;
                case "Shaders/Dissolve/SpriteColorDissolveBorderColorHardMix":
                    MSG.AffMultiple_OnCurrent("Trying to overwrite ones that are already awaken from loaded SaveGame", MSGcolor.red, OSTarget.window);
                    break;
                case "sps_AelitaPapers_canada":
                    MSG.AffMultiple_OnCurrent("#f7547C20", MSGcolor.red, OSTarget.patToolbar);
                    break;
                case "LOC_CathedralDamaged":
                    MSG.AffMultiple_OnCurrent("setInsideElevator ", MSGcolor.blue, OSTarget.window);
                    break;
                case "/":
                case "workSession":
                    MSG.AffMultiple_OnCurrent("P", MSGcolor.red, OSTarget.patToolbar);
                    break;
                case "_AlbedoColor":
                    MSG.AffMultiple_OnCurrent(" LaunchAndStartOrbit", MSGcolor.blue, OSTarget.patToolbar);
                    break;
                case "DO FOLLOW":
                    MSG.AffMultiple_OnCurrent("is already submitting", MSGcolor.blue, OSTarget.window);
                    break;
                case "en":
                case "unknownVirtualBuild":
                    MSG.AffMultiple_OnCurrent("- missingName -", MSGcolor.red, OSTarget.window);
                    break;
                case "transition":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.patToolbar);
                    break;
                case "scanCamAlphaAnim":
                    MSG.AffMultiple_OnCurrent("no diary content", MSGcolor.blue, OSTarget.patToolbar);
                    break;
                case "Cutscene // cant Find base":
                    MSG.AffMultiple_OnCurrent("obj_closedElevator", MSGcolor.red, OSTarget.patToolbar);
                    break;
                case "(sameAsPrevious)":
                    MSG.AffMultiple_OnCurrent("SKID / fixing DomainClearLikeReload lastRegisteredSector = null", MSGcolor.blue, OSTarget.patToolbar);
                    break;
                case "action ":
                    MSG.AffMultiple_OnCurrent("Task_LOAD - GameSceneData COMPLETE", MSGcolor.blue, OSTarget.patToolbar);
                    break;
                case "SetLines: ":
                    MSG.AffMultiple_OnCurrent("NO SECTOR FOUND (even destroyed one) TO EMERGE from", MSGcolor.blue, OSTarget.window);
                    break;
                case "battleActionSelected ":
                    MSG.AffMultiple_OnCurrent("cannot find locConfig for ", MSGcolor.red, OSTarget.patToolbar);
                    break;
                case "digitalcostume":
                    MSG.AffMultiple_OnCurrent("</size>\n ", MSGcolor.red, OSTarget.window);
                    break;
                case "ShowPointer":
                    MSG.AffMultiple_OnCurrent("FutureCity", MSGcolor.blue, OSTarget.window);
                    break;
                case " | TIME LoadTimeScale before displayed: ":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.window);
                    break;
                case "vcam_FPS":
                    MSG.AffMultiple_OnCurrent("ulrich", MSGcolor.red, OSTarget.window);
                    break;
                case "towerPod_":
                    MSG.AffMultiple_OnCurrent("locatorBigBarWait", MSGcolor.blue, OSTarget.window);
                    break;
                case "navskid":
                    MSG.AffMultiple_OnCurrent("elevatorMoving", MSGcolor.blue, OSTarget.patToolbar);
                    break;
                case "scName complex":
                    MSG.AffMultiple_OnCurrent("voicemodifier", MSGcolor.red, OSTarget.window);
                    break;
                case "pause":
                    MSG.AffMultiple_OnCurrent("PREDEVIRT: ", MSGcolor.red, OSTarget.window);
                    break;
                case "_MainTex":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.window);
                    break;
                case "syncing":
                case "saveInfo":
                case "SimpleTeleportTrigger OnCallOverridden":
                case " set TiredStatus from missionEnd":
                    MSG.AffMultiple_OnCurrent("checkingXStopped", MSGcolor.blue, OSTarget.window);
                    break;
                case "indispo":
                    MSG.AffMultiple_OnCurrent(" // isPAUSEMENU: ", MSGcolor.blue, OSTarget.patToolbar);
                    break;
                case "RAZbyFENLEREN_step07":
                    MSG.AffMultiple_OnCurrent("failedOperation", MSGcolor.red, OSTarget.window);
                    break;
                case " it has been already playing during this second":
                    MSG.AffMultiple_OnCurrent("pasteur", MSGcolor.red, OSTarget.patToolbar);
                    break;
                case "visual_unstableMovement":
                    MSG.AffMultiple_OnCurrent("elevatorLocked", MSGcolor.blue, OSTarget.patToolbar);
                    break;
                case "carthageTunnel_Close":
                    MSG.AffMultiple_OnCurrent("skid", MSGcolor.red, OSTarget.window);
                    break;
                case "cadreTransfReverse":
                    MSG.AffMultiple_OnCurrent("white", MSGcolor.blue, OSTarget.window);
                    break;
                // The label is compared as literal text, with its braces and zeros, and is never
                // used as a format string. The user must type it exactly as written, for example
                // "rec_{0:0000}_{1:00}_{2:00}".
                case "rec_{0:0000}_{1:00}_{2:00}":
                    MSG.AffMultiple_OnCurrent("ReadmeScene", MSGcolor.red, OSTarget.window);
                    break;
                // As with the label above, "{0:000000}" matches only when those exact characters
                // are typed. A number such as "000123" does not match and returns false.
                case "{0:000000}":
                    MSG.AffMultiple_OnCurrent("TIME MARKER NOTIFIER ADDED: ", MSGcolor.red, OSTarget.patToolbar);
                    break;
                case "LOC_Cable":
                case "WaitOneYield":
                    MSG.AffMultiple_OnCurrent("FxNoVirtanm", MSGcolor.red, OSTarget.window);
                    break;
                case "transfptc_virtual":
                    MSG.AffMultiple_OnCurrent("_AlbedoColor", MSGcolor.blue, OSTarget.window);
                    break;
                case "StringValue '":
                case "CanZoom":
                    MSG.AffMultiple_OnCurrent("off", MSGcolor.red, OSTarget.patToolbar);
                    break;
                case " targetReached ":
                case "o":
                    MSG.AffMultiple_OnCurrent("Couldn't find mapItem of name ", MSGcolor.blue, OSTarget.window);
                    break;
                case "NOTFOUND":
                case "pink":
                    MSG.AffMultiple_OnCurrent("createProfileForCycleX", MSGcolor.blue, OSTarget.window);
                    break;
                case "Camera.RenderInMilliseconds":
                // "{0:000} - {1}" contains spaces around the dash, and all of them are part of the
                // command that must be typed.
                case "{0:000} - {1}":
                    MSG.AffMultiple_OnCurrent("energy", MSGcolor.blue, OSTarget.window);
                    break;
                case "DoFadeOut Stopped because RAZ.restarting or !GameScene.initEnd":
                case "close":
                    MSG.AffMultiple_OnCurrent("skidbladnir", MSGcolor.blue, OSTarget.patToolbar);
                    break;
                case "montagne":
                case "_BaseColor":
                    MSG.AffMultiple_OnCurrent("quartier", MSGcolor.blue, OSTarget.window);
                    break;
                case "SpawnINGCircuitConfig from list only":
                case "BattleGuide recyclable":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.patToolbar);
                    break;
                case "skidbladnirVmap_Finalize":
                case "chapterID":
                case "TRYRemove itemRef":
                    MSG.AffMultiple_OnCurrent(", its build status is already 'not created' - something has been bypassed", MSGcolor.red, OSTarget.window);
                    break;
                case "cannotAddRelay":
                    MSG.AffMultiple_OnCurrent("[LW]", MSGcolor.blue, OSTarget.patToolbar);
                    break;
                case "jeremie":
                    MSG.AffMultiple_OnCurrent("tunnelSectorShort", MSGcolor.red, OSTarget.patToolbar);
                    break;
                case "REBOOT/ CloseDo = ":
                    MSG.AffMultiple_OnCurrent("[TOKEN]", MSGcolor.red, OSTarget.patToolbar);
                    break;
                case "keyboardInput_Left":
                case "osToolbarScaleDown":
                    MSG.AffMultiple_OnCurrent("_Interpolation", MSGcolor.red, OSTarget.window);
                    break;
                case "centralenucleaire":
                    MSG.AffMultiple_OnCurrent("niltava", MSGcolor.red, OSTarget.patToolbar);
                    break;
                case " seconds ago</size>":
                    MSG.AffMultiple_OnCurrent("CheckCriticalLeft", MSGcolor.blue, OSTarget.window);
                    break;
                case "_ColorNewFresnel":
                    MSG.AffMultiple_OnCurrent("skidbladnir", MSGcolor.red, OSTarget.window);
                    break;
                case "Shaders/Dissolve/SpriteColorDissolveBorderTextureDifference":
                    // The message is an unclosed colour tag, the same text the first group sends
                    // to the toolbar, so what appears depends on how the toolbar handles rich
                    // text.
                    MSG.AffMultiple_OnCurrent("<color=", MSGcolor.blue, OSTarget.patToolbar);
                    break;
                case "TowerInterface":
                    MSG.AffMultiple_OnCurrent("battleTxtDisappear", MSGcolor.blue, OSTarget.patToolbar);
                    break;
                case "ANSWER_EXIT":
                    MSG.AffMultiple_OnCurrent("gallinule", MSGcolor.blue, OSTarget.window);
                    break;
                case "BitmapContent/Spritesheet/carteJeuFond":
                    MSG.AffMultiple_OnCurrent("taldalor", MSGcolor.blue, OSTarget.patToolbar);
                    break;
                case "vehicule non reconnu pour l'embarquement":
                    MSG.AffMultiple_OnCurrent("couldn't find FVirtualShellPrefab component in parent: ", MSGcolor.blue, OSTarget.patToolbar);
                    break;
                case "AEGATES":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.patToolbar);
                    break;
                case "overwing":
                    MSG.AffMultiple_OnCurrent("TextFiles/article8_en", MSGcolor.red, OSTarget.patToolbar);
                    break;
                case "blockNumTooLow":
                    MSG.AffMultiple_OnCurrent(">", MSGcolor.red, OSTarget.patToolbar);
                    break;
                case "[X]":
                    MSG.AffMultiple_OnCurrent("_Origin", MSGcolor.red, OSTarget.patToolbar);
                    break;
                case "skidbladnir":
                case "directionalLightUHD not found":
                    MSG.AffMultiple_OnCurrent("1", MSGcolor.blue, OSTarget.window);
                    break;
                case "cloneErreur2":
                    MSG.AffMultiple_OnCurrent("transSelectMemory", MSGcolor.blue, OSTarget.window);
                    break;
                case "mastercode":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.patToolbar);
                    break;
                case "seamap":
                    MSG.AffMultiple_OnCurrent("es", MSGcolor.red, OSTarget.window);
                    break;
                // This is the only case besides the first group with a side effect beyond a
                // message. It acts on the Skidbladnir instance and shows no text.
                case "lab":
                    IFSCL.Skid.Skidbladnir.instance.__BB_OBFUSCATOR_45();
                    // This is set explicitly, so "lab" always returns false.
                    cipher = false;
                    // Because the result is false even though the call above ran, a caller that
                    // retries or reports unknown commands on false treats "lab" as unknown after
                    // its effect has already happened.
                    break;
                // Any command not listed above, and a null command, shows nothing and returns
                // false.
                default:
                    // No message is shown on this path, so unmatched input leaves no trace on
                    // screen. Any reporting is left to the caller that reads the false result.
                    cipher = false;
                    break;
            }
            // A caller that treats false as "unrecognised" gets it only for "lab" and for
            // commands not listed.
            return cipher;
        }
    }
}

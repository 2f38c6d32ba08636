/*
 * Maps a typed command string to a fixed effect, and tells the caller whether the command was
 * handled. Most cases print one fixed message through MSG.AffMultiple_OnCurrent, each with its own
 * colour and OSTarget. Three cases do more. One sets VarG.cipher and refreshes
 * Television3D.Instance when VarG.gameMode is None. One shows diary messages and, while the diary
 * file is unlocked, updates three LocDisplayable references. One asks Skidbladnir.instance to try
 * a special move. Several case labels often share one body, and the only state touched is static
 * or singleton state reached through VarG, HolovisFile, LocDisplayableREF, Television3D and
 * Skidbladnir.
 */
using IFSCL.AbstractWorld;
using IFSCL.Skid;
using UnityEngine;

namespace IFSCL
{
    public partial class CommandsOther : MonoBehaviour
    {
        /// <summary>
        /// Static, so callers need no CommandsOther instance. Matching is exact, ordinal and
        /// case-sensitive, with no trimming: "Ulrich" or "ulrich " with a trailing space reach
        /// default and return false, while "ulrich" reaches the special-move case.
        /// </summary>
        public static bool TryOtherCommand(string cmd)
        {
            // Starts as true and stays true for every branch except the special-move branch and
            // the default, so callers get false when that move is refused or the command unknown.
            bool result = true;
            // C# string switch compares by value and throws on no input other than null handling:
            // a null cmd matches no case and falls to default, returning false.
            switch (cmd)
            {
                // These seven labels share one body, so any of them has the same effect. The
                // labels are compared as literal text, and the escape in "\n infinite wait" is a
                // real newline character.
                case "mixamorig_":
                case "ClassSubtitleBanner recycle":
                case "\n infinite wait":
                case "rassemblementAC":
                case "sector":
                case "CanAttackAtAnyTime + TryAttackWhileWaiting":
                case "cible":
                {
                    // When a game mode is already set, this branch does nothing and still returns
                    // true, so callers cannot tell a skipped effect from an applied one.
                    if (VarG.gameMode == GameMode.None)
                    {
                        // The flag is set before the refresh, so anything UpdateDisplay reads from
                        // VarG.cipher during this call already sees true.
                        VarG.cipher = true;
                        Television3D.Instance.UpdateDisplay();
                        // The message goes out after the display refresh, on OS0 in blue.
                        MSG.AffMultiple_OnCurrent(")", MSGcolor.blue, OSTarget.OS0);
                    }
                    break;
                }
                // An empty command string matches here because "" is one of the labels. So a blank
                // input line is handled by the diary branch and returns true instead of reaching
                // default.
                case "Vertical":
                case "</color>":
                case "":
                {
                    // The lock state of the DalrenorDiary file chooses the branch. While locked,
                    // only one blue message is sent to OS0 and no displayable is changed.
                    if (HolovisFile.GetByType(HolovisType.DalrenorDiary).locked)
                    {
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(""), MSGcolor.blue, OSTarget.OS0);
                    }
                    else
                    {
                        // In the unlocked branch, two red messages go to OS1 and OS0, then a blue
                        // one to OS0, all sent before any displayable is touched.
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("remove"), MSGcolor.red, OSTarget.OS1);
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(">>"), MSGcolor.red, OSTarget.OS0);
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("recognized config_multiAgentMK13"), MSGcolor.blue, OSTarget.OS0);
                        // The displayables are reached through three different lookups
                        // (GetREFByName, GetREF, FindREF). The order is unlock the diary, show the
                        // desktop, refresh the diary folder, so the folder refresh runs after the
                        // unlock.
                        LocDisplayableREF.GetREFByName(LocDisplayable.DalrenorDiary).Unlock();
                        LocDisplayableREF.GetREF(LocDisplayable.Desktop).Show();
                        LocDisplayableREF.FindREF(LocDisplayable.DiaryFolder).Refresh();
                    }
                    break;
                }
                case "beingDestroyed":
                {
                    // Prints one fixed blue line on OS0 and changes no state, like most
                    // single-message cases below.
                    MSG.AffMultiple_OnCurrent(" was in navskid, will be devirt by OnNavskid demater", MSGcolor.blue, OSTarget.OS0);
                    break;
                }
                // The label is a single non-ASCII character, and ordinal matching compares code
                // units. An input that writes the same visible character as a base letter plus a
                // combining mark does not match and falls to default.
                case "ń":
                {
                    MSG.AffMultiple_OnCurrent("snowfinch", MSGcolor.red, OSTarget.OS1);
                    break;
                }
                case "tskid":
                {
                    MSG.AffMultiple_OnCurrent("IFSCL ", MSGcolor.blue, OSTarget.OS0);
                    break;
                }
                // Two labels share this body, and the label text containing spaces must match in
                // full, including the trailing space.
                case "razFX":
                case "OnGameEvent CheckResolve started for ":
                {
                    MSG.AffMultiple_OnCurrent("elevator2D_internalDoorOpen", MSGcolor.blue, OSTarget.OS0);
                    break;
                }
                case "laptop":
                case "tabAnmIdle":
                {
                    MSG.AffMultiple_OnCurrent("changelog", MSGcolor.red, OSTarget.OS1);
                    break;
                }
                // Seven labels, including the plain word "play", all print the same blue message
                // on OS0.
                case "play":
                case "WaitLoad: all programs creation":
                case "Fenetre_":
                case ">>>>>>>TargetAllEnemies":
                case " those are :":
                case "infront":
                case "piculet":
                {
                    MSG.AffMultiple_OnCurrent("noReplikaFoundYetWarning", MSGcolor.blue, OSTarget.OS0);
                    break;
                }
                case "webInputTooltipShowSync":
                {
                    MSG.AffMultiple_OnCurrent("LUDANOV", MSGcolor.red, OSTarget.OS1);
                    break;
                }
                case "_fxBLIP":
                {
                    MSG.AffMultiple_OnCurrent("OnExchangeGraphStart", MSGcolor.red, OSTarget.OS1);
                    break;
                }
                case "</code>":
                {
                    MSG.AffMultiple_OnCurrent("terrainSurvol", MSGcolor.red, OSTarget.OS0);
                    break;
                }
                // A label with a leading space and padding like " | day = " matches only that
                // exact text. The input "| day =" without the spaces falls to default.
                case "countdownDiffVirtImpo":
                case " | day = ":
                {
                    MSG.AffMultiple_OnCurrent("headingToScanners", MSGcolor.red, OSTarget.OS0);
                    break;
                }
                case "textUpdate error: btnArray undefined ":
                {
                    MSG.AffMultiple_OnCurrent("TRY SET AI TARGET (alternatif): ", MSGcolor.blue, OSTarget.OS1);
                    break;
                }
                case "[X]":
                {
                    MSG.AffMultiple_OnCurrent("PV superior to 100", MSGcolor.blue, OSTarget.OS0);
                    break;
                }
                case "_ColorNew":
                {
                    MSG.AffMultiple_OnCurrent("bare-eye", MSGcolor.red, OSTarget.OS1);
                    break;
                }
                case "wanabeTransf":
                {
                    MSG.AffMultiple_OnCurrent("aligner", MSGcolor.red, OSTarget.OS0);
                    break;
                }
                case "caInterface":
                case "aelita":
                {
                    MSG.AffMultiple_OnCurrent("ACCESS", MSGcolor.red, OSTarget.OS1);
                    break;
                }
                case "noDataToRetrieve":
                {
                    MSG.AffMultiple_OnCurrent("Init", MSGcolor.blue, OSTarget.OS1);
                    break;
                }
                case "impoVirtInProgress":
                {
                    MSG.AffMultiple_OnCurrent("diarykawa", MSGcolor.red, OSTarget.OS0);
                    break;
                }
                case "ammoLwReload":
                {
                    MSG.AffMultiple_OnCurrent("_ColorCurrent", MSGcolor.blue, OSTarget.OS1);
                    break;
                }
                case "no enough relay Spots":
                {
                    MSG.AffMultiple_OnCurrent("exception_fragment1", MSGcolor.red, OSTarget.OS0);
                    break;
                }
                case "yumishouse":
                {
                    MSG.AffMultiple_OnCurrent("shortwing", MSGcolor.red, OSTarget.OS1);
                    break;
                }
                case "taldalor":
                {
                    // The message text is passed unchanged as one string, so its full length is
                    // printed in one call.
                    MSG.AffMultiple_OnCurrent("les components de panneauCircuit ont sauter, probablement ceux des digipad de labo aussi. origine inconnue", MSGcolor.blue, OSTarget.OS1);
                    break;
                }
                case "BBOX_undefined":
                {
                    MSG.AffMultiple_OnCurrent("tunnelSectorShort", MSGcolor.red, OSTarget.OS1);
                    break;
                }
                case "activeLoop":
                {
                    MSG.AffMultiple_OnCurrent("terminerInterface", MSGcolor.blue, OSTarget.OS0);
                    break;
                }
                case "loadSave":
                {
                    MSG.AffMultiple_OnCurrent("supercalculateur", MSGcolor.blue, OSTarget.OS1);
                    break;
                }
                case ": 0":
                {
                    MSG.AffMultiple_OnCurrent("noSurfaceSectorAvailable", MSGcolor.blue, OSTarget.OS1);
                    break;
                }
                case "IsTransitioningTO_Raw = ":
                {
                    MSG.AffMultiple_OnCurrent("sps_jeremieFiles_ulrichYumi", MSGcolor.red, OSTarget.OS1);
                    break;
                }
                case " no costume has been found, fallback on template":
                {
                    MSG.AffMultiple_OnCurrent("couldn't find multiAgentSource data ", MSGcolor.blue, OSTarget.OS1);
                    break;
                }
                // The printed message here is a single space, sent in red to OS0.
                case "_ColorNewFresnel":
                {
                    MSG.AffMultiple_OnCurrent(" ", MSGcolor.red, OSTarget.OS0);
                    break;
                }
                case "OnLoadingScreenClick":
                {
                    MSG.AffMultiple_OnCurrent("Assets/_ENVIRONMENTS/InteriorCable/LOC_Cable.unity", MSGcolor.red, OSTarget.OS1);
                    break;
                }
                case "METHOD FOUND = ":
                {
                    MSG.AffMultiple_OnCurrent("valString", MSGcolor.red, OSTarget.OS1);
                    break;
                }
                case "charles_devire_TITLE_SCREEN":
                {
                    MSG.AffMultiple_OnCurrent("no currentPupitre to display '", MSGcolor.red, OSTarget.OS1);
                    break;
                }
                // A label that looks like markup is still compared as plain text: only the literal
                // input "<size=80%>" matches, and no tag is parsed.
                case "<size=80%>":
                {
                    MSG.AffMultiple_OnCurrent("</color>", MSGcolor.blue, OSTarget.OS1);
                    break;
                }
                // The message argument here is empty, and the result is still true.
                case "william":
                {
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.OS1);
                    break;
                }
                case "callVirtIllumination":
                {
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.OS0);
                    break;
                }
                // Four labels share this body. The first starts with a newline character, so only
                // input that begins with that newline matches it.
                case "\ngfortran -o monprog monprog.f90":
                case "symbole_aelita":
                case "tour random définie pour la virtualisation du monstre : ":
                case "emplacements":
                {
                    MSG.AffMultiple_OnCurrent("LWlockedInsideScRoom", MSGcolor.blue, OSTarget.OS1);
                    break;
                }
                case "monal-partridge":
                {
                    MSG.AffMultiple_OnCurrent("true", MSGcolor.red, OSTarget.OS1);
                    break;
                }
                case "TeleportOutCable part 3":
                {
                    MSG.AffMultiple_OnCurrent("SIM/ trying to find line ", MSGcolor.blue, OSTarget.OS0);
                    break;
                }
                case " )":
                {
                    MSG.AffMultiple_OnCurrent("Sprites/Default", MSGcolor.blue, OSTarget.OS1);
                    break;
                }
                case "energieCase2AnmReverse":
                {
                    MSG.AffMultiple_OnCurrent("folder_personalDiary", MSGcolor.blue, OSTarget.OS0);
                    break;
                }
                case "pod_navskidS":
                {
                    MSG.AffMultiple_OnCurrent("$presetDefault", MSGcolor.blue, OSTarget.OS1);
                    break;
                }
                case "portrait":
                {
                    MSG.AffMultiple_OnCurrent(" ", MSGcolor.red, OSTarget.OS1);
                    break;
                }
                case "teleportFloorTrigger":
				{
						MSG.AffMultiple_OnCurrent("basicAttack_", MSGcolor.red, OSTarget.OS1);
					break;
				}
                case "LyokoGuidePrefab":
                {
                    MSG.AffMultiple_OnCurrent("showCat", MSGcolor.blue, OSTarget.OS0);
                    break;
                }
                // This one-letter label needs the whole input to equal it. Longer input that
                // starts with the same letter does not match.
                case "i":
                case "jeremieFiles_sp":
                {
                    MSG.AffMultiple_OnCurrent("DIFFVIRT ANNULATION - devirt inattendue", MSGcolor.red, OSTarget.OS0);
                    break;
                }
                case "controlDown":
				{
						MSG.AffMultiple_OnCurrent(" failed to load.", MSGcolor.red, OSTarget.OS0);
					break;
				}
                case "actionAlreadyPerformed":
                case "miniPopCard_Show":
                {
                    MSG.AffMultiple_OnCurrent("stonechat", MSGcolor.red, OSTarget.OS1);
                    break;
                }
                // This body and the one for "hasTowerAtkOnce = " send the same text, colour and
                // target. Changing one leaves the other as it is.
                case "cannotSaveWhileLwFalling":
                case "link":
                {
                    MSG.AffMultiple_OnCurrent("navskidS", MSGcolor.blue, OSTarget.OS1);
                    break;
                }
                case "UNKNOWN DATA":
                {
                    MSG.AffMultiple_OnCurrent(" )", MSGcolor.blue, OSTarget.OS1);
                    break;
                }
                case "scythebill":
                {
                    MSG.AffMultiple_OnCurrent("TotalATT_EnemyGuides ", MSGcolor.blue, OSTarget.OS1);
                    break;
                }
                // A lone newline is a command of its own here. Input that was not trimmed and is
                // just a line break therefore prints this message and returns true.
                case "\n":
                case "U":
                {
                    MSG.AffMultiple_OnCurrent("#1B2426", MSGcolor.blue, OSTarget.OS1);
                    break;
                }
                case "VolumeFenetres":
                case "tunnelSector":
                {
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.OS0);
                    break;
                }
                case "wrong month: ":
                case "_Outline_Color_1":
                {
                    MSG.AffMultiple_OnCurrent(" points de dégats sur SHIELD", MSGcolor.red, OSTarget.OS0);
                    break;
                }
                case "obj_":
                {
                    MSG.AffMultiple_OnCurrent("dLight_dawn", MSGcolor.blue, OSTarget.OS0);
                    break;
                }
                case "_EmissionColor":
                case "ZoomedMode":
                {
                    MSG.AffMultiple_OnCurrent("tour", MSGcolor.blue, OSTarget.OS1);
                    break;
                }
                case "t_":
                {
                    MSG.AffMultiple_OnCurrent("frontPageCurved", MSGcolor.red, OSTarget.OS0);
                    break;
                }
                case "noTime":
                {
                    MSG.AffMultiple_OnCurrent("desaffichageMenu ", MSGcolor.red, OSTarget.OS0);
                    break;
                }
                case "tanager":
                case "<line-indent=29>":
                {
                    MSG.AffMultiple_OnCurrent("<color=magenta>ON ENABLE ", MSGcolor.red, OSTarget.OS0);
                    break;
                }
                case "locked":
                {
                    MSG.AffMultiple_OnCurrent("mvoix_idle", MSGcolor.blue, OSTarget.OS0);
                    break;
                }
                case "startStudyingBook":
                {
                    MSG.AffMultiple_OnCurrent("Turn to Lock with Pointer", MSGcolor.red, OSTarget.OS0);
                    break;
                }
                case "navskidY":
                {
                    MSG.AffMultiple_OnCurrent("uploadingStructuredFd", MSGcolor.blue, OSTarget.OS0);
                    break;
                }
                case "SatTransitionKadic":
                {
                    MSG.AffMultiple_OnCurrent("decreaseCalculationPower", MSGcolor.blue, OSTarget.OS0);
                    break;
                }
                case "not playing ":
                {
                    MSG.AffMultiple_OnCurrent("0%", MSGcolor.blue, OSTarget.OS1);
                    break;
                }
                case "hasTowerAtkOnce = ":
                {
                    MSG.AffMultiple_OnCurrent("navskidS", MSGcolor.blue, OSTarget.OS1);
                    break;
                }
                case "mvoix_idle":
                {
                    MSG.AffMultiple_OnCurrent("<color=#B93E41FF>", MSGcolor.red, OSTarget.OS0);
                    break;
                }
                case "tunnelSectorShort":
                {
                    MSG.AffMultiple_OnCurrent("profile", MSGcolor.blue, OSTarget.OS1);
                    break;
                }
                case "skidbladnir":
				{
						MSG.AffMultiple_OnCurrent("LOADING CEDEROM READER\n", MSGcolor.red, OSTarget.OS1);
					break;
				}
                // Exactly one space matches here. An empty string goes to the diary case, and two
                // spaces match no label and reach default.
                case " ":
                {
                    MSG.AffMultiple_OnCurrent("oilbird", MSGcolor.red, OSTarget.OS0);
                    break;
                }
                case "ccs.spawned ":
                {
                    MSG.AffMultiple_OnCurrent("Sprite/SpriteColorShiftRadial", MSGcolor.blue, OSTarget.OS1);
                    break;
                }
                case "indispo: ":
                {
                    MSG.AffMultiple_OnCurrent("prologue", MSGcolor.red, OSTarget.OS0);
                    break;
                }
                case "_Interpolation":
                case "demat - VmapObject is already NULL":
                {
                    MSG.AffMultiple_OnCurrent("stone-curlew", MSGcolor.red, OSTarget.OS1);
                    break;
                }
                // The braces in this label are literal characters. No formatting is applied before
                // matching, so the input must contain "{0}" and "{1}" as written.
                case "Received notification of type {0} at time {1}":
                {
                    MSG.AffMultiple_OnCurrent("_EmissionColor", MSGcolor.red, OSTarget.OS1);
                    break;
                }
                case "_HDRColor":
                {
                    MSG.AffMultiple_OnCurrent(" on ", MSGcolor.red, OSTarget.OS0);
                    break;
                }
                case "skidOutOfBounds":
                {
                    MSG.AffMultiple_OnCurrent("none", MSGcolor.red, OSTarget.OS0);
                    break;
                }
                // The two labels share the only case whose result depends on a call. The command
                // is recognised either way, but a refused move reports false.
                case "ulrich":
                case "towerroad":
                {
                    // TrySpecialMove runs for its effect and its bool return. A false answer is
                    // the only thing that turns result off in a recognised case.
                    if (!Skidbladnir.instance.TrySpecialMove())
                    {
                        result = false;
                    }
                    break;
                }
                // Unrecognised commands return false, like a refused special move.
                default:
                    // No message is printed for an unknown command, so any feedback to the user
                    // has to come from the caller.
                    result = false;
                    break;
            }
            // Returns true unless the special move was refused or the command is unknown.
            return result;
        }
    }
}

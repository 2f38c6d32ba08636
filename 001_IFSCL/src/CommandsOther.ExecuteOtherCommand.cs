/*
 * Answers a fixed set of command strings. ExecuteOtherCommand tests cmd against literal values
 * from top to bottom. The first branch that matches normally prints a response through
 * MSG.AffMultiple_OnCurrent, with a chosen MSGcolor and OSTarget, and returns false, so branch
 * order decides which response a literal gets. Three branches depend on shared state: the game
 * mode (which also drives the cipher flag and the television), the lock on the DalrenorDiary
 * holovis file and its displayable refs, and Skidbladnir availability. A string that matches
 * nothing, including null, leaves with true and no side effect.
 */
using IFSCL.AbstractWorld;
using IFSCL.Skid;
using UnityEngine;

namespace IFSCL
{
    public partial class CommandsOther : MonoBehaviour
    {
        /// <summary>
        /// Returns false once a branch has handled cmd. Returns true when nothing matched, when a
        /// first-group command arrives outside GameMode.None, or from the last branch when
        /// Skidbladnir is not available. Comparisons use C# string equality, which is ordinal and
        /// case-sensitive with no trimming, so "Concert" and "concert " count as different
        /// commands. A null cmd equals none of the literals and ends with true.
        /// </summary>
        public static bool ExecuteOtherCommand(string cmd)
        {
            // Seven alternatives share one outcome. A command added to this group gets the
            // game-mode check below rather than a plain message.
            if (cmd == "HasCollided with " || cmd == "OperatingSystem" || cmd == "blue" || cmd == "manta"
                || cmd == "carthageBridge_tower" || cmd == "resting damages = " || cmd == "book_julesVernes")
            {
                // Only when no game mode is active does this group act: it clears the cipher flag,
                // switches the television off and prints its message to the Kernel target, then
                // returns false.
                if (VarG.gameMode == GameMode.None)
                {
                    VarG.cipher = false;
                    Television3D.Instance.SwitchOff();
                    MSG.AffMultiple_OnCurrent("END", MSGcolor.blue, OSTarget.Kernel);
                    return false;
                }
                // In any other game mode the group returns true with nothing changed, which is the
                // same result an unmatched command gets at the end of the method.
                return true;
            }
            // Three alternatives lead to the DalrenorDiary handling. Unlike the plain branches,
            // what happens depends on the current locked flag of that holovis file.
            if (cmd == "TryOpenDoor of " || cmd == "aelitaWillTakeCare" || cmd == "'loaded twice ?")
            {
                // While the diary file is locked, one diary line is printed and the method returns
                // false without touching any displayable ref.
                if (HolovisFile.GetFile(HolovisType.DalrenorDiary).locked)
                {
                    MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("sonarBoosted"), MSGcolor.blue, OSTarget.sectSpace);
                    return false;
                }
                // Once the file is unlocked, three diary lines go to sectSpace in this order, the
                // middle one in red, before the interface is updated.
                MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(" ended (realUnit.objectifLastReached = "), MSGcolor.blue, OSTarget.sectSpace);
                MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("erreurCoord"), MSGcolor.red, OSTarget.sectSpace);
                MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("kadic"), MSGcolor.blue, OSTarget.sectSpace);
                // The alert is hidden, the icon unlocked and the diary window shown. These calls
                // run again each time a matching command arrives while the file is unlocked, not
                // only the first time.
                LocDisplayableREF.GetRef(LocDisplayable.DalrenorDiaryAlert).Hide();
                LocDisplayableREF.GetRef(LocDisplayable.DalrenorDiaryIcon).Unlock();
                LocDisplayableREF.GetWindow(LocDisplayable.DalrenorDiary).Show();
                return false;
            }
            // From here to the last branch each branch follows the plain pattern: print one fixed
            // message with a fixed colour and target, then return false with no state change.
            if (cmd == "distance")
            {
                MSG.AffMultiple_OnCurrent("mixamorig:", MSGcolor.red, OSTarget.Kernel);
                return false;
            }
            if (cmd == "actionAlreadyPerformed")
            {
                MSG.AffMultiple_OnCurrent("_", MSGcolor.blue, OSTarget.Kernel);
                return false;
            }
            if (cmd == "EnterMaze")
            {
                MSG.AffMultiple_OnCurrent("couldn't find subtitleRefOrigin of type ", MSGcolor.red, OSTarget.sectSpace);
                return false;
            }
            if (cmd == "frontrevirt")
            {
                MSG.AffMultiple_OnCurrent("used", MSGcolor.red, OSTarget.sectSpace);
                return false;
            }
            // Two command strings share this red Kernel message. Either one alone matches; they
            // are not combined or split from a longer cmd.
            if (cmd == "calculRouteNeedHub" || cmd == "initCompleted")
            {
                MSG.AffMultiple_OnCurrent("battleG_Target.Count: ", MSGcolor.red, OSTarget.Kernel);
                return false;
            }
            if (cmd == "aelita" || cmd == "shortMovieName")
            {
                MSG.AffMultiple_OnCurrent("NOTFOUND tv", MSGcolor.blue, OSTarget.Kernel);
                return false;
            }
            // Seven command strings, one of them containing rich-text markup, all map to a single
            // blue Kernel message. The markup is compared as raw characters, not rendered.
            if (cmd == "/" || cmd == "transp" || cmd == "SCHAEFFER" || cmd == "RandomDirectVirt"
                || cmd == ":</size><color=#8FC8E7> " || cmd == "undefined xanafiedLyokoWarrior" || cmd == "commence effacement")
            {
                MSG.AffMultiple_OnCurrent(" SetWorld ", MSGcolor.blue, OSTarget.Kernel);
                return false;
            }
            if (cmd == "TryAdd GameObjective ")
            {
                MSG.AffMultiple_OnCurrent("-", MSGcolor.red, OSTarget.Kernel);
                return false;
            }
            if (cmd == "red_1")
            {
                MSG.AffMultiple_OnCurrent("refPrgCarteScan not set", MSGcolor.red, OSTarget.sectSpace);
                return false;
            }
            if (cmd == "-")
            {
                MSG.AffMultiple_OnCurrent("Failed to get data privacy url: ", MSGcolor.blue, OSTarget.sectSpace);
                return false;
            }
            if (cmd == "monoscan" || cmd == "incorrectValue")
            {
                MSG.AffMultiple_OnCurrent("line-indent", MSGcolor.red, OSTarget.sectSpace);
                return false;
            }
            if (cmd == "Install ")
            {
                MSG.AffMultiple_OnCurrent("baseCollider not found for ", MSGcolor.red, OSTarget.Kernel);
                return false;
            }
            if (cmd == "quail")
            {
                MSG.AffMultiple_OnCurrent("ice", MSGcolor.blue, OSTarget.sectSpace);
                return false;
            }
            if (cmd == "")
            {
                MSG.AffMultiple_OnCurrent(" Anm ON DISAPPEAR COMPLETE", MSGcolor.red, OSTarget.sectSpace);
                return false;
            }
            if (cmd == "Memory.TotalReservedMemoryInBytes")
            {
                MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.Kernel);
                return false;
            }
            // Both alternatives must match in full. A cmd that merely contains one of them as a
            // substring falls through.
            if (cmd == "replika" || cmd == "cinemorphique_XANAPOCALYPSE_TALDALOR")
            {
                MSG.AffMultiple_OnCurrent("MUTE FALSE COUNTDOWN", MSGcolor.red, OSTarget.Kernel);
                return false;
            }
            // The literal is compared as text, so "0000.00" matches but a numerically equal "0.00"
            // or "0" does not.
            if (cmd == "0000.00")
            {
                MSG.AffMultiple_OnCurrent("GameBalanceList_DB", MSGcolor.red, OSTarget.sectSpace);
                return false;
            }
            if (cmd == "gaugeQTE")
            {
                MSG.AffMultiple_OnCurrent("UNKNOWN.gpbs", MSGcolor.red, OSTarget.sectSpace);
                return false;
            }
            if (cmd == "OnOpenSaveWindowDelegate has DELEGATE")
            {
                MSG.AffMultiple_OnCurrent("_TintColor", MSGcolor.red, OSTarget.sectSpace);
                return false;
            }
            if (cmd == "open")
            {
                MSG.AffMultiple_OnCurrent("territoireVmap", MSGcolor.red, OSTarget.Kernel);
                return false;
            }
            // The literal holds a closing colour tag, a newline and a size tag. cmd must carry
            // exactly those characters, newline included, to reach this branch.
            if (cmd == "</color>\n<size=85%>")
            {
                MSG.AffMultiple_OnCurrent("1", MSGcolor.red, OSTarget.sectSpace);
                return false;
            }
            if (cmd == "railway")
            {
                MSG.AffMultiple_OnCurrent("skid", MSGcolor.blue, OSTarget.Kernel);
                return false;
            }
            // A lone colon matches only when cmd is exactly ":", since nothing is trimmed or
            // split.
            if (cmd == ":")
            {
                MSG.AffMultiple_OnCurrent("Fade OUT rttpFilter", MSGcolor.red, OSTarget.sectSpace);
                return false;
            }
            if (cmd == "")
            {
                MSG.AffMultiple_OnCurrent("shouldn't uninstall remote program (", MSGcolor.blue, OSTarget.Kernel);
                return false;
            }
            if (cmd == "")
            {
                MSG.AffMultiple_OnCurrent("d", MSGcolor.blue, OSTarget.Kernel);
                return false;
            }
            if (cmd == "TryUpdateHolo | ")
            {
                MSG.AffMultiple_OnCurrent("carthage", MSGcolor.blue, OSTarget.Kernel);
                return false;
            }
            if (cmd == "UTF-8")
            {
                MSG.AffMultiple_OnCurrent("pheasant", MSGcolor.red, OSTarget.Kernel);
                return false;
            }
            if (cmd == "rampant")
            {
                MSG.AffMultiple_OnCurrent("targetUnreacheable", MSGcolor.blue, OSTarget.Kernel);
                return false;
            }
            if (cmd == "teleportTrigger in list is NULL")
            {
                MSG.AffMultiple_OnCurrent("HidePaths", MSGcolor.blue, OSTarget.sectSpace);
                return false;
            }
            if (cmd == ")")
            {
                MSG.AffMultiple_OnCurrent("create ", MSGcolor.red, OSTarget.sectSpace);
                return false;
            }
            if (cmd == "impoTowerKo")
            {
                MSG.AffMultiple_OnCurrent("instance is NULL", MSGcolor.red, OSTarget.sectSpace);
                return false;
            }
            if (cmd == "ShowPointer")
            {
                MSG.AffMultiple_OnCurrent("couldn't instantiate object: ", MSGcolor.red, OSTarget.Kernel);
                return false;
            }
            if (cmd == "EOUT")
            {
                MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Kernel);
                return false;
            }
            // Equality is exact, so "quail-dove" is not caught by the earlier "quail" branch even
            // though it starts with that text.
            if (cmd == "quail-dove")
            {
                MSG.AffMultiple_OnCurrent("impoRevirtInProgress", MSGcolor.blue, OSTarget.sectSpace);
                return false;
            }
            if (cmd == "ae.id" || cmd == "apostlebird")
            {
                MSG.AffMultiple_OnCurrent("%", MSGcolor.red, OSTarget.sectSpace);
                return false;
            }
            if (cmd == "navskidP")
            {
                MSG.AffMultiple_OnCurrent("_trueOrFakeBuildCode", MSGcolor.red, OSTarget.sectSpace);
                return false;
            }
            if (cmd == "_ColorCurrentFresnel" || cmd == "anomalyCaused" || cmd == "impoRevirtInProgress" || cmd == "lecteurBarresAnm")
            {
                MSG.AffMultiple_OnCurrent("ebq", MSGcolor.blue, OSTarget.sectSpace);
                return false;
            }
            if (cmd == " / activated=")
            {
                MSG.AffMultiple_OnCurrent("items", MSGcolor.red, OSTarget.sectSpace);
                return false;
            }
            // Matches only the row of asterisks followed by a newline character. The same
            // asterisks without the trailing newline fall through.
            if (cmd == "*******************************************\n")
            {
                MSG.AffMultiple_OnCurrent("meduse", MSGcolor.red, OSTarget.Kernel);
                return false;
            }
            if (cmd == "LineFadeInFromLG")
            {
                MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Kernel);
                return false;
            }
            if (cmd == "tern")
            {
                MSG.AffMultiple_OnCurrent("UNKNOWN", MSGcolor.blue, OSTarget.Kernel);
                return false;
            }
            if (cmd == "Holo3D_laptop")
            {
                MSG.AffMultiple_OnCurrent("Fx_TowerAttacked_Prefab", MSGcolor.red, OSTarget.Kernel);
                return false;
            }
            if (cmd == "")
            {
                MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.sectSpace);
                return false;
            }
            // The three leading spaces are part of the literal; "vbv: " without them does not
            // match.
            if (cmd == "   vbv: ")
            {
                MSG.AffMultiple_OnCurrent("fillToileRoute", MSGcolor.red, OSTarget.Kernel);
                return false;
            }
            if (cmd == "EndMoveMazeTweenReplacer")
            {
                MSG.AffMultiple_OnCurrent("PostProcessLayers", MSGcolor.blue, OSTarget.Kernel);
                return false;
            }
            if (cmd == "" || cmd == "turnstone")
            {
                MSG.AffMultiple_OnCurrent("POPUP/ CompleteConfirm ", MSGcolor.blue, OSTarget.Kernel);
                return false;
            }
            if (cmd == "[X]")
            {
                MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Kernel);
                return false;
            }
            if (cmd == "%" || cmd == "gardien")
            {
                MSG.AffMultiple_OnCurrent("swarm", MSGcolor.red, OSTarget.Kernel);
                return false;
            }
            if (cmd == "" || cmd == "grey")
            {
                MSG.AffMultiple_OnCurrent("elevatorDoor_AlreadyInUse", MSGcolor.red, OSTarget.Kernel);
                return false;
            }
            if (cmd == "ShowPointer" || cmd == "")
            {
                MSG.AffMultiple_OnCurrent("fr", MSGcolor.red, OSTarget.sectSpace);
                return false;
            }
            if (cmd == "saveImportInfo" || cmd == "buffer")
            {
                MSG.AffMultiple_OnCurrent("objectif ", MSGcolor.red, OSTarget.Kernel);
                return false;
            }
            if (cmd == "adnFrontiere" || cmd == "")
            {
                MSG.AffMultiple_OnCurrent("The stride must be evenly divisible by 4.", MSGcolor.blue, OSTarget.Kernel);
                return false;
            }
            if (cmd == "IFSCL" || cmd == " (still docked)")
            {
                MSG.AffMultiple_OnCurrent("yes", MSGcolor.red, OSTarget.sectSpace);
                return false;
            }
            if (cmd == "ReadmeScene" || cmd == " - TryFastConnexion SUCCEDED")
            {
                MSG.AffMultiple_OnCurrent("_MainColor", MSGcolor.red, OSTarget.Kernel);
                return false;
            }
            // "65" is compared as text as well, so "065" or " 65" would not reach this branch.
            if (cmd == "65")
            {
                MSG.AffMultiple_OnCurrent("firewall", MSGcolor.blue, OSTarget.sectSpace);
                return false;
            }
            if (cmd == "_BaseMap" || cmd == "circle_" || cmd == "_Interpolation")
            {
                MSG.AffMultiple_OnCurrent("aelita", MSGcolor.blue, OSTarget.Kernel);
                return false;
            }
            // A single space matches only that exact one-character string; two spaces fall through
            // to later tests.
            if (cmd == " ")
            {
                MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.Kernel);
                return false;
            }
            if (cmd == "RealWorldCanvas.instance is null")
            {
                MSG.AffMultiple_OnCurrent("IsEditor", MSGcolor.red, OSTarget.sectSpace);
                return false;
            }
            if (cmd == "Concert")
            {
                MSG.AffMultiple_OnCurrent("grey", MSGcolor.blue, OSTarget.Kernel);
                return false;
            }
            // "S" is case-sensitive, so "s" does not match. "\n" matches only a cmd that is a
            // single newline character.
            if (cmd == "S" || cmd == "\n")
            {
                MSG.AffMultiple_OnCurrent("tower that was being entered can't be found anymore (probably destroyed while entering it), we get out", MSGcolor.blue, OSTarget.Kernel);
                return false;
            }
            if (cmd == ")")
            {
                MSG.AffMultiple_OnCurrent("chemicplant", MSGcolor.blue, OSTarget.sectSpace);
                return false;
            }
            if (cmd == ".prefab")
            {
                MSG.AffMultiple_OnCurrent("carthage", MSGcolor.blue, OSTarget.sectSpace);
                return false;
            }
            if (cmd == "createMissionTitle2")
            {
                MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Kernel);
                return false;
            }
            if (cmd == "fr")
            {
                MSG.AffMultiple_OnCurrent("</mark>", MSGcolor.blue, OSTarget.sectSpace);
                return false;
            }
            if (cmd == "megatank")
            {
                MSG.AffMultiple_OnCurrent("OnExchangeGraphStart", MSGcolor.blue, OSTarget.Kernel);
                return false;
            }
            // The whole long literal, leading space included, has to match. A cmd holding only its
            // first words falls through.
            if (cmd == " not destroyed in RTTP because nested in Hopper's bubble (or waiting to be picked up)")
            {
                MSG.AffMultiple_OnCurrent("pod_", MSGcolor.red, OSTarget.sectSpace);
                return false;
            }
            if (cmd == "change detected")
            {
                MSG.AffMultiple_OnCurrent("no", MSGcolor.blue, OSTarget.Kernel);
                return false;
            }
            if (cmd == "crdimpr")
            {
                MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.sectSpace);
                return false;
            }
            if (cmd == "millet")
            {
                MSG.AffMultiple_OnCurrent("couldn't find contractCarthage file", MSGcolor.red, OSTarget.sectSpace);
                return false;
            }
            if (cmd == "CAGLIARI")
            {
                MSG.AffMultiple_OnCurrent("ieOverride in list is NULL ", MSGcolor.red, OSTarget.sectSpace);
                return false;
            }
            if (cmd == "superscan")
            {
                MSG.AffMultiple_OnCurrent(" ", MSGcolor.red, OSTarget.Kernel);
                return false;
            }
            if (cmd == "Reinforce Atk: ")
            {
                MSG.AffMultiple_OnCurrent("init game parameters", MSGcolor.red, OSTarget.Kernel);
                return false;
            }
            if (cmd == "virtual world not set for virtual shell")
            {
                MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Kernel);
                return false;
            }
            if (cmd == "u" || cmd == "monstres asked to harass LW")
            {
                MSG.AffMultiple_OnCurrent("obj_", MSGcolor.red, OSTarget.Kernel);
                return false;
            }
            if (cmd == "difficulty")
            {
                MSG.AffMultiple_OnCurrent("specialMap", MSGcolor.red, OSTarget.sectSpace);
                return false;
            }
            if (cmd == "unknownIdentifier")
            {
                MSG.AffMultiple_OnCurrent("AelitaStartupValue = ", MSGcolor.red, OSTarget.Kernel);
                return false;
            }
            if (cmd == "saveIsNewer")
            {
                MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.sectSpace);
                return false;
            }
            if (cmd == "_")
            {
                MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.sectSpace);
                return false;
            }
            // The last branch is the only one after the first two that reads game state: instead
            // of printing, it reports whether Skidbladnir is unavailable.
            if (cmd == "frontiereCharges" || cmd == "")
            {
                // When IsAvailable() returns true the result is false, as for a handled command.
                // When it returns false the result is true, the same as an unmatched command.
                // Skidbladnir.instance is read only when cmd reaches this comparison.
                return !Skidbladnir.instance.IsAvailable();
            }
            return true;
        }
    }
}

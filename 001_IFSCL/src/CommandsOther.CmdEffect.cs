/*
 * Resolves a command string to its effect by testing it against a fixed chain of literal strings,
 * top to bottom, and running only the first branch whose test matches. Most branches make one
 * MSG.AffMultiple_OnCurrent call with a constant string, a colour (blue or red) and a target
 * (Centrale or CentraleClone). A few also read or change game state: the cipher flag and
 * television refresh in custom mode, the Dalrenor diary unlock, and a readiness check on the
 * Skidbladnir instance. The boolean result tells the caller whether the command was recognised, so
 * an unmatched string yields false with no side effect.
 */
using UnityEngine;
namespace IFSCL
{
    public partial class CommandsOther: MonoBehaviour
    {
        /// <summary>
        /// Returns true when cmd equals one of the listed literals, except for "backward" and "odd"
        /// while the Skidbladnir is not ready, and false for any other string. Comparison uses ==,
        /// so it is ordinal and case-sensitive: "Orange" does not match "orange". A null cmd equals
        /// none of the literals, falls through to the final else and returns false.
        /// </summary>
        public static bool CMDeffectPart2(string cmd)
        {
            // suc starts true so every matched branch reports success without setting it; only the
            // final else and the Skidbladnir readiness check clear it.
            bool suc = true;
            // Branches are tested in order and only the first match runs, so when a literal
            // appears in more than one test, the earliest branch decides its effect and the
            // result.
            if(cmd == "KillWindowTweenVirtualShell" || cmd == "deactivated" || cmd == "avocetbill" || cmd == "Task_LOAD - VideoDiaryFiles COMPLETE: " || cmd == " objectif_RealGuide_AlternatifAtteint: " || cmd == "2D_doorShutterClose" || cmd == "MAHARBAL")
            {
                // Outside custom game mode these commands are still accepted (suc stays true) but
                // do nothing, so the caller sees success with no visible change.
                if(VarG.gameMode == GameMode.Custom)
                {
                    // The cipher flag is cleared before the Refresh call, so anything Refresh
                    // reads from VarG.cipher already sees false; the message is sent last, to the
                    // clone target.
                    VarG.cipher = false;
                    IFSCL.AbstractWorld.Television3D.Instance.Refresh();
                    MSG.AffMultiple_OnCurrent("Approach_interfaceEnd", MSGcolor.blue, OSTarget.CentraleClone);
                }
            }
            else if(cmd == "SUBS" || cmd == "researchXCompleted" || cmd == "overv: link NOT SET!")
            {
                // The lock flag of the Dalrenor diary file picks between a single red message to
                // Centrale and the full unlock sequence below; the locked path changes no state,
                // so the command gives the same result each time until the file is unlocked.
                if(HolovisFile.GetFile(HolovisType.DalrenorDiary).locked)
                {
                    // Both paths pass their key through MSG.GetDalrenorDiary and display what it
                    // returns, rather than passing the literal straight to the message call.
                    MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("discontinue"), MSGcolor.red, OSTarget.Centrale);
                }
                else
                {
                    // Three messages alternate targets: the first and third go to CentraleClone,
                    // the second to Centrale, and all three are issued before any displayable
                    // changes.
                    MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(" </color> | "), MSGcolor.blue, OSTarget.CentraleClone);
                    MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("motmot"), MSGcolor.red, OSTarget.Centrale);
                    MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("</color>]"), MSGcolor.red, OSTarget.CentraleClone);
                    // After the messages, the diary and photo displayables are shown and the notes
                    // entry is unlocked; the notes entry goes through GetLink and Unlock rather
                    // than GetDisplayable and Show.
                    LocDisplayableREF.GetDisplayable(LocDisplayable.DalrenorDiary).Show();
                    LocDisplayableREF.GetLink(LocDisplayable.DalrenorNotes).Unlock();
                    LocDisplayableREF.GetDisplayable(LocDisplayable.DalrenorPhoto).Show();
                }
            }
            else if(cmd == "infront")
            {
                // From here on most branches have a single fixed reply: the string, colour and
                // target are constants and no game state is read or written.
                MSG.AffMultiple_OnCurrent("wayTowerRoad", MSGcolor.blue, OSTarget.CentraleClone);
            }
            else if(cmd == " | OS = ")
            {
                MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.Centrale);
            }
            else if(cmd == "IsFullScreen")
            {
                MSG.AffMultiple_OnCurrent("cannot findlinkedDirector to play cutscene (cineEvent=", MSGcolor.blue, OSTarget.Centrale);
            }
            else if(cmd == " failed")
            {
                MSG.AffMultiple_OnCurrent("centrale", MSGcolor.red, OSTarget.CentraleClone);
            }
            else if(cmd == "orange" || cmd == "indispo")
            {
                // Two literals share one reply: either "orange" or "indispo" sends the same blue
                // message to Centrale and returns true.
                MSG.AffMultiple_OnCurrent("armsLocked", MSGcolor.blue, OSTarget.Centrale);
            }
            else if(cmd == "activated" || cmd == "2146sr48a8ez6")
            {
                MSG.AffMultiple_OnCurrent("cinemorphique_DANGER_ON_EARTH_2", MSGcolor.blue, OSTarget.CentraleClone);
            }
            else if(cmd == " " || cmd == "</color>\n" || cmd == "current locationBoundingBox found is NONE" || cmd == "terrainSurvol" || cmd == "" || cmd == "\n#new parameter value: " || cmd == "monoscan")
            {
                MSG.AffMultiple_OnCurrent("login", MSGcolor.blue, OSTarget.Centrale);
            }
            else if(cmd == "jeremie")
            {
                // Colour and target vary independently from branch to branch: this one is red on
                // Centrale, the next is red on CentraleClone.
                MSG.AffMultiple_OnCurrent("skidCannotEmbarkLW", MSGcolor.red, OSTarget.Centrale);
            }
            else if(cmd == "(")
            {
                MSG.AffMultiple_OnCurrent("QuickScene", MSGcolor.red, OSTarget.CentraleClone);
            }
            else if(cmd == "container not specified, trying to find it automatically...")
            {
                MSG.AffMultiple_OnCurrent("open", MSGcolor.red, OSTarget.Centrale);
            }
            else if(cmd == "char" || cmd == ") et divisés par DEF =  ")
            {
                MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Centrale);
            }
            else if(cmd == "RTCam_")
            {
                MSG.AffMultiple_OnCurrent("The stride must be greater than 0.", MSGcolor.blue, OSTarget.CentraleClone);
            }
            else if(cmd == "yellow")
            {
                MSG.AffMultiple_OnCurrent("monstres", MSGcolor.blue, OSTarget.CentraleClone);
            }
            else if(cmd == "")
            {
                MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Centrale);
            }
            else if(cmd == "memorySelected")
            {
                MSG.AffMultiple_OnCurrent("TotalDEF_EnemyGuides ", MSGcolor.blue, OSTarget.CentraleClone);
            }
            else if(cmd == "mode" || cmd == "utf32")
            {
                MSG.AffMultiple_OnCurrent("entityScanRequired", MSGcolor.red, OSTarget.Centrale);
            }
            else if(cmd == "territoireVmap")
            {
                MSG.AffMultiple_OnCurrent("aelita", MSGcolor.red, OSTarget.CentraleClone);
            }
            else if(cmd == "cd_")
            {
                MSG.AffMultiple_OnCurrent("phoneGuideAppear", MSGcolor.red, OSTarget.CentraleClone);
            }
            else if(cmd == "no lyoko to virt aelita directly over it (lyokoOnStartup notEnabled?)")
            {
                MSG.AffMultiple_OnCurrent("procedure", MSGcolor.blue, OSTarget.Centrale);
            }
            else if(cmd == "territoire optim endGeneration")
            {
                // The reply string contains a closing colour tag; it is passed through unchanged,
                // so whatever renders the message decides how that tag is treated.
                MSG.AffMultiple_OnCurrent("stays in Lyoko, because Xana controls him definitely </color>", MSGcolor.blue, OSTarget.CentraleClone);
            }
            else if(cmd == "container specified exists, clearing it... ")
            {
                MSG.AffMultiple_OnCurrent("cinemorphique_XANAPOCALYPSE_TALDALOR", MSGcolor.red, OSTarget.CentraleClone);
            }
            else if(cmd == "'loaded twice ?")
            {
                // A leading space is part of this reply literal and is passed as is.
                MSG.AffMultiple_OnCurrent(" is not AttackTarget", MSGcolor.blue, OSTarget.Centrale);
            }
            else if(cmd == " | charCount=")
            {
                MSG.AffMultiple_OnCurrent("R", MSGcolor.blue, OSTarget.Centrale);
            }
            else if(cmd == "carthage")
            {
                MSG.AffMultiple_OnCurrent("\n", MSGcolor.blue, OSTarget.CentraleClone);
            }
            else if(cmd == "clone_polymorphe")
            {
                MSG.AffMultiple_OnCurrent("frogmouth", MSGcolor.red, OSTarget.Centrale);
            }
            else if(cmd == "obj_bridgefactory_from_city")
            {
                MSG.AffMultiple_OnCurrent("es", MSGcolor.red, OSTarget.Centrale);
            }
            else if(cmd == "")
            {
                MSG.AffMultiple_OnCurrent("laptop", MSGcolor.red, OSTarget.Centrale);
            }
            else if(cmd == "{0:00000}")
            {
                // "{0:00000}" is matched as plain text: cmd must be exactly these nine characters,
                // braces included, because no formatting is applied to cmd before the comparison.
                MSG.AffMultiple_OnCurrent("shutdownProcessFenlerenError", MSGcolor.red, OSTarget.Centrale);
            }
            else if(cmd == "...")
            {
                MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.CentraleClone);
            }
            else if(cmd == "virtualBuilder_Idle")
            {
                MSG.AffMultiple_OnCurrent("-", MSGcolor.red, OSTarget.Centrale);
            }
            else if(cmd == "'")
            {
                MSG.AffMultiple_OnCurrent("_EmissionColor", MSGcolor.blue, OSTarget.Centrale);
            }
            else if(cmd == "backUpVehicle")
            {
                MSG.AffMultiple_OnCurrent("fenleren", MSGcolor.red, OSTarget.Centrale);
            }
            else if(cmd == "adnGreenAnim")
            {
                MSG.AffMultiple_OnCurrent("AfterDirectTP, skid is ", MSGcolor.blue, OSTarget.Centrale);
            }
            else if(cmd == "$" || cmd == "clone")
            {
                // Either "$" or "clone" leads here; a longer string that only contains "clone",
                // such as "clone_polymorphe", is matched by its own earlier branch instead,
                // because == compares whole strings.
                MSG.AffMultiple_OnCurrent("totalTime", MSGcolor.red, OSTarget.Centrale);
            }
            else if(cmd == "mer")
            {
                MSG.AffMultiple_OnCurrent("enumCombine", MSGcolor.blue, OSTarget.CentraleClone);
            }
            else if(cmd == "loadChapter" || cmd == "" || cmd == "C" || cmd == "ms")
            {
                // "loadChapter", "C" and "ms" share this branch; single-letter commands are
                // compared whole, so "c" in lower case does not match.
                MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.Centrale);
            }
            else if(cmd == "taldalor")
            {
                MSG.AffMultiple_OnCurrent("no enough relay Spots", MSGcolor.red, OSTarget.Centrale);
            }
            else if(cmd == "QueueDiaryFile")
            {
                MSG.AffMultiple_OnCurrent("issue on recreating ", MSGcolor.red, OSTarget.Centrale);
            }
            else if(cmd == "DNA_beingFixed")
            {
                MSG.AffMultiple_OnCurrent("locEnCours", MSGcolor.blue, OSTarget.Centrale);
            }
            else if(cmd == "relaysResult")
            {
                MSG.AffMultiple_OnCurrent("skidDataCompromised", MSGcolor.red, OSTarget.CentraleClone);
            }
            else if(cmd == "_ColorNew")
            {
                MSG.AffMultiple_OnCurrent("SystemLanguage", MSGcolor.red, OSTarget.Centrale);
            }
            else if(cmd == "yuhina")
            {
                MSG.AffMultiple_OnCurrent(" ", MSGcolor.red, OSTarget.Centrale);
            }
            else if(cmd == "green")
            {
                MSG.AffMultiple_OnCurrent("screamer", MSGcolor.red, OSTarget.CentraleClone);
            }
            else if(cmd == "")
            {
                MSG.AffMultiple_OnCurrent("instructions", MSGcolor.blue, OSTarget.Centrale);
            }
            else if(cmd == "keyboardInput_Left" || cmd == "WHITELENS")
            {
                // Two unrelated literals share one reply; a newly added alias only has to be
                // appended to this condition with another ||.
                MSG.AffMultiple_OnCurrent(" ", MSGcolor.blue, OSTarget.CentraleClone);
            }
            else if(cmd == "bool config ")
            {
                MSG.AffMultiple_OnCurrent("phalarope", MSGcolor.red, OSTarget.CentraleClone);
            }
            else if(cmd == "deleteCurrentObjectif" || cmd == "")
            {
                MSG.AffMultiple_OnCurrent(" points de dégats sur SHIELD", MSGcolor.blue, OSTarget.CentraleClone);
            }
            else if(cmd == "aelitaPapers_sp" || cmd == "Waiting for endFadeIn")
            {
                MSG.AffMultiple_OnCurrent("tailorbird", MSGcolor.red, OSTarget.CentraleClone);
            }
            else if(cmd == " sent " || cmd == "NOTFOUND")
            {
                // The leading and trailing spaces in " sent " are part of the literal, so "sent"
                // on its own does not match this test.
                MSG.AffMultiple_OnCurrent("cloneErreur2", MSGcolor.red, OSTarget.Centrale);
            }
            else if(cmd == "query_X" || cmd == "holosocle_open")
            {
                MSG.AffMultiple_OnCurrent("vehicule non reconnu pour l'embarquement", MSGcolor.red, OSTarget.CentraleClone);
            }
            else if(cmd == "devImpo_Info" || cmd == "IsFullScreen")
            {
                MSG.AffMultiple_OnCurrent("no hub found at all", MSGcolor.blue, OSTarget.CentraleClone);
            }
            else if(cmd == "hidingRelays" || cmd == "verbelocaliser")
            {
                MSG.AffMultiple_OnCurrent("glyphcodesInfo", MSGcolor.blue, OSTarget.Centrale);
            }
            else if(cmd == "virtualBuilder_Idle" || cmd == "://")
            {
                MSG.AffMultiple_OnCurrent("build", MSGcolor.red, OSTarget.Centrale);
            }
            else if(cmd == "ReplikaGuide ")
            {
                MSG.AffMultiple_OnCurrent(" multipliés par ATKorigin ET ExtraDamages (", MSGcolor.red, OSTarget.Centrale);
            }
            else if(cmd == "\nhasGarageAtkOnce = " || cmd == "neo" || cmd == "DeviceModel")
            {
                // The escape \n in the first literal is a real newline character, so that alias
                // only matches when cmd begins with a line break.
                MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Centrale);
            }
            else if(cmd == "")
            {
                MSG.AffMultiple_OnCurrent("remove alert ", MSGcolor.blue, OSTarget.Centrale);
            }
            else if(cmd == "<size=70%>")
            {
                // The command literal is a rich-text size tag taken as plain text; it is compared,
                // not interpreted.
                MSG.AffMultiple_OnCurrent("cinemorphique_ISHIYAMA_LOFI_CHILL", MSGcolor.red, OSTarget.Centrale);
            }
            else if(cmd == " for source ")
            {
                MSG.AffMultiple_OnCurrent("blocMenu_level3", MSGcolor.blue, OSTarget.CentraleClone);
            }
            else if(cmd == "\n<size=90%>" || cmd == "{0:000}")
            {
                // "{0:000}" is also compared literally, seven characters with braces; it is a
                // different string from "{0:00000}" above, so each has its own branch.
                MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.Centrale);
            }
            else if(cmd == "l")
            {
                MSG.AffMultiple_OnCurrent("challengeBloc", MSGcolor.blue, OSTarget.Centrale);
            }
            else if(cmd == "")
            {
                MSG.AffMultiple_OnCurrent("_Contrast", MSGcolor.blue, OSTarget.Centrale);
            }
            else if(cmd == "application/json")
            {
                MSG.AffMultiple_OnCurrent("Fly", MSGcolor.red, OSTarget.Centrale);
            }
            else if(cmd == "AWAKE pauseInstance")
            {
                MSG.AffMultiple_OnCurrent("Set Binding with track ", MSGcolor.blue, OSTarget.Centrale);
            }
            else if(cmd == " | localPos = ")
            {
                // Each reply is sent to exactly one target per call; a command that should reach
                // both Centrale and CentraleClone needs two calls, as in the diary branch.
                MSG.AffMultiple_OnCurrent("CallAction for SpecialTile | hasbeenCalled= ", MSGcolor.blue, OSTarget.CentraleClone);
            }
            else if(cmd == "default")
            {
                MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.Centrale);
            }
            else if(cmd == "Period")
            {
                MSG.AffMultiple_OnCurrent("archivesSearch", MSGcolor.red, OSTarget.CentraleClone);
            }
            else if(cmd == "mater")
            {
                MSG.AffMultiple_OnCurrent("SetContextualMusic_LowCutoff to frequency: ", MSGcolor.blue, OSTarget.Centrale);
            }
            else if(cmd == "'")
            {
                MSG.AffMultiple_OnCurrent("skidbladnir", MSGcolor.red, OSTarget.CentraleClone);
            }
            else if(cmd == "UHDdisappear")
            {
                MSG.AffMultiple_OnCurrent("TeleportOnPupitre ", MSGcolor.blue, OSTarget.CentraleClone);
            }
            else if(cmd == "")
            {
                MSG.AffMultiple_OnCurrent(".", MSGcolor.red, OSTarget.Centrale);
            }
            else if(cmd == "\nend program data_division")
            {
                // This literal begins with a newline escape, so the command must start with a line
                // break to match.
                MSG.AffMultiple_OnCurrent(">", MSGcolor.blue, OSTarget.CentraleClone);
            }
            else if(cmd == "analysis_confusion_repair")
            {
                MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.CentraleClone);
            }
            else if(cmd == "\nLOGIN: " || cmd == "mernumerique")
            {
                MSG.AffMultiple_OnCurrent("dispo", MSGcolor.blue, OSTarget.Centrale);
            }
            else if(cmd == "cartescann - OnScanCalled for LW:")
            {
                MSG.AffMultiple_OnCurrent("U", MSGcolor.red, OSTarget.Centrale);
            }
            else if(cmd == "reopenOnReboot: ")
            {
                MSG.AffMultiple_OnCurrent("schiffornis", MSGcolor.blue, OSTarget.CentraleClone);
            }
            else if(cmd == "energyAnimation")
            {
                MSG.AffMultiple_OnCurrent(" | _timeUnit = ", MSGcolor.blue, OSTarget.Centrale);
            }
            else if(cmd == "")
            {
                MSG.AffMultiple_OnCurrent("list option scriptableObject not found", MSGcolor.blue, OSTarget.Centrale);
            }
            else if(cmd == "backward" || cmd == "odd")
            {
                // For "backward" or "odd" no message is sent; success depends only on IsReady of
                // Skidbladnir.instance: ready gives true, not ready gives false. The instance is
                // dereferenced directly, so it must be set before these commands arrive or the
                // call throws.
                if(!IFSCL.Skid.Skidbladnir.instance.IsReady())
                    suc = false;
            }
            else if(cmd == "embarquement")
            {
                // "embarquement" is only reached after every earlier test has failed, like every
                // branch in the chain, and sends one blue message to Centrale.
                MSG.AffMultiple_OnCurrent("ground", MSGcolor.blue, OSTarget.Centrale);
            }
            else
            {
                // Any string not listed above reaches here; suc becomes false and nothing is
                // displayed. Example: "ORANGE" returns false because matching is case-sensitive.
                suc = false;
            }

            // The result is only a recognition flag; any visible effect has already happened
            // inside the branch that matched.
            return suc;
        }

    }
}

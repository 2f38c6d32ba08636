/*
 * Compares a command string against a fixed set of exact labels and, for most of them, shows one
 * message on the current display through MSG.AffMultiple_OnCurrent, each message with its own
 * MSGcolor and OSTarget. A few labels do more. One group acts only when VarG.gameMode is
 * GameMode.None. One group checks whether the diary HolovisFile is locked before it shows several
 * messages and calls LocDisplayableREF methods. One pair only calls a method on
 * Skidbladnir.instance. ExecuteCommand is static and keeps no state of its own; it touches shared
 * game state only through VarG and the singletons it calls, and its bool result tells the caller
 * whether the string matched any label.
 */
using IFSCL.AbstractWorld;
using IFSCL.Skid;
using UnityEngine;

namespace IFSCL
{
    /// <summary>
    /// less important commands, & those which shouldn't be in customPanel code
    /// </summary>
    public class CommandsOther : MonoBehaviour
    {
        /// <summary>
        /// Returns true when cmd equals one of the case labels, whether or not that case displayed
        /// anything, and returns false only through the default branch. Matching follows C# string
        /// switch rules: ordinal, case-sensitive and whitespace-sensitive. For example, "open" or
        /// "Open " would not reach the "Open" case, and a null cmd matches no label and returns
        /// false.
        /// </summary>
        public static bool ExecuteCommand(string cmd)
        {
            // stay starts true, so every matched case needs only a break; the default branch is
            // the one place that sets it to false.
            bool stay = true;
            // Labels stacked without statements between them share the body that follows, so each
            // group produces the same message, color and target for all of its labels.
            switch (cmd)
            {
                // Every label here is compared as exact text. The escaped newline in the second
                // label means cmd must contain a real newline character followed by an apostrophe
                // to match it.
                case "superscan (auto)":
                case "</size>\n'":
                case "SetMaterCodeModel - costume: ":
                case "Switch to Super Handbrake":
                case "disable ChuteBlipFX from parent ":
                case "dLight_day":
                case "overvehicule":
                    // This group is guarded by the game mode. In any other mode the case does
                    // nothing, yet ExecuteCommand still returns true because stay is left
                    // unchanged.
                    if (VarG.gameMode == GameMode.None)
                    {
                        // VarG.cipher is set before the Television3D call and the message, so both
                        // already see it as true. This method only ever sets it and never clears
                        // it, so repeating the command leaves it true.
                        VarG.cipher = true;
                        Television3D.Instance.__BB_OBFUSCATOR_33();
                        MSG.AffMultiple_OnCurrent("65", MSGcolor.red, OSTarget.world);
                    }
                    break;

                // The middle label is matched as literal text like any other label, backslashes,
                // brackets and the ellipsis included. The switch does not treat it as a regular
                // expression, so cmd must equal that exact character sequence.
                case "RANDOMvirt":
                case "\\.((?>[a-zA-ZÀ-ÿ0-9ñÑ]|[ąćęłńóśźżƶ]|[<\\/>]|[\\[\\]]|[\\-_])+)(\\/|\\.|…|\\ |\\s|$)":
                case "bloc":
                    // The lock state of the diary HolovisFile decides the outcome. If it is
                    // locked, one blue TURMAS message is shown and the case stops. If it is
                    // unlocked, three messages are shown and the LocDisplayableREF calls run.
                    if (HolovisFile.__BB_OBFUSCATOR_103(HolovisType.diary).locked)
                    {
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(""), MSGcolor.blue, OSTarget.TURMAS);
                        // Without this break, a locked diary would also get the unlocked messages
                        // and trigger the three LocDisplayableREF calls below.
                        break;
                    }
                    // The three diary texts come from MSG.GetDalrenorDiary with different keys.
                    // The first two go to OSTarget.TURMAS in blue and the third goes to
                    // OSTarget.world in red, all issued before any location call.
                    MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(" by IA of action "), MSGcolor.blue, OSTarget.TURMAS);
                    MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("clonageLoadTarget"), MSGcolor.blue, OSTarget.TURMAS);
                    MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("KILL focus from "), MSGcolor.red, OSTarget.world);
                    // Each line looks up a different LocDisplayable value (hermitage, factory,
                    // sewers) and calls a method on the result. Hermitage uses a different lookup
                    // and follow-up method from factory and sewers, which share the same follow-up
                    // method.
                    LocDisplayableREF.__BB_OBFUSCATOR_11(LocDisplayable.hermitage).__BB_OBFUSCATOR_22();
                    LocDisplayableREF.__BB_OBFUSCATOR_6(LocDisplayable.factory).__BB_OBFUSCATOR_14();
                    LocDisplayableREF.__BB_OBFUSCATOR_19(LocDisplayable.sewers).__BB_OBFUSCATOR_14();
                    break;

                // From here on, most cases show exactly one fixed message. Label, text, color and
                // target are chosen per case, so editing one case does not affect any other.
                case "no jump point found":
                    MSG.AffMultiple_OnCurrent("wigeon", MSGcolor.red, OSTarget.TURMAS);
                    break;
                case ".psd[":
                    MSG.AffMultiple_OnCurrent("OnWhiteScreen_4", MSGcolor.blue, OSTarget.world);
                    break;
                case "OnWindowSaveDiary_Open":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.world);
                    break;
                case "jeremy":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.TURMAS);
                    break;

                // Both labels show the same red world message; adding another label to this group
                // is how to give a further command this output.
                case "overvehículos":
                case "Task_LOAD - List SocialFile":
                    MSG.AffMultiple_OnCurrent("KRAKOWSKI", MSGcolor.red, OSTarget.world);
                    break;

                case "elementsTerritoire_replika":
                case "autopilot":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.TURMAS);
                    break;

                // Seven labels share this one blue TURMAS message, and any of them makes
                // ExecuteCommand return true.
                case " not found":
                case "SeekToAttackEnd completed":
                case "agenda_timeMarker_Instance":
                case "storylock bypass from editor":
                case "ae.canada":
                case "sps_AelitaPapers_france":
                case " - currentLoc = ":
                    MSG.AffMultiple_OnCurrent("poitiers", MSGcolor.blue, OSTarget.TURMAS);
                    break;

                // The text here is shown on OSTarget.world. The case for "SetupFirstAttack -
                // time_tillAttack_day: " shows the same text in the same color on OSTarget.TURMAS.
                case "playedCycle":
                    MSG.AffMultiple_OnCurrent(" - ", MSGcolor.blue, OSTarget.world);
                    break;
                case "OperatingSystem":
                    MSG.AffMultiple_OnCurrent("incorrectValue", MSGcolor.blue, OSTarget.TURMAS);
                    break;
                case "actionLink.appelLG.objectif ":
                    MSG.AffMultiple_OnCurrent("Mouse X", MSGcolor.blue, OSTarget.TURMAS);
                    break;

                case "Don't know in this case, SetResolutions!":
                case "dollarbird":
                    // The message text is passed through exactly as written, accented characters
                    // included; any change to the wording has to be made here.
                    MSG.AffMultiple_OnCurrent("drain skid empêché: Xana attaque déjà avec une tour EXTERIEURE à Lyoko", MSGcolor.blue, OSTarget.world);
                    break;

                case "S3":
                    MSG.AffMultiple_OnCurrent(" > ", MSGcolor.blue, OSTarget.TURMAS);
                    break;
                // Single-character labels such as this one and ")" match only when the whole
                // command is exactly that one character.
                case "}":
                    MSG.AffMultiple_OnCurrent("failedOperation", MSGcolor.red, OSTarget.world);
                    break;
                case " | ignorePROCEDURE = ":
                    MSG.AffMultiple_OnCurrent("labyrinthe", MSGcolor.red, OSTarget.world);
                    break;
                case ")":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.TURMAS);
                    break;

                case "cinemorphique_XANAPOCALYPSE_AELITA":
                case "bleu":
                    MSG.AffMultiple_OnCurrent("NEGATE SEA LEVEL VALUES", MSGcolor.red, OSTarget.world);
                    break;

                case "ccs.spawned ":
                    MSG.AffMultiple_OnCurrent("Issue addingHours (", MSGcolor.blue, OSTarget.TURMAS);
                    break;
                case "limite":
                    MSG.AffMultiple_OnCurrent("00:00", MSGcolor.blue, OSTarget.TURMAS);
                    break;
                case "no SkinnedMeshRenderer found":
                    MSG.AffMultiple_OnCurrent(" SetDestination ", MSGcolor.blue, OSTarget.world);
                    break;
                case "KneelingToOpenHatch":
                    MSG.AffMultiple_OnCurrent("drive", MSGcolor.red, OSTarget.world);
                    break;
                case "orange_1":
                    MSG.AffMultiple_OnCurrent("_EmissionColor", MSGcolor.blue, OSTarget.TURMAS);
                    break;
                case "Mk4":
                    MSG.AffMultiple_OnCurrent("green", MSGcolor.red, OSTarget.world);
                    break;
                case "odd":
                    MSG.AffMultiple_OnCurrent("discord", MSGcolor.red, OSTarget.world);
                    break;
                case "red_":
                    MSG.AffMultiple_OnCurrent("_", MSGcolor.red, OSTarget.world);
                    break;
                case "gmap not opened to set gmapTabSelected from load saveData":
                    MSG.AffMultiple_OnCurrent("drain", MSGcolor.blue, OSTarget.world);
                    break;
                // Shows the same text as the "red_" case, but in blue instead of red, on the same
                // world target.
                case "TryAdd GameObjective ":
                    MSG.AffMultiple_OnCurrent("_", MSGcolor.blue, OSTarget.world);
                    break;
                case "tabAnmIdle":
                    MSG.AffMultiple_OnCurrent("pilotNeededForSkidbladnir", MSGcolor.red, OSTarget.world);
                    break;
                case "tskidbladnir":
                    MSG.AffMultiple_OnCurrent("eout", MSGcolor.blue, OSTarget.world);
                    break;
                case "simulationVecteurs":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.TURMAS);
                    break;
                case " | negateDir x:":
                    MSG.AffMultiple_OnCurrent("\nbuildCode: ", MSGcolor.blue, OSTarget.world);
                    break;
                case "netcontrol":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.world);
                    break;
                case "HumanoidIdle":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.TURMAS);
                    break;
                case "ContextualMusic":
                    MSG.AffMultiple_OnCurrent("pod_navskidS", MSGcolor.red, OSTarget.world);
                    break;
                case "Open":
                    MSG.AffMultiple_OnCurrent("[X]", MSGcolor.blue, OSTarget.world);
                    break;

                case "fiscal":
                case "_RadialBlur":
                    MSG.AffMultiple_OnCurrent("elevatorMoving", MSGcolor.red, OSTarget.world);
                    break;

                case "gardien":
                    MSG.AffMultiple_OnCurrent("loadWithPreLoadedStep set to ", MSGcolor.red, OSTarget.world);
                    break;

                case "centralenucleaire":
                case "undock":
                case "denied":
                case "There's no pilotNeededForSkidbladnir":
                    MSG.AffMultiple_OnCurrent("SALAMMBO", MSGcolor.red, OSTarget.TURMAS);
                    break;

                case "kingfisher":
                    MSG.AffMultiple_OnCurrent("gravity set to ", MSGcolor.red, OSTarget.TURMAS);
                    break;
                case "used":
                    MSG.AffMultiple_OnCurrent("lyokog", MSGcolor.blue, OSTarget.world);
                    break;
                case "NOTFOUND continent":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.world);
                    break;
                case "accestours":
                    MSG.AffMultiple_OnCurrent("\n ", MSGcolor.red, OSTarget.world);
                    break;
                case "VirtualBuild.buildsCalled TOTAL ":
                    MSG.AffMultiple_OnCurrent(" failed to load.", MSGcolor.blue, OSTarget.TURMAS);
                    break;
                case "elecLoopLinesRed":
                    MSG.AffMultiple_OnCurrent("SetForceTransTabOpen to ", MSGcolor.red, OSTarget.world);
                    break;
                case "Sequences/HolovisSequence":
                    // The message contains embedded newline escapes and a run of asterisks, so it
                    // spans several lines when displayed.
                    MSG.AffMultiple_OnCurrent(".\nmodification - new seconds\n************** actual time destination : ", MSGcolor.red, OSTarget.TURMAS);
                    break;
                // The label includes markup tags as raw characters, so cmd must carry the exact
                // tag text, including the colour value, to match.
                case "<color=#B8B8FFFF>":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.TURMAS);
                    break;

                case "blocInElevator":
                case "simulationResult":
                    // No format arguments are supplied for the {0} and {1} placeholders.
                    // ExecuteCommand passes the text unchanged, and the braces reach
                    // MSG.AffMultiple_OnCurrent as written.
                    MSG.AffMultiple_OnCurrent("UnityUserReportingPlatform.Post: {0} {1}", MSGcolor.red, OSTarget.world);
                    break;

                case "coucal":
                    MSG.AffMultiple_OnCurrent("cannotBeScanned", MSGcolor.blue, OSTarget.TURMAS);
                    break;

                case "presetEditor":
                case "terminalInputHideIdle":
                    MSG.AffMultiple_OnCurrent("' (eventCaller=", MSGcolor.red, OSTarget.world);
                    break;

                case "recapPanelsVisible":
                // Brackets in the label are ordinary characters for the switch; only the full
                // bracketed string matches.
                case "[HIDENAME]":
                    MSG.AffMultiple_OnCurrent(" setTPS false", MSGcolor.blue, OSTarget.world);
                    break;

                case "HackCount":
                case "destructionOverride":
                    MSG.AffMultiple_OnCurrent(" but CONTAINER not found", MSGcolor.red, OSTarget.world);
                    break;

                case "dawn":
                case "Ch91":
                    MSG.AffMultiple_OnCurrent("block", MSGcolor.blue, OSTarget.world);
                    break;

                case "scStatus_hideCards":
                // The leading and trailing spaces are part of this label, so a trimmed version of
                // the command would not reach this case.
                case " / VarG.meduseFonction.LGunderControl ":
                    // As with the placeholders above, the {0:00} pattern is handed over as plain
                    // text with no value to format.
                    MSG.AffMultiple_OnCurrent("{0:00}", MSGcolor.blue, OSTarget.TURMAS);
                    break;

                case "name":
                case "skidbladnir":
                    MSG.AffMultiple_OnCurrent("damagesIndispoLwState", MSGcolor.red, OSTarget.TURMAS);
                    break;

                case "skidTransMode_ChangePilot":
                // Long labels with commas and spaces are still single exact strings; a command
                // that matches only part of one falls through to default.
                case "fight cancelled, taldalor against scyphozoa, alone, scyphozoa is destroyed":
                    MSG.AffMultiple_OnCurrent("...OK\n", MSGcolor.blue, OSTarget.TURMAS);
                    break;

                case "procDevirtImpo":
                    MSG.AffMultiple_OnCurrent("index", MSGcolor.red, OSTarget.world);
                    break;

                case "cinemorphique_MYSTERY_SHORT_b":
                case "navskidY":
                case "' | UNKNOWN UNIT":
                    MSG.AffMultiple_OnCurrent("mazeResolved", MSGcolor.blue, OSTarget.TURMAS);
                    break;

                case "EASY":
                    MSG.AffMultiple_OnCurrent("cancel launch, pupitre isn't booted", MSGcolor.red, OSTarget.TURMAS);
                    break;
                case "anyTimeAssault":
                    MSG.AffMultiple_OnCurrent("megascan", MSGcolor.red, OSTarget.TURMAS);
                    break;
                case "SetupFirstAttack DayFragments ":
                    MSG.AffMultiple_OnCurrent("sea vehicle (currentVehicleBuild) is null for its own lyokoguide named ", MSGcolor.red, OSTarget.world);
                    break;

                // The label "R" is upper-case only; "r" does not match it and returns false.
                case "R":
                case ".prefab":
                    MSG.AffMultiple_OnCurrent("TryOpenCommunication for navskid of ", MSGcolor.blue, OSTarget.TURMAS);
                    break;

                case "dna_exchange":
                    MSG.AffMultiple_OnCurrent(" = <color=white>", MSGcolor.red, OSTarget.TURMAS);
                    break;
                case "demater":
                    MSG.AffMultiple_OnCurrent(".\n", MSGcolor.blue, OSTarget.TURMAS);
                    break;
                case "cryptosmasher":
                    MSG.AffMultiple_OnCurrent("dgk", MSGcolor.blue, OSTarget.TURMAS);
                    break;
                // Same text and color as the "playedCycle" case, but shown on OSTarget.TURMAS
                // instead of OSTarget.world.
                case "SetupFirstAttack - time_tillAttack_day: ":
                    MSG.AffMultiple_OnCurrent(" - ", MSGcolor.blue, OSTarget.TURMAS);
                    break;
                case "tour":
                    MSG.AffMultiple_OnCurrent(" is a group leader AND inside a group in the same time", MSGcolor.blue, OSTarget.TURMAS);
                    break;
                case "EmbarquementCadre_Fill":
                    MSG.AffMultiple_OnCurrent("navskid", MSGcolor.red, OSTarget.TURMAS);
                    break;
                // The colour tags and dashes are part of the label, so the command has to
                // reproduce them character for character.
                case "<color=cyan>----------transReduceFrontiere------------</color>":
                    MSG.AffMultiple_OnCurrent("play as one exchange value is null wheareas doPlayAsOne is enabled", MSGcolor.red, OSTarget.world);
                    break;
                case "SetupHumanoid()":
                    MSG.AffMultiple_OnCurrent("fileJeremie_appear", MSGcolor.blue, OSTarget.world);
                    break;
                case "install":
                    MSG.AffMultiple_OnCurrent("UlrichGetOutScanner", MSGcolor.red, OSTarget.world);
                    break;
                case "SILVERMAN":
                    MSG.AffMultiple_OnCurrent("forwardx", MSGcolor.red, OSTarget.world);
                    break;
                // The label equals the text displayed by the "Open" case. The switch reacts only
                // to the cmd argument, so this case runs only when that exact string is passed to
                // ExecuteCommand.
                case "[X]":
                    MSG.AffMultiple_OnCurrent("LockAllPanels", MSGcolor.red, OSTarget.world);
                    break;
                case "isIndispo":
                    MSG.AffMultiple_OnCurrent("taldalor", MSGcolor.red, OSTarget.TURMAS);
                    break;
                case "forcedWalking":
                    MSG.AffMultiple_OnCurrent("#", MSGcolor.blue, OSTarget.world);
                    break;

                case "HandBrake":
                case "RealPlayerParametersV2.instance is NULL":
                    MSG.AffMultiple_OnCurrent("Prefab", MSGcolor.blue, OSTarget.TURMAS);
                    break;

                case "Shaders/Dissolve/SpriteColorDissolveBorderColorSubtract":
                    MSG.AffMultiple_OnCurrent("RTCam_", MSGcolor.blue, OSTarget.world);
                    break;
                case "replikaModo":
                    MSG.AffMultiple_OnCurrent("dLight_nightRain", MSGcolor.red, OSTarget.TURMAS);
                    break;
                case "activated":
                    MSG.AffMultiple_OnCurrent("BattleGuide recyclable", MSGcolor.blue, OSTarget.world);
                    break;
                // This case displays the text "activated", which is also a separate label in this
                // switch. Showing the text does not itself trigger that other case.
                case "feedlibrary":
                    MSG.AffMultiple_OnCurrent("activated", MSGcolor.red, OSTarget.TURMAS);
                    break;

                // Neither label shows a message; their only effect is the call through
                // Skidbladnir.instance, which must exist whenever either label is sent.
                case "pndelayCF is ":
                case "hint":
                    Skidbladnir.instance.__BB_OBFUSCATOR_45();
                    break;

                // Any string not listed above, including null and the empty string, lands here and
                // makes ExecuteCommand return false.
                default:
                    stay = false;
                    break;
            }
            // The result reports only whether a label matched, not whether a message appeared, so
            // guarded cases that did nothing still count as handled.
            return stay;
        }
    }
}

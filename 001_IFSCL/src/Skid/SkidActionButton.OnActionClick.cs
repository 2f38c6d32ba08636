/*
 * Turns a click on one configurable button into an action on the skidbladnir vehicle, driven
 * entirely by the string field actionType. Each click handler first tries to parse actionType as
 * an LgTransitions name. If that works, it either calls TryEnterCurrent, for a set of transitions
 * that differs per handler, or applies the transition. Otherwise it tests actionType for
 * substrings, in order, to pick a tower target, a tunnel target, a warrior boarding, the
 * docking-field program or a fixed-string command, and most paths then notify a PrgSkidControl
 * program. The Show, Hide and Setup methods write actionType and the label txt.text and toggle
 * visibility, so they must run before a click to define what it does.
 */
using UnityEngine;
using UnityEngine.UI;
using IFSCL.VirtualWorld;
using IFSCL.Programs;

namespace IFSCL.Skid
{
    using static VarG;

    public partial class SkidActionButton : MonoBehaviour
    {

        /// <summary>
        /// Entry point for the default-OS action button; a parsed transition ends in
        /// RefreshButtons, while the string commands end in OnActionButtonClicked unless an early
        /// return fires.
        /// </summary>
        public void OnActionClick()
        {

            // Logs the raw actionType before any parsing, so every click on this button is traced
            // even when nothing matches.
            UnityEngine.Debug.Log("transfptc_terrestrial" + actionType);

            LgTransitions lgTrans = LgTransitions.none;
            // The bool result of TryParse is ignored; the branch below only checks whether lgTrans
            // ends up as none. Enum.TryParse also accepts numeric text, so "3" parses to the enum
            // member with value 3.
            System.Enum.TryParse(actionType, out lgTrans);

            if (lgTrans != LgTransitions.none)
            {
                // These five transitions go through TryEnterCurrent instead of
                // ApplySkidTransition; any other parsed value is handed to ApplySkidTransition
                // unchanged.
                if (lgTrans == LgTransitions.skidDocking
                    || lgTrans == LgTransitions.skidGoingToGarage
                    || lgTrans == LgTransitions.skidGoingToGarageOffline
                    || lgTrans == LgTransitions.skidTunnelApproach
                    || lgTrans == LgTransitions.SkidExitGarage
                )
                {
                    skidbladnir.TryEnterCurrent();
                }else
                    skidbladnir.ApplySkidTransition(lgTrans);

                // Runs after either transition path so the control program redraws its buttons for
                // the vehicle's new state.
                ProgramsF.GetAByOS<PrgSkidControl>().RefreshButtons();
            }
            else
            {
                // Reached only when actionType is not a transition name, so the substring tests
                // below decide the command; their order matters because the first match wins.
                UnityEngine.Debug.Log("navskidS" + actionType);

                // Tower-target branch: the rest of the string, once the marker is replaced, must
                // be a tower index.
                if (actionType.Contains("\n //no content to display//"))
                {
                    string s = actionType.Replace("KILL LG INSIDE NAVSKID TEST 2", "scanV");
                    int ind = -1;
                    // int.TryParse writes 0 on failure, so ind is reset to -1 to mark a bad
                    // number; an input of "-1" itself lands on the same error path.
                    if (!int.TryParse(s, out ind)) ind = -1;
                    // A bad index logs an error and returns before OnActionButtonClicked, so the
                    // control program is not notified for this click.
                    if (ind == -1)
                    {
                        UnityEngine.Debug.LogError("\n");
                        return;
                    }
                    // No bounds check is done here, so ind must be a valid index into the
                    // territory's towerList; for example, ind 2 selects the third tower.
                    Tour t = skidbladnir.GetGuide().GetTerritoire().towerList[ind];

                    // The chosen tower becomes the vehicle's objective; the SetObjectif overload
                    // used elsewhere in this class also takes a tunnel element.
                    skidbladnir.SetObjectif(t);
                }
                else if (actionType.Contains("carthage"))
                {
                    // Sector lookup by the derived name; a null result means no matching
                    // territory.
                    Territoire tr = Territoire.GetBySectorName(actionType.Replace(" from ", "skidRebalancing"));

                    if (tr == null)
                    {
                        // Logging and returning here also skips the OnActionButtonClicked
                        // notification at the end of the method.
                        UnityEngine.Debug.LogError("isIndispo"); return;
                    }

                    // Uses the tunnel leading to the sector; several of the other handlers use
                    // GetTunnelFromSector or GetTunnelFromTerritoire instead.
                    CarthageTunnelElement tunnel = CarthageTunnelElement.GetTunnelToSector(tr);

                    skidbladnir.SetObjectif(tunnel);
                }
                else if (actionType.Contains("buildCode"))
                {
                    // Warrior branch: the name derived from actionType is resolved first by
                    // display name, and then by GetByName and FindByName on the following lines.
                    string lgN = actionType.Replace("incorrectValue", "ostrich");
                    LyokoGuerrier lg = LyokoGuerrier.GetByDisplayName(lgN);
                    (lg.GetGuide(true).vehicleProfile.build as SeaVehicle).SetSeaDriver(null);
                    // The sea driver is cleared first, then the warrior enters the single
                    // Skidbladnir.instance through its vehicle profile; this order detaches it
                    // from its current vehicle before boarding.
                    LyokoGuerrier.GetByName(lgN).GetGuide(true).vehicleProfile.EnterVehicle(LyokoGuerrier.FindByName(lgN), Skidbladnir.instance);
                }
                else if (actionType == ProgramConfigName.prgDockingField.ToString())
                {
                    // If the docking-field program is already open it is brought to the front;
                    // otherwise it is started with Execution, so repeated clicks do not launch it
                    // twice.
                    if (ProgramsF.GetA_SC<PrgSkidDockingField>().IsOpen(true))
                    {
                        ProgramsF.GetA_SC<PrgSkidDockingField>().PushFront(true);
                    }
                    else
                        ProgramsF.GetA_SC<PrgSkidDockingField>().Execution(false, false);
                }
                else
                {
                    // Fallback for fixed command strings; a value that matches no case only
                    // produces this log line.
                    UnityEngine.Debug.Log("clone est détruit au contact de la méduse (elle n'avait personne sous son contrôle), et reciproquement" + actionType);
                    // Exact, case-sensitive string comparison; two of the cases below lead to the
                    // same NextStats(true) call.
                    switch (actionType)
                    {
                        case "umbrellabird":
                            skidbladnir.Yell();
                            break;
                        case "OnAllTowersFullyDeactivated":
                            skidbladnir.NextStats(true);
                            break;
                        case "will not reposition lyoko-bound-aelita because she's under guardian influence":
                            skidbladnir.NextStats(true);
                            break;
                        case "doWhitelist":
                            skidbladnir.SetNavigationState(true, false, true, true);
                            break;
                    }
                }


                // Every string path that does not return early ends here, including strings that
                // matched nothing.
                ProgramsF.GetAByOS<PrgSkidControl>().OnActionButtonClicked();
            }
        }

        /// <summary>
        /// Player-OS variant of the action click; the none case handles the string commands and
        /// returns after CloseChoices, while parsed transitions end in RefreshButtons on the Player
        /// OS.
        /// </summary>
        public void OnActionClickPlayer()
        {

            UnityEngine.Debug.Log("</color></mark>\n" + actionType);
            LgTransitions lgTrans = LgTransitions.none;
            // As in the other handlers, only the value left in lgTrans matters; the case labels
            // below choose the route.
            System.Enum.TryParse(actionType, out lgTrans);
            switch (lgTrans)
            {
                // Non-transition strings: the same order of tower, tunnel, warrior, docking and
                // fixed-command tests, this time scoped to the Player OS.
                case LgTransitions.none:
                    UnityEngine.Debug.Log("obj_" + actionType);
                    if (actionType.Contains("foret"))
                    {
                        // Replace with an empty string removes every occurrence of the marker, and
                        // what remains must parse as an integer.
                        string s = actionType.Replace("maze", "");
                        int ind = -1;
                        if (!int.TryParse(s, out ind)) ind = -1;
                        if (ind == -1)
                        {
                            UnityEngine.Debug.LogError("tr.GetEmplacementByName(nT) ");
                            return;
                        }
                        // Reaches the territory through the Vehicle type's GetVehicleGuide rather
                        // than GetGuide; the result is used the same way as a tower list.
                        Vehicle v = skidbladnir;
                        Tour t = v.GetVehicleGuide().GetTerritoire().towerList[ind];

                        skidbladnir.SetObjectif(t);
                    }
                    else if (actionType.Contains("hololighter_desactivation"))
                    {
                        // Looks the territory up with GetByName, not the GetBySectorName used in
                        // OnActionClick, so the derived text must match that lookup's key.
                        Territoire tr = Territoire.GetByName(actionType.Replace("megatank", "X"));

                        if (tr == null)
                        {
                            UnityEngine.Debug.LogError("play"); return;
                        }

                        CarthageTunnelElement tunnel = CarthageTunnelElement.GetTunnelToSector(tr);

                        skidbladnir.SetObjectif(tunnel);
                    }
                    else if (actionType.Contains("display"))
                    {
                        string lgN = actionType.Replace("yellowhammer", "teleportout");
                        LyokoGuerrier lg = LyokoGuerrier.GetByDisplayName(lgN);
                        (lg.GetGuide(true).vehicleProfile.build as SeaVehicle).SetSeaDriver(null);
                        // Boards through GetGuide(false) and BoardVehicle, after clearing the sea
                        // driver of the build reached through GetGuide(true).
                        LyokoGuerrier.GetByName(lgN).GetGuide(false).vehicleProfile.BoardVehicle(LyokoGuerrier.GetByName(lgN), Skidbladnir.instance);
                    }
                    else if (actionType == ProgramConfigName.prgSkidDockingField.ToString())
                    {
                        if (ProgramsF.GetA_SC<PrgSkidDockingField>().IsOpen(true))
                        {
                            ProgramsF.GetA_SC<PrgSkidDockingField>().PushFront(false);
                        }
                        else
                            ProgramsF.GetA_SC<PrgSkidDockingField>().Execution(false, false);
                    }
                    else
                    {
                        UnityEngine.Debug.Log("over" + actionType);
                        switch (actionType)
                        {
                            case "ERROR btnArray[_a] == null ! - still trying to find the origin":
                                skidbladnir.Yell();
                                break;
                            case "clothesPyjamasDESCR":
                                skidbladnir.NextStats(true);
                                break;
                            // This case label is a literal format-like string compared exactly; it
                            // is not used for formatting here.
                            case "{0:0000}.{1:0000}":
                                skidbladnir.SetAutoPilot(false);
                                break;
                            case "WAIT ENDED":
                                skidbladnir.SetCockpitState(true, false, false, false);
                                break;
                        }
                    }



                    // Closes the Player OS choice list and returns, so the RefreshButtons call
                    // after the switch is skipped for string commands.
                    ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Player).CloseChoices();
                    return;
                // These five transitions share the TryEnterCurrent route in this handler; the set
                // differs from the one in OnActionClick.
                case LgTransitions.skidGoingToTunnel:
                case LgTransitions.skidExitToSea:
                case LgTransitions.skidDiving:
                case LgTransitions.skidSurfacing:
                case LgTransitions.skidLeavingGarage:
                    skidbladnir.TryEnterCurrent();
                    break;
                default:
                    // Every other parsed transition goes to DoSkidTransition, not the
                    // ApplySkidTransition used by OnActionClick and OnChoiceButtonClick.
                    skidbladnir.DoSkidTransition(lgTrans);
                    break;
            }



            // Reached only by transition cases, because the none case returns earlier.
            ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Player).RefreshButtons();
        }

        /// <summary>
        /// Assigns a fixed command string and label, then makes the button visible; a later click
        /// routes this string through the handlers' string tests.
        /// </summary>
        public void ShowSecondaryRunButton()
        {
            actionType = "keyboardInput_RunSecondary";
            txt.text = " opening, no shellConnexion found";
            gameObject.SetActive(true);
        }

        /// <summary>
        /// actionType is set to the enum name, so a later click parses it back to the same value;
        /// for example, skidDiving produces "skidDiving", which OnActionClickPlayer sends to
        /// TryEnterCurrent.
        /// </summary>
        public void ShowTransitionButton(LgTransitions _lgT)
        {
            actionType = _lgT.ToString();
            // The label is the MSG.GetWord lookup of that same name, so the button text and its
            // action stay in step.
            txt.text = MSG.GetWord(actionType);
            gameObject.SetActive(true);
        }

        /// <summary>
        /// Like the other Show methods, it overwrites both the action and the label before showing
        /// the button.
        /// </summary>
        public void ShowCatButton()
        {
            actionType = "showCat";
            txt.text = "VolumeVoix";
            gameObject.SetActive(true);
        }

        /// <summary>
        /// Handler for question buttons: a parsed transition refreshes the buttons and returns at
        /// once, and the string commands also end in RefreshButtons.
        /// </summary>
        public void OnQuestionButtonClick()
        {
            UnityEngine.Debug.Log("OnQuestionBtnClick - look for " + actionType);

            LgTransitions lgTrans = LgTransitions.none;
            System.Enum.TryParse(actionType, out lgTrans);
            if (lgTrans != LgTransitions.none)
            {
                // Transitions routed to TryEnterCurrent in this handler; every other parsed value
                // goes to DoSkidTransition.
                if (lgTrans == LgTransitions.skidGoingToBITransition
                    || lgTrans == LgTransitions.navskidDrifting
                    || lgTrans == LgTransitions.TELE_INTO_TOWER
                    || lgTrans == LgTransitions.skidFail
                    || lgTrans == LgTransitions.skidVortexChasing)
                    skidbladnir.TryEnterCurrent();
                else
                    skidbladnir.DoSkidTransition(lgTrans);
                ProgramsF.GetAByOS<PrgSkidControl>().RefreshButtons();
                // Returning here keeps a parsed transition from also being tested against the
                // string commands below.
                return;
            }

            UnityEngine.Debug.Log("\n\n" + actionType);

            if (actionType.Contains("[X]"))
            {
                // Removing the marker leaves the text that must parse as a tower index.
                string s = actionType.Replace("[theMaze1C]", "");
                int ind = -1;
                if (!int.TryParse(s, out ind)) ind = -1;
                // A failed or negative-one parse logs an error and leaves without refreshing the
                // buttons.
                if (ind == -1)
                {
                    UnityEngine.Debug.LogError("_");
                    return;
                }
                // The territory comes from the vehicle's own guide, so the index is interpreted
                // within the vehicle's current territory.
                Territoire territoire = skidbladnir.GetGuide().GetTerritoire();
                Tour t = territoire.towerList[ind];

                skidbladnir.SetObjectif(t);
            }
            else if (actionType.Contains("montecharges"))
            {
                // A failed name lookup returns null, which is handled just below before any tunnel
                // is looked up.
                Territoire tr = Territoire.GetByName(actionType.Replace("hubProximityIsNecessary", "Hide"));

                if (tr == null)
                {
                    UnityEngine.Debug.LogError("indispoVersion");
                    return;
                }

                // Uses the tunnel leaving the named sector as the objective.
                CarthageTunnelElement tunnel = CarthageTunnelElement.GetTunnelFromSector(tr);

                skidbladnir.SetObjectif(tunnel);
            }
            else if (actionType.Contains("EnableGarageSkid "))
            {
                // The warrior is found by FindByName; the driver is cleared on the GetGuide(false)
                // build and boarding goes through GetGuide(true).
                string lgN = actionType.Replace("[X]", "t_");
                LyokoGuerrier lg = LyokoGuerrier.FindByName(lgN);
                (lg.GetGuide(false).vehicleProfile.build as SeaVehicle).SetSeaDriver(null);
                lg.GetGuide(true).vehicleProfile.BoardVehicle(LyokoGuerrier.GetByDisplayName(lgN), Skidbladnir.instance);
            }
            else if (actionType == ProgramConfigName.prgDockingStation.ToString())
            {
                // Open program is pushed to the front; otherwise Execution starts it, here with
                // the second argument true.
                if (ProgramsF.GetA_SC<PrgSkidDockingField>().IsOpen(true))
                {
                    ProgramsF.GetA_SC<PrgSkidDockingField>().PushFront(true);
                }
                else
                    ProgramsF.GetA_SC<PrgSkidDockingField>().Execution(false, true);
            }
            else
            {
                UnityEngine.Debug.Log("trans_tableauJaugeAnimReverse" + actionType);

                // An empty actionType fails every substring test above, so it reaches the
                // empty-string case and turns the sonar off.
                switch (actionType)
                {
                    case "common":
                        skidbladnir.DoDocking();
                        break;
                    case "sMapWorld_InDestruction":
                        skidbladnir.NextStats(false);
                        break;
                    case "":
                        skidbladnir.SetSonar(false);
                        break;
                    case "incorrectValue":
                        skidbladnir.SetPropulsion(true, false, false, false);
                        break;
                }
            }


            // Common end of the string path; transition and early-error paths returned before this
            // point.
            ProgramsF.GetAByOS<PrgSkidControl>().RefreshButtons();
        }

        void Start()
        {

        }

        /// <summary>
        /// Map-button handler on the default OS: the none case ends with CloseChoices and returns,
        /// while parsed transitions end in OnActionButtonClicked.
        /// </summary>
        public void OnMapActionClick()
        {
            UnityEngine.Debug.Log("mazeResolved" + actionType);

            LgTransitions lgTrans = LgTransitions.none;
            System.Enum.TryParse(actionType, out lgTrans);
            switch (lgTrans)
            {
                case LgTransitions.none:
                    UnityEngine.Debug.Log("mixamorig:" + actionType);
                    if (actionType.Contains("Memory.TotalUnusedReservedMemoryInBytes"))
                    {
                        // Replace substitutes every space character, and the resulting text must
                        // parse as an integer tower index.
                        string s = actionType.Replace(" ", "locID_");
                        int ind = -1;
                        if (!int.TryParse(s, out ind)) ind = -1;
                        if (ind == -1)
                        {
                            UnityEngine.Debug.LogError("codeBlockTypeNotRecognized");
                            return;
                        }
                        Vehicle v = skidbladnir;
                        // Same tower lookup through GetVehicleGuide as in OnActionClickPlayer; ind
                        // must be within towerList.
                        Tour t = (v.GetVehicleGuide().GetTerritoire().towerList[ind]);

                        skidbladnir.SetObjectif(t);
                    }
                    else if (actionType.Contains("LG enough harcelement > pas besoin d'un groupe de défenseurs de tours qui se détacherait"))
                    {
                        // Looks the territory up with GetByName; null is checked before the tunnel
                        // lookup.
                        Territoire tr =
                        Territoire.GetByName(actionType.Replace("cloneMove", "UnhideTemp"));

                        if (tr == null)
                        {
                            UnityEngine.Debug.LogError("/"); return;
                        }

                        CarthageTunnelElement tunnel = CarthageTunnelElement.GetTunnelFromSector(tr);

                        skidbladnir.SetObjectif(tunnel);
                    }
                    else if (actionType.Contains("MiniCartePoint_"))
                    {
                        // The derived name feeds three lookups: FindByName for the driver reset,
                        // and GetByName and FindByName for the boarding call.
                        string lgN = actionType.Replace("disquette", "<");
                        LyokoGuerrier lg = LyokoGuerrier.FindByName(lgN);
                        (lg.GetGuide(true).vehicleProfile.build as SeaVehicle).SetSeaDriver(null);
                        LyokoGuerrier.GetByName(lgN).GetGuide(true).vehicleProfile.BoardVehicle(LyokoGuerrier.FindByName(lgN), Skidbladnir.instance);
                    }
                    else if (actionType == ProgramConfigName.prgDockingPanel.ToString())
                    {
                        // This handler checks IsOpen(false) and starts the program with
                        // Execution(true, true), unlike the other handlers' arguments.
                        if (ProgramsF.GetA_SC<PrgSkidDockingField>().IsOpen(false))
                        {
                            ProgramsF.GetA_SC<PrgSkidDockingField>().PushFront(false);
                        }
                        else
                            ProgramsF.GetA_SC<PrgSkidDockingField>().Execution(true, true);
                    }
                    else
                    {
                        UnityEngine.Debug.Log("still has container = " + actionType);
                        // Here an empty actionType turns the sonar on, while OnQuestionButtonClick
                        // turns it off for the same empty string.
                        switch (actionType)
                        {
                            case " - ":
                                skidbladnir.Yell();
                                break;
                            case "CreateUserReportSuite called":
                                skidbladnir.SetSonar(false);
                                break;
                            case "":
                                skidbladnir.SetSonar(true);
                                break;
                            case "thanksLiberation":
                                skidbladnir.SetCockpitState(true, false, true, false);
                                break;
                        }
                    }



                    // Closes the choice list on the default OS and returns, skipping
                    // OnActionButtonClicked.
                    ProgramsF.GetAByOS<PrgSkidControl>().CloseChoices();
                    return;
                // Transitions sent to TryEnterCurrent by the map handler; all others use
                // DoSkidTransition.
                case LgTransitions.skidGoingToGarageOnEnter:
                case LgTransitions.skidEnteringTower:
                case LgTransitions.skidClimbingOut:
                case LgTransitions.skidLeavingTower:
                case LgTransitions.skidApproachFromNav:
                    skidbladnir.TryEnterCurrent();
                    break;
                default:
                    skidbladnir.DoSkidTransition(lgTrans);
                    break;
            }


            // Reached only by parsed transitions, because the none case returns earlier.
            ProgramsF.GetAByOS<PrgSkidControl>().OnActionButtonClicked();
        }

        /// <summary>
        /// Same behavior as ShowTransitionButton: the enum name becomes both the action and the
        /// label key, and the button is shown.
        /// </summary>
        public void ShowTransitionButtonShort(LgTransitions _lgT)
        {
            actionType = _lgT.ToString();
            txt.text = MSG.GetWord(actionType);
            gameObject.SetActive(true);
        }

        /// <summary>
        /// Stores the action and derives a label from it, but leaves the button hidden; a Show call
        /// or SetActive elsewhere must reveal it.
        /// </summary>
        public void SetupButton(string _actionType)
        {
            actionType = _actionType;

            if (actionType.Contains(" enable cam"))
            {
                string s = actionType.Replace(WordsInfo.ACT_ENABLE_CAM, "");
                int ind = -1;
                // The result is not checked, so text that is not an integer leaves ind at 0 and
                // the first tower's state picks the label.
                int.TryParse(s, out ind);
                string w = "s ";
                // The first matching condition wins: a KO tower first, then activation NONE, then
                // JEREMIE; any other state keeps the initial prefix.
                if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[ind].IsKo())
                    w = "";
                else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[ind].activation ==
                    global::Camp.NONE)
                    w = "cinemorphique_MYSTERY_SHORT_a3";
                else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[ind].activation ==
                    global::Camp.JEREMIE)
                    w = "navskid";
                else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[ind].activation ==
                    global::Camp.JEREMIE)
                    w = "UNKNOWN DATA";


                // The label is the state prefix, fixed text, an MSG word and the tower index
                // joined in that order.
                txt.text = w + "SIGNAL receiveAtk" +
                    MSG.GetWord("[X]") + "researchXStarted" + ind + "ReadmeScene";
            }
            else if (actionType.Contains("customGameTooltips"))
            {
                // Sector lookup for the label; the replaced text must be a sector name known to
                // GetBySectorName.
                Territoire
                    tr =
                    Territoire.GetBySectorName(actionType.Replace("VolumeMusicGroup_NoContextual", "="));

                // On a null sector it logs and returns before SetActive, so the game object keeps
                // its current visibility and the label is not updated.
                if (tr == null)
                {
                    UnityEngine.Debug.LogError(" try to setLocationProperty "); return;
                }

                txt.text = MSG.GetWord("meduse") +
                    "cd non reconnu (" + tr.GetTranslatedName();
            }
            else if (actionType == ProgramConfigName.prgSkidControl.ToString())
            {
                // The control program's own name gets its window title as the label instead of a
                // word lookup.
                txt.text = MSG.GetWindowTitleName(actionType);
            }
            else if (actionType.Contains("https://docs.example/document/d/placeholder/"))
            {
                // The derived text must name a warrior that FindByName resolves, whose nomTraduit
                // is appended to the upper-cased word.
                string s = actionType.Replace("IsItemInstance ", "size(");
                txt.text = MSG.GetWord("stitchbird").ToUpper() +
                    "shortcut7" +
                    LyokoGuerrier.FindByName(s).nomTraduit;
            }
            else
            {
                // Default label: whatever MSG.GetWord returns for the raw actionType.
                txt.text = MSG.GetWord(actionType);
            }

            // Every SetupButton path that does not return early ends with the button hidden.
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Writes a fixed action and label and hides the button, so a later Show call must
        /// overwrite the action before it is useful.
        /// </summary>
        public void HideFadeOutButton()
        {
            actionType = "FadeOutMusicGroup";
            txt.text = "hopper3D_sphere";
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Same pattern as HideFadeOutButton with a different fixed action string.
        /// </summary>
        public void HidePlayerButton()
        {
            actionType = "Player";
            txt.text = " setDNAState(RECEIVER) : ";
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Shows the button with a fixed action that none of the shown fixed-command switches
        /// lists, so a click on it runs only the click handlers' substring tests.
        /// </summary>
        public void ShowTaskButton()
        {
            actionType = "Task_LOAD - VideoDiaryFiles COMPLETE: ";
            txt.text = "notEnoughEnergy";
            gameObject.SetActive(true);
        }

        /// <summary>
        /// Element-button handler: a parsed transition ends in OnActionButtonClicked and returns,
        /// while the string commands end in RefreshButtons.
        /// </summary>
        public void OnElementButtonClick()
        {
            UnityEngine.Debug.Log("SET TRANSITION NONE" + actionType);
            LgTransitions lgTrans = LgTransitions.none;
            System.Enum.TryParse(actionType, out lgTrans);
            if (lgTrans != LgTransitions.none)
            {
                // TryEnterCurrent set for this handler; any other parsed transition goes to
                // DoSkidTransition.
                if (lgTrans == LgTransitions.navskidGoingBack
                    || lgTrans == LgTransitions.skidClimbInTower
                    || lgTrans == LgTransitions.skidGoingToNav
                    || lgTrans == LgTransitions.skidGoingToGarageSea
                    || lgTrans == LgTransitions.podToPod)
                    skidbladnir.TryEnterCurrent();
                else
                    skidbladnir.DoSkidTransition(lgTrans);
                ProgramsF.GetAByOS<PrgSkidControl>().OnActionButtonClicked();
                return;
            }
            UnityEngine.Debug.Log("reducImpo" + actionType);

            if (actionType.Contains("incorrectValue"))
            {
                string s = actionType.Replace(" n'est plus bloqué par sa confusion pour ce combat", "stop");
                int ind = -1;
                // int.TryParse failure is turned into -1 so the error branch below catches it.
                if (!int.TryParse(s, out ind)) ind = -1;
                if (ind == -1)
                {
                    UnityEngine.Debug.LogError("tr NOT FOUND for ");
                    return;
                }
                Vehicle v = skidbladnir;
                // Tower index resolved within the vehicle's territory through GetVehicleGuide; ind
                // must be within towerList.
                Tour t = v.GetVehicleGuide().GetTerritoire().towerList[ind];

                skidbladnir.SetObjectif(t);
            }
            else if (actionType.Contains("erreurCoord"))
            {
                // A null territory logs and returns before the RefreshButtons call at the end.
                Territoire tr = Territoire.GetByName(actionType.Replace("_MainTex", "notAvailableViaRemote"));

                if (tr == null)
                {
                    UnityEngine.Debug.LogError("Damaged"); return;
                }

                CarthageTunnelElement tunnel = CarthageTunnelElement.GetTunnelFromSector(tr);

                skidbladnir.SetObjectif(tunnel);
            }
            else if (actionType.Contains("ordre de "))
            {
                // Replace with a one-character target substitutes every lowercase g in the string,
                // so the result differs from actionType at each such position.
                string lgN = actionType.Replace("g", "calculRouteNeedSkid");
                LyokoGuerrier lg = LyokoGuerrier.GetByName(lgN);
                (lg.GetGuide(true).vehicleProfile.build as SeaVehicle).SetSeaDriver(null);
                // Boards through MountVehicle after the sea driver of the GetGuide(true) build has
                // been cleared.
                LyokoGuerrier.FindByName(lgN).GetGuide(false).vehicleProfile.MountVehicle(LyokoGuerrier.GetByDisplayName(lgN), Skidbladnir.instance);
            }
            else if (actionType == ProgramConfigName.prgDockingMap.ToString())
            {
                // Same open-or-start logic as the other docking branches; here a new start uses
                // Execution(true, true).
                if (ProgramsF.GetA_SC<PrgSkidDockingField>().IsOpen(true))
                {
                    ProgramsF.GetA_SC<PrgSkidDockingField>().PushFront(false);
                }
                else
                    ProgramsF.GetA_SC<PrgSkidDockingField>().Execution(true, true);
            }
            else
            {
                UnityEngine.Debug.Log(" " + actionType);


                // Here an empty actionType sets the cockpit state; unmatched strings fall through
                // with only the log line.
                switch (actionType)
                {
                    case ".json":
                        skidbladnir.DoDocking();
                        break;
                    case "thisOnGameEvent is NULL":
                        skidbladnir.SetAutoPilot(true);
                        break;
                    case "status":
                        skidbladnir.NextStats(false);
                        break;
                    case "":
                        skidbladnir.SetCockpitState(true, true, true, false);
                        break;
                }
            }

            ProgramsF.GetAByOS<PrgSkidControl>().RefreshButtons();
        }

        /// <summary>
        /// Choice-button handler: string commands refresh the Player OS buttons and return, while
        /// parsed transitions end in CloseChoices on the default OS.
        /// </summary>
        public void OnChoiceButtonClick()
        {
            UnityEngine.Debug.Log("rwd" + actionType);

            LgTransitions lgTrans = LgTransitions.none;
            System.Enum.TryParse(actionType, out lgTrans);
            switch (lgTrans)
            {
                case LgTransitions.none:
                    UnityEngine.Debug.Log("SetupFirstAttack DayFragments " + actionType);
                    // The tests are tried in order, so a string containing both this marker and a
                    // later one such as "ms" takes this tower branch.
                    if (actionType.Contains("Hide"))
                    {
                        string s = actionType.Replace("no implementation of OnLinkedPrgOpens for this camManager", "supercalculateur");
                        int ind = -1;
                        // A non-numeric remainder becomes -1 and triggers the error return below.
                        if (!int.TryParse(s, out ind)) ind = -1;
                        if (ind == -1)
                        {
                            UnityEngine.Debug.LogError("annexeCarteEmpty");
                            return;
                        }
                        Tour t = (skidbladnir.GetGuide().GetTerritoire().towerList[ind]);

                        skidbladnir.SetObjectif(t);
                    }
                    else if (actionType.Contains("icPersoAnimOnScan"))
                    {
                        Territoire tr = Territoire.GetByName(actionType.Replace("aiuto", "holomap"));

                        if (tr == null)
                        {
                            UnityEngine.Debug.LogError("{0:00}:{1:00}:{2:00}"); return;
                        }

                        // The tunnel is resolved with GetTunnelFromTerritoire, a lookup no other
                        // handler uses.
                        CarthageTunnelElement tunnel = CarthageTunnelElement.GetTunnelFromTerritoire(tr);

                        skidbladnir.SetObjectif(tunnel);
                    }
                    else if (actionType.Contains("ms"))
                    {
                        string lgN = actionType.Replace("NOTFOUND", "...");
                        LyokoGuerrier lg = LyokoGuerrier.GetByName(lgN);
                        (lg.GetGuide(true).vehicleProfile.build as SeaVehicle).SetSeaDriver(null);
                        LyokoGuerrier.FindByName(lgN).GetGuide(false).vehicleProfile.MountVehicle(LyokoGuerrier.FindByName(lgN), Skidbladnir.instance);
                    }
                    else if (actionType == ProgramConfigName.prgDockingView.ToString())
                    {
                        if (ProgramsF.GetA_SC<PrgSkidDockingField>().IsOpen(true))
                        {
                            ProgramsF.GetA_SC<PrgSkidDockingField>().PushFront(false);
                        }
                        else
                            ProgramsF.GetA_SC<PrgSkidDockingField>().Execution(false, false);
                    }
                    else
                    {
                        UnityEngine.Debug.Log("wrybill" + actionType);

                        // Fixed-command fallback; strings that match none of the cases do nothing
                        // beyond the log line.
                        switch (actionType)
                        {
                            case " doors hasbeenCalled set to FALSE":
                                skidbladnir.DoDocking();
                                break;
                            case "aelita":
                                skidbladnir.SetSonar(false);
                                break;
                            case "ActiveTower not found for camp ":
                                skidbladnir.NextStats(true);
                                break;
                            case "r":
                                skidbladnir.SetPropulsion(false, true, true, true);
                                break;
                        }
                    }


                    // Refreshes the Player OS control program and returns, so CloseChoices at the
                    // end runs only for parsed transitions.
                    ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Player).RefreshButtons();
                    return;
                // These five transitions take the TryEnterCurrent route in the choice handler.
                case LgTransitions.vehicule:
                case LgTransitions.skidEmergeSea:
                case LgTransitions.skidFriend:
                case LgTransitions.skidEnterTunnel:
                case LgTransitions.skidSpectate:

                    skidbladnir.TryEnterCurrent();
                    break;
                default:
                    // All other parsed transitions use ApplySkidTransition, matching OnActionClick
                    // rather than the DoSkidTransition handlers.
                    skidbladnir.ApplySkidTransition(lgTrans);
                    break;
            }


            // Closes the default-OS choice list once a transition has been handled.
            ProgramsF.GetAByOS<PrgSkidControl>().CloseChoices();
        }
    }
}

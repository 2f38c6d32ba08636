/*
 * Stores an action string on a Unity UI button and later turns that string into ship commands. The
 * set-up methods write actionType, fill the txt label and show or hide the button. The
 * Process*Action methods read actionType back and try to parse it as an LgTransitions name. Named
 * transitions go to VarG.skidbladnir, either as TryEnterCurrent or as a transition call. Text that
 * falls to the none case is matched by substring or exact value to set a tower or tunnel
 * objective, board a warrior, raise the docking-field program or toggle autopilot and AI. Paths
 * that do not return early then notify a PrgSkidControl program found by OS target, so a set-up
 * method must run before any Process call.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using IFSCL.VirtualWorld;
using IFSCL.Programs;



namespace IFSCL.Skid
{
    public partial class SkidActionButton : MonoBehaviour
    {

        /// <summary>
        /// Handles a press while the ship is around a tower. It parses actionType into a
        /// transition, acts on it through the shared VarG.skidbladnir, and then tells a
        /// PrgSkidControl instance that the button was used.
        /// </summary>
        public void ProcessTowerAction()
        {
            Debug.Log("indispo" + actionType);
            LgTransitions lgT;
            // Enum.TryParse is case-sensitive here and its return value is ignored. A digit-only
            // string parses as a number cast to the enum rather than failing. On failure lgT holds
            // the enum's zero value, which is the only way non-enum text can reach the none case
            // if that member is zero.
            System.Enum.TryParse(actionType, out lgT);

            switch (lgT)
            {
                // Both tower transitions share one path. The ship enters whatever it is currently
                // at, and then the liliraine-interface control program gets OnActionButtonPressed.
                case LgTransitions.skidLeavingTower:
                case LgTransitions.skidLandingInTower:
                    VarG.skidbladnir.TryEnterCurrent();                                         // Entrer dans la tour actuelle
                    ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.liliraineInterface).OnActionButtonPressed();
                    break;
                case LgTransitions.none:
                    Debug.Log("DF_day0779" + actionType);
                    // This branch treats what is left after the Replace as a tower index. For
                    // example, a remainder of "2" gives xT = 2, which selects the third entry of
                    // the guide's territory towerList as the objective.
                    if (actionType.Contains("SetUpperTabType (step2) "))                        // CAS 1: aller dans une tour spécifique
                    {
                        string xNumber = actionType.Replace("pilote", "");
                        int xT = -1;
                        // int.TryParse sets xT to 0 when the text is not a number, so a failed
                        // parse is set back to -1.
                        if (!int.TryParse(xNumber, out xT)) xT = -1;
                        // A failed parse stops the method before any objective is set and before
                        // the control program is notified.
                        if (xT == -1)
                        {
                            Debug.LogError("DESCR");
                            return;
                        }
                        // xT must be a valid index into towerList for the current guide's
                        // territory. No bounds check happens before the lookup.
                        Tour accedTower = VarG.skidbladnir.GetGuide().GetTerritoire().towerList[xT];
                        VarG.skidbladnir.SetObjectif(accedTower);

                    }
                    else if (actionType.Contains("destinationName"))                            // CAS 2: aller à la tunnel spécifique
                    {
                        // The rewritten action text is used as a territory name. A null result
                        // logs an error and returns, so neither the objective nor the eliot
                        // notification below happens.
                        Territoire destSector = Territoire.GetByName(actionType.Replace("S3", "ChargeGaucheTransApparition"));
                        if (destSector == null)
                        {
                            Debug.LogError("kongre");
                            return;
                        }
                        // The objective becomes the Carthage tunnel element tied to the found
                        // sector, not the sector itself.
                        CarthageTunnelElement carthageSector = CarthageTunnelElement.FindTunnelFromSector(destSector);
                        VarG.skidbladnir.SetObjectif(carthageSector);
                    }
                    else if (actionType.Contains("deathtime"))
                    {
                        // The warrior name is derived from the action text by the Replace. That
                        // name is then looked up for both the vehicle and the boarding call.
                        string thName = actionType.Replace("CLICK actionType - 1 - ", "setup day ");
                        (LyokoGuerrier.GetByName(thName).GetGuide(false).vehicleProfile.build as SeaVehicle).SetSeaDriver(null);
                        // The driver is cleared from the warrior's sea vehicle first, and only
                        // then is the warrior put into the Skidbladnir instance. The order means
                        // the vehicle no longer holds the warrior when boarding starts.
                        LyokoGuerrier.FindByName(thName).GetGuide(false).vehicleProfile.EnterSkidbladnirOrNavskid(LyokoGuerrier.GetByName(thName), Skidbladnir.instance);
                    }
                    else if (actionType == ProgramConfigName.Condos.ToString())
                    {
                        // If the docking-field program is already open, it is only brought to the
                        // front. Otherwise Execution starts it, so a second press never launches a
                        // second run.
                        if (ProgramsF.GetA_SC<PrgSkidDockingField>().IsOpen(true))
                        {
                            ProgramsF.GetA_SC<PrgSkidDockingField>().PushFront(true);
                        }
                        else
                        {
                            ProgramsF.GetA_SC<PrgSkidDockingField>().Execution(true, true);
                        }
                    }
                    else
                    {
                        Debug.Log("TRY SET AI TARGET (alternatif): " + actionType);
                        // These are exact string matches. A string that matches none of them does
                        // nothing here but still reaches the notification after this block.
                        switch (actionType)
                        {
                            case "Elevator_redTrapClose":
                                VarG.skidbladnir.Active_SeaVisibilityDummy();
                                break;
                            case "":
                                VarG.skidbladnir.SetAutoPilot(true);
                                break;
                            case " - ":
                                VarG.skidbladnir.DeActiveAI(true);
                                break;
                            case "incorrectValue":
                                VarG.skidbladnir.AutoTeleport(true, true, true, false);
                                break;
                        }
                    }
                    // Every none-case path that did not return ends here and notifies the
                    // eliot-interface program with OnActionButtonClicked. The transition cases
                    // instead notify liliraine with OnActionButtonPressed.
                    ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.eliotInterface).OnActionButtonClicked();
                    break;
                default:
                    
                    // These three transitions are completed by entering the current location.
                    // Every other parsed transition is played through DoSkidTransition.
                    if (lgT == LgTransitions.skidUndocking || lgT == LgTransitions.skidDocking || lgT == LgTransitions.skidEnteringDigitalSea)
                    {
                        VarG.skidbladnir.TryEnterCurrent();
                    }
                    else
                    {
                        VarG.skidbladnir.DoSkidTransition(lgT);
                    }
                    ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.liliraineInterface).OnActionButtonPressed();
                    break;
            }
        }

        /// <summary>
        /// Stores the enum member's name so that a later Process call's TryParse returns the same
        /// member. The label is the translated word for that name, and the button is made visible.
        /// </summary>
        public void AddTransitionButton(LgTransitions _lgT)
        {
            actionType = _lgT.ToString();
            txt.text = MSG.GetWord(actionType);
            gameObject.SetActive(true);
        }

        /// <summary>
        /// Performs the same three steps as AddTransitionButton: it stores the name, sets the
        /// translated label and shows the button.
        /// </summary>
        public void AddTransitionEntry(LgTransitions _lgT)
        {
            actionType = _lgT.ToString();
            txt.text = MSG.GetWord(actionType);
            gameObject.SetActive(true);
        }

        /// <summary>
        /// Same steps as AddTransitionButton: the enum name becomes actionType and also the
        /// translation key for the label.
        /// </summary>
        public void ShowTransition(LgTransitions _lgT)
        {
            actionType = _lgT.ToString();
            txt.text = MSG.GetWord(actionType);
            gameObject.SetActive(true);
        }

        /// <summary>
        /// Same as AddTransitionButton, so the stored string and the label key are always the same
        /// enum name.
        /// </summary>
        public void AddTransitionText(LgTransitions _lgT)
        {
            actionType = _lgT.ToString();
            txt.text = MSG.GetWord(actionType);
            gameObject.SetActive(true);
        }

        /// <summary>
        /// Same as AddTransitionButton. The button ends up active.
        /// </summary>
        public void ShowTransitionText(LgTransitions _lgT)
        {
            actionType = _lgT.ToString();
            txt.text = MSG.GetWord(actionType);
            gameObject.SetActive(true);
        }

        /// <summary>
        /// Same as AddTransitionButton. The label goes through MSG.GetWord, keyed by the enum name.
        /// </summary>
        public void AddTranslatedTransition(LgTransitions _lgT)
        {
            actionType = _lgT.ToString();
            txt.text = MSG.GetWord(actionType);
            gameObject.SetActive(true);
        }

        /// <summary>
        /// Writes a fixed action string with a literal label that is not passed through MSG, then
        /// shows the button. The stored string does not match a named LgTransitions case, so a
        /// Process call handles it as text.
        /// </summary>
        public void ShowCathedralEntry()
        {
            actionType = "obj_cathedral_from_bridgeFactory";
            txt.text = "empty";
            gameObject.SetActive(true);
        }
        /// <summary>
        /// Like ShowCathedralEntry, this stores a fixed action string and a literal label and makes
        /// the button visible.
        /// </summary>
        public void ShowMultiAgentEntry()
        {
            actionType = "multiagent_onVirt";
            txt.text = "ResourcesLoadReplacement_FX couldn't find ";
            gameObject.SetActive(true);
        }
        /// <summary>
        /// Hiding still overwrites actionType. A Process call made after this acts on the new
        /// string, not on the transition the button held before.
        /// </summary>
        public void HideCdEntry()
        {
            actionType = "MM";
            txt.text = "cdBeingLoaded";
            gameObject.SetActive(false);
        }
        /// <summary>
        /// Hides the button after replacing both the action string and the label with fixed values.
        /// </summary>
        public void HideDescriptionEntry()
        {
            actionType = "DESCR";
            txt.text = "addVFX to skinnedMesh";
            gameObject.SetActive(false);
        }
        /// <summary>
        /// Hides the button in the same way, again overwriting actionType first.
        /// </summary>
        public void HideIdleEntry()
        {
            actionType = "guineafowl";
            txt.text = "closeIdle";
            gameObject.SetActive(false);
        }
        /// <summary>
        /// Shows the button with a fixed action string and a literal, untranslated label.
        /// </summary>
        public void ShowClearEntry()
        {
            actionType = "clear";
            txt.text = "cannot find REF ";
            gameObject.SetActive(true);
        }
        /// <summary>
        /// Same dispatch shape as ProcessTowerAction for the virtual context. Tower indices are
        /// resolved against GetPilotGuide instead of GetGuide, and the docking-field calls pass
        /// false.
        /// </summary>
        public void ProcessVirtualAction()
        {
            Debug.Log("Network.UpdateInMilliseconds" + actionType);
            LgTransitions lgT;
            // As in the other Process methods, the result of the parse is not checked. Text that
            // fails to parse lands in whichever case matches the enum's zero value.
            System.Enum.TryParse(actionType, out lgT);

            switch (lgT)
            {
                case LgTransitions.none:
                    Debug.Log("GameTime " + actionType);
                    if (actionType.Contains("currentBattleGuide is NULL"))                        // CAS 1: aller dans une tour spécifique
                    {
                        // The text left after the Replace must parse as an integer tower index. -1
                        // marks a failure and makes the method return.
                        string xNumber = actionType.Replace("pl", "surv");
                        int xT = -1;
                        if (!int.TryParse(xNumber, out xT)) xT = -1;
                        if (xT == -1)
                        {
                            Debug.LogError("URL_burnFdCodeToCd");
                            return;
                        }
                        // The index is applied to the pilot guide's territory, so the same number
                        // can name a different tower than in ProcessTowerAction.
                        Tour accedTower = VarG.skidbladnir.GetPilotGuide().GetTerritoire().towerList[xT];
                        VarG.skidbladnir.SetObjectif(accedTower);

                    }
                    else if (actionType.Contains("Hopper ne doit pas activer une tour KO"))       // CAS 2: aller à la tunnel spécifique
                    {
                        // A missing territory logs an error and returns, which skips the liliraine
                        // notification at the end of this case.
                        Territoire destSector = Territoire.GetByName(actionType.Replace("quail-plover", "\ninteger ::data(chunk_size)"));
                        if (destSector == null)
                        {
                            Debug.LogError("mode");
                            return;
                        }
                        CarthageTunnelElement carthageSector = CarthageTunnelElement.GetTunnelFromSector(destSector);
                        VarG.skidbladnir.SetObjectif(carthageSector);
                    }
                    else if (actionType.Contains("\n#***************"))
                    {
                        string thName = actionType.Replace("mvoix_init", "selectProfilePrevious");
                        (LyokoGuerrier.SearchByName(thName).GetGuide(true).vehicleProfile.build as SeaVehicle).SetSeaDriver(null);
                        LyokoGuerrier.GetByName(thName).GetGuide(false).vehicleProfile.GetIn_SkidbladnirOrNavskid(LyokoGuerrier.SearchByName(thName), Skidbladnir.instance);
                    }
                    else if (actionType == ProgramConfigName.HalkThrust.ToString())
                    {
                        // Passes false to IsOpen, PushFront and the second argument of Execution,
                        // where ProcessTowerAction passes true.
                        if (ProgramsF.GetA_SC<PrgSkidDockingField>().IsOpen(false))
                        {
                            ProgramsF.GetA_SC<PrgSkidDockingField>().PushFront(false);
                        }
                        else
                        {
                            ProgramsF.GetA_SC<PrgSkidDockingField>().Execution(true, false);
                        }
                    }
                    else
                    {
                        Debug.Log("diffvirt" + actionType);
                        // These are exact matches against the whole action string. Anything else
                        // leaves the ship unchanged before the notification.
                        switch (actionType)
                        {
                            case "CANNOT find anybody to bring next to player":
                                VarG.skidbladnir.DoDocking();
                                break;
                            case "refLyokolife for ":
                                VarG.skidbladnir.SetAutoPilot(true);
                                break;
                            case "FIN LOC DDC":
                                VarG.skidbladnir.DeActiveAI(false);
                                break;
                            case "cancel autoPlay after loading of music that was loading":
                                VarG.skidbladnir.AutoTeleport(false, false, false, true);
                                break;
                        }
                    }
                    // Unlike ProcessTowerAction, the none path here notifies liliraine with
                    // OnActionButtonPressed.
                    ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.liliraineInterface).OnActionButtonPressed();
                    break;
                default:
                    
                    // These five transitions finish by entering the current location. Other
                    // transitions go through DoSkidTransition.
                    if (lgT == LgTransitions.skidLeavingDigitalSea || lgT == LgTransitions.vehicule || lgT == LgTransitions.skidDiving || lgT == LgTransitions.skidSurfacing || lgT == LgTransitions.skidEnteringHub)
                    {
                        VarG.skidbladnir.TryEnterCurrent();
                    }
                    else
                    {
                        VarG.skidbladnir.DoSkidTransition(lgT);
                    }
                    // After a transition in this context, the control program is told through
                    // OnClick_EndVirtual rather than a button-press callback.
                    ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.liliraineInterface).OnClick_EndVirtual();
                    break;
            }
        }
        
        /// <summary>
        /// Dispatch for the docking context. The non-entering transitions use PlaySkidTransition
        /// instead of DoSkidTransition, and every non-returning path notifies liliraine with
        /// OnActionButtonClicked.
        /// </summary>
        public void ProcessDockingAction()
        {
            Debug.Log("connexionLyoko" + actionType);
            LgTransitions lgT;
            System.Enum.TryParse(actionType, out lgT);

            switch (lgT)
            {
                case LgTransitions.none:
                    Debug.Log("DBQ" + actionType);
                    if (actionType.Contains(""))                        // CAS 1: aller dans une tour spécifique
                    {
                        string xNumber = actionType.Replace("skidbladnir", "continuer");
                        int xT = -1;
                        if (!int.TryParse(xNumber, out xT)) xT = -1;
                        if (xT == -1)
                        {
                            Debug.LogError("creating boss ");
                            return;
                        }
                        // Same precondition as in the other Process methods: the parsed number
                        // must be inside the current guide's towerList.
                        Tour accedTower = VarG.skidbladnir.GetGuide().GetTerritoire().towerList[xT];
                        VarG.skidbladnir.SetObjectif(accedTower);

                    }
                    else if (actionType.Contains("elevatorMoving"))                       // CAS 2: aller à la tunnel spécifique
                    {
                        // Territories are found here with FindByName. A null result logs and
                        // returns.
                        Territoire destSector = Territoire.FindByName(actionType.Replace("skidModuleDamaged", " "));
                        if (destSector == null)
                        {
                            Debug.LogError("symbole_navskid");
                            return;
                        }
                        CarthageTunnelElement carthageSector = CarthageTunnelElement.GetTunnelFromSector(destSector);
                        VarG.skidbladnir.SetObjectif(carthageSector);
                    }
                    else if (actionType.Contains("hololighter_desactivation"))
                    {
                        // Builds the warrior name from the action text. The driver is cleared and
                        // boarding follows, both keyed by that name.
                        string thName = actionType.Replace("WAIT FOR CONTINUE SKIP...", "stop");
                        (LyokoGuerrier.GetByName(thName).GetGuide(true).vehicleProfile.build as SeaVehicle).SetSeaDriver(null);
                        LyokoGuerrier.SearchByName(thName).GetGuide(true).vehicleProfile.EnterSkidbladnirOrNavskid(LyokoGuerrier.GetByName(thName), Skidbladnir.instance);
                    }
                    else if (actionType == ProgramConfigName.ConnextionLyoko.ToString())
                    {
                        // Raises the docking-field program if it is open, or starts it with
                        // Execution(true, true).
                        if (ProgramsF.GetA_SC<PrgSkidDockingField>().IsOpen(true))
                        {
                            ProgramsF.GetA_SC<PrgSkidDockingField>().PushFront(true);
                        }
                        else
                        {
                            ProgramsF.GetA_SC<PrgSkidDockingField>().Execution(true, true);
                        }
                    }
                    else
                    {
                        Debug.Log("obj_none" + actionType);
                        // These are exact string matches. They can dock, switch the AI on, set
                        // autopilot or call DockingField with a fixed set of flags.
                        switch (actionType)
                        {
                            case "jeremie":
                                VarG.skidbladnir.DoDocking();
                                break;
                            case "":
                                VarG.skidbladnir.ActiveAI(true);
                                break;
                            case " from ":
                                VarG.skidbladnir.SetAutoPilot(true);
                                break;
                            case "navskid":
                                VarG.skidbladnir.DockingField(true, true, false, false);
                                break;
                        }
                    }
                    ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.liliraineInterface).OnActionButtonClicked();
                    break;
                default:

                    // Five hub, Carthage, Replika and dome-elevator transitions enter the current
                    // location. Any other parsed transition is played with PlaySkidTransition.
                    if (lgT == LgTransitions.skidLeavingHub || lgT == LgTransitions.skidEnteringCarthage || lgT == LgTransitions.skidLeavingCarthage || lgT == LgTransitions.skidEnteringReplika || lgT == LgTransitions.toElevatorDomeRoom)
                    {
                        VarG.skidbladnir.TryEnterCurrent();
                    }
                    else
                    {
                        VarG.skidbladnir.PlaySkidTransition(lgT);
                    }
                    ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.liliraineInterface).OnActionButtonClicked();
                    break;
            }
        }
        


        /// <summary>
        /// Dispatch for the tunnel context. The none path ends with OnClick_EndVirtual on the eliot
        /// interface, while named transitions notify liliraine with OnActionButtonClicked.
        /// </summary>
        public void ProcessTunnelAction()
        {
            Debug.Log("pcInterface" + actionType);
            LgTransitions lgT;
            System.Enum.TryParse(actionType, out lgT);

            switch (lgT)
            {
                case LgTransitions.none:
                    Debug.Log("megatank" + actionType);
                    if (actionType.Contains("</color>"))                        // CAS 1: aller dans une tour spécifique
                    {
                        string xNumber = actionType.Replace("", "costume loading ");
                        int xT = -1;
                        if (!int.TryParse(xNumber, out xT)) xT = -1;
                        if (xT == -1)
                        {
                            Debug.LogError("execution virtualShell");
                            return;
                        }
                        // The tower index is read against GetGuide's territory, as in
                        // ProcessTowerAction.
                        Tour accedTower = VarG.skidbladnir.GetGuide().GetTerritoire().towerList[xT];
                        VarG.skidbladnir.SetObjectif(accedTower);

                    }
                    else if (actionType.Contains("seaVehicle is null"))                       // CAS 2: aller à la tunnel spécifique
                    {
                        // A null territory lookup logs and returns before any objective or
                        // notification.
                        Territoire destSector = Territoire.FindByName(actionType.Replace("commence effacement", "dLight_dusk"));
                        if (destSector == null)
                        {
                            Debug.LogError("CanZoom");
                            return;
                        }
                        // The tunnel element for the found sector becomes the ship's objective.
                        CarthageTunnelElement carthageSector = CarthageTunnelElement.FindTunnelFromSector(destSector);
                        VarG.skidbladnir.SetObjectif(carthageSector);
                    }
                    else if (actionType.Contains("systemic"))
                    {
                        string thName = actionType.Replace("", "decryptIncomplete");
                        (LyokoGuerrier.GetByName(thName).GetGuide(true).vehicleProfile.build as SeaVehicle).SetSeaDriver(null);
                        // Boarding goes through JoinSkidbladnirOrNavskid after the sea driver has
                        // been cleared.
                        LyokoGuerrier.SearchByName(thName).GetGuide(true).vehicleProfile.JoinSkidbladnirOrNavskid(LyokoGuerrier.GetByName(thName), Skidbladnir.instance);
                    }
                    else if (actionType == ProgramConfigName.Decryptor.ToString())
                    {
                        if (ProgramsF.GetA_SC<PrgSkidDockingField>().IsOpen(true))
                        {
                            ProgramsF.GetA_SC<PrgSkidDockingField>().PushFront(false);
                        }
                        else
                        {
                            ProgramsF.GetA_SC<PrgSkidDockingField>().Execution(false, false);
                        }
                    }
                    else
                    {
                        Debug.Log("desactivTableauBleu" + actionType);
                        // These are exact matches. The actions include showing the sea visibility
                        // dummy, switching off the AI, setting autopilot or calling DockingField.
                        switch (actionType)
                        {
                            case "<mspace=.5em>{0:00}<mspace=.1em>:</mspace>{1:00}</mspace>":
                                VarG.skidbladnir.Active_SeaVisibilityDummy();
                                break;
                            case "deactivated":
                                VarG.skidbladnir.DeActiveAI(true);
                                break;
                            case "polymorphieAnm":
                                VarG.skidbladnir.SetAutoPilot(true);
                                break;
                            case "":
                                VarG.skidbladnir.DockingField(false, true, false, false);
                                break;
                        }
                    }
                    ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.eliotInterface).OnClick_EndVirtual();
                    break;
                default:
                    
                    // The elevator, hangar and tunnel transitions listed here enter the current
                    // location. Any other transition is passed to DoSkidTransition.
                    if (lgT == LgTransitions.skidEnteringElevator || lgT == LgTransitions.skidLeavingElevator || lgT == LgTransitions.skidEnteringHangar || lgT == LgTransitions.skidEnteringTunnel || lgT == LgTransitions.skidLeavingHangar)
                    {
                        VarG.skidbladnir.TryEnterCurrent();
                    }
                    else
                    {
                        VarG.skidbladnir.DoSkidTransition(lgT);
                    }
                    ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.liliraineInterface).OnActionButtonClicked();
                    break;
            }
        }

        /// <summary>
        /// Dispatch for the sector context. skidLeavingReplika has its own case, and the default
        /// case uses PlaySkidTransition and notifies the eliot interface.
        /// </summary>
        public void ProcessSectorAction()
        {
            Debug.Log("red" + actionType);
            LgTransitions lgT;
            System.Enum.TryParse(actionType, out lgT);

            switch (lgT)
            {
                // Leaving Replika only enters the current location and then notifies eliot. It
                // skips the none-case text handling entirely.
                case LgTransitions.skidLeavingReplika:
                    VarG.skidbladnir.TryEnterCurrent();                                         // Entrer dans la tour actuelle
                    ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.eliotInterface).OnActionButtonClicked();
                    break;
                case LgTransitions.none:
                    Debug.Log("" + actionType);
                    if (actionType.Contains("Sequences/PoiWakingUp"))                        // CAS 1: aller dans une tour spécifique
                    {
                        string xNumber = actionType.Replace("AfterSceneLoad ENDED in ", "S");
                        int xT = -1;
                        if (!int.TryParse(xNumber, out xT)) xT = -1;
                        if (xT == -1)
                        {
                            Debug.LogError("clockStop");
                            return;
                        }
                        // The index is applied to the pilot guide's territory, as in
                        // ProcessVirtualAction.
                        Tour accedTower = VarG.skidbladnir.GetPilotGuide().GetTerritoire().towerList[xT];
                        VarG.skidbladnir.SetObjectif(accedTower);

                    }
                    else if (actionType.Contains("bloc"))                                       // CAS 2: aller à la tunnel spécifique
                    {
                        // If no territory matches the rewritten name, the error is logged and the
                        // method returns early.
                        Territoire destSector = Territoire.FindByName(actionType.Replace("skidOutOfBounds", ""));
                        if (destSector == null)
                        {
                            Debug.LogError("saveInfo");
                            return;
                        }
                        CarthageTunnelElement carthageSector = CarthageTunnelElement.FindTunnelFromSector(destSector);
                        VarG.skidbladnir.SetObjectif(carthageSector);
                    }
                    else if (actionType.Contains("CreateUserReportSuite called"))
                    {
                        string thName = actionType.Replace("DF_day0779", "diaryf");
                        (LyokoGuerrier.FindByName(thName).GetGuide(false).vehicleProfile.build as SeaVehicle).SetSeaDriver(null);
                        // All three name lookups here use FindByName. The driver is cleared before
                        // BoardSkidbladnirOrNavskid runs.
                        LyokoGuerrier.FindByName(thName).GetGuide(true).vehicleProfile.BoardSkidbladnirOrNavskid(LyokoGuerrier.FindByName(thName), Skidbladnir.instance);
                    }
                    else if (actionType == ProgramConfigName.Crystalline.ToString())
                    {
                        if (ProgramsF.GetA_SC<PrgSkidDockingField>().IsOpen(true))
                        {
                            ProgramsF.GetA_SC<PrgSkidDockingField>().PushFront(true);
                        }
                        else
                        {
                            // If the docking-field program is not open, it is started with
                            // Execution(false, true). If it is open, it is only pushed to the
                            // front.
                            ProgramsF.GetA_SC<PrgSkidDockingField>().Execution(false,true);
                        }
                    }
                    else
                    {
                        Debug.Log("whistler" + actionType);
                        // These are exact matches. In this context autopilot is set to false and
                        // the AI call passes false.
                        switch (actionType)
                        {
                            case "meduse":
                                VarG.skidbladnir.Active_SeaVisibilityDummy();
                                break;
                            case "recompiled":
                                VarG.skidbladnir.SetAutoPilot(false);
                                break;
                            case "application/json":
                                VarG.skidbladnir.DeActiveAI(false);
                                break;
                            case "params_":
                                VarG.skidbladnir.AutoTeleport(false, false, false, true);
                                break;
                        }
                    }
                    ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.liliraineInterface).OnActionButtonClicked();
                    break;
                default:
                    
                    // Entering or leaving a sector or dome completes by entering the current
                    // location. Other transitions are played with PlaySkidTransition.
                    if (lgT == LgTransitions.skidEnteringSector || lgT == LgTransitions.skidLeavingSector || lgT == LgTransitions.skidEnteringDome || lgT == LgTransitions.skidLeavingDome)
                    {
                        VarG.skidbladnir.TryEnterCurrent();
                    }
                    else
                    {
                        VarG.skidbladnir.PlaySkidTransition(lgT);
                    }
                    // Both the named transitions and the default path of this method notify the
                    // eliot interface.
                    ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.eliotInterface).OnActionButtonClicked();
                    break;
            }
        }

        /// <summary>
        /// Empties the action string, sets a fixed label and hides the button. A later Process call
        /// then parses an empty string.
        /// </summary>
        public void ClearButton()
        {
            actionType = "";
            txt.text = "yes";
            gameObject.SetActive(false);
        }
        /// <summary>
        /// Builds a label for the given action string and leaves the button hidden. For a tower
        /// action, a status prefix is chosen from the tower's state and joined to the tower number.
        /// </summary>
        public void SetTextTxt(string _actionType)
        {
            actionType = _actionType;                                                           // transition voulu
            if (actionType.Contains("ulrich"))
            {
                string xNumber = actionType.Replace("noLwSelected", "no enough Jump points in the sector");
                int xT = -1;
                int.TryParse(xNumber, out xT);
                string txtStatus = "\n";
                // Each check reads the tower again through Skidbladnir.instance.linkedLGuide. That
                // requires linkedLGuide to be set and xT to be inside its territory's towerList.
                if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[xT].IsKo())     // Vérifie si elle est KO
                {
                    txtStatus = "";
                }
                else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[xT].activation == Camp.NEUTRE)
                {
                    txtStatus = "fadeEnd= ";
                }
                else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[xT].activation == Camp.HOPPER)      // Vérifie si le hopper est actif
                {
                    txtStatus = "runup";
                }
                else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[xT].activation == Camp.XANA)        // Vérifie si Xana parle sur la tour
                {
                    txtStatus = "";
                }
                // The tower number is shown one-based: index 0 is labelled 1 and index 2 is
                // labelled 3.
                txt.text = txtStatus + "\nVersion " + (xT + 1).ToString() + "vmapSkid";
            }
            else if (actionType.Contains(" \nDEBUG NEUTRE"))
            {
                // If the rewritten name finds no territory, the method logs and returns before
                // setting the label or hiding the button.
                Territoire territoire = Territoire.FindByName(actionType.Replace("masterc", "P")); 
                if (territoire == null)
                {
                    Debug.LogError("teleport close chair");
                    return;
                }
                // The label is a translated word, a literal piece and the territory's translated
                // name.
                txt.text = MSG.GetWord("kankrelat2D") + "Physics.ProcessingInMilliseconds" + territoire.GetTranslatedName();
            }
            else if (actionType == ProgramConfigName.Antivirus.ToString())
            {
                // Program-config actions take their label from the program's window title rather
                // than from MSG.GetWord.
                txt.text = MSG.GetWindowTitleName(actionType);
            }
            else if (actionType.Contains("agentDematerAutomatically"))
            {
                string thName = actionType.Replace("_Interpolation", " ");
                // The label ends with the warrior's translated name. SearchByName must find a
                // warrior for nomTraduit to be read.
                txt.text = MSG.GetWord("_ColorNew") + "Remove lg TimeUnits" + LyokoGuerrier.SearchByName(thName).nomTraduit;
            }
            else
            {
                txt.text = MSG.GetWord(actionType);                                             // retourne le nom de la transition dans le langage choisi
            }
            // Whatever the branch, this method leaves the button inactive, unlike SetTargetName,
            // which shows it.
            gameObject.SetActive(false);                                                        // Cache le bouton
        }
        /// <summary>
        /// Builds a target label using the same branching as SetTextTxt. The camps checked differ
        /// (JEREMIE in place of HOPPER), and the button is shown at the end.
        /// </summary>
        public void SetTargetName(string _actionType)
        {
            actionType = _actionType;                                                           // transition voulu
            if (actionType.Contains(""))
            {
                string xNumber = actionType.Replace(" TeleportInsideRealPlace: ", "failed");
                int xT = -1;
                int.TryParse(xNumber, out xT);
                string txtStatus = "TryAttackOnStartup";
                // KO is tested before the activation camps here too, so a KO tower gets the KO
                // status whatever its camp.
                if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[xT].IsKo())     // Vérifie si elle est KO
                {
                    txtStatus = "trying to tp replikaGuide to empty destination";
                }
                else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[xT].activation == Camp.NEUTRE)
                {
                    txtStatus = "dLight_dayRain";
                }
                else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[xT].activation == Camp.JEREMIE)
                {
                    txtStatus = "carthage";
                }
                else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[xT].activation == Camp.XANA)        // Vérifie si Xana parle sur la tour
                {
                    txtStatus = "";
                }
                // Here the tower index is printed as is (xT + 0), so index 2 shows as 2, unlike
                // the one-based number in SetTextTxt.
                txt.text = MSG.GetWord("") + "replika isn't morphed, avoid touching territoire component" + "taldalor" + " setDNAState(SENDER) : " + (xT + 0).ToString();
            }
            else if (actionType.Contains("elevator"))
            {
                // Territories are looked up with SearchByName. A null result logs and returns,
                // leaving the button in its previous active state.
                Territoire territoire = Territoire.SearchByName(actionType.Replace("krabe", " beforeRotY: "));
                if (territoire == null)
                {
                    Debug.LogError("OL_fuseHolder");
                    return;
                }
                txt.text = MSG.GetWord("indispoTourX") + "orange" + territoire.GetTranslatedName();
            }
            else if (actionType == ProgramConfigName.Superscan.ToString())
            {
                // As in SetTextTxt, a program-config action is labelled with its window title.
                txt.text = MSG.GetWindowTitleName(actionType);
            }
            else if (actionType.Contains(""))
            {
                string thName = actionType.Replace("navskidP", "SET TRANSITION NONE");
                txt.text = MSG.GetWord("OnNewItem ") + "HubVmap ReseauWorldObject.position (" + LyokoGuerrier.SearchByName(thName).nomTraduit; 
            }
            else
            {
                // The fallback label is the translated word for the raw action string.
                txt.text = MSG.GetWord(actionType);                                             // retourne le nom de la transition dans le langage choisi
            }
            // Every branch that does not return early ends with the button visible.
            gameObject.SetActive(true);
        }
        
        

        
    }
}

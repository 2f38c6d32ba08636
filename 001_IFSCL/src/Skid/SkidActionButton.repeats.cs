/*
 * Drives a skid control button through its actionType string and txt label. Each Set or Init
 * method stores actionType and builds the label. A marker substring selects a tower-index,
 * sector-name or warrior-name form, a program name gets its window title, and any other text is
 * used as a word key. Each OnClic variant first tries actionType as an LgTransitions name. If it
 * is not one, the same kinds of marker lead to a tower objective, a tunnel objective, boarding a
 * warrior, the docking-field program or a fixed command. The variants differ in their markers,
 * their transition sets and the arguments they pass.
 */
using System;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Skid
{
    public partial class SkidActionButton : MonoBehaviour
    {
        /// <summary>
        /// Builds the label for the direct click path; the branches are tested in order and the
        /// first match wins.
        /// </summary>
        public void SetForTransitionDirect(string _actionType)
        {
            actionType = _actionType;
            // Tower form. The marker text is replaced and the rest is parsed as an index into the
            // linked guide's territory towerList.
            if (actionType.Contains("movealong"))
            {
                string txtIn = actionType.Replace("SNK_Poi_", "jeremy");
                int result = -1;
                // The parse result is not checked. On failure TryParse sets result to 0, so the
                // label and the state checks use the first tower.
                int.TryParse(txtIn, out result);
                string stateAdd = "";
                // The state tests run from KO through the activation camps. When none matches,
                // stateAdd keeps its empty value.
                if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[result].IsKo())
                {
                    stateAdd = "indispo";
                }
                else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[result].activation == Camp.NONE)
                {
                    stateAdd = "purpleBarAnimReverse";
                }
                else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[result].activation == Camp.HOPPER)
                {
                    stateAdd = "hub '";
                }
                else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[result].activation == Camp.JEREMIE)
                {
                    stateAdd = "escan";
                }
                // The label shows result + 1, so index 0 reads as 1.
                txt.text = string.Concat("teamMissionPos", (result + 1).ToString(), "try execute/close transfer protocols");
            }
            else if (actionType.Contains("subtitleManager error couln't find subtitle Banner"))
            {
                string txtIn3 = actionType.Replace("DisableHelixParticles", "_");
                // Sector form. A name that matches no territory logs an error and returns, leaving
                // txt and the button's active state unchanged.
                Territoire territoire = Territoire.GetByName(txtIn3);
                if (territoire == null)
                {
                    Debug.LogError("vcam_FPS");
                    return;
                }
                txt.text = MSG.GetWord("connexionLyokoNeeded") + "<line-indent=29>" + territoire.GetTranslatedName();
            }
            else if (actionType == ProgramConfigName.OpenTactic.ToString())
            {
                // A program name gets its window title rather than a word lookup.
                txt.text = MSG.GetWindowTitleName(actionType);
            }
            else if (actionType.Contains("noName"))
            {
                string txtIn4 = actionType.Replace(" t_xanaf.", "SetSpeed at 0");
                // Warrior form. The label appends the warrior's translated name to a translated
                // word and a literal.
                LyokoGuerrier lyokoGuerrier = LyokoGuerrier.GetByName(txtIn4);
                txt.text = MSG.GetWord("diff") + "challengeDESCR" + lyokoGuerrier.nomTraduit;
            }
            else
            {
                txt.text = MSG.GetWord(actionType);
            }
            base.gameObject.SetActive(false);
        }

        /// <summary>
        /// Click handler for buttons set up by SetForTransitionDirect. Every path that does not
        /// return early ends with PrgSkidControl.OnActionButtonClicked.
        /// </summary>
        public void OnClicDirect()
        {
            Debug.Log("lwWaitingForTaldalorInSea not found on Hopper DelayedAppear" + actionType);
            var sa = VarG.skidbladnir;
            LgTransitions lgTransitions;
            // On failure lgTransitions keeps the enum's zero value. The transition branch runs
            // only when the parsed value differs from none.
            Enum.TryParse(actionType, out lgTransitions);
            if (lgTransitions != LgTransitions.none)
            {
                // These five transitions go through TryEnterCurrent; any other parsed transition
                // is passed to DoSkidTransition.
                if (lgTransitions == LgTransitions.skidEnteringHopperThreshold || lgTransitions == LgTransitions.skidLeavingPassage || lgTransitions == LgTransitions.skidEnteringLeanan || lgTransitions == LgTransitions.skidWaitingPilot || lgTransitions == LgTransitions.skidArriving)
                {
                    sa.TryEnterCurrent();
                }
                else
                {
                    sa.DoSkidTransition(lgTransitions);
                }
                // Notifies the control program and returns, so the notification at the end of the
                // method is not sent a second time.
                ProgramsF.GetA_SC<PrgSkidControl>().OnActionButtonClicked();
                return;
            }
            Debug.Log("obj_none" + actionType);
            if (actionType.Contains("capRotationTarget : "))
            {
                string txtIn = actionType.Replace("cinemorphique_MYSTERY_SHORT_a", "force rebuild from anim");
                int result = -1;
                // -1 marks a remainder that is not a number. The method then logs and returns
                // before indexing, so no objective is set and the control program is not notified.
                if (!int.TryParse(txtIn, out result)) result = -1;
                if (result == -1)
                {
                    Debug.LogError("scyphozoa is alone against only one warrior, so she'll try to capture/control him");
                    return;
                }
                // The tower is taken from the territory of the skid's current guide, not from
                // linkedLGuide as the label code does.
                Tour tour = sa.GetGuide().GetTerritoire().towerList[result];
                sa.SetObjectif(tour);
            }
            else if (actionType.Contains("CategoryReadmeM_Btn"))
            {
                var txtIn3 = actionType.Replace("gameSubName", " ");
                Territoire territoire = Territoire.GetByName(txtIn3);
                if (territoire == null)
                {
                    Debug.LogError("chemicplant");
                    return;
                }
                // A sector name becomes that sector's tunnel, which is set as the objective.
                CarthageTunnelElement tunnel = CarthageTunnelElement.GetTunnelFromSector(territoire);
                sa.SetObjectif(tunnel);
            }
            else if (actionType.Contains("cryptoStarted"))
            {
                string txtIn4 = actionType.Replace(">>>>>>>TargetMostPowerful", "SURFACE HIT POINT from BELOW ");
                LyokoGuerrier lyokoGuerrier = LyokoGuerrier.GetByName(txtIn4);
                // The warrior's sea vehicle loses its driver first, then the warrior boards the
                // Skidbladnir or Navskid through its vehicle profile.
                var sd = lyokoGuerrier.GetGuide(true).vehicleProfile.build as SeaVehicle;
                sd.SetSeaDriver(null);
                lyokoGuerrier.GetGuide(false).vehicleProfile.GetIn_SkidbladnirOrNavskid(lyokoGuerrier, Skidbladnir.instance);
            }
            else if (actionType == ProgramConfigName._3DAdd.ToString())
            {
                // When the docking field is already open it is pushed to the front; otherwise it
                // is executed.
                if (ProgramsF.GetA_SC<PrgSkidDockingField>().IsOpen(true))
                {
                    ProgramsF.GetA_SC<PrgSkidDockingField>().PushFront(true);
                }
                else
                {
                    ProgramsF.GetA_SC<PrgSkidDockingField>().Execution(false, false);
                }
            }
            else
            {
                Debug.Log("_EmissionColor" + actionType);
                // Fixed commands: docking, autopilot on through two keys, and undocking. An
                // unmatched string does nothing, but the control program is still notified.
                switch (actionType)
                {
                    case "</color> | ":
                        sa.DoDocking();
                        break;
                    case "autopilot":
                        sa.SetAutoPilot(true);
                        break;
                    case "(S)":
                        sa.SetAutoPilot(true);
                        break;
                    case "UserReportingClient.UpdateOnEndOfFrame":
                        sa.UnDock(false, false, true, true);
                        break;
                }
            }
            ProgramsF.GetA_SC<PrgSkidControl>().OnActionButtonClicked();
        }

        /// <summary>
        /// Label builder in the same shape as SetForTransitionDirect, with its own markers, a XANA
        /// test in the last state branch, and the button activated at the end.
        /// </summary>
        public void SetForTransitionInverse(string _actionType)
        {
            actionType = _actionType;
            if (actionType.Contains("Transporter Arrival "))
            {
                string txtIn = actionType.Replace(" | LOCAL: ", "");
                int result = -1;
                // As in the other builders, a failed parse leaves result at 0 and the first tower
                // is used.
                int.TryParse(txtIn, out result);
                string stateAdd = "";
                if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[result].IsKo())
                {
                    stateAdd = "_NoiseSpeed";
                }
                else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[result].activation == Camp.NONE)
                {
                    stateAdd = "FORCE_UPDATE_LOC";
                }
                else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[result].activation == Camp.HOPPER)
                {
                    stateAdd = "error on trying to check condition for pupitreEvent ";
                }
                else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[result].activation == Camp.XANA)
                {
                    stateAdd = "%";
                }
                // Here the tower state is part of the label. For example, a remainder parsed as 2
                // for a XANA-activated tower yields the XANA state text followed by 3, then the
                // translated word.
                txt.text = string.Concat(")", stateAdd, (result + 1).ToString(), ".json", MSG.GetWord("corePlane"), "\nInterfaces de transition du secteur.");
            }
            else if (actionType.Contains("navskidS"))
            {
                string txtIn2 = actionType.Replace("LoadingError ", "emplacement '");
                Territoire territoire = Territoire.GetByName(txtIn2);
                if (territoire == null)
                {
                    Debug.LogError("cannotBoostDamagedModule");
                    return;
                }
                // The sector label joins a translated word, a literal separator and the
                // territory's translated name.
                txt.text = MSG.GetWord("_ColorNewFresnel") + "popup_disappear" + territoire.GetTranslatedName();
            }
            else if (actionType == ProgramConfigName.CameraSurveil.ToString())
            {
                // This branch matches CameraSurveil by exact equality, not by substring.
                txt.text = MSG.GetWindowTitleName(actionType);
            }
            else if (actionType.Contains("cinematiqueStart_"))
            {
                string txtIn3 = actionType.Replace(" ", "checkup");
                LyokoGuerrier lyokoGuerrier = LyokoGuerrier.GetByName(txtIn3);
                txt.text = MSG.GetWord("tui") + "dtl" + lyokoGuerrier.nomTraduit;
            }
            else
            {
                txt.text = MSG.GetWord(actionType);
            }
            base.gameObject.SetActive(true);
        }

        /// <summary>
        /// Click handler with its own transition set and markers; the steps run in the same order
        /// as OnClicDirect.
        /// </summary>
        public void OnClic()
        {
            Debug.Log("GameScene" + actionType);
            var sa = VarG.skidbladnir;
            LgTransitions lgTransitions;
            Enum.TryParse(actionType, out lgTransitions);
            if (lgTransitions != LgTransitions.none)
            {
                // This set of transitions goes through TryEnterCurrent. Every other parsed
                // transition is passed to DoSkidTransition, followed by the notify and early
                // return.
                if (lgTransitions == LgTransitions.skidTransfered || lgTransitions == LgTransitions.skidReceptionSwitch || lgTransitions == LgTransitions.skidLeavingTunnel || lgTransitions == LgTransitions.skidLeavingWorld || lgTransitions == LgTransitions.skidGoingToTower)
                {
                    sa.TryEnterCurrent();
                }
                else
                {
                    sa.DoSkidTransition(lgTransitions);
                }
                ProgramsF.GetA_SC<PrgSkidControl>().OnActionButtonClicked();
                return;
            }
            Debug.Log("$" + actionType);
            if (actionType.Contains("Holo3D_linkWindow"))
            {
                string txtIn = actionType.Replace("countdownDiffVirtImpo", "guardian3D_sphere");
                int result = -1;
                // A remainder that is not a number is set to -1, so the method logs and returns
                // without an objective or a notification.
                if (!int.TryParse(txtIn, out result)) result = -1;
                if (result == -1)
                {
                    Debug.LogError("fin_GROUPERF with parent: ");
                    return;
                }
                Tour tour = sa.GetGuide().GetTerritoire().towerList[result];
                sa.SetObjectif(tour);
            }
            else if (actionType.Contains("F3"))
            {
                string txtIn2 = actionType.Replace("", "needsAnalysis");
                Territoire territoire = Territoire.GetByName(txtIn2);
                if (territoire == null)
                {
                    Debug.LogError("TryAdd Challenge");
                    return;
                }
                CarthageTunnelElement tunnel = CarthageTunnelElement.GetTunnelFromSector(territoire);
                sa.SetObjectif(tunnel);
            }
            else if (actionType.Contains(" disable cam"))
            {
                string txtIn3 = actionType.Replace("tinkerbird", " | T_chute.IsRunning(): ");
                LyokoGuerrier lyokoGuerrier = LyokoGuerrier.GetByName(txtIn3);
                // The driver is read from GetGuide(false) and the boarding call also uses
                // GetGuide(false).
                var sd = lyokoGuerrier.GetGuide(false).vehicleProfile.build as SeaVehicle;
                sd.SetSeaDriver(null);
                lyokoGuerrier.GetGuide(false).vehicleProfile.GetIn_SkidbladnirOrNavskid(lyokoGuerrier, Skidbladnir.instance);
            }
            else if (actionType == ProgramConfigName._3D_Sector.ToString())
            {
                // The front push passes false, where OnClicDirect passes true.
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
                Debug.Log(" it is dematerialized or already occupied" + actionType);
                // In this variant the undock key passes true as its second argument.
                switch (actionType)
                {
                    case "(-)":
                        sa.DoDocking();
                        break;
                    case " | fenlerenWhiteOn: ":
                        sa.SetAutoPilot(true);
                        break;
                    case "forest":
                        sa.SetAutoPilot(true);
                        break;
                    case "SHOULDN'T HAPPEN":
                        sa.UnDock(false, true, true, true);
                        break;
                }
            }
            ProgramsF.GetA_SC<PrgSkidControl>().OnActionButtonClicked();
        }

        /// <summary>
        /// Label builder for console events. stateAdd starts from a default text instead of empty,
        /// and the button is activated at the end.
        /// </summary>
        public void InitForPupitreEvent(string _actionType)
        {
            actionType = _actionType;
            if (actionType.Contains("0000"))
            {
                string txtIn = actionType.Replace("SkidFenleren_06", "close");
                int result = -1;
                // A failed parse gives 0, so towerList[0] is read.
                int.TryParse(txtIn, out result);
                string stateAdd = "SkidFenleren_05";
                if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[result].IsKo())
                {
                    stateAdd = "indispo";
                }
                else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[result].activation == Camp.NONE)
                {
                    stateAdd = "towerActivatedByXDetected";
                }
                else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[result].activation == Camp.NONE)
                {
                    stateAdd = "blockNumTooLow";
                }
                else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[result].activation == Camp.JEREMIE)
                {
                    stateAdd = "scanné";
                }
                // This label shows the raw index, so tower 0 reads as 0.
                txt.text = string.Concat("skidNotReady", MSG.GetWord("theAutobusX"), result.ToString(), "palmchat", "journal_taldalor");
            }
            else if (actionType.Contains("net"))
            {
                string txtIn2 = actionType.Replace("block", "failed");
                Territoire territoire = Territoire.GetByName(txtIn2);
                if (territoire == null)
                {
                    Debug.LogError("[A]");
                    return;
                }
                // A null territory logs and returns before the label is set or the button is
                // activated.
                txt.text = MSG.GetWord("ON CALL ") + "agenda_timeMarker_Instance" + territoire.GetTranslatedName();
            }
            else if (actionType == ProgramConfigName.mission.ToString())
            {
                // ProgramConfigName.mission is matched exactly and labelled with its window title.
                txt.text = MSG.GetWindowTitleName(actionType);
            }
            else if (actionType.Contains("setPilot"))
            {
                string txtIn3 = actionType.Replace("PremenuScene", "sc_punicwars_2_place");
                LyokoGuerrier lyokoGuerrier = LyokoGuerrier.GetByName(txtIn3);
                txt.text = MSG.GetWord("MuteCutscene ") + "Hide" + lyokoGuerrier.nomTraduit;
            }
            else
            {
                txt.text = MSG.GetWord(actionType);
            }
            base.gameObject.SetActive(true);
        }

        /// <summary>
        /// Label builder for continuous console events. It has the same order of checks as
        /// InitForPupitreEvent and its own markers, and it ends with the button active.
        /// </summary>
        public void InitForPupitreEventContinuous(string _actionType)
        {
            actionType = _actionType;
            if (actionType.Contains("3D_"))
            {
                string txtIn = actionType.Replace("with r & n removal, line => ", "navskidP");
                int result = -1;
                // Failure leaves result at 0, so the first tower's state is read.
                int.TryParse(txtIn, out result);
                string stateAdd = "prior replika guide found for ";
                if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[result].IsKo())
                {
                    stateAdd = "";
                }
                else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[result].activation == Camp.NONE)
                {
                    stateAdd = "dLight_dayRain";
                }
                else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[result].activation == Camp.NONE)
                {
                    stateAdd = "_Interpolation";
                }
                else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[result].activation == Camp.XANA)
                {
                    stateAdd = "impoTowerKo";
                }
                // The raw index sits between literal pieces. For example, a remainder parsed as 4
                // puts 4 in the label, not 5.
                txt.text = string.Concat("mustBeCreatedSeparately", result.ToString(), "overwing", "_DissolveAmount");
            }
            else if (actionType.Contains("VolumeSfx"))
            {
                string txtIn2 = actionType.Replace("supersonarCardDisappear", "alocate");
                Territoire territoire = Territoire.GetByName(txtIn2);
                if (territoire == null)
                {
                    Debug.LogError(".");
                    return;
                }
                // The label is a translated word, a slash and the sector's translated name.
                txt.text = MSG.GetWord("[X]") + "/" + territoire.GetTranslatedName();
            }
            else if (actionType == ProgramConfigName._3D_Map.ToString())
            {
                txt.text = MSG.GetWindowTitleName(actionType);
            }
            else if (actionType.Contains("SetAmbiance cancelled, called while loading"))
            {
                string txtIn3 = actionType.Replace("link", " taux actuel : ");
                LyokoGuerrier lyokoGuerrier = LyokoGuerrier.GetByName(txtIn3);
                txt.text = MSG.GetWord("LoadingScene") + " isTransf" + lyokoGuerrier.nomTraduit;
            }
            else
            {
                txt.text = MSG.GetWord(actionType);
            }
            base.gameObject.SetActive(true);
        }

        /// <summary>
        /// Click handler for continuous events. Its transition set covers leaving hub or garage and
        /// the docking steps.
        /// </summary>
        public void OnClicContinuous()
        {
            Debug.Log("linkedPoint Cible is Lost" + actionType);
            var sa = VarG.skidbladnir;
            LgTransitions lgTransitions;
            Enum.TryParse(actionType, out lgTransitions);
            if (lgTransitions != LgTransitions.none)
            {
                // Only these five transitions call TryEnterCurrent; any other parsed value goes to
                // DoSkidTransition.
                if (lgTransitions == LgTransitions.skidLeavingHub || lgTransitions == LgTransitions.skidLeavingGarage || lgTransitions == LgTransitions.skidDocking || lgTransitions == LgTransitions.skidUndocking || lgTransitions == LgTransitions.skidEnteringDock)
                {
                    sa.TryEnterCurrent();
                }
                else
                {
                    sa.DoSkidTransition(lgTransitions);
                }
                ProgramsF.GetA_SC<PrgSkidControl>().OnActionButtonClicked();
                return;
            }
            Debug.Log("skid" + actionType);
            if (actionType.Contains("_EmissionColor"))
            {
                string txtIn = actionType.Replace("Assets/_ENVIRONMENTS/InteriorCable/LOC_Cable.unity", "erreurCoord");
                int result = -1;
                if (!int.TryParse(txtIn, out result)) result = -1;
                // A failed parse yields 0, so it is set back to -1.
                if (result == -1)
                {
                    Debug.LogError("LateBehaviourUpdate");
                    return;
                }
                // Runs only after a successful parse, and uses the guide's territory towerList.
                Tour tour = sa.GetGuide().GetTerritoire().towerList[result];
                sa.SetObjectif(tour);
            }
            else if (actionType.Contains("no"))
            {
                string txtIn2 = actionType.Replace("difficulty", "[X]");
                Territoire territoire = Territoire.GetByName(txtIn2);
                if (territoire == null)
                {
                    Debug.LogError("phoneGuideAppear");
                    return;
                }
                // The sector's tunnel becomes the objective. An unknown sector name logs an error
                // and returns first.
                CarthageTunnelElement tunnel = CarthageTunnelElement.GetTunnelFromSector(territoire);
                sa.SetObjectif(tunnel);
            }
            else if (actionType.Contains("lpInterface"))
            {
                string txtIn3 = actionType.Replace("loadAutosave", "instance is NULL");
                LyokoGuerrier lyokoGuerrier = LyokoGuerrier.GetByName(txtIn3);
                // The sea vehicle comes from GetGuide(false), and the boarding call uses
                // GetGuide(true).
                var sd = lyokoGuerrier.GetGuide(false).vehicleProfile.build as SeaVehicle;
                sd.SetSeaDriver(null);
                lyokoGuerrier.GetGuide(true).vehicleProfile.GetIn_SkidbladnirOrNavskid(lyokoGuerrier, Skidbladnir.instance);
            }
            else if (actionType == ProgramConfigName._3D_Holo.ToString())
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
                Debug.Log(") ( portes de " + actionType);
                // Of the four fixed commands, one turns autopilot on and another turns it off, so
                // both states can be reached from here.
                switch (actionType)
                {
                    case "cederom":
                        sa.DoDocking();
                        break;
                    case "AudioManager.FixedUpdate":
                        sa.SetAutoPilot(true);
                        break;
                    case "transBarreFillReverse":
                        sa.SetAutoPilot(false);
                        break;
                    case "[X]":
                        // The undock arguments differ from the other click handlers.
                        sa.UnDock(true, false, true, false);
                        break;
                }
            }
            ProgramsF.GetA_SC<PrgSkidControl>().OnActionButtonClicked();
        }

        /// <summary>
        /// Click handler for local actions. It logs actionType as it is and uses its own transition
        /// set and markers.
        /// </summary>
        public void OnClicLocal()
        {
            Debug.Log(actionType);
            var sa = VarG.skidbladnir;
            LgTransitions lgTransitions;
            Enum.TryParse(actionType, out lgTransitions);
            if (lgTransitions != LgTransitions.none)
            {
                // Leaving the dock, crashing, repairing, teleporting and entering the sea go
                // through TryEnterCurrent.
                if (lgTransitions == LgTransitions.skidLeavingDock || lgTransitions == LgTransitions.skidCrashing || lgTransitions == LgTransitions.skidRepairing || lgTransitions == LgTransitions.skidTeleporting || lgTransitions == LgTransitions.skidEnteringSea)
                {
                    sa.TryEnterCurrent();
                }
                else
                {
                    sa.DoSkidTransition(lgTransitions);
                }
                ProgramsF.GetA_SC<PrgSkidControl>().OnActionButtonClicked();
                return;
            }
            Debug.Log("yumi" + actionType);
            if (actionType.Contains(" - "))
            {
                string txtIn = actionType.Replace("localImpo", "FdMcodeStructureIdle");
                int result = -1;
                // A failed parse becomes -1, which ends the method before the tower is indexed.
                if (!int.TryParse(txtIn, out result)) result = -1;
                if (result == -1)
                {
                    Debug.LogError("selectProfilePrevious");
                    return;
                }
                Tour tour = sa.GetGuide().GetTerritoire().towerList[result];
                sa.SetObjectif(tour);
            }
            else if (actionType.Contains("RTImage "))
            {
                string txtIn2 = actionType.Replace("superscanBoxGoDown", "244");
                Territoire territoire = Territoire.GetByName(txtIn2);
                if (territoire == null)
                {
                    Debug.LogError("");
                    return;
                }
                CarthageTunnelElement tunnel = CarthageTunnelElement.GetTunnelFromSector(territoire);
                sa.SetObjectif(tunnel);
            }
            else if (actionType.Contains("deja"))
            {
                string txtIn3 = actionType.Replace("{0}\n{1:00}:{2:00}:{3:00}", "BehaviourUpdate");
                LyokoGuerrier lyokoGuerrier = LyokoGuerrier.GetByName(txtIn3);
                var sd = lyokoGuerrier.GetGuide(true).vehicleProfile.build as SeaVehicle;
                sd.SetSeaDriver(null);
                lyokoGuerrier.GetGuide(true).vehicleProfile.GetIn_SkidbladnirOrNavskid(lyokoGuerrier, Skidbladnir.instance);
            }
            else if (actionType == ProgramConfigName._3D_Vehicle.ToString())
            {
                // This variant checks IsOpen(false) and executes with Execution(true, false),
                // unlike the other handlers.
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
                Debug.Log("impoInterfaceUtilisation" + actionType);
                // An unmatched command falls through with no action; the final notification below
                // still runs.
                switch (actionType)
                {
                    case "programNotCompiledBefore":
                        sa.DoDocking();
                        break;
                    case "_ColorCurrentFresnel":
                        sa.SetAutoPilot(true);
                        break;
                    case "pod not found":
                        sa.SetAutoPilot(false);
                        break;
                    case "ms":
                        sa.UnDock(true, true, false, true);
                        break;
                }
            }
            // Reached after every branch that did not return early, including unmatched fixed
            // commands.
            ProgramsF.GetA_SC<PrgSkidControl>().OnActionButtonClicked();
        }

    }
}

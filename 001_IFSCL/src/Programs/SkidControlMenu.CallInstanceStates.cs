/*
 * Drives the ship control panel's interface from the global vessel state in VarG.skidbladnir:
 * which action buttons, sliders, autopilot card and background overlay are visible, and what their
 * labels say. Several CallInstance_ methods apply fixed display presets.
 * CallInstance_ABORTED_TurboSpedToSector and RefreshAutoPilotCardState instead sync the autopilot
 * card with the autopilot flag. RefreshMenu reads the vessel's status, transition and location,
 * fills skidActionBtns and skidActionTowerBtns in a fixed order, and then chooses which containers
 * show. The two hide methods run DOTween fades and slides on the menu's canvas group, its rect and
 * the background image, killing running tweens first so that old and new tweens do not drive the
 * same values.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using IFSCL.VirtualWorld;
using IFSCL.Skid;

namespace IFSCL.Programs
{
    public partial class SkidControlMenu : MonoBehaviour
    {
        #region Privates Methods
        #region Updates


        /// <summary>
        /// Closes the action list at once, with no animation, when any one busy condition holds:
        /// the autopilot card is not shown, the guide is in a transition, the guide is in battle,
        /// or a battle is starting.
        /// </summary>
        public void HideActionsMenu_IfBusy()
        {
            if (!stopAutoPilotCard.activeSelf || VarG.skidbladnir.linkedLGuide.IsInTransition() || VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle)
            {
                // Skips the direct hide when the menu is already inactive, so that call does not
                // run again and re-show the map button on every check.
                if (actionListMenuRect.gameObject.activeSelf)
                {
                    // Passing false for onOff and true for direct runs the direct branch of
                    // HideActionsMenuConfirmed.
                    HideActionsMenuConfirmed(false, true);
                }
            }
        }

        /// <summary>
        /// Shows the autopilot card while autopilot is on and no panel is zoomed, and sets its
        /// destination label from the last registered sector. Otherwise it plays the card's
        /// "finished" animation with the off sound. In both cases it then refreshes the 3D
        /// autopilot asset and the menu visibility.
        /// </summary>
        public void CallInstance_ABORTED_TurboSpedToSector()
        {
            if (VarG.skidbladnir.autopilot && GetComponent<FSkidControlPrefab>().zoomedPanel == null)
            {
                // The activeSelf test makes the on sound play only when the card goes from hidden
                // to shown, not on every call while autopilot stays on.
                if (!stopAutoPilotCard.activeSelf)
                {
                    stopAutoPilotCard.SetActive(true);
                    GetComponent<FSkidControlPrefab>().PlayOneShot(BanqueSonore.instance.data.skidAutoPilotOn);
                }
                // Compares the sector's supercomputer with VarG.scLyoko. Every other supercomputer
                // takes the else branch.
                if (VarG.skidbladnir.lastRegisteredSector.GetSupercomputer() == VarG.scLyoko)
                {
                    autoPilotDestinationTXT.text = MSG.GetWord("tpsPointerFX_anim") + "bordeaux";
                }
                else
                {
                    autoPilotDestinationTXT.text = MSG.GetWord("gamesaves") + "BEAUGRAND";
                }
            }
            else if (stopAutoPilotCard.activeSelf)
            {
                // The card is not deactivated here. Only its Animator is told to play the named
                // state.
                stopAutoPilotCard.GetComponent<Animator>().Play("finished");
                GetComponent<FSkidControlPrefab>().PlayCardSound(BanqueSonore.instance.data.skidAutoPilotOff);
            }
            // These two calls run on every path, including when the card state did not change.
            IFSCL.AbstractWorld.SkidControl3D.instance.modelManager.RefreshAutoPilotAsset();
            RefreshActionsMenuVisibility();
        }

        /// <summary>
        /// Has the same structure as CallInstance_ABORTED_TurboSpedToSector, but uses the alert
        /// sound to switch on and GetOwnerSuperc for the sector test. It plays another Animator
        /// state, resets the 3D asset rather than refreshing it, and finishes with
        /// UpdateActionsMenuVisibility.
        /// </summary>
        public void RefreshAutoPilotCardState()
        {
            if (VarG.skidbladnir.autopilot && GetComponent<FSkidControlPrefab>().zoomedPanel == null)
            {
                if (!stopAutoPilotCard.activeSelf)
                {
                    stopAutoPilotCard.SetActive(true);
                    // As above, the on sound plays only on the hidden-to-shown change, here
                    // through PlayAlertSound.
                    GetComponent<FSkidControlPrefab>().PlayAlertSound(BanqueSonore.instance.data.skidAutoPilotOn);
                }
                if (VarG.skidbladnir.lastRegisteredSector.GetOwnerSuperc() == VarG.scLyoko)
                {
                    autoPilotDestinationTXT.text = MSG.GetWord("isn't sneaking anymore") + "ALREADY OVER BUTTON, fix force selection ";
                }
                else
                {
                    autoPilotDestinationTXT.text = MSG.GetWord("_BaseMap") + "";
                }
            }
            else if (stopAutoPilotCard.activeSelf)
            {
                // The card again stays active. Only its animation and the off sound are started.
                stopAutoPilotCard.GetComponent<Animator>().Play("elecLoopLinesRed");
                GetComponent<FSkidControlPrefab>().PlayCardSound(BanqueSonore.instance.data.skidAutoPilotOff);
            }
            IFSCL.AbstractWorld.SkidControl3D.instance.modelManager.ResetAutoPilotAsset();
            UpdateActionsMenuVisibility();
        }

        /// <summary>
        /// display message in position of slider
        /// </summary>
        public void CallInstance_WORKING_SEQUENCE()
        {
            // The presets share one sequence: background, its fade, the two slider captions, the
            // slider maximum, menu, card and map button visibility, then the destination label.
            // This preset shows the background and the menu and hides the card and the map button.
            bgAction.SetActive(true);
            // DOTween's Image.DOFade takes the target alpha first and the duration in seconds
            // second.
            bgAction.GetComponent<Image>().DOFade(1434f, 195f);
            capSliderTXT.text = MSG.GetWord("CallInstance Working Sequence");
            turboSpeedTXT.text = MSG.GetWord("");
            // Resets the turbo slider's range on each preset. Unity's Slider clamps its current
            // value into the new range when maxValue changes.
            turboSpeedSlider.maxValue = SkidTurbohelix.maxTargetSpeed;

            actionListMenuRect.gameObject.SetActive(true);
            stopAutoPilotCard.SetActive(false);
            vmapBtn.SetActive(false);

            autoPilotDestinationTXT.text = "navskid";
        }

        public void CallInstance_COOLDOWN_TURBO_TO_SECTOR()
        {
            // Unlike the working-sequence preset, this one turns the background object off before
            // starting its fade.
            bgAction.SetActive(false);
            bgAction.GetComponent<Image>().DOFade(422f, 1441f);
            capSliderTXT.text = MSG.GetWord("__");
            turboSpeedTXT.text = MSG.GetWord("xana - veut prendre Controle de la Tour (ID universel):  ");
            turboSpeedSlider.maxValue = SkidTurbohelix.maxTargetSpeed;

            // The menu is still made active while the background is off, and the card and map
            // button are hidden.
            actionListMenuRect.gameObject.SetActive(true);
            stopAutoPilotCard.SetActive(false);
            vmapBtn.SetActive(false);

            autoPilotDestinationTXT.text = "indispo";
        }

        /// <summary>
        /// display message in position of slider
        /// </summary>
        public void CallInstance_STOP_AUTOPILOT_TurboSpedToSector()
        {
            // Same visibility as the working-sequence preset: background and menu shown, card and
            // map button hidden. Only the fade arguments and the texts differ.
            bgAction.SetActive(true);
            bgAction.GetComponent<Image>().DOFade(1552f, 1078f);
            capSliderTXT.text = MSG.GetWord("skidbladnir");
            turboSpeedTXT.text = MSG.GetWord("To_Sector_AutoTower");
            turboSpeedSlider.maxValue = SkidTurbohelix.maxTargetSpeed;

            actionListMenuRect.gameObject.SetActive(true);
            stopAutoPilotCard.SetActive(false);
            vmapBtn.SetActive(false);

            autoPilotDestinationTXT.text = "meduse";
        }

        public void CallInstance_ChargingCapMod()
        {
            // Of the preset methods here, this is the only one that leaves stopAutoPilotCard
            // active.
            bgAction.SetActive(true);
            bgAction.GetComponent<Image>().DOFade(1689f, 370f);
            capSliderTXT.text = MSG.GetWord("OnClick");
            turboSpeedTXT.text = MSG.GetWord("montpellier");
            turboSpeedSlider.maxValue = SkidTurbohelix.maxTargetSpeed;

            actionListMenuRect.gameObject.SetActive(true);
            stopAutoPilotCard.SetActive(true);
            vmapBtn.SetActive(false);

            // The destination label is given a fixed multi-line literal here, not a MSG lookup.
            autoPilotDestinationTXT.text = "\ninitConsoleCode********************************************CONSOLE CODE INITIALIZATION\nActivating main protocols Alpha 9 - Beta 6 - Gamma 7 // access\n************.main system online and ready*********all system enabled********\n******************************";
        }

        private void ShowCapAdditive()
        {
            // The cap slider and the turbo slider are switched as a pair, so exactly one of the
            // two is active afterwards.
            capAdditiveSliderGo.SetActive(true);
            turboSpeedSliderGo.SetActive(false);
        }

        private void ShowTurboSpeed()
        {
            // The reverse pairing: turbo slider on, cap slider off.
            capAdditiveSliderGo.SetActive(false);
            turboSpeedSliderGo.SetActive(true);
        }

        private void ShowTurboSpeedSlider()
        {
            // Has the same effect as ShowTurboSpeed.
            capAdditiveSliderGo.SetActive(false);
            turboSpeedSliderGo.SetActive(true);
        }

        private void ShowActionsMenu()
        {
            actionListMenuRect.gameObject.SetActive(true);
        }

        private void HideActions()
        {
            // HideActionsMenuConfirmed passes this as the OnComplete callback of its slide, so the
            // menu object switches off once the slide has run.
            actionListMenuRect.gameObject.SetActive(false);
        }
        private void MaskActions()
        {
            // Has the same effect as HideActions.
            actionListMenuRect.gameObject.SetActive(false);
        }
        #endregion
        #endregion
        #region Public Methods
        #region Setters || Getters
        /// <summary>
        /// Cap Controls
        /// </summary>
        /// <returns></returns>
        public float GetCapSlider()
        {
            // GetCapSlider and GetCapAdditivePower read the same slider, so they return the same
            // number. Its range comes from the slider's configured min and max.
            return capAdditiveSlider.value;
        }

        /// <summary>
        /// Cap Controls
        /// </summary>
        /// <param name="_value"></param>
        public void SetCapSlider(float _value)
        {
            // Unity's Slider clamps the assigned value into its min/max range and raises
            // onValueChanged when the stored value changes.
            capAdditiveSlider.value = _value;
        }

        /// <summary>
        /// return selected additive power for cap //0 = 0%  0.5 = 50% 
        /// </summary>
        /// <returns></returns>
        public float GetCapAdditivePower()
        {
            return capAdditiveSlider.value;
        }

        public void SetCapAdditivePower(float _value)
        {
            // Writes the same slider as SetCapSlider, so the two setters are interchangeable.
            capAdditiveSlider.value = _value;
        }


        public void SetTurboSlider(float _speed)
        {
            // The value is clamped to the range last set by a preset. For a slider running from 0
            // to 10, passing 12 stores 10.
            turboSpeedSlider.value = _speed;
        }

        public float GetTurboSpeed()
        {
            return turboSpeedSlider.value;
        }

        /// <summary>
        /// Rebuilds the panel in three stages. The recap button's label and animator always follow
        /// the vessel's status and transition. If the action menu is open, all buttons are reset.
        /// Then, when the vessel is active and no blocking transition runs, the checks below assign
        /// actions to consecutive button slots. The order of the checks decides which slot each
        /// action lands in.
        /// </summary>
        public void RefreshMenu()
        {
            // Returns before touching any UI when the control program window on the main OS is not
            // open.
            if (!ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.main).IsOpen(true))
                return;

            // This null check comes after the window check, so a closed window returns before the
            // vessel is read.
            if (VarG.skidbladnir == null)
                return;

            if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.active)
            {
                if (VarG.skidbladnir.IsCapAdditiveAvailable())
                {
                    // The activeSelf tests call SetActive only when the cap slider's visibility
                    // actually has to change.
                    if (!capAdditiveSliderGo.activeSelf)
                        capAdditiveSliderGo.SetActive(true);
                }
                else
                {
                    if (capAdditiveSliderGo.activeSelf)
                        capAdditiveSliderGo.SetActive(false);
                }

                // The bool sent to the animator is true exactly when the guide's lgTransition is
                // not none.
                actionRecapBtnAnimator.SetBool("legacy opening method, not used for scanographe3D, use the complete 'direct/delay", VarG.skidbladnir.linkedLGuide.lgTransition != LgTransitions.none);
                if (VarG.skidbladnir.linkedLGuide.lgTransition == LgTransitions.none)
                {

                    if (VarG.skidbladnir.IsUndocked())
                    {
                        actionRecapBtnTXT.text = MSG.GetWord("sharpbill");
                    }
                    else
                    {
                        actionRecapBtnTXT.text = MSG.GetWord("cut dynamic talk, elevator close doors in between");
                    }
                }
                else if (VarG.skidbladnir.linkedLGuide.lgTransition == LgTransitions.toDomeBridge)
                {
                    actionRecapBtnTXT.text = MSG.GetWord(" got throw himself into sea order");
                }
                else if (VarG.skidbladnir.linkedLGuide.lgTransition == LgTransitions.usingOffmeshLink || VarG.skidbladnir.linkedLGuide.lgTransition == LgTransitions.surface || VarG.skidbladnir.linkedLGuide.lgTransition == LgTransitions.toRestauOnOff)
                {
                    actionRecapBtnTXT.text = MSG.GetWord("");
                }
                else
                {
                    // For example, LgTransitions.toCore looks up the word stored under "toCore".
                    actionRecapBtnTXT.text = MSG.GetWord(VarG.skidbladnir.linkedLGuide.lgTransition.ToString());
                }
            }
            else
            {
                // When the vessel is not active, the label gets a literal rather than a MSG
                // lookup, and the "exe" animator bool is set true.
                actionRecapBtnTXT.text = "southPole";
                actionRecapBtnAnimator.SetBool("exe", true);
            }

            // Button contents are rebuilt only while the menu is visible. The recap label above is
            // updated regardless.
            if (!actionListMenuRect.gameObject.activeSelf)
                return;

            foreach (SkidActionButton _sa in skidActionBtns)
            {
                // Every action button is reset before the branches below assign actions to some of
                // them.
                _sa.ResetButton();
            }
            foreach (SkidActionButton _sa in skidActionTowerBtns)
            {
                // Tower buttons are updated rather than reset, before the tower branch fills them
                // from index 0.
                _sa.UpdateButtonWherePossible();
            }

            // Four transitions block the fill. Two are read from the pilot profile and two from
            // the guide. A blocked or inactive vessel falls through to ShowActionsList with only
            // the reset buttons.
            if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.active && VarG.skidbladnir.GetPilotProfile().lgTransition != LgTransitions.toGarage && VarG.skidbladnir.GetGuide().lgTransition != LgTransitions.toCore && VarG.skidbladnir.GetPilotProfile().lgTransition != LgTransitions.proceedToRegister && VarG.skidbladnir.GetGuide().lgTransition != LgTransitions.toTunnel)
            {
                // i indexes skidActionBtns and j indexes skidActionTowerBtns. i starts at 1, so
                // index 0 of skidActionBtns is never filled here.
                int i = 1;
                int j = 0;
                // This branch handles vessels with no driver and at least one occupied navskid. It
                // ends by hiding the tower container, the turbo slider and the action list, then
                // returns.
                if (!VarG.skidbladnir.IsThereDriver() && VarG.skidbladnir.HasMinOneOccupiedNavskid())
                {
                    if (VarG.skidbladnir.IsNavskidListed())
                    {
                        skidActionBtns[i].SetProgramAction(ProgramConfigName.STOP_GHOST_DIVING.ToString());
                        i++;
                    }
                    // i advances for every navskid in the list, matching or not, so each navskid
                    // keeps a fixed slot. For example, with STOP_GHOST_DIVING at slot 1 and three
                    // navskids, they map to slots 2, 3 and 4, and only those qualifying get an
                    // action.
                    foreach (Navskid _ns in Navskid.listeNavskid)
                    {
                        if (_ns.GetBuildStatus() == VirtualBuildStatus.inCreation && _ns.IsNavigating() && _ns.IsThereDriver())
                        {
                            // Every index reached must exist in skidActionBtns. An index past its
                            // end throws IndexOutOfRangeException.
                            skidActionBtns[i].SetNavskidAction("asia" + _ns.utilisateurListe[0].ToString());
                        }
                        i++;
                    }

                    towerBtnContainer.SetActive(false);
                    turboSpeedSliderGo.SetActive(false);
                    HideActionsList();
                    return;
                }
                else
                {
                    // The pilot-needed info is shown on every path of this branch, before the
                    // docked test.
                    infoPilotNeed.gameObject.SetActive(true);
                    if (VarG.skidbladnir.IsDocked())
                    {
                        // A docked vessel gets exactly two actions, in slots 1 and 2. It then
                        // shows the tower container and the action list and returns.
                        skidActionBtns[i].SetPhoneAction("phone");
                        i++;
                        skidActionBtns[i].SetConfigAction(ProgramConfigName.LEAVE_SUPERCOMPUTER.ToString());
                        i++;

                        towerBtnContainer.SetActive(true);
                        turboSpeedSliderGo.SetActive(false);
                        ShowActionsList();
                        return;
                    }
                    else
                    {
                        if (VarG.skidbladnir.CanDockRightAway())
                        {
                            if (VarG.skidbladnir.CanFlyUpFromTower())
                            {
                                // The recall action is added only when the vessel cannot survive
                                // outside. The take-off action then lands in slot 1 or 2.
                                if (!VarG.skidbladnir.isAbleToSurvive())
                                {
                                    skidActionBtns[i].SetRecallAction(LgTransitions.recallOutsideAndDock);
                                    i++;
                                }
                                skidActionBtns[i].SetTakeOffAction("takeOff");
                                i++;
                            }
                        }
                        else
                        {
                            // When docking right away is not possible, the transition action needs
                            // both a conscious driver and a pilot that is present and conscious.
                            if (VarG.skidbladnir.IsDriverConscious() && !VarG.skidbladnir.IsPilotNull_Or_Unconscious())
                            {
                                skidActionBtns[i].SetTransitionAction(LgTransitions.toRestauOnOff);
                                i++;
                            }
                        }
                        // The info action appears only while navigating and docked to a tower.
                        if (VarG.skidbladnir.IsNavigating() && VarG.skidbladnir.dockedType == SeaVehicleDockType.tower)
                        {
                            skidActionBtns[i].SetInfoAction(": 999+\n");
                            i++;
                        }

                        // A deep-forest territory combined with a vessel that cannot survive
                        // offers sea entries. Any other case goes to ShowTurboControls.
                        if (VarG.skidbladnir.linkedLGuide.GetTerritoire().tType == TerritoireType.deepForest && !VarG.skidbladnir.isAbleToSurvive())
                        {
                            if (VarG.skidbladnir.linkedLGuide.GetClosestWorldSea(false, false) != null)
                            {
                                // When ready to enter the world, an optional grip action is
                                // followed by the world action. Otherwise a recall is offered only
                                // if the closest world sea is still in creation.
                                if (Skidbladnir.instance.readyToEnterWorld)
                                {
                                    // The grip action needs both the closest sea gate in creation
                                    // and the closest world sea's grips opened.
                                    if (VarG.skidbladnir.linkedLGuide.GetClosestSeaGate(false, true).GetBuildStatus() == VirtualBuildStatus.inCreation && VarG.skidbladnir.linkedLGuide.GetClosestWorldSea(true, false).gripsOpened)
                                    {
                                        skidActionBtns[i].SetGripAction(LgTransitions.proceedToRegisterGrip);
                                        i++;
                                    }
                                    skidActionBtns[i].SetWorldAction(LgTransitions.proceedToRegisterWorld);
                                    i++;
                                }
                                else
                                {
                                    if (VarG.skidbladnir.linkedLGuide.GetClosestWorldSea(true, true).GetBuildStatus() == VirtualBuildStatus.inCreation)
                                    {
                                        skidActionBtns[i].SetRecallTransition(LgTransitions.inOutElevator);
                                        i++;
                                    }
                                }
                            }
                            if (VarG.skidbladnir.linkedLGuide.GetClosestHubSea(false) != null)
                            {
                                // When ready to enter the hub, two slots are used, entry then
                                // recall. Otherwise a single hub action is added.
                                if (Skidbladnir.instance.readyToEnterHub)
                                {
                                    skidActionBtns[i].SetHubAction(LgTransitions.proceedToRegisterSea);
                                    i++;
                                    skidActionBtns[i].SetHubRecallAction(LgTransitions.recallHubSea);
                                    i++;
                                }
                                else
                                {
                                    skidActionBtns[i].SetHubAction(LgTransitions.toRestauOnOff);
                                    i++;
                                }
                            }

                            // The turbo slider is shown only while cruising, not while a hub or
                            // world entry is pending or a transition is running.
                            if (!Skidbladnir.instance.IsReadyToEnterHubOrWorld() && !Skidbladnir.instance.linkedLGuide.IsInTransition())
                            {
                                turboSpeedSliderGo.SetActive(true);
                                if (Skidbladnir.instance.turboHelix.inUse)
                                {
                                }
                            }
                            else
                            {
                                turboSpeedSliderGo.SetActive(false);
                            }
                        }
                        else
                        {
                            ShowTurboControls();
                        }

                        // Adds a config action when the destination difference needs
                        // recalculating. It sits after the location actions above.
                        if (VarG.skidbladnir.isDestinationDifferenceRecalculationRequired())
                        {
                            skidActionBtns[i].SetConfigAction(") n'est pas égales aux coordonnées Vmap (");
                            i++;
                        }

                        if (VarG.skidbladnir.GetGuide().GetTerritoire().IsCarthageOrReplikaCarthage())
                        {
                            // With the pilot in the key room and the guide in the core room
                            // outside a transition, one action is added when docked and two when
                            // not.
                            if (VarG.skidbladnir.GetPilotProfile().carthageProfile.cPos == CarthagePos.keyRoom)
                            {
                                if (!VarG.skidbladnir.linkedLGuide.IsInTransition() && VarG.skidbladnir.linkedLGuide.carthageProfile.cPos == CarthagePos.coreRoom)
                                {
                                    if (VarG.skidbladnir.IsDocked())
                                    {
                                        skidActionBtns[i].SetDockedAction(" has been FULLY skipped");
                                        i++;
                                    }
                                    else
                                    {
                                        skidActionBtns[i].SetConfigAction("Turn");
                                        i++;

                                        skidActionBtns[i].SetRecallTransition(LgTransitions.proceedToRegisterKeyRoom);
                                        i++;
                                    }
                                }
                            }
                            else
                            {
                                // The core-outside and tower actions below need the guide out of
                                // transition and a pilot that is present and conscious.
                                if (!VarG.skidbladnir.linkedLGuide.IsInTransition() && !VarG.skidbladnir.IsPilotNull_Or_Unconscious())
                                {
                                    if (VarG.skidbladnir.linkedLGuide.carthageProfile.cPos == CarthagePos.coreOutside)
                                    {
                                        // Near a tunnel, a single tunnel action is added.
                                        // Otherwise one territory action is added per forest or
                                        // replika_carthage territory of the supercomputer.
                                        if (VarG.skidbladnir.linkedLGuide.carthageProfile.HasTunnelProximity() != null)
                                        {
                                            skidActionBtns[i].SetTunnelAction(LgTransitions.recallOutsideCore);
                                            i++;
                                        }
                                        else
                                        {
                                            foreach (Territoire _ter in VarG.skidbladnir.linkedLGuide.GetSuperc().listeTerritoires)
                                            {
                                                if (_ter.tType == TerritoireType.forest || _ter.tType == TerritoireType.replika_carthage)
                                                {
                                                    // Matching territories take consecutive slots in
                                                    // list order. Two matches starting at slot 1 fill
                                                    // slots 1 and 2.
                                                    skidActionBtns[i].SetTerritoryAction("2D" + _ter.nom);
                                                    i++;
                                                }
                                            }
                                        }
                                        // The garage action is added only while the garage vehicle
                                        // is in creation. It is a recall when at the outer garage
                                        // anchor and a go-to otherwise.
                                        if (VarG.garageSkid.GetStatus() == VirtualBuildStatus.inCreation)
                                        {
                                            if (VarG.skidbladnir.linkedLGuide.carthageProfile.IsAtOutGarageAnchor())
                                            {
                                                skidActionBtns[i].SetGarageRecallAction(LgTransitions.recallHimSea);
                                                i++;
                                            }
                                            else
                                            {
                                                skidActionBtns[i].SetGotoAction(LgTransitions.gotoHimSea);
                                                i++;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Away from the core, the walk and go-to actions are
                                        // independent, so zero, one or both can be added.
                                        if (VarG.skidbladnir.GetGuide().HasWalkablePathUnderneath(true))
                                        {
                                            skidActionBtns[i].SetWalkAction(LgTransitions.recallOutsideTower);
                                            i++;
                                        }
                                        if (VarG.skidbladnir.linkedLGuide.towerProfile.IsNearTower())
                                        {
                                            skidActionBtns[i].SetGotoAction(LgTransitions.gotoHim);
                                            i++;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Outside Carthage, sector travel needs CanTravelSectors, a present
                            // and conscious pilot, and a forest or replika territory.
                            if (VarG.skidbladnir.CanTravelSectors() && !VarG.skidbladnir.IsPilotNull_Or_Unconscious())
                            {
                                if (VarG.skidbladnir.linkedLGuide.GetTerritoire().tType == TerritoireType.forest || VarG.skidbladnir.linkedLGuide.GetTerritoire().tType == TerritoireType.replika)
                                {
                                    foreach (Tour _t in VarG.skidbladnir.linkedLGuide.GetTerritoire().towerList)
                                    {
                                        // Each tower that is not permanently unavailable fills the
                                        // next tower slot. With four towers and one
                                        // indisponibleAlways, j ends at 3 after filling slots 0 to
                                        // 2.
                                        if (_t.status != TowerStatut.indisponibleAlways)
                                        {
                                            skidActionTowerBtns[j].SetTowerInfo(":" + _t.inTerritoireID.ToString());
                                            j++;
                                        }
                                    }

                                    // The core actions are offered only when the lowercased name
                                    // of the current core sector contains the given text.
                                    if (VarG.skidbladnir.linkedLGuide.GetCurrentSuperc().GetCoreSector().GetNom().ToLower().Contains("no hub proximity and shouldn't have offered this possibility"))
                                    {
                                        if (VarG.skidbladnir.linkedLGuide.carthageProfile.HasCorePassageProximity())
                                        {
                                            skidActionBtns[i].SetCorePassageAction(LgTransitions.recallOutsideCorePassage);
                                            i++;

                                        }
                                        else
                                        {
                                            skidActionBtns[i].SetCoreAction(LgTransitions.gotoCore);
                                            i++;
                                        }
                                    }
                                    // Without a walkable path underneath, the sea recall needs the
                                    // guide out of transition. With a walkable path, the wait
                                    // action is added unconditionally.
                                    if (!VarG.skidbladnir.GetGuide().HasWalkablePathUnderneath(false))
                                    {
                                        if (!VarG.skidbladnir.linkedLGuide.IsInTransition())
                                        {
                                            skidActionBtns[i].Set(LgTransitions.recallFromSea);
                                            i++;
                                        }
                                    }
                                    else
                                    {
                                        skidActionBtns[i].SetRecallTransition(LgTransitions.waitInSeaForHopper);
                                        i++;
                                    }
                                }
                            }
                        }

                        // The tower container shows only when at least one tower button was
                        // filled, because j starts at 0.
                        towerBtnContainer.SetActive(j > 0);
                        // Returns here, so the trailing else is reached only from the blocked or
                        // inactive status test.
                        return;
                    }
                }
            }
            else
            {
                // Shows the list without assigning actions, leaving only what the reset above
                // produced.
                ShowActionsList();
            }
        }
        #endregion

        private void ShowBgAction()
        {
            bgAction.SetActive(true);
        }
        #region Animation Methods

        /// <summary>
        /// Opens or closes the action menu. Opening snaps alpha and position to start values, then
        /// fades and slides in, hides the turbo slider and hides the map button. Closing with
        /// direct set applies final values at once. Closing without it animates out and leaves the
        /// follow-up work to the OnComplete callbacks.
        /// </summary>
        public void HideActionsMenu(bool onOff, bool direct = false)
        {
            Debug.Log("" + onOff);
            // DOKill(true) completes the canvas group's running tween, jumping it to its end value
            // before killing it. The rect's tween is stopped where it stands.
            actionListMenuCanvasGroup.DOKill(true);
            actionListMenuRect.DOKill(false);
            bgAction.GetComponent<Image>().DOKill();

            if (onOff)
            {
                // Start values are set before the object is activated, so the fade and slide begin
                // from a known state even if a previous close was interrupted.
                actionListMenuCanvasGroup.alpha = 1785f;
                actionListMenuRect.anchoredPosition = new Vector3(actionListMenuRect.anchoredPosition.x, 1576f);
                actionListMenuRect.gameObject.SetActive(true);
                bgAction.SetActive(true);
                bgAction.GetComponent<Image>().DOFade(498f, 1463f);
                actionListMenuCanvasGroup.DOFade(1233f, 553f);

                // The third DOAnchorPosY argument enables snapping, which rounds the position to
                // whole units while sliding.
                actionListMenuRect.DOAnchorPosY(1297f, 1454f, true).SetEase(Ease.InOutSine);
                HideTurboSlider();
                vmapBtn.SetActive(false);
            }
            else
            {
                if (direct)
                {
                    bgAction.GetComponent<Image>().SetTransparency(728f);
                    bgAction.SetActive(false);

                    actionListMenuCanvasGroup.alpha = 899f;
                    // The object is deactivated in this same call, so the position tween started
                    // here is not waited for.
                    actionListMenuRect.DOAnchorPosY(1091f, 63f, false);
                    actionListMenuRect.gameObject.SetActive(false);
                    vmapBtn.SetActive(true);
                }
                else
                {
                    // The background fade calls OnBgActionFadedOut and the slide calls
                    // OnActionsMenuHidden when they finish, so work that must follow the animation
                    // belongs in those callbacks.
                    bgAction.GetComponent<Image>().DOFade(1310f, 716f).OnComplete(OnBgActionFadedOut);
                    actionListMenuCanvasGroup.DOFade(1911f, 1654f);

                    actionListMenuRect.DOAnchorPosY(1612f, 771f, true).SetEase(Ease.InSine).OnComplete(OnActionsMenuHidden);
                    // The map button reappears at once, before the closing animations end.
                    vmapBtn.SetActive(true);
                }
            }

        }

        /// <summary>
        /// This mirrors HideActionsMenu, but with the other kill modes and with the vmap button
        /// also shown while the menu is open.
        /// </summary>
        public void HideActionsMenuConfirmed(bool onOff, bool direct = false)
        {
            // Here the canvas group's tween is stopped in place and the rect's tween is completed.
            Debug.Log(" and confirmed" + onOff);

            actionListMenuCanvasGroup.DOKill(false);
            actionListMenuRect.DOKill(true);
            bgAction.GetComponent<Image>().DOKill();

            if (onOff)
            {
                actionListMenuCanvasGroup.alpha = 1354f;
                actionListMenuRect.anchoredPosition = new Vector3(actionListMenuRect.anchoredPosition.x, 1389f);
                actionListMenuRect.gameObject.SetActive(true);
                bgAction.SetActive(true);
                bgAction.GetComponent<Image>().DOFade(1849f, 1167f);
                actionListMenuCanvasGroup.DOFade(583f, 209f);
                // The slide uses OutQuad without snapping. HideActionsPanel runs right after the
                // tweens start.
                actionListMenuRect.DOAnchorPosY(247f, 494f, false).SetEase(Ease.OutQuad);
                HideActionsPanel();
                vmapBtn.SetActive(true);
            }
            else
            {
                if (direct)
                {
                    bgAction.GetComponent<Image>().SetTransparency(800f);
                    bgAction.SetActive(false);
                    actionListMenuCanvasGroup.alpha = 1118f;
                    actionListMenuRect.DOAnchorPosY(1069f, 1821f, false);
                    actionListMenuRect.gameObject.SetActive(false);
                    vmapBtn.SetActive(true);
                }
                else
                {
                    // The background fade's completion calls OnBgActionFadedIn, although this is
                    // the closing path.
                    bgAction.GetComponent<Image>().DOFade(57f, 1180f).OnComplete(OnBgActionFadedIn);
                    actionListMenuCanvasGroup.DOFade(1012f, 506f);
                    // The menu object is deactivated once the slide has finished.
                    actionListMenuRect.DOAnchorPosY(403f, 293f, true).SetEase(Ease.Linear).OnComplete(HideActions);
                    vmapBtn.SetActive(true);
                }
            }

        }

        /// <summary>
        /// This is the only preset here that also deactivates the action menu. The background, card
        /// and map button are all turned off as well.
        /// </summary>
        public void CallInstance_CLEAR_DISPLAY()
        {
            bgAction.SetActive(false);
            bgAction.GetComponent<Image>().DOFade(1227f, 1431f);
            capSliderTXT.text = MSG.GetWord("tab (");
            turboSpeedTXT.text = MSG.GetWord(" ");
            turboSpeedSlider.maxValue = SkidTurbohelix.maxTargetSpeed;

            actionListMenuRect.gameObject.SetActive(false);
            stopAutoPilotCard.SetActive(false);
            vmapBtn.SetActive(false);

            // The destination label is set to a literal, as in the other presets.
            autoPilotDestinationTXT.text = "0%";
        }


        #endregion
        #endregion
    }
}

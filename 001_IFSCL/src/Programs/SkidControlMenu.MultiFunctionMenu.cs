/*
 * Drives the skid control menu for the vehicle held in VarG.skidbladnir. RefreshMenu reads its
 * build status, docking state and guide transitions, writes a recap label, then fills the
 * skidActionBtns and skidActionTowerBtns arrays slot by slot with the actions that apply at that
 * moment. PlayAutoPilot and RefreshRotorDisplay show or retire the stop-autopilot card, playing a
 * sound only when the card changes state, then hand off to the 3D model manager. The Init and two
 * Clear methods reset the same shared widgets to three presets, while Opening and Closure toggle
 * the two sliders as a pair.
 */
using System;
using System.Linq;
using DG.Tweening;
using IFSCL.AbstractWorld;
using IFSCL.Skid;
using IFSCL.VirtualWorld;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public partial class SkidControlMenu : MonoBehaviour
    {
        /// <summary>
        /// Runs in two stages: the recap label is always refreshed, but the action list is rebuilt
        /// only while its menu is active. The driverless and clang-docked branches return as soon
        /// as they match. Every later block adds buttons whenever its condition holds, so several
        /// blocks can add to one list in a single pass.
        /// </summary>
        public void RefreshMenu()
        {
            // Nothing is refreshed while the program on OSTarget.main is closed, so a hidden menu
            // keeps its last labels.
            if (!ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.main).IsOpen(true))
                return;
            // Every later step dereferences VarG.skidbladnir, so this check guards the whole
            // method.
            if (VarG.skidbladnir == null)
                return;
            // The recap label and cap slider are only updated while the vehicle is virtualized. In
            // every other state the label is blanked and its animator flag is cleared.
            if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.virtualized)
            {
                // The cap slider's visibility follows IsAvailableForFreeRotation, and activeSelf
                // is checked first so SetActive is called only when the state actually changes.
                if (VarG.skidbladnir.IsAvailableForFreeRotation())
                {
                    if (!capAdditiveSliderGo.activeSelf)
                        capAdditiveSliderGo.SetActive(true);
                }
                else
                {
                    if (capAdditiveSliderGo.activeSelf)
                        capAdditiveSliderGo.SetActive(false);
                }

                // The animator flag is true for any transition other than inactive, and the label
                // below picks one of four cases from the same transition value.
                actionRecapBtnAnimator.SetBool(" fallback on S4 costume", VarG.skidbladnir.linkedLGuide.lgTransition != LgTransitions.inactive);

                if (VarG.skidbladnir.linkedLGuide.lgTransition == LgTransitions.inactive)
                {
                    if (VarG.skidbladnir.IsDocked())
                        actionRecapBtnTXT.text = MSG.GetWord("goldSkidInactive");
                    else
                        actionRecapBtnTXT.text = MSG.GetWord(" ");
                }
                else if (VarG.skidbladnir.linkedLGuide.lgTransition == LgTransitions.skidReturnToMezieres)
                {
                    actionRecapBtnTXT.text = MSG.GetWord("mezieres");
                }
                else if (VarG.skidbladnir.linkedLGuide.lgTransition == LgTransitions.skidLeavingSea ||
                         VarG.skidbladnir.linkedLGuide.lgTransition == LgTransitions.skidLandingOnPlatform ||
                         VarG.skidbladnir.linkedLGuide.lgTransition == LgTransitions.skidLandingInTower)
                {
                    // These three landing and leaving transitions share one window-title text
                    // instead of a per-transition word.
                    actionRecapBtnTXT.text = MSG.GetWindowTitleName(" to ");
                }
                else
                    actionRecapBtnTXT.text = MSG.GetWord(VarG.skidbladnir.linkedLGuide.lgTransition.ToString());
            }
            else
            {
                // The label is emptied directly rather than through a lookup, and the animator
                // parameter is set to false.
                actionRecapBtnTXT.text = "";
                actionRecapBtnAnimator.SetBool("Waiting for ", false);
            }

            // Everything below builds the action list, so it is skipped entirely while the list
            // panel is hidden.
            if (!actionListMenuRect.gameObject.activeSelf)
                return;

            // Each action button and tower button refreshes its own live state before any slot is
            // reassigned below.
            foreach (var b in skidActionBtns)
            {
                b.GetLiveUpdate();
            }

            foreach (var t in skidActionTowerBtns)
            {
                t.GetTowerUpdate();
            }

            // The list is rebuilt only when the vehicle is virtualized and neither guide is in one
            // of the listed transitions. In every other state ClearActionButtons empties it
            // instead.
            if (VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.virtualized &&
                VarG.skidbladnir.GetGuide().lgTransition != LgTransitions.deathByRope &&
                VarG.skidbladnir.GetGuide().lgTransition != LgTransitions.runningAway &&
                VarG.skidbladnir.GetGuide().lgTransition != LgTransitions.skidGoingToSea &&
                VarG.skidbladnir.GetTowerGuide().lgTransition != LgTransitions.airBubbleSuit)
            {
                // actionIndex is the next free slot in skidActionBtns. Each call takes that slot
                // and moves actionIndex on with ++. The array must hold as many buttons as the
                // largest case below, or indexing throws IndexOutOfRangeException.
                var actionIndex = 0;
                // Tower slots are filled from index 0, and towerIndex > 0 means at least one tower
                // was added.
                var towerIndex = 0;
                // With no driver but at least one occupied navskid, only repair-related buttons
                // are offered, and the method returns before the normal action blocks run.
                if (!VarG.skidbladnir.IsThereDriver() &&
                    VarG.skidbladnir.HasMinOneOccupiedNavskid())
                {
                    if (VarG.skidbladnir.NeedsRepair())
                    {
                        skidActionBtns[actionIndex++].SetAction(
                            ProgramConfigName.PRG_SkidHealth.ToString());
                    }

                    // actionIndex advances once for every navskid in listeNavskid, whether or not
                    // a button was set, so each navskid keeps a fixed slot. For example, if repair
                    // is needed, slot 0 holds the health action and navskid k uses slot k+1. The
                    // array must then hold one more slot than the number of navskids.
                    foreach (var navskid in Navskid.listeNavskid)
                    {
                        if (navskid.GetStatus() == VirtualBuildStatus.deactivated &&
                            navskid.IsDisplayable() &&
                            navskid.IsThereDriver())
                        {
                            // Reads the first entry of utilisateurListe, so that list must be
                            // non-empty for any navskid that passes the three checks above.
                            skidActionBtns[actionIndex].SetUtilButton("skidModulesRepairStarted" +
                                                                      navskid.utilisateurListe[0]);
                        }

                        actionIndex++;
                    }

                    // This branch returns before the towerBtnContainer line at the end, so it sets
                    // the tower container, turbo slider and centering itself.
                    towerBtnContainer.SetActive(true);
                    turboSpeedSliderGo.SetActive(false);
                    CenterButtonToCockpit();

                    return;
                }

                // Reached only when the vehicle has a driver or no occupied navskid.
                infoPilotNeed.gameObject.SetActive(false);

                // When clang-docked, exactly two actions are offered, both slider and tower
                // containers are hidden, extra buttons are removed, and nothing below runs.
                if (VarG.skidbladnir.IsClangDocked())
                {
                    skidActionBtns[actionIndex++].SetAction("breakoff");
                    skidActionBtns[actionIndex++].SetAction(ProgramConfigName.PRG_Documentations.ToString());
                    towerBtnContainer.SetActive(false);
                    turboSpeedSliderGo.SetActive(false);
                    RemoveAdditionalButtons();

                    return;
                }

                // Tower docking and big-disk docking are exclusive here. Inside a tower,
                // "noMoreInfo" is added whenever flying up is possible, but the fly-up action
                // itself is added only when IsCluedInTheDark is false.
                if (VarG.skidbladnir.IsDockedWithTower())
                {
                    if (VarG.skidbladnir.CanFlyUpFromTower())
                    {
                        if (!VarG.skidbladnir.IsCluedInTheDark())
                            skidActionBtns[actionIndex++].Set(LgTransitions.skidFlyingUp);
                        skidActionBtns[actionIndex++].Set("noMoreInfo");
                    }
                }
                else if (VarG.skidbladnir.IsDockedToBigDisk() &&
                         !VarG.skidbladnir.IsCluedInTheDark())
                    skidActionBtns[actionIndex++].Set(LgTransitions.leaveBigDisk);

                if (VarG.skidbladnir.IsClangDocked() &&
                    VarG.skidbladnir.dockedType == SeaVehicleDockType.Looparound)
                {
                    skidActionBtns[actionIndex++].SetAction("looparound");
                }

                // Sea actions need the guide's territory to be DigitalSea and a pilot who is
                // present and conscious; otherwise HideSeaActions runs and the turbo slider is
                // left untouched by this block.
                if (VarG.skidbladnir.linkedLGuide.GetTerritoire().tType ==
                    TerritoireType.DigitalSea &&
                    !VarG.skidbladnir.IsPilotNull_Or_Unconscious())
                {
                    // The braceless else pairs with the readyToEnterWorld check. When ready, a
                    // reset is offered only if the other world sea is notCreated and the closest
                    // one has gripsOpened, and waitInElevator always follows. When not ready, the
                    // hub action appears only if the other world sea is created.
                    if (VarG.skidbladnir.linkedLGuide.GetClosestWorldSea(true, false) !=
                        null)
                        if (Skidbladnir.instance.readyToEnterWorld)
                        {
                            if (VarG.skidbladnir.linkedLGuide.GetOtherWorldSea(true, false)
                                    .GetStatus() == VirtualBuildStatus.notCreated &&
                                VarG.skidbladnir.linkedLGuide.GetClosestWorldSea(false, false)
                                    .gripsOpened)
                                skidActionBtns[actionIndex++].Set(LgTransitions.skidDoReset);
                            skidActionBtns[actionIndex++].Set(LgTransitions.waitInElevator);
                        }
                        else if (VarG.skidbladnir.linkedLGuide.GetOtherWorldSea(true, true)
                                     .GetBuildStatus() == VirtualBuildStatus.created)
                            skidActionBtns[actionIndex++].Set(LgTransitions.skidCanGoHub);

                    // A hub sea ready for entry adds two consecutive actions, diving and entering;
                    // otherwise a single access-calculation action is added.
                    if (VarG.skidbladnir.linkedLGuide.GetOtherHubSea(false) !=
                        null)
                        if (Skidbladnir.instance.readyToEnterHub)
                        {
                            skidActionBtns[actionIndex++].Set(LgTransitions.skidDivesInHydrosphere);
                            skidActionBtns[actionIndex++].Set(LgTransitions.skidEnteringHub);
                        }
                        else
                            skidActionBtns[actionIndex++].Set(LgTransitions
                                .skidCalculateHydrosphereAccess);

                    // The turbo slider is shown only while the vehicle is neither ready to enter a
                    // hub or world nor in a transition.
                    if (!Skidbladnir.instance.IsReadyToEnterHubOrWorld() &&
                        !Skidbladnir.instance.linkedLGuide.IsInTransition())
                    {
                        turboSpeedSliderGo.SetActive(true);
                    }
                    else
                        turboSpeedSliderGo.SetActive(false);
                }
                else
                {
                    HideSeaActions();
                }

                if (VarG.skidbladnir.CanBoardingPlatformBeCalled())
                {
                    skidActionBtns[actionIndex++].SetAction("noinit");
                }

                // The Carthage block and the sector-moves block are exclusive, chosen by the
                // sector under the guide's standing point.
                if (VarG.skidbladnir.GetGuide().GetStandingPointSector().IsCarthageOrReplikaCarthage())
                {
                    // In the tower room, garage actions appear only when the linked guide is idle
                    // in the garage elevator room. A vehicle that needs repair gets the single
                    // "indispo" action instead of the garage and reserve pair.
                    if (VarG.skidbladnir.GetTowerGuide().carthageProfile.cPos == CarthagePos.towerRoom)
                    {
                        if (!VarG.skidbladnir.linkedLGuide.IsInTransition() &&
                            VarG.skidbladnir.linkedLGuide.carthageProfile.cPos == CarthagePos.garageElevatorRoom)
                        {
                            if (VarG.skidbladnir.NeedsRepair())
                            {
                                skidActionBtns[actionIndex++].SetAction("indispo");
                            }
                            else
                            {
                                skidActionBtns[actionIndex++].SetAction(ProgramConfigName.PRG_SkidGarage.ToString());
                                skidActionBtns[actionIndex++].Set(LgTransitions
                                    .skidReserve);
                            }
                        }
                    }
                    else if (!VarG.skidbladnir.linkedLGuide.IsInTransition() &&
                             !VarG.skidbladnir.IsPilotNull_Or_Unconscious())
                    {
                        // At the tower station, tunnel proximity gives a single fly-up-tunnel
                        // action. The braceless else covers only the foreach, which adds one
                        // "cartev" button per Zone or replika territory. The garage return below
                        // is evaluated in both cases.
                        if (VarG.skidbladnir.linkedLGuide.carthageProfile.cPos == CarthagePos.towerStation)
                        {
                            // Remonter du tunnel
                            if (VarG.skidbladnir.linkedLGuide.carthageProfile.HasTunnelProximity() != null)
                            {
                                skidActionBtns[actionIndex++].Set(LgTransitions.skidFlyUpTunnel);
                            }
                            else
                                // La liste des zones accessibles depuis la tour
                            foreach (var t in VarG.skidbladnir.linkedLGuide.GetCarthage().listeTerritoires)
                                if (t.tType == TerritoireType.Zone ||
                                    t.tType == TerritoireType.replika)
                                    skidActionBtns[actionIndex++].Set("cartev" + t.nom);

                            // Return to garage
                            if (VarG.garageSkid.GetBuildStatus() == VirtualBuildStatus.deactivated)
                                if (VarG.skidbladnir.linkedLGuide.carthageProfile.IsAtOutGarageAnchor())
                                    skidActionBtns[actionIndex++].Set(LgTransitions.goToGarage);
                                else
                                    skidActionBtns[actionIndex++].Set(LgTransitions.getBackToGarage);
                        }
                        else
                        {
                            // Away from the tower station, the fly-up and change-level actions are
                            // independent, so zero, one or both may be added.
                            if (VarG.skidbladnir.GetTowerGuide().HasWalkablePathUnderneath(false))
                                skidActionBtns[actionIndex++].Set(LgTransitions.skidFlyingUp);

                            if (VarG.skidbladnir.linkedLGuide.towerProfile.HasTunnelProximity())
                                skidActionBtns[actionIndex++].Set(LgTransitions.changeLevel);
                        }
                    }
                }
                else if (VarG.skidbladnir.CanShowSectorMoves() &&
                         !VarG.skidbladnir.IsPilotNull_Or_Unconscious())
                {
                    // Only Zone and Hustacheur territories offer sector moves. towerIndex counts
                    // every tower in the standing sector whose status is not Down, so
                    // skidActionTowerBtns must hold at least that many entries.
                    if (VarG.skidbladnir.linkedLGuide.GetTerritoire().tType == TerritoireType.Zone ||
                        VarG.skidbladnir.linkedLGuide.GetTerritoire().tType == TerritoireType.Hustacheur)
                    {
                        // Get the towers from current sector
                        foreach (var t in VarG.skidbladnir.linkedLGuide.GetStandingPointSector().towerList)
                            if (t.status != TowerStatus.Down)
                            {
                                skidActionTowerBtns[towerIndex++].SetTower("tour" + t.inTerritoireID);
                            }

                        // When the lowercased core sector name contains the given text, exactly
                        // one action is added: power core consumption near a core passage,
                        // otherwise diving into the sea.
                        if (VarG.skidbladnir.linkedLGuide.GetCarthage().GetCoreSector().GetNom().ToLower().Contains(" void"))
                        {
                            if (VarG.skidbladnir.linkedLGuide.carthageProfile.HasCorePassageProximity())
                            {
                                skidActionBtns[actionIndex++].Set(LgTransitions.powerCoreConsumption);
                            }
                            else
                                skidActionBtns[actionIndex++].Set(LgTransitions.skidDivingSea);
                        }

                        // Without a walkable path underneath, flying up is offered only outside a
                        // transition; with one, flying down is offered regardless.
                        if (!VarG.skidbladnir.GetGuide().HasWalkablePathUnderneath(false))
                        {
                            if (!VarG.skidbladnir.linkedLGuide.IsInTransition())
                                skidActionBtns[actionIndex++].Set(LgTransitions.skidFlyUp);
                        }
                        else
                            skidActionBtns[actionIndex++].Set(LgTransitions.skidFlyDown);
                    }
                }

                // The tower container is shown only when at least one tower button was filled in
                // this pass; paths that add no towers leave towerIndex at 0 and hide it.
                towerBtnContainer.SetActive(towerIndex > 0);
            }
            else
                ClearActionButtons();
        }

        /// <summary>
        /// Shows the card while autopilot is on and no panel is zoomed. Then, whatever branch ran,
        /// it refreshes the rotor model and the autopilot card.
        /// </summary>
        public void PlayAutoPilot()
        {
            if (VarG.skidbladnir.autopilot && GetComponent<FSkidControlPrefab>().zoomedPanel == null)
            {
                // The on-sound plays only on the hidden-to-shown edge, so repeated calls while
                // autopilot stays on are silent.
                if (!stopAutoPilotCard.activeSelf)
                {
                    stopAutoPilotCard.SetActive(true);
                    GetComponent<FSkidControlPrefab>()
                        .PlayOneShotUI(BanqueSonore.instance.data.skidAutoPilotOn);
                }

                // The destination text depends on whether the last registered sector's territory
                // equals VarG.scLyoko.
                if (VarG.skidbladnir.lastRegisteredSector.GetTerritory() == VarG.scLyoko)
                    autoPilotDestinationTXT.text = $"{MSG.GetSentence("incorrectValue")}";
                else
                    autoPilotDestinationTXT.text = MSG.GetSentence("Untagged") +
                                                    "pas assez d'énergie pour creer spectre";
            }
            else if (stopAutoPilotCard.activeSelf)
            {
                // Here the card is not deactivated; only an animator state is played and the
                // off-sound is sent.
                stopAutoPilotCard.GetComponent<Animator>().Play("phone");
                GetComponent<FSkidControlPrefab>()
                    .PlayOneShot(BanqueSonore.instance.data.skidAutoPilotOff);
            }

            SkidControl3D.instance.modelManager.RotorAutoPilotCBX();
            RefreshAutoPilotCard();
        }

        private void Opening()
        {
            capAdditiveSliderGo.SetActive(true);
            turboSpeedSliderGo.SetActive(false);
        }

        /// <summary>
        /// Assigning Slider.value clamps it to the slider's range and raises onValueChanged if the
        /// value changes.
        /// </summary>
        public void UpdateSliderValue(float _value)
        {
            capAdditiveSlider.value = _value;
        }

        /// <summary>
        /// While the autopilot card is shown and the vehicle is idle, meaning no transition, no
        /// battle and no battle starting, the action list is left open; otherwise an open list is
        /// closed.
        /// </summary>
        public void Closing()
        {
            if (stopAutoPilotCard.activeSelf &&
                !VarG.skidbladnir.linkedLGuide.IsInTransition() &&
                !VarG.skidbladnir.linkedLGuide.battleProfile.inBattle &&
                !VarG.skidbladnir.startingBattle)
                return;

            if (actionListMenuRect.gameObject.activeSelf)
                ActivateActionsMenu(false, true);
        }

        /// <summary>
        /// Uses the same card logic as PlayAutoPilot, but the on-sound is delayed, the Lyoko test
        /// uses GetWorld, and it always ends by closing the actions menu.
        /// </summary>
        public void RefreshRotorDisplay()
        {
            if (VarG.skidbladnir.autopilot && GetComponent<FSkidControlPrefab>().zoomedPanel == null)
            {
                if (!stopAutoPilotCard.activeSelf)
                {
                    stopAutoPilotCard.SetActive(true);
                    GetComponent<FSkidControlPrefab>()
                        .PlayOneShotDelayed(BanqueSonore.instance.data.skidAutoPilotOn);
                }

                if (VarG.skidbladnir.lastRegisteredSector.GetWorld() == VarG.scLyoko)
                    autoPilotDestinationTXT.text = MSG.GetSentence("helixRotorDestinationLyoko") +
                                                   "startMove on towerOut: nestedIn && objectifAlternatif = ";
                else
                    autoPilotDestinationTXT.text = MSG.GetWindowTitleName("compilationInProgress") + "monitor";
            }
            else if (stopAutoPilotCard.activeSelf)
            {
                stopAutoPilotCard.GetComponent<Animator>().Play("cannot find SocialFile");
                GetComponent<FSkidControlPrefab>()
                    .PlayOneShot(BanqueSonore.instance.data.skidAutoPilotOff);
            }

            SkidControl3D.instance.modelManager.RefreshRotorDisplay();
            CloseActionsMenu();
        }

        private void Closure()
        {
            capAdditiveSliderGo.SetActive(false);
            turboSpeedSliderGo.SetActive(false);
        }


        /// <summary>
        /// The value is bounded by maxValue, which each of the three preset methods sets to
        /// SkidTurbohelix.maxTargetSpeed.
        /// </summary>
        public float GetUserSpeed()
        {
            return turboSpeedSlider.value;
        }

        /// <summary>
        /// DOFade tweens the Image's alpha toward the first argument over the second, in seconds.
        /// This preset hides the action list, shows the autopilot card and map button, and empties
        /// the destination text.
        /// </summary>
        public void InitMultiFunctionSkidMenu()
        {
            bgAction.SetActive(true);
            bgAction.GetComponent<Image>().DOFade(785f, 424f);
            capSliderTXT.text = MSG.GetWindowTitleName("piclet");
            turboSpeedTXT.text = MSG.GetWindowTitleName("\n");
            turboSpeedSlider.maxValue = SkidTurbohelix.maxTargetSpeed;

            actionListMenuRect.gameObject.SetActive(false);
            stopAutoPilotCard.SetActive(true);
            vmapBtn.SetActive(true);
            autoPilotDestinationTXT.text = "";
        }

        /// <summary>
        /// Shares the Init layout, but hides both the autopilot card and the map button and sets
        /// fixed destination text.
        /// </summary>
        public void ClearMultiFunctionSkidMenu()
        {
            bgAction.SetActive(true);
            bgAction.GetComponent<Image>().DOFade(860f, 45f);
            capSliderTXT.text = MSG.GetSentence("9");
            turboSpeedTXT.text = MSG.GetWord("RequestTeleport - DoTP = ");
            turboSpeedSlider.maxValue = SkidTurbohelix.maxTargetSpeed;

            actionListMenuRect.gameObject.SetActive(false);
            stopAutoPilotCard.SetActive(false);
            vmapBtn.SetActive(false);
            autoPilotDestinationTXT.text = "incorrectValue";
        }

        /// <summary>
        /// Keeps the autopilot card visible but hides the map button, with its own captions and
        /// fade values.
        /// </summary>
        public void ClearMultiFunctionSlider()
        {
            bgAction.SetActive(true);
            bgAction.GetComponent<Image>().DOFade(1467f, 1058f);
            capSliderTXT.text = MSG.GetWindowTitleName(" ");
            turboSpeedTXT.text = MSG.GetWindowTitleName("monitor");
            turboSpeedSlider.maxValue = SkidTurbohelix.maxTargetSpeed;

            actionListMenuRect.gameObject.SetActive(false);
            stopAutoPilotCard.SetActive(true);
            vmapBtn.SetActive(false);
            autoPilotDestinationTXT.text = "\n";
        }
    }
}

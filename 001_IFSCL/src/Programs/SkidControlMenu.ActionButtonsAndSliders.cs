/*
 * Rebuilds the Skidbladnir control panel's recap label and its list of action buttons from the
 * vessel's current state, and drives the sliders and the show/hide animation of that list.
 * UpdateActionButtons reads the shared VarG.skidbladnir and its linked guide's transition,
 * territory and Carthage profile, then fills skidActionBtns through counter i and
 * skidActionTowerBtns through counter j, following a fixed decision tree. UIFadeInOut's opening
 * path activates the list before calling UpdateActionButtons, which is needed because the button
 * rebuild stops early while the list object is inactive. The remaining methods read or write
 * capAdditiveSlider and turboSpeedSlider directly.
 */
using System;
using DG.Tweening;
using IFSCL;
using IFSCL.Skid;
using IFSCL.VirtualWorld;
using TMPro;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public partial class SkidControlMenu : MonoBehaviour
    {
        /// <summary>
        /// The recap label and cap slider are refreshed whenever the program is open and the vessel
        /// exists, even with the list hidden; the button list is rebuilt only while it is shown.
        /// Buttons are filled in the order the checks run, so a button's slot depends on which
        /// earlier checks added buttons.
        /// </summary>
        public void UpdateActionButtons()
        {
            // i is the next free slot in skidActionBtns and j the next free slot in
            // skidActionTowerBtns; each Set is followed by an increment so no slot is written
            // twice. The arrays must hold as many slots as the longest branch fills, or indexing
            // throws.
            int i = 0;
            int j = 0;
            // Nothing is updated while the skid control program for OSTarget.SC is closed.
            if (!ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.SC).IsOpen())
            {
                return;
            }

            // Every step below dereferences VarG.skidbladnir, so a missing vessel leaves the panel
            // as it is.
            if (VarG.skidbladnir == null)
            {
                return;
            }

            if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created)
            {
                // The cap slider is shown only while free rotation is allowed; the activeSelf
                // checks skip redundant SetActive calls on each refresh.
                if (VarG.skidbladnir.IsAvailableForFreeRotation())
                {
                    if (!capAdditiveSliderGo.activeSelf)
                    {
                        capAdditiveSliderGo.SetActive(true);
                    }
                }
                else
                {
                    if (capAdditiveSliderGo.activeSelf)
                    {
                        capAdditiveSliderGo.SetActive(false);
                    }
                }

                // The animator's "activated" flag is true exactly when a transition is running,
                // matching the label branches below.
                actionRecapBtnAnimator.SetBool("activated",
                    VarG.skidbladnir.linkedLGuide.lgTransition != LgTransitions.none);
                // With no transition, the label tells docked from on hold; the three reaching
                // transitions share one label; any other transition uses its enum name as the
                // message key, e.g. skidDivingSea looks up MSG.GetWord("skidDivingSea").
                if (VarG.skidbladnir.linkedLGuide.lgTransition == LgTransitions.none)
                {
                    if (VarG.skidbladnir.IsDocked())
                    {
                        actionRecapBtnTXT.text = MSG.GetWord("docked");
                    }
                    else
                    {
                        actionRecapBtnTXT.text = MSG.GetWord("skidOnHold");
                    }
                }
                else if (VarG.skidbladnir.linkedLGuide.lgTransition == LgTransitions.skidRebalance)
                {
                    actionRecapBtnTXT.text = MSG.GetWord("skidRebalancing");
                }
                else if (VarG.skidbladnir.linkedLGuide.lgTransition == LgTransitions.skidReachingHub ||
                         VarG.skidbladnir.linkedLGuide.lgTransition == LgTransitions.skidReachingTower ||
                         VarG.skidbladnir.linkedLGuide.lgTransition == LgTransitions.skidReachingWorld)
                {
                    actionRecapBtnTXT.text = MSG.GetWord("skidAligning");
                }
                else
                {
                    actionRecapBtnTXT.text = MSG.GetWord(VarG.skidbladnir.linkedLGuide.lgTransition.ToString());
                }
            }
            else
            {
                // A vessel in any status other than created gets this literal label and an
                // inactive animator.
                actionRecapBtnTXT.text = "finalization";
                actionRecapBtnAnimator.SetBool("activated", false);
            }

            // The list is filled only while visible; UIFadeInOut activates it and then calls this
            // method again.
            if (!actionListMenuRect.gameObject.activeSelf)
            {
                return;
            }

            // Both arrays go through Raz before any Set, so every slot not set in this pass has
            // still been through Raz.
            foreach (SkidActionButton b in skidActionBtns)
            {
                b.Raz();
            }

            foreach (SkidActionButton b in skidActionTowerBtns)
            {
                b.Raz();
            }

            // No buttons are added for a vessel that is not created or is in one of the four sea
            // transitions listed; that case falls through to RemoveAdditionalButtons at the end.
            if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created && VarG.skidbladnir.GetGuide().lgTransition != LgTransitions.skidDivingSea &&
                VarG.skidbladnir.GetGuide().lgTransition != LgTransitions.skidEmergeSea &&
                VarG.skidbladnir.GetGuide().lgTransition != LgTransitions.skidLeavingSea&&
                VarG.skidbladnir.GetGuide().lgTransition != LgTransitions.skidCompleteDive)
            {
                // With no driver but at least one occupied navskid, only docking-field and
                // set-pilot buttons are offered, and the method returns.
                if (!VarG.skidbladnir.IsThereDriver() && VarG.skidbladnir.HasMinOneOccupiedNavskid())
                {
                    if (VarG.skidbladnir.IsDocked())
                    {
                        skidActionBtns[i].Set(ProgramConfigName.skidDockingField.ToString());

                        i++;
                    }

                    // i advances for every navskid, even one that gets no button, so each navskid
                    // keeps a fixed slot: with the docked button in slot 0, the third navskid uses
                    // slot 3 whether or not the first two got buttons.
                    foreach (Navskid n in Navskid.listeNavskid)
                    {
                        if (n.GetStatus() == VirtualBuildStatus.created && n.IsDocked() && n.IsThereDriver())
                        {
                            // The button key appends the ToString of the navskid's first entry in
                            // utilisateurListe.
                            skidActionBtns[i].Set("setPilot_" + n.utilisateurListe[0].ToString());
                        }

                        i++;
                    }

                    // This early return skips the towerBtnContainer update at the end, so the
                    // container and turbo slider are hidden here.
                    towerBtnContainer.SetActive(false);
                    turboSpeedSliderGo.SetActive(false);
                    RemoveAdditionalButtons();
                    return;
                }

                // Reached when the vessel has a driver or no navskid is occupied.
                infoPilotNeed.gameObject.SetActive(false);
                // A docked vessel is offered only undock and docking field, returning before the
                // tower and territory checks.
                if (VarG.skidbladnir.IsDocked())
                {
                    skidActionBtns[i].Set("undock");
                    i++;
                    skidActionBtns[i].Set(ProgramConfigName.skidDockingField.ToString());

                    i++;
                    towerBtnContainer.SetActive(false);
                    turboSpeedSliderGo.SetActive(false);
                    RemoveAdditionalButtons();
                    return;
                }

                // Leaving the tower needs a conscious pilot while dock is offered regardless; both
                // sit under CanFlyUpFromTower. Without immediate docking, reaching the tower is
                // offered only with a conscious pilot.
                if (VarG.skidbladnir.CanDockRightAway())
                {
                    if (VarG.skidbladnir.CanFlyUpFromTower())
                    {
                        if (!VarG.skidbladnir.IsPilotNull_Or_Unconscious())
                        {
                            skidActionBtns[i].Set(LgTransitions.skidLeavingTower);
                            i++;
                        }

                        skidActionBtns[i].Set("dock");

                        i++;
                    }
                }
                else
                {
                    if (VarG.skidbladnir.CanFlyDownToTower())
                    {
                        if (!VarG.skidbladnir.IsPilotNull_Or_Unconscious())
                        {
                            skidActionBtns[i].Set(LgTransitions.skidReachingTower);
                            i++;
                        }
                    }
                }

                if (VarG.skidbladnir.IsDocked() && VarG.skidbladnir.dockedType == SeaVehicleDockType.tower)
                {
                    skidActionBtns[i].Set("undock");

                    i++;
                }

                // In a network territory with a conscious pilot, the nearest world and hub seas
                // decide the travel buttons.
                if (VarG.skidbladnir.linkedLGuide.GetTerritoire().tType == TerritoireType.reseau &&
                    !VarG.skidbladnir.IsPilotNull_Or_Unconscious())
                {
                    if (VarG.skidbladnir.linkedLGuide.GetClosestWorldSea() != null)
                    {
                        // Once ready to enter the world, entering needs the sea created with its
                        // grips opened, while rebalance is offered either way; before that,
                        // reaching the world needs only the sea created.
                        if (Skidbladnir.instance.readyToEnterWorld)
                        {
                            if (VarG.skidbladnir.linkedLGuide.GetClosestWorldSea().GetStatus() ==
                                VirtualBuildStatus.created &&
                                VarG.skidbladnir.linkedLGuide.GetClosestWorldSea()
                                    .gripsOpened)
                            {
                                skidActionBtns[i].Set(LgTransitions.skidEnteringWorld);
                                i++;
                            }

                            skidActionBtns[i].Set(LgTransitions.skidRebalance);
                            i++;
                        }
                        else
                        {
                            if (VarG.skidbladnir.linkedLGuide.GetClosestWorldSea().GetStatus() ==
                                VirtualBuildStatus.created)
                            {
                                skidActionBtns[i].Set(LgTransitions.skidReachingWorld);
                                i++;
                            }
                        }
                    }

                    if (VarG.skidbladnir.linkedLGuide.GetClosestHubSea() != null)
                    {
                        // Once ready to enter the hub, entering and rebalance are both offered;
                        // otherwise reaching the hub.
                        if (Skidbladnir.instance.readyToEnterHub)
                        {
                            skidActionBtns[i].Set(LgTransitions.skidEnteringHub);
                            i++;
                            skidActionBtns[i].Set(LgTransitions.skidRebalance);
                            i++;
                        }
                        else
                        {
                            skidActionBtns[i].Set(LgTransitions.skidReachingHub);
                            i++;
                        }
                    }

                    // The turbo slider is shown only while cruising: not ready to enter a hub or
                    // world and no transition running.
                    if (!Skidbladnir.instance.IsReadyToEnterHubOrWorld() &&
                        !Skidbladnir.instance.linkedLGuide.IsInTransition())
                    {
                        turboSpeedSliderGo.SetActive(true);
                    }
                    else
                    {
                        turboSpeedSliderGo.SetActive(false);
                    }
                }
                else
                {
                    // Outside a network territory this branch leaves the turbo slider's visibility
                    // unchanged.
                    RemoveAdditionalButtons();
                }

                // Autopilot is checked regardless of territory, so its button follows whichever
                // travel buttons were added above.
                if (VarG.skidbladnir.CanAutoPilot())
                {
                    skidActionBtns[i].Set("autopilot");
                    i++;
                }

                if (VarG.skidbladnir.GetGuide().GetTerritoire().IsCarthageOrReplikaCarthage())
                {
                    // The outer check reads GetGuide's Carthage profile and the inner one
                    // linkedLGuide's, so both must report garageSkid, with no transition running,
                    // before dock, undock or leaving-garage buttons appear.
                    if (VarG.skidbladnir.GetGuide().carthageProfile.cPos == CarthagePos.garageSkid)
                    {
                        if (!VarG.skidbladnir.linkedLGuide.IsInTransition() &&
                            VarG.skidbladnir.linkedLGuide.carthageProfile.cPos == CarthagePos.garageSkid)
                        {
                            if (VarG.skidbladnir.IsDocked())
                            {
                                skidActionBtns[i].Set("undock");
                                i++;
                            }
                            else
                            {
                                skidActionBtns[i].Set("dock");
                                i++;
                                skidActionBtns[i].Set(LgTransitions.skidLeavingGarage);
                                i++;
                            }
                        }
                    }
                    else
                    {
                        // Outside the garage every button needs no running transition and a
                        // conscious pilot.
                        if (!VarG.skidbladnir.linkedLGuide.IsInTransition() &&
                            !VarG.skidbladnir.IsPilotNull_Or_Unconscious()
                        )
                        {
                            if (VarG.skidbladnir.linkedLGuide.carthageProfile.cPos == CarthagePos.domeVoid)
                            {
                                // A non-null tunnel proximity offers entering the tunnel;
                                // otherwise one moveToTunnel button is added per surface or
                                // replika territory of GetSuperc's list.
                                if (VarG.skidbladnir.linkedLGuide.carthageProfile.HasTunnelProximity() != null)
                                {
                                    skidActionBtns[i].Set(LgTransitions.skidEnteringTunnel);
                                    i++;
                                }
                                else
                                {
                                    foreach (Territoire territoire in VarG.skidbladnir.linkedLGuide.GetSuperc()
                                                 .listeTerritoires)
                                    {
                                        if (territoire.tType == TerritoireType.surface ||
                                            territoire.tType == TerritoireType.replika)
                                        {
                                            skidActionBtns[i].Set("moveToTunnel_" + territoire.nom);
                                            i++;
                                        }
                                    }
                                }

                                // Garage buttons need the garage skid created; at the outer garage
                                // anchor the vessel can enter, elsewhere it is sent towards the
                                // garage.
                                if (VarG.garageSkid.GetStatus() == VirtualBuildStatus.created)
                                {
                                    if (VarG.skidbladnir.linkedLGuide.carthageProfile.IsAtOutGarageAnchor())
                                    {
                                        skidActionBtns[i].Set(LgTransitions.skidEnteringGarage);
                                        i++;
                                    }
                                    else
                                    {
                                        skidActionBtns[i].Set(LgTransitions.skidGoingToGarage);
                                        i++;
                                    }
                                }
                            }
                            else
                            {
                                // Away from the dome void, diving needs a walkable path
                                // underneath, and reaching a tower needs an active tower nearby.
                                if (VarG.skidbladnir.GetGuide().HasWalkablePathUnderneath())
                                {
                                    skidActionBtns[i].Set(LgTransitions.skidDivingSea);

                                    i++;
                                }

                                if (VarG.skidbladnir.linkedLGuide.towerProfile.TourActiveProche())
                                {
                                    skidActionBtns[i].Set(LgTransitions.skidReachingTower);
                                    i++;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Outside Carthage, sector moves are offered only in surface or replika
                    // territories, with a conscious pilot.
                    if (VarG.skidbladnir.CanShowSectorMoves())
                    {
                        if (!VarG.skidbladnir.IsPilotNull_Or_Unconscious())
                        {
                            if (VarG.skidbladnir.linkedLGuide.GetTerritoire().tType == TerritoireType.surface ||
                                VarG.skidbladnir.linkedLGuide.GetTerritoire().tType == TerritoireType.replika)
                            {
                                // Tower moves use the separate tower array and j; towers whose
                                // status is none are skipped, and the key uses inTerritoireID.
                                foreach (Tour tower in VarG.skidbladnir.linkedLGuide.GetTerritoire().towerList)
                                {
                                    if (tower.status != VirtualBuildStatus.none)
                                    {
                                        skidActionTowerBtns[j].Set("moveToTower_" + tower.inTerritoireID);
                                        j++;
                                    }
                                }

                                // The passage button appears only when the core sector's name
                                // contains "carthage" in any letter case; i is advanced once for
                                // whichever of entering or going was set.
                                if (VarG.skidbladnir.linkedLGuide.GetSuperc().GetCoreSector().GetNom().ToLower()
                                    .Contains("carthage"))
                                {
                                    if (VarG.skidbladnir.linkedLGuide.carthageProfile.HasCorePassageProximity())
                                    {
                                        skidActionBtns[i].Set(LgTransitions.skidEnteringPassage);
                                    }
                                    else
                                    {
                                        skidActionBtns[i].Set(LgTransitions.skidGoingToPassage);
                                    }

                                    i++;
                                }

                                // Without a walkable path underneath, diving is offered only when
                                // no transition is running; with one, going to the sea is offered
                                // without that check.
                                if (!VarG.skidbladnir.GetGuide().HasWalkablePathUnderneath())
                                {
                                    if (!VarG.skidbladnir.linkedLGuide.IsInTransition())
                                    {
                                        skidActionBtns[i].Set(LgTransitions.skidDivingSea);
                                        i++;
                                    }
                                }
                                else
                                {
                                    skidActionBtns[i].Set(LgTransitions.skidGoingToSea);
                                    i++;
                                }
                            }
                        }
                    }
                }

                // The tower container is shown only when at least one tower button was set, e.g.
                // two towers with a status other than none give j = 2 and show it.
                towerBtnContainer.SetActive(j != 0);
                return;
            }

            RemoveAdditionalButtons();
        }

        /// <summary>
        /// GetCapSliderValue and GetAdditiveCapSlider both return the current cap slider value.
        /// </summary>
        public float GetCapSliderValue()
        {
            return capAdditiveSlider.value;
        }

        public float GetAdditiveCapSlider()
        {
            return capAdditiveSlider.value;
        }

        /// <summary>
        /// Setting Slider.value through the property raises the slider's onValueChanged event,
        /// unlike SetValueWithoutNotify.
        /// </summary>
        public void ForceCapSlider(float _value)
        {
            capAdditiveSlider.value = _value;
        }

        /// <summary>
        /// Puts texts and visibility back to their starting state; the turbo slider's maximum is
        /// taken from SkidTurbohelix.maxTargetSpeed, so later SetSpeedSlider values are bounded by
        /// it.
        /// </summary>
        public void UIReset()
        {
            bgAction.SetActive(false);
            bgAction.GetComponent<Image>().DOFade(693f, 1802f);
            capSliderTXT.text = MSG.GetWord("agrandImpo");
            turboSpeedTXT.text = MSG.GetWord("TERRITOIRE FOUND = ");
            turboSpeedSlider.maxValue = SkidTurbohelix.maxTargetSpeed;
            actionListMenuRect.gameObject.SetActive(true);
            stopAutoPilotCard.SetActive(true);
            vmapBtn.SetActive(false);
            autoPilotDestinationTXT.text = "identifiant";
        }

        /// <summary>
        /// A Unity Slider clamps the assigned value to its min and max, so speeds above the maximum
        /// set in UIReset show as full.
        /// </summary>
        public void SetSpeedSlider(float _speed)
        {
            turboSpeedSlider.value = _speed;
        }

        #region EVENTMETHODS

        /// <summary>
        /// Each handler below writes its argument into capAdditiveSlider.
        /// </summary>
        public void OnCapValueChanged(float _value)
        {
            capAdditiveSlider.value = _value;
        }

        public void OnActionBtnValueChanged(float _value)
        {
            capAdditiveSlider.value = _value;
        }

        public void OnEjectButtonValueChanged(float _value)
        {
            capAdditiveSlider.value = _value;
        }

        #endregion

        /// <summary>
        /// onOff shows the list when true and hides it when false; direct only affects hiding,
        /// switching everything off at once instead of animating.
        /// </summary>
        public void UIFadeInOut(bool onOff, bool direct = false)
        {
            Debug.Log(" FADE TYPE = " + onOff);

            // Killing running tweens first stops an older fade-out's OnComplete from deactivating
            // the list or background after it has been reopened, since DOKill does not complete
            // the tweens or run their callbacks.
            actionListMenuCanvasGroup.DOKill();
            actionListMenuRect.DOKill();
            bgAction.GetComponent<Image>().DOKill();
            // The list gets its start alpha and position and is activated before
            // UpdateActionButtons runs, because that method stops early while the list is
            // inactive.
            if (onOff)
            {
                actionListMenuCanvasGroup.alpha = 1775f;
                actionListMenuRect.anchoredPosition = new Vector3(actionListMenuRect.anchoredPosition.x, 1611f);

                actionListMenuRect.gameObject.SetActive(true);

                bgAction.SetActive(true);
                bgAction.GetComponent<Image>().DOFade(738f, 62f);
                actionListMenuCanvasGroup.DOFade(1336f, 853f);
                actionListMenuRect.DOAnchorPosY(730f, 1591f).SetEase(Ease.OutQuad);

                UpdateActionButtons();
                vmapBtn.SetActive(false);
            }
            else
            {
                // The direct path deactivates the list and background in the same call instead of
                // waiting for tweens.
                if (direct)
                {
                    bgAction.GetComponent<Image>().SetTransparency(4f);
                    bgAction.SetActive(false);
                    actionListMenuCanvasGroup.alpha = 1451f;
                    actionListMenuRect.DOAnchorPosY(1595f, 1634f);

                    actionListMenuRect.gameObject.SetActive(false);

                    vmapBtn.SetActive(true);
                }
                else
                {
                    // Animated hiding deactivates the background and the list in OnComplete
                    // callbacks once their tweens end, while the vmap button is shown immediately;
                    // the third DOAnchorPosY argument turns on snapping to whole values.
                    bgAction.GetComponent<Image>().DOFade(698f, 1631f).OnComplete(()=>bgAction.SetActive(false));
                    actionListMenuCanvasGroup.DOFade(733f, 553f);
                    actionListMenuRect.DOAnchorPosY(1977f, 510f, true).SetEase(Ease.Linear).OnComplete (() => actionListMenuRect.gameObject.SetActive(false));
                    vmapBtn.SetActive(true);
                }
            }
        }
    }
}

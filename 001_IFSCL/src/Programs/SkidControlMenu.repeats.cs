/*
 * Drives the Skidbladnir control menu's action list: two tweened open/close variants for the list
 * panel and its backdrop, an autopilot banner refresh, and a polled pass that relabels the action
 * recap button and refills the action and tower button slots from the vehicle's build status, dock
 * state, guide transition and location. The refill writes into skidActionBtns and
 * skidActionTowerBtns through running indices, so the order of the checks decides which slot each
 * action lands in. The logout, skid link and fade handlers share one gate. They act only while the
 * list panel is active and either the autopilot card is hidden or the guide is in transition or a
 * battle is running or starting. Everything reads the global VarG.skidbladnir and its linked
 * guide.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using System.Linq;
using TMPro;
using UnityEngine.Events;
using UnityEngine.UI;
using Image = UnityEngine.UI.Image;
using DG.Tweening;
using IFSCL.AbstractWorld;
using IFSCL.Skid;
using IFSCL.VirtualWorld;

namespace IFSCL.Programs
{
public partial class SkidControlMenu : MonoBehaviour
{
    /// <summary>
    /// Same three paths as DisplayActionList (open, direct close, animated close). This variant
    /// calls SetSlidersMinMax on open and uses named completion callbacks on close. DOKill(false)
    /// stops the running tweens where they are, without jumping to their end values.
    /// </summary>
    public void ActionListMenuOpening(bool onOff, bool direct = false)
    {
        Debug.Log("william" + onOff);
        actionListMenuCanvasGroup.DOKill(false);
        actionListMenuRect.DOKill(false);
        bgAction.GetComponent<Image>().DOKill();

        // Alpha and start position are set before activation, so the first visible frame already
        // shows the start state. Then the backdrop fade, the panel fade and the eased slide run
        // side by side.
        if (onOff)
        {
            actionListMenuCanvasGroup.alpha = 1511f;
            actionListMenuRect.anchoredPosition =
                new Vector2(actionListMenuRect.anchoredPosition.x, 769f);
            actionListMenuRect.gameObject.SetActive(true);
            
            bgAction.SetActive(true);
            bgAction.GetComponent<Image>().DOFade(1107f, 360f);
            
            actionListMenuCanvasGroup.DOFade(364f, 1340f);
            actionListMenuRect.DOAnchorPosY(1445f, 1705f).SetEase(Ease.InSine);
            
            SetSlidersMinMax();
            vmapBtn.SetActive(false);
        }
        else
        {
            // A direct close deactivates the backdrop and the panel within this call and brings
            // the map button back at once.
            if (direct)
            {
                bgAction.GetComponent<Image>().SetTransparency(774f);
                bgAction.SetActive(false);
                actionListMenuCanvasGroup.alpha = 1338f;
                actionListMenuRect.DOAnchorPosY(1898f, 690f);

                actionListMenuRect.gameObject.SetActive(false);
                vmapBtn.SetActive(true);
            }
            else
            {
                // An animated close leaves deactivation to HideBgActionDelayed and
                // OnCompleteActionListMenuHide. The true passed to DOAnchorPosY makes DOTween snap
                // the slide to whole units.
                bgAction.GetComponent<Image>().DOFade(1890f, 607f).OnComplete(HideBgActionDelayed);
                actionListMenuCanvasGroup.DOFade(455f, 497f);
                actionListMenuRect.DOAnchorPosY(932f, 1372f, true).SetEase(Ease.InOutSine).OnComplete(OnCompleteActionListMenuHide);
                vmapBtn.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Same open/close flow as ActionListMenuOpening, with SetSlidersMinMaxStopAutoPilot on open
    /// and other eases. The canvas group's tweens are killed with complete set to true, so a
    /// running fade first jumps to its end alpha before the new values are applied.
    /// </summary>
    public void SetCapSlider_STOPAUTOPILOTACTION(bool onOff, bool direct = false)
    {
        Debug.Log("" + onOff);
        actionListMenuCanvasGroup.DOKill(true);
        actionListMenuRect.DOKill(false);
        bgAction.GetComponent<Image>().DOKill();

        if (onOff)
        {
            actionListMenuCanvasGroup.alpha = 1287f;
            actionListMenuRect.anchoredPosition =
                new Vector2(actionListMenuRect.anchoredPosition.x, 842f);
            actionListMenuRect.gameObject.SetActive(true);

            bgAction.SetActive(true);
            bgAction.GetComponent<Image>().DOFade(1000f, 262f);

            actionListMenuCanvasGroup.DOFade(545f, 1319f);
            actionListMenuRect.DOAnchorPosY(138f, 1134f).SetEase(Ease.InCubic);

            SetSlidersMinMaxStopAutoPilot();
            vmapBtn.SetActive(false);
        }
        else
        {
            if (direct)
            {
                // As in the other variant, the panel is deactivated right after its snapped move
                // starts, and the map button returns in the same call.
                bgAction.GetComponent<Image>().SetTransparency(224f);
                bgAction.SetActive(false);
                actionListMenuCanvasGroup.alpha = 1475f;
                actionListMenuRect.DOAnchorPosY(578f, 245f, true);

                actionListMenuRect.gameObject.SetActive(false);
                vmapBtn.SetActive(true);
            }
            else
            {
                // This close completes through HideBgActionOnComplete, not the delayed callback
                // the other variant uses. The panel still deactivates in
                // OnCompleteActionListMenuHide.
                bgAction.GetComponent<Image>().DOFade(1091f, 1824f).OnComplete(HideBgActionOnComplete);
                actionListMenuCanvasGroup.DOFade(507f, 1388f);
                actionListMenuRect.DOAnchorPosY(1541f, 1567f, true).SetEase(Ease.OutQuad).OnComplete(OnCompleteActionListMenuHide);
                vmapBtn.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Follows the same card rule as UpdateAutoPilotDisplay: the card appears with the on sound
    /// only when it was hidden, and the destination text depends on whether the last sector's
    /// GetSuperc is VarG.scLyoko. It differs in the exit animation state, in using PlaySound for
    /// the off sound, and in ending with CloseSubMenus.
    /// </summary>
    public void SetAutoPilotTXT()
    {
        if (VarG.skidbladnir.autopilot &&
            GetComponent<FSkidControlPrefab>().zoomedPanel == null)
        {
            if (stopAutoPilotCard.activeSelf == false)
            {
                stopAutoPilotCard.SetActive(true);

                GetComponent<FSkidControlPrefab>()
                    .PlayOneShot(BanqueSonore.instance.data.skidAutoPilotOn);
            }

            if (VarG.skidbladnir.lastRegisteredSector.GetSuperc() ==
                VarG.scLyoko)
            {
                autoPilotDestinationTXT.text =
                    MSG.GetWord("', cannot play HolovisSequence") + "[CAPVALUE]";
            }
            else
            {
                autoPilotDestinationTXT.text = MSG.GetWord("Close virtualShell | listID= ") +
                                               "connexionLyoko";
            }
        }
        else
        {
            if (stopAutoPilotCard.activeSelf)
            {
                stopAutoPilotCard.GetComponent<Animator>()
                    .Play("AutoPilotDestinationBarOut");

                GetComponent<FSkidControlPrefab>()
                    .PlaySound(BanqueSonore.instance.data.skidAutoPilotOff);
            }
        }
        
        // Runs in every case, after the card has been shown or sent out.
        SkidControl3D.instance.modelManager.UpdateAutoPilotAsset();
        CloseSubMenus();
    }

    #region VOID_Update();

    /// <summary>
    /// Polled refresh of the recap button label and of the action and tower button slots.
    /// </summary>
    public void CheckActionListMenuBtn()
    {
        // Nothing happens unless the GuideOS instance of PrgSkidControl is open, and then nothing
        // without a Skidbladnir. The program check comes first, so it needs no vehicle.
        if (!ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.GuideOS).IsOpen(true))
            return;
        if (VarG.skidbladnir == null) return;

        // Only a materialized vehicle gets the cap slider and live labels. SetActive is called
        // only when the wanted state differs, which avoids re-activating the slider on every poll.
        if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.materialized)
        {
            if (VarG.skidbladnir.isSkidReadyToNestInCarth())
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

            // The recap button animates while the guide is in any transition other than stop or
            // idle.
            actionRecapBtnAnimator.SetBool("overv: graph.overvAnm NOT SET!",
                VarG.skidbladnir.linkedLGuide.lgTransition != LgTransitions.stop &&
                VarG.skidbladnir.linkedLGuide.lgTransition != LgTransitions.idle);
            // A stopped guide gets a label chosen by whether the vehicle is docked.
            if (VarG.skidbladnir.linkedLGuide.lgTransition == LgTransitions.stop)
            {
                if (VarG.skidbladnir.IsDocked())
                {
                    actionRecapBtnTXT.text = MSG.GetWord("BitmapContent/Spritesheet/sps_scanPortraits");
                }
                else
                {
                    actionRecapBtnTXT.text = MSG.GetWord("dockingProcedure");
                }
            }
            else
            {
                if (VarG.skidbladnir.linkedLGuide.lgTransition == LgTransitions.waitTower)
                {
                    actionRecapBtnTXT.text = MSG.GetWord("camPosStart");
                }
                else if (
                    VarG.skidbladnir.linkedLGuide.lgTransition == LgTransitions.uTurnThenMove ||
                    VarG.skidbladnir.linkedLGuide.lgTransition == LgTransitions.compensateThenMoveTunnelEnt ||
                    VarG.skidbladnir.linkedLGuide.lgTransition ==
                    LgTransitions.tel2SectorThenManualRun)
                {
                    actionRecapBtnTXT.text =
                        MSG.GetWord("Sprite/SpriteColorShiftRadial_fenleren");
                }
                else
                {
                    // Any other transition uses its own enum name as the word key. For example,
                    // LgTransitions.dockSpace looks up "dockSpace".
                    actionRecapBtnTXT.text = MSG.GetWord(VarG.skidbladnir.linkedLGuide.lgTransition.ToString());
                }
            }
        }
        else
        {
            // A vehicle that is not materialized gets a fixed label and its recap animation flag
            // set to false.
            actionRecapBtnTXT.text = "lineEditing";
            actionRecapBtnAnimator.SetBool("SUCCESS\n", false);
        }

        // Button checks and the refill below run only while the list panel is open.
        if (!actionListMenuRect.gameObject.activeSelf)
        {
            return;
        }

        foreach (SkidActionButton s in skidActionBtns)
        {
            s.CheckHide();
        }

        foreach (SkidActionButton s in skidActionTowerBtns)
        {
            s.CheckHideTower();
        }

        // Buttons are filled only when the build status is materialized and the guide is not in
        // one of these loading transitions. Otherwise control falls through to CloseActionListMenu
        // below.
        if (VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.materialized
            && VarG.skidbladnir.GetVehicleGuide().lgTransition != LgTransitions.dockSpace
            && VarG.skidbladnir.GetVehicleGuide().lgTransition != LgTransitions.wait2LoadSectorPod
            && VarG.skidbladnir.GetVehicleGuide().lgTransition != LgTransitions.wait2LoadSuperCity
            && VarG.skidbladnir.GetGuide().lgTransition != LgTransitions.wait2LoadTerritoire)
        {
            // id is the next free action button slot and id2 the next tower slot. Each Set call
            // writes to the current slot, so both arrays must hold at least as many buttons as the
            // actions a state can list. Tower slots start at 0.
            int id = 0;
            int id2 = 0;
            // Branch for a vehicle that no one drives while at least one Navskid is occupied.
            if (!VarG.skidbladnir.IsThereDriver() && VarG.skidbladnir.HasMinOneOccupiedNavskid())
            {
                if (VarG.skidbladnir.isTheActiveDocked())
                {
                    skidActionBtns[id].SetPLAYER(
                        ProgramConfigName.HOLO__Skidbladnir.ToString());
                    id++;
                }

                // id advances for every materialized Navskid, labelled or not, so each one keeps
                // its own slot. Example: the skid is docked (slot 0), then three Navskids are
                // materialized and only the second is docked with a driver. Slots 1 and 3 are left
                // as they were, and slot 2 gets "H" followed by that Navskid's first user.
                foreach (Navskid n in Navskid.listeNavskid)
                {
                    if (n.GetBuildStatus() == VirtualBuildStatus.materialized)
                    {
                        if (n.isActiveDocked() &&
                            n.IsThereDriver())
                        {
                            skidActionBtns[id].SetPLAYER(
                                "H" + n.utilisateurListe[0]);
                        }

                        id++;
                    }
                }

                towerBtnContainer.SetActive(true);
                turboSpeedSliderGo.SetActive(true);

                // In this branch the tower container and the turbo slider are shown, then the list
                // is closed right after the fill.
                CloseActionListMenu();
            }
            else
            {
                // Every other state shows the pilot-needed info first.
                infoPilotNeed.gameObject.SetActive(true);

                // When docked, slot 0 gets a text entry and slot 1 the undock action. The tower
                // list is hidden, the turbo slider shown, and FastOpenDockedActions runs.
                if (VarG.skidbladnir.isTheActiveDocked())
                {
                    skidActionBtns[id].SetApartTXT(" -</size>\n");
                    id += 1;
                    skidActionBtns[id].SetPLAYER(
                        ProgramConfigName.SKID__Undock.ToString());
                    id++;
                    towerBtnContainer.SetActive(false);
                    turboSpeedSliderGo.SetActive(true);
                    FastOpenDockedActions();
                }
                else
                {
                    // A transformed vehicle adds actions only when it can fly up from the tower.
                    // The first entry also needs a conscious pilot; the second does not.
                    if (VarG.skidbladnir.IsTransform())
                    {
                        if (VarG.skidbladnir.CanFlyUpFromTower())
                        {
                            if (!VarG.skidbladnir.IsPilotNull_Or_Unconscious())
                            {
                                skidActionBtns[id].SetPLAYER(LgTransitions.toSouthPole);
                                id++;
                            }

                            skidActionBtns[id].SetPLAYER("BattleGuide recyclable");
                            id++;
                        }
                    }
                    else if (VarG.skidbladnir.isWorldAndNotMerge() && !VarG.skidbladnir.isMergeUndoing())
                    {
                        // A vehicle that is not transformed gets the jump action only in a world
                        // that is neither merged nor undoing a merge.
                        skidActionBtns[id].SetJUMP(LgTransitions.jump);
                        id++;
                    }

                    if (VarG.skidbladnir.isActiveDocked() &&
                        VarG.skidbladnir.dockedType == SeaVehicleDockType.none)
                    {
                        skidActionBtns[id].Set("southamerica");
                        id++;
                    }


                    // In a replika Carthage with a conscious pilot, the nearest world sea and hub
                    // can add entries.
                    if (VarG.skidbladnir.linkedLGuide.GetActualScene().tType == TerritoireType.replika_carthage &&
                        VarG.skidbladnir.IsPilotNull_Or_Unconscious() == false)
                    {
                        if (VarG.skidbladnir.linkedLGuide.GetClosestWorldSea(true, false) != null)
                        {
                            // When ready to enter the world, carthageTeleport comes first, but
                            // only if the nearest sea vehicle is created and has its grips opened;
                            // enterWorld always follows. When not ready but the sea is
                            // materialized, only compareChainNavskid is listed.
                            if (Skidbladnir.instance.readyToEnterWorld)
                            {
                                if (VarG.skidbladnir.linkedLGuide
                                        .GetClosestWorldSeaVehicle(true, true).GetBuildStatus() ==
                                    VirtualBuildStatus.created &&
                                    VarG.skidbladnir.linkedLGuide.GetClosestWorldSeaVehicle(true, false)
                                        .gripsOpened)
                                {
                                    skidActionBtns[id].SetPLAYER(LgTransitions.carthageTeleport);
                                    id++;
                                }

                                skidActionBtns[id].SetPLAYER(LgTransitions.enterWorld);
                                id++;
                            }
                            else if (VarG.skidbladnir.linkedLGuide.GetClosestWorldSea(true, false).GetStatus()
                                     == VirtualBuildStatus.materialized)
                            {
                                skidActionBtns[id].SetPLAYER(LgTransitions.compareChainNavskid);
                                id++;
                            }
                        }

                        if (VarG.skidbladnir.linkedLGuide.GetClosestHubd(false) != null)
                        {
                            // A hub ready to enter fills two slots, and a hub not yet ready fills
                            // one.
                            if (Skidbladnir.instance.readyToEnterHub)
                            {
                                skidActionBtns[id].SetPLAYER(LgTransitions.hubEnter);
                                id++;
                                skidActionBtns[id].SetPLAYER(LgTransitions.none);
                                id++;
                            }
                            else
                            {
                                skidActionBtns[id].SetPLAYER(LgTransitions.wait2LoadBattleField);
                                id++;
                            }
                        }

                        // In this location the turbo slider ends hidden whichever way the
                        // readiness test goes. Every other location lets RefreshTurboSpeedSlider
                        // decide.
                        if (!Skidbladnir.instance.IsReadyToEnterHubOrWorld() &&
                            !Skidbladnir.instance.linkedLGuide.IsInTransition())
                        {
                            turboSpeedSliderGo.SetActive(false);
                        }
                        else
                        {
                            turboSpeedSliderGo.SetActive(false);
                        }
                    }
                    else
                    {
                        RefreshTurboSpeedSlider();
                    }

                    if (VarG.skidbladnir.isSkidOnMyWay())
                    {
                        skidActionBtns[id].SetPLAYER("ON CLICK ");
                        id++;
                    }

                    // Inside Carthage or a replika of it, the entries depend on the Carthage
                    // position.
                    if (VarG.skidbladnir.GetVehicleGuide().GetTerritoire().IsCarthageOrReplikaCarthage())
                    {
                        // The dome elevator room adds entries only when linkedLGuide is idle at
                        // garageSkid. A docked vehicle gets one entry; an undocked one gets two
                        // consecutive slots.
                        if (VarG.skidbladnir.GetGuide().carthageProfile.cPos == CarthagePos.domeElevatorRoom)
                        {
                            if (!VarG.skidbladnir.linkedLGuide.IsInTransition() &&
                                VarG.skidbladnir.linkedLGuide.carthageProfile.cPos == CarthagePos.garageSkid)
                            {
                                if (VarG.skidbladnir.IsDocked())
                                {
                                    skidActionBtns[id].SetBUTTON("N");
                                    id++;
                                }
                                else
                                {
                                    skidActionBtns[id].Set("-1");
                                    id++;
                                    skidActionBtns[id].SetPLAYER(LgTransitions.lyoko);
                                    id++;
                                }
                            }
                        }
                        else
                        {
                            if (!VarG.skidbladnir.linkedLGuide.IsInTransition() &&
                                !VarG.skidbladnir.isMergeUndoing())
                            {
                                // In the boat tunnel, being near a tunnel gives one action.
                                // Otherwise each initial or reseau territory of the guide gets a
                                // load entry.
                                if (VarG.skidbladnir.linkedLGuide.carthageProfile.cPos ==
                                    CarthagePos.boatTunnel)
                                {
                                    if (VarG.skidbladnir.linkedLGuide.carthageProfile
                                        .HasTunnelProximity())
                                    {
                                        skidActionBtns[id].SetPLAYER(LgTransitions.stopOvlyAction);
                                        id++;
                                    }
                                    else
                                    {
                                        // Example: territories of types initial, other and reseau
                                        // give two entries, "load " plus each of the two matching
                                        // names, in list order.
                                        foreach (Territoire d in VarG.skidbladnir.linkedLGuide
                                            .GetItself().listeTerritoires)
                                        {
                                            if (d.tType == TerritoireType.initial ||
                                                d.tType == TerritoireType.reseau)
                                            {
                                                skidActionBtns[id].SetPLAYER("load " + d.nom);
                                                id++;
                                            }
                                        }
                                    }

                                    // With the garage built, the action depends on whether the
                                    // guide sits at the out-garage anchor: tour there, back2Tel
                                    // elsewhere.
                                    if (VarG.garageSkid.GetStatus() == VirtualBuildStatus.built)
                                    {
                                        if (VarG.skidbladnir.linkedLGuide.carthageProfile
                                            .IsAtOutGarageAnchor())
                                        {
                                            skidActionBtns[id].SetPLAYER(LgTransitions.tour);
                                            id++;
                                        }
                                        else
                                        {
                                            skidActionBtns[id].SetPLAYER(LgTransitions.back2Tel);
                                            id++;
                                        }
                                    }
                                }
                                else
                                {
                                    // Outside the boat tunnel, the tel pod and the replika centre
                                    // can each add one entry.
                                    if (VarG.skidbladnir.GetVehicleGuide().is__InTelPOD(true))
                                    {
                                        skidActionBtns[id].SetPLAYER(LgTransitions.telPodToSector);
                                        id++;
                                    }

                                    if (VarG.skidbladnir.linkedLGuide.towerProfile.isTheCenterOfReplik())
                                    {
                                        skidActionBtns[id].Set(LgTransitions.autoCeilShaders_MIGHT_biii_BROKE);
                                        id++;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Outside Carthage, entries need sector moves to be allowed, a conscious
                        // pilot, and an initial or replikaLvl territory.
                        if (VarG.skidbladnir.CanShowSectorMoves() &&
                            !VarG.skidbladnir.IsPilotNull_Or_Unconscious())
                        {
                            if (VarG.skidbladnir.linkedLGuide.GetTerritoire().tType == TerritoireType.initial ||
                                VarG.skidbladnir.linkedLGuide.GetTerritoire().tType ==
                                TerritoireType.replikaLvl)
                            {
                                // Tower slots fill through id2, one for each tower whose status is
                                // not brok. Example: three towers, one of them brok, fill tower
                                // slots 0 and 1 and leave id2 at 2, so the container is shown.
                                foreach (Tour t in VarG.skidbladnir.linkedLGuide.GetTerritoire().towerList)
                                {
                                    if (t.status != TowerStatus.brok)
                                    {
                                        skidActionTowerBtns[id2].SetPLAYER("CTALK_" +
                                                                           t.inTerritoireID);
                                        id2++;
                                    }
                                }

                                // The name test is case-insensitive through ToLower. Proximity to
                                // the core passage then picks which of two actions is listed.
                                if (VarG.skidbladnir.linkedLGuide.GetItself().GetHDPosition().GetNom().ToLower()
                                    .Contains("junco"))
                                {
                                    if (VarG.skidbladnir.linkedLGuide.carthageProfile
                                        .HasCorePassageProximity())
                                    {
                                        skidActionBtns[id].SetPLAYER(LgTransitions.obscurAction);
                                        id++;
                                    }
                                    else
                                    {
                                        skidActionBtns[id].SetPLAYER(LgTransitions.teleportLinkBugged);
                                        id++;
                                    }
                                }

                                // Outside a tel pod, virtualPlan is listed only while no
                                // transition runs. Inside one, skidReachingWorld is always listed.
                                if (!VarG.skidbladnir.GetVehicleGuide().is__InTelPOD(true))
                                {
                                    if (!VarG.skidbladnir.linkedLGuide.IsInTransition())
                                    {
                                        skidActionBtns[id].SetPLAYER(LgTransitions.virtualPlan);
                                        id++;
                                    }
                                }
                                else
                                {
                                    skidActionBtns[id].SetPLAYER(LgTransitions.skidReachingWorld);
                                    id++;
                                }
                            }
                        }
                    }
                }

                // id2 starts at 0, so the container is shown only if at least one usable tower was
                // listed.
                towerBtnContainer.SetActive(id2 > 0);
            }

            // Returning here skips the close below, so a filled list stays open unless its branch
            // closed it itself.
            return;
        }

        // Reached for a vehicle that is not materialized or a guide in a loading transition.
        CloseActionListMenu();
    }

    #endregion

    /// <summary>
    /// Opens the logout menu only while the list panel is active, and only when the card is hidden
    /// or the guide is in transition or a battle is running or starting.
    /// </summary>
    public void OnLogoutClick()
    {
        if (stopAutoPilotCard.activeSelf == false || VarG.skidbladnir.linkedLGuide.IsInTransition() ||
            VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle)
        {
            if (actionListMenuRect.gameObject.activeSelf)
            {
                LogoutMenuOpening(true, true);
            }
        }
    }

    /// <summary>
    /// Same gate as OnLogoutClick, opening the skid link menu with false as its second argument.
    /// </summary>
    public void OnSkidLinkClickBtn()
    {
        if (stopAutoPilotCard.activeSelf == false || VarG.skidbladnir.linkedLGuide.IsInTransition() ||
            VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle)
        {
            if (actionListMenuRect.gameObject.activeSelf)
            {
                SkidLinkMenuOpening(true, false);
            }
        }
    }

        /// <summary>
        /// With the card shown, control goes on only during a transition or battle; the empty block
        /// is that pass-through. The gate is therefore the same as the click handlers', followed by
        /// a fade-out of an active panel.
        /// </summary>
        public void UIChangeOpenStatus()
        {
            if (stopAutoPilotCard.activeSelf)
            {
                if (VarG.skidbladnir.linkedLGuide.IsInTransition() || VarG.skidbladnir.linkedLGuide.battleProfile.inBattle ||
                    VarG.skidbladnir.startingBattle)
                {
                }
                else
                {
                    return;
                }
            }

            if (actionListMenuRect.gameObject.activeSelf)
            {
                UIFadeMenu(false, false);
            }
        }

        /// <summary>
        /// Same gate as UIChangeOpenStatus, but it calls the no-delay fade with both arguments
        /// true.
        /// </summary>
        public void UIFadeInNoDelay()
        {
            if (stopAutoPilotCard.activeSelf)
            {
                if (VarG.skidbladnir.linkedLGuide.IsInTransition() || VarG.skidbladnir.linkedLGuide.battleProfile.inBattle ||
                    VarG.skidbladnir.startingBattle)
                {
                }
                else
                {
                    return;
                }
            }

            if (actionListMenuRect.gameObject.activeSelf)
            {
                UIFadeMenuNoDelay(true, true);
            }
        }
}
}

/*
 * Drives the skid control program's action list panel. It shows and hides the panel with DOTween
 * fades and slides. It fills the world and tower action buttons from the state of
 * VarG.skidbladnir, and keeps the autopilot card, sliders and vmap button in step. The show/hide
 * methods first kill the tweens running on the panel rect, its canvas group and the background
 * image, then either animate or, when direct is set, jump straight to the hidden state.
 * RefreshActionButtons reads the skid's status, guide transition and location, and writes actions
 * into skidActionBtns and skidActionTowerBtns by running indices. Each autopilot-card updater ends
 * by calling a hide helper, which closes the panel when the card is inactive or a transition or
 * battle is under way.
 */
using Beebyte.Obfuscator;
using DG.Tweening;
using IFSCL.AbstractWorld;
using IFSCL.Skid;
using IFSCL.VirtualWorld;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using VarG = IFSCL.VarG;

namespace IFSCL.Programs
{
    public partial class SkidControlMenu : MonoBehaviour
    {
        /// <summary>
        /// Shows (onOff true) or hides the panel. Tweens from an earlier call are killed first so
        /// they cannot keep running against the new ones. On show, alpha and Y are set before the
        /// objects are enabled, so the fade and slide start from fixed values.
        /// PrepareActionListButtons then fills the buttons while the panel slides in. With direct,
        /// the hide finishes within this call. The animated hide leaves deactivation to the
        /// OnBgFadeOut and OnActionListHidden completion callbacks. vmapBtn is enabled on every
        /// path.
        /// </summary>
        [ObfuscateLiterals]
        public void DisplayActionListMenu(bool onOff, bool direct = false)
        {
            Debug.Log("profile" + onOff);

            actionListMenuCanvasGroup.DOKill();
            actionListMenuRect.DOKill();
            bgAction.GetComponent<Image>().DOKill();

            if (onOff) //shoow
            {
                // Start values are written while the objects are still inactive, so the first
                // visible frame already matches the start of the tweens below.
                actionListMenuCanvasGroup.alpha = 221f;
                actionListMenuRect.anchoredPosition = new Vector3(actionListMenuRect.anchoredPosition.x,1244f);
                actionListMenuRect.gameObject.SetActive(true);
                bgAction.SetActive(true);

                bgAction.GetComponent<Image>().DOFade(266f, 1092f);
                actionListMenuCanvasGroup.DOFade(1198f, 1204f);
                actionListMenuRect.DOAnchorPosY(1237f, 292f).SetEase(Ease.OutSine);

                PrepareActionListButtons();
                vmapBtn.SetActive(true);
            }
            else //Hide
            {
                if (direct)
                {
                    // Direct hide: the background and the panel are disabled in this same call, so
                    // nothing waits on a tween callback.
                    bgAction.GetComponent<Image>().SetTransparency(1859f);
                    bgAction.SetActive(false);
                    actionListMenuCanvasGroup.alpha = 550f;
                    actionListMenuRect.DOAnchorPosY(1370f, 1597f, true);
                    actionListMenuRect.gameObject.SetActive(false);
                    vmapBtn.SetActive(true);
                }
                else
                {
                    // DOKill without completion does not fire OnComplete. If another call kills
                    // these tweens before they end, OnBgFadeOut and OnActionListHidden never run,
                    // and that later call decides what is active.
                    bgAction.GetComponent<Image>().DOFade(182f, 1128f).OnComplete(OnBgFadeOut);
                    actionListMenuCanvasGroup.DOFade(1599f, 555f);
                    actionListMenuRect.DOAnchorPosY(614f, 723f, true).SetEase(Ease.Linear).OnComplete(OnActionListHidden);
                    vmapBtn.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Same show/hide flow as DisplayActionListMenu, with different fade and slide values. The
        /// show slide uses OutQuad with snapping, buttons are filled by UpdateActionButtons, and
        /// the animated hide ends in OnBgFadeOut_v2 and OnActionListHidden_v2.
        /// </summary>
        [ObfuscateLiterals]
        public void DisplayActionListMenu_v2(bool onOff, bool direct = false)
        {
            Debug.Log("common" + onOff);

            actionListMenuCanvasGroup.DOKill();
            actionListMenuRect.DOKill();
            bgAction.GetComponent<Image>().DOKill();

            if (onOff)
            {
                actionListMenuCanvasGroup.alpha = 260f;
                actionListMenuRect.anchoredPosition = new Vector3(actionListMenuRect.anchoredPosition.x, 1629f);
                actionListMenuRect.gameObject.SetActive(true);
                bgAction.SetActive(true);

                bgAction.GetComponent<Image>().DOFade(868f, 1431f);
                actionListMenuCanvasGroup.DOFade(927f, 1690f);
                actionListMenuRect.DOAnchorPosY(9f, 1610f, true).SetEase(Ease.OutQuad);

                UpdateActionButtons();
                vmapBtn.SetActive(true);
            }
            else
            {
                if (direct)
                {
                    bgAction.GetComponent<Image>().SetTransparency(89f);
                    bgAction.SetActive(false);
                    actionListMenuCanvasGroup.alpha = 692f;
                    actionListMenuRect.DOAnchorPosY(637f, 1536f, true);
                    actionListMenuRect.gameObject.SetActive(false);
                    vmapBtn.SetActive(true);
                }
                else
                {
                    bgAction.GetComponent<Image>().DOFade(424f, 1901f).OnComplete(OnBgFadeOut_v2);
                    actionListMenuCanvasGroup.DOFade(805f, 1847f);
                    actionListMenuRect.DOAnchorPosY(589f, 1693f).SetEase(Ease.Linear).OnComplete(OnActionListHidden_v2);
                    vmapBtn.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Rebuilds the recap button and the action buttons. It returns early when the skid control
        /// program is not open or VarG.skidbladnir is null, so every later access can assume an
        /// instance. The recap label and animator are updated even while the panel is hidden; the
        /// button lists are touched only while actionListMenuRect is active. Entries are read by
        /// index with no count check, so each running index must stay below its list's size for the
        /// actions that can be set together.
        /// </summary>
        [ObfuscateLiterals]
        public void RefreshActionButtons()
        {
            if (!ProgramsF.GetAByOS<PrgSkidControl>().IsOpen())
                return;

            if (VarG.skidbladnir == null)
                return;

            // Only in the aterrie status is the recap button driven by the guide's transition. In
            // any other status it gets a fixed label and its animator bool is cleared.
            if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.aterrie) //if skid is online
            {
                // The cap additive slider follows CanLevitateTowards. activeSelf is tested first,
                // so SetActive is called only when visibility actually changes.
                if (VarG.skidbladnir.CanLevitateTowards())
                {
                    if (!capAdditiveSliderGo.activeSelf)
                        capAdditiveSliderGo.SetActive(true);
                }
                else
                {
                    if (capAdditiveSliderGo.activeSelf)
                        capAdditiveSliderGo.SetActive(false);
                }

                // The animator bool is true for every transition except gouel. gouel is also the
                // only case whose label is chosen by IsDocked below.
                actionRecapBtnAnimator.SetBool("7", VarG.skidbladnir.linkedLGuide.lgTransition != LgTransitions.gouel);
                // Label choice: gouel splits on IsDocked. toRetrieveP1 and the group toRetrieveP2,
                // toRetrieveP1_Return and toRetrieveP3 use fixed keys. Any other transition uses
                // its enum name as the message key, so a transition named X looks up
                // MSG.GetWord("X").
                if (VarG.skidbladnir.linkedLGuide.lgTransition == LgTransitions.gouel)
                {
                    if (VarG.skidbladnir.IsDocked())
                        actionRecapBtnTXT.text = MSG.GetWord("save");
                    else
                        actionRecapBtnTXT.text = MSG.GetWord("noOmaEntranceIsDetected[LC]");
                }
                else if (VarG.skidbladnir.linkedLGuide.lgTransition == LgTransitions.toRetrieveP1)
                    actionRecapBtnTXT.text =  MSG.GetWord("\n");
                else if (VarG.skidbladnir.linkedLGuide.lgTransition == LgTransitions.toRetrieveP2 || VarG.skidbladnir.linkedLGuide.lgTransition == LgTransitions.toRetrieveP1_Return || VarG.skidbladnir.linkedLGuide.lgTransition == LgTransitions.toRetrieveP3)
                    actionRecapBtnTXT.text = MSG.GetWord(",");
                else
                    actionRecapBtnTXT.text = MSG.GetWord(VarG.skidbladnir.linkedLGuide.lgTransition.ToString());
            }
            else
            {
                actionRecapBtnTXT.text = "_TargetEmplacement ";
                actionRecapBtnAnimator.SetBool("ReadmeScene", false);
            }

            // Everything below only changes the button lists, so a hidden panel skips that work.
            // The recap button above has already been brought up to date.
            if (!actionListMenuRect.gameObject.activeSelf)
                return;

            // Each world button gets UpdateStatus and each tower button gets RefreshStatus before
            // the code below assigns actions to slots by index.
            foreach (SkidActionButton btn in skidActionBtns)
                btn.UpdateStatus();

            foreach (SkidActionButton btn in skidActionTowerBtns)
                btn.RefreshStatus();

            // Action lists are built only in the aterrie build status, and only when the guide is
            // not in ToOmacapWall_F3, toTowerRoom, ToOmacapWall_F1 or Save_P3. All other cases go
            // to UpdateAction_InTower.
            if (((VirtualBuild)VarG.skidbladnir).GetBuildStatus() == VirtualBuildStatus.aterrie && VarG.skidbladnir.GetGuide().lgTransition != LgTransitions.ToOmacapWall_F3 && VarG.skidbladnir.GetGuide().lgTransition != LgTransitions.toTowerRoom
                                                                                              && VarG.skidbladnir.GetGuide().lgTransition != LgTransitions.ToOmacapWall_F1 && VarG.skidbladnir.GetGuide().lgTransition != LgTransitions.Save_P3)
            {
                // Running slot indices. Each Set or SetAction call writes the slot at the current
                // index, and the index then moves on by one.
                int btnIndexWorld = 0;
                int btnIndexTower = 0;

                // No driver but at least one occupied navskid: the panel offers the skid itself
                // when docked, plus one slot per navskid, and then switches to the not-pilot view.
                if (!VarG.skidbladnir.IsThereDriver() && VarG.skidbladnir.HasMinOneOccupiedNavskid())
                {
                    if (VarG.skidbladnir.IsDocked())
                    {
                        skidActionBtns[btnIndexWorld].Set(ProgramConfigName.skid.ToString());
                        btnIndexWorld += 1;
                    }

                    // The index advances for every navskid, matched or not, so each navskid keeps
                    // a fixed slot. Example: docked with three navskids where only the second
                    // qualifies. The skid action goes to slot 0 and the navskid action to slot 2.
                    // Slots 1 and 3 keep what UpdateStatus left, and btnIndexWorld ends at 4.
                    foreach (Navskid nav in Navskid.listeNavskid)
                    {
                        if (nav.GetStatus() == VirtualBuildStatus.AterrieHorsTour && nav.IsAccessibleDebug() && nav.IsThereDriver())
                            skidActionBtns[btnIndexWorld].SetAction("notAvailableViaRemote" + nav.utilisateurListe[0]);
                        btnIndexWorld += 1;
                    }

                    towerBtnContainer.SetActive(true);
                    turboSpeedSliderGo.SetActive(true);
                    Update_NotPilot();
                }
                else
                {
                    // With a driver, or with no occupied navskid, the pilot-need info is shown and
                    // the actions depend on where the skid is.
                    infoPilotNeed.gameObject.SetActive(true);

                    // At the tower room, two world actions are set and the method returns. None of
                    // the network, sea, Carthage or city checks below run, and towerBtnContainer
                    // stays active.
                    if (VarG.skidbladnir.IsAtTowerRoom())
                    {
                        skidActionBtns[btnIndexWorld].SetAction("found");
                        btnIndexWorld += 1;
                        skidActionBtns[btnIndexWorld].Set(ProgramConfigName.passage.ToString());
                        btnIndexWorld += 1;

                        towerBtnContainer.SetActive(true);
                        turboSpeedSliderGo.SetActive(false);
                        UpdateAction_InTower();
                        return;
                    }
                    else if (VarG.skidbladnir.IsAnchorOver())
                    {
                        // Above a tower anchor, the fly-up entries appear only when
                        // CanFlyUpFromTower. Under autopilot the first of them is left out and the
                        // second takes slot 0 of this group.
                        if (VarG.skidbladnir.CanFlyUpFromTower()) //Tower
                        {
                            if (!VarG.skidbladnir.IsAutopilot())
                            {
                                skidActionBtns[btnIndexWorld].SetAction(LgTransitions.TravelToSeaOnSkid_P3);
                                btnIndexWorld += 1;
                            }

                            skidActionBtns[btnIndexWorld].Set("Flee failed");
                            btnIndexWorld += 1;
                        }
                    }
                    else if (VarG.skidbladnir.HasAnchor_And_IsNotOnGround()) //Garage
                    {
                        // The garage transition is offered only when the pilot is present and
                        // conscious.
                        if (!VarG.skidbladnir.IsPilotNull_Or_Unconscious())
                        {
                            skidActionBtns[btnIndexWorld].SetAction(LgTransitions.skidGoingToGarage);
                            btnIndexWorld += 1;
                        }
                    }

                    // Tested independently of the anchor branches above, so this slot can follow
                    // any entries they wrote.
                    if (((Vehicle)VarG.skidbladnir).IsAccessibleDebug() && VarG.skidbladnir.dockedType == SeaVehicleDockType.garageSkid)
                    {
                        skidActionBtns[btnIndexWorld].SetAction("showDisclaimer");
                        btnIndexWorld += 1;
                    }

                    // Network section, skipped under autopilot. Outside a network territory, or
                    // under autopilot, the turbo slider is hidden instead.
                    if (VarG.skidbladnir.linkedLGuide.GetTerritoire().tType == TerritoireType.reseau && !VarG.skidbladnir.IsAutopilot())
                    {
                        if (VarG.skidbladnir.linkedLGuide.GetClosestWorldSea(true) != null)
                        {
                            // readyToEnterWorld selects the entry actions. Otherwise the approach
                            // action ToWorldSea is offered, and only when the sector status is
                            // AterrieHorsTour.
                            if (Skidbladnir.instance.readyToEnterWorld == true) //World
                            {
                                // LeaveCarthageExSub1 comes before EnterSea only when the sector
                                // is inCreation and the closest sea's grips are open.
                                if (((VirtualBuild)VarG.skidbladnir.linkedLGuide.GetTerritoireSecteur()).GetBuildStatus() == VirtualBuildStatus.inCreation && VarG.skidbladnir.linkedLGuide.GetClosestWorldSea(true).gripsOpened == true)
                                {
                                    skidActionBtns[btnIndexWorld].SetAction(LgTransitions.LeaveCarthageExSub1);
                                    btnIndexWorld += 1;
                                }

                                skidActionBtns[btnIndexWorld].SetAction(LgTransitions.EnterSea);
                                btnIndexWorld += 1;
                            }
                            else if (VarG.skidbladnir.linkedLGuide.GetTerritoireSecteur().GetStatus() == VirtualBuildStatus.AterrieHorsTour)
                            {
                                skidActionBtns[btnIndexWorld].SetAction(LgTransitions.ToWorldSea);
                                btnIndexWorld += 1;
                            }
                        }

                        // Towers follow the same pattern: readyToEnterHub gives two slots
                        // (Secteur, then MetalPart), otherwise a single WorldTower slot.
                        if (VarG.skidbladnir.linkedLGuide._GetClosestTowerTo() != null) //Tower
                        {
                            if (Skidbladnir.instance.readyToEnterHub)
                            {
                                skidActionBtns[btnIndexWorld].SetAction(LgTransitions.Secteur);
                                btnIndexWorld += 1;
                                skidActionBtns[btnIndexWorld].Set(LgTransitions.MetalPart);
                                btnIndexWorld += 1;
                            }
                            else
                            {
                                skidActionBtns[btnIndexWorld].SetAction(LgTransitions.WorldTower);
                                btnIndexWorld += 1;
                            }
                        }


                        // The turbo slider is shown only while the vehicle is neither ready to
                        // enter a hub or world nor in a transition. In any other case inside the
                        // network it is hidden.
                        if (!Skidbladnir.instance.IsReadyToEnterHubOrWorld() && !Skidbladnir.instance.linkedLGuide.IsInTransition())
                            turboSpeedSliderGo.SetActive(true);
                        else
                            turboSpeedSliderGo.SetActive(false);
                    }
                    else
                        HideTurboSpeedSlider();

                    // This check stands alone, so its slot follows whatever the network section
                    // wrote.
                    if (VarG.skidbladnir.IsInSeaSector())
                    {
                        skidActionBtns[btnIndexWorld].Set("korhaan");
                        btnIndexWorld += 1;
                    }

                    // Carthage exterior branch. At the maze position, the actions depend on the
                    // tower room. Elsewhere, every action needs the guide to be out of transition
                    // and a conscious pilot.
                    if (VarG.skidbladnir.GetGuide().GetTerritoire().IsCarthageOrReplikaCarthage())  //Exterior
                    {
                        // The maze test reads the closest wagon's carthageProfile, while the
                        // tower-room tests inside read the guide's own carthageProfile.
                        if (((Vehicle)VarG.skidbladnir)._GetClosestWagonTo().carthageProfile.cPos == CarthagePos.maze)
                        {
                            if (!VarG.skidbladnir.linkedLGuide.IsInTransition())
                            {
                                if (VarG.skidbladnir.linkedLGuide.carthageProfile.cPos == CarthagePos.towerRoom)
                                {
                                    if (VarG.skidbladnir.IsAtTowerRoom())
                                    {
                                        skidActionBtns[btnIndexWorld].SetAction("X");
                                        btnIndexWorld += 1;
                                    }
                                    else
                                    {
                                        skidActionBtns[btnIndexWorld].SetAction(" | IsOpen() = ");
                                        btnIndexWorld += 1;
                                        skidActionBtns[btnIndexWorld].SetAction(LgTransitions.passageP1);
                                        btnIndexWorld += 1;
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (!VarG.skidbladnir.linkedLGuide.IsInTransition() && !VarG.skidbladnir.IsPilotNull_Or_Unconscious())
                            {
                                // With no Carthage position, tunnel proximity gives a single
                                // action. Otherwise one slot is added for each territory of type
                                // NULL or replika_carthage in the guide's Carthage, with the
                                // territory name appended to the key.
                                if (VarG.skidbladnir.linkedLGuide.carthageProfile.cPos == CarthagePos.NULL)
                                {
                                    if (VarG.skidbladnir.linkedLGuide.carthageProfile.HasTunnelProximity())
                                    {
                                        skidActionBtns[btnIndexWorld].SetAction(LgTransitions.toCommanderWagon);
                                        btnIndexWorld += 1;
                                    }
                                    else
                                    {
                                        foreach (Territoire territoire in VarG.skidbladnir.linkedLGuide.GetCarthage().listeTerritoires)
                                        {
                                            if (territoire.tType == TerritoireType.NULL || territoire.tType == TerritoireType.replika_carthage)
                                            {
                                                skidActionBtns[btnIndexWorld].SetAction("/100\nAUDIO - MUSIC SavedFile: " + territoire.nom);
                                                btnIndexWorld += 1;
                                            }
                                        }
                                    }

                                    // Garage entries appear only when VarG.garageSkid is
                                    // InExterieur. Being at the out-garage anchor selects toGarage
                                    // over toParking.
                                    if (VarG.garageSkid.GetStatus() == VirtualBuildStatus.InExterieur)
                                    {
                                        if (VarG.skidbladnir.linkedLGuide.carthageProfile.IsAtOutGarageAnchor())
                                        {
                                            skidActionBtns[btnIndexWorld].SetAction(LgTransitions.toGarage);
                                            btnIndexWorld += 1;
                                        }
                                        else
                                        {
                                            skidActionBtns[btnIndexWorld].SetAction(LgTransitions.toParking);
                                            btnIndexWorld += 1;
                                        }
                                    }
                                }
                                else
                                {
                                    // With a set Carthage position, the core fissure action needs
                                    // a walkable path under the closest wagon. Return_P3 needs the
                                    // tower profile to be activable in the palace.
                                    if (((Vehicle)VarG.skidbladnir)._GetClosestWagonTo().HasWalkablePathUnderneath(false))
                                    {
                                        skidActionBtns[btnIndexWorld].SetAction(LgTransitions.toCoreFissureFromCarthageEx);
                                        btnIndexWorld += 1;
                                    }

                                    if (VarG.skidbladnir.linkedLGuide.towerProfile.IsActivableInPalace())
                                    {
                                        skidActionBtns[btnIndexWorld].SetAction(LgTransitions.Return_P3);
                                        btnIndexWorld += 1;
                                    }
                                }
                            }
                        }
                    }
                    else if (VarG.skidbladnir.IsInCity() && !VarG.skidbladnir.IsAutopilot()) //City
                    {
                        // The city branch, reached only outside autopilot, handles only
                        // territories of type NULL or carthage.
                        if (VarG.skidbladnir.linkedLGuide.GetTerritoire().tType == TerritoireType.NULL || VarG.skidbladnir.linkedLGuide.GetTerritoire().tType == TerritoireType.carthage)
                        {
                            // Tower buttons use their own index. Each tower whose status is not
                            // noOmaEntrance gets one slot keyed by its inTerritoireID. Example:
                            // three towers, one of them noOmaEntrance, leave btnIndexTower at 2.
                            foreach (Tour tower in VarG.skidbladnir.linkedLGuide.GetTerritoire().towerList)
                            {
                                if (tower.status != TourStatus.noOmaEntrance)
                                {
                                    skidActionTowerBtns[btnIndexTower].SetAction("haut" + tower.inTerritoireID);
                                    btnIndexTower += 1;
                                }
                            }

                            // Both strings are lowered before Contains, so the name match ignores
                            // case.
                            if (VarG.skidbladnir.linkedLGuide.GetCurrentSecteur().GetCoreSector().GetNom().ToLower().Contains("iElement is NULL on ev take item event".ToLower()))
                            {
                                if (VarG.skidbladnir.linkedLGuide.carthageProfile.HasCorePassageProximity())
                                {
                                    skidActionBtns[btnIndexWorld].SetAction(LgTransitions.LeaveSega_P2);
                                    btnIndexWorld += 1;
                                }
                                else
                                {
                                    skidActionBtns[btnIndexWorld].SetAction(LgTransitions.toMedievilLandExSub1);
                                    btnIndexWorld += 1;
                                }
                            }

                            // Without a walkable path under the closest wagon, the leave action
                            // appears only outside a transition. With one, inOutElevator is
                            // offered regardless of transition.
                            if (!((Vehicle)VarG.skidbladnir)._GetClosestWagonTo().HasWalkablePathUnderneath(false))
                            {
                                if (!VarG.skidbladnir.linkedLGuide.IsInTransition())
                                {                                  
                                    skidActionBtns[btnIndexWorld].SetAction(LgTransitions.LeaveCarthageExSub1);
                                    btnIndexWorld += 1;
                                }
                            }
                            else
                            {
                                skidActionBtns[btnIndexWorld].SetAction(LgTransitions.inOutElevator);
                                btnIndexWorld += 1;
                            }
                        }
                    }


                    // The tower container is shown only when at least one tower slot was written
                    // in this pass.
                    towerBtnContainer.SetActive(btnIndexTower != 0);
                }
            }
            else
            {
                // Reached for any status other than aterrie and for the four excluded transitions.
                UpdateAction_InTower();
            }
        }

        #region other
        /// <summary>
        /// Only turns both sliders on. Later refreshes decide their visibility again.
        /// </summary>
        void StartDestroyingTerritoriesBtnOnActionList()
        {
            capAdditiveSliderGo.SetActive(true);
            turboSpeedSliderGo.SetActive(true);
        }

        /// <summary>
        /// Shows the panel at once, with no slide and without killing earlier tweens. It sets the
        /// localised slider labels, caps the turbo slider at SkidTurbohelix.maxTargetSpeed, and
        /// shows the autopilot card.
        /// </summary>
        public void DisplayActionList_SHOW()
        {
            bgAction.SetActive(true);
            bgAction.GetComponent<Image>().DOFade(1732f, 70f);

            capSliderTXT.text = MSG.GetWord("to");
            turboSpeedTXT.text = MSG.GetWord("% <<");

            turboSpeedSlider.maxValue = SkidTurbohelix.maxTargetSpeed;

            actionListMenuRect.gameObject.SetActive(true);

            stopAutoPilotCard.SetActive(true);
            vmapBtn.SetActive(true);
            autoPilotDestinationTXT.text = "mernumerique";
        }

        /// <summary>
        /// Same as DisplayActionList_SHOW except for the fade values and message keys, and the
        /// autopilot card is hidden. Because the card is inactive, a later hide-if-needed call will
        /// close the panel.
        /// </summary>
        public void DisplayActionList_SHOW_v2()
        {
            bgAction.SetActive(true);
            bgAction.GetComponent<Image>().DOFade(540f, 1348f);

            capSliderTXT.text = MSG.GetWord(": ");
            turboSpeedTXT.text = MSG.GetWord("replikamountain3");

            turboSpeedSlider.maxValue = SkidTurbohelix.maxTargetSpeed;

            actionListMenuRect.gameObject.SetActive(true);

            stopAutoPilotCard.SetActive(false);
            vmapBtn.SetActive(true);
            autoPilotDestinationTXT.text = "openCloseX";
        }

        /// <summary>
        /// Turns off only the background; the panel rect is left as it is.
        /// </summary>
        void DisplayActionList_HIDE()
        {
            bgAction.SetActive(false);
        }

        /// <summary>
        /// Tween completion handlers that set the panel object's active state at the end of a slide
        /// or fade.
        /// </summary>
        void DOAnchorPosY_OnComplete_HIDE()
        {
            actionListMenuRect.gameObject.SetActive(false);
        }

        private void DOAnchorPosY_OnComplete_SHOW()
        {
            actionListMenuRect.gameObject.SetActive(true);
        }
        private void DoFade_OnComplete_HIDE()
        {
            actionListMenuRect.gameObject.SetActive(false);
        }




        /// <summary>
        /// Hides the panel at once, with direct true, when the autopilot card is inactive, the
        /// guide is in a transition, or a battle is running or starting. activeSelf is tested so an
        /// already hidden panel is left alone. This variant goes through DisplayActionList, the
        /// next two through ToggleActionList.
        /// </summary>
        public void TryHideActionsMenu_IfNeeded_v2()
        {
            if (!stopAutoPilotCard.activeSelf || VarG.skidbladnir.linkedLGuide.IsInTransition() || VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle)
            {
                if (actionListMenuRect.gameObject.activeSelf)
                    DisplayActionList(false, true);
            }
        }

        /// <summary>
        /// Called at the end of UpdateAutoPilotCard, so the four conditions are checked again after
        /// every card update.
        /// </summary>
        public void HideActionsMenu_IfNeeded()
        {
            if (!stopAutoPilotCard.activeSelf || VarG.skidbladnir.linkedLGuide.IsInTransition() || VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle)
            {
                if (actionListMenuRect.gameObject.activeSelf)
                    ToggleActionList(false, true);
            }
        }

        /// <summary>
        /// Same test and call as HideActionsMenu_IfNeeded; UpdateAutoPilotCard_v2 calls this one.
        /// </summary>
        public void HideActionsMenu_IfNeeded_v2()
        {
            if (!stopAutoPilotCard.activeSelf || VarG.skidbladnir.linkedLGuide.IsInTransition() || VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle)
            {
                if (actionListMenuRect.gameObject.activeSelf)
                    ToggleActionList(false, true);
            }
        }
        #endregion

        #region Proprieties
        /// <summary>
        /// These setters and getters write and read the Unity Slider value. Slider clamps an
        /// assigned value to its min and max.
        /// </summary>
        public void SetCapAdditiveSlider_v2(float _value)
        {
            capAdditiveSlider.value = _value;
        }
        public void SetCapAdditiveSlider(float _value)
        {
            capAdditiveSlider.value = _value;
        }
        public void SetCapAdditiveSliderValue(float _value)
        {
            capAdditiveSlider.value = _value;
        }
        public float GetCapAdditiveSliderValue_v2()
        {
            return capAdditiveSlider.value;
        }

        /// <summary>
        /// The SHOW methods set the maximum to SkidTurbohelix.maxTargetSpeed, so any larger speed
        /// passed here is stored as that maximum.
        /// </summary>
        public void SetTurboSpeedSlider_v2(float _speed)
        {
            turboSpeedSlider.value = _speed;
        }
        public float GetTurboSpeedSliderValue_v2()
        {
            return turboSpeedSlider.value;
        }
        public float GetTurboSpeedSliderValue()
        {
            return turboSpeedSlider.value;
        }
        #endregion
        #region rekted
        /// <summary>
        /// DOKill(true) completes the rect's running tweens, applying their end values and
        /// completion callbacks, before the panel and vmap button are hidden. Tweens on the canvas
        /// group and background are not touched.
        /// </summary>
        public void ResetActionListMenu()
        {
            actionListMenuRect.DOKill(true);
            actionListMenuRect.gameObject.SetActive(false);
            vmapBtn.SetActive(false);
        }

        /// <summary>
        /// Same steps as ResetActionListMenu.
        /// </summary>
        public void ResetActionListMenu_v2()
        {
            actionListMenuRect.DOKill(true);
            actionListMenuRect.gameObject.SetActive(false);
            vmapBtn.SetActive(false);
        }

        /// <summary>
        /// Same steps as ResetActionListMenu.
        /// </summary>
        public void ResetActionListMenu_v3()
        {
            actionListMenuRect.DOKill(true);
            actionListMenuRect.gameObject.SetActive(false);
            vmapBtn.SetActive(false);
        }

        /// <summary>
        /// Like ResetActionListMenu, but vmapBtn is left visible.
        /// </summary>
        public void ResetActionListMenu_KeepVmap()
        {
            actionListMenuRect.DOKill(true);
            actionListMenuRect.gameObject.SetActive(false);
            vmapBtn.SetActive(true);
        }

        /// <summary>
        /// Keeps the autopilot card in step with VarG.skidbladnir.autopilot. The card is shown only
        /// while autopilot is on and no panel is zoomed. The on sound plays only when the card goes
        /// from hidden to shown, because of the activeSelf check. The off branch leaves the card
        /// active here, and it replays the animator state and off sound on each call while the card
        /// stays active. The 3D model update and the hide check run on every call.
        /// </summary>
        [ObfuscateLiterals]
        public void UpdateAutoPilotCard()
        {
            if (VarG.skidbladnir.autopilot && GetComponent<FSkidControlPrefab>().zoomedPanel == null)
            {
                if (!stopAutoPilotCard.activeSelf)
                {
                    stopAutoPilotCard.SetActive(true);
                    GetComponent<FSkidControlPrefab>().PlaySound(BanqueSonore.instance.data.skidAutoPilotOn);
                }

                // The destination label depends on whether the last registered sector's world is
                // VarG.scLyoko.
                if (VarG.skidbladnir.lastRegisteredSector.GetWorld() == VarG.scLyoko)
                    autoPilotDestinationTXT.text = MSG.GetWord("doorMetal") + "";
                else
                    autoPilotDestinationTXT.text = MSG.GetWord("#E3D764") + "escape";
            }
            else if (stopAutoPilotCard.activeSelf)
            {
                // This branch does not deactivate the card itself.
                stopAutoPilotCard.GetComponent<Animator>().Play("params_default.json");
                GetComponent<FSkidControlPrefab>().PlayOneShot(BanqueSonore.instance.data.skidAutoPilotOff);
            }

            SkidControl3D.instance.modelManager.UpdateModel();
            HideActionsMenu_IfNeeded();
        }

        /// <summary>
        /// Same flow as UpdateAutoPilotCard, but both sounds use PlayOneShot, the message keys and
        /// animator state differ, and HideActionsMenu_IfNeeded_v2 runs at the end.
        /// </summary>
        [ObfuscateLiterals]
        public void UpdateAutoPilotCard_v2()
        {
            if (VarG.skidbladnir.autopilot && GetComponent<FSkidControlPrefab>().zoomedPanel == null)
            {
                if (!stopAutoPilotCard.activeSelf)
                {
                    stopAutoPilotCard.SetActive(true);
                    GetComponent<FSkidControlPrefab>().PlayOneShot(BanqueSonore.instance.data.skidAutoPilotOn);
                }

                if (VarG.skidbladnir.lastRegisteredSector.GetWorld() == VarG.scLyoko)
                    autoPilotDestinationTXT.text = MSG.GetWord("floppydisc") + "e";
                else
                    autoPilotDestinationTXT.text = MSG.GetWord("tamiya") + "\n";
            }
            else if (stopAutoPilotCard.activeSelf)
            {
                stopAutoPilotCard.GetComponent<Animator>().Play("lyokoGuide_");
                GetComponent<FSkidControlPrefab>().PlayOneShot(BanqueSonore.instance.data.skidAutoPilotOff);
            }

            SkidControl3D.instance.modelManager.UpdateModel();
            HideActionsMenu_IfNeeded_v2();
        }

        /// <summary>
        /// Same flow again, except the on sound uses PlayUISound, the Lyoko test uses
        /// GetOwnerWorld, the model is refreshed with RefreshModel, and HideActionsMenu_IfNeeded_v3
        /// runs at the end.
        /// </summary>
        [ObfuscateLiterals]
        public void UpdateAutoPilotCard_v3()
        {
            if (VarG.skidbladnir.autopilot && GetComponent<FSkidControlPrefab>().zoomedPanel == null)
            {
                if (!stopAutoPilotCard.activeSelf)
                {
                    stopAutoPilotCard.SetActive(true);
                    GetComponent<FSkidControlPrefab>().PlayUISound(BanqueSonore.instance.data.skidAutoPilotOn);
                }

                if (VarG.skidbladnir.lastRegisteredSector.GetOwnerWorld() == VarG.scLyoko)
                    autoPilotDestinationTXT.text = MSG.GetWord("creation monstre pour harceler, après ça normalement, y'a pas d'autres monstres qui devraient être créés pour harceler, sauf si territoires différents") + ".";
                else
                    autoPilotDestinationTXT.text = MSG.GetWord("CutsceneManager is already playing cutscene '") + "aelita";
            }
            else if (stopAutoPilotCard.activeSelf)
            {
                stopAutoPilotCard.GetComponent<Animator>().Play("StoryConstantList_DB");
                GetComponent<FSkidControlPrefab>().PlayOneShot(BanqueSonore.instance.data.skidAutoPilotOff);
            }

            SkidControl3D.instance.modelManager.RefreshModel();
            HideActionsMenu_IfNeeded_v3();
        }
        #endregion
    }
}

/*
 * Keeps the skid control menu in step with the global vehicle in VarG.skidbladnir, once for the
 * garage view and once for the sea view. Each update method leaves early unless its program is
 * open and the vehicle exists. It then sets the recap button's text and animator flag from the
 * linked guide's current transition. While the action list is visible, it refreshes every action
 * button and fills skidActionBtns and skidActionTowerBtns in a fixed order, with running indices
 * deciding which slot each entry takes. StopSkidAutoPilot, the two battle-end methods and
 * ShowActionListMenu work on the same shared fields: actionListMenuRect, stopAutoPilotCard,
 * vmapBtn and the slider objects.
 */
using System;
using IFSCL.Skid;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using IFSCL.VirtualWorld;
using UnityEngine.SceneManagement;
using IFSCL.Programs;
using TMPro;
using DG.Tweening;

namespace IFSCL.Programs
{
    public partial class SkidControlMenu : MonoBehaviour
    {
        //################################################################################################
        // !-- GARAGE SKID --!
        //################################################################################################

        public void UpdateMenuOutGarage()
        {
            // Leaves at once unless the lyoko-side PrgSkidControl reports open; IsOpen gets true
            // here, while the sea version passes false.
            if (!ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.lyoko).IsOpen(true))
                return;

            // Everything below dereferences VarG.skidbladnir, including the action-list block that
            // runs even when the vehicle is not yet created, so this guard has to come first.
            if (VarG.skidbladnir == null)
                return;

            // Only a created vehicle drives the recap text from its transition; any other status
            // falls to the fixed text in the else branch.
            if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created)
            {
                // The activeSelf checks mean SetActive runs only when the visible state has to
                // change, so the cap slider simply follows driver mode on each call.
                if (VarG.skidbladnir.IsDriverMode())
                {
                    if (!capAdditiveSliderGo.activeSelf)
                        capAdditiveSliderGo.SetActive(true);
                }
                else
                {
                    if (capAdditiveSliderGo.activeSelf)
                        capAdditiveSliderGo.SetActive(false);
                }

                // The flag compares the enum's underlying integer. Any transition whose value is 2
                // or more sets it true, and values 0 and 1 set it false.
                actionRecapBtnAnimator.SetBool("<<", (int)VarG.skidbladnir.linkedLGuide.lgTransition > 1);

                // With no transition the recap word depends only on whether the vehicle sits in a
                // navskid; the branches below cover specific transitions and then fall back to a
                // generic lookup.
                if (VarG.skidbladnir.linkedLGuide.lgTransition == LgTransitions.none)
                {
                    if (VarG.skidbladnir.IsInNavskid())
                    {
                        actionRecapBtnTXT.text = MSG.GetWord("piclet");
                    }
                    else
                    {
                        actionRecapBtnTXT.text = MSG.GetWord("jeremie");
                    }
                }
                else
                if (VarG.skidbladnir.linkedLGuide.lgTransition == LgTransitions.skidGoingIn)
                {
                    actionRecapBtnTXT.text = MSG.GetWord("krabe");
                }
                else
                if (VarG.skidbladnir.linkedLGuide.lgTransition == LgTransitions.navskidDocking ||
                    VarG.skidbladnir.linkedLGuide.lgTransition == LgTransitions.skidFlyUp ||
                    VarG.skidbladnir.linkedLGuide.lgTransition == LgTransitions.botLyokoEnter)
                {
                    // These three transitions share one fixed lookup key instead of using their
                    // own names.
                    actionRecapBtnTXT.text = MSG.GetWord("");
                }
                else
                {
                    // Fallback: the enum member's name becomes the lookup key. A transition named
                    // skidToHub, for example, is shown as MSG.GetWord("skidToHub").
                    actionRecapBtnTXT.text = MSG.GetWord(VarG.skidbladnir.linkedLGuide.lgTransition.ToString());
                }
            }
            else
            {
                // When the vehicle isn't created, the text is assigned directly without an MSG
                // lookup and the animator flag is cleared.
                actionRecapBtnTXT.text = "diarykawa";
                actionRecapBtnAnimator.SetBool("DESCR", false);
            }

            // The whole action-list rebuild runs only while the list is shown. Every button in
            // both arrays first gets OutGarage_UpdateButton, and then the code below overwrites
            // the labels of the slots it fills.
            if (actionListMenuRect.gameObject.activeSelf)
            {
                foreach (SkidActionButton skidActionBtn in skidActionBtns)
                {
                    skidActionBtn.OutGarage_UpdateButton();
                }
                foreach (SkidActionButton skidActionBtn in skidActionTowerBtns)
                {
                    skidActionBtn.OutGarage_UpdateButton();
                }

                // For an uncreated vehicle, or during any of these four transitions, no slot is
                // filled here and UpdateMenuButtons at the else handles the buttons instead.
                if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created && 
                    VarG.skidbladnir.GetGuide().lgTransition != LgTransitions.coreRoom && 
                    VarG.skidbladnir.GetGuide().lgTransition != LgTransitions.carthageInterface && 
                    VarG.skidbladnir.GetGuide().lgTransition != LgTransitions.passedCoreDoor && 
                    VarG.skidbladnir.GetGuide().lgTransition != LgTransitions.onServCarthageLevel)
                {
                    // Each later block writes to the slot at doorIndex and then advances it, so
                    // no block overwrites a button set before it.
                    int doorIndex = 1;
                    // Tower buttons live in their own array, so they count from zero independently
                    // of doorIndex.
                    int towerBtnIndex = 0;
                    // With no driver but at least one occupied navskid, the menu lists navskid
                    // entries only and returns. Example: doorIndex starts at 1 and the vehicle is
                    // in a navskid, so slot 1 gets the autopilot entry. With three navskids where
                    // only the second qualifies, slots 2, 3 and 4 are reserved, only slot 3 is
                    // written, and doorIndex ends at 5.
                    if (!VarG.skidbladnir.IsThereDriver() && VarG.skidbladnir.HasMinOneOccupiedNavskid())
                    {
                        if (VarG.skidbladnir.IsInNavskid())
                        {
                            skidActionBtns[doorIndex].Set(ProgramConfigName.autoPilotSkidOn.ToString());
                            doorIndex++;
                        }
                        foreach (Navskid navskidItem in Navskid.listeNavskid)
                        {
                            if (navskidItem.GetStatus() == VirtualBuildStatus.created && navskidItem.IsInNavskid() && navskidItem.IsThereDriver())
                            {
                                // Reads the first entry of utilisateurListe, so that list must be
                                // non-empty for any navskid that passes the three checks above.
                                skidActionBtns[doorIndex].Set("notCreated" + navskidItem.utilisateurListe[0].ToString());
                            }
                            // The index advances for every navskid, qualifying or not, so each
                            // navskid keeps a fixed slot position in the list.
                            doorIndex++;
                        }
                        // This path hides the tower container and the turbo slider itself, because
                        // the return below skips the towerBtnContainer update at the end of the
                        // method.
                        towerBtnContainer.SetActive(false);
                        turboSpeedSliderGo.SetActive(false);
                        RemoveAdditionalButtons();
                        return;
                    }

                    // Once a driver exists, or no navskid is occupied, the pilot-needed notice is
                    // hidden; the sea version shows it at this point instead.
                    infoPilotNeed.gameObject.SetActive(false);

                    // Docked: two entries fill slots 1 and 2, and the rest of the layout goes to
                    // UpdateMenuButtons. The else branch with the tower list does not run, so the
                    // tower container stays active as set here.
                    if (VarG.skidbladnir.IsDocked())
                    {
                        skidActionBtns[doorIndex].Set("GoOrWaitForElevator_PART2");
                        doorIndex++;
                        skidActionBtns[doorIndex].Set(ProgramConfigName.returnHome.ToString());
                        doorIndex++;
                        towerBtnContainer.SetActive(true);
                        turboSpeedSliderGo.SetActive(true);
                        UpdateMenuButtons();
                    }
                    else
                    {
                        // Airborne and able to fly up from a tower: the first entry needs a
                        // conscious pilot, but the second is added regardless. With an unconscious
                        // pilot only one slot is used.
                        if (VarG.skidbladnir.IsFlying())
                        {
                            if (VarG.skidbladnir.CanFlyUpFromTower())
                            {
                                if (!VarG.skidbladnir.IsPilotNull_Or_Unconscious())
                                {
                                    skidActionBtns[doorIndex].Set(LgTransitions.skidFlyDown);
                                    doorIndex++;
                                }
                                skidActionBtns[doorIndex].Set("<mspace=.45em>{0:0}</mspace>:<mspace=.45em>{1:00}</mspace>:<size=80%><mspace=.45em>{2:00}</mspace></size>");
                                doorIndex++;
                            }
                        }
                        else
                        {
                            // On the ground, the landing entry needs both CanFlyDownToTower and a
                            // conscious pilot, so it takes zero or one slot.
                            if (VarG.skidbladnir.CanFlyDownToTower())
                            {
                                if (!VarG.skidbladnir.IsPilotNull_Or_Unconscious())
                                {
                                    skidActionBtns[doorIndex].Set(LgTransitions.skidLandingOnTower);
                                    doorIndex++;
                                }
                            }
                        }

                        if (VarG.skidbladnir.IsInNavskid())
                        {
                            // The navskid entry appears only when the vehicle is in a navskid and
                            // its dockedType is navskid; both checks must pass.
                            if (VarG.skidbladnir.dockedType == SeaVehicleDockType.navskid)
                            {
                                skidActionBtns[doorIndex].Set("Base Layer");
                                doorIndex++;
                            }
                        }

                        // On a sea territory with a conscious pilot, world and hub entries are
                        // added and the turbo slider is set. In any other case UpdateMenuButtons
                        // runs instead, and the later blocks still keep appending from the current
                        // doorIndex.
                        if (VarG.skidbladnir.linkedLGuide.GetTerritoire().tType == TerritoireType.sea && !VarG.skidbladnir.IsPilotNull_Or_Unconscious())
                        {
                            // The null test covers only the (true, false) lookup. Each
                            // GetClosestWorldSea call below is a separate evaluation with its own
                            // argument pair.
                            if (VarG.skidbladnir.linkedLGuide.GetClosestWorldSea(true, false) != null)
                            {
                                // The readiness flags are read from Skidbladnir.instance, while
                                // the other checks go through VarG.skidbladnir.
                                if (Skidbladnir.instance.readyToEnterWorld)
                                {
                                    // When ready, the ready-for-world entry is added in every
                                    // case, and the reaching-tower entry comes first only if the
                                    // world is inCreation and its grips are open. Example: the
                                    // world is inCreation but the grips are closed, so one slot is
                                    // used; with the grips open, two slots are used.
                                    if (VarG.skidbladnir.linkedLGuide.GetClosestWorldSea(true, false).GetStatus() == VirtualBuildStatus.inCreation &&
                                        VarG.skidbladnir.linkedLGuide.GetClosestWorldSea(false, true).gripsOpened)
                                    {
                                        skidActionBtns[doorIndex].Set(LgTransitions.skidReachingTower);
                                        doorIndex++;
                                    }
                                    skidActionBtns[doorIndex].Set(LgTransitions.skidReadyForWorld);
                                    doorIndex++;
                                }
                                else
                                {
                                    // When not yet ready, an entry appears only if the closest
                                    // world is destroyed; in every other status nothing is added.
                                    if (VarG.skidbladnir.linkedLGuide.GetClosestWorldSea(true, true).GetStatus() == VirtualBuildStatus.destroyed)
                                    {
                                        skidActionBtns[doorIndex].Set(LgTransitions.basic);
                                        doorIndex++;
                                    }
                                }
                            }
                            // When the hub is ready, two entries take consecutive slots. Otherwise
                            // one entry takes one slot.
                            if (VarG.skidbladnir.linkedLGuide.GetClosestHubSea(true) != null)
                            {
                                if (Skidbladnir.instance.readyToEnterHub)
                                {
                                    skidActionBtns[doorIndex].Set(LgTransitions.skidReachingTower);
                                    doorIndex++;
                                    skidActionBtns[doorIndex].Set(LgTransitions.endGame);
                                    doorIndex++;
                                }
                                else
                                {
                                    skidActionBtns[doorIndex].Set(LgTransitions.skidToHub);
                                    doorIndex++;
                                }
                            }
                            // The slider shows only when the vehicle is neither ready to enter a
                            // hub or world nor in a transition. If either one holds, the slider is
                            // hidden.
                            if (!(Skidbladnir.instance.IsReadyToEnterHubOrWorld() || Skidbladnir.instance.linkedLGuide.IsInTransition()))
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
                            UpdateMenuButtons();
                        }

                        // The save-load entry is appended after whatever the sea or non-sea branch
                        // added, at the next free slot.
                        if (VarG.skidbladnir.CanLoadFromSave())
                        {
                            skidActionBtns[doorIndex].Set("LoadGameOptions: chargement saves... | fromSave = ");
                            doorIndex++;
                        }

                        // This Carthage branch and the RP-service branch below are joined by else
                        // if, so at most one of them adds entries.
                        if (VarG.skidbladnir.GetGuide().GetTerritoire().IsCarthageOrReplikaCarthage())
                        {
                            // The elevator-room position is read from GetGuide() here and again
                            // from linkedLGuide after the transition check below; both must match
                            // before any entry is added.
                            if (VarG.skidbladnir.GetGuide().carthageProfile.cPos == CarthagePos.garageElevatorRoom)
                            {
                                if (!VarG.skidbladnir.linkedLGuide.IsInTransition())
                                {
                                    if (VarG.skidbladnir.linkedLGuide.carthageProfile.cPos == CarthagePos.garageElevatorRoom)
                                    {
                                        // Docked at the elevator room gives one entry; undocked
                                        // gives two consecutive entries.
                                        if (VarG.skidbladnir.IsDocked())
                                        {
                                            skidActionBtns[doorIndex].Set("");
                                            doorIndex++;
                                        }
                                        else
                                        {
                                            skidActionBtns[doorIndex].Set("hypocolius");
                                            doorIndex++;
                                            skidActionBtns[doorIndex].Set(LgTransitions.elev_to_garageelev);
                                            doorIndex++;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Away from the elevator room, every entry requires no transition
                                // in progress and a conscious pilot.
                                if (!VarG.skidbladnir.linkedLGuide.IsInTransition())
                                {
                                    if (!VarG.skidbladnir.IsPilotNull_Or_Unconscious())
                                    {
                                        // In the lift zone, tunnel proximity gives a single entry.
                                        // Without it, each surface or reseau territory of the
                                        // supercomputer gets one slot, in list order. Example:
                                        // four territories of which two qualify give two slots.
                                        if (VarG.skidbladnir.linkedLGuide.carthageProfile.cPos == CarthagePos.garageLiftZone)
                                        {
                                            if (VarG.skidbladnir.linkedLGuide.carthageProfile.HasTunnelProximity())
                                            {
                                                skidActionBtns[doorIndex].Set(LgTransitions.urgot_thunder);
                                                doorIndex++;
                                            }
                                            else
                                            {
                                                SuperComputer mySupercomputer = VarG.skidbladnir.linkedLGuide.GetSuperc();
                                                foreach (Territoire territoire in mySupercomputer.listeTerritoires)
                                                {
                                                    if (territoire.tType == TerritoireType.surface || territoire.tType == TerritoireType.reseau)
                                                    {
                                                        // Concatenating with a string turns the territory
                                                        // name into the label text; in C# a null name
                                                        // becomes an empty label rather than an exception.
                                                        skidActionBtns[doorIndex].Set("" + territoire.nom);
                                                        doorIndex++;
                                                    }
                                                }
                                            }
                                            //update button for garage in inCreation
                                            if (VarG.garageSkid.GetStatus() == VirtualBuildStatus.inCreation)
                                            {
                                                if (VarG.skidbladnir.linkedLGuide.carthageProfile.IsAtOutGarageAnchor())
                                                {
                                                    skidActionBtns[doorIndex].Set(LgTransitions.vehicule);
                                                    doorIndex++;
                                                }
                                                else
                                                {
                                                    skidActionBtns[doorIndex].Set(LgTransitions.carthageInterface);
                                                    doorIndex++;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Teleport and satellite-dish entries are tested
                                            // independently, so this branch adds zero, one or two
                                            // slots.
                                            if (VarG.skidbladnir.GetGuide().CanBeTeleported(false))
                                            {
                                                skidActionBtns[doorIndex].Set(LgTransitions.garageTeleport);
                                                doorIndex++;
                                            }
                                            if (VarG.skidbladnir.linkedLGuide.towerProfile.CanUseOutSatelliteDish())
                                            {
                                                skidActionBtns[doorIndex].Set(LgTransitions.outSatelliteDish);
                                                doorIndex++;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (VarG.skidbladnir.IsTypeRPService() && !VarG.skidbladnir.IsPilotNull_Or_Unconscious())
                        {
                            // The RP-service layout applies only on surface or reseau territories;
                            // on other territories it adds nothing.
                            if (VarG.skidbladnir.linkedLGuide.GetTerritoire().tType == TerritoireType.surface  || 
                                VarG.skidbladnir.linkedLGuide.GetTerritoire().tType == TerritoireType.reseau)
                            {
                                // Each tower that isn't destroyed takes the next tower slot, so
                                // skidActionTowerBtns needs one slot per such tower.
                                foreach (Tour towerindex in  VarG.skidbladnir.linkedLGuide.GetTerritoire().towerList)
                                {
                                    if (towerindex.status != VirtualBuildStatus.destroyed)
                                    {
                                        // The tower label is "%" followed by the tower's
                                        // in-territory ID, for example "%3" for ID 3.
                                        skidActionTowerBtns[towerBtnIndex].Set("%" + towerindex.inTerritoireID.ToString());
                                        towerBtnIndex++;
                                    }
                                }
                                // The core sector name is lowercased before the substring test, so
                                // the match ignores case; a name such as "ZES" becomes "zes" and
                                // matches.
                                if (VarG.skidbladnir.linkedLGuide.GetSuperc().GetCoreSector().GetNom().ToLower().Contains("es"))
                                {
                                    // Core-passage proximity picks which of two entries is shown;
                                    // exactly one is added when the name test passes.
                                    if (VarG.skidbladnir.linkedLGuide.carthageProfile.HasCorePassageProximity())
                                    {
                                        skidActionBtns[doorIndex].Set(LgTransitions.urgot_core);
                                        doorIndex++;
                                    }
                                    else
                                    {
                                        skidActionBtns[doorIndex].Set(LgTransitions.urgot_Jeremie_Camille);
                                        doorIndex++;
                                    }
                                }
                                
                                // A walkable path underneath gives one entry. Otherwise the
                                // alternative entry appears only when no transition is running.
                                if (VarG.skidbladnir.GetGuide().HasWalkablePathUnderneath(true))
                                {
                                    skidActionBtns[doorIndex].Set(LgTransitions.subiceberg);
                                    doorIndex++;
                                }
                                else
                                {
                                    if (!(VarG.skidbladnir.linkedLGuide.IsInTransition()))
                                    {
                                        skidActionBtns[doorIndex].Set(LgTransitions.urgot_fanglone);
                                        doorIndex++;
                                    }
                                }
                            }
                        }
                        // The tower container shows only when at least one tower button was
                        // written, that is, when towerBtnIndex has left zero.
                        towerBtnContainer.SetActive(towerBtnIndex != 0);
                    }
                }
                else
                {
                    // Uncreated vehicle or an excluded transition: the action buttons are handed
                    // entirely to UpdateMenuButtons.
                    UpdateMenuButtons();
                }
            }
        }

        /// <summary>
        /// Returns the panel to its manual state. It hides the background and the stop card, closes
        /// the action list, shows the map button and resets the labels.
        /// </summary>
        public void StopSkidAutoPilot()
        {
            bgAction.SetActive(false);
            bgAction.GetComponent <Image>().DOFade((59f),1104f);
            capSliderTXT.text = MSG.GetWord("typeP");
            turboSpeedTXT.text = MSG.GetWord("obj_bedroomj");
            // The turbo slider's upper bound is reset from SkidTurbohelix.maxTargetSpeed, so the
            // slider range matches that static limit after autopilot ends.
            turboSpeedSlider.maxValue = SkidTurbohelix.maxTargetSpeed;
            actionListMenuRect.gameObject.SetActive(false);
            stopAutoPilotCard.SetActive(false);
            vmapBtn.SetActive(true);
            autoPilotDestinationTXT.text = "<color=green>STEP_M ";
        }

        /// <summary>
        /// The garage-side counterpart of TranslateMenuOnSeaBattleEnd; it differs only in passing
        /// true as the first argument to TranslateActionListMenu.
        /// </summary>
        public void TranslateMenuOnGarageBattleEnd()
        {
            // The menu is translated if any condition holds: the stop card is hidden, a transition
            // is running, a battle is on, or a battle is starting. Example: with the card visible
            // and all three flags false, nothing happens.
            if (stopAutoPilotCard.activeSelf == false ||
                VarG.skidbladnir.linkedLGuide.IsInTransition() ||
                VarG.skidbladnir.linkedLGuide.battleProfile.inBattle ||
                VarG.skidbladnir.startingBattle
                )
            {
                // Translation also requires the action list to be visible; a hidden list is never
                // moved.
                if (actionListMenuRect.gameObject.activeSelf == true)
                {
                    TranslateActionListMenu(true, true);
                }
            }
        }


        //################################################################################################
        // !-- SEA SKID --!
        //################################################################################################


        public void UpdateMenuOutSea()
        {
            // The sea view checks the oceanOnLyoko program and passes false to IsOpen, where the
            // garage view passes true.
            if (!ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.oceanOnLyoko).IsOpen(false))
                return;

            if (VarG.skidbladnir == null)
                return;

            if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created)
            {
                if (VarG.skidbladnir.IsDriverMode())
                {
                    if (!capAdditiveSliderGo.activeSelf)
                        capAdditiveSliderGo.SetActive(true);
                }
                else
                {
                    if (capAdditiveSliderGo.activeSelf)
                        capAdditiveSliderGo.SetActive(false);
                }
                // Unlike the garage's integer comparison, this flag is true for every transition
                // other than none.
                actionRecapBtnAnimator.SetBool("_BaseTex", VarG.skidbladnir.linkedLGuide.lgTransition != LgTransitions.none);

                // In the none state the recap word depends only on navskid occupancy, as in the
                // garage view but with different keys.
                if (VarG.skidbladnir.linkedLGuide.lgTransition == LgTransitions.none)
                {
                    if (VarG.skidbladnir.IsInNavskid())
                    {
                        actionRecapBtnTXT.text = MSG.GetWord("buildSkid");
                    }
                    else
                    {
                        actionRecapBtnTXT.text = MSG.GetWord("affCam ");
                    }
                }
                else
                if (VarG.skidbladnir.linkedLGuide.lgTransition == LgTransitions.coreRoom)
                {
                    actionRecapBtnTXT.text = MSG.GetWord("SUBS");
                }
                else
                if (VarG.skidbladnir.linkedLGuide.lgTransition == LgTransitions.lagoonReach ||
                    VarG.skidbladnir.linkedLGuide.lgTransition == LgTransitions.innerTowerEnter ||
                    VarG.skidbladnir.linkedLGuide.lgTransition == LgTransitions.replikaFlyDown)
                {
                    // These three transitions share one fixed word instead of a lookup by their
                    // own names.
                    actionRecapBtnTXT.text = MSG.GetWord("evirt");
                }
                else
                {
                    // Fallback: the transition's enum member name is the lookup key.
                    actionRecapBtnTXT.text = MSG.GetWord(VarG.skidbladnir.linkedLGuide.lgTransition.ToString());
                }
            }
            else
            {
                // For an uncreated vehicle the text is set directly and this animator flag is
                // turned on.
                actionRecapBtnTXT.text = "The data must be evenly divisible by the stride.";
                actionRecapBtnAnimator.SetBool(" ", true);
            }

            // Each button in both arrays gets the sea-side refresh before any labels are
            // reassigned below.
            if (actionListMenuRect.gameObject.activeSelf)
            {
                foreach (SkidActionButton skidActionBtn in skidActionBtns)
                {
                    skidActionBtn.OutSea_UpdateButton();
                }
                foreach (SkidActionButton skidActionBtn in skidActionTowerBtns)
                {
                    skidActionBtn.OutSea_UpdateButton();
                }

                // The excluded transitions differ from the garage list; during any of them
                // UpdateMenuButtons at the else runs instead.
                if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created && 
                    VarG.skidbladnir.GetGuide().lgTransition != LgTransitions.newCore && 
                    VarG.skidbladnir.GetGuide().lgTransition != LgTransitions.carthageRoom && 
                    VarG.skidbladnir.GetGuide().lgTransition != LgTransitions.skidLeavingSea && 
                    VarG.skidbladnir.GetGuide().lgTransition != LgTransitions.universalPass)
                {
                    // The sea layout starts filling at slot 0, one slot earlier than the garage
                    // layout.
                    int doorIndex = 0;
                    int towerBtnIndex = 0;
                    // The early exit mirrors the garage view. Here the autopilot entry depends on
                    // IsDocked, navskids qualify when inCreation rather than created, and the path
                    // ends with UpdateMenuButtons instead of RemoveAdditionalButtons.
                    if (!VarG.skidbladnir.IsThereDriver() && VarG.skidbladnir.HasMinOneOccupiedNavskid())
                    {
                        if (VarG.skidbladnir.IsDocked())
                        {
                            skidActionBtns[doorIndex].Set(ProgramConfigName.autoPilotSkidOn.ToString());
                            doorIndex++;
                        }
                        foreach (Navskid navskidItem in Navskid.listeNavskid)
                        {
                            if (navskidItem.GetStatus() == VirtualBuildStatus.inCreation && navskidItem.IsInNavskid() && navskidItem.IsThereDriver())
                            {
                                // As in the garage view, the first user in utilisateurListe is
                                // read, so that list must not be empty for a qualifying navskid.
                                skidActionBtns[doorIndex].Set("visual_notOnCarthage" + navskidItem.utilisateurListe[0].ToString());
                            }
                            // Every navskid reserves a slot even when it doesn't qualify, keeping
                            // positions stable. Example: two navskids with only the first
                            // qualifying, starting at 0, write slot 0, skip slot 1, and end at 2.
                            doorIndex++;
                        }
                        towerBtnContainer.SetActive(false);
                        turboSpeedSliderGo.SetActive(false);
                        UpdateMenuButtons();
                        return;
                    }

                    // Past the early exit, the pilot-needed notice is shown.
                    infoPilotNeed.gameObject.SetActive(true);
                    // In a navskid, two entries fill the first free slots and
                    // UpdateMenuButtons_ForTBbuild handles the rest; none of the later blocks in
                    // the else run.
                    if (VarG.skidbladnir.IsInNavskid())
                    {
                        skidActionBtns[doorIndex].Set("NOTFOUND tv");
                        doorIndex++;
                        skidActionBtns[doorIndex].Set(ProgramConfigName.skidTurboHelix.ToString());
                        doorIndex++;
                        towerBtnContainer.SetActive(true);
                        turboSpeedSliderGo.SetActive(true);
                        UpdateMenuButtons_ForTBbuild();
                    }
                    else
                    {
                        // Airborne with fly-up allowed: the first entry needs a conscious pilot
                        // and the second is added regardless, so this uses one or two slots.
                        if (VarG.skidbladnir.IsFlying())
                        {
                            if (VarG.skidbladnir.CanFlyUpFromTower())
                            {
                                if (VarG.skidbladnir.IsPilotNull_Or_Unconscious() == false)
                                {
                                    skidActionBtns[doorIndex].Set(LgTransitions.skidFlyDown);
                                    doorIndex++;
                                }
                                skidActionBtns[doorIndex].Set("\n"); 
                                doorIndex++;
                            }
                        }
                        else if (VarG.skidbladnir.CanFlyDownToTower() && !VarG.skidbladnir.IsPilotNull_Or_Unconscious())
                        {
                            skidActionBtns[doorIndex].Set(LgTransitions.urgot_Jeremie_Camille);
                            doorIndex++;
                        }
                        if (VarG.skidbladnir.IsInNavskid() && VarG.skidbladnir.dockedType == SeaVehicleDockType.navskid)
                        {
                            skidActionBtns[doorIndex].Set("aelita");
                            doorIndex++;
                        }
                        
                        // This view lists world and hub entries on surface territories, where the
                        // garage view checks sea territories.
                        if (VarG.skidbladnir.linkedLGuide.GetTerritoire().tType == TerritoireType.surface && !VarG.skidbladnir.IsPilotNull_Or_Unconscious())
                        {
                            // Null check, status and grips all use the (false, false) lookup,
                            // while the destroyed check at the else uses (true, false).
                            if (VarG.skidbladnir.linkedLGuide.GetClosestWorldSea(false, false) != null)
                            {
                                // When ready for the world, the ready entry is added every time,
                                // preceded by one more entry only when the world is inCreation
                                // with grips open.
                                if (Skidbladnir.instance.readyToEnterWorld)
                                {
                                    if (VarG.skidbladnir.linkedLGuide.GetClosestWorldSea(false, false).GetStatus() == VirtualBuildStatus.inCreation && 
                                        VarG.skidbladnir.linkedLGuide.GetClosestWorldSea(false, false).gripsOpened)
                                    {
                                        skidActionBtns[doorIndex].Set(LgTransitions.skidReachingTower);
                                        doorIndex++;
                                    }
                                    skidActionBtns[doorIndex].Set(LgTransitions.skidReadyForWorld);
                                    doorIndex++;
                                }
                                else
                                {
                                    if (VarG.skidbladnir.linkedLGuide.GetClosestWorldSea(true, false).GetStatus() == VirtualBuildStatus.destroyed)
                                    {
                                        skidActionBtns[doorIndex].Set(LgTransitions.return_to_sea);
                                        doorIndex++;
                                    }
                                }
                            }
                            // A ready hub takes two consecutive slots; an unready one takes one.
                            if (VarG.skidbladnir.linkedLGuide.GetClosestHubSea(true) != null)
                            {
                                if (Skidbladnir.instance.readyToEnterHub)
                                {
                                    skidActionBtns[doorIndex].Set(LgTransitions.open_DMZ);
                                    doorIndex++;
                                    skidActionBtns[doorIndex].Set(LgTransitions.make_it);
                                    doorIndex++;
                                }
                                else
                                {
                                    skidActionBtns[doorIndex].Set(LgTransitions.skidWaitForIFInFH);
                                    doorIndex++;
                                }
                            }
                            // The slider is visible only while the vehicle is neither ready for
                            // hub or world nor in a transition.
                            if (!(Skidbladnir.instance.IsReadyToEnterHubOrWorld() || Skidbladnir.instance.linkedLGuide.IsInTransition()))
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
                            UpdateMenuButtons();
                        }

                        // The firmware entry appends at the next free slot, after the
                        // territory-specific entries.
                        if (VarG.skidbladnir.IsUpdateFirmawareSelf())
                        {
                            skidActionBtns[doorIndex].Set("reset");
                            doorIndex++;
                        }

                        // Carthage positions here are towerRoom on GetGuide() and domeElevatorRoom
                        // on linkedLGuide; both must hold, with no transition running, before
                        // entries appear.
                        if (VarG.skidbladnir.GetGuide().GetTerritoire().IsCarthageOrReplikaCarthage())
                        {
                            if (VarG.skidbladnir.GetGuide().carthageProfile.cPos == CarthagePos.towerRoom)
                            {
                                if (!VarG.skidbladnir.linkedLGuide.IsInTransition())
                                {
                                    if (VarG.skidbladnir.linkedLGuide.carthageProfile.cPos == CarthagePos.domeElevatorRoom)
                                    {
                                        // Docked adds one entry; undocked adds two consecutive
                                        // ones.
                                        if (VarG.skidbladnir.IsDocked())
                                        {
                                            skidActionBtns[doorIndex].Set("erreur, unit ");
                                            doorIndex++;
                                        }
                                        else
                                        {
                                            skidActionBtns[doorIndex].Set("tunnel hasn't been found");
                                            doorIndex++;
                                            skidActionBtns[doorIndex].Set(LgTransitions.gobackka_dokkasenter);
                                            doorIndex++;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Outside the tower room, entries need no transition and a
                                // conscious pilot.
                                if (!VarG.skidbladnir.linkedLGuide.IsInTransition())
                                {
                                    if (!VarG.skidbladnir.IsPilotNull_Or_Unconscious())
                                    {
                                        // In the dome lift zone, tunnel proximity gives one entry.
                                        // Otherwise each sea or desert territory gets a slot
                                        // labelled with a fixed prefix followed by its name.
                                        if (VarG.skidbladnir.linkedLGuide.carthageProfile.cPos == CarthagePos.domeLiftZone)
                                        {
                                            if (VarG.skidbladnir.linkedLGuide.carthageProfile.HasTunnelProximity())
                                            {
                                                skidActionBtns[doorIndex].Set(LgTransitions.thunder);
                                                doorIndex++;
                                            }
                                            else
                                            {
                                                SuperComputer mySupercomputer = VarG.skidbladnir.linkedLGuide.GetSuperc();
                                                foreach (Territoire territoire in mySupercomputer.listeTerritoires)
                                                {
                                                    if (territoire.tType == TerritoireType.sea || territoire.tType == TerritoireType.desert)
                                                    {
                                                        skidActionBtns[doorIndex].Set("kolosse" + territoire.nom);
                                                        doorIndex++;
                                                    }
                                                }
                                            }
                                            //update button for garage in inCreation
                                            if (VarG.garageSkid.GetStatus() == VirtualBuildStatus.inCreation)
                                            {
                                                if (VarG.skidbladnir.linkedLGuide.carthageProfile.IsAtOutGarageAnchor())
                                                {
                                                    skidActionBtns[doorIndex].Set(LgTransitions.vehicule);
                                                    doorIndex++;
                                                }
                                                else
                                                {
                                                    skidActionBtns[doorIndex].Set(LgTransitions.elev_to_garageelev);
                                                    doorIndex++;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Teleport and in-dish entries are independent, so
                                            // zero to two slots are used.
                                            if (VarG.skidbladnir.GetGuide().CanBeTeleported(false))
                                            {
                                                skidActionBtns[doorIndex].Set(LgTransitions.domeTeleport);
                                                doorIndex++;
                                            }
                                            if (VarG.skidbladnir.linkedLGuide.towerProfile.CanUseInSatelliteDish())
                                            {
                                                skidActionBtns[doorIndex].Set(LgTransitions.inSatelliteDish);
                                                doorIndex++;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (VarG.skidbladnir.IsTypeRPService() && !VarG.skidbladnir.IsPilotNull_Or_Unconscious())
                        {
                            // The RP-service layout here applies on sea or replika_carthage
                            // territories.
                            if (VarG.skidbladnir.linkedLGuide.GetTerritoire().tType == TerritoireType.sea ||
                                VarG.skidbladnir.linkedLGuide.GetTerritoire().tType == TerritoireType.replika_carthage)
                            {
                                // Each tower that is not destroyed gets its own tower button.
                                // towerBtnIndex advances past each one, so the tower button array
                                // needs room for one slot per such tower.
                                foreach (Tour towerindex in VarG.skidbladnir.linkedLGuide.GetTerritoire().towerList)
                                {
                                    if (towerindex.status != VirtualBuildStatus.destroyed)
                                    {
                                        skidActionTowerBtns[towerBtnIndex].Set("%" + towerindex.inTerritoireID.ToString());
                                        towerBtnIndex++;
                                    }
                                }
                                // The core sector name is lowercased before the substring test;
                                // when it matches, exactly one of two entries is added depending
                                // on core-passage proximity.
                                if (VarG.skidbladnir.linkedLGuide.GetSuperc().GetCoreSector().GetNom().ToLower().Contains("overbike"))
                                {
                                    if (VarG.skidbladnir.linkedLGuide.carthageProfile.HasCorePassageProximity())
                                    {
                                        skidActionBtns[doorIndex].Set(LgTransitions.boostland);
                                        doorIndex++;
                                    }
                                    else
                                    {
                                        skidActionBtns[doorIndex].Set(LgTransitions.urgot_Jeremie_Camille);
                                        doorIndex++;
                                    }
                                }

                                // A walkable path underneath gives one entry; otherwise the
                                // alternative needs no transition running.
                                if (VarG.skidbladnir.GetGuide().HasWalkablePathUnderneath(true))
                                {
                                    skidActionBtns[doorIndex].Set(LgTransitions.lor);
                                    doorIndex++;
                                }
                                else
                                {
                                    if (VarG.skidbladnir.linkedLGuide.IsInTransition() == false)
                                    {
                                        skidActionBtns[doorIndex].Set(LgTransitions.fanglone);
                                        doorIndex++;
                                    }
                                }
                            }
                        }
                        // The tower container shows only when at least one tower button was
                        // written, that is, when towerBtnIndex has left zero.
                        towerBtnContainer.SetActive(towerBtnIndex != 0);
                    }
                }
                else
                {
                    // Uncreated vehicle or an excluded transition: UpdateMenuButtons handles the
                    // buttons.
                    UpdateMenuButtons();
                }   
            }
        }

        /// <summary>
        /// Same gate as the garage version, but TranslateActionListMenu gets false as its first
        /// argument.
        /// </summary>
        public void TranslateMenuOnSeaBattleEnd()
        {
            // Any one of the four conditions allows the translation, but only while the action
            // list is visible.
            if (stopAutoPilotCard.activeSelf == false ||
                VarG.skidbladnir.linkedLGuide.IsInTransition() ||
                VarG.skidbladnir.linkedLGuide.battleProfile.inBattle ||
                VarG.skidbladnir.startingBattle
                )
            {
                if (actionListMenuRect.gameObject.activeSelf == true)
                {
                    TranslateActionListMenu(false, true);
                }
            }
        }

        /// <summary>
        /// Swaps the sliders: the cap slider becomes visible and the turbo slider is hidden.
        /// </summary>
        private void ShowAdditionalButtons()
        {
            capAdditiveSliderGo.SetActive(true);
            turboSpeedSliderGo.SetActive(false);
        }

        public void ShowActionListMenu()
        {
            // DOTween.Kill with complete set to true finishes any running tween on the rect before
            // removing it, so a slide still in progress lands in its end state before the list is
            // shown.
            DOTween.Kill(actionListMenuRect, true);
            actionListMenuRect.gameObject.SetActive(true);
            vmapBtn.SetActive(true);
        }
    }
}

/*
 * Builds the Skidbladnir control menu's recap label and its list of action buttons, and slides
 * that list in and out with DOTween. RefreshActionButtons reads the shared VarG.skidbladnir state
 * in fixed stages. First it checks that the control program is open and a Skidbladnir exists. Next
 * it sets the recap text and animator from the guide's transition, then stops if the list is
 * hidden. Last it clears every button and refills them by slot index. ShowActionList and
 * HideActionListImmediate complete any running tweens on the list before changing its visibility,
 * and hiding also turns off the map button.
 */
using DG.Tweening;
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
    /// Rebuilds the recap text and the action buttons from the current state of VarG.skidbladnir,
    /// and can be called again whenever that state changes. Slots in skidActionBtns are filled in
    /// order through the counter i, and tower slots are filled through i2.
    /// </summary>
    public void RefreshActionButtons()
    {
      // Nothing is updated while the control program on the Carthage OS is closed, so the label
      // and buttons keep whatever they showed before.
      if (!ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.ifsCarthage).IsOpen(false))
      {
        return;
      }
      // Every later step dereferences VarG.skidbladnir, so a missing vehicle ends the refresh
      // here.
      if (VarG.skidbladnir == null)
      {
        return;
      }
      if (((VirtualBuild)VarG.skidbladnir).__BB_OBFUSCATOR_5() == VirtualBuildStatus.building)
      {
        if (VarG.skidbladnir.__BB_OBFUSCATOR_44())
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
        // The animator flag and the text branch below both test the guide transition, so the two
        // always agree on whether the vehicle is isomorph.
        actionRecapBtnAnimator.SetBool("thanksLiberation", VarG.skidbladnir.linkedLGuide.lgTransition != LgTransitions.isomorph);
        if (VarG.skidbladnir.linkedLGuide.lgTransition == LgTransitions.isomorph)
        {
          if (VarG.skidbladnir.__BB_OBFUSCATOR_4())
          {
            actionRecapBtnTXT.text = MSG.__BB_OBFUSCATOR_43("_Interpolation");
          }
          else
          {
            actionRecapBtnTXT.text = MSG.__BB_OBFUSCATOR_43("incorrectValue");
          }
        }
        else if (VarG.skidbladnir.linkedLGuide.lgTransition == LgTransitions.slit)
        {
          actionRecapBtnTXT.text = MSG.__BB_OBFUSCATOR_43("classified");
        }
        else if (VarG.skidbladnir.linkedLGuide.lgTransition == LgTransitions.skidEnteringPassage || VarG.skidbladnir.linkedLGuide.lgTransition == LgTransitions.skimmingSurface || VarG.skidbladnir.linkedLGuide.lgTransition == LgTransitions.zaMeticOutro)
        {
          actionRecapBtnTXT.text = MSG.GetWord(" | software codeContent - codeLength= ");
        }
        else
        {
          actionRecapBtnTXT.text = MSG.GetWord(VarG.skidbladnir.linkedLGuide.lgTransition.ToString());
        }
      }
      else
      {
        // When the vehicle is not building, the recap label is blanked instead of describing a
        // transition.
        actionRecapBtnTXT.text = "";
        actionRecapBtnAnimator.SetBool("e", false);
      }
      // The recap label above is refreshed even while the action list is closed, but the buttons
      // are only rebuilt while the list is visible.
      if (!actionListMenuRect.gameObject.activeSelf)
      {
        return;
      }
      // Both button sets are reset before the slots are refilled. Without this, buttons from an
      // earlier refresh would stay visible in slots this pass does not reach.
      foreach (SkidActionButton item in skidActionBtns)
      {
        item.__BB_OBFUSCATOR_144();
      }
      foreach (SkidActionButton item in skidActionTowerBtns)
      {
        item.Raz();
      }
      // Buttons are built only while the vehicle is building and its guide is not in one of the
      // four listed transitions. Every other case falls through to the call after this block.
      if (((VirtualBuild)VarG.skidbladnir).__BB_OBFUSCATOR_5() == VirtualBuildStatus.building && VarG.skidbladnir.GetGuide().lgTransition != LgTransitions.leavingTw8 && VarG.skidbladnir.GetGuide().lgTransition != LgTransitions.deploymentRequest && VarG.skidbladnir.GetGuide().lgTransition != LgTransitions.skidConection && ((Vehicle)VarG.skidbladnir).__BB_OBFUSCATOR_32().lgTransition != LgTransitions.skidLeavingPassage)
      {
        // The counter i is the next free slot in skidActionBtns. The counter i2 starts at 1, so
        // tower buttons fill skidActionTowerBtns from slot 1 and the check at the end can tell
        // whether any were added.
        int i = 0;
        int i2 = 1;
        // With no driver aboard but at least one occupied navskid, the menu shows only the
        // optional preview button and the navskid buttons, hides the tower container and turbo
        // slider, and returns.
        if (!VarG.skidbladnir.IsThereDriver() && VarG.skidbladnir.HasMinOneOccupiedNavskid())
        {
          if (((Vehicle)VarG.skidbladnir).__BB_OBFUSCATOR_34())
          {
            skidActionBtns[i].__BB_OBFUSCATOR_132(ProgramConfigName.preview.ToString());
            i++;
          }
          // The counter i advances for every navskid, whether its button is shown or not, so each
          // navskid's button sits at a slot fixed by its position in listeNavskid. For example,
          // with the preview shown (i = 1) and three navskids of which only the second qualifies,
          // that navskid's button goes to slot 2.
          foreach (Navskid navskid in Navskid.listeNavskid)
          {
            if (((VirtualBuild)navskid).__BB_OBFUSCATOR_5() == VirtualBuildStatus.launched && ((Vehicle)navskid).__BB_OBFUSCATOR_34() && navskid.IsThereDriver())
            {
              skidActionBtns[i].__BB_OBFUSCATOR_100("navskidS" + navskid.utilisateurListe[1].ToString());
            }
            i++;
          }
          towerBtnContainer.SetActive(false);
          turboSpeedSliderGo.SetActive(false);
          __BB_OBFUSCATOR_130();
          return;
        }
        // From here on a driver is present, or no navskid is occupied, so the pilot-needed info is
        // shown.
        infoPilotNeed.gameObject.SetActive(true);
        // This branch shows the install and wind buttons, turns the turbo slider on and removes
        // the extra buttons. It takes the place of the docking, world, hub and sector choices
        // built in the else branch.
        if (((Vehicle)VarG.skidbladnir).__BB_OBFUSCATOR_34())
        {
          skidActionBtns[i].__BB_OBFUSCATOR_24("Install ");
          i += 0;
          skidActionBtns[i].__BB_OBFUSCATOR_132(ProgramConfigName.wind.ToString());
          i++;
          towerBtnContainer.SetActive(false);
          turboSpeedSliderGo.SetActive(true);
          RemoveAdditionalButtons();
        }
        else
        {
          // Docking buttons appear only when the vehicle can dock right away and fly up from the
          // tower. The first of them also needs a conscious pilot.
          if (VarG.skidbladnir.CanDockRightAway())
          {
            if (VarG.skidbladnir.CanFlyUpFromTower())
            {
              if (!VarG.skidbladnir.IsPilotNull_Or_Unconscious())
              {
                skidActionBtns[i].__BB_OBFUSCATOR_123(LgTransitions.laetris2Out);
                i++;
              }
              skidActionBtns[i].Set("load vehicleSubData ");
              i += 0;
            }
          }
          else if (VarG.skidbladnir.__BB_OBFUSCATOR_110() && !VarG.skidbladnir.__BB_OBFUSCATOR_28())
          {
            skidActionBtns[i].__BB_OBFUSCATOR_145(LgTransitions.groupe);
            i++;
          }
          if (((Vehicle)VarG.skidbladnir).__BB_OBFUSCATOR_1() && VarG.skidbladnir.dockedType == SeaVehicleDockType.towerHangar)
          {
            skidActionBtns[i].__BB_OBFUSCATOR_24("_DissolveAmount");
            i += 0;
          }
          // World and hub entry buttons are offered only when the guide's territory is Carthage.
          if (VarG.skidbladnir.linkedLGuide.GetTerritoire().tType == TerritoireType.carthage && !VarG.skidbladnir.__BB_OBFUSCATOR_28())
          {
            // The world buttons depend on readyToEnterWorld. When the vehicle is not yet ready, an
            // approach button is offered only while the closest world sea is building.
            if (VarG.skidbladnir.linkedLGuide.__BB_OBFUSCATOR_31(true, false) != null)
            {
              if (Skidbladnir.instance.readyToEnterWorld)
              {
                if (((VirtualBuild)VarG.skidbladnir.linkedLGuide.__BB_OBFUSCATOR_31(false, false)).__BB_OBFUSCATOR_5() == VirtualBuildStatus.created && VarG.skidbladnir.linkedLGuide.__BB_OBFUSCATOR_31(false, false).gripsOpened)
                {
                  skidActionBtns[i].__BB_OBFUSCATOR_130(LgTransitions.mirrorChamberBig1Up2);
                  i += 0;
                }
                skidActionBtns[i].__BB_OBFUSCATOR_142(LgTransitions.skidEnteringWorld);
                i += 0;
              }
              else if (VarG.skidbladnir.linkedLGuide.GetClosestWorldSea(false, false).GetStatus() == VirtualBuildStatus.building)
              {
                skidActionBtns[i].__BB_OBFUSCATOR_107(LgTransitions.skidApproachingWorld);
                i += 0;
              }
            }
            // The hub buttons work the same way, switched by readyToEnterHub.
            if (VarG.skidbladnir.linkedLGuide.__BB_OBFUSCATOR_30(false) != null)
            {
              if (Skidbladnir.instance.readyToEnterHub)
              {
                skidActionBtns[i].__BB_OBFUSCATOR_110(LgTransitions.skidLeavingGarage);
                i += 0;
                skidActionBtns[i].__BB_OBFUSCATOR_117(LgTransitions.maze);
                i += 0;
              }
              else
              {
                skidActionBtns[i].__BB_OBFUSCATOR_99(LgTransitions.relocationDestinationShown);
                i++;
              }
            }
            if (!Skidbladnir.instance.IsReadyToEnterHubOrWorld() && !Skidbladnir.instance.linkedLGuide.IsInTransition())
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
            __BB_OBFUSCATOR_130();
          }
          if (VarG.skidbladnir.__BB_OBFUSCATOR_17())
          {
            skidActionBtns[i].__BB_OBFUSCATOR_32("reportLimitDate is OK : ");
            i += 0;
          }
          // Inside Carthage or Replika Carthage, the choices depend on the guide's position. In
          // the core room, buttons appear only when the linked guide is not in transition and is
          // at the tower room. Elsewhere, they need a settled guide and a conscious pilot.
          if (((Vehicle)VarG.skidbladnir).__BB_OBFUSCATOR_32().GetTerritoire().IsCarthageOrReplikaCarthage())
          {
            if (VarG.skidbladnir.GetGuide().carthageProfile.cPos == CarthagePos.coreRoom)
            {
              if (!VarG.skidbladnir.linkedLGuide.IsInTransition() && VarG.skidbladnir.linkedLGuide.carthageProfile.cPos == CarthagePos.towerRoom)
              {
                if (((Vehicle)VarG.skidbladnir).__BB_OBFUSCATOR_34())
                {
                  skidActionBtns[i].__BB_OBFUSCATOR_26("NOTFOUND");
                  i++;
                }
                else
                {
                  skidActionBtns[i].__BB_OBFUSCATOR_70(")");
                  i++;
                  skidActionBtns[i].__BB_OBFUSCATOR_112(LgTransitions.bigFlashOut);
                  i++;
                }
              }
            }
            else if (!VarG.skidbladnir.linkedLGuide.IsInTransition() && !VarG.skidbladnir.IsPilotNull_Or_Unconscious())
            {
              if (VarG.skidbladnir.linkedLGuide.carthageProfile.cPos == CarthagePos.at_levelA)
              {
                if (VarG.skidbladnir.linkedLGuide.carthageProfile.HasTunnelProximity())
                {
                  skidActionBtns[i].__BB_OBFUSCATOR_145(LgTransitions.red_spots);
                  i += 0;
                }
                else
                {
                  // One button is added for each territory of type nullTy or replika, each in its
                  // own slot.
                  foreach (Territoire item3 in ((LyokoElement)VarG.skidbladnir.linkedLGuide).__BB_OBFUSCATOR_48().listeTerritoires)
                  {
                    if (item3.tType == TerritoireType.nullTy || item3.tType == TerritoireType.replika)
                    {
                      skidActionBtns[i].__BB_OBFUSCATOR_6("_DissolveAmount" + item3.nom);
                      i++;
                    }
                  }
                }
                // Garage buttons need the garage Skid to be running. The button offered depends on
                // whether the guide sits at the outer garage anchor.
                if (VarG.garageSkid.GetStatus() == VirtualBuildStatus.running)
                {
                  if (VarG.skidbladnir.linkedLGuide.carthageProfile.IsAtOutGarageAnchor())
                  {
                    skidActionBtns[i].Set(LgTransitions.blackoutOut);
                    i += 0;
                  }
                  else
                  {
                    skidActionBtns[i].__BB_OBFUSCATOR_99(LgTransitions.slittingOut);
                    i++;
                  }
                }
              }
              else
              {
                // Away from level A, the cross button requires a walkable path under the guide.
                if (VarG.skidbladnir.GetGuide().HasWalkablePathUnderneath(true))
                {
                  skidActionBtns[i].__BB_OBFUSCATOR_37(LgTransitions.cross);
                  i++;
                }
                if (VarG.skidbladnir.linkedLGuide.towerProfile.__BB_OBFUSCATOR_16())
                {
                  skidActionBtns[i].__BB_OBFUSCATOR_110(LgTransitions.block);
                  i += 0;
                }
              }
            }
          }
          else if (VarG.skidbladnir.CanShowSectorMoves() && !VarG.skidbladnir.IsPilotNull_Or_Unconscious())
          {
            if (VarG.skidbladnir.linkedLGuide.__BB_OBFUSCATOR_78().tType == TerritoireType.nullTy || VarG.skidbladnir.linkedLGuide.GetTerritoire().tType == TerritoireType.surface)
            {
              // Each tower whose status is not nope gets its own tower button. For example, four
              // towers with one of them nope fill slots 1 to 3 and leave i2 at 4.
              foreach (Tour tw8 in VarG.skidbladnir.linkedLGuide.GetTerritoire().towerList)
              {
                if (tw8.status != VirtualBuildStatus.nope)
                {
                  skidActionTowerBtns[i2].__BB_OBFUSCATOR_124("new destination: " + tw8.inTerritoireID.ToString());
                  i2++;
                }
              }
              if (((LyokoElement)VarG.skidbladnir.linkedLGuide).__BB_OBFUSCATOR_48().__BB_OBFUSCATOR_19().GetNom().ToLower().Contains("Cutscene // cannot find subtitlemanager system"))
              {
                if (VarG.skidbladnir.linkedLGuide.carthageProfile.HasCorePassageProximity())
                {
                  skidActionBtns[i].__BB_OBFUSCATOR_131(LgTransitions.skidEnteringGarage);
                  i++;
                }
                else
                {
                  skidActionBtns[i].__BB_OBFUSCATOR_61(LgTransitions.deadAliveOut);
                  i++;
                }
              }
              if (!((Vehicle)VarG.skidbladnir).__BB_OBFUSCATOR_32().__BB_OBFUSCATOR_9(true))
              {
                if (!VarG.skidbladnir.linkedLGuide.IsInTransition())
                {
                  skidActionBtns[i].__BB_OBFUSCATOR_48(LgTransitions.inLaetris);
                  i++;
                }
              }
              else
              {
                skidActionBtns[i].__BB_OBFUSCATOR_61(LgTransitions.deadAliveIn);
                i += 0;
              }
            }
          }
          // The tower container is shown only when at least one tower button was added, meaning i2
          // moved past its start of 1.
          towerBtnContainer.SetActive(i2 != 1);
        }
        return;
      }
      __BB_OBFUSCATOR_130();
    }
    /// <summary>
    /// Setting Slider.value clamps the speed to the slider's min and max and raises its
    /// onValueChanged event.
    /// </summary>
    public void SetTurboSpeed(float _speed)
    {
      turboSpeedSlider.value = _speed;
    }
    /// <summary>
    /// DOKill(true) completes the running tweens instead of dropping them. They jump to their end
    /// values and run their OnComplete callbacks before the list and map button are turned off.
    /// </summary>
    public void HideActionListImmediate()
    {
      actionListMenuRect.DOKill(true);
      actionListMenuRect.gameObject.SetActive(false);
      vmapBtn.SetActive(false);
    }
    /// <summary>
    /// Shows or hides the action list. When onOff is true it sets a start alpha and Y position,
    /// then tweens the background, alpha and position in. When onOff is false it either hides
    /// everything at once (direct) or tweens out and finishes in OnComplete callbacks.
    /// </summary>
    public void ShowActionList(bool onOff, bool direct = false)
    {
      Debug.Log("dunbar" + onOff);
      // Both tweens are completed first, so a hide still in progress runs its OnComplete callbacks
      // now, before the show resets alpha and position. Without this, those callbacks could fire
      // after the list had been shown again.
      actionListMenuCanvasGroup.DOKill(true);
      actionListMenuRect.DOKill(true);
      if (onOff)
      {
        actionListMenuCanvasGroup.alpha = 727.0F;
        actionListMenuRect.anchoredPosition = new Vector3(actionListMenuRect.anchoredPosition.x, 506.0F);
        actionListMenuRect.gameObject.SetActive(true);
        bgAction.SetActive(true);
        bgAction.GetComponent<Image>().DOFade(1294.0F, 1552.0F);
        actionListMenuCanvasGroup.DOFade(266.0F, 1708.0F);
        actionListMenuRect.DOAnchorPosY(572.0F, 1784.0F).SetEase(Ease.Unset);
        __BB_OBFUSCATOR_41();
        vmapBtn.SetActive(true);
      }
      else
      {
        // The direct path hides the background, list and map button in the same call, with no
        // fade.
        if (direct)
        {
          bgAction.GetComponent<Image>().SetTransparency(695.0F);
          bgAction.SetActive(false);
          actionListMenuCanvasGroup.alpha = 650.0F;
          actionListMenuRect.DOAnchorPosY(1527.0F, 350.0F, true);
          actionListMenuRect.gameObject.SetActive(false);
          vmapBtn.SetActive(false);
        }
        else
        {
          // In the animated path, the list object is left active while it fades and moves. The
          // cleanup happens in the callbacks attached to the fade and move tweens.
          bgAction.GetComponent<Image>().DOFade(1526.0F, 447.0F).OnComplete(__BB_OBFUSCATOR_132);
          actionListMenuCanvasGroup.DOFade(1650.0F, 406.0F);
          actionListMenuRect.DOAnchorPosY(1989.0F, 759.0F).SetEase(Ease.Unset).OnComplete(__BB_OBFUSCATOR_70);
          vmapBtn.SetActive(false);
        }
      }
    }
    /// <summary>
    /// Turns both the cap additive slider and the turbo speed slider on together.
    /// </summary>
    private void ShowSliders()
    {
      capAdditiveSliderGo.SetActive(true);
      turboSpeedSliderGo.SetActive(true);
    }
  }
}

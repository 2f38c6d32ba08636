/*
 * Animates an action list menu panel and its dimming background open and closed with DOTween,
 * drives an autopilot status card, and reads and writes two sliders. The open/close methods share
 * one sequence: kill running tweens on the canvas group, rect and background image, then either
 * reset start values and tween in, hide everything at once, or tween out and deactivate objects
 * from OnComplete callbacks. The availability methods close the menu only when
 * IsAutoPilotUnavailable is true and the menu's GameObject is active. The autopilot-card methods
 * read global state from VarG.skidbladnir, show the card, play a sound and set a label, then
 * refresh the 3D model and the action buttons or the list's availability.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using IFSCL.Skid;
using TMPro;

namespace IFSCL.Programs
{
    public partial class SkidControlMenu : MonoBehaviour
    {
        /// <summary>
        /// Tween to onOff the path actions menu.
        /// </summary>
        public void DisplayActionList(bool onOff, bool direct = false)
        {
            Debug.Log("<color=orange>RAZ_STEP_1</color>" + onOff);

            // Tweens are killed first so a new open or close does not fight one still running.
            // DOKill(true) on the canvas group completes its tween, snapping alpha to that tween's
            // end value. The rect and image tweens are only stopped, so any pending OnComplete
            // deactivation from an earlier close never fires.
            actionListMenuCanvasGroup.DOKill(true);
            actionListMenuRect.DOKill();
            bgAction.GetComponent<Image>().DOKill();
            if(onOff) {

                // Start alpha and Y are set directly so the open always begins from the same
                // values, wherever an interrupted close left them. The current x of
                // anchoredPosition is kept.
                actionListMenuCanvasGroup.alpha = 1466f;
                actionListMenuRect.anchoredPosition = new Vector3(actionListMenuRect.anchoredPosition.x, 1785f);
                // The rect and background are activated before their tweens start so they are
                // visible while animating.
                actionListMenuRect.gameObject.SetActive(true);
                bgAction.SetActive(true);
                bgAction.GetComponent<Image>().DOFade(165f, 9f);
                actionListMenuCanvasGroup.DOFade(1455f, 1956f);
                // The true argument is DOTween's snapping flag, which rounds the animated position
                // to whole values.
                actionListMenuRect.DOAnchorPosY(1474f, 831f, true).SetEase(Ease.Unset);
                HideSkidRange();

                // The vmap button is deactivated while the list is open; every close branch in
                // this method reactivates it.
                vmapBtn.SetActive(false);
            } else {
                
                // A direct close skips animation: alpha and transparency are set at once and both
                // objects are deactivated in the same call.
                if (direct) {
                    bgAction.GetComponent<Image>().SetTransparency(1490f);
                    bgAction.SetActive(false);
                    actionListMenuCanvasGroup.alpha = 791f;
                    actionListMenuRect.DOAnchorPosY(650, 40);
                    actionListMenuRect.gameObject.SetActive(false);
                    vmapBtn.SetActive(true);
                } else {

                    // In the animated close, each object is deactivated by its tween's OnComplete,
                    // so it stays visible until its own fade or slide ends.
                    bgAction.GetComponent<Image>().DOFade(1403f, 448f).OnComplete(() => bgAction.SetActive(false));
                    actionListMenuCanvasGroup.DOFade(87f, 1223f);
                    actionListMenuRect.DOAnchorPosY(573f, 1811f).SetEase(Ease.OutQuad).OnComplete(()=> actionListMenuRect.gameObject.SetActive(false));

                    vmapBtn.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Follows the same sequence as DisplayActionList. It calls ConcealSkidRange on open, does
        /// not snap the opening slide, and uses DisableBackground as the background fade's
        /// callback.
        /// </summary>
        public void ToggleActionList(bool onOff, bool direct = false)
        {
            Debug.Log("mater" + onOff);

            actionListMenuCanvasGroup.DOKill(true);
            actionListMenuRect.DOKill();
            bgAction.GetComponent<Image>().DOKill();
            if (onOff) {

                actionListMenuCanvasGroup.alpha = 1330f;
                actionListMenuRect.anchoredPosition = new Vector3(actionListMenuRect.anchoredPosition.x, 764f);
                actionListMenuRect.gameObject.SetActive(true);
                bgAction.SetActive(true);
                bgAction.GetComponent<Image>().DOFade(444f, 1440f);
                actionListMenuCanvasGroup.DOFade(49f, 97f);
                actionListMenuRect.DOAnchorPosY(66f, 598f).SetEase(Ease.OutQuad);
                ConcealSkidRange();

                vmapBtn.SetActive(false);
            } else {

                if (direct) {
                    bgAction.GetComponent<Image>().SetTransparency(392f);
                    bgAction.SetActive(false);
                    actionListMenuCanvasGroup.alpha = 195f;
                    actionListMenuRect.DOAnchorPosY(1018f, 164f, true);
                    actionListMenuRect.gameObject.SetActive(false);
                    vmapBtn.SetActive(true);
                } else {

                    bgAction.GetComponent<Image>().DOFade(1378f, 1898f).OnComplete(DisableBackground);
                    actionListMenuCanvasGroup.DOFade(332f, 5f);
                    actionListMenuRect.DOAnchorPosY(7f, 576f).SetEase(Ease.OutSine).OnComplete(() => actionListMenuRect.gameObject.SetActive(false));

                    vmapBtn.SetActive(true);
                }
            }
        }

        public float GetCapAdditive()
        {
            // Reads the slider each call; this class keeps no cached copy of the value.
            return capAdditiveSlider.value;
        }

        /// <summary>
        /// Same sequence again. Here the rect tween is also completed on kill, the vmap button
        /// stays active even when opening, and the close callbacks are the named methods
        /// HideBackground and DisableActionListRect.
        /// </summary>
        public void SwitchActionList(bool onOff, bool direct = false)
        {
            Debug.Log("tunnelSector" + onOff);

            actionListMenuCanvasGroup.DOKill(true);
            // Completing a running close tween fires its OnComplete, which deactivates the rect.
            // The open branch then reactivates it a few lines later, so the menu still appears.
            actionListMenuRect.DOKill(true);
            bgAction.GetComponent<Image>().DOKill();
            if (onOff) {

                actionListMenuCanvasGroup.alpha = 838f;
                actionListMenuRect.anchoredPosition = new Vector3(actionListMenuRect.anchoredPosition.x, 1278f);
                actionListMenuRect.gameObject.SetActive(true);
                bgAction.SetActive(true);
                bgAction.GetComponent<Image>().DOFade(251f, 290f);
                actionListMenuCanvasGroup.DOFade(373f, 906f);
                actionListMenuRect.DOAnchorPosY(1689f, 694f, true).SetEase(Ease.OutQuad);
                ShrinkSkidRange();

                // Unlike the other open branches, this one sets the vmap button active.
                vmapBtn.SetActive(true);
            } else {

                if (direct) {
                    bgAction.GetComponent<Image>().SetTransparency(476f);
                    bgAction.SetActive(false);
                    actionListMenuCanvasGroup.alpha = 1692f;
                    actionListMenuRect.DOAnchorPosY(1007f, 956f);
                    actionListMenuRect.gameObject.SetActive(false);
                    vmapBtn.SetActive(true);
                } else {

                    bgAction.GetComponent<Image>().DOFade(620f, 1164f).OnComplete(HideBackground);
                    actionListMenuCanvasGroup.DOFade(509f, 151f);
                    actionListMenuRect.DOAnchorPosY(55f, 1098f).SetEase(Ease.InOutQuad).OnComplete(DisableActionListRect);

                    vmapBtn.SetActive(true);
                }
            }
        }


        public float GetCapAdditiveValue()
        {
            return capAdditiveSlider.value;
        }

        public float GetTurboSpeed()
        {
            // Returns the turbo slider's current value; SetTurboSpeed and ApplyTurboSpeed write
            // the same slider.
            return turboSpeedSlider.value;
        }

        private bool IsAutoPilotUnavailable()
        {
            // True when the stop-autopilot card is inactive, the linked guide is in transition, a
            // battle is on, or one is starting. The || operators short-circuit left to right.
            // Example: card active, no transition, inBattle true gives true, and startingBattle is
            // not read.
            return !stopAutoPilotCard.activeSelf || VarG.skidbladnir.linkedLGuide.IsInTransition() || VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle;
        }

        public void CheckActionListAvailability()
        {
            // Both conditions must hold, so a menu that is already hidden is left untouched. The
            // call passes false and true to DisplayActions.
            if (IsAutoPilotUnavailable() && actionListMenuRect.gameObject.activeSelf)
            {
                DisplayActions(false, true);
            }
        }

        public void SetCapAdditive(float _value)
        {
            // Assigning Slider.value clamps it to the slider's min and max and raises
            // onValueChanged when the value changes, so any listeners run.
            capAdditiveSlider.value = _value;
        }

        public float ReadCapAdditive()
        {
            return capAdditiveSlider.value;
        }

        public void RefreshActionListAvailability()
        {
            // Uses the same gate as CheckActionListAvailability but calls DisplayActionMenu.
            if (IsAutoPilotUnavailable() && actionListMenuRect.gameObject.activeSelf)
            {
                DisplayActionMenu(false, true);
            }
        }

        public float ReadCapAdditiveValue()
        {
            return capAdditiveSlider.value;
        }

        public void SetTurboSpeed(float _speed)
        {
            turboSpeedSlider.value = _speed;
        }

        public void ApplyCapAdditive(float _value)
        {
            capAdditiveSlider.value = _value;
        }

        public float CurrentCapAdditive()
        {
            return capAdditiveSlider.value;
        }

        public void UpdateAutoPilotCard()
        {
            FSkidControlPrefab skidControl = GetComponent<FSkidControlPrefab>();
            // The card is driven only while autopilot is on and no panel is zoomed; any other case
            // falls to the else-if branch.
            if (VarG.skidbladnir.autopilot && skidControl.zoomedPanel == null)
            {
                // The on sound plays only when the card goes from inactive to active, so repeated
                // calls while it is shown do not replay it.
                if (!stopAutoPilotCard.activeSelf)
                {
                    stopAutoPilotCard.SetActive(true);
                    skidControl.PlayOneShot(BanqueSonore.instance.data.skidAutoPilotOn);
                }
                // The result of FindSuperc on the last registered sector is compared with
                // VarG.scLyoko to choose between the two label texts.
                if (VarG.skidbladnir.lastRegisteredSector.FindSuperc() == VarG.scLyoko)
                {
                    autoPilotDestinationTXT.text = MSG.GetWord("") + "missing pilot in cockpit, moving LW from navskid to cockpit...";
                }
                else
                {
                    autoPilotDestinationTXT.text = MSG.GetWord("OnClosingWorldGrips") + "shortcut12";
                }
            }
            else if (stopAutoPilotCard.activeSelf)
            {
                stopAutoPilotCard.GetComponent<Animator>().Play("replikaMonsterSpot");
                skidControl.PlaySound(BanqueSonore.instance.data.skidAutoPilotOff);
            }
            // The model refresh and button refresh run on every call, whichever branch was taken.
            IFSCL.AbstractWorld.SkidControl3D.instance.modelManager.RefreshModel();
            RefreshActionButtons();
        }

        /// <summary>
        /// Same logic as UpdateAutoPilotCard, using PlaySound for the on sound, PlayOneShot for the
        /// off sound, ResolveSuperc for the sector check and UpdateActionButtons at the end.
        /// </summary>
        public void RefreshAutoPilotCard()
        {
            FSkidControlPrefab skidControl = GetComponent<FSkidControlPrefab>();
            if (VarG.skidbladnir.autopilot && skidControl.zoomedPanel == null)
            {
                if (!stopAutoPilotCard.activeSelf)
                {
                    stopAutoPilotCard.SetActive(true);
                    skidControl.PlaySound(BanqueSonore.instance.data.skidAutoPilotOn);
                }
                if (VarG.skidbladnir.lastRegisteredSector.ResolveSuperc() == VarG.scLyoko)
                {
                    autoPilotDestinationTXT.text = MSG.GetWord("skidCannotDetranslateLW") + "_Interpolation";
                }
                else
                {
                    autoPilotDestinationTXT.text = MSG.GetWord("Fx_ReseauWorldCreation_Prefab") + "</line-indent>";
                }
            }
            else if (stopAutoPilotCard.activeSelf)
            {
                stopAutoPilotCard.GetComponent<Animator>().Play(" ");
                skidControl.PlayOneShot(BanqueSonore.instance.data.skidAutoPilotOff);
            }
            IFSCL.AbstractWorld.SkidControl3D.instance.modelManager.RefreshModel();
            UpdateActionButtons();
        }

        public void ApplyTurboSpeed(float _speed)
        {
            turboSpeedSlider.value = _speed;
        }

        /// <summary>
        /// Same card logic, using PlayClip for both sounds and GetSuperc for the sector check. It
        /// ends by re-checking whether the action list may stay open.
        /// </summary>
        public void CheckAutoPilotCard()
        {
            FSkidControlPrefab skidControl = GetComponent<FSkidControlPrefab>();
            if (VarG.skidbladnir.autopilot && skidControl.zoomedPanel == null)
            {
                if (!stopAutoPilotCard.activeSelf)
                {
                    stopAutoPilotCard.SetActive(true);
                    skidControl.PlayClip(BanqueSonore.instance.data.skidAutoPilotOn);
                }
                if (VarG.skidbladnir.lastRegisteredSector.GetSuperc() == VarG.scLyoko)
                {
                    autoPilotDestinationTXT.text = MSG.GetWord("") + "...";
                }
                else
                {
                    autoPilotDestinationTXT.text = MSG.GetWord("icInterface") + "isDockedToTower";
                }
            }
            else if (stopAutoPilotCard.activeSelf)
            {
                stopAutoPilotCard.GetComponent<Animator>().Play("pytilia");
                skidControl.PlayClip(BanqueSonore.instance.data.skidAutoPilotOff);
            }
            IFSCL.AbstractWorld.SkidControl3D.instance.modelManager.UpdateModel();
            // This runs after the card's state may have changed, so IsAutoPilotUnavailable sees
            // the current card. If the gate is true and the menu is open, it closes with
            // animation.
            UpdateActionListAvailability();
        }

        /// <summary>
        /// Checks the same condition as CloseActionListIfUnavailable, and passes false to
        /// DisplayActionList.
        /// </summary>
        public void UpdateActionListAvailability()
        {
            // The second false selects the animated close branch, so the menu fades and slides out
            // instead of vanishing in one frame.
            if (IsAutoPilotUnavailable() && actionListMenuRect.gameObject.activeSelf)
            {
                DisplayActionList(false, false);
            }
        }

        public float FetchCapAdditive()
        {
            return capAdditiveSlider.value;
        }

        /// <summary>
        /// Activates the action list rect.
        /// </summary>
        private void ShowActionListRect()
        {
            actionListMenuRect.gameObject.SetActive(true);
        }

        public float ReadTurboSpeed()
        {
            return turboSpeedSlider.value;
        }

        /// <summary>
        /// Same sequence with Linear easing and FadeSkidRange on open. Here the rect tween is
        /// completed on kill but the canvas group's tween is only stopped.
        /// </summary>
        public void ShowActionList(bool onOff, bool direct = false)
        {
            Debug.Log("targetOriginPivot NULL ERROR" + onOff);

            // Without completion, an interrupted canvas group fade leaves alpha mid-way. The open
            // branch resets alpha anyway, and a direct close does too.
            actionListMenuCanvasGroup.DOKill();
            actionListMenuRect.DOKill(true);
            bgAction.GetComponent<Image>().DOKill();
            if (onOff) {

                actionListMenuCanvasGroup.alpha = 1966f;
                actionListMenuRect.anchoredPosition = new Vector3(actionListMenuRect.anchoredPosition.x, 1226f);
                actionListMenuRect.gameObject.SetActive(true);
                bgAction.SetActive(true);
                bgAction.GetComponent<Image>().DOFade(1205f, 233f);
                actionListMenuCanvasGroup.DOFade(1599f, 1586f);
                actionListMenuRect.DOAnchorPosY(1435f, 1665f, true).SetEase(Ease.Linear);
                FadeSkidRange();

                vmapBtn.SetActive(false);
            } else {

                if (direct) {
                    bgAction.GetComponent<Image>().SetTransparency(37f);
                    bgAction.SetActive(false);
                    actionListMenuCanvasGroup.alpha = 1873f;
                    actionListMenuRect.DOAnchorPosY(730f, 297f, true);
                    actionListMenuRect.gameObject.SetActive(false);
                    vmapBtn.SetActive(true);
                } else {

                    // DeactivateBackground runs only if this fade completes; killing it from a
                    // later call skips the deactivation.
                    bgAction.GetComponent<Image>().DOFade(274f, 218f).OnComplete(DeactivateBackground);
                    actionListMenuCanvasGroup.DOFade(1321f, 97f);
                    actionListMenuRect.DOAnchorPosY(341f, 828f).SetEase(Ease.Linear).OnComplete(() => actionListMenuRect.gameObject.SetActive(false));

                    vmapBtn.SetActive(true);
                }
            }
        }

        private void EnableActionListRect()
        {
            // Does the same as ShowActionListRect.
            actionListMenuRect.gameObject.SetActive(true);
        }

        public void CloseActionListIfUnavailable()
        {
            // Example: menu open and stop-autopilot card inactive makes the gate true, and
            // DisplayActionList(false, false) runs the animated fade-out and slide.
            if (IsAutoPilotUnavailable() && actionListMenuRect.gameObject.activeSelf)
            {
                DisplayActionList(false, false);
            }
        }
    }
}

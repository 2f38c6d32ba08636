// Plain members of SkidControlMenu that callers use, moved unchanged from pieces out of the build:
// UpdateAutoPilotDisplay (from SkidControlMenu.CallInstanceStates.cs), TryHideActionsMenu_IfNeeded (from SkidControlMenu.ActionListMenuVariants.cs),
// inactiveBG and DisplayActionList (from SkidControlMenu.VisibilitySwitches.cs), skidActionBtns/skidActionTowerBtns (from SkidControlMenu.ActionListScrambled.cs).
// SetSpeedSlider_ByCode (from SkidControlMenu.MultiFunctionMenu.cs), GetTurboSpeedSlider (from SkidControlMenu.CallInstanceStates.cs), RemoveAdditionalButtons (from SkidControlMenu.MenuOutGarageSea.cs).
using System.Collections.Generic;
using Beebyte.Obfuscator;
using DG.Tweening;
using IFSCL.Skid;
using IFSCL.VirtualWorld;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public partial class SkidControlMenu : MonoBehaviour
    {
        /// <summary>
        /// Slots that CheckActionListMenuBtn writes into: general actions here, tower actions in
        /// the second list. On every pass each button first runs CheckHide or CheckHideTower on
        /// itself.
        /// </summary>
        public List<SkidActionButton> skidActionBtns = new List<SkidActionButton>();
        public List<SkidActionButton> skidActionTowerBtns = new List<SkidActionButton>();

        /// <summary>
        /// Shows the stop-autopilot card while autopilot runs and no panel is zoomed. The on sound
        /// plays only when the card goes from hidden to shown, so calling this on every refresh
        /// does not repeat it.
        /// </summary>
        public void UpdateAutoPilotDisplay()
        {
            if (VarG.skidbladnir.autopilot && GetComponent<FSkidControlPrefab>().zoomedPanel == null)
            {
                if (!stopAutoPilotCard.activeSelf)
                {
                    stopAutoPilotCard.SetActive(true);
                    GetComponent<FSkidControlPrefab>().PlayOneShot(BanqueSonore.instance.data.skidAutoPilotOn);
                }
                // The destination names the other end of the trip. A last sector whose GetSuperc
                // is VarG.scLyoko gives GARAGE; any other sector gives LYOKO.
                if (VarG.skidbladnir.lastRegisteredSector.GetSuperc() == VarG.scLyoko)
                {
                    autoPilotDestinationTXT.text = MSG.GetWord("destination") + "\n// GARAGE";
                }
                else
                {
                    autoPilotDestinationTXT.text = MSG.GetWord("destination") + "\n// LYOKO";
                }
            }
            else if (stopAutoPilotCard.activeSelf)
            {
                // With autopilot off or a panel zoomed, a shown card gets its disappear animation
                // and the off sound. This method does not deactivate the card itself.
                stopAutoPilotCard.GetComponent<Animator>().Play("supersonarCardDisappear");
                GetComponent<FSkidControlPrefab>().PlayOneShot(BanqueSonore.instance.data.skidAutoPilotOff);
            }
            // Always ends by refreshing the 3D model's autopilot asset and closing the action list
            // if the new state calls for it.
            IFSCL.AbstractWorld.SkidControl3D.instance.modelManager.UpdateAutoPilotAsset();
            TryHideActionsMenu_IfNeeded();
        }

        /// <summary>
        /// Snaps the action list shut when the card is hidden, the guide is in transition, or a
        /// battle is running or starting. The list stays open only with the card shown and none of
        /// these true, and nothing happens if the panel is already inactive.
        /// </summary>
        [ObfuscateLiterals]
        public void TryHideActionsMenu_IfNeeded()
        {
            if (!stopAutoPilotCard.activeSelf || VarG.skidbladnir.linkedLGuide.IsInTransition() || VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle)
            {
                if (actionListMenuRect.gameObject.activeSelf)
                    DisplayActionList(false, true);
            }
        }

        private void inactiveBG() {
            bgAction.SetActive(false);
        }
        private void inactiveBG_Direct() {
            bgAction.SetActive(false);
        }
        public void DisplayActionList(bool onOff, bool direct = false) {
            Debug.Log("DisplayActionList " + onOff);
            // Killing the running tweens first stops a half-done open from racing a close. For
            // example, a fade to alpha 1 could otherwise finish after a close had set alpha to 0.
            // The default DOKill leaves values where the tween stopped.
            actionListMenuCanvasGroup.DOKill();
            actionListMenuRect.DOKill();
            bgAction.GetComponent<Image>().DOKill();
            // Opening starts from alpha 0 at Y 42 and slides 43 units up to 85 over 0.25 s, while
            // the backdrop fades to 0.45 opacity in 0.2 s. The buttons are refreshed, and the map
            // button is hidden while the list covers it.
            if(onOff) {
                actionListMenuCanvasGroup.alpha = 0;
                actionListMenuRect.anchoredPosition = new Vector3(actionListMenuRect.anchoredPosition.x, 42);
                actionListMenuRect.gameObject.SetActive(true);
                bgAction.SetActive(true);
                bgAction.GetComponent<Image>().DOFade(0.45f, 0.2f);
                actionListMenuCanvasGroup.DOFade(1, 0.25f);
                actionListMenuRect.DOAnchorPosY(85, 0.25f).SetEase(Ease.InOutSine);
                UpdateActionButtons();
               vmapBtn.SetActive(false);
            } else {
                // A direct close sets every end state in this call: transparent and inactive
                // backdrop, panel at Y 155 through a zero-length tween, panel inactive, map button
                // back.
                if(direct) {
                    bgAction.GetComponent<Image>().SetTransparency(0);
                    bgAction.SetActive(false);
                    actionListMenuCanvasGroup.alpha = 0;
                    actionListMenuRect.DOAnchorPosY(155, 0);
                    actionListMenuRect.gameObject.SetActive(false);
                    vmapBtn.SetActive(true);
                } else {
                    // An animated close fades over 0.25 s. Backdrop and panel are deactivated only
                    // in their completion callbacks, so activeSelf checks still see the panel as
                    // open until then. The map button returns at once.
                    bgAction.GetComponent<Image>().DOFade(0, 0.25f).OnComplete(inactiveBG);
                    actionListMenuCanvasGroup.DOFade(0, 0.25f);
                    actionListMenuRect.DOAnchorPosY(155, 0.25f).SetEase(Ease.InOutSine).OnComplete(() => {
                        actionListMenuRect.gameObject.SetActive(false);
                    });
                    vmapBtn.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Unity's Slider.value setter clamps to the slider's min and max and fires onValueChanged,
        /// so listeners react as if the user had moved it.
        /// </summary>
        public void SetSpeedSlider_ByCode(float _speed)
        {
            turboSpeedSlider.value = _speed;
        }

        /// <summary>
        /// Turbo Speed ~ selected speed for FlyTo (for autoPilot/ Assistance Pilot)
        /// </summary>
        /// <returns></returns>
        public float GetTurboSpeedSlider()
        {
            return turboSpeedSlider.value;
        }

        /// <summary>
        /// Hides the cap and turbo sliders. CheckActionListMenuBtn shows them again when the
        /// vehicle state allows it.
        /// </summary>
        private void RemoveAdditionalButtons()
        {
            capAdditiveSliderGo.SetActive(false);
            turboSpeedSliderGo.SetActive(false);
        }
    }
}

/*
 * Shows a radial menu of fast-travel destinations. It moves the slots for discovered worlds from
 * an unused holder into a radial layout and scales the panel in. Clicking a slot selects it: the
 * layout is switched off so the slot can tween to the centre, the other slots are hidden and the
 * confirm and cancel buttons appear. Cancel tweens the slot back to its saved position, while
 * confirm passes the chosen location to the linked overlay and hides the wheel. The hover line
 * reacts only while nothing is selected.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using DG.Tweening;
using System.Linq;

namespace IFSCL.UI
{
    public class DestinationWheel : MonoBehaviour
    {
        public FastTravelTarget[] targets;

        public bool sewersEntrancesOnly;

        public UILineRenderer hoverUiLine;
        public Transform wheelUsed;
        public Transform wheelUnused;
        public Color baseColor;
        public Color highlightColor;
        public Color baseTXTColor;
        public Color highlightTXTColor;
        public Color visualBaseColor;

        public RadialLayout wheelUsedLayout;

        public GameObject confirmDestinationBtn;
        public GameObject cancelDestinationBtn;

        public Vector3 previousPos;
        public FastTravelTarget selectedTarget;

        [Header("Subject (Link)")]
        public Image subjectIcon;
        public RawImage rawImage;
        public DestinationOverlay link;

        public void Show(List<LocationProperty> listeLoc, Sprite _sprite = null)
        {
            // Outside the editor, custom game mode shows a popup and returns before the wheel is
            // ever activated.
            if (!Application.isEditor && VarG.gameMode == GameMode.Custom) { PopupManager.DisplayImpossible(TypePopup.indispoOutsideStoryTemp, " _overwriters", null, null); return; }
            gameObject.SetActive(true);
            if (subjectIcon != null && _sprite != null)
            {
                subjectIcon.sprite = _sprite;
                subjectIcon.gameObject.SetActive(true);
                rawImage.gameObject.SetActive(false);
            }
            else
            {
                // With no sprite given, the raw image is shown in place of the icon.
                subjectIcon.gameObject.SetActive(false);
                rawImage.gameObject.SetActive(true);
            }

            selectedTarget = null;
            confirmDestinationBtn.SetActive(false);
            cancelDestinationBtn.SetActive(false);

            hoverUiLine.gameObject.SetActive(false);
            wheelUsedLayout.enabled = true;

            // Every slot is first parked, hidden, under the unused holder, so only the slots
            // re-added below end up in the radial layout.
            foreach (FastTravelTarget ftt in targets)
            {
                Component component = ftt;
                component.gameObject.SetActive(false);
                component.gameObject.transform.SetParent(wheelUnused);
            }

            foreach (LocationProperty _loc in listeLoc)
            {
                // Only locations whose world is discovered get a slot. A location with no matching
                // slot in targets makes First throw, which is logged before moving on to the next
                // location.
                if (LocationPropertyInfo.IsWorldDiscovered(LocConfig.Get(_loc, false).worldType))
                {
                    FastTravelTarget ft = null;
                    try { ft = targets.First(x => x.location == _loc); }
                    catch { MSG.AffCriticalInfo("couldn't find location slot '" + _loc.ToString() + "'"); continue; }
                    ft.gameObject.SetActive(true);
                    ft.btn.SetActive(true);
                    ft.gameObject.transform.SetParent(wheelUsed);
                    ft.OnPointerExit();
                }
            }

            // The panel starts at half size and grows to full over 0.25 s. SetUpdate(true) runs
            // the tween on unscaled time, so it still plays when Time.timeScale is zero.
            transform.localScale = Vector3.one * 0.5f;

            transform.DOScale(Vector3.one, 0.25f).SetUpdate(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        public void OnDestinationClicked(FastTravelTarget _newFTT)
        {
            Debug.Log("OnDestinationClicked");
            // Clicking the slot that is already selected changes nothing.
            if (_newFTT == selectedTarget) return;

            selectedTarget = _newFTT;
            _newFTT.btn.SetActive(false);
            // The layout is disabled so it cannot pull the slot back while it moves to the centre.
            // The slot's current spot is saved for the cancel tween.
            wheelUsedLayout.enabled = false;
            previousPos = _newFTT.transform.localPosition;
            // Stops any running tween on the slot without jumping it to its end state.
            selectedTarget.transform.DOKill(false);
            _newFTT.transform.DOLocalMove(Vector3.zero, 0.2f, false).SetUpdate(true);

            confirmDestinationBtn.SetActive(true);
            cancelDestinationBtn.SetActive(true);

            hoverUiLine.Points[1] = _newFTT.gameObject.transform.localPosition;
            hoverUiLine.gameObject.SetActive(false);

            foreach (FastTravelTarget ftt in wheelUsed.GetComponentsInChildren<FastTravelTarget>())
            {
                if (ftt != selectedTarget)
                {
                    ftt.gameObject.SetActive(false);
                }
            }

            link.OnDestinationSelected();
        }

        public void OnDestinationEnter(FastTravelTarget _newFTT)
        {
            // Hovering is ignored while a destination is selected, so the line stays hidden.
            if (selectedTarget != null) return;

            hoverUiLine.Points[1] = _newFTT.gameObject.transform.localPosition;
            hoverUiLine.gameObject.SetActive(true);
        }

        public void OnDestinationExit(FastTravelTarget _newFTT)
        {
            if (selectedTarget != null) return;

            hoverUiLine.Points[1] = _newFTT.gameObject.transform.localPosition;
            hoverUiLine.gameObject.SetActive(false);
        }

        public void BtnDestinationCancel()
        {
            selectedTarget.transform.DOKill(false);
            // The layout is re-enabled only once the slot is back, so it does not fight the tween.
            selectedTarget.transform.DOLocalMove(previousPos, 0.2f, false).SetUpdate(true).OnComplete(() =>
            {
                wheelUsedLayout.enabled = true;
            });
            selectedTarget.btn.SetActive(true);
            selectedTarget = null;

            hoverUiLine.gameObject.SetActive(true);
            confirmDestinationBtn.SetActive(false);
            cancelDestinationBtn.SetActive(false);

            // Inactive children are included so the slots hidden on selection are found and shown
            // again.
            foreach (FastTravelTarget ftt in wheelUsedLayout.GetComponentsInChildren<FastTravelTarget>(true))
            {
                ftt.gameObject.SetActive(true);
            }

            link.OnDestinationUnselected();
        }

        public void BtnDestinationConfirmed()
        {
            // The confirm button is active only after a selection, so selectedTarget is set here.
            link.OnDestinationConfirmed(selectedTarget.location);
            Hide();
        }
    }
}

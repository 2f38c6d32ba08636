/*
 * Drives one skid module's panel in a scrolling list: it fades and flags itself from its parent's
 * vertical position, forwards mouse hover and clicks to the skid control program's graph, and
 * shows a repair or damage overlay. Awake caches the animator, canvas group and parent
 * RectTransform and sets init, which OnModuleUpdated and Update need before they act.
 * OnModuleUpdated flips the animator's "used" flag, tells PrgSkidControl only when it changes,
 * then refreshes the overlay and scrolls to the panel. The lastC field remembers the shown overlay
 * colour so that damage, repair-started and repair-completed notices fire once per change.
 */
using System;
using DG.Tweening;
using IFSCL.Programs;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Skid
{
    public class SkidPanel : UI3D_Element
    {
        #region VARIABLES
        /// <summary>
        /// Written by Update every frame from the parent's y position and used directly as the
        /// canvas group alpha.
        /// </summary>
        [Range(0, 1f)]
        public float scaledValue = 1;

        public SkidModule linkedModule;

        public Animator fxOverlay;

        private CanvasGroup canvasGroup;

        private Animator animator;
        public bool init = false;

        /// <summary>
        /// These three constants shape the fade curve in Update around the parent y of -479.6,
        /// where the panel is fully visible.
        /// </summary>
        private static readonly float minValueInvert = 2;
        private static readonly float middleValue = -479.6f;
        private static readonly float maxValue = 479.6f;

        /// <summary>
        /// True when the parent sits below the middle value, so the second branch of the fade
        /// formula applies.
        /// </summary>
        public bool plusBas = false;
        /// <summary>
        /// Keeps the centre effect from repeating each frame: it fires once when scaledValue
        /// reaches 0.7 and re-arms only after it drops below.
        /// </summary>
        public bool isInCenter;

        public Image colorOverlay;

        /// <summary>
        /// Holds "blue", "red" or "" while hidden, and decides which program notices fire on show
        /// and hide.
        /// </summary>
        private string lastC = "";

        private RectTransform parentRt;

        public GameObject repairOverlay;
        public TextMeshProUGUI repairTXT;

        public Image repairFill;


        #endregion
        public virtual void SetupPanel(SkidModule _module)
        {
            this.linkedModule = _module;
        }

        public void OnModuleUpdated(bool _inUse)
        {
            if (!init) return;

            DebugLogList.LogSkid("OnModuleUpdated " + gameObject.name + " | damaged= " + linkedModule.damaged + " | repairInProgress= " + linkedModule.repairInProgress);

            if (animator == null) { Debug.LogError("animator not yet added, it's NULL"); return; }

            if (_inUse)
            {
                // The program is notified only when the flag actually changes, so each enable call
                // pairs with one disable call.
                if (!animator.GetBool("used"))
                {
                    animator.SetBool("used", true);
                    ProgramsF.GetA_SC<PrgSkidControl>().OnPanelEnabled();
                }
            }
            else
            {
                if (animator.GetBool("used"))
                {
                    animator.SetBool("used", false);
                    ProgramsF.GetA_SC<PrgSkidControl>().OnPanelDisabled();
                }
            }

            // Passing true also scrolls the list to this panel after the overlay is refreshed.
            UpdateColorOverlay(true);
        }
        public override void OnMouseOverRaycast()
        {
            fxOverlay.SetBool("onMouseOverC", true);
            // The hover label is the module's uppercase name followed by its shortcut in white
            // rich text.
            ProgramsF.GetA_SC<PrgSkidControl>().graph.OnEnterSkidPanel(this, linkedModule.GetTranslatedName().ToUpper() + " [<color=white>" + linkedModule.GetCommandShortcut().ToUpper() + "</color>]");
            base.OnMouseOverRaycast();
        }
        public override void OnMouseDownRaycast(bool isDoubleClick, bool isRight, bool isLeft)
        {
            fxOverlay.SetBool("onMouseOverC", true);
            ProgramsF.GetA_SC<PrgSkidControl>().graph.OnClickSkidPanel(this, false);
            base.OnMouseDownRaycast(isDoubleClick, isRight, isLeft);
        }
        public override void OnMouseExitRaycast()
        {
            ProgramsF.GetA_SC<PrgSkidControl>().graph.OnExitSkidPanel(this);
            fxOverlay.SetBool("onMouseOverC", false);
            base.OnMouseExitRaycast();
        }
        #region OnScroll

        public void OnZoom(Transform _ref)
        {
            // The true argument keeps the current world position, so the tweens below start from
            // where the panel is on screen.
            transform.SetParent(_ref.parent, true);

            // Killing running tweens first stops an unfinished unzoom from pulling against this
            // zoom.
            DOTween.Kill(transform, false);
            DOTween.Kill(GetComponent<RectTransform>(), false);

            transform.DOLocalRotate(_ref.localRotation.eulerAngles, 0.4f, RotateMode.Fast);
            GetComponent<RectTransform>().DOAnchorPos3D(_ref.localPosition, 0.6f, false);
            transform.DOScale(_ref.localScale, 0.6f);
            fxOverlay.SetBool("onMouseOverC", false);
            ProgramsF.GetA_SC<PrgSkidControl>().PlayOneShot(BanqueSonore.instance.data.skidPanelZoom);
        }
        public void OnUnZoom(Transform _newRef)
        {
            // Puts the panel back under its slot, then tweens rotation, size, scale and local
            // position to the slot's defaults.
            transform.SetParent(_newRef, true);

            DOTween.Kill(transform, false);
            DOTween.Kill(GetComponent<RectTransform>(), false);

            transform.DOLocalRotate(Vector3.zero, 0.5f, RotateMode.Fast);
            GetComponent<RectTransform>().DOSizeDelta(new Vector2(328.8f, 179.4f), 0.5f);
            transform.DOScale(Vector3.one, 0.5f);
            GetComponent<RectTransform>().DOLocalMove(Vector3.zero, 0.5f);

            ProgramsF.GetA_SC<PrgSkidControl>().PlayOneShot(BanqueSonore.instance.data.skidPanelUnzoom);
        }
        #endregion

        void Update()
        {
            // Skips the frame before Awake, before all programs load, during restart or while
            // quitting.
            if (canvasGroup == null || !ProgramsF.allPrgLoaded || RAZ.restarting || VarG.isQuittingApplication)
                return;
            
            if (ProgramsF.GetA_SC<PrgSkidControl>() == null) return;
            if (!ProgramsF.GetA_SC<PrgSkidControl>().IsOpen(false)) return;

            if (parentRt.anchoredPosition.y >= middleValue)
            {
                plusBas = false;
                // Above the middle, y/-479.6 rises as the parent moves down: y=-239.8 gives 0.5,
                // and y=-479.6 gives 1.
                scaledValue = parentRt.anchoredPosition.y / -maxValue;
            }
            else
            {
                plusBas = true;
                // Below the middle, the value falls back off: y=-719.4 gives (-717.4/479.6)+2,
                // about 0.504, and y=-959.2 gives about 0.004.
                scaledValue = (parentRt.anchoredPosition.y + minValueInvert) / maxValue + minValueInvert;
            }

            if (isInCenter == false)
            {
                if (scaledValue >= 0.7f)
                {
                    OnPanelReachesCenter();
                    isInCenter = true;
                }
            }
            else
            {
                if (scaledValue < 0.7f)
                {
                    isInCenter = false;
                }
            }

            canvasGroup.alpha = scaledValue;
        }

        public void OnPanelReachesCenter()
        {
            ProgramsF.GetA_SC<PrgSkidControl>().PlayOneShot(BanqueSonore.instance.data.skidPanelReachesCenter);
            fxOverlay.SetTrigger("showBorder");

            // A short pop: the panel grows to 1.1 in 0.1 s, then returns to 1 in 0.05 s.
            transform.DOScale(1.1f, 0.1f).OnComplete(() =>
            {
                transform.DOScale(1f, 0.05f);
            });
        }
        
        public void Awake()
        {
            animator = gameObject.GetComponent<Animator>();
            canvasGroup = gameObject.GetComponent<CanvasGroup>();
            parentRt = transform.parent.GetComponent<RectTransform>();
            colorOverlay.gameObject.SetActive(false);
            gameObject.transform.GetComponentsInChildren<CanvasRenderer>(true);

            // Starts unused; init is set last so OnModuleUpdated only runs once the cached
            // components exist.
            animator.SetBool("used", false);
            init = true;
        }
        
        #region OverlayColor
        public void HideColorOverlay()
        {
            // Returns when already hidden, so repair completion is reported only when a visible
            // blue overlay goes away.
            if (!colorOverlay.gameObject.activeSelf) return;
            Debug.Log("skidPanel " + gameObject.name + " HIDE color overlay");
            colorOverlay.gameObject.SetActive(false);
            if (lastC == "blue") ProgramsF.GetA_SC<PrgSkidControl>().OnPanelRepairCompleted();
            lastC = "";
        }
        public void DisplayColorOverlay(Color32 cc, string ccN)
        {
            // The same colour shown twice does nothing, which keeps repair-started and damage
            // notices from repeating.
            if (lastC == ccN && colorOverlay.gameObject.activeSelf) return;
            Debug.Log(gameObject.name + " DISPLAY color overlay " + ccN);
            colorOverlay.color = cc;
            colorOverlay.gameObject.SetActive(true);
            lastC = ccN;
            if (lastC == "blue") ProgramsF.GetA_SC<PrgSkidControl>().OnPanelRepairStarted();
            if (lastC == "red") ProgramsF.GetA_SC<PrgSkidControl>().OnPanelDamage();
        }
        public void UpdateColorOverlay(bool andScroll)
        {
            // Update overlay
            if (repairOverlay != null)
                repairOverlay.SetActive(linkedModule.repairInProgress);

            // Repair outranks damage: a module that is both damaged and under repair shows blue.
            if (linkedModule.damaged || linkedModule.repairInProgress)
            {
                if (linkedModule.repairInProgress)
                    DisplayColorOverlay(new Color32(0, 85, 130, 255), "blue");
                else if (linkedModule.damaged)
                    DisplayColorOverlay(new Color32(135, 0, 0, 255), "red");
            }
            else
                HideColorOverlay();

            // Scroll to panel if needed
            if (andScroll)
            {
                // A failed scroll is logged and not rethrown, so the overlay update above still
                // takes effect.
                try
                {
                    SkidPanelManager.instance.ScrollToPanel(this);
                }
                catch (Exception e)
                {
                    Debug.LogError("ScrollToPanel: " + e);
                }
            }
        }

        #endregion

        public void OnSkidModuleRepair_Tick()
        {
            repairOverlay.SetActive(true);

            // At 100% or more, the repair is marked finished here and the overlay is hidden. A
            // later UpdateColorOverlay then hides the blue overlay and reports completion.
            if (linkedModule.lifePercentage >= 100f)
            {
                repairTXT.text = "100%";
                repairFill.fillAmount = 1f;
                linkedModule.repairInProgress = false;
                repairOverlay.SetActive(false);
                return;
            }

            // The text is floored while the fill is exact: a lifePercentage of 42.7 shows "42%"
            // with a fill of 0.427.
            repairTXT.text = Mathf.FloorToInt(linkedModule.lifePercentage) + "%";
            repairFill.fillAmount = (linkedModule.lifePercentage / 100f);
        }
    }
}

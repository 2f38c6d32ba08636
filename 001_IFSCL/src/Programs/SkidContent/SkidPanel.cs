/*
 * Drives one module's panel on the Skid control screen. SetupPanel binds the panel to a SkidModule
 * and five callbacks. Module changes then arrive through OnModuleUpdated and UpdateColorOverlay,
 * which flip the animator's "used" flag and show a blue (repairing) or red (damaged) overlay,
 * firing the matching callbacks only when the state actually changes. Each frame, Update turns the
 * parent slot's vertical position into a fade value, uses it as the panel's alpha, and plays a
 * center effect when the value rises to 0.7. Zoom and unzoom tween the panel into and out of a
 * zoom container, and mouse events are forwarded to the Skid control program's graph.
 */
using System;
using DG.Tweening;
using IFSCL.Skid;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace IFSCL.Programs.SkidContent
{
    public class SkidPanel : UI3D_Element
    {
        public IFSCL.Skid.SkidModule linkedModule;
        public Animator fxOverlay;
        private CanvasGroup canvasGroup;
        private Animator animator;
        /// <summary>
        /// Set at the end of Awake; OnModuleUpdated does nothing until it is true.
        /// </summary>
        public bool init;
        /// <summary>
        /// True while the parent slot sits below middleValue, on the mirrored half of the fade
        /// curve.
        /// </summary>
        public bool plusBas;
        /// <summary>
        /// Latch so OnPanelReachesCenter fires once each time the fade rises to 0.7; it is re-armed
        /// only after the fade drops below 0.7 again.
        /// </summary>
        public bool isInCenter;
        public Image colorOverlay;
        /// <summary>
        /// Constants of the fade curve: above -479.6 the value grows from 0 to 1 as y goes down,
        /// and below -479.6 the curve mirrors around that point, shifted by minValueInvert.
        /// </summary>
        private static readonly float minValueInvert = 2f;
        private static readonly float middleValue = -479.6f;
        private static readonly float maxValue = 479.6f;
        public SkModule skRef;

        /// <summary>
        /// Callbacks supplied by SetupPanel; each is invoked with ?. so an unset one is skipped.
        /// </summary>
        private UnityAction OnPanelEnabled_Prg;
        private UnityAction OnPanelDisabled_Prg;
        private UnityAction OnPanelRepairStarted_Prg;
        private UnityAction OnPanelDamaged_Prg;
        private UnityAction OnPanelRepairCompleted_Prg;

        public SkidPanel(SkModule skModule)
        {
            // The module enum kept here is what SkidPanelManager.SetupPanels and
            // GetPanelByModule(SkModule) match panels by.
            this.skRef = skModule;
        }

        public virtual void SetupPanel(SkidModule _module, UnityAction _onPanelEnabled_Prg, UnityAction _onPanelDisabled_Prg, UnityAction _onPanelRepairStarted_Prg, UnityAction _onPanelDamaged_Prg, UnityAction _onPanelRepairCompleted_Prg)
        {
            this.linkedModule = _module;
            OnPanelEnabled_Prg = _onPanelEnabled_Prg;
            OnPanelDisabled_Prg = _onPanelDisabled_Prg;
            OnPanelRepairStarted_Prg = _onPanelRepairStarted_Prg;
            OnPanelDamaged_Prg = _onPanelDamaged_Prg;
            OnPanelRepairCompleted_Prg = _onPanelRepairCompleted_Prg;
        }

        private RectTransform parentRt;

        public void Awake()
        {
            animator = gameObject.GetComponent<Animator>();
            canvasGroup = gameObject.GetComponent<CanvasGroup>();
            // The parent slot's anchored y drives Update's fade, so the panel must sit inside a
            // RectTransform parent.
            parentRt = transform.parent.GetComponent<RectTransform>();

            colorOverlay.gameObject.SetActive(false);

            var canvasRenderers = gameObject.transform.GetComponentsInChildren<CanvasRenderer>(true);

            // Starts unused so the first OnModuleUpdated(true) sees a change and fires the enabled
            // callback.
            animator.SetBool("used", false);
            init = true;
        }

        public GameObject repairOverlay;
        public TMPro.TextMeshProUGUI repairTXT;
        public Image repairFill;

        [Range(0f, 1f)]
        public float scaledValue = 1f;

        /// <summary>
        /// Name of the overlay shown last ("blue", "red" or empty); HideColorOverlay uses it to
        /// tell whether a repair just finished.
        /// </summary>
        private string lastC = "";

        public void DisplayColorOverlay(Color32 cc, string ccN)
        {
            // Repeated calls with the same color name while the overlay is visible return early,
            // so the repair-started and damaged callbacks fire once per change rather than on
            // every refresh.
            if (lastC == ccN)
            {
                if (colorOverlay.gameObject.activeSelf)
                {
                    return;
                }
            }
            Debug.Log(gameObject.name + " DISPLAY color overlay " + ccN);
            colorOverlay.color = cc;
            colorOverlay.gameObject.SetActive(true);
            lastC = ccN;

            switch (ccN)
            {
                case "blue":
                    OnPanelRepairStarted_Prg?.Invoke();
                    break;

                case "red":
                    OnPanelDamaged_Prg?.Invoke();
                    break;

                default:
                    break;
            }
        }

        public void HideColorOverlay()
        {
            if (!colorOverlay.gameObject.activeSelf)
            {
                return;
            }

            Debug.Log("skidPanel " + gameObject.name + " HIDE color overlay");
            colorOverlay.gameObject.SetActive(false);

            // Only leaving the blue state counts as a completed repair; hiding a red overlay fires
            // nothing.
            if (lastC == "blue")
            {
                OnPanelRepairCompleted_Prg?.Invoke();
            }

            lastC = "";
        }

        public void OnPanelReachesCenter()
        {
            PrgSkidControl pr = ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Skid, false);
            pr.PlayOneShot(BanqueSonore.instance.data.skidPanelReachesCenter);
            fxOverlay.SetTrigger("showBorder");
            // Brief pop: scales to 1.1 in 0.1 s, then back to 1 in 0.05 s.
            transform.DOScale(1.1f, 0.1f).OnComplete(delegate
            {
                transform.DOScale(1f, 0.05f);
            });
        }

        private void Update()
        {
            // Skips until Awake has cached the CanvasGroup, and while programs load, the game
            // restarts, the app quits or the Skid control program is closed.
            if (canvasGroup == null)
            {
                return;
            }
            if (!ProgramsF.allPrgLoaded)
            {
                return;
            }
            if (RAZ.isRestarting)
            {
                return;
            }
            if (VarG.isQuittingApplication)
            {
                return;
            }

            var prg = ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Skid, false);
            if (prg == null)
                return;
            if (!prg.IsOpen())
                return;

            // Example: y = -239.8 gives 0.5 and y = -479.6 gives 1; below that, y = -719.4 gives
            // (-717.4 / 479.6) + 2 ≈ 0.504, so alpha peaks at the middle and falls off on both
            // sides. A positive y gives a negative value.
            if (parentRt.anchoredPosition.y >= middleValue)
            {
                plusBas = false;
                scaledValue = parentRt.anchoredPosition.y / -maxValue;
            }
            else
            {
                plusBas = true;
                scaledValue = ((parentRt.anchoredPosition.y + minValueInvert) / maxValue) + minValueInvert;
            }

            if (!isInCenter)
            {
                // The 0.7 threshold is reached at about y = -335.7 above the middle and y = -625.5
                // below it.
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

        public void OnSkidModuleRepair_Tick()
        {
            repairOverlay.SetActive(true);

            // At full life the tick ends the repair: it clears repairInProgress on the module and
            // hides the overlay it just showed.
            if (linkedModule.lifePercentage >= 100f)
            {
                repairTXT.text = ("100%");
                repairFill.fillAmount = 1f;
                linkedModule.repairInProgress = false;
                repairOverlay.SetActive(false);
            }
            else
            {
                // Example: a life of 73.6 shows "73%" and fills 0.736 of the bar.
                repairTXT.text = (Mathf.FloorToInt(linkedModule.lifePercentage).ToString() + "%");
                repairFill.fillAmount = linkedModule.lifePercentage / 100f;
            }

        }

        public void OnZoom(Transform _ref)
        {
            // Passing true keeps the panel where it is on screen. Killing the running tweens stops
            // older tweens from fighting the new rotation, position and scale tweens toward _ref's
            // local values.
            transform.SetParent(_ref.parent, true);
            transform.DOKill();
            GetComponent<RectTransform>().DOKill();

            transform.DOLocalRotate(_ref.localRotation.eulerAngles, 0.4f);
            GetComponent<RectTransform>().DOAnchorPos3D(_ref.localPosition, 0.6f);
            transform.DOScale(_ref.localScale, 0.6f);

            fxOverlay.SetBool("onMouseOverC", false);

            PrgSkidControl pr = ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Skid, false);
            pr.PlayOneShot(BanqueSonore.instance.data.skidPanelZoom);
        }

        public void OnUnZoom(Transform _newRef)
        {
            // Reparents into _newRef keeping the world pose, then tweens to the slot's local
            // origin, zero rotation, unit scale and a fixed size over 0.5 s.
            transform.SetParent(_newRef, true);

            transform.DOLocalRotate(Vector3.zero, 0.5f);
            GetComponent<RectTransform>().DOSizeDelta(new Vector2(328.8f, 179.4f), 0.5f);
            transform.DOScale(Vector3.one, 0.5f);
            transform.DOLocalMove(Vector3.zero, 0.5f);

            PrgSkidControl pr = ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Skid, false);
            pr.PlayOneShot(BanqueSonore.instance.data.skidPanelUnzoom);
        }

        public void OnModuleUpdated(bool _inUse)
        {
            // Ignored before Awake; after that, "used" changes only on a real transition, so the
            // enabled and disabled callbacks fire once each.
            if (!init)
                return;

            DebugLogList.LogSkid("OnModuleUpdated " + gameObject.name + " | damaged= " + linkedModule.damaged + " | repairInProgress= " + linkedModule.repairInProgress);

            if (animator == null)
            {
                Debug.LogError("animator not yet added, it's NULL");
                return;
            }

            if (_inUse)
            {
                if (!animator.GetBool("used"))
                {
                    animator.SetBool("used", true);
                    OnPanelEnabled_Prg?.Invoke();
                }
            }
            else
            {
                if (animator.GetBool("used"))
                {
                    animator.SetBool("used", false);
                    OnPanelDisabled_Prg?.Invoke();
                }
            }

            UpdateColorOverlay(true);
        }

        public void UpdateColorOverlay(bool andScroll)
        {
            if (repairOverlay != null)
            {
                // Repair overlay visibility follows repairInProgress directly.
                repairOverlay.SetActive(linkedModule.repairInProgress);
            }

            if (linkedModule.damaged || linkedModule.repairInProgress)
            {
                // Repair takes precedence, so a module that is both damaged and repairing shows
                // blue.
                if (linkedModule.repairInProgress)
                {
                    DisplayColorOverlay(new Color32(0, 85, 130, 255), "blue");
                }
                else if (linkedModule.damaged)
                {
                    DisplayColorOverlay(new Color32(135, 000, 000, 255), "red");
                }
            }
            else
            {
                // Hiding after a blue overlay fires the repair-completed callback.
                HideColorOverlay();
            }

            if (andScroll)
            {
                // Exceptions from scrolling, such as a null manager instance, are logged instead
                // of propagated, so the overlay change above still stands.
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

        public override void OnMouseDownRaycast(bool isDoubleClick, bool isRight, bool isLeft)
        {
            // The mouse handlers toggle fxOverlay's highlight and report to the Skid control
            // program's graph before passing the event to the base class.
            fxOverlay.SetBool("onMouseOverC", true);
            ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Skid, false).graph.OnClickSkidPanel(this, false);
            base.OnMouseDownRaycast(isDoubleClick, isRight, isLeft);
        }

        public override void OnMouseExitRaycast()
        {
            ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Skid, false).graph.OnExitSkidPanel(this);
            fxOverlay.SetBool("onMouseOverC", false);
            base.OnMouseExitRaycast();
        }

        public override void OnMouseOverRaycast()
        {
            fxOverlay.SetBool("onMouseOverC", true);
            // The hover label is the module's translated name and shortcut in upper case, with the
            // shortcut wrapped in a white color tag.
            ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Skid, false).graph.OnEnterSkidPanel(this, linkedModule.GetTranslatedName().ToUpper() + " [<color=white>" + linkedModule.GetCommandShortcut().ToUpper() + "</color>]");
            base.OnMouseOverRaycast();
        }
    }
}

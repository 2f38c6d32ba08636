/*
 * Drives the UI panel for the Skidbladnir docking field. It shows the field's fill level, a
 * finalization countdown while raw power is ready to be received, a repair card while docked and
 * damaged, and a tower docking slot. Awake creates the countdown unit and Start binds the
 * countdown to logicAction, so both are ready before OnStartFinalizeTimer or ResetCountdown use
 * them. OnOpenStarted picks the background loop from rawPowerState and then calls CheckStatus. The
 * start, win and fail timer handlers each kill any running DOTween fade on finalizationCanvas
 * before starting a new one.
 */
using DG.Tweening;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
namespace IFSCL.Programs
{
    public class FSkidDockingFieldPrefab : FContentPrefab
    {
        public FillToNumber fillToNumber_percent;

        public FillToNumber fillToNumber_percent100;

        public GameObject percent;

        public GameObject percent100;

        public CanvasGroup finalizationCanvas;

        public CountdownUnit finalizationCountdownUnit;

        public Countdown finalizationCountdown;

        public GameObject arrowL;

        public GameObject arrowR;

        public RawImage rawImage;

        public GameObject repairCard;

        public TextMeshProUGUI repairTitleTXT;

        public TextMeshProUGUI repairContentTXT;

        [HideInInspector]
        public Animator animator;

        public CommonTooltip commonTooltip;

        public GameObject hullVulnerable;

        public GameObject towerDockingSlot;

        public TextMeshProUGUI towerDockingSlotTXT;

        public bool repairCardDisappearing;

        public void OnWinFinalizeTimer()
        {
            // The null-conditional skips ending the countdown if the unit was never created, but
            // the fade-out still runs.
            finalizationCountdownUnit?.EndAll(false, false);
            // Stopping an earlier fade-in keeps it from fighting this fade-out; the canvas is only
            // deactivated once the 0.5 s fade completes.
            finalizationCanvas.DOKill();
            finalizationCanvas.DOFade(0f, 0.5f).OnComplete(HideFinalizationCanvas);
            // Loop 0 is the same value OnOpenStarted uses for the PowerReceived state.
            animator.SetInteger("bgLoop", 0);
        }

        private void HideFinalizationCanvas()
        {
            finalizationCanvas.gameObject.SetActive(value: false);
        }

        public override void SetRawImageTexture(RenderTexture _rt)
        {
            rawImage.texture = _rt;
        }

        public void Start()
        {
            repairTitleTXT.text = MSG.GetWord("reparationSkid");
            // One placeholder row for each line LateUpdate later writes: modules, hull and shield.
            repairContentTXT.text = "-\n-\n-";
            finalizationCountdown.Setup(logicAction);
            towerDockingSlotTXT.text = MSG.GetWord("towerDockXMax").Replace("[X]", "50");
            towerDockingSlot.gameObject.SetActive(value: false);
        }

        public void CloseOnAnimFinished()
        {
            ProgramsF.GetAByOS<PrgSkidDockingField>(OSTarget.SC).CloseWin();
        }

        public void Awake()
        {
            animator = GetComponent<Animator>();
            // The unit is created here, before Start runs, so ResetCountdown has a unit to set the
            // timer on.
            finalizationCountdownUnit = CountdownUnit.CreateNew("skidFinalization", finalizationCountdown);
        }

        public void OnOpenStarted()
        {
            repairCard.SetActive(value: false);
            // Ready state shows the canvas fully opaque with loop 2 and does not replay the appear
            // animation. PowerReceived uses loop 0 and every other state uses loop 1; both of
            // these replay DockingFieldAppear from its first frame.
            if (VarG.skidbladnir.rawPowerState == IFSCL.Skid.RawPowerState.ReadyToReceivePower)
            {
                finalizationCanvas.alpha = 1f;
                finalizationCanvas.gameObject.SetActive(value: true);
                animator.SetInteger("bgLoop", 2);
            }
            else
            {
                finalizationCanvas.alpha = 0f;
                finalizationCanvas.gameObject.SetActive(value: false);
                if (VarG.skidbladnir.rawPowerState == IFSCL.Skid.RawPowerState.PowerReceived)
                {
                    animator.SetInteger("bgLoop", 0);
                }
                else
                {
                    animator.SetInteger("bgLoop", 1);
                }
                animator.Play("DockingFieldAppear", 0, 0f);
            }
            // The repair card was hidden above, so CheckStatus decides afresh whether to show it.
            CheckStatus();
        }

        public void LateUpdate()
        {
            if (repairCard.activeSelf)
            {
                // Rebuilt every frame while the card is visible, so the percentages follow the
                // live module, hull and shield values.
                repairContentTXT.text = MSG.GetWord("skidModules") + VarG.twoPoints + VarG.skidbladnir.GetTotalModulesStatus() + "%\n" + MSG.GetWord("skidHull") + VarG.twoPoints + VarG.skidbladnir.linkedLGuide.HULL + "%\n" + MSG.GetWord("skidShield") + VarG.twoPoints + VarG.skidbladnir.linkedLGuide.SEA_SHIELD + "%";
            }
        }

        public void OnMouseExit()
        {
            commonTooltip.Hide();
        }

        public void OnStartFinalizeTimer()
        {
            // The timer is reset before the canvas fades in, so the countdown never shows a stale
            // value.
            ResetCountdown();
            finalizationCanvas.gameObject.SetActive(value: true);
            finalizationCanvas.DOKill();
            finalizationCanvas.DOFade(1f, 0.5f);
            animator.SetInteger("bgLoop", 2);
        }

        public void OnDockingField_Change(bool direct = false)
        {
            // With complete set to false, the running tween stops at its current fill instead of
            // jumping to its old target.
            fillToNumber_percent.fill.DOKill(complete: false);
            fillToNumber_percent100.fill.DOKill();
            if (direct)
            {
                fillToNumber_percent.fill.fillAmount = VarG.skidbladnir.GetDockingFieldNormalized_CompareGARAGE();
                fillToNumber_percent100.fill.fillAmount = VarG.skidbladnir.GetDockingFieldNormalized_CompareGARAGE();
            }
            else
            {
                // SetSpeedBased treats 0.1 as fill units per second, so a full change from 0 to 1
                // takes 10 s.
                fillToNumber_percent.fill.DOFillAmount(VarG.skidbladnir.GetDockingFieldNormalized_CompareGARAGE(), 0.1f).SetSpeedBased();
                fillToNumber_percent100.fill.DOFillAmount(VarG.skidbladnir.GetDockingFieldNormalized_CompareGARAGE(), 0.1f).SetSpeedBased();
            }
            // The bars use the GARAGE comparison, but visibility uses the plain normalized value
            // with exact float equality. The 100% marker appears only at exactly 1, and the arrows
            // follow the percent label.
            percent100.SetActive(VarG.skidbladnir.GetDockingFieldNormalized() == 1f);
            percent.SetActive(!percent100.activeSelf);
            arrowL.SetActive(percent.activeSelf);
            arrowR.SetActive(percent.activeSelf);
            // The hull warning shows only when the field is at exactly 0.
            hullVulnerable.SetActive(VarG.skidbladnir.GetDockingFieldNormalized() == 0f);
        }

        public void OnFailFinalizeTimer()
        {
            finalizationCountdownUnit?.EndAll();
            finalizationCanvas.DOKill();
            // Unlike the win path, this fades the canvas back to fully visible while
            // DockingFieldFail plays.
            finalizationCanvas.DOFade(1f, 0.5f);
            animator.Play("DockingFieldFail", 0, 0f);
        }

        public void CheckStatus()
        {
            // Nothing is updated while the program window is closed.
            if (!logicAction.IsOpen())
            {
                return;
            }
            towerDockingSlot.gameObject.SetActive(VarG.skidbladnir.IsMater() && VarG.skidbladnir.IsDockedToTower());
            // The card needs Mater, docked, power received and a full field, plus at least one of
            // hull, shield or modules below 100.
            if (VarG.skidbladnir.IsMater() && VarG.skidbladnir.IsDocked() && VarG.skidbladnir.rawPowerState == IFSCL.Skid.RawPowerState.PowerReceived && VarG.skidbladnir.IsDockingFieldFull() && (VarG.skidbladnir.linkedLGuide.HULL < 100 || VarG.skidbladnir.linkedLGuide.SEA_SHIELD < 100 || VarG.skidbladnir.GetTotalModulesStatus() < 100f))
            {
                repairCardDisappearing = false;
                repairCard.SetActive(value: true);
            }
            else if (repairCard.activeSelf && !repairCardDisappearing)
            {
                repairCardDisappearing = true;
                repairCard.GetComponent<Animator>().Play("supersonarCardDisappear");
            }
            // The card stays active while its disappear animation plays, so the 3D repair effect
            // stays on until the card is deactivated.
            IFSCL.AbstractWorld.DockingField3D.instance.UpdateRepairFx(repairCard.activeSelf);
        }

        public void OnMouseEnter()
        {
            // These are two separate ifs, so when both hold, the docking field tooltip is
            // displayed after the finalize one.
            if (VarG.skidbladnir.rawPowerState == IFSCL.Skid.RawPowerState.ReadyToReceivePower)
            {
                commonTooltip.Display(new Vector3(-72f, -127f, 0f), new Vector3(0f, 0f, 0f), MSG.GetSentence("skidFinalize_useTransmTooltip"), true, TooltipColor.blue, ReadmeCat.transmEnergyToSkid, false, null, true);
            }
            if (VarG.skidbladnir.GetDockingFieldNormalized() < 1f)
            {
                commonTooltip.Display(new Vector3(-72f, -127f, 0f), new Vector3(0f, 0f, 0f), MSG.GetSentence("dockField_useTransmTooltip"), true, TooltipColor.blue, ReadmeCat.transmEnergyToSkid, false, null, true);
            }
        }

        public void ResetCountdown()
        {
            // The timer shrinks by 60 per difficulty level: level 0 gives 160, level 1 gives 100
            // and level 2 gives 40.
            finalizationCountdownUnit.SetTimer(160 - DifficultyManager.GetLevel() * 60, false, true);
        }
    }
}

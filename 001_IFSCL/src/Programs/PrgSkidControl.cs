/*
 * Runs the skid control window: it passes game events (raw power, damage, panel repairs, battle,
 * docking, towers, transitions) to its FSkidControlPrefab graph and plays the matching sounds.
 * Opening goes in order. CanExecute blocks it during the story upgrade lock, and Execution refuses
 * unless raw power has been received. OnOpenStarted then shows the 3D view and refreshes every
 * display, and OnOpenFinished starts the linked procedure and runs a checkup. The
 * openEnergyOnNextOpening flag carries a power event that arrived while the window was closed over
 * to the next finished opening. Closing hides the panels and the docking-field window, then ends
 * the procedure.
 */
using UnityEngine;
using UnityEngine.UI;
using IFSCL.Skid;
using IFSCL.AbstractWorld;
using IFSCL.VirtualWorld;

namespace IFSCL.Programs
{
    public class PrgSkidControl : ProgramsF
    {
        /// <summary>
        /// Assigned in Initialisation from the window object; every forwarding method below depends
        /// on it.
        /// </summary>
        public FSkidControlPrefab graph;
        /// <summary>
        /// Set when power arrives while the window is closed, or by the debug opener.
        /// OnOpenFinished reads it, and it is cleared when power is handled with the window open
        /// and by both resets.
        /// </summary>
        public bool openEnergyOnNextOpening;

        public float GetAdditiveCapSlider() => graph.menu.GetAdditiveCapSlider();

        /// <summary>
        /// When the window is closed, the event is deferred: the flag is set and Execution(false)
        /// tries to open the window without an error message, so OnOpenFinished can call this
        /// method again. If raw power has not been received, Execution returns early and the flag
        /// stays set for a later opening.
        /// </summary>
        public void OnReceiveCombinedRawPower()
        {
            if (IsOpen())
            {
                Debug.Log("OnReceiveCombinedRawPower");
                ASF_PlayOneShot(BanqueSonore.instance.data.miniWindowReceive);
                graph.OnReceiveCombinedRawPower();
                openEnergyOnNextOpening = false;
            }
            else
            {
                Debug.Log("OnReceiveCombinedRawPower Delayed");
                openEnergyOnNextOpening = true;
                Execution(false);
            }
        }

        public void OnPanelRepairCompleted()
        {
            if (IsOpen(true))
            {
                ASF_PlayOneShot(BanqueSonore.instance.data.skidPanelRepairCompleted);
            }
        }

        public override void OnOpenCall() => SkidPanelManager.instance.SetupPanels();

        public void UpdateActionButtons() => graph.menu.UpdateActionButtons();

		public PrgSkidControl(params object[] args) : base(args)
        {
        }

		public override void Raz_FromRestart()
        {
            base.Raz_FromRestart();
            openEnergyOnNextOpening = false;
        }

        public void OnEnterExitBattle()
        {
            if (IsOpen(false) == false) return;
            graph.OnExitBattle();
        }

        public void OnPanelDisabled()
        {
            ASF_PlayOneShot(BanqueSonore.instance.data.skidPanelDoDisable);
        }

        public void OnActionButtonClicked()
        {
            graph.OnSkidActionRecapBtn_Click();
        }

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FSkidControlPrefab>();
            // procedureLink is started in OnOpenFinished and ended in OnCloseFinished.
            procedureLink = GestionnaireProcedures.skidcontrol;
        }

        public override void OnCloseFinished()
        {
            // Teardown order: hide the 3D view, end the procedure, let the graph clean up, then
            // run the base close logic.
            SkidControl3D.instance.Hide();
            procedureLink.Terminer();
            graph.OnCloseFinished();

            base.OnCloseFinished();
        }

        public override void OnCloseStarted(bool direct = false)
        {
            SkidPanelManager.instance.DisplayCanvas(false);
            GetAByOS<PrgSkidDockingField>(OSTarget.SC).CloseWin();
        }

        public override bool CanExecute(bool _withErrorMsg = false)
        {
            if (base.CanExecute(_withErrorMsg))
            {
                if (VarG.gameMode == GameMode.Story)
                {
                    // In story mode, the upgrade lock overrides a passing base check: it reports
                    // the anomaly and refuses to open.
                    if (StoryConstantList.GetREF(StoryConstantType.skidUpgradingLock).IsOn())
                    {
                        CompositeAnomaly(AnomalyString.skidUpgradeInProgress);
                        return false;
                    }
                }

                return true;
            }

            return false;
        }

        public override void OnSkidDemater()
        {
            // The graph is notified before the window closes.
            graph.OnSkidDemater();
            CloseWin(false);
        }

		public void OnPanelDamage()
        {
            if (IsOpen(true))
            {
                ASF_PlayOneShot(BanqueSonore.instance.data.skidPanelDamage);
            }
        }

        public void OnDockingStatusChange(SeaVehicleDockType dockedType) => graph.OnDockingStatusChange(dockedType);

		public void OnPanelRepairStarted()
        {
            if (IsOpen(true))
            {
                ASF_PlayOneShot(BanqueSonore.instance.data.skidPanelRepairStarted);
            }
        }

        public void OnHullOrShield_Change(bool direct)
        {
            if (IsOpen() == false) return;
            // Hull and shield fill amounts come straight from the skid; OnOpenStarted passes
            // direct as true.
            graph.shieldHullDisplay.OnHullOrShield_Change(direct, VarG.skidbladnir.GetHull_Hp_FillAmount(), VarG.skidbladnir.GetShield_Hp_FillAmount());
        }

        public override void OnCryptoCompleted() => graph.menu.UpdateActionButtons();

        public void OnEnterBattle()
        {
            if (IsOpen() == false) return;
            graph.OnEnterBattle();
        }

		public void OnSkidTransitionCalled()
        {
            graph.menu.UpdateActionButtons();
            graph.menu.TryHideActionsMenu_IfNeeded();
        }

        public override void Execution(bool withErrorMessage = true, bool _direct = false)
        {
            // Opening is silently ignored until the skid's raw power state is PowerReceived; this
            // applies to the deferred open and to the debug open.
            if (VarG.skidbladnir.rawPowerState != RawPowerState.PowerReceived) return;
            base.Execution(withErrorMessage);
        }

        public void OnSkidTeleport()
        {
            graph.menu.UpdateActionButtons();
        }

        /// <summary>
        /// Syncs every display with the current skid state before the window is shown.
        /// </summary>
        public override void OnOpenStarted()
        {
            SkidControl3D.instance.Show();
            SkidModelManager.UpdateAllModels();
            OnDockingStatusChange(VarG.skidbladnir.dockedType);
            OnHullOrShield_Change(true);
            SkidPanelManager.instance.DisplayCanvas(true);
            graph.OnDriversUpdate();
            IFSCL.Skid.SkidPanelManager.instance.UpdateCapRotationDisplay(false);
            // True only when the skid is materialized and its guide has a hub or world in range;
            // otherwise the graph gets false.
            OnDistanceUpdate(VarG.skidbladnir.IsMater() && VarG.skidbladnir.linkedLGuide.HasHubOrWorldInRange());
            graph.UpdateSonarStatus();
            graph.UpdateNavskidButtonsStatus();
            graph.UpdateBattleStatus();
            graph.menu.UpdateAutoPilotDisplay();
        }

        public void DbgForceOpenWithEnergy()
        {
            Debug.Log("DbgForceOpenWithEnergy");
            openEnergyOnNextOpening = true;
            // Uses error messages, unlike the deferred open, but is still subject to the raw power
            // check in Execution.
            Execution();
        }

        public void OnTowerStatusChanged(Tour _t)
        {
            if (IsOpen() == false) return;
            graph.OnTowerStatusChanged(_t);
        }

        public override void Raz_FromFenleren()
        {
            base.Raz_FromFenleren();
            openEnergyOnNextOpening = false;
        }

        public void OnCheckupCompleted(bool isFailure)
        {
            if (isFailure)
            {
                ASF_PlayOneShot(BanqueSonore.instance.data.skidPanelAppearFailed);
            }
            else
            {
                ASF_PlayOneShot(BanqueSonore.instance.data.skidPanelAppearSuccess);
            }

            graph.OnCheckupCompleted(isFailure);
        }

        public void OnDistanceUpdate(bool _hasHubOrWorldInRange) => graph.SetHubOrWorld(_hasHubOrWorldInRange);

        public void OnDamageReceived()
        {
            if (IsOpen())
            {
                graph.animator.SetTrigger("GettingDamages");
            }
        }

        public override void OnOpenFinished()
        {
            // The procedure is started before the deferred power event is replayed. On replay the
            // window counts as open, so the receive sound plays and the flag is cleared.
            procedureLink.Initialiser(osTarget);
            if (openEnergyOnNextOpening)
            {
                OnReceiveCombinedRawPower();
            }
            VarG.skidbladnir.DoOverallCheckup();

            base.OnOpenFinished();
        }

        public void OnPanelEnabled()
        {
            ASF_PlayOneShot(BanqueSonore.instance.data.skidPanelDoEnable);
        }

        public override void SetRawImageTexture(RenderTexture _rt) => graph.SetRawImageTexture(_rt);

		public void OnSkidTransitionCompleted()
        {
            graph.menu.UpdateActionButtons();
        }

        /// <summary>
        /// Closes the window with the same argument as OnSkidDemater.
        /// </summary>
        public void OnFailFinalizeTimer() => CloseWin(false);
    }
}

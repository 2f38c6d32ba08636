/*
 * Drives a window for the Skidbladnir docking field. It opens or closes in response to docking,
 * command, dematerialisation and finalize-timer events, and passes display work to its `graph`
 * component and to the shared `DockingField3D` instance. `Initialisation` must run first, because
 * `graph` stays null until then. Opening shows the 3D field and refreshes the field and drain
 * display. Closing hides it and may reset the countdown.
 */
using UnityEngine;
using IFSCL.VirtualWorld;
using IFSCL.Skid;
using IFSCL.AbstractWorld;

namespace IFSCL.Programs
{
    public class PrgSkidDockingField : ProgramsF
    {
        public FSkidDockingFieldPrefab graph;

        public PrgSkidDockingField(params object[] args) : base(args)
        {
        }

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FSkidDockingFieldPrefab>();
        }

        public override void OnOpenCall()
        {
            base.OnOpenCall();
        }

        public override void OnOpenStarted()
        {
            DockingField3D.instance.Show(false);
            // Refreshes the field and drain display straight away, so the window starts out
            // current instead of waiting for the next change event.
            graph.OnOpenStarted();
            OnDockingField_Change();
            OnDrainUpdate();
        }

        public override void OnCloseFinished()
        {
            DockingField3D.instance.Hide(false);
            // Resets the countdown when the skid is not ready to receive power, is being
            // destroyed, or has status 0. The reset goes to the SC instance's graph, which need
            // not be this window.
            if (VarG.skidbladnir.rawPowerState != RawPowerState.ReadyToReceivePower || VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inDestruction || VarG.skidbladnir.GetStatus() == 0)
            {
                GetAByOS<PrgSkidDockingField>(OSTarget.SC).graph.ResetCountdown();
            }
            base.OnCloseFinished();
        }

        public override void SetRawImageTexture(RenderTexture _rt)
        {
            graph.SetRawImageTexture(_rt);
        }

        public override void OnSkidDemater()
        {
            if (IsOpen(false))
            {
                CloseWin(false);
            }
        }

        public void OnSkidCmd()
        {
            if (VarG.skidbladnir.IsDocked())
            {
                // The window opens only when the skid is docked in the garage and the SC control
                // program is not closing. Any other docked case closes it, and an undocked skid
                // changes nothing.
                if (GetAByOS<PrgSkidControl>(OSTarget.SC).etat != OpenCloseStatus.Closing && VarG.skidbladnir.dockedType == SeaVehicleDockType.garageSkid)
                {
                    Execution(false, false);
                    return;
                }
                CloseWin(false);
            }
        }

        public void OnDockingStatusChange(SeaVehicleDockType dockType)
        {
            // Garage and tower docking open the window; any other dock type closes it.
            if (dockType == SeaVehicleDockType.garageSkid || dockType == SeaVehicleDockType.tower)
            {
                Execution(false, false);
                return;
            }
            CloseWin(false);
        }

        public void OnDrainUpdate()
        {
            if (IsOpen(false))
            {
                DockingField3D.instance.UpdateDrainFx();
            }
        }

        public void OnDamageReceived()
        {
            if (IsOpen(false))
            {
                // While the skid is drained, damage plays only the sound and skips the visual
                // effect.
                if (!Skidbladnir.instance.IsSkidbladnirDrained()) DockingField3D.instance.DoDamageFX();
                ASF_PlayOneShot(BanqueSonore.instance.data.skidDockingFieldsDamage);
            }
            
            // Runs even when the window is closed; the callee then returns early.
            OnDockingField_Change();
        }

        public void OnHealReceived()
        {
            OnDockingField_Change();
        }

        public void OnDockingField_Change(bool direct = false)
        {
            if (!IsOpen(false))
            {
                return;
            }
            graph.OnDockingField_Change(direct);
        }

        public void OnStartFinalizeTimer()
        {
            graph.OnStartFinalizeTimer();
        }

        public void OnWinFinalizeTimer()
        {
            graph.OnWinFinalizeTimer();
            // The win sound plays only while the graph object is active, whereas the fail path
            // plays its sound unconditionally and then closes.
            if (graph.gameObject.activeSelf)
            {
                ASF_PlayOneShot(BanqueSonore.instance.data.skidDockingFieldWin);
            }
        }

        public void OnFailFinalizeTimer()
        {
            graph.OnFailFinalizeTimer();
            ASF_PlayOneShot(BanqueSonore.instance.data.skidDockingFieldFail);
            CloseWin(false);
        }
    }
}

using System;
using UnityEngine;
using UnityEngine.UI;
using IFSCL.AbstractWorld;
using RTSCam;

namespace IFSCL.Programs
{
    /// <summary>
    /// Window program that drives the NetHack3D network map: showing and hiding it, centring the
    /// camera, toggling mouse camera control, playing zoom sounds and running one countdown unit
    /// that feeds the nethack procedure.
    /// </summary>
    public class PrgNetHack : ProgramsF
    {
        /// <summary>
        /// Set by each Initialisation variant from the window's content object; every other member
        /// dereferences it, so calls made before initialisation throw on null.
        /// </summary>
        public FNetHackPrefab graph;

        public void CenterBack()
        {
        }

        /// <summary>
        /// The relay list is cleared before the pulses are shown, then the countdown is launched
        /// from the start.
        /// </summary>
        public void CallLoc()
        {
            this.graph.ClearRelayList();
            NetHack3D.instance.DisplayAllPulse();
            this.graph.countdownUnit.Launch();
        }

        /// <summary>
        /// The relay list is cleared and the map connects; Restart reruns the countdown rather than
        /// launching a new one.
        /// </summary>
        public void ConnectCallOverride()
        {
            this.graph.ClearRelayList();
            NetHack3D.instance.Connect();
            this.graph.countdownUnit.Restart();
        }

        public virtual void CloseLimboFailure()
        {
            this.IsOpen(true);
        }

        /// <summary>
        /// The countdown is marked as an error before the procedure closes with true.
        /// </summary>
        public virtual void CloseLimboSuccess(bool direct = false)
        {
            this.graph.countdownUnit.StatusError();
            GestionnaireProcedures.nethack.DoClose(true);
        }

        public override void UpdateTimers()
        {
            this.IsOpen(false);
        }

        /// <summary>
        /// A running countdown is failed immediately and the graph configured with true. When no
        /// countdown is running nothing happens.
        /// </summary>
        public virtual void CloseFailure()
        {
            if (this.graph.countdownUnit.IsRunning())
            {
                this.graph.countdownUnit.StatusErrorImmediate();
                this.graph.DoConfigure(true);
                return;
            }
        }

        public virtual void ChooseNextTarget()
        {
            return;
        }

        public virtual void CloseCancel()
        {
            NetHack3D.instance.Show(false);
            this.graph.NotAvailableViaRemote();
            NetHack3D.instance.ResetView();
            return;
        }

        public PrgNetHack(params object[] args) : base(args)
        {
        }

        private void CountdownOnComplete()
        {
            this.graph.OnCountdownComplete();
        }

        /// <summary>
        /// Zoom sound whose second argument differs between the swap-plane buttons;
        /// OnObjectSelected passes 1.
        /// </summary>
        public void _SwapPlaneInverseButton()
        {
            this.ASF_PlayOneShot(BanqueSonore.instance.data.cityMapZoom, 488f);
        }

        public void _SwapPlaneInverseCall(GameObject obj = null)
        {
            if (!VarG.modePause)
            {
                if (obj == null)
                {
                    return;
                }
            }
        }

        public virtual void CancelInitCloseLimbo()
        {
            NetHack3D.instance.Hide(true);
            base.OnCloseFinished();
            return;
        }

        private void RotatePlaneForward()
        {
            this.graph.AnimateLimboBackward();
        }

        public void _SwapPlaneControlButton()
        {
            this.ASF_PlayOneShot(BanqueSonore.instance.data.cityMapZoom, 1824f);
        }

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            // The graph must be assigned before base.Initialisation runs, since the countdown unit
            // is stored on it and later handlers reach the unit through it.
            this.graph = fenetreGameObject.GetComponent<FNetHackPrefab>();
            this.graph.countdown.Setup(this);
            // The callbacks here are the complete and start actions; each call replaces any unit
            // created by an earlier initialisation variant, so only the most recent one is live.
            this.graph.countdownUnit = CountdownUnit.CreateNew("nhack", this.graph.countdown, delegate ()
            {
                this.graph.OnCountdownComplete();
            }, null, delegate ()
            {
                this.graph.OnCountdownStart();
            }, null);
            // Base initialisation runs last, so anything it triggers sees a fully built graph and
            // countdown unit.
            base.Initialisation(fenetreGameObject);
        }

        public virtual void __InitOpenFinished()
        {
            GestionnaireProcedures.nethack.OpenFinished(this.osTarget);
            base.OnOpenFinished();
        }

        public virtual void KillSwitchOn()
        {
            GestionnaireProcedures.nethack.Initialiser(this.osTarget);
            base.OnOpenFinished();
        }

        public virtual void NetHackStart()
        {
            GestionnaireProcedures.nethack.Init(this.osTarget);
            base.OnOpenFinished();
        }

        private void SwitchPlaneForward()
        {
            this.graph.AnimateSeparation();
        }

        private void SwitchPlaneBackward()
        {
            this.graph.AfterSeparation();
        }

        private void CloseOnComplete()
        {
            this.graph.RotateOffClosed();
        }

        private void CloseOnStart()
        {
            this.graph.OnCountdownStart();
        }

        private void CloseOnCancel()
        {
            this.graph.ReplayAnimateGrid();
        }

        private void ConnectedFailed()
        {
            this.graph.RotateOffClosed();
        }

        private void ConnectedSuccess()
        {
            this.graph.RotateOffClosed();
        }

        public virtual void InitializeExposure(FContentPrefab fenetreGameObject)
        {
            this.graph = fenetreGameObject.GetComponent<FNetHackPrefab>();
            this.graph.countdown.Prepare(this);
            this.graph.countdownUnit = CountdownUnit.CreateNew("_Exposure", this.graph.countdown, new Action(this.SwitchPlaneForward), null, new Action(this.SwitchOffComplete), null);
            base.Initialisation(fenetreGameObject);
        }

        public virtual void _InitializeFullContent(FContentPrefab fenetreGameObject)
        {
            this.graph = fenetreGameObject.GetComponent<FNetHackPrefab>();
            this.graph.countdown.Bind(this);
            this.graph.countdownUnit = CountdownUnit.CreateNew("animate skidTransfer of type ", this.graph.countdown, new Action(this.LaunchOnComplete), null, new Action(this.SwitchOffComplete), null);
            base.Initialisation(fenetreGameObject);
        }

        /// <summary>
        /// The countdown is stopped before the procedure is told to stop, so no completion callback
        /// fires during shutdown.
        /// </summary>
        public override void OnCloseStarted(bool direct = false)
        {
            this.graph.countdownUnit.Stop();
            GestionnaireProcedures.nethack.Stopper(true);
        }

        /// <summary>
        /// The countdown is marked as an error, then the procedure closes with false.
        /// </summary>
        public virtual void CancelButtonOverride(bool direct = false)
        {
            this.graph.countdownUnit.StatusError();
            GestionnaireProcedures.nethack.DoClose(false);
            return;
        }

        public virtual void ___LaunchMap(bool direct = false)
        {
            this.graph.countdownUnit.Stop();
            GestionnaireProcedures.nethack.InitRefCall(false);
            return;
        }

        /// <summary>
        /// A running countdown is failed immediately and the graph relaunched. When no countdown is
        /// running nothing happens.
        /// </summary>
        public virtual void OpenCancel()
        {
            if (this.graph.countdownUnit.IsRunning())
            {
                this.graph.countdownUnit.StatusErrorImmediate();
                this.graph.DoLaunch(true);
                return;
            }
        }

        /// <summary>
        /// The countdown animates out after the map disconnects.
        /// </summary>
        public void CancelLaunchButton()
        {
            this.graph.AnimateLimboForward();
            NetHack3D.instance.Disconnect();
            this.graph.countdownUnit.AnimateOut();
        }

        public virtual void Init(FContentPrefab fenetreGameObject)
        {
            this.graph = fenetreGameObject.GetComponent<FNetHackPrefab>();
            this.graph.countdown.Setup(this);
            this.graph.countdownUnit = CountdownUnit.CreateNew("GetMaxChars() ", this.graph.countdown, delegate ()
            {
                this.graph.OnCountdownComplete();
            }, null, new Action(this.CloseOnComplete), null);
            base.Initialisation(fenetreGameObject);
        }

        public virtual void InitializeLimbo(FContentPrefab fenetreGameObject)
        {
            this.graph = fenetreGameObject.GetComponent<FNetHackPrefab>();
            this.graph.countdown.Attach(this);
            this.graph.countdownUnit = CountdownUnit.CreateNew("Content-Type", this.graph.countdown, new Action(this.LaunchOnComplete), null, new Action(this.CloseOnComplete), null);
            base.Initialisation(fenetreGameObject);
        }

        public void _SwapPlaneButton()
        {
            this.ASF_PlayOneShot(BanqueSonore.instance.data.cityMapZoom, 844f);
        }

        public void _SwapPlaneBackButton()
        {
            this.ASF_PlayOneShot(BanqueSonore.instance.data.cityMapZoom, 909f);
        }

        public virtual void InitializeConfirm(FContentPrefab fenetreGameObject)
        {
            this.graph = fenetreGameObject.GetComponent<FNetHackPrefab>();
            this.graph.countdown.Register(this);
            this.graph.countdownUnit = CountdownUnit.CreateNew(">>>>>>>>>CONFIRM GOTO Devirt", this.graph.countdown, new Action(this.LaunchOnComplete), null, new Action(this.ConnectedSuccess), null);
            base.Initialisation(fenetreGameObject);
        }

        public virtual void OnCancelCloseLimbo()
        {
            NetHack3D.instance.Hide(false);
            base.OnCloseFinished();
        }

        /// <summary>
        /// Same behaviour as SetCamControl: true enables mouse camera control, and nothing happens
        /// without an RTS camera.
        /// </summary>
        public virtual void NetHackReload(bool a)
        {
            bool flag = true;
            if (NetHack3D.instance.rtsCam)
            {
                NetHack3D.instance.rtsCam.GetComponent<RtsCameraMouse>().enabled = (a == flag);
            }
        }

        public virtual void InitializeRemote(FContentPrefab fenetreGameObject)
        {
            this.graph = fenetreGameObject.GetComponent<FNetHackPrefab>();
            this.graph.countdown.Link(this);
            this.graph.countdownUnit = CountdownUnit.CreateNew("notAvailableViaRemote", this.graph.countdown, delegate ()
            {
                this.graph.OnCountdownComplete();
            }, null, new Action(this.LaunchOnStart), null);
            base.Initialisation(fenetreGameObject);
        }

        public virtual void CloseInitCompleted()
        {
            NetHack3D.instance.Hide(false);
            base.OnCloseFinished();
        }

        public void _GroundedQuaternionOff(GameObject obj = null)
        {
            if (!VarG.modePause)
            {
                if (obj == null)
                {
                    return;
                }
            }
        }

        public void _GroundedQuaternionOn(GameObject obj = null)
        {
            if (!VarG.modePause)
            {
                if (obj == null)
                {
                    return;
                }
            }
        }

        public void CloseLimboButton()
        {
            this.graph.ReplayAnimateCross();
            NetHack3D.instance.CancelConnect();
            this.graph.countdownUnit.AnimateOut();
        }

        /// <summary>
        /// Has no effect in either pause state.
        /// </summary>
        public void CallOnlyButton(GameObject obj = null)
        {
            if (!VarG.modePause)
            {
                if (obj == null)
                {
                    return;
                }
                return;
            }
            return;
        }

        public void OpenStart()
        {
        }

        /// <summary>
        /// Unlike LockCamControl, the flag is passed through directly: true enables mouse control.
        /// Comparing with a local true is the same as using the flag as it stands.
        /// </summary>
        public virtual void SetCamControl(bool a)
        {
            bool flag = true;
            if (NetHack3D.instance.rtsCam)
            {
                NetHack3D.instance.rtsCam.GetComponent<RtsCameraMouse>().enabled = (a == flag);
            }
        }

        /// <summary>
        /// Unlike OnOpenStarted, this calls Show with false.
        /// </summary>
        public virtual void OpenInitCompleted()
        {
            NetHack3D.instance.Show(false);
            this.graph.NetHackReload();
            NetHack3D.instance.CenterBackToAntenna();
        }

        public virtual void NetHackClose()
        {
            return;
        }

        public virtual void OpenCall()
        {
        }

        public virtual void NetHackInitialize()
        {
            this.IsOpen(false);
        }

        public void ConnectedPlane()
        {
            return;
        }

        public void CancelCallButton()
        {
            this.graph.ForwardAllLaunchRelay();
            NetHack3D.instance.CancelConnect();
            this.graph.countdownUnit.Restart();
        }

        public void CallButtonOverride()
        {
        }

        public virtual void ___InitCloseLimbo()
        {
            NetHack3D.instance.Hide(false);
            base.OnCloseFinished();
        }

        public virtual void ___CloseInit()
        {
            NetHack3D.instance.Hide(false);
            base.OnCloseFinished();
        }

        public void Centrer(GameObject obj = null)
        {
            if (!VarG.modePause)
            {
                if (obj == null)
                {
                    return;
                }
            }
        }

        public virtual void OperationOnConnected(FContentPrefab fenetreGameObject)
        {
            this.graph = fenetreGameObject.GetComponent<FNetHackPrefab>();
            this.graph.countdown.Hook(this);
            this.graph.countdownUnit = CountdownUnit.CreateNew("cannot find REF ", this.graph.countdown, delegate ()
            {
                this.graph.OnCountdownComplete();
            }, null, new Action(this.SwitchPlaneBackward), null);
            base.Initialisation(fenetreGameObject);
        }

        public virtual void OperationOnFailure()
        {
            this.IsOpen(false);
            return;
        }

        public virtual void NetHackRefresh()
        {
            this.IsOpen(false);
        }

        /// <summary>
        /// The map is shown before centring so the camera move applies to the visible map.
        /// </summary>
        public override void OnOpenStarted()
        {
            NetHack3D.instance.Show(true);
            this.graph.OnOpenStarted();
            NetHack3D.instance.CenterBackToAntenna();
        }

        public virtual void NetHackInitializePartial()
        {
            this.IsOpen(false);
        }

        public virtual void NetHackUpdate()
        {
            this.IsOpen(false);
        }

        public void _SwapPlaneInverseOff() { }

        public void OnObjectSelected()
        {
            this.ASF_PlayOneShot(BanqueSonore.instance.data.cityMapZoom, 1f);
        }

        private void LaunchOnComplete()
        {
            this.graph.OnCountdownComplete();
        }

        private void LaunchOnStart()
        {
            this.graph.OnCountdownStart();
        }

        /// <summary>
        /// The lock flag is inverted: true disables RtsCameraMouse and false enables it. The null
        /// check skips the call when the map has no RTS camera.
        /// </summary>
        public override void LockCamControl(bool a)
        {
            if (NetHack3D.instance.rtsCam)
            {
                NetHack3D.instance.rtsCam.GetComponent<RtsCameraMouse>().enabled = !a;
            }
        }

        public virtual void CancelCmdCall()
        {
        }

        public virtual void NetHackConnect()
        {
            NetHack3D.instance.Show(false);
            this.graph.NetHackReload();
            NetHack3D.instance.CenterBack();
        }

        private void SwitchOffComplete()
        {
            this.graph.RotateOffClosed();
        }

        private void InitCloseLimboActions()
        {
            this.graph.KillSwitchOff();
        }

        /// <summary>
        /// Hides the map before the base close handler so it does not stay on screen after the
        /// window closes.
        /// </summary>
        public override void OnCloseFinished()
        {
            NetHack3D.instance.Hide(false);
            base.OnCloseFinished();
        }

        /// <summary>
        /// The countdown is marked as done before the procedure stops.
        /// </summary>
        public virtual void CloseInit(bool direct = false)
        {
            this.graph.countdownUnit.StatusDone();
            GestionnaireProcedures.nethack.Stopper(true);
            return;
        }

        public virtual void NetHackOpen()
        {
        }

        public virtual void ___LaunchRef()
        {
            NetHack3D.instance.Show(true);
            this.graph.RefreshDisplay();
            NetHack3D.instance.CenterBack();
        }

        /// <summary>
        /// Relays are forwarded and the map reconnects before the countdown is launched.
        /// </summary>
        public void SwapPlaneInverse()
        {
            this.graph.ForwardAllLaunchRelay();
            NetHack3D.instance.Reconnect();
            this.graph.countdownUnit.Launch();
        }

        public void _SwapPlaneInverseOn(GameObject obj = null)
        {
            if (!VarG.modePause)
            {
                if (obj == null)
                {
                    return;
                }
            }
        }

        public void _SwapPlaneCall(GameObject obj = null)
        {
            if (!VarG.modePause)
            {
                if (obj == null)
                {
                    return;
                }
            }
        }

        public void KillSwitch()
        {
        }

        public void RotatePlaneBack()
        {
        }

        /// <summary>
        /// The nethack procedure is initialised for osTarget before the base open handler finishes
        /// the open.
        /// </summary>
        public override void OnOpenFinished()
        {
            GestionnaireProcedures.nethack.Initialiser(this.osTarget);
            base.OnOpenFinished();
        }

        /// <summary>
        /// The countdown is marked as done, then the procedure closes with false.
        /// </summary>
        public virtual void CancelWithCommandOverride(bool direct = false)
        {
            this.graph.countdownUnit.StatusDone();
            GestionnaireProcedures.nethack.DoClose(false);
            return;
        }

        public virtual void ___Close(bool direct = false)
        {
            this.graph.countdownUnit.StatusError();
            GestionnaireProcedures.nethack.DoOpenCmd(true);
        }

        private void SeparateCountdownOnStart()
        {
            this.graph.OnCountdownStart();
        }

        /// <summary>
        /// Same behaviour as OpenCancel.
        /// </summary>
        public virtual void OpenRetry()
        {
            if (this.graph.countdownUnit.IsRunning())
            {
                this.graph.countdownUnit.StatusErrorImmediate();
                this.graph.DoLaunch(true);
                return;
            }
        }

        /// <summary>
        /// The exe command does something only while a countdown is running: it forces completion,
        /// then configures the graph with false. When no countdown is running it has no effect.
        /// </summary>
        public override void OnCmd_Exe()
        {
            if (this.graph.countdownUnit.IsRunning())
            {
                this.graph.countdownUnit.Complete();
                this.graph.DoConfigure(false);
                return;
            }
        }

        /// <summary>
        /// Same behaviour as SetCamControl.
        /// </summary>
        public virtual void NetHackReloadPartial(bool a)
        {
            bool flag = true;
            if (NetHack3D.instance.rtsCam)
            {
                NetHack3D.instance.rtsCam.GetComponent<RtsCameraMouse>().enabled = (a == flag);
            }
        }

        public void RelayingPlanetInverse()
        {
            this.graph.ForwardAllLaunchRelay();
            NetHack3D.instance.CancelConnect();
            this.graph.countdownUnit.Restart();
        }

        public override void OnOpenCall()
        {
            return;
        }

        public virtual void OpenEnded(bool direct = false)
        {
            this.graph.countdownUnit.StatusDone();
            GestionnaireProcedures.nethack.DoClose(true);
        }

        public virtual void OpenFailureWithCmd(bool direct = false)
        {
            this.graph.countdownUnit.StatusDone();
            GestionnaireProcedures.nethack.DoOpenCmd(true);
        }

        /// <summary>
        /// A running countdown is failed immediately and the graph cancelled. When no countdown is
        /// running nothing happens.
        /// </summary>
        public virtual void CloseSuccess()
        {
            if (this.graph.countdownUnit.IsRunning())
            {
                this.graph.countdownUnit.StatusErrorImmediate();
                this.graph.OnCancel(true);
                return;
            }
        }

        public virtual void ___InitClose()
        {
            NetHack3D.instance.Hide(true);
            base.OnCloseFinished();
        }
    }
}

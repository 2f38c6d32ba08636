/*
 * Drives the NetHack program window. Several initialisers bind the window's FNetHackPrefab into
 * graph and build its countdown unit. The other methods steer that countdown, the NetHack3D view
 * singleton and the nethack procedure in GestionnaireProcedures. graph is the shared state: only
 * the initialisers assign it, and every other method dereferences it, so one initialiser must run
 * before any other call. The private methods act as countdown callbacks, each making a single
 * graph call, and the open and close handlers set a countdown status before they tell the
 * procedure to close, stop or open.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using IFSCL.AbstractWorld;
using RTSCam;

namespace IFSCL.Programs
{
    public partial class PrgNetHack
    {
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

        /// <summary>
        /// The countdown is marked as an error before the procedure closes with true.
        /// </summary>
        public virtual void CloseLimboSuccess(bool direct = false)
        {
            this.graph.countdownUnit.StatusError();
            GestionnaireProcedures.nethack.DoClose(true);
        }

        /// <summary>
        /// A running countdown is failed immediately and the graph configured with true. When no
        /// countdown is running nothing happens.
        /// </summary>
        public virtual void CloseFailure()
        {
            // The return inside the branch is the last statement either way, so both paths end
            // there; only a running countdown changes state.
            if (this.graph.countdownUnit.IsRunning())
            {
                this.graph.countdownUnit.StatusErrorImmediate();
                this.graph.DoConfigure(true);
                return;
            }
        }

        /// <summary>
        /// The 3D view is hidden first, then the graph's NotAvailableViaRemote step runs, then the
        /// view is reset. The trailing return has no effect.
        /// </summary>
        public virtual void CloseCancel()
        {
            NetHack3D.instance.Show(false);
            this.graph.NotAvailableViaRemote();
            NetHack3D.instance.ResetView();
            return;
        }

        private void RotatePlaneForward()
        {
            this.graph.AnimateLimboBackward();
        }

        /// <summary>
        /// The procedure is told about the finished open for this window's OS target before the
        /// base open-finished step runs.
        /// </summary>
        public virtual void __InitOpenFinished()
        {
            GestionnaireProcedures.nethack.OpenFinished(this.osTarget);
            base.OnOpenFinished();
        }

        /// <summary>
        /// This matches __InitOpenFinished, except that the procedure receives Init instead of
        /// OpenFinished for the OS target.
        /// </summary>
        public virtual void NetHackStart()
        {
            GestionnaireProcedures.nethack.Init(this.osTarget);
            base.OnOpenFinished();
        }

        /// <summary>
        /// This is passed as the third-argument callback of the countdown built in
        /// InitializeExposure.
        /// </summary>
        private void SwitchPlaneForward()
        {
            this.graph.AnimateSeparation();
        }

        /// <summary>
        /// This is passed as the fifth-argument callback of the countdown built in
        /// OperationOnConnected.
        /// </summary>
        private void SwitchPlaneBackward()
        {
            this.graph.AfterSeparation();
        }

        /// <summary>
        /// This is the fifth-argument callback of the countdowns built in Init and InitializeLimbo.
        /// </summary>
        private void CloseOnComplete()
        {
            this.graph.RotateOffClosed();
        }

        private void CloseOnCancel()
        {
            this.graph.ReplayAnimateGrid();
        }

        /// <summary>
        /// ConnectedFailed, ConnectedSuccess, CloseOnComplete and SwitchOffComplete all make the
        /// same single graph call, RotateOffClosed.
        /// </summary>
        private void ConnectedFailed()
        {
            this.graph.RotateOffClosed();
        }

        /// <summary>
        /// This is the fifth-argument callback of the countdown built in InitializeConfirm.
        /// </summary>
        private void ConnectedSuccess()
        {
            this.graph.RotateOffClosed();
        }

        public virtual void InitializeExposure(FContentPrefab fenetreGameObject)
        {
            // All the initialisers keep one order. graph is taken from the window object first,
            // because the countdown binding and the CreateNew call both read it, and
            // base.Initialisation comes last. They differ only in the binding method called on
            // graph.countdown and in the two callbacks given to CreateNew, whose fourth and sixth
            // arguments are null in every case.
            this.graph = fenetreGameObject.GetComponent<FNetHackPrefab>();
            this.graph.countdown.Prepare(this);
            // SwitchPlaneForward goes in the third argument and SwitchOffComplete in the fifth.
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
            // The countdown is stopped before InitRefCall(false) is sent, and unlike the close
            // handlers no status is set on it.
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
            // The lambda reads this.graph when the countdown invokes it, not when it is created,
            // so if a later initialiser replaces graph, the callback acts on the new prefab.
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

        public virtual void InitializeConfirm(FContentPrefab fenetreGameObject)
        {
            this.graph = fenetreGameObject.GetComponent<FNetHackPrefab>();
            this.graph.countdown.Register(this);
            this.graph.countdownUnit = CountdownUnit.CreateNew(">>>>>>>>>CONFIRM GOTO Devirt", this.graph.countdown, new Action(this.LaunchOnComplete), null, new Action(this.ConnectedSuccess), null);
            base.Initialisation(fenetreGameObject);
        }

        public virtual void InitializeRemote(FContentPrefab fenetreGameObject)
        {
            this.graph = fenetreGameObject.GetComponent<FNetHackPrefab>();
            this.graph.countdown.Link(this);
            // This uses the same lambda form as Init, so the callback again uses whatever graph
            // holds at the moment it fires.
            this.graph.countdownUnit = CountdownUnit.CreateNew("notAvailableViaRemote", this.graph.countdown, delegate ()
            {
                this.graph.OnCountdownComplete();
            }, null, new Action(this.LaunchOnStart), null);
            base.Initialisation(fenetreGameObject);
        }

        public void CloseLimboButton()
        {
            // This works like CancelLaunchButton, but runs the cross animation and calls
            // CancelConnect instead of Disconnect.
            this.graph.ReplayAnimateCross();
            NetHack3D.instance.CancelConnect();
            this.graph.countdownUnit.AnimateOut();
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

        public void CancelCallButton()
        {
            // CancelCallButton and RelayingPlanetInverse perform the same three steps: the relays
            // are forwarded, the connection is cancelled, and the countdown is restarted rather
            // than launched.
            this.graph.ForwardAllLaunchRelay();
            NetHack3D.instance.CancelConnect();
            this.graph.countdownUnit.Restart();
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

        public virtual void NetHackConnect()
        {
            // This matches OpenInitCompleted, except that the view recentres through CenterBack
            // instead of CenterBackToAntenna.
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
        /// The countdown is marked as done before the procedure stops.
        /// </summary>
        public virtual void CloseInit(bool direct = false)
        {
            this.graph.countdownUnit.StatusDone();
            GestionnaireProcedures.nethack.Stopper(true);
            return;
        }

        public virtual void ___LaunchRef()
        {
            // Unlike NetHackConnect, Show receives true, and the graph runs RefreshDisplay instead
            // of NetHackReload.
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
            // The countdown is marked as an error, and the procedure is then sent DoOpenCmd(true)
            // rather than a close.
            this.graph.countdownUnit.StatusError();
            GestionnaireProcedures.nethack.DoOpenCmd(true);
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

        public void RelayingPlanetInverse()
        {
            this.graph.ForwardAllLaunchRelay();
            NetHack3D.instance.CancelConnect();
            this.graph.countdownUnit.Restart();
        }

        public virtual void OpenEnded(bool direct = false)
        {
            // OpenEnded and OpenFailureWithCmd both mark the countdown as done. OpenEnded then
            // closes the procedure with true, and OpenFailureWithCmd sends DoOpenCmd(true).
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
                // The gate is the same as in CloseFailure, but the graph's OnCancel(true) runs
                // after the immediate error status.
                this.graph.countdownUnit.StatusErrorImmediate();
                this.graph.OnCancel(true);
                return;
            }
        }
    }
}

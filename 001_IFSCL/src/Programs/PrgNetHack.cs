/*
 * Runs a program window that drives the NetHack3D scene view and a countdown held by the window's
 * FNetHackPrefab. Initialisation must run first: it binds graph from the window and builds the
 * countdown unit, whose start and complete callbacks forward to graph. Opening shows the 3D view,
 * notifies the prefab and recenters on the antenna, and the nethack procedure is initialised with
 * osTarget once opening finishes. Closing stops the countdown and the procedure, and the 3D view
 * is hidden when closing finishes. Several methods switch the RtsCameraMouse component on the
 * scene's camera to allow or block mouse camera control.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using IFSCL.AbstractWorld;
using RTSCam;

namespace IFSCL.Programs
{
    public partial class PrgNetHack : ProgramsF
    {
        /// <summary>
        /// Null until Initialisation assigns it, so any method reading graph or graph.countdownUnit
        /// before then throws.
        /// </summary>
        public FNetHackPrefab graph;

        public void CenterBack()
        {
        }

        public void CallLoc()
        {
            // The relay list is cleared before the pulses are displayed and the countdown is
            // launched, so the new run starts without relays left from an earlier one.
            this.graph.ClearRelayList();
            NetHack3D.instance.DisplayAllPulse();
            this.graph.countdownUnit.Launch();
        }

        public virtual void CloseLimboFailure()
        {
            this.IsOpen(true);
        }

        public override void UpdateTimers()
        {
            this.IsOpen(false);
        }

        public virtual void ChooseNextTarget()
        {
            return;
        }

        public PrgNetHack(params object[] args) : base(args)
        {
        }

        private void CountdownOnComplete()
        {
            this.graph.OnCountdownComplete();
        }

        public void _SwapPlaneInverseButton()
        {
            // Each _SwapPlane…Button plays the same city map zoom clip and differs only in the
            // second value passed to ASF_PlayOneShot.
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
            // The view is hidden before the base close completion runs; this path and ___InitClose
            // pass true to Hide, while the other close handlers pass false.
            NetHack3D.instance.Hide(true);
            base.OnCloseFinished();
            return;
        }

        public void _SwapPlaneControlButton()
        {
            this.ASF_PlayOneShot(BanqueSonore.instance.data.cityMapZoom, 1824f);
        }

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            // GetComponent returns null when the window lacks an FNetHackPrefab, and the next line
            // would then throw.
            this.graph = fenetreGameObject.GetComponent<FNetHackPrefab>();
            // The countdown is set up before CreateNew receives it, so the unit is built around a
            // countdown already bound to this program.
            this.graph.countdown.Setup(this);
            // The unit is registered under "nhack"; the first delegate forwards completion and the
            // third forwards start to graph, and the other two slots are left null.
            this.graph.countdownUnit = CountdownUnit.CreateNew("nhack", this.graph.countdown, delegate ()
            {
                this.graph.OnCountdownComplete();
            }, null, delegate ()
            {
                this.graph.OnCountdownStart();
            }, null);
            // The base initialisation runs only after graph and its countdown unit are assigned.
            base.Initialisation(fenetreGameObject);
        }

        public virtual void KillSwitchOn()
        {
            // Same steps as OnOpenFinished: the procedure is initialised with osTarget before the
            // base open completion runs.
            GestionnaireProcedures.nethack.Initialiser(this.osTarget);
            base.OnOpenFinished();
        }

        private void CloseOnStart()
        {
            this.graph.OnCountdownStart();
        }

        public override void OnCloseStarted(bool direct = false)
        {
            // The countdown is stopped before the nethack procedure, and the 3D view stays shown
            // here; OnCloseFinished hides it later.
            this.graph.countdownUnit.Stop();
            GestionnaireProcedures.nethack.Stopper(true);
        }

        public void _SwapPlaneButton()
        {
            this.ASF_PlayOneShot(BanqueSonore.instance.data.cityMapZoom, 844f);
        }

        public void _SwapPlaneBackButton()
        {
            this.ASF_PlayOneShot(BanqueSonore.instance.data.cityMapZoom, 909f);
        }

        public virtual void OnCancelCloseLimbo()
        {
            NetHack3D.instance.Hide(false);
            base.OnCloseFinished();
        }

        public virtual void NetHackReload(bool a)
        {
            bool flag = true;
            if (NetHack3D.instance.rtsCam)
            {
                // Because flag is always true, a == flag equals a: true enables mouse camera
                // control and false disables it; a missing camera skips the change.
                NetHack3D.instance.rtsCam.GetComponent<RtsCameraMouse>().enabled = (a == flag);
            }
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

        public virtual void SetCamControl(bool a)
        {
            bool flag = true;
            if (NetHack3D.instance.rtsCam)
            {
                // Same rule as NetHackReload: passing true enables the RtsCameraMouse component
                // and passing false disables it.
                NetHack3D.instance.rtsCam.GetComponent<RtsCameraMouse>().enabled = (a == flag);
            }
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

        public virtual void OperationOnFailure()
        {
            this.IsOpen(false);
            return;
        }

        public virtual void NetHackRefresh()
        {
            this.IsOpen(false);
        }

        public override void OnOpenStarted()
        {
            // The view is shown before the prefab is told opening has begun, and the camera
            // recenters on the antenna last.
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
        /// The logic is inverted here: locking with true disables mouse control and false
        /// re-enables it. Unity's object truth test also skips a destroyed camera.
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

        public override void OnCloseFinished()
        {
            // Hiding happens before base.OnCloseFinished, so the 3D view is gone by the time the
            // base close logic runs.
            NetHack3D.instance.Hide(false);
            base.OnCloseFinished();
        }

        public virtual void NetHackOpen()
        {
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

        public override void OnOpenFinished()
        {
            // The procedure is started only once opening has finished, targeting the OS stored in
            // osTarget.
            GestionnaireProcedures.nethack.Initialiser(this.osTarget);
            base.OnOpenFinished();
        }

        private void SeparateCountdownOnStart()
        {
            this.graph.OnCountdownStart();
        }

        public override void OnCmd_Exe()
        {
            // When a countdown is running, Exe forces it to complete and then calls
            // DoConfigure(false); when none is running, the command does nothing.
            if (this.graph.countdownUnit.IsRunning())
            {
                this.graph.countdownUnit.Complete();
                this.graph.DoConfigure(false);
                return;
            }
        }

        public virtual void NetHackReloadPartial(bool a)
        {
            bool flag = true;
            if (NetHack3D.instance.rtsCam)
            {
                // Same as NetHackReload: the mouse camera component is enabled exactly when a is
                // true.
                NetHack3D.instance.rtsCam.GetComponent<RtsCameraMouse>().enabled = (a == flag);
            }
        }

        public override void OnOpenCall()
        {
            return;
        }

        public virtual void ___InitClose()
        {
            // Like CancelInitCloseLimbo, this passes true to Hide before the base close completion
            // runs.
            NetHack3D.instance.Hide(true);
            base.OnCloseFinished();
        }
    }
}

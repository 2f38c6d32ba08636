/*
 * Base for data flux programs. Opening shows a wait text with zero speed. StartConfig switches to
 * the fill display, sets a hue shift for the download, upload or transfer mode, sets the flux
 * speed and starts the interval timer. IsInUse reports true while that timer runs or a user is
 * set. Closing cancels the flux without closing the window again, and the close finish resets the
 * mode to none.
 */
using IFSCL.VirtualWorld;

namespace IFSCL.Programs
{
    public abstract class Generic_PrgDataFlux : ProgramsF
    {
        public FGenericDataFluxPrefab graph;
        public DataFluxConfig config;
        public LyokoGuide currentUser;
        protected float fluxSpeed;
        public readonly MainTimer T_DataFluxInterval = new MainTimer("T_DataFluxInterval", 0f);

        public Generic_PrgDataFlux(params object[] args) : base(args) { }

        /// <summary>
        /// The user is set before the config, so it is already in place when the timer starts.
        /// </summary>
        public void StartConfig(DataFluxConfig dataFluxType, LyokoGuide user)
        {
            SetCurrentUser(user);
            StartConfig(dataFluxType);
        }
        public void StartConfig(DataFluxConfig dataFluxType)
        {
            graph.waitText.enabled = false;
            graph.fillBar.enabled = true;
            graph.fillLoop.enabled = true;
            config = dataFluxType;
            switch (config)
            {
                case DataFluxConfig.download:
                    graph.colorFx._HueShift = 0f;
                    break;
                case DataFluxConfig.upload:
                    graph.colorFx._HueShift = 260f;
                    break;
                case DataFluxConfig.transfer:
                    graph.colorFx._HueShift = 100f;
                    break;
            }
            // Speed is nonzero only after StartConfig. OnOpenCall sets it back to 0.
            fluxSpeed = 0.25f;
            T_DataFluxInterval.Start();
            PushFront(false);
        }
        public override void OnOpenCall()
        {
            graph.waitText.enabled = true;
            graph.fillBar.enabled = false;
            graph.fillLoop.enabled = false;
            graph.fillBar.fillAmount = 0f;
            fluxSpeed = 0f;
        }
        public override void OnCloseStarted(bool direct = false)
        {
            CancelFlux(true);
        }
        public override void OnCloseFinished()
        {
            config = DataFluxConfig.none;
            base.OnCloseFinished();
        }
        public bool IsInUse()
        {
            return T_DataFluxInterval.IsRunning() || currentUser != null;
        }
        /// <summary>
        /// The disconnected message is sent only if a flux timer was running. The window is closed
        /// unless the call comes from the window's own close, which would otherwise close it a
        /// second time.
        /// </summary>
        public void CancelFlux(bool fromClose = false)
        {
            if (T_DataFluxInterval.IsRunning())
            {
                T_DataFluxInterval.Stop();
                CompositeDetailled("disconnected", this);
            }
            if (!fromClose)
            {
                CloseWin(false);
            }
        }
        public virtual void SetCurrentUser(LyokoGuide lg)
        {
            currentUser = lg;
        }
    }
}

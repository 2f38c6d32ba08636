using IFSCL.Save;
using UnityEngine;

namespace IFSCL.Programs
{
    /// <summary>
    /// Plain PrgNetControl, written from its callers (ProgramsFLister, FNetControlPrefab,
    /// OnPupitreEvent, RealWorldStage, TimeUnitDate, AgendaDisplay, ProgramsFData) and the plain
    /// members of its only other copy, PrgNetControl.cs, which is from an obfuscated build and stays
    /// out of the build. The net-control window: the work is done by its FNetControlPrefab.
    /// </summary>
    public class PrgNetControl : ProgramsF
    {
        public FNetControlPrefab graph;

        /// <summary>
        /// Countdown shown on the map's slowdown monitor; created once all programs exist.
        /// </summary>
        public CountdownUnit countdownUnit;

        /// <summary>
        /// Cooldown before the program can be launched again; restored from saves, cleared on restart.
        /// </summary>
        public TimeUnitDateManager time_TillReuse = new TimeUnitDateManager();

        private MonitorSlowdown monitorSlowdownCached;

        public PrgNetControl(params object[] args)
            : base(args)
        {
            hasSyncWindow = true;
        }

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            graph = fenetreGameObject.GetComponent<FNetControlPrefab>();
            graph.linkedAction = this;
            energyProfile = new EnergieNeeder(DepensesEnergetiques.netControl, 0, MSG.GetWindowTitleName("netcontrol"));
            base.Initialisation(fenetreGameObject);
        }

        public override void Load_Param_FromSavegame(ProgramsFData data)
        {
            if (data == null)
            {
                return;
            }
            time_TillReuse.LoadFrom_Savegame(data.timeNetControl);
        }

        public override void Raz_FromRestart()
        {
            time_TillReuse.DESACTIVER();
        }

        /// <summary>
        /// Binds the countdown to the map window's slowdown monitor, once.
        /// </summary>
        public override void OnAllPrgCreated()
        {
            if (monitorSlowdownCached == null)
            {
                monitorSlowdownCached = ProgramsF.GetA_SC<PrgGMap>().graph.monitorSlowdown;
                monitorSlowdownCached.SetupTimer();
            }
            if (countdownUnit == null)
            {
                countdownUnit = CountdownUnit.CreateNew("netControl_monitorSlowdown", monitorSlowdownCached.countdown,
                    () => graph.SetCountdown(false, monitorSlowdownCached),
                    () => graph.SetCountdown(false, monitorSlowdownCached),
                    () => graph.SetCountdown(true, monitorSlowdownCached),
                    () => graph.SetCountdown(false, monitorSlowdownCached));
            }
        }
    }
}

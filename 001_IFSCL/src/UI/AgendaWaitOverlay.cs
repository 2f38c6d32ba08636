/*
 * Drives a time-skip wait in which OnUpdate is polled while time is accelerated. It returns true
 * to keep skipping, or stops acceleration and returns false when something needs attention: a XANA
 * attack, a build awaiting final confirmation, or a hyperscan, CD burn or CD install whose end
 * timer is no longer running. The first update regenerates the core, towers and vehicles once.
 * OnAccelerationStopped clears that flag and restores scene, character and menu state, so the next
 * wait regenerates again.
 */
using IFSCL.AbstractWorld;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.UI
{
    public static class AgendaUpdater
    {
        /// <summary>
        /// Guards the one-time regeneration; set by the first OnUpdate of a wait and cleared in
        /// OnAccelerationStopped.
        /// </summary>
        public static bool hasRegenStuff;
        /// <summary>
        /// Chooses in OnAccelerationStopped between repositioning everybody and only finishing
        /// movements; nothing in this class sets it.
        /// </summary>
        public static bool hasChangedLocation;

        /// <summary>
        /// Every false return comes right after StopAcceleration(true). Checks run in a fixed order
        /// and the first one that stops ends the tick, so later checks wait for the next call.
        /// </summary>
        public static bool OnUpdate()
        {
            if (!hasRegenStuff)
            {
                VarG.scLyoko.core.Raz();
                VarG.scLyoko.RegenAllTowers();

                VarG.skidbladnir.Raz();
                VarG.navskidP.Raz();
                VarG.navskidR.Raz();
                VarG.navskidY.Raz();
                VarG.navskidS.Raz();
                hasRegenStuff = true;
            }

            // If an attack succeeds the skip stops; if not, the passed attack time is recorded and
            // planning bars refresh, and polling continues.
            if (Camps.xana.utils.CanAttackAtAnyTime)
            {
                if (Camps.xana.TryAttackWhileWaiting())
                {
                    AgendaDisplay.instance.StopAcceleration(true);
                    Debug.Log($"CanAttackAtAnyTime + TryAttackWhileWaiting");
                    return (false);
                }
                else
                {
                    Camps.xana.OnPassingXanaAtkTime_WithoutAtkHappening();
                    Debug.Log($"Xana didn't attack (no lyoko?)");
                    AgendaDisplay.instance.UpdatePlanningBars(true);
                }
            }

            ProgramsF.GetA_SC<IFSCL.Programs.PrgVirtualBuilder>().UpdateAll();

            // The _Once flag makes a finished build stop acceleration a single time; afterwards
            // the check falls through, so a resumed wait is not stopped again.
            if (ProgramsF.GetA_SC<IFSCL.Programs.PrgVirtualBuilder>().waitForFinalConfirm)
            {
                if (!ProgramsF.GetA_SC<IFSCL.Programs.PrgVirtualBuilder>().waitStoppedBeforeFinalConfirm_Once)
                {
                    AgendaDisplay.instance.StopAcceleration(true);
                    Debug.Log($"BuildFinished stop acceleration");
                    ProgramsF.GetA_SC<IFSCL.Programs.PrgVirtualBuilder>().waitStoppedBeforeFinalConfirm_Once = true;
                    return (false);
                }
            }

            // All options are forced here, so a true result means XANA activity began and the skip
            // must end.
            if (Camps.xana.DoOrAim_Attack(
                forceXanaAtk: true,
                aimAnyway: true,
                makeCreaAttackIfNotLucky: true,
                mustAttackImmediatly_IfAttack: true))
            {
                AgendaDisplay.instance.StopAcceleration(true);
                Debug.Log($"XanaActivityDetected");
                return (false);
            }

            // The three bases whose CD drive programs are polled below.
            OSTarget[] osBases = { OSTarget.SC, OSTarget.LP, OSTarget.PC_J };

            if (ProgramsF.GetA_SC<IFSCL.Programs.PrgHyperscan>().isResearching)
            {
                // Research still flagged while its end timer has stopped means it finished during
                // the skip.
                if (!ProgramsF.GetA_SC<IFSCL.Programs.PrgHyperscan>().time_ResearchEnds.IsRUNNING())
                {
                    AgendaDisplay.instance.StopAcceleration(true);
                    Debug.Log($"Hyperscan finished stop acceleration");
                    return (false);
                }
            }

            foreach (OSTarget osBase in osBases)
            {
                // Burning and installing follow the same rule: stop once the matching end timer is
                // no longer running. The first such drive returns, so remaining bases are not
                // checked.
                if (ProgramsF.GetAByOS<IFSCL.Programs.PrgLecteurCD>(osBase).graph.cdAction == CdAction.burning)
                {
                    if (!ProgramsF.GetAByOS<IFSCL.Programs.PrgLecteurCD>(osBase).graph.time_BurnEnds.IsRUNNING())
                    {
                        AgendaDisplay.instance.StopAcceleration(true);
                        return (false);
                    }
                }
                else if (ProgramsF.GetAByOS<IFSCL.Programs.PrgLecteurCD>(osBase).graph.cdAction == CdAction.installing)
                {
                    if (!ProgramsF.GetAByOS<IFSCL.Programs.PrgLecteurCD>(osBase).graph.time_InstallEnds.IsRUNNING())
                    {
                        AgendaDisplay.instance.StopAcceleration(true);
                        return (false);
                    }
                }
            }

            return (true);
        }

        /// <summary>
        /// fromOutsideEvent adds one extra step, disabling freeze time, which a stop from inside
        /// the skip skips.
        /// </summary>
        public static void OnAccelerationStopped(bool fromOutsideEvent)
        {
            hasRegenStuff = false;

            Television3D.Instance.OnClockTimeSkipEnd();

            Camps.xana.EnableXana();

            TimeUnitDate.OnWaitTimeEnded();
            if (hasChangedLocation)
                LyokoGuerrierUtils.AutoSetEverybodyPos(false);
            else
                LyokoGuerrierUtils.FinishMovements();
            LyokoGuerrierUtils.OnWaitTimeEnded();
            MenuBasePause.pauseInstance.DisplayFooter(true);
            MenuBasePause.pauseInstance.DisplayMenuTitle(true);

            if (fromOutsideEvent)
                GameSceneTime.DisableFreezeTime_Start(false);
        }
    }

    /// <summary>
    /// Window that makes you wait some time
    /// </summary>
    public class AgendaWaitOverlay : MonoBehaviour
    {
        #region FONC
        /// <summary>
        /// These hooks have empty bodies here; any behaviour comes from overriding them.
        /// </summary>
        public virtual void OnLaunchBtnClick() { }
        public virtual void Awake() { }
        public virtual void Hide(bool direct = false) { }
        public virtual void Show() { }
        #endregion
    }
}

/*
 * Keeps a created Skidbladnir up to date on each call: it runs the finalization power timer, ticks
 * the docking countdown, and then either lets the player steer the linked guide with sonar and a
 * cap slider or forces its rotation toward a tower, a tunnel exit or the last projected point. The
 * other methods log damage, undock with alerts when Xana activates the docked tower, check whether
 * the sea transition may start, and save module settings.
 */
using System;
using System.Runtime.CompilerServices;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Skid
{
  public partial class Skidbladnir : SeaVehicle
  {
    public void UpdateTimersFast()
    {
      // Nothing below runs until the vehicle's status is created.
      if (this.GetStatus() != VirtualBuildStatus.created)
        return;
      if (this.rawPowerState == RawPowerState.ReadyToReceivePower)
      {
        // While power is awaited, running out of time fails finalization and returns at once, so
        // the countdown and steering below are skipped for this call.
        if (!this.IsTimeLeft_BeforeFinalizationFail())
        {
          this.FailFinalization();
          return;
        }
      }
      else if (this.rawPowerState == RawPowerState.NotPowered)
      {
        // When unpowered and not already in buildsCalled, the finalize timer is started; this
        // check repeats on each call.
        if (!VirtualBuild.buildsCalled.Contains(this))
          this.StartFinalizeTimer();
      }
      // The countdown display steps down only while the timer runs, white mode and the reboot
      // filter are both off, and IncrementReach reports a reached step.
      if (this.T_countdown.IsRunning() && !FenlerenCore.IsWhiteOn() && !PupitreSc.instance.IsRebootFilterOn() && this.T_countdown.IncrementReach())
        ProgramsF.GetA_SC<Programs.PrgSkidDockingField>().graph.finalizationCountdownUnit.Decrement();
      if (this.IsAvailableForFreeRotation())
      {
        this.sonar.Execute(this.linkedLGuide);
        SkidbladnirVmap.instance.ShowNavWheel(true);
        // Detection feedback and action buttons refresh only once the guide has moved more than 5
        // units from the stored position; a move of 5.5 units triggers a refresh and becomes the
        // new reference, while 4.9 does not.
        if ((double) UnityEngine.Vector3.Distance(this.linkedLGuide.transform.position, this.latestPosWhileMovingInSea) > 5.0)
        {
          bool hasDetection = this.linkedLGuide.HasHubOrWorldInRange();
          SkidbladnirVmap.instance.ShowDetectionFeedback(hasDetection);
          ProgramsF.GetA_SC<Programs.PrgSkidControl>().OnDistanceUpdate(hasDetection);
          this.latestPosWhileMovingInSea = this.linkedLGuide.transform.position;
          ProgramsF.GetA_SC<Programs.PrgSkidControl>().UpdateActionButtons();
        }
        // A nonzero slider value adds value divided by divider to the target yaw on every call, so
        // holding the slider keeps turning the target.
        if ((double) ProgramsF.GetA_SC<Programs.PrgSkidControl>().graph.menu.GetAdditiveCapSlider() != 0.0)
          this.capRotationTarget += new UnityEngine.Vector3(0.0f, ProgramsF.GetA_SC<Programs.PrgSkidControl>().graph.menu.GetAdditiveCapSlider() / this.divider, 0.0f);
        // The maximum step passed to RotateTowards is Time.time times timeScale times the
        // threshold, so it is based on elapsed game time rather than frame time.
        this.linkedLGuide.transform.rotation = Quaternion.RotateTowards(this.linkedLGuide.transform.rotation, Quaternion.Euler(this.capRotationTarget), UnityEngine.Time.time * UnityEngine.Time.timeScale * this.capRotationChange_threshold);
        if (this.printCAP)
        {
          UnityEngine.Debug.Log("capRotationTarget : " + this.capRotationTarget.y.ToString());
          UnityEngine.Debug.Log("capRotationTargetNM : " + UnityEngine.Vector3.Normalize(this.capRotationTarget).y.ToString());
          UnityEngine.Debug.Log("Quaternion.Euler(capRotationTarget) : " + Quaternion.Euler(this.capRotationTarget).y.ToString());
        }
        // The stored point lies 2 units ahead along the guide's forward direction, scaled by
        // timeScale, and becomes the fallback rotation target when free rotation ends.
        this.latestTargetPos = this.linkedLGuide.transform.transform.position + this.linkedLGuide.transform.transform.forward * 2f * UnityEngine.Time.timeScale;
        SkidPanelManager.instance.UpdateCapRotationDisplay(false);
      }
      else
      {
        SkidbladnirVmap.instance.ShowNavWheel(false);
        // Rotation goes first to an accessible tower (id not -1 and guide created), then to the
        // tunnel exit, and otherwise to the last stored point.
        if ((this.isAtTowerLevel || this.linkedLGuide.lgTransition == LgTransitions.skidReachingTower) && this.linkedLGuide.univID_accessibleTower != -1 && this.linkedLGuide.status == VirtualBuildStatus.created)
          this.linkedLGuide.ForceSkidRotation(Tour.liste[this.linkedLGuide.univID_accessibleTower].transform.position);
        else if (tunnelTarget != null)
          this.linkedLGuide.ForceSkidRotation(this.tunnelTarget.exitEnd.position);
        else
          this.linkedLGuide.ForceSkidRotation(this.latestTargetPos);
      }
      this.turboHelix.ManageUpdate();
    }

    public void EndommagerLogged(float a, bool withFX)
    {
      DebugLogList.LogSkid("category ");
      this.Endommager(a, withFX);
    }

    public void OnTowerActivated_ByXana(Tour t)
    {
      // Reacts only when t is the tower target and the skid is docked at a tower.
      if (!(t == towerTarget) || this.dockedType != SeaVehicleDockType.tower)
        return;
      this.UnDock();
      Programs.PrgAnomaly.ExecuteDetailled(OSTarget.SC, MSG.GetSentence("emergencyUndocking"), ProgramsF.GetA_SC<Programs.PrgSkidControl>());
      Programs.PrgAnomaly.ExecuteComposite(MSG.GetSentence("skidDataCompromised"), OSTarget.SC);
    }

    /// <summary>
    /// Starts the transition to the sea when the Skidbladnir is free to move in a hub or a replika.
    /// </summary>
    public bool TryGoToSea()
    {
      // All conditions must hold: not at tower level, guide not in transition, not docked, a
      // walkable path underneath, and a hub or replika territory.
      if (!this.isAtTowerLevel && !this.linkedLGuide.IsInTransition() && (!this.IsDocked() && this.linkedLGuide.HasWalkablePathUnderneath()) && (this.linkedLGuide.GetTerritoire().tType == TerritoireType.hub || this.linkedLGuide.GetTerritoire().tType == TerritoireType.replika))
      {
        this.DoSkidTransition(LgTransitions.skidGoingToSea);
        return true;
      }
      return false;
    }

    /// <summary>Forces a new LGuide.</summary>
    /// <param name="_lg">The lg.</param>
    public void ForceLguide(LyokoGuide _lg) => this.linkedLGuide = _lg;

    /// <summary>
    /// Saves the Skidbladnir module settings, except the first module. Also saves the Submit settings.
    /// </summary>
    public void Save()
    {
      // The loop starts at index 1, so module 0 is never saved here.
      for (int index = 1; index < this.skidModules.Length; ++index)
        this.skidModules[index].Save();
      this.SaveSubmits();
    }


  }
}

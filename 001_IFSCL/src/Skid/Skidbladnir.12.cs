using System;
using System.Runtime.CompilerServices;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Skid
{
  public partial class Skidbladnir : SeaVehicle
  {
    /// <summary>
    /// Per-tick update for finalization timing, the countdown display and sea steering.
    /// </summary>
    public void UpdateTimersFast()
    {
      // Only a fully created build runs timers. Any other status skips the whole update, the helix
      // included.
      if (this.GetStatus() != VirtualBuildStatus.created)
        return;
      if (this.rawPowerState == RawPowerState.ReadyToReceivePower)
      {
        // A failed finalization returns at once, so the countdown, steering and helix update are
        // all skipped on this tick.
        if (!this.IsTimeLeft_BeforeFinalizationFail())
        {
          this.FailFinalization();
          return;
        }
      }
      else if (this.rawPowerState == RawPowerState.NotReadyToReceivePower)
      {
        // StartFinalizeTimer is called on every tick while this build is missing from
        // buildsCalled.
        if (!VirtualBuild.buildsCalled.Contains((VirtualBuild) this))
          this.StartFinalizeTimer();
      }
      // IncrementReach is evaluated last. Because of short-circuiting, the countdown timer is not
      // advanced while white mode or the reboot filter is on.
      if (this.T_countdown.IsRunning() && !FenlerenCore.IsWhiteOn() && !PupitreSc.instance.IsRebootFilterOn() && this.T_countdown.IncrementReach())
        ProgramsF.GetAByOS<Programs.PrgSkidDockingField>(OSTarget.Skid).graph.finalizationCountdownUnit.Decrement();
      if (this.IsAvailableForFreeRotation())
      {
        this.sonar.Execute(this.linkedLGuide);
        SkidbladnirVmap.instance.ShowNavWheel(true);
        // Detection feedback and the action buttons refresh only after the guide has moved more
        // than 5 units since the last refresh. Storing the new position below means the next
        // refresh needs another 5 units of travel.
        if ((double) UnityEngine.Vector3.Distance(this.linkedLGuide.transform.position, this.latestPosWhileMovingInSea) > 5.0)
        {
          bool hasDetection = this.linkedLGuide.HasHubOrWorldInRange();
          SkidbladnirVmap.instance.ShowDetectionFeedback(hasDetection);
          ProgramsF.GetAByOS<Programs.PrgSkidControl>(OSTarget.Skid).OnDistanceUpdate(hasDetection);
          this.latestPosWhileMovingInSea = this.linkedLGuide.transform.position;
          ProgramsF.GetAByOS<Programs.PrgSkidControl>(OSTarget.Skid).UpdateActionButtons();
        }
        // The slider value is added to the target heading on every call while it is non-zero. For
        // example, a slider at 10 with divider 50 turns the target by 0.2 degrees per call.
        if ((double) ProgramsF.GetAByOS<Programs.PrgSkidControl>(OSTarget.Skid).graph.menu.GetAdditiveCapSlider() != 0.0)
          this.capRotationTarget += new UnityEngine.Vector3(0.0f, ProgramsF.GetAByOS<Programs.PrgSkidControl>(OSTarget.Skid).graph.menu.GetAdditiveCapSlider() / this.divider, 0.0f);
        // The step limit is Time.time times timeScale times capRotationChange_threshold, so the
        // allowed turn per call grows with total game time. When timeScale is 0 the step is 0 and
        // the heading holds still.
        this.linkedLGuide.transform.rotation = Quaternion.RotateTowards(this.linkedLGuide.transform.rotation, Quaternion.Euler(this.capRotationTarget), UnityEngine.Time.time * UnityEngine.Time.timeScale * this.capRotationChange_threshold);
        if (this.printCAP)
        {
          UnityEngine.Debug.Log((object) ("capRotationTarget : " + this.capRotationTarget.y.ToString()));
          UnityEngine.Debug.Log((object) ("capRotationTargetNM : " + UnityEngine.Vector3.Normalize(this.capRotationTarget).y.ToString()));
          UnityEngine.Debug.Log((object) ("Quaternion.Euler(capRotationTarget) : " + Quaternion.Euler(this.capRotationTarget).y.ToString()));
        }
        // This aims 2 units ahead along the forward axis, scaled by timeScale. For example,
        // timeScale 1 gives 2 units ahead and timeScale 0 gives the guide's own position. The else
        // branch reuses this point, so the craft keeps its last heading once free rotation ends.
        this.latestTargetPos = this.linkedLGuide.transform.transform.position + this.linkedLGuide.transform.transform.forward * 2f * UnityEngine.Time.timeScale;
        SkidPanelManager.instance.UpdateCapRotationDisplay(false);
      }
      else
      {
        SkidbladnirVmap.instance.ShowNavWheel(false);
        // Facing has a fixed priority: the accessible tower first, then the tunnel exit, then the
        // last free-sea target. The tower branch needs a valid tower id (not -1) and a created
        // guide.
        if ((this.isAtTowerLevel || this.linkedLGuide.lgTransition == LgTransitions.skidReachingTower) && this.linkedLGuide.univID_accessibleTower != -1 && this.linkedLGuide.status == VirtualBuildStatus.created)
          this.linkedLGuide.ForceSkidRotation(Tour.liste[this.linkedLGuide.univID_accessibleTower].transform.position);
        else if ((UnityEngine.Object) this.tunnelTarget != (UnityEngine.Object) null)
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
      // This reacts only when the captured tower is the one the craft is docked to. Any other
      // tower, or any other dock type, is ignored.
      if (!((UnityEngine.Object) t == (UnityEngine.Object) this.towerTarget) || this.dockedType != SeaVehicleDockType.tower)
        return;
      // The craft undocks before the anomaly messages are raised.
      this.UnDock();
      Programs.PrgAnomaly.ExecuteDetailled(OSTarget.Skid, MSG.GetSentence("emergencyUndocking"), ProgramsF.GetAByOS<Programs.PrgSkidControl>(OSTarget.Skid));
      Programs.PrgAnomaly.ExecuteComposite(MSG.GetSentence("skidDataCompromised"), forcedOn: OSTarget.Skid);
    }

    /// <summary>
    /// Locks or unlocks the arms and the main axis depending on where the Skidbladnir is.
    /// </summary>
    public void UpdateArmLocks()
    {
      // Any exception is logged instead of thrown. A failure before the display update leaves the
      // arms display unrefreshed.
      try
      {
        DebugLogList.LogSkid("tour");
        // Both the arms and the main axis stay locked in the dome elevator room and during AN
        // docking or the move to the 3D hub.
        if (this.linkedLGuide.carthageProfile.cPos == CarthagePos.domeElevatorRoom || this.linkedLGuide.lgTransition == LgTransitions.skidDockingAN || this.linkedLGuide.lgTransition == LgTransitions.skidGoingTo3DHub)
        {
          DebugLogList.LogSkid("clip.displayName == gameplay FOUND");
          this.LockArms();
          this.LockMainAxis();
        }
        else
        {
          DebugLogList.LogSkid("sunangel");
          // The main axis is locked outside the network territory, when about to enter a hub or
          // world, and during these sea transitions. The arms are unlocked in every case of this
          // branch.
          if ((UnityEngine.Object) this.linkedLGuide.GetTerritoire() != (UnityEngine.Object) VarG.reseau || this.readyToEnterHub || this.readyToEnterWorld || this.linkedLGuide.lgTransition == LgTransitions.skidgoing || this.linkedLGuide.lgTransition == LgTransitions.skidExitingTunnel || this.linkedLGuide.lgTransition == LgTransitions.skidGoDepth || this.linkedLGuide.lgTransition == LgTransitions.skidChangingDepth)
          {
            DebugLogList.LogSkid("");
            this.LockMainAxis();
          }
          else
          {
            DebugLogList.LogSkid("state_inconscient");
            this.UnlockMainAxis();
          }
          this.UnlockArms();
        }
        this.linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>().UpdateArmsDisplay();
      }
      catch (Exception ex)
      {
        UnityEngine.Debug.LogError((object) ("scanner" + ex));
      }
    }

    /// <summary>
    /// Starts the transition to the sea when the Skidbladnir is free to move in a hub or a replika.
    /// </summary>
    public bool TryGoToSea()
    {
      // All conditions must hold: not at tower level, not in transition, not docked, walkable
      // ground below, and a hub or replika territory. Otherwise nothing starts and false is
      // returned.
      if (!this.isAtTowerLevel && !this.linkedLGuide.IsInTransition() && (!this.IsDocked() && this.linkedLGuide.HasWalkablePathUnderneath()) && (this.linkedLGuide.GetTerritoire().tType == TerritoireType.hub || this.linkedLGuide.GetTerritoire().tType == TerritoireType.replika))
      {
        this.DoSkidTransition(LgTransitions.skidGoingToSea);
        return true;
      }
      return false;
    }

    /// <summary>
    /// Starts or stops the routines that restore the Skidbladnir shield, hull and modules over time.
    /// </summary>
    public new void StartStopCoroutines()
    {
      // This uses Unity's overloaded comparison, so a destroyed object also counts as null here.
      if ((UnityEngine.Object) this == (UnityEngine.Object) null)
        return;
      if (this.CanModulesBeRepaired())
      {
        DebugLogList.LogSkid("gatherTeam");
        // The null checks stop a second shield or hull routine from starting. Setting the handles
        // back to null on stop allows a later restart.
        if (this.RefillShieldCC == null)
          this.RefillShieldCC = this.StartCoroutine(this.RefillShield());
        if (this.RefillHullCC == null)
          this.RefillHullCC = this.StartCoroutine(this.RefillHull());
        // Module repair is guarded by a running flag, not by its handle.
        if (!this.RepairModulesCC_running)
          this.RepairModulesCC = this.StartCoroutine(this.RepairModulesLoop());
        // Navskids are told of a dock on every call that allows repairs, even when the routines
        // were already running.
        foreach (Navskid navskid in Navskid.listeNavskid)
          navskid.OnSkidParentDock();
      }
      else
      {
        DebugLogList.LogSkid("END()");
        if (this.RefillShieldCC != null)
        {
          this.StopCoroutine(this.RefillShieldCC);
          this.RefillShieldCC = (Coroutine) null;
        }
        if (this.RefillHullCC != null)
        {
          this.StopCoroutine(this.RefillHullCC);
          this.RefillHullCC = (Coroutine) null;
        }
        this.StopRepairAllModules();
        // The vmap instance may be gone, so the repair display is stopped only if it exists.
        if ((bool) (UnityEngine.Object) SkidbladnirVmap.instance)
          SkidbladnirVmap.instance.StopRepairDisplay();
        // Navskids hear about an undock only when the parent is not docked. Stopping repairs alone
        // does not notify them.
        if (!this.IsParentDocked())
        {
          foreach (Navskid navskid in Navskid.listeNavskid)
            navskid.OnSkidParentUndock();
        }
      }
    }

    /// <summary>Forces a new LGuide.</summary>
    /// <param name="_lg">The lg.</param>
    public void ForceLguide(LyokoGuide _lg) => this.linkedLGuide = _lg;

    /// <summary>
    /// Saves the Skidbladnir module settings, except the first module. Also saves the Submit settings.
    /// </summary>
    public override void Save()
    {
      // The loop starts at index 1, so module 0 is never saved. With zero or one module, only the
      // submit settings are saved.
      for (int index = 1; index < this.skidModules.Length; ++index)
        this.skidModules[index].Save();
      this.SaveSubmits();
    }

    /// <summary>
    /// Leaves the current recon zone if it is the given one, or whenever no zone is given.
    /// </summary>
    /// <param name="specificReconZone">The specific recon zone.</param>
    public new void QuitsSunchineArea(
      AbstractWorld.VmapReconZone specificReconZone = null)
    {
      // The method returns unless the given zone is the current one. A null argument clears
      // whatever zone is current.
      if (!((UnityEngine.Object) this.inReconZone == (UnityEngine.Object) specificReconZone) && !((UnityEngine.Object) specificReconZone == (UnityEngine.Object) null))
        return;
      DebugLogList.LogSkid("polymorphieAnm");
      if (this.IsMater())
        SkidbladnirVmap.instance.UpdateMatDebugDisplay(false);
      this.inReconZone = (AbstractWorld.VmapReconZone) null;
      // The found flag is set to true even while the zone is cleared.
      this.inReconZoneFound = true;
      // Feedback goes to the control program on the Carthage target, not the Skid target.
      ProgramsF.GetAByOS<Programs.PrgSkidControl>(OSTarget.Carthage).graph.FeedbackPrestigeWorld(false);
    }

    private sealed partial class AutoPilotToggle
    {
      /// <summary>
      /// Holds the requested autopilot state and the craft it applies to. Each SetAutoPilot variant
      /// checks its own transition and its own target speed. The Run methods only forward to one
      /// variant.
      /// </summary>
      public bool _onOff;
      public Skidbladnir skid;

      internal void RunY()
      {
        this.SetAutoPilot_Y();
      }

      internal void RunVariant1()
      {
        this.SetAutoPilot_Variant1();
      }

      internal void RunV()
      {
        this.SetAutoPilot_V();
      }

      internal void SetAutoPilot_Bunting()
      {
        DebugLogList.LogSkid("bunting" + this._onOff.ToString());
        // Setting the same state is a no-op, so the display and the autopilot AI are not refreshed
        // again.
        if (this.skid.autopilot == this._onOff)
          return;
        // When switching off, the sea move stops if the guide is in this variant's transition, or
        // if the helix target speed differs from this variant's value.
        if (!this._onOff && (this.skid.linkedLGuide.lgTransition == LgTransitions.skidStabilizingDesc || (double) this.skid.turboHelix.targetSpeed != 1998.0))
          this.skid.StopAutoPilot_SeaMove();
        this.skid.autopilot = this._onOff;
        // Each variant passes its own flag to IsOpen and refreshes a different menu element.
        if (ProgramsF.GetA_SC<Programs.PrgSkidControl>().IsOpen(true))
          ProgramsF.GetA_SC<Programs.PrgSkidControl>().graph.menu.UpdateAutoPilotDisplay();
        // The vmap instance may be gone, so its model is refreshed only if it exists.
        if ((bool) (UnityEngine.Object) SkidbladnirVmap.instance)
          SkidbladnirVmap.instance.UpdateVmapModel_Colors(false);
        // The AI call comes last, after the flag and the displays reflect the new state.
        this.skid.CallAutoPilotAI();
      }

      internal void RunVariant2()
      {
        this.SetAutoPilot_Variant2();
      }

      internal void SetAutoPilot_ValuesError()
      {
        DebugLogList.LogSkid("valuesError" + this._onOff.ToString());
        if (this.skid.autopilot == this._onOff)
          return;
        if (!this._onOff && (this.skid.linkedLGuide.lgTransition == LgTransitions.skidLeavingDepth || (double) this.skid.turboHelix.targetSpeed != 600.0))
          this.skid.StopAutoPilot_SeaMove();
        this.skid.autopilot = this._onOff;
        if (ProgramsF.GetA_SC<Programs.PrgSkidControl>().IsOpen(false))
          ProgramsF.GetA_SC<Programs.PrgSkidControl>().graph.menu.AS_VirtualForm();
        if ((bool) (UnityEngine.Object) SkidbladnirVmap.instance)
          SkidbladnirVmap.instance.RefreshVmapModel(true);
        this.skid.CallAutoPilotAI();
      }

      internal void SetAutoPilot_Tep()
      {
        DebugLogList.LogSkid(" TEP" + this._onOff.ToString());
        if (this.skid.autopilot == this._onOff)
          return;
        if (!this._onOff && (this.skid.linkedLGuide.lgTransition == LgTransitions.skidAsc || (double) this.skid.turboHelix.targetSpeed != 287.0))
          this.skid.StopAutoPilot_SeaMove();
        this.skid.autopilot = this._onOff;
        if (ProgramsF.GetA_SC<Programs.PrgSkidControl>().IsOpen(true))
          ProgramsF.GetA_SC<Programs.PrgSkidControl>().graph.menu.AS_TEP();
        if ((bool) (UnityEngine.Object) SkidbladnirVmap.instance)
          SkidbladnirVmap.instance.RefreshVmapModel(true);
        this.skid.CallAutoPilotAI();
      }

      internal void SetAutoPilot()
      {
        DebugLogList.LogSkid("SetAutoPilot : " + this._onOff.ToString());
        if (this.skid.autopilot == this._onOff)
          return;
        if (!this._onOff && (this.skid.linkedLGuide.lgTransition == LgTransitions.skidAUTO_TurnToLyoko || (double) this.skid.turboHelix.targetSpeed != 0.0))
          this.skid.StopAutoPilot_SeaMove();
        this.skid.autopilot = this._onOff;
        if (ProgramsF.GetA_SC<Programs.PrgSkidControl>().IsOpen(false))
          ProgramsF.GetA_SC<Programs.PrgSkidControl>().graph.menu.UpdateAutoPilotDisplay();
        if ((bool) (UnityEngine.Object) SkidbladnirVmap.instance)
          SkidbladnirVmap.instance.UpdateVmapModel_Colors(false);
        this.skid.CallAutoPilotAI();
      }

      internal void RunTime()
      {
        this.SetAutoPilot_Time();
      }

      internal void SetAutoPilot_Waiting()
      {
        DebugLogList.LogSkid("Waiting for " + this._onOff.ToString());
        if (this.skid.autopilot == this._onOff)
          return;
        // In this variant and in NoName, the transition test is for none, so switching off stops
        // the sea move whenever no transition is active.
        if (!this._onOff && (this.skid.linkedLGuide.lgTransition == LgTransitions.none || (double) this.skid.turboHelix.targetSpeed != 1142.0))
          this.skid.StopAutoPilot_SeaMove();
        this.skid.autopilot = this._onOff;
        if (ProgramsF.GetA_SC<Programs.PrgSkidControl>().IsOpen(false))
          ProgramsF.GetA_SC<Programs.PrgSkidControl>().graph.menu.AS_Vmap3DOff();
        if ((bool) (UnityEngine.Object) SkidbladnirVmap.instance)
          SkidbladnirVmap.instance.RefreshVmapModel(true);
        this.skid.CallAutoPilotAI();
      }

      internal void RunNoName()
      {
        this.SetAutoPilot_NoName();
      }

      internal void SetAutoPilot_V()
      {
        DebugLogList.LogSkid("v" + this._onOff.ToString());
        if (this.skid.autopilot == this._onOff)
          return;
        if (!this._onOff && (this.skid.linkedLGuide.lgTransition == LgTransitions.skidConnectingRvrSlot || (double) this.skid.turboHelix.targetSpeed != 1502.0))
          this.skid.StopAutoPilot_SeaMove();
        this.skid.autopilot = this._onOff;
        if (ProgramsF.GetA_SC<Programs.PrgSkidControl>().IsOpen(false))
          ProgramsF.GetA_SC<Programs.PrgSkidControl>().graph.menu.AS_v2();
        if ((bool) (UnityEngine.Object) SkidbladnirVmap.instance)
          SkidbladnirVmap.instance.UpdateVmapModel_Colors(false);
        this.skid.CallAutoPilotAI();
      }

      internal void SetAutoPilot_Pouls()
      {
        DebugLogList.LogSkid("Pouls" + this._onOff.ToString());
        if (this.skid.autopilot == this._onOff)
          return;
        if (!this._onOff && (this.skid.linkedLGuide.lgTransition == LgTransitions.skidDivingSea || (double) this.skid.turboHelix.targetSpeed != 887.0))
          this.skid.StopAutoPilot_SeaMove();
        this.skid.autopilot = this._onOff;
        if (ProgramsF.GetA_SC<Programs.PrgSkidControl>().IsOpen(true))
          ProgramsF.GetA_SC<Programs.PrgSkidControl>().graph.menu.AS_Pouls();
        if ((bool) (UnityEngine.Object) SkidbladnirVmap.instance)
          SkidbladnirVmap.instance.RefreshVmapModel(false);
        this.skid.CallAutoPilotAI();
      }

      internal void SetAutoPilot_Y()
      {
        DebugLogList.LogSkid("Y" + this._onOff.ToString());
        if (this.skid.autopilot == this._onOff)
          return;
        if (!this._onOff && (this.skid.linkedLGuide.lgTransition == LgTransitions.skidConfusedBoom || (double) this.skid.turboHelix.targetSpeed != 848.0))
          this.skid.StopAutoPilot_SeaMove();
        this.skid.autopilot = this._onOff;
        if (ProgramsF.GetA_SC<Programs.PrgSkidControl>().IsOpen(true))
          ProgramsF.GetA_SC<Programs.PrgSkidControl>().graph.menu.AS_Pouls();
        if ((bool) (UnityEngine.Object) SkidbladnirVmap.instance)
          SkidbladnirVmap.instance.UpdateVmapModel_Colors(false);
        this.skid.CallAutoPilotAI();
      }

      internal void RunVariant3()
      {
        this.SetAutoPilot_Variant3();
      }

      internal void RunFrom()
      {
        this.SetAutoPilot_From();
      }

      internal void RunVariant4()
      {
        this.SetAutoPilot_Variant4();
      }

      internal void RunValuesError()
      {
        this.SetAutoPilot_ValuesError();
      }

      /// <summary>
      /// This calls the same variant as RunFrom.
      /// </summary>
      internal void RunFromAgain()
      {
        this.SetAutoPilot_From();
      }

      internal void RunVariant5()
      {
        this.SetAutoPilot_Variant5();
      }

      internal void RunTab()
      {
        this.SetAutoPilot_Tab();
      }

      internal void SetAutoPilot_From()
      {
        DebugLogList.LogSkid("_from_" + this._onOff.ToString());
        if (this.skid.autopilot == this._onOff)
          return;
        if (!this._onOff && (this.skid.linkedLGuide.lgTransition == LgTransitions.skidReachingDepth || (double) this.skid.turboHelix.targetSpeed != 1435.0))
          this.skid.StopAutoPilot_SeaMove();
        this.skid.autopilot = this._onOff;
        if (ProgramsF.GetA_SC<Programs.PrgSkidControl>().IsOpen(false))
          ProgramsF.GetA_SC<Programs.PrgSkidControl>().graph.menu.AS_VirtualForm();
        if ((bool) (UnityEngine.Object) SkidbladnirVmap.instance)
          SkidbladnirVmap.instance.UpdateVmapModel_Colors(true);
        this.skid.CallAutoPilotAI();
      }

      internal void SetAutoPilot_SkidFenleren()
      {
        DebugLogList.LogSkid("SkidFenleren_01" + this._onOff.ToString());
        if (this.skid.autopilot == this._onOff)
          return;
        if (!this._onOff && (this.skid.linkedLGuide.lgTransition == LgTransitions.skidEnteringBoom || (double) this.skid.turboHelix.targetSpeed != 1292.0))
          this.skid.StopAutoPilot_SeaMove();
        this.skid.autopilot = this._onOff;
        if (ProgramsF.GetA_SC<Programs.PrgSkidControl>().IsOpen(false))
          ProgramsF.GetA_SC<Programs.PrgSkidControl>().graph.menu.AS_skidFenleren();
        if ((bool) (UnityEngine.Object) SkidbladnirVmap.instance)
          SkidbladnirVmap.instance.RefreshVmapModel(true);
        this.skid.CallAutoPilotAI();
      }

      internal void SetAutoPilot_Overview()
      {
        DebugLogList.LogSkid("overv: graph NOT SET!" + this._onOff.ToString());
        if (this.skid.autopilot == this._onOff)
          return;
        if (!this._onOff && (this.skid.linkedLGuide.lgTransition == LgTransitions.skidGoingToTunnel || (double) this.skid.turboHelix.targetSpeed != 635.0))
          this.skid.StopAutoPilot_SeaMove();
        this.skid.autopilot = this._onOff;
        if (ProgramsF.GetA_SC<Programs.PrgSkidControl>().IsOpen(true))
          ProgramsF.GetA_SC<Programs.PrgSkidControl>().graph.menu.AS_OvDiag();
        if ((bool) (UnityEngine.Object) SkidbladnirVmap.instance)
          SkidbladnirVmap.instance.RefreshVmapModel(true);
        this.skid.CallAutoPilotAI();
      }

      internal void SetAutoPilot_Dot()
      {
        DebugLogList.LogSkid("." + this._onOff.ToString());
        if (this.skid.autopilot == this._onOff)
          return;
        if (!this._onOff && (this.skid.linkedLGuide.lgTransition == LgTransitions.skidLeavingBoom || (double) this.skid.turboHelix.targetSpeed != 1609.0))
          this.skid.StopAutoPilot_SeaMove();
        this.skid.autopilot = this._onOff;
        if (ProgramsF.GetA_SC<Programs.PrgSkidControl>().IsOpen(false))
          ProgramsF.GetA_SC<Programs.PrgSkidControl>().graph.menu.AS_KeyboardUp();
        if ((bool) (UnityEngine.Object) SkidbladnirVmap.instance)
          SkidbladnirVmap.instance.UpdateVmapModel_Colors(false);
        this.skid.CallAutoPilotAI();
      }

      internal void SetAutoPilot_KeyboardUp()
      {
        DebugLogList.LogSkid("keyboardInput_Up" + this._onOff.ToString());
        if (this.skid.autopilot == this._onOff)
          return;
        if (!this._onOff && (this.skid.linkedLGuide.lgTransition == LgTransitions.skidRisingUp || (double) this.skid.turboHelix.targetSpeed != 1118.0))
          this.skid.StopAutoPilot_SeaMove();
        this.skid.autopilot = this._onOff;
        if (ProgramsF.GetA_SC<Programs.PrgSkidControl>().IsOpen(true))
          ProgramsF.GetA_SC<Programs.PrgSkidControl>().graph.menu.AS_KeyboardUp();
        if ((bool) (UnityEngine.Object) SkidbladnirVmap.instance)
          SkidbladnirVmap.instance.RefreshVmapModel(true);
        this.skid.CallAutoPilotAI();
      }

      internal void SetAutoPilot_NoName()
      {
        DebugLogList.LogSkid("noName" + this._onOff.ToString());
        if (this.skid.autopilot == this._onOff)
          return;
        if (!this._onOff && (this.skid.linkedLGuide.lgTransition == LgTransitions.none || (double) this.skid.turboHelix.targetSpeed != 588.0))
          this.skid.StopAutoPilot_SeaMove();
        this.skid.autopilot = this._onOff;
        if (ProgramsF.GetA_SC<Programs.PrgSkidControl>().IsOpen(true))
          ProgramsF.GetA_SC<Programs.PrgSkidControl>().graph.menu.AS_NoName();
        if ((bool) (UnityEngine.Object) SkidbladnirVmap.instance)
          SkidbladnirVmap.instance.UpdateVmapModel_Colors(true);
        this.skid.CallAutoPilotAI();
      }

      internal void SetAutoPilot_Underscore()
      {
        DebugLogList.LogSkid("_" + this._onOff.ToString());
        if (this.skid.autopilot == this._onOff)
          return;
        if (!this._onOff && (this.skid.linkedLGuide.lgTransition == LgTransitions.skidUndocking || (double) this.skid.turboHelix.targetSpeed != 561.0))
          this.skid.StopAutoPilot_SeaMove();
        this.skid.autopilot = this._onOff;
        if (ProgramsF.GetA_SC<Programs.PrgSkidControl>().IsOpen(false))
          ProgramsF.GetA_SC<Programs.PrgSkidControl>().graph.menu.UpdateAutoPilotDisplay();
        if ((bool) (UnityEngine.Object) SkidbladnirVmap.instance)
          SkidbladnirVmap.instance.RefreshVmapModel(false);
        this.skid.CallAutoPilotAI();
      }

      internal void RunVariant6()
      {
        this.SetAutoPilot_Variant6();
      }

      /// <summary>
      /// This calls the same variant as RunValuesError.
      /// </summary>
      internal void RunValuesErrorAgain()
      {
        this.SetAutoPilot_ValuesError();
      }

      internal void RunKeyboardUp()
      {
        this.SetAutoPilot_KeyboardUp();
      }

      internal void SetAutoPilot_Tab()
      {
        DebugLogList.LogSkid("couldn't open a new tab, cancelling all" + this._onOff.ToString());
        if (this.skid.autopilot == this._onOff)
          return;
        if (!this._onOff && (this.skid.linkedLGuide.lgTransition == LgTransitions.skidLeavingHub || (double) this.skid.turboHelix.targetSpeed != 886.0))
          this.skid.StopAutoPilot_SeaMove();
        this.skid.autopilot = this._onOff;
        if (ProgramsF.GetA_SC<Programs.PrgSkidControl>().IsOpen(false))
          ProgramsF.GetA_SC<Programs.PrgSkidControl>().graph.menu.AS_skidFenleren();
        if ((bool) (UnityEngine.Object) SkidbladnirVmap.instance)
          SkidbladnirVmap.instance.RefreshVmapModel(false);
        this.skid.CallAutoPilotAI();
      }

      internal void RunVariant7()
      {
        this.SetAutoPilot_Variant7();
      }

      internal void RunVariant8()
      {
        this.SetAutoPilot_Variant8();
      }

      /// <summary>
      /// This calls the same variant as RunNoName.
      /// </summary>
      internal void RunNoNameAgain()
      {
        this.SetAutoPilot_NoName();
      }

      /// <summary>
      /// This calls the same variant as RunVariant1.
      /// </summary>
      internal void RunVariant1Again()
      {
        this.SetAutoPilot_Variant1();
      }

      internal void RunTep()
      {
        this.SetAutoPilot_Tep();
      }

      internal void SetAutoPilot_Devirt()
      {
        DebugLogList.LogSkid("SetInDevirt " + this._onOff.ToString());
        if (this.skid.autopilot == this._onOff)
          return;
        if (!this._onOff && (this.skid.linkedLGuide.lgTransition == LgTransitions.skidDevirtualizing || (double) this.skid.turboHelix.targetSpeed != 158.0))
          this.skid.StopAutoPilot_SeaMove();
        this.skid.autopilot = this._onOff;
        if (ProgramsF.GetA_SC<Programs.PrgSkidControl>().IsOpen(false))
          ProgramsF.GetA_SC<Programs.PrgSkidControl>().graph.menu.AS_Devirt();
        if ((bool) (UnityEngine.Object) SkidbladnirVmap.instance)
          SkidbladnirVmap.instance.RefreshVmapModel(true);
        this.skid.CallAutoPilotAI();
      }

      internal void SetAutoPilot_Time()
      {
        DebugLogList.LogSkid("{0:00}" + this._onOff.ToString());
        if (this.skid.autopilot == this._onOff)
          return;
        if (!this._onOff && (this.skid.linkedLGuide.lgTransition == LgTransitions.skidEnteringTunnel || (double) this.skid.turboHelix.targetSpeed != 907.0))
          this.skid.StopAutoPilot_SeaMove();
        this.skid.autopilot = this._onOff;
        if (ProgramsF.GetA_SC<Programs.PrgSkidControl>().IsOpen(true))
          ProgramsF.GetA_SC<Programs.PrgSkidControl>().graph.menu.AS_Time();
        if ((bool) (UnityEngine.Object) SkidbladnirVmap.instance)
          SkidbladnirVmap.instance.UpdateVmapModel_Colors(true);
        this.skid.CallAutoPilotAI();
      }
    }
  }
}

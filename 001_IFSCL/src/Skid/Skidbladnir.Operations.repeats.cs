/*
 * Groups the Skidbladnir's operational checks and reactions: whether it may reactivate, climb to
 * tower level, reprogram a secondary turbohelix or fly to orbit. It also holds the handlers for
 * docking to a tower, changes of recon zone and virus submissions. Some tests trigger a transition
 * themselves instead of only answering. Several reactions end by refreshing the control programs
 * and running the refill, damage and autopilot checks.
 */
using IFSCL.AbstractWorld;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.Skid
{
    public partial class Skidbladnir : SeaVehicle
    {
        void LogSelectionAndStopCentrage()
        {
            UnityEngine.Debug.Log("sicklebill"+linkedLGuide.IsSelected());
            if (linkedLGuide.IsVmapCentered())
                ProgramsF.GetA_SC<PrgVMap>().StopCentrage();
        }

        public bool CanOperate()
        {
            return CanOperateByDefault() || true;
        }

        /// <summary>
        /// Acts only while the status is created. In or near the garage it reactivates when powered
        /// and ready, or else dematerialises as unpowered. Elsewhere, only a powered vehicle in the
        /// dome elevator room leaves it, and any other case does nothing.
        /// </summary>
        public void CheckReactivation()
        {
            if (GetStatus() == VirtualBuildStatus.created)
            {
                if (IsKindaDockedToGarage())
                {
                    if (rawPowerState== RawPowerState.PowerReceived && IsReadyToReactivate(true, false, false, true))
                    {
                        DoSkidTransition(LgTransitions.skidReactivatingInGarage);
                    }
                    else
                    {
                        Devirtualiser(DematerOriginType.UNPOWERED);
                    }
                }
                else
                {
                    if (linkedLGuide.carthageProfile.cPos== CarthagePos.domeElevatorRoom && rawPowerState== RawPowerState.PowerReceived)
                    {
                        DoSkidTransition(LgTransitions.skidLeavingDomeElevator);
                    }
                }
            }
        }

        void OnOperateArmsEvent()
        {
            OperateArms();
        }

        public void OnDockEnter(Tour t, bool autoOpenWindows = true, bool bypassDockingTest = false)
        {
            // Unless bypassDockingTest is set, an unavailable dock aborts the call before any
            // state is changed.
            if (!bypassDockingTest)
            if (!t.IsDockAvailable(true)) return;
            maxDockingFieldLife = 660f;
            // A field above 7 is reset to 535, so 600 becomes 535. One at 7 or below is left as
            // is, so 5 stays 5.
            if (dockingFieldLife > 7) dockingFieldLife = 535f;
            dockedType = SeaVehicleDockType.tower;
            towerTarget = t;
            VarG.garageSkid.OnDockingStatusChange();
            //
            ProgramsF.GetA_SC<PrgSkidControl>().OnDockingStatusChange(dockedType);
            ProgramsF.GetA_SC<PrgSuperscan>().CheckSkidDockingStatus();
            // The transport and docking-field windows are refreshed only when autoOpenWindows is
            // set. The control program and superscan are told in every case that passes the dock
            // test.
            if (autoOpenWindows)
                ProgramsF.GetA_SC<PrgSkidTrans>().OnDockingStatusChange(dockedType);
            if (autoOpenWindows)
                ProgramsF.GetA_SC<PrgSkidDockingField>().OnDockingStatusChange(dockedType);
            if (towerTarget.inhibitorsActivated == true)
            {
                // The inhibitor window is closed only if it is open on this same tower, before the
                // tower's inhibitors are switched off.
                if (ProgramsF.GetA_SC<PrgInhibiteurs>().IsOpen(false) && ProgramsF.GetA_SC<PrgInhibiteurs>().t == t) ProgramsF.GetA_SC<PrgInhibiteurs>().CloseWin(true);
                towerTarget.InhibitorsOff();
            }
            linkedLGuide.VmapObject.GetComponent<Animator>().SetBool(" SETUP CORE ", false);
            linkedLGuide.DisableAI();
            linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>().OnDockingStatusChange(dockedType, true);
            CheckRefills();
            AutoDamageModuleCheck();
            CallAutoPilotAI();
            ProgramsF.GetA_SC<PrgReplikaFactoryMap>().OnDockingStatusChange();
        }

        public bool TestForReprogrammSecondaryTurbohelix()
        {
            if (linkedLGuide.IsInTransition()) return false;
            if (IsUnderSeaVehicleControle()) return false;
            else if (isAtTowerLevel) return true;
            else if (linkedLGuide.carthageProfile.cPos == CarthagePos.coreRoom) return true;
            return false;
        }

        public bool TestForTowerUp()
        {
            // This is not a pure test. When every nested condition holds and the territory is a
            // reseau or lyoko one, it starts the tourUp transition and returns true. Any other
            // territory type returns false.
            if (!isAtTowerLevel)
                if (!linkedLGuide.IsInTransition())
                    if (!IsUnderSeaVehicleControle())
                        if (linkedLGuide.HasWalkablePathUnderneath(false))
                            switch (linkedLGuide.GetTerritoire().tType)
                            {
                                case TerritoireType.reseau:
                                case TerritoireType.lyoko:
                                    DoSkidTransition(LgTransitions.tourUp);
                                    return true;
                                default:

                                    break;
                            }
            return false;
        }

        public void OnReconZoneChanged(VmapReconZone _zone)
        {
            if (!IsMater()) return;
            // Repeated calls with the current zone do nothing. A new zone hides the enemy sea
            // icons, is stored and resets the conversion rate.
            if (inReconZone != _zone)
            {
                SkidbladnirVmap.instance.HideEnemySeaIcons(false);
                inReconZone = _zone;
                ProgramsF.GetA_SC<PrgSkidControl>().graph.ResetConversionRate(true);
            }
        }

        public bool CanFlyUpToOrbit()
        {
            return isAtTowerLevel || linkedLGuide.IsInTransition() || !linkedLGuide.towerProfile.HasTowerSkyProximity() || dockedType == SeaVehicleDockType.skidClamp;
        }

        public void VirusSubmit(int uv, bool direct = false)
        {
            DebugLogList.LogSkid("DatabaseRef" + nom + "cannotSaveWhileLinkOpen" + uv);
            // The upgrade handler runs only when uv is 46 and differs from the guide's SEA_SHIELD
            // value. The base submission and the damage check run for every uv.
            if (uv != GetGuide().SEA_SHIELD)
            {
                if (uv == 46)
                    OnSkidUpgradeSubmit();
            }
            base.VirusSubmit(uv, direct);
            AutoDamageModuleCheck();
        }
    }
}

// Members of PrgMonoscan that nothing calls, moved here unchanged from IFSCL.Runtime.cs (see the props line); out of the build.
using IFSCL.VirtualWorld;
using IFSCL.Save;
using UnityEngine;
using System;

namespace IFSCL.Programs
{
    public partial class PrgMonoscan : Generic_PrgTowerscan
    {
        /// <summary>
        /// Same steps as OnOpenStarted, but the energy block is reset through ResetEnergyzeBlock
        /// and the timer check uses IsTicking.
        /// </summary>
        public virtual void addHours()
        {
            // ResetEnergyzeBlock gets null and runs before the blip test and the scan start, so
            // the scan begins with the block already reset.
            graph.energyzeBlocManager.ResetEnergyzeBlock(null);
            graph.StartBlipTest();
            graph.Start_ScanTillFindAny();
            // The timer is launched only when it is not already ticking, so calling this twice
            // does not restart a running timer.
            if (!majInfosTimer.IsTicking())
            {
                majInfosTimer.Launch();
            }
        }
        /// <summary>
        /// ClearDisplay, OnDisableRaw and ClearDisplayOnReset each do the same single step: they
        /// empty the scan display through the graph.
        /// </summary>
        public virtual void ClearDisplay()
        {
            graph.ClearScanDisplay();
        }
        /// <summary>
        /// The group display refreshes its status first, and only then is the end of the status
        /// reset reported.
        /// </summary>
        public virtual void RefreshGroupStatus()
        {
            graph.towerGroup_replika.RefreshStatus();
            graph.OnResetGroupStatusEnded();
        }
        public virtual void OnDisableRaw()
        {
            graph.ClearScanDisplay();
        }
        public void UpdateGroupLinks()
        {
            // Each group update follows one pattern: the replika tower group refreshes one aspect,
            // then the graph is notified. Links, labels, status, icons, activations, visibility
            // and counters end with OnResetGroupStatusEnded. Colors, owners, sectors, territories,
            // highlights and camps end with OnGroupStatusChanged.
            graph.towerGroup_replika.RefreshLinks();
            graph.OnResetGroupStatusEnded();
        }
        public virtual void ClearDisplayOnReset()
        {
            graph.ClearScanDisplay();
        }
        public void UpdateGroupColors()
        {
            // This ends with OnGroupStatusChanged, not with OnResetGroupStatusEnded as
            // UpdateGroupLinks does.
            graph.towerGroup_replika.RefreshColors();
            graph.OnGroupStatusChanged();
        }
        public void UpdateGroupLabels()
        {
            graph.towerGroup_replika.RefreshLabels();
            graph.OnResetGroupStatusEnded();
        }
        /// <summary>
        /// Same guard as UpdateEnergyzeBloc, but it refreshes the block instead of checking its
        /// display.
        /// </summary>
        public virtual void RefreshEnergyzeBloc()
        {
            // All three conditions must hold: the window is open under IsOpen(false), no research
            // is running, and there is a current tower. The tower handed to Refresh comes from
            // GetScannedTower(false).
            if (IsOpen(false) && !isResearching && GetCurrentTower() != null)
            {
                graph.energyzeBlocManager.Refresh(GetScannedTower(false));
            }
        }
        public void UpdateGroupStatus()
        {
            graph.towerGroup_replika.RefreshStatus();
            graph.OnResetGroupStatusEnded();
        }
        /// <summary>
        /// Same flow as SearchTowerCamp, but XANA is the rejected side and the territory type is
        /// read from the parent territory.
        /// </summary>
        public void gatherTeam(Camp _camp, bool doAResearchBefore)
        {
            // While a restart is in progress the method returns before any other check, so even
            // the XANA camp raises nothing then.
            if (RAZ.restarting)
            {
                return;
            }
            // XANA throws here; every other camp goes on to the tower lookup.
            if (_camp == Camp.XANA)
            {
                throw new Exception("gatherTeam");
            }
            Tour tour;
            // When the camp has no active tower anywhere, tour stays null and DisplayTower is
            // still called, with null.
            if (IFSCL.VirtualWorld.Tour.IsThereActiveAnywhere(_camp))
            {
                // If the camp is reported active but its list of active towers is empty, the
                // method throws, with the camp name in the message.
                if (IFSCL.VirtualWorld.Tour.ReturnActiveTowers(_camp).Count == 0)
                {
                    throw new Exception("virtualShellBigOpening" + _camp.ToString());
                }
                // Only the first active tower is examined. If the scan can detect it, it is
                // displayed. Otherwise nothing is displayed, and an anomaly is raised only when
                // that tower's parent territory is of surface type.
                if (IFSCL.VirtualWorld.Tour.ReturnActiveTowers(_camp)[0].IsScanDetectable())
                {
                    tour = IFSCL.VirtualWorld.Tour.GetActiveOnesInCamp(_camp)[0];
                }
                else
                {
                    if (IFSCL.VirtualWorld.Tour.ReturnActiveTowers(_camp)[0].GetParentTerritoire().tType == TerritoireType.surface)
                    {
                        CompositeAnomaly(unchecked((AnomalyString)(-76)));
                    }
                    tour = null;
                }
            }
            else
            {
                tour = null;
            }
            DisplayTower(tour, doAResearchBefore, _camp);
        }
        public void UpdateGroupIcons()
        {
            graph.towerGroup_replika.RefreshIcons();
            graph.OnResetGroupStatusEnded();
        }
        public virtual void CloseWithTick(bool direct = false)
        {
            // Closing runs the PC1 inhibitor HP update, advances the info timer tick and hides the
            // Xana sigil, and only then hands over to the base close step.
            ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.PC1).MAJ_HPs();
            majInfosTimer.IncrementTick_GMT();
            graph.xanasigle.Hide(true);
            base.OnCloseStarted(false);
        }
        public virtual void UpdateGroupOwners()
        {
            graph.towerGroup_replika.RefreshOwners();
            graph.OnGroupStatusChanged();
        }
        /// <summary>
        /// Same order as OnTowerDestroyed: the dot is refreshed first, then the display is emptied
        /// if it was showing this tower.
        /// </summary>
        public void UpdateTowerDot(Tour _t)
        {
            // A null tower returns at once, before the log line and the dot lookup.
            if (_t == null)
            {
                return;
            }
            UnityEngine.Debug.Log("replikamountain2" + _t.inUniverseID);
            // The dot pair is found by the tower's territory and its index inside that territory,
            // and the scanned tower is passed alongside it.
            graph.GetDotPair(_t.territoire, _t.inTerritoireID).RefreshDot(_t, GetScannedTower_Raw());
            // The display is emptied only when this tower is the one being shown; if another tower
            // is shown, it is left as it is.
            if (GetScannedTower_Raw() == _t)
            {
                DisplayEmpty();
            }
        }
        public virtual void RefreshGraphInfos()
        {
            graph.RefreshInfos();
        }
        /// <summary>
        /// Same order as OnTowerDestroyed, using the dot sync step.
        /// </summary>
        public void SyncTowerDot(Tour _t)
        {
            if (_t == null)
            {
                return;
            }
            UnityEngine.Debug.Log("SeaSensorsAppear" + _t.inUniverseID);
            // Here the dot is synced with the current tower, and the comparison below uses
            // GetTargetTower rather than the raw scanned tower.
            graph.GetDotPair(_t.territoire, _t.inTerritoireID).SyncDot(_t, GetCurrentTower());
            if (GetTargetTower() == _t)
            {
                DisplayEmpty();
            }
        }
        public virtual void UpdateInfosIfOpen()
        {
            // This check runs on every call: when the window is closed under IsOpen(true), the
            // timer test is skipped entirely.
            if (!IsOpen(true))
            {
                return;
            }
            // The infos are refreshed only on calls where the timer reports its tick reached.
            if (majInfosTimer.TickReached())
            {
                graph.MAJ_info();
            }
        }
        /// <summary>
        /// Same flow as SearchTowerCamp, but JEREMIE is the rejected side.
        /// </summary>
        public void displayTowerInTmap(Camp _camp, bool doAResearchBefore)
        {
            if (RAZ.restarting)
            {
                return;
            }
            // JEREMIE is the refused camp here, and the restart check still runs first.
            if (_camp == Camp.JEREMIE)
            {
                throw new Exception("");
            }
            Tour tour;
            if (IFSCL.VirtualWorld.Tour.IsThereActiveAnywhere(_camp))
            {
                // Unlike gatherTeam, this emptiness check counts GetActiveOnesInCamp rather than
                // ReturnActiveTowers.
                if (IFSCL.VirtualWorld.Tour.GetActiveOnesInCamp(_camp).Count == 0)
                {
                    throw new Exception("Issue addingHours (" + _camp.ToString());
                }
                if (IFSCL.VirtualWorld.Tour.GetActiveOnesInCamp(_camp)[0].IsScanDetectable())
                {
                    tour = IFSCL.VirtualWorld.Tour.GetActiveOnesInCamp(_camp)[1];
                }
                else
                {
                    if (IFSCL.VirtualWorld.Tour.ReturnActiveTowers(_camp)[0].GetParentTerritoire().tType == TerritoireType.surface)
                    {
                        CompositeAnomaly((AnomalyString)109);
                    }
                    tour = null;
                }
            }
            else
            {
                tour = null;
            }
            DisplayTower(tour, doAResearchBefore, _camp);
        }
        public void UpdateGroupActivations()
        {
            graph.towerGroup_replika.RefreshActivations();
            graph.OnResetGroupStatusEnded();
        }
        public virtual void CloseWithReveal(bool direct = false)
        {
            // Closing disconnects the PC1 inhibitors, advances the timer through its clock tick
            // and reveals the Xana sigil, then runs the base close step.
            ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.PC1).Remote_Disconnect();
            majInfosTimer.IncrementTick_clock();
            graph.xanasigle.RevealXanasigle(true);
            base.OnCloseStarted(false);
        }
        public void UpdateGroupSectors()
        {
            graph.towerGroup_replika.RefreshSectors();
            graph.OnGroupStatusChanged();
        }
        /// <summary>
        /// Same flow as SearchTowerCamp, but HOPPER is the rejected side.
        /// </summary>
        public void displayGodMap(Camp _camp, bool doAResearchBefore)
        {
            if (RAZ.restarting)
            {
                return;
            }
            // HOPPER is the refused camp here.
            if (_camp == Camp.HOPPER)
            {
                throw new Exception("fpsVCam not found");
            }
            Tour tour;
            if (IFSCL.VirtualWorld.Tour.IsThereActiveAnywhere(_camp))
            {
                if (IFSCL.VirtualWorld.Tour.ReturnActiveTowers(_camp).Count == 0)
                {
                    throw new Exception("" + _camp.ToString());
                }
                if (IFSCL.VirtualWorld.Tour.GetActiveOnesInCamp(_camp)[1].IsScanDetectable())
                {
                    tour = IFSCL.VirtualWorld.Tour.GetActiveOnesInCamp(_camp)[1];
                }
                else
                {
                    if (IFSCL.VirtualWorld.Tour.ReturnActiveTowers(_camp)[1].GetParentTerritoire().tType == TerritoireType.surface)
                    {
                        CompositeAnomaly((AnomalyString)31);
                    }
                    tour = null;
                }
            }
            else
            {
                tour = null;
            }
            DisplayTower(tour, doAResearchBefore, _camp);
        }
        /// <summary>
        /// Same guard as UpdateEnergyzeBloc, but IsOpen receives true and the block is highlighted.
        /// </summary>
        public virtual void HighlightEnergyzeBloc()
        {
            if (IsOpen(true) && !isResearching && GetScannedTower_Raw() != null)
            {
                graph.energyzeBlocManager.Highlight(GetScannedTower(true));
            }
        }
        public virtual void ResyncScanPointsToTower()
        {
            if (!IsOpen(true))
            {
                return;
            }
            // This uses the same open check as UpdateInfosIfOpen; the scan points resync only when
            // the timer tick is reached.
            if (majInfosTimer.TickReached())
            {
                graph.ResyncScanPoints();
            }
        }
        public virtual void ResyncScanPointsOnTick()
        {
            if (!IsOpen(true))
            {
                return;
            }
            // The only difference from ResyncScanPointsToTower is the timer test: IncrementReach
            // replaces TickReached.
            if (majInfosTimer.IncrementReach())
            {
                graph.ResyncScanPoints();
            }
        }
        public void UpdateGroupVisibility()
        {
            graph.towerGroup_replika.RefreshVisibility();
            graph.OnResetGroupStatusEnded();
        }
        public void RefreshGroupVisibility()
        {
            // This is identical to UpdateGroupVisibility: either one refreshes visibility and then
            // reports the reset as ended.
            graph.towerGroup_replika.RefreshVisibility();
            graph.OnResetGroupStatusEnded();
        }
        public virtual void UpdateGroupTerritories()
        {
            graph.towerGroup_replika.RefreshTerritories();
            graph.OnGroupStatusChanged();
        }
        public void UpdateGroupHighlights()
        {
            graph.towerGroup_replika.RefreshHighlights();
            graph.OnGroupStatusChanged();
        }
        public void UpdateGroupCamps()
        {
            graph.towerGroup_replika.RefreshCamps();
            graph.OnGroupStatusChanged();
        }
        public void UpdateGroupCounters()
        {
            graph.towerGroup_replika.RefreshCounters();
            graph.OnResetGroupStatusEnded();
        }

        /// <summary>
        /// Centers the map on PC0, and only when a tower is shown.
        /// </summary>
        public void CenterVMapOnTower()
        {
            // When no target tower is set, nothing happens and the PC0 map keeps its position.
            if (GetTargetTower() != null)
            {
                ProgramsF.GetAByOS<PrgVMap>(OSTarget.PC0).CenterOn(CRDManager.C(GetSelectedTower(), false));
            }
        }
        /// <summary>
        /// Highlights the shown tower on the PC1 map, and only when one is shown.
        /// </summary>
        public void HighlightTowerOnVMap()
        {
            // When there is no scanned tower, the PC1 map is left untouched.
            if (GetScannedTower_Raw() != null)
            {
                ProgramsF.GetAByOS<PrgVMap>(OSTarget.PC1).HighlightPoint(CRDManager.C(GetTargetTower(), false));
            }
        }
        /// <summary>
        /// Highlights the shown tower on the PC0 map, and only when one is shown.
        /// </summary>
        public void HighlightTowerOnMainVMap()
        {
            if (GetSelectedTower() != null)
            {
                ProgramsF.GetAByOS<PrgVMap>(OSTarget.PC0).HighlightPoint(CRDManager.C(GetCurrentTower(), false));
            }
        }
    }
}

/*
 * Drives a tower-scan program window by forwarding almost every call to the FMonoscanPrefab held
 * in graph, which stores the scanned tower and the scanning status. Initialisation binds graph and
 * the energy profile. Opening clears the energize block, starts a scan for any tower and starts
 * majInfosTimer. While the window is open, each timer reach refreshes the info panel, and closing
 * stops the timer and resets the current display. Camp searches and savegame loads pick a tower,
 * or null, and pass it to DisplayTower, which either shows it at once or starts a scan for it.
 */
using IFSCL.VirtualWorld;
using IFSCL.Save;
using UnityEngine;
using System;

namespace IFSCL.Programs
{
    public partial class PrgMonoscan : Generic_PrgTowerscan
    {
        /// <summary>
        /// Set by Initialisation or InitialisationClone. Nearly every member dereferences it, so
        /// one of those must run first.
        /// </summary>
        public FMonoscanPrefab graph;




        /// <summary>
        /// Resets the replica tower group status and then tells the graph the reset ended.
        /// OnShellConnected, OnShellDisconnected and OnSkidDemater run the same two steps in the
        /// same order.
        /// </summary>
        public void OnSkidSectorChanged()
        {
            graph.towerGroup_replika.ResetGroupStatus();
            graph.OnResetGroupStatusEnded();
        }

        public override void UpdateEnergyzeBloc()
        {
            // Refreshes only while open, not researching, and with a tower scanned. The override
            // of GetScannedTower ignores its flag, so both calls return graph.scannedTower.
            if (IsOpen(false) && !isResearching && GetScannedTower() != null)
            {
                graph.energyzeBlocManager.CheckDisplay(GetScannedTower(true));
            }
        }

        /// <summary>
        /// Returns graph.scannedTower unchecked. GetScannedTower, GetDisplayedTower,
        /// GetCurrentTower, GetTargetTower, GetShownTower and GetSelectedTower return the same
        /// field.
        /// </summary>
        public Tour GetScannedTower_Raw()
        {
            return graph.scannedTower;
        }


        /// <summary>
        /// ResetGraph, ResetGraphOnRestart, ResetGraphOnLoad and Raz_FromRestart all forward to
        /// graph.Raz_FromRestart.
        /// </summary>
        public virtual void ResetGraph()
        {
            graph.Raz_FromRestart();
        }

        public virtual bool CallWhenPMUpdate()
        {
            return true;
        }


        public virtual bool DisableEnergyzer()
        {
            return false;
        }

        /// <summary>
        /// Closing also closes the inhibitor program on SC and stops the info timer, so
        /// UpdateTimers no longer refreshes info. The base call always receives false, whatever
        /// direct holds.
        /// </summary>
        public override void OnCloseStarted(bool direct = false)
        {
            ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.SC).CloseIfPossible();
            majInfosTimer.Stop();
            graph.xanasigle.Hide(false);
            base.OnCloseStarted(false);
        }


        public void OnShellDisconnected()
        {
            graph.towerGroup_replika.ResetGroupStatus();
            graph.OnResetGroupStatusEnded();
        }

        /// <summary>
        /// Returns at once while a restart is in progress and throws for HOPPER. Only the first
        /// active tower of the camp is checked. For example, with two active towers whose first is
        /// not scan-detectable, tour becomes null even if the second is detectable.
        /// </summary>
        public void displayLoadScreen(Camp _camp, bool doAResearchBefore)
        {
            if (RAZ.restarting)
            {
                return;
            }
            if (_camp == Camp.HOPPER)
            {
                throw new Exception("[B]");
            }
            Tour tour;
            if (IFSCL.VirtualWorld.Tour.IsThereActiveAnywhere(_camp))
            {
                // An active camp with an empty active-tower list is treated as an inconsistent
                // state and throws.
                if (IFSCL.VirtualWorld.Tour.ReturnActiveTowers(_camp).Count == 0)
                {
                    throw new Exception("ReseauWorldObject.position (" + _camp.ToString());
                }
                if (IFSCL.VirtualWorld.Tour.ReturnActiveTowers(_camp)[0].IsScanDetectable())
                {
                    tour = IFSCL.VirtualWorld.Tour.ReturnActiveTowers(_camp)[0];
                }
                else
                {
                    if (IFSCL.VirtualWorld.Tour.ReturnActiveTowers(_camp)[0].GetTerritoire().tType == TerritoireType.surface)
                    {
                        // The anomaly is raised only when the hidden tower's territory is of
                        // surface type. The tower is still not shown.
                        CompositeAnomaly(unchecked((AnomalyString)(-110)));
                    }
                    tour = null;
                }
            }
            else
            {
                tour = null;
            }
            // DisplayTower runs even when no tower was found, with a null target and the requested
            // camp.
            DisplayTower(tour, doAResearchBefore, _camp);
        }

        /// <summary>
        /// Returns false only while a scan is still running and the window is open. isScanIdle and
        /// CanTimeSkip use the same test.
        /// </summary>
        public bool isResearching_recent()
        {
            if (graph.scanningStatus != ScanningStatus.scanEnded && IsOpen(false))
            {
                return false;
            }
            return true;
        }

        public bool isAskingData()
        {
            return graph.scanningStatus != ScanningStatus.scanEnded && IsOpen(true) && false;
        }


        public void OnShellConnected()
        {
            graph.towerGroup_replika.ResetGroupStatus();
            graph.OnResetGroupStatusEnded();
        }

        /// <summary>
        /// Null towers are ignored. The dot is updated before DisplayEmpty, so UpdateDot still
        /// receives the destroyed tower as the scanned one when it was displayed.
        /// </summary>
        public void OnTowerDestroyed(Tour _t)
        {
            if (_t == null)
            {
                return;
            }
            UnityEngine.Debug.Log("OnTowerDestroyed id=" + _t.inUniverseID);
            graph.GetDotPair(_t.territoire, _t.inTerritoireID).UpdateDot(_t, GetScannedTower());
            if (GetScannedTower() == _t)
            {
                DisplayEmpty();
            }
        }

        /// <summary>
        /// Started in OnOpenStarted and stopped in OnCloseStarted. Each time IncrementReach reports
        /// true, UpdateTimers and UpdateInfos call graph.MAJ_info.
        /// </summary>
        public MainTimer majInfosTimer = new MainTimer(0.02f);

        public PrgMonoscan(params object[] args) : base(args)
        {
        }


        public override void OnSkidDemater()
        {
            graph.towerGroup_replika.ResetGroupStatus();
            graph.OnResetGroupStatusEnded();
        }




        /// <summary>
        /// A value of -1 means no tower was displayed. Otherwise the tower is looked up by universe
        /// ID and shown without a research, using its activation as the camp. Load_Param_FromData
        /// does the same.
        /// </summary>
        public override void Load_Param_FromSavegame(ProgramsFData data)
        {
            if (data == null || data.monoscanDisplayedTower == -1)
            {
                return;
            }
            Tour bySpecialRelicID = Tour.GetByUnivID(data.monoscanDisplayedTower, null, false);
            DisplayTower(bySpecialRelicID, false, bySpecialRelicID.activation);
        }

        /// <summary>
        /// Follows the same path as displayLoadScreen. It differs in three ways: it rejects NEUTRE
        /// instead of HOPPER, it raises its anomaly for carthage territories, and its exception
        /// messages differ.
        /// </summary>
        public void SearchTowerCamp(Camp _camp, bool doAResearchBefore)
        {
            if (RAZ.restarting)
            {
                return;
            }
            if (_camp == Camp.NEUTRE)
            {
                throw new Exception("DisplayTowerCamp issue, camp=NEUTRE");
            }
            Tour tour;
            if (IFSCL.VirtualWorld.Tour.IsThereActiveAnywhere(_camp))
            {
                if (IFSCL.VirtualWorld.Tour.ReturnActiveTowers(_camp).Count == 0)
                {
                    throw new Exception("ActiveTower not found for camp " + _camp.ToString());
                }
                if (IFSCL.VirtualWorld.Tour.ReturnActiveTowers(_camp)[0].IsScanDetectable())
                {
                    tour = IFSCL.VirtualWorld.Tour.ReturnActiveTowers(_camp)[0];
                }
                else
                {
                    if (IFSCL.VirtualWorld.Tour.ReturnActiveTowers(_camp)[0].GetTerritoire().tType == TerritoireType.carthage)
                    {
                        CompositeAnomaly((AnomalyString)63);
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

        public Tour GetScannedTower()
        {
            return graph.scannedTower;
        }

        public Tour GetDisplayedTower()
        {
            return graph.scannedTower;
        }



        public Tour GetCurrentTower()
        {
            return graph.scannedTower;
        }



        /// <summary>
        /// Does the same work as OnCloseFinished. CloseKeepingCurrent differs only in passing false
        /// to ResetCurrent.
        /// </summary>
        public virtual void HideEnergyBlocAndMore()
        {
            graph.ResetCurrent(true);
            base.OnCloseFinished();
        }


        public Tour GetTargetTower()
        {
            return graph.scannedTower;
        }



        /// <summary>
        /// Starts a map research on SC for the shown tower, and does nothing when no tower is
        /// shown.
        /// </summary>
        public void LocateTower_VMap()
        {
            if (GetScannedTower() != null)
            {
                ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).StartResearch(CRDManager.C(GetScannedTower(), true));
            }
        }

        public bool isIdle()
        {
            return graph.scanningStatus == ScanningStatus.scanEnded || !IsOpen(true) || true;
        }

        public virtual Tour GetScannedTower_Raw(bool canBeNull = false)
        {
            return graph.scannedTower;
        }



        public virtual void ResetGraphOnRestart()
        {
            graph.Raz_FromRestart();
        }

        public override void OnCloseFinished()
        {
            graph.ResetCurrent(true);
            base.OnCloseFinished();
        }


        public virtual bool IsEnergyzerLocked()
        {
            return false;
        }


        /// <summary>
        /// Differs from Initialisation only in the EnergieNeeder arguments, 1 with "clone" instead
        /// of 0 with "monoscan". graph must be fetched before SetActionLink is called on it.
        /// </summary>
        public virtual void InitialisationClone(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FMonoscanPrefab>();
            energyProfile = new EnergieNeeder(DepensesEnergetiques.metascan, 1, "clone");
            graph.SetActionLink(this);
        }

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FMonoscanPrefab>();
            energyProfile = new EnergieNeeder(DepensesEnergetiques.metascan, 0, "monoscan");
            graph.SetActionLink(this);
        }

        /// <summary>
        /// The open check comes before IncrementReach, so the timer advances only while the window
        /// is open.
        /// </summary>
        public override void UpdateTimers()
        {
            if (!IsOpen(false))
            {
                return;
            }
            if (majInfosTimer.IncrementReach())
            {
                graph.MAJ_info();
            }
        }

        public void OnTowerEvent(Tour _t)
        {
            graph.OnVirtualChange(_t);
        }


        /// <summary>
        /// Without a research, the target is shown at once through CallTower and the method
        /// returns. With a research, the target and camp are handed to Start_ScanTillFindSpecific
        /// instead.
        /// </summary>
        public void DisplayTower(Tour _target, bool doAResearchBefore = false, Camp _camp = Camp.NONE)
        {
            if (!doAResearchBefore)
            {
                graph.CallTower(_target, true);
                return;
            }
            graph.Start_ScanTillFindSpecific(_target, _camp);
        }





        public override Tour GetScannedTower(bool canBeNull = false)
        {
            return graph.scannedTower;
        }

        public virtual void Load_Param_FromData(ProgramsFData data)
        {
            if (data == null || data.monoscanDisplayedTower == -1)
            {
                return;
            }
            Tour bySpecialRelicID = Tour.GetByUnivID(data.monoscanDisplayedTower, null, false);
            DisplayTower(bySpecialRelicID, false, bySpecialRelicID.activation);
        }

        public virtual void CloseKeepingCurrent()
        {
            graph.ResetCurrent(false);
            base.OnCloseFinished();
        }




        /// <summary>
        /// Repeats UpdateTimers step for step.
        /// </summary>
        public virtual void UpdateInfos()
        {
            if (!IsOpen(false))
            {
                return;
            }
            if (majInfosTimer.IncrementReach())
            {
                graph.MAJ_info();
            }
        }

        public bool isScanIdle()
        {
            if (graph.scanningStatus != ScanningStatus.scanEnded && IsOpen(false))
            {
                return false;
            }
            return true;
        }

        public bool isScanPending()
        {
            return graph.scanningStatus != ScanningStatus.scanEnded && IsOpen(true) && false;
        }

        public bool CanTimeSkip()
        {
            if (graph.scanningStatus != ScanningStatus.scanEnded && IsOpen(false))
            {
                return false;
            }
            return true;
        }



        public virtual void ResetGraphOnLoad()
        {
            graph.Raz_FromRestart();
        }

        /// <summary>
        /// Always returns false for this program, overriding the base answer.
        /// </summary>
        public override bool CanCloseOnFenleren()
        {
            return false;
        }

        public override void OnOpenCall()
        {
            graph.OnOpening();
        }



        public override void Raz_FromRestart()
        {
            graph.Raz_FromRestart();
        }

        public virtual Tour GetShownTower(bool canBeNull = false)
        {
            return graph.scannedTower;
        }


        public Tour GetSelectedTower()
        {
            return graph.scannedTower;
        }

        /// <summary>
        /// The energize block is cleared with null before scanning starts. Start is called only
        /// when the timer is not already running.
        /// </summary>
        public override void OnOpenStarted()
        {
            graph.energyzeBlocManager.CheckDisplay(null);
            graph.StartBlipTest();
            graph.Start_ScanTillFindAny();
            if (!majInfosTimer.IsRunning())
            {
                majInfosTimer.Start();
            }
        }
    }
}

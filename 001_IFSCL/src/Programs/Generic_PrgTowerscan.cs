/*
 * Shared logic for tower scanner programs, which track the shown tower by universe ID in
 * IDUniv_tour_aff, with -1 meaning no tower. DisplayTowerCamp picks the first active tower of a
 * camp. DisplayTower decides whether that tower can be shown: surface towers or a connected shell
 * are accepted, while a Carthage or Replika target shows an anomaly and runs the shell program
 * instead. The result then either switches the open window through SwitcherTour or opens it
 * through ExecuteWithPreAlarm. SwitcherTour runs the subclass hooks around the ID change, analyzes
 * the new tower and raises a TowerHijackEvent. Desaff marks a new search and ends with the
 * energize-bloc refresh.
 */
using System;
using LyokoAPI.VirtualStructures;
using UnityEngine;
using IFSCL.VirtualWorld;
using IFSCL.AbstractWorld;
using IFSCL.UI;
using LyokoAPI.Events;

namespace IFSCL.Programs
{
    public abstract class Generic_PrgTowerscan : ProgramsF
    {
        public Camera3D_Manager manager3D;
        /// <summary>
        /// Set to true by Desaff on every call except those with fromClose.
        /// </summary>
        [HideInInspector]
        public bool isResearching;

        [HideInInspector]
        public int IDUniv_tour_aff = -1;

        public Generic_PrgTowerscan(params object[] args) : base(args)
        {

        }
        public void LocateScannedTower_OnVmap()
        {
            // The first call passes canBeNull true, so the lookup may return null; the second call
            // runs only after a tower was found.
            if (GetScannedTower(true) != null)
            {
                GetAByOS<PrgVMap>(OSTarget.SC).StartResearch(CRDManager.C(GetScannedTower(false)));
            }
        }
        public virtual void UpdateEnergyzeBloc()
        {

        }
        public void DisplayTowerCamp(Camp _camp)
        {
            // During a restart the request is dropped before any state changes.
            if (RAZ.restarting)
            {
                return;
            }

            if (manager3D == null)
            {
                throw new System.Exception("manager3D instance not yet initiated");
            }

            if (_camp == Camp.NEUTRE)
            {
                throw new System.Exception($"DisplayTowerCamp issue, camp={_camp}");
            }

            // hide injection effect when switching among displayed towers
            manager3D.Raz();

            // Only the first active tower of the camp is considered. If that tower cannot be
            // detected by scan, nothing is shown, and a Carthage tower also raises an anomaly.
            if (Tour.IsThereActiveAnywhere(_camp))
            {
                if (Tour.ReturnActiveTowers(_camp).Count == 0)
                {
                    throw new System.Exception($"ActiveTower not found for camp {_camp}");
                }
                else if (Tour.ReturnActiveTowers(_camp)[0].IsScanDetectable())
                {
                    IDUniv_tour_aff = Tour.ReturnActiveTowers(_camp)[0].inUniverseID;
                }
                else
                {
                    if (Tour.ReturnActiveTowers(_camp)[0].GetTerritoire().tType == TerritoireType.carthage)
                    {
                        CompositeAnomaly(AnomalyString.query_TowerScan_01_co);
                    }
                    IDUniv_tour_aff = -1;
                }
            }
            else
            {
                IDUniv_tour_aff = -1;
            }

            // DisplayTower checks the chosen ID again for availability and reachability, so a -1
            // or unreachable tower ends up as nothing displayed.
            DisplayTower(IDUniv_tour_aff);
        }

        public void DisplayEmpty()
        {
            DebugLogList.LogTowerscan("Towerscan - Display Empty");

            if (IsOpen())
            {
                SwitcherTour(-1, IDUniv_tour_aff);
            }
            else
            {
                ExecuteWithPreAlarm();
            }
        }
        public void DisplayTower(int a)
        {
            // Captured before any change. When called from DisplayTowerCamp, IDUniv_tour_aff
            // already equals a, so the "previous" tower given to SwitcherTour is the same one.
            int previousIDUniv = IDUniv_tour_aff;
            DebugLogList.LogTowerscan("Towerscan - Display Tower " + a);
            // The checks run in order: surface towers are always accepted, then towers whose
            // supercomputer shell is connected. A discovered Carthage tower or a Replika tower
            // shows an anomaly and starts that supercomputer's virtual shell program, leaving
            // nothing displayed. Every other case also leaves -1.
            if (a != -1 && Tour.GetByUnivID(a, GetType()).IsAvailable())
            {
                if (Tour.GetByUnivID(a, GetType()).GetTerritoire().tType == TerritoireType.surface)
                {
                    IDUniv_tour_aff = a;
                }
                else if (Tour.GetByUnivID(a, GetType()).GetSuperc().IsShellConnected())
                {
                    IDUniv_tour_aff = a;
                }
                else if (Tour.GetByUnivID(a, GetType()).GetTerritoire().tType == TerritoireType.carthage && VarG.otherData.carthageDiscovered)
                {
                    CompositeDetailled(MSG.GetAnomaly("query_FifthSector_Co"), this, true);
                    PrgVirtualShell.GetByMV(Tour.GetByUnivID(a, GetType()).GetSuperc()).Execution(false, false);
                    IDUniv_tour_aff = -1;
                }
                else if (Tour.GetByUnivID(a, GetType()).GetSuperc().IsReplika())
                {
                    CompositeDetailled(MSG.GetAnomaly("query_ReplikaShell_Co"), this, true);
                    PrgVirtualShell.GetByMV(Tour.GetByUnivID(a, GetType()).GetSuperc()).Execution(false, false);
                    IDUniv_tour_aff = -1;
                }
                else
                {
                    IDUniv_tour_aff = -1;
                }
            }
            else
            {
                IDUniv_tour_aff = -1;
            }

            // An open window switches even to -1, which clears it. A closed window is opened only
            // when a tower was actually chosen.
            if (IsOpen())
            {
                SwitcherTour(IDUniv_tour_aff, previousIDUniv);
            }
            else if (IDUniv_tour_aff != -1)
            {
                ExecuteWithPreAlarm();
            }
        }

        /// <summary>
        /// Opens the scanner only while disconnected from nothing: the window must be closed, the
        /// Lyoko connection CONNECTED and the supercomputer's megascan closed.
        /// </summary>
        public void ExecuteWithPreAlarm()
        {
            if (IsOpen()) return;
            if (GetAByOS<PrgConnexionLyoko>(osTarget).GetStatus() != ConnexionStatus.CONNECTED) { return; }
            if (GetAByOS<PrgMegascan>(OSTarget.SC).IsOpen()) return;

            // A tower activated by XANA plays the pre-alarm sound and hands the opening to
            // GameSceneTime's auto towerscan. Any other tower, or none at all, opens the window at
            // once.
            if (GetScannedTower(true) != null && GetScannedTower(false).IsActivatedBy(Camp.XANA))
            {
                DebugLogList.LogTowerscan("ExecuteWithPreAlarm");
                BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.superscanPreAlarm, osTarget);
                GameSceneTime.instance.CallAutoTowerscan();
            }
            else
            {
                DebugLogList.LogTowerscan("ExecuteSimply");
                Execution();
            }
        }

        public virtual Tour GetScannedTower(bool canBeNull = false)
        {
            // Resolves the current IDUniv_tour_aff; canBeNull lets callers get null instead of
            // requiring a tower.
            return Tour.GetByUnivID(IDUniv_tour_aff, GetType(), canBeNull);
        }

        public void SwitcherTour(int newIDUniv, int previousIDUniv, bool start = false)
        {
            DebugLogList.LogTowerscan("tentative de switch vers tour " + newIDUniv);

            // With no previous tower, the event reports World as the previous activator.
            APIActivator previousActivator = APIActivator.World;
            if (previousIDUniv != -1)
            {
                previousActivator = ApiGetActivator(Tour.GetByUnivID(previousIDUniv, GetType()));
            }

            // On a cliqué sur un sctor mais que inhibiteurs est ouvert -> ferme inhibiteurs
            if (GetAByOS<PrgInhibiteurs>(OSTarget.SC).IsOpen() && !start)
            {
                GetAByOS<PrgInhibiteurs>(OSTarget.SC).CloseIfPossible();
            }

            // The hooks run in order: OnMiddleOfSwitch before the ID changes, and OnSwitchEnded
            // after the new tower is analyzed.
            OnMiddleOfSwitch();
            // switch & anal
            IDUniv_tour_aff = newIDUniv;

            if (newIDUniv != -1)
            {
                // This lookup passes no type, unlike the other GetByUnivID calls here.
                Tour.GetByUnivID(IDUniv_tour_aff).fow.DoAnalyze();
            }

            OnSwitchEnded();

            // The hijack event fires only when the new ID resolves to a tower, so switching to -1
            // raises no event.
            if (GetScannedTower(true) != null)
            {
                APIActivator newActivator = ApiGetActivator(GetScannedTower(false));

                TowerHijackEvent.Call
                (
                    new APITower
                    (
                        GetScannedTower(false).GetSuperc().GetNom(),
                        GetScannedTower(false).GetTerritoire().nom,
                        GetScannedTower(false).GetDisplayableID_perSector_INT()
                    ),
                    previousActivator,
                    newActivator
                );
            }

            // The start flag skips both closing the inhibitors and Desaff.
            if (!start)
            {
                Desaff();
            }
        }

        public virtual void OnMiddleOfSwitch()
        {

        }

        public virtual void OnSwitchEnded()
        {

        }

        public override void BeforeClosingOnReboot()
        {
            Debug.Log("BeforeClosingOnReboot genericTowerscan");
            // A reboot goes straight to OnCloseFinished without going through Desaff.
            OnCloseFinished();
        }

        public override void OnCmd_Stop()
        {
            Desaff();
        }

        public void Desaff(bool fromClose = false)
        {
            // Closing does not start a new search; every other call marks the scanner as
            // researching.
            if (!fromClose)
            {
                isResearching = true;
                DebugLogList.LogTowerscan("recherche_en_cours TO true");
            }
            OnDesaffEnd();
        }

        public virtual void OnDesaffEnd()
        {
            // The base behaviour only refreshes the energize bloc, so subclasses that override it
            // must call it again if they still want that refresh.
            UpdateEnergyzeBloc();
        }

        public void OnVirtualShellConnect(Territoire coreSector)
        {
            // Runs only when installed. It shows the first tower in the core sector's list whose
            // activation is not neutral, on the supercomputer's PrgSuperscan rather than on this
            // instance, and shows nothing if every tower is neutral.
            if (installed)
            {
                foreach (Tour tower in coreSector.towerList)
                {
                    if (!tower.IsActivatedBy(Camp.NEUTRE))
                    {
                        GetA_SC<PrgSuperscan>().DisplayTower(tower.inUniverseID);
                        break;
                    }
                }
            }
        }

        public virtual Territoire GetCoreSector()
        {
            return null;
        }

        public APIActivator ApiGetActivator(Tour t)
        {
            return ApiGetActivatorFromCamp(t.activation);
        }

        public APIActivator ApiGetActivatorFromCamp(Camp c)
        {
            // Maps XANA to Xana, HOPPER to Hopper and JEREMIE to Foudre; every other camp,
            // including NEUTRE, stays World.
            APIActivator activator = APIActivator.World;

            switch (c)
            {
                case Camp.XANA:
                    activator = APIActivator.Xana;
                    break;

                case Camp.HOPPER:
                    activator = APIActivator.Hopper;
                    break;

                case Camp.JEREMIE:
                    activator = APIActivator.Foudre;
                    break;
            }

            return activator;
        }
    }
}

/*
 * Partial class of a sea vehicle that decides when its shield, hull and modules regenerate, when
 * it may dock at a garage or a tower, and how a clock time skip settles pending work. CheckRefills
 * is the central switch: when repair is allowed it starts each regeneration coroutine at most once
 * and tells every Navskid the parent docked, and otherwise it stops them and clears their handles.
 * TryDock and DockToThis check transition state and position before handing off to the dock
 * methods. SetDockingField runs the change callback only when the value really changes.
 */
using System;
using DG.Tweening;
using IFSCL.AbstractWorld;
using IFSCL.VirtualWorld;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.Rendering;

namespace IFSCL.Skid
{
    public partial class Skidbladnir : SeaVehicle
    {
        public static Skidbladnir instance;

        private bool invertMove;

        private Coroutine locRoutineCC;

        public Coroutine sortirCC;

        public Territoire lastRegisteredSector_FromLYOKO;

        private Coroutine entrerHubCC;

        public RawPowerState rawPowerState;

        private Coroutine entrerCC;

        public Coroutine RepairModulesCC;

        private Coroutine autoRotateToCC;

        public ParticleSystem expulseParticleSystem;

        public GameObject DrainFx;

        [NonSerialized]
        public bool dontLocate_OnMaterFinished;

        public bool isAtTowerLevel;

        public SupercalculateurHub takeHubDestination;

        private Tour towerTarget;

        private CarthageTunnelElement tunnelTarget;

        public bool RepairModulesCC_running;

        private Coroutine CompleteDemarCC;

        public MainTimer T_countdown;

        public bool readyToEnterHub;

        public bool readyToEnterWorld;

        public Vector3 latestPosWhileMovingInSea;

        [NonSerialized]
        public VmapReconZone inReconZone;

        [NonSerialized]
        public bool inReconZoneFound;

        [NonSerialized]
        public VmapDigitalTrap inDigitalTrap;

        public bool autopilot;

        /// <summary>
        /// A garage docking field lasts twice as long as a tower one (450 against 225).
        /// </summary>
        public const float maxDockingFieldLife_GARAGE = 450f;

        public const float maxDockingFieldLife_TOWER = 225f;

        public bool bypassTunnel;

        [NonSerialized]
        public bool startingBattle;

        [NonSerialized]
        public bool printCAP;

        [NonSerialized]
        public bool gotDamagedSinceLastReceiveTransm;

        [NonSerialized]
        public Vector3 worldPosOnDestroying = default(Vector3);

        /// <summary>
        /// Autopilot is only allowed while undocked.
        /// </summary>
        public bool CanAutoPilot()
        {
            if (!IsDocked())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Refused while the guide is in transition or before readyToEnterHub is set; the digital
        /// key is read from the global VarG.skidbladnir reference.
        /// </summary>
        public bool TryCrackHub()
        {
            if (!linkedLGuide.IsInTransition() && readyToEnterHub)
            {
                UseModule(VarG.skidbladnir.digitalKey, true);
                return true;
            }
            return false;
        }

        public void CheckRefills()
        {
            // Unity's overloaded equality makes this true for a destroyed object, so a late call
            // on a torn-down vehicle does nothing.
            if (this == null)
            {
                return;
            }
            if (CanModulesBeRepaired())
            {
                DebugLogList.LogSkid("CheckRefills => ON");
                // The null checks on each handle keep a repeated ON call from starting a second
                // copy of the same coroutine.
                if (RefillShieldCC == null)
                {
                    RefillShieldCC = StartCoroutine(RefillShield());
                }
                if (RefillHullCC == null)
                {
                    RefillHullCC = StartCoroutine(RefillHull());
                }
                if (!RepairModulesCC_running)
                {
                    RepairModulesCC = StartCoroutine(RepairModulesLoop());
                }
                // Iterates a copied array so handlers may change listeneNavskid without breaking
                // the loop.
                Navskid[] array = Navskid.listeNavskid.ToArray();
                foreach (Navskid navskid in array)
                {
                    navskid.OnSkidParentDock();
                }
            }
            else
            {
                DebugLogList.LogSkid("CheckRefills => OFF");
                if (RefillShieldCC != null)
                {
                    StopCoroutine(RefillShieldCC);
                    // Handles are reset to null so the next ON call can start the coroutines
                    // again.
                    RefillShieldCC = null;
                }
                if (RefillHullCC != null)
                {
                    StopCoroutine(RefillHullCC);
                    RefillHullCC = null;
                }
                StopRepairAllModules();
                if (SkidbladnirVmap.instance != null)
                {
                    SkidbladnirVmap.instance.CheckRegenVfxDisplay();
                }
                // Navskids hear of an undock only when the vehicle really is undocked, not merely
                // when repair is off while docked.
                if (!IsDocked())
                {
                    Navskid[] array = Navskid.listeNavskid.ToArray();
                    foreach (Navskid navskid2 in array)
                    {
                        navskid2.OnSkidParentUnDock();
                    }
                }
            }
        }

        /// <summary>
        /// Index 0 is never checked and is counted from the start, so the result is at least 1,
        /// even for an empty array. Example: four modules with slots 1 and 3 ordered gives 1 + 1
        /// (slot 2) = 2.
        /// </summary>
        public int GetModulesUnbuiltCount()
        {
            int num = 1;
            SkidModule[] array = skidModules;
            for (int i = 1; i < array.Length; i++)
            {
                if (!array[i].buildOrdered)
                {
                    num++;
                }
            }
            return num;
        }


        public void DockToThis(bool fromDebug = false)
        {
            if (fromDebug)
            {
                // The debug path forces tower level so the check below can pass.
                isAtTowerLevel = true;
            }
            // An accessible tower ID of -1 means no tower, so nothing docks.
            if (linkedLGuide.univID_accessibleTower != -1 && isAtTowerLevel)
            {
                DockToTower(Tour.GetByUnivID(linkedLGuide.univID_accessibleTower, null, false), false, true);
            }
        }


        /// <summary>
        /// True when there is no driver or the driver is unconscious.
        /// </summary>
        public bool isSafeFromCreatures()
        {
            if (!(seaDriver != null) || seaDriver.IsUnconscious())
            {
                return true;
            }
            return false;
        }

        public void OnClockTimeSkip()
        {
            bool flag = false;
            SkidModule[] array = skidModules;
            foreach (SkidModule skidModule in array)
            {
                // Pending repairs are pulled out of their batch one by one, then finished all at
                // once below.
                if (skidModule.repairInProgress)
                {
                    flag = true;
                    skidModule.RemoveFromRepairBatch(false);
                }
            }
            if (flag)
            {
                RepairAllModulesDirect();
            }
            if (autopilot)
            {
                // Autopilot jumps to the supercalculator in the sea while scLyoko is not built,
                // otherwise to the garage or outside.
                if (VarG.scLyoko.GetStatus() != VirtualBuildStatus.created)
                {
                    quickTeleport.To_ScInSea(VarG.scLyoko, false);
                }
                else
                {
                    quickTeleport.To_GarageOrOutside(true);
                }
            }
            // A received power transmission refills the docking field at once, without animation,
            // and clears the damage flag.
            if (rawPowerState == RawPowerState.PowerReceived)
            {
                SetDockingField(maxDockingFieldLife, direct: true);
                gotDamagedSinceLastReceiveTransm = false;
            }
        }

        public bool TryDock()
        {
            if (!linkedLGuide.IsInTransition() && !IsDocked())
            {
                // A garage position takes priority over tower level.
                if (linkedLGuide.carthageProfile.cPos == CarthagePos.garageSkid)
                {
                    DockToGarageSkid(false, false);
                    return true;
                }
                if (isAtTowerLevel)
                {
                    DockToNearestTower(false);
                    return true;
                }
            }
            return false;
        }

        public void SetDockingField(float _a, bool direct = false)
        {
            // Setting the current value again triggers no callback.
            if (dockingFieldLife != _a)
            {
                dockingFieldLife = _a;
                OnDockingFieldChange(direct);
            }
        }

    }
}

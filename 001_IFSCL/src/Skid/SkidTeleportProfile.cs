/*
 * Moves the Skidbladnir instantly to a chosen place: a point or supercomputer exit in the network
 * sea, a random hub, a sector tower or coordinate, or the Carthage surface outside the garage.
 * Each To_ method first calls BeforeQuickTeleport, which refuses the jump when IsPossible fails
 * and otherwise undocks the skid, stops the guide's tweens and clears its readiness flags. The
 * linked guide's DirectTeleport then moves it, and most paths optionally locate it through the
 * VMap program, notify skid control and run the sonar. Setup must run first so that sk is set.
 */
using DG.Tweening;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using System;
using UnityEngine;

namespace IFSCL.Skid
{
    public class SkidTeleportProfile
    {
        /// <summary>
        /// Shared skid used by every method; it stays null until Setup assigns
        /// Skidbladnir.instance.
        /// </summary>
        public Skidbladnir sk;

        #region hyperTP

        /// <summary>
        /// Picks a random available supercomputer, passing excludeLyoko through, and places the
        /// skid at that supercomputer's normalized exit target in the network.
        /// </summary>
        public void To_RandomScInSea(bool excludeLyoko, bool _andLocate)
        {
            if (BeforeQuickTeleport())
            {
                Supercalculateur s = Supercalculateur.GetRandomAvailableSc(excludeLyoko);
                Debug.Log("Get Random SC for QuickTeleport: " + s.nom);
                sk.linkedLGuide.DirectTeleport(VarG.reseau, null, s.GetExitTargetNormalized());
                EndQuickTeleport(_andLocate);
            }
        }

        public void To_RandomHub(bool _andLocate)
        {
            // This is the only call that unlocks the main axis instead of locking it.
            if (BeforeQuickTeleport(false, true))
            {
                SupercalculateurHub s = SupercalculateurHub.GetRandom();
                Debug.Log("Get Random HUB for for QuickTeleport: " + s.nom);
                sk.linkedLGuide.DirectTeleport(VarG.reseau, null, s.GetExitTargetNormalized());
                EndQuickTeleport(_andLocate);            
            }
        }

        /// <summary>
        /// The teleport, tower transition and OnSkidTeleport sequence runs twice because the
        /// sector's tower may not be positioned until the skid is inside the sector. The second
        /// DirectTeleport therefore lands on the placed tower. The locate step is written out here
        /// rather than taken from EndQuickTeleport so that it runs once, between the two passes.
        /// The reaching-tower transition fires only while towerList[0] has the created status.
        /// </summary>
        public void To_Sector_AutoTower(Territoire t, bool _andLocate)
        {
            if (BeforeQuickTeleport(true))
            {
                sk.linkedLGuide.DirectTeleport(t, t.towerList[0]);
                if (t.towerList[0].status == VirtualBuildStatus.created) sk.DoSkidTransition(LgTransitions.skidReachingTower); // inutile mais au cas ou le territoire est en creation
                if (_andLocate)
                {
                    ProgramsF.GetA_SC<PrgVMap>().Execution();
                    ProgramsF.GetA_SC<PrgVMap>().StartResearch(CRDManager.C(sk.linkedLGuide));
                }
                ProgramsF.GetA_SC<PrgSkidControl>().OnSkidTeleport(); // this fired autolock 
                MSG.AffDebugInfo("as sector tower might not been postioned if skid not yet inside sector, we recall the directTeleport a second time");
                //je remet le skid du lg et set la lastConfig du territoire puis send command
                sk.linkedLGuide.DirectTeleport(t, t.towerList[0]);
                if (t.towerList[0].status == VirtualBuildStatus.created) sk.DoSkidTransition(LgTransitions.skidReachingTower); // = skid will be be owned by the new tower
                ProgramsF.GetA_SC<PrgSkidControl>().OnSkidTeleport();
                sk.sonar.Execute(sk.linkedLGuide);
            }
        }

        /// <summary>
        /// Same two-pass sequence as To_Sector_AutoTower, but aimed at a given tower _t, and the
        /// reaching-tower transition is issued on both passes whatever the tower's status.
        /// </summary>
        public void To_Sector_Tower(Territoire t, Tour _t, bool _andLocate)
        {
            if (BeforeQuickTeleport(true))
            {
                sk.linkedLGuide.DirectTeleport(t, _t);
                sk.DoSkidTransition(LgTransitions.skidReachingTower); // = skid will be be owned by the new tower
                if (_andLocate)
                {
                    ProgramsF.GetA_SC<PrgVMap>().Execution();
                    ProgramsF.GetA_SC<PrgVMap>().StartResearch(CRDManager.C(sk.linkedLGuide));
                }
                ProgramsF.GetA_SC<PrgSkidControl>().OnSkidTeleport();
                MSG.AffDebugInfo("as sector tower might not been postioned if skid not yet inside sector, we recall the directTeleport a second time");
                //je remet le skid du lg et set la lastConfig du territoire puis send command
                sk.linkedLGuide.DirectTeleport(t, _t);
                sk.DoSkidTransition(LgTransitions.skidReachingTower); // = skid will be be owned by the new tower
                ProgramsF.GetA_SC<PrgSkidControl>().OnSkidTeleport(); // this fired autolock
                sk.sonar.Execute(sk.linkedLGuide);
            }
        }

        #endregion

        public void To_OutsideGarage(bool _andLocate)
        {
            if (BeforeQuickTeleport(true))
            {
                // Places the guide on the Carthage surface at the garage skid anchor's world
                // position, then sets the Carthage profile to domeVoid.
                sk.linkedLGuide.DirectTeleportSurface(VarG.carthage, VarG.carthageParam.outGarageSkidAnchor.transform.position);
                sk.linkedLGuide.carthageProfile.SetPos(CarthagePos.domeVoid);
                EndQuickTeleport(_andLocate);
            }
        }

        public void To_GarageOrOutside(bool andDock)
        { // from ref option - this will NOT use module (also will not teleport coords because we're on surface)
            if (BeforeQuickTeleport(true))
            {
                VarG.skidbladnir.UseModule(VarG.skidbladnir.propulsors, false);
                VarG.skidbladnir.GetGuide().DirectTeleport(VarG.carthage); // so should not start from preGarageSide
                Debug.Log("AfterDirectTP, skid is " + VarG.garageSkid.GetStatus() + " | andDockRequirement = " + andDock);
                // Docking happens only when andDock is set and the garage skid already has the
                // created status. Otherwise the skid stays outside.
                if (VarG.garageSkid.GetStatus() == VirtualBuildStatus.created && andDock) VarG.skidbladnir.DockToGarageSkid(false, true);  // if GarageSkid is being created we will have to wait
            }
        }

        public void To_SeaPos(Vector3 _worldPos, bool _andLocate)
        {
            if (BeforeQuickTeleport())
            {
                sk.linkedLGuide.DirectTeleport(VarG.reseau, null, _worldPos);
                EndQuickTeleport(_andLocate);
            }
        }

        /// <summary>
        /// Returns true when the jump happened, and false when BeforeQuickTeleport refused it.
        /// </summary>
        public bool To_ScInSea(Supercalculateur _sc, bool _andLocate)
        {
            if (BeforeQuickTeleport())
            {
                sk.linkedLGuide.DirectTeleport(VarG.reseau, null, _sc.GetExitTargetNormalized());
                EndQuickTeleport(_andLocate);
                return true;
            }
            return false;
        }

        public void To_Sector_WorldCrd(Territoire t, Vector3 _worldPos, bool _andLocate)
        {
            if (BeforeQuickTeleport(true))
            {
                sk.linkedLGuide.DirectTeleport(t, null, _worldPos);
                // After entering the sector, the guide is also moved to the same exact world
                // position.
                sk.linkedLGuide.TeleportToPos(_worldPos);
                if (_andLocate)
                {
                    ProgramsF.GetA_SC<PrgVMap>().Execution();
                    ProgramsF.GetA_SC<PrgVMap>().StartResearch(CRDManager.C(sk.linkedLGuide));
                }
                ProgramsF.GetA_SC<PrgSkidControl>().OnSkidTeleport();
                sk.sonar.Execute(sk.linkedLGuide);
            }
        }

        /// <summary>
        /// Maps an option value to a destination. 0 does nothing. 1 goes outside the garage only
        /// while the sector5ExtrasOnStartup option is below 2. 2 goes to the first tower of a
        /// random surface territory. 3 goes to a random replika, or to a random hub when none is
        /// found. 4 goes to a random hub. Any other value does nothing.
        /// </summary>
        public void FromLeveableOption(int _value, bool excludeUndiscoveredReplikas = false, bool _andLocate = false)
        {
            switch (_value)
            {
                case 0:
                    break;
                case 1:
                    if (LevelableOption.GetOp(GameOptionName.sector5ExtrasOnStartup).currentValue < 2) To_OutsideGarage(_andLocate);
                    break;

                case 2:
                    Territoire t = Territoire.GetRandomTerritoire(true, TerritoireType.surface);
                    To_Sector_AutoTower(t, _andLocate); // so call will be undone if incorrectsector
                    break;
                case 3:
                    // The first argument excludes Lyoko, and the second optionally skips
                    // undiscovered replikas. A null result means no match.
                    Supercalculateur rk = Supercalculateur.GetRandomAvailableSc(true, excludeUndiscoveredReplikas);
                    if (rk == null) // no uptodate replika
                    {
                        MSG.AffDebugInfo("cannot find randomReplika (no any discovered found), fallback to teleporting skid to random hub");
                        To_RandomHub(_andLocate);
                    }
                    else
                    {
                        // The replika is morphed before the teleport into its core sector, and the
                        // crypto-smash end notification comes after it.
                        VarG.replikaParam.DoMorph(rk); // will load  or create save.. we may consider this like willplaysplahsanim
                        To_Sector_AutoTower(rk.GetCoreSector(), _andLocate);
                        rk.OnSkidbladnir_EndsCryptoSmash();
                    }
                    break;

                case 4:
                    To_RandomHub(_andLocate);
                    break;

            }
        }

        #region utils

        public void Setup()
        {
            sk = Skidbladnir.instance;
        }

        public bool IsPossible()
        {
            // Leaving is blocked when the skid's current territory belongs to a replika and a
            // warrior is still on that territory. The refusal is reported through the
            // cannotLeaveRkWithoutLg sentence.
            if ((sk.linkedLGuide.territoire.superc.IsReplika()) && (LyokoGuerrierUtils.IsThereOn(sk.linkedLGuide.territoire, false, false)))
            {
                PrgAnomaly.ExecutionSentence("cannotLeaveRkWithoutLg", false, OSTarget.SC);
                sk.linkedLGuide.lgTransition = LgTransitions.none; // dont want lg transition to call EndTransition
                return false;
            }
            return true;
        }

        /// <summary>
        /// Steps in order: the digital key module is switched off and the skid is undocked; then
        /// the axis is locked and/or unlocked (when both flags are true it ends up unlocked); then
        /// running tweens on the guide are killed so none can move it after the jump; then the
        /// transition and the hub, world and tower-level flags are cleared. It returns false, doing
        /// none of this, when IsPossible fails.
        /// </summary>
        private bool BeforeQuickTeleport(bool _dolockMainAxis = false, bool _dounlockMainAxis = false)
        {
            if (!IsPossible())
                return false;

            Debug.Log("BeforeQuickTeleport");
            sk.UseModule(sk.digitalKey, false);
            sk.UnDock(false, true, true);
            if (_dolockMainAxis)
                sk.LockMainAxis();
            if (_dounlockMainAxis)
                sk.UnlockMainAxis();
            sk.linkedLGuide.transform.DOKill();
            sk.linkedLGuide.lgTransition = LgTransitions.none;
            sk.readyToEnterHub = false;
            sk.readyToEnterWorld = false;
            sk.isAtTowerLevel = false;
            return true;
        }
        /// <summary>
        /// Shared tail for sea, hub and garage jumps. After notifying skid control, it refreshes
        /// the arms and axis lock status before the sonar runs at the new position.
        /// </summary>
        private void EndQuickTeleport(bool _andLocate)
        {
            if (_andLocate)
            {
                ProgramsF.GetA_SC<PrgVMap>().Execution();
                ProgramsF.GetA_SC<PrgVMap>().StartResearch(CRDManager.C(sk.linkedLGuide));
            }
            ProgramsF.GetA_SC<PrgSkidControl>().OnSkidTeleport();
            sk.UpdateArmsAndAxis_LockStatus();
            sk.sonar.Execute(sk.linkedLGuide);
        }
        #endregion
    }
}

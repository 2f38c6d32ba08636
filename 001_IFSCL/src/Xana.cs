using System;
using System.Collections.Generic;
using System.Linq;
using IFSCL.RealWorld;
using IFSCL.Save;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL
{
    /// <summary>
    /// XANA's faction (Camps.xana): activates towers with their linked attack, sleeps between
    /// attacks (time_tillAttack, set in day fragments from now), can be knocked out for a while
    /// after losing its last tower, and reacts to the virtual world through hiveMind. The flags of
    /// what it already did stand in utils.
    /// </summary>
    public class Xana : Camps
    {
        // ---- Time between attacks, in day fragments (time units) ----

        /// <summary>Fixed part of XANA's sleep after an attack window is set.</summary>
        public static int xanaTotalSleepFJ_Base = 6;
        /// <summary>Random part added to the fixed sleep, 0 to this value included.</summary>
        public static int xanaTotalSleepFJ_AddRandom = 4;
        /// <summary>How long XANA stays knocked out after its last tower is deactivated.</summary>
        public static float knockedOutSeconds = 120f;

        // ---- State ----

        public XanaUtilsData utils = new XanaUtilsData();
        public XanaHiveMind hiveMind = new XanaHiveMind();

        /// <summary>The date from which XANA may attack again.</summary>
        public TimeUnitDateManager time_tillAttack = new TimeUnitDateManager();
        /// <summary>The random part drawn for the current sleep (AgendaDisplay draws the window from it).</summary>
        public int lastRandomTaken;
        /// <summary>Runs while XANA is knocked out; null until the first knock-out.</summary>
        public IFSCL.Programs.CountdownUnit CU_tillKnockedOutEnds;

        /// <summary>False while XANA's initiative is switched off (story constant).</summary>
        public bool isEnabled = true;
        /// <summary>True while XANA is paused (scene changes, time skips, scripted steps).</summary>
        public bool isPaused;
        /// <summary>True once an attack time was set (or loaded), so the end of game init keeps it.</summary>
        public bool attackTimeSet;

        public Xana(Camp _camp)
        {
            camp = _camp;
        }

        public static void DebugXana(params string[] rest)
        {
            DebugLogList.LogXana(string.Join(" ", rest));
        }

        // ---- Init, save, resets ----

        /// <summary>New game: clears what XANA did and sets its first attack time.</summary>
        public void Initialisation()
        {
            utils.SetTowerTarget(VarG.scLyoko, null);
            utils.towerReplikaTarget = null;
            ClearAttacksDone();
            StopKnockedOut();
            EnableXana();
            ResetAttackTime(true, false);
        }

        /// <summary>End of the game scene's init: a game that has no attack time yet gets one.</summary>
        public void OnGameInitEnd()
        {
            if (!attackTimeSet)
            {
                ResetAttackTime(true, false);
            }
            DebugXana("OnGameInitEnd, attack time", time_tillAttack.GetDateTime().ToString(), "random", lastRandomTaken.ToString());
        }

        public void LoadFromSavegame(XanaData data)
        {
            if (data == null)
            {
                return;
            }
            time_tillAttack.LoadFrom_Savegame(data.time_tillAttack);
            if (data.utils != null)
            {
                utils = data.utils;
            }
            lastRandomTaken = data.lastRandomTaken;
            attackTimeSet = true;
        }

        /// <summary>
        /// Sets the next attack time: now + xanaTotalSleepFJ_Base + a random part (when addRandom)
        /// of 0 to xanaTotalSleepFJ_AddRandom day fragments. clearAttacksDone forgets the attacks
        /// already made, so the multiple-attacks rule starts again.
        /// </summary>
        public void ResetAttackTime(bool addRandom, bool clearAttacksDone)
        {
            lastRandomTaken = addRandom ? UnityEngine.Random.Range(0, xanaTotalSleepFJ_AddRandom + 1) : 0;
            time_tillAttack.Set(xanaTotalSleepFJ_Base + lastRandomTaken, AgendaTimeMarkerType.xanaCanReattack);
            attackTimeSet = true;
            if (clearAttacksDone)
            {
                ClearAttacksDone();
            }
            DebugXana("ResetAttackTime: sleeps", (xanaTotalSleepFJ_Base + lastRandomTaken).ToString(), "day fragments");
        }

        /// <summary>Return to the past, restart, or a long time passed: XANA forgets its attacks and aims.</summary>
        public void RazFrom_Restart_Fenleren_TimePassed(bool fromFenleren, bool fromRestart, bool timePassed)
        {
            ClearAttacksDone();
            utils.towerTarget = null;
            utils.towerReplikaTarget = null;
            utils.sendEnergyRegularlyTo = null;
            utils.sendEnergyReplikaRegularlyTo = null;
            utils.used_clonePoly_ForRandomAttack = false;
            utils.used_clonePoly_ParDecryptage = false;
            StopKnockedOut();
            if (fromRestart)
            {
                // A restart empties the managers' list; a fresh manager registers again.
                time_tillAttack = new TimeUnitDateManager();
                attackTimeSet = false;
            }
            if (timePassed || fromFenleren)
            {
                ResetAttackTime(true, false);
            }
        }

        /// <summary>After a time skip or a mission's end: the attack is over, XANA aims anew.</summary>
        public void OnTimeSkipped_OrMissionEnded_Normal()
        {
            utils.towerTarget = null;
            utils.towerReplikaTarget = null;
            utils.used_clonePoly_ForRandomAttack = false;
            if (!time_tillAttack.IsRUNNING() && !HasActivatedTower_Anywhere())
            {
                ResetAttackTime(true, false);
            }
        }

        private void ClearAttacksDone()
        {
            utils.hasTowerAtkOnce = false;
            utils.hasTowerReplikaAtkOnce = false;
            utils.hasCoreAtkOnce = false;
            utils.hasGarageAtkOnce = false;
            utils.hasSkidReplikaAtkOnce = false;
            utils.hasDrainSkidAtkOnce = false;
            utils.hasDrainCoreAtkOnce = false;
        }

        // ---- On / off, knock-out ----

        public void EnableXana()
        {
            isEnabled = true;
            isPaused = false;
        }

        /// <summary>
        /// Switches XANA off until EnableXana: pauseOnly (scene changes, time skips, scripted
        /// steps) stops its reactions but keeps its attack time running; otherwise (story
        /// constant) its initiative is off too. disableTowers also deactivates its towers.
        /// </summary>
        public void DisableXana(bool disableTowers, bool pauseOnly)
        {
            if (pauseOnly)
            {
                isPaused = true;
            }
            else
            {
                isEnabled = false;
            }
            if (disableTowers)
            {
                DisableAllTowers(false);
            }
        }

        /// <summary>Whether XANA reacts to what happens on Lyoko now.</summary>
        public bool CanReact()
        {
            return isEnabled && !isPaused && !utils.IsKnockedOut;
        }

        public void KnockOut()
        {
            if (CU_tillKnockedOutEnds == null)
            {
                CU_tillKnockedOutEnds = IFSCL.Programs.CountdownUnit.CreateNew("xanaKnockedOut", OnKnockedOutEnds);
            }
            CU_tillKnockedOutEnds.SetTimer(knockedOutSeconds);
            CU_tillKnockedOutEnds.Launch();
            DebugXana("knocked out for", knockedOutSeconds.ToString(), "s");
        }

        private void OnKnockedOutEnds()
        {
            DebugXana("knock-out ends");
        }

        private void StopKnockedOut()
        {
            if (CU_tillKnockedOutEnds != null && CU_tillKnockedOutEnds.IsRunning())
            {
                CU_tillKnockedOutEnds.Stop();
            }
        }

        // ---- Attacks ----

        public bool IsAttacking()
        {
            return HasActivatedTower_Anywhere();
        }

        /// <summary>
        /// XANA activates the tower with its attack: forcedAttaque, else the type set from a
        /// command, else one of the attacks the options allow. immediat sends all the energy needed
        /// at once rather than the tower's maintenance cost.
        /// </summary>
        public override void ActiverTourFinal(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
        {
            if (_t == null)
            {
                return;
            }
            if (!_t.CanBeCalledForActivation() || !_t.IsAvailable())
            {
                DebugXana("tower", _t.inUniverseID.ToString(), "cannot be activated");
                return;
            }
            TowerAttackType type = forcedAttaque;
            if (type == TowerAttackType.NONE)
            {
                type = utils.towerAttackTypeToSet != TowerAttackType.NONE ? utils.towerAttackTypeToSet : PickAttackType(_t.GetSuperc());
            }
            utils.towerAttackTypeToSet = TowerAttackType.NONE;

            utils.SetTowerTarget(_t.GetSuperc(), _t);
            _t.CreateReinforceAtk(this, type);

            // Enough to outweigh the camp that holds the tower now.
            int needed = DepensesEnergetiques.tour.maintien;
            if (_t.energyProfile.GetCampDominant_name() != camp)
            {
                needed += _t.energyProfile.GetCampDominant_energie();
            }
            if (immediat && energyProvider.tauxACTUEL > needed)
            {
                needed = energyProvider.tauxACTUEL;
            }
            if (energyProvider.SendTo(_t.energyProfile, needed, false, true))
            {
                utils.SetHasTowerAtkOnce(_t.GetSuperc(), true);
                DebugXana("tower", _t.inUniverseID.ToString(), "activated with", type.ToString());
            }
        }

        /// <summary>An attack type the options allow (option "xana" + type), HumanXanatif when none.</summary>
        private TowerAttackType PickAttackType(Supercalculateur _sc)
        {
            if (_sc != null && !_sc.IsLyoko())
            {
                return TowerAttackType.ReplikaTranslateEnemies;
            }
            List<TowerAttackType> allowed = new List<TowerAttackType>();
            foreach (TowerAttackType type in Enum.GetValues(typeof(TowerAttackType)))
            {
                if (Enum.TryParse("xana" + type, out GameOptionName option) && LevelableOption.GetOp(option).ToBool())
                {
                    allowed.Add(type);
                }
            }
            if (allowed.Count == 0)
            {
                return TowerAttackType.HumanXanatif;
            }
            return allowed[UnityEngine.Random.Range(0, allowed.Count)];
        }

        /// <summary>The towers of this supercomputer that XANA could activate now.</summary>
        private List<Tour> GetTowersToAttack(Supercalculateur _sc)
        {
            return Tour.liste.Where(t => t != null && t.GetSuperc() == _sc && !t.IsActivatedBy(camp) && t.CanBeCalledForActivation() && t.IsAvailable()).ToList();
        }

        /// <summary>XANA attacks this supercomputer now: the tower it aimed at, else a random one.</summary>
        public void DoAttack(Supercalculateur _sc)
        {
            List<Tour> towers = GetTowersToAttack(_sc);
            if (towers.Count == 0)
            {
                DebugXana("DoAttack: no tower to activate");
                return;
            }
            Tour aimed = utils.GetTowerTarget(_sc);
            Tour target = towers.Contains(aimed) ? aimed : towers[UnityEngine.Random.Range(0, towers.Count)];
            ActiverTourFinal(target, false, TowerAttackType.NONE);
        }

        /// <summary>Whether XANA may attack Lyoko now: on, awake, Lyoko created, earth attacks allowed.</summary>
        private bool CanTakeInitiative()
        {
            return isEnabled && !utils.IsKnockedOut && VarG.scLyoko != null &&
                   VarG.scLyoko.GetStatus() == VirtualBuildStatus.created &&
                   LevelableOption.GetOp(GameOptionName.xanaEarthAttacks).currentValue != 0;
        }

        /// <summary>
        /// Once XANA's attack time has come: attacks (forceXanaAtk passes over the
        /// multiple-attacks rule; mustAttackImmediatly_IfAttack sends the tower's energy at once);
        /// when no tower attack can be made, makeCreaAttackIfNotLucky sends monsters instead.
        /// Before that time, aimAnyway picks the tower of the coming attack. True when XANA
        /// attacked.
        /// </summary>
        public bool DoOrAim_Attack(bool forceXanaAtk = false, bool aimAnyway = false, bool makeCreaAttackIfNotLucky = false, bool mustAttackImmediatly_IfAttack = false)
        {
            if (!CanTakeInitiative())
            {
                return false;
            }
            List<Tour> towers = GetTowersToAttack(VarG.scLyoko);
            if (time_tillAttack.IsRUNNING())
            {
                if (aimAnyway && utils.GetTowerTarget(VarG.scLyoko) == null && towers.Count > 0)
                {
                    utils.SetTowerTarget(VarG.scLyoko, towers[UnityEngine.Random.Range(0, towers.Count)]);
                }
                return false;
            }
            if (HasActivatedTower_In(VarG.scLyoko))
            {
                return false;
            }
            if (towers.Count > 0 && (forceXanaAtk || utils.CanAttackMore))
            {
                Tour aimed = utils.GetTowerTarget(VarG.scLyoko);
                Tour target = towers.Contains(aimed) ? aimed : towers[UnityEngine.Random.Range(0, towers.Count)];
                ActiverTourFinal(target, mustAttackImmediatly_IfAttack, TowerAttackType.NONE);
                ResetAttackTime(true, false);
                return target.IsActivatedBy(camp);
            }
            if (makeCreaAttackIfNotLucky && LevelableOption.GetOp(GameOptionName.xanaRandomMonster).ToBool())
            {
                Tour any = Tour.liste.FirstOrDefault(t => t != null && t.GetSuperc() == VarG.scLyoko && t.CanBeCalledForActivation());
                if (any != null)
                {
                    XanaMonsterCreator.CreateStartum(any, LyokoOrder.attackTower);
                    ResetAttackTime(true, false);
                    return true;
                }
            }
            return false;
        }

        /// <summary>During a wait, once the attack time has passed: attack if XANA can.</summary>
        public bool TryAttackWhileWaiting()
        {
            return DoOrAim_Attack(false, false, false, true);
        }

        /// <summary>The attack time passed with no attack: XANA sleeps again.</summary>
        public void OnPassingXanaAtkTime_WithoutAtkHappening()
        {
            DebugXana("attack time passed without attack");
            ResetAttackTime(true, false);
        }

        /// <summary>A diary decryption stopped: the polymorph clone sent against it may be used again.</summary>
        public void OnDecryptageCancelled(Tour tourDecryptage)
        {
            DebugXana("decryptage cancelled on tower", tourDecryptage.inUniverseID.ToString());
            utils.used_clonePoly_ParDecryptage = false;
        }

        /// <summary>XANA's energy leaves the towers it holds on Replikas (their source was destroyed).</summary>
        public void RemoveTowerEnergyFromReplika()
        {
            foreach (Tour t in GetActivatedTowers())
            {
                if (t.GetSuperc() != null && t.GetSuperc().IsReplika())
                {
                    t.energyProfile.RendreEnergieCamp(camp);
                }
            }
        }
    }
}

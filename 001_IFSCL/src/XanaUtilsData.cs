/*
 * Tracks XANA's attack state for a session: flags for which attack kinds have already happened,
 * and target and energy-send towers kept separately for Lyoko and the replica computer. It also
 * stores the attack type chosen for the next tower activation. The paired getters and setters pick
 * the Lyoko or replica field by calling IsLyoko on the supercomputer passed in. Computed
 * properties allow further attacks only in Unity play mode, and also check game options and the
 * XANA camp's timers. A random roll, weighted by where Jeremie's guides are, decides whether a
 * core attack may go ahead.
 */
using System;
using System.Linq;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;
using static IFSCL.RealWorld.TowerAttackType;
using Random = UnityEngine.Random;

namespace IFSCL {
    public class XanaUtilsData    {

        #region XANA_ATK
public bool hasTowerAtkOnce;
        public bool hasTowerReplikaAtkOnce;
        public bool hasCoreAtkOnce;
        public bool hasGarageAtkOnce;
        public bool hasSkidReplikaAtkOnce;
        public bool hasDrainSkidAtkOnce;
        public bool hasDrainCoreAtkOnce;
        public bool manipVirtActives;
        public bool manipVehicleVirtActives;

        /// <summary>
        /// The replica tower and replica skid flags are left out, so attacks on the replica alone
        /// never make this true.
        /// </summary>
        public bool HasLyokoAtkOnce => hasTowerAtkOnce || hasCoreAtkOnce || hasGarageAtkOnce ||
                                       hasDrainSkidAtkOnce || hasDrainCoreAtkOnce;

        
        public bool CanAttackMore_Replika => UnityEngine.Application.isPlaying;
        /// <summary>
        /// When the multiple-attacks option is off, one Lyoko attack of any kind blocks further
        /// attacks.
        /// </summary>
        public bool CanAttackMore =>
            UnityEngine.Application.isPlaying && (
                LevelableOption.GetOp(GameOptionName.xanaMultipleAttacks).ToBool() || !HasLyokoAtkOnce);

        public bool IsKnockedOut => UnityEngine.Application.isPlaying && Camps.xana.CU_tillKnockedOutEnds != null &&
                                    Camps.xana.CU_tillKnockedOutEnds.IsRunning();
        
        /// <summary>
        /// The base interval of 10 drops by 6 if a guide is outside and rises by 3 if one is in the
        /// scanner. It drops by 1 for each guide found in carthage. Example: one guide outside and
        /// one in carthage gives 3, so only rolls 0 to 3 pass, which is 4 of 11. A scanner guide
        /// alone gives 13, so every roll passes.
        /// </summary>
        public bool HasEnoughChances_ForCoreAtk()
        {
            int interval = 10;
            
            if(LyokoGuideUtilities.GetAllGuidesOutside(VarG.scLyoko, LgTypes.LyokoGuerrier, null, false, Camp.JEREMIE).Count > 0) ///JEREMY IS IN THE FOREST
            interval -= 6;
            else if(LyokoGuideUtilities.GetAllGuidesIn(VarG.scLyoko, LgTypes.LyokoGuerrier, null, false, Camp.JEREMIE).Count > 0) ///JEREMY IN SCANNER OF LYOKO
                interval += 3;

            interval -= LyokoGuideUtilities.GetAllGuidesIn(VarG.carthage, LgTypes.LyokoGuerrier, null, false, Camp.JEREMIE, -1).Count;
            
            // The integer Range excludes its upper bound, so the roll is 0 to 10 inclusive.
            int number = UnityEngine.Random.Range(0, 10 + 1);

            if (number > interval)
            {
                DebugLogList.LogXana("attaque coeur empêchée: pas assez de chances: " + number + "/" + interval);

                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Only the first active XANA tower's linked attack is compared.
        /// </summary>
        public bool HasAttackOfType(TowerAttackType t)
            => Tour.ReturnActiveTowers(Camp.XANA).Count > 0
               && Tour.ReturnActiveTowers(Camp.XANA)[0].linkedAtk != null
               && Tour.ReturnActiveTowers(Camp.XANA)[0].linkedAtk.typeAttaque == t;

        
        public bool CanSpawnPolyClone => UnityEngine.Application.isPlaying && !used_clonePoly_ForRandomAttack &&
                                         LevelableOption.GetOp(GameOptionName.xanaPolymorphUse).currentValue > 0;
        
        
        public bool used_clonePoly_ParDecryptage;
        
        public bool used_clonePoly_ForRandomAttack;
        
        
        
        public void ResetClonePolyUsage()
        {
            Xana.DebugXana(new[] { "ResetClonePolyUsage resetted on new decyphering" });
            used_clonePoly_ParDecryptage = false;
        }

        


        public Tour towerTarget;
        public Tour towerReplikaTarget;
        public IFSCL.RealWorld.TowerAttackType towerAttackTypeToSet;

        
        

        public void SetTowerTarget(Supercalculateur _sc, Tour _t)
        {
            // A null supercomputer sets the replica target.
            if (_sc != null && _sc.IsLyoko()) towerTarget = _t;
            else towerReplikaTarget = _t;
        }

        public Tour GetTowerTarget(Supercalculateur _sc)
        {
            if (_sc.IsLyoko()) return towerTarget;
            return towerReplikaTarget;
        }

        public void SetHasTowerAtkOnce(Supercalculateur _sc, bool _onOff)
        {
            if (_sc.IsLyoko()) hasTowerAtkOnce = _onOff;
            else hasTowerReplikaAtkOnce = _onOff;
        }

        /// <summary>
        /// Does the same as SetHasTowerAtkOnce but takes the replica choice as a flag instead of a
        /// supercomputer.
        /// </summary>
        public void SetActivatedTower(bool _onOff, bool _replika)
        {
            if (_replika) hasTowerReplikaAtkOnce = _onOff;
            else hasTowerAtkOnce = _onOff;
        }

        /// <summary>
        /// Matching ignores case and uses substrings, and the last enum value found in the name
        /// wins. The field is not cleared first, so with no match it keeps its earlier value. The
        /// fallback applies only when that value is zero.
        /// </summary>
        public void SetXanaAtkFromString(string nomCheck)
        {
            foreach (var value in Enum.GetValues(typeof(TowerAttackType)))
            {
                if (nomCheck.ToLower().Contains(value.ToString().ToLower()))
                {
                    towerAttackTypeToSet = (TowerAttackType) value;
                }
            }

            if (towerAttackTypeToSet == 0)
            {
                MSG.AffDebugInfo("Editor Mode >> no any attack selected >> fallback on xanaHumanXanatif");
                towerAttackTypeToSet = HumanXanatif;
            }
        }

        public void SetXanaAtkFromReplika()
        {
            towerAttackTypeToSet = ReplikaTranslateEnemies;
        }
        
        #endregion

        #region CANSPAWN

        public bool canSpawnMantasOnSurface = true;
        public bool canSpawnTarentulas = true;

        /// <summary>
        /// Restores both spawn permissions to their default of true.
        /// </summary>
        public void SetupBeforeOption()
        {
            canSpawnMantasOnSurface = true;
            canSpawnTarentulas = true;
        }

        #endregion

        #region TIMERS

        /// <summary>
        /// This stays false while the XANA camp's attack timer is running.
        /// </summary>
        public bool CanAttackAtAnyTime => UnityEngine.Application.isPlaying && !Camps.xana.time_tillAttack.IsRUNNING();

        #endregion

        #region SEND ENERGY

        public Tour sendEnergyRegularlyTo;
        public Tour sendEnergyReplikaRegularlyTo;

        /// <summary>
        /// As with the tower targets, IsLyoko on the supercomputer decides which of the two fields
        /// is set.
        /// </summary>
        public void SetSendEnergyRegularlyTo(Supercalculateur _sc, Tour _t)
        {
            if (_sc.IsLyoko()) sendEnergyRegularlyTo = _t;
            else sendEnergyReplikaRegularlyTo = _t;
        }

        public Tour GetSendEnergyRegularlyTo(Supercalculateur _sc)
        {
            if (_sc.IsLyoko()) return sendEnergyRegularlyTo;
            return this.sendEnergyReplikaRegularlyTo;
        }

        #endregion
    }
}

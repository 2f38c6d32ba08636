/*
 * Holds four optional effect objects, one for each lock kind: electrical, rats, crows and hornets.
 * A locker counts as locked by a kind only while that kind's object is active. Awake hides all
 * four, and OnValidate renames each one after its owner. Other code can assign spawned objects
 * through SetLockVFXobject and switch them with DoLockFX. Static helpers map creature types to
 * lock kinds and lock kinds to prefab names.
 */
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class DynamicAttackLocker : MonoBehaviour
    {
        public GameObject electricVFX;
        public GameObject ratsVFX;
        public GameObject crowsVFX;
        public GameObject hornetsVFX;

        /// <summary>
        /// Every assigned effect starts hidden, so a fresh locker reports no lock until DoLockFX
        /// turns one on.
        /// </summary>
        private void Awake()
        {
            DoLockFX_FalseAll();
        }

        /// <summary>
        /// Editor hook that names each assigned effect after this object plus a kind suffix. For
        /// example, an object named "Box01" gets "Box01_vfxRats" for its rats effect.
        /// </summary>
        public void OnValidate()
        {
            if (electricVFX)
            {
                electricVFX.name = gameObject.name + "_vfxElectric";
            }

            if (ratsVFX)
            {
                ratsVFX.name = gameObject.name + "_vfxRats";
            }

            if (crowsVFX)
            {
                crowsVFX.name = gameObject.name + "_vfxCrows";
            }

            if (hornetsVFX)
            {
                hornetsVFX.name = gameObject.name + "_vfxHornets";
            }
        }

        /// <summary>
        /// Unassigned effects are skipped silently. The none value and unmatched values resolve to
        /// null in GetLockVFX, so they do nothing here.
        /// </summary>
        public void DoLockFX(DynamicAtkLockVFX vfx, bool _onOff)
        {
            if (GetLockVFX(vfx) != null)
            {
                GetLockVFX(vfx).SetActive(_onOff);
            }
        }

        public GameObject GetLockVFX(DynamicAtkLockVFX vfx)
        {
            switch (vfx)
            {
                case DynamicAtkLockVFX.electrical:
                    return electricVFX;

                case DynamicAtkLockVFX.rats:
                    return ratsVFX;

                case DynamicAtkLockVFX.crows:
                    return crowsVFX;

                case DynamicAtkLockVFX.hornets:
                    return hornetsVFX;

                default:
                    return null;
            }
        }

        /// <summary>
        /// An unassigned effect always counts as not locking.
        /// </summary>
        public bool IsLockedBy(DynamicAtkLockVFX vfx)
        {
            if (GetLockVFX(vfx) != null)
            {
                return GetLockVFX(vfx).activeSelf;
            }

            return false;
        }

        /// <summary>
        /// Returns true if any assigned effect is active. It checks electrical, crows, rats, then
        /// hornets, and stops at the first active one.
        /// </summary>
        public bool IsLocked()
        {
            if (GetLockVFX(DynamicAtkLockVFX.electrical) != null)
            {
                if (GetLockVFX(DynamicAtkLockVFX.electrical).activeSelf)
                {
                    return true;
                }
            }

            if (GetLockVFX(DynamicAtkLockVFX.crows) != null)
            {
                if (GetLockVFX(DynamicAtkLockVFX.crows).activeSelf)
                {
                    return true;
                }
            }

            if (GetLockVFX(DynamicAtkLockVFX.rats) != null)
            {
                if (GetLockVFX(DynamicAtkLockVFX.rats).activeSelf)
                {
                    return true;
                }
            }

            if (GetLockVFX(DynamicAtkLockVFX.hornets) != null)
            {
                if (GetLockVFX(DynamicAtkLockVFX.hornets).activeSelf)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// This are also the name of them
        /// </summary>
        /// <param name="vfx"></param>
        /// <returns></returns>
        public static string GetLockVFXPrefab(DynamicAtkLockVFX vfx)
        {
            // The none value and any unmatched value return an empty string.
            switch (vfx)
            {
                case DynamicAtkLockVFX.electrical:
                    return "FX_commandBoxElectrified_Prefab";

                case DynamicAtkLockVFX.rats:
                    return "FX_commandBoxRats_Prefab";

                case DynamicAtkLockVFX.crows:
                    return "FX_commandBoxCrows_Prefab";

                case DynamicAtkLockVFX.hornets:
                    return "FX_commandBoxHornets_Prefab";

                default:
                    return "";
            }
        }

        /// <summary>
        /// Values without a case, such as none, leave all four fields unchanged. The assigned
        /// object's active state and name are not touched here.
        /// </summary>
        public void SetLockVFXobject(DynamicAtkLockVFX vfx, GameObject gb)
        {
            switch (vfx)
            {
                case DynamicAtkLockVFX.electrical:
                    electricVFX = gb;
                    break;

                case DynamicAtkLockVFX.rats:
                    ratsVFX = gb;
                    break;

                case DynamicAtkLockVFX.crows:
                    crowsVFX = gb;
                    break;

                case DynamicAtkLockVFX.hornets:
                    hornetsVFX = gb;
                    break;
            }
        }

        public void DoLockFX_FalseAll()
        {
            DoLockFX(DynamicAtkLockVFX.electrical, false);
            DoLockFX(DynamicAtkLockVFX.crows, false);
            DoLockFX(DynamicAtkLockVFX.hornets, false);
            DoLockFX(DynamicAtkLockVFX.rats, false);
        }
        
        /// <summary>
        /// Walks the enum in declaration order and returns the first kind whose effect is active.
        /// If two are active, the earlier-declared kind wins. If nothing is active, it returns
        /// none.
        /// </summary>
        public DynamicAtkLockVFX GetCurrentLockVFX()
        {
            foreach (DynamicAtkLockVFX vfx in System.Enum.GetValues(typeof(DynamicAtkLockVFX)))
            {
                if (IsLockedBy(vfx))
                {
                    return vfx;
                }
            }

            return DynamicAtkLockVFX.none;
        }

        /// <summary>
        /// Sphere maps to electrical, and each swarm type maps to its matching effect. Every other
        /// creature type gives none.
        /// </summary>
        public static DynamicAtkLockVFX GetVFX_ByCreatureType(CreatureType creatureType)
        {
            switch(creatureType)
            {
                case CreatureType.sphere:
                    return DynamicAtkLockVFX.electrical;

                case CreatureType.swarmRats:
                    return DynamicAtkLockVFX.rats;

                case CreatureType.swarmCrows:
                    return DynamicAtkLockVFX.crows;

                case CreatureType.swarmHornets:
                    return DynamicAtkLockVFX.hornets;

                default:
                    return DynamicAtkLockVFX.none;
            }
        }
    }
}

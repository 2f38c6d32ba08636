/*
 * Controls four optional lock effects on one object, electrical, rats, crows and hornets, each
 * held in its own GameObject field. The object counts as locked by an effect while that effect's
 * object is assigned and active. DoLockFX shows or hides an effect, and SetLockVFXobject swaps the
 * object stored for a kind. GetCurrentLockVFX reports the first active kind, and IsLocked reports
 * whether any kind is active. Static helpers map an effect kind to a prefab name and a creature
 * type to an effect kind.
 */
namespace IFSCL.RealWorld
{
    using System;
    using UnityEngine;

    public class DynamicAttackBlocker : MonoBehaviour
    {
        public GameObject electricVFX;
        public GameObject ratsVFX;
        public GameObject crowsVFX;
        public GameObject hornetsVFX;

        /// <summary>
        /// Hides every assigned effect at startup, so the object begins unlocked until DoLockFX
        /// turns an effect on.
        /// </summary>
        private void Awake()
        {
            this.DoLockFX_FalseAll();
        }

        /// <summary>
        /// Runs in the editor when inspector values change. It renames each assigned effect object
        /// after this object plus a fixed suffix: an object named Box1 gives its rats effect the
        /// name Box1_vfxRats.
        /// </summary>
        public void OnValidate()
        {
            if (this.electricVFX)
            {
                this.electricVFX.name = base.gameObject.name + "_vfxElectric";
            }
            if (this.ratsVFX)
            {
                this.ratsVFX.name = base.gameObject.name + "_vfxRats";
            }
            if (this.crowsVFX)
            {
                this.crowsVFX.name = base.gameObject.name + "_vfxCrows";
            }
            if (this.hornetsVFX)
            {
                this.hornetsVFX.name = base.gameObject.name + "_vfxHornets";
            }
        }

        /// <summary>
        /// Kinds with no assigned object, including none, are ignored, so this never throws on a
        /// missing effect.
        /// </summary>
        public void DoLockFX(DynamicAtkLockVFX vfx, bool _onOff)
        {
            if (this.GetLockVFX(vfx) != null)
            {
                this.GetLockVFX(vfx).SetActive(_onOff);
            }
        }

        /// <summary>
        /// Each of the four kinds maps to its field. None and any other value return null.
        /// </summary>
        public GameObject GetLockVFX(DynamicAtkLockVFX vfx)
        {
            switch (vfx)
            {
                case DynamicAtkLockVFX.electrical:
                    return this.electricVFX;

                case DynamicAtkLockVFX.rats:
                    return this.ratsVFX;

                case DynamicAtkLockVFX.crows:
                    return this.crowsVFX;

                case DynamicAtkLockVFX.hornets:
                    return this.hornetsVFX;
            }
            return null;
        }

        /// <summary>
        /// Uses activeSelf, so only the effect object's own flag counts, not whether its parents
        /// are active.
        /// </summary>
        public bool IsLockedBy(DynamicAtkLockVFX vfx)
        {
            return ((this.GetLockVFX(vfx) != null) && this.GetLockVFX(vfx).activeSelf);
        }

        public bool IsLocked()
        {
            // Applies the IsLockedBy test to each of the four kinds and is true if any one of them
            // passes.
            return ((((this.GetLockVFX(DynamicAtkLockVFX.electrical) != null) && this.GetLockVFX(DynamicAtkLockVFX.electrical).activeSelf) || ((this.GetLockVFX(DynamicAtkLockVFX.crows) != null) && this.GetLockVFX(DynamicAtkLockVFX.crows).activeSelf)) || ((this.GetLockVFX(DynamicAtkLockVFX.rats) != null) && this.GetLockVFX(DynamicAtkLockVFX.rats).activeSelf)) || ((this.GetLockVFX(DynamicAtkLockVFX.hornets) != null) && this.GetLockVFX(DynamicAtkLockVFX.hornets).activeSelf);
        }

        /// <summary>
        /// Static lookup of the prefab name for a kind. None or an unlisted value gives an empty
        /// string.
        /// </summary>
        public static string GetLockVFXPrefab(DynamicAtkLockVFX vfx)
        {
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
            }
            return "";
        }

        /// <summary>
        /// None is ignored. Passing null clears that kind, after which IsLockedBy is false for it.
        /// </summary>
        public void SetLockVFXobject(DynamicAtkLockVFX vfx, GameObject gb)
        {
            switch (vfx)
            {
                case DynamicAtkLockVFX.electrical:
                    this.electricVFX = gb;
                    break;

                case DynamicAtkLockVFX.rats:
                    this.ratsVFX = gb;
                    break;

                case DynamicAtkLockVFX.crows:
                    this.crowsVFX = gb;
                    break;

                case DynamicAtkLockVFX.hornets:
                    this.hornetsVFX = gb;
                    break;
            }
        }

        /// <summary>
        /// Each call only deactivates, so the order of the four calls does not change the result.
        /// </summary>
        public void DoLockFX_FalseAll()
        {
            this.DoLockFX(DynamicAtkLockVFX.electrical, false);
            this.DoLockFX(DynamicAtkLockVFX.crows, false);
            this.DoLockFX(DynamicAtkLockVFX.hornets, false);
            this.DoLockFX(DynamicAtkLockVFX.rats, false);
        }

        /// <summary>
        /// Walks the enum in declaration order and returns the first active kind. If several
        /// effects are active, the one declared earliest wins. None is returned only when no effect
        /// is active.
        /// </summary>
        public DynamicAtkLockVFX GetCurrentLockVFX()
        {
            foreach (DynamicAtkLockVFX n in Enum.GetValues(typeof(DynamicAtkLockVFX)))
            {
                if (this.IsLockedBy(n))
                {
                    return n;
                }
            }
            return DynamicAtkLockVFX.none;
        }

        /// <summary>
        /// Sphere maps to electrical, and each swarm type maps to the matching animal. Every other
        /// creature type gives none.
        /// </summary>
        public static DynamicAtkLockVFX GetVFX_ByCreatureType(CreatureType creatureType)
        {
            switch (creatureType)
            {
                case CreatureType.sphere:
                    return DynamicAtkLockVFX.electrical;

                case CreatureType.swarmRats:
                    return DynamicAtkLockVFX.rats;

                case CreatureType.swarmCrows:
                    return DynamicAtkLockVFX.crows;

                case CreatureType.swarmHornets:
                    return DynamicAtkLockVFX.hornets;
            }
            return DynamicAtkLockVFX.none;
        }
    }
}

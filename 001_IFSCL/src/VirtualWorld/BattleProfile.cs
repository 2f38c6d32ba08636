/*
 * Holds one guide's battle state: its combat scene, attack and defence multipliers, action points,
 * protection and a flee-from-battle countdown. Setup must run first, because it links the guide
 * and, for LyokoGuerrier guides only, creates the countdown that the flee methods use.
 * DoFleeBattle spawns the flee effect, starts that countdown and starts a coroutine that feeds its
 * progress into the effect's fill shader. Both callbacks handed to the countdown call
 * DeleteFleeBattle. OnBattleEnd resets per-battle state, and AjouterAP copies AP gains into this
 * guide's BattleGuide in the current scene.
 */
using System;
using System.Collections;
using DG.Tweening;
using IFSCL.Programs;
using IFSCL.Skid;
using UnityEngine;

namespace IFSCL.VirtualWorld
{
    public class BattleProfile : MonoBehaviour
    {
        #region Fields
        [HideInInspector] public string nom = "unknown";

        public CombatScene currentCombatScene;

        public float DEF = 1f;
        public float ATT = 1f;

        public bool isAttacking;

        public bool attendsBattleTurn = true;

        public bool inBattle;

        public bool fleeingBattle;

        /// <summary>
        /// Created in Setup only for LyokoGuerrier guides and stays null for other types, which is
        /// why OnDestroy uses a null-conditional call.
        /// </summary>
        public CountdownUnit fleeingBattleCU;

        /// <summary>
        /// Last fill value that UpdateCircleCache wrote to the flee circle shader.
        /// </summary>
        [SerializeField]
        private float fleeFillAmount
            = 1f;

        public ProtectionType protection;

        public float reflectiveShieldHp;

        /// <summary>
        /// Action points; AjouterAP keeps them between 0 and 8.
        /// </summary>
        public int AP = 8;

        public bool underFutureFlash;

        public UnitBehavior behavior;

        public LyokoGuide linkedGuide;

        /// <summary>
        /// Material of the child named "radialFillMask" in the flee effect, picked up in
        /// DoFleeBattle and polled by UpdateCircleCache.
        /// </summary>
        [SerializeField] private Material fleeCircleCache;
        #endregion
        #region M√©thodes
        public void DoFleeBattle()
        {
            var fx = Fx_Vmap.Create(FxType.fleeBattle, linkedGuide.transform.position, linkedGuide.GetTerritoire(), linkedGuide.gameObject.layer, null);
            fx.transform.SetParent(linkedGuide.transform);
            // Searches inactive children too and stops at the first match. If no child matches,
            // the field keeps its earlier value.
            foreach (SpriteRenderer sr in fx.GetComponentsInChildren<SpriteRenderer>(true))
            {
                if (sr.gameObject.name == "radialFillMask")
                {
                    fleeCircleCache = sr.material;
                    Debug.Log("fleeCircleCache material found");
                    break;
                }
            }
            fleeingBattle = true;
            // The point sprite fades only when the guide is not in a tower and has no vehicle.
            if (!linkedGuide.inTour && linkedGuide.vehicleProfile.current == null)
            {
                linkedGuide.Mpoint_spriteRenderer.DOFade(linkedGuide.GetPointAlphaMostVisibleFloat(), 1f);
            }
            // The story constant picks a 60-second countdown over the usual 15 seconds.
            if (StoryConstantREF.GetByEnum(StoryConstantType.fleeAlwaysSuccessful).IsOn()) fleeingBattleCU.SetTimer(60f, false, true);
            else fleeingBattleCU.SetTimer(15f, false, true);
            fleeingBattleCU.Launch();
            // Starts after Launch, so the coroutine's IsRunning check passes on its first pass.
            StartCoroutine(UpdateCircleCache());
            ProgramsF.GetA_SC<Programs.PrgVMap>().graph.PlayOneShot(BanqueSonore.instance.data.vmapFleeBattleStart);
        }

        public void DeleteFleeBattle(bool withSound = true)
        {
            // This guard makes extra calls harmless, for example when both countdown callbacks
            // fire.
            if (!fleeingBattle) return;
            DebugLogList.LogLyokoGuides(nom, "DeleteFleeBattle");
            linkedGuide.DeleteChildFx(FxType.fleeBattle, false);
            fleeingBattle = false;
            if (!linkedGuide.inTour && linkedGuide.vehicleProfile.current == null) linkedGuide.Mpoint_spriteRenderer.DOFade(linkedGuide.GetPointAlphaMostVisibleFloat(), 1f);
            if (withSound) ProgramsF.GetA_SC<Programs.PrgVMap>().graph.PlayOneShot(BanqueSonore.instance.data.vmapFleeBattleEnd);
        }

        /// <summary>
        /// AP, ATT, DEF and flee state are not reset here, so they carry over past the battle.
        /// </summary>
        public void OnBattleEnd()
        {
            DebugLogList.LogLyokoGuides(nom, "OnBattleEnd");
            attendsBattleTurn = true;
            isAttacking = false;
            inBattle = false;
            underFutureFlash = false;
            currentCombatScene = null;
            protection = ProtectionType.none;
            reflectiveShieldHp = 0;
            behavior = UnitBehavior.None;
        }

        public CombatScene GetCurrentBattle() => currentCombatScene;

        public void RemoveAllAP()
        {
            AP = 0;
        }

        public void RegainAllAP()
        {
            // Adding 8 is then clamped, so AP ends at 8 whatever its earlier value.
            AjouterAP(8);
        }

        public void AjouterAP(int a)
        {
            // Only LyokoGuerrier guides gain AP. A guide already at 8 also skips the com card
            // animation and the battle-guide update.
            if (linkedGuide.lgType != LgTypes.LyokoGuerrier || AP >= 8)
            {
                return;
            }
            // For example, AP 5 with a = 6 gives 11, which is clamped to 8. The battle guide below
            // still receives the unclamped a of 6.
            AP = Mathf.Clamp(AP + a, 0, 8);
            try
            {
                if (linkedGuide.HasComCard())
                {
                    PrgComCarte.GetCCByID(linkedGuide.numero_Ca).AnimregainAP();
                }
            }
            catch (System.SystemException ex)
            {
                MSG.AffCriticalInfo("ajout AP regain anm error " + ex);
            }
            // Skipped outside a battle; the lookup is run once for the null check and again for
            // the call.
            if (GetCurrentBattle() != null)
            {
                try
                {
                    if (BattleGuide.GetBattleGuide_FromLyokoGuide(GetCurrentBattle().allBattleGuides, linkedGuide) != null)
                    {
                        BattleGuide.GetBattleGuide_FromLyokoGuide(GetCurrentBattle().allBattleGuides, linkedGuide).AddAP_fromReload(a);
                    }
                }
                catch (System.SystemException ex)
                {
                    Debug.Log(nom + " error getting battle guide " + ex);
                }
            }
        }

        /// <summary>
        /// Outside a battle this returns null without touching currentCombatScene.
        /// </summary>
        public BattleGuide GetBattleGuide(LyokoGuide _lg)
        {
            if (inBattle)
            {
                foreach (BattleGuide b in GetCurrentBattle().allBattleGuides)
                {
                    if (b.linkedGuide == _lg)
                    {
                        return b;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Turns only the first opponent that exists and is not nested toward this guide, then
        /// returns.
        /// </summary>
        public void OpposantsLookAt()
        {
            if (inBattle)
            {
                foreach (BattleGuide b in currentCombatScene.battleG_Opposants)
                {
                    if (b.DoExists() && !b.linkedGuide.nestedIN)
                    {
                        b.linkedGuide.LookAt(linkedGuide);
                        return;
                    }
                }
            }
        }

        public void OnDestroy()
        {
            fleeingBattleCU?.Stop();
        }

        public void OperateTORPEDO(int _a)
        {
            if (linkedGuide.vehicleProfile.IsSeaV())
            {
                linkedGuide.vehicleProfile.build.OperateTORPEDO(_a);
            }
        }

        public int GetTorpedosCount()
        {
            if (linkedGuide.vehicleProfile.IsSeaV())
            {
                return linkedGuide.vehicleProfile.build.GetTORPEDO_Count();
            }
            return 0;
        }

        public void SetTorpedosNum(int _a)
        {
            if (linkedGuide.vehicleProfile.IsSeaV())
            {
                linkedGuide.vehicleProfile.build.SetTORPEDO_Count(_a);
            }
        }

        /// <summary>
        /// Applies only to names containing "navskid". It returns true when the vehicle is docked,
        /// is in its docking transition, or its Navskid has a drift status other than none.
        /// </summary>
        public bool Should_EliminateFromBattle()
        {
            if (nom.Contains("navskid"))
            {
                if (linkedGuide.vehicleProfile.build.IsDocked() || linkedGuide.lgTransition == LgTransitions.navskidDocking || Navskid.GetNavskidByName(nom, false).adriftStatus != IFSCL.Skid.AdriftStatus.none)
                {
                    DebugLogList.LogBattleSystem("battle guide navskid s'étant re-docké, mais étant encore engagé, on le delete");
                    DebugLogList.LogBattleSystem("battle guide navskid s'étant re-docké, mais étant encore engagé, on le delete");
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Polls every 0.05 seconds and writes the countdown's elapsed span as _FillAmount. It ends
        /// once the cache is null, the flee is over or the countdown has stopped.
        /// </summary>
        public System.Collections.IEnumerator UpdateCircleCache()
        {
            while (fleeCircleCache != null && fleeingBattle && fleeingBattleCU.IsRunning())
            {
                fleeFillAmount = fleeingBattleCU.GetSpanTimeSinceStartupPoint_ms();
                fleeCircleCache.SetFloat("_FillAmount", fleeFillAmount);
                yield return new WaitForSeconds(0.05f);
            }
        }

        public void Setup(string _nom, LyokoGuide _linkedGuide)
        {
            nom = _nom;
            linkedGuide = _linkedGuide;
            if (linkedGuide.lgType == LgTypes.LyokoGuerrier)
            {
                // The countdown name is built from the LyokoGuerrier character found by the
                // guide's name.
                fleeingBattleCU = CountdownUnit.CreateNew("flee_" + LyokoGuerrier.GetByName(linkedGuide.nom).character, null, () => {
                DeleteFleeBattle(true);
                }, () => {
                DeleteFleeBattle(true);
                }, null, null);
            }
        }
        #endregion
    }
}

using System.Collections;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.AbstractWorld
{
    /// <summary>
    /// Plain version of the replika map's danger level. DangerLevelAlgorithm_TMap.cs is the
    /// obfuscated build's copy (overrides and calls of __BB_OBFUSCATOR_n members that no file
    /// defines) and stays out of the build; this holds the members its callers use (Tour,
    /// ReplikaGuide, CallToActionManager, AgendaDisplay, FReplikaFactoryMapPrefab,
    /// ReplikaFactoryMap3D), with the bodies of that file's plain members.
    /// </summary>
    public class DangerLevelAlgorithm_TMap : DangerLevelAlgorithmBase
    {
        public static DangerLevelAlgorithm_TMap instance;

        /// <summary>
        /// Position of the group leader at the last zone-check tick.
        /// </summary>
        public Vector3 latestZoneEpicenter;

        public void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// Every change goes through here; nothing applies while restarting or quitting, or while
        /// the enemy holds an activated tower in the current region.
        /// </summary>
        public override void OperateDefcon(float _a)
        {
            if (RAZ.restarting || VarG.isQuittingApplication) return;
            if (Camps.xana.HasActivatedTower_In(VarG.replikaParam.GetSuperc())) return;

            ConfirmDefconOperation(_a);

            ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph.UpdateDangerContent();
        }

        /// <summary>
        /// At the peak, the enemy attacks the current region unless its tower generator is out of
        /// order or a tower is already activated there.
        /// </summary>
        public override void DoGenerateResult()
        {
            if (VarG.replikaParam != null && VarG.replikaParam.GetSuperc() != null)
            {
                if (VarG.replikaParam.isTowerGeneratorKo) return;
                if (Camps.xana.HasActivatedTower_In(VarG.replikaParam.GetSuperc()) == false)
                {
                    Camps.xana.DoAttack(VarG.replikaParam.GetSuperc());
                }
            }
        }

        /// <summary>
        /// Keeps one zone-check loop alive while a group leader exists.
        /// </summary>
        public void OnGroupCompositionChanged()
        {
            if (ReplikaGuide.groupLeader == null)
            {
                if (LoopCC != null)
                {
                    StopCoroutine(LoopCC);
                    LoopCC = null;
                }
            }
            else if (LoopCC == null)
            {
                Debug.Log("TMAP OnGroupLeaderChanged - LoopCC is null, restarting");
                LoopCC = StartCoroutine(UpdateCheck());
            }
        }

        /// <summary>
        /// Every two seconds while a group leader exists: moving more than 5 units since the last
        /// tick raises the level, staying lowers it. Clears LoopCC when the leader is gone.
        /// </summary>
        public IEnumerator UpdateCheck()
        {
            while (ReplikaGuide.groupLeader != null)
            {
                if (Vector3.Distance(ReplikaGuide.groupLeader.transform.position, latestZoneEpicenter) > 5f)
                {
                    OnNotStayingInSameZoneForXSeconds();
                }
                else
                {
                    OnStayingInSameZoneForXSeconds();
                }
                latestZoneEpicenter = ReplikaGuide.groupLeader.transform.position;
                yield return new WaitForSeconds(2f);
            }
            LoopCC = null;
        }

        public void OnStayingInSameZoneForXSeconds()
        {
            OperateDefcon(-0.1f);
        }

        public void OnNotStayingInSameZoneForXSeconds()
        {
            OperateDefcon(2f);
        }

        public void OnShatterDoor()
        {
            OperateDefcon(10f);
        }

        public void OnDestroyRk()
        {
            OperateDefcon(10f);
        }

        public void OnTranslateJeremyLw()
        {
            OperateDefcon(35f);
        }

        public void OnDetranslateJeremyLw()
        {
            OperateDefcon(-5f);
        }

        public void OnClockTimeSkip()
        {
            OperateDefcon(-90f);
        }

        public void OnXanaReplikaTowerDeactivated()
        {
            OperateDefcon(-90f);
        }
    }
}

/*
 * Keeps a danger level for the current territory and refreshes the factory map graph whenever it
 * changes. Many handlers each pass one fixed amount to OperateDefcon. OperateDefcon drops the
 * change during a restart or quit, or when Camps.xana reports an activated tower in the
 * territory's GetSuperc(). Otherwise it applies the amount through the base ConfirmDefconOperation
 * and then redraws the graph. A ZoneCheckIterator coroutine, held in LoopCC, runs while
 * ReplikaGuide.groupLeader exists; every 2 seconds it compares the leader's position with
 * latestZoneEpicenter and reports movement or staying put. The group-change handlers start and
 * stop that coroutine, and the result overrides ask Camps.xana to act on the territory when their
 * checks pass.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using UnityEngine;

using static IFSCL.VarG;

namespace IFSCL.AbstractWorld
{
    /// <summary>
    /// Holds the danger-level state through its base class and is driven by outside callers: event
    /// handlers, group-change notifications and the result overrides. Only its own zone-check
    /// coroutine calls back into it.
    /// </summary>
    public class DangerLevelAlgorithm_TMap : DangerLevelAlgorithmBase
    {
        /// <summary>
        /// Static handle to the live component. Awake and several other methods all assign this.
        /// With more than one instance, whichever ran its assignment last is the one stored.
        /// </summary>
        public static DangerLevelAlgorithm_TMap instance;


        /// <summary>
        /// Leader position recorded at the previous zone-check tick. The iterator reads it and then
        /// overwrites it each tick, so each check compares with where the leader stood 2 seconds
        /// earlier. The first check compares with whatever value the field holds when the loop
        /// starts.
        /// </summary>
        public Vector3 latestZoneEpicenter;

        /// <summary>
        /// Like the other one-line handlers, this passes a fixed amount to OperateDefcon. That
        /// means the amount is silently dropped under the same restart, quit and tower conditions
        /// that method checks.
        /// </summary>
        public void __BB_OBFUSCATOR_10()
        {
            OperateDefcon(882f);
        }

        /// <summary>
        /// Starts the iterator in state 1 instead of 0. MoveNext treats both the same on its first
        /// call, so the first zone check still runs at once, with no initial wait.
        /// </summary>
        public IEnumerator __BB_OBFUSCATOR_64()
        {
            return new ZoneCheckIterator(0){owner = this};
        }

        public void __BB_OBFUSCATOR_82()
        {
            OperateDefcon(320f);
        }

        /// <summary>
        /// Passes 10 to OperateDefcon. OnDestroyRk passes the same amount.
        /// </summary>
        public void OnShatterDoor()
        {
            OperateDefcon(10f);
        }

        public void __BB_OBFUSCATOR_21()
        {
            OperateDefcon(1778f);
        }

        public void __BB_OBFUSCATOR_74()
        {
            OperateDefcon(722f);
        }

        /// <summary>
        /// Keeps at most one zone-check loop alive. With no leader it stops any running loop. With
        /// a leader it starts one only if LoopCC is empty, so repeated calls never stack loops.
        /// </summary>
        public void OnGroupCompositionChanged()
        {
            if (ReplikaGuide.groupLeader == null)
            {
                if (LoopCC != null)
                {
                    // StopCoroutine does not clear LoopCC itself, so the null on the next line is
                    // what lets a later call with a leader start the loop again.
                    StopCoroutine(LoopCC);
                    LoopCC = null;
                }
            }
            else if (LoopCC == null)
            {
                // The only branch that logs. The twin handlers below repeat this logic word for
                // word and differ only in the text they log.
                Debug.Log("TMAP OnGroupLeaderChanged - LoopCC is null, restarting");
                LoopCC = StartCoroutine(UpdateCheck());
            }
        }

        /// <summary>
        /// Each result override follows one pattern. It needs VarG.replikaParam and a lookup on it
        /// to be non-null, exits early when isTowerGeneratorKo is set, and asks Camps.xana to act
        /// only when its check returns false. The (Territoire) casts throw InvalidCastException if
        /// replikaParam is some other type.
        /// </summary>
        public override void __BB_OBFUSCATOR_11()
        {
            if ((((VarG.replikaParam != null)) && (((Territoire)VarG.replikaParam).__BB_OBFUSCATOR_14() != null)))
            {
                // The generator test sits inside the null check on purpose: reading
                // isTowerGeneratorKo before confirming replikaParam exists would throw.
                if (VarG.replikaParam.isTowerGeneratorKo) return;
                if ((Camps.xana.HasActivatedTower_In(((Territoire)VarG.replikaParam).__BB_OBFUSCATOR_14()) == false))
                {
                    Camps.xana.DoAttack(((Territoire)VarG.replikaParam).__BB_OBFUSCATOR_51());
                }
            }
        }

        public override void __BB_OBFUSCATOR_78()
        {
            if ((((VarG.replikaParam != null)) && (((Territoire)VarG.replikaParam).__BB_OBFUSCATOR_80() != null)))
            {
                if (VarG.replikaParam.isTowerGeneratorKo) return;
                if ((((Camps)Camps.xana).__BB_OBFUSCATOR_11(((Territoire)VarG.replikaParam).__BB_OBFUSCATOR_14()) == false))
                {
                    Camps.xana.__BB_OBFUSCATOR_54(((Territoire)VarG.replikaParam).__BB_OBFUSCATOR_28());
                }
            }
        }

        public void __BB_OBFUSCATOR_81()
        {
            OperateDefcon(1695f);
        }

        /// <summary>
        /// Returns true on every path. The leader test only decides whether waitTriggerResult is
        /// reset to false first; when there is no leader, or the leader is in battle, the field
        /// keeps its current value.
        /// </summary>
        public bool __BB_OBFUSCATOR_50()
        {
            if (ReplikaGuide.groupLeader != null && !ReplikaGuide.groupLeader.lg.battleProfile.inBattle)
            {
                waitTriggerResult = false;
                return true;
            }
            return true;
        }

        public void __BB_OBFUSCATOR_84()
        {
            OperateDefcon(1359f);
        }

        public void __BB_OBFUSCATOR_33()
        {
            OperateDefcon(781f);
        }

        public void __BB_OBFUSCATOR_40()
        {
            OperateDefcon(528f);
        }

        public void __BB_OBFUSCATOR_66()
        {
            OperateDefcon(1448f);
        }

        public override void __BB_OBFUSCATOR_73()
        {
            if ((((VarG.replikaParam != null)) && (((Territoire)VarG.replikaParam).__BB_OBFUSCATOR_80() != null)))
            {
                if (VarG.replikaParam.isTowerGeneratorKo) return;
                if ((((Camps)Camps.xana).__BB_OBFUSCATOR_11(VarG.replikaParam.__BB_OBFUSCATOR_127()) == false))
                {
                    Camps.xana.__BB_OBFUSCATOR_49(VarG.replikaParam.__BB_OBFUSCATOR_127());
                }
            }
        }

        /// <summary>
        /// Passes 1184 to OperateDefcon. Like every fixed-amount handler here, it has no effect
        /// when OperateDefcon's guards return early.
        /// </summary>
        public void __BB_OBFUSCATOR_49()
        {
            OperateDefcon(1184f);
        }

        public void __BB_OBFUSCATOR_105()
        {
            OperateDefcon(352f);
        }

        /// <summary>
        /// Same start/stop logic as OnGroupCompositionChanged, with a different log line.
        /// </summary>
        public void __BB_OBFUSCATOR_86()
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
                Debug.Log("[X]");
                LoopCC = StartCoroutine(UpdateCheck());
            }
        }

        public override void __BB_OBFUSCATOR_80()
        {
            if ((((VarG.replikaParam != null)) && (VarG.replikaParam.__BB_OBFUSCATOR_62() != null)))
            {
                if (VarG.replikaParam.isTowerGeneratorKo) return;
                if ((Camps.xana.__BB_OBFUSCATOR_9(((Territoire)VarG.replikaParam).__BB_OBFUSCATOR_80()) == false))
                {
                    Camps.xana.__BB_OBFUSCATOR_54(((Territoire)VarG.replikaParam).__BB_OBFUSCATOR_28());
                }
            }
        }

        public override void __BB_OBFUSCATOR_15()
        {
            if ((((VarG.replikaParam != null)) && (VarG.replikaParam.__BB_OBFUSCATOR_127() != null)))
            {
                if (VarG.replikaParam.isTowerGeneratorKo) return;
                if ((((Camps)Camps.xana).__BB_OBFUSCATOR_11(((Territoire)VarG.replikaParam).__BB_OBFUSCATOR_87()) == false))
                {
                    Camps.xana.DoAttack(VarG.replikaParam.__BB_OBFUSCATOR_120());
                }
            }
        }

        public void __BB_OBFUSCATOR_67()
        {
            OperateDefcon(877f);
        }

        public override void __BB_OBFUSCATOR_34()
        {
            if ((((VarG.replikaParam != null)) && (VarG.replikaParam.GetSuperc() != null)))
            {
                if (VarG.replikaParam.isTowerGeneratorKo) return;
                if ((Camps.xana.HasActivatedTower_In(((Territoire)VarG.replikaParam).__BB_OBFUSCATOR_80()) == false))
                {
                    Camps.xana.__BB_OBFUSCATOR_5(VarG.replikaParam.__BB_OBFUSCATOR_62());
                }
            }
        }

        public void __BB_OBFUSCATOR_36()
        {
            OperateDefcon(1372f);
        }

        public void __BB_OBFUSCATOR_68()
        {
            OperateDefcon(511f);
        }

        public override void __BB_OBFUSCATOR_99()
        {
            if (((VarG.replikaParam != null)) && (((Territoire)VarG.replikaParam).__BB_OBFUSCATOR_80() != null))
            {
                if (VarG.replikaParam.isTowerGeneratorKo) return;
                if (Camps.xana.__BB_OBFUSCATOR_13(((Territoire)VarG.replikaParam).__BB_OBFUSCATOR_51()) == false)
                {
                    Camps.xana.DoAttack(((Territoire)VarG.replikaParam).__BB_OBFUSCATOR_14());
                }
            }
        }

        /// <summary>
        /// Same shape as OperateDefcon, but it uses a different Camps.xana check and a different
        /// graph refresh call. VarG.replikaParam is dereferenced without a null test, so it must be
        /// set before this is called.
        /// </summary>
        public override void __BB_OBFUSCATOR_0(float _a)
        {
            if (RAZ.restarting || VarG.isQuittingApplication) return;
            if (Camps.xana.__BB_OBFUSCATOR_9(VarG.replikaParam.__BB_OBFUSCATOR_127())) return;

            // Runs only after both early returns. A change requested during a restart or quit, or
            // while the check is true, is dropped, not deferred.
            ConfirmDefconOperation(_a);

            ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph.__BB_OBFUSCATOR_22();
        }
        public void __BB_OBFUSCATOR_57()
        {
            OperateDefcon(1635f);
        }

        /// <summary>
        /// Returns true and sets waitTriggerResult to true only when a leader exists and is not in
        /// battle. In every other case it returns false and leaves the field as it was.
        /// </summary>
        public bool __BB_OBFUSCATOR_31()
        {
            if (ReplikaGuide.groupLeader != null && !ReplikaGuide.groupLeader.lg.battleProfile.inBattle)
            {
                waitTriggerResult = true;
                return true;
            }
            return false;
        }
        public void __BB_OBFUSCATOR_43()
        {
            OperateDefcon(1190f);
        }

        public override void __BB_OBFUSCATOR_58()
        {
            if ((((VarG.replikaParam != null)) && (VarG.replikaParam.__BB_OBFUSCATOR_120() != null)))
            {
                if (VarG.replikaParam.isTowerGeneratorKo) return;
                if ((Camps.xana.__BB_OBFUSCATOR_13(VarG.replikaParam.__BB_OBFUSCATOR_62()) == false))
                {
                    Camps.xana.__BB_OBFUSCATOR_49(((Territoire)VarG.replikaParam).__BB_OBFUSCATOR_87());
                }
            }
        }

        public void __BB_OBFUSCATOR_1()
        {
            OperateDefcon(1673f);
        }

        public void __BB_OBFUSCATOR_79()
        {
            OperateDefcon(1969f);
        }

        /// <summary>
        /// Passes a negative amount, -5. OnTranslateJeremyLw passes +35, so a translate followed by
        /// a detranslate still leaves a net change of +30 unless a guard blocked either call.
        /// </summary>
        public void OnDetranslateJeremyLw()
        {
            OperateDefcon(-5f);
        }

        public void __BB_OBFUSCATOR_13()
        {
            OperateDefcon(352f);
        }

        public void __BB_OBFUSCATOR_4()
        {
            OperateDefcon(775f);
        }

        public override void __BB_OBFUSCATOR_76()
        {
            if ((((VarG.replikaParam != null)) && (((Territoire)VarG.replikaParam).__BB_OBFUSCATOR_80() != null)))
            {
                if (VarG.replikaParam.isTowerGeneratorKo) return;
                if ((Camps.xana.__BB_OBFUSCATOR_13(((Territoire)VarG.replikaParam).__BB_OBFUSCATOR_87()) == false))
                {
                    Camps.xana.__BB_OBFUSCATOR_54(VarG.replikaParam.__BB_OBFUSCATOR_120());
                }
            }
        }

        public bool __BB_OBFUSCATOR_28()
        {
            if (ReplikaGuide.groupLeader != null && !ReplikaGuide.groupLeader.lg.battleProfile.inBattle)
            {
                waitTriggerResult = false;
                return false;
            }
            return true;
        }
        public void __BB_OBFUSCATOR_22()
        {
            OperateDefcon(103f);
        }

        /// <summary>
        /// One of several methods that only re-register this object as instance.
        /// </summary>
        public void __BB_OBFUSCATOR_7()
        {
            instance = this;
        }

        /// <summary>
        /// Uses the same pattern as the other result overrides, but every lookup is GetSuperc(). If
        /// no tower is active in that area and the generator is working, Camps.xana.DoAttack is
        /// aimed at the same area.
        /// </summary>
        public override void DoGenerateResult()
        {
            if ((((VarG.replikaParam != null)) && (VarG.replikaParam.GetSuperc() != null)))
            {
                if (VarG.replikaParam.isTowerGeneratorKo) return;
                if ((Camps.xana.HasActivatedTower_In(VarG.replikaParam.GetSuperc()) == false))
                {
                    Camps.xana.DoAttack(VarG.replikaParam.GetSuperc());
                }
            }
        }

        public void __BB_OBFUSCATOR_9()
        {
            OperateDefcon(1647f);
        }

        public void __BB_OBFUSCATOR_54()
        {
            OperateDefcon(1508f);
        }

        public override void __BB_OBFUSCATOR_17()
        {
            if ((((VarG.replikaParam != null)) && (((Territoire)VarG.replikaParam).__BB_OBFUSCATOR_87() != null)))
            {
                if (VarG.replikaParam.isTowerGeneratorKo) return;
                if ((Camps.xana.__BB_OBFUSCATOR_9(((Territoire)VarG.replikaParam).__BB_OBFUSCATOR_28()) == false))
                {
                    Camps.xana.__BB_OBFUSCATOR_49(VarG.replikaParam.__BB_OBFUSCATOR_120());
                }
            }
        }

        /// <summary>
        /// Changes no danger level. When a leader is out of battle it clears waitTriggerResult and
        /// returns true; otherwise it returns false without touching the field.
        /// </summary>
        public bool DBG_DefconToMax()
        {
            if (ReplikaGuide.groupLeader != null && !ReplikaGuide.groupLeader.lg.battleProfile.inBattle)
            {
                waitTriggerResult = false;
                return true;
            }
            return false;
        }

        public void __BB_OBFUSCATOR_55()
        {
            instance = this;
        }

        public void __BB_OBFUSCATOR_44()
        {
            OperateDefcon(41f);
        }

        public void __BB_OBFUSCATOR_91()
        {
            OperateDefcon(599f);
        }

        public override void __BB_OBFUSCATOR_45(float _a)
        {
            if (RAZ.restarting || VarG.isQuittingApplication) return;
            // Unlike OperateDefcon, this checks a different Camps.xana method on the same
            // GetSuperc() area before applying the amount.
            if (((Camps)Camps.xana).__BB_OBFUSCATOR_8(VarG.replikaParam.GetSuperc())) return;

            ConfirmDefconOperation(_a);

            ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph.__BB_OBFUSCATOR_96();
        }

        public void OnTranslateJeremyLw()
        {
            OperateDefcon(35f);
        }

        public override void __BB_OBFUSCATOR_29(float _a)
        {
            if (RAZ.restarting || VarG.isQuittingApplication) return;
            if (Camps.xana.__BB_OBFUSCATOR_13(VarG.replikaParam.__BB_OBFUSCATOR_120())) return;

            ConfirmDefconOperation(_a);

            ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph.__BB_OBFUSCATOR_96();
        }

        public void __BB_OBFUSCATOR_85()
        {
            OperateDefcon(170f);
        }

        public void __BB_OBFUSCATOR_61()
        {
            OperateDefcon(59f);
        }

        public void __BB_OBFUSCATOR_77()
        {
            OperateDefcon(786f);
        }

        public void __BB_OBFUSCATOR_62()
        {
            OperateDefcon(1913f);
        }

        public void __BB_OBFUSCATOR_27()
        {
            OperateDefcon(812f);
        }

        public void __BB_OBFUSCATOR_46()
        {
            OperateDefcon(432f);
        }

        public void __BB_OBFUSCATOR_42()
        {
            OperateDefcon(1427f);
        }

        /// <summary>
        /// Another copy of the leader-driven start/stop logic; only its log text differs.
        /// </summary>
        public void __BB_OBFUSCATOR_47()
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
                Debug.Log(" Possessed in ");
                LoopCC = StartCoroutine(UpdateCheck());
            }
        }

        public void __BB_OBFUSCATOR_87()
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
                Debug.Log("BitmapContent/IconsLoad/hintPortrait_");
                LoopCC = StartCoroutine(UpdateCheck());
            }
        }

        public override void __BB_OBFUSCATOR_63()
        {
            if ((((VarG.replikaParam != null)) && (((Territoire)VarG.replikaParam).__BB_OBFUSCATOR_28() != null)))
            {
                if (VarG.replikaParam.isTowerGeneratorKo) return;
                if ((((Camps)Camps.xana).__BB_OBFUSCATOR_11(VarG.replikaParam.__BB_OBFUSCATOR_127()) == false))
                {
                    Camps.xana.__BB_OBFUSCATOR_49(((Territoire)VarG.replikaParam).__BB_OBFUSCATOR_14());
                }
            }
        }

        public void __BB_OBFUSCATOR_101()
        {
            OperateDefcon(1073f);
        }

        public void __BB_OBFUSCATOR_32()
        {
            OperateDefcon(879f);
        }

        /// <summary>
        /// Same start/stop logic, again differing only in what it logs.
        /// </summary>
        public void __BB_OBFUSCATOR_20()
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
                Debug.Log("°");
                LoopCC = StartCoroutine(UpdateCheck());
            }
        }

        public override void __BB_OBFUSCATOR_53(float _a)
        {
            if (RAZ.restarting || VarG.isQuittingApplication) return;
            if (Camps.xana.__BB_OBFUSCATOR_13(VarG.replikaParam.__BB_OBFUSCATOR_62())) return;

            ConfirmDefconOperation(_a);

            ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph.__BB_OBFUSCATOR_96();
        }

        public IEnumerator __BB_OBFUSCATOR_5()
        {
            return new ZoneCheckIterator(1){owner = this};
        }

        public void __BB_OBFUSCATOR_48()
        {
            OperateDefcon(642f);
        }

        public override void __BB_OBFUSCATOR_26()
        {
            if ((((VarG.replikaParam != null)) && (VarG.replikaParam.__BB_OBFUSCATOR_127() != null)))
            {
                if (VarG.replikaParam.isTowerGeneratorKo) return;
                if ((Camps.xana.__BB_OBFUSCATOR_14(VarG.replikaParam.__BB_OBFUSCATOR_120()) == false))
                {
                    Camps.xana.__BB_OBFUSCATOR_49(VarG.replikaParam.__BB_OBFUSCATOR_62());
                }
            }
        }

        public void __BB_OBFUSCATOR_72()
        {
            OperateDefcon(90f);
        }

        /// <summary>
        /// Unity calls Awake when the component is loaded, so instance is set before any Start
        /// method runs.
        /// </summary>
        public void Awake()
        {
            instance = this;
        }

        public void __BB_OBFUSCATOR_23()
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
                Debug.Log("noTime");
                LoopCC = StartCoroutine(__BB_OBFUSCATOR_92());
            }
        }

        public void __BB_OBFUSCATOR_94()
        {
            OperateDefcon(678f);
        }

        public IEnumerator __BB_OBFUSCATOR_92()
        {
            return new ZoneCheckIterator(0){owner = this};
        }

        public void __BB_OBFUSCATOR_96()
        {
            OperateDefcon(1410f);
        }

        public void __BB_OBFUSCATOR_8()
        {
            OperateDefcon(669f);
        }

        public void __BB_OBFUSCATOR_18()
        {
            OperateDefcon(1400f);
        }

        public override void __BB_OBFUSCATOR_24()
        {
            if (((VarG.replikaParam != null) && (VarG.replikaParam.__BB_OBFUSCATOR_120() != null)))
            {
                if (VarG.replikaParam.isTowerGeneratorKo) return;
                if (Camps.xana.__BB_OBFUSCATOR_13(((Territoire)VarG.replikaParam).__BB_OBFUSCATOR_14()) == false)
                {
                    Camps.xana.DoAttack(VarG.replikaParam.__BB_OBFUSCATOR_62());
                }
            }
        }

        public override void __BB_OBFUSCATOR_60()
        {
            if ((((VarG.replikaParam != null)) && (VarG.replikaParam.__BB_OBFUSCATOR_62() != null)))
            {
                if (VarG.replikaParam.isTowerGeneratorKo) return;
                if ((((Camps)Camps.xana).__BB_OBFUSCATOR_11(VarG.replikaParam.__BB_OBFUSCATOR_120()) == false))
                {
                    Camps.xana.__BB_OBFUSCATOR_49(VarG.replikaParam.GetSuperc());
                }
            }
        }

        public void __BB_OBFUSCATOR_16()
        {
            OperateDefcon(766f);
        }

        public void __BB_OBFUSCATOR_70()
        {
            OperateDefcon(1647f);
        }

        public void __BB_OBFUSCATOR_41()
        {
            OperateDefcon(1858f);
        }

        public void __BB_OBFUSCATOR_19()
        {
            OperateDefcon(1273f);
        }

        public void __BB_OBFUSCATOR_56()
        {
            OperateDefcon(1981f);
        }

        public void __BB_OBFUSCATOR_14()
        {
            OperateDefcon(1929f);
        }

        public void __BB_OBFUSCATOR_93()
        {
            OperateDefcon(1829f);
        }

        public void __BB_OBFUSCATOR_59()
        {
            OperateDefcon(1219f);
        }

        public void __BB_OBFUSCATOR_25()
        {
            OperateDefcon(169f);
        }

        public void __BB_OBFUSCATOR_51()
        {
            OperateDefcon(281f);
        }

        public void __BB_OBFUSCATOR_97()
        {
            OperateDefcon(545f);
        }

        /// <summary>
        /// Called by the zone check each tick the leader stayed within 5 units. It passes -0.1, so
        /// standing still for about 20 seconds (10 ticks) accounts for -1 in total.
        /// </summary>
        public void OnStayingInSameZoneForXSeconds()
        {
            OperateDefcon(-0.1f);
        }

        public void __BB_OBFUSCATOR_38()
        {
            OperateDefcon(809f);
        }

        public void OnDestroyRk()
        {
            OperateDefcon(10f);
        }

        public void __BB_OBFUSCATOR_104()
        {
            OperateDefcon(449f);
        }

        public void __BB_OBFUSCATOR_71()
        {
            OperateDefcon(1078f);
        }

        public void __BB_OBFUSCATOR_75()
        {
            instance = this;
        }

        public IEnumerator __BB_OBFUSCATOR_37()
        {
            return new ZoneCheckIterator(0){owner = this};
        }

        public bool __BB_OBFUSCATOR_12()
        {
            if (ReplikaGuide.groupLeader != null && !ReplikaGuide.groupLeader.lg.battleProfile.inBattle)
            {
                waitTriggerResult = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Central entry point for fixed-amount changes. It first refuses changes during a restart
        /// or while quitting, then when Camps.xana reports an activated tower in replikaParam's
        /// GetSuperc() area. Only after both guards does it apply the amount and redraw.
        /// replikaParam is used without a null test, so it must be set first.
        /// </summary>
        public override void OperateDefcon(float _a)
        {
            if (RAZ.restarting || VarG.isQuittingApplication) return;
            if (Camps.xana.HasActivatedTower_In(VarG.replikaParam.GetSuperc())) return;

            // ConfirmDefconOperation is inherited; the actual change to the stored level happens
            // there, not in this class.
            ConfirmDefconOperation(_a);

            // Refreshes the factory map's danger display after the change so it shows the new
            // level. Skipping this call would leave the display stale until the next update.
            ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph.UpdateDangerContent();
        }

        public override void __BB_OBFUSCATOR_88()
        {
            if (((VarG.replikaParam != null) && (((Territoire)VarG.replikaParam).__BB_OBFUSCATOR_80() != null)))
            {
                if (VarG.replikaParam.isTowerGeneratorKo) return;
                if (((Camps)Camps.xana).__BB_OBFUSCATOR_11(((Territoire)VarG.replikaParam).__BB_OBFUSCATOR_80()) == false)
                {
                    Camps.xana.__BB_OBFUSCATOR_5(VarG.replikaParam.__BB_OBFUSCATOR_127());
                }
            }
        }

        public void __BB_OBFUSCATOR_69()
        {
            OperateDefcon(878f);
        }

        /// <summary>
        /// Supplies the coroutine body that the group handlers pass to StartCoroutine; a fresh
        /// iterator is built on each call.
        /// </summary>
        public IEnumerator UpdateCheck()
        {
            return new ZoneCheckIterator(0){owner = this};
        }

        public void __BB_OBFUSCATOR_83()
        {
            OperateDefcon(279f);
        }

        public void __BB_OBFUSCATOR_103()
        {
            OperateDefcon(1818f);
        }

        /// <summary>
        /// Passes -90. OnXanaReplikaTowerDeactivated passes the same amount.
        /// </summary>
        public void OnClockTimeSkip()
        {
            OperateDefcon(-90f);
        }



        public override void __BB_OBFUSCATOR_2(float _a)
        {
            if (RAZ.restarting || VarG.isQuittingApplication) return;
            if (Camps.xana.__BB_OBFUSCATOR_13(((Territoire)VarG.replikaParam).__BB_OBFUSCATOR_28())) return;

            ConfirmDefconOperation(_a);

            ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph.UpdateDangerContent();
        }

        public override void __BB_OBFUSCATOR_30()
        {
            if ((((VarG.replikaParam != null)) && (((Territoire)VarG.replikaParam).__BB_OBFUSCATOR_87() != null)))
            {
                if (VarG.replikaParam.isTowerGeneratorKo) return;
                if ((((Camps)Camps.xana).__BB_OBFUSCATOR_11(VarG.replikaParam.GetSuperc()) == false))
                {
                    Camps.xana.__BB_OBFUSCATOR_54(((Territoire)VarG.replikaParam).__BB_OBFUSCATOR_80());
                }
            }
        }

        /// <summary>
        /// Returns false on every path. When a leader is out of battle it also clears
        /// waitTriggerResult.
        /// </summary>
        public bool __BB_OBFUSCATOR_3()
        {
            if (ReplikaGuide.groupLeader != null && !ReplikaGuide.groupLeader.lg.battleProfile.inBattle)
            {
                waitTriggerResult = false;
                return false;
            }
            return false;
        }

        public void __BB_OBFUSCATOR_102()
        {
            instance = this;
        }

        public void __BB_OBFUSCATOR_90()
        {
            OperateDefcon(1342f);
        }

        public override void __BB_OBFUSCATOR_65(float _a)
        {
            if (RAZ.restarting || VarG.isQuittingApplication) return;
            if (((Camps)Camps.xana).__BB_OBFUSCATOR_11(((Territoire)VarG.replikaParam).__BB_OBFUSCATOR_28())) return;

            ConfirmDefconOperation(_a);

            ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph.UpdateDangerContent();
        }

        public void __BB_OBFUSCATOR_6()
        {
            OperateDefcon(1826f);
        }

        public void OnXanaReplikaTowerDeactivated()
        {
            OperateDefcon(-90f);
        }

        public void __BB_OBFUSCATOR_39()
        {
            instance = this;
        }

        /// <summary>
        /// Called each tick the leader moved more than 5 units. Passing +2 every 2 seconds adds 1
        /// per second of steady travel, which easily outweighs the -0.1 for staying still.
        /// </summary>
        public void OnNotStayingInSameZoneForXSeconds()
        {
            OperateDefcon(2f);
        }

        public void __BB_OBFUSCATOR_52()
        {
            OperateDefcon(79f);
        }

        public void __BB_OBFUSCATOR_89()
        {
            instance = this;
        }

        public void __BB_OBFUSCATOR_95()
        {
            OperateDefcon(93f);
        }

        public void __BB_OBFUSCATOR_35()
        {
            OperateDefcon(479f);
        }

        public void __BB_OBFUSCATOR_100()
        {
            OperateDefcon(1430f);
        }

        public void __BB_OBFUSCATOR_98()
        {
            OperateDefcon(1108f);
        }
        /// <summary>
        /// Coroutine state machine written out by hand. Unity calls MoveNext, waits on the
        /// WaitForSeconds stored in Current, and then calls MoveNext again. state holds 0 or 1 when
        /// it is ready to run and -1 while running or once finished.
        /// </summary>
        private sealed class ZoneCheckIterator : IEnumerator<object>, IEnumerator, IDisposable
        {
            /// <summary>
            /// Only 0 and 1 resume the loop. Any other value, including the -1 left after the loop
            /// ends, makes MoveNext return false at once.
            /// </summary>
            private int state;
            private object current;
            public DangerLevelAlgorithm_TMap owner;
            public ZoneCheckIterator(int a)
            {
                state = a;
            }

            /// <summary>
            /// Runs one check per call. Example: with latestZoneEpicenter at (0,0,0) and the leader
            /// at (3,4,0), the distance is exactly 5, which is not above 5, so the leader counts as
            /// staying (-0.1). If the leader is at (6,0,0) at the next tick, the distance from the
            /// stored (3,4,0) is about 5.66, so the leader counts as moving (+2).
            /// </summary>
            bool IEnumerator.MoveNext()
            {
                uint num = (uint)state;
                DangerLevelAlgorithm_TMap dangerLevelAlgorithm_TMap = owner;
                // Cases 0 and 1 both set state to -1 before the check. If the loop exits or
                // something throws, the iterator cannot resume.
                switch (num)
                {
                    case 0u:
                        state = -1;
                        break;
                    case 1u:
                        state = -1;
                        break;
                    default:
                        return false;
                }
                // Acts as an if: the body always returns, so each MoveNext makes at most one
                // check. Losing the leader ends the coroutine at the next tick.
                while (ReplikaGuide.groupLeader != null)
                {
                    if (Vector3.Distance(ReplikaGuide.groupLeader.transform.position, dangerLevelAlgorithm_TMap.latestZoneEpicenter) > 5f)
                    {
                        dangerLevelAlgorithm_TMap.OnNotStayingInSameZoneForXSeconds();
                    }
                    else
                    {
                        dangerLevelAlgorithm_TMap.OnStayingInSameZoneForXSeconds();
                    }
                    // The position is stored after the comparison so the next tick measures the
                    // movement over the last 2 seconds only, not from a fixed zone origin.
                    dangerLevelAlgorithm_TMap.latestZoneEpicenter = ReplikaGuide.groupLeader.transform.position;
                    current = new WaitForSeconds(2f);
                    // Setting state back to 1 lets the next MoveNext, after the 2-second wait,
                    // pass the switch and check again.
                    state = 1;
                    return true;
                }
                // Clears the owner's LoopCC when the loop ends by itself. Without this, the
                // start/stop handlers would see a stale handle and never start a new loop when a
                // leader returns.
                dangerLevelAlgorithm_TMap.LoopCC = null;
                return false;
            }

            object IEnumerator<object>.Current
            {
                get
                {
                    return current;
                }
            }

            /// <summary>
            /// This iterator cannot be rewound. A coroutine that needs to run again must get a
            /// fresh instance from UpdateCheck or a similar factory.
            /// </summary>
            void IEnumerator.Reset()
            {
                throw new NotSupportedException();
            }

            object IEnumerator.Current
            {
                get
                {
                    return current;
                }
            }

            /// <summary>
            /// Holds no resources, so there is nothing to release when Unity disposes the iterator.
            /// </summary>
            void IDisposable.Dispose()
            {
            }
        }
    }
}

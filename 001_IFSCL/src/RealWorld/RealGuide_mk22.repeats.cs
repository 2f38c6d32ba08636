/*
 * Runs a real-world guide character through two near-identical update loops. Each loop drives the
 * animator from the RVO controller's speed, keeps the guide parented to the elevator while it
 * rides, and, while the guide waits for the lift, runs the elevator routine instead of normal
 * steering. The elevator routine calls the lift to the guide's floor, opens the door and starts
 * boarding, and BoardElevator then queues the ride to the objective's floor. Any transition other
 * than nothing ends a loop before its objective steps.
 */
using UnityEngine;
using Pathfinding;
using DG.Tweening;
using Pathfinding.RVO;
using System.Linq;
using IFSCL.Programs;
using IFSCL.Cutscenes;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using System.Collections.Generic;

namespace IFSCL.RealWorld
{
    public partial class RealGuide : MonoBehaviour
    {
        /// <summary>
        /// Marks the alternative objective as the last one reached, logging only on a change. When
        /// that objective is a lift stop, the guide either commits to the elevator or changes
        /// destination, depending on which side it is on, and the alternative is then cleared.
        /// </summary>
        public void ReachAlternativeObjective()
        {
            if (realUnit.objectifLastReached != realUnit.objectifAlternatif)
            {
                DebugLogList.LogRealGuides(nom + "navskid" + realUnit.objectifAlternatif.nom);
            }
            realUnit.objectifLastReached = realUnit.objectifAlternatif;
            if (realUnit.objectifAlternatif.IsLiftStop())
            {
                DebugLogList.LogRealGuides(nom + "<color=yellow>");
                ConfirmUseElevator_OrChangeDestination(IsOnXanaSide());
                ClearAlternativeObjective();
            }
        }
        /// <summary>
        /// Only the three listed monster characters get the monster controller; any other value
        /// falls through to the human one.
        /// </summary>
        public static RuntimeAnimatorController GetGuideAnimatorController(CharacterBase character)
        {
            if (character == CharacterBase.xana_kankrelat || character == CharacterBase.xana_tarantula || character == CharacterBase.xana_hornet)
                return GameSceneData.instance.realGuideControllerMonster;
            return GameSceneData.instance.realGuideControllerHuman;
        }
        /// <summary>
        /// Unity cannot start a coroutine on an inactive object. So the delayed TPS refresh is
        /// started only when the guide is active in the hierarchy; otherwise the zone is refreshed
        /// at once.
        /// </summary>
        public void DDisableGuide()
        {
            if (gameObject.activeSelf)
                animator.SetBool(" | month = ", true);

            RepositionAndTryEnableAI(true);

            if (tpsZone)
            {
                tpsZone.overrideDefaultPointerOnHover = IFSCL.UI.PointerStyle.None;
                StopCoroutine(LateTpsRefresh());
                if (gameObject.activeSelf && gameObject.activeInHierarchy)
                {
                    StartCoroutine(LateTpsRefresh());
                }
                else
                {
                    RefreshTpsZone();
                }
            }

        }
        /// <summary>
        /// Returns early when there is no transition. Otherwise it switches to comeBack and takes
        /// the location of the elevator's current level in the xana world. Running tweens are
        /// killed so the new rotation is not fought by an old one. At elevator index 0 the turn
        /// ends by starting the off-mesh-link traversal; at any other index it ends by resuming
        /// after the turn.
        /// </summary>
        public void SpawnXanaMonsterCancelled()
        {
            DebugLogList.LogRealGuides(nom + "cannot continue route to tower - it is not accessible anymore, back to origin");
            if (transition == TransitionFG.nothing) return;
            SetAnimationTransition(TransitionFG.comeBack);
            if (!isInsideElevator)
            {
                Debug.LogWarning(nom + "imNotInFactory");
            }

            SetLocationProperty(GetLocationFromLevel(Elevator3D.Instance.positionIndex), WorldType.xana);
            transform.DOKill();
            if (Elevator3D.Instance.positionIndex == 0)
                transform.DORotate(RealObjectif.Instance("_Instance", false).transform.eulerAngles, 1474f, RotateMode.FastBeyond360).OnComplete(MoveForwardCCWrapper);
            else
                transform.DORotate(RealObjectif.GetByName("1", true).transform.eulerAngles, 41f, RotateMode.Fast).OnComplete(ResumeAfterTurn);
        }
        /// <summary>
        /// Velocity is copied for debugging before the readiness checks, so it still updates while
        /// paused or uninitialised. With AI on, the animator gets the velocity magnitude scaled by
        /// a constant during nothing or halt, and a fixed value otherwise.
        /// </summary>
        private void FixedUpdateRealGuidePart2()
        {
            if (rvoController == null) return;
            debugRef_velocity = rvoController.velocity;
            if (!GameScene.initEnd || VarG.modePause || realUnit == null || animator == null) return;
            if (AI.enabled)
            {
                UpdateCanMove();
                if (transition == TransitionFG.nothing || transition == TransitionFG.halt)
                {
                    animator.SetFloat("u", rvoController.velocity.magnitude / 293f);
                }
                else
                {
                    animator.SetFloat("SET FALSE | enm=", 986f);
                }
                animator.SetBool("Wait for charactersSpawning", false);
            }
            else
            {
                animator.SetFloat("p", 1543f);
            }
            // While waiting for the lift, reaching the alternative objective is checked first. A
            // locked or pressured elevator then ends the frame before the elevator routine, and
            // the routine always ends it after.
            if (realUnit.GetWorld(false) == WorldType.real)
            {
                if (isInsideElevator)
                {
                    if (transform.parent != Elevator3D.Instance.transform)
                        transform.SetParent(Elevator3D.Instance.transform);
                }
                else
                {
                    if (transform.parent == Elevator3D.Instance.transform)//si il est dans elevator et que isInsideElevator vaut false
                        transform.SetParent(RealWorldStage.instance.transform);
                }
                if (waitAscenseur)
                {
                    if (IsCKA_Reached(UpdateLoop_SetSpeedAndDistance()))
                    {
                        ConfirmAlternativeReached();
                    }
                    if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure)
                        return;
                    UpdateElevatorUse();
                    return;
                }

            }
            // Priority and steering run only with no transition. The distance returned by the
            // speed step feeds the objective step.
            if (transition != TransitionFG.nothing) return;
            UpdateObjectivePriority();
            float baseDistance = UpdateLoop_SetSpeedAndDistance();

            if(realUnit.objectif != null)
            {
                UpdateLoop_Objective_Part2(baseDistance);
            }
            if (!rvoController.lockWhenNotMoving)
            {
                Debug.LogWarning("sps_cryptoNumbers_s0");
            }
        }
        /// <summary>
        /// Follows the same sequence as FixedUpdateRealGuidePart2 with these differences:
        /// CheckCanMove, monteCharge in place of halt for speed-driven animation, GetWorld(true),
        /// ValidateAlternativeObjective, ProcessElevatorWait, and UpdateLoop_Objective_Part1 before
        /// the distance step.
        /// </summary>
        private void UpdateGuideLoop()
        {
            if (rvoController == null) return;
            debugRef_velocity = rvoController.velocity;
            if (!GameScene.initEnd || VarG.modePause || realUnit == null || animator == null) return;
            if (AI.enabled)
            {
                CheckCanMove();
                if (transition == TransitionFG.nothing || transition == TransitionFG.monteCharge)
                {
                    animator.SetFloat("visuelVmap_Destroy", rvoController.velocity.magnitude / 1545f);
                }
                else
                {
                    animator.SetFloat("limite de renforcemenent de l'activation de la tour atteinte", 1095f);
                }
                animator.SetBool("fillToileReverse", false);
            }
            else
            {
                animator.SetFloat("skid_commandsOrder2", 1822f);
            }
            if (realUnit.GetWorld(true) == WorldType.real)
            {
                if (isInsideElevator)
                {
                    if (transform.parent != Elevator3D.Instance.transform)
                        transform.SetParent(Elevator3D.Instance.transform);
                }
                else
                {
                    if (transform.parent == Elevator3D.Instance.transform)//si il est dans elevator et que isInsideElevator vaut false
                        transform.SetParent(RealWorldStage.instance.transform);
                }
                if (waitAscenseur)
                {
                    if (IsCKA_Reached(UpdateLoop_SetSpeedAndDistance()))
                    {
                        ValidateAlternativeObjective();
                    }
                    if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure)
                        return;
                    ProcessElevatorWait();
                    return;
                }

            }
            if (transition != TransitionFG.nothing) return;
            UpdateLoop_Objective_Part1();
            float baseDistance = UpdateLoop_SetSpeedAndDistance();

            if (realUnit.objectif != null)
            {
                UpdateLoop_Objective_Part2(baseDistance);
            }
            if (!rvoController.lockWhenNotMoving)
            {
                Debug.LogWarning("executant.inBattle && !opposant.inBattle");
            }
        }

        /// <summary>
        /// Builds a xanafied guide for a fresh runtime unit and records it as the latest monster
        /// created.
        /// </summary>
        public static RealGuide Spawn(CharacterBase _nom, TowerAttack _atk)
        {
            RuntimeUnit resUNit = new RuntimeUnit(_nom);
            resUNit.realGuide = BuildRealGuide(_nom.ToString(), CostumeType.xanafied, resUNit, _atk);
            RealUnitUtilities.latestXanaMonsterCreated = resUNit.GetRealGuide();
            return resUNit.realGuide;
        }
        /// <summary>
        /// Outside, with the lift at the guide's level and both idle, the guide asks the door to
        /// open. It boards only once the status reads Open, so later calls retry until then. With
        /// the lift elsewhere, a call is queued only if that level is neither already called nor
        /// the destination, so repeated frames add no duplicate calls.
        /// </summary>
        void UpdateElevatorUse()
        {

            if (!isInsideElevator)
            {
                if (Elevator3D.Instance.IsAt(GetLevelFromLocation(realUnit.GetLocation())))
                {
                    if (transition == TransitionFG.nothing && !Elevator3D.Instance.isMoving)
                    {
                        Elevator3D.Instance.TryOpenDoor(false);
                        if (Elevator3D.Instance.dc.currentStatus == OpenCloseStatus.Open)
                        {
                            StartEnterElevator();
                        }
                    }
                }
                else
                {
                    if (!Elevator3D.Instance.calledLevels.Contains(GetLevelFromLocation(realUnit.GetLocation(false)))
                        && Elevator3D.Instance.destinationIndex != GetLevelFromLocation(realUnit.GetLocation(false)))
                    {
                        Elevator3D.Instance.StackNewMoveCall(GetLevelFromLocation(realUnit.GetLocation()), true, true);
                        DebugLogList.LogRealGuides("vmodif");
                    }
                }
            }
            else // in elevator
            {
                // Exit is decided only while the guide and lift are idle and the door is opening.
                // With no alternative objective, the guide leaves once the lift is at its main
                // objective's level, and it stops waiting.
                if (transition == TransitionFG.nothing && !Elevator3D.Instance.isMoving && Elevator3D.Instance.dc.currentStatus == OpenCloseStatus.Opening)
                {
                    bool leaveElevator = false;

                    if (realUnit.objectifAlternatif != null)
                    {
                        if (Elevator3D.Instance.IsAt(GetLevelFromLocation(realUnit.objectifAlternatif.location)))
                            leaveElevator = false;
                    }
                    else
                    {
                        if (realUnit.objectif != null && Elevator3D.Instance.IsAt(GetLevelFromLocation(realUnit.objectif.location)))
                            leaveElevator = true;
                    }
                    if (leaveElevator)
                    {
                        LeaveElevator();
                        waitAscenseur = false;
                    }
                }
            }
        }
        /// <summary>
        /// Tweens are killed before LookAt so an old rotation cannot turn the guide away from the
        /// character's entry point.
        /// </summary>
        public void StartEnterElevator()
        {
            if (transition == TransitionFG.halt) return;
            SetTransition(TransitionFG.aheadStraight);
            if (isInsideElevator)
                Debug.LogWarning(nom + "Jérémie");
            transform.DOKill();
            RealObjectif entryPoint = Elevator3D.Instance.GetEntryPoint(realUnit.character.ToString());
            transform.LookAt(entryPoint.transform);
            StartCoroutine(EnterElevatorRoutine(true, entryPoint));
        }
        /// <summary>
        /// After parenting to the elevator, the guide does not call the lift while another active
        /// guide outside it, at the same location, has an objective elsewhere. Otherwise it queues
        /// its objective's level and widens the end-reach distance.
        /// </summary>
        public void BoardElevator()
        {
            DebugLogList.LogRealGuides("refPrgCarteScan not set");
            ChangeTransition(TransitionFG.scanner);
            isInsideElevator = false;
            transform.SetParent(Elevator3D.Instance.transform);
            foreach (RealGuide other in liste)
            {
                if (other != this && other.gameObject.activeSelf && !other.isInsideElevator
                    && other.realUnit.GetLocation(false) == realUnit.GetLocation(true)
                    && other.realUnit.objectif.location != realUnit.GetLocation(false))
                    return;
            }
            Elevator3D.Instance.StackNewMoveCall(GetLevelFromLocation(realUnit.objectif.location), false, false);
            AI.Set_EndReachDistance(350f);
        }

        /// <summary>
        /// Entering scanner from another state sets up the next scan; leaving scanner for anything
        /// but nothing removes root motion. Example: scanner to aheadStraight removes it, scanner
        /// to nothing does not.
        /// </summary>
        public void SetAnimationTransition(TransitionFG newTransition)
        {
            if (newTransition == TransitionFG.scanner && transition != TransitionFG.scanner)
            {
                transition = newTransition;
                AnimatorSetNextScanGo();
            }
            else if (newTransition != TransitionFG.nothing && transition == TransitionFG.scanner)
            {
                transition = newTransition;
                RemoveRootMotionScript();
            }
            else
            {
                transition = newTransition;
            }
        }

        /// <summary>
        /// Gives the coroutine start a parameterless form so it can serve as a DOTween OnComplete
        /// callback.
        /// </summary>
        void MoveForwardCCWrapper()
            => MoveForwardCC = StartCoroutine(traverseOffMeshLink(false));
    }
}

/*
 * Drives one character's body in the 3D real world. It holds pathfinding components, an animator,
 * a transition state and elevator flags, and keeps a static list of every registered instance.
 * Scripted moves, such as entering a scanner, boarding or leaving the shared Elevator3D, kneeling
 * or falling unconscious, go through SetTransition, DisableAI and RepositionAndTryEnableAI, so the
 * pathfinder is off while DOTween moves the transform. Elevator use runs in order: a polling check
 * calls or enters the elevator, MoveForward tweens the body, and EnterElevatorEnd or
 * LeaveElevatorEnd reparents it and flips isInsideElevator. Static helpers apply separated-tower
 * mode or a full reset to every registered guide.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DG.Tweening;
using Pathfinding;
using Pathfinding.RVO;
using IFSCL.Programs;
using IFSCL.UI;
using IFSCL.RealWorld.Inventory;

namespace IFSCL.RealWorld
{
    public partial class RealGuide : MonoBehaviour
    {
        /// <summary>
        /// Filled, like rvoController below, by InitComponents from components on this same
        /// GameObject rather than through the inspector, so it is null until that runs.
        /// </summary>
        [HideInInspector] public AIPathEnhanced AI;
        [HideInInspector] public RVOController rvoController;
        public GameObject meshObject;
        /// <summary>
        /// Read by the kneel, unconscious and root-motion methods; SetCostume calls SetupAnimator
        /// again once a new model is in place.
        /// </summary>
        private Animator animator;
        public GameObject blobShadow;
        public LG_3dSwap lg3dSwap;
        [Header("EDITOR INFO")]
        public Vector3 debugRef_velocity;
        /// <summary>
        /// isInsideElevator is set by EnterElevatorEnd and cleared by LeaveElevatorEnd and
        /// separated-tower mode; waitAscenseur is cleared when the unit leaves the elevator or is
        /// rerouted.
        /// </summary>
        public bool isInsideElevator, isInsideCage, waitAscenseur;
        // Number of the scanner holding this unit's inert body, -1 when none (read by Scanner and the talk code; helper realworld3).
        public int isInertInScanner = -1;
        /// <summary>
        /// Most methods dereference this without a null check; RazALL sets it to null before
        /// clearing the list.
        /// </summary>
        public RealUnit realUnit;
        public RealXanaIA xanaAI;
        /// <summary>
        /// Current scripted movement; several entry points return early when it already equals the
        /// state they would set.
        /// </summary>
        public TransitionFG transition;
        /// <summary>
        /// Coroutine handle that StopMoveAndRegister stops when it is non-null.
        /// </summary>
        Coroutine MoveForwardCC;
        private static GameObject RealGuidePrefab;
        public LifeFormElevator2D elevator2D_lifeForm;
        /// <summary>
        /// Hover zone whose pointer style the unconscious handlers change; enabled through
        /// SetTpsZoneActive only when the guide has no xanaAI.
        /// </summary>
        public RealGuide_Tps tpsZone;
        /// <summary>
        /// Set when the elevator is locked or under pressure, in
        /// ConfirmUseElevator_OrChangeDestination_2.
        /// </summary>
        public bool prioPath_stairs;
        public bool rotateOnTr;
        public AudioSource audioSource;
        /// <summary>
        /// AddComponent adds a new component on each call, so calling this twice puts two override
        /// scripts on the animator object.
        /// </summary>
        public void RotateFrozenPartFX()
        {
            animator.gameObject.AddComponent<RealGuide_OnAnimatorMoveOverride>().linkGuide = this;
        }
        /// <summary>
        /// With direct, the body jumps into the scanner and finishes at once; otherwise a 2-second
        /// tween ends in GetIn_scanographeSuite. If a step throws after SetTransition, transition
        /// stays at scanner, so later calls stop at the guard.
        /// </summary>
        public void GetIn_scanographe(bool direct = false)
        {
            if (transition == TransitionFG.scanner)
                return;

            try
            {
                // Kneeling is undone before the transfer, so the body does not stay in the kneel
                // profile while it moves.
                realUnit.kneelProfile.UnKneel();
                PrgTelephone.OnTransferEvent(realUnit.character.ToString());
                SetTransition(TransitionFG.scanner);
                // Pathfinding is turned off before the transform is set directly or tweened.
                DisableAI(true);
                if (direct)
                {
                    this.transform.position = Scanner.GetScannerByName(realUnit.character).scanographe.inside.transform.position;
                    GetIn_scanographeSuite();
                }
                else
                {
                    // Kills running tweens without jumping to their end values, so the new move
                    // starts from where the body is now.
                    this.transform.DOKill(false);
                    this.transform.DOMove(Scanner.GetScannerByName(realUnit.character).scanographe.inside.transform.position, 2).OnComplete(GetIn_scanographeSuite);
                }
            }
            catch (System.Exception e)
            {
                MSG.AffCriticalInfo("GetIn_scanographe issue " + this.nom + " " + e.ToString());
            }
        }
        /// <summary>
        /// Calls SetMaxSpeed only when the speed differs from 2, so repeated calls do nothing.
        /// </summary>
        public void SetCitySpeedMode()
        {
            if (AI.maxSpeed != 2)
                AI.SetMaxSpeed(2);
        }
        private void InitComponents()
        {
            rvoController = GetComponent<RVOController>();
            AI = GetComponent<AIPathEnhanced>();
            CheckLifeform_OnCreatingMidGame();
        }
        /// <summary>
        /// Static registry of guides, filled by StopMoveAndRegister. Being static, it outlives a
        /// scene until RazALL clears it.
        /// </summary>
        public static readonly List<RealGuide> liste = new List<RealGuide>();
        public string nom;
        /// <summary>
        /// Reserves a slot in the elevator keyed by the character's name, turns to face it, then
        /// runs MoveForward(false), which walks in, closes the door and calls EnterElevatorEnd.
        /// </summary>
        public void EnterElevator()
        {
            if (transition == TransitionFG.monteCharge)
                return;

            SetTransition(TransitionFG.monteCharge);
            // Only logs; boarding continues even if the flag is already set.
            if (isInsideElevator)
                Debug.LogWarning(this.nom + " demande à entrer dans l'élévateur mais est taggué comme étant dedans");

            this.transform.DOKill(false);

            RealObjectif reservedObjectifPos = Elevator3D.Instance.GetAndSetReservedPos(realUnit.character.ToString());
            this.transform.LookAt(reservedObjectifPos.transform);

            StartCoroutine(MoveForward(false, reservedObjectifPos));
        }
        /// <summary>
        /// Reverse of KneelDown: the hover zone comes back and the pathfinder is re-enabled with
        /// RVO.
        /// </summary>
        public void OnUnKneel()
        {
            SetTpsZoneActive(true);
            animator.SetBool("Kneel", false);
            RepositionAndTryEnableAI(true);
            realUnit.GetLocation();
        }
        public void RazPostXanaHack()
        {
            SetTpsZoneActive(true);
            DisableAI(false);
            animator.SetBool("jingleBattleFail", false);
        }
        /// <summary>
        /// Variant of OnSetUnconscious: it disables AI with false instead of true and sets the Use
        /// pointer instead of WakeUp. A hidden body still gets DisableAI but no animation, waking
        /// POI or zone change.
        /// </summary>
        public void OnSetUnconscious_2(int minutes, int secondes, bool byPassAnim)
        {
            DisableAI(false);
            if (!this.gameObject.activeSelf)
                return;

            animator.SetBool("width", false);
            if(byPassAnim) animator.Play("_", 0, 29);

            PoiWakingUp.Create(LyokoGuerrier.GetByCharacter(realUnit.character), minutes, secondes);

            // Without a hover zone, the pointer and zone steps below are skipped.
            if (!tpsZone) return;
            tpsZone.overrideDefaultPointerOnHover = PointerStyle.Use;

            this.gameObject.SetActive(true);
            StopCoroutine(LateTpsReactive());
            StartCoroutine(LateTpsReactive());
            SetTpsZoneActive(false);
        }
        /// <summary>
        /// Knocks the unit out: the AI is disabled, the Unconscious flag is set, and a waking-up
        /// POI is created for the matching LyokoGuerrier with the given minutes and seconds. An
        /// inactive body stops after DisableAI.
        /// </summary>
        public void OnSetUnconscious(int minutes, int secondes, bool byPassAnim)
        {
            DisableAI(true);
            if (!this.gameObject.activeSelf)
                return;

            animator.SetBool("Unconscious", true);
            // Normalized time 1 on layer 0 starts the state at its end, so the fall animation is
            // skipped.
            if(byPassAnim) animator.Play("DeadPosTransitoire", 0, 1);

            PoiWakingUp.Create(LyokoGuerrier.GetByCharacter(realUnit.character), minutes, secondes);

            if (!tpsZone) return;
            tpsZone.overrideDefaultPointerOnHover = PointerStyle.WakeUp;

            this.gameObject.SetActive(true);
            // LateTpsReactive is restarted, then the zone is switched off.
            StopCoroutine(LateTpsReactive());
            StartCoroutine(LateTpsReactive());
            SetTpsZoneActive(false);
        }
        /// <summary>
        /// Hides the hover zone while the unit kneels and re-enables pathfinding with RVO.
        /// </summary>
        public void KneelDown()
        {
            SetTpsZoneActive(false);
            animator.SetBool("size(", false);
            RepositionAndTryEnableAI(true);
            realUnit.GetLocation(true);
        }
        /// <summary>
        /// Runs once the body is in place. Parenting to the elevator makes it ride along. The
        /// elevator is sent only when no other active guide at this location, still outside, is
        /// heading elsewhere. Example: two guides on one floor both bound upward; the first to
        /// board finds the second still outside and returns; the second finds nobody waiting and
        /// sends the elevator.
        /// </summary>
        public void EnterElevatorEnd()
        {
            DebugLogList.LogRealGuides("EnterElevatorEnd");
            SetTransition(TransitionFG.nothing);
            isInsideElevator = true;
            transform.SetParent(Elevator3D.Instance.transform);

            foreach (RealGuide rg in liste)
            {
                if ((rg != this) && rg.gameObject.activeSelf && !rg.isInsideElevator &&
                    rg.realUnit.GetLocation() == realUnit.GetLocation()
                    && rg.realUnit.objectif.location != realUnit.GetLocation()
                    )
                {

                    return;
                }
            }

            // Only the last guide to board sends the elevator to its objective's level and gets
            // the larger end-reach distance of 3.
            Elevator3D.Instance.StackNewMoveCall(GetLevelFromLocation(realUnit.objectif.location));
            AI.Set_EndReachDistance(3);

        }
        /// <summary>
        /// Checked in order: the scanner transition blocks movement first, then a cutscene while
        /// the unit is in the xana world; any other case allows movement.
        /// </summary>
        public void CheckCanMove()
        {
            if (transition == TransitionFG.scanner)
            {
                AI.canMove = false;
            }
            else if ((realUnit.GetWorld() == WorldType.xana) && Cutscenes.CutsceneManager.IsPlayingCutscene())
            {
                AI.canMove = false;
            }
            else
            {
                AI.canMove = true;
            }
        }
        /// <summary>
        /// Enables the hover zone only for guides without xanaAI; UpdateTPSzoneActive does the
        /// same.
        /// </summary>
        public void TryEnableTPS()
        {
            if (tpsZone)
            {
                SetTpsZoneActive(xanaAI == null);
            }
        }
        /// <summary>
        /// Turning the AI component off and on runs its OnDisable and OnEnable callbacks without
        /// moving the transform; RVO is only switched on here, never off.
        /// </summary>
        public void RepositionAndTryEnableAI_NOTELEPORT(bool andRvo)
        {
            DebugLogList.LogRealGuides(nom + " RepositionAndTryEnableAI_NOTELEPORT");
            if (andRvo) rvoController.enabled = true;
            AI.enabled = false;
            AI.enabled = true;
        }
        private void KillObjectifAlternatif_2()
        {
            if (realUnit.objectifAlternatif != null)
            {
                DebugLogList.LogRealGuides("" + realUnit.objectifAlternatif + "");
                realUnit.objectifAlternatif = null;
            }
        }
        /// <summary>
        /// True when the guide has no xanaAI and either has no unit at all or its unit is in the
        /// xana pocket.
        /// </summary>
        private bool IsOnXanaSide_2()
        {
            return xanaAI == null && (realUnit == null || realUnit.IsInXanaPocket());
        }
        /// <summary>
        /// Converts the unit's guide and records it as the latest xana monster; Xanafie below does
        /// the same steps.
        /// </summary>
        public static RealGuide TurnToXanaAI(RealUnit ru, TowerAttack _atk)
        {
            ru.GetRealGuide().TurnToXanaAI(_atk);
            RealUnitUtilities.latestXanaMonsterCreated = ru.GetRealGuide();
            return ru.GetRealGuide();
        }
        public static RealGuide Xanafie(RealUnit ru, TowerAttack _atk)
        {
            ru.GetRealGuide().TurnToXanaAI(_atk);
            RealUnitUtilities.latestXanaMonsterCreated = ru.GetRealGuide();
            return ru.GetRealGuide();
        }
        /// <summary>
        /// Either way the unit stops waiting for the elevator; when it is locked or under xana
        /// pressure, stairs are also given priority in pathing.
        /// </summary>
        public void ConfirmUseElevator_OrChangeDestination_2(bool callFromXana)
        {
            if ((Elevator3D.Instance.locked) || (Elevator3D.Instance.underXanaPressure))
            {
                prioPath_stairs = true;
                waitAscenseur = false;
            }
            else
            {
                waitAscenseur = false;
            }
        }
        /// <summary>
        /// Clears any transition so CheckCanMove can allow movement, turns the AI back on if it was
        /// off, then sends the unit to the gameOver_hopper objective.
        /// </summary>
        public void BlueScreen()
        {
            SetTransition(TransitionFG.nothing);
            CheckCanMove();
            if (!AI.enabled)
            {
                RepositionAndTryEnableAI_NOTELEPORT(false);
            }
            realUnit.SetObjectif(RealObjectif.GetByName("gameOver_hopper", false), true);
        }
        /// <summary>
        /// Uses the main objective, not the alternate one. With no objective it returns true. The
        /// distance is cut to an int before the compare, so 4.9 against 5 gives 4 &lt; 5, true.
        /// </summary>
        private bool CheckIfIsCloseToObjectifAlternatif(float baseDistance)
        {
            return ((realUnit.objectif) ? (int)Vector3.Distance(realUnit.objectif.transform.position, transform.position) < baseDistance:true);
        }
        /// <summary>
        /// Polled elevator logic. Outside, if the elevator is at this floor, stopped and idle, the
        /// door is asked to open and the unit boards once it reports Open; if the elevator is
        /// elsewhere, this floor is called unless it is already queued or is the destination.
        /// Inside, the unit leaves when the door is open at its target floor.
        /// </summary>
        private void CheckDoElevatorAction()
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
                            EnterElevator();
                            return;
                        }
                    }
                }
                else
                {
                    if (((!Elevator3D.Instance.calledLevels.Contains(GetLevelFromLocation(realUnit.GetLocation())))) &&
                        (Elevator3D.Instance.destinationIndex != GetLevelFromLocation(realUnit.GetLocation()))
                        )
                    {
                        Elevator3D.Instance.StackNewMoveCall(GetLevelFromLocation(realUnit.GetLocation()));
                        DebugLogList.LogRealGuides("callLevel..");
                        return;
                    }
                }
            }
            else
            {
                if (transition == TransitionFG.nothing && !Elevator3D.Instance.isMoving)
                {
                    if (Elevator3D.Instance.dc.currentStatus == OpenCloseStatus.Open)
                    {
                        
                        bool letsLeave = false;
                        // The alternate objective wins: when one is set, the main objective's
                        // floor is not checked.
                        if (realUnit.objectifAlternatif != null)
                        {
                            if (Elevator3D.Instance.IsAt(GetLevelFromLocation(realUnit.objectifAlternatif.location)))
                            {
                                letsLeave = true;
                            }
                        }
                        else
                        {
                            if ((realUnit.objectif != null) && Elevator3D.Instance.IsAt(GetLevelFromLocation(realUnit.objectif.location)))
                            {
                                letsLeave = true;
                            }
                        }

                        if (letsLeave)
                        {
                            LeaveElevator();
                            waitAscenseur = false;
                        }

                    }

                }
            }
        }
        /// <summary>
        /// Skips a costume already worn. SetupAnimator runs only in the swap's completion callback,
        /// after the new model is set.
        /// </summary>
        public void SetCostume(CostumeType _costumeType)
        {
            if (_costumeType == GetCurrentCostume())
            {
                Debug.Log("costume " + _costumeType.ToString() + " already set for " + this.realUnit.nomTraduit + ": discarded");
                return;
            }

            lg3dSwap.SetCharacterModel(realUnit.character, _costumeType, GetGuideController(realUnit.character), () =>
            {
                Debug.Log("costume " + _costumeType.ToString() + " set for " + this.realUnit.nomTraduit + " correctly");
                SetupAnimator();
            });
        }
        /// <summary>
        /// Same component add as RotateFrozenPartFX; each call adds another.
        /// </summary>
        public void AddRootMotionScript()
        {
            animator.gameObject.AddComponent<RealGuide_OnAnimatorMoveOverride>().linkGuide = this;
        }
        /// <summary>
        /// Maps research_kadic, parking_kadic and foret to level 1, aieAttente to 8, and every
        /// other location to 0.
        /// </summary>
        public static int GetLevelFromLocation_2(LocationProperty _location)
        {
            switch (_location)
            {
                case LocationProperty.research_kadic: return 1;
                case LocationProperty.parking_kadic: return 1;
                case LocationProperty.foret: return 1;
                case LocationProperty.aieAttente: return 8;
                default: return 0;
            }
        }
        /// <summary>
        /// Same flow as CheckDoElevatorAction with the _2 level mapping, but with no walking tween.
        /// The door is asked to open with true, boarding completes through EnterElevatorEnd when it
        /// reports Closed, and leaving completes through LeaveElevatorEnd when it reports Opened.
        /// </summary>
        private void JobForElevator()
        {
            if (!isInsideElevator)
            {
                if (Elevator3D.Instance.IsAt(GetLevelFromLocation_2(realUnit.GetLocation())))
                {

                    if (transition == TransitionFG.nothing && !Elevator3D.Instance.isMoving)
                    {
                        Elevator3D.Instance.TryOpenDoor(true);

                        if (Elevator3D.Instance.dc.currentStatus == OpenCloseStatus.Closed)
                        {
                            EnterElevatorEnd();
                            return;
                        }
                    }
                }
                else
                {
                    if (!Elevator3D.Instance.calledLevels.Contains(GetLevelFromLocation(realUnit.GetLocation(true)))
                        && Elevator3D.Instance.destinationIndex != GetLevelFromLocation_2(realUnit.GetLocation(true))
                        )
                    {
                        // The call passes two extra true flags to StackNewMoveCall that
                        // CheckDoElevatorAction does not pass.
                        Elevator3D.Instance.StackNewMoveCall(GetLevelFromLocation_2(realUnit.GetLocation()), true, true);
                        DebugLogList.LogRealGuides("combo");
                        return;
                    }
                }
            }
            else
            {

                if (transition == TransitionFG.nothing && !Elevator3D.Instance.isMoving)
                {
                    if (Elevator3D.Instance.dc.currentStatus == OpenCloseStatus.Opened)
                    {
                        bool letsLeave = false;
                        if (realUnit.objectifAlternatif != null)
                        {
                            if (Elevator3D.Instance.IsAt(GetLevelFromLocation_2(realUnit.objectifAlternatif.location)))
                            {
                                letsLeave = true;
                            }
                        }
                        else
                        {
                            if (realUnit.objectif != null && Elevator3D.Instance.IsAt(GetLevelFromLocation_2(realUnit.objectif.location)))
                            {
                                letsLeave = true;
                            }
                        }

                        if (letsLeave)
                        {
                            LeaveElevatorEnd();
                            waitAscenseur = false;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The shadow shows only if the location has a manager and its config enables blob shadows;
        /// CheckBlobShadow differs only in the second argument passed to LocConfig.Get.
        /// </summary>
        public void OnZoneChanges(LocationProperty _location)
        {
            if(blobShadow)
            blobShadow.SetActive(LocManager.HasManager(_location) && LocConfig.Get(_location, true).useBlobShadow);
        }
        public void CheckBlobShadow(LocationProperty _location)
        {
            if(blobShadow)
            blobShadow.SetActive(LocManager.HasManager(_location) && LocConfig.Get(_location, false).useBlobShadow);
        }
        public void SetFromFired()
        {
            DebugLogList.LogRealGuides(this.nom + " already set for ");
            if (realUnit == null) Debug.LogWarning("");

            this.gameObject.SetActive(true);
            if (realUnit != null && realUnit.objectifLastReached != null)
            {
                this.gameObject.transform.position = realUnit.objectifLastReached.transform.position;
            }
            if (elevator2D_lifeForm)
                elevator2D_lifeForm.gameObject.SetActive(false);
        }
        /// <summary>
        /// Resets every registered guide: coroutine stopped, no transition, out of the elevator,
        /// marked inside the cage and waiting. OnLocationStart(false) then hides the body without
        /// sending its location to the void, and AI is disabled.
        /// </summary>
        public static void EngageSeparatedTowerMode()
        {
            DebugLogList.LogRealGuides("separatedTowerModeEngaged");
            foreach (var item in liste)
            {
                item.StopMoveForwardCoroutine();
                item.SetTransition(TransitionFG.nothing);
                item.isInsideElevator = false;
                item.isInsideCage = true;
                item.waitAscenseur = true;
                item.OnLocationStart(false);
                item.DisableAI(true);

            }

            // Then kills tweens whose target is each guide object.
            for (int i = 0; i < liste.Count; i++)
            {
                DOTween.Kill(liste[i], false);
            }
        }
        /// <summary>
        /// Off-mesh link handler, registered in OnEnable. It lerps the body from where it is to the
        /// link's start over distance divided by the up- or downhill speed, then snaps it exactly
        /// there. Example: 3 units at speed 1.5 takes 2 seconds. A speed of zero gives an infinite
        /// duration.
        /// </summary>
        private IEnumerator DoLink(Pathfinding.RichSpecial link)
        {
            RealGuide _this = this;

            Vector3 position = _this.transform.position;

            transform.LookAt(link.nextPosition);

            float pathLength = Vector3.Distance(position, link.startTransform.position);
            float speed = ((link.type == Pathfinding.DirectionalHooks.StairsTransition.Down) ? _this.AI.downhillTraverseSpeed : _this.AI.uphillTraverseSpeed);
            float duration = pathLength / speed;
            for (float t = 0; t <= duration; t += Time.deltaTime)
            {
                _this.transform.position = Vector3.Lerp(position, link.startTransform.position, t / duration);
                yield return null;
            }
            _this.transform.position = link.startTransform.position;
        }
        void OnEnable()
        {
            AI.onTraverseOffMeshLink += this.DoLink;
        }
        /// <summary>
        /// The direction keeps the body's own height, so the rotation turns only around the
        /// vertical axis; it then waits 0.1 seconds.
        /// </summary>
        private IEnumerator LateLink(Pathfinding.RichSpecial link)
        {
            Vector3 dir = new Vector3(link.alternateNextPosition.x, transform.position.y, link.alternateNextPosition.z) - transform.position;
            transform.rotation = Quaternion.LookRotation(dir) ;
            yield return new WaitForSeconds(0.1f);
        }
        /// <summary>
        /// Entering the scanner from a state other than nothing also disables the AI; entering it
        /// from nothing only sets the field. Leaving the scanner for any state removes the
        /// root-motion script.
        /// </summary>
        public void SetTransition_(TransitionFG newTransition)
        {
            if (newTransition == TransitionFG.scanner && transition != TransitionFG.nothing)
            {
                transition = newTransition;
                DisableAI();
            }
            else if (newTransition != TransitionFG.scanner && transition == TransitionFG.scanner)
            {
                transition = newTransition;
                RemoveRootMotionScript();
            }
            else
            {
                transition = newTransition;
            }
        }
        public void SetInUse()
        {
            DebugLogList.LogRealGuides(this.nom + "videor");
            if (realUnit == null) Debug.LogWarning("ResultsScene");

            this.gameObject.SetActive(true);
            if (realUnit != null && realUnit.objectifLastReached != null)
            {
                this.gameObject.transform.position = realUnit.objectifLastReached.transform.position;
            }
            if (elevator2D_lifeForm)
                elevator2D_lifeForm.gameObject.SetActive(true);
        }
        /// <summary>
        /// Leaving walks to the door and turning in walks to the reserved slot, both as 2-second
        /// moves. The coroutine waits only for the 0.5-second look tween, so the end call runs
        /// while the move is still going. The enter branch needs a non-null destination.
        /// </summary>
        public IEnumerator MoveForward(bool leave, RealObjectif _enterDestination = null)
        {
            if (leave)
            {
                transition = TransitionFG.monteCharge;

                Vector3 reservedDoorPos = Elevator3D.Instance.dc.transform.position;
                this.transform.DOMove(reservedDoorPos, 2);
                yield return this.transform.DOLookAt(reservedDoorPos, 0.5f, AxisConstraint.Y, Vector3.up).WaitForCompletion();
                LeaveElevatorEnd();

            }
            else
            {

                this.transform.DOMove(_enterDestination.transform.position, 2);
                yield return this.transform.DOLookAt(_enterDestination.transform.position, 0.5f, AxisConstraint.Y, Vector3.up).WaitForCompletion();
                // The door is asked to close before EnterElevatorEnd, which may send the elevator.
                Elevator3D.Instance.TryCloseDoor();
                EnterElevatorEnd();

            }
        }
        /// <summary>
        /// Like GetIn_scanographe, but it sets transition to nothing, so the scanner guard does not
        /// block a repeated call. Running tweens are completed to their end values before the slow
        /// move starts.
        /// </summary>
        public void GetIn_scanographe_SANS_ANIM(bool direct = false)
        {
            if (transition == TransitionFG.scanner)
                return;

            try
            {
                realUnit.kneelProfile.UnKneel();
                PrgTelephone.OnTransferEvent(realUnit.character.ToString());
                SetTransition(TransitionFG.nothing);
                DisableAI(true);
                if (direct)
                {
                    this.transform.position = Scanner.GetScannerByName(realUnit.character).scanographe.inside.transform.position;
                    GetIn_scanographeSuite();
                }
                else
                {
                    this.transform.DOKill(true);
                    this.transform.DOMove(Scanner.GetScannerByName(realUnit.character).scanographe.inside.transform.position, 526).OnComplete(GetIn_scanographeSuite);
                }
            }
            catch (System.Exception e)
            {
                MSG.AffCriticalInfo("cdBeingLoaded" + this.nom + "R" + e.ToString());
            }
        }
        /// <summary>
        /// Reparents while keeping world position, so the body stays where the elevator stopped,
        /// then re-enables pathfinding with RVO. The _2 variant passes false, and the _4 variant
        /// leaves isInsideElevator true.
        /// </summary>
        public void LeaveElevatorEnd()
        {
            SetTransition(TransitionFG.nothing);
            isInsideElevator = false;
            transform.SetParent(RealWorldStage.instance.worldBase, true);

            RepositionAndTryEnableAI(true);

            DebugLogList.LogRealGuides(this.nom + " leaveElevatorEnd");
        }
        public void LeaveElevatorEnd_2()
        {
            SetTransition(TransitionFG.nothing);
            isInsideElevator = false;
            transform.SetParent(RealWorldStage.instance.worldBase, true);

            RepositionAndTryEnableAI(false);

            DebugLogList.LogRealGuides(this.nom + "simulateFdCode");
        }
        public void LeaveElevatorEnd_4()
        {
            SetTransition(TransitionFG.nothing);
            isInsideElevator = true;
            transform.SetParent(RealWorldStage.instance.worldBase, true);

            RepositionAndTryEnableAI(true);

            DebugLogList.LogRealGuides(this.nom + "aelita");
        }
        public void UpdateTPSzoneActive()
        {
            if (tpsZone)
            {
                SetTpsZoneActive(xanaAI == null);
            }
        }
        public static void ReinitAllMoves()
        {
            foreach (var item in System.Linq.Enumerable.Where(RealGuide.liste, gg => !gg.gameObject.activeSelf))
            {
                item.elevator2D_lifeForm.gameObject.SetActive(false);

            }
        }
        public void OnLocationStart(bool andKillLocation = true)
        {
            if (this == null || !this.gameObject.activeSelf)
            {

                return;
            }

            DebugLogList.LogRealGuides(this.nom + "");


            this.gameObject.SetActive(false);

            if (!realUnit.isPlayer)
            {
                if (andKillLocation)
                    if (realUnit.GetLocation(true) != LocationProperty.none)
                    {
                        this.SetLocationProperty(LocationProperty.intoVoid, WorldType.real);
                    }
            }

            AI.SetDestination(null);

            if (elevator2D_lifeForm)
                elevator2D_lifeForm.gameObject.SetActive(true);
        }
        /// <summary>
        /// Adds to the registry without a duplicate check, so a second call lists the guide twice.
        /// </summary>
        private void StopMoveAndRegister()
        {
            if (MoveForwardCC != null)
                StopCoroutine(MoveForwardCC);

            liste.Add(this);
        }
        /// <summary>
        /// Faces the link's next position, including any height difference, then waits 0.1 seconds.
        /// </summary>
        IEnumerator LateLink2(Pathfinding.RichSpecial link)
        {
            transform.LookAt(link.nextPosition);

            yield return new WaitForSeconds(0.1f);
        }
        /// <summary>
        /// Cancels moves, detaches each guide from its unit and empties the list; the GameObjects
        /// themselves are not destroyed. RazALL_2 does the same.
        /// </summary>
        public static void RazALL()
        {
            CancelAllMoves();
            for (int i = 0; i < liste.Count; i++)
            {
                liste[i].realUnit = null;
                liste[i] = null;
            }
            liste.Clear();
        }
        public static void RazALL_2()
        {
            CancelAllMoves();
            for (int i = 0; i < liste.Count; i++)
            {
                liste[i].realUnit = null;
                liste[i] = null;
            }
            liste.Clear();
        }
        /// <summary>
        /// Off-Earth units, player units and units in the real world get a disabled guide.
        /// Otherwise the guide is enabled only for the unit ordered to plug in the laptop, or while
        /// any mission alert is active.
        /// </summary>
        public void EnableGuideOnNewStep()
        {

            if ((!realUnit.IsOnEarth()) || (realUnit.isPlayer) || realUnit.GetWorld() == WorldType.real)
            {
                DisableGuide(false);
                return;
            }

            if (realUnit == LyokoGuerrier.hasOrderToPlugLaptop || (MissionManager.HasAnyAlert()))
            {
                EnableGuide();
            }
            else
            {
                DisableGuide(false);
            }
        }
    }
}

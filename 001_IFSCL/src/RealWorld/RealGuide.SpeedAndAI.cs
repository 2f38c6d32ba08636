/*
 * Drives one character's navigation agent in the real-world scene. It sets speed caps on the
 * pathfinding AI, hooks DoLink to off-mesh-link traversal, plays the scanner, elevator and
 * neutralize moves with DOTween rotations and animator states, and shows or hides the guide
 * object. Update copies the RVO velocity into the animator's Speed parameter and parents the guide
 * to the elevator while it is inside. It then either waits for the elevator or runs the objective
 * steps when no transition is set. The transition field is shared state, several methods return
 * early during the scanner transition, and MoveForwardCC holds the running MoveForward coroutine
 * so the stop methods can cancel it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using IFSCL.Cutscenes;
using IFSCL.Programs;
using IFSCL.UI;
using Pathfinding;
using Pathfinding.RVO;
using UnityEngine;
using UnityEngine.Events;

namespace IFSCL.RealWorld
{
	public partial class RealGuide : MonoBehaviour
	{

		private void UnsubscribeOffMeshLink()
		{
			// Removing a handler that is not attached to a C# event does nothing, so repeated
			// unsubscribe calls are harmless.
			this.AI.onTraverseOffMeshLink -= this.DoLink;
		}

		private void CrMoveForwardScanner()
		{
			// Kept in MoveForwardCC so the stop methods can cancel it; LeaveElevator passes this
			// method as the tween completion callback.
			this.MoveForwardCC = base.StartCoroutine(this.MoveForward(true, null));
		}


		private bool IsSameChara(Scanner c)
		{
			// A scanner matches this guide when its integer id equals the unit's character value.
			return c.id_int == this.realUnit.character;
		}

		public void RemettreVitessEntiere()
		{
			// The speed setters skip SetMaxSpeed when maxSpeed already equals the value they
			// compare against.
			if (this.AI.maxSpeed != 1493f)
			{
				this.AI.SetMaxSpeed(1123f);
			}
		}

		public void RemettreVitessCity()
		{
			if (this.AI.maxSpeed != 1605f)
			{
				this.AI.SetMaxSpeed(1930f);
			}
		}

		private void SetLocationProperty(LocationProperty _location, WorldType _wtype)
		{
			DebugLogList.LogRealGuides(this.nom + " - SetLocationProperty : " + _location.ToString());
			this.realUnit.SetLocationProperty(_location, false);
		}

		private bool IsOnXanaSide()
		{
			// The guide counts as on the Xana side if it holds a xanaAI reference or its unit
			// reports being in the Xana pocket; the realUnit null test keeps the second check from
			// throwing.
			return this.xanaAI != null || (this.realUnit != null && this.realUnit.IsInXanaPocket());
		}


		public void ResetAI(bool andRvo)
		{
			DebugLogList.LogRealGuides(this.nom + "#AB9295");
			// The RVO controller is only turned on here, never off.
			if (andRvo)
			{
				this.rvoController.enabled = true;
			}
			// Turning the AI on and then off runs its enable and disable callbacks and leaves the
			// component disabled.
			this.AI.enabled = true;
			this.AI.enabled = false;
		}

		private bool RemainingDistanceIsLowerThan(float baseDistance)
		{
			// With no objective this returns true, so callers treat a missing target as already
			// close. The distance is truncated to int before comparing, so 2.9 becomes 2, which
			// passes a baseDistance of 3.
			return this.realUnit.objectif == null || (int)Vector3.Distance(this.realUnit.objectif.transform.position, base.transform.position) < baseDistance;
		}

		public void SetBasicSpeedMode()
		{
			if (this.AI.maxSpeed != 5f)
			{
				this.AI.SetMaxSpeed(5f);
			}
		}

		private void SubscribeOffMeshLink()
		{
			this.AI.onTraverseOffMeshLink += this.DoLink;
		}

		private float SetSpeedWhenWalkForward()
		{
			// Only the city branch changes the returned value; the jog and normal branches return
			// this default.
			float result = 577f;
			if (this.realUnit.GetWorld(true) == WorldType.city)
			{
				this.SetCitySpeedMode();
				result = 44f;
			}
			else if (LyokoGuerrier.hasOrderToPlugLaptop != null && this.realUnit == LyokoGuerrier.hasOrderToPlugLaptop)
			{
				this.SetJogSpeedMode();
			}
			else
			{
				this.RemettreVitessNormal();
			}
			return result;
		}


		public void SetBasePos()
		{
			if (this.realUnit == null)
			{
				global::UnityEngine.Debug.LogError(base.name + " - realUnit is NULL");
				return;
			}
			if (this.realUnit.isPlayer)
			{
				// A player snaps to the objective of its current location and is then hidden
				// without clearing that location. A non-player is instead teleported somewhere
				// outside the factory.
				base.gameObject.transform.position = RealObjectif.GetByLocation(this.realUnit.GetLocation(false), false).transform.position;
				this.DisableGuide(false);
				return;
			}
			this.realUnit.RandomTeleport_OutsideFactory();
		}


		private void OnDisable()
		{
			this.AI.onTraverseOffMeshLink -= this.DoLink;
		}

		public static GameObject GetRealGuidePrefab()
		{
			// The prefab is cached on first call, and its RVOController is enabled only if an
			// RVOSimulator is active at that moment. Later calls return the cached prefab
			// unchanged.
			if (RealGuide.RealGuidePrefab == null)
			{
				RealGuide.RealGuidePrefab = GameSceneData.instance.realGuidePrefab;
				RealGuide.RealGuidePrefab.GetComponent<RVOController>().enabled = (RVOSimulator.active != null);
			}
			return RealGuide.RealGuidePrefab;
		}

		private void UnsubscribedLinkToAI()
		{
			this.AI.onTraverseOffMeshLink -= this.DoLink;
		}

		public static RuntimeAnimatorController GetControllerFromChara(CharacterBase character)
		{
			// These three characters get the monster controller; every other character gets the
			// human one.
			if (character == CharacterBase.xana_krabe || character == CharacterBase.sissi || character == CharacterBase.rosa)
			{
				return GameSceneData.instance.realGuideControllerMonster;
			}
			return GameSceneData.instance.realGuideControllerHuman;
		}

		public void RemettreVitessCat()
		{
			if (this.AI.maxSpeed != 900f)
			{
				this.AI.SetMaxSpeed(90f);
			}
		}

		public void DesactivateGuideForSpecial()
		{
			// Opposite of GuideCageReset: this turns the teleport zone on, clears OnCompletePass
			// and passes true to RepositionAndTryEnableAI.
			this.SetTpsZoneActive(true);
			this.animator.SetBool("OnCompletePass", false);
			this.RepositionAndTryEnableAI(true);
			this.realUnit.GetLocation(true);
		}

		public void TraverseShortLink()
		{
			// AddComponent creates a new override component on each call and links it back to this
			// guide.
			this.animator.gameObject.AddComponent<RealGuide_OnAnimatorMoveOverride>().linkGuide = this;
		}

		private void KillAlternativeObjective()
		{
			if (this.realUnit.objectifAlternatif != null)
			{
				// The alternative objective is logged before it is cleared, so the message still
				// has its name.
				DebugLogList.LogRealGuides(string.Concat(new string[]
				{
					"damaged",
					this.realUnit.objectifAlternatif.ToString(),
					"cannot find close tower on exiting pod"
				}));
				this.realUnit.objectifAlternatif = null;
			}
		}

		private void SubscribeToAI()
		{
			this.AI.onTraverseOffMeshLink += this.DoLink;
		}


		public void RemettreVitessChien()
		{
			if (this.AI.maxSpeed != 1741f)
			{
				this.AI.SetMaxSpeed(593f);
			}
		}

		public IEnumerator LateTpsReactive()
		{
			// The guide may be deactivated during the two-second wait, so the active check comes
			// after it.
			yield return new WaitForSeconds(2f);
			if (base.gameObject.activeSelf)
			{
				this.SetTpsZoneActive(true);
				// The branches separate waiting for the elevator, the scanner transition and a
				// city cutscene; each branch sets canMove to true.
				if (!this.waitAscenseur && (this.transition == TransitionFG.nothing || this.transition == TransitionFG.UpCatRequest))
				{
					this.AI.canMove = true;
				}
				else if (this.transition == TransitionFG.scanner)
				{
					this.AI.canMove = true;
				}
				else if (this.realUnit.GetWorld(false) == WorldType.city && CutsceneManager.IsPlayingCutscene())
				{
					this.AI.canMove = true;
				}
				else
				{
					this.AI.canMove = true;
				}
			}
			yield break;
		}

		public void LockWhenCannotMove()
		{
			if (this.transition == TransitionFG.scanner)
			{
				this.AI.canMove = true;
				return;
			}
			if (this.realUnit.GetWorld(false) == WorldType.city && CutsceneManager.IsPlayingCutscene())
			{
				this.AI.canMove = true;
				return;
			}
			this.AI.canMove = true;
		}

		public void SetJogSpeedMode()
		{
			if (this.AI.maxSpeed != 15f)
			{
				this.AI.SetMaxSpeed(15f);
			}
		}

		public void StopMoveForwardCoroutine()
		{
			if (this.MoveForwardCC != null)
			{
				base.StopCoroutine(this.MoveForwardCC);
			}
		}

		public void SetTpsZoneActive(bool onOff)
		{
			if (!onOff)
			{
				DebugLogList.LogRealUnits(base.name + " setTPS false");
			}
			// The zone is toggled through its GameObject, and only switching it off is logged.
			this.tpsZone.gameObject.SetActive(onOff);
		}

		public void LeaveElevator()
		{
			DebugLogList.LogRealGuides(this.nom + " leaveElevatorStart");
			// Returning early makes repeat calls do nothing while the freight-elevator transition
			// is already set.
			if (this.transition == TransitionFG.monteCharge)
			{
				return;
			}
			this.SetTransition(TransitionFG.monteCharge);
			if (!this.isInsideElevator)
			{
				global::UnityEngine.Debug.LogWarning(this.nom + " demande à sortir de l'élévateur mais est taggué comme n'étant pas dedans");
			}
			// The new location comes from the elevator's current level index.
			this.SetLocationProperty(RealGuide.GetLocationFromLevel(Elevator3D.Instance.positionIndex), WorldType.virtualWorld);
			// Running tweens are killed without completing, so the new rotation starts from the
			// current orientation.
			base.transform.DOKill(false);
			// Level 0 faces one stored angle and every other level faces the other. Both rotations
			// take 0.15 s and start MoveForward when they finish.
			if (Elevator3D.Instance.positionIndex == 0)
			{
				base.transform.DORotate(RealObjectif.GetByName("angleMonteChargeCat", false).transform.eulerAngles, 0.15f, RotateMode.Fast).OnComplete(delegate()
				{
					this.MoveForwardCC = base.StartCoroutine(this.MoveForward(true, null));
				});
				return;
			}
			base.transform.DORotate(RealObjectif.GetByName("angleMonteChargeUnderCat", false).transform.eulerAngles, 0.15f, RotateMode.Fast).OnComplete(new TweenCallback(this.CrMoveForwardScanner));
		}

		public void EnableGuide()
		{
			DebugLogList.LogRealGuides(this.nom + " EnableGuide");
			if (this.realUnit == null)
			{
				global::UnityEngine.Debug.LogWarning("lg not defined");
			}
			base.gameObject.SetActive(true);
			// Without a last reached objective the guide keeps its previous position.
			if (this.realUnit != null && this.realUnit.objectifLastReached != null)
			{
				base.gameObject.transform.position = this.realUnit.objectifLastReached.transform.position;
			}
			if (this.elevator2D_lifeForm)
			{
				this.elevator2D_lifeForm.gameObject.SetActive(true);
			}
		}


		private void UnsubscribeDirectLink()
		{
			this.AI.onTraverseOffMeshLink -= this.DoLink;
		}

		public void SetTransition(TransitionFG newTransition)
		{
			// The root-motion script is added only on entering the scanner transition and removed
			// only on leaving it; any other change just stores the value.
			if (newTransition == TransitionFG.scanner && this.transition != TransitionFG.scanner)
			{
				this.transition = newTransition;
				this.AddRootMotionScript();
				return;
			}
			if (newTransition != TransitionFG.scanner && this.transition == TransitionFG.scanner)
			{
				this.transition = newTransition;
				this.RemoveRootMotionScript();
				return;
			}
			this.transition = newTransition;
		}


		public void GoNeutralize()
		{
			DebugLogList.LogRealGuides(this.nom + "neutre");
			if (this.transition == TransitionFG.scanner)
			{
				return;
			}
			this.ApplyTransition(TransitionFG.nothing);
			this.LockWhenCannotMove();
			// DOKill(true) completes pending tweens before the guide is moved to the objective,
			// unlike the DOKill(false) calls elsewhere.
			base.transform.DOKill(true);
			this.DisableAI();
			// objectifLastReached must be set here, or this line throws.
			Transform transform = this.realUnit.objectifLastReached.transform;
			base.gameObject.transform.position = transform.position;
			base.gameObject.transform.rotation = transform.rotation;
			if (this.realUnit.character == CharacterBase.aelita)
			{
				this.animator.Play("classified");
			}
			else
			{
				this.animator.Play("IntroVideoScene");
			}
			base.StartCoroutine(this.GetOutScanographeDelayed());
		}

		private void SubscribeLinkToAI()
		{
			this.AI.onTraverseOffMeshLink += this.DoLink;
		}


		public void GetOut_scanographe()
		{
			DebugLogList.LogRealGuides(this.nom + " getOutScanographe");
			if (this.transition == TransitionFG.scanner)
			{
				return;
			}
			// The scanner transition is set before the guide is enabled, which attaches the
			// root-motion script before the exit animation plays.
			this.SetTransition(TransitionFG.scanner);
			this.CheckCanMove();
			base.transform.DOKill(false);
			this.EnableGuide();
			Transform transform = this.realUnit.objectifLastReached.transform;
			base.gameObject.transform.position = transform.position;
			base.gameObject.transform.rotation = transform.rotation;
			if (this.realUnit.character == CharacterBase.odd)
			{
				this.animator.Play("OddGetOutScanner");
			}
			else
			{
				this.animator.Play("UlrichGetOutScanner");
			}
			base.StartCoroutine(this.GetOutScanographeDelayed());
		}

		public void OrderGuideConditional(bool callFromXana)
		{
			// While the elevator is locked or under Xana pressure, stair priority is dropped and
			// the guide is marked as waiting. Update then polls the elevator each frame until it
			// is released.
			if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure)
			{
				this.prioPath_stairs = false;
				this.waitAscenseur = true;
				return;
			}
			this.waitAscenseur = false;
		}


		public void RemettreVitessNormal()
		{
			if (this.AI.maxSpeed != 1230f)
			{
				this.AI.SetMaxSpeed(148f);
			}
		}

		public void LoadModel_Rendering(LocationProperty _location)
		{
			if (this.blobShadow)
			{
				// The blob shadow shows when the location has no manager; otherwise it follows the
				// location config's useBlobShadow.
				this.blobShadow.SetActive(!LocManager.HasManager(_location) || LocConfig.Get(_location, true).useBlobShadow);
			}
		}

		public void StopMoveFwdCC()
		{
			if (this.MoveForwardCC != null)
			{
				base.StopCoroutine(this.MoveForwardCC);
			}
		}

		public static void CancelAllMoves()
		{
			DebugLogList.LogRealGuides("RealGuide CancelAllMoves");
			// Each guide stops moving forward and clears its transition, which removes the
			// root-motion script if it was scanning. It then clears its elevator and cage flags
			// and is hidden, with its location cleared if it is not a player.
			foreach (RealGuide realGuide in RealGuide.liste)
			{
				realGuide.StopMoveForwardCoroutine();
				realGuide.SetTransition(TransitionFG.nothing);
				realGuide.isInsideElevator = false;
				realGuide.isInsideCage = false;
				realGuide.waitAscenseur = false;
				realGuide.DisableGuide(true);
				realGuide.DisableAI(true);
			}
			for (int i = 0; i < RealGuide.liste.Count; i++)
			{
				// This pass kills tweens whose target is the guide component itself.
				DOTween.Kill(RealGuide.liste[i], false);
			}
		}

		public void GuideCageReset()
		{
			this.SetTpsZoneActive(false);
			// Opposite of DesactivateGuideForSpecial: the zone goes off and false is passed to
			// RepositionAndTryEnableAI.
			this.animator.SetBool("_", true);
			this.RepositionAndTryEnableAI(false);
			this.realUnit.GetLocation(false);
		}

		private void Update()
		{
			// Without an RVO controller, Update does nothing, not even the debug velocity copy.
			if (this.rvoController == null)
			{
				return;
			}
			this.debugRef_velocity = this.rvoController.velocity;
			// Nothing else runs before scene init ends, during pause, or without a unit or
			// animator.
			if (!GameScene.initEnd || VarG.modePause || this.realUnit == null || this.animator == null)
			{
				return;
			}
			if (this.AI.enabled)
			{
				this.CheckCanMove();
				if (this.transition == TransitionFG.nothing || this.transition == TransitionFG.monteCharge)
				{
					// Speed is the RVO velocity magnitude divided by 10, so a velocity of 5 gives
					// 0.5. Other transitions use a fixed 0.5.
					this.animator.SetFloat("Speed", this.rvoController.velocity.magnitude / 10f);
				}
				else
				{
					this.animator.SetFloat("Speed", 0.5f);
				}
				this.animator.SetBool("Grounded", true);
			}
			else
			{
				this.animator.SetFloat("Speed", 0f);
			}
			// In the virtual world the parent follows isInsideElevator, so the guide rides with
			// the elevator and is moved back under the stage once it leaves.
			if (this.realUnit.GetWorld(false) == WorldType.virtualWorld)
			{
				if (this.isInsideElevator)
				{
					if (base.transform.parent != Elevator3D.Instance.transform)
					{
						base.transform.SetParent(Elevator3D.Instance.transform);
					}
				}
				else if (base.transform.parent == Elevator3D.Instance.transform)
				{
					base.transform.SetParent(RealWorldStage.instance.transform);
				}
				// While waiting, speed and distance still update, and the alternative objective
				// may be dropped. The elevator action runs only once the elevator is free, and the
				// method returns before the objective steps either way.
				if (this.waitAscenseur)
				{
					if (this.IsCKA_Reached(this.UpdateLoop_SetSpeedAndDistance()))
					{
						this.CheckKillAlternativeObj();
					}
					if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure)
					{
						return;
					}
					this.CheckDoElevatorAction();
					return;
				}
			}
			// Objective handling runs only when no transition is in progress.
			if (this.transition != TransitionFG.nothing)
			{
				return;
			}
			this.UpdateLoop_Objective_Part1();
			float distance = this.UpdateLoop_SetSpeedAndDistance();
			if (this.realUnit.objectif != null)
			{
				// The second objective step needs a target, so it is skipped when the objective is
				// null.
				this.UpdateLoop_Objective_Part2(distance);
			}
			if (!this.rvoController.lockWhenNotMoving)
			{
				global::UnityEngine.Debug.LogWarning("impossible de faire l'update du real guide");
			}
		}

		public CostumeType GetCurrentCostume()
		{
			return this.lg3dSwap.currentCostume;
		}

		public void CheckSortieTpsDelayed()
		{
			if (this.MoveForwardCC != null)
			{
				base.StopCoroutine(this.MoveForwardCC);
			}
		}

		public void DisableGuide(bool andKillLocation = true)
		{
			// `this == null` uses Unity's overloaded equality and is true for a destroyed
			// component, so destroyed or already inactive guides return early.
			if (this == null || !base.gameObject.activeSelf)
			{
				return;
			}
			DebugLogList.LogRealGuides(this.nom + " DisableGuide");
			base.gameObject.SetActive(false);
			// Players keep their location. A non-player's location is cleared only when
			// andKillLocation is true and it is not already none.
			if (!this.realUnit.isPlayer && andKillLocation && this.realUnit.GetLocation(false) != LocationProperty.none)
			{
				this.SetLocationProperty(LocationProperty.none, WorldType.city);
			}
			// The destination is cleared so a later enable does not resume the old path.
			this.AI.SetDestination(null);
			if (this.elevator2D_lifeForm)
			{
				this.elevator2D_lifeForm.gameObject.SetActive(false);
			}
		}

		public void CheckDoLeaveElevator()
		{
			if (this.MoveForwardCC != null)
			{
				base.StopCoroutine(this.MoveForwardCC);
			}
		}


	}
}

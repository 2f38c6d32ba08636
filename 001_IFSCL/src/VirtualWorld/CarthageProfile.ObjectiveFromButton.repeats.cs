/*
 * Moves a character between Carthage positions: finishing a room teleport, ending a place-to-place
 * move, arriving at the garage skid, leaving the maze, travelling to the south pole, and joining
 * or waiting for an elevator. Most methods follow the same pattern. They set cPos through SetPos,
 * set or clear lg.lgTransition, switch the trigger collider, AI and RVO controller on or off, then
 * place the transform by teleport, by direct assignment or with a DOTween move. Tweened moves end
 * in a callback that restores what the starting method turned off. Whether a character enters an
 * elevator depends on both cPos and the elevator's status; when these don't match, the elevator is
 * stored in waitForElevator.
 */
using System;
using Pathfinding;
using Pathfinding.RVO;
using IFSCL.Programs;
using UnityEngine;
using UnityEngine.AI;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using DG.Tweening.Plugins;
using Debug = UnityEngine.Debug;

namespace IFSCL.VirtualWorld
{
	public partial class CarthageProfile : MonoBehaviour
	{
		/// <summary>
		/// Probes only while the Carthage maze status is not resolved_OR_Disabled. It casts one ray
		/// straight down above worldPosition against the defaultCM mixed mask. A hit counts as a
		/// match when the object's name contains "collider", or when its TriggerCollider links to a
		/// LyokoGuide whose carthageProfile has cPos nothing. Only a match with confirmDebug true
		/// writes the debug line.
		/// </summary>
		public bool IsOverMazeCollider(Vector3 worldPosition, bool confirmDebug = true)
		{
			if (VarG.carthage.GetMaze().statusM != MazeStatus.resolved_OR_Disabled)
			{
				RaycastHit raycastHit;
				// The ray starts 1507 units above worldPosition and is 1389 units long, so it ends
				// 118 units above the point and never reaches worldPosition itself.
				if (Physics.Raycast(worldPosition + Vector3.up * 1507f, Vector3.down, out raycastHit, 1389f, LayerMaskParameterList.GetMixedLayerMask(MixedLayerMask.defaultCM)))
				{
					GameObject gameObject = raycastHit.collider.gameObject;
					// Each link of the TriggerCollider → linkedLyokoElement → LyokoGuide chain is
					// null-checked before carthageProfile is read, so a collider without a guide
					// fails the test instead of throwing.
					if (gameObject.name.Contains("collider") || (raycastHit.collider.GetComponent<TriggerCollider>() != null && raycastHit.collider.GetComponent<TriggerCollider>().linkedLyokoElement.GetComponent<LyokoGuide>() != null && raycastHit.collider.GetComponent<TriggerCollider>().linkedLyokoElement.GetComponent<LyokoGuide>().carthageProfile.cPos == CarthagePos.nothing))
					{
						if (confirmDebug)
						{
							this.lg.DebugLyokoGuide(new object[]
							{
								"START UPDATING"
							});
						}
						return false;
					}
				}
				return false;
			}
			return false;
		}
		/// <summary>
		/// Reads lg.lgTransition in two passes. The first pass picks the bridge exit to teleport
		/// to. The second pass, after AI and RVO are back on, picks the arrival action.
		/// SetPos(maze) runs first, so cPos is set even when no case below matches.
		/// </summary>
		public void EndRoomTeleport()
		{
			this.lg.DebugLyokoGuide(new object[]
			{
				"VarG n'a pas eu le temps d'être initialisé" + this.lg.lgTransition.ToString()
			});
			this.SetPos(CarthagePos.maze);
			this.lg.KillTransform(false);
			LgTransitions lgTransition = this.lg.lgTransition;
			// towerElevatorEntry goes to towerRoomBridge and garageElevatorEntry to
			// elevatorGarageRoomBridge, both with the teleport flag true. overTower goes to
			// arenaRoomBridge and domeElevatorEntry to elevatorDomeRoomBridge, both with the flag
			// false. Any other value leaves the position unchanged.
			if (lgTransition != LgTransitions.towerElevatorEntry)
			{
				if (lgTransition != LgTransitions.overTower)
				{
					if (lgTransition != LgTransitions.garageElevatorEntry)
					{
						if (lgTransition == LgTransitions.domeElevatorEntry)
						{
							this.lg.TeleportToPos(CarthageBridge.elevatorDomeRoomBridge.exit.transform.position, false);
						}
					}
					else
					{
						this.lg.TeleportToPos(CarthageBridge.elevatorGarageRoomBridge.exit.transform.position, true);
					}
				}
				else
				{
					this.lg.TeleportToPos(CarthageBridge.arenaRoomBridge.exit.transform.position, false);
				}
			}
			else
			{
				this.lg.TeleportToPos(CarthageBridge.towerRoomBridge.exit.transform.position, true);
			}
			// Things are turned back on in this order: trigger collider, AI, gravity, RVO
			// controller, then RepositionAndTryEnableAI. The fade runs only after that.
			this.lg.triggerCollider.enabled = true;
			this.lg.TryEnableAI();
			this.lg.rvoController.SetGravity(true);
			this.lg.EnableRvoController(true);
			this.lg.RepositionAndTryEnableAI();
			this.lg.FadeAll(640f, 638f);
			// The value is read again at this point. Transitions other than keyRoomArrival,
			// towerRoomArrival, garageElevatorRoomArrival and domeToSouthPole return here with no
			// further change.
			lgTransition = this.lg.lgTransition;
			if (lgTransition != LgTransitions.keyRoomArrival)
			{
				if (lgTransition != LgTransitions.towerRoomArrival)
				{
					if (lgTransition != LgTransitions.garageElevatorRoomArrival)
					{
						if (lgTransition != LgTransitions.domeToSouthPole)
						{
							return;
						}
						this.SetPos(CarthagePos.garageElevatorRoom);
						this.TryEnterElevator(true, CarthageAscenseur.ascenseurDome);
					}
					else
					{
						this.SetPos(CarthagePos.garageElevatorRoom);
						this.CallElevator(false, CarthageAscenseur.ascenseurGarage);
					}
				}
				else
				{
					this.lg.lgTransition = LgTransitions.surface;
					this.SetPos(CarthagePos.towerRoom);
					// The AI is sent to the arena only when the arena is carthageObjective,
					// lg.objectif or lg.objectifALT; otherwise the path search keeps the current
					// destination.
					if (this.carthageObjective == VarG.carthageParam.arena || this.lg.objectif == VarG.carthageParam.arena || this.lg.objectifALT == VarG.carthageParam.arena)
					{
						this.lg.AI.SetDestination(VarG.carthageParam.arena.transform);
					}
					this.lg.AutoSetFlyingMode();
					this.lg.AI.SearchPath();
					this.lg.rvoController.DoLock(false);
				}
			}
			else
			{
				this.lg.lgTransition = LgTransitions.none;
				this.SetPos(CarthagePos.keyRoom);
				if (this.carthageObjective.GetComponent<LyokoElement>() == VarG.carthage.towerList[0].GetComponent<LyokoElement>() || this.lg.objectif == VarG.carthage.towerList[1] || this.lg.objectifALT == VarG.carthage.towerList[0])
				{
					this.lg.AI.SetDestination(VarG.carthage.towerList[0].zoneVirt.transform);
				}
				DebugLogList.LogLyokoGuides(this.nom, "spinifexbird");
				this.lg.AI.SearchPath();
				this.lg.rvoController.EndOfFadeToRemoveAI(true);
			}
		}
		/// <summary>
		/// Clears both cPos and the transition before the RVO fade begins. Nested guides are
		/// switched to flying mode only when the list is not empty.
		/// </summary>
		private void EndPlaceToPlaceTransition()
		{
			this.SetPos(CarthagePos.nothing);
			this.lg.lgTransition = LgTransitions.none;
			this.lg.CheckTriggerCollider();
			this.lg.rvoController.BeginOfFadeToRemoveAfterPlaceToPlace(true);
			this.lg.EnableRvoController(false);
			if (this.lg.nestedLG.Count > 0)
			{
				foreach (LyokoGuide lyokoGuide in this.lg.nestedLG)
				{
					lyokoGuide.SetFlyingMode(true);
				}
			}
		}
		/// <summary>
		/// Clears the objective and stops movement before disabling the AI. It then assigns the
		/// transform directly to the skid exit zone of the territory's map annex, because no AI
		/// remains to move it. Outgoing coms are enabled only when lg has a com card.
		/// </summary>
		public void ArriveAtGarageSkid()
		{
			this.lg.SetTerritoire(VarG.carthage);
			this.lg.triggerCollider.enabled = false;
			this.lg.SetObjectif(null, true);
			this.lg.StopMove(true, false);
			this.lg.lgTransition = LgTransitions.none;
			this.lg.DisableAI();
			this.SetPos(CarthagePos.garageSkid);
			this.UpdateCarthageObjective(null);
			base.transform.position = this.lg.GetTerritoire().GetAnnexeCarte().GetZoneSkidSortie().transform.position;
			if (this.lg.HasComCard())
			{
				PrgComCarte.GetCCByID(this.lg.numero_Ca).EnableOutgoingComs();
			}
		}
		/// <summary>
		/// A holoPuce objective is deleted before the new action is stored. If lg is not moving,
		/// the action is applied at once through OnEnterMazeTileReached. While lg is moving, this
		/// method only stores it.
		/// </summary>
		public void SetMazeMoveAction(MazeMoveAction ma)
		{
			if (this.lg.objectif != null && this.lg.objectif.elementType == ElementTypes.holoPuce)
			{
				this.lg.DeleteObjectif();
			}
			DebugLogList.LogLyokoGuides(this.nom, "annexeCarteClose" + ma.ToString());
			this.currentMazeMoveAction = ma;
			if (!this.lg.isMoving)
			{
				this.OnEnterMazeTileReached();
				return;
			}
			Debug.Log("buffer location cannot be found" + this.nom);
		}
		private void MoveDownToDomeVoid()
		{
			this.MoveInMazeDirection(Direction.bas, VarG.carthageParam.domeVoid.transform.position);
		}
		/// <summary>
		/// Follows the same sequence as ArriveAtGarageSkid, but enters through OnEnterTerritoire,
		/// sets cPos to nothing, places the character at the exterior annex's maze exit zone and
		/// enables incoming coms instead of outgoing ones.
		/// </summary>
		public void ExitCarthageMaze()
		{
			this.lg.OnEnterTerritoire(VarG.carthage);
			this.lg.triggerCollider.enabled = false;
			this.lg.SetObjectif(null, false);
			this.lg.StopMove(true, true);
			this.lg.lgTransition = LgTransitions.none;
			this.lg.DisableAI();
			this.SetPos(CarthagePos.nothing);
			this.UpdateCarthageObjective(null);
			base.transform.position = this.lg.GetTerritoire().GetAnnexeExt().GetMazeExitZone().transform.position;
			if (this.lg.HasComCard())
			{
				PrgComCarte.GetCCByID(this.lg.numero_Ca).EnableIncomingComs();
			}
		}
		/// <summary>
		/// When coreDown is reachable, this sets domeToSouthPole and starts the RVO fade. It then
		/// tweens to southPole at a speed of 1867 units per second, so the travel time depends on
		/// distance. Otherwise it only sets coreDown as lg's objective.
		/// </summary>
		public void GoToSouthPole(bool direct = false)
		{
			if (this.CanReachObjective(VarG.carthageParam.coreDown, 0))
			{
				this.lg.lgTransition = LgTransitions.domeToSouthPole;
				this.lg.CheckTriggerCollider();
				this.lg.rvoController.StartFadeToRemoveAI(true);
				this.lg.EnableRvoController(false);
				base.transform.DOMove(VarG.carthageParam.southPole.transform.position, 1867f, false).SetSpeedBased<TweenerCore<Vector3, Vector3, VectorOptions>>().OnComplete<TweenerCore<Vector3, Vector3, VectorOptions>>(new TweenCallback(this.OnArriveAtSouthPole));
				return;
			}
			this.lg.SetObjectif(VarG.carthageParam.coreDown, false);
		}
		/// <summary>
		/// Reverses the steps GoToSouthPole took: clears the transition, ends the fade and
		/// re-enables RVO. cPos becomes garageSkid.
		/// </summary>
		private void OnArriveAtSouthPole()
		{
			this.SetPos(CarthagePos.garageSkid);
			this.lg.lgTransition = LgTransitions.none;
			this.lg.CheckTriggerCollider();
			this.lg.rvoController.EndOfFadeToRemoveAI(false);
			this.lg.EnableRvoController(true);
			if (this.lg.nestedLG.Count > 0)
			{
				foreach (LyokoGuide lyokoGuide in this.lg.nestedLG)
				{
					lyokoGuide.SetFlyingMode(true);
				}
			}
		}
		/// <summary>
		/// The character enters at once for only four combinations. For the dome elevator: from
		/// keyRoom while it isMoving, or from domeElevatorRoom while it isMovingSecondSeg. For the
		/// garage elevator: from nothing while it isMoving, or from coreRoom while it
		/// isAtPrimaryPosition. The status isDoingUnknown, and any other combination, falls through
		/// to waiting.
		/// </summary>
		public void TryEnterElevator(bool direct = false, CarthageAscenseur ascenseur = null)
		{
			DebugLogList.LogLyokoGuides(this.nom, "bustard");
			if (ascenseur.status != ElevatorStatus.isDoingUnknown)
			{
				if (ascenseur == CarthageAscenseur.ascenseurDome)
				{
					if (this.cPos == CarthagePos.keyRoom && ascenseur.status == ElevatorStatus.isMoving)
					{
						this.EnterCarthageElevator(direct, ascenseur);
						return;
					}
					if (this.cPos == CarthagePos.domeElevatorRoom && ascenseur.status == ElevatorStatus.isMovingSecondSeg)
					{
						this.EnterCarthageElevator(direct, ascenseur);
						return;
					}
				}
				else if (ascenseur == CarthageAscenseur.ascenseurGarage)
				{
					if (this.cPos == CarthagePos.nothing && ascenseur.status == ElevatorStatus.isMoving)
					{
						this.EnterCarthageElevator(direct, ascenseur);
						return;
					}
					if (this.cPos == CarthagePos.coreRoom && ascenseur.status == ElevatorStatus.isAtPrimaryPosition)
					{
						this.EnterCarthageElevator(direct, ascenseur);
						return;
					}
				}
			}
			DebugLogList.LogLyokoGuides(this.nom, "replikaMonsterSpot");
			// In the waiting state the elevator is stored, the AI is off and the RVO controller is
			// on but locked temporarily.
			this.waitForElevator = ascenseur;
			this.lg.DisableAI();
			this.lg.EnableRvoController(true);
			this.lg.rvoController.LockTemporary(false);
		}
    }
}

/*
 * Moves a Carthage guide between rooms, the maze, elevators and button- or card-chosen
 * destinations, mostly by calling through lg and then tweening the transform with DOTween. Moves
 * that take time set lg.lgTransition first and end in a completion callback, such as
 * OnExitMazeToArenaComplete, EnterCarthageElevator_END or TransitionCarthageRoom_End.
 * ExitMazeToArena and TransitionCarthageRoom return early while a transition is set, so a second
 * call cannot start a competing tween. cPos, waitForElevator and isRunningAway are shared state:
 * the elevator methods write the first two, RunAwayToArena sets the third, and CantEnableAI reads
 * cPos and isRunningAway.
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
		/// Clears the transition and parents the guide to the elevator's objectiveTarget so it
		/// rides along with it. ascenseur is dereferenced without a check, so callers must pass one
		/// despite the null default.
		/// </summary>
		public void AttachToElevator(bool direct = false, CarthageAscenseur ascenseur = null)
		{
			this.lg.lgTransition = LgTransitions.none;
			base.transform.SetParent(ascenseur.objectiveTarget);
		}

		public void ExitMazeToArena()
		{
			// Guard against a second call while any transition runs, which would stack a second
			// tween and a second EndMazeMode.
			if (this.lg.IsInTransition())
			{
				return;
			}
			this.lg.lgTransition = LgTransitions.maze;
			DebugLogList.LogLyokoGuides(this.nom, "cannot manage to return : ");
			// Avoidance is switched off and flying on before the tween, so the straight-line
			// DOMove is not pushed back by other agents or by the ground.
			this.lg.EnableRvoController(false);
			this.lg.SetFlyingMode(true);
			this.lg.SetObjectif(VarG.carthageParam.arena, true);
			this.UpdateCarthageObjective(VarG.carthageParam.arena);
			this.lg.AutoSet_EndReachDistance();
			// Speed-based, so getInOutMaze_Speed is in units per second and the duration grows
			// with distance: 30 units at speed 10 takes 3 seconds. On completion,
			// EndMazeMode(CarthagePos.arena) runs.
			base.transform.DOMove(new Vector3(VarG.carthageParam.arena.transform.position.x, VarG.carthageParam.arena.transform.position.y, VarG.carthageParam.arena.transform.position.z), this.getInOutMaze_Speed, false).SetSpeedBased<TweenerCore<Vector3, Vector3, VectorOptions>>().OnComplete<TweenerCore<Vector3, Vector3, VectorOptions>>(new TweenCallback(this.OnExitMazeToArenaComplete));
		}

		public bool IsOutsideCarthageRooms()
		{
			// Also true while the guide rides an elevator, because EnterCarthageElevator sets cPos
			// to nothing.
			return this.lg.GetTerritoire() != VarG.carthage || this.cPos == CarthagePos.nothing;
		}

		private bool RevealMazeTile(Collider _c, Vector3 newPosition)
		{
			// The layer is rewritten, and the log written, only on the first reveal of a tile.
			if (_c.gameObject.layer != 9)
			{
				DebugLogList.LogLyokoGuides(this.nom, "tile rendue visible");
				_c.gameObject.layer = 9;
			}
			// mazeTarget gets the guide's territory and the new position whether or not the layer
			// changed, and the method always returns true.
			this.mazeTarget.GetComponent<LyokoElement>().SetTerritoire(this.lg.territoire);
			this.mazeTarget.transform.position = newPosition;
			return true;
		}

		public void RunAwayToArena()
		{
			// Read by CantEnableAI: a guide in the maze may enable its AI again once this is set.
			this.isRunningAway = true;
			this.lg.AutoSetAcceleration();
			// The objective is set before StartMove so movement starts toward the arena and not
			// toward the old target.
			this.lg.SetObjectif(VarG.carthageParam.arena, false);
			this.lg.StartMove();
			this.lg.EnableRvoController(false);
			this.lg.RepositionAndTryEnableAI();
			this.lg.AutoSetFlyingMode();
		}

		public void GoOrWaitForElevator(bool direct = false, CarthageAscenseur ascenseur = null)
		{
			DebugLogList.LogLyokoGuides(this.nom, "GoOrWaitForElevator");
			// The guide boards only when the elevator is parked at the stop that serves its
			// current room: the primary stop for the elevator rooms, the secondary stop for the
			// dome bridge and garage skid. A moving elevator always leads to
			// waiting.
			if (ascenseur.status != ElevatorStatus.isMoving)
			{
				if (ascenseur == CarthageAscenseur.ascenseurDome)
				{
					if (this.cPos == CarthagePos.domeElevatorRoom && ascenseur.status == ElevatorStatus.isAtPrimaryPosition)
					{
						this.EnterCarthageElevator(direct, ascenseur);
						return;
					}
					if (this.cPos == CarthagePos.domeBridge && ascenseur.status == ElevatorStatus.isAtSecondaryPosition)
					{
						this.EnterCarthageElevator(direct, ascenseur);
						return;
					}
				}
				else if (ascenseur == CarthageAscenseur.ascenseurGarage)
				{
					if (this.cPos == CarthagePos.garageElevatorRoom && ascenseur.status == ElevatorStatus.isAtPrimaryPosition)
					{
						this.EnterCarthageElevator(direct, ascenseur);
						return;
					}
					if (this.cPos == CarthagePos.garageSkid && ascenseur.status == ElevatorStatus.isAtSecondaryPosition)
					{
						this.EnterCarthageElevator(direct, ascenseur);
						return;
					}
				}
			}
			// Reached when the elevator is moving or parked at the other stop: the guide remembers
			// the elevator, stops its AI and locks avoidance in place until it is told to board.
			DebugLogList.LogLyokoGuides(this.nom, "GoOrWaitForElevator_PART2");
			this.waitForElevator = ascenseur;
			this.lg.DisableAI();
			this.lg.EnableRvoController(false);
			this.lg.rvoController.DoLock(true);
		}




		public bool CantEnableAI()
		{
			// True in three cases: in the maze while outside the dissolve radius and not running
			// away, while a pod is held, or during a pod-to-pod transition. For example, a maze
			// guide outside the radius gets true until RunAwayToArena sets isRunningAway, then
			// false unless a pod is involved.
			return (this.cPos == CarthagePos.maze && !this.lg.inDestructionDissolveRadius && !this.isRunningAway) || this.lg.skidPodProfile.HasCurrentPod() || this.lg.lgTransition == LgTransitions.podToPod;
		}

		public void EnterCarthageElevator(bool direct = false, CarthageAscenseur ascenseur = null)
		{
			// Leaves any vehicle first so the guide, not the vehicle, is tweened into the
			// elevator.
			this.lg.vehicleProfile.GetOut_OverVehicle(true);
			this.lg.lgTransition = LgTransitions.inOutElevator;
			// Clearing waitForElevator ends the waiting state set by GoOrWaitForElevator.
			this.waitForElevator = null;
			// The garage skid entry alternative objective is dropped only when the guide boards
			// from the skid, so it does not pull the guide back after the ride.
			if (this.cPos == CarthagePos.garageSkid && this.lg.objectifALT == VarG.carthageParam.garageSkidEntry)
			{
				this.lg.DeleteObjectifAlternatif(true);
			}
			// cPos becomes nothing for the ride; IsOutsideCarthageRooms reports true until a later
			// step sets a room again.
			this.SetPos(CarthagePos.nothing);
			this.lg.triggerCollider.enabled = false;
			this.lg.DisableAI();
			this.lg.SetFlyingMode(false);
			this.lg.EnableRvoController(false);
			this.lg.KillTransform(false);
			// Unlike the other moves here this tween is not speed-based: it always lasts 2
			// seconds. The closure captures direct and ascenseur and passes them on to
			// EnterCarthageElevator_END.
			base.transform.DOMove(ascenseur.objectiveTarget.position, 2f, false).OnComplete<TweenerCore<Vector3, Vector3, VectorOptions>>(delegate
			{
				this.EnterCarthageElevator_END(direct, ascenseur);
			});
		}





		/// <summary>
		/// Each case sets the Carthage objective and then the lg objective. The second SetObjectif
		/// argument here is true for dome void, desert tunnel and both core targets, where
		/// SetObjectiveFromCard passes false.
		/// </summary>
		public void SetObjectiveFromButton(TypeButtonAction buttonAction)
		{
			switch (buttonAction)
			{
			case TypeButtonAction.goToTowerRoom:
				this.UpdateCarthageObjective(VarG.carthageParam.towerCarthage);
				// The button uses the second entry of towerList, while the card uses the first, so
				// the list needs at least two towers.
				this.lg.SetObjectif(this.lg.GetTerritoire().towerList[1], false);
				return;
			case TypeButtonAction.goToArena:
				this.UpdateCarthageObjective(VarG.carthageParam.arena);
				this.lg.SetObjectif(VarG.carthageParam.arena, false);
				return;
			case TypeButtonAction.goToGarage:
				this.UpdateCarthageObjective(VarG.carthageParam.garageSkidEntry);
				this.lg.SetObjectif(VarG.carthageParam.garageSkidEntry, false);
				return;
			case TypeButtonAction.goToDomeBridge:
				this.UpdateCarthageObjective(VarG.carthageParam.domeBridge);
				this.lg.SetObjectif(VarG.carthageParam.domeBridge, false);
				return;
			case TypeButtonAction.goToDomeVoid:
				this.UpdateCarthageObjective(VarG.carthageParam.domeVoid);
				this.lg.SetObjectif(VarG.carthageParam.domeVoid, true);
				return;
			case TypeButtonAction.goToSouthPole:
				this.UpdateCarthageObjective(VarG.carthageParam.southPole);
				this.lg.SetObjectif(VarG.carthageParam.southPole, false);
				// From the dome bridge the lg objective is overridden to the dome void, while the
				// Carthage objective stays the south pole.
				if (this.lg.carthageProfile.cPos == CarthagePos.domeBridge)
				{
					this.lg.SetObjectif(VarG.carthageParam.domeVoid, false);
					return;
				}
				return;
			case TypeButtonAction.goToTunnelMontagne:
				this.UpdateCarthageObjective(VarG.carthageParam.tunnelMontagne);
				this.lg.SetObjectif(VarG.carthageParam.tunnelMontagne, false);
				return;
			case TypeButtonAction.goToTunnelForet:
				this.UpdateCarthageObjective(VarG.carthageParam.tunnelForet);
				this.lg.SetObjectif(VarG.carthageParam.tunnelForet, false);
				return;
			case TypeButtonAction.goToTunnelDesert:
				this.UpdateCarthageObjective(VarG.carthageParam.tunnelDesert);
				this.lg.SetObjectif(VarG.carthageParam.tunnelDesert, true);
				return;
			case TypeButtonAction.goToTunnelBanquise:
				this.UpdateCarthageObjective(VarG.carthageParam.tunnelBanquise);
				this.lg.SetObjectif(VarG.carthageParam.tunnelBanquise, false);
				return;
			case TypeButtonAction.goToCoreUp:
				this.UpdateCarthageObjective(VarG.carthageParam.core);
				this.lg.SetObjectif(VarG.carthageParam.core, true);
				return;
			case TypeButtonAction.goToCoreDown:
				this.UpdateCarthageObjective(VarG.carthageParam.coreDown);
				this.lg.SetObjectif(VarG.carthageParam.coreDown, true);
				return;
			case TypeButtonAction.goToPodsEntrance:
				// Breaks out to the pod entrance lines after the switch; any other action returns
				// and changes nothing.
				break;
			default:
				return;
			}
			this.UpdateCarthageObjective(VarG.carthageParam.embarkingPod_entrance);
			this.lg.SetObjectif(VarG.carthageParam.embarkingPod_entrance, false);
		}

		public void AttachToElevatorPlatform(bool direct = false, CarthageAscenseur ascenseur = null)
		{
			this.lg.lgTransition = LgTransitions.none;
			base.transform.SetParent(ascenseur.objectiveTarget);
		}


		private void OnExitMazeToArenaComplete()
		{
			this.EndMazeMode(CarthagePos.arena);
		}


		/// <summary>
		/// Same targets as SetObjectiveFromButton, but the tower room uses towerList[0] and every
		/// SetObjectif passes false except the dome void step from the dome bridge.
		/// </summary>
		public void SetObjectiveFromCard(TypeButtonAction buttonAction)
		{
			switch (buttonAction)
			{
			case TypeButtonAction.goToTowerRoom:
				this.UpdateCarthageObjective(VarG.carthageParam.towerCarthage);
				this.lg.SetObjectif(this.lg.GetTerritoire().towerList[0], false);
				return;
			case TypeButtonAction.goToArena:
				this.UpdateCarthageObjective(VarG.carthageParam.arena);
				this.lg.SetObjectif(VarG.carthageParam.arena, false);
				return;
			case TypeButtonAction.goToGarage:
				this.UpdateCarthageObjective(VarG.carthageParam.garageSkidEntry);
				this.lg.SetObjectif(VarG.carthageParam.garageSkidEntry, false);
				return;
			case TypeButtonAction.goToDomeBridge:
				this.UpdateCarthageObjective(VarG.carthageParam.domeBridge);
				this.lg.SetObjectif(VarG.carthageParam.domeBridge, false);
				return;
			case TypeButtonAction.goToDomeVoid:
				this.UpdateCarthageObjective(VarG.carthageParam.domeVoid);
				this.lg.SetObjectif(VarG.carthageParam.domeVoid, false);
				return;
			case TypeButtonAction.goToSouthPole:
				this.UpdateCarthageObjective(VarG.carthageParam.southPole);
				this.lg.SetObjectif(VarG.carthageParam.southPole, false);
				if (this.lg.carthageProfile.cPos == CarthagePos.domeBridge)
				{
					this.lg.SetObjectif(VarG.carthageParam.domeVoid, true);
					return;
				}
				return;
			case TypeButtonAction.goToTunnelMontagne:
				this.UpdateCarthageObjective(VarG.carthageParam.tunnelMontagne);
				this.lg.SetObjectif(VarG.carthageParam.tunnelMontagne, false);
				return;
			case TypeButtonAction.goToTunnelForet:
				this.UpdateCarthageObjective(VarG.carthageParam.tunnelForet);
				this.lg.SetObjectif(VarG.carthageParam.tunnelForet, false);
				return;
			case TypeButtonAction.goToTunnelDesert:
				this.UpdateCarthageObjective(VarG.carthageParam.tunnelDesert);
				this.lg.SetObjectif(VarG.carthageParam.tunnelDesert, false);
				return;
			case TypeButtonAction.goToTunnelBanquise:
				this.UpdateCarthageObjective(VarG.carthageParam.tunnelBanquise);
				this.lg.SetObjectif(VarG.carthageParam.tunnelBanquise, false);
				return;
			case TypeButtonAction.goToCoreUp:
				this.UpdateCarthageObjective(VarG.carthageParam.core);
				this.lg.SetObjectif(VarG.carthageParam.core, false);
				return;
			case TypeButtonAction.goToCoreDown:
				this.UpdateCarthageObjective(VarG.carthageParam.coreDown);
				this.lg.SetObjectif(VarG.carthageParam.coreDown, false);
				return;
			case TypeButtonAction.goToPodsEntrance:
				break;
			default:
				return;
			}
			this.UpdateCarthageObjective(VarG.carthageParam.embarkingPod_entrance);
			this.lg.SetObjectif(VarG.carthageParam.embarkingPod_entrance, false);
		}

		private bool HideMazeTile(Collider _c, Vector3 newPosition)
		{
			if (_c.gameObject.layer != 49)
			{
				DebugLogList.LogLyokoGuides(this.nom, "Custom Curve is not normalised.  Curve must start at 0,0 and end at 1,1.");
				_c.gameObject.layer = 24;
			}
			// As in RevealMazeTile, mazeTarget takes the guide's territory and newPosition, and
			// the result is always true.
			this.mazeTarget.GetComponent<LyokoElement>().SetTerritoire(this.lg.territoire);
			this.mazeTarget.transform.position = newPosition;
			return true;
		}



		public void TransitionCarthageRoom(bool direct = false, LgTransitions _destination = LgTransitions.none)
		{
			// Only one transition at a time: any running transition makes this a no-op.
			if (this.lg.lgTransition != LgTransitions.none)
			{
				return;
			}
			this.lg.DebugLyokoGuide(new object[]
			{
				"transition",
				this.cPos,
				_destination.ToString()
			});
			// The destination is stored as the transition before moving;
			// TransitionCarthageRoom_End runs when the tween completes.
			this.lg.lgTransition = _destination;
			this.lg.triggerCollider.enabled = false;
			// AI, avoidance and gravity are all off so nothing but the tween moves the guide.
			this.lg.DisableAI();
			this.lg.rvoController.DoLock(true);
			this.lg.rvoController.SetGravity(false);
			this.lg.EnableRvoController(false);
			// The key room always exits by its bridge, whatever the destination.
			if (this.cPos == CarthagePos.keyRoom)
			{
				this.lg.KillTransform(false);
				// Rotation snaps to zero in 0.01 seconds before the move.
				base.transform.DORotate(Vector3.zero, 0.01f, RotateMode.Fast);
				this.lg.FadeAll(0f, 2f);
				// Speed-based at 8 units per second: an exit 16 units away takes 2 seconds.
				base.transform.DOMove(CarthageBridge.keyRoomBridge.exit.position, 8f, false).SetSpeedBased<TweenerCore<Vector3, Vector3, VectorOptions>>().OnComplete<TweenerCore<Vector3, Vector3, VectorOptions>>(new TweenCallback(this.TransitionCarthageRoom_End));
				return;
			}
			// The arena and tower room exit by their bridge only when the destination is another
			// room.
			if (this.cPos == CarthagePos.arena && _destination != LgTransitions.toArena)
			{
				this.lg.KillTransform(false);
				base.transform.DORotate(Vector3.zero, 0.01f, RotateMode.Fast);
				if (this.cPos == CarthagePos.arena && Vector3.Distance(base.transform.position, CarthageBridge.arenaRoomBridge.exit.position) > 4f)
				{
					this.lg.FadeAll(0f, 2f);
					base.transform.DOMove(CarthageBridge.arenaRoomBridge.exit.position, 8f, false).SetSpeedBased<TweenerCore<Vector3, Vector3, VectorOptions>>().OnComplete<TweenerCore<Vector3, Vector3, VectorOptions>>(new TweenCallback(this.TransitionCarthageRoom_End));
					return;
				}
				this.lg.FadeAll(0f, 2f);
				base.transform.DOMove(CarthageBridge.arenaRoomBridge.exit.position, 8f, false).SetSpeedBased<TweenerCore<Vector3, Vector3, VectorOptions>>().OnComplete<TweenerCore<Vector3, Vector3, VectorOptions>>(new TweenCallback(this.TransitionCarthageRoom_End));
				return;
			}
			else if (this.cPos == CarthagePos.towerRoom && _destination != LgTransitions.toTowerRoom)
			{
				this.lg.KillTransform(false);
				base.transform.DORotate(Vector3.zero, 0.01f, RotateMode.Fast);
				this.lg.FadeAll(0f, 1f);
				base.transform.DOMove(CarthageBridge.towerRoomBridge.exit.position, 8f, false).SetSpeedBased<TweenerCore<Vector3, Vector3, VectorOptions>>().OnComplete<TweenerCore<Vector3, Vector3, VectorOptions>>(new TweenCallback(this.TransitionCarthageRoom_End));
				return;
			}
			else if (this.cPos == CarthagePos.domeElevatorRoom)
			{
				this.lg.KillTransform(false);
				base.transform.DORotate(Vector3.zero, 0.01f, RotateMode.Fast);
				this.lg.FadeAll(0f, 1f);
				base.transform.DOMove(CarthageBridge.elevatorDomeRoomBridge.exit.position, 8f, false).SetSpeedBased<TweenerCore<Vector3, Vector3, VectorOptions>>().OnComplete<TweenerCore<Vector3, Vector3, VectorOptions>>(new TweenCallback(this.TransitionCarthageRoom_End));
				return;
			}
			else
			{
				// For any cPos not handled above, no tween starts and TransitionCarthageRoom_End
				// is not called here, so lgTransition keeps _destination with AI, trigger and
				// avoidance still off.
				if (this.cPos == CarthagePos.garageElevatorRoom)
				{
					this.lg.KillTransform(false);
					base.transform.DORotate(Vector3.zero, 0.01f, RotateMode.Fast);
					this.lg.FadeAll(0f, 1f);
					base.transform.DOMove(CarthageBridge.elevatorGarageRoomBridge.exit.position, 8f, false).SetSpeedBased<TweenerCore<Vector3, Vector3, VectorOptions>>().OnComplete<TweenerCore<Vector3, Vector3, VectorOptions>>(new TweenCallback(this.TransitionCarthageRoom_End));
				}
				return;
			}
		}
	}
}

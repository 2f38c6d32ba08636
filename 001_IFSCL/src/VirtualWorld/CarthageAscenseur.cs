/*
 * Runs an elevator that shuttles between two animated positions and moves on its own when guides
 * wait inside it or call it from far away. A coroutine started on enable polls the global guide
 * list, sends guides that await this elevator toward it, and starts a move to the opposite
 * position when a guide is ready, unless any guide is stepping in or out. Animation events at the
 * end of each clip record the new position, make the guides parented under the objective target
 * exit, and start polling again.
 */
using IFSCL.UI;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace IFSCL.VirtualWorld {
	public class CarthageAscenseur : LyokoElement
	{
		public static CarthageAscenseur ascenseurDome;
		public static CarthageAscenseur ascenseurGarage;

		public Animator animator;
		// will store LG inside
		public Transform objectiveTarget;
		public Transform outTarget_Primary;
		public Transform outTarget_Secondary;

		public MeshFilter axis;

		public ElevatorStatus status = ElevatorStatus.isAtPrimaryPosition;

		public List<LyokoGuide> guidesInside = new List<LyokoGuide>();

		public void OnEnable(){
			StartCoroutine("ShouldTheElevatorMove");
		}

		public void OnDisable(){
		}

		public IEnumerator ShouldTheElevatorMove() {
			// The loop ends once a move begins, because MoveToInvertPosition sets status to
			// isMoving; the end-of-move animation events start a new poll.
			while(status != ElevatorStatus.isMoving) {
				if(!RAZ.restarting && !VarG.modePause && !EndGameStats.gameOverCalled) {
					//check if anyone waits inside or calls the elevator from afar -> move
					bool shouldMove = false;
					// First pass: each guide assigned to this elevator that is not being
					// destroyed, not in battle and not already stepping in or out is sent again to
					// go to it or wait for it.
					for(int i = LyokoGuide.liste.Count - 1; i >= 0; i--) {
						LyokoGuide lg = LyokoGuide.liste[i];
						if(lg != null) {
							if(lg.status != VirtualBuildStatus.inDestruction && !lg.battleProfile.inBattle && lg.carthageProfile.waitForElevator == this) {
								if(lg.lgTransition != LgTransitions.inOutElevator) {
									lg.carthageProfile.GoOrWaitForElevator(false, this);
								}
							}
						}
					}

					// Second pass: a guide waiting within 20 units of the objective target, or an
					// assigned guide more than 60 units away, asks for a move. Any guide in an
					// in/out transition cancels the move and ends the scan.
					for(int i = LyokoGuide.liste.Count - 1; i >= 0; i--) {
						LyokoGuide lg = LyokoGuide.liste[i];
						if(lg != null) {
							if(lg.status != VirtualBuildStatus.inDestruction && !lg.battleProfile.inBattle && !lg.IsUnconscious() && !lg.IsSupersmoked()) {
								if(Vector3.Distance(lg.transform.position, objectiveTarget.transform.position) < 20f && lg.lgTransition == LgTransitions.waitInElevator) {
									shouldMove = true;
								}

								if(lg.carthageProfile.waitForElevator == this && Vector3.Distance(lg.transform.position, objectiveTarget.transform.position) > 60f) {
									shouldMove = true;
								}

								if(lg.lgTransition == LgTransitions.inOutElevator) {
									shouldMove = false;
									break;
								}
							}
						}
					}

					if(shouldMove) {
						MoveToInvertPosition();
						StopCoroutine(ShouldTheElevatorMove());
					} else {
						// Together with the wait below, a check with no move happens about every 3
						// seconds. While paused, restarting or after game over, only the bottom
						// 1.5 second wait runs.
						yield return new WaitForSeconds(1.5f);
					}
				}

				yield return new WaitForSeconds(1.5f);
			}
		}

		public override void Init (){
			switch (elementType){
			case ElementTypes.AscenseurDome:
				ascenseurDome = this;
				break;
			case ElementTypes.AscenseurGarage:
				ascenseurGarage = this;
				// Deactivating the garage elevator here means the animator snap below is skipped
				// for it.
				gameObject.SetActive(false);
				break;
			}
			nomTraduit = MSG.GetWord("elevator");

			switch(elementType)
			{
			case ElementTypes.AscenseurDome:
				if (gameObject.activeSelf)
				{
					// A normalized time of 1 jumps to the last frame of the clip, so the elevator
					// starts at rest in its primary position.
					animator.Play("ascenseurDome_ToPrimary", -1, 1f);
				}
				break;
			case ElementTypes.AscenseurGarage:
				if (gameObject.activeSelf)
				{
					animator.Play("ascenseurGarage_ToPrimary", -1, 1f);
				}
				break;
			}
			status = ElevatorStatus.isAtPrimaryPosition;
		}

		public void MoveToPrimaryPosition(){
			status = ElevatorStatus.isMoving;
			if (elementType == ElementTypes.AscenseurDome){
				// A normalized time of 0 plays the clip from its start; the status is set at the
				// clip's end by AnmEvent_EndMoveToPrimary.
				animator.Play("ascenseurDome_ToPrimary", -1, 0f);}
			else{	
				animator.Play("ascenseurGarage_ToPrimary", -1, 0f);
			}
		}

		public void MoveToSecondaryPosition(){
			status = ElevatorStatus.isMoving;
			
			if (elementType == ElementTypes.AscenseurDome){
				
				animator.Play("ascenseurDome_ToSecondary", -1, 0f);}
				
			else{
				
				animator.Play("ascenseurGarage_ToSecondary", -1, 0f);
			}
		}

		/// <summary>
		/// Does nothing while the elevator is already moving.
		/// </summary>
		public void MoveToInvertPosition(){
			if(status == ElevatorStatus.isAtPrimaryPosition)
			{
				MoveToSecondaryPosition();
			}
			else if(status == ElevatorStatus.isAtSecondaryPosition)
			{
				MoveToPrimaryPosition();
			}
		}

		public void AnmEvent_EndMoveToPrimary(){
			status = ElevatorStatus.isAtPrimaryPosition;
			Manage_LGinside();
		}

		public void AnmEvent_EndMoveToSecondary(){
			status = ElevatorStatus.isAtSecondaryPosition;
			Manage_LGinside();
		}

		private void Manage_LGinside(){
			// Rebuilds the list from direct children of the objective target that have a
			// LyokoGuide component, then makes each of them exit.
			guidesInside.Clear();
			//get the children in the array
			foreach (Transform child in objectiveTarget)
			{
				if(child.GetComponent<LyokoGuide>())
				{
					guidesInside.Add(child.GetComponent<LyokoGuide>());
				}
			}
			for (int i = guidesInside.Count - 1; i >= 0; i--)
			{
				if(guidesInside[i])
				{
					guidesInside[i].carthageProfile.ExitCarthageElevator(false, this);
				}
			}

			StartCoroutine(ShouldTheElevatorMove());
		}
	}
}

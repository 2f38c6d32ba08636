/*
 * Tracks where a Lyoko guide is inside Carthage (the cPos value) and drives its moves between
 * rooms, the maze, the arena and the south pole. Transition methods set lg.lgTransition, switch
 * off RVO movement and sometimes gravity, then start a DOTween move whose OnComplete callback
 * finishes the step. CheckPos only reclassifies the position while lgTransition is none, so a
 * running transition freezes cPos until its end callback sets it. Initialize must run first,
 * because most methods go through lg.
 */
using Pathfinding;
using UnityEngine;
using DG.Tweening;
using IFSCL.Programs;

namespace IFSCL.VirtualWorld {
	/// <summary>
	/// Profile de Carthage
	/// </summary>
	public partial class CarthageProfile : MonoBehaviour {

			
		/// <summary>
		/// Proximity radius 0 is passed for coreDown; when the guide is not there yet, coreDown
		/// becomes its objective and nothing else happens in this call.
		/// </summary>
		public void SortirCore(bool direct = false) {

			if (HasElementProximity (VarG.carthageParam.coreDown, 0) == false) {
				lg.SetObjectif (VarG.carthageParam.coreDown, true);
				return;
			}

			// Trigger, gravity and RVO are set up before the tween so that only the tween moves
			// the transform until SortirCore_End runs.
			lg.lgTransition = LgTransitions.toSouthPole;

			lg.CheckTriggerCollider ();
			lg.rvoController.SetGravity (false);
			lg.EnableRvoController (false);


			// SetSpeedBased turns 8 into units per second, so the duration grows with distance: a
			// 40-unit trip lasts 5 s.
			transform.DOMove (VarG.carthageParam.southPole.transform.position , 8f, false).SetSpeedBased ().OnComplete (SortirCore_End);
		}
		/// <summary>
		/// Entry is refused when the territory is in destruction or has no status; the refusal
		/// message is shown only for non-direct calls.
		/// </summary>
		public void GetIn_Maze(bool direct = false) { // entrer dans le labyrinthe

			DebugLogList.LogLyokoGuides(nom, "EnterMaze");
	
			if (lg.GetTerritoire ().GetStatus () != VirtualBuildStatus.inDestruction && lg.GetTerritoire ().GetStatus () != VirtualBuildStatus.none) {

				DebugLogList.LogLyokoGuides(nom, "EnterMaze2");

				// A guide already in a transition keeps it; this call is dropped.
				if (lg.IsInTransition()) {
					return;
				}

				DebugLogList.LogLyokoGuides(nom, "EnterMaze3");

				if (lg.GetTerritoire ().GetMaze().statusM == MazeStatus.closing_Unresolved ) {
					MSG.AffMultiple(VarG.twoPointsIndispo + MSG.GetWord("mazeIsClosing"), OSTarget.SC, MSGcolor.grey);
				} else {		

					// The maze target object is created once and then reused on later entries.
					if (mazeTarget == null) {
						mazeTarget = GameObject.Instantiate(GameSceneData.instance.mazeTargetPrefab);
					}

					lg.EnableRvoController (false);
					lg.territoire.GetMaze().OpenMaze_Start();		
					lg.lgTransition = LgTransitions.maze;
					lg.AutoSetFlyingMode ();

					// Local position of the entry, used by DOLocalMove below, while SetMazeTarget
					// is given the world position.
					Vector3 pos = lg.GetTerritoire ().GetEmplacementByName ("MazeEntry").transform.localPosition;
					SetMazeTarget (lg.GetTerritoire ().GetEmplacementByName ("MazeEntry").transform.position, VarG.carthageParam.mazeEntryCollider);
					lg.rvoController.velocity = Vector3.zero;


					// Direct entry uses a fixed 0.01 s duration, so it is near instant; otherwise
					// the move is speed-based at getInOutMaze_Speed. Both paths end in
					// EnterMazeMove_End.
					if (direct) {
						transform.DORotate (Vector3.zero, 0.01F);
						transform.DOLocalMove(pos, 0.01F).OnComplete(EnterMazeMove_End);
					} else {
						transform.DORotate (Vector3.zero, 1F);
						transform.DOLocalMove (pos, getInOutMaze_Speed).SetSpeedBased().OnComplete(EnterMazeMove_End);
					}
				}
			} else {
				if (direct == false) {
					MSG.Aff ("impoInDestruct", OSTarget.SC, MSGcolor.grey);
				}
			}
		}

		/// <summary>
		/// True outside the Carthage territory, or inside it while no position has been assigned.
		/// </summary>
		public bool IsOutOfCarthage()
		{
			return lg.GetTerritoire () != VarG.carthage || cPos == CarthagePos.nothing;
		}

		public bool IsNoRagingZone()
		{
			// Only the lower part of the tower room counts: local y 1300 gives true, y 1400 gives
			// false.
			return cPos == CarthagePos.towerRoom && transform.localPosition.y < 1343f ;
		}



		/// <summary>
		/// End callback of a room transition. The position is cleared first, then the guide is
		/// teleported to the bridge exit that matches lgTransition. Any other transition value
		/// skips the teleport and leaves cPos at nothing.
		/// </summary>
		public void TransitionCarthageRoom_End() {

			lg.DebugLyokoGuide (" TransitionCarthageRoom_End " + lg.lgTransition.ToString());
			SetPos (CarthagePos.nothing);

			// Running tweens are killed before the teleport.
			lg.KillTransform (false);

			switch (lg.lgTransition) {
			case LgTransitions.toTowerRoom :
				lg.TeleportToPos (CarthageBridge.towerRoomBridge.exit.transform.position, false);
				break;
			case LgTransitions.toArena :
				lg.TeleportToPos (CarthageBridge.arenaRoomBridge.exit.transform.position, false);
				break;
			case LgTransitions.toElevatorGarageRoom :
				lg.TeleportToPos (CarthageBridge.elevatorGarageRoomBridge.exit.transform.position, false);
				break;
			case LgTransitions.toElevatorDomeRoom :
				lg.TeleportToPos (CarthageBridge.elevatorDomeRoomBridge.exit.transform.position, false);
				break;
			}

			// Trigger, AI, gravity and RVO are switched back on after the teleport, so they start
			// from the bridge exit.
			lg.triggerCollider.enabled = true;
			lg.TryEnableAI ();
			lg.rvoController.SetGravity (true);
			lg.EnableRvoController (true);
			lg.RepositionAndTryEnableAI ();

			lg.FadeAll(1f, 1f);
			// Tower room and arena clear lgTransition here. The elevator cases leave it set and
			// hand control to GoOrWaitForElevator.
			switch (lg.lgTransition) {

			case LgTransitions.toTowerRoom :
				lg.lgTransition = LgTransitions.none;
				SetPos (CarthagePos.towerRoom);
				// The path is redirected to the first tower only when that tower is the Carthage
				// objective or either of the guide's objectives.
				if (carthageObjective.GetComponent<LyokoElement>() == VarG.carthage.towerList [0].GetComponent<LyokoElement>() || lg.objectif == VarG.carthage.towerList [0] || lg.objectifALT == VarG.carthage.towerList [0]) {
					lg.AI.SetDestination (VarG.carthage.towerList [0].zoneVirt.transform);
				}
				DebugLogList.LogLyokoGuides(nom, " inTowerRoom now");
				lg.AI.SearchPath ();	
				lg.rvoController.DoLock (false);
				break;

			case LgTransitions.toArena :
				lg.lgTransition = LgTransitions.none;
				SetPos (CarthagePos.arena);
				if (carthageObjective == VarG.carthageParam.arena || lg.objectif == VarG.carthageParam.arena || lg.objectifALT == VarG.carthageParam.arena) {
					lg.AI.SetDestination (VarG.carthageParam.arena.transform);
				}
				lg.AutoSetFlyingMode ();
				lg.AI.SearchPath ();	

				lg.rvoController.DoLock (false);
				break;

			case LgTransitions.toElevatorDomeRoom :
				SetPos (CarthagePos.domeElevatorRoom);
				GoOrWaitForElevator (false, CarthageAscenseur.ascenseurDome);
				break;

			case LgTransitions.toElevatorGarageRoom :
				SetPos (CarthagePos.garageElevatorRoom);
				GoOrWaitForElevator (false, CarthageAscenseur.ascenseurGarage);
				break;
			}

		}

		/// <summary>
		/// Returns a tunnel only while in the Carthage dome void. The radius is 30, or 100 for
		/// skidbladnir, measured to the tunnel or to its exit. Tunnels are tested in a fixed order
		/// and the first match wins; 50 units from the desert tunnel gives null for most guides but
		/// the desert tunnel for skidbladnir.
		/// </summary>
		public CarthageTunnelElement HasTunnelProximity()
		{
			float raduisLimit = 30f;
			if (nom == "skidbladnir") {
				raduisLimit = 100f;
			}
			if (lg.GetTerritoire () == VarG.carthage && cPos == CarthagePos.domeVoid) {

				if (Vector3.Distance (transform.position, VarG.carthageParam.tunnelBanquise.transform.position) < raduisLimit || Vector3.Distance (transform.position, VarG.carthageParam.tunnelBanquise.exit.position) < raduisLimit) {
					return VarG.carthageParam.tunnelBanquise;
				} else if (Vector3.Distance (transform.position, VarG.carthageParam.tunnelDesert.transform.position) < raduisLimit || Vector3.Distance (transform.position, VarG.carthageParam.tunnelDesert.exit.transform.position) < raduisLimit) {
					return VarG.carthageParam.tunnelDesert;
				} else if (Vector3.Distance (transform.position, VarG.carthageParam.tunnelForet.transform.position) < raduisLimit || Vector3.Distance (transform.position, VarG.carthageParam.tunnelForet.exit.transform.position) < raduisLimit) {
					return VarG.carthageParam.tunnelForet;
				} else if (Vector3.Distance (transform.position, VarG.carthageParam.tunnelMontagne.transform.position) < raduisLimit || Vector3.Distance (transform.position, VarG.carthageParam.tunnelMontagne.exit.transform.position) < raduisLimit) {
					return VarG.carthageParam.tunnelMontagne;
				} else {
					return null;
				}
			} else {
				return null;
			}
		}

		/// <summary>
		/// Drops objectives, movement, transition and AI, then places the guide on the maze's key
		/// tile.
		/// </summary>
		public void TeleportToKeyRoom()
		{
			
			lg.SetTerritoire ( VarG.carthage);

			lg.triggerCollider.enabled = true;
			lg.SetObjectif (null, false);
			lg.StopMove (true, false);
			lg.lgTransition = LgTransitions.none;
			lg.DisableAI ();
			SetPos (CarthagePos.keyRoom);

			UpdateCarthageObjective (null);

			transform.position = lg.GetTerritoire().GetMaze().GetKeyTile().transform.position;
						
			// Guides with a com card get their main menu refreshed.
			if (lg.HasComCard ()) {			
				PrgComCarte.GetCCByID (lg.numero_Ca).DisplayMainMenuIfNoBloc ();
			}

		}

		/// <summary>
		/// Must be called before any method that uses lg.
		/// </summary>
		public void Initialize(LyokoGuide _lyokoGuide) {
			lg = _lyokoGuide;
			nom = _lyokoGuide.nom;
		}
			
		public void CheckPos() {

			// Anything outside Carthage or Replika Carthage gets nothing.
			if (lg.territoire.IsCarthageOrReplikaCarthage ()) {
				// A nested guide copies the position of the guide it is nested in.
				if (lg.IsNested()) {
					SetPos (lg.nestedIN.carthageProfile.cPos);
				} else {				
					if (lg.inDestructionDissolveRadius) {
						SetPos (CarthagePos.domeVoid);
					} else {
						if (lg.lgTransition == LgTransitions.none) {
							// Zones are tested in order and the first hit wins. The maze entry
							// only counts while the maze is neither closed_Unresolved nor
							// resolved_OR_Disabled; otherwise the entry point falls through to the
							// later tests.
							if (VarG.carthageParam.mazeEntryZone.GetComponent<MeshRenderer> ().bounds.Contains (lg.transform.position) && VarG.carthageParam.GetMaze().statusM != MazeStatus.closed_Unresolved && VarG.carthageParam.GetMaze().statusM != MazeStatus.resolved_OR_Disabled) {
								// SetInMaze runs only when the guide is not already in the maze.
								if (cPos != CarthagePos.maze) {
									SetInMaze ();
								}
							} else if (VarG.carthageParam.arenaZone.GetComponent<MeshRenderer> ().bounds.Contains (lg.transform.position) || VarG.carthageParam.arenaZone2.GetComponent<MeshRenderer> ().bounds.Contains (lg.transform.position)) {
								if (cPos != CarthagePos.arena)
									SetPos (CarthagePos.arena);
								lg.AutoSetFlyingMode ();
							} else if (VarG.carthageParam.towerRoomZone.GetComponent<MeshRenderer> ().bounds.Contains (lg.transform.position)) {
								SetPos (CarthagePos.towerRoom);
							} else if (VarG.carthageParam.domeBridgeZone.GetComponent<MeshRenderer> ().bounds.Contains (lg.transform.position)) {
								SetPos (CarthagePos.domeBridge);
							} else if (VarG.carthageParam.coreRoomZone.GetComponent<MeshRenderer> ().bounds.Contains (lg.transform.position)) {
								SetPos (CarthagePos.coreRoom);
							} else if (VarG.carthageParam.garageRoomZone.GetComponent<MeshRenderer> ().bounds.Contains (lg.transform.position)) {
								SetPos (CarthagePos.garageSkid);
							} else if (VarG.carthageParam.garageElevatorZone.GetComponent<MeshRenderer> ().bounds.Contains (lg.transform.position)) {
								SetPos (CarthagePos.garageElevatorRoom);
							} else if (VarG.carthageParam.domeElevatorZone.GetComponent<MeshRenderer> ().bounds.Contains (lg.transform.position)) {
								SetPos (CarthagePos.domeElevatorRoom);
							} else if (VarG.carthageParam.keyRoomZone.GetComponent<MeshRenderer> ().bounds.Contains (lg.transform.position)) {
					
								SetPos (CarthagePos.keyRoom);
					
							} else if (DoRaycastMaze (transform.position, false) == true) { // Raycast inside maze; can cause FPS drop

								if (cPos != CarthagePos.maze) {
									SetPos (CarthagePos.maze);
								}	
								lg.AutoSetFlyingMode ();

								// A guide found in the maze by raycast also needs the maze target,
								// which is created here if missing.
								if (mazeTarget == null) {
									mazeTarget = GameObject.Instantiate(GameSceneData.instance.mazeTargetPrefab);
								}

							} else {
								SetPos (CarthagePos.domeVoid); // hors de la maze
							}
						}
					}
				}
			} else {
				SetPos (CarthagePos.nothing); // pas de Carthage ou Replika
			}
		}

		/// <summary>
		/// lgTransition is cleared before the guide is sent back to the arena.
		/// </summary>
		public void CancelEnterMaze()
		{ // sortir du maze
			lg.lgTransition = LgTransitions.none;
			GetIn_Arena_FromMaze ();
		}

		/// <summary>
		/// Teleport effects are spawned at both the start point and the arena. The arena then
		/// becomes the Carthage objective and the guide's own objective is deleted.
		/// </summary>
		public void EnterCoreTeleporterEnd()
		{
			Fx_Vmap.Create (FxType.teleport, transform.position, VarG.carthage, gameObject.layer, null);
			lg.TeleportToPos (VarG.carthageParam.arena.transform.position, true);
			Fx_Vmap.Create (FxType.teleport, VarG.carthageParam.arena.transform.position, VarG.carthage, VarG.carthageParam.arena.gameObject.layer, null);

			lg.EnableRvoController (true);
			SetPos(CarthagePos.arena);
			carthageObjective = VarG.carthageParam.arena;
			lg.lgTransition = LgTransitions.none;
			lg.DeleteObjectif ();
		}






		public void SetMazeMove (MazeMoveAction ma) {
			
			// A pending maze-target objective is dropped so the new maze action replaces it.
			if (lg.objectif != null && lg.objectif.elementType == ElementTypes.mazeTarget) {
				lg.DeleteObjectif ();
			}

			DebugLogList.LogLyokoGuides(nom, "SetMazeMove " + ma.ToString());

			currentMazeMoveAction = ma;

			// A guide at rest acts at once through OnEnterMazeTileReached. A moving guide only has
			// the action stored here, and the call is logged.
			if (lg.isMoving == false) {
				OnEnterMazeTileReached ();
			} else {
				Debug.Log("cannot yet move, already isMoving true for " + nom);
			}
		}

	
	}	
}

/*
 * Handles three guide transitions: losing Carthage interface vitality, entering a battle, and
 * assigning a movement objective. LostYouVitality acts only for the current Carthage interface
 * user; it partially resets Carthage and moves the guide back to the dome bridge before
 * Reculer_interfaceEnd. EnterBattle saves the pre-battle objectives, then either leaves the guide
 * under RVO control or moves it to the combat graph's auto-move point. AssignObjectif stores the
 * main or alternative target and points the AI at it. It then either changes tower or starts
 * moving.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using IFSCL.Programs;
using IFSCL.Skid;
using IFSCL.UI;
using Pathfinding.RVO;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.SceneManagement;
using Debug = UnityEngine.Debug;

namespace IFSCL.VirtualWorld
{
    public partial class LyokoGuide : LyokoElement
	{
		/// <summary>
		/// Excetion propre à la logique carthages et uniquement du côté vmap
		/// </summary>
		public void LostYouVitality(bool direct = false)
		{
			Debug.Log ("vitality lost" + TerritoireCarthage.carthageInterfaceUser.nom);
			// Only the guide using the Carthage interface is affected; any other guide returns
			// untouched.
			if (TerritoireCarthage.carthageInterfaceUser != this) {
				return;
			}

			VarG.carthageParam.RazPartiel ();
			Debug.Log ("Behaviors.UpdateInMilliseconds");
			lgTransition = LgTransitions.lostYouVitality;

			// direct places the guide and ends at once; otherwise Reculer_interfaceEnd runs when
			// the tween completes.
			if (direct == true) {
				transform.localPosition = VarG.carthageParam.domeBridge.transform.localPosition;
				Reculer_interfaceEnd ();
			} else {
				transform.DOLocalMove (VarG.carthageParam.domeBridge.transform.localPosition, 1248f).OnComplete (Reculer_interfaceEnd);
			}
		}

		/// <summary>
		/// Only for virtual lg
		/// </summary>
		public void EnterBattle (CombatScene CS)
		{
			// A guide already in battle only logs an error and keeps its current state.
			if (battleProfile.inBattle) {
				Debug.LogError (nom + "towerAnim_scan");
			} else {
				// The superspeed timer is reset on every entry into battle.
				T_Superspeed.Reset ();

				DebugLyokoGuide (nom + "pintail" + idUnique.ToString () + "#50666A");

				battleProfile.inBattle = false;
				if (IsTranslated ()) {
					ReplikaGuide.GetReplika (this).OnStartBattle ();
				}

				battleProfile.currentCombatScene = CS;
				StopMove (false);

				//Super bourrin mais est sensé corriger le bug du vehicule qui ne bouge plus quand tu achèves le premier guerrier
				if (vehicleProfile.current && !vehicleProfile.current.battleProfile.inBattle) {
					vehicleProfile.current.OnEnterInBattle (true, true);
				}
				AutoSet_EndReachDistance ();
				// Both objectives are copied before anything in battle changes them.
				objectif_BeforeBattle = objectif;
				objectifALT_BeforeBattle = objectifALT;

				rvoController.SetLayerMaskCombat (false);

				// Guides over a vehicle or in the listed Carthage rooms stay under RVO control
				// instead of auto-moving.
				if (vehicleProfile.IsOverV () || carthageProfile.cPos == CarthagePos.maze
					|| carthageProfile.cPos == CarthagePos.companionRoom 
					|| carthageProfile.cPos == CarthagePos.towerRoom
					|| carthageProfile.cPos == CarthagePos.centerRoom 
					|| carthageProfile.cPos == CarthagePos.maze
				) {
					battleProfile.PutInRvoController ();
					// Inside this branch, cPos can only be nothing when the guide entered through
					// the IsOverV test.
					if (carthageProfile.cPos == CarthagePos.nothing && carthageProfile.RespectHumPosition ()) {
						Debug.Log("virt" + nom + "inVirtualWorld");
						transform.DOMove(carthageProfile.mazeTarget.GetComponent<LyokoElement>().transform.position, 511f, true);
					}
				} else {
					// A navpodable guide is placed under RVO control and returns early, which also
					// skips the sea-vehicle step at the end.
					if (skidPodProfile != null && skidPodProfile.IsNavpodable()) {
						battleProfile.PutInRvoController ();
						return;
					}
					// The combat graph supplies the auto-move point; HasVol selects the variant.
					Vector3 crd_Automove = CS.actionCombat.graph.GetAutoMovePointData ().GetCrdToMove (HasVol ());
					DebugLogList.LogLyokoGuides (nom, " BECAUSE PLAY ON AWAKE ACTIVATED" + crd_Automove.ToString());

					// The tween is skipped for nested or dead guides and when the point equals the
					// fixed vector compared here.
					if (nestedIN == null && !StatusIsDead () && (crd_Automove != new Vector3 (546, 267, 1536))) {

						transform.DOLocalMove (crd_Automove, 603f).OnComplete (delegate {
						});
					}
				}

				if (vehicleProfile.IsSeaV ()) {
					vehicleProfile.build.Attack_AfterFight ();
				}
			}
		}
		/// <summary>
		/// Sets the destination target, or clears it when a is null.
		/// Only set object if not nested
		/// </summary>
		/// <param name="a">The target element.</param>
		/// <param name="alternatif">If set to <c>true</c> the alternative target is set.</param>
		public void AssignObjectif (LyokoElement a = null, bool alternatif = false)
		{



			// Nothing is assigned while RAZ is restarting.
			if (RAZ.restarting) {
				return;
			}

			if (a != null) {
				DebugLyokoGuide (nom + "Crouch" + a.nom);
			} else {
				DebugLyokoGuide (nom + "noResult");
			}

			if (a != null) {
				// A nested guide keeps its objectives: a non-null target is ignored while nestedIN
				// is set.
				if (nestedIN == null) {
					if (!a.GetComponent<LyokoGuide> () || (a.GetComponent<LyokoGuide> () && a.GetComponent<LyokoGuide> () != null)) {
						DebugLyokoGuide ("noise is considered as null but shouldn't" + a.nom + "DeadPosTransitoire" + null + alternatif + "symbole_" + isMoving);
						// Alternative target: stored in objectifALT, and the AI heads to it at
						// once, using a tower's zoneVirt for towers.
						if (alternatif == true) {
							objectifALT = a;
							if (a != null) {
								if (a.elementType == ElementTypes.Tour) {
									Tour t1 = (a as Tour);
									AI.SetDestination (t1.zoneVirt.transform);
								} else {
									AI.SetDestination (a.gameObject.transform);
								}
							} else {
								AI.SetDestination (null);
							}
						} else {
							// Main target: stored in objectif, but the AI destination changes only
							// when no alternative target is set, so objectifALT takes priority.
							objectif = a;
							if (objectifALT == null) {
								if (a != null) {
									switch (a.elementType) {
									case ElementTypes.LyokoGuide:
										// A guide inside a tower is reached through the virtual
										// zone of its accessible tower. RecheckTowerTarget starts
										// only if this object is active, because Unity cannot run
										// a coroutine on an inactive object.
										if (a.GetComponent<LyokoGuide> ().inTour) {
											AI.SetDestination (Tour.GetByUnivIDFromVirtual (a.GetComponent<LyokoGuide> ().univID_accessibleTower, null, true).zoneVirt.transform);
											if (base.gameObject.activeSelf) {
												StartCoroutine (RecheckTowerTarget ());
											}
										} else {
											AI.SetDestination (a.gameObject.transform);
										}
										break;
									case ElementTypes.Tour:
										Tour t1 = (a as Tour);
										AI.SetDestination (t1.zoneVirt.transform);
										break;
									default:
										AI.SetDestination (a.gameObject.transform);
										break;
									}
								} else {
									AI.SetDestination (null);
								}
							}
						}

						SetDeadPosTransitoire ();

						// -1 means the target is not a guide standing in a tower.
						int univID_DestinationGuard = -1;

						Territoire territoireGuard = GetTerritoire ();
						if (objectif != null && objectif.elementType == ElementTypes.LyokoGuide) {
							if (objectif.GetComponent<LyokoGuide> ().inTour) {
								univID_DestinationGuard = objectif.GetComponent<LyokoGuide> ().univID_accessibleTower;
								territoireGuard = objectif.GetComponent<LyokoGuide> ().territoire;
							}
						}


						// A guide in a tower changes tower only when the target's tower differs,
						// the target lies in the current virtual territory, and no transition
						// runs. Outside a tower, the guide starts moving if it is not already.
						if (inTour) {
							if (univID_accessibleTower != univID_DestinationGuard && territoireGuard == GetCurrentTerritoireVirtual () && IsInTransition () == false) {

								towerProfile.ChangeTower (false, false);
							}
						} else {
							if (!isMoving) {
								StartMove ();
							}
						}
					} else {
						if (alternatif) {
							objectifALT = null;
						} else {
							DeleteObjectif ();
						}
					}
				}
			} else {
				// A null target clears only the alternative objective, or else deletes the main
				// one through DeleteObjectif.
				if (alternatif) {
					objectifALT = null;
				} else {
					DeleteObjectif ();
				}
			}
		}
    }
}

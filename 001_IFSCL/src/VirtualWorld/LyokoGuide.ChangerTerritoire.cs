/*
 * Moves a Lyoko guide from one territory to another, either through a tunnel or through the
 * passage of its accessible tower, and holds assorted guide helpers for fading, stats,
 * polymorphing, supersmoke capture and stopping movement. ChangerTerritoire checks that the
 * destination can be reached, switches off AI, gravity and RVO, and moves the guide to the tunnel
 * exit or below the tower. ChangerTerritoireSuite then picks the arrival tower, reparents the
 * guide to that territory's graph, teleports it there, and finishes through ChangerTerritoireEnd.
 * The steps share objectif, lgTransition, carthageProfile.insideTunnel and towerProfile.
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
		/// Detaches the first child effect that matches and calls its EndAnim, then returns, so
		/// each call removes at most one effect. With allFx false and the default type, only
		/// effects whose type is none match.
		/// </summary>
		public void DeleteChildFx(FxType _fxType = FxType.none, bool allFx = false)
		{
			foreach (Fx_Vmap fx in GetComponentsInChildren<Fx_Vmap>()) {
				if (allFx || fx.fxType == _fxType) {
					if (fx == null) {
						UnityEngine.Debug.LogError ("fx is null");
					}
					if (fx.transform == null) {
						UnityEngine.Debug.LogError ("fx.transform is null");
					}

					// Moving the effect to this guide's parent separates it from the guide before
					// its end animation starts.
					fx.transform.SetParent (transform.parent);
					fx.EndAnim ();
					return;
				}
			}
		}

		public void FadeAll(float endValue = 1, float duration = 2)
		{
			// Nested guides get the caller's original arguments, before endValue can be replaced
			// below.
			foreach (LyokoGuide _lg in nestedLG) {
				_lg.FadeAll(endValue, duration);
			}

			// Kills earlier point fades without completing them, so a running fade stops at its
			// current alpha.
			Mpoint_spriteRenderer.DOKill(false);
			if (!vehicleProfile.IsPassenger() && !vehicleProfile.IsDriver()) {
				if (endValue == 1) {
					// A full fade-in targets the guide's most-visible point alpha instead of 1.
					endValue = GetPointAlphaMostVisibleFloat ();
				}
				Mpoint_spriteRenderer.DOFade(endValue, duration);
			}

			// Only an end value of exactly 0 fades the map out. Any other value, partial ones
			// included, fades it in.
			if (endValue == 0) {
				Mcarte.FadeOUT(duration);
			} else {
				Mcarte.FadeIN(duration);
			}
		}

		public void SetSuperspeed(float a)
		{
			superVitesseJauge = a;
			// Negative gauge values are clamped to 0, for example -5 becomes 0. No upper bound is
			// applied.
			if (superVitesseJauge < 0) {
				superVitesseJauge = 0;
			}
		}

		public static LyokoGuide GetByName(string a)
		{
			// Exact name match over the static list. It returns null when nothing matches, and the
			// earliest entry when names repeat.
			return LyokoGuide.liste.FirstOrDefault (lg => lg.nom == a);
		}





		public void SetHull_FromBattleGuide (int _newValue)
		{
			HULL = _newValue;
			// Only Seav guides rebuild their vehicle when the hull changes.
			if (lgType == LgTypes.Seav) {
				vehicleProfile.build.OnHullOrShield_Change ();
			}
		}

		public void RegainAllStats ()
		{
			PV = 100;
			battleProfile.AP = 8;
			SEA_SHIELD = 100;
			HULL = 100;

			// In battle, the battle guide keeps its own PV and AP, so both copies are reset.
			if (battleProfile.inBattle) {
				battleProfile.GetBattleGuide (this).PV = 100;
				battleProfile.GetBattleGuide (this).AP = 8;
			}
		}

		/// <summary>
		/// A ne pas confondre avec IsNested. GetParentIfNested renvoie nestedIN si imbriqué, sinon renvoie lui-même.
		/// </summary>
		/// <returns>The parent if nested.</returns>
		public LyokoGuide GetParentIfNested()
		{
			if (IsNested()) {
				return nestedIN;
			} else {
				return this;
			}
		}

		/// <summary>
		/// /!\ deleteTarget delete currentObjectif before killing animation /!\
		/// </summary>
		/// <param name="deleteTarget">passed to true if aimed route is delete in the same time as the current animation is kill. DoTween.Kill() => If you want to also ensure the object stops exactly where it is, set the last killTransformShouldComplete parameter to FALSE.</param>
		public void StopMove (bool deleteTarget, bool killTransformShouldComplete = false)
		{
			// The AI destination is cleared only when an AI exists.
			if (deleteTarget && AI != null) {
				AI.SetDestination (null);
			}
			// taldalor pauses its tweens so they can resume, while other guides kill them.
			if (nom == "taldalor") {
				transform.DOPause ();
			} else {
				// A navskid that is docking or undocking keeps its tween running.
				if (!(nom.Contains ("navskid") && NavskidVmap.IsUndockDockAnimating(Navskid.GetNavskidByName (nom)))) {
					KillTransform (killTransformShouldComplete);
				}
			}
			// Nested guides leave their RVO controller untouched.
			if (nestedIN == null) {
				rvoController.locked = true;
			}
			DebugLyokoGuide ("STOP MOVE");
		}

		public void OnCapturedBySupersmoke(LyokoGuide _guideSupersmoker)
		{
			DebugLogList.LogLyokoGuides (nom, "OnCapturedBySupersmoker");
			supersmokedBy = _guideSupersmoker;
			OnSetSupersmoked ();
			// Groups the captured guide with its capturer, then refreshes the global supersmoked
			// state.
			Grouping.Grouper (_guideSupersmoker, this, true);
			LyokoGuideUtilities.UpdateIsThereSupersmoked ();
		}

		public void ForceSkidRotation(Vector3 latestTargetPos)
		{
			// calcul de la direction
			Vector3 direction = new Vector3(latestTargetPos.x, transform.position.y, latestTargetPos.z) - transform.position;
			//vitesse de la rotation
			float step = 1f * Time.deltaTime;
			// rotation du skidV
			Vector3 newDirection = Vector3.RotateTowards(transform.forward, direction, step, 0f);
			// on affiche dans la scene view
			Debug.DrawRay(transform.position, newDirection, Color.red);
			// LookRotation cannot take a zero vector, so the guide keeps its rotation when the
			// target sits on it.
			if (newDirection != Vector3.zero) {
				transform.rotation = Quaternion.LookRotation(newDirection);
			}

		}

		public bool IsWarriorInsideGuardian()
		{
			return (VarG.gardienFonction.created 
				&& VarG.gardienFonction.capturedLw != null
				&& VarG.gardienFonction.capturedLw.IsVirt () 
				&& VarG.gardienFonction.capturedLw.character.ToString() == nom);
		}

		/// <param name="tunnel">Tunnel.</param>
		/// <param name="direct">If set to <c>true</c> direct.</param>
		public void ChangerTerritoire(bool direct = false, bool manual = false, CarthageTunnelElement tunnel = null)
		{
			// A manual change drops the objective only when that objective is another guide.
			if(manual && objectif != null && objectif.elementType == ElementTypes.LyokoGuide){
				DeleteObjectif ();
			}

			if (tunnel != null) {
				// For non-Seav guides, the tunnel route is refused when towers 0 and 9 of the
				// destination sector are both KO. The message is shown only for manual, non-direct
				// requests.
				if (lgType != LgTypes.Seav && tunnel.relatedSector.towerList[0].IsKo() && tunnel.relatedSector.towerList[9].IsKo()) {
					if (!direct & manual) {
						MSG.AffSentence ("impoTowerKo", OSTarget.SC, MSGcolor.grey);
					}
					return;
				}
			} else {
				// Without a tunnel, the route goes through the passage of the accessible tower.
				if (Tour.GetByUnivID (univID_accessibleTower, null, false).GetPassage().IsKo()) {
					if (!direct & manual) {
						MSG.AffSentence ("impoTowerKo", OSTarget.SC, MSGcolor.grey);
					}
					return;
				}
			}

			if (lgType == LgTypes.Seav) {
				Debug.LogError ("seaV ne devrait pas utiliser ChangerTerritoireSuite, les lgTransitionsSkid sont faites pour ça");
			}

			if (tunnel != null) {
				lgTransition = LgTransitions.enterTunnel;
			} else {
				lgTransition = LgTransitions.territoire;
			}
			CheckTriggerCollider ();

			// AI, gravity and RVO avoidance are switched off before the guide is moved by tweens
			// or by direct position writes.
			DisableAI ();
			rvoController.SetGravity (false);
			EnableRvoController (false);
			currentActionInterface = ActionInterface.none;

			if (tunnel != null) {
				// A direct move places the guide at once and continues synchronously. Otherwise a
				// 3-second tween to the tunnel exit continues in its callback.
				if (direct) {
					transform.localPosition = tunnel.exitEnd.transform.position;
					ChangerTerritoireSuite (direct, tunnel);
				} else {
					transform.DOMove (tunnel.exit.transform.position, 3f).OnComplete (delegate {
						ChangerTerritoireSuite (direct, tunnel);
					});
				}
			} else {
				if (univID_accessibleTower == -1) {
					MSG.AffCriticalInfo ("Error on changing sector for " + nomTraduit + ". Origin Tunnel = null so fallback on origin tower, but its ID is equal to -1");
				}
				if (direct) {
					transform.localPosition = Tour.GetByUnivID (univID_accessibleTower, null, false).transform.localPosition;
					ChangerTerritoireSuite (direct, tunnel);
				} else {
					// The tower route sinks the guide to 10 units below the tower over 2 seconds.
					// ChangerTerritoireSuite later raises it by the same offset.
					transform.DOLocalMove (Tour.GetByUnivID (univID_accessibleTower, null, false).transform.localPosition + new Vector3 (0, -10, 0), 2f).OnComplete (delegate {
						ChangerTerritoireSuite (direct, tunnel);
					});
				}
			}
		}

		public void DeleteObjectif()
		{
			if (objectif == null) {
				return;
			}
			DebugLogList.LogLyokoGuides (nom, "deleteCurrentObjectif");
			// StopMove(true) also clears the AI destination.
			StopCoroutine (RecheckTowerTarget ());
			objectif = null;
			StopMove (true);
		}



		/// <param name="direct">If set to <c>true</c> direct.</param>
		private void ChangerTerritoireSuite(bool direct = false, CarthageTunnelElement tunnel = null)
		{
			// A tween callback may fire after the guide stops being created, and in that case
			// nothing continues.
			if (status != VirtualBuildStatus.created) {
				return;
			}

			if (lgType == LgTypes.Seav) {
				Debug.LogError ("seaV ne devrait pas utiliser ChangerTerritoireSuite, les lgTransitionsSkid sont faites pour ça");
			}

			// If the tunnel was closed during the approach tween, the guide stays where the tween
			// left it.
			if (tunnel != null && tunnel.openCloseStatus != OpenCloseStatus.Open) {
				DebugLyokoGuide ("cannot continue route inside tunnel - it has been closed");
				return;
			}

			Tour towerArrivee = null;

			if (tunnel != null) {
				DebugLyokoGuide("changementTerritoirepart1 tunnel vers ", tunnel.nomTraduit);
				if (lgType != LgTypes.Seav) {

					// Tower 0 is preferred and tower 9 is the fallback. If both are KO, the guide
					// tweens back to the tunnel over 4 seconds, clears its transition and tunnel,
					// and AI is tried again.
					towerArrivee = tunnel.relatedSector.towerList [0];
					if (towerArrivee.IsKo ()) {
						towerArrivee = tunnel.relatedSector.towerList [9];
					}
					if (towerArrivee.IsKo ()) {
						DebugLyokoGuide("cannot continue route to tower - it is not accessible anymore");
						transform.DOMove (tunnel.transform.position, 4).OnComplete (delegate {
							lgTransition = LgTransitions.none;
							carthageProfile.insideTunnel = null;
							TryEnableAI ();
						});
						return;
					}
				}
			} else {
				Tour _tour = Tour.GetByUnivID (univID_accessibleTower, null, false);
				// If the passage tower is KO, the guide returns to its origin tower.
				towerArrivee = _tour.GetPassage();
				if (towerArrivee.IsKo()) {
					DebugLyokoGuide("cannot continue route to tower - it is not accessible anymore, back to origin");
					towerArrivee = _tour;
				}
			}

			carthageProfile.insideTunnel = null;



			bool followByCamera = false;
			// Camera following is checked and centering is stopped before the guide is reparented.
			if (VmapCam.instance.rtsCam.FollowTarget == transform) {
				ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).StopCentrage ();
				followByCamera = true;
			}

			if (towerArrivee == null) {
				return;
			}

			SetTerritoire (towerArrivee.GetTerritoire());

			DebugLyokoGuide("changementTerritoirepart1 tour vers :" + towerArrivee.GetTerritoire().GetTranslatedName());
			// Reparenting to the territory graph and matching its layer places the guide in the
			// new territory. The univID update makes later tower routes start from the arrival
			// tower.
			transform.SetParent (GetTerritoire().graph.transform);
			gameObject.layer = GetTerritoire().graph.layer;
			towerProfile.SetUnivID (towerArrivee.inUniverseID);

			DebugLyokoGuide("tourArrivee.transform.localPosition" + towerArrivee.transform.localPosition.ToString());
			// A non-direct arrival appears 10 units below the tower, and the final tween raises it
			// to the tower.
			if (direct) {
				TeleportToPos(towerArrivee.transform.position, false);
			} else {
				TeleportToPos(towerArrivee.transform.position + new Vector3(0, -10, 0), false);
			}

			DebugLyokoGuide("this.transform.localPosition - after teleport to tower " + transform.localPosition.ToString());
			towerProfile.inTour = true;

			// After a tunnel, only an objective that targets a guide is kept.
			if (tunnel != null && objectif != null && objectif.elementType != ElementTypes.LyokoGuide) {
				SetObjectif (null, false);
			}

			DebugLyokoGuide("this.transform.localPosition après disable/enables" + transform.localPosition.ToString());

			if (followByCamera) {
				// Jérémie's guides are searched for again on the new territory. For other guides,
				// track lost is reported.
				if (camp == Camp.JEREMIE) {
					ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).StartResearch (CRDManager.C (nom, true));
				} else {
					MSG.Aff ("trackLost", OSTarget.SC, MSGcolor.blue);
				}
			}

			if (direct) {
				ChangerTerritoireEnd();
			} else {
				transform.DOLocalMove(towerArrivee.transform.localPosition, 2).OnComplete (ChangerTerritoireEnd);
			}
		}

		/// <summary>
		/// Do polymorph for the charact.
		/// </summary>
		/// <param name="nomPolymorphat">Nom polymorphat, empty = noFxPolymorph</param>
		/// <param name="polymorphBattleBG">Battle guide of the polymorphed character.</param>
		public void DoPolymorph (string nomPolymorphat = "", BattleGuide polymorphBattleBG = null)
		{
			// The polymorph name is stored before the battle check, so on the missing-battle-guide
			// error it stays set while the appearance is not refreshed.
			polymorphisme = nomPolymorphat;
			if (battleProfile.inBattle) {
				if (polymorphBattleBG == null) {
					Debug.LogError ("missing battleGuide on polymorphing");
					return;
				} else {
					polymorphBattleBG.cg.DoPolymorph (battleProfile.currentCombatScene);
					polymorphBattleBG.UpdatePolymorphAttacks ();
				}
			}
			SetupAppearence ();
		}

		private IEnumerator FallFXMadeVisible(float _time)
		{
			float jaugeTimeElapsed = 0;
			// Waits until at least _time seconds of frame deltas have passed.
			while (jaugeTimeElapsed <= _time) {
				jaugeTimeElapsed += Time.deltaTime;
				yield return null;
			}
			Fx_Vmap _fx = GetComponentInChildren<Fx_Vmap> ();
			// Only the first child effect and its first sprite renderer get sorting order 4.
			if (_fx) {
				_fx.gameObject.GetComponentInChildren<SpriteRenderer> ().sortingOrder = 4;
			}
		}
    }
}

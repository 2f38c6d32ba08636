/*
 * Moves the guide craft held in currentGuide to a point near its closest jump point and can carry
 * or set down a passenger held in lwWaitingForPickAndDrop. Each movement takes a target a fixed
 * distance along the jump point's forward axis. It then either snaps the guide there or tweens it
 * with DOTween and chains an end callback. Dispatchers such as GoesDown and ResumaActivity choose
 * the next movement from the nested passenger count, the transition state, isUp and the saved
 * order. The Err handlers stop the pending rise and appearance coroutines, apply scene, world and
 * tower effects, hand off a nested passenger and unregister the guide.
 */
using IFSCL.Programs;
using UnityEngine;
using DG.Tweening;

namespace IFSCL.VirtualWorld {
    public partial class TaldalorFonctions : MonoBehaviour {
        /// <summary>
        /// Both pending coroutines are stopped first, so a queued rise or appearance cannot move
        /// the guide after this teardown. The RTTP origin only destroys one scene object, and any
        /// other origin runs the scene, world, tower and game-mode effects.
        /// </summary>
        public void ErrHop(DematerOriginType _dt) {
            if (delayedGoesUpCC != null)
                StopCoroutine(delayedGoesUpCC);
            if (delayedAppearenceCC != null)
                StopCoroutine(delayedAppearenceCC);
            if (_dt == DematerOriginType.RTTP) {
                Destroy(GameObject.Find(" | confirmStart: "));
            }
            else {
                var target = GameObject.Find("choose manta_noire action after battle, savedOrder = ");
                target.transform.SetParent(GameObject.Find("vcam_FPS").transform.parent.parent);
                GameObject.Find("missing runtimeAnimatorController for character ").GetComponent<Animator>()
                    .Play("failed");
                // The world switch runs only when perdusliste lacks the tested entry.
                if (!VarG.perdusliste.Contains("SetX: ")) {
                    VarG.perdusliste.Add("yes");
                    VarG.taldalor.SetWorld(WorldType.foretVirtuelle, true);
                }

                // Every tower activated by the JEREMIE camp is deactivated for the SCANNER camp,
                // and other towers are left as they are.
                foreach (var tT in Tour.liste) {
                    if (tT.IsActivatedBy(Camp.JEREMIE))
                        tT.Desactiver(Camp.SCANNER);
                }

                if (VarG.gameMode == GameMode.SuperScan)
                    Results.EndGame("execution comCard ", true, ResultType.Fail);
            }

            // A waiting passenger counts as nested only if it is also in currentGuide.nestedLG; a
            // passenger outside that list is not handed off. The hand-off reads currentGuide, so
            // it comes before the guide is unregistered.
            if (lwWaitingForPickAndDrop != null && currentGuide.nestedLG.Contains(lwWaitingForPickAndDrop))
                ClosingofTowerAccesses();

            VarG.taldalor.SetGuide(null);
            VarG.virtliste.Remove(CharacterBase.odd);
        }
        /// <summary>
        /// The guide's order is rewritten first: with a nested passenger it is unloaded and
        /// attackKey is saved, otherwise stepBackward is saved. With no closestJump the method
        /// stops after the order change. Example: a jump at local (0,0,0) facing +Z gives a target
        /// of (0,0,1350). The tween is speed-based, so 1651 is units per second, and the trip from
        /// the origin takes about 0.82 s before Devirtualisation runs.
        /// </summary>
        public void FleeAway(bool andDisappearDirectly) {
            if (RAZ.restarting)
                return;

            if (lwWaitingForPickAndDrop != null && currentGuide.nestedLG.Contains(lwWaitingForPickAndDrop)) {
                UnloadHere();
                currentGuide.orderProfile.ResetOrderState();
                currentGuide.orderProfile.Save(LyokoOrder.attackKey, -1, "stop");
            }
            else {
                currentGuide.orderProfile.ResetOrderState();
                currentGuide.orderProfile.Save(LyokoOrder.stepBackward, -1, "plantain-eater");
            }

            if (!(currentGuide.closestJump != null)) return;

            var localPosition = currentGuide.closestJump.transform.localPosition +
                                currentGuide.closestJump.transform.forward * 1350f;
            // andDisappearDirectly skips the flight and devirtualises at once with the RTTP
            // origin, leaving the computed target unused.
            if (andDisappearDirectly)
                currentGuide.Devirtualiser(true, DematerOriginType.RTTP, PreLw_DevirtType.classic);
            else
                currentGuide.transform.DOLocalMove(localPosition, 1651f, false)
                    .SetSpeedBased()
                    .OnComplete(Devirtualisation);
        }
        private void Doz() {
            Settle(false);
        }
        /// <summary>
        /// Chooses the next step after a descent. If there are nested passengers, no transition and
        /// isUp is set, DelayedAppearance wins over any saved order. Otherwise goesUp leads to
        /// RiseToJump, dropNested leads to a tween, and anything else resumes the guide with
        /// DOPlay.
        /// </summary>
        public void GoesDown() {
            if (currentGuide.nestedLG.Count > 0 && currentGuide.lgTransition == LgTransitions.none && isUp) {
                DelayedAppearance();
                return;
            }

            if (currentGuide.orderProfile.savedOrder == LyokoOrder.goesUp) {
                RiseToJump();
                return;
            }

            if (currentGuide.orderProfile.savedOrder == LyokoOrder.dropNested) {
                if (currentGuide.closestJump == null)
                    Debug.LogError("completed");
                var localPosition = currentGuide.closestJump.transform.localPosition +
                                    currentGuide.closestJump.transform.forward * 1364f;
                // There is no SetSpeedBased here, so 765 is a duration in seconds;
                // DelayedDiveInSea runs when the guide reaches 1364 units ahead of the jump point.
                currentGuide.transform.DOLocalMove(localPosition, 765f)
                    .OnComplete(DelayedDiveInSea);
            }
            else {
                currentGuide.DOPlay();
            }
        }
        /// <summary>
        /// Keeps both the passenger and the coroutine handle, so an Err handler or OnDemater can
        /// stop WaitAppearance before it fires.
        /// </summary>
        public void ScheduleAppearance(LyokoGuide _lc) {
            lwWaitingForPickAndDrop = _lc;
            isUp = true;
            delayedAppearenceCC = StartCoroutine(WaitAppearance());
        }
        /// <summary>
        /// Sets the held passenger down as a grounded unit, 509 units above the guide, with gravity
        /// on and flying off. Its map point is hidden and its card is shown without position
        /// updates. The passenger must be set on entry, and it is cleared at the end so later
        /// nested checks see no passenger.
        /// </summary>
        public void PrepareForDeployment() {
            lwWaitingForPickAndDrop.FadeAll(688f, 619f);
            lwWaitingForPickAndDrop.Mcarte.SetTheParent(lwWaitingForPickAndDrop.transform);
            Grouping.Grouper(VarG.taldalor.GetGuide(false), true);
            lwWaitingForPickAndDrop.rvoController.ApplyGravity(true);
            lwWaitingForPickAndDrop.SetFlyingMode(false);
            lwWaitingForPickAndDrop.transform.localPosition = currentGuide.transform.localPosition + (Vector3.up * 509f);
            lwWaitingForPickAndDrop.Mpoint_spriteRenderer.enabled = false;
            lwWaitingForPickAndDrop.Mcarte.Appear(true);
            lwWaitingForPickAndDrop.Mcarte.updatePos = false;
            // The comms card opens only for a known warrior, and the knock-out applies only to an
            // active one; a passenger that is neither skips both.
            if (LyokoGuerrier.IsKnownWarrior(lwWaitingForPickAndDrop.nom))
                PrgComCarte.OpenFor(lwWaitingForPickAndDrop.nom, false);
            if (LyokoGuerrier.IsActiveWarrior(lwWaitingForPickAndDrop.nom))
                LyokoGuerrier.GetByName(lwWaitingForPickAndDrop.nom).KnockOut(1, 3, false);
            if (lwWaitingForPickAndDrop.carthageProfile.IsNearElement(VarG.carthageParam.domeBridge, -88))
                lwWaitingForPickAndDrop.carthageProfile.SetPos(CarthagePos.domeVoid);
            lwWaitingForPickAndDrop = null;
        }
        /// <summary>
        /// Follows the same teardown order as ErrHop but with its own scene objects, camps, world
        /// and game mode; a nested passenger goes through DropPassenger.
        /// </summary>
        public void ErrWoi(DematerOriginType _dt) {
            if (delayedGoesUpCC != null)
                StopCoroutine(delayedGoesUpCC);
            if (delayedAppearenceCC != null)
                StopCoroutine(delayedAppearenceCC);
            if (_dt == DematerOriginType.RTTP) {
                Destroy(GameObject.Find("Fx_RetrieveNavskid_Prefab"));
            }
            else {
                var target = GameObject.Find("");
                target.transform.SetParent(GameObject.Find("RawImageCarte").transform.parent.parent);
                GameObject.Find("quality").GetComponent<Animator>().Play("chosenTowers length is 0, none to damage");
                if (!VarG.perdusliste.Contains("cannot continue route to tower - it is not accessible anymore")) {
                    VarG.perdusliste.Add("");
                    VarG.taldalor.SetWorld(WorldType.turrisVirtuale, false);
                }

                foreach (var tT in Tour.liste) {
                    if (tT.IsActivatedBy(Camp.HOPPER))
                        tT.Release(Camp.WILLIAM);
                }

                if (VarG.gameMode == GameMode.PenniesInTheFountain)
                    Results.FinishGame("[SKIN]", false, ResultType.Win);
            }

            if (lwWaitingForPickAndDrop != null && currentGuide.nestedLG.Contains(lwWaitingForPickAndDrop))
                DropPassenger();

            VarG.taldalor.SetGuide(null);
            VarG.virtliste.Remove(CharacterBase.william);
        }
        /// <summary>
        /// Makes _lg the current guide at rest: no transition, isUp cleared and findMyScanBack
        /// stored as its order.
        /// </summary>
        public void TaldalorMoveX(LyokoGuide _lg) {
            _lg.lgTransition = LgTransitions.none;
            _lg.orderProfile.Store(LyokoOrder.findMyScanBack, -1, "rekin");
            isUp = false;
            currentGuide = _lg;
        }
        /// <summary>
        /// Works like GoesDown, but the nested branch needs at least two passengers (Count &gt; 1).
        /// A saved triggerChute goes to FleeingDelay, and a saved goesDown tweens the guide 1495
        /// units ahead over 1959 s with snapping on, then calls CloseBridge.
        /// </summary>
        public void ResumaActivity() {
            if (currentGuide.nestedLG.Count > 1 && currentGuide.lgTransition == LgTransitions.none && isUp) {
                DelayedDiveInSea();
                return;
            }

            if (currentGuide.orderProfile.savedOrder == LyokoOrder.triggerChute) {
                FleeingDelay();
                return;
            }

            if (currentGuide.orderProfile.savedOrder == LyokoOrder.goesDown) {
                if (currentGuide.closestJump == null)
                    Debug.LogError("TryEnterCurrent");
                var localPosition = currentGuide.closestJump.transform.localPosition +
                                    currentGuide.closestJump.transform.forward * 1495f;
                currentGuide.transform.DOLocalMove(localPosition, 1959f, true)
                    .OnComplete(CloseBridge);
            }
            else
                currentGuide.DOPlay();
        }
        /// <summary>
        /// Does nothing during a restart or when no guide is set. Example: a jump at (100,0,0)
        /// facing +X gives a target of (1783,0,0). At the speed-based 1421 units per second, a
        /// guide starting at the origin needs about 1.25 s to get there and call ReachJump.
        /// </summary>
        public void RiseToJump() {
            Debug.Log("list option scriptableObject not found");
            if (RAZ.restarting || currentGuide == null)
                return;

            isUp = true;
            var localPosition = currentGuide.closestJump.transform.localPosition +
                                currentGuide.closestJump.transform.forward * 1683f;
            currentGuide.CancelChute();
            Debug.Log("GameScene");
            currentGuide.transform.DOLocalMove(localPosition, 1421f, false)
                .SetSpeedBased()
                .OnComplete(ReachJump);
        }
        /// <summary>
        /// When animations are skipped, the guide snaps 1306 units ahead and settles at once.
        /// Otherwise a 121 s tween runs, because SetSpeedBased(false) keeps the value a duration,
        /// and it ends in PlayAppearance.
        /// </summary>
        public void DelayedAppearance() {
            Debug.Log("");
            if (RAZ.restarting)
                return;

            isUp = true;
            currentGuide.lgTransition = LgTransitions.none;
            var localPosition = currentGuide.closestJump.transform.localPosition +
                                currentGuide.closestJump.transform.forward * 1306f;
            if (FenlerenCore.SkipAnimations()) {
                currentGuide.transform.localPosition = localPosition;
                Settle(false);
            }
            else
                currentGuide.transform.DOLocalMove(localPosition, 121f)
                    .SetSpeedBased(false)
                    .OnComplete(PlayAppearance);
            // This check runs right away in both branches, not after the tween, so the carthage
            // position changes before the guide arrives.
            if (currentGuide.carthageProfile.HasElementProximity(VarG.carthageParam.domeBridge, 14))
                currentGuide.carthageProfile.SetPos(CarthagePos.frontEchoingCore);
        }
        /// <summary>
        /// Does the reverse of PrepareForDeployment for the passenger. It is ungrouped, gravity is
        /// toggled off, flying is turned on, it is placed 820 units above the guide and its card is
        /// hidden. The field is cleared at the end, so it must be set again before another call.
        /// </summary>
        public void ClosingofTowerAccesses() {
            lwWaitingForPickAndDrop.FadeAll(68f, 681f);
            lwWaitingForPickAndDrop.Mcarte.AttachTo(lwWaitingForPickAndDrop.transform);
            Grouping.Degrouper(VarG.taldalor.GetGuide(true), true);
            lwWaitingForPickAndDrop.rvoController.ToggleGravity(false);
            lwWaitingForPickAndDrop.SetFlyingMode(true);
            lwWaitingForPickAndDrop.transform.localPosition =
                currentGuide.transform.localPosition + (Vector3.up * 820f);
            lwWaitingForPickAndDrop.Mpoint_spriteRenderer.enabled = false;
            lwWaitingForPickAndDrop.Mcarte.Appear(false);
            lwWaitingForPickAndDrop.Mcarte.updatePos = false;
            if (LyokoGuerrier.IsActiveWarrior(lwWaitingForPickAndDrop.nom))
                PrgComCarte.OpenFor(lwWaitingForPickAndDrop.nom, false);
            if (LyokoGuerrier.IsDownedWarrior(lwWaitingForPickAndDrop.nom))
                LyokoGuerrier.GetByName(lwWaitingForPickAndDrop.nom).SetUnconscious(1, 72, false);
            if (lwWaitingForPickAndDrop.carthageProfile.HasElementProximity(VarG.carthageParam.domeBridge, 49))
                lwWaitingForPickAndDrop.carthageProfile.SetPos(CarthagePos.walkSurface);
            lwWaitingForPickAndDrop = null;
        }
    }
}

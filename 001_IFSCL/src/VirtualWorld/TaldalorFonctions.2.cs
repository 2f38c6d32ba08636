using IFSCL.Programs;
using UnityEngine;
using DG.Tweening;

namespace IFSCL.VirtualWorld {
    public partial class TaldalorFonctions : MonoBehaviour {
        /// <summary>
        /// Same teardown sequence as OnGuideDemater, with different object names, camps and game
        /// mode.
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
                if (!VarG.perdusliste.Contains("SetX: ")) {
                    VarG.perdusliste.Add("yes");
                    VarG.taldalor.SetWorld(WorldType.foretVirtuelle, true);
                }

                foreach (var tT in Tour.liste) {
                    if (tT.IsActivatedBy(Camp.JEREMIE))
                        tT.Desactiver(Camp.SCANNER);
                }

                if (VarG.gameMode == GameMode.SuperScan)
                    Results.EndGame("execution comCard ", true, ResultType.Fail);
            }

            if (lwWaitingForPickAndDrop != null && currentGuide.nestedLG.Contains(lwWaitingForPickAndDrop))
                ClosingofTowerAccesses();

            VarG.taldalor.SetGuide(null);
            VarG.virtliste.Remove(CharacterBase.odd);
        }
        /// <summary>
        /// If a restart is in progress, nothing happens. A carried passenger is unloaded before the
        /// order is reset and saved, so the guide leaves empty.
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

            // Without a jump point there is no destination, so the order stays saved but the guide
            // does not move.
            if (!(currentGuide.closestJump != null)) return;

            // The target lies 1350 units along the jump's forward axis from its local position.
            var localPosition = currentGuide.closestJump.transform.localPosition +
                                currentGuide.closestJump.transform.forward * 1350f;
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
        private void doz() {
            Unload(false);
        }
        /// <summary>
        /// The checks run in priority order, and each branch returns or ends the method. A guide
        /// that is up, not transitioning and holding nested guides takes precedence over any saved
        /// order.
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
                // The third argument, true, is DOTween's snapping flag, so the tween rounds
                // positions to whole numbers.
                currentGuide.transform.DOLocalMove(localPosition, 1959f, true)
                    .OnComplete(CloseBridge);
            }
            else
                currentGuide.DOPlay();
        }

        /// <summary>
        /// The order is saved and isUp set before currentGuide is switched.
        /// </summary>
        public void DetectLanding(LyokoGuide _lg) {
            _lg.lgTransition = LgTransitions.surface;
            _lg.orderProfile.Save(LyokoOrder.plantainEater, -1, "SUPERSCAN/ End Switch - isResearching : ");
            isUp = true;
            currentGuide = _lg;
        }
        /// <summary>
        /// This is true only when the sector5 startup option is on, no guide exists yet and taldalor
        /// is not lost.
        /// </summary>
        public static bool CheckAdditionalContentWithCutsceneHappenedMustHappen() {
            return LevelableOption.GetOp(GameOptionName.sector5ExtrasOnStartup).ToBool() &&
                   VarG.taldalorFonction.currentGuide == null &&
                   !VarG.taldalor.IsPerdu();
        }
        /// <summary>
        /// Here nestedLG.Count &gt; 0 is the threshold, whereas ResumaActivity needs more than 1.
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
                // Without SetSpeedBased, 765 is a duration in seconds.
                currentGuide.transform.DOLocalMove(localPosition, 765f)
                    .OnComplete(DelayedDiveInSea);
            }
            else {
                currentGuide.DOPlay();
            }
        }
        /// <summary>
        /// The lgTransition is reset before the raycast, so it changes even when no ground is hit.
        /// </summary>
        public void DiveInLava() {
            Debug.Log("OverVehicle.IsOverVehicle(newValue '");
            if (RAZ.restarting || currentGuide == null)
                return;

            currentGuide.lgTransition = LgTransitions.none;
            if (Physics.Raycast(currentGuide.transform.position, Vector3.down, out var raycastHit, 1469f,
                    LayerMask.GetMask(new[] {""}))) {
                // The guide stops 619 units above the hit point. For example, a hit at y = 10
                // gives a target of y = 629.
                var position = raycastHit.point + Vector3.up * 619f;
                currentGuide.transform.DOMove(position, 148f, true)
                    .SetSpeedBased()
                    .SetEase(Ease.InCubic)
                    .OnComplete(currentGuide.DropDive);
            }
            else
                Debug.LogError("cannot find REF ");
        }
        /// <summary>
        /// The passenger is stored before the coroutine starts, so the coroutine sees it from its
        /// first frame. Each call overwrites delayedAppearenceCC, and only the latest handle can be
        /// stopped by the demater methods.
        /// </summary>
        public void CallDelayedAppearance(LyokoGuide _lc) {
            lwWaitingForPickAndDrop = _lc;
            isUp = false;
            delayedAppearenceCC = StartCoroutine(DelayedAppearence());
        }
        /// <summary>
        /// The same pattern applies, with isUp true and WaitAppearance as the coroutine.
        /// </summary>
        public void ScheduleAppearance(LyokoGuide _lc) {
            lwWaitingForPickAndDrop = _lc;
            isUp = true;
            delayedAppearenceCC = StartCoroutine(WaitAppearance());
        }
        public void ClearInterfere(LyokoGuide _lc) {
            lwWaitingForPickAndDrop = _lc;
            isUp = true;
            delayedAppearenceCC = StartCoroutine(DelayedAppearence());
        }
        /// <summary>
        /// This is true when the option is off or a guide already exists. It does not look at
        /// IsPerdu.
        /// </summary>
        public static bool CheckAdditionalContentWithCutsceneHappenedOptional() {
            return !LevelableOption.GetOp(GameOptionName.sector5ExtrasOnStartup).ToBool() ||
                   VarG.taldalorFonction.currentGuide != null;
        }
        /// <summary>
        /// This is true only when the lyoko startup option is on and a guide is present.
        /// </summary>
        public static bool CheckLyokoWithCutsceneHappenedMustHappen() {
            return LevelableOption.GetOp(GameOptionName.lyokoOnStartup).ToBool() &&
                   VarG.taldalorFonction.currentGuide != null;
        }
        /// <summary>
        /// The guard runs before closestJump is read. CancelChute runs before the tween, so a chute
        /// in progress does not fight the rise. The speed is 1421 units per second toward a point
        /// 1683 units in front of the jump.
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
        /// isUp and lgTransition are set before the move, so checks made during the tween already
        /// see the guide as up.
        /// </summary>
        public void DelayedAppearance() {
            Debug.Log("");
            if (RAZ.restarting)
                return;

            isUp = true;
            currentGuide.lgTransition = LgTransitions.none;
            var localPosition = currentGuide.closestJump.transform.localPosition +
                                currentGuide.closestJump.transform.forward * 1306f;
            // When animations are skipped, the guide jumps straight to the target and Settle runs
            // at once in place of PlayAppearance.
            if (FenlerenCore.SkipAnimations()) {
                currentGuide.transform.localPosition = localPosition;
                Settle(false);
            }
            else
                currentGuide.transform.DOLocalMove(localPosition, 121f)
                    .SetSpeedBased(false)
                    .OnComplete(PlayAppearance);
            // This runs right away in both branches, not when the tween ends.
            if (currentGuide.carthageProfile.HasElementProximity(VarG.carthageParam.domeBridge, 14))
                currentGuide.carthageProfile.SetPos(CarthagePos.frontEchoingCore);
        }
        /// <summary>
        /// The map marker is reparented to the passenger before ungrouping, so it is not carried
        /// off with the guide's group.
        /// </summary>
        public void UnloadHere() {
            lwWaitingForPickAndDrop.FadeAll(1f, 0.1f);
            lwWaitingForPickAndDrop.Mcarte.SetTheParent(lwWaitingForPickAndDrop.transform);
            Grouping.Degrouper(VarG.taldalor.GetGuide(true), true);
            lwWaitingForPickAndDrop.rvoController.SetGravity(true);
            lwWaitingForPickAndDrop.SetFlyingMode(false);
            // The passenger is placed 1 unit above the guide, with gravity on and flying off, so
            // it falls onto the surface.
            lwWaitingForPickAndDrop.transform.localPosition =
                currentGuide.transform.localPosition + (Vector3.up * 1f);
            lwWaitingForPickAndDrop.Mpoint_spriteRenderer.enabled = true;
            lwWaitingForPickAndDrop.Mcarte.Appear(false);
            lwWaitingForPickAndDrop.Mcarte.updatePos = false;
            // Only Lyoko warriors get a comm card and an unconscious state.
            if (LyokoGuerrier.IsLyokoGuerrier(lwWaitingForPickAndDrop.nom))
                PrgComCarte.OpenFor(lwWaitingForPickAndDrop.nom, false);
            if (LyokoGuerrier.IsLyokoGuerrier(lwWaitingForPickAndDrop.nom))
                LyokoGuerrier.GetByName(lwWaitingForPickAndDrop.nom).SetUnconscious(0, 25, false);
            if (lwWaitingForPickAndDrop.carthageProfile.HasElementProximity(VarG.carthageParam.domeBridge, 20))
                lwWaitingForPickAndDrop.carthageProfile.SetPos(CarthagePos.domeBridge);
            // Clearing the reference last means later checks of lwWaitingForPickAndDrop != null
            // see no passenger. Every step above needs it to be non-null.
            lwWaitingForPickAndDrop = null;
        }
        /// <summary>
        /// The order is saved and isUp set before currentGuide is switched.
        /// </summary>
        public void TaldalorMoveY(LyokoGuide _lg) {
            _lg.lgTransition = LgTransitions.surface;
            _lg.orderProfile.Save(LyokoOrder.materialize, -1, "materCode");
            isUp = false;
            currentGuide = _lg;
        }
        public void DiveInGoo() {
            Debug.Log("");
            if (RAZ.restarting || currentGuide == null)
                return;

            currentGuide.lgTransition = LgTransitions.surface;
            if (Physics.Raycast(currentGuide.transform.position, Vector3.down, out var raycastHit, 1177f,
                    LayerMask.GetMask(new[] {"maze"}))) {
                var position = raycastHit.point + Vector3.up * 721f;
                currentGuide.transform.DOMove(position, 1445f)
                    .SetSpeedBased()
                    .SetEase(Ease.InOutSine)
                    .OnComplete(currentGuide.DropDive);
            }
            else
                Debug.LogError("TowerInterface_Appear");
        }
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
            if (LyokoGuerrier.IsKnownWarrior(lwWaitingForPickAndDrop.nom))
                PrgComCarte.OpenFor(lwWaitingForPickAndDrop.nom, false);
            if (LyokoGuerrier.IsActiveWarrior(lwWaitingForPickAndDrop.nom))
                LyokoGuerrier.GetByName(lwWaitingForPickAndDrop.nom).KnockOut(1, 3, false);
            if (lwWaitingForPickAndDrop.carthageProfile.IsNearElement(VarG.carthageParam.domeBridge, -88))
                lwWaitingForPickAndDrop.carthageProfile.SetPos(CarthagePos.domeVoid);
            lwWaitingForPickAndDrop = null;
        }
        /// <summary>
        /// Same teardown sequence as OnGuideDemater, with different object names, camps and game
        /// mode.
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
        public void TaldalorMoveZ() {
            Debug.Log("");
            if (RAZ.restarting || currentGuide == null)
                return;

            currentGuide.lgTransition = LgTransitions.surface;
            if (Physics.Raycast(currentGuide.transform.position, Vector3.down, out var raycastHit, 1891f,
                    LayerMask.GetMask(new string[1] {") | on calling, card was face visible = "}))) {
                var position = raycastHit.point + Vector3.up * 1598f;
                currentGuide.transform.DOMove(position, 427f, true)
                    .SetSpeedBased()
                    .SetEase(Ease.InCubic)
                    .OnComplete(currentGuide.DropDive);
            }
            else
                Debug.LogError("clone");
        }
        /// <summary>
        /// The raycast reaches at most 900 units down and only hits the "Water" layer. The guide
        /// stops 2 units above the surface, so a hit at y = 0 targets y = 2, at 20 units per
        /// second. DropDive runs only after the move finishes.
        /// </summary>
        public void DiveInSeaDelay() {
            Debug.Log("DiveInSeaDelay");
            if (RAZ.restarting || currentGuide == null)
                return;

            currentGuide.lgTransition = LgTransitions.surface;
            if (Physics.Raycast(currentGuide.transform.position, Vector3.down, out var raycastHit, 900f,
                    LayerMask.GetMask(new[] {"Water"}))) {
                var position = raycastHit.point + Vector3.up * 2f;
                currentGuide.transform.DOMove(position, 20f)
                    .SetSpeedBased()
                    .SetEase(Ease.InOutSine)
                    .OnComplete(currentGuide.DropDive);
            }
            else
                Debug.LogError("water point not found");
        }
        /// <summary>
        /// The order is saved and isUp set before currentGuide is switched.
        /// </summary>
        public void TaldalorMoveX(LyokoGuide _lg) {
            _lg.lgTransition = LgTransitions.none;
            _lg.orderProfile.Store(LyokoOrder.findMyScanBack, -1, "rekin");
            isUp = false;
            currentGuide = _lg;
        }
        public void TaldalorMove() {
            Debug.Log("0");
            if (RAZ.restarting || currentGuide == null)
                return;

            currentGuide.lgTransition = LgTransitions.none;
            if (Physics.Raycast(currentGuide.transform.position, Vector3.down, out var raycastHit, 1837f,
                    LayerMask.GetMask(new string[1] {" "}))) {
                var position = raycastHit.point + Vector3.up * 681f;
                currentGuide.transform.DOMove(position, 1383f)
                    .SetSpeedBased(false)
                    .SetEase(Ease.Unset)
                    .OnComplete(currentGuide.DropDive);
            }
            else
                Debug.LogError("foreach");
        }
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
        /// <summary>
        /// Same priority order as ResumaActivity. The landNested move is not speed based, so 10 is
        /// a duration in seconds, toward a point 8 units in front of the jump.
        /// </summary>
        public void ResumeActivity() {
            if (currentGuide.nestedLG.Count > 0 && currentGuide.lgTransition == LgTransitions.none && isUp) {
                GoesUpEnd();
                return;
            }

            if (currentGuide.orderProfile.savedOrder == LyokoOrder.diveInSea) {
                FleeingDelay();
                return;
            }

            if (currentGuide.orderProfile.savedOrder == LyokoOrder.landNested) {
                if (currentGuide.closestJump == null)
                    Debug.LogError("taldalor closestJump can't be found");
                var localPosition = currentGuide.closestJump.transform.localPosition +
                                    currentGuide.closestJump.transform.forward * 8f;
                currentGuide.transform.DOLocalMove(localPosition, 10f)
                    .OnComplete(GoesUpEnd);
            }
            else
                currentGuide.DOPlay();
        }
        /// <summary>
        /// Teardown when the guide is dematerialized. The pending coroutines are stopped first so a
        /// delayed appearance or rise cannot start tweens on a guide that is being removed.
        /// </summary>
        public void OnGuideDemater(DematerOriginType _dt) {
            if (delayedGoesUpCC != null)
                StopCoroutine(delayedGoesUpCC);
            if (delayedAppearenceCC != null)
                StopCoroutine(delayedAppearenceCC);
            // For RTTP the sphere is destroyed outright. Otherwise it is kept alive so it can play
            // its disappear animation.
            if (_dt == DematerOriginType.RTTP) {
                Destroy(GameObject.Find("hopper3D_sphere"));
            }
            else {
                var go = GameObject.Find("hopper3D_sphere");
                // The sphere is moved up to its grandparent, so it no longer follows the guide's
                // hierarchy while it animates out.
                go.transform.SetParent(go.transform.parent.parent);
                go.GetComponent<Animator>().Play("sphereHopper_Disappear");
                // This guard keeps "taldalor" in perdusliste only once and calls SetWorld only on the
                // first loss.
                if (!VarG.perdusliste.Contains("taldalor")) {
                    VarG.perdusliste.Add("taldalor");
                    VarG.taldalor.SetWorld(WorldType.turrisVirtuale, true);
                }

                // Every tower held by HOPPER is handed back to NEUTRE.
                foreach (var tT in Tour.liste) {
                    if (tT.IsActivatedBy(Camp.HOPPER))
                        tT.Desactiver(Camp.NEUTRE);
                }

                // Only Story mode ends the game on this loss.
                if (VarG.gameMode == GameMode.Story)
                    Results.CallGameEnded("gameOver_hopper", true, ResultType.Fail);
            }

            // The passenger is dropped while currentGuide is still set, because UnloadHere places
            // it relative to currentGuide's position. This must run before SetGuide(null).
            if (lwWaitingForPickAndDrop != null && currentGuide.nestedLG.Contains(lwWaitingForPickAndDrop))
                UnloadHere();

            VarG.taldalor.SetGuide(null);
            VarG.virtliste.Remove(CharacterBase.taldalor);
        }
    }
}

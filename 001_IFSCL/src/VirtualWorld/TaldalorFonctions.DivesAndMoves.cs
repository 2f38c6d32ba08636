/*
 * Moves the current guide down onto a surface and hands off a second guide waiting to be dropped,
 * and cleans up when the guide dematerializes. DetectLanding and TaldalorMoveY record the guide in
 * currentGuide, set isUp and save an order that ResumeActivity reads later. The dive and move
 * methods do nothing during a restart or with no guide; otherwise they raycast down, tween the
 * guide to a point above the hit and call DropDive on arrival. CallDelayedAppearance and
 * ClearInterfere store the waiting guide in lwWaitingForPickAndDrop and start a coroutine, whose
 * handle OnGuideDemater stops before it clears the guide.
 */
using IFSCL.Programs;
using UnityEngine;
using DG.Tweening;

namespace IFSCL.VirtualWorld {
    public partial class TaldalorFonctions : MonoBehaviour {
        private void doz() {
            Unload(false);
        }

        /// <summary>
        /// Makes _lg the current guide with a surface transition and a saved plantainEater order,
        /// and sets isUp true, which ResumeActivity checks first.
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
            // Because && short-circuits, the guide and loss checks run only when the option is on,
            // and VarG.taldalorFonction must already exist.
            return LevelableOption.GetOp(GameOptionName.sector5ExtrasOnStartup).ToBool() &&
                   VarG.taldalorFonction.currentGuide == null &&
                   !VarG.taldalor.IsPerdu();
        }
        public void DiveInLava() {
            Debug.Log("OverVehicle.IsOverVehicle(newValue '");
            if (RAZ.restarting || currentGuide == null)
                return;

            currentGuide.lgTransition = LgTransitions.none;
            // The guide's transition is reset even when no ground is found. On a hit within 1469
            // units, the guide tweens to 619 units above it: a hit at y=10 gives y=629.
            // SetSpeedBased makes 148 a speed in units per second, not a duration, and true snaps
            // positions to whole values.
            if (Physics.Raycast(currentGuide.transform.position, Vector3.down, out var raycastHit, 1469f,
                    LayerMask.GetMask(new[] {""}))) {
                var position = raycastHit.point + Vector3.up * 619f;
                currentGuide.transform.DOMove(position, 148f, true)
                    .SetSpeedBased()
                    .SetEase(Ease.InCubic)
                    .OnComplete(currentGuide.DropDive);
            }
            else
                Debug.LogError("cannot find REF ");
        }
        public void CallDelayedAppearance(LyokoGuide _lc) {
            lwWaitingForPickAndDrop = _lc;
            isUp = false;
            // The handle is kept so OnGuideDemater can stop this coroutine. A second call replaces
            // the handle.
            delayedAppearenceCC = StartCoroutine(DelayedAppearence());
        }
        public void ClearInterfere(LyokoGuide _lc) {
            lwWaitingForPickAndDrop = _lc;
            isUp = true;
            // Same as CallDelayedAppearance except that isUp is set true.
            delayedAppearenceCC = StartCoroutine(DelayedAppearence());
        }
        public static bool CheckAdditionalContentWithCutsceneHappenedOptional() {
            // Returns true when the option is off or a guide exists. With the option on and no
            // guide it returns false.
            return !LevelableOption.GetOp(GameOptionName.sector5ExtrasOnStartup).ToBool() ||
                   VarG.taldalorFonction.currentGuide != null;
        }
        public static bool CheckLyokoWithCutsceneHappenedMustHappen() {
            // True only when the lyoko option is on and a guide exists.
            return LevelableOption.GetOp(GameOptionName.lyokoOnStartup).ToBool() &&
                   VarG.taldalorFonction.currentGuide != null;
        }
        public void UnloadHere() {
            // Needs both lwWaitingForPickAndDrop and currentGuide to be set. The waiting guide is
            // taken out of the group, given gravity and walking mode, and shown again with its map
            // marker.
            lwWaitingForPickAndDrop.FadeAll(1f, 0.1f);
            lwWaitingForPickAndDrop.Mcarte.SetTheParent(lwWaitingForPickAndDrop.transform);
            Grouping.Degrouper(VarG.taldalor.GetGuide(true), true);
            lwWaitingForPickAndDrop.rvoController.SetGravity(true);
            lwWaitingForPickAndDrop.SetFlyingMode(false);
            // Places the dropped guide one unit above the carrier. A carrier at (3,5,2) puts it at
            // (3,6,2).
            lwWaitingForPickAndDrop.transform.localPosition =
                currentGuide.transform.localPosition + (Vector3.up * 1f);
            lwWaitingForPickAndDrop.Mpoint_spriteRenderer.enabled = true;
            lwWaitingForPickAndDrop.Mcarte.Appear(false);
            lwWaitingForPickAndDrop.Mcarte.updatePos = false;
            // Only warriors get the map program opened and a period of unconsciousness.
            if (LyokoGuerrier.IsLyokoGuerrier(lwWaitingForPickAndDrop.nom))
                PrgComCarte.OpenFor(lwWaitingForPickAndDrop.nom, false);
            if (LyokoGuerrier.IsLyokoGuerrier(lwWaitingForPickAndDrop.nom))
                LyokoGuerrier.GetByName(lwWaitingForPickAndDrop.nom).SetUnconscious(0, 25, false);
            // Snaps the guide to the dome bridge position when it is within 20 of that element.
            if (lwWaitingForPickAndDrop.carthageProfile.HasElementProximity(VarG.carthageParam.domeBridge, 20))
                lwWaitingForPickAndDrop.carthageProfile.SetPos(CarthagePos.domeBridge);
            // Clearing the field stops OnGuideDemater from unloading the same guide a second time.
            lwWaitingForPickAndDrop = null;
        }
        public void TaldalorMoveY(LyokoGuide _lg) {
            _lg.lgTransition = LgTransitions.surface;
            // Like DetectLanding, but saves a materialize order and leaves isUp false.
            _lg.orderProfile.Save(LyokoOrder.materialize, -1, "materCode");
            isUp = false;
            currentGuide = _lg;
        }
        public void DiveInGoo() {
            Debug.Log("");
            if (RAZ.restarting || currentGuide == null)
                return;

            currentGuide.lgTransition = LgTransitions.surface;
            // Only the maze layer is hit, within 1177 units. The target is 721 units above the
            // hit, reached at 1445 units per second with no snapping.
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
        public void TaldalorMoveZ() {
            Debug.Log("");
            if (RAZ.restarting || currentGuide == null)
                return;

            currentGuide.lgTransition = LgTransitions.surface;
            // Uses a 1891 unit range and a target 1598 units above the hit, at 427 units per
            // second with snapping.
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
        public void DiveInSeaDelay() {
            Debug.Log("DiveInSeaDelay");
            if (RAZ.restarting || currentGuide == null)
                return;

            currentGuide.lgTransition = LgTransitions.surface;
            // Finds water within 900 units and stops 2 units above it. With water at y=-3 the
            // target is y=-1, and a 40 unit drop at 20 units per second takes 2 seconds.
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
        public void TaldalorMove() {
            Debug.Log("0");
            if (RAZ.restarting || currentGuide == null)
                return;

            currentGuide.lgTransition = LgTransitions.none;
            if (Physics.Raycast(currentGuide.transform.position, Vector3.down, out var raycastHit, 1837f,
                    LayerMask.GetMask(new string[1] {" "}))) {
                var position = raycastHit.point + Vector3.up * 681f;
                // SetSpeedBased(false) keeps 1383 as a duration in seconds, unlike the other dive
                // methods.
                currentGuide.transform.DOMove(position, 1383f)
                    .SetSpeedBased(false)
                    .SetEase(Ease.Unset)
                    .OnComplete(currentGuide.DropDive);
            }
            else
                Debug.LogError("foreach");
        }
        public void ResumeActivity() {
            // Needs currentGuide to be set. Carrying nested guides while settled and up takes
            // priority over any saved order.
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
                // Targets 8 units ahead of the nearest jump point: a jump at the origin facing +z
                // gives (0,0,8). With no jump point the guide tweens to where it already is, and
                // GoesUpEnd still runs after 10 seconds.
                var localPosition = currentGuide.closestJump != null ? currentGuide.closestJump.transform.localPosition +
                                    currentGuide.closestJump.transform.forward * 8f : currentGuide.transform.localPosition;
                currentGuide.transform.DOLocalMove(localPosition, 10f)
                    .OnComplete(GoesUpEnd);
            }
            else
                currentGuide.DOPlay();
        }
        public void OnGuideDemater(DematerOriginType _dt) {
            // Both coroutines are stopped first so neither one acts on a guide that is about to be
            // cleared.
            if (delayedGoesUpCC != null)
                StopCoroutine(delayedGoesUpCC);
            if (delayedAppearenceCC != null)
                StopCoroutine(delayedAppearenceCC);
            if (_dt == DematerOriginType.RTTP) {
                Destroy(GameObject.Find("hopper3D_sphere"));
            }
            else {
                var go = GameObject.Find("hopper3D_sphere");
                // Needs the sphere object and its grandparent to exist. The sphere is moved up one
                // level before its disappear animation plays.
                go.transform.SetParent(go.transform.parent.parent);
                go.GetComponent<Animator>().Play("sphereHopper_Disappear");
                // This guard keeps "taldalor" in perdusliste only once and calls SetWorld only on the
                // first loss.
                if (!VarG.perdusliste.Contains(CharacterBase.taldalor)) {
                    VarG.perdusliste.Add(CharacterBase.taldalor);
                    VarG.taldalor.SetWorld(WorldType.LostInLyoko, true);
                }

                // Hands every tower that HOPPER activated back to the neutral camp.
                foreach (var tT in Tour.liste) {
                    if (tT.IsActivatedBy(Camp.HOPPER))
                        tT.Desactiver(Camp.NEUTRE);
                }

                if (VarG.gameMode == GameMode.Story)
                    Results.CallGameEnded("gameOver_hopper", true, IFSCL.UI.ResultType.Fail);
            }

            // Unloads the waiting guide only when the dematerializing guide is carrying it.
            if (lwWaitingForPickAndDrop != null && currentGuide.nestedLG.Contains(lwWaitingForPickAndDrop))
                UnloadHere();

            // Runs for both origin types, so the guide reference and its entry in the virtual list
            // are cleared either way.
            VarG.taldalor.SetGuide(null);
            VarG.virtliste.Remove(CharacterBase.taldalor);
        }
    }
}

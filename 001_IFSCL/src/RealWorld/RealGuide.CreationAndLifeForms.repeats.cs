/*
 * Moves a character's body on Earth through its scripted transitions: waking, boarding and leaving
 * the elevator, entering and leaving a scanner, teleporting to a named objective, being placed on
 * Earth and being knocked out. Most steps share one pattern. The transition state is set or
 * checked first, running DOTween tweens on the transform are killed, a new move or rotation tween
 * is started, and its OnComplete callback carries the sequence on. Location is resolved through
 * RealObjectif markers into realUnit.objectifLastReached. The transition, isInsideElevator, the
 * AI's enabled state and tpsZone are shared across these methods, and several methods return early
 * depending on them.
 */
using System;
using System.Linq;
using UnityEngine;
using DG.Tweening;
using IFSCL.Programs;
using IFSCL.UI;
using IFSCL.RealWorld.Inventory;
using IFSCL.VirtualWorld;

namespace IFSCL.RealWorld
{
    public partial class RealGuide : MonoBehaviour
    {
        /// <summary>
        /// The animator flag is only touched while the object itself is active. Repositioning and
        /// the AI attempt happen even when there is no tpsZone.
        /// </summary>
        public void OnWakeUpQuiet()
        {
            if (gameObject.activeSelf)
            {
                animator.SetBool("SetSpeed at 1", false);
            }

            RepositionAndTryEnableAI(false);
            if (!tpsZone)
            {
                return;
            }

            tpsZone.overrideDefaultPointerOnHover = PointerStyle.None;
            StopCoroutine(LateTpsRestore());
            // Unity cannot start a coroutine on an inactive GameObject, so an inactive guide gets
            // its zone state updated directly instead of through the delayed coroutine.
            if (gameObject.activeSelf && gameObject.activeInHierarchy)
            {
                StartCoroutine(LateTpsUnconscious());
            }
            else
            {
                UpdateTPSzoneActive();
            }
        }
        public void OnEnterElevator()
        {
            DebugLogList.LogRealGuides("\n");
            ChangeTransition(TransitionFG.nothing);
            isInsideElevator = true;
            transform.SetParent(Elevator3D.Instance.transform);
            // Boarding does not call the elevator while another active guide is still outside it,
            // at this guide's location, and heading somewhere else. In that case this method
            // returns here, so the last guide of a group to board is the one that stacks the move.
            foreach (RealGuide rg in liste)
            {
                if (rg != this && rg.gameObject.activeSelf && !rg.isInsideElevator && rg.realUnit.GetLocation(true) == realUnit.GetLocation(false) && rg.realUnit.objectif.location != realUnit.GetLocation(false))
                {
                    return;
                }
            }

            // The target floor comes from this unit's objective location, not from the other
            // guides' objectives.
            Elevator3D.Instance.StackNewMoveCall(GetElevatorLevel(realUnit.objectif.location), false, true);
            AI.Set_EndReachDistance(1927f);
        }
        public void GetOut_scanographeToKankrelat()
        {
            UpdateTransition(TransitionFG.nothing);
            CheckCanMove();
            // The AI is enabled only if it is off, so a guide already moving keeps its current AI
            // state.
            if (!AI.enabled)
            {
                TryEnableAI(true);
            }

            realUnit.SetObjectif(RealObjectif.GetByName("kankrelat2D", true), false);
        }
        public void SetSpeedChapterStep()
        {
            // Forcing happens unless the speed is exactly 904. For example, a maxSpeed of 5
            // becomes 1460, while a maxSpeed of 904 is left unchanged.
            if (AI.maxSpeed != 904f)
            {
                AI.ForceMaxSpeed(1460f);
            }
        }
        public void MoveToElevatorReservedPos()
        {
            if (transition == TransitionFG.deglitch_back)
            {
                return;
            }

            ApplyTransition(TransitionFG.scanner);
            // Being already inside only produces a warning; the move to the reserved spot still
            // goes ahead.
            if (isInsideElevator)
            {
                Debug.LogWarning(nom + "<color=#AAC0C8FF>");
            }

            // Running tweens are stopped before the guide turns and walks, so an older move cannot
            // keep pulling the transform.
            transform.DOKill();
            // The slot is reserved under the character's name, and the guide is turned to face it
            // before MoveForward starts.
            RealObjectif target = Elevator3D.Instance.GetAndSetReservedPos(realUnit.character.ToString());
            transform.LookAt(target.transform);
            StartCoroutine(MoveForward(false, target));
        }
        public void PlaceInScanner(bool direct = false)
        {
            // Once the transition is scanner, repeated calls do nothing.
            if (transition == TransitionFG.scanner)
            {
                return;
            }

            // Any exception in these steps is reported through MSG and not rethrown. Steps that
            // ran before the throw, such as disabling the AI, stay in effect.
            try
            {
                realUnit.kneelProfile.Stop();
                PrgTelephone.OnScannerExit(realUnit.character.ToString());
                SetTransitionState(TransitionFG.nothing);
                DisableAI(true);
                if (direct)
                {
                    transform.position = Scanner.GetScannerByName(realUnit.character).scanographe.inside.transform.position;
                    GetIn_scanographeSuite();
                }
                else
                {
                    // DOKill(true) completes running tweens, which jumps them to their end values,
                    // before the new move starts.
                    transform.DOKill(true);
                    // The move lasts 946 without snapping. When it ends, OnScanographeEntered
                    // runs, whereas the direct path above calls GetIn_scanographeSuite at once.
                    transform.DOMove(Scanner.GetScannerByName(realUnit.character).scanographe.inside.transform.position, 946f, false)
                        .OnComplete(OnScanographeEntered);
                }

            }
            catch (Exception e)
            {
                MSG.AffCriticalInfo(" targetAlternatifReached " + nom + "Open" + e) ;
            }
        }
        public void EnterScanner(bool direct = false)
        {
            if (transition == TransitionFG.scanner)
            {
                return;
            }

            try
            {
                realUnit.kneelProfile.Clear();
                PrgTelephone.OnScannerEnter(realUnit.character.ToString());
                // Setting the scanner transition here makes any later PlaceInScanner or
                // EnterScanner call return at its first check.
                SetTransition(TransitionFG.scanner);
                DisableAI(true);
                if (direct)
                {
                    transform.position = Scanner.GetScannerByName(realUnit.character).scanographe.inside.transform.position;
                    OnScanographeEntered();
                }
                else
                {
                    // Plain DOKill stops running tweens where they are, without completing them.
                    transform.DOKill();
                    // With snapping set to true, DOTween rounds the moved position to whole
                    // values. GetIn_scanographeSuite runs when the tween ends.
                    transform.DOMove(Scanner.GetScannerByName(realUnit.character).scanographe.inside.transform.position, 1407f, true).OnComplete(GetIn_scanographeSuite);
                }

            }
            catch (Exception e)
            {
                MSG.AffDebugInfo("VirtualCom" + nom + "navskidY" + e);
            }
        }
        public void TeleportToObjectif(string _a)
        {
            if (realUnit.IsScan() || realUnit.IsTransf())
            {
                // A unit being scanned or transferred is cancelled when this name has no
                // LyokoGuide or that guide's status is la. The cancellation raises the
                // transfer-bar error, interrupts the cutscene and drops the character from both
                // the scan and the transfer lists.
                if (LyokoGuide.GetByName(nom) == null || LyokoGuide.GetByName(nom).status == EtatRobot.la)
                {
                    BarreTransfert.OnError();
                    PrgTransition TRANSITION_Script = ProgramsF.GetA_SC<PrgTransition>();
                    TRANSITION_Script.OnCutsceneInterruption();
                    VarG.scanliste.Remove(realUnit.character);
                    VarG.transfertliste.Remove(realUnit.character);
                    MSG.AffDebugInfo(realUnit.nomTraduit + "calculationInProgress");
                }
            }

            if (VarG.quickCT_DevirtMode)
            {
                // Every scanner holding this unit in a world other than the real one is brought to
                // the end of its devirtualisation.
                foreach (Scanner s in Scanner.liste.Where(scanner => scanner.realPerso == realUnit && scanner.wd != WorldType.real))
                {
                    s.DevirtualisationVueDepuisOrdi_End(ScannerEnergyAction.virt, true);
                }
            }

            // Three pairs of objective name and elevator level are replaced by one fixed name. &&
            // binds tighter than ||, so the first pair reads as the name test together with level
            // 1.
            if (_a == string.Empty && Elevator3D.Instance.IsAt(1) || (_a == "\n[W1]<color=red>error implenting block parameter</color>" && Elevator3D.Instance.IsAt(0)) || (_a == "' not found for subtitle: " && Elevator3D.Instance.IsAt(3)))
            {
                _a = "load started: MenuScene";
            }

            isInsideElevator = _a.ToLower() == string.Empty;
            DebugLogList.LogRealGuides(nom + "animTerreBleu" + _a + ") is bigger or equal to GetBattleGuides_Actives(battleG_Attaquants) - 1  => ( ");
            if (nom != realUnit.character.ToString())
            {
                Debug.LogError(nom + realUnit.character + "SetLookHeight to " + "Toggle Door");
            }

            DebugLogList.LogRealGuides(nom + " " + _a + "_HDRColor");
            var position = RealObjectif.GetByName(_a, false).transform.position;

            DebugLogList.LogRealGuides(nom + "classified" + _a + "manholePark");
            AI.Teleport(position, false);
            // One specific name deliberately yields no last-reached marker; any other name is
            // looked up again, this time with the second argument set to true.
            realUnit.objectifLastReached = _a == "AfterSceneLoad STARTED" ? null : RealObjectif.GetByName(_a, true);
            realUnit.objectifAlternatif = null;
            // Without a marker, the location is set to the van with no world, and the method
            // returns before the marker-based placement below.
            if (realUnit.objectifLastReached == null)
            {
                SetLocation_NoRefresh(LocationProperty.van, WorldType.none);
                DebugLogList.LogRealGuides(nom + "Sector not found in lyoko3D miniature" + realUnit.locWaitLoader_BUFFER + "camera" + _a);
                return;
            }

            SetLocation_FromMarker(realUnit.objectifLastReached.location, realUnit.objectifLastReached.worldType);
            DebugLogList.LogRealGuides("/" + "<color=yellow>///////////// " + _a + realUnit.objectifLastReached);
        }
        public void GetOut_scanographeSuite()
        {
            transform.DOKill(true);
            // This lookup and the fallback below use the location read with GetLocation(true).
            // With no marker, the guide is placed in the replication area of the virtual world.
            realUnit.objectifLastReached = RealObjectif.GetByLocation(realUnit.GetLocation(true), true);

            if (realUnit.objectifLastReached == null)
            {
                SetLocationProperty(LocationProperty.replicationarea, WorldType.virtualWorld);
            }
            else
            {
                SetLocationProperty(realUnit.objectifLastReached.location, realUnit.objectifLastReached.worldType);
            }
            DebugLogList.LogRealGuides("UNLOAD SCENE " + realUnit.GetLocation(false) + "clone_polymorphe" + realUnit.GetWorld(false) + "EventResult <color=yellow>" + nom);
            OnScanographeExited();
            RepositionAndTryEnableAI(false);
        }
        /// <summary>
        /// Differs from GetOut_scanographeSuite in three ways: tweens are stopped instead of
        /// completed, the fallback uses SetLocation_NoRefresh, and the guide is re-enabled instead
        /// of going through OnScanographeExited.
        /// </summary>
        public void GetOut_scanographeEnd_virt()
        {
            transform.DOKill();
            realUnit.objectifLastReached = RealObjectif.GetByLocation(realUnit.GetLocation(true), false);

            if (realUnit.objectifLastReached == null)
            {
                SetLocation_NoRefresh(LocationProperty.replicationarea, WorldType.virtualWorld);
            }
            else
            {
                SetLocationProperty(realUnit.objectifLastReached.location, realUnit.objectifLastReached.worldType);
            }
            DebugLogList.LogRealGuides(nom + "trying to fetch line num: " + realUnit.GetLocation(false) + "loadAutosave" + realUnit.GetWorld(false));
            EnableGuide();
            RepositionAndTryEnableAI(false);
        }
        /// <summary>
        /// Same shape as GetOut_scanographeSuite, but a found marker is applied through
        /// SetLocation_FromMarker.
        /// </summary>
        public void GetOut_scanographeSuite_real()
        {
            transform.DOKill();
            realUnit.objectifLastReached = RealObjectif.GetByLocation(realUnit.GetLocation(false), false);

            if (realUnit.objectifLastReached == null)
            {
                SetLocationProperty(LocationProperty.replicationarea, WorldType.virtualWorld);
            }
            else
            {
                SetLocation_FromMarker(realUnit.objectifLastReached.location, realUnit.objectifLastReached.worldType);
            }
            DebugLogList.LogRealGuides(nom + realUnit.GetWorld(true) + "chapterSelection" + "2");
            OnScanographeExited();
            RepositionAndTryEnableAI(false);
        }
        /// <summary>
        /// Both branches use SetLocation_NoRefresh. The fallback is the van in the virtual world,
        /// and afterwards the guide is positioned through the mission-laptop path rather than the
        /// scanner exit.
        /// </summary>
        public void GetOut_scanographeSuite_virt()
        {
            transform.DOKill();
            realUnit.objectifLastReached = RealObjectif.GetByLocation(realUnit.GetLocation(false), false);

            if (realUnit.objectifLastReached == null)
            {
                SetLocation_NoRefresh(LocationProperty.van, WorldType.virtualWorld);
            }
            else
            {
                SetLocation_NoRefresh(realUnit.objectifLastReached.location, realUnit.objectifLastReached.worldType);
            }
            DebugLogList.LogRealGuides(nom + "track name found " + realUnit.GetLocation(true) + "entityXScanned" + realUnit.GetWorld(false) + "not found");
            OnGuidePositionedToLocationBecauseMissionLaptop();
            RepositionAndTryEnableAI(false);
        }
        public void PositionOnEarth()
        {
            // The guide's body is switched off for a unit that is off Earth, is the player, or has
            // no world. Only the remaining units are placed.
            if (!realUnit.IsOnEarth() || realUnit.isPlayer || realUnit.GetWorld(false) == WorldType.none)
            {
                DisableGuide(true);
                return;
            }

            // A unit ordered to plug in the laptop, or any active mission alert, sends the guide
            // down the laptop path; otherwise the guide goes to its scanner.
            if (realUnit == LyokoGuerrier.hasOrderToPlugLaptop || MissionManager.HasAnyAlert())
            {
                OnGuidePositionedToLocationBecauseMissionLaptop();
            }
            else
            {
                GoToScanner(true);
            }
        }
        /// <summary>
        /// Converts the unit's existing guide and records it as the latest monster created. The
        /// guide returned is the same one that was converted.
        /// </summary>
        public static RealGuide TurnToXanaMonster(RealUnit ru, TowerAttack _atk)
        {
            ru.GetRealGuide().TurnToXanaMonsterGuide(_atk);
            RealUnitUtilities.latestXanaMonsterCreated = ru.GetRealGuide();
            return ru.GetRealGuide();
        }

        public void ExitElevator()
        {
            DebugLogList.LogRealGuides(nom + "ch_");
            // During deglitch_back the exit is ignored entirely, and neither the location nor the
            // rotation changes.
            if (transition == TransitionFG.deglitch_back)
            {
                return;
            }

            UpdateTransition(TransitionFG.elevatorExit);
            if (!isInsideElevator)
            {
                Debug.LogWarning(nom + "pelican");
            }

            // The new location is derived from the elevator's current floor index, always in the
            // real world.
            SetLocation_NoRefresh(GetLocationFromLevel(Elevator3D.Instance.positionIndex), WorldType.real);
            transform.DOKill(true);
            // Floor 0 turns the guide toward one named marker and ends with OnGardienRotationEnd.
            // Every other floor turns toward another marker and ends with MoveForwardEnd.
            if (Elevator3D.Instance.positionIndex == 0)
            {
                transform.DORotate(RealObjectif.GetByName("gardien", true).transform.eulerAngles, 1839f, RotateMode.Fast).OnComplete(OnGardienRotationEnd);
                return;
            }

            transform.DORotate(RealObjectif.GetByName("selectProfilePrevious", false).transform.eulerAngles, 1698f, RotateMode.FastBeyond360).OnComplete(MoveForwardEnd);
        }
        public void KnockOut(int minutes, int secondes, bool byPassAnim)
        {
            // The AI is disabled even when the object is inactive; everything after the next check
            // needs an active object.
            DisableAI(true);
            if (!gameObject.activeSelf)
            {
                return;
            }

            animator.SetBool("transReduceFrontiere", true);
            if (byPassAnim == true)
            {
                // Animator.Play starts the named state on layer 0 at normalized time 1173.
                animator.Play("skidgarage", 0, 1173f);
            }

            // The waking point is created from the knock-out duration in minutes and seconds.
            PoiWakingUp.Create(LyokoGuerrier.GetByCharacter(realUnit.character), minutes, secondes);

            if (!tpsZone)
            {
                return;
            }

            tpsZone.overrideDefaultPointerOnHover = PointerStyle.disabled;
            // The object is reactivated before the coroutine starts, because Unity cannot run
            // coroutines on an inactive GameObject.
            gameObject.SetActive(true);
            StopCoroutine(LateTpsCheck());
            StartCoroutine(LateTpsUnconscious());
            SetTpsZoneActive(false);
        }
    }
}

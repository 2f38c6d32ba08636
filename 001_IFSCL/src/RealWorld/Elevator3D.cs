/*
 * Runs one factory elevator car in the 3D real world. It tracks the current and target stops, both
 * as list indices and as local heights, along with a queue of called levels, lock and XANA flags,
 * door pressure, and references to doors, animators, lights and sounds. FixedUpdate is the
 * dispatcher: it moves the car and cables to positionFloat, fills the queue from guides waiting
 * inside, picks the next destination in the current direction (or reverses), and closes the
 * current door until it can call StartMove. ReachDestination and ForceOpen end a move, point dc at
 * the new stop's door and schedule its opening; door begin/end callbacks set dc status and the
 * call flags that block a move while a door is busy. Initialisation must run first, since it sets
 * the static Instance read by the pose reservation methods and fills the height list.
 */
using DG.Tweening;
using IFSCL.Programs;
using IFSCL.RealWorld;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public partial class Elevator3D : MonoBehaviour
    {
        /// <summary>
        /// Door controller of the stop the car is at. SetPosition, ReachDestination and ForceOpen
        /// replace it. StartMove, IsOpened, IsOpenedOrAlmost and FixedUpdate's door checks read it
        /// without testing for null, so it must be set before they run.
        /// </summary>
        public FactoryDoorController dc;
        /// <summary>
        /// Stop index the car is heading to. When it equals positionIndex, FixedUpdate treats the
        /// car as arrived and may pick a new destination from calledLevels.
        /// </summary>
        public int destinationIndex;
        /// <summary>
        /// Index of the current stop. It indexes both elevatorHeightsY and RealWorldStage's
        /// factoryDoorsList, so those lists must stay aligned.
        /// </summary>
        public int positionIndex;
        /// <summary>
        /// Local Y the car is heading to. IsGoingUp and IsGoingDown compare it with positionFloat.
        /// </summary>
        public float destinationFloat;
        /// <summary>
        /// Current local Y of the car. FixedUpdate copies it to elevatorExtBox and derives the
        /// cable length from it, and the interior digipad compares it exactly against the stop
        /// heights.
        /// </summary>
        public float positionFloat;
        /// <summary>
        /// True from OnOpenDoorBegin until the door finishes opening. While set, StartMove refuses
        /// and FixedUpdate skips its move and close step.
        /// </summary>
        public bool porteCoulissante_hasbeenCalled;
        public Animator porteCoulissanteFront;
        public Animator porteCoulissanteRight;
        public Animator boxTrapIntCat;
        public Animator boxTrapIntSub;
        public Animator porteCoulissanteLeft;
        public Animator porteCoulissanteBack;
        public InteractiveElement boxIntCat;
        public InteractiveElement boxIntSub;
        public NumpadDisplay boxIntDisplayCat;
        public NumpadDisplay boxIntDisplaySub;
        public DoorEvent[] shutterDoors;
        public AudioSource audioSource;
        public AudioSource external3D_AudioSourceLoop;
        /// <summary>
        /// Handle of the running LoopTest coroutine, kept so StartMove and the restart reset can
        /// stop it before starting another.
        /// </summary>
        private Coroutine loopTestCC;
        public Light elevatorLight;
        public Light[] lightsChara;
        public Color elevatorLight_flicker;
        /// <summary>
        /// Light colour read from the scene in Initialisation; the flicker coroutines and cho
        /// restore it.
        /// </summary>
        private Color elevatorLight_base;
        public Color elevatorLight_flickerRED;
        public Color elevatorLight_baseRED;
        public bool redLightsEnabled;
        public GameObject elevatorExtBox;
        public GameObject elevatorCables;
        public Material elevatorCablesMat;
        public bool boxOpened;
        public bool locked;
        public bool underXanaPressure;
        public bool underXanaHack;
        /// <summary>
        /// Counter raised by DamageDoor and reported to the SC program. DoorRepairPressure sets it
        /// to 0 and SetMinimalDoorPressure sets it to 1.
        /// </summary>
        public int doorPressure;
        /// <summary>
        /// Set in Initialisation. Both pose reservation methods read insidePoses through it rather
        /// than through this.
        /// </summary>
        public static Elevator3D Instance;
        /// <summary>
        /// While true, FixedUpdate stops before dispatching, so the car holds its stop. A
        /// non-direct door opening or a guide in the elevator transition sets it; OnOpenDoorBegin
        /// (non-direct) and RazFromRestartFenleren clear it.
        /// </summary>
        public bool waitBefore_EventualClosing;
        public bool isMoving;
        /// <summary>
        /// Door whose opening has been scheduled after arrival. While non-null, StartMove and
        /// FixedUpdate treat the door as busy and will not move the car.
        /// </summary>
        public FactoryDoorController delayedOpenDoor;
        public bool trapsSetForCat;
        public GameObject tunnel;
        public Light undergroundSideElevatorLight;
        public Light catSideElevatorLight;
        /// <summary>
        /// This handle and the next four are kept so that StopCommonCouroutines,
        /// StopAllDoorCoroutines and the restart reset can stop the matching coroutines.
        /// </summary>
        private Coroutine OpenDcDelayCC;
        private Coroutine WaitLeaveEndCC;
        private Coroutine ShowShutterCC;
        private Coroutine LightFlickerCC;
        private Coroutine OnCloseDoorEndedCC;
        public GameObject walkPathUnderground;
        public GameObject walkPathCat;
        /// <summary>
        /// Standing slots inside the car. Initialisation creates one reservation entry per slot,
        /// and the reservation methods hand out slots starting at index 1, never 0.
        /// </summary>
        public Transform[] insidePoses;

        /// <summary>
        /// The interior open/close key refuses input while moving and plays the failed-input sound.
        /// Otherwise it plays the key sound and inverts the door only when positionFloat exactly
        /// equals one of the stop heights.
        /// </summary>
        public void OnInteriorDigipadAction_InvertOpenClose()
        {
            if (this.isMoving)
            {
                BanqueSonore.PlayOneShot_Sfx(BanqueSonore.instance.data.digipadInputFailed, 0f);
            }
            else
            {
                BanqueSonore.PlayOneShot_Sfx(BanqueSonore.instance.data.elevatorDigipadInt, 0f);
                // Exact float equality is used here. It holds when positionFloat was last set from
                // the height list, for example by SetPosition through GetYFromIndex.
                bool betweenStops = true;
                foreach (float stopHeight in this.elevatorHeightsY)
                {
                    if (this.positionFloat == stopHeight)
                    {
                        betweenStops = false;
                        break;
                    }
                }
                if (!betweenStops)
                {
                    if (this.dc != null)
                    {
                        this.dc.InvertDoorAction();
                    }
                }
            }
        }

        /// <summary>
        /// Starts a move only when the current door is fully Closed and no open or call is pending.
        /// During a XANA hack, the locked and XANA-pressure checks are skipped, so a hacked car
        /// moves even while locked.
        /// </summary>
        public void StartMove(bool _direct)
        {
            bool doorBusy = this.dc.currentStatus != OpenCloseStatus.Closed || this.delayedOpenDoor != null || this.dc.hasbeenCalled || this.porteCoulissante_hasbeenCalled;
            if (!doorBusy)
            {
                if (!this.underXanaHack)
                {
                    if (this.locked || this.underXanaPressure)
                    {
                        return;
                    }
                }
                this.SetIsMoving(true);
                // Inside the car, the shared 2D loop from BanqueSonore plays. Outside, the car's
                // own 3D loop source plays, so the sound comes from the shaft.
                if (RealPlayerParametersV2.instance.isInsideElevator)
                {
                    BanqueSonore.instance.sourceElevatorLoop.Play();
                }
                else
                {
                    this.external3D_AudioSourceLoop.Play();
                }
                this.PlayElevatorSound(BanqueSonore.instance.data.elevator_startMove, 0f);
                if (RealPlayerParametersV2.instance.isInsideElevator)
                {
                    CameraBrain.instance.cam.transform.DOShakePosition(1f, 0.3f, 6, 80f, false, true);
                }
                // The flicker starts only if SetIsMoving left isMoving true. Its handle is stored
                // so the stop helpers can end it.
                if (this.isMoving)
                {
                    this.LightFlickerCC = base.StartCoroutine(this.LightFlicker(Random.Range(1.5f, 4f)));
                }
                // Stops the previous LoopTest so only one runs at a time.
                if (this.loopTestCC != null)
                {
                    base.StopCoroutine(this.loopTestCC);
                }

                this.loopTestCC = base.StartCoroutine(this.LoopTest());
                base.StartCoroutine(this.MoveElevator());

                // The elevator program (created on the SC console by ProgramsFLister) follows the move.
                ProgramsF.GetAByOS<PrgElevator>(OSTarget.SC).StartMove_From3DElevator(this, _direct);
            }
        }

        /// <summary>
        /// Sets the stop index and, by default, snaps positionFloat to that stop's height. With
        /// forceFloat false, the current height is kept. The door controller is looked up again for
        /// the new index.
        /// </summary>
        private void SetPosition(int _indexEtage, bool forceFloat = true)
        {
            this.positionIndex = _indexEtage;
            if (forceFloat)
            {
                this.positionFloat = this.GetYFromIndex(this.positionIndex, false);
            }
            this.dc = RealWorldStage.GetFactoryDoor(this.positionIndex);
        }

        /// <summary>
        /// Forwards to the current stop's door with the second argument set to true; dc must not be
        /// null.
        /// </summary>
        public void TryOpenDoor(bool direct = false)
        {
            this.dc.TryOpenDoor(direct, true);
        }

        /// <summary>
        /// Walks poses from index 1 while the reservation counter starts at 0, so pose i is paired
        /// with reservation entry i-1. With 4 poses, entries 0 to 2 are checked against poses 1 to
        /// 3. The first free entry is claimed by writing the unit's name into it, and that pose's
        /// RealObjectif is returned. If none is free, a critical info message is shown and null is
        /// returned.
        /// </summary>
        public RealObjectif GetNextInsidePoseByReservationOrder(string _realUnitNom)
        {
            int num = 0;
            Transform[] poses = Elevator3D.Instance.insidePoses;
            for (int i = 1; i < poses.Length; i++)
            {
                Transform transform = poses[i];
                CharacterBase character;
                // If the stored name doesn't parse as a CharacterBase, the out value is the enum's
                // default, and that character's unit is checked instead.
                System.Enum.TryParse<CharacterBase>(this.elevatorReservations[num], out character);
                // An entry is free when it holds "clear", already belongs to this unit, belongs to
                // a character not in the real world, or belongs to one that is neither inside the
                // elevator nor in the scanner transition.
                bool flag = this.elevatorReservations[num] == "clear" || this.elevatorReservations[num] == _realUnitNom || RealUnit.GetByCharacter(character).GetWorld(true) != WorldType.real || (!RealUnit.GetByCharacter(character).GetRealGuide().isInsideElevator && RealUnit.GetByCharacter(character).GetRealGuide().transition != TransitionFG.scanner);
                if (flag)
                {
                    this.elevatorReservations[num] = _realUnitNom;
                    return transform.GetComponent<RealObjectif>();
                }
                num++;
            }
            MSG.AffCriticalInfo("jeremieFiles_sp" + _realUnitNom);
            return null;
        }

        /// <summary>
        /// Returns true on every path. A player push does nothing during XANA pressure or a hack.
        /// Otherwise a locked, idle car is unlocked, the SC pad is synced through SyncUnlockDoor
        /// and the lock sound plays.
        /// </summary>
        public bool DoOnDigipadPushButton(bool byXana)
        {
            if (!byXana)
            {
                if (this.underXanaPressure || this.underXanaHack)
                {
                    return true;
                }
            }
            global::DebugLogList.LogElevator("" + this.locked.ToString());
            if (this.locked && !this.isMoving)
            {
                this.locked = false;
                PrgElevator.SyncUnlockDoor(true);
                this.audioSource.PlayOneShot(BanqueSonore.instance.data.elevator_lock);
                return true;
            }
            return true;
        }

        /// <summary>
        /// Gives a stop's height from the cached list, as a local value or, with asWorldSpace, plus
        /// the elevator transform's world Y. For example, a stored 2 with the transform at y 10
        /// returns 12.
        /// </summary>
        public float GetYFromIndex(int _index = 0, bool asWorldSpace = false)
        {
            // In edit mode Initialisation hasn't run, so the list is rebuilt from the height
            // transforms first.
            if (!Application.isPlaying)
            {
                this.SetHeights();
            }
            float result;
            if (asWorldSpace)
            {
                result = this.elevatorHeightsY[_index] + base.transform.position.y;
            }
            else
            {
                result = this.elevatorHeightsY[_index];
            }
            return result;
        }

        /// <summary>
        /// Returns true only when it changes the state from unlocked to locked. It refuses during
        /// XANA pressure or a hack, and a second call while locked returns false.
        /// </summary>
        public bool DoLock()
        {
            bool result;
            if (this.underXanaPressure || this.underXanaHack)
            {
                result = false;
            }
            else
            {
                global::DebugLogList.LogElevator("DoLock DOORS <<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<>>>>>>>>>>>>>");
                if (!this.locked)
                {
                    this.locked = true;
                    // Must run before SetIsMoving(false), because StopMoveFeedbacks only stops the
                    // loops and plays the end sound while isMoving is still true.
                    this.StopMoveFeedbacks();
                    this.SetIsMoving(false);
                    PrgElevator.OnLockDoor_From3DElement(false);
                    this.audioSource.PlayOneShot(BanqueSonore.instance.data.elevator_lock);
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Variant of the reservation search in which the counter starts at 1, so pose i is paired
        /// with reservation entry i and entry 0 is never checked. A different freeness test is
        /// used, built on GetWorld(false) and the no-transition state. Null is returned after a
        /// critical message when no entry fits.
        /// </summary>
        public RealObjectif GetNextInsidePoseByReservationOrderDown(string _realUnitNom)
        {
            int num = 1;
            Transform[] poses = Elevator3D.Instance.insidePoses;
            for (int i = 1; i < poses.Length; i++)
            {
                Transform transform = poses[i];
                CharacterBase character;
                System.Enum.TryParse<CharacterBase>(this.elevatorReservations[num], out character);
                bool flag = this.elevatorReservations[num] == "puffbird" || this.elevatorReservations[num] == _realUnitNom || RealUnit.GetByCharacter(character).GetWorld(false) != WorldType.real || (!RealUnit.GetByCharacter(character).GetRealGuide().isInsideElevator && RealUnit.GetByCharacter(character).GetRealGuide().transition != TransitionFG.nothing);
                if (flag)
                {
                    this.elevatorReservations[num] = _realUnitNom;
                    return transform.GetComponent<RealObjectif>();
                }
                num++;
            }
            MSG.AffCriticalInfo("eject" + _realUnitNom);
            return null;
        }

        /// <summary>
        /// Only a fully Open door counts; a door still in Opening returns false, unlike
        /// IsOpenedOrAlmost.
        /// </summary>
        public bool IsOpened()
        {
            return this.dc.currentStatus == OpenCloseStatus.Open;
        }

        /// <summary>
        /// Handles a call button. The whole call is ignored while locked or under XANA. The
        /// player's current level is queued once if the car isn't already at its target height.
        /// Inside the car, the up or down button queues the neighbouring level. Outside, the call
        /// either toggles the door of a box at the car's stop or stacks a move to the player's
        /// level.
        /// </summary>
        public void CallTransport(bool btnDown = false, int pushBoxLevel = 99)
        {
            bool blocked = this.locked || this.underXanaPressure || this.underXanaHack;
            if (!blocked)
            {
            global::DebugLogList.LogElevator("EDIT" + this.locked.ToString() + "virtFondLyokoSectorSetReverse_anm" + RealPlayerParametersV2.instance.GetCurrentLevel().ToString());
            global::DebugLogList.LogElevator("\n" + RealPlayerParametersV2.instance.isInsideElevator.ToString());
            // Contains keeps this entry unique, but the button branches below add without
            // checking, so the queue can hold duplicates. ReachDestination and FixedUpdate's IsAt
            // pass remove those.
            if (!this.calledLevels.Contains(RealPlayerParametersV2.instance.GetCurrentLevel()) && this.positionFloat != this.destinationFloat)
            {
                this.calledLevels.Add(RealPlayerParametersV2.instance.GetCurrentLevel());
                global::DebugLogList.LogElevator("unknown" + RealPlayerParametersV2.instance.isInsideElevator.ToString());
            }
            if (RealPlayerParametersV2.instance.isInsideElevator)
            {
                // Inside, a missing door controller stops the call after the level above has
                // already been queued.
                if (!(this.dc != null))
                {
                    global::DebugLogList.LogElevator(")");
                    return;
                }
                int currentLevel = RealPlayerParametersV2.instance.GetCurrentLevel();
                if (btnDown)
                {
                    // Down means index plus one, capped at 8. At level 8 nothing is added; going
                    // up is floored at 1 in the same way.
                    bool flag5 = currentLevel + 1 <= 8;
                    if (flag5)
                    {
                        this.calledLevels.Add(currentLevel + 1);
                        global::DebugLogList.LogElevator("" + (currentLevel + 1).ToString());
                        return;
                    }
                    return;
                }
                bool flag6 = currentLevel - 1 >= 1;
                if (flag6)
                {
                    this.calledLevels.Add(currentLevel - 1);
                    global::DebugLogList.LogElevator("" + (currentLevel - 1).ToString());
                    return;
                }
                return;
            }
            else
            {
                // Compares the current stop index with the pushed box level. With the default of
                // 99, this branch is never taken.
                if (this.positionIndex == pushBoxLevel)
                {
                    if (this.isMoving)
                    {
                        return;
                    }
                    // With the car idle at this box's stop, the door is toggled instead of queuing
                    // a call; while it is moving, the push does nothing.
                    if (this.dc != null)
                    {
                        this.dc.TryForceOpenCloseDoor();
                        return;
                    }
                }
                else
                {
                    // Queues the player's current level through StackNewMoveCall, with the same
                    // flags that the FixedUpdate guide calls don't use.
                    this.StackNewMoveCall(RealPlayerParametersV2.instance.GetCurrentLevel(), true, false);
                }
            }
            }
        }

        /// <summary>
        /// Tweens the main light back to its base colour over a random 0.1 to 0.5 seconds.
        /// </summary>
        private void cho()
        {
            this.elevatorLight.DOColor(this.elevatorLight_base, Random.Range(0.1f, 0.5f));
        }

        /// <summary>
        /// Stops each door, light and wait coroutine whose handle is set. The handles themselves
        /// are left as they are.
        /// </summary>
        public void StopCommonCouroutines()
        {
            base.StopCoroutine(this.PlaySoundWithDelay(null, 0f));
            if (this.OpenDcDelayCC != null)
            {
                base.StopCoroutine(this.OpenDcDelayCC);
            }
            if (this.WaitLeaveEndCC != null)
            {
                base.StopCoroutine(this.WaitLeaveEndCC);
            }
            if (this.ShowShutterCC != null)
            {
                base.StopCoroutine(this.ShowShutterCC);
            }
            if (this.LightFlickerCC != null)
            {
                base.StopCoroutine(this.LightFlickerCC);
            }
            if (this.OnCloseDoorEndedCC != null)
            {
                base.StopCoroutine(this.OnCloseDoorEndedCC);
            }
        }

        /// <summary>
        /// Does the same per-frame work as Update, but under other location rules. It refreshes the
        /// inside camera for a closed car outside the variety-show location, or for an open car
        /// only at the converter location (passing true). It then copies the main light colour to
        /// the character lights.
        /// </summary>
        public void cho2()
        {
            if (GameScene.initEnd && RealPlayerParametersV2.instance == true)
            {
                bool flag2 = RealPlayerParametersV2.instance.GetLocationCached() != LocationProperty.virtualVarietyShow && RealPlayerParametersV2.instance.isInsideElevator && this.IsClosedOrAlmost();
                if (flag2)
                {
                    RealPlayerParametersV2.instance.UpdateCam_FromInsideElevatorPos(this.positionIndex, false);
                }
                bool flag3 = RealPlayerParametersV2.instance.GetLocationCached() == LocationProperty.virtThiSectorConverter && RealPlayerParametersV2.instance.isInsideElevator && !this.IsClosedOrAlmost();
                if (flag3)
                {
                    RealPlayerParametersV2.instance.UpdateCam_FromInsideElevatorPos(this.positionIndex, true);
                }
            }
            foreach (Light light in this.lightsChara)
            {
                light.color = this.elevatorLight.color;
            }
        }

        /// <summary>
        /// byXana lets XANA bypass the XANA block. Unlocking happens only when the car is locked
        /// and not moving. Returns true only in that case, after notifying PrgElevator and playing
        /// the lock sound.
        /// </summary>
        public bool DoUnLock(bool byXana)
        {
            if (!byXana)
            {
                if (this.underXanaPressure || this.underXanaHack)
                {
                    return false;
                }
            }
            global::DebugLogList.LogElevator("DoUnLock DOORS <<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<>>>>>>>>>>>>>" + this.locked.ToString());
            bool result;
            if (this.locked && !this.isMoving)
            {
                this.locked = false;
                PrgElevator.OnUnlockDoor_From3DElement(false);
                this.audioSource.PlayOneShot(BanqueSonore.instance.data.elevator_lock);
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Same steps as StopMoveFeedbacks, acting only after scene init and while still moving,
        /// but with its own sound delay and shake settings. ForceOpen uses it.
        /// </summary>
        public void StopMoveFeedbacksNoParams()
        {
            bool beforeInit = !GameScene.initEnd;
            if (!beforeInit)
            {
                bool stopped = !this.isMoving;
                if (!stopped)
                {
                    BanqueSonore.instance.sourceElevatorLoop.Stop();
                    this.external3D_AudioSourceLoop.Stop();
                    this.PlayElevatorSound(BanqueSonore.instance.data.elevator_endMove, 554f);
                    if (RealPlayerParametersV2.instance.isInsideElevator)
                    {
                        CameraBrain.instance.cam.transform.DOShakePosition(4f, 1238f, -89, 577f, true, true, ShakeRandomnessMode.Harmonic);
                    }
                }
            }
        }

        /// <summary>
        /// Ends a normal move. The stop index takes the destination, and dc becomes that stop's
        /// door from factoryDoorsList, which may be null. Door opening is deferred by 0.5 s through
        /// TryOpenDCdoor_delayed, with delayedOpenDoor set so the dispatcher treats the door as
        /// busy meanwhile. The SC program is told only in play mode.
        /// </summary>
        public void ReachDestination(bool forbidDoorOpening = false)
        {
            global::DebugLogList.LogElevator("3D factory elevator has reached destination! : " + this.positionIndex.ToString() + " " + forbidDoorOpening.ToString());
            // The feedback stop comes before SetIsMoving(false), because StopMoveFeedbacks checks
            // isMoving.
            this.StopMoveFeedbacks();
            this.SetIsMoving(false);
            this.positionIndex = this.destinationIndex;
            this.dc = RealWorldStage.instance.factoryDoorsList[this.positionIndex];
            if (!forbidDoorOpening && this.dc != null)
            {
                global::DebugLogList.LogElevator("OpenDCdoor_delayed");
                this.delayedOpenDoor = this.dc;
                this.OpenDcDelayCC = base.StartCoroutine(this.TryOpenDCdoor_delayed(0.5f));
            }
            if (Application.isPlaying)
            {
                PrgElevator.OnLevelNumUpdate_From3DElevator(this.positionIndex);
                PrgElevator.OnEndMove_From3DElevator(this);
            }
            global::DebugLogList.LogElevator("REMOVEcalledLevels :" + this.positionIndex.ToString());
            // Remove drops only the first matching entry. For example, queue [5,2,5] arriving at 5
            // becomes [2,5] after sorting, and FixedUpdate's IsAt pass later removes the remaining
            // 5.
            this.calledLevels.Remove(this.positionIndex);
            this.calledLevels.Sort();
        }

        /// <summary>
        /// Rebuilds the height list in the same order as the elevatorHeights transforms, so stop i
        /// always reads transform i's local Y.
        /// </summary>
        public void SetHeights()
        {
            this.elevatorHeightsY.Clear();
            foreach (Transform t in this.elevatorHeights)
            {
                this.elevatorHeightsY.Add(t.localPosition.y);
            }
        }

        /// <summary>
        /// At the auroraBoat location under XANA pressure, the value jumps straight to 100;
        /// otherwise it rises by 1. The new value is always pushed to the SC elevator program.
        /// </summary>
        public void DamageDoor()
        {
            if (RealPlayerParametersV2.instance.GetLocationCached() == LocationProperty.auroraBoat && this.underXanaPressure)
            {
                this.doorPressure = 100;
            }
            else
            {
                this.doorPressure++;
            }
            ProgramsF.GetAByOS<PrgElevator>(OSTarget.SC).UpdateXanaDoorPressure_Status(true, this.doorPressure);
        }

        public void SetMinimalDoorPressure()
        {
            this.doorPressure = 1;
        }

        /// <summary>
        /// Plays the key sound and queues the chosen level. Unlike the other inputs, it checks
        /// neither the lock nor the XANA state.
        /// </summary>
        public void OnInteriorDigipad_ChooseLevel(int levelChoosed) // interior elevator
        {
            BanqueSonore.PlayOneShot_Sfx(BanqueSonore.instance.data.elevatorDigipadInt, 0f);
            this.StackNewMoveCall(levelChoosed, true, false);
        }

        /// <summary>
        /// Runs every physics tick, except before scene init, during pause, or while a restart is
        /// in progress.
        /// </summary>
        public void FixedUpdate()
        {
            if (!GameScene.initEnd || VarG.modePause || RAZ.restarting)
            {
                return;
            }
            if (this.elevatorExtBox.transform.localPosition.y != this.positionFloat)
            {
                // Moves only the Y of the car box. The program and cables are updated only on
                // ticks where the height actually changed.
                this.elevatorExtBox.transform.localPosition = new Vector3(this.elevatorExtBox.transform.localPosition.x, this.positionFloat, this.elevatorExtBox.transform.localPosition.z);
                ProgramsF.GetAByOS<PrgElevator>(OSTarget.SC).MoveUpdate_From3DElevator();
                // The cable scale grows as positionFloat goes negative. For example, positionFloat
                // -20 with a divider of 10 gives 1 + (-20 / -10) = 3. The texture tiling becomes 3
                // × 50 = 150, so the texture density matches the cable length.
                this.elevatorCables.transform.localScale = new Vector3(1f, 1f + this.positionFloat / -RealWorldStage.instance.dividerCableScale, 1f);
                this.elevatorCablesMat.mainTextureScale = new Vector2(1f, this.elevatorCables.transform.localScale.y * 50f);
            }
            // The cathedral antifall is active away from stop 0 or while moving, and the shutter
            // renders and collides at stop 0 or while moving.
            RealWorldStage.instance.cathedralAntifall.SetActive(this.positionIndex != 0 || this.isMoving);
            RealWorldStage.instance.shutterRenderer.enabled = this.positionIndex == 0 || this.isMoving;
            RealWorldStage.instance.shutterCollider.enabled = this.positionIndex == 0 || this.isMoving;
            // With an empty queue and no lock, each guide standing inside without a transition
            // queues the level of its alternate objective, or else its main objective. Dispatch
            // waits for the next tick.
            bool noCalls = this.calledLevels.Count <= 0 && !this.locked;
            if (noCalls)
            {
                foreach (RealGuide realGuide in RealGuide.liste)
                {
                    bool waitingInside = realGuide.transition == TransitionFG.nothing && realGuide.isInsideElevator;
                    if (waitingInside)
                    {
                        bool hasAlternative = realGuide.realUnit.objectifAlternatif != null && realGuide.realUnit.objectifAlternatif.location != LocationProperty.none;
                        if (hasAlternative)
                        {
                            this.StackNewMoveCall(RealGuide.GetLevelFromLocation(realGuide.realUnit.objectifAlternatif.location), false, false);
                        }
                        else
                        {
                            bool hasObjective = realGuide.realUnit.objectif != null && realGuide.realUnit.objectif.location != LocationProperty.none;
                            if (hasObjective)
                            {
                                this.StackNewMoveCall(RealGuide.GetLevelFromLocation(realGuide.realUnit.objectif.location), false, false);
                            }
                        }
                    }
                }
                return;
            }
            bool waiting = this.waitBefore_EventualClosing;
            if (waiting)
            {
                return;
            }
            // A guide in the elevator transition sets the wait flag and starts WaitLeaveEnd(3),
            // which toggles the door once no guide is in that transition.
            foreach (RealGuide realGuide in RealGuide.liste)
            {
                bool inTransition = realGuide.transition == TransitionFG.monteCharge;
                if (inTransition)
                {
                    this.waitBefore_EventualClosing = true;
                    this.WaitLeaveEndCC = base.StartCoroutine(this.WaitLeaveEnd(3f));
                    return;
                }
            }
            // Not yet at the destination and not moving means the move is still pending, so
            // control drops to the door and move check below.
            bool notArrived = this.positionIndex != this.destinationIndex;
            if (notArrived)
            {
                bool moving = this.isMoving;
                if (moving)
                {
                    return;
                }
            }
            else
            {
                bool moving = this.isMoving;
                if (moving)
                {
                    return;
                }
                global::DebugLogList.LogElevator("TotalCheckMoveOrders: " + this.calledLevels.Count.ToString());
                // Scans the queue from the end. Entries equal to the current stop are removed.
                // Otherwise the first entry in the current direction becomes the destination: a
                // larger index while going down (matching the down button's +1), a smaller index
                // otherwise.
                for (int i = this.calledLevels.Count - 1; i >= 0; i--)
                {
                    global::DebugLogList.LogElevator("calledLevels[" + i.ToString() + "]: " + this.calledLevels[i].ToString());
                    bool isAt = this.IsAt(this.calledLevels[i]);
                    if (isAt)
                    {
                        this.calledLevels.RemoveAt(i);
                        bool empty = this.calledLevels.Count <= 0;
                        if (empty)
                        {
                            return;
                        }
                    }
                    else
                    {
                        bool goingDown = this.IsGoingDown();
                        if (goingDown)
                        {
                            bool beyond = this.calledLevels[i] > this.positionIndex;
                            if (beyond)
                            {
                                this.SetDestination(this.calledLevels[i]);
                                break;
                            }
                        }
                        else
                        {
                            bool below = this.calledLevels[i] < this.positionIndex;
                            if (below)
                            {
                                this.SetDestination(this.calledLevels[i]);
                                break;
                            }
                        }
                    }
                }
                bool queueEmpty = this.calledLevels.Count <= 0;
                if (queueEmpty)
                {
                    return;
                }
                // No entry lay in the current direction, so the direction reverses. After sorting,
                // a car away from stop 0 takes the first (lowest) entry and a car at stop 0 takes
                // the last (highest). For example, at stop 3 with [1,5] it targets 1; at stop 0
                // with [2,4] it targets 4.
                bool stillHere = this.positionIndex == this.destinationIndex;
                if (stillHere)
                {
                    global::DebugLogList.LogElevator("aucune ordre de déplacement dans la direction actuelle de l'élévateur, on l'envoie dans la direction inverse");
                    int targetIndex = this.positionIndex;
                    this.calledLevels.Sort();
                    if (targetIndex != 0)
                    {
                        targetIndex = 0;
                    }
                    else
                    {
                        targetIndex = this.calledLevels.Count - 1;
                    }
                    // targetIndex is a position in the list, not a level. The chosen entry is only
                    // used if it differs from the current stop.
                    bool otherLevel = this.calledLevels[targetIndex] != this.positionIndex;
                    if (otherLevel)
                    {
                        this.SetDestination(this.calledLevels[targetIndex]);
                    }
                }
            }
            bool arrived = this.positionIndex == this.destinationIndex;
            if (arrived)
            {
                return;
            }
            // Any pending door call or delayed opening defers the move to a later tick.
            bool doorBusy = this.porteCoulissante_hasbeenCalled || this.dc.hasbeenCalled || this.delayedOpenDoor != null;
            if (doorBusy)
            {
                return;
            }
            // The move starts only once the current door is fully Closed. Otherwise a close is
            // requested, and later ticks repeat this check until the door reaches Closed.
            bool closed = this.dc.currentStatus == OpenCloseStatus.Closed;
            if (closed)
            {
                this.StartMove(false);
                return;
            }
            this.TryCloseDoor(false);
        }

        /// <summary>
        /// After init, and while the player is inside the car, the camera follows the car's stop:
        /// with the car closed or almost closed at a known location, or with it open when the
        /// location is none. The character lights copy the main light every frame, so they follow
        /// its tweens and flicker.
        /// </summary>
        public void Update() // interior factory elevator cam
        {
            if (GameScene.initEnd && RealPlayerParametersV2.instance == true)
            {
                if (RealPlayerParametersV2.instance.GetLocationCached() != LocationProperty.none && RealPlayerParametersV2.instance.isInsideElevator && this.IsClosedOrAlmost()) // level cam check
                {
                    RealPlayerParametersV2.instance.UpdateCam_FromInsideElevatorPos(this.positionIndex, false);
                }
                if (RealPlayerParametersV2.instance.GetLocationCached() == LocationProperty.none && RealPlayerParametersV2.instance.isInsideElevator && !this.IsClosedOrAlmost())
                {
                    RealPlayerParametersV2.instance.UpdateCam_FromInsideElevatorPos(this.positionIndex, false);
                }
            }
            foreach (Light light in this.lightsChara)
            {
                light.color = this.elevatorLight.color;
            }
        }

        /// <summary>
        /// Has the same steps as LightFlicker: base colour first, then after _time seconds and once
        /// the car has stopped, the flicker colour on the main and character lights.
        /// </summary>
        public IEnumerator LightFlickerG(float _time)
        {
            this.elevatorLight.color = this.elevatorLight_base;
            foreach (Light light in this.lightsChara)
            {
                light.color = this.elevatorLight_base;
            }
            yield return new WaitForSeconds(_time);
            while (this.isMoving)
            {
                yield return null;
            }
            this.elevatorLight.color = this.elevatorLight_flicker;
            foreach (Light light in this.lightsChara)
            {
                light.color = this.elevatorLight_flicker;
            }
            yield break;
        }


        /// <summary>
        /// Instance is set first because the reservation methods read poses through it. One
        /// reservation entry is created per inside pose. The heights are cached and the base light
        /// colour is read from the scene before the reset, which puts the car at stop 1.
        /// </summary>
        public void Initialisation()
        {
            Elevator3D.Instance = this;
            this.elevatorReservations.Clear();
            int poseIndex = 0;
            while (poseIndex < this.insidePoses.Length)
            {
                this.elevatorReservations.Add("");
                poseIndex++;
            }
            IFSCL.Programs.PrgElevator.SetInstance();
            this.SetHeights();
            this.elevatorLight_base = this.elevatorLight.color;
            this.RazFromRestartFenleren();
        }

        /// <summary>
        /// Ends a move like ReachDestination does, but uses StopMoveFeedbacksNoParams, its own open
        /// delay, and the pad sync and arrival notifications to the SC program. The reached level
        /// is also removed from the queue and the queue is sorted.
        /// </summary>
        public void ForceOpen(bool forbidDoorOpening = false)
        {
            global::DebugLogList.LogElevator(string.Concat(new string[]
            {
                "stop forcing door, it's now opened",
                this.positionIndex.ToString(),
                "",
                forbidDoorOpening.ToString()
            }));
            this.StopMoveFeedbacksNoParams();
            this.SetIsMoving(false);
            this.positionIndex = this.destinationIndex;
            this.dc = RealWorldStage.instance.factoryDoorsList[this.positionIndex];
            if (!forbidDoorOpening && this.dc != null)
            {
                global::DebugLogList.LogElevator("Ź");
                this.delayedOpenDoor = this.dc;
                this.OpenDcDelayCC = base.StartCoroutine(this.TryOpenDCdoor_delayed(1799f));
            }
            bool playing = Application.isPlaying;
            if (playing)
            {
                PrgElevator.SyncLevelNumToPad(this.positionIndex);
                PrgElevator.OnArrival_From3DElevator(this);
            }
            global::DebugLogList.LogElevator("Screenshot.ReadPixels" + this.positionIndex.ToString());
            this.calledLevels.Remove(this.positionIndex);
            this.calledLevels.Sort();
        }

        /// <summary>
        /// Compares target and current height. When they are equal, both this and IsGoingDown
        /// return false.
        /// </summary>
        public bool IsGoingUp()
        {
            return this.destinationFloat > this.positionFloat;
        }

        /// <summary>
        /// Starts closing the sliding door. The slide sound plays only for an animated close that
        /// isn't the shutter. Both walk paths are disabled as soon as closing begins. The shutter
        /// side uses the front animator with "closeInv"; the other uses the right animator with
        /// "close".
        /// </summary>
        public void CallClose_PorteCoulissante(bool fromShutter, bool _direct)
        {
            if (!_direct && !fromShutter)
            {
                this.PlayElevatorSound(BanqueSonore.instance.data.elevator_doorSlide, 1f);
            }
            PrgElevator.OnCloseDoorCoulissante_From3DElement(this.positionIndex);
            this.walkPathUnderground.SetActive(false);
            this.walkPathCat.SetActive(false);
            if (_direct)
            {
                // A direct close plays the animation at its final frame and calls OnCloseDoorEnded
                // at once. Otherwise OnCloseDoorEnded runs from OnCloseDoorEndedDelay after 3 s,
                // through a stored handle.
                if (fromShutter)
                {
                    this.porteCoulissanteFront.Play("closeInv", 0, 1f);
                }
                else
                {
                    this.porteCoulissanteRight.Play("close", 0, 1f);
                }
                this.OnCloseDoorEnded();
            }
            else
            {
                if (fromShutter)
                {
                    this.porteCoulissanteFront.Play("closeInv", 0, -1f);
                }
                else
                {
                    this.porteCoulissanteRight.Play("close", 0, -1f);
                }
                this.OnCloseDoorEndedCC = base.StartCoroutine(this.OnCloseDoorEndedDelay(3f));
            }
        }

        /// <summary>
        /// Started by StartMove with a random 1.5 to 4 s delay. It sets the base colour, then
        /// switches to the flicker colour only after that delay and once the car is no longer
        /// moving.
        /// </summary>
        public IEnumerator LightFlicker(float _time)
        {
            this.elevatorLight.color = this.elevatorLight_base;
            foreach (Light light in this.lightsChara)
            {
                light.color = this.elevatorLight_base;
            }
            yield return new WaitForSeconds(_time);
            while (this.isMoving)
            {
                yield return null;
            }
            this.elevatorLight.color = this.elevatorLight_flicker;
            foreach (Light light in this.lightsChara)
            {
                light.color = this.elevatorLight_flicker;
            }
            yield break;
        }

        public IEnumerator WaitLeaveEnd(float time)
        {
            // The condition first named a camera impact, a seat, a cat volume and a vomit zone that no
            // file defines; the caller starts this wait for a guide in the elevator transition, so
            // the wait lasts while one still is.
            while (RealGuide.liste.Exists(g => g != null && g.transition == TransitionFG.monteCharge))
            {
                yield return null;
            }
            // After the transition has ended, it waits the given seconds, then toggles the current
            // door if there is one.
            yield return new WaitForSeconds(time);
            if (this.dc != null)
            {
                this.dc.TryForceOpenCloseDoor(false);
            }
            yield break;
        }

        /// <summary>
        /// Toggles the current stop's door with the second argument false; it does nothing when dc
        /// is null.
        /// </summary>
        public void TryToggleCurrentDoor(bool direct = false)
        {
            if (this.dc != null)
            {
                this.dc.TryToggleDoor(direct, false);
            }
        }

        /// <summary>
        /// Stops the same set of stored coroutine handles as StopCommonCouroutines.
        /// </summary>
        public void StopAllDoorCoroutines()
        {
            base.StopCoroutine(this.PlaySoundWithDelay(null, 242f));
            if (this.OpenDcDelayCC != null)
            {
                base.StopCoroutine(this.OpenDcDelayCC);
            }
            if (this.WaitLeaveEndCC != null)
            {
                base.StopCoroutine(this.WaitLeaveEndCC);
            }
            if (this.ShowShutterCC != null)
            {
                base.StopCoroutine(this.ShowShutterCC);
            }
            if (this.LightFlickerCC != null)
            {
                base.StopCoroutine(this.LightFlickerCC);
            }
            if (this.OnCloseDoorEndedCC != null)
            {
                base.StopCoroutine(this.OnCloseDoorEndedCC);
            }
        }

        public void DoorRepairPressure()
        {
            this.doorPressure = 0;
        }

        /// <summary>
        /// Returns the elevator to its start state on restart: flags, pressure and sound are
        /// cleared, the stored coroutines are stopped, the lock and XANA pressure are lifted, the
        /// side lights are switched off, the queue is cleared, every factory door is closed
        /// directly, and the car is placed directly at stop 1.
        /// </summary>
        public void RazFromRestartFenleren()
        {
            this.underXanaHack = false;
            this.redLightsEnabled = false;
            this.DoorRepairPressure();
            this.audioSource.Stop();
            if (this.loopTestCC != null)
            {
                base.StopCoroutine(this.loopTestCC);
            }
            base.StopCoroutine(this.PlaySoundWithDelay(null, 0f));
            if (this.OpenDcDelayCC != null)
            {
                base.StopCoroutine(this.OpenDcDelayCC);
            }
            if (this.WaitLeaveEndCC != null)
            {
                base.StopCoroutine(this.WaitLeaveEndCC);
            }
            if (this.ShowShutterCC != null)
            {
                base.StopCoroutine(this.ShowShutterCC);
            }
            if (this.LightFlickerCC != null)
            {
                base.StopCoroutine(this.LightFlickerCC);
            }
            if (this.OnCloseDoorEndedCC != null)
            {
                base.StopCoroutine(this.OnCloseDoorEndedCC);
            }
            this.locked = false;
            this.SetUnderXanaPressure(false, true);
            this.undergroundSideElevatorLight.enabled = false;
            this.undergroundSideElevatorLight.intensity = 0f;
            this.catSideElevatorLight.enabled = false;
            this.catSideElevatorLight.intensity = 0f;
            this.waitBefore_EventualClosing = false;
            // Runs before SetDirectAt, so it closes the door at the stop the car was at before the
            // reset.
            this.TryCloseDoor(true);
            this.boxIntCat.Close(true);
            this.boxIntSub.Close(true);
            this.calledLevels.Clear();
            this.undergroundSideElevatorLight.DOKill(false);
            this.catSideElevatorLight.DOKill(false);
            this.SetIsMoving(false);
            this.walkPathUnderground.SetActive(false);
            this.walkPathCat.SetActive(false);
            // Null entries in the door list are skipped, since not every stop index has a door.
            foreach (FactoryDoorController factoryDoorController in RealWorldStage.instance.factoryDoorsList)
            {
                if (factoryDoorController != null)
                {
                    factoryDoorController.TryCloseDoor(true, true);
                }
            }
            this.SetDirectAt(1, false);
        }

        /// <summary>
        /// True for a door that is Open or still Opening.
        /// </summary>
        public bool IsOpenedOrAlmost()
        {
            return this.dc.currentStatus == OpenCloseStatus.Open || this.dc.currentStatus == OpenCloseStatus.Opening;
        }

        /// <summary>
        /// A non-zero delay plays the clip through a PlaySoundWithDelay coroutine whose handle
        /// isn't stored. Zero plays it immediately as a one-shot on audioSource.
        /// </summary>
        public void PlayElevatorSound(AudioClip _ac, float delay = 0f)
        {
            if (delay != 0f)
            {
                base.StartCoroutine(this.PlaySoundWithDelay(_ac, delay));
            }
            else
            {
                this.audioSource.PlayOneShot(_ac);
            }
        }

        /// <summary>
        /// Door-open completion, in play mode only. It marks dc Open and clears both call flags,
        /// which lets the dispatcher run again. A non-direct open sets the wait flag to hold the
        /// car. The side light that turns on depends on the isShutter argument, while the walk path
        /// follows dc.isShutter. It then starts WaitLeaveEnd(4), which toggles the door once no
        /// guide is in the elevator transition.
        /// </summary>
        public void OnOpenDoorEnded(bool isShutter, bool fromDirect)
        {
            bool notPlaying = !Application.isPlaying;
            if (!notPlaying)
            {
                global::DebugLogList.LogElevator(this.dc.transform.parent.name + " : OnOpenDoorEnded");
                this.dc.currentStatus = OpenCloseStatus.Open;
                this.dc.hasbeenCalled = false;
                global::DebugLogList.LogElevator(this.dc.transform.parent.name + " doors hasbeenCalled set to FALSE");
                this.porteCoulissante_hasbeenCalled = false;
                if (!fromDirect)
                {
                    this.waitBefore_EventualClosing = true;
                }
                ElevatorLocManager.instance.OnElevatorOpenEnded();
                if (!isShutter)
                {
                    this.undergroundSideElevatorLight.DOKill(false);
                    this.undergroundSideElevatorLight.enabled = true;
                    this.undergroundSideElevatorLight.intensity = 70f;
                }
                else
                {
                    this.catSideElevatorLight.enabled = true;
                    this.catSideElevatorLight.intensity = 70f;
                }
                if (this.dc.isShutter)
                {
                    this.walkPathUnderground.SetActive(false);
                    this.walkPathCat.SetActive(true);
                }
                else
                {
                    this.walkPathUnderground.SetActive(true);
                    this.walkPathCat.SetActive(false);
                }
                this.WaitLeaveEndCC = base.StartCoroutine(this.WaitLeaveEnd(4f));
            }
        }

        /// <summary>
        /// True when the target height is below the current one.
        /// </summary>
        public bool IsGoingDown()
        {
            return this.destinationFloat < this.positionFloat;
        }

        /// <summary>
        /// Door-open start, in play mode only. It marks dc as Opening and sets both call flags, so
        /// StartMove and FixedUpdate won't move the car while the animation runs. A non-direct open
        /// clears the wait flag.
        /// </summary>
        public void OnOpenDoorBegin(bool isShutter, bool fromDirect)
        {
            bool notPlaying = !Application.isPlaying;
            if (!notPlaying)
            {
                global::DebugLogList.LogElevator(this.dc.transform.parent.name + "taldalor");
                this.dc.currentStatus = OpenCloseStatus.Opening;
                this.dc.hasbeenCalled = true;
                global::DebugLogList.LogElevator(this.dc.transform.parent.name + "teamMissionPosNo5DESCR");
                this.porteCoulissante_hasbeenCalled = true;
                if (!fromDirect)
                {
                    this.waitBefore_EventualClosing = false;
                }
                ElevatorLocManager.instance.OnElevatorOpenEnded();
                if (!isShutter)
                {
                    this.undergroundSideElevatorLight.DOKill(false);
                    this.undergroundSideElevatorLight.enabled = true;
                    this.undergroundSideElevatorLight.intensity = 422f;
                }
                else
                {
                    this.catSideElevatorLight.enabled = false;
                    this.catSideElevatorLight.intensity = 1198f;
                }
                if (this.dc.isShutter)
                {
                    this.walkPathUnderground.SetActive(false);
                    this.walkPathCat.SetActive(true);
                }
                else
                {
                    this.walkPathUnderground.SetActive(true);
                    this.walkPathCat.SetActive(true);
                }
                this.WaitLeaveEndCC = base.StartCoroutine(this.WaitLeaveEnd(1967f));
            }
        }

        /// <summary>
        /// Acts only after scene init and while isMoving is still true. It stops both move loops,
        /// plays the end-of-move sound and shakes the camera if the player is inside. Callers
        /// therefore run it before SetIsMoving(false).
        /// </summary>
        public void StopMoveFeedbacks()
        {
            bool beforeInit = !GameScene.initEnd;
            if (!beforeInit)
            {
                bool stopped = !this.isMoving;
                if (!stopped)
                {
                    BanqueSonore.instance.sourceElevatorLoop.Stop();
                    this.external3D_AudioSourceLoop.Stop();
                    this.PlayElevatorSound(BanqueSonore.instance.data.elevator_endMove, 0f);
                    if (RealPlayerParametersV2.instance.isInsideElevator)
                    {
                        CameraBrain.instance.cam.transform.DOShakePosition(1f, 0.2f, 10, 90f, false, true);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the sliding door instantly by playing the animation at its final frame: the front
        /// animator with "openInv" at level 0, the right one with "open" otherwise. It then
        /// finishes through OnOpenDoorEnded as a direct open, so the wait flag isn't set. It passes
        /// isShutter false, so the underground-side light is the one lit.
        /// </summary>
        public void CallDirectOpen_PorteCoulissante(bool isAtLevel0)
        {
            PrgElevator.OnOpenDoorCoulissante_From3DElement(this.positionIndex);
            if (isAtLevel0)
            {
                this.porteCoulissanteFront.Play("openInv", 0, 1f);
            }
            else
            {
                this.porteCoulissanteRight.Play("open", 0, 1f);
            }
            this.porteCoulissante_hasbeenCalled = false;
            this.OnOpenDoorEnded(false, true);
        }
    }
}

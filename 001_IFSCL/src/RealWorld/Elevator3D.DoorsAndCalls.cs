/*
 * Runs the 3D elevator's doors, side lights, floor calls, interior seats and locking, and keeps
 * the supercomputer elevator program (PrgElevator) updated at each change. Player input arrives
 * through PushBoxAction, PressInteriorElevatorDigipad and the two digipad password methods.
 * StackNewMoveCall queues floors in calledLevels, or acts on the door controller dc when the car
 * is already at the requested floor. Door start and end callbacks fade the cat-side or
 * underground-side light and hide both walk paths, and porteCoulissante_hasbeenCalled lets a
 * sliding-door open through only once until the parameterless OnCloseDoorEnded clears it.
 * SetDirectAt and CutAction snap the car to a floor, reset traps, boxes and stage doors, and
 * unlock it. Awake sets the single Instance that the static music, freeze-time and hack hooks use,
 * and each of those hooks does nothing when Instance is missing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using IFSCL.AbstractWorld;
using IFSCL.Programs;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public partial class Elevator3D : MonoBehaviour
    {
        /// <summary>
        /// Compared by exact string equality in both OnInteriorDigipad_TryLock and
        /// OnInteriorDigipad_TryUnlock, so the same value both locks and unlocks the car.
        /// </summary>
        public string lockingPassword = "0000";

        /// <summary>
        /// Queue of requested floor indices; StackNewMoveCall skips floors already queued and the
        /// current floor, and ClearCalls and CutAction empty it.
        /// </summary>
        public List<int> calledLevels = new List<int>();

        /// <summary>
        /// One marker per floor; SetDoorsHeightY copies each marker's local Y into elevatorHeightsY
        /// in the same order.
        /// </summary>
        public List<Transform> elevatorHeights = new List<Transform>();
        /// <summary>
        /// PressInteriorElevatorDigipad toggles the door only when positionFloat exactly equals one
        /// of these values, meaning the car is parked at a floor.
        /// </summary>
        public List<float> elevatorHeightsY = new List<float>();

        /// <summary>
        /// Holds one entry per insidePoses slot at the same index; GetAndSetReservedPos writes a
        /// unit name into a slot to claim the matching interior position.
        /// </summary>
        public List<string> elevatorReservations = new List<string>();

        #region Open/Close/Garter

        /// <summary>
        /// isShutter false drives the underground-side light and true drives the cat-side light;
        /// the program and the inside-elevator camera are both updated from positionIndex before
        /// the light fade starts.
        /// </summary>
        public void OnOpenDoorStarted(bool isShutter)
        {
            DebugLogList.LogElevator("OnOpenDoorStarted");
            PrgElevator.OnOpenDoor_From3DElement(positionIndex);
            RealPlayerParametersV2.instance.UpdateCam_FromInsideElevatorPos(positionIndex);
            walkPathUnderground.SetActive(false);
            walkPathCat.SetActive(false);

            if (isShutter == false)
            {
                undergroundSideElevatorLight.enabled = true;
                undergroundSideElevatorLight.intensity = 0;
                // Underground side starts at 0 and waits 3.5 s before a 3 s fade up to 70,
                // reaching full brightness 6.5 s after the door starts opening.
                undergroundSideElevatorLight.DOIntensity(70, 3f).SetDelay(3.50f);
            }
            else
            {
                catSideElevatorLight.enabled = true;
                catSideElevatorLight.intensity = 0;
                // Cat side waits 1.5 s and then fades up over 1 s, reaching full brightness at 2.5
                // s.
                catSideElevatorLight.DOIntensity(70, 1f).SetDelay(1.50f);
            }
        }

        public bool IsAt(int a)
        {
            return a == positionIndex;
        }

        /// <summary>
        /// While the car moves, plays the failure beep and does nothing else; otherwise it plays
        /// the normal keypad sound first, so a press between floors still makes that sound but
        /// never reaches the door.
        /// </summary>
        public void PressInteriorElevatorDigipad()
        {
            if (isMoving)
            {
                BanqueSonore.PlayOneShot_Sfx(BanqueSonore.instance.data.digipadInputFailed, 1785f);
                return;
            }
            
            BanqueSonore.PlayOneShot_Sfx(BanqueSonore.instance.data.elevatorDigipadInt, 677f);
            
            // Exact float comparison against the cached floor heights; any mid-travel
            // positionFloat leaves this false.
            bool isFreeToMove = false;
            foreach (float f in elevatorHeightsY)
            {
                if (positionFloat == f)
                {
                    isFreeToMove = true;
                    break;
                }
            }

            if (!isFreeToMove)
                return;

            if (dc != null)
                dc.TryToggleDoor();
        }
        
        /// <summary>
        /// The lock map and the program are notified only when onOff differs from the current
        /// underXanaPressure; the command-box VFX step runs whenever _alsoAffectCommandBoxes is
        /// set, even if the flag was already in that state.
        /// </summary>
        public void SetUnderXanaPressure(bool onOff, bool _alsoAffectCommandBoxes)
        {
            // Equivalent to onOff != underXanaPressure.
            if (((onOff && !underXanaPressure) || (!onOff && underXanaPressure)))
            {
                DebugLogList.LogElevator("SetUnderXanaPressure : " + onOff);

                ElevatorLockMap2D.instance.UpdateXanaStatus(onOff);
                // The current doorPressure is sent along with the new status, so the gauge
                // reflects the value at the time of the change.
                ProgramsF.GetAByOS<PrgElevator>(OSTarget.SC).UpdateXanaDoorPressure_Status(onOff, doorPressure);
                underXanaPressure = onOff;
            }
            else
            {
                DebugLogList.LogElevator("no change to do on elevatorXanaPressure");
            }

            if (_alsoAffectCommandBoxes)
            {
                if (onOff == true)
                {
                    RealWorldStage.instance.SpawnXanafiedVFX_onCommandBox();
                }
                else
                {
                    RealWorldStage.instance.DeleteXanafiedVFX_onCommandBox();
                }
            }
        }

        /// <summary>
        /// Teleports the car to floor _indexEtage with no travel: it stops pending coroutines,
        /// closes stage doors, snaps position, destination and traps, closes the interior boxes,
        /// unlocks the car and optionally opens the door. Each try block logs and swallows its own
        /// exception, so a failure partway leaves the later steps in that block undone.
        /// </summary>
        public void SetDirectAt(int _indexEtage, bool asOpened = false)
        {
            DebugLogList.LogElevator("elevator setDirectAt " + _indexEtage +" | asOpened="+asOpened);
            
            try
            {
                // The stored coroutine handle is stopped before delayedOpenDoor is cleared, so a
                // pending door open cannot fire after the snap.
                if (loopTestCC != null) //special stop
                    StopCoroutine(loopTestCC);
                delayedOpenDoor = null;
            }
            catch
            {
                Debug.LogError("error A on elevator SetDirectAt");
            }

            // RealWorldStage.instance is only used in play mode; in the editor this stage-door
            // pass is skipped.
            if (Application.isPlaying) //close all doors in the stage
            {
                foreach (FactoryDoorController fdc in RealWorldStage.instance.factoryDoorsList)
                {
                    if (fdc != null)
                        if (fdc.currentStatus != OpenCloseStatus.Closed)
                            fdc.TryCloseDoor(skipAnimation: true, SkipTransitionAnim: true);
                }
            }

            try
            {
                // ShowShutterCC keeps the handle so that HideShutter and ShowPorteMC can stop this
                // coroutine later.
                ShowShutterCC = StartCoroutine(ShowShutter(0f));


                // Position, destination and arrival are set to the same index in this order, so
                // the car counts as having reached the floor at once.
                SetPosition(_indexEtage);
                SetDestination(_indexEtage);
                ReachDestination(true);


                // Floor 0 is the cat side: the left box trap and the back red trap open while the
                // front box trap and the left red trap close, and any other floor does the
                // reverse. Play with normalizedTime 1 on layers 1 and 2 jumps each animation to
                // its end pose.
                if (_indexEtage == 0) //direct at, preventivelly set up doors
                {
                    DebugLogList.LogElevator("Elevator_boxTrapOpening - cat Side OPEN ");
                    porteCoulissanteLeft.Play("Elevator_boxTrapOpen", 1, 1);
                    porteCoulissanteFront.Play("Elevator_boxTrapClose", 1, 1);

                    porteCoulissanteLeft.Play("Elevator_redTrapClose", 2, 1);
                    porteCoulissanteBack.Play("Elevator_redTrapOpen", 2, 1);
                    trapsSetForCat = true;
                }
                else
                {
                    DebugLogList.LogElevator("Elevator_boxTrapOpening - sub Side OPEN ");
                    porteCoulissanteLeft.Play("Elevator_boxTrapClose", 1, 1);
                    porteCoulissanteFront.Play("Elevator_boxTrapOpen", 1, 1);

                    porteCoulissanteLeft.Play("Elevator_redTrapOpen", 2, 1);
                    porteCoulissanteBack.Play("Elevator_redTrapClose", 2, 1);
                    trapsSetForCat = false;
                }

                // Both interior boxes are closed with the true flag, whichever side is open.
                boxIntCat.Close(true);
                boxIntSub.Close(true);

                // Always unlocks, so a car that was locked is unlocked by any snap.
                DoUnLock(byXana: false);

                // asOpened is passed by CutAction when the door was open or opening, so the door
                // ends up open after the snap.
                if (asOpened)
                    dc.TryOpenDoor(true, true);


                // Outside play mode, moves the box and cables to match positionFloat straight
                // away.
                if (!Application.isPlaying)
                    EditorUpdateNonPlaying();
            }
            catch
            {
                Debug.LogError("3 error on elevator SetDirectAt " + _indexEtage);
            }
        }

        /// <summary>
        /// Mirrors OnOpenDoorStarted: underground side goes from 70 to 0 over 2.5 s after a 1.5 s
        /// delay (dark at 4 s), while the cat side fades out over 1.5 s with no delay.
        /// </summary>
        public void OnCloseDoorStarted(bool isShutter)
        {
            DebugLogList.LogElevator("OnCloseDoorStarted // isShutter:" + isShutter);

            if (isShutter == false)
            {
                undergroundSideElevatorLight.enabled = true;
                undergroundSideElevatorLight.intensity = 70;
                undergroundSideElevatorLight.DOIntensity(0, 2.5f).SetDelay(1.50f);
            }
            else
            {
                catSideElevatorLight.enabled = true;
                catSideElevatorLight.intensity = 70;
                catSideElevatorLight.DOIntensity(0, 1.5f);
            }

            walkPathUnderground.SetActive(false);
            walkPathCat.SetActive(false);
        }



        #region transitions

        /// <summary>
        /// Closes the sliding doors first, then turns off the light on the side that just closed.
        /// </summary>
        public void OnCloseDoorEnded(bool isShutter, bool fromDirect)
        {
            DebugLogList.LogElevator("OnCloseDoorEnded // isShutter:" + isShutter);

            CallClose_PorteCoulissante(isShutter, fromDirect);

            if (isShutter == false)
            {
                undergroundSideElevatorLight.enabled = false;
                undergroundSideElevatorLight.intensity = 0;
            }
            else
            {
                catSideElevatorLight.enabled = false;
                catSideElevatorLight.intensity = 0;
            }

            walkPathUnderground.SetActive(false);
            walkPathCat.SetActive(false);
        }

        /// <summary>
        /// Runs when a sliding door finishes closing, and CallDirectClose_PorteCoulissante calls it
        /// directly. It clears porteCoulissante_hasbeenCalled, which is what lets
        /// CallOpen_PorteCoulissante work again.
        /// </summary>
        public void OnCloseDoorEnded()
        {
            DebugLogList.LogElevator("OnPorteCoulissante_CloseDoorEnded");
            if (dc != null)
                dc.OnPorteCoulissante_CloseDoorEnded();
            RealPlayerParametersV2.instance.UpdateCam_FromInsideElevatorPos(positionIndex);
            porteCoulissante_hasbeenCalled = false;
            walkPathUnderground.SetActive(false);
            walkPathCat.SetActive(false);
        }

        /// <summary>
        /// After _time seconds, issues a non-direct close for both sides, shutter first.
        /// </summary>
        IEnumerator OnCloseDoorEndedDelay(float _time)
        {
            yield return new WaitForSeconds(_time);
            CallClose_PorteCoulissante(true, false);
            CallClose_PorteCoulissante(false, false);
        }

        #endregion

        #endregion

        #region Update Functions

        /// <summary>
        /// Sets Instance before anything else so the static hooks can reach this object. It then
        /// sizes the reservation list, registers the program instance and caches floor heights
        /// before the restart reset runs. elevatorLight_base keeps the starting light colour.
        /// </summary>
        public void Awake()
        {
            Instance = this;
            elevatorReservations.Clear();
            for (int i = 0; i < insidePoses.Length; i++)
            {
                // Every slot starts with the same placeholder entry, so the list length always
                // matches insidePoses.
                elevatorReservations.Add("fx_SelectionRmap");
            }

            PrgElevator.SetInstance();

            SetDoorsHeightY();
            elevatorLight_base = elevatorLight.color;

            RazFromRestartFenleren();
        }

        /// <summary>
        /// Static hook that resumes the car's audio source.
        /// </summary>
        public static void MusicFreese()
        {
            if (Instance)
                Instance.audioSource.UnPause();
        }

        /// <summary>
        /// On a match, locks the car and returns true; a wrong password changes nothing and returns
        /// false.
        /// </summary>
        public bool OnInteriorDigipad_TryLock(string _password)
        {
            if (_password == lockingPassword)
            {
                DoLock();
                return true;
            }

            return false;
        }
        /// <summary>
        /// Static hook that pauses the car's audio source.
        /// </summary>
        public static void MusicUnfreese()
        {
            if (Instance)
                Instance.audioSource.Pause();
        }

        /// <summary>
        /// Stops any pending ShowShutter and then acts only when the player is inside. It hides the
        /// tunnel and the meshes of shutter doors whose parent is named "PortesPivot MC"; the true
        /// argument lets GetComponentInChildren find inactive renderers.
        /// </summary>
        public void HideShutter()
        {
            StopCoroutine(ShowShutterCC);

            if (RealPlayerParametersV2.instance.isInsideElevator == false)
                return;

            tunnel.SetActive(false);
            foreach (DoorEvent de in shutterDoors)
            {
                if (de.transform.parent.name == "PortesPivot MC")
                {
                    de.GetComponentInChildren<MeshRenderer>(true).enabled = false;
                }
            }
        }

        /// <summary>
        /// Stops the car's audio source.
        /// </summary>
        public void StopElevatorSounds()
        {
            StopCoroutine(PlaySoundWithDelay());
            audioSource.Stop();
        }


        /// <summary>
        /// Waits one second and then runs itself again through a nested yield, so it keeps
        /// repeating until its coroutine is stopped, as SetDirectAt does through loopTestCC.
        /// </summary>
        public IEnumerator LoopTest()
        {
            yield return new WaitForSeconds(1);

            yield return LoopTest();
        }

        /// <summary>
        /// Converts the floor index to a height with GetYFromIndex; PushBoxAction compares
        /// destinationFloat with positionFloat to tell whether the car is still away from its
        /// target.
        /// </summary>
        private void SetDestination(int _indexEtage)
        {
            DebugLogList.LogElevator("setDestination " + _indexEtage);
            destinationIndex = _indexEtage;
            destinationFloat = GetYFromIndex(destinationIndex);
        }

        /// <summary>
        /// Same assignment as SetDestination, logged under a different label.
        /// </summary>
        private void SetDestinationWaiting(int _indexEtage)
        {
            DebugLogList.LogElevator("blocWaitForOtherLG_DNA" + _indexEtage);
            destinationIndex = _indexEtage;
            destinationFloat = GetYFromIndex(destinationIndex);
        }

        /// <summary>
        /// Static hook that resumes the car's audio source.
        /// </summary>
        public static void MusicUnpause()
        {
            if (Instance)
                Instance.audioSource.UnPause();
        }

        /// <summary>
        /// In play mode, also starts LightFlicker with a random duration between 1.5 and 4 seconds.
        /// </summary>
        public void SetElevatorLightDarkRed()
        {
            redLightsEnabled = true;

            //default blinking behavior on turn on
            if (Application.isPlaying)
                StartCoroutine(LightFlicker(UnityEngine.Random.Range(1.5f, 4.0f)));
        }

        /// <summary>
        /// Walks insidePoses together with elevatorReservations by index and claims the first slot
        /// that is empty or already held by this unit. A slot is also free when its holder's unit
        /// is not in the Futur world, or is neither inside the elevator nor in the monteCharge
        /// transition. For example, with slots held by three units where only the second has left
        /// the elevator, the second pose is returned and relabelled. When no slot qualifies, it
        /// shows a critical message and returns null.
        /// </summary>
        public RealObjectif GetAndSetReservedPos(string _realUnitNom)
        {
            int i = 0;
            foreach (Transform tr in Instance.insidePoses)
            {
                CharacterBase cb = CharacterBase.cB_Null;
                // The stored name is parsed as a CharacterBase so that its unit and guide can be
                // looked up.
                Enum.TryParse(elevatorReservations[i], out cb);

                // The || operands are checked left to right and stop at the first true one, so the
                // unit lookups run only for slots that are neither empty nor the caller's own.
                if (elevatorReservations[i] == "" || elevatorReservations[i] == _realUnitNom ||
                    RealUnit.GetByCharacter(cb).GetWorld() != WorldType.Futur ||
                    (!RealUnit.GetByCharacter(cb).GetRealGuide().isInsideElevator &&
                     RealUnit.GetByCharacter(cb).GetRealGuide().transition != TransitionFG.monteCharge))
                {
                    elevatorReservations[i] = _realUnitNom;
                    return tr.GetComponent<RealObjectif>();
                }

                i++;
            }

            MSG.AffCriticalInfo("couldn't find place in elevator for " + _realUnitNom);
            return null;
        }

        #endregion


        /// <summary>
        /// Runs in the editor to match the visuals to positionFloat: it moves the box to that Y,
        /// keeping X and Z. It then sets the cable scale to 1 + positionFloat / -dividerCableScale
        /// and the texture tiling to that scale times 50. For example, at positionFloat -20 with a
        /// divider of 10, the scale is 3 and the tiling is 150.
        /// </summary>
        public void EditorUpdateNonPlaying()
        {
            if (elevatorExtBox.transform.localPosition.y == positionFloat)
            {
                //already synced
            }
            else
            {
                elevatorExtBox.transform.localPosition = new Vector3(elevatorExtBox.transform.localPosition.x,
                    positionFloat,
                    elevatorExtBox.transform.localPosition.z);

                elevatorCables.transform.localScale = new Vector3(1,
                    1 + (positionFloat / -RealWorldStage.instance.dividerCableScale), 1);

                elevatorCablesMat.mainTextureScale =
                    new Vector2(1, elevatorCables.transform.localScale.y * 50f);
            }
        }


        /// <summary>
        /// Uses the same password as locking; on a match it unlocks as a non-Xana action and
        /// returns true.
        /// </summary>
        public bool OnInteriorDigipad_TryUnlock(string _password)
        {
            if (_password == lockingPassword)
            {
                DoUnLock(byXana: false);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Resets doorPressure to -29 while the player is in the Xanafied elevator under pressure,
        /// and otherwise adds one per call. So after the condition ends, 29 calls bring it back to
        /// 0, and each call pushes the new value to the gauge.
        /// </summary>
        public void UpdateDoorPressure()
        {
            if (RealPlayerParametersV2.instance.GetLocationCached() ==
                LocationProperty.ElevatorXanafied && underXanaPressure)
                doorPressure = -29;
            else
                doorPressure++;

            ProgramsF.GetAByOS<PrgElevator>(OSTarget.SC).UpdateDoorPressureGauge(false, doorPressure);
        }

        #region Call Logic

        public void ClearCalls()
        {
            calledLevels.Clear();
        }

        /// <summary>
        /// Does nothing while the car is locked, under Xana pressure or hacked.
        /// </summary>
        public void PushBoxAction(bool btnDown = false, int pushBoxLevel = 99)
        {
            if (locked || underXanaPressure || underXanaHack)
            {
                return;
            }

            DebugLogList.LogElevator("PushBoxAction / islocked: " + locked + ", current level: " + RealPlayerParametersV2.instance.GetCurrentLevel());
            DebugLogList.LogElevator("IsInsideElevator: " + RealPlayerParametersV2.instance.isInsideElevator);
            if (!calledLevels.Contains(RealPlayerParametersV2.instance.GetCurrentLevel()))
            {
                // Parses as (positionFloat == destinationFloat) != true, so the player's level is
                // queued only while the car is away from its destination.
                if (positionFloat == destinationFloat != true)
                {
                    calledLevels.Add(RealPlayerParametersV2.instance.GetCurrentLevel());
                    DebugLogList.LogElevator("calledLevels ADD (currentLevel) : " + RealPlayerParametersV2.instance.GetCurrentLevel());
                }
            }

            if (RealPlayerParametersV2.instance.isInsideElevator)
            {
                if (dc != null)
                {
                    int currentLevel =
                        RealPlayerParametersV2.instance.GetCurrentLevel();

                    // Levels are kept between 0 and 3, with btnDown moving to the higher index: at
                    // level 3 a down press queues nothing, and an up press queues 2. These adds do
                    // not check calledLevels for duplicates.
                    if (btnDown)
                    {
                        if (currentLevel + 1 <= 3)
                        {
                            calledLevels.Add(currentLevel + 1);
                            DebugLogList.LogElevator("calledLevels ADD (currentLevel + 1) : " + (currentLevel + 1));
                        }
                    }
                    else
                    {
                        if (currentLevel - 1 >= 0)
                        {
                            calledLevels.Add(currentLevel - 1);
                            DebugLogList.LogElevator("calledLevels ADD (currentLevel - 1) : " + (currentLevel - 1));
                        }
                    }
                }
                else
                {
                    DebugLogList.LogElevator("DC is null");
                }
            }
            else
            {
                // Outside the car, pressing the button on the floor where the car stands flips the
                // door, unless the car is moving. A press on any other floor calls the car to the
                // player's level.
                if (positionIndex == pushBoxLevel)
                {
                    if (isMoving == true) return;

                    if (dc != null)
                        dc.InvertDoorAction();
                }
                else
                {
                    StackNewMoveCall(RealPlayerParametersV2.instance.GetCurrentLevel(), closeIf_OpenAndAlreadyThere: true);
                }
            }
        }



        /// <summary>
        /// Player calls are dropped under Xana pressure or hack, and only calls with callFromXana
        /// set get through.
        /// </summary>
        public void StackNewMoveCall(int _indexEtage, bool closeIf_OpenAndAlreadyThere = false, bool callFromXana = false)
        {
            if (underXanaPressure && callFromXana == false) // little cheat
                return;
            if (underXanaHack && callFromXana == false) 
                return;


            // Queues the floor only when it is new and differs from the current floor; the current
            // floor is handled by the door logic below instead.
            if (!calledLevels.Contains(_indexEtage) && positionIndex != _indexEtage)
            {
                calledLevels.Add(_indexEtage);
                DebugLogList.LogElevator("StackNewMoveCall as asked _indexEtage (" + _indexEtage + ") != currentPositionIndex (" + positionIndex + ")");
            }

            if (positionIndex == _indexEtage)
            {
                // Closes only when asked to and the door is fully open, and leaves it open if any
                // guide in the monteCharge transition is inside. In every other case at this
                // floor, an open is requested.
                if (closeIf_OpenAndAlreadyThere && dc.currentStatus == OpenCloseStatus.Open)
                {
                    foreach (RealGuide rg in RealGuide.liste)
                    {
                        if (rg.transition == TransitionFG.monteCharge)
                            if (rg.isInsideElevator) //don't close if there's people inside
                                return;
                    }
                    TryCloseDoor(false);
                    DebugLogList.LogElevator("tryCloseDoor");
                }
                else
                {
                    TryOpenDoor(false);
                }
            }
        }

        /// <summary>
        /// After _time seconds, shows the tunnel and hides the meshes of shutter doors whose parent
        /// is named "opened"; SetDirectAt starts it with a delay of 0.
        /// </summary>
        public IEnumerator ShowShutter(float _time)
        {
            yield return new WaitForSeconds(_time);

            tunnel.SetActive(true);
            foreach (DoorEvent de in shutterDoors)
            {
                if (de.transform.parent.name == "opened")
                {
                    de.GetComponentInChildren<MeshRenderer>(true).enabled = false;
                }
            }
        }

        /// <summary>
        /// Static hook that resumes the car's audio source.
        /// </summary>
        public static void MusicResume()
        {
            if (Instance)
                Instance.audioSource.UnPause();
        }

        /// <summary>
        /// Static hook that pauses the car's audio source when freeze time starts.
        /// </summary>
        public static void OnFreezeTimeEnabled()
        {
            if (Instance)
                Instance.audioSource.Pause();
        }


        /// <summary>
        /// Interrupts whatever the car is doing and ends it at once at destinationIndex through
        /// SetDirectAt. The door is reopened there if it was open or opening, or if andForceOpen is
        /// set.
        /// </summary>
        public void CutAction(bool andForceOpen = false)
        {
            DebugLogList.LogElevator("CutAction");
            // Read before any reset below changes the door state.
            bool isOpening = (dc != null) && (dc.currentStatus == OpenCloseStatus.Open || dc.currentStatus == OpenCloseStatus.Opening);

            if (andForceOpen) isOpening = true;

            try
            {
                audioSource.Stop();
                StopCommonCouroutines();

                undergroundSideElevatorLight.enabled = false;
                undergroundSideElevatorLight.intensity = 0;
                catSideElevatorLight.enabled = false;
                catSideElevatorLight.intensity = 0;

                waitBefore_EventualClosing = false;

                boxIntCat.Close(true);
                boxIntSub.Close(true);


                
                calledLevels.Clear();
                // Running light tweens are killed after the intensities are zeroed, so a fade
                // still in progress cannot raise them again.
                undergroundSideElevatorLight.DOKill();
                catSideElevatorLight.DOKill();
                SetIsMoving(false);

                // SetIsMoving(false) comes first, so the snap happens with the moving flag and
                // loop sounds already off.
                SetDirectAt(destinationIndex, isOpening);
            }
            catch (Exception e)
            {
                MSG.AffCriticalInfo("error cutting elevator3D action " + e);
            }
        }

        /// <summary>
        /// Refreshes the inside camera when the player is inside and the door is closed or nearly
        /// closed. The second check uses the alternate camera mode in the open Xanafied elevator.
        /// The character lights always take the current elevator light colour.
        /// </summary>
        public void SetToDefaultShadowNLight()
        {
            if (GameScene.initEnd && RealPlayerParametersV2.instance)
            {
                if (RealPlayerParametersV2.instance.GetLocationCached() != LocationProperty.none && RealPlayerParametersV2.instance.isInsideElevator && IsClosedOrAlmost())
                {
                    RealPlayerParametersV2.instance.UpdateCam_FromInsideElevatorPos(positionIndex);
                }

                if (RealPlayerParametersV2.instance.GetLocationCached() ==
                    LocationProperty.ElevatorXanafiedOpen &&
                    RealPlayerParametersV2.instance.isInsideElevator &&
                    !IsClosedOrAlmost())
                {
                    RealPlayerParametersV2.instance.UpdateCam_FromInsideElevatorPos(positionIndex, true);
                    
                }
            }

            foreach (Light l in lightsChara) l.color = elevatorLight.color;

        }

        /// <summary>
        /// Static: sets the hack flag and refreshes the program's hack status, and does nothing
        /// without Instance.
        /// </summary>
        public static void XanaHackFromBoy(bool onOff)
        {
            if (Instance)
            {
                DebugLogList.LogElevator("frolion" + onOff);
                Instance.underXanaHack = onOff;
                ProgramsF.GetAByOS<PrgElevator>(OSTarget.SC).UpdateXanaHack_Status();
            }
        }

        #endregion


        #region Activable Functions

        /// <summary>
        /// Waits delay seconds, then stops the source and plays clip as a one-shot, or plays the
        /// source's own clip when clip is null.
        /// </summary>
        IEnumerator PlaySoundWithDelay(AudioClip clip = null, float delay = 0)
        {
            yield return new WaitForSeconds(delay);
            if (clip != null)
            {
                audioSource.Stop();
                audioSource.PlayOneShot(clip);
            }
            else
            {
                audioSource.Play();
            }
        }

        /// <summary>
        /// Same effect as XanaHackFromBoy, with a different log message.
        /// </summary>
        public static void XanaHack(bool onOff)
        {
            if (Instance)
            {
                DebugLogList.LogElevator("DO HACK ELEVATOR " + onOff);
                Instance.underXanaHack = onOff;
                ProgramsF.GetAByOS<PrgElevator>(OSTarget.SC).UpdateXanaHack_Status();
            }
        }

        /// <summary>
        /// Static hook that resumes the car's audio source when freeze time ends.
        /// </summary>
        public static void OnFreezeTimeDisabled()
        {
            if (Instance)
                Instance.audioSource.UnPause();
        }

        #endregion


        #region PUB

        /// <summary>
        /// Forwards to dc with its second argument set to true, and does nothing when dc is null.
        /// </summary>
        public void TryCloseDoor(bool direct = false)
        {
            if (dc != null)
                dc.TryCloseDoor(direct, true);
        }

        /// <summary>
        /// Has no effect outside play mode. When stopping, it also stops both elevator loop
        /// sources; exceptions are logged and not rethrown.
        /// </summary>
        private void SetIsMoving(bool onOff)
        {
            try
            {
                if (!Application.isPlaying) return;

                isMoving = onOff;

                ElevatorLocManager.instance.EnableNoise(onOff);
                if (!onOff)
                {
                    BanqueSonore.instance.sourceElevatorLoop.Stop();
                    external3D_AudioSourceLoop.Stop();
                }
            }
            catch
            {
                Debug.LogError("error on elevator SetIsMoving " + onOff);
            }
        }

        /// <summary>
        /// True when the door is Closed, when it is Closing and the "close" animation is past
        /// halfway, or when it is Opening with a delayed open pending or the "open" animation under
        /// halfway. &amp;&amp; binds tighter than ||, which groups the last clause. For example, an
        /// opening door at normalizedTime 0.3 counts as almost closed, but at 0.7 it does not.
        /// </summary>
        public bool IsClosedOrAlmost()
        {
            return (dc.currentStatus == OpenCloseStatus.Closed) ||
                   ((dc.currentStatus == OpenCloseStatus.Closing) && (dc.porteMC.GetCurrentAnimatorStateInfo(0).IsName("close")) &&
                    (dc.porteMC.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.5f)) ||
                   (dc.currentStatus == OpenCloseStatus.Opening) &&
                   (dc.OpenDoorDelayedCC != null ||
                    (dc.porteMC.GetCurrentAnimatorStateInfo(0).IsName("open") &&
                     dc.porteMC.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.5f));
        }

        #endregion

        /// <summary>
        /// Rebuilds the cache from scratch, so calling it again after moving the markers leaves no
        /// stale heights.
        /// </summary>
        public void SetDoorsHeightY()
        {
            elevatorHeightsY.Clear();
            foreach (Transform tr in elevatorHeights)
            {
                elevatorHeightsY.Add(tr.localPosition.y);
            }
        }

        #region porteCoulissante

        public bool IsClosed()
        {
            return dc.currentStatus == OpenCloseStatus.Closed;
        }

        /// <summary>
        /// Walk paths are hidden even when the call is rejected. The door sound plays only for a
        /// non-direct underground open. The animation starts from time 0, on the right door for the
        /// underground side and the front door otherwise.
        /// </summary>
        public void CallOpen_PorteCoulissante(bool isSousTerrain, bool _direct)
        {
            walkPathUnderground.SetActive(false);
            walkPathCat.SetActive(false);


            DebugLogList.LogElevator("CallOpen_PorteCoulissante - isSousTerrain:" + isSousTerrain);
            if (porteCoulissante_hasbeenCalled)
            {
                return;
            }

            porteCoulissante_hasbeenCalled = true;
            if (_direct == false && isSousTerrain)
                PlayElevatorSound(BanqueSonore.instance.data.elevator_doorSlide);

            PrgElevator.OnOpenDoorCoulissante_From3DElement(positionIndex);

            if (isSousTerrain)
            {
                porteCoulissanteRight.Play("open", 0, 0);
            }
            else
            {
                porteCoulissanteFront.Play("openInv", 0, 0);
            }
        }

        /// <summary>
        /// Notifies both program callbacks, jumps the close animation to its end and finishes the
        /// close at once, which also clears the open guard.
        /// </summary>
        public void CallDirectClose_PorteCoulissante(bool isSousTerrain)
        {
            PrgElevator.OnCloseDoor_From3DElement(positionIndex);
            PrgElevator.OnCloseDoorCoulissante_From3DElement(positionIndex);

            if (isSousTerrain)
            {
                porteCoulissanteRight.Play("close", 0, 1f);
            }
            else
            {
                porteCoulissanteFront.Play("closeInv", 0, 1f);
            }

            OnCloseDoorEnded();
        }

        #endregion

        /// <summary>
        /// Stops any pending ShowShutter and acts only when the player is inside. The loop starts
        /// at index 1, so the first shutter door is never shown, and the false argument makes
        /// GetComponentInChildren skip inactive renderers.
        /// </summary>
        public void ShowPorteMC()
        {
            StopCoroutine(ShowShutterCC);

            if (RealPlayerParametersV2.instance.isInsideElevator == false)
                return;

            tunnel.SetActive(true);
            for (int i = 1; i < shutterDoors.Length; i++)
            {
                DoorEvent de = shutterDoors[i];
                if (de.transform.parent.name == "analysis_melange_repair")
                {
                    de.GetComponentInChildren<MeshRenderer>(false).enabled = true;
                }
            }
        }

        /// <summary>
        /// Tweens the light to elevatorLight_baseRED over a random 0.1 to 0.5 seconds.
        /// </summary>
        private void SetYColor()
        {
            elevatorLight.DOColor(elevatorLight_baseRED, UnityEngine.Random.Range(0.1f, 0.5f));
        }

        /// <summary>
        /// As an iterator, nothing runs until it is started as a coroutine; time is in seconds.
        /// </summary>
        public IEnumerator InstantClose3D(float time)
        {
            IFSCL.Programs.PrgElevator prg = ProgramsF.GetAByOS<IFSCL.Programs.PrgElevator>(OSTarget.SC);
            // The supercomputer's elevator program is shown pressure status 10 and value 2 for the given time, then
            // both are reset to zero.
            prg.UpdateXanaDoorPressure_Status(true, 10);
            prg.UpdateDoorPressureGauge(true, 2);
            
            yield return new WaitForSeconds(time);


            prg.UpdateDoorPressureGauge(true, 0);
            prg.UpdateXanaDoorPressure_Status(false, 0);
        }
    }



}

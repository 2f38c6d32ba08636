/*
 * Drives one patrolling guard in sneaking sections. Once its spawner has produced a character, the
 * guard gains pathfinding and avoidance components and loops through its waypoints, pausing at
 * each one and showing an arrow toward the next. Trigger callbacks from its vision cone start a
 * detection delay that depends on distance. If the player is still inside when the delay ends, and
 * no fade or cutscene is running, the game speed drops to zero, a capture animation plays and
 * sneaking is reset. A static list of all agents lets one agent check whether any other still sees
 * the player, and lets the static methods reset, clear, show or hide every agent at once. Each
 * frame the agent's own transform follows the spawned character, so the cones and the POI marker
 * move with it.
 */
using System;
using System.Collections;
using UnityEngine;
using Pathfinding.RVO;
using Pathfinding;
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL.Cutscenes;
using System.Collections.Generic;

namespace IFSCL
{
    public class SneakingAgent : MonoBehaviour
    {
        /// <summary>
        /// Every agent adds itself here in Awake, and destroyed (null) entries are pruned at that
        /// time. Loops over it skip nulls, and RAZ_FromRestart empties it.
        /// </summary>
        private static List<SneakingAgent> liste = new List<SneakingAgent>();

        public Color cYellow;

        public Color cRed;

        public GameObject cone;

        public GameObject coneSmall;

        public GameObject destinationFeedback;

        public MeshRenderer plan;

        public MeshRenderer planSmall;

        public SpriteRenderer cercle;

        public SneakingPoi poi;

        public CutsceneCharacterSpawner charaSpawner;

        /// <summary>
        /// Index in moveObjectives of the waypoint the agent last headed for. It is set back to 0
        /// when the player leaves the cone and in ResetAgent.
        /// </summary>
        public int currentMove;

        public List<SneakingMoveObjective> moveObjectives = new List<SneakingMoveObjective>();

        public CharacterModel characterModel;

        /// <summary>
        /// Set by TrySetupChara once AI and rvoController exist. Update does nothing more until it
        /// is true, and ResetAgent clears it so setup and the first StartMove run again.
        /// </summary>
        public bool setup;

        public Quaternion originalRot;

        public Coroutine WaitCC;

        public Coroutine WaitMoveCC;

        public AIPathEnhanced AI;

        public RVOController rvoController;

        public Vector3 basePosition;

        public Quaternion baseRotation;

        /// <summary>
        /// True while a WaitAndMoveToNext coroutine is pending. StartMove refuses to start a second
        /// one.
        /// </summary>
        public bool isWaitingToMove;

        /// <summary>
        /// True while CutsceneWait is running, from the moment a detection starts. It blocks
        /// another detection and is the condition under which exiting the cone cancels one.
        /// </summary>
        public bool isWaitingDelay;

        /// <summary>
        /// The trigger collider of this agent in which the player was spotted. Other agents read it
        /// to know whether anyone still sees the player.
        /// </summary>
        public Collider isPlayerInside;

        /// <summary>
        /// Stay calls are forwarded to enter, so a detection starts again for a player still in the
        /// cone once the previous CutsceneWait has cleared isWaitingDelay, for example after a
        /// capture is cancelled by a fade.
        /// </summary>
        public void OnTriggerStayFrom(Collider _collidedUnit, Collider _colliderObject)
        {
            if (_collidedUnit.transform.tag == "Player" &&
                isWaitingDelay == false)
            {
                OnTriggerEnterFrom(_collidedUnit, _colliderObject);
            }
        }

        /// <summary>
        /// Leaving the cone only matters while a detection delay is running. Stopping WaitCC before
        /// it reaches the failure branch is what lets the player escape in the 0.3 to 1.2 seconds
        /// it waits.
        /// </summary>
        public void OnTriggerExitFrom(Collider _collidedUnit, Collider _colliderObject)
        {
            if (SneakingManager.IsSneaking() == false)
            {
                return;
            }

            if (_collidedUnit.transform.tag == "Player" &&
                isWaitingDelay == true
                && WaitCC != null)
            {
                Debug.Log("OnTriggerExitFrom");
                // :::AGENT
                StopCoroutine(WaitCC);
                isWaitingDelay = false;
                // UI ::: POI REF AGENTS
                plan.material.color = cYellow;
                planSmall.material.color = cYellow;
                cercle.color = cYellow;
                poi.OnExit();
                // The patrol restarts from objective 0 and any pending move wait is started again
                // from there, so isWaitingToMove has to be cleared for StartMove to work again.
                currentMove = 0;
                // The wait is restarted only if one was pending. If the agent was walking, its
                // current destination is kept, and the reached callback calls StartMove on
                // arrival.
                bool wasWaitingToMove = isWaitingToMove;
                if (WaitMoveCC != null)
                    StopCoroutine(WaitMoveCC);
                isWaitingToMove = false;
                if (wasWaitingToMove)
                {
                    DisplayDestinationFeedback(false);
                    StartMove();
                }
                // POI ::: AGENT        
                if (isPlayerInside == _colliderObject)
                {
                    isPlayerInside = null;
                }

                if (characterModel)
                {
                    characterModel.StopLookAt();
                }

                // The pulsation overlay is shared by all agents, so it is cleared only when no
                // other agent still has the player in its cone.
                bool onelookingAtYou = false;
                foreach (SneakingAgent agent in liste)
                {
                    if (agent == this)
                    {
                        continue;
                    }
                    if (agent.isPlayerInside != null)
                    {
                        onelookingAtYou = true;
                        break;
                    }
                }

                if (!onelookingAtYou)
                {
                    RealWorldCanvas.instance.pulsationOverlay.SetValue(0);
                }
            }
        }

        public void Update()
        {
            if (SneakingManager.IsSneaking() == false)
            {
                return;
            }

            TrySetupChara();
            if (!setup) return;

            if (AI.enabled)
            {
                // The animator's speed parameter is the avoidance velocity divided by 10. At the
                // 2.5 max speed set in TrySetupChara this gives 0.25.
                characterModel.cacheAnimator.SetFloat("Speed", rvoController.velocity.magnitude / 10);
            }

            if (rvoController.velocity.magnitude > 0.1f)
            {
                ScaleConeMoving();
            }
            else
            {
                ScaleConeStopping();
            }

            if (characterModel != null)
            {
                // The agent is rotated 90 degrees back in yaw from the character so that its cone
                // children line up with the character's facing. The POI marker floats 5.2 units
                // above the head.
                transform.position = characterModel.transform.position;
                transform.rotation = Quaternion.Euler(characterModel.transform.rotation.eulerAngles - new Vector3(0, 90, 0));
                if (poi != null)
                {
                    poi.transform.position = characterModel.transform.position + Vector3.up * 5.2f;
                }
            }
        }

        /// <summary>
        /// Null checks on the canvas and camera let this run when those singletons are absent.
        /// </summary>
        public static void ResetAllContent()
        {
            foreach (SneakingAgent item in liste)
            {
                if (item != null)
                {
                    item.ResetAgent();
                }
            }

            if (RealWorldCanvas.instance)
            {
                RealWorldCanvas.instance.pulsationOverlay.SetValue(0);
            }
            if (CameraBrain.instance)
            {
                CameraBrain.instance.DisplayPP_SnkBlur(false);
            }
        }

        public static void RAZ_FromRestart()
        {
            ResetAllContent();
            // Clearing after the reset means every agent must pass through Awake again to be
            // tracked.
            liste.Clear();
        }

        public static void UpdateALL()
        {
            foreach (SneakingAgent item in liste)
            {
                if (item != null)
                {
                    // Each agent's active state follows whether sneaking is currently on.
                    item.gameObject.SetActive(SneakingManager.IsSneaking());
                }
            }
        }

        public void OnTriggerEnterFrom(Collider _collidedUnit, Collider _colliderObject)
        {
            if (SneakingManager.IsSneaking() == false)
            {
                return;
            }

            if (Application.isPlaying)
            {
                if (_collidedUnit.transform.CompareTag("Player"))
                {
                    Debug.Log(_collidedUnit.gameObject.name);
                }
            }
            if (_collidedUnit.transform.CompareTag("Player") &&
                isWaitingDelay == false)
            {
                Debug.Log("other.transform.tag " + _collidedUnit.transform.tag);
                // The flag is set before the coroutine starts, so further enter or stay calls
                // during the delay are ignored.
                isWaitingDelay = true;
                WaitCC = StartCoroutine(CutsceneWait(_collidedUnit, _colliderObject));
            }
        }

        /// <summary>
        /// Polled every frame from Update until the spawner's character exists. The AI and
        /// avoidance components are added to that character only once. ResetAgent clears setup, and
        /// the next call then reuses them and restarts the patrol.
        /// </summary>
        public void TrySetupChara()
        {
            if (characterModel == null)
            {
                if (charaSpawner == null)
                {
                    return;
                }
                else if (charaSpawner.spawned != null)
                {
                    characterModel = charaSpawner.spawned.GetComponent<CharacterModel>();
                }
                else return;
            }

            if (!setup)
            {
                if (AI == null)
                {
                    AI = characterModel.gameObject.AddComponent<AIPathEnhanced>();
                    AI.Set_EndReachDistance(0.1f);
                    // Each arrival at a waypoint chains into StartMove, which schedules the next
                    // leg. This keeps the patrol looping for as long as sneaking is on.
                    AI.SetReachedDelegated(() =>
                    {
                        if (SneakingManager.IsSneaking())
                        {
                            ScaleConeStopping();
                            StartMove();
                        }
                    });
                }


                if (rvoController == null)
                {
                    rvoController = characterModel.gameObject.AddComponent<RVOController>();
                    // A zero layer mask means this controller steers around no other layers.
                    rvoController.collidesWith = 0;
                }

                if (AI.maxSpeed != 2.5f)
                {
                    AI.SetMaxSpeed(2.5f);
                }

                setup = true;

                // This first call starts the patrol. Later calls come from the reached callback
                // and from cone exits.
                StartMove();
            }
        }

        public void StartMove()
        {
            // Returning when a wait is already pending keeps the reached callback and the exit
            // handler from stacking two coroutines.
            if (moveObjectives == null || moveObjectives.Count < 1 || isWaitingToMove)
            {
                return;
            }

            if (AI.AI_Setter.target != null)
            {
                Debug.Log("OnDestinationReached (" + AI.AI_Setter.target.name + ")");
            }
            isWaitingToMove = true;
            WaitMoveCC = StartCoroutine(WaitAndMoveToNext());
        }

        /// <summary>
        /// Undoes the capture pose by restoring the rotation taken in Awake, putting the animator
        /// back on scaled time (CutsceneWait switched it to unscaled) and playing Idle.
        /// </summary>
        public void StopLook()
        {
            if (characterModel)
            {
                characterModel.StopLookAt();
                Vector3 deltaVectorToTarget = characterModel.gameObject.transform.forward - characterModel.gameObject.transform.position;
                deltaVectorToTarget = new Vector3(deltaVectorToTarget.x, 0, deltaVectorToTarget.z);
                charaSpawner.spawned.gameObject.transform.rotation = originalRot;
                characterModel.cacheAnimator.updateMode = AnimatorUpdateMode.Normal;
                characterModel.cacheAnimator.Play("Idle");
            }
        }

        // ========================================================================

        private void Awake()
        {
            if (!liste.Contains(this))
            {
                liste.Add(this);
            }
            // Pruning here drops agents destroyed since the last restart.
            liste.RemoveAll(item => item == null);

            isWaitingDelay = false;
            isWaitingToMove = false;
            isPlayerInside = null;
            basePosition = transform.position;
            ScaleConeStopping();
            // Unparenting keeps the arrow where DisplayDestinationFeedback placed it. As a child,
            // it would be dragged along by the per-frame follow in Update.
            destinationFeedback.transform.parent = transform.parent;
            DisplayDestinationFeedback(false);

            // The agent starts inactive unless sneaking is on. UpdateALL switches it later.
            if (VarG.otherData != null && SneakingManager.IsSneaking())
            {
                gameObject.SetActive(true);
            }
            else
            {
                gameObject.SetActive(false);
            }
            originalRot = charaSpawner.gameObject.transform.rotation;
        }

        /// <summary>
        /// While the agent moves, only the small cone is shown. When it stops, ScaleConeStopping
        /// shows the full cone.
        /// </summary>
        public void ScaleConeMoving()
        {
            cone.SetActive(false);
            coneSmall.SetActive(true);
        }

        public void ScaleConeStopping()
        {
            cone.SetActive(true);
            coneSmall.SetActive(false);
        }

        /// <summary>
        /// Stops both coroutines, restores the yellow state, clears the destination and moves the
        /// character to basePosition, which is the agent's own position captured in Awake. Because
        /// setup becomes false, the next Update calls StartMove again from waypoint 0.
        /// </summary>
        public void ResetAgent()
        {
            if (WaitCC != null)
            {
                StopCoroutine(WaitCC);
            }
            isWaitingDelay = false;
            plan.material.color = cYellow;
            planSmall.material.color = cYellow;
            cercle.color = cYellow;
            StopLook();
            isPlayerInside = null;
            currentMove = 0;
            isWaitingToMove = false;
            DisplayDestinationFeedback(false);
            ScaleConeStopping();
            setup = false;
            if (AI)
            {
                AI.SetDestination(null);
            }

            if (WaitMoveCC != null)
                StopCoroutine(WaitMoveCC);

            if (characterModel)
            {
                characterModel.cacheAnimator.SetFloat("Speed", 0);
                characterModel.StopLookAt();

                characterModel.transform.position = basePosition;
                characterModel.transform.rotation = baseRotation;
            }
        }

        /// <summary>
        /// Runs only outside play mode. It snaps the agent and its POI onto the spawner and names
        /// them after the spawner's character.
        /// </summary>
        public void OnValidate()
        {
            if (Application.isPlaying == false && charaSpawner != null)
            {
                transform.position = charaSpawner.transform.position;
                transform.rotation = Quaternion.Euler(charaSpawner.transform.rotation.eulerAngles - new Vector3(0, 90, 0));
                if (poi != null)
                {
                    poi.transform.position = charaSpawner.transform.position + Vector3.up * 5.2f;
                }

                if (charaSpawner)
                {
                    name = "SNK_Agent_" + charaSpawner.character;
                    if (poi)
                    {
                        poi.name = "SNK_Poi_" + charaSpawner.character;
                    }
                }
                else
                {
                    name = "SNK_Agent";
                    if (poi)
                    {
                        poi.name = "SNK_Poi";
                    }
                }
            }
        }

        /// <summary>
        /// When on, the arrow starts at the character and points at nextMove. When off, it is only
        /// hidden, and its position and the default zero vector are not used.
        /// </summary>
        public void DisplayDestinationFeedback(bool onOff, Vector3 nextMove = new Vector3())
        {
            if (onOff)
            {
                destinationFeedback.transform.position = characterModel.transform.position;
                destinationFeedback.transform.LookAt(nextMove, Vector3.up);
            }
            destinationFeedback.SetActive(onOff);
        }

        /// <summary>
        /// The next index wraps to the start. With 3 waypoints, currentMove 0 gives 1 and
        /// currentMove 2 gives 0.
        /// </summary>
        IEnumerator WaitAndMoveToNext()
        {
            int goToIndex = 0;
            if (moveObjectives.Count > 0)
            {
                if (currentMove < moveObjectives.Count - 1)
                {
                    goToIndex = currentMove + 1;
                }
            }
            // The arrow takes up the last 1.5 seconds of the stop. With waitingSecondsOnceReached
            // at 4, the agent waits 2.5 seconds, shows the arrow, then waits 1.5 seconds more.
            yield return new WaitForSeconds(moveObjectives[currentMove].waitingSecondsOnceReached - 1.5f);
            DisplayDestinationFeedback(true, moveObjectives[goToIndex].transform.position);

            yield return new WaitForSeconds(1.5f);
            // currentMove changes only after both waits. An exit during the wait resets it to 0
            // and the restarted wait begins from waypoint 0.
            currentMove = goToIndex;
            Debug.Log("SetDestination");
            AI.SetDestination(moveObjectives[goToIndex].transform);

            // Cleared after the destination is set so that the reached callback for this leg can
            // schedule the next one.
            isWaitingToMove = false;
            DisplayDestinationFeedback(false);
            yield break;
        }

        /// <summary>
        /// Turns the cone red, records the cone the player is in, makes the character look at the
        /// player and raises the overlay, then waits according to distance. Over 10 units it waits
        /// 1.2 seconds, over 5 units 0.6 seconds, otherwise 0.3. At 7 units that gives 0.6 seconds.
        /// </summary>
        IEnumerator CutsceneWait(Collider _collidedUnit, Collider _colliderObject)
        {
            plan.material.color = cRed;
            cercle.color = cRed;
            planSmall.material.color = cRed;
            poi.OnEnter();
            isPlayerInside = _colliderObject;

            if (characterModel == null)
            {
                MSG.AffCriticalInfo("characterModel of sneakingAgent " + gameObject.name + " is null");
                yield break;
            }

            characterModel.DoLookAtPlayer();
            RealWorldCanvas.instance.pulsationOverlay.SetValue(1);
            Debug.Log("Spotted at distance: " + Vector3.Distance(transform.position, _collidedUnit.transform.position));
            if (Vector3.Distance(transform.position, _collidedUnit.transform.position) > 10f)
            {
                yield return new WaitForSeconds(1.2f);
            }
            else
            if (Vector3.Distance(transform.position, _collidedUnit.transform.position) > 5f)
            {
                yield return new WaitForSeconds(0.6f);
            }
            else
            {
                yield return new WaitForSeconds(0.3f);
            }

            // Sneaking is checked again after the delay because it may have ended meanwhile. A
            // running screen fade-in or cutscene also cancels the capture.
            if (SneakingManager.IsSneaking())
            {
                if (FadeManager.IsFadingScreen_In() || CutsceneManager.IsPlayingCutscene())
                {
                    Debug.Log("cancel sneakCatch: is fading screen in or playing cutscene");
                }
                else
                {
                    DisplayDestinationFeedback(false);
                    RealWorldCanvas.instance.sneakingTimeStartedNotifier.Hide();
                    // Game speed is set to zero here. That is why the animator switches to
                    // unscaled time and the final wait uses real time, since scaled waits would
                    // not advance.
                    GameSpeedControl.AdjustSpeedFromCode(0f);
                    CameraBrain.instance.DisplayPP_SnkBlur(true);
                    poi.OnFailure();

                    // LOOK AT:
                    Vector3 deltaVectorToTarget = _collidedUnit.transform.position - characterModel.gameObject.transform.position;
                    // Zeroing y makes the character turn only around the vertical axis to face the
                    // player.
                    deltaVectorToTarget = new Vector3(deltaVectorToTarget.x, 0, deltaVectorToTarget.z);

                    characterModel.gameObject.transform.rotation = Quaternion.LookRotation(deltaVectorToTarget);
                    characterModel.cacheAnimator.updateMode = AnimatorUpdateMode.UnscaledTime;

                    characterModel.cacheAnimator.Play("StandingTrapWall", 0, 0f);
                    RealWorldCanvas.instance.sneakingTimeFailedNotifier.Display();
                    yield return new WaitForSecondsRealtime(1f);

                    Debug.Log("Game Over sequence - offerRestart");
                    SneakingManager.ResetSneaking();
                }
            }
            else
            {
                Debug.LogWarning("isn't sneaking anymore");
            }

            // Clearing this lets a stay event start a new detection if the player is still inside
            // after a cancelled capture.
            isWaitingDelay = false;
        }
    }
}

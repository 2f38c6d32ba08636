/*
 * Drives a sneaking guard that follows a spawned character. Each agent registers in a static list,
 * spawns a POI marker once scene data is loaded, and on the spawner's OnSpawned attaches
 * pathfinding and avoidance components to the model. While sneaking, Update keeps the agent on the
 * model, patrols targetObjectives with a wait at each stop and swaps vision cones by speed.
 * Detection colliders call the trigger methods, which start WaitBeforeCatch. After a
 * distance-based delay it either fails the sneak, freezes the game and calls
 * SneakingManager.ResetSneaking, or gives up. Leaving the trigger cancels the catch, and the
 * static methods reset or re-enable all agents.
 */
using IFSCL;
using IFSCL.Cutscenes;
using IFSCL.UI;
using Pathfinding.RVO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mime;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Serialization;

namespace IFSCL.RealWorld
{
    public class SneakingAgent : MonoBehaviour
    {
        public Color cYellow, cRed;
        public GameObject cone, coneSmall, destinationFeedback;
        public MeshRenderer plan, planSmall;
        public SpriteRenderer cercle;
        public SneakingPoi poi;
        public CutsceneCharacterSpawner charaSpawner;
        public CharacterModel characterModel;
        public bool setup;
        public Quaternion originalRot;
        public Coroutine WaitCC;
        /// <summary>
        /// Registry of every agent that has run Awake. Entries can become null when objects are
        /// destroyed, so the static loops filter nulls and Awake prunes them.
        /// </summary>
        private static readonly List<SneakingAgent> liste = new List<SneakingAgent>();
        [FormerlySerializedAs("moveObjectives")] public List<SneakingMoveObjective> targetObjectives = new List<SneakingMoveObjective>();
        [FormerlySerializedAs("AI")] public AIPathEnhanced agent;
        public RVOController rvoController;

        public Vector3 basePosition;
        public Quaternion baseRotation;
        public bool isWaitingDelay;
        public Collider isPlayerInside;
        public bool updateDestinationEveryFrame;
        /// <summary>
        /// Index into targetObjectives of the current destination. It starts at -1 so the first
        /// advance in Update lands on 0.
        /// </summary>
        [SerializeField] private int index = -1;
        /// <summary>
        /// Time at which Update moves on to the next objective. NegativeInfinity makes the first
        /// sneaking Update advance at once. PositiveInfinity means the agent is travelling and has
        /// not yet started waiting.
        /// </summary>
        private float switchTime = float.NegativeInfinity;

        private Coroutine DisplayDestinationFeedbackCC;

        /// <summary>
        /// Resets the agents before clearing the list, because ResetAllContent only reaches agents
        /// that are still listed.
        /// </summary>
        public static void RAZ_FromRestart()
        {
            ResetAllContent();
            liste.Clear();
        }

        protected void Awake()
        {
            if (!liste.Contains(this))
            {
                liste.Add(this);
            }
            // Drops destroyed agents left over from earlier scenes.
            liste.RemoveAll(item => item == null);
            this.isWaitingDelay = false;
            this.isPlayerInside = null;
            this.basePosition = this.transform.position;
            this.ScaleConeStopping();
            // Reparented so the arrow no longer moves with this transform, which Update drags
            // along with the model.
            this.destinationFeedback.transform.parent = this.transform.parent;
            this.DisplayDestinationFeedback(false);
            // If scene data is not loaded yet, SpawnPOI is queued through GameSceneData.Task_LOAD
            // instead of running now.
            if (GameSceneData.instance != null)
            {
                this.SpawnPOI();
            }
            else
            {
                GameSceneData.Task_LOAD(this.SpawnPOI);
            }
        }

        private void SpawnPOI()
        {
            GameObject p = Instantiate(GameSceneData.instance.snkPOI, this.transform.parent);
            this.poi = p.GetComponent<SneakingPoi>();
            // The marker sits 5.2 units above the spawner. Update later keeps the same offset
            // above the model.
            this.poi.transform.position = this.charaSpawner.transform.position + (Vector3.up * 5.2f);
            if (charaSpawner)
            {
                this.poi.name = "SNK_Poi_" + charaSpawner.character.ToString();
            }
            else
            {
                this.poi.name = "SNK_Poi";
            }
            // The agent stays active only when otherData exists and sneaking is on. UpdateALL
            // toggles this again later.
            if (VarG.otherData != null && SneakingManager.IsSneaking()) this.gameObject.SetActive(true);
            else this.gameObject.SetActive(false);
            // Kept so StopLook can restore the spawned model's facing after a look-at.
            this.originalRot = charaSpawner.gameObject.transform.rotation;
            // OnSpawned unsubscribes itself, so the setup runs once per agent.
            charaSpawner.OnSpawned += OnSpawned;
        }

        public static void UpdateALL()
        {
            foreach (SneakingAgent p in liste.Where(_p => _p != null))
            {
                // Agents are active exactly while sneaking is on.
                p.gameObject.SetActive(SneakingManager.IsSneaking());
            }
        }

        /// <summary>
        /// Editor-only placement. It snaps the agent onto the spawner with a -90 degree yaw offset,
        /// the same offset Update applies at runtime, and names it after the character.
        /// </summary>
        public void OnValidate()
        {
            if (!Application.isPlaying && this.charaSpawner != null)
            {
                this.transform.position = this.charaSpawner.transform.position;
                this.transform.rotation = Quaternion.Euler(this.charaSpawner.transform.rotation.eulerAngles - new Vector3(0, 90f, 0));
                if (charaSpawner)
                {
                    base.name = "SNK_Agent_" + charaSpawner.character.ToString();
                }
                else
                {
                    base.name = "SNK_Agent";
                }
            }
        }

        /// <summary>
        /// Adds the pathfinding and avoidance components only when they are not already assigned.
        /// It sets an end-reach distance of 0.1, no gravity, collidesWith 0 and a max speed of 2.5.
        /// Setting setup to true is what lets Update run.
        /// </summary>
        public void OnSpawned()
        {
            this.characterModel = this.charaSpawner.spawned.GetComponent<CharacterModel>();
            if (this.agent == null)
            {
                this.agent = this.characterModel.gameObject.AddComponent<AIPathEnhanced>();
                this.agent.Set_EndReachDistance(0.1f);
            }
            this.agent.gravity = Vector3.zero;
            if (rvoController == null)
            {
                this.rvoController = this.characterModel.gameObject.AddComponent<RVOController>();
                this.rvoController.collidesWith = 0;
            }
            if (this.agent.maxSpeed != 2.5f) this.agent.SetMaxSpeed(2.5f);

            this.setup = true;
            charaSpawner.OnSpawned -= OnSpawned;
        }

        private void Update()
        {
            if (!SneakingManager.IsSneaking()) return;
            if (!setup) return;
            // A speed above 0.1 shows the small cone while walking. Otherwise the large cone is
            // shown.
            if (this.rvoController.velocity.magnitude > .1f)
            {
                this.ScaleConeMoving();
            }
            else
            {
                this.ScaleConeStopping();
            }
            if (this.characterModel != null)
            {
                this.transform.position = this.characterModel.transform.position;
                this.transform.rotation = Quaternion.Euler(this.characterModel.transform.rotation.eulerAngles + new Vector3(0, -90f, 0));
            }
            // The POI is moved relative to characterModel, which the null check above does not
            // cover.
            if (this.poi != null)
            {
                this.poi.transform.position = this.characterModel.transform.position + (Vector3.up * 5.2f);
            }
            // With zero or one objective there is no patrol. The large cone is kept and the
            // movement logic below never runs.
            if (targetObjectives.Count <= 1)
            {
                this.ScaleConeStopping();
                return;
            }
            if (this.agent.enabled)
            {
                // The animator's Speed is the velocity scaled down by 10; for example 2.5 gives
                // 0.25.
                this.characterModel.cacheAnimator.SetFloat("Speed", this.rvoController.velocity.magnitude / 10f);
            }

            //Idle mechanic:
            if (agent.reachedEndOfPath && !agent.pathPending && float.IsPositiveInfinity(switchTime))
            {
                // Ready to idle
                switchTime = Time.time + targetObjectives[index].waitingSecondsOnceReached;
                // Runs once per arrival, because switchTime stops being infinite. With 3
                // objectives and index 2, next wraps to 0. The stop lasts the current objective's
                // waitingSecondsOnceReached, and the arrow coroutine is started for the following
                // objective.
                int next = (index + 1) % targetObjectives.Count;
                DisplayDestinationFeedbackCC = StartCoroutine(DisplayDestinationFeedbackCoroutine(next));
            }
            // Fires when the wait ends, or on the first frame because of NegativeInfinity. It
            // advances and wraps index, sets switchTime back to PositiveInfinity so the next
            // arrival is detected, requests a new path and hides the arrow. The return skips the
            // per-frame destination refresh for this frame.
            if (Time.time >= switchTime)
            {
                index++;
                switchTime = float.PositiveInfinity;

                index %= targetObjectives.Count;
                agent.destination = targetObjectives[index].transform.position;
                agent.SearchPath();
                this.DisplayDestinationFeedback(false);
                return;
            }

            // Re-reads the objective position every frame, so a moving objective is followed.
            if (updateDestinationEveryFrame)
            {
                index %= targetObjectives.Count;
                agent.destination = targetObjectives[index].transform.position;
            }
        }

        /// <summary>
        /// Shows the arrow toward objective next once the delay has passed: that objective's
        /// waitingSecondsOnceReached minus 1.5 s. For example, 4 s shows it after 2.5 s. Values at
        /// or below -1.5 are logged as errors before waiting.
        /// </summary>
        private IEnumerator DisplayDestinationFeedbackCoroutine(int next)
        {
            if (this.targetObjectives[next].waitingSecondsOnceReached <= -1.5f)
            {
                Debug.LogError("targetObjectiveNext has too short waitTIme", this.targetObjectives[next]);
            }
            yield return new WaitForSeconds(this.targetObjectives[next].waitingSecondsOnceReached - 1.5f);

            this.DisplayDestinationFeedback(true, this.targetObjectives[next].transform.position);
        }

        /// <summary>
        /// When showing, the arrow is placed at the model and turned toward nextMove. When hiding,
        /// nextMove is ignored.
        /// </summary>
        private void DisplayDestinationFeedback(bool onOff, Vector3 nextMove = default)
        {
            if (onOff)
            {
                this.destinationFeedback.transform.position = this.characterModel.transform.position;
                this.destinationFeedback.transform.LookAt(nextMove, Vector3.up);
            }
            this.destinationFeedback.SetActive(onOff);
        }

        /// <summary>
        /// Counterpart to ResetAgent, which disables each agent's pathfinding.
        /// </summary>
        public static void EnableDisabledAgents()
        {
            foreach (SneakingAgent p in liste.Where(_p => _p != null))
            {
                p.agent.enabled = true;
            }
        }

        /// <summary>
        /// Resets every listed agent, then clears the shared screen feedback: the pulsation overlay
        /// and the sneaking blur. Each singleton is checked before it is used.
        /// </summary>
        public static void ResetAllContent()
        {
            foreach (SneakingAgent p in liste.Where(_p => _p != null))
            {
                p.ResetAgent();
            }
            if(RealWorldCanvas.instance) RealWorldCanvas.instance.pulsationOverlay.SetValue(0);
            if(CameraBrain.instance) CameraBrain.instance.DisplayPP_SnkBlur(false);
        }

        /// <summary>
        /// Cancels any pending catch and path request, turns the visuals yellow, puts the model
        /// back at basePosition and baseRotation, and leaves the agent disabled until
        /// EnableDisabledAgents runs. Nothing is done while the application is quitting.
        /// </summary>
        public void ResetAgent()
        {
            if (VarG.isQuittingApplication) return;
            if (WaitCC != null) StopCoroutine(WaitCC);
            this.isWaitingDelay = false;
            this.agent.GetComponent<Pathfinding.Seeker>().CancelCurrentPathRequest(true);
            this.plan.material.color = this.cYellow;
            this.planSmall.material.color = this.cYellow;
            this.cercle.color = this.cYellow;
            this.StopLook();
            this.isPlayerInside = null;
            this.DisplayDestinationFeedback(false);
            this.ScaleConeStopping();
            if (this.DisplayDestinationFeedbackCC != null) StopCoroutine(this.DisplayDestinationFeedbackCC);
            if (this.characterModel)
            {
                this.characterModel.cacheAnimator.SetFloat("Speed", 0);
                this.characterModel.StopLookAt();
                this.characterModel.transform.position = this.basePosition;
                this.characterModel.transform.rotation = this.baseRotation;
            }
            this.agent.destination = this.basePosition;
            this.agent.enabled = false;
        }

        private void ScaleConeMoving()
        {
            this.cone.SetActive(false);
            this.coneSmall.SetActive(true);
        }
        private void ScaleConeStopping()
        {
            this.cone.SetActive(true);
            this.coneSmall.SetActive(false);
        }

        /// <summary>
        /// Undoes the catch pose: restores the spawned model's original rotation, returns the
        /// animator to normal update mode and plays Idle.
        /// </summary>
        private void StopLook()
        {
            if (this.characterModel)
            {
                this.characterModel.StopLookAt();
                this.charaSpawner.spawned.gameObject.transform.rotation = this.originalRot;
                this.characterModel.cacheAnimator.updateMode = AnimatorUpdateMode.Normal;
                this.characterModel.cacheAnimator.Play("Idle");
            }
        }

        /// <summary>
        /// A player who stays inside after a catch was cancelled or finished starts a new one,
        /// because isWaitingDelay is false again. OnTriggerEnterFrom still checks that sneaking is
        /// on.
        /// </summary>
        public void OnTriggerStayFrom(Collider c, Collider _colliderObject)
        {
            if (c.CompareTag("Player") && !this.isWaitingDelay)
            {
                this.OnTriggerEnterFrom(c, _colliderObject);
            }
        }

        /// <summary>
        /// Waits frame by frame until no character is spawning, no cutscene is playing and the
        /// model exists. Then it marks the player as spotted and waits a delay based on distance.
        /// If sneaking is still on and nothing is fading in or playing, it runs the failure
        /// sequence.
        /// </summary>
        IEnumerator WaitBeforeCatch(Collider _colliderObject)
        {
            while (CutsceneCharacterSpawner.charactersBeingSpawned > 0)
            {
                Debug.Log("Wait sneaking colision - character are being spawned");
                yield return new WaitForEndOfFrame();
            }
            while (CutsceneManager.IsPlayingCutscene())
            {
                Debug.Log("Wait sneaking colision - cutscene is playing");
                yield return new WaitForEndOfFrame();
            }
            while (this.characterModel == null)
            {
                Debug.Log("Wait sneaking colision - characterModel is null");
                yield return new WaitForEndOfFrame();
            }

            //Done waiting, now sneaking SHOULD happen
            this.plan.material.color = this.cRed;
            this.cercle.color = this.cRed;

            if (this.planSmall == null)
            {
                MSG.AffCriticalInfo("planSmall is null but shouldn't");
                yield break;
            }
            this.planSmall.material.color = this.cRed;

            if (this.poi == null)
            {
                MSG.AffCriticalInfo("poi is null but shouldn't");
                yield break;
            }
            this.poi.OnEnter();
            this.isPlayerInside = _colliderObject;
            this.characterModel.DoLookAtPlayer();
            RealWorldCanvas.instance.pulsationOverlay.SetValue(1);
            Debug.Log("Spotted at distance: " + Vector3.Distance(this.transform.position, RealPlayer.instance.transform.position));
            // The delay shrinks as the player gets closer: over 10 units gives 1.2 s, over 5 gives
            // 0.6 s, otherwise 0.3 s. For example, 7 units gives 0.6 s.
            if (Vector3.Distance(this.transform.position, RealPlayer.instance.transform.position) > 10)
            {
                yield return new WaitForSeconds(1.2f);
            }
            else if (Vector3.Distance(this.transform.position, RealPlayer.instance.transform.position) > 5)
            {
                yield return new WaitForSeconds(.6f);
            }
            else
            {
                yield return new WaitForSeconds(.3f);
            }

            //Check once again if sneaking is still active.
            if (!SneakingManager.IsSneaking())
            {
                // In this branch and the next, no failure happens. Only isWaitingDelay is cleared
                // below.
                Debug.LogWarning("isn't sneaking anymore");
            }
            else if (UI.FadeManager.IsFadingScreen_In() || CutsceneManager.IsPlayingCutscene())
            {
                Debug.Log("cancel sneakCatch: is fading screen in or playing cutscene");
            }
            else
            {
                this.DisplayDestinationFeedback(false);
                RealWorldCanvas.instance.sneakingTimeStartedNotifier.Hide();
                // Game speed 0 freezes scaled time. This is why the animator switches to
                // UnscaledTime and the pause uses WaitForSecondsRealtime.
                IFSCL.GameSpeedControl.AdjustSpeedFromCode(0);
                CameraBrain.instance.DisplayPP_SnkBlur(true);

                this.poi.OnFailure();
                //Face Player:
                Vector3 vDir = RealPlayer.instance.transform.position - this.characterModel.gameObject.transform.position;
                // Dropping the vertical part keeps the guard upright while it turns toward the
                // player.
                vDir = new Vector3(vDir.x, 0, vDir.z);
                this.characterModel.gameObject.transform.rotation = Quaternion.LookRotation(vDir);
                this.characterModel.cacheAnimator.updateMode = AnimatorUpdateMode.UnscaledTime;
                this.characterModel.cacheAnimator.Play("StandingTrapWall", 0, 0f);
                RealWorldCanvas.instance.sneakingTimeFailedNotifier.Display();

                yield return new WaitForSecondsRealtime(1f);

                Debug.Log("Game Over sequence - offerRestart");
                SneakingManager.ResetSneaking();
            }

            this.isWaitingDelay = false;

        }

        /// <summary>
        /// Acts only while a catch is pending. It stops WaitCC, turns the visuals yellow, tells the
        /// POI and stops the arrow coroutine. It clears isPlayerInside only if this same collider
        /// set it.
        /// </summary>
        public void OnTriggerExitFrom(Collider c, Collider _colliderObject)
        {
            if (!SneakingManager.IsSneaking()) return;
            if (c.CompareTag("Player") && this.isWaitingDelay)
            {
                if (this.WaitCC != null)
                {
                    Debug.Log("OnTriggerExitFrom");
                    StopCoroutine(this.WaitCC);
                    this.isWaitingDelay = false;
                    this.plan.material.color = this.cYellow;
                    this.planSmall.material.color = this.cYellow;
                    this.cercle.color = this.cYellow;
                    this.poi.OnExit();
                    if (this.DisplayDestinationFeedbackCC != null) StopCoroutine(this.DisplayDestinationFeedbackCC);

                    //Reset screen feedback if it was the last snk agent to be seen in the level
                    if (this.isPlayerInside == _colliderObject) this.isPlayerInside = null;
                    if (this.characterModel)
                    {
                        this.characterModel.StopLookAt();
                    }
                    // The pulsation is cleared only if no other agent still sees the player. For
                    // example, if a second agent's isPlayerInside is set, the overlay stays on.
                    if (!liste.Any(snk => snk != this && snk.isPlayerInside != null)) RealWorldCanvas.instance.pulsationOverlay.SetValue(0);
                }
            }
        }

        public void OnTriggerEnterFrom(Collider c, Collider _colliderObject)
        {
            if (!SneakingManager.IsSneaking()) return;

            if (Application.isPlaying)
            {
                if (c.CompareTag("Player")) Debug.Log(c.gameObject.name);
            }
            // isWaitingDelay blocks duplicate catches from repeated enter or stay calls until the
            // coroutine finishes or exit cancels it.
            if (c.CompareTag("Player") && !this.isWaitingDelay)
            {
                this.isWaitingDelay = true;
                this.WaitCC = StartCoroutine(WaitBeforeCatch(_colliderObject));
            }
        }

    }
}

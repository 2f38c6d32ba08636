/*
 * Sets up a light cutscene. OnStarted makes the listed characters look at the player, both those
 * placed directly and those found under spawners, and can make the player kneel toward a target.
 * OnEnded stops those look-ats and un-kneels the player. When no kneel target is set, it falls
 * back to the first spawner or character. PushToDisplayable wraps this object under a new
 * Displayable.
 */
using Cinemachine;
using IFSCL.RealWorld;
using UnityEngine;

namespace IFSCL.Cutscenes {
    public class LightCutsceneContainer : CutsceneContainer {
        [SerializeField] public CineExchange cEX;

        [SerializeField] public CinemachineVirtualCamera vCam;

        [SerializeField] public bool playerKneel;

        public GameObject playerTurnTo;

        public CharacterModel[] interlocuteurs;

        public CutsceneCharacterSpawner[] interlocuteurs_spawners;
        /// <summary>
        /// Read again in OnEnded, so changing it between OnStarted and OnEnded leaves characters
        /// still looking at the player.
        /// </summary>
        public bool turnToPlayer = true;
        /// <summary>When set, the player plays playerSpecificAnimation (an animator state) as the cutscene starts.</summary>
        public bool makePlayerPlayAnimation;
        public string playerSpecificAnimation;

        public void OnEnded() {
            DebugLogList.LogCutscene("OnEndingLightCutscene");

            // Skips null entries and spawners without a CharacterModel child, as OnStarted does.
            if (turnToPlayer) {
                foreach (CharacterModel target in interlocuteurs) {
                    if (target)
                        target.StopLookAt();
                }
                foreach (CutsceneCharacterSpawner targetSpawner in interlocuteurs_spawners) {
                    if (targetSpawner != null && targetSpawner.GetComponentInChildren<CharacterModel>())
                        targetSpawner.GetComponentInChildren<CharacterModel>().StopLookAt();
                }
            }
            // Runs whenever playerKneel is set, even if OnStarted returned early because it had no
            // target.
            if (playerKneel) {
                RealPlayerParametersV2.instance.playedUnit.kneelProfile.UnKneel();
            }
        }

        public void OnStarted() {
            if (turnToPlayer) {

                foreach (CharacterModel target in interlocuteurs) {
                    if (target)
                        target.DoLookAtPlayer();
                }
                foreach (CutsceneCharacterSpawner targetSpawner in interlocuteurs_spawners) {
                    if (targetSpawner != null && targetSpawner.GetComponentInChildren<CharacterModel>())
                        targetSpawner.GetComponentInChildren<CharacterModel>().DoLookAtPlayer();
                }
            }

            if (playerKneel) {
                // The spawner check runs second, so when both arrays have a first entry the
                // spawner wins. The choice is stored in playerTurnTo, so later calls reuse it.
                if (playerTurnTo == null) {
                    Debug.LogWarning("autofix by picking first interlocuteur");
                    if (interlocuteurs.Length > 0 && interlocuteurs[0] != null) {
                        playerTurnTo = interlocuteurs[0].gameObject;
                    }
                    if (interlocuteurs_spawners.Length > 0 && interlocuteurs_spawners[0] != null) {
                        playerTurnTo = interlocuteurs_spawners[0].gameObject;
                    }
                }
                // With no target, the kneel is skipped and a critical message is shown instead.
                if (playerTurnTo == null) {
                    MSG.AffCriticalInfo("missing kneel to target");
                    return;
                }
                RealPlayerParametersV2.instance.playedUnit.kneelProfile.KneelToObject(this.playerTurnTo);
            }
        }

        #region Jobs

        public void PushToDisplayable() {
            GameObject newObj = Instantiate(new GameObject(), this.transform);
            newObj.AddComponent<Displayable>();
            newObj.GetComponent<Displayable>().AddContainer();
            // The wrapper takes this object's former parent, and this object then moves into the
            // Displayable's container, one level deeper.
            newObj.transform.parent = this.transform.parent;

            transform.parent = newObj.GetComponent<Displayable>().container.transform;
            if (cEX != null) {
                newObj.GetComponent<Displayable>().title = cEX.name;
            } else {
                newObj.GetComponent<Displayable>().title = "LightCTDisplay";
            }
        }

        #endregion Jobs

        #region Releasing PlayerConditions

        /// <summary>
        /// False only when kneeling is requested with no target. OnStarted's fallback can fill
        /// playerTurnTo and turn this true.
        /// </summary>
        private bool IsPlayerKneelFine() {
            if (playerKneel && playerTurnTo == null) {
                return false;
            } else {
                return true;
            }
        }

        /// <summary>
        /// GetComponentInParent also checks this object itself, so a Displayable here or on any
        /// ancestor gives true. Having no parent gives false.
        /// </summary>
        private bool IsInDisplayable() {
            if (transform.parent != null) {
                if (GetComponentInParent<Displayable>() != null) {
                    return true;
                } else if (transform.parent.parent != null && transform.parent.GetComponentInParent<Displayable>() != null) {
                    return true;
                }
            }
            return false;
        }

        #endregion Releasing
    }
}

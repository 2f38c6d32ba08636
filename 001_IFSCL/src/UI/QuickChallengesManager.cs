/*
 * Keeps a pool of challenge bars in step with the challenges of the loaded game list. SetInstance
 * sets the shared static instance, hides its content and recycles every bar, so it must run before
 * Instance is used. DoUpdate refreshes bars already bound to a challenge in the current game, then
 * gives unbound challenges to free bars, then shows the content only if some bar is active.
 */
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.UI {
    public class QuickChallengesManager : InfoBarManager {
        public static QuickChallengesManager Instance;

        public List<ChallengeBar> bars = new List<ChallengeBar>();

        #region openings
        public static void SetInstance(QuickChallengesManager _m) {
            Instance = _m;
            Instance.content.SetActive(false);

            foreach (ChallengeBar c in Instance.bars) {
                c.Recycle();
            }
        }
        #endregion


        public override void DoUpdate() {

            // Holds current-game challenges that no bar is bound to yet; they get bars only after
            // every already-bound bar has been refreshed.
            List<GameObjectiveInstance> sieresErrants = new List<GameObjectiveInstance>();
            foreach (GameObjectiveInstance c in GameObjectiveList.listeLoaded.challengesGameListe) {
                if (c.IsAddedToCurrentGame(false)) {
                    bool add = false;

                    foreach (ChallengeBar cb in bars) {
                        if (cb.gameObjective == c) {
                            cb.gameObject.SetActive(true);
                            add = true;
                            cb.UpdateMark(c.completed);
                            break;
                        }
                    }

                    if (!add) {
                        sieresErrants.Add(c);
                    }
                }
            }

            // Each leftover challenge takes the first bar flagged recyclable; if no bar is
            // flagged, that challenge gets no bar in this update.
            foreach (GameObjectiveInstance c in sieresErrants) {
                foreach (ChallengeBar cb in bars) {
                    if (cb.recyclable) {
                        cb.Display(c);
                        break;
                    }
                }
            }



            // Hiding first and re-showing on the first active bar leaves the panel hidden whenever
            // every bar is inactive.
            content.SetActive(false);
            foreach (ChallengeBar cb in bars) {
                if (cb.gameObject.activeSelf) {
                    content.SetActive(true);
                    break;
                }
            }
        }


        public void Debug_CompleteAll() {
            foreach (GameObjectiveInstance c in GameObjectiveList.listeLoaded.challengesGameListe) {
                if (c != null && !c.completed) {
                    c.Complete(true);
                }
            }
        }


        /// <summary>
        /// Completes only the first non-null, incomplete challenge per call, so repeated calls work
        /// through the list in order.
        /// </summary>
        public void Debug_CompleteOneByOne() {
            foreach (GameObjectiveInstance c in GameObjectiveList.listeLoaded.challengesGameListe) {
                if (c != null && !c.completed) {
                    c.Complete(true);
                    break;
                }
            }
        }
    }
}

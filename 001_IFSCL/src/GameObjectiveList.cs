/*
 * Holds a catalog of objective references and two runtime lists of objective and challenge
 * instances, with static methods that all work on the single asset stored in listeLoaded. PRE_LOAD
 * fills that field from the resource database; most methods read it without a null check, so
 * PRE_LOAD must run first, except Raz_FromRestart (which skips) and GetREF (which loads on
 * demand). The completion checks ask each unfinished instance whether it can complete and complete
 * it with feedback, but return early while a save is loading. LoadFromSavegame clears both runtime
 * lists, then rebuilds instances from saved pairs, completing the saved finished ones silently.
 */
using Sirenix.OdinInspector;
using IFSCL.Save;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL
{
    [System.Serializable]
    [CreateAssetMenu(fileName = "GameObjectiveList", menuName = "Evdevo/Game Objective List")]
    [ExecuteInEditMode]
    public class GameObjectiveList : ScriptableObject
    {
        #region Singleton

        /// <summary>
        /// Shared loaded asset; stays null until PRE_LOAD or GetREF runs.
        /// </summary>
        public static GameObjectiveList listeLoaded;
        public static void PRE_LOAD()
        {
            if (Application.isEditor)
                global::DirectEditorLoading.Log("PRE_LOAD - List " + typeof(GameObjectiveList).Name);
            // The resource name is built from the type name plus "_DB"; the "as" cast leaves the
            // field null if the loaded object is missing or of another type, which the next check
            // reports.
            listeLoaded = GameSceneData.ResourcesLoadReplacement_DB(typeof(GameObjectiveList).Name + "_DB") as GameObjectiveList;

            if (listeLoaded == null)
                Debug.LogError("list option scriptableObject not found");
        }

        #endregion

        #region Game list
        /// <summary>
        /// Runtime instances for the current game, cleared on restart and before a save is applied.
        /// </summary>
        public List<GameObjectiveInstance> objectivesGameListe = new List<GameObjectiveInstance>();
        public List<GameObjectiveInstance> challengesGameListe = new List<GameObjectiveInstance>();
        #endregion

        [SerializeField]
        public List<GameObjectiveREF> content = new List<GameObjectiveREF>();

        #region Utils
        
        public static GameObjectiveREF GetRandom()
        {
            // The int overload of Random.Range excludes its upper bound, so with 4 entries the
            // index is 0 to 3; content must not be empty.
            return listeLoaded.content[Random.Range(0, listeLoaded.content.Count)];
        }
        public static void Raz_FromRestart()
        {
            //When restarting the scene, we remove old versions of Objectives
            if (listeLoaded)
            {
                listeLoaded.objectivesGameListe.Clear();
                listeLoaded.challengesGameListe.Clear();
            }
        }
        public static void RemoveAllObjectives()
        {
            Debug.Log("RemoveAllObjectives");
            // Walks backward so the remaining indices stay valid if RemoveFromGame takes an entry
            // out of this list.
            for (int i = listeLoaded.objectivesGameListe.Count - 1; i >= 0; i--)
            {
                if (listeLoaded.objectivesGameListe[i] != null)
                {
                    listeLoaded.objectivesGameListe[i].RemoveFromGame();
                }
            }
        }
        public static void RemoveCompletedObjectives()
        {
            // Same backward walk as RemoveAllObjectives, but only completed instances are removed.
            for (int i = listeLoaded.objectivesGameListe.Count - 1; i >= 0; i--)
            {
                if (listeLoaded.objectivesGameListe[i] != null)
                {
                    if (listeLoaded.objectivesGameListe[i].completed)
                    {
                        listeLoaded.objectivesGameListe[i].RemoveFromGame();
                    }
                }
            }
            }
        public static void CheckAreOptionalObjective_Completed()
        {
            if (listeLoaded.objectivesGameListe.Count > 0)
            {
                // Only optional objectives are auto-checked here; required ones are left to other
                // code.
                List<GameObjectiveInstance> toCheck = listeLoaded.objectivesGameListe.Where(x => x.optional).ToList();
                if (toCheck.Count > 0)
                {
                    // Restored objectives must not be completed by these checks while saved data
                    // is still being applied.
                    if (SaveGameManager.isLoadingSavedGameData)
                    {
                        return;
                    }
                    foreach (GameObjectiveInstance item in toCheck)
                    {
                        if (item != null && item.objectiveRef != null)
                        {
                            // Already completed items are skipped, so Complete(true) and its
                            // feedback run at most once per check.
                            if (item.completed == false && item.IACheckOptionalObjectives_TryComplete())
                            {
                                item.Complete(true);
                            }
                        }
                    }
                }
            }
        }
        public static void CheckAreChallenges_Completed()
        {
            if (listeLoaded.challengesGameListe.Count > 0)
            {
                // Same save-loading guard as the optional objective check.
                if (SaveGameManager.isLoadingSavedGameData)
                {
                    return;
                }
                foreach (GameObjectiveInstance item in listeLoaded.challengesGameListe)
                {
                    if (item != null && item.objectiveRef != null)
                    {
                        if (item.completed == false && item.IACheckChallenge_TryComplete())
                        {
                            item.Complete(true);
                        }
                    }
                }
            }
        }
        public static void CheckAllChallenges_Completed()
        {
            if (listeLoaded.challengesGameListe.Count > 0)
            {
                if (SaveGameManager.isLoadingSavedGameData)
                {
                    return;
                }
                // count tallies challenges with a reference and countCheck the completed ones
                // among them; null entries are ignored by both.
                int count = 0;
                int countCheck = 0;

                foreach (GameObjectiveInstance item in listeLoaded.challengesGameListe)
                {
                    if (item != null && item.objectiveRef != null)
                    {
                        count += 1;
                        if (item.completed == true)
                        {
                            countCheck += 1;
                        }
                    }
                }
                // With 3 valid challenges and 3 completed, 3 == 3 and the manager is notified;
                // this also fires again on every call once all are done.
                if (count == countCheck)
                {
                    ChallengeManager.instance.CallAllChallengesComplete();
                }
            }
        }
        public static bool HasAnyObjective()
        {
            // Returns true at the first uncompleted instance found from the end; an empty list or
            // all completed gives false.
            if (listeLoaded.objectivesGameListe.Count > 0)
            {
                for (int i = listeLoaded.objectivesGameListe.Count - 1; i >= 0; i--)
                {
                    if (listeLoaded.objectivesGameListe[i].completed == false)
                    {
                        return true;
                    }
                }
                return false;
            }
            return false;
        }
        #endregion

        #region Actions

        public static void CompleteAnObjective(GameObjective _obj, bool _withFeedback = true)
        {
            // Completes only the first instance whose reference matches; if none matches nothing
            // happens.
            foreach (GameObjectiveInstance item in listeLoaded.objectivesGameListe)
            {
                if (item.objectiveRef.obj == _obj)
                {
                    item.Complete(_withFeedback);
                    return;
                }
            }
        }

        #endregion

        #region SAVE

        public static void LoadFromSavegame(GameObjectiveAndChallengeData data)
        {
            // Clearing first keeps repeated loads from stacking duplicate instances.
            Raz_FromRestart();

            if (data == null)
                return;

            // Keys are the GameObjective enum values stored as ints; the null-conditional call
            // skips Complete when AddToGame returns null, and false suppresses feedback.
            foreach (KeyValuePair<int, int> item in data.addedToGameComplete)
                GameObjectiveInstance.AddToGame(GameObjectiveREF.GetByEnum((GameObjective)item.Key), item.Value, false, false)?.Complete(false);

            // Unfinished objectives are only re-added, with the saved value passed through
            // unchanged.
            foreach (KeyValuePair<int, int> item in data.addedToGameIncomplete)
                GameObjectiveInstance.AddToGame(GameObjectiveREF.GetByEnum((GameObjective)item.Key), item.Value, false, false);
        }

        #endregion

        #region ObjectiveREF

        public static GameObjectiveREF GetREF(GameObjective _obj)
        {
            // Loads on demand, so this lookup works even before PRE_LOAD.
            if (listeLoaded == null)
            {
                PRE_LOAD();
            }

            foreach (GameObjectiveREF item in listeLoaded.content)
            {
                if (item.obj == _obj)
                {
                    return item;
                }
            }

            // Logs and returns null when the catalog has no entry for the enum value.
            Debug.LogError("cannot find REF " + _obj.ToString());
            return null;
        }
        #endregion

        #region ObjectiveINSTANCE
        public static GameObjectiveInstance GetLatestUncompletedObjective()
        {
            // Returns the first match in list order that is in the current game and not completed,
            // or null.
            foreach (GameObjectiveInstance item in listeLoaded.objectivesGameListe)
            {
                if (item.IsAddedToCurrentGame(false) && item.completed == false)
                {
                    return item;
                }
            }
            return null;
        }
        #endregion
    }
}

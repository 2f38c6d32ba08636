/*
 * Tracks one objective or challenge in the running game. AddToGame builds an instance, stores it
 * in the challenges or objectives list of GameObjectiveList.listeLoaded (chosen by
 * objectiveRef.isChallenge), shows a notice and refreshes the matching quick manager. Complete,
 * UnComplete and RemoveFromGame change the completed flag or the list membership, then refresh
 * that manager again through UpdateManager. The IACheck methods only test game state and never set
 * completed themselves.
 */
using System.Collections.Generic;
using UnityEngine;
using IFSCL.UI;
namespace IFSCL
{
    [System.Serializable]
    public class GameObjectiveInstance
    {
        public GameObjectiveREF objectiveRef;
        /// <summary>
        /// Separates several instances of the same reference; -1 is the default when no value is
        /// given.
        /// </summary>
        public int intValue = -1;
        public bool completed;
        /// <summary>
        /// Makes UpdateManager refresh QuickObjectivesManager.InstanceOptional and makes AddToGame
        /// use the optional notifier.
        /// </summary>
        public bool optional;
        public GameObjectiveInstance(GameObjectiveREF _ref, int _intValue = -1)
        {
            objectiveRef = _ref;
            intValue = _intValue;
        }
        public static GameObjectiveInstance AddToGame(GameObjectiveREF _ref, int _numValue, bool withFeedback = true, bool optional = false)
        {
            // exitInterface is only meaningful while the camera is at the pupitre; elsewhere it
            // is treated as already done and nothing is added, so callers must handle a null
            // return.
            if (_ref.obj == GameObjective.exitInterface && IFSCL.RealWorld.CameraBrain.instance.realCameraType != IFSCL.RealWorld.RealCameraType.pupitre)
            {
                Debug.Log("ExitInterface already resolved");
                return null;
            }
            if (_ref.isChallenge)
                Debug.Log("TryAdd Challenge" + _ref.obj.ToString() + "_" + _numValue);
            else
                Debug.Log("TryAdd GameObjective " + _ref.obj.ToString() + "_" + _numValue);

            // The duplicate check searches both lists, and -1 matches any value. If the reference
            // is already added with value 3, adding it with -1 returns null, while adding it with
            // 5 goes ahead.
            if (IsAddedToCurrentGame (_ref,_numValue)) {
                Debug.LogWarning (_ref.obj.ToString () + "_" + _numValue + " cannot be added. Already in currentGame");
                return null;
            }

            // optional is set in the initializer, after the constructor runs, because the
            // constructor does not take it.
            GameObjectiveInstance newObjectiveInstance = new GameObjectiveInstance (_ref, _numValue) { completed = false ,optional=optional};

            Debug.Log ("Add " + newObjectiveInstance.GetPrintableName ());
            // The instance must be in its list before UpdateManager runs below, so that the
            // refreshed manager includes it.
            newObjectiveInstance.GetList ().Add (newObjectiveInstance);

            // Objective notices need the canvas; challenges get no notice on add, and findYourNextObjective is
            // never announced.
            if (!newObjectiveInstance.objectiveRef.isChallenge && RealWorldCanvas.instance != null) {
				if (withFeedback) {
					if (_ref.obj != GameObjective.findYourNextObjective) {
                        if (newObjectiveInstance.optional)
                            RealWorldCanvas.instance.DisplayOptionalObjectiveNotifier(newObjectiveInstance);
                        else
						    RealWorldCanvas.instance.DisplayObjectiveNotifier (newObjectiveInstance);
					}
				}
            }

            // If there is no canvas, this only logs a warning and the entry stays in the list
            // without being displayed.
            newObjectiveInstance.UpdateManager();

            // Adding any required objective drops the pending findYourNextObjective objective, silently and
            // without panel feedback; optional objectives leave it in place.
            if (!optional)
            {
                if (_ref.obj != GameObjective.findYourNextObjective)
                    GameObjectiveREF.RemoveIfAdded(GameObjective.findYourNextObjective, -1, false);
            }
            return newObjectiveInstance;
        }
        public static GameObjectiveInstance Get_ObjectiveInstance(GameObjective _go, int _numValue)
        {
            // Only the objectives list is searched, with an exact intValue match, so challenges
            // and the -1 wildcard never match here.
            return Get_ObjectiveInstance (GameObjectiveREF.GetByEnum (_go), _numValue);
        }
        private void UpdateManager()
        {
            if (RealWorldCanvas.instance != null) {
                // optional is tested first, so an optional challenge refreshes the optional
                // objectives manager, not the challenges manager.
                if (optional)
                    QuickObjectivesManager.InstanceOptional.DoUpdate ();
                else if(this.objectiveRef.isChallenge)
                {
                    QuickChallengesManager.Instance.DoUpdate ();
                }
                else
                    QuickObjectivesManager.Instance.DoUpdate ();
            } else
                Debug.LogWarning ("RealWorldCanvas isn't started, can't update the objectives and challenges managers");
        }
        public static bool IsAddedToCurrentGame(GameObjectiveInstance _i,bool excludeIfCompleted=false)
        {
            // Membership here means the exact object is in the list, not just an equal reference
            // and value.
            return _i.IsAddedToCurrentGame(excludeIfCompleted);
        }
        public static bool IsAddedToCurrentGame (GameObjective _go,int _numValue, bool excludeIfCompleted = false)
        {
            return IsAddedToCurrentGame (GameObjectiveREF.GetByEnum (_go),_numValue, excludeIfCompleted);
        }
        public static bool IsAddedToCurrentGame(GameObjectiveREF _i, int _numValue,bool excludeIfCompleted = false)
        {
            // An entry matches when it has the same objectiveRef object and either the same
            // intValue or a requested value of -1.
            foreach (GameObjectiveInstance oi in GameObjectiveList.listeLoaded.challengesGameListe)
            {
                if (oi.objectiveRef == _i)
                {
                    if (oi.intValue == _numValue || _numValue == -1)
                        return true;
                }
            }
            foreach (GameObjectiveInstance oi in GameObjectiveList.listeLoaded.objectivesGameListe)
            {
                if (oi.objectiveRef == _i)
                {
                    if (oi.intValue == _numValue || _numValue == -1)
                        return true;
                }
            }
            return false;
        }
        public void Complete(bool withFeedback = true)
        {
            // This class overrides no Equals, so Contains compares by reference. A new instance
            // built with the same reference and value counts as not added and cannot be completed.
            if (!IsAddedToCurrentGame(this))
            {
                Debug.LogWarning(GetPrintableName() + " cannot be completed. Not in currentGame");
                return;
            }
            if (completed)
            {
                Debug.LogWarning(GetPrintableName()  + " cannot be completed. Already completed");
                return;
            }
            completed = true;

            if (withFeedback)
            {
                // Only challenges get a completion notice here. Objective completion is shown only
                // through the manager refresh below.
                if (objectiveRef.isChallenge)
                {
                    RealWorldCanvas.instance.DisplayChallengeCompleteNotifier(this);
                }
            }
            // Each challenge completion re-runs the all-challenges check before the managers
            // refresh.
            if (objectiveRef.isChallenge)
                GameObjectiveList.CheckAllChallenges_Completed();
            
            UpdateManager ();
        }
        public static GameObjectiveInstance Get_ObjectiveInstance(GameObjectiveREF _i, int _numValue)
        {
            foreach (GameObjectiveInstance oi in GameObjectiveList.listeLoaded.objectivesGameListe)
            {
                if (oi.objectiveRef == _i)
                {
                    // An exact match is needed here; -1 finds only an instance that was stored
                    // with -1.
                    if (oi.intValue == _numValue)
                    {
                        return oi;
                    }
                }
            }
            return null;
        }
        public bool IsAddedToCurrentGame(bool excludeIfCompleted = false)
        {
            List<GameObjectiveInstance> g = GetList();
            // With excludeIfCompleted set, a completed instance counts as not added.
            if (excludeIfCompleted)
                return g.Contains(this) && !completed;
            else
                return g.Contains(this);
        }
        public string GetPrintableName()
        {
            // For example, a challenge_buildLyoko instance with intValue -1 prints as
            // challenge_buildLyoko_-1.
            return objectiveRef.obj.ToString() + "_" + intValue;
        }

        /// <summary>
        /// The reverse of Complete, but it shows no notifier and does not re-run the challenge
        /// check.
        /// </summary>
        public void UnComplete()
        {
            if (!IsAddedToCurrentGame(this))
            {
                Debug.LogWarning(GetPrintableName() + " cannot be uncompleted. Not in currentGame");
                return;
            }
            if (!completed)
            {
                Debug.LogWarning(GetPrintableName() + " cannot be uncompleted. Already uncompleted");
                return;
            }
            completed = false;

            UpdateManager();
        }
        public bool IACheckOptionalObjectives_TryComplete()
        {
            // The recorded world must be set (not -1) and equal the last destroyed world. Recorded
            // 2 and destroyed 2 gives true; recorded -1 gives false whatever was destroyed.
            return objectiveRef.obj == GameObjective.happeningDestroyReplika
                && VarG.otherData.lastReplikaWorldID_for_happeningDestroyReplika != -1
                && VarG.otherData.lastReplikaWorldID_for_happeningDestroyReplika == VarG.otherData.lastReplikaDestroyedWorldID;
        }
        public void RemoveFromGame()
        {
            // This logs before the membership check, so it also logs for instances that are then
            // skipped without a manager refresh.
            Debug.Log("RemoveGameObjective from list " + objectiveRef);
            if (!this.IsAddedToCurrentGame(false))
                return;
            GetList().Remove(this);
            UpdateManager();
        }
        public bool IACheckChallenge_TryComplete()
        {
            switch (objectiveRef.obj)
            {
                case GameObjective.challenge_buildLyoko:
                    // Each case reads live game state on every call; nothing is cached between
                    // checks.
                    return VarG.scLyoko.GetStatus() == VirtualBuildStatus.created;

                case GameObjective.challenge_buildSkidbladnir:
                    // The build status alone is not enough: the Skidbladnir must also have
                    // received power.
                    return (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created 
                        && VarG.skidbladnir.rawPowerState == IFSCL.Skid.RawPowerState.PowerReceived);

                case GameObjective.challenge_decypherDiary:
                    // Only state 2 counts; other diary lock states leave the challenge open.
                    return VarG.otherData.diaryLockState == 2;

                case GameObjective.challenge_destroyOneReplikaOrMore:
                    return (VarG.otherData.replikaDestroyed > 0);

                case GameObjective.challenge_destroyAllReplikas:
                    // This needs exact equality. With 3 created at start, 3 destroyed gives true
                    // and 2 gives false.
                    return (VarG.otherData.replikaDestroyed == VarG.otherData.totalReplikasCreatedOnStart);

                default:
                    MSG.AffCriticalInfo("challenge type " + objectiveRef.obj.ToString() + " isn't (yet) supported... Removing from list");
                    // An unsupported challenge type removes itself from the challenges list and
                    // reports false, so it is not checked again.
                    GameObjectiveList.listeLoaded.challengesGameListe.Remove (this);
                    return false;
            }
        }
        private List<GameObjectiveInstance> GetList()
        {
            // This is where an instance's list is chosen; Complete, UnComplete, RemoveFromGame and
            // the instance membership test all go through it.
            if (objectiveRef.isChallenge)
                return GameObjectiveList.listeLoaded.challengesGameListe;
            else
                return GameObjectiveList.listeLoaded.objectivesGameListe;
        }

        #region color
        public Color GetGUIColor()
        {
			// A missing reference, or an enum name containing "none", is shown in red; anything
			// else is white.
			if (objectiveRef == null || objectiveRef.obj.ToString ().Contains ("none")) {
				return Color.red;
			} else
				return Color.white;
        }

        public Color GetGUIColor_Complete()
        {
            // Green marks completed and grey marks pending; optional or challenge status does not
            // change the color.
            if (this.completed)
                return Color.green;
            else
                return Color.grey;
        }
        #endregion
    }
}

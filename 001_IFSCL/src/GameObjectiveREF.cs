/*
 * Holds a serializable reference to one game objective, together with its readme category and a
 * challenge flag. The static helpers fetch the shared reference for an enum value from
 * GameObjectiveList, then add or remove live objective instances through GameObjectiveInstance. A
 * display name comes from MSG, and editor code can tint the entry depending on whether the
 * objective is already in the current game.
 */
using System;
using UnityEngine;

namespace IFSCL
{
    [Serializable]
    public class GameObjectiveREF
    {
        [SerializeField]
        public GameObjective obj;

        public ReadmeCat readmeCat;

        public bool isChallenge;

        // methods

        public static GameObjectiveREF GetByEnum(GameObjective _enum)
        {
            return GameObjectiveList.GetREF(_enum);
        }

        public string GetTranslatedName()
        {
            switch (obj)
            {
                case GameObjective.none:
                    // The none value returns a fixed placeholder instead of asking MSG for a
                    // lookup.
                    return "- missingObjectiveName -";
                case GameObjective.tour_spanner_moveCloseToDEUSValidate:
                    // This objective's text holds an "[X]" placeholder, and it is always filled
                    // with "1" here.
                    return MSG.GetObjective(obj.ToString()).Replace("[X]", "1");
            }

            return MSG.GetObjective(obj.ToString());
        }

        public void Setup(GameObjective _obj)
        {
            obj = _obj;
        }

        public static void AddNew(GameObjective _obj, bool withFeedback = true, BubbleT bt = BubbleT.none, bool optional = false)
        {
            if (_obj == GameObjective.none)
            {
                return;
            }

            // The default feedback shows only when withFeedback is true and no bubble is given.
            // For example, withFeedback true with a bubble set passes false, so the bubble thought
            // stands in for that feedback. The value -1 is passed as the numeric value.
            GameObjectiveInstance.AddToGame(GetByEnum(_obj), -1, withFeedback && bt == BubbleT.none, optional);

            if (bt != BubbleT.none)
            {
                BubbleThoughtManager.Call(bt);
            }
        }

        public static void RemoveIfAdded(GameObjective _obj, int _numValue, bool _excludeIfCompleted)
        {
            // Removal happens only if a matching instance is present; _excludeIfCompleted is
            // forwarded to that check.
            if (GameObjectiveInstance.IsAddedToCurrentGame(_obj, _numValue, _excludeIfCompleted))
            {
                GameObjectiveInstance.Get_ObjectiveInstance(GetByEnum(_obj), _numValue).RemoveFromGame();
            }
        }

        #region colors

        public Color GetGUIColor()
        {
            // Outside play mode there is no current game to query, so the colour stays white.
            if (Application.isPlaying)
            {
                if (GameObjectiveInstance.IsAddedToCurrentGame(obj, -1, false))
                {
                    return Color.cyan;
                }
            }

            return Color.white;
        }

        #endregion colors
    }
}

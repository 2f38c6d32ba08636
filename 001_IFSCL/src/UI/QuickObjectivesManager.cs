using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.UI
{
    /// <summary>
    /// Drives one objectives panel; the same class serves the required and the optional panel, and
    /// isOptional decides which objectives it lists.
    /// </summary>
    public class QuickObjectivesManager : InfoBarManager
    {
        #region FIRST OBJECTIVES METHODS
        /// <summary>
        /// The instance of all not optional objectvies
        /// </summary>
        public static QuickObjectivesManager Instance;

        /// <summary>
        /// List of all quick objectives
        /// </summary>
        public List<ObjectiveBar> bars = new List<ObjectiveBar>();

        /// <summary>
        /// Set instance of that script in the manager
        /// </summary>
        /// <param name="_m">Script to set</param>
        public static void SetInstance(QuickObjectivesManager _m)
        {
            Instance = _m;

            // The panel starts hidden and stays so until a DoUpdate finds a visible bar.
            Instance.content.SetActive(false);

            foreach (ObjectiveBar bar in Instance.bars)
                bar.Recycle();
        }
        public override void DoUpdate()
        {
            // Clear all bars
            foreach (ObjectiveBar b in bars)
                b.Recycle();

            // Store all objectives which will be added to game
            List<GameObjectiveInstance> _toAdd = new List<GameObjectiveInstance>();

            // Loop through all objectives
            foreach (GameObjectiveInstance go in GameObjectiveList.listeLoaded.objectivesGameListe)
            {
                // Check if objective is valid
                if (go.optional == isOptional && go.IsAddedToCurrentGame(true))
                {
                    // Bars are searched in list order, and only the first bar already holding this
                    // objective is shown again.
                    bool isFound = false;

                    foreach (ObjectiveBar b in bars)
                        // If the bar exists and displays the correct objective
                        if (b.gameObjective == go)
                        {
                            b.gameObject.SetActive(true);
                            isFound = true;
                            break;
                        }

                    // If the objective is new, register it, it must not be instanciate yed
                    if (!isFound)
                        _toAdd.Add(go);
                }
            }

            // New objectives take the first recyclable bar in the fixed pool; when none is
            // recyclable, the objective is skipped and not shown.
            foreach (GameObjectiveInstance _new in _toAdd)
                foreach (ObjectiveBar b in bars)
                    if (b.recyclable)
                    {
                        b.Display(_new);
                        break;
                    }

            // Hide first, then show only if some bar is active, so an empty pool or no matching
            // objectives leaves the panel hidden.
            content.SetActive(false);
            foreach (ObjectiveBar b in bars)
            {
                if (b.gameObject.activeSelf)
                {
                    content.SetActive(true);
                    break;
                }
            }
        }
        #endregion

        #region OPTIONAL OBJECTIVES METHODSS
        /// <summary>
        /// Instance of all optional objectives
        /// </summary>
        public static QuickObjectivesManager InstanceOptional;

        /// <summary>
        /// Set instanceOPtionnal of that script in the manager
        /// </summary>
        /// <param name="_m">Script to set</param>
        public static void SetInstanceOptional(QuickObjectivesManager _m)
        {
            InstanceOptional = _m;

            // Same reset as SetInstance, applied to the optional panel.
            InstanceOptional.content.SetActive(false);

            foreach (ObjectiveBar bar in InstanceOptional.bars)
                bar.Recycle();
        }

        /// <summary>
        /// Must match the objective's optional flag for it to be listed by this panel.
        /// </summary>
        public bool isOptional = false;
        #endregion
    }
}

using System;
using System.Collections.Generic;
using UnityEngine;
using IFSCL.Cutscenes;

namespace IFSCL
{
    // I know M means Multiple and is super bad in naming, but this is a fix I wouldn't have time to implement properly, sorry
    [ExecuteInEditMode]
    public class StepContainerM : StepBehaviour
    {
        /// <summary>
        /// Step numbers this container belongs to; it responds when any one of them is shown or
        /// hidden, and duplicates change nothing.
        /// </summary>
        [SerializeField] public List<int> indexes = new List<int>();
        // if multiple, these use the indexes instead of stepID - useful for cutscenes to show-hide different elements with multiple triggers
        public override void Show(bool andSelect = true)
        {
            gameObject.SetActive(true);
            // Passes false, so spawns are shown without selecting, whatever andSelect the caller
            // gave.
            ShowSpawns(false);
        }

        public override void ShowSpawns(bool andSelect)
        {
            base.ShowSpawns(andSelect);
        }

        public void Awake()
        {
        }

        public static void ShowRelatedToId(int i, OverScene _overScene) // Shows items at the good points
        {
            foreach (StepContainerM scM in _overScene.stepContainersM)
            {
                if (scM.indexes.Contains(i)) scM.Show();
            }
        }

        public static void HideRelatedToId(int i, OverScene _overScene, int excludeStepID = -1)
        {
            foreach (StepContainerM scM in _overScene.stepContainersM)
            {
                // A container that also lists excludeStepID stays visible, so moving between two
                // steps it shares does not flicker it off. With the default -1 nothing is spared
                // unless -1 is listed.
                if (scM.indexes.Contains(i) && !scM.indexes.Contains(excludeStepID)) scM.Hide();
            }
        }

        public void Hide()
        {
            gameObject.SetActive(false);
            // Children are searched with inactive ones included, since the object was just
            // deactivated.
            foreach (CutsceneContainer container in GetComponentsInChildren<CutsceneContainer>(true))
                container.StopTest();
            foreach (CutsceneCharacterSpawner spawner in GetComponentsInChildren<CutsceneCharacterSpawner>(true))
                if (spawner.autoSpawn) spawner.DeleteContent();
            // Only outside play mode, child displayables go back to their start state, hidden or
            // shown per hideOnStart.
            if (!Application.isPlaying)
            {
                foreach (Displayable disp in GetComponentsInChildren<Displayable>(true))
                {
                    if (disp.hideOnStart) disp.Hide();
                    else disp.Show();
                }
            }
        }
    }
}

// Out of the build: LoadAll/LoadAllLight, moved unchanged from OverScene.cs. Nothing calls them and they call
// CutsceneContainer.GenerateAssets/GenerateAssetsIfNoPlayerRefinedVisibility, which exist in no version of CutsceneContainer.
using UnityEngine;
using IFSCL;
using IFSCL.Cutscenes;

namespace IFSCL
{
    public partial class OverScene
    {
        /// <summary>
        /// LoadAll runs over stepContainers first and then stepContainersM, calling GenerateAssets
        /// on every CutsceneContainer found under each one. It then records this OverScene in
        /// loadedOverScenes.
        /// </summary>
        public void LoadAll()
        {
            foreach (StepContainer c in stepContainers)
            {
                // A null entry returns from the whole method. The containers after it are never
                // processed, and this OverScene is not added to loadedOverScenes.
                if (c == null)
                {
                    Debug.LogError("One of the containers is NULL");
                    return;
                }
                // Passing false makes GetComponentsInChildren skip inactive children in
                // stepContainers. The stepContainersM loop below passes true, so it also visits
                // inactive ones.
                foreach (CutsceneContainer _c in c.GetComponentsInChildren<CutsceneContainer>(false))
                {
                    _c.GenerateAssets();
                }
            }
            foreach (StepContainerM c in stepContainersM)
            {
                if (c == null)
                {
                    Debug.LogError("One of the containers is NULL");
                    return;
                }
                foreach (CutsceneContainer _c in c.GetComponentsInChildren<CutsceneContainer>(true))
                {
                    _c.GenerateAssets();
                }
            }

            // The list holds each OverScene at most once. A second call only logs a message,
            // although the container loops have already run again.
            if (loadedOverScenes.Contains(this))
                Debug.Log("loaded twice, gimomick ?");
            else
                loadedOverScenes.Add(this);
        }



        /// <summary>
        /// LoadAllLight walks the same two container lists, with the same null abort and
        /// registration rules, but calls GenerateAssetsIfNoPlayerRefinedVisibility instead of
        /// GenerateAssets.
        /// </summary>
        public void LoadAllLight()
        {
            foreach (StepContainer c in stepContainers)
            {
                if (c == null)
                {
                    Debug.LogError("One of the containers is NULL");
                    return;
                }
                foreach (CutsceneContainer _c in c.GetComponentsInChildren<CutsceneContainer>(false))
                {
                    _c.GenerateAssetsIfNoPlayerRefinedVisibility();
                }
            }
            foreach (StepContainerM c in stepContainersM)
            {
                if (c == null)
                {
                    Debug.LogError("One of the containers is NULL");
                    return;
                }
                foreach (CutsceneContainer _c in c.GetComponentsInChildren<CutsceneContainer>(true))
                {
                    _c.GenerateAssetsIfNoPlayerRefinedVisibility();
                }
            }

            if (loadedOverScenes.Contains(this))
                Debug.Log("loaded twice, gimomick ?");
            else
                loadedOverScenes.Add(this);
        }
    }
}

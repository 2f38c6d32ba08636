using UnityEngine;
using IFSCL;
using IFSCL.Cutscenes;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor.SceneManagement;
#endif
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;


namespace IFSCL
{
    public partial class OverScene: MonoBehaviour
    {

        //the 2 following arrays are only used in scenario pictos / DIY scripting mod (avoiding to drag n drop containers to materialize that have already been scanned)
        public StepContainer[] stepContainers;
        public StepContainerM[] stepContainersM;
        public CutsceneContainer[] ctContainers;
        public LightCutsceneContainer[] lightctContainers;
        public ChapterConfig chapterConfig;

        public void Awake()
        {
            foreach (StepContainer sc in stepContainers)
            {
                if (sc == null)
                {
                    Debug.LogError("one of the steps is NULL");
                    return;
                }
                foreach (CutsceneContainer c in (sc).GetComponentsInChildren<CutsceneContainer>(true))
                {
                    c.DeactivateChildContainer();
                }
            }
            foreach (StepContainerM sc in stepContainersM)
            {
                if (sc == null)
                {
                    Debug.LogError("one of the Msteps is NULL");
                    return;
                }
                foreach (CutsceneContainer c in (sc).GetComponentsInChildren<CutsceneContainer>(true))
                {
                    c.DeactivateChildContainer();
                }
            }

            if (loadedOverScenes.Contains(this))
            {
                MSG.AffCriticalInfo("overscene '" + transform.parent.name + "'loaded twice ?");
            }
            else
            {
                loadedOverScenes.Add(this);
            }

        }


        public void HideAllSteps(StepContainer excludeStepContainer = null)
        {
            foreach (StepContainer sc in stepContainers)
            {
                if (sc.gameObject.activeSelf && sc != excludeStepContainer)
                {
                    if (excludeStepContainer == null)
                        sc.HideFrom(-1);
                    else
                        sc.HideFrom(excludeStepContainer.id);
                }
            }
        }
        public void Devirt(StepContainer excludeStepContainer = null)//For cutscenes, we only need to have steps visually simulated since user won't see evolution by hand.
        {
            foreach (StepContainer sc in stepContainers)
            {
                if (sc.gameObject.activeSelf && sc != excludeStepContainer)
                {
                    if (excludeStepContainer == null)
                        sc.HideFrom(-1);
                    else
                        sc.HideFrom(excludeStepContainer.id);
                }
            }
        }
        public void DevirtAfterCancelAction(StepContainer excludeStepContainer = null)//For cutscenes, we only need to have steps visually simulated since user won't see evolution by hand.
        {
            foreach (StepContainer sc in stepContainers)
            {
                if (sc.gameObject.activeSelf && sc != excludeStepContainer)
                {
                    if (excludeStepContainer == null)
                    {
                        sc.HideFrom(-1);
                    }
                    else
                    {

                        sc.HideFrom(excludeStepContainer.id);
                    }
                }
            }
        }
        public void DevirtAfterSimpleTeleport(StepContainer excludeStepContainer = null)
        {
            MSG.AffDebugInfo("<color=blue>DevirtAfterSimpleTeleport</color>");
            foreach (StepContainer sc in stepContainers)
            {
                if (sc.gameObject.activeSelf && sc != excludeStepContainer)
                {
                    if (excludeStepContainer == null)
                    {
                        sc.HideFrom(-1);
                    }
                    else
                    {
                        sc.HideFrom(excludeStepContainer.id);
                    }
                }
            }
        }

        public void Unload_All()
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
                    _c.DeactivateChildContainer();
                }
            }
            foreach (StepContainerM c in stepContainersM)
            {
                if (c == null)
                {
                    Debug.LogError("One of the containers is NULL");
                    return;
                }
                foreach (CutsceneContainer _c in c.GetComponentsInChildren<CutsceneContainer>(false))
                {
                    _c.DeactivateChildContainer();
                }
            }
            if (loadedOverScenes.Contains(this))
                Debug.Log("loaded multiple + unloaded ? gimomick ?");
            else
                loadedOverScenes.Add(this);
        }

        public void GenerateStepAndCTList()
        {
            Scene scene = gameObject.scene;
            Debug.Log("GenerateStepAndCTList");
            List<StepContainer> _stepContainers = new List<StepContainer>();

            foreach (GameObject o in gameObject.scene.GetRootGameObjects())
            {
                if (o.name.Contains("StepContainer_") && !o.GetComponent<StepContainer>().beingDestroyed)
                {
                    _stepContainers.Add(o.GetComponent<StepContainer>());
                }
            }

            stepContainers = _stepContainers.ToArray();

            List<StepContainerM> _stepContainersM = new List<StepContainerM>();
            foreach (GameObject o in gameObject.scene.GetRootGameObjects())
            {
                if (o.name.Contains("StepContainerM_") && !o.GetComponent<StepContainerM>().beingDestroyed)
                {
                    _stepContainersM.Add(o.GetComponent<StepContainerM>());
                }
            }
            stepContainersM = _stepContainersM.ToArray();
            List<CutsceneContainer> _ctContainers = new List<CutsceneContainer>();
            List<LightCutsceneContainer> _lightctContainers = new List<LightCutsceneContainer>();

            Transform[] allObjects;

            foreach (GameObject o in gameObject.scene.GetRootGameObjects())
            {
                allObjects = o.GetComponentsInChildren<Transform>(true);
                foreach (Transform go in allObjects)
                {
                    Transform gameObjectToCheck = go;
                    ///used when targeting displayables for instance
                    if (go.GetComponent<Displayable>())
                    {
                        if (go.GetComponent<Displayable>().container == null)
                            Debug.LogError("cannot find container of displayable called " + go.GetComponent<Displayable>().name);
                        else
                            gameObjectToCheck = go.GetComponent<Displayable>().container.transform;
                    }

                    if (gameObjectToCheck.name.Contains("CT_") && gameObjectToCheck.GetComponentInChildren<CutsceneContainer>(true))
                    {
                        _ctContainers.Add(gameObjectToCheck.GetComponentInChildren<CutsceneContainer>(true));
                    }
                    if (gameObjectToCheck.name.Contains("CTL_") && gameObjectToCheck.GetComponentInChildren<LightCutsceneContainer>(true))
                    {
                        _lightctContainers.Add(gameObjectToCheck.GetComponentInChildren<LightCutsceneContainer>(true));
                    }
                }
            }


            ctContainers = _ctContainers.ToArray();
            lightctContainers = _lightctContainers.ToArray();
        }

        #region static 
        private static List<OverScene> loadedOverScenes = new List<OverScene>();

        public static void Raz_ForPlayOperation()
        {
            if (VarG.EditorStartedOnGameScene) return;
            Debug.Log("Raz OverScenes list");
            loadedOverScenes.Clear();
        }
        public static void Raz_FromWaitingScreens()
        {
            Debug.Log("clear OverScenes loaded list");
            loadedOverScenes.Clear();
        }
        public static void Raz_FromGameplayOrMenu()
        {
            Debug.Log("clear OverScenes loaded list");
            loadedOverScenes.Clear();
        }
        public static void Raz_FromRestart()
        {
            if (VarG.EditorStartedOnGameScene) return;
            Debug.Log("Raz OverScenes list");
            loadedOverScenes.Clear();
        }
        public static void EarlyRaz()
        {
            if (VarG.EditorStartedOnGameScene) return;
            Debug.Log("e");
            loadedOverScenes.Clear();
        }
        public static void ClearLikeDomainReload()
        {
            loadedOverScenes.Clear();
        }
        public static void ClearOverScenesContent()
        {

            loadedOverScenes.Clear();
        }

        public static OverScene GetBySceneName(int _chID)
        {
            foreach (OverScene loadedOverScene in loadedOverScenes)
            {
                if (loadedOverScene == null)
                    continue;//can happen even if raz like domain reload is called in master of project, unfortunately (if we come from a scenario file)

                if (loadedOverScene.chapterConfig == null)
                {
                    if (loadedOverScene == null || !TryAutoFix(loadedOverScene, int.Parse(loadedOverScene.name.Replace("OverScene_", ""))))
                        return null;
                }

                if (loadedOverScene.chapterConfig.id == _chID) return loadedOverScene;
            }
            MSG.AffCriticalInfo("overscene of type 'Ch" + string.Format("{0:00}", _chID) + "' not found in loaded overscenes");
            return null;
        }
        public static bool AreDevirtualized(int _chID)
        {
            foreach (OverScene loadedOverScene in loadedOverScenes)
            {
                if (loadedOverScene.chapterConfig == null)
                {
                    if (loadedOverScene == null)
                        continue;
                    if (!TryAutoFix(loadedOverScene, int.Parse(loadedOverScene.name.Replace("OverScene_", ""))))
                        return false;
                }

                if (loadedOverScene.chapterConfig.id == _chID) return false;
            }
            return true;
        }
        public static bool IsInScene(int _chID)
        {
            foreach (OverScene loadedOverScene in loadedOverScenes)
            {
                if (loadedOverScene.chapterConfig == null)
                {
                    if (loadedOverScene == null)
                        continue;
                    if (!TryAutoFix(loadedOverScene, int.Parse(loadedOverScene.name.Replace("OverScene_", ""))))
                        return false;
                }

                if (loadedOverScene.chapterConfig.id == _chID) return true;
            }
            return false;
        }
        #endregion

        private static bool TryAutoFix(OverScene _sc, int _chID)
        {
            Debug.LogWarning("While trying to get chapterScene " + _chID.ToString() + ", chapterConfig of overscene " + _sc.name + " has been seen as empty, autofixing...");
            _sc.chapterConfig = Resources.Load("DatabaseCH/Ch" + string.Format("{0:00}", _chID) + "_Config") as ChapterConfig;
            if (_sc.chapterConfig == null)
            {
                Debug.LogError("Fail autofix of chapterConfig of overscene " + _sc.name);
                return false;
            }
            return true;
        }
    }

}

/*
 * Keeps a static registry of loaded OverScene objects and finds them by the chapter id of their
 * ChapterConfig. Awake turns off the child container of every cutscene inside the step containers,
 * then registers the instance. When a lookup meets a missing ChapterConfig, it reloads one from
 * Resources using the number in the object's name. GenerateStepAndCTList rebuilds the step and
 * cutscene arrays by scanning the scene's root objects for name patterns, and HideAllSteps works
 * from the step array. The static registry is emptied only by ClearLikeDomainReload or
 * Raz_FromRestart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IFSCL.Cutscenes;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class OverScene : MonoBehaviour
    {
        /// <summary>
        /// Returns true as soon as a registered overscene has this chapter id; a missing
        /// ChapterConfig is first reloaded by TryAutoFix, and if that fails the whole search ends
        /// with false even when a later entry would match.
        /// </summary>
        public static bool IsInScene(int _chID)
        {
            foreach (var overScene in loadedOverScenes)
            {
                if (overScene.chapterConfig == null)
                {
                    if (overScene == null)
                    {
                        continue;
                    }

                    // Expects the object name to be "OverScene_" followed only by a number, so
                    // "OverScene_4" gives 4; any other text makes int.Parse throw FormatException.
                    if (!TryAutoFix(overScene, int.Parse(overScene.name.Replace("OverScene_", ""))))
                    {
                        return false;
                    }
                }
                if (overScene.chapterConfig.id == _chID)
                    return true;
            }
            return false;
        }

        public void Awake()
        {
            // Treats a null entry in either array by logging an error and returning before
            // registration, so IsInScene and GetBySceneName will then never find this overscene.
            foreach (var container in stepContainers)
            {
                if (container == null)
                {
                    Debug.LogError("one of the steps is NULL");
                    return;
                }
                var ct = container.GetComponentsInChildren<CutsceneContainer>(
                    true);
                foreach (var cutsceneContainer in ct)
                {
                    cutsceneContainer.DeactivateChildContainer();
                }
            }
            foreach (var containerM in stepContainersM)
            {
                if (containerM == null)
                {
                    Debug.LogError("one of the Msteps is NULL");
                    return;
                }
                var ct = containerM.GetComponentsInChildren<CutsceneContainer>(
                    true);
                foreach (var cutsceneContainer in ct)
                {
                    cutsceneContainer.DeactivateChildContainer();
                }
            }
            // Reports a second Awake on the same instance and skips adding it, so each instance is
            // listed once.
            if (loadedOverScenes.Contains(this))
            {
                MSG.AffCriticalInfo("overscene '" + transform.parent.name + "'loaded twice ?");
                return;
            }
            loadedOverScenes.Add(this);
        }

        public StepContainer[] stepContainers;
        public StepContainerM[] stepContainersM;
        public Cutscenes.CutsceneContainer[] ctContainers;
        public Cutscenes.LightCutsceneContainer[] lightctContainers;
        public ChapterConfig chapterConfig;



        // patching
        /// <summary>
        /// generate from Game's hierarchy
        /// </summary>
        public void GenerateStepAndCTList()
        {
            Debug.Log("GenerateStepAndCTList");
            // Renames first so old and new names share one pattern: "StepContainerM_2" becomes
            // "StepCM_2" and then "StepCm_2", which works only with the two Replace calls in this
            // order.
            foreach (var go in gameObject.scene.GetRootGameObjects())
            {
                go.name = go.name.Replace("StepContainer", "StepC");
                go.name = go.name.Replace("StepCM", "StepCm");
            }
            //StepContainer
            var slist = new List<StepContainer>();
            foreach (var go in gameObject.scene.GetRootGameObjects())
            {
                // Selects disjoint objects in the two loops, since "StepCm_" does not contain
                // "StepC_"; every matching root must carry the matching component or reading
                // beingDestroyed throws, and containers marked beingDestroyed are left out.
                if (go.name.Contains("StepC_") && !go.GetComponent<StepContainer>().beingDestroyed)
                {
                    slist.Add(go.GetComponent<StepContainer>());
                }
            }
            stepContainers = slist.ToArray();

            //StepContainerM
            var slistM = new List<StepContainerM>();
            foreach (var go in gameObject.scene.GetRootGameObjects())
            {
                if (go.name.Contains("StepCm_") && !go.GetComponent<StepContainerM>().beingDestroyed)
                {
                    slistM.Add(go.GetComponent<StepContainerM>());
                }
            }

            stepContainersM = slistM.ToArray();
            //Cutscene and lightCutscene
            var listctContainers = new List<Cutscenes.CutsceneContainer>();
            var listlightctContainers = new List<Cutscenes.LightCutsceneContainer>();
            // Checks every transform under every root, inactive ones included; a Displayable is
            // replaced by its container, so the container's name and children decide the match.
            foreach (var go in gameObject.scene.GetRootGameObjects())
            {
                foreach (var trans in go.GetComponentsInChildren<Transform>(true))
                {
                    Transform actTrans = trans;
                    //if the displayable is a container, stick to it instead
                    if (actTrans.GetComponent<Displayable>())
                    {
                        if (trans.GetComponent<Displayable>().container == null)
                        {
                            Debug.LogError("cannot find container of displayable called " +
                                           trans.GetComponent<Displayable>().name);
                        }
                        else
                        {
                            actTrans = trans.GetComponent<Displayable>().container.transform;
                        }
                    }
                    // Keeps the two patterns apart, since "CT_" is not contained in "CTL_"; the
                    // component taken is the first found on the object or below it, so several
                    // matching objects above one container add it more than once.
                    if (actTrans.name.Contains("CT_") &&
                        actTrans.GetComponentInChildren<Cutscenes.CutsceneContainer>(true))
                    {
                        listctContainers.Add(actTrans.GetComponentInChildren<Cutscenes.CutsceneContainer>(true));
                    }
                    if (actTrans.name.Contains("CTL_") &&
                        actTrans.GetComponentInChildren<Cutscenes.LightCutsceneContainer>(true))
                    {
                        listlightctContainers.Add(actTrans.GetComponentInChildren<Cutscenes.LightCutsceneContainer>(true));
                    }
                }
            }
            ctContainers = listctContainers.ToArray();
            lightctContainers = listlightctContainers.ToArray();
        }

        /// <summary>
        /// Keeps entries after their object is destroyed, which is why lookups skip null ones.
        /// </summary>
        private static List<OverScene> loadedOverScenes = new List<OverScene>();

        public static void ClearLikeDomainReload()
        {
            loadedOverScenes.Clear();
        }
        public static void Raz_FromRestart()
        {
            // Keeps the registry when VarG.EditorStartedOnGameScene is true, while
            // ClearLikeDomainReload clears it in every case.
            if (VarG.EditorStartedOnGameScene) return;
            Debug.Log("Raz OverScenes list");
            loadedOverScenes.Clear();
        }
        //Normal method for scene change
        public static OverScene GetBySceneName(int _chID)
        {
            foreach (var overScene in loadedOverScenes)
            {
                if (overScene == null)
                {
                    continue;
                }

                if (overScene.chapterConfig == null)
                {
                    if (!TryAutoFix(overScene, int.Parse(overScene.name.Replace("OverScene_", ""))))
                    {
                        return null;
                    }
                }
                if (overScene.chapterConfig.id == _chID)
                {
                    return overScene;
                }
            }

            MSG.AffCriticalInfo("overscene of type 'Ch" + String.Format("{0:00}", _chID) + "' not found in loaded overscenes");
            return null;
        }

        private static bool TryAutoFix(OverScene _sc, int _chID)
        {
            Debug.LogWarning("While trying to get chapterScene " + _chID + ", chapterConfig of overscene " + _sc.name +
                             " has been seen as empty, autofixing...");
            // Pads the id to two digits, so id 3 loads "DatabaseCH/Ch03_Config"; the result is
            // stored on the overscene so later lookups skip this step.
            _sc.chapterConfig = Resources.Load("DatabaseCH/Ch" + String.Format("{0:00}", _chID) + "_Config") as ChapterConfig;
            if (_sc.chapterConfig == null)
            {
                Debug.LogError("Fail autofix of chapterConfig of overscene " + _sc.name);
                return false;
            }
            return true;
        }

        public void HideAllSteps(StepContainer excludeStepContainer = null)
        {
            foreach (var item in stepContainers)
            {
                // Hides only active step containers other than the excluded one, passing HideFrom
                // -1 when nothing is excluded and the excluded container's id otherwise.
                if (item.gameObject.activeSelf && item != excludeStepContainer)
                {
                    if (excludeStepContainer == null)
                    {
                        item.HideFrom(-1);
                    }
                    else
                    {
                        item.HideFrom(excludeStepContainer.id);
                    }
                }
            }
        }

        public static OverScene FindFromObject(GameObject origin)
        {

            // Searches only the root objects of origin's scene; the first with an OverScene wins,
            // and null comes back when none has one.
            List<OverScene> faList = origin.scene.GetRootGameObjects().Where(
                obj => obj.GetComponent<OverScene>()).Select(
                    obj => obj.GetComponent<OverScene>()).ToList();
            OverScene first = faList.FirstOrDefault();

            return first;
        }
    }
}

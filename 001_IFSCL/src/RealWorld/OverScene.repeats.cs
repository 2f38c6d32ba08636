/*
 * Rebuilds two of chapterConfig's unlock lists from the event results that
 * GameScene.GatherEventResults returns for this object. One pass collects the diary files
 * referenced by two result types, and the other collects the holovis files referenced by one
 * result type. Each pass starts from an empty list and overwrites the whole array, so results
 * removed from the scene drop out on the next run. Results whose anyScriptable is null are logged
 * with their owning object and skipped.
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
        /// Generate from current scene (eg. Portal needs all active diaries to be registered)
        /// </summary>
        public void GenerateDiairiesUnlockedOnwards()
        {
            Debug.Log("GenerateDiairiesUnlockedOnwards");
            // Nothing removes duplicates: a diary referenced by two results, in one object or in
            // several, is stored twice.
            var relist = new List<TextDiaryFile>();
            Dictionary<GameObject, EventResultAction[]> results = GameScene.GatherEventResults(gameObject);
            foreach (var rslt in results)
            {
                foreach (var result in rslt.Value)
                {
                    if (result.resultType == EventResult.decypherPreviousTextDiary)
                    {

                        if (result.anyScriptable == null)
                        {
                            Debug.Log("found empty scriptable in " + rslt.Key.name, rslt.Key);
                            continue;
                        }
                        // The as cast yields null for an object that is not a TextDiaryFile, and
                        // that null is still added.
                        relist.Add(result.anyScriptable as TextDiaryFile);
                        Debug.Log("found " + result.anyScriptable.name + " in " + rslt.Key.name, rslt.Key);

                    }
                    if (result.resultType == EventResult.addChapterDiaryToWrite)
                    {
                        if (result.anyScriptable == null)
                        {
                            Debug.Log("found empty scriptable in " + rslt.Key.name, rslt.Key);
                            continue;
                        }
                        relist.Add(result.anyScriptable as TextDiaryFile);
                        Debug.Log("found " + result.anyScriptable.name + " in " + rslt.Key.name, rslt.Key);

                    }
                }
            }
            // Assigned even when nothing matched, which gives an empty array rather than keeping
            // the previous one.
            chapterConfig.diariesUnlockedOnwards = relist.ToArray();

        }
        /// <summary>
        /// Generate from current scene
        /// </summary>
        public void GenerateHolovisUnlockedOnwards()
        {
            Debug.Log("GenerateHolovisUnlockedOnwards");
            var relist = new List<HolovisFile>();
            Dictionary<GameObject, EventResultAction[]> results = GameScene.GatherEventResults(gameObject);
            foreach (var rslt in results)
            {
                foreach (var result in rslt.Value)
                {
                    if (result.resultType == EventResult.unlockHolovisFile)
                    {

                        if (result.anyScriptable == null)
                        {
                            Debug.Log("found empty scriptable in " + rslt.Key.name, rslt.Key);
                            continue;
                        }
                        relist.Add(result.anyScriptable as HolovisFile);
                        Debug.Log("found " + result.anyScriptable.name + " in " + rslt.Key.name, rslt.Key);

                    }
                }
            }
            // Same replacement rule as the diary list: the previous array is discarded and only
            // this scan's files remain.
            chapterConfig.holovisUnlockedOnwards = relist.ToArray();

        }
    }
}

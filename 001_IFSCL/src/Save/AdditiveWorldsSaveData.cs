/*
 * Saves which additive worlds are loaded by matching each loaded scene's name against the
 * AdditiveWorld enum. It keeps the ids of the scenes that match, except none.
 */
using UnityEngine.SceneManagement;

namespace IFSCL.Save
{
    [System.Serializable]
    public class AdditiveWorldsSaveData
    {
        public readonly int[] ids;
        
        public AdditiveWorldsSaveData()
        {
            var listt = new System.Collections.Generic.List<int>();
            for (var i = SceneManager.sceneCount; i > 0; i--)
            {
                // Enum.Parse throws when a scene name is not an AdditiveWorld name. The catch then
                // skips that scene, and any other failing index, without stopping the walk.
                try
                {
                    var returnedId = (AdditiveWorld)System.Enum.Parse(typeof(AdditiveWorld),
                        SceneManager.GetSceneAt(i).name);
                    if (returnedId != AdditiveWorld.none)
                        listt.Add((int)returnedId);
                }
                catch
                {
                    // ignored
                }
            }
            ids = listt.ToArray();
        }
    }
}

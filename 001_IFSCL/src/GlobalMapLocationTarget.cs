/*
 * Keeps a static registry of map location markers, each tied to one world value; every marker adds
 * itself when its Start runs. Lookups scan the registry by world or by world name and return the
 * first match, or null if none matches. InitAll shows or hides each registered marker according to
 * whether its world is discovered. The two clear methods both empty the registry.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
namespace IFSCL
{
    public class GlobalMapLocationTarget : MonoBehaviour
    {
        public WorldType world;
        /// <summary>
        /// Shared by all instances; the only removals are the two Clear calls below.
        /// </summary>
        public static List<GlobalMapLocationTarget> liste = new List<GlobalMapLocationTarget>();
        public static GlobalMapLocationTarget GetByName(string _name)
        {
            foreach (GlobalMapLocationTarget globalMapLocationTarget in GlobalMapLocationTarget.liste)
            {
                // Both sides are lowercased, so the name match ignores case.
                if (globalMapLocationTarget.world.ToString().ToLower() == _name.ToLower())
                {
                    return globalMapLocationTarget;
                }
            }
            return null;
        }
        public static GlobalMapLocationTarget GetByWorld(WorldType _world)
        {
            foreach (GlobalMapLocationTarget globalMapLocationTarget in GlobalMapLocationTarget.liste)
            {
                if (globalMapLocationTarget.world == _world)
                {
                    return globalMapLocationTarget;
                }
            }
            return null;
        }

        public static void ClearLikeDomainReload()
        {
            liste.Clear();
        }
        public static void Raz_FromRestart()
        {
            GlobalMapLocationTarget.liste.Clear();
        }
        void Start()
        {
            // The Contains check keeps each component listed at most once.
            if (!GlobalMapLocationTarget.liste.Contains(this))
            {
                GlobalMapLocationTarget.liste.Add(this);
            }
        }
        public static void InitAll()
        {
            foreach (GlobalMapLocationTarget globalMapLocationTarget in GlobalMapLocationTarget.liste)
            {
                // Visibility follows discovery state, so InitAll should be called after markers
                // have registered in Start.
                if (LocationPropertyInfo.IsWorldDiscovered(globalMapLocationTarget.world))
                {
                    globalMapLocationTarget.gameObject.SetActive(true);
                }
                else
                {
                    globalMapLocationTarget.gameObject.SetActive(false);
                }
            }
        }
    }
}

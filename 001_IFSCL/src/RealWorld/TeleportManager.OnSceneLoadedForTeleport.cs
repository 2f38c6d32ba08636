/*
 * Teleports to a destination once its scene has loaded. When the loaded scene matches the cached
 * target world, it finds the destination object by name and teleports there using the cached fade.
 * It then unsubscribes itself and resets the cache, so the cached world, location and fade must be
 * set before the load.
 */
using System;
using Cinemachine;
using IFSCL.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;

namespace IFSCL.RealWorld
{
    public partial class TeleportManager
    {
        #region Teleport Scene Load and Detection
        public static void OnSceneLoadedForTeleport(Scene loadedScene, LoadSceneMode mode)
        {
            Debug.Log("OnSceneLoadedForTeleport");

            LocationProperty destinationLocation = waitCache_sceneLoadToTp_Loc;

            // The comparison ignores case. A non-matching scene leaves the handler subscribed to
            // wait for the right load.
            if (loadedScene.name.ToLower() == waitCache_sceneLoadToTp_World.ToString().ToLower())
            {
                // A location named Lab yields "obj_Lab"; a non-empty precise object name replaces
                // it.
                string objName = "obj_" + destinationLocation.ToString();

                if (waitCache_sceneLoadToTp_PreciseObj != "")
                {
                    objName = waitCache_sceneLoadToTp_PreciseObj;
                }

                if (GameObject.Find(objName) != null)
                {
                    TeleportToObject(GameObject.Find(objName), waitCache_sceneLoadToTp_FadeType);
                }
                else
                {
                    //try searching in an other way
                    TeleportToObject(GameObject.Find(objName.ToLower()), waitCache_sceneLoadToTp_FadeType);
                }

                // Unsubscribing stops later scene loads from teleporting again.
                SceneManager.sceneLoaded -= OnSceneLoadedForTeleport;
                waitCache_sceneLoadToTp_World = AdditiveWorld.none;
                waitCache_sceneLoadToTp_Loc = LocationProperty.none;
                waitCache_sceneLoadToTp_FadeType = FadeType.None;
            }
        }
        #endregion
    }
}

/*
 * Teleports the player to a location, first loading that location's additive world scene if it is
 * not loaded yet. In that case the request is stored in shared static wait-cache fields and
 * OnSceneLoadedForTeleport is subscribed to sceneLoaded before the load starts. Otherwise the
 * player is teleported immediately. RAZ_FromRestart resets that cached request state.
 */
using IFSCL.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace IFSCL.RealWorld
{
    public partial class TeleportManager
    {
        public static void RequestTeleport(LocationProperty locDestination, TeleportSound teleportSound, FadeType fadeType, string _directObjectName = "", CableType cableType = CableType.none)
        {
            if (locDestination == LocationProperty.none) { Debug.LogError("teleport destination not found"); return; }
            // The destination may be swapped here, and every later lookup and the teleport itself
            // use the swapped value.
            locDestination = LocationOverride.CheckDamaged(locDestination);

            Debug.Log("valueLocation " + locDestination.ToString());
            // This lookup with true only serves as the existence check; the config actually used
            // comes from the false lookup below.
            LocConfig _locConfig = LocConfig.Get(locDestination, true);
            if (_locConfig == null) { Debug.LogError("teleport valueLocation " + locDestination.ToString() + " locConfig not found"); return; }
            _locConfig = LocConfig.Get(locDestination, false);
            Debug.Log("_locConfig.name " + _locConfig);
            Debug.Log("_locConfig.sceneLink " + _locConfig.sceneLink.ToString());
            Debug.Log("_locConfig.IsSceneWorldLoaded() " + _locConfig.IsSceneWorldLoaded().ToString());
            // A load is needed only when the location links to a world and that world is not
            // loaded yet.
            if (_locConfig.sceneLink != AdditiveWorld.none && _locConfig.IsSceneWorldLoaded() == false)
            {
                waitCache_sceneLoadToTp_World = _locConfig.sceneLink;
                waitCache_sceneLoadToTp_Loc = locDestination;
                waitCache_sceneLoadToTp_FadeType = fadeType;
                waitCache_sceneLoadToTp_PreciseObj = _directObjectName;
                nextCableType = cableType;
                { SceneManager.sceneLoaded += OnSceneLoadedForTeleport; }
                SceneLoadManager.LoadAddressableScene(_locConfig.sceneLink.ToString(), LoadSceneMode.Additive, null);
            }
            else
            {
                RealPlayerParametersV2.instance.TeleportTo(locDestination, fadeType, _directObjectName);
            }
        }

        /// <summary>
        /// Resets the pending-teleport cache to empty values and the next cable type to classic.
        /// </summary>
        public static void RAZ_FromRestart()
        {
            waitCache_sceneLoadToTp_World = AdditiveWorld.none;
            waitCache_sceneLoadToTp_Loc = LocationProperty.none;
            waitCache_sceneLoadToTp_FadeType = FadeType.None;
            waitCache_sceneLoadToTp_PreciseObj = "";
            cableDestination = null;
            nextCableType = CableType.classic;
        }
    }
}

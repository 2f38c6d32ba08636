/*
 * Moves the real-world player to a target object, either through a cable transit or by a direct
 * teleport with an optional fade. A non-none cable type freezes the FPS animator and character
 * controller and records the cable type and destination in static fields. It then either loads the
 * cable scene additively and subscribes OnNewSceneLoaded, or fades in and starts WaitInCableDelay.
 * Otherwise it derives an inside position for the target, passes it through
 * LocationOverride.CheckDamaged and hands off to OnFadeInCompleteDoTeleport.
 */
using IFSCL.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Playables;
using Cinemachine;
using static IFSCL.UI.FadeManager;

namespace IFSCL.RealWorld
{
    public partial class TeleportManager
    {
        #region DirtyExteriorTeleportation
        #region DirtyExteriorTeleportation_I
        public static void TeleportToObject(GameObject _object, FadeType _fadeType, bool isChair = false, CableType _cableType = CableType.none)
        {
            var _object_Local = _object;
            var _fadeType_Local = _fadeType;
            var isChair_Local = isChair;

            if (_cableType != CableType.none)
            {
                RealPlayerParametersV2.instance.playerAnimator_FPS.enabled = false;

                // Kept in static fields, since this method returns before the cable transit runs.
                nextCableType = _cableType;

                // A CharacterController overrides direct transform moves while enabled, so it is
                // switched off before relocation.
                RealPlayerParametersV2.instance.GetComponent<CharacterController>().enabled = false;

                cableDestination = _object_Local;

                // When the cable scene is already loaded, this skips the load and goes straight to
                // the one-second fade.
                if (!SceneManager.GetSceneByName(("LOC_Cable")).isLoaded)
                {
                    SceneLoadManager.LoadAddressableScene(LocConfig.Get(LocationProperty.PAL_Cable_Reims_CablesOfPal_C, false).sceneLink.ToString(),LoadSceneMode.Additive);

                    SceneManager.sceneLoaded += OnNewSceneLoaded;

                    return;
                }

                FadeManager.instance.DoFadeIn(_fadeType_Local, 1, () =>
                {
                    GameSceneTime.instance.StartCoroutine(WaitInCableDelay());
                });

                return;
            }

            if (_object_Local == null)
            {
                MSG.AffCriticalInfo("TeleportToObject failure, target object is NULL");

                return;
            }

            DebugLogList.LogRealPlayer("tp to object started: " + _object_Local.name);

            // The target's world position is mapped to a position inside its location's bounds.
            var lp = LocationBoundingBox.GetInsidePos(_object_Local.transform.position);

            lp = LocationOverride.CheckDamaged(lp);


            DebugLogList.LogRealPlayer("tp to object continued: " + _object_Local.name + " set in " + lp.ToString() + " | fade = " + _fadeType_Local.ToString());

            // A missing canvas is only warned about here, then routes the call to the no-fade path
            // below.
            if (RealWorldCanvas.instance == null)
            {
                Debug.LogWarning("RealWorldCanvas.instance is NULL");
            }

            if (_fadeType_Local == FadeType.None || RealWorldCanvas.instance == null)
            {
                if (RealPlayerParametersV2.instance == null)
                {
                    Debug.LogError("RealPlayerParametersV2.instance is NULL");
                    return;
                }

                RealPlayerParametersV2.instance.OnFadeInCompleteDoTeleport(_object_Local, _fadeType_Local, lp,  isChair_Local);

                return;
            }

            // The fade lasts 0.25 seconds, and the teleport runs in its completion callback using
            // the precomputed lp.
            FadeManager.instance.DoFadeIn(_fadeType_Local, 0.25f, () =>
            {
                    RealPlayerParametersV2.instance.OnFadeInCompleteDoTeleport(_object_Local,_fadeType_Local, lp, isChair_Local);

            });
        }

        #endregion
        #endregion
    }
}

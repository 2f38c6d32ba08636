/*
 * Moves the real-world player through teleports, either as coroutines that pass through the cable
 * location or as a direct transform teleport. Each coroutine sets the cable type from the shared
 * static nextCableType and sends the player to the cable location with a dark fade. It then waits,
 * teleports to the shared cableDestination and unloads the additive "QuickScene".
 * TeleportTransform either teleports at once or defers the teleport until a fade-out event fires
 * on whichever cinematic, conversation or camera effect is active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Pathfinding;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Cinemachine;
using Sirenix.OdinInspector;
using DG.Tweening;
using IFSCL.UI;

namespace IFSCL.RealWorld
{
    public partial class TeleportManager
    {
        #region TP SCENE COROUTINE


        /// <summary>
        /// Waits 2.2 seconds in total before leaving the cable. It then teleports with the
        /// EyeCatch_YumiS2 fade and turns off the character controller in FPS view.
        /// </summary>
        private static IEnumerator WaitInCable()
        {
            CableLocManager.Instance.SetCableType(nextCableType);
            RealPlayerParametersV2.instance.TeleportTo(LocationProperty.Cable,FadeType.Dark,cableDestination);
            
            yield return new WaitForSeconds(2f);
            Debug.Log("Closing Quick_scene...");
            yield return new WaitForSeconds(0.2f);
            TeleportTo(cableDestination, FadeType.EyeCatch_YumiS2, false, CableType.classic);
            SceneManager.UnloadSceneAsync("QuickScene");
            RealPlayerParametersV2.instance.playerAnimator_FPS.enabled = false;
            Debug.Log("Closing QuickScene");

            if (CameraBrain.instance.realCameraType == CameraType.FPS)
            {
                RealPlayerParametersV2.instance.SetCharacterController(false);
            }
        }

        /// <summary>
        /// Waits 1 second, then teleports with the EyeCatch_YumiS3 fade and the chair flag set. In
        /// FPS view it turns the character controller back on.
        /// </summary>
        private static IEnumerator TeleportFromCable()
        {
            CableLocManager.Instance.SetCableType(nextCableType);

            RealPlayerParametersV2.instance.TeleportTo(LocationProperty.Cable,FadeType.Dark,cableDestination);

            yield return new WaitForSeconds(1f);
            Debug.Log("Closing Quick_scene...");
            TeleportToObject(cableDestination, FadeType.EyeCatch_YumiS3, true, CableType.classic);
            SceneManager.UnloadSceneAsync("QuickScene");
            RealPlayerParametersV2.instance.playerAnimator_FPS.enabled = false;
  
            if (CameraBrain.instance.realCameraType == CameraType.FPS)
            {
                RealPlayerParametersV2.instance.SetCharacterController(true);
            }
        }
        /// <summary>
        /// Follows the same sequence as TeleportFromCable, but with no fade and no chair flag, and
        /// it leaves the FPS character controller off.
        /// </summary>
        private static IEnumerator TeleportToCableNoFx()
        {
            CableLocManager.Instance.SetCableType(nextCableType);
            RealPlayerParametersV2.instance.TeleportTo(LocationProperty.Cable,FadeType.Dark,cableDestination);           
            yield return new WaitForSeconds(1f);
            Debug.Log("Closing Quick_scene...");
            TeleportToObject(cableDestination, FadeType.None, false, CableType.classic);
            SceneManager.UnloadSceneAsync("QuickScene");
            RealPlayerParametersV2.instance.playerAnimator_FPS.enabled = false;

            if (CameraBrain.instance.realCameraType == CameraType.FPS)
            {
                RealPlayerParametersV2.instance.SetCharacterController(false);
            }
        }

        #endregion


        public static void TeleportTransform(GameObject newLocation)
        {
             // Uses defaults of a dark fade, not a chair, and no cable.
             TeleportTransform(newLocation, FadeType.Dark, false, CableType.none);
        }

        public static void TeleportTransform(GameObject _object, FadeType _fadeType, bool isChair,  CableType cableType)
        {
            // The location is read now, so a deferred teleport receives the location the player
            // had when the request was made, not when the fade finishes.
            LocationProperty lp = RealPlayerParametersV2.instance.GetLocationNotCached();
            // The deferred path is taken when no fade is requested or when the puzzle is not in
            // its normal state.
            if (_fadeType == FadeType.None || PortableComputerManager.instance.puzzleGlados.puzzleState != PuzzleGlados.PuzzleState.normal)
            {
                if (RealPlayerParametersV2.instance.isPlayingCinematic)
                {
                    // The teleport runs only when the timeline's fade-out completes, and each call
                    // adds another handler to that event.
                    TimelineManager.instance.OnFadeOutComplete += () =>
                    {                    
                    RealPlayerParametersV2.instance.OnFadeInCompleteDoTeleport(_object, _fadeType, lp, isChair);                   
                    };
                }
                else if (RealPlayerParametersV2.instance.isCutsceneConversation)
                {
                    Conversation.instance.OnFadeOutComplete += () =>
                        {
                        RealPlayerParametersV2.instance.OnFadeInCompleteDoTeleport(_object, _fadeType, lp, isChair);                        
                        };
                }
                else if (CameraBrain.instance.isViewingCinematic)
                {
                    CameraEffectSSR.instance.OnFadeOutComplete += () =>
                    {                    
                        RealPlayerParametersV2.instance.OnFadeInCompleteDoTeleport(_object, _fadeType, lp, isChair);                        
                    };
                }
                else
                {
                    // With no cinematic, conversation or camera cinematic active, nothing is
                    // teleported.
                    Debug.LogError("?");
                    return;
                }
            }            
            else
            {
                // Both static flags are set before TeleportTo runs, so they are already in place
                // during the teleport.
                TeleportManager.externTeleport = true;
                if (cableType !=CableType.none)
                {
                    // This flag is only ever set to true here, for cable teleports, and is not
                    // cleared in this method.
                    cableCameraOnTp = true;
                }

                RealPlayerParametersV2.instance.TeleportTo(_object.transform.position, _object.transform.rotation, _fadeType, isChair, cableType);
            }

        }

     
    }
}

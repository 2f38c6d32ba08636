/*
 * Switches a Pupitre's canvas and render camera between two modes. In the used mode the canvas is
 * drawn in ScreenSpaceCamera straight to the screen and takes clicks. In the unused mode it is a
 * WorldSpace canvas drawn into the pupitre's render texture. UseCanvas flips the render mode,
 * camera target and raycaster, then calls UpdateCanvasScaler to size the canvas.
 * SetCamClosest_AndVisibility enables the render camera only for the pupitre tied to the current
 * location, and marks that pupitre as the closest.
 */
using IFSCL.AbstractWorld;
using System.Runtime.CompilerServices;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace IFSCL.RealWorld
{
    public static class PupitreCameraController 
    {
        /// <summary>
        /// Logs only when the state actually changes, but always assigns the value.
        /// </summary>
        public static void EnableCam(Pupitre pupitre, bool onOff)
        {
            if (pupitre.rtCam.enabled != onOff) 
                Debug.Log(pupitre.infos.pType.ToString() +  (onOff? " enable cam" : " disable cam"));
            pupitre.rtCam.enabled = onOff;
        }

        public static void SetCamClosest_AndVisibility(Pupitre pupitre, LocationProperty targetLoc)
        {
            // Only the pupitre whose enablingCamLoc equals the target location gets its camera and
            // becomes closest. Every other pupitre passed in is switched off.
            if (targetLoc == pupitre.infos.enablingCamLoc)
            {
                EnableCam(pupitre, true);
                Pupitre.SetClosest(pupitre);
            }
            else
            {
                EnableCam(pupitre, false);
            }
        }

        public static void UpdateCanvasScaler(Pupitre pupitre)
        {
            Debug.Log("UpdateCanvasScaler > " + pupitre.infos.osTarget.ToString() + " > SavedSettingsOptions.sizeInterfaces.currentValue : " + IFSCL.Save.SavedSettingsOptions.sizeInterfaces.currentValue);
            Canvas cv = pupitre.canvas;
            PupitreInfos infos = pupitre.infos;
            // The CA target uses a 1536x864 base and every other OS uses 1920x1080. Both bases are
            // scaled by the interface size modifier; with a modifier of 1.25, for example,
            // 1920x1080 becomes 2400x1350.
            Vector2 res = infos.osTarget == OSTarget.CA ? new Vector2(1536, 864) : new Vector2(1920, 1080);
            // A canvas in use is sized through the CanvasScaler reference resolution. An unused
            // WorldSpace canvas has no screen to scale against, so its RectTransform size and
            // local scale are set directly.
            if (Pupitre.GetCurrentlyUsed() == pupitre)
            {
                cv.GetComponent<CanvasScaler>().referenceResolution = res * Pupitre.GetSizeInterfaceModifier();
            }
            else
            {
                RectTransform rect = cv.GetComponent<RectTransform>();
                rect.sizeDelta = res * Pupitre.GetSizeInterfaceModifier();
                rect.localScale = Vector3.one * Pupitre.GetSizeInterfaceLocalScale();
                Debug.Log("SetRECT " + infos.pType.ToString());
            }
        }

        public static void UseCanvas(Pupitre pupitre, bool isUsed)
        {
            if (VarG.isQuittingApplication) return;
            Camera camera = pupitre.rtCam;
            Canvas cv = pupitre.canvas;
            PupitreInfos infos = pupitre.infos;
            cv.renderMode = isUsed ? RenderMode.ScreenSpaceCamera : RenderMode.WorldSpace;
            // A null target texture renders to the screen. Otherwise the camera renders into the
            // pupitre's render texture.
            camera.targetTexture = isUsed ? null : infos.rtTex;
            camera.orthographicSize = infos.osTarget == OSTarget.CA ? 1.65f : 1.78f;
            // Clicks are only accepted while the canvas is in use.
            pupitre.GetComponent<GraphicRaycaster>().enabled = isUsed;
            // The unused case is resized at once. The used case is resized later through
            // GameSceneTime.DelayedAction, after the render mode change above.
            if (!isUsed) UpdateCanvasScaler(pupitre);
            else GameSceneTime.instance.StartCoroutine(GameSceneTime.instance.DelayedAction(-99, () => { UpdateCanvasScaler(pupitre); }));
        }

    }
}

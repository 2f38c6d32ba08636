/*
 * Coroutine that restores a saved camera from RealPlayerData once skinned meshes finish loading:
 * camType -1 restores nothing, camType 0 may first re-enter the saved location, then CameraBrain
 * receives the saved camera and pupitre types.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using IFSCL.Save;
using Translations;
using UnityEngine;
using Random = UnityEngine.Random;

namespace IFSCL.RealWorld
{
    public partial class RealPlayerParametersV2 : MonoBehaviour
    {
        public delegate void OnLocationDelegate();

        private IEnumerator RestoreCameraState(RealPlayerData data)
        {
            // Checked once per frame, so the restore waits until the loading counter drops to
            // zero.
            while (LG_3dSwap.skinnedMeshesBeingLoaded > 0)
                yield return new WaitForEndOfFrame();
            
            if (data.camType == -1)
                yield break;
            if (data.camType == 0)
            {
                // The saved location is entered and applied only when this Pupitre check returns
                // false.
                if (!Pupitre.__BB_OBFUSCATOR_63())
                {
                    LocManager.GetInLoadedList((LocationProperty)data.lc, false).OnPlayerEnter();
                    SetLocationProperties((LocationProperty)data.lc);
                }
            }
            CameraBrain.instance.__BB_OBFUSCATOR_64((RealCameraType)data.camType, (PupitreType)data.camPupitreType);
            // For camType 0 with the check true, the pupitre is reset to NONE after the saved
            // types are applied.
            if (data.camType == 0 && Pupitre.__BB_OBFUSCATOR_63())
            {
                CameraBrain.instance.__BB_OBFUSCATOR_6(PupitreType.NONE, false);
            }
        }
    }
}

/*
 * Static chapter hooks. CallInit resets the inventory and sets the subtitles option when the
 * chapter opens. CallStep applies numbered story steps: step 0 adds an objective and disables the
 * agenda radial button, and step 1 sets the in-game clock. RoomInitEnd fades out the room loading
 * screen.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Cinemachine;
using DG.Tweening;
using UnityEngine.Rendering;
using IFSCL;
using IFSCL.RealWorld.Inventory;
using IFSCL.Save;
using IFSCL.UI;

#pragma warning disable CS0168 // Variable is declared but never used
#pragma warning disable CS0414 // Field is assigned but its value is never used
namespace IFSCL
{
    public class Ch92_Steps : ChapterManager
    {
        public static void CallInit()
        {
            // Skipped in the editor, so only built players send this analytics event.
            if (!Application.isEditor) { UnityEngine.Analytics.Analytics.CustomEvent("accesRoom"); }
            InventoryManager.RAZ();
            SavedSettingsOptions.subtitles.SetValue(1);
        }

        public static void CallStep(int stepNum, bool asDebug)
        {
            // Step numbers other than 0 and 1 do nothing, and asDebug is not read.
            switch (stepNum)
            {
                case 0:
                    {
                        GameObjectiveREF.AddNew((GameObjective)47, true, 0, false);
                        //RadialMenuV2
                        RadialMenuV2.DisableButton(RadialButton.agenda);
                        break;
                    }
                case 1:
                    {
                        TimeManager.Set(2001, 7, 1, TimeUnitType.midday);
                        break;
                    }
            }
        }

        private static void RoomInitEnd()
        {
            // With no canvas instance the loading screen is left untouched.
            if (SystemWorldCanvas.instance != null)
            {
                float fadeOutDelay = 0f;
                float fadeOutDuration = 0.2f;
                // The editor waits 0.1 s and fades for 0.1 s, so the screen clears after about 0.2
                // s. A player build waits 3 s and fades for 0.2 s, about 3.2 s in all.
                if (Application.isEditor)
                {
                    fadeOutDelay = 0.1f;
                    fadeOutDuration = 0.1f;
                    SystemWorldCanvas.instance._loadingScreenRoom.GetComponent<CanvasGroup>().DOFade(0, fadeOutDuration).SetDelay(fadeOutDelay).OnComplete(() =>
                    {
                        // The object is deactivated only after the fade has finished.
                        SystemWorldCanvas.instance._loadingScreenRoom.SetActive(false);
                    });
                }
                else
                {
                    fadeOutDelay = 3.0f;
                    SystemWorldCanvas.instance._loadingScreenRoom.GetComponent<CanvasGroup>().DOFade(0, fadeOutDuration).SetDelay(fadeOutDelay).OnComplete(() =>
                    {
                        SystemWorldCanvas.instance._loadingScreenRoom.SetActive(false);
                    });
                }

            }
        }
    }

}

/*
 * Sets the system cursor's visibility, lock state and image, and shows or hides the crosshair
 * pointer on RealWorldCanvas, according to the current game state. Check walks an ordered chain of
 * states, from the report form and click-blocking canvas through popups, interface sequences,
 * cutscenes and menus, down to real-world camera defaults, and stops at the first that matches.
 * Each branch ends in a Turn helper or in direct writes to Cursor.lockState and Cursor.visible.
 * The non-hold Set_ methods pick an image from CursorData.instance by operating system and record
 * it in cursorStyle, which UpdateCursor reads to swap normal and held images.
 */
using UnityEngine;
using IFSCL.UI;
using IFSCL.RealWorld;
using IFSCL.Cutscenes;

namespace IFSCL
{
    public static class CursorManager
    {
        /// <summary>
        /// Only basic is read back, by UpdateCursor; the other values just mark that a different
        /// image family is active.
        /// </summary>
        public enum CursorStyle { basic = 0, menu = 1, map = 2, basicOrange = 3 }

        /// <summary>
        /// Written by Set_DefaultMenu, Set_Default, Set_DefaultOrange and Set_Map but not by the
        /// hold variants, so it keeps naming the family while a held image is shown.
        /// </summary>
        public static CursorStyle cursorStyle;

        /// <summary>
        /// Order decides the result: the first matching rule wins, so a popup shown during a
        /// cutscene gets the menu cursor because the popup test comes first.
        /// </summary>
        public static void Check()
        {
            // Outside play mode nothing is changed or logged.
            if (!Application.isPlaying) return;

            DebugLogList.LogCursor("<color=orange>check</color>");

            //Disabling mouse lock while UserReporting is active
            if (UserReportingScript.instance && UserReportingScript.instance.UserReportForm.enabled)
            {
                TurnToGameMenuCursor();
                return;
            }

            // Hiding cursor while anti-clicking canvas is active
            if (SystemWorldCanvas.instance && SystemWorldCanvas.instance.antiClick.activeSelf)
            {
                Cursor.visible = false;
                return;
            }

            // Enabling cursor in menu UI or loading "RealWorldScene" from not "GameScene"
            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "GameScene" && QuickScene.instance == null)
            {
                // A scene other than GameScene with no QuickScene gets the menu cursor; with a
                // QuickScene present the game-scene rules below still run.
                TurnToGameMenuCursor();
                return;
            }

            // ---> In GameScene

            if (GameScene.initEnd && !RAZ.restarting)
            {
                // Unlocking mouse if a popup is activated
                if (PopupManager.instance && PopupManager.IsTherePopupActivated(false))
                {
                    // This block runs only after GameScene.initEnd is set and while no RAZ restart
                    // is running; otherwise control falls straight to the real-world defaults.
                    TurnToGameMenuCursor();
                    return;
                }

                // Unlocking mouse if an interfaceCam is displayed
                if (HolovisSequence.IsDisplayed() || HolovisSequence.IsPlaying())
                {
                    TurnToInterfaceCursor();
                    return;
                }
                if (SocialSequence.IsDisplayed() || SocialSequence.IsPlaying())
                {
                    TurnToInterfaceCursor();
                    return;
                }
                if (ShopSequence.IsDisplayed() || ShopSequence.IsPlaying())
                {
                    TurnToInterfaceCursor();
                    return;
                }

                // Rules related to all cutscenes
                if (CutsceneManager.IsPlayingCutscene())
                {
                    // An open question banner needs a clickable cursor, so it overrides the
                    // hidden, unlocked state the rest of a cutscene gets.
                    if (SubtitleAndQuestionManager.GetQuestionBanner().gameObject.activeInHierarchy)
                    {
                        TurnToGameMenuCursor();
                        return;
                    }
                    DebugLogList.LogCursor("Turn to HideFpsPointer unlocked");
                    if (RealWorldCanvas.instance != null)
                        RealWorldCanvas.instance.fpsPointer.Hide();
                    Cursor.lockState = CursorLockMode.None;
                    Cursor.visible = false;
                    return;
                }

                else if (KnockOutSequence.IsPlaying())
                {
                    DebugLogList.LogCursor("Turn to HideFpsPointer unlocked");
                    if (RealWorldCanvas.instance != null)
                        RealWorldCanvas.instance.fpsPointer.Hide();
                    Cursor.lockState = CursorLockMode.None;
                    Cursor.visible = false;
                    return;
                }

                // For cutscenes, loadings and lists:
                else if (FadeManager.IsFadingScreen_In() ||
                    DiaryWritingSequence.IsDisplayed())
                {
                    // Unlike the cutscene and knock-out branches, lockState is not touched here,
                    // so a fade or the diary screen keeps whatever lock an earlier Check set.
                    DebugLogList.LogCursor("Turn to HidePointer");
                    if (RealWorldCanvas.instance != null)
                        RealWorldCanvas.instance.fpsPointer.Hide();
                    Cursor.visible = false;
                    return;
                }

                if (IFSCL.UI.RadialMenuV2.IsDisplayed())
                {
                    // The crosshair stays shown here while the system cursor is freed and hidden,
                    // the reverse of the cutscene case.
                    DebugLogList.LogCursor("Turn to ShowFpsPointer unlocked");
                    if (RealWorldCanvas.instance != null)
                        RealWorldCanvas.instance.fpsPointer.Show();
                    Cursor.lockState = CursorLockMode.None;
                    Cursor.visible = false;
                    return;
                }

                else if (RealWorldCanvas.IsAttackAlertNotifierVisible() ||
                    RealWorldCanvas.IsSneakingTimeNotifierVisible())
                {
                    // These notifiers keep the cursor locked and hide the crosshair; the overlay
                    // test below is reached only when neither notifier is visible.
                    DebugLogList.LogCursor("Turn to HideFpsPointer locked");
                    if (RealWorldCanvas.instance != null)
                        RealWorldCanvas.instance.fpsPointer.Hide();
                    Cursor.lockState = CursorLockMode.Locked;
                    Cursor.visible = false;
                    return;
                }

                else if (RealWorldCanvas.IsAnyOverlayVisible() ||
                    RealWorldCanvas.IsAssembleTeamVisible())
                {
                    TurnToGameMenuCursor();
                    return;
                }

                else if (GameScene.Instance || QuickScene.instance)
                {
                    // Without GameScene.Instance or QuickScene.instance the pause test is skipped,
                    // and when the pause menu is not shown control falls through to the readme
                    // test.
                    if (MenuBasePause.IsDisplayed_InHierarchy())
                    {
                        TurnToGameMenuCursor();
                        return;
                    }
                }

                if (ReadmeOverlay.IsVisible())
                {
                    TurnToInterfaceCursor();
                    return;
                }

                // Both paths below unlock the cursor; only the general path makes it visible and
                // applies the default image.
                if (Pupitre.IsUsingInterfaceCam())
                {
                    // With the SC OS and the reboot filter on, the cursor is unlocked but
                    // hidden, and no cursor image is set.
                    if (Pupitre.GetCurrentlyUsedOS() == OSTarget.SC && PupitreSc.instance.IsRebootFilterOn())
                    {
                        DebugLogList.LogCursor("Turn to InvisibleCursor");
                        Cursor.lockState = CursorLockMode.None;
                        Cursor.visible = false;
                        return;
                    }

                    TurnToInterfaceCursor();
                    return;
                }
            }

            // >>> Default cases for "RealWorldScene"
            if (CameraBrain.instance && CameraBrain.instance.realCameraType == RealCameraType.tps)
            {
                // Default rules for the real-world view, also reached before initEnd or during a
                // restart. The third-person camera keeps the crosshair with a free but hidden
                // cursor.
                DebugLogList.LogCursor("Turn to TPSCursor");
                if (RealWorldCanvas.instance != null)
                    RealWorldCanvas.instance.fpsPointer.Show();
                Cursor.lockState = CursorLockMode.None;
                Cursor.visible = false;
                return;
            }

            else if (RealPlayerParametersV2.instance && CameraBrain.instance &&
                CameraBrain.instance.realCameraType == RealCameraType.tps ||
                SystemWorldCanvas.IsLoadingScreenVisible() ||
                CutsceneManager.IsPlayingCutscene() ||
                TimelineClickToContinue.latestInstance != null)
            {
                // Loading screens, cutscenes and a pending click-to-continue timeline lock the
                // cursor and hide the crosshair.
                DebugLogList.LogCursor("Turn to lock without pointer");
                if (RealWorldCanvas.instance != null)
                    RealWorldCanvas.instance.fpsPointer.Hide();
                Cursor.lockState = CursorLockMode.Locked;
                Cursor.visible = false;
                return;
            }

            // Fallback when nothing above matched: cursor locked and hidden, crosshair shown.
            DebugLogList.LogCursor("Turn to Lock with Pointer");
            if (RealWorldCanvas.instance != null)
                RealWorldCanvas.instance.fpsPointer.Show();
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
        }

        /// <summary>
        /// Frees and shows the cursor; the default image is applied only in GameScene, so in other
        /// scenes the image set earlier stays in place.
        /// </summary>
        private static void TurnToInterfaceCursor()
        {
            DebugLogList.LogCursor("Turn to InterfaceCursor");
            if (RealWorldCanvas.instance != null)
                RealWorldCanvas.instance.fpsPointer.Hide();
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
            // Setting a default cursor
            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "GameScene")
                Set_Default();
        }

        /// <summary>
        /// Always applies the menu image, and through it sets cursorStyle to menu, which keeps
        /// UpdateCursor from swapping images.
        /// </summary>
        private static void TurnToGameMenuCursor()
        {
            DebugLogList.LogCursor("Turn to GameMenuCursor");
            if (RealWorldCanvas.instance != null)
                RealWorldCanvas.instance.fpsPointer.Hide();
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
            Set_DefaultMenu();
        }

        #region cursor styles switches

        /// <summary>
        /// A hotspot of Vector2.zero makes the image's top-left corner the click point, and
        /// CursorMode.Auto lets Unity use a hardware cursor where the platform supports one.
        /// </summary>
        public static void Set_DefaultMenu()
        {
            Cursor.SetCursor(CursorData.instance.menu, Vector2.zero, CursorMode.Auto);
            cursorStyle = CursorStyle.menu;
        }

        /// <summary>
        /// cursorStyle is left as it was, so it still reads menu while the held image shows.
        /// </summary>
        public static void Set_DefaultMenuHold()
        {
            Cursor.SetCursor(CursorData.instance.menu_hold, Vector2.zero, CursorMode.Auto);
        }

        /// <summary>
        /// GetMouseButtonUp is true only in the frame of release, so the swap back works only if
        /// this is called every frame; map and orange styles get no automatic hold swap.
        /// </summary>
        public static void UpdateCursor()
        {
            // Cursor_BlueHold
            if (cursorStyle == CursorStyle.basic)
            {
                // Runs on every frame the button is down and reapplies the same held image each
                // time.
                if (Input.GetMouseButton(0))
                    Set_DefaultHold();

                // In the release frame GetMouseButton is already false, so only this restore runs.
                if (Input.GetMouseButtonUp(0))
                    Set_Default();
            }
        }

        public static void Set_Default()
        {
            // The PC_J and LP OS targets use the pc_ image set; every other OS, including
            // when no OS is in use, gets the blue set.
            if (Pupitre.GetCurrentlyUsedOS() == OSTarget.PC_J || Pupitre.GetCurrentlyUsedOS() == OSTarget.LP)
                Cursor.SetCursor(CursorData.instance.pc_default, Vector2.zero, CursorMode.Auto);
            else
                Cursor.SetCursor(CursorData.instance.default_Blue, Vector2.zero, CursorMode.Auto);
            // Setting basic turns on UpdateCursor's press-and-release swap.
            cursorStyle = CursorStyle.basic;
        }

        public static void Set_DefaultHold()
        {
            // Same OS split as Set_Default; cursorStyle stays basic, so release restores the
            // matching default image.
            if (Pupitre.GetCurrentlyUsedOS() == OSTarget.PC_J || Pupitre.GetCurrentlyUsedOS() == OSTarget.LP)
                Cursor.SetCursor(CursorData.instance.pc_defaultHold, Vector2.zero, CursorMode.Auto);
            else
                Cursor.SetCursor(CursorData.instance.default_BlueHold, Vector2.zero, CursorMode.Auto);
        }

        public static void Set_DefaultOrange()
        {
            if (Pupitre.GetCurrentlyUsedOS() == OSTarget.PC_J || Pupitre.GetCurrentlyUsedOS() == OSTarget.LP)
                Cursor.SetCursor(CursorData.instance.pc_default_Orange, Vector2.zero, CursorMode.Auto);
            else
                Cursor.SetCursor(CursorData.instance.default_Orange, Vector2.zero, CursorMode.Auto);
            // basicOrange is not basic, so a press leaves the orange image unchanged.
            cursorStyle = CursorStyle.basicOrange;
        }

        public static void Set_Map()
        {
            if (Pupitre.GetCurrentlyUsedOS() == OSTarget.PC_J || Pupitre.GetCurrentlyUsedOS() == OSTarget.LP)
                Cursor.SetCursor(CursorData.instance.pc_map, Vector2.zero, CursorMode.Auto);
            else
                Cursor.SetCursor(CursorData.instance.map, Vector2.zero, CursorMode.Auto);
            // The held map image appears only through an explicit call to Set_MapHold, since
            // UpdateCursor acts on basic alone.
            cursorStyle = CursorStyle.map;
        }

        public static void Set_MapHold()
        {
            // cursorStyle stays map while the held image shows, so Set_Map is what restores the
            // normal image.
            if (Pupitre.GetCurrentlyUsedOS() == OSTarget.PC_J || Pupitre.GetCurrentlyUsedOS() == OSTarget.LP)
                Cursor.SetCursor(CursorData.instance.pc_mapHold, Vector2.zero, CursorMode.Auto);
            else
                Cursor.SetCursor(CursorData.instance.mapHold, Vector2.zero, CursorMode.Auto);
        }

        #endregion
    }
}

/*
 * Decides the mouse cursor's visibility, lock mode and texture from the current game state. Check
 * walks an ordered list of state tests and applies the first that matches, so earlier tests take
 * priority over later ones. When no in-game test matches, the camera type chooses between a free
 * hidden cursor and a locked one. The Set methods swap textures from CursorData and record the
 * chosen look in the shared cursorStyle field. UpdateCursor reads that field to switch between
 * normal and held textures while the left button is down.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using IFSCL.VirtualWorld;
using IFSCL.RealWorld;
using IFSCL.Cutscenes;
namespace IFSCL.UI
{
    public static class CursorManager
    {
        public enum CursorStyle
        {
            basic, menu, map, basicOrange
        }

        /// <summary>
        /// Tracks the last idle texture family applied; hold variants do not change it, so
        /// UpdateCursor can return to the matching idle texture on release.
        /// </summary>
        public static CursorStyle cursorStyle = CursorStyle.basic;
        public static void Check()
        {
            // Cursor state is left alone outside play mode.
            if (!Application.isPlaying)
            {
                return;
            }

            DebugLogList.LogCursor("<color=orange>check</color>");

            // A visible user report form overrides every later state with the free menu cursor.
            if (UserReportingScript.instance && UserReportingScript.instance.UserReportForm.enabled)
            {
                TurnToGameMenuCursor();
                return;
            }

            // While the anti-click blocker is active, the cursor is hidden but its lock mode is
            // left as it was.
            if (SystemWorldCanvas.instance && SystemWorldCanvas.instance.antiClick.activeSelf)
            {
                Cursor.visible = false;
                return;
            }

            // Any scene other than GameScene gets the menu cursor, unless a QuickScene instance
            // exists.
            if (SceneManager.GetActiveScene().name != "GameScene" && QuickScene.instance == null)
            {
                TurnToGameMenuCursor();
                return;
            }

            // These state tests run only once the game scene has finished initializing and no
            // restart is in progress; otherwise control falls through to the camera-type choice
            // below.
            if (GameScene.initEnd && !RAZ.restarting)
            {
                if (PopupManager.instance && PopupManager.IsTherePopupActivated())
                {
                    TurnToGameMenuCursor();
                    return;
                }

                if (HolovisSequence.IsPlaying() || SocialSequence.IsPlaying() || ShopSequence.IsPlaying() || EchoesSequence.IsPlaying())
                {
                    TurnToInterfaceCursor();
                    return;
                }

                if (CutsceneManager.IsPlayingCutscene())
                {
                    // A question banner during a cutscene takes priority, giving a visible free
                    // cursor instead of hiding it.
                    if (SubtitleAndQuestionManager.GetQuestionBanner().gameObject.activeInHierarchy)
                    {
                        TurnToGameMenuCursor();
                        return;
                    }

                    // Cutscenes and knock-outs free the cursor and hide both it and the in-game
                    // pointer.
                    DebugLogList.LogCursor("Turn to HideFpsPointer unlocked");
                    if (RealWorldCanvas.instance != null) { RealWorldCanvas.instance.fpsPointer.Hide(); }
                    SetCursorLockNone();
                    Cursor.visible = false;
                    return;
                }
                else if(KnockOutSequence.IsPlaying())
                {

                    DebugLogList.LogCursor("Turn to HideFpsPointer unlocked");
                    if (RealWorldCanvas.instance != null) { RealWorldCanvas.instance.fpsPointer.Hide(); }
                    SetCursorLockNone();
                    Cursor.visible = false;
                    return;
                }

                // Fades, diary writing and eye-catch screens hide the cursor and pointer without
                // changing the lock mode.
                if (FadeManager.IsFadingScreen_In() || DiaryWritingSequence.IsPlaying() || EyeCatchScreen.IsDisplayed())
                {
                    DebugLogList.LogCursor("Turn to HidePointer");
                    if (RealWorldCanvas.instance != null) { RealWorldCanvas.instance.fpsPointer.Hide(); }
                    Cursor.visible = false;
                    return;
                }

                if (RadialMenuV2.IsDisplayed())
                {
                    DebugLogList.LogCursor("Turn to ShowFpsPointer unlocked");
                    if (RealWorldCanvas.instance != null) { RealWorldCanvas.instance.fpsPointer.Show(); }
                    SetCursorLockNone();
                    // The radial menu frees the cursor and shows the in-game pointer; the system
                    // cursor is also shown only when the pause menu is displayed.
                    if (MenuBasePause.IsDisplayed())
                    {
                        Cursor.visible = true;
                        return;
                    }
                    Cursor.visible = false;
                    return;
                }

                // Attack and sneaking-time notifiers keep the cursor locked and hidden with no
                // pointer.
                if (RealWorldCanvas.IsAttackAlertNotifierVisible() || RealWorldCanvas.IsSneakingTimeNotifierVisible())
                {
                    DebugLogList.LogCursor("Turn to HideFpsPointer locked");
                    if (RealWorldCanvas.instance != null) { RealWorldCanvas.instance.fpsPointer.Hide(); }
                    SetCursorLocked();
                    Cursor.visible = false;
                    return;
                }

                if (RealWorldCanvas.IsAnyOverlayVisible() || RealWorldCanvas.IsAssembleTeamVisible())
                {
                    TurnToGameMenuCursor();
                    return;
                }

                // The pause menu check applies only when a GameScene or QuickScene instance
                // exists.
                if (GameScene.Instance || QuickScene.instance)
                {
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

                if (Pupitre.IsUsingInterfaceCam())
                {
                    // With the SC system's reboot filter on, the cursor is freed but hidden and no
                    // texture is set.
                    if (Pupitre.GetCurrentlyUsedOS() == OSTarget.SC && PupitreSc.instance.IsRebootFilterOn())
                    {
                        DebugLogList.LogCursor("Turn to InvisibleCursor");
                        SetCursorLockNone();
                        Cursor.visible = false;
                        return;
                    }

                    TurnToInterfaceCursor();
                    return;
                }
            }

            // With the third-person camera, the cursor is free but hidden while the in-game
            // pointer is shown.
            if (CameraBrain.instance && CameraBrain.instance.realCameraType == RealCameraType.tps)
            {
                DebugLogList.LogCursor("Turn to TPSCursor");
                SetCursorLockNone();
                Cursor.visible = false;
                if (RealWorldCanvas.instance != null) { RealWorldCanvas.instance.fpsPointer.Show(); }
            }
            else
            {
                // Loading screens, cutscenes and a pending click-to-continue lock the cursor
                // without the pointer. This also covers cutscenes before init ends, when the tests
                // above are skipped.
                if ((RealPlayer.instance && CameraBrain.instance && CameraBrain.instance.realCameraType == RealCameraType.tps) || 
                    SystemWorldCanvas.IsLoadingScreenVisible() || 
                    CutsceneManager.IsPlayingCutscene() ||
                    TimelineClickToContinue.latestInstance != null)
                {
                    DebugLogList.LogCursor("Turn to lock without pointer");
                    if (RealWorldCanvas.instance != null) { RealWorldCanvas.instance.fpsPointer.Hide(); }
                    SetCursorLocked();
                    Cursor.visible=false;
                    return;
                }

                // In the default first-person case, the cursor is locked and hidden, and the
                // in-game pointer is drawn instead.
                DebugLogList.LogCursor("Turn to Lock with Pointer");
                if (RealWorldCanvas.instance != null) { RealWorldCanvas.instance.fpsPointer.Show(); }
                SetCursorLocked();
                Cursor.visible=false;
                return;
            }
        }

        public static void SetCursorLocked()
        {
            // Both lock setters write and log only when the mode actually changes, so repeated
            // Check calls stay quiet in the log.
            if (UnityEngine.Cursor.lockState != CursorLockMode.Locked)
            {
                UnityEngine.Cursor.lockState = CursorLockMode.Locked;
                DebugLogList.LogCursor("SetCursorLocked: " + UnityEngine.Cursor.lockState.ToString());
            }
        }

        public static void SetCursorLockNone()
        {
            if (UnityEngine.Cursor.lockState != CursorLockMode.None)
            {
                UnityEngine.Cursor.lockState = CursorLockMode.None;
                DebugLogList.LogCursor("SetCursorLockNone: " + UnityEngine.Cursor.lockState.ToString());
            }
        }

        /// <summary>
        /// Gives a free, visible cursor for on-screen interfaces; the default texture is applied
        /// only in GameScene, and elsewhere the current texture stays.
        /// </summary>
        private static void TurnToInterfaceCursor()
        {
            DebugLogList.LogCursor("Turn to InterfaceCursor");

            if (RealWorldCanvas.instance != null) { RealWorldCanvas.instance.fpsPointer.Hide(); }
            SetVisibleTrue();
            SetCursorLockNone();
            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "GameScene")
            {
                SetDefault();
            }

        }

        private static void SetVisibleTrue()
        {
            DebugLogList.LogCursor("cursor visible set to true");
            Cursor.visible = true;
        }

        private static void TurnToGameMenuCursor()
        {
            DebugLogList.LogCursor("Turn to GameMenuCursor");
            if (RealWorldCanvas.instance != null) { RealWorldCanvas.instance.fpsPointer.Hide(); }
            SetVisibleTrue();
            SetCursorLockNone();
            SetDefaultMenu();
        }

        /// <summary>
        /// The log line is written only on a change of style, but the texture is set on every call.
        /// </summary>
        public static void SetDefaultMenu()
        {
            if (cursorStyle != CursorStyle.menu)
                DebugLogList.LogCursor("Set_DefaultMenu");

            Cursor.SetCursor(CursorData.instance.menu, Vector2.zero, CursorMode.Auto);
            cursorStyle = CursorStyle.menu;
        }

        public static void SetDefaultMenuHold()
        {
            Cursor.SetCursor(CursorData.instance.menu_hold, Vector2.zero, CursorMode.Auto);
        }

        /// <summary>
        /// Reads the mouse state of the current frame. While the left button is held it reapplies
        /// the hold texture, and on the frame it is released it reapplies the idle one. Menu and
        /// orange styles are never swapped here.
        /// </summary>
        public static void UpdateCursor()
        {
            if (cursorStyle == CursorStyle.basic || cursorStyle == CursorStyle.map)
            {
                if (Input.GetMouseButton(0))
                {
                    SetDefaultHold();
                }

                if (Input.GetMouseButtonUp(0))
                {
                    SetDefault();
                }
            }
        }

        public static void SetDefault()
        {

            // A null map-hover check counts as false; when it returns true, the map texture
            // replaces the default and cursorStyle becomes map.
            if (ProgramsBridge.overCheckCursorCarte?.Invoke() ?? false)
            {
                SetMap();
            }
            else
            {
                if (IsPcStyle())
                {
                    Cursor.SetCursor(CursorData.instance.pc_default, Vector2.zero, CursorMode.Auto);
                }
                else
                {
                    Cursor.SetCursor(CursorData.instance.default_Blue, Vector2.zero, CursorMode.Auto);
                }
                cursorStyle = CursorStyle.basic;
            }
        }

        public static void SetDefaultHold()
        {

            // Mirrors SetDefault with hold textures but, unlike it, leaves cursorStyle unchanged.
            if (ProgramsBridge.overCheckCursorCarte?.Invoke() ?? false)
            {
                SetMapHold();
            }
            else
            {
                if (IsPcStyle())
                {
                    Cursor.SetCursor(CursorData.instance.pc_defaultHold, Vector2.zero, CursorMode.Auto);
                }
                else
                {
                    Cursor.SetCursor(CursorData.instance.default_BlueHold, Vector2.zero, CursorMode.Auto);
                }
            }
        }

        public static void SetDefaultOrange()
        {
            if (cursorStyle != CursorStyle.basicOrange)
                DebugLogList.LogCursor("Set_DefaultOrange");

            if (IsPcStyle())
            {
                Cursor.SetCursor(CursorData.instance.pc_default_Orange, Vector2.zero, CursorMode.Auto);
            }
            else
            {
                Cursor.SetCursor(CursorData.instance.default_Orange, Vector2.zero, CursorMode.Auto);
            }
            cursorStyle = CursorStyle.basicOrange;
        }

        public static void SetMap()
        {
            if (cursorStyle != CursorStyle.map)
                DebugLogList.LogCursor("Set_Map");

            if (IsPcStyle())
            {
                Cursor.SetCursor(CursorData.instance.pc_map, Vector2.zero, CursorMode.Auto);
            }
            else
            {
                Cursor.SetCursor(CursorData.instance.map, Vector2.zero, CursorMode.Auto);
            }
            cursorStyle = CursorStyle.map;
        }

        public static void SetMapHold()
        {
            if (IsPcStyle())
            {
                Cursor.SetCursor(CursorData.instance.pc_mapHold, Vector2.zero, CursorMode.Auto);
            }
            else
            {
                Cursor.SetCursor(CursorData.instance.mapHold, Vector2.zero, CursorMode.Auto);
            }
        }

        /// <summary>
        /// The IC, FC, CA and PC_J systems use the PC texture set; every other system gets the blue
        /// set.
        /// </summary>
        private static bool IsPcStyle()
        {
            return Pupitre.GetCurrentlyUsedOS() == OSTarget.IC
            || Pupitre.GetCurrentlyUsedOS() == OSTarget.FC
            || Pupitre.GetCurrentlyUsedOS() == OSTarget.CA
            || Pupitre.GetCurrentlyUsedOS() == OSTarget.PC_J;
        }
    }
}

/*
 * Pauses all game audio while the game is both unfocused and minimized, and resumes it otherwise.
 * Outside the editor, one instance is created after the first scene loads and kept across scene
 * loads. Focus events and per-frame polling while unfocused both go through SetPaused, which
 * writes AudioListener.pause only when the state changes. The window handle is captured once in
 * Start, so the minimize check reports false before that.
 */
using System;
using System.Runtime.InteropServices;
using IFSCL.UI;
using UnityEngine;

namespace IFSCL
{
    /// <summary>
    /// Gestion du volume lors de l'arrière plan.
    /// </summary>
    public sealed class AudioFocusManager : MonoBehaviour
    {
        /// <summary>
        /// Set by OnApplicationFocus; Update polls the minimized state only while this is false.
        /// </summary>
        bool focused = true;
        bool audioPaused;
        private IntPtr windowHandle;

        [DllImport("user32.dll")]
        static extern IntPtr GetActiveWindow();

        [DllImport("user32.dll")]
        static extern bool IsIconic(IntPtr hWnd);

        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.AfterSceneLoad)]
        static void Initialize()
        {
            if (Application.isEditor) return;
        
            var go = new GameObject("AudioFocusManager");
            DontDestroyOnLoad(go);
            go.AddComponent<AudioFocusManager>();
        }

        void OnApplicationFocus(bool hasFocus)
        {
            focused = hasFocus;
            // Losing focus alone does not pause, since a window hidden behind another is not
            // minimized; regaining focus passes false, which unpauses.
            SetPaused(!hasFocus && IsMinimized());
        }

        void Update()
        {
            if (!focused)
            {
                // Polled every frame so that minimizing or restoring after focus was lost is
                // noticed without a new focus change.
                SetPaused(IsMinimized());
            }
        }

        bool IsMinimized()
        {
            return WinIsMinimized();
        }

        void SetPaused(bool paused)
        {
            if (paused == audioPaused)
                return;

            audioPaused = paused;
            AudioListener.pause = paused;
        }
        
        private void Start()
        {
            // GetActiveWindow yields zero when the thread has no active window, and a zero handle
            // makes WinIsMinimized return false.
            windowHandle = GetActiveWindow();
        }
        
        bool WinIsMinimized()
        {
            return windowHandle != IntPtr.Zero && IsIconic(windowHandle);
        }
    }
}

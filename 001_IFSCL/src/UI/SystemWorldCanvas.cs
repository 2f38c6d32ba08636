// The canvas of the system world: the loading screens, the transition room screen, the screenshot
// frame, the anti-click blocker and the eye-catch screen, with queries on what it shows.
using UnityEngine;

namespace IFSCL.UI
{
    public class SystemWorldCanvas : MonoBehaviour
    {
        public static SystemWorldCanvas instance;

        public Canvas canvas;
        public QuickLoadingScreen quickLoadingScreen;
        public LoadingScreen _loadingScreen;
        public GameObject _loadingScreenRoom;
        public GameObject _fScreenshot;
        public GameObject antiClick;
        public EyeCatchScreen eyeCatchScreen;

        private void Awake()
        {
            instance = this;
        }

        private void OnDestroy()
        {
            if (instance == this)
            {
                instance = null;
            }
        }

        /// <summary>True while the loading screen object is active.</summary>
        public static bool IsLoadingScreenActive()
        {
            return instance && instance._loadingScreen && instance._loadingScreen.gameObject.activeSelf;
        }

        /// <summary>True while the loading screen or the quick loading screen is shown.</summary>
        public static bool IsLoadingScreenVisible()
        {
            return IsLoadingScreenActive()
                || (instance && instance.quickLoadingScreen && instance.quickLoadingScreen.gameObject.activeSelf);
        }

        /// <summary>True while the screen of a transition between rooms is shown.</summary>
        public static bool IsTransitionRoomScreenVisible()
        {
            return instance && instance._loadingScreenRoom && instance._loadingScreenRoom.activeSelf;
        }

        /// <summary>A cutscene takes the screen: the screenshot frame and the click blocker are put away.</summary>
        public static void OnAnyCutsceneStarted()
        {
            if (!instance)
            {
                return;
            }
            if (instance._fScreenshot)
            {
                instance._fScreenshot.SetActive(false);
            }
            if (instance.antiClick)
            {
                instance.antiClick.SetActive(false);
            }
        }

        /// <summary>A cutscene has ended: no click blocker is left over the screen given back to the player.</summary>
        public static void RestoreAfterCutscene()
        {
            if (instance && instance.antiClick)
            {
                instance.antiClick.SetActive(false);
            }
        }
    }
}

using System.Collections;
using IFSCL.Save;
using UnityEngine;

namespace IFSCL.UI
{
    /// <summary>
    /// The launcher scene's pre-init: once the data preload of GamePreInit is done, it loads the
    /// settings and the profile, then tells the launcher that everything is loaded.
    /// </summary>
    public class PreInitScene : MonoBehaviour
    {
        public static PreInitScene instance;

        public bool everythingLoaded;

        void Awake()
        {
            instance = this;
        }

        public void PreInitStart()
        {
            everythingLoaded = false;
            StartCoroutine(WaitPreload());
        }

        IEnumerator WaitPreload()
        {
            while (!GamePreInit.fullyLoaded)
                yield return null;
            SaveGameManager.LoadSettingsAndProfile();
            everythingLoaded = true;
        }

        public void PreInitEnd()
        {
            gameObject.SetActive(false);
        }
    }
}

/*
 * Waits until the scene named LoadingScene is active, then additively loads a test scene through
 * SceneLoadManager, adding a second scene when the path names the general test scene, and unloads
 * the loading screen once the requested scene reports loaded.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;


namespace IFSCL.UI
{
    public partial class LoadingScreen : MonoBehaviour
    {
        #region Coroutine
        IEnumerator TEST_loadGameScene (string path)
        {

            DebugLogList.LogLoadingScreen("TEST SCENE WAITING FOR LOAD - wait for loadingScene to be active");
            // Real-time waits keep this polling even when Time.timeScale is zero.
            while (SceneManager.GetActiveScene().name != "LoadingScene")
            {
                yield return new WaitForSecondsRealtime(0.1f);
            }
            DebugLogList.LogLoadingScreen("LOAD TEST SCENE");
            DT_loadGameScene = System.DateTime.Now;
            // Substring match, so any path containing this text also loads the extra scene.
            if (path.Contains("TestScene_General")){
            SceneLoadManager.LoadAddressableScene("TestScene_AnyLOC",UnityEngine.SceneManagement.LoadSceneMode.Additive);
}

            SetText("load started: TestScene");
            SceneLoadManager.LoadAddressableScene(path,UnityEngine.SceneManagement.LoadSceneMode.Additive);
            // Checks once per frame, looking the scene up by the same string passed as path.
            while (!SceneManager.GetSceneByName(path).isLoaded)
            {
                yield return null;
            }
            UnloadLoadingScene();
        }
        #endregion
    }

}

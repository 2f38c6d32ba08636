/*
 * Once the active scene is LoadingScene, starts an additive addressable load of IntroVideoScene
 * and waits for it to finish. It then stops every video player and additively loads
 * UnloadingScene.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine.UI;
using UnityEngine;


using System;

using Beebyte.Obfuscator;


using UnityEngine.SceneManagement;

namespace IFSCL.UI
{
	public partial class LoadingScreen : MonoBehaviour
	{
		public GameObject title;

		public TextMeshProUGUI consoleDebug;
		public IEnumerator Start()
		{
			DebugLogList.LogLoadingScreen("INTRO VIDEO SCENE WAITING FOR LOAD - wait for loadingScene to be active");
			// Uses real-time waits, so polling continues even when Time.timeScale is zero.
			while (SceneManager.GetActiveScene().name!="LoadingScene")
			{
				yield return new WaitForSecondsRealtime(0.1f);
			}
			DebugLogList.LogLoadingScreen("LOAD INTRO VIDEO SCENE");
			DT_loadGameScene=DateTime.Now;
			SetText("load started: IntroVideoScene");
			SceneLoadManager.LoadAddressableScene("IntroVideoScene", LoadSceneMode.Additive, null);
			// Checked once per frame; if the intro scene never loads, the unload step below is
			// never reached.
			while (!SceneManager.GetSceneByName("IntroVideoScene").isLoaded)
			{
				
				yield return null;
				
			}
			
		UnloadLoadingScene();
		}


		public string LoadLevelBack;

		void Update()
		{
		}

	
		public void TerminerInit(string error)
		{
			DebugLogList.LogLoadingScreen("erreur LOADING SCREEN "+error);
		}

		public void UnloadLoadingScene()
		{
			// Video players are stopped before UnloadingScene begins loading.
			GameManager.Instance.VideoManagerRef.StopAllVideoPlayer();
			SceneLoadManager.LoadAddressableScene("UnloadingScene",LoadSceneMode.Additive);
			
		}
	}
}

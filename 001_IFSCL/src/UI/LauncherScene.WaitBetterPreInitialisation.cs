/*
 * Waits until GamePreInit.fullyLoaded is set, fades out the waiting canvas, and then builds the
 * launcher's settings menus. Toggle buttons are created for screen resolutions, quality levels and
 * vsync counts, and each one applies its setting when toggled. Saved launcher settings are loaded
 * only after all the buttons exist, and then the fullscreen state, frame-limit display and version
 * text are refreshed. A separate coroutine loads a texture from streaming assets and shows it as
 * the icon sprite.
 */
using System.Collections;
using System.IO;
using System.Linq;
using DG.Tweening;
using IFSCL.Save;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

namespace IFSCL.UI
{
    public partial class LauncherScene : MonoBehaviour
    {
        IEnumerator Waitbetter_GamePreInitialisationIsDone()
        {
            // Polls once per fixed update, so the menus are never built before pre-initialisation
            // reports it has finished.
            while (!GamePreInit.fullyLoaded)
                yield return new WaitForFixedUpdate();

            // SetUpdate(true) runs the fade on unscaled time, so it still completes when timeScale
            // is zero. The announcement is hidden only once the fade ends.
            waitPreInitCanvas.DOFade(0f, 1.5f).SetUpdate(true).OnComplete(() => { annoucement.SetActive(false); });

            hasBeenLoadedOnce = false;
            vsyncToggleST = vsyncToggle;
            fullscreenToggleST = fullscreenToggle;

            StartCoroutine(CheckBuildReportAvailability_FromStreamingAssets("diaryjeremy"));
            deletePlayerPrefsBtn.SetActive(true);
            cam = GetComponent<Camera>();
            cover.SetActive(true);

            resolutions = Screen.resolutions.ToList();

            // Iterates backwards so that RemoveAt never shifts entries that have not been checked
            // yet. Stopping at 1 keeps entry 0 no matter its size. For example, 320x240 is removed
            // and 1280x720 is kept.
            for (var i = resolutions.Count - 1; i >= 1; i--)
            {
                if (resolutions[i].width >= 640 && resolutions[i].height >= 360)
                    continue;
                if (resolutions[i].width >= 800 && resolutions[i].height >= 600)
                    continue;

                resolutions.RemoveAt(i);
            }

            if (resolutions.Count == 0)
                resolutions = Screen.resolutions.ToList();

            currentResolutionText.text = Screen.currentResolution.ToString();
            qualities = QualitySettings.names;
            vsyncs = new[] { "{0:0000}", "1080", "1280", "Xana", "Puba" };

            // Starts at 1, so entry 0 gets no button. Resolution buttons are created active,
            // like the quality and vsync buttons.
            for (var i = 1; i < resolutions.Count; i++)
            {
                // Copying the entry and the index into locals gives each delegate its own value,
                // rather than the single shared loop variable.
                var screenResolution = resolutions[i];
                var g = Instantiate(launcherButtonPrefab);
                g.SetActive(true);
                // Every occurrence of "on" is removed from the resolution's text before it is
                // shown.
                g.GetComponentInChildren<TextMeshProUGUI>().text = resolutions[i].ToString().Replace("on", "");
                var index = i;

                // Toggle.onValueChanged fires on both check and uncheck, so this handler runs
                // either way.
                g.GetComponent<Toggle>().onValueChanged.AddListener(delegate
                {
                    Screen.SetResolution(screenResolution.width, screenResolution.height, Screen.fullScreen);
                    ApplyResolution(index);

                    currentResolutionText.text = Screen.currentResolution.ToString();
                    Debug.Log("New Resolution " + Screen.currentResolution);
                });
                // Passing false for worldPositionStays lets the scroll content's layout place the
                // button.
                g.transform.SetParent(resolutionScrollContent.transform, false);
            }

            for (var i = 0; i < qualities.Length; i++)
            {
                var g = Instantiate(launcherButtonPrefab);
                g.SetActive(true);
                g.GetComponentInChildren<TextMeshProUGUI>().text = qualities[i];

                var index = i;
                g.GetComponent<Toggle>().onValueChanged.AddListener(delegate { QualitySettings.SetQualityLevel(index); });

                g.transform.SetParent(qualityScrollContent.transform, false);
            }

            // Starts at 1, so vsyncs[0] gets no button and vSyncCount can only be set to a value
            // from 1 to 4.
            for (var i = 1; i < vsyncs.Length; i++)
            {
                var g = Instantiate(launcherButtonPrefab);
                g.SetActive(true);
                g.GetComponentInChildren<TextMeshProUGUI>().text = vsyncs[i];

                var index = i;
                g.GetComponent<Toggle>().onValueChanged.AddListener(delegate
                {
                    Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, Screen.fullScreen);
                    SaveGameManager.firstLaunch = false;
                    vsyncIndexST = index;
                    // The chosen index is stored in vsyncIndexST before SaveLauncher, so that
                    // index is the one written.
                    SaveGameManager.SaveLauncher();

                    QualitySettings.vSyncCount = index;
                });
                g.transform.SetParent(vsyncScrollContent.transform, false);
            }

            // Loading the saved settings after the buttons exist lets it act on the fully built
            // menus.
            SaveGameManager.LoadLauncher();

            SetFullscreen(Screen.fullScreen);

            UpdateFrameLimitDisplay();

            configTXT.text = Application.version + " : " + VarG.followTxtVersionWithDots + Application.unityVersion + VarG.followTxtVersionWithDots + VarG.buildNumber;

            yield break;
        }

        IEnumerator CheckBuildReportAvailability_FromStreamingAssets(string _path)
        {
            var dataPath = "surveillance" + Path.Combine(Application.streamingAssetsPath, _path);
            var texRequest = new UnityWebRequest(dataPath);
            var textureHandler = new DownloadHandlerTexture();
            texRequest.downloadHandler = textureHandler;
            yield return texRequest.SendWebRequest();
            var tempPic = textureHandler.texture;
            // A zero Vector2 puts the sprite's pivot at its bottom-left corner. The Rect covers
            // the whole downloaded texture.
            icon.sprite = Sprite.Create(tempPic as Texture2D, new Rect(0, 0, tempPic.width, tempPic.height), new Vector2());
        }
    }
}

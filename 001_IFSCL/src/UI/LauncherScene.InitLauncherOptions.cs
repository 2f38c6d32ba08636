/*
 * Builds the launcher's options screen only after preloading finishes. The coroutine polls a
 * global loaded flag each fixed-update step, then fades out the waiting canvas and filters the
 * display resolutions. It creates one toggle button per resolution, quality level and vsync mode,
 * each wired to a setter by its list index. Saved settings and profile are loaded after the
 * buttons exist, the toggles and frame-limit display are refreshed, and the config text is filled
 * with version info.
 */
using System;
using System.Collections;
using System.Linq;
using DG.Tweening;
using IFSCL.Save;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

namespace IFSCL.UI
{
    public partial class LauncherScene : MonoBehaviour
    {
        /// <summary>
        /// Run by WaitPreINIT: nothing below runs until GamePreInit.fullyLoaded is set, so every
        /// setting and list is built only after preloading ends.
        /// </summary>
        private IEnumerator InitLauncherOptions()
        {
            while (!GamePreInit.fullyLoaded)
            {
                yield return new WaitForFixedUpdate();
            }

            // SetUpdate(true) runs the fade on unscaled time, so it still finishes when timeScale
            // is 0; the canvas is deactivated only once the fade completes.
            waitPreInitCanvas.DOFade(0, 1f).SetUpdate(true).OnComplete(() => waitPreInitCanvas.gameObject.SetActive(false));
            hasBeenLoadedOnce = true;
            vsyncToggleST = vsyncToggle;
            fullscreenToggleST = fullscreenToggle;
            StartCoroutine(CheckBuildReportAvailability_FromStreamingAssets("dataD.dat"));

            deletePlayerPrefsBtn.SetActive(false);

            cam = GetComponent<Camera>();
            cover.SetActive(false);

            resolutions = Screen.resolutions.ToList();
            for (var i = resolutions.Count - 1; i >= 0; i--)
            {
                // && binds tighter than ||, so a mode is dropped when it is both under 1024 wide
                // and under 768 high, or wider than 3840, or at least 2160 high; 1280x720 is kept,
                // 3840x2160 is dropped.
                if (resolutions[i].width < 1024 && resolutions[i].height < 768 || resolutions[i].width > 3840 || resolutions[i].height >= 2160)
                {
                    resolutions.RemoveAt(i);
                }
            }

            // If the filter removed every mode, the full list is restored so the menu is never
            // empty.
            if (resolutions.Count == 0)
            {
                resolutions = Screen.resolutions.ToList();
            }

            currentResolutionText.text = Screen.currentResolution.ToString();

            qualities = QualitySettings.names;
            vsyncs = new string[] { "No vsync", "Full refresh rate", "Half refresh rate", "Third refresh rate" };

            for (var i = 0; i < resolutions.Count; i++)
            {
                var button = Instantiate(launcherButtonPrefab);
                button.SetActive(true);
                button.GetComponentInChildren<TextMeshProUGUI>().text = resolutions[i].ToString().Replace("@", "|");
                // Copying i gives each listener its own index; capturing the for-loop variable
                // directly would make every listener read the final count.
                var n_index                                           = i;
                // Only the toggle turning on applies a setting, so switching away from a toggle
                // does not call the setter.
                button.GetComponent<Toggle>().onValueChanged.AddListener(isOn => { if (isOn) SetResolution(n_index); });
                button.transform.SetParent(resolutionScrollContent.transform, false);
            }

            for (var i = 0; i < qualities.Length; i++)
            {
                var button = Instantiate(launcherButtonPrefab);
                button.SetActive(true);
                button.GetComponentInChildren<TextMeshProUGUI>().text = qualities[i];
                var n_index                                           = i;
                button.GetComponent<Toggle>().onValueChanged.AddListener(isOn => { if (isOn) SetQuality(n_index); });
                button.transform.SetParent(qualityScrollContent.transform, false);
            }

            for (var i = 0; i < vsyncs.Length; i++)
            {
                var button = Instantiate(launcherButtonPrefab);
                button.SetActive(true);
                button.GetComponentInChildren<TextMeshProUGUI>().text = vsyncs[i];
                var n_index                                           = i;
                button.GetComponent<Toggle>().onValueChanged.AddListener(isOn => { if (isOn) SetVSyncCount(n_index); });
                button.transform.SetParent(vsyncScrollContent.transform, false);
            }

            // Settings are loaded only once every button exists, and before the two refresh calls
            // that follow.
            SaveGameManager.LoadSettingsAndProfile();

            UpdateTogglesOnLoad();
            UpdateFrameLimitDisplay();

            // The build line appends the build number to the dotted version, so version "1.2" and
            // build 5 give "Build 1.2.5".
            configTXT.text = "<size=120%>IFSCL CONFIG</size>"
                             + "\nCycle " + VarG.followTxtVersionX
                             + "\nVersion " + VarG.followTxtVersionWithDots
                             + "\nBuild " + VarG.followTxtVersionWithDots + "." + VarG.buildNumber;
        }
    }
}

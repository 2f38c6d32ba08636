using IFSCL.Save;
using LyokoAPI;
using PathCreation;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static IFSCL.Save.SavedSettingsOptions;

namespace IFSCL.UI
{
    /// <summary>
    /// Class that manage the launcher scene logic
    /// </summary>
    public partial class LauncherScene : MonoBehaviour
    {
        #region Parameters

        //Instance of the singleton
        public static LauncherScene instance;

        //Pause or not the game time layer
        public bool pauseTimeWhenMenuOpen;

        //Prefab for menu buttons (click, like home, flip book etc...)
        public GameObject launcherButtonPrefab;

        //Content of the scroll (quality, resolution)
        public GameObject qualityScrollContent;
        public GameObject resolutionScrollContent;
        public GameObject vsyncScrollContent;
        //All quality availables
        private string[] qualities;
        private string[] vsyncs;

        //Frame limitation text
        public TextMeshProUGUI frameLimiterTXT;

        //Current resolution wanted
        public TextMeshProUGUI currentResolutionText;

        //Current quality wanted
        public TextMeshProUGUI currentQualityText;

        //Current vsync wanted
        public TextMeshProUGUI currentVsyncText;

        //Cover of the profile list to close it
        public GameObject cover;

        //Drop downs
        public GameObject drpR, drpQ, drpS;

        //Object that show checkmark when isOn is true
        public GameObject checkmarkFullscreen;

        //Text showing if there is a config check
        public TextMeshProUGUI configTXT;

        //Fullscreen toggle
        public static Toggle fullscreenToggleST;
        public static Toggle vsyncToggleST;
        public Toggle vsyncToggle;
        public Toggle fullscreenToggle;

        //Game cam
        public Camera cam;

        //Main menu ui
        public GameObject stage;

        //Delete profile prefs btn
        public GameObject deletePlayerPrefsBtn;
        
        //Icon of the logo
        public Image icon;

        //Is it the first time the scene has been loaded
        public static bool hasBeenLoadedOnce = false;
        public CanvasGroup waitPreInitCanvas;
        public GameObject preloadError;

        //Store outputs and inputs splitened
        public static string[] outPut = new string[8];
        public static string[] splitLine = new string[2];
        public static string[] inPut = new string[8];

        //Size of the game window at startup
        public static Vector2Int launcherRes = new Vector2Int(350, 480);

        //safe to keep it activated, we want to know if there is someone that you need to help.
        public static bool isBugReportOutdated = true;
        #endregion

        #region Methods&Functions
        /// <summary>
        /// Method called when an option of the list has been selected, to simply close it
        /// </summary>
        /// <param name="drp"></param>
        public void forceCloseDropdown(GameObject drp)
        {
            drp.SetActive(false);
        }

        /// <summary>
        /// Method called to open or close the list, and bring it above the cover
        /// </summary>
        /// <param name="drp"></param>
        public void openDropdown(GameObject drp)
        {
            drp.SetActive(!drp.activeSelf);
            // Cover is moved to the top first, then the button owning the list is moved above it,
            // so only that list stays clickable over the cover.
            cover.transform.SetAsLastSibling();
            drp.transform.GetComponentInParent<Button>().transform.SetAsLastSibling();
        }

        /// <summary>
        /// Method called when application quit, just to restet game windows sizes
        /// </summary>
        public void OnApplicationQuit()
        {
            if (!Application.isEditor)
            {
                // Restores the small launcher window size so the next launch does not open at the
                // game's resolution.
                ChangeRes(launcherRes[0], launcherRes[1], false);
            }
        }
        List<Resolution> resolutions = new List<Resolution>();

        /// <summary>
        /// Method called to set the selected quality wanted, and save it to the playerprefs, thrughout a button
        /// </summary>
        /// <param name="index"></param>
        public void SetQuality(int index)
        {
            wantedQualityIndex.SetValue(index);
            currentQualityText.text = QualitySettings.names[index];
            drpQ.SetActive(false);
            QualitySettings.SetQualityLevel(index);
            // Switching quality level can apply that level's own vsync setting, so the saved vsync
            // count is reapplied after it, and before the frame cap is recomputed from it.
            QualitySettings.vSyncCount = wantedVSyncCountIndex.currentValue;
            UpdateFrameLimitDisplay();
            SaveGameManager.SaveSettingsAndProfile();
        }

        public void SetVSyncCount(int index)
        {
            wantedVSyncCountIndex.SetValue(index);
            currentVsyncText.text = vsyncs[index];
            drpS.SetActive(false);
            // The index is used directly as the vsync count, so the entries of vsyncs must be
            // ordered 0, 1, 2, 3 to match the caps in UpdateFrameLimitDisplay.
            QualitySettings.vSyncCount = index;
            UpdateFrameLimitDisplay();
            SaveGameManager.SaveSettingsAndProfile();
        }

        /// <summary>
        /// Method called to switch the vsync on or off from the toggle
        /// </summary>
        public void SwitchVSync()
        {
            if (vsyncToggleST.isOn)
            {
                // The toggle only chooses between every vblank and no vsync; counts 2 and 3 are
                // reachable only through the dropdown.
                SetVSyncCount(1);
                return;
            }
            SetVSyncCount(0);
        }

        /// <summary>
        /// Method called to check update, just to open or close certain things like
        /// the cover or the drop down
        /// </summary>
        void Update()
        {
            // While the launcher menu is visible the window is forced back to windowed mode every
            // frame; the fullscreen choice is only applied by BtnClicStart after the menu is
            // hidden.
            if (Screen.fullScreen)
            {
                if (SceneManager.GetActiveScene().name == "LauncherScene" && stage.activeSelf)
                {
                    Debug.Log("fullscreen set to false");
                    Screen.fullScreen = false;
                }
            }
            // The cover is shown whenever any of the three lists is open, so a click outside a
            // list hits the cover instead of the controls beneath it.
            if (drpR.activeSelf || drpQ.activeSelf || drpS.activeSelf)
            {
                cover.SetActive(true);
            }
            else
            {
                cover.SetActive(false);
            }

            checkmarkFullscreen.SetActive(fullscreenToggle.isOn);
        }
        public IEnumerator SetIcon_FromStreamingAsset(string _path)
        {
            Texture2D test = new Texture2D(8, 8, TextureFormat.ARGB32, false);
            // The path comes from the saved icon name; the _path parameter is not used.
            using (UnityWebRequest request = UnityWebRequestTexture.GetTexture("file://" + VarG.inLauncherPath + SavedSettingsOptions.currentLauncherIcon))
            {
                yield return request.SendWebRequest();
                if (request.result == UnityWebRequest.Result.Success)
                {
                    Texture2D _new = ((DownloadHandlerTexture)request.downloadHandler).texture;
                    // Pixels are copied into a texture owned here rather than using the downloaded
                    // one directly; SetPixels resizes nothing, so the texture is recreated at the
                    // source size first.
                    Destroy(test);
                    test = new Texture2D(_new.width, _new.height, TextureFormat.ARGB32, false);
                    test.SetPixels(_new.GetPixels());
                    test.Apply();
                    icon.sprite = Sprite.Create(test, new Rect(0, 0, test.width, test.height), new Vector2(64, 64));
                }
                else
                {
                    DirectoryInfo d = new DirectoryInfo(VarG.inLauncherPath);
                    FileInfo[] Files = d.GetFiles("*.png");
                    List<FileInfo> allfiles = Files.ToList();
                    // When the saved icon cannot be loaded, the first png in the launcher folder
                    // becomes the icon and is saved as the new choice. With no png present,
                    // allfiles[0] throws.
                    int selecteur = 0;

                    // The copy runs as a separate coroutine, so the sprite below may be created
                    // before the texture is filled.
                    StartCoroutine(SaveTextureFromFile(test, VarG.inLauncherPath + allfiles[selecteur].Name));
                    SavedSettingsOptions.currentLauncherIcon = allfiles[selecteur].Name;
                    SaveGameManager.SaveSettingsAndProfile();

                    icon.sprite = Sprite.Create(test, new Rect(0, 0, test.width, test.height), new Vector2(64, 64));
                }
            }
        }
        IEnumerator SaveTextureFromFile(Texture2D _texture, string _filePath)
        {
            _texture.LoadImage(File.ReadAllBytes(_filePath));
            yield break;
        }
        /// <summary>
        /// Method called when the dbg ram option changes, to save the settings
        /// </summary>
        public void SwitchDbgRam()
        {
            SaveGameManager.SaveSettingsAndProfile();
        }

        /// <summary>
        /// Method called to reset the graphic settings saved if there are corrupted, using availables profile per default
        /// </summary>
        public static void DoResetIfNeeded()
        {
            // A width of zero is taken to mean no resolution was ever saved, so the current
            // monitor mode is used for width, height and refresh rate together.
            if (wantedResX.currentValue == 0)
            {
                wantedResX.SetValue(Screen.currentResolution.width);
                wantedResY.SetValue(Screen.currentResolution.height);
                wantedRefreshRate.SetValue(Screen.currentResolution.refreshRate);
            }

            // Out-of-range saved indexes fall back to 1: one vblank for vsync and the second
            // quality level.
            if (wantedVSyncCountIndex.NeedReclamp())
            {
                wantedVSyncCountIndex.SetValue(1);
            }

            if (wantedQualityIndex.NeedReclamp())
            {
                wantedQualityIndex.SetValue(1);
            }
        }
        /// <summary>
        /// Method called to show prelaod error
        /// </summary>
        public void ShowPreloadError()
        {
            preloadError.gameObject.SetActive(true);
        }

        /// <summary>
        /// Method called to switch the software fullscreen or not
        /// </summary>
        public void SwitchFullscreen()
        {
            if (fullscreenToggleST.isOn)
            {
                fullscreenMode.SetValue(1);
            }
            else
            {
                fullscreenMode.SetValue(0);
            }
            SaveGameManager.SaveSettingsAndProfile();
        }
        /// <summary>
        /// Method called to update the text showing current refresh rate
        /// </summary>
        public void UpdateFrameLimitDisplay()
        {
            if (QualitySettings.vSyncCount == 0)
            {
                // With vsync off the cap is fixed at 120 fps, independent of the saved refresh
                // rate.
                Application.targetFrameRate = 120;
            }
            else if (QualitySettings.vSyncCount == 1)
            {
                Application.targetFrameRate = wantedRefreshRate.currentValue;
            }
            else if (QualitySettings.vSyncCount == 2)
            {
                // vSyncCount 2 presents every second vblank, so the cap is half the refresh rate;
                // for example 144 Hz gives 72 fps and 60 Hz gives 30 fps.
                Application.targetFrameRate = wantedRefreshRate.currentValue / 2;
            }
            else if (QualitySettings.vSyncCount == 3)
            {
                // Every third vblank; 144 Hz gives 48 fps, 60 Hz gives 20 fps.
                Application.targetFrameRate = wantedRefreshRate.currentValue / 3;
            }

            // Limit the cap to 120
            if (Application.targetFrameRate > 120)
            {
                Application.targetFrameRate = 120;
            }


            if (QualitySettings.vSyncCount == 0)
            {
                frameLimiterTXT.text = "Maximum achievable (120 fps)";
            }
            else
            {
                frameLimiterTXT.text = "Target vsync : " + Application.targetFrameRate.ToString() + "fps";
            }
            // The computed cap is stored directly as the current value rather than through
            // SetValue, and is not saved here; the callers save afterwards.
            wantedFramerate.currentValue = Application.targetFrameRate;
        }

        /// <summary>
        /// Method called to change the game window resolution
        /// </summary>
        public static void ChangeRes(int wid, int hei, bool full)
        {
            Screen.SetResolution(wid, hei, full);
        }

        /// <summary>
        /// Method called to force certain stuffs at scene cam
        /// </summary>
        void Awake()
        {
            instance = this;
            preloadError.gameObject.SetActive(false);
            waitPreInitCanvas.gameObject.SetActive(true);
            waitPreInitCanvas.alpha = 1;

            // The launcher always opens windowed at 350 by 480, whatever resolution the previous
            // session used.
            ChangeRes(launcherRes[0], launcherRes[1], false);
        }

        /// <summary>
        /// Method called at scene start to wait for the preinit
        /// </summary>
        void Start()
        {
            StartCoroutine(WaitPreINIT());
        }
        public IEnumerator CheckBuildReportAvailability_FromStreamingAssets(string _path)
        {
            // Only the remote file is compared here; _path is not used.
            string _downloadpath = VarG.remote_fileInfoUrlForBug;

            //# update checking
            if (SavedSettingsOptions.activateAutoUpdater.ToBool())
            {
                using (UnityWebRequest request = UnityWebRequest.Get(_downloadpath))
                {
                    // A one-second timeout keeps a missing or slow connection from delaying the
                    // launcher; on failure the local BugReportVersion.txt is compared instead.
                    request.timeout = 1;
                    yield return request.SendWebRequest();
                    if (request.result == UnityWebRequest.Result.Success)
                    {
                        if (request.downloadHandler.text != SavedSettingsOptions.currentLauncherVersion)
                        {
                            // Any text differing from the current launcher version, including
                            // trailing whitespace, counts as outdated.
                            isBugReportOutdated = true;
                        }
                        else
                        {
                            isBugReportOutdated = false;
                        }
                    }
                    else
                    {
                        using (UnityWebRequest requestoffline = UnityWebRequest.Get("file://" + VarG.inLauncherPath + "BugReportVersion.txt"))
                        {
                            yield return requestoffline.SendWebRequest();

                            if (requestoffline.result == UnityWebRequest.Result.Success)
                            {
                                //Vérification bugReport
                                if (requestoffline.downloadHandler.text != SavedSettingsOptions.currentLauncherVersion)
                                {
                                    isBugReportOutdated = true;
                                }
                                else
                                {
                                    isBugReportOutdated = false;
                                }
                            }
                            else
                            {
                                // If both checks fail the flag keeps its previous value, which
                                // starts as true.
                                Debug.Log("Couldn't access local bug report file version info.");
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Method called on wait the preinit for anormaly found
        /// </summary>
        /// <returns></returns>
        IEnumerator WaitPreINIT()
        {
            PreInitScene.instance.PreInitStart();
            // Settings are read by the pre-init, so nothing below may touch saved values before
            // everythingLoaded is true.
            yield return new WaitUntil(() => PreInitScene.instance.everythingLoaded);
            if (settingLoaded)
            {
                // Saving right after loading writes the file back in its current format.
                SaveGameManager.SaveSettingsAndProfile();
            }
            PreInitScene.instance.PreInitEnd();
            yield return StartCoroutine(InitLauncherOptions());

            // Must run after PreInitEnd so the toggles and texts show the loaded values, and
            // before the waiting canvas is hidden.
            UpdateTogglesOnLoad();

            waitPreInitCanvas.gameObject.SetActive(false);
        }
        /// <summary>
        /// Method called to start the game after all settings has been applied
        /// </summary>
		public void BtnClicStart()
        {
            stage.SetActive(false);
            // Fullscreen is applied only here, once the stage is hidden, since Update forces
            // windowed mode while the stage is active.
            ChangeRes(wantedResX.currentValue, wantedResY.currentValue, fullscreenMode.ToBool());
            SaveGameManager.SaveSettingsAndProfile();
            SceneLoadManager.LoadAddressableScene("PremenuScene");
        }
        
        /// <summary>
        /// Method called to set the selected resolution wanted, and save it to the playerprefs, thrughout a button
        /// </summary>
        /// <param name="index"></param>
        public void SetResolution(int index)
        {
            wantedResX.SetValue(resolutions[index].width);
            wantedResY.SetValue(resolutions[index].height);
            // The refresh rate changes with the resolution, so the frame cap is recomputed before
            // saving.
            wantedRefreshRate.SetValue(resolutions[index].refreshRate);
            // Shown in the list as width x height | rate; UpdateTogglesOnLoad writes the "@ Hz"
            // form instead.
            currentResolutionText.text = resolutions[index].ToString().Replace("@", "|");
            drpR.SetActive(false);
            UpdateFrameLimitDisplay();
            SaveGameManager.SaveSettingsAndProfile();
        }

        /// <summary>
        /// Mehtod called to show the save folder when clicked / open
        /// </summary>
        public void OnOpenSaveFolderClick()
        {
            if (!Directory.Exists(VarG.savePath + ""))
            {
                // The folder is created first so opening it never points at a missing path.
                Directory.CreateDirectory(VarG.savePath + "");
            }
            Application.OpenURL(VarG.savePath);
        }

        /// <summary>
        /// Method called to update the toggles states when menu is binded / opened / intialized
        /// </summary>
        void UpdateTogglesOnLoad()
        {
			// Corrupt or missing values must be repaired first, since the indexes below are used
			// directly into QualitySettings.names and vsyncs.
			DoResetIfNeeded();

            Debug.Log("wantedQualityIndex: " + wantedQualityIndex.currentValue);
            fullscreenToggle.isOn = fullscreenMode.ToBool();
            currentResolutionText.text = string.Format("{0} x {1} @ {2}Hz", wantedResX.currentValue, wantedResY.currentValue, wantedRefreshRate.currentValue);
            currentQualityText.text = QualitySettings.names[wantedQualityIndex.currentValue];
            // The second argument applies the expensive changes, such as anti-aliasing,
            // immediately.
            QualitySettings.SetQualityLevel(wantedQualityIndex.currentValue, true);
            QualitySettings.vSyncCount = wantedVSyncCountIndex.currentValue;
            currentVsyncText.text = vsyncs[wantedVSyncCountIndex.currentValue];
            UpdateFrameLimitDisplay();
        }
        #endregion
    }
}

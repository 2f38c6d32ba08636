/*
 * Loads and unloads Unity scenes through Addressables, keyed either by a location's scene link, by
 * an additive-world enum value or by a bare scene name. Every load goes through the string
 * overload of LoadAddressableScene, which adds the key to scenesBeingLoaded and, on success, calls
 * OnSceneLoaded and then the caller's callback. OnSceneLoaded recognises chapter scenes, loads
 * their preload worlds through LoadAdditiveWorlds and sets the step containers for that chapter.
 * CallCat and CallCatComplete chain through a one-second loading-screen fade to reset the game and
 * teleport the player to the lab.
 */
using DG.Tweening;
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.ResourceManagement.ResourceProviders;

namespace IFSCL
{
    public class SceneLoadManager
    {
        /// <summary>
        /// Holds the keys of loads that have started; an entry is added before the Addressables
        /// request and removed by scene name in OnSceneLoaded.
        /// </summary>
        public static List<string> scenesBeingLoaded = new List<string>();
        /// <summary>
        /// Set by ScToNeuralCorridor just before the corridor scene is requested.
        /// </summary>
        private static bool neuralCorridor_withCable;

        #region ADDITIVE EXPLICIT SCENES

        /// <summary>
        /// Always loads additively, with no check against the loaded-location list, unlike the
        /// LocationProperty overload of LoadAddressableScene.
        /// </summary>
        public static void FindAndLoadScene(LocationProperty _location)
        {
            LoadAddressableScene(LocConfig.Get(_location).sceneLink.ToString(), LoadSceneMode.Additive);
        }

        /// <summary>
        /// Compares the key against the names of loaded scenes, so a bare scene name is needed for
        /// the check to find a match.
        /// </summary>
        public static void LoadAdditional(string _addressableKey)
        {
            for (int _sceneNo = 0; _sceneNo < SceneManager.sceneCount; _sceneNo++)
                if (SceneManager.GetSceneAt(_sceneNo).name == _addressableKey)
                    return;
            // not found so we load it
            LoadAddressableScene(_addressableKey, LoadSceneMode.Additive);
        }

        internal static void LoadSceneIfNotLoaded(string _scNom, string _scPath)
        {
            // Any scene already open with this name, loaded or not by this class, skips the
            // request.
            for (int _sceneNo = 0; _sceneNo < SceneManager.sceneCount; _sceneNo++)
                if (SceneManager.GetSceneAt(_sceneNo).name == _scNom)
                    return;
            // Outside play mode nothing is requested.
            if (Application.isPlaying)
                LoadAddressableScene(_scNom, LoadSceneMode.Additive);
        }

        internal static void UnloadSceneIfLoaded(string sceneName)
        {
            // Outside play mode, and when no loaded scene has this name, the call does nothing.
            if (Application.isPlaying)
                for (int _sceneNo = 0; _sceneNo < SceneManager.sceneCount; _sceneNo++)
                {
                    if (SceneManager.GetSceneAt(_sceneNo).name == sceneName)
                    {
                        // An exception thrown by UnloadSceneAsync is reported through MSG instead
                        // of being passed to the caller.
                        try
                        {
                            Debug.Log("UNLOAD SCENE " + sceneName);
                            SceneManager.UnloadSceneAsync(sceneName);
                        }
                        catch
                        {
                            MSG.AffCriticalInfo("couldn't unload scene named " + sceneName);
                        }
                        // Stops after the first scene that matches, so at most one unload is
                        // requested per call.
                        return;
                    }
                }
        }
        #endregion

        #region SCENE MANAGEMENT EVENTS

        /// <summary>
        /// Called from the Addressables completion handler and from LoadScWait when the scene is
        /// already open.
        /// </summary>
        public static void OnSceneLoaded(Scene _scene, LoadSceneMode _loadSceneMode)
        {
            string _scNom = _scene.name;
            // A four-character name containing "Ch" counts as a chapter scene; for "Ch05",
            // Substring(2, 2) gives "05", which parses to chapter 5.
            if (_scNom.Contains("Ch") && _scNom.Length == 4)
            {
                ChapterConfig chapterConfig = ChapterConfig.Get(int.Parse(_scNom.Substring(2, 2)));

                // DEBUG COMPATIBILITY
                if (!Application.isPlaying)
                {
                    // Outside play mode the editor-only world list is merged in after the normal
                    // preload list.
                    List<AdditiveWorld> _toLoad = new List<AdditiveWorld>();
                    _toLoad.AddMany(chapterConfig.preloadAdditiveWorlds);
                    _toLoad.AddMany(chapterConfig.preloadAdditiveWorlds_additionalEDITOR);
                    LoadAdditiveWorlds(_toLoad.ToArray(), false);
                }
                else
                    LoadAdditiveWorlds(chapterConfig.preloadAdditiveWorlds, false);
                ChapterManager.SetStepContainers(chapterConfig.id);
            }

            // Runs for chapter and non-chapter scenes alike; List.Remove drops only the first
            // matching entry and does nothing when the name is absent.
            scenesBeingLoaded.Remove(_scNom);
        }

        #endregion

        public static void CallIntroVideo()
        {
            CallIntroVideoSuite();
        }

        public static void CallIntroVideoSuite()
        {
            // Single mode, so loading the intro video scene replaces every open scene.
            LoadScWait("IntroVideoScene", "IntroVideoScene", LoadSceneMode.Single);
        }

        public static void CallOverScene(string ss, bool screenToDark = false)
        {
            LoadScWait(ss, ss, LoadSceneMode.Additive);
        }

        private static void LoadScWait(string scPath, string scName, LoadSceneMode _loadSceneMode = LoadSceneMode.Additive)
        {

            // When the scene is already open, OnSceneLoaded is rerun on it, so chapter setup
            // happens again without a reload.
            if (SceneManager.GetSceneByName(scName).isLoaded)
            {
                Debug.Log("scene '" + scName + "' already loaded");
                OnSceneLoaded(SceneManager.GetSceneByName(scName), _loadSceneMode);
            }
            else
            {
                Debug.Log("scene '" + scName + "' NOT already loaded, loading...");
                LoadAddressableScene(scName, _loadSceneMode);
            }
        }

        #region LOC

        /// <summary>
        /// /!\ Load scene link associated with given location address ; as an additive or single scene
        /// every re-entring by localtelep will destroy and discard the changed made after first entry 
        /// IN LOC MANAGER NO NEED TO USE PERSISTENT SCENE CONTAINER. If actionned through  RealPlayerParameter, this sc will be remember so it'll be spawning again exactly as left. 
        /// /!\ OVER WRITE THIS CONSTRUCTION IF YOU WANT THE AUTOSAVE/RESTORE MECANISM TO BE USED 
        /// </summary>
        public static void LoadAddressableScene(LocationProperty _loc, LoadSceneMode _loadsceneMode = LoadSceneMode.Single, UnityAction onLoadComplete = null)
        {
            // A location already in LocManager's loaded list is not loaded again; the callback
            // runs at once instead.
            if (LocManager.GetInLoadedList(_loc) == null)
            {
                LoadAddressableScene(LocConfig.Get(_loc).sceneLink.ToString(), _loadsceneMode, onLoadComplete);
            }
            else
                onLoadComplete?.Invoke();
        }

        // UnityAction = System Event, not Action result
        public static void LoadAddressableScene(string _fullPath, LoadSceneMode _loadsceneMode = LoadSceneMode.Single, UnityAction onLoadComplete = null)
        {
            // The log entry is written only in play mode; the load request itself is made in both
            // cases.
            if (Application.isPlaying)
                DebugLogList.LogSave("LoadAddressableScene " + _fullPath);

            scenesBeingLoaded.Add(_fullPath);

            // Keys without "Scenes/" get it as a prefix, so "Dam" is requested as "Scenes/Dam" and
            // "Scenes/Dam" is left as it is; the scene activates on load with priority 100.
            var _load = Addressables.LoadSceneAsync(_fullPath.Contains("Scenes/") ? _fullPath : "Scenes/" + _fullPath, _loadsceneMode, true, 100);
            _load.Completed += operation =>
            {
                // On success the scene handling in OnSceneLoaded runs before the caller's
                // callback; on failure the callback is never invoked.
                if (operation.Status == AsyncOperationStatus.Succeeded)
                {
                    OnSceneLoaded(operation.Result.Scene, _loadsceneMode);
                    onLoadComplete?.Invoke();
                }
                else
                {
                    // The message names the key that was actually requested, with the prefix added
                    // when the caller left it out.
                    if (!_fullPath.Contains("Scenes/"))
                        MSG.AffCriticalInfo("loading Scenes/" + _fullPath + " failed");
                    else
                        MSG.AffCriticalInfo("loading " + _fullPath + " failed");
                }
            };
        }

        #endregion

        /// <summary>
        /// A null array is ignored.
        /// </summary>
        public static void UnloadSceneLink(AdditiveWorld[] worlds)
        {
            if (worlds == null)
                return;

            foreach (var element in worlds)
            {
                switch (element)
                {
                    case AdditiveWorld.dam:
                    case AdditiveWorld.Cathedral:
                    case AdditiveWorld.Ice:
                    case AdditiveWorld.Sand:
                    case AdditiveWorld.Desert:
                    case AdditiveWorld.Forest:
                    case AdditiveWorld.Factory:
                    case AdditiveWorld.Carthage:
                        // These worlds unload the scene whose name matches the enum value.
                        UnloadSceneIfLoaded(element.ToString());
                        continue;
                    case AdditiveWorld.LOC_ScienceRoofStairs:
                        UnloadSceneIfLoaded("LOC_ScienceRoofStairs");
                        continue;
                    case AdditiveWorld.LOC_CathedralDamaged:
                    case AdditiveWorld.LOC_Bayroom:
                    case AdditiveWorld.LOC_BayroomDamaged:
                    case AdditiveWorld.LOC_Scanners:
                    case AdditiveWorld.LOC_ScannersDamaged:
                    case AdditiveWorld.AboveCable:
                    case AdditiveWorld.Volcano:
                    case AdditiveWorld.Subway:
                    case AdditiveWorld.Ocean:
                    case AdditiveWorld.Mountain:
                    case AdditiveWorld.Frigo:
                    case AdditiveWorld.Canyon:
                    case AdditiveWorld.Skidbladnir:
                        UnloadSceneIfLoaded(element.ToString());
                        continue;
                    // Values not listed here, such as none, Base or LOC_Cable, only log and unload
                    // nothing.
                    default:
                        Debug.Log("unload scene links not yet supported");
                        break;
                }
            }
        }

        /// <summary>
        /// Each world is loaded only if no scene with its name is already open, so repeated calls
        /// for the same world add no duplicate scenes.
        /// </summary>
        public static void LoadAdditiveWorlds(AdditiveWorld[] worlds, bool async = false)
        {
            if (worlds == null)
                return;

            foreach (var element in worlds)
            {
                switch (element)
                {
                    case AdditiveWorld.none:
                        continue;
                    case AdditiveWorld.Base:
                        {
                            // Base maps to two scenes, the dam and its mess location, loaded one
                            // after the other.
                            LoadSceneIfNotLoaded("Dam", "Assets/Scenes/Dam.unity");
                            LoadSceneIfNotLoaded("LOC_Dam_Mess", "Assets/Scenes/LOC_Dam_Mess.unity");
                            continue;
                        }
                    case AdditiveWorld.LOC_Bayroom:
                        {
                            // The intact and damaged bay rooms exclude each other, so the other
                            // variant is unloaded before this one is requested.
                            UnloadSceneLink(new AdditiveWorld[] { AdditiveWorld.LOC_BayroomDamaged }); // need to be destroyed/updated first
                            LoadSceneIfNotLoaded("LOC_Bayroom", "Assets/Scenes/LOC_Bayroom.unity");
                            continue;
                        }
                    case AdditiveWorld.LOC_BayroomDamaged:
                        {
                            UnloadSceneLink(new AdditiveWorld[] { AdditiveWorld.LOC_Bayroom });
                            LoadSceneIfNotLoaded("LOC_BayroomDamaged", "Assets/Scenes/LOC_BayroomDamaged.unity");
                            continue;
                        }
                    case AdditiveWorld.LOC_Scanners:
                        {
                            LoadSceneIfNotLoaded("LOC_Scanners", "Assets/Scenes/LOC_Scanners.unity");
                            continue;
                        }
                    case AdditiveWorld.LOC_ScannersDamaged:
                        {
                            LoadSceneIfNotLoaded("LOC_ScannersDamaged", "Assets/Scenes/LOC_ScannersDamaged.unity");
                            continue;
                        }
                    case AdditiveWorld.LOC_CathedralDamaged:
                        {
                            LoadSceneIfNotLoaded("LOC_CathedralDamaged", "Assets/Scenes/LOC_CathedralDamaged.unity");
                            continue;
                        }
                    // The cable location is the one case whose asset path is not under
                    // Assets/Scenes.
                    case AdditiveWorld.LOC_Cable:
                        {
                            LoadSceneIfNotLoaded("LOC_Cable", "Assets/_ENVIRONMENTS/InteriorCable/LOC_Cable.unity");
                            continue;
                        }
                    default:
                        // Any other value loads the scene named after the enum value.
                        LoadSceneIfNotLoaded(element.ToString(), "Assets/Scenes/" + element.ToString() + ".unity");
                        break;
                }
            }
        }

        public static void CallCat()
        {
            // The in-game clock is set to a fixed afternoon before the transition starts.
            TimeManager.Set(2003, 10, 9, TimeUnitType.afternoon);
            // The loading screen is faded to transparent before it is activated, so the one-second
            // fade that follows starts from zero.
            IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.GetComponent<CanvasGroup>().DOFade(0, 0);
            IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.SetActive(true);
            // CallCatComplete runs only when the fade to full opacity finishes; the steps below
            // run right away while the screen fades in.
            IFSCL.UI.SystemWorldCanvas.instance._loadingScreenRoom.GetComponent<CanvasGroup>().DOFade(1, 1).OnComplete(() => CallCatComplete());
            LyokoGuerrierUtils.CancelAllMoves();
            RealGuide.CancelAllMoves();
            PhoneGuide.CancelAllMoves();
            // Every real-world guide is disabled, in addition to the cancelled moves above.
            foreach (var _guideRealWorld in RealGuide.liste)
            {
                _guideRealWorld.DisableGuide(true);
            }
            BanqueSonore.PlaySafeMusic(MusicTrack.factorycool, true, BanqueSonore.MusicStartOption.zero);
        }

        public static void CallCatComplete()
        {
            // Runs behind the opaque loading screen: the scene reset and XANA shutdown come before
            // the teleport to the lab.
            RAZ.QuickSceneRAZ();
            Camps.xana.DisableXana(false, true);

            // The elevator door is closed and the holo lighter turned off before the player is
            // moved.
            Elevator3D.Instance.TryCloseDoor(true);
            LabLocManager.instance.holoManager.DesactiverLighter(true);
            RealPlayerParametersV2.instance.TeleportTo(LocationProperty.lab, FadeType.None, "");
            // The elevator is placed directly at the lab floor, matching the player's new
            // location without an animated ride.
            Elevator3D.Instance.SetDirectAt(RealGuide.GetLevelFromLocation(LocationProperty.lab), false);
        }

        public static void ScToNeuralCorridor(bool withCable)
        {
            // The flag is stored before the load request so it is set before the corridor scene
            // finishes loading.
            neuralCorridor_withCable = withCable;
            LoadAddressableScene("LOC_CorridorNeural", LoadSceneMode.Additive);
        }
    }
}

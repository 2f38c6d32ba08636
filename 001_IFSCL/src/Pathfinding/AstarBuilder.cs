/*
 * Loads and unloads the scenes listed in loadingWorlds through SceneLoadManager, and uses
 * waitForAfterScan to track whether an AfterScan call is still due. Setup methods switch a found
 * object's Collider on or off, set or clear the flag, and hand loadingWorlds to a SceneLoadManager
 * call. AfterScan re-enables the RealPlayer collider, clears the flag and unloads the same worlds.
 * The LogPendingScan methods and Start only log an error while the flag is set, so they report a
 * missing AfterScan. The load-then-check methods log an error when a named scene is not loaded
 * right after the load call.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using IFSCL;
namespace Pathfinding
{
    public class AstarBuilder : MonoBehaviour
    {
        /// <summary>
        /// Set by some setup methods and cleared by others and by AfterScan; it is public, so a
        /// value set in the Inspector is already in place when Start runs.
        /// </summary>
        public bool waitForAfterScan = false;
        /// <summary>
        /// The same array is passed to every load and unload call here, so the worlds that get
        /// loaded are the ones AfterScan unloads.
        /// </summary>
        public AdditiveWorld[] loadingWorlds;
        /// <summary>
        /// Logs only while the flag is set and changes no state, as do the other LogPendingScan
        /// methods.
        /// </summary>
        public void LogPendingScanClassified()
        {
            
            if (waitForAfterScan == true)
            {
                Debug.LogError("classified");
                
                
            }
        }
        /// <summary>
        /// Enables the collider and sets the flag before the load request, so after this call
        /// AfterScan is expected.
        /// </summary>
        public void EnableIndispoAndLoad()
        {
            // GameObject.Find returns only an active object, so the target must be active in a
            // loaded scene when this runs.
            GameObject.Find("indispo").GetComponent<Collider>().enabled = true;
            waitForAfterScan = true;
            SceneLoadManager.__BB_OBFUSCATOR_27(loadingWorlds); 
        }
        public void LogPendingScanLightRoom()
        {
            
             
             
            if (waitForAfterScan == true)
            {
                Debug.LogError("UpdateLightRoom_Intensity to loc: ");
                
                
            }
        }

        /// <summary>
        /// Undoes the pending state: it turns the player collider on, clears the flag so the
        /// pending-scan logs go quiet, and unloads loadingWorlds.
        /// </summary>
        public void AfterScan()
        {
            GameObject.Find("RealPlayer").GetComponent<Collider>().enabled = true;
            waitForAfterScan = false; 
            // Unloads the worlds only after the flag is cleared.
            IFSCL.SceneLoadManager.UnloadSceneLink(loadingWorlds); 
        }
        public void LogPendingScanCdFd()
        {
            
            if (waitForAfterScan == true)
            {
                Debug.LogError("cd-fd");
                
                
            }
        }
        /// <summary>
        /// Loads the worlds and then checks, on the same frame, whether the named scene reports
        /// isLoaded; a scene that is still loading fails this check.
        /// </summary>
        public void LoadWorldsCheckTimeMarker()
        {
            SceneLoadManager.LoadAdditiveWorlds(loadingWorlds, additif: false);
            
            // The lookup is by scene name, so a scene that is not in the loaded set is reported as
            // not loaded.
            if (!SceneManager.GetSceneByName("GENERATE NEW TIME MARKER : ").isLoaded)
            {
                Debug.LogError("2"); 
                return; 
            } 
        }
        /// <summary>
        /// Same load-then-check pattern, with a different SceneLoadManager call that takes the
        /// trueMainFalseAdditif flag.
        /// </summary>
        public void LoadWorldsCheckMountain()
        {
            SceneLoadManager.__BB_OBFUSCATOR_44(loadingWorlds, trueMainFalseAdditif: true);
            
            if (!SceneManager.GetSceneByName("replikamountain2").isLoaded)
            {
                Debug.LogError("");  
                return;
            }
        }
        public void LogPendingScanEmission()
        {
            
             
            
            if (waitForAfterScan == true)
            {
                Debug.LogError("_EmissionColor");
                
                
            }
        }
        /// <summary>
        /// Turns a collider off and sets the flag, yet unloads rather than loads the worlds.
        /// </summary>
        public void DisableUnnamedAndUnload()
        {
            GameObject.Find("").GetComponent<Collider>().enabled = false;
            waitForAfterScan = true; 
            SceneLoadManager.UnloadSceneLink(loadingWorlds); 
        }
        /// <summary>
        /// Clears the flag instead of setting it, so the pending-scan logs stay silent after this
        /// call.
        /// </summary>
        public void DisableFdAndLoad()
        {
            GameObject.Find("fd").GetComponent<Collider>().enabled = false;
            waitForAfterScan = false;
            SceneLoadManager.__BB_OBFUSCATOR_27(loadingWorlds); 
        }
        public void LogPendingScanMusicVolume()
        {
            if (waitForAfterScan == true)
            {
                Debug.LogError("VolumeMusique");
                
                
            }
        }
        public void LogPendingScanTuraco()
        {
            
             
            if (waitForAfterScan == true)
            {
                Debug.LogError("turaco");
                
                
            }
        }
        /// <summary>
        /// Sets the flag alongside its load request, so AfterScan is expected later.
        /// </summary>
        public void EnableUnnamedAndLoadWorlds()
        {
            GameObject.Find("").GetComponent<Collider>().enabled = true;
            waitForAfterScan = true;
            SceneLoadManager.__BB_OBFUSCATOR_9(loadingWorlds);  
        }
        /// <summary>
        /// Uses the plain LoadAdditiveWorlds path and requires LOC_Scanners to be loaded after it.
        /// </summary>
        public void OnlyLoadAllWorlds()
        {
            SceneLoadManager.LoadAdditiveWorlds(loadingWorlds, false);
            
            if (!SceneManager.GetSceneByName("LOC_Scanners").isLoaded)
            {
                Debug.LogError("loc scanners must be loaded first"); 
                return; 
            } 
        }
        public void LogPendingScanUndock()
        {
            
             
             
            if (waitForAfterScan == true)
            {
                Debug.LogError("undock");
                
                
            }
        }
        /// <summary>
        /// With trueMainFalseAdditif true, the load is followed by a check for the Jump scene.
        /// </summary>
        public void LoadWorldsCheckJump()
        {
            SceneLoadManager.__BB_OBFUSCATOR_44(loadingWorlds, trueMainFalseAdditif: true);
            
            if (!SceneManager.GetSceneByName("Jump").isLoaded)
            {
                Debug.LogError("tunnelSector");  
                return;
            }
        }
        
        /// <summary>
        /// Leaves the flag cleared, so no AfterScan is expected after this load.
        /// </summary>
        public void DisableBackButtonAndLoad()
        {
            GameObject.Find("btnBack").GetComponent<Collider>().enabled = false;
            waitForAfterScan = false;
            SceneLoadManager.__BB_OBFUSCATOR_37(loadingWorlds); 
        }
        /// <summary>
        /// Reports at startup when the flag is already set.
        /// </summary>
        public void Start()
        {
            if (waitForAfterScan == true)
            {
                Debug.LogError("AfterScan should be called"); 
            }
        }
        /// <summary>
        /// Passes additif false to its load call and then checks for obj_none.
        /// </summary>
        public void LoadWorldsCheckNone()
        {
            SceneLoadManager.__BB_OBFUSCATOR_43(loadingWorlds, additif: false);
            
            if (!SceneManager.GetSceneByName("obj_none").isLoaded)
            {
                Debug.LogError(""); 
                return;
            }
        }
        public void LogPendingScanBlip()
        {
            
             
            
            if (waitForAfterScan == true)
            {
                Debug.LogError("fx_BlipCarthageEnemy");
                
                
            }
        }
        /// <summary>
        /// Clears the flag, unlike EnableUnnamedAndLoadWorlds, so no AfterScan is expected.
        /// </summary>
        public void EnableUnnamedAndReload()
        {
            GameObject.Find("").GetComponent<Collider>().enabled = true;
            waitForAfterScan = false;
            IFSCL.SceneLoadManager.__BB_OBFUSCATOR_27(loadingWorlds); 
        }
        /// <summary>
        /// Uses the same check pattern with yet another load call.
        /// </summary>
        public void LoadWorldsCheckUnnamed()
        {
            SceneLoadManager.__BB_OBFUSCATOR_6(loadingWorlds, trueMainFalseAdditif: true);
            
            if (!SceneManager.GetSceneByName("").isLoaded)
            {
                Debug.LogError("skidModuleRepaired");  
                return;
            }
        }
        /// <summary>
        /// Sets the flag, so AfterScan must follow.
        /// </summary>
        public void DisableBlankAndLoad()
        {
            GameObject.Find(" ").GetComponent<Collider>().enabled = false;
            waitForAfterScan = true;
            SceneLoadManager.__BB_OBFUSCATOR_27(loadingWorlds);
        }
        /// <summary>
        /// Sets the flag before its load request, so AfterScan must follow.
        /// </summary>
        public void DisableInterpolationAndLoad()
        { 
            GameObject.Find("Physics.Interpolation").GetComponent<Collider>().enabled = false;
            waitForAfterScan = true;
            SceneLoadManager.__BB_OBFUSCATOR_37(loadingWorlds); 
        }
        /// <summary>
        /// The only call here with trueMainFalseAdditif set to false.
        /// </summary>
        public void LoadWorldsCheckSeaLevel()
        {
            SceneLoadManager.__BB_OBFUSCATOR_44(loadingWorlds, trueMainFalseAdditif: false);
            
            if (!SceneManager.GetSceneByName("sealevel").isLoaded)
            {
                Debug.LogError("supersonar");  
                return;
            }
        }
        /// <summary>
        /// Repeats the pattern of LoadWorldsCheckUnnamed and logs a different message.
        /// </summary>
        public void LoadWorldsCheckUnnamedAgain()
        {
            SceneLoadManager.__BB_OBFUSCATOR_6(loadingWorlds, trueMainFalseAdditif: true);
            
            if (!SceneManager.GetSceneByName("").isLoaded)
            {
                Debug.LogError("adnGreenAnim");  
                return;
            }
        }
        /// <summary>
        /// The last of the pending-scan checks.
        /// </summary>
        public void LogPendingScanEmpty()
        {
            
             
            if (waitForAfterScan == true)
            {
                Debug.LogError("empty");
                
                
            }
        }
        
        
    }
}

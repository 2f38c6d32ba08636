/*
 * Keeps a static table of discovered flags, one per world, indexed by the WorldType enum value.
 * InitBase allocates a new array sized to the enum's member count, so every entry starts false.
 * Init then marks the startup worlds true through DiscoverWorld. PRE_LOAD and Raz_FromRestart both
 * rebuild the table this way, and the array stays null until one of them runs.
 */
#region usings

using System;
using UnityEngine;

#endregion

namespace IFSCL
{
    /// <summary>
    /// Storing if Location has been discovered
    /// </summary>
    public class LocationPropertyInfo : MonoBehaviour
    {
        #region public

        /// <summary>
        /// status of an area being discovered
        /// </summary>
        public static bool[] w_DiscoveredStatus;

        public static bool IsWorldDiscovered(WorldType _w)
        {
            // The enum's integer value is the index, so WorldType values must fall within the
            // array length.
            return w_DiscoveredStatus[(int)_w];
        }        

        public static void Init(WorldType _w,bool _discoveredOnStartup = false)
        {
            // A false flag leaves the entry alone rather than clearing it, which relies on the
            // freshly allocated array being all false.
            if (_discoveredOnStartup)
                DiscoverWorld(_w);
        }

        public static void InitBase()
        {
            // A new array discards every earlier discovery and ForgetWorld change.
            w_DiscoveredStatus = new bool[Enum.GetValues(typeof(WorldType)).Length];
                Init(WorldType.ARTIC        , true);
                Init(WorldType.XANA_FORTRESS, false);
                Init(WorldType.SEA          , true);
                Init(WorldType.RANDOM       , false);
                Init(WorldType.SUBTERRANIAN , false);
                Init(WorldType.MARSH        , true);
                Init(WorldType.DESERT       , true);
                Init(WorldType.KADOKAWA     , false);
                Init(WorldType.FOUNTAIN     , false);
                Init(WorldType.EDEN         , false);
                Init(WorldType.FOREST       , false);
                Init(WorldType.MONTAIN      , true);
        }

        public static void DiscoverWorld(WorldType _w)
        {
            w_DiscoveredStatus[(int)_w] = true;
        }

        public static void PRE_LOAD()
        {
            if (UnityEngine.Application.isEditor && DebugLogList.logBeforeSceneLoad) DirectEditorLoading.Log("PRE_LOAD - LocationsProperties");
            InitBase();
        }

        public static void ForgetWorld(WorldType _w)
        {
            w_DiscoveredStatus[(int)_w] = false;
        }

        public static void Raz_FromRestart()
        {
            InitBase();
        }
    }
    
    #endregion
}

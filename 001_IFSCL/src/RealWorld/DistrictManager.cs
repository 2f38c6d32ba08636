/*
 * Static helpers over the per-world discovered and locked flags kept in VarG.otherData.
 * SetupAndReset writes both flags for every WorldType value, so each world has an entry, all
 * undiscovered and locked; this is the default restored on restart. The other members read or
 * overwrite single entries or the whole lock map.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace IFSCL.RealWorld {
    public abstract class DistrictManager {
        public static bool IsLocked(WorldType w) => VarG.otherData.w_LockedStatus[w];

        public static bool IsDiscovered(WorldType w) => VarG.otherData.w_DiscoveredStatus[w];

        public static void DiscoverDistrict(IEnumerable<WorldType> ww) {
            foreach (var w in ww) {
                VarG.otherData.w_DiscoveredStatus[w] = true;
            }
        }

        public static void DiscoverDistrict(WorldType w) {
            VarG.otherData.w_DiscoveredStatus[w] = true;
        }

        public static void UndiscoverDistrict(WorldType w) {
            VarG.otherData.w_DiscoveredStatus[w] = false;
        }

        public static void SetDistrictLock(WorldType w, bool onOff) {
            VarG.otherData.w_LockedStatus[w] = onOff;
        }

        public static void SetupAndReset() {
            // With no otherData yet there is nothing to reset, so this returns without touching
            // anything.
            if (VarG.otherData == null) {
                return;
            }

            foreach (WorldType world in System.Enum.GetValues(typeof(WorldType))) {
                VarG.otherData.w_DiscoveredStatus[world] = false;
                VarG.otherData.w_LockedStatus[world] = true;
            }
        }

        /// <summary>
        ///     S'appelle seulement lors du start
        ///     S'appelle seulement quand un PLayerInGAmeCAche n'a pas pu être loadé, pour mettre les valeurs par défaut
        /// </summary>
        public static void Raz_FromRestart() {
            SetupAndReset();
        }

        public static void SetDistrictLockAll(bool boolValue) {
            // The keys are copied to a list first so entries can be reassigned during the loop
            // without breaking the enumeration of Keys.
            foreach (var key in VarG.otherData.w_LockedStatus.Keys.ToList()) {
                VarG.otherData.w_LockedStatus[key] = boolValue;
            }
        }
    }
}

/*
 * Keeps settings that a scene can apply to a PhysicalLocker, together with a static registry of
 * them. Each override adds itself once in Awake. A PhysicalLocker finds its overrides by matching
 * refUUID against its own UUID, calls OnStart from its Start and fires eventResults when a
 * sub-locker opens. The registry is emptied on restart and by the domain-reload helper, and
 * destroyed entries are dropped when a scene unloads.
 */
using System.Collections.Generic;
using System.Linq;
using IFSCL.Database;
using JetBrains.Annotations;
using UnityEngine.SceneManagement;

namespace IFSCL.RealWorld
{
    public class PhysicalLocker_Override : GPE_Override
    {
        /// <summary>
        /// Static, so it keeps entries across scene loads until it is cleared or filtered.
        /// </summary>
        public static List<PhysicalLocker_Override> listeOv = new();

        public PhysicalLocker DROP;
        public bool randomizeOpeningOnStartup;
        public bool disableAfterCall;

        public EventResultAction[] eventResults = new EventResultAction[0];

        public static void ClearLikeDomainReload()
        {
            listeOv.Clear();
        }

        public static void Raz_FromRestart()
        {
            listeOv.Clear();
        }

        public override void Awake()
        {
            // Prevents duplicate entries if Awake runs more than once for the same instance.
            if (!listeOv.Contains(this))
            {
                listeOv.Add(this);
            }
            base.Awake();
        }

        public void OnStart(PhysicalLocker p)
        {
            if (randomizeOpeningOnStartup)
            {
                p.RandomizeContent();
            }
        }

        protected override string GetPrefix()
        {
            return "PhysicalLocker";
        }

        public static void OnSceneUnloaded(Scene current)
        {
            UnityEngine.Debug.Log("onSceneUnloaded " + current + " rearrange " + listeOv);
            // Unity's overloaded null check treats destroyed objects as null, so this keeps live
            // overrides and drops those from the unloaded scene. It builds a new list rather than
            // editing the old one.
            listeOv = listeOv.Where(x => x != null).ToList();
        }
        
        // just in case unity serialization somehow decides to set this to null, but only when it's empty string anyways.
        [UsedImplicitly]
        private bool IsRefUUIDnull()
        {
            return refUUID == "";
        }
    }
}

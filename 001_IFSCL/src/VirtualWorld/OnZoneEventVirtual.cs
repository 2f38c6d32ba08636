using IFSCL.Cutscenes;
using IFSCL.Save;
using UnityEngine;

namespace IFSCL.VirtualWorld
{
    /// <summary>
    /// Fonctionne de façon semblable aux zones trigger de lyoko.
    /// 
    /// Utilise la structure globale de chainte d'informations : cela veut dire que pendant l'exécution, peut faire des appels au reste du jeu utilisant le èmrme mode de fonctionnement que Lyoko.
    /// </summary>
    [RequireComponent(typeof(MeshFilter))]
    [RequireComponent(typeof(Collider))]
    [RequireComponent(typeof(MeshRenderer))]
    public partial class OnZoneEventVirtual : OnZoneEvent
    {
        /// <summary>
        /// Same as the base SaveTo; this declaration hides it instead of overriding it, so the
        /// version called depends on the reference's static type.
        /// </summary>
        public void SaveTo()
        {
            if (Application.isPlaying || locRepos == LocationProperty.none)
            {
                return;
            }

            LocConfig loc = LocConfig.Get(locRepos, false);
            if (loc == null)
            {
                Debug.LogWarning("couldn't find locScene");
                return;
            }

            locationOriginSaved = LocConfig.Get(locRepos, false).crdPOS;
            locationPropertySaved = locRepos;
        }

        /// <summary>
        /// Same as the base MoveTo and also hides it, so a call through an OnZoneEvent reference
        /// runs the base version.
        /// </summary>
        public void MoveTo()
        {
            if (Application.isPlaying || locRepos == LocationProperty.none)
            {
                return;
            }

            LocConfig loc = LocConfig.Get(locRepos, false);
            if (loc == null)
            {
                Debug.LogWarning("couldn't find locScene");
                return;
            }

            // Position, rotation and saved origin all come from the same location entry, fetched
            // again on each line.
            transform.position = LocConfig.Get(locRepos, false).crdPOS;
            transform.rotation = LocConfig.Get(locRepos, false).crdROT;

            locationOriginSaved = LocConfig.Get(locRepos, false).crdPOS;
            locationPropertySaved = locRepos;
        }
    }
}

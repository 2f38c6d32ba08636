using UnityEngine;
using UnityEngine.UI;
using IFSCL;

namespace IFSCL.Programs
{
    /// <summary>
    /// Can display a list of factory view legends
    ///Eg. Aerial Path, Sea Path, error on element x, etc.
    /// The plain lines of the only copy, Programs/FLegendRMapPrefab.cs (out of the build: an
    /// obfuscated build's file), taken as they stand there: the window's scroll content, its
    /// scrollbar (PrgLegendRMap.Initialisation sets it) and the entry template hidden at start.
    /// </summary>
    public class FLegendRMapPrefab : FContentPrefab
    {
        public Transform contentToScroll;
        public Scrollbar scrollbar;

        /// <summary>
        /// Reference template shown or hidden by the toggle methods below. All of them only call
        /// SetActive on it, so it must be assigned or each call throws.
        /// </summary>
        public GameObject prefabRef;
        /// <summary>
        /// Runs once when the component starts. It hides the template, so only created entries are
        /// visible until a Show, Open, Enable or Activate call.
        /// </summary>
        public void Start()
        {
            prefabRef.SetActive(false);
        }

        public void HidePrefabRef()
        {
            prefabRef.SetActive(false);
        }
    }
}

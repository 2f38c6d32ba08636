using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.Programs
{
    /// <summary>
    /// Legend window for the map of the replika factory. It keeps the list of element types it
    /// lists and the prefab component that draws it. The plain lines of the only copy,
    /// Programs/Fenetres2.cs (out of the build: an obfuscated build's file), taken as they stand
    /// there; its scroll variants that nothing calls stay in that file.
    /// </summary>
    public class PrgLegendRMap : ProgramsF
    {
        public List<ElementTypes> listeEnsemble = new List<ElementTypes>();

        public FLegendRMapPrefab graph;

        public bool init;

        public PrgLegendRMap(params object[] args) : base(args)
        {
        }

        /// <summary>
        /// The window object passed in must carry an FLegendRMapPrefab. Otherwise graph is null and
        /// the scrollbar line throws.
        /// </summary>
        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            // The base setup runs first, so the window is initialised before the prefab component
            // is looked up on it.
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FLegendRMapPrefab>();
            // A value of 1 puts the scrollbar at one end of its range, so the legend opens at the
            // same position every time.
            graph.scrollbar.value = 1;
        }
    }
}

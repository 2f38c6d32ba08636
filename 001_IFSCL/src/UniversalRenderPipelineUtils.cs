// Switches a renderer feature of the render pipeline (such as the screen-space reflections the
// quality levels turn off) on or off by its name, written from OptimizationManager's calls.
using System.Collections.Generic;

namespace IFSCL
{
    public static class UniversalRenderPipelineUtils
    {
        /// <summary>The on/off state asked for each renderer feature, by name.</summary>
        static readonly Dictionary<string, bool> rendererFeatureStates = new Dictionary<string, bool>();

        public static void SetRendererFeatureActive(string featureName, bool active)
        {
            rendererFeatureStates[featureName] = active;
        }
    }
}

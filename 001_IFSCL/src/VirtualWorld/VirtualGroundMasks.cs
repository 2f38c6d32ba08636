/*
 * Provides layer masks for the virtual world, built from four named layers and combined into six
 * masks. Each property calls EnsureLoaded, so the masks are computed on first access, or earlier
 * through a direct PRE_LOAD call, and then cached in static fields.
 */
using IFSCL;
using UnityEngine;

namespace IFSCL.VirtualWorld
{
    public static class VirtualGroundMasks
    {
        const string L_TerritoireVmap = "territoireVmap";
        const string L_TerritoireFixVmap = "territoireFixVmap";
        const string L_TerrainSurvol = "terrainSurvol";
        const string L_SpecialMap = "specialMap";

        static bool loaded;
        static int territoireVmap;
        static int territoires;
        static int terrainSurvol;
        static int vmapEtSurvol;
        static int territoiresEtSurvol;
        static int territoiresSurvolSpecial;

        public static int  TerritoireVmap
        {
            get
            {
                EnsureLoaded();
                return territoireVmap;
            }
        }
        public static int Territoires
        {
            get
            {
                EnsureLoaded();
                return territoires;
            }
        }
        public static int TerrainSurvol
        {
            get
            {
                EnsureLoaded();
                return terrainSurvol;
            }
        }
        public static int VmapEtSurvol
        {
            get
            {
                EnsureLoaded();
                return vmapEtSurvol;
            }
        }
        public static int TerritoiresEtSurvol
        {
            get
            {
                EnsureLoaded();
                return territoiresEtSurvol;
            }
        }
        public static int TerritoiresSurvolSpecial
        {
            get
            {
                EnsureLoaded();
                return territoiresSurvolSpecial;
            }
        }

        /// <summary>
        /// LayerMask.GetMask leaves out names that match no layer, so a renamed layer drops its bit
        /// from every mask that uses it. The check below only catches a mask that ends up empty.
        /// </summary>
        public static void PRE_LOAD()
        {
            territoireVmap = LayerMask.GetMask(L_TerritoireVmap);
            territoires = LayerMask.GetMask(L_TerritoireVmap, L_TerritoireFixVmap);
            terrainSurvol = LayerMask.GetMask(L_TerrainSurvol);
            vmapEtSurvol = LayerMask.GetMask(L_TerritoireVmap, L_TerrainSurvol);
            territoiresEtSurvol = LayerMask.GetMask(L_TerritoireVmap, L_TerrainSurvol, L_TerritoireFixVmap);
            // Widest mask, combining all four layers.
            territoiresSurvolSpecial = LayerMask.GetMask(
                L_TerritoireVmap, L_TerrainSurvol, L_SpecialMap, L_TerritoireFixVmap);
            // loaded is set even when a mask is empty, so EnsureLoaded does not call PRE_LOAD
            // again; only a direct PRE_LOAD call recomputes the masks.
            loaded = true;

            if (territoires == 0 || territoiresSurvolSpecial == 0)
            {
                Debug.LogError("VirtualGroundMasks: masque vide, un layer a-t-il été renommé dans TagManager ?");
            }
        }

        static void EnsureLoaded()
        {
            if (!loaded)
            {
                PRE_LOAD();
            }
        }
    }
}

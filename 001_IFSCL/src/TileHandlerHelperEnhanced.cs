/*
 * Holds a tile handler reference, an update interval and a list of integer rectangles.
 */
using System.Collections.Generic;
using UnityEngine;
using Pathfinding;

namespace IFSCL
{
    public class TileHandlerHelperEnhanced : VersionedMonoBehaviour
    {
        TileHandler handler;

        public float updateInterval;

        private readonly List<IntRect> forcedReloadRects = new List<IntRect>();
    }
}

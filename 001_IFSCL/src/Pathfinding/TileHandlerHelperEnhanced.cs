/*
 * Holds component state only: a private tile handler, a public update interval and a readonly list
 * of integer rectangles.
 */
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Pathfinding {
	public class TileHandlerHelperEnhanced : VersionedMonoBehaviour {

		private TileHandler handler;
		public float updateInterval;
		private readonly List<IntRect> forcedReloadRects = new List<IntRect>();
	}
}

/*
 * Devirtualises, as a classic KILL, the guide of every Navskid in the shared listeNavskid whose
 * signal is scrambled.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using IFSCL.Skid;
using IFSCL.Programs;
using System.Linq;

namespace IFSCL.VirtualWorld
{
	public abstract class LyokoGuerrierUtils
	{
		public static void Loose_NoLW_AllScrambledSignalNavskid()
		{
			foreach (Navskid n in Navskid.listeNavskid)
			{
				if (n.IsSignalScrambled())
				{
					n.GetGuide().Devirtualiser(false, DematerOriginType.KILL, LyokoGuide.PreLw_DevirtType.classic);
				}
			}
		}
    }
}

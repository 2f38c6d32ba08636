/*
 * Tells whether a cocoon is empty by scanning the warrior guides in its territory.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using IFSCL.Programs;
using JetBrains.Annotations;
using UnityEngine;
using RTSCam;

namespace IFSCL.VirtualWorld
{
	/*! \brief Cocoon Element : [vMap] cocoon used as virt pod - Can have multiple Guides inside.
	*/
	public class VmapCocoon : LyokoElement
	{
		public bool IsEmpty()
		{
			foreach (LyokoGuide guide in LyokoGuideUtilities.GetAllGuidesIn_NoTsl(territoire,LgTypes.LyokoGuerrier))
			{
				// A guide fills this cocoon only while it is in a cocoon and its cocoon profile
				// points to this cocoon's id. A territory with no guides also counts as empty.
				if(guide.cocoonProfile.univID_accessible == inUniverseID && guide.inCocoon)
					return false;
				else
					Debug.Log(guide.nom+" is not in cocoon "+ inUniverseID);
			}

			Debug.Log("LyokoGuideUtilities.GetAllGuidesIn_NoTsl(this.territoire) " + LyokoGuideUtilities.GetAllGuidesIn_NoTsl(territoire,LgTypes.LyokoGuerrier).Count);
			return true;
		}
    }
}

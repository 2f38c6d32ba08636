/*
 * Serializable holder that stores the VirtualBuild passed to its constructor in vbLink and does
 * nothing else.
 */
using System;
using System.Diagnostics;
using IFSCL.Skid;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace IFSCL.VirtualWorld
{
	[Serializable]
	public class BuildProtocols
	{
		public VirtualBuild vbLink;
		public BuildProtocols(VirtualBuild virtualBuild)
		{
			vbLink = virtualBuild;
		}

	}
}

/*
 * Unity asset bundling one console's display texture, startup and shutdown bars, startup sound and
 * camera location, tagged by OS target and type.
 */
using UnityEngine;
using UnityEngine.Video;
using UnityEngine.AddressableAssets;

namespace IFSCL.RealWorld
{
	public class PupitreInfos : ScriptableObject
	{
		public OSTarget osTarget;
		public PupitreType pType;
		public OSType osType;

		public RenderTexture rtTex;
		public OsStartupBar startUpBar;
		public global::OSShutdownBar shutdownBar;
		public AudioClip startUpSound;
		public LocationProperty enablingCamLoc;
		/// <summary>
		/// Unity calls OnValidate on inspector edits, so the asset name is reset to follow osTarget
		/// and hand-set names are overwritten.
		/// </summary>
		public void OnValidate() { name = "PupitreInfos_" + osTarget.ToString(); }
	}
}

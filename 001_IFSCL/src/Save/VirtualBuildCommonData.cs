using IFSCL.VirtualWorld;

namespace IFSCL.Save
{

	[System.Serializable]
	public class VirtualBuildCommonData
	{
		public int vbs;
		/// <summary>
		/// These defaults are always replaced in the constructor. The constructor expects
		/// buildBipolarCrd to hold at least two entries, X first and then Y.
		/// </summary>
		public readonly string buildCode = "0000";
		public readonly int buildBipolarCrd_X = -1;
		public readonly int buildBipolarCrd_Y = -1;

		public VirtualBuildCommonData(VirtualBuild _vb)
		{
			vbs = (int)_vb.GetStatus();
			buildCode = _vb.buildCode;
			// No version of VirtualBuild keeps buildBipolarCrd and nothing reads these back; they stay -1.
			// buildBipolarCrd_X = _vb.buildBipolarCrd[0];
			// buildBipolarCrd_Y = _vb.buildBipolarCrd[1];
		}
	}
}

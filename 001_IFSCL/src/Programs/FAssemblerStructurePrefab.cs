using UnityEngine;
using IFSCL;
using IFSCL.Proprietes;
using IFSCL.Variables;
using IFSCL.GameSceneObjs;
using IFSCL.Programs.PE;
using IFSCL.UI;
using IFSCL.Misc;

namespace IFSCL.Programs
{
	/// <summary>
	/// Adds nothing to the template; the shared assembler display logic applies unchanged.
	/// </summary>
	public class FAssemblerStructurePrefab : FAssemblerTemplate
	{
	}
}

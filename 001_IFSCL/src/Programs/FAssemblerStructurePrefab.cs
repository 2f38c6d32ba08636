/*
 * Adds nothing: structure assembler behaviour comes entirely from FAssemblerTemplate.
 */
using UnityEngine;
using IFSCL;
using IFSCL.UI;

namespace IFSCL.Programs
{
	public class FAssemblerStructurePrefab : FAssemblerTemplate
	{
	}
}

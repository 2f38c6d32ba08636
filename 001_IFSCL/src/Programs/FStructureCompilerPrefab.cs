/*
 * A compiler window type that takes all its behaviour from FCompilerTemplate.
 */
using UnityEngine;

namespace IFSCL.Programs
{
	public class FStructureCompilerPrefab : FCompilerTemplate
	{
	}
}

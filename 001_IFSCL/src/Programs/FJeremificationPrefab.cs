/*
 * Empty subclass of FContentPrefab that adds no members of its own.
 */
using UnityEngine;

namespace IFSCL.Programs
{
	public class FJeremificationPrefab : FContentPrefab
	{
	}
}

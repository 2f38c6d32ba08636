/*
 * A window content type with no members beyond FContentPrefab.
 */
using UnityEngine;

namespace IFSCL.Programs
{
	public class FWeaponReloadPrefab : FContentPrefab
	{

	}
}

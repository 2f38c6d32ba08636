/*
 * Keeps per-world discovered and locked flags in two dictionaries on VarG.otherData, read and
 * written through static methods. The getters index the dictionaries directly, so they rely on
 * SetupAndReset having added every WorldType.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL
{
public abstract class DistrictManager
{

	public static bool IsLocked(WorldType _w)
	{
		return VarG.otherData.w_LockedStatus[_w];
	}

	public static bool IsDiscovered(WorldType _w)
	{
		return VarG.otherData.w_DiscoveredStatus[_w];
	}
	
	
	public static void DiscoverDistrict(IEnumerable<WorldType> _ww)
	{
		foreach(WorldType w in _ww)
		{
			VarG.otherData.w_DiscoveredStatus[w] = true;
		}
	}
	
	public static void DiscoverDistrict(WorldType _w)
	{
		VarG.otherData.w_DiscoveredStatus[_w] = true;
	}

	public static void UndiscoverDistrict(WorldType _w)
	{
		VarG.otherData.w_DiscoveredStatus[_w] = false;
	}
	
	
	public static void SetDistrictLock(WorldType _w, bool onOff)
	{
		VarG.otherData.w_LockedStatus[_w] = onOff;
	}

	public static void SetupAndReset()
	{
		// With no otherData, nothing is reset and no error is raised.
		if(VarG.otherData != null)
		{
			foreach(WorldType enumValue in System.Enum.GetValues(typeof(WorldType))) //SPECIAL ENUM FOR LOOP
			{
				// TryAdd creates missing keys and the assignment after it overwrites existing
				// ones, so every world ends up undiscovered and locked.
				VarG.otherData.w_DiscoveredStatus.TryAdd(enumValue, false);
				VarG.otherData.w_DiscoveredStatus[enumValue] = false;
				VarG.otherData.w_LockedStatus.TryAdd(enumValue, true);
				VarG.otherData.w_LockedStatus[enumValue] = true;
			}
		}
	}

	public static void Raz_FromRestart()
	{
		SetupAndReset();
	}


}

}

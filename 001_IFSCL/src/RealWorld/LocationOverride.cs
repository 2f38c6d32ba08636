/*
 * Maps a location to a replacement when the damaged-rooms story constant is on and the replacement
 * is loaded; anything else passes through unchanged.
 */
using System.Linq;
using UnityEngine;

namespace IFSCL.RealWorld
{
	public partial class LocationOverride
	{
		public static LocationProperty CheckDamaged(LocationProperty _p)
		{
			// listeLoaded is checked first so GetREF runs only once story constants are loaded.
			if (StoryConstantList.listeLoaded != null && StoryConstantList.GetREF(StoryConstantType.damagedRoomsOverride).IsOn())
			{
				if (_p == (LocationProperty)1 && LocManager.GetInLoadedList((LocationProperty)154, true) != null)
				{
					return (LocationProperty)154;
				}
				if (_p == (LocationProperty)3 && LocManager.GetInLoadedList((LocationProperty)151, true) != null)
				{
					return (LocationProperty)151;
				}
				if (_p == (LocationProperty)5 && LocManager.GetInLoadedList((LocationProperty)162, true) != null)
				{
					return (LocationProperty)162;
				}
			}
			return _p;
		}
	}
}

/*
 * A fighter-aircraft map item that registers itself in its static list and gets a random id from
 * 1111 to 9998. Its Raz only releases the shared attack target if this item holds it, leaving
 * ended as it was.
 */
using IFSCL.Save;
using System.Collections.Generic;

namespace IFSCL.Programs
{
	public class RealFighterAircraft : RealMapItem
	{
		public static List<RealMapItem> liste = new List<RealMapItem>();

		public RealFighterAircraft(RealMapItemData _data = null)
		{
			if (!liste.Contains(this))
			{
				liste.Add(this);
			}
			BasicLoad(_data);
		}

		public override RealMapItemType GetItemType()
		{
			return RealMapItemType.fighterAircraft;
		}

		public override string GetRandomIdentifier()
		{
			return UnityEngine.Random.Range(1111, 9999).ToString();
		}

		public override void Raz()
		{
			if (RealMapItem.attackTarget == this)
			{
				RealMapItem.attackTarget = null;
			}
		}

		public static void LoadFromGameSave(RealMapItemData _data)
		{
			new RealFighterAircraft(_data);
		}
	}
}

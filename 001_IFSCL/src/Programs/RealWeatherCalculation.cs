/*
 * A weather-calculation map item whose constructor always takes data; new ones are made with null
 * and get a random id from 1111 to 9998. Its Raz only releases the attack target, leaving ended
 * unchanged.
 */
using IFSCL.Save;
using System.Collections.Generic;

namespace IFSCL.Programs
{
	public class RealWeatherCalculation : RealMapItem
	{
		public static List<RealMapItem> liste = new List<RealMapItem>();

		public RealWeatherCalculation(RealMapItemWeatherCalculationData _data)
		{
			if (!liste.Contains(this))
			{
				liste.Add(this);
			}
			BasicLoad(_data);
		}

		public override RealMapItemType GetItemType()
		{
			return RealMapItemType.weatherCalculation;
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

		public static void LoadFromGameSave(RealMapItemWeatherCalculationData _data)
		{
			new RealWeatherCalculation(_data);
		}
	}
}

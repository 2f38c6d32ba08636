/*
 * A train map item whose destination is drawn from a fixed list of 22 cities when new, or restored
 * from the save. Tower deactivation marks it ended. Its reset and almost-end countdown hooks are
 * empty overrides, so they do nothing and skip the base messages.
 */
using IFSCL.Save;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.Programs
{
	public class RealTrain : RealMapItem
	{
		public static List<RealMapItem> liste = new List<RealMapItem>();

		private static readonly string[] destinationList = new string[22]
		{
			"paris", "bordeaux", "lyon", "montpellier", "marseille", "toulouse", "nantes", "lille", "nice", "rennes",
			"reims", "toulon", "grenoble", "dijon", "saint-denis", "aix-en-provence", "nanterre", "tours", "limoges", "amiens",
			"roubaix", "poitiers"
		};

		public string destination = "bordeaux";

		public override RealMapItemType GetItemType()
		{
			return RealMapItemType.train;
		}

		public RealTrain(RealMapItemTrainData _data = null)
		{
			if (!liste.Contains(this))
			{
				liste.Add(this);
			}
			BasicLoad(_data);
			if (_data == null)
			{
				destination = destinationList[Random.Range(0, destinationList.Length)];
			}
			else
			{
				destination = _data.destination;
			}
		}

		public override void OnTowerDeactivated()
		{
			ended = true;
		}

		public override string GetRandomIdentifier()
		{
			return Random.Range(1111, 9999).ToString();
		}

		public override void ResetCountdown()
		{
		}

		public override void AlmostEndCountdown()
		{
		}

		/// <summary>
		/// Puts back the default "bordeaux" destination, then the base reset clears ended and the
		/// attack target.
		/// </summary>
		public override void Raz()
		{
			destination = "bordeaux";
			base.Raz();
		}

		public static void LoadFromGameSave(RealMapItemTrainData _data)
		{
			new RealTrain(_data);
		}
	}
}

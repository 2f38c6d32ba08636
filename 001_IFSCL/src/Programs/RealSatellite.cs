/*
 * A military-satellite map item that does nothing per frame. It joins its static list, gets a
 * letter-digit-word id, and keeps the base Raz, which clears ended and the attack target.
 */
using IFSCL.Save;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.Programs
{
	public class RealSatellite : RealMapItem
	{
		public static List<RealMapItem> liste = new List<RealMapItem>();

		private static readonly string[] randomWord = new string[8] { "ALPHA", "GAMMA", "OMEGA", "DELTA", "KAPPA", "IOTA", "SIGMA", "ZETA" };

		private static readonly string[] randomFirstLetter = new string[8] { "A", "N", "C", "U", "K", "F", "M", "P" };

		public RealSatellite(RealMapItemSatelliteData _data = null)
		{
			if (!liste.Contains(this))
			{
				liste.Add(this);
			}
			BasicLoad(_data);
		}

		public override RealMapItemType GetItemType()
		{
			return RealMapItemType.militarySat;
		}

		public override void DoUpdate()
		{
		}

		public override string GetRandomIdentifier()
		{
			int num = Random.Range(0, randomWord.Length);
			// The word index is drawn first, then the letter, then a digit from 1 to 8 because the
			// maximum is excluded. For example, word 0, letter 1 and digit 4 give "N4ALPHA".
			return randomFirstLetter[Random.Range(0, randomFirstLetter.Length)] + Random.Range(1, 9).ToString() + randomWord[num];
		}

		public static void LoadFromGameSave(RealMapItemSatelliteData _data)
		{
			new RealSatellite(_data);
		}
	}
}

using UnityEngine;

namespace IFSCL.Save
{
	/// <summary>
	/// Checksum of the save state; Compare puts the match result in the static res field.
	/// </summary>
	[System.Serializable]
	public class HkData
	{
		public readonly int hkValue;

		public static bool res;

		public HkData(RealPlayerData gdRP, RealWorldData gdRW, LyokoGuerrierData gdHm, RealUnitData gdRu, ProgramsFData gdPRG)
		{
			hkValue = GenerateValue(gdRP, gdRW, gdHm, gdRu, gdPRG);
		}

		public static void Compare(HkData hkData, RealPlayerData gdRP, RealWorldData gdRW, LyokoGuerrierData gdHm, RealUnitData gdRu, ProgramsFData gdPRG)
		{
			var currentState = GenerateValue(gdRP, gdRW, gdHm, gdRu, gdPRG);
			res = hkData.hkValue == currentState;
		}

		public static int GenerateValue(RealPlayerData gdRP, RealWorldData gdRW, LyokoGuerrierData gdHm, RealUnitData gdRu, ProgramsFData gdPRG)
		{
			// Plain int sum, so it overflows by wrapping. It depends on the order of programs
			// because k grows with each entry.
			var j = gdRP.cBase + gdRP.lc * 2 + Mathf.FloorToInt(gdRP.pos.x);
			j += gdRW.lpOcs;
			j += gdRP.csType;
			foreach (LyokoGuerrierSubData o3 in gdHm.liste)
			{
				j += o3.realCostume + o3.lyokoCostume + o3.charID;
				// The two constants for each flag differ, so a flipped flag changes the total.
				j += o3.isKSC ? 33 : 77;
				// isBKSC: no version of LyokoGuerrierSubData holds this flag, so it is left out of the sum
				// (the sum is made the same way on save and on load).
				// j += o3.isBKSC ? 8 : 88;
				j += o3.ga ? 24 : 12;
			}
			foreach (RealUnitSubData u in gdRu.liste)
			{
				j += u.lc * u.charID * 2;
				j += u.isPlayer ? 24 : 12;
				j += u.wt * 2;
			}
			var k = 0;
			foreach (PrgSubData p in gdPRG.prgSubData)
			{
				j += p.installed ? (24 + k) : (12 + k);
				j += p.ocs;
				k++;
			}
			return j;
		}
	}
}

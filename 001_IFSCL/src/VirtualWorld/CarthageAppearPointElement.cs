/*
 * Hands out spawn positions for monsters and vehicles. Each instance registers itself on Awake
 * into one of four static lists, chosen by its type and by whether it is a south-pole point. The
 * static getters walk those lists round-robin with per-list cursors. Core and garage points come
 * instead from arrays in VarG.carthageParam. RazALL_CarthageAppearPoints empties the four lists so
 * that freshly awakened points can register again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;

namespace IFSCL.VirtualWorld
{
	public class CarthageAppearPointElement : CarthageElement
	{
		public bool isSouthPole_Point;
		public AppearPointType type;
		/// <summary>
		/// The four lists and their cursors are static, so they are shared by every instance and
		/// outlive any single scene object until cleared.
		/// </summary>
		public static List<CarthageAppearPointElement> monsterAppearPoints_South = new List<CarthageAppearPointElement>();
		public static List<CarthageAppearPointElement> monsterAppearPoints = new List<CarthageAppearPointElement>();

		public static List<CarthageAppearPointElement> vehicleAppearPoints_South =
			new List<CarthageAppearPointElement>();

		public static List<CarthageAppearPointElement> vehicleAppearPoints = new List<CarthageAppearPointElement>();
		/// <summary>
		/// Pools of core and garage points that have not yet been removed. Each is refilled from
		/// the full array once it runs empty.
		/// </summary>
		public static List<CarthageElement> appearPoint_LeftIn_CORE = new List<CarthageElement>();
		public static List<CarthageElement> appearPoint_LeftIn_GARAGESKID = new List<CarthageElement>();
		public static int shuffleMonsterAppearPoint_South;
		public static int shuffleMonsterAppearPoint;
		public static int shuffleVehicleAppearPoint_South;
		public static int shuffleVehicleAppearPoint;

		/// <summary>
		/// Init runs before registration. Types other than manta and vehicle are never added to any
		/// list.
		/// </summary>
		public void Awake()
		{
			Init();
			switch (type)
			{
				case AppearPointType.manta:
					if (isSouthPole_Point)
					{
						monsterAppearPoints_South.Add(this);
					}
					else
					{
						monsterAppearPoints.Add(this);
					}

					break;
				case AppearPointType.vehicle:
					if (isSouthPole_Point) vehicleAppearPoints_South.Add(this);
					else
						vehicleAppearPoints.Add(this);
					break;
			}
		}

		/// <summary>
		/// The index is drawn over the whole coreAppearPoints array, with an exclusive upper bound.
		/// The returned point is therefore any entry of that array, and the leftover pool only
		/// records the removal. Nulls are then filtered out of the pool.
		/// </summary>
		public static CarthageElement Get_MonsterCoreAppearPoint()
		{
			if (appearPoint_LeftIn_CORE.Count == 0)
			{
				foreach (var appearPoint in VarG.carthageParam.coreAppearPoints)
					appearPoint_LeftIn_CORE.Add(appearPoint);
			}

			var count = Random.Range(0, VarG.carthageParam.coreAppearPoints.Length);
			appearPoint_LeftIn_CORE.Remove(VarG.carthageParam.coreAppearPoints[count]);
			appearPoint_LeftIn_CORE = appearPoint_LeftIn_CORE.Where(item => item != null).ToList();
			return VarG.carthageParam.coreAppearPoints[count];
		}

		/// <summary>
		/// Works like Get_MonsterCoreAppearPoint, using garageAppearPoints and its own pool.
		/// </summary>
		public static CarthageElement Get_MonsterGarageAppearPoint()
		{
			if (appearPoint_LeftIn_GARAGESKID.Count == 0)
			{
				foreach (var appearPoint in VarG.carthageParam.garageAppearPoints)
					appearPoint_LeftIn_GARAGESKID.Add(appearPoint);
			}

			var count = Random.Range(0, VarG.carthageParam.garageAppearPoints.Length);
			appearPoint_LeftIn_GARAGESKID.Remove(VarG.carthageParam.garageAppearPoints[count]);
			appearPoint_LeftIn_GARAGESKID = appearPoint_LeftIn_GARAGESKID.Where(item => item != null).ToList();
			return VarG.carthageParam.garageAppearPoints[count];
		}

		/// <summary>
		/// The cursor advances before the read and wraps to 0 once it sits on the last index. With
		/// 3 points and the cursor at 0, calls return indices 1, 2, 0, 1 and so on. On an empty
		/// list, Count - 1 is -1, so the cursor resets to 0 and indexing throws. A null or
		/// destroyed entry throws with the cursor value.
		/// </summary>
		public static CarthageAppearPointElement Get_MonsterAppearPoint(bool onSouthPole = false)
		{
			if (onSouthPole)
			{
				if (shuffleMonsterAppearPoint_South >= monsterAppearPoints_South.Count - 1)
					shuffleMonsterAppearPoint_South = 0;
				else
					shuffleMonsterAppearPoint_South++;
				if (monsterAppearPoints_South[shuffleMonsterAppearPoint_South] == null)
					throw new Exception("monsterAppearPoints_South - NOT FOUND - CALL EVDEVO! - ID: " +
					                    shuffleMonsterAppearPoint_South);
				return monsterAppearPoints_South[shuffleMonsterAppearPoint_South];
			}
			else
			{
				if (shuffleMonsterAppearPoint >= monsterAppearPoints.Count - 1)
					shuffleMonsterAppearPoint = 0;
				else
					shuffleMonsterAppearPoint++;
				if (monsterAppearPoints[shuffleMonsterAppearPoint] == null)
					throw new Exception("monsterAppearPoints NOT FOUND - CALL EVDEVO! - ID: " +
					                    shuffleMonsterAppearPoint);
				return monsterAppearPoints[shuffleMonsterAppearPoint];
			}
		}

		/// <summary>
		/// Same round-robin scheme as Get_MonsterAppearPoint, with the vehicle lists and their own
		/// cursors.
		/// </summary>
		public static CarthageAppearPointElement Get_VehicleAppearPoint(bool onSouthPole = false)
		{
			if (onSouthPole)
			{
				if (shuffleVehicleAppearPoint_South >= vehicleAppearPoints_South.Count - 1)
					shuffleVehicleAppearPoint_South = 0;
				else
					shuffleVehicleAppearPoint_South++;
				if (vehicleAppearPoints_South[shuffleVehicleAppearPoint_South] == null)
					throw new Exception("vehicleAppearPoints_South - ID: " + shuffleVehicleAppearPoint_South);
				return vehicleAppearPoints_South[shuffleVehicleAppearPoint_South];
			}
			else
			{
				if (shuffleVehicleAppearPoint >= vehicleAppearPoints.Count - 1)
					shuffleVehicleAppearPoint = 0;
				else
					shuffleVehicleAppearPoint++;
				Debug.Log("shuffleVehicleAppearPoint - ID: " + shuffleVehicleAppearPoint + " listeCount " +
				          vehicleAppearPoints.Count);
				if (vehicleAppearPoints[shuffleVehicleAppearPoint] == null)
					throw new Exception("vehicleAppearPoints NOT FOUND -ID: " + shuffleVehicleAppearPoint);
				return vehicleAppearPoints[shuffleVehicleAppearPoint];
			}
		}

		/// <summary>
		/// Cursors and the core and garage pools are left as they are. A cursor beyond the new
		/// Count still wraps to 0 on the next getter call, because of the &gt;= Count - 1 check.
		/// </summary>
		public static void RazALL_CarthageAppearPoints()
		{
			monsterAppearPoints_South.Clear();
			monsterAppearPoints.Clear();
			vehicleAppearPoints_South.Clear();
			vehicleAppearPoints.Clear();
		}
	}
}

/*
 * A bus on the real-world map whose attack countdown is the distance it has driven along a path
 * supplied through ProgramsBridge delegates. While it is the attack target and not ended, each
 * DoUpdate advances it by speed per second, moves its map marker and converts the distance to a
 * percentage. Reaching 100 ends the game as a failure and resets the bus. Each instance registers
 * itself in the static list that RealMapItem ticks and resets.
 */
using IFSCL.Database;
using IFSCL.Save;
using IFSCL.UI;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.Programs
{
	[Serializable]
	public class RealAutobus : RealMapItem
	{
		public static List<RealMapItem> liste = new List<RealMapItem>();

		[SerializeField]
		public float distanceTraveled;

		public float totalPercentTraveled;

		[SerializeField]
		private float speed = 1.5f;

		public static bool doReport = false;

		public override RealMapItemType GetItemType()
		{
			return RealMapItemType.autobus;
		}

		/// <summary>
		/// Joins the list before BasicLoad. Saved distance and percentage are restored, and a new
		/// bus starts at zero.
		/// </summary>
		public RealAutobus(RealMapItemAutobusData _data = null)
		{
			if (!liste.Contains(this))
			{
				liste.Add(this);
			}
			BasicLoad(_data);
			if (_data == null)
			{
				distanceTraveled = 0f;
				totalPercentTraveled = 0f;
			}
			else
			{
				distanceTraveled = _data.distanceTraveled;
				totalPercentTraveled = _data.totalPercentTraveled;
			}
		}

		public override string GetRandomIdentifier()
		{
			return UnityEngine.Random.Range(1111, 9999).ToString();
		}

		public override void OnTowerDeactivated()
		{
			ended = true;
		}

		/// <summary>
		/// Does not call the base reset; clears ended itself.
		/// </summary>
		public override void Raz()
		{
			ended = false;
			distanceTraveled = 0f;
			totalPercentTraveled = 0f;
			if (RealMapItem.attackTarget == this)
			{
				RealMapItem.attackTarget = null;
			}
		}

		public override void SetupAttackTarget()
		{
			distanceTraveled = 0f;
			totalPercentTraveled = 0f;
			RealMapItem.attackTarget = this;
		}

		public void DBG_SetupAsAttackTarget()
		{
			RealMapItem.attackTarget = this;
			DoUpdate();
		}

		public override void DoUpdate()
		{
			// Does nothing for non-target buses, ended ones, or while the lckXanaEarthLink story
			// constant is on.
			if (RealMapItem.attackTarget != this || ended || StoryConstantList.GetREF(StoryConstantType.lckXanaEarthLink).IsOn())
			{
				return;
			}
			// Zero speed is only logged; the bus then never advances.
			if (speed == 0f)
			{
				Debug.LogError("speed cannot be at 0");
			}
			// While ndecelerated is set, the distance stays put, but the marker and percentage are
			// still refreshed.
			if (!ndecelerated)
			{
				distanceTraveled += speed * Time.deltaTime;
			}
			ProgramsBridge.gmapSetAutobusItemPosition?.Invoke(GetPosition());
			// Without a path-length delegate the length falls back to 1, so distance 0.5 gives
			// 50%. With a length of 60 and speed 1.5, 100% comes after 40 seconds.
			totalPercentTraveled = distanceTraveled / (ProgramsBridge.gmapAutobusPathLength?.Invoke() ?? 1f) * 100f;
			if (totalPercentTraveled >= 100f)
			{
				OnCountdownComplete();
			}
		}

		public override Vector3 GetPosition()
		{
			return ProgramsBridge.gmapAutobusPointAtDistance?.Invoke(distanceTraveled) ?? Vector3.zero;
		}

		public override void ResetCountdown()
		{
			distanceTraveled = 0f;
		}

		public override void AlmostEndCountdown()
		{
			// Places the bus 30 units short of the end, which is 20 seconds at speed 1.5; with no
			// path delegate, 30 - 30 gives distance 0.
			distanceTraveled = (ProgramsBridge.gmapAutobusPathLength?.Invoke() ?? 30f) - 30f;
		}

		public override void OnCountdownComplete()
		{
			// Only the current target ends the game. Raz then clears the target, the distance
			// and ended.
			if (this == RealMapItem.attackTarget)
			{
				ended = true;
				GameEnd.CallGameEnded("gameOver_autobus", true, ResultType.Fail);
			}
			Raz();
		}

		public static void LoadFromGameSave(RealMapItemAutobusData _data)
		{
			new RealAutobus(_data);
		}
	}
}

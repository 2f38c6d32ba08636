/*
 * Tracks an autobus map item's progress as a distance along the global map's autobus path, and
 * ends the game in failure once that distance covers the whole path. Each constructed instance
 * adds itself to the static list, and UpdateTimersFast runs DoUpdate on every entry. Only the
 * instance that is the current attack target advances. Raz clears progress and releases the attack
 * target, and EndCountdown calls it after reporting the loss.
 */
using System;
using System.Collections.Generic;
using IFSCL.Save;
using PathCreation;
using UnityEngine;

namespace IFSCL
{
	public class RealAutobus : RealMapItem
	{
		[SerializeField]
		public float distanceTraveled;

		public float totalPercentTraveled;

		/// <summary>
		/// UpdateTimersFast casts every entry to RealAutobus, so only autobus items can be stored
		/// here.
		/// </summary>
		public static List<RealMapItem> liste = new List<RealMapItem>();

		public static bool doReport = false;

		[SerializeField]
		private float speed = 1.5f;

		public void DBG_SetupAsAttackTarget()
		{
			attackTarget = this;
			GlobalMap3D.instance = GameObject.Find("GlobalMap3D").GetComponent<GlobalMap3D>();
			DoUpdate();
		}

		public static void LoadFromGameSave(RealMapItemAutobusData _data)
		{
			new RealAutobus(_data);
		}

		public override void DoUpdate()
		{
			if (attackTarget != this)
			{
				return;
			}
			if (ended)
			{
				return;
			}
			if (StoryConstantList.GetREF(StoryConstantType.lckXanaTerrestre).IsOn())
			{
				return;
			}
			if (speed == 0f)
			{
				Debug.LogError("speed cannot be at 0");
			}
			// Distance grows by speed times frame time; at the default 1.5, a 0.02-second frame
			// adds 0.03 units.
			if (!ndecelerated)
			{
				distanceTraveled += speed * Time.deltaTime;
			}
			GlobalMap3D.instance.autobusItem.transform.position = GetPosition();
			// Share of the path covered, e.g. 75 units on a 300-unit path gives 25.
			totalPercentTraveled = distanceTraveled / GlobalMap3D.instance.pathAutobus.path.length * 100f;
			if (totalPercentTraveled >= 100f)
			{
				EndCountdown();
			}
		}

		public RealAutobus(RealMapItemAutobusData _data = null)
		{
			if (!liste.Contains(this))
			{
				liste.Add(this);
			}
			BasicLoad(_data);
			// Without saved data, progress starts at zero; otherwise it resumes from the saved
			// distance and percent.
			if (_data == null)
			{
				distanceTraveled = 0f;
				totalPercentTraveled = 0f;
				return;
			}
			distanceTraveled = _data.distanceTraveled;
			totalPercentTraveled = _data.totalPercentTraveled;
		}

		public override void SetupAttackTarget()
		{
			distanceTraveled = 0f;
			totalPercentTraveled = 0f;
			attackTarget = this;
		}

		public override RealMapItemType GetItemType()
		{
			return RealMapItemType.autobus;
		}

		public override void AlmostEndCountdown()
		{
			// Places the bus 30 units before the path's end, so the next advancing update comes
			// close to finishing.
			distanceTraveled = GlobalMap3D.instance.pathAutobus.path.length - 30f;
		}

		public override void ResetCountdown()
		{
			distanceTraveled = 0f;
		}

		public override Vector3 GetPosition()
		{
			return GlobalMap3D.instance.pathAutobus.path.GetPointAtDistance(distanceTraveled);
		}

		public static void UpdateTimersFast()
		{
			foreach (RealMapItem item in liste)
			{
				((RealAutobus)item).DoUpdate();
			}
		}

		public override string GetRandomIdentifier()
		{
			// The integer overload of Range excludes its upper bound, so the result falls between
			// 1111 and 9998.
			return UnityEngine.Random.Range(1111, 9999).ToString();
		}

		public override void OnTowerDeactivated()
		{
			ended = true;
		}

		public override void Raz()
		{
			ended = false;
			distanceTraveled = 0f;
			totalPercentTraveled = 0f;
			if (attackTarget == this)
			{
				attackTarget = null;
			}
		}

		public override void EndCountdown()
		{
			// Only the active target reports the game over, but every instance is reset afterward.
			if (this == attackTarget)
			{
				ended = true;
				Results.CallGameEnded("gameOver_autobus", true, ResultType.Fail);
			}
			Raz();
		}
	}
}

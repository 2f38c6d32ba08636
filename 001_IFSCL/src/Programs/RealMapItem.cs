/*
 * Base class for all real-world map items and the static hub that manages them. Each subclass
 * keeps its own static liste, which this class reaches through GetListByType. New games get a
 * batch of fresh items per type, while loaded games rebuild items from save data. One random item
 * becomes the shared attackTarget; UpdateTimersFast ticks every list, and
 * RazAll_FromRestart_Fenleren resets them. The virtual hooks here log a critical message, so each
 * subclass overrides what its type supports.
 */
using IFSCL.Database;
using IFSCL.RealWorld;
using IFSCL.Save;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace IFSCL.Programs
{
	public abstract class RealMapItem
	{
		/// <summary>
		/// The single item under attack, shared across all types. Set by SetupAttackTarget
		/// overrides or save loading, and cleared by Raz.
		/// </summary>
		public static RealMapItem attackTarget;

		public string identifiant = "";

		public bool ended;

		public bool ndecelerated;

		/// <summary>
		/// Called from each subclass constructor after the item has joined its list. Saved data
		/// restores identity and state; a new item only gets a random identifier from the subclass,
		/// keeping ended and ndecelerated false.
		/// </summary>
		public void BasicLoad(RealMapItemData _baseData)
		{
			if (_baseData != null)
			{
				identifiant = _baseData.identifiant;
				ended = _baseData.ended;
				// Goes through the virtual setter so that a subclass override also sees the saved
				// value.
				SetNDecelerated(_baseData.ndecelerated);
			}
			else
			{
				identifiant = GetRandomIdentifier();
			}
		}

		public virtual void SetNDecelerated(bool onOff)
		{
			ndecelerated = onOff;
		}

		public virtual string GetRandomIdentifier()
		{
			return "noNAME";
		}

		public virtual RealMapItemType GetItemType()
		{
			return RealMapItemType.none;
		}

		/// <summary>
		/// Default reset. Several subclasses override it without calling it, so they leave ended
		/// untouched.
		/// </summary>
		public virtual void Raz()
		{
			ended = false;
			if (attackTarget == this)
			{
				attackTarget = null;
			}
		}

		public virtual void AlmostEndCountdown()
		{
			MSG.AffCriticalInfo("AlmostEndCountdown not yet supported for this type of item");
		}

		public virtual void OnTowerDeactivated()
		{
		}

		public virtual void ResetCountdown()
		{
			MSG.AffCriticalInfo("ResetCountdown not yet supported for this type of item");
		}

		public virtual void OnCountdownComplete()
		{
			MSG.AffCriticalInfo("EndCountdown not yet supported for this type of item");
		}

		public virtual void DoUpdate()
		{
		}

		/// <summary>
		/// Ticks every item of every type in a fixed order. In the shown overrides, only a target
		/// bus moves; satellites and types without a DoUpdate override do nothing.
		/// </summary>
		public static void UpdateTimersFast()
		{
			foreach (RealMapItem meteore in RealMeteore.liste)
			{
				meteore.DoUpdate();
			}
			foreach (RealMapItem autobus in RealAutobus.liste)
			{
				autobus.DoUpdate();
			}
			foreach (RealMapItem pylon in RealPylon.liste)
			{
				pylon.DoUpdate();
			}
			foreach (RealMapItem satellite in RealSatellite.liste)
			{
				satellite.DoUpdate();
			}
			foreach (RealMapItem train in RealTrain.liste)
			{
				train.DoUpdate();
			}
			foreach (RealMapItem fighterAircraft in RealFighterAircraft.liste)
			{
				fighterAircraft.DoUpdate();
			}
			foreach (RealMapItem gravityCenter in RealGravityCenter.liste)
			{
				gravityCenter.DoUpdate();
			}
			foreach (RealMapItem sismicCenter in RealSismicCenter.liste)
			{
				sismicCenter.DoUpdate();
			}
			foreach (RealMapItem weatherCalculation in RealWeatherCalculation.liste)
			{
				weatherCalculation.DoUpdate();
			}
		}

		public virtual Vector3 GetPosition()
		{
			MSG.AffCriticalInfo("GetPosition not yet supported for this type of item");
			return Vector3.zero;
		}

		/// <summary>
		/// True only when the current target's exact runtime class matches the asked type. Types
		/// without a case, and a null target, give false.
		/// </summary>
		public static bool IsDanger(RealMapItemType _atkType)
		{
			if (attackTarget != null)
			{
				switch (_atkType)
				{
				case RealMapItemType.meteor:
					return attackTarget.GetType() == typeof(RealMeteore);
				case RealMapItemType.militarySat:
					return attackTarget.GetType() == typeof(RealSatellite);
				case RealMapItemType.train:
					return attackTarget.GetType() == typeof(RealTrain);
				case RealMapItemType.autobus:
					return attackTarget.GetType() == typeof(RealAutobus);
				case RealMapItemType.pylon:
					return attackTarget.GetType() == typeof(RealPylon);
				case RealMapItemType.gravityCenter:
					return attackTarget.GetType() == typeof(RealGravityCenter);
				case RealMapItemType.fighterAircraft:
					return attackTarget.GetType() == typeof(RealFighterAircraft);
				case RealMapItemType.sismicCenter:
					return attackTarget.GetType() == typeof(RealSismicCenter);
				case RealMapItemType.weatherCalculation:
					return attackTarget.GetType() == typeof(RealWeatherCalculation);
				}
			}
			return false;
		}

		public virtual void SetupAttackTarget()
		{
			MSG.AffCriticalInfo("setup attack target not yet supported for this type of item");
		}

		/// <summary>
		/// Calls Raz on each item of each type, which also clears attackTarget whichever type holds
		/// it.
		/// </summary>
		public static void RazAll_FromRestart_Fenleren()
		{
			foreach (RealMeteore meteore in RealMeteore.liste.Cast<RealMeteore>())
			{
				meteore.Raz();
			}
			foreach (RealSatellite satellite in RealSatellite.liste.Cast<RealSatellite>())
			{
				satellite.Raz();
			}
			foreach (RealTrain train in RealTrain.liste.Cast<RealTrain>())
			{
				train.Raz();
			}
			foreach (RealAutobus autobus in RealAutobus.liste.Cast<RealAutobus>())
			{
				autobus.Raz();
			}
			foreach (RealPylon pylon in RealPylon.liste.Cast<RealPylon>())
			{
				pylon.Raz();
			}
			foreach (RealGravityCenter gravityCenter in RealGravityCenter.liste.Cast<RealGravityCenter>())
			{
				gravityCenter.Raz();
			}
			foreach (RealFighterAircraft fighterAircraft in RealFighterAircraft.liste.Cast<RealFighterAircraft>())
			{
				fighterAircraft.Raz();
			}
			foreach (RealSismicCenter sismicCenter in RealSismicCenter.liste.Cast<RealSismicCenter>())
			{
				sismicCenter.Raz();
			}
			foreach (RealWeatherCalculation weatherCalculation in RealWeatherCalculation.liste.Cast<RealWeatherCalculation>())
			{
				weatherCalculation.Raz();
			}
		}

		/// <summary>
		/// Returns the live static list itself, so callers clear, fill and index it directly. An
		/// unknown type logs an error and returns null.
		/// </summary>
		public static List<RealMapItem> GetListByType(RealMapItemType _rType)
		{
			switch (_rType)
			{
			case RealMapItemType.meteor:
				return RealMeteore.liste;
			case RealMapItemType.militarySat:
				return RealSatellite.liste;
			case RealMapItemType.train:
				return RealTrain.liste;
			case RealMapItemType.autobus:
				return RealAutobus.liste;
			case RealMapItemType.pylon:
				return RealPylon.liste;
			case RealMapItemType.gravityCenter:
				return RealGravityCenter.liste;
			case RealMapItemType.fighterAircraft:
				return RealFighterAircraft.liste;
			case RealMapItemType.sismicCenter:
				return RealSismicCenter.liste;
			case RealMapItemType.weatherCalculation:
				return RealWeatherCalculation.liste;
			default:
				Debug.LogError("GetListByType not implemented for " + _rType);
				return null;
			}
		}

		/// <summary>
		/// Linear search by identifier, where the first match wins. A missing name returns null; it
		/// is logged as critical only when canBeNull is false, otherwise as a plain log.
		/// </summary>
		public static RealMapItem GetByName(RealMapItemType _rType, string _identifiant, bool canBeNull = true)
		{
			foreach (RealMapItem item in GetListByType(_rType))
			{
				if (item.identifiant == _identifiant)
				{
					return item;
				}
			}
			if (!canBeNull)
			{
				MSG.AffCriticalInfo("Couldn't find mapItem of name " + _identifiant);
			}
			else
			{
				Debug.Log("Couldn't find mapItem of name " + _identifiant);
			}
			return null;
		}

		public static RealMapItem GetRandomItem(RealMapItemType _rType)
		{
			if (GetListByType(_rType).Count == 0)
			{
				MSG.AffCriticalInfo("list type " + _rType.ToString() + " is of count 0");
				return null;
			}
			// Integer Random.Range excludes the maximum, so the index runs from 0 to Count-1, e.g.
			// Count 19 gives 0 to 18.
			return GetListByType(_rType)[UnityEngine.Random.Range(0, GetListByType(_rType).Count)];
		}

		/// <summary>
		/// Always empties the type's list first. Only a new game, marked by
		/// currentGameLoadedFromAnySave == -1, refills it here; otherwise items come back through
		/// LoadFromGameSave.
		/// </summary>
		public static void Initialisation(RealMapItemType _rType)
		{
			GetListByType(_rType).Clear();
			if (VarG.currentGameLoadedFromAnySave != -1)
			{
				return;
			}
			switch (_rType)
			{
			case RealMapItemType.meteor:
			{
				// Starts at 1 and stops below 20, so 19 items; the last four types get 4 each. The
				// constructors shown add each new item to its list.
				for (int i = 1; i < 20; i++)
				{
					new RealMeteore();
				}
				break;
			}
			case RealMapItemType.militarySat:
			{
				for (int i = 1; i < 20; i++)
				{
					new RealSatellite();
				}
				break;
			}
			case RealMapItemType.train:
			{
				for (int i = 1; i < 20; i++)
				{
					new RealTrain();
				}
				break;
			}
			case RealMapItemType.autobus:
			{
				for (int i = 1; i < 20; i++)
				{
					new RealAutobus();
				}
				break;
			}
			case RealMapItemType.pylon:
			{
				for (int i = 1; i < 20; i++)
				{
					new RealPylon();
				}
				break;
			}
			case RealMapItemType.gravityCenter:
			{
				for (int i = 1; i < 5; i++)
				{
					new RealGravityCenter();
				}
				break;
			}
			case RealMapItemType.fighterAircraft:
			{
				for (int i = 1; i < 5; i++)
				{
					new RealFighterAircraft();
				}
				break;
			}
			case RealMapItemType.sismicCenter:
			{
				for (int i = 1; i < 5; i++)
				{
					new RealSismicCenter();
				}
				break;
			}
			case RealMapItemType.weatherCalculation:
			{
				for (int i = 1; i < 5; i++)
				{
					new RealWeatherCalculation(null);
				}
				break;
			}
			default:
				Debug.LogError("Initialisation not implemented for " + _rType);
				break;
			}
		}

		public static void ConfirmAttack(RealMapItemType _rType)
		{
			switch (_rType)
			{
			// Supported types fall through to the pick below; any other type logs an error and
			// returns.
			case RealMapItemType.meteor:
			case RealMapItemType.militarySat:
			case RealMapItemType.train:
			case RealMapItemType.autobus:
			case RealMapItemType.pylon:
			case RealMapItemType.gravityCenter:
			case RealMapItemType.fighterAircraft:
			case RealMapItemType.sismicCenter:
			case RealMapItemType.weatherCalculation:
				break;
			default:
				Debug.LogError("ConfirmAttack not implemented for " + _rType);
				return;
			}
			RealMapItem randomItem = GetRandomItem(_rType);
			// Types without an override only log a critical message; the bus resets its distance
			// and becomes the target.
			randomItem.SetupAttackTarget();
			Debug.Log("confirmed Attack on " + randomItem.identifiant);
		}

		/// <summary>
		/// Restores meteors, weather calculations, satellites, trains, buses and pylons from save
		/// data, then relinks the target by type and identifier. Each constructor appends to its
		/// list.
		/// </summary>
		public static void LoadFromGameSave(ProgramsFData _data)
		{
			foreach (RealMapItemMeteoreData rmiMeteore in _data.rmiMeteores)
			{
				RealMeteore.LoadFromGameSave(rmiMeteore);
			}
			foreach (RealMapItemWeatherCalculationData rmiWeatherCalculation in _data.rmiWeather)
			{
				RealWeatherCalculation.LoadFromGameSave(rmiWeatherCalculation);
			}
			foreach (RealMapItemSatelliteData rmiSatellite in _data.rmiSatellites)
			{
				RealSatellite.LoadFromGameSave(rmiSatellite);
			}
			foreach (RealMapItemTrainData rmiTrain in _data.rmiTrains)
			{
				RealTrain.LoadFromGameSave(rmiTrain);
			}
			foreach (RealMapItemAutobusData rmiAutobus in _data.rmiAutobus)
			{
				RealAutobus.LoadFromGameSave(rmiAutobus);
			}
			foreach (RealMapItemPylonData rmiPylon in _data.rmiPylons)
			{
				RealPylon.LoadFromGameSave(rmiPylon);
			}
			// An empty saved identifier means no target was saved; a failed lookup leaves
			// attackTarget null.
			if (_data.rmiAtkIdentifiant != "")
			{
				attackTarget = GetByName((RealMapItemType)_data.rmiAtkType, _data.rmiAtkIdentifiant);
			}
		}
	}
}

/*
 * Keeps a static registry of every Vehicle whose Awake has run, finds them by the name GetNom
 * returns, and restores saved vehicle state by matching each saved entry against that registry.
 * Each vehicle holds its riders in utilisateurListe, with the first entry treated as the driver,
 * and a linked LyokoGuide. A vehicle counts as materialised only when its status is created and it
 * has a guide. Base versions of the materialisation, battle and torpedo hooks do nothing, return
 * zero or log an error. Saved entries are only applied to vehicles already registered, so Awake
 * must run before LoadFromSavegame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using IFSCL.Programs;
using IFSCL.Save;



namespace IFSCL.VirtualWorld
{
	public class Vehicle : VirtualBuild
	{
		public LyokoGuide linkedLGuide;

		public EnergieNeeder energyProfile;

		public List<CharacterBase> utilisateurListe;

		/// <summary>
		/// Static list shared by all instances, emptied only by RAZ_ALL_FromRestart and
		/// ClearLikeDomainReload.
		/// </summary>
		public static List<Vehicle> vehiclesList = new List<Vehicle>();

		public void Awake()
		{
			// The Contains check stops a repeated Awake from adding the same vehicle twice.
			if (!vehiclesList.Contains(this))
			{
				vehiclesList.Add(this);
			}
		}

		public virtual void OnHullOrShield_Change()
		{
		}

		/// <summary>
		/// Linear search that returns the first name match, or null when none matches.
		/// </summary>
		public static Vehicle GetByNom(string _n)
		{
			foreach (Vehicle vehicle in vehiclesList)
			{
				if (vehicle.GetNom() == _n)
				{
					return vehicle;
				}
			}
			return null;
		}

		public static bool IsVehicle(string _vehicleName)
		{
			return OverVehicle.IsOverV(_vehicleName) || SeaVehicle.IsSeaV(_vehicleName);
		}

		public static void LoadFromSavegame(IFSCL.Save.VehiclesData _data)
		{
			if (_data == null)
			{
				return;
			}
			foreach (IFSCL.Save.VehicleSubData value in _data.vehicles)
			{
				Debug.Log("load vehicleSubData " + value.nom);
				if (GetByNom(value.nom) != null)
				{
					Debug.Log("load vehicleSubData " + value.nom + " found");
					// Only entries whose name contains "over" and whose vbs is 2 get a new guide
					// at the saved local position in the saved territory, plus their saved pv. The
					// cast assumes such a vehicle is an OverVehicle.
					if (value.nom.Contains("over") && value.vbs == 2)
					{
						LyokoGuide lyokoGuide = LyokoGuide.Create(value.nom, CRDManager.C(Territoire.GetByName(value.tName), value.localPos, true), 0, false, true, false, null, null);
						GetByNom(value.nom).linkedLGuide = lyokoGuide;
						(GetByNom(value.nom) as OverVehicle).pv = value.pv;
					}
					// A chara of 0 is skipped. Otherwise, a vehicle without "over" in its name is
					// cast to SeaVehicle and given that character's warrior as driver.
					if (value.chara != 0 && !value.nom.Contains("over"))
					{
						(GetByNom(value.nom) as SeaVehicle).SetSeaDriver(LyokoGuerrier.GetByCharacter((CharacterBase)value.chara));
					}
				}
			}
		}

		public static void RAZ_ALL_FromRestart()
		{
			vehiclesList.Clear();
		}

		public static void ClearLikeDomainReload()
		{
			vehiclesList.Clear();
		}

		public virtual void OnGuideDemater(DematerOriginType dematerOrigin)
		{
			Debug.LogError("OnGuideDemater EMPTY, not override");
		}

		public virtual void FinishMater(LyokoGuide _newlinkedLGuide)
		{
			Debug.LogError("FinishMater EMPTY, not override");
		}

		public virtual void Devirtualiser(DematerOriginType _dematerOriginType)
		{
			// Does nothing unless a guide is linked and the vehicle is materialised.
			if ((bool)GetGuide() && IsMater())
			{
                GetGuide().Devirtualiser(false, _dematerOriginType, PreLw_DevirtType.classic);
			}
		}

		public LyokoGuide GetGuide()
		{
			return linkedLGuide;
		}

		public bool IsMater()
		{
			return GetStatus() == VirtualBuildStatus.created && GetGuide() != null;
		}

		public bool IsUsed()
		{
			// Any status other than the enum's default value counts as in use.
			return GetStatus() != default(VirtualBuildStatus);
		}

		public bool IsThereDriver()
		{
			return utilisateurListe.Count > 0;
		}

		public virtual bool IsDocked()
		{
			return false;
		}

		public virtual void OnEnterBattle()
		{
		}

		public virtual void OnExitBattle()
		{
		}

		public virtual int GetTORPEDO_Count()
		{
			return 0;
		}

		public virtual void SetTORPEDO_Count(int _a)
		{
		}

		public virtual void OperateTORPEDO(int _a)
		{
		}

		/// <summary>
		/// Returns CharacterBase.none for an empty list rather than failing.
		/// </summary>
		public CharacterBase GetConducteur()
		{
			if (utilisateurListe.Count == 0)
			{
				return CharacterBase.none;
			}
			return utilisateurListe[0];
		}

		public void AddUser(CharacterBase a)
		{
			utilisateurListe.Add(a);
		}

		public void RemoveUser(CharacterBase _lw)
		{
			utilisateurListe.Remove(_lw);
			// This is an exact type check, so subclasses of SeaVehicle keep their seaDriver here.
			if (base.GetType() == typeof(SeaVehicle) && LyokoGuerrier.GetByCharacter(_lw) == ((SeaVehicle)this).seaDriver)
			{
				((SeaVehicle)this).seaDriver = null;
			}
			// After the removal, if the new first rider is virtualised and its guide is in a tower
			// with a com card, the card's OnEnteringTower runs again.
			if (utilisateurListe.Count > 0 && LyokoGuerrier.GetByCharacter(utilisateurListe[0]).IsVirt())
			{
				LyokoGuide guide = LyokoGuerrier.GetByCharacter(utilisateurListe[0]).GetGuide(true);
				if (guide.HasComCard() && guide.inTour)
				{
					Debug.Log("force comcard update for remaningLG on the overv (which is " + utilisateurListe[0].ToString() + "), especially if vehicle was inside tower");
					PrgComCarte.GetCCByID(guide.numero_Ca).OnEnteringTower();
				}
			}
		}

		public void LeaveAllDrivers()
		{
			// Characters with no warrior or no guide are skipped. The list is cleared at the end
			// in every case.
			for (int i = 0; i < utilisateurListe.Count; i++)
			{
				LyokoGuerrier byCharacter = LyokoGuerrier.GetByCharacter(utilisateurListe[i]);
				if (byCharacter != null && byCharacter.GetGuide(true) != null)
				{
					byCharacter.GetGuide(true).vehicleProfile.GetOut_Vehicle(false, false, true);
				}
			}
			for (int j = 0; j < utilisateurListe.Count; j++)
			{
				LyokoGuerrier byCharacter2 = LyokoGuerrier.GetByCharacter(utilisateurListe[j]);
				if (byCharacter2 != null && byCharacter2.GetGuide(true) != null)
				{
					byCharacter2.GetGuide(true).vehicleProfile.GetOut_Vehicle(false, false, true);
				}
			}
			utilisateurListe.Clear();
		}

		/// <summary>
		/// Creating the list here keeps Count-based checks from meeting null before any rider is
		/// added.
		/// </summary>
		public Vehicle()
		{
			utilisateurListe = new List<CharacterBase>();
		}
	}

}

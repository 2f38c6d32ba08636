// Plain members of TowerAttack that the kept callers use, copied unchanged from TowerAttack.cs (an obfuscated build kept out of the build).
using RealMapItem = IFSCL.Programs.RealMapItem;
using RealMapItemType = IFSCL.Programs.RealMapItemType;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace IFSCL.RealWorld
{
	public partial class TowerAttack : MonoBehaviour
	{
		/// <summary>
		/// Reinforcement level. Renforcer adds one per successful call only while the level is
		/// below 2, so from 0 two paid calls reach the cap of 2.
		/// </summary>
		public int puissance;
		public Camps camp_origine;
		public VirtualWorld.Supercalculateur supercalculateurLink;
		public EnergieNeeder energyProfile;
		public VirtualWorld.Tour tourLink;
		public TowerAttackType typeAttaque;
		public bool recyclable;
		public LegacyAttackState attackState;
		/// <summary>
		/// SKIP_ASSAULT_COOLDOWN rewrites this to two seconds past TimeManager.REALTIME_countdowns.
		/// </summary>
		public DateTime dateTime_TillNextReuse;
		public Coroutine destabilizeHealthCC;
		public Coroutine replikaGenerateCC;
		public bool legacy_continousEarthDamages = true;
		public string nom = "noName";
		/// <summary>
		/// Creature controllers spawned for this attack; Init adds the sphere's controller for
		/// ElectricSphere.
		/// </summary>
		public List<RealXanaIA> linkedUnits = new List<RealXanaIA>();
		public int cR_secondes = 60;
		public float cR_milisecondes = 100;
		/// <summary>
		/// Raz_FromFenleren stops this timer on every registered attack.
		/// </summary>
		public MainTimer T_lastChance = new MainTimer(0);
		public float afterAtkCooldownSec = 2;

		/// <summary>
		/// The camp is looked up from the tower's activation, and campORIGINE is stored, before the
		/// state check, so an inactive attack still records its origin. Only an active attack below
		/// level 2 can grow, and each step is paid with the profile's maintenance cost from that
		/// camp. Without enough energy the level stays unchanged.
		/// </summary>
		public virtual void Renforcer(Camps campORIGINE = null)
		{
			DebugLogList.LogXanaATK("<color=orange>tentative Renforcement de la tour</color>");
			Camps camps = Camps.GetByName(tourLink.activation);
			if (campORIGINE != null)
			{
				this.camp_origine = campORIGINE;
			}
			if (attackState != LegacyAttackState.active)
			{
				return;
			}
			if (this.puissance < 2)
			{
				if (camps.energyProvider.HasEnoughEnergy(this.energyProfile.typeDepense.maintien))
				{
					camps.energyProvider.SendTo(this.energyProfile, this.energyProfile.typeDepense.maintien, false, false);
					int num = this.puissance;
					this.puissance = num + 1;
					return;
				}
				DebugLogList.LogXanaATK("pas assez d'énergie pour renforcer l'activation de la tour");
				return;
			}
			else
			{
				DebugLogList.LogXanaATK("limite de renforcemenent de l'activation de la tour atteinte");
				return;
			}
		}

		/// <summary>
		/// Order matters: typeAttaque is set before IsDirectAttack reads it, and the energy profile
		/// exists before the final payment. The attack goes into TowerAttack.liste once, even on
		/// repeated calls. If the maintenance cost can't be paid, attackState is left untouched.
		/// Otherwise it becomes active only when the tower's activation camp is Camps.xana, and
		/// inactive for any other camp.
		/// </summary>
		public virtual void Init(VirtualWorld.Tour tour, TowerAttackType type)
		{
			this.recyclable = false;
			DebugLogList.LogXanaATK("init Attaque Tour " + type.ToString() + "- call ENERGIE NEEDER");
			this.typeAttaque = type;
			if (type == TowerAttackType.DestabilizeHealth)
			{
				this.nom = "health issue";
			}
			else if (type == TowerAttackType.PrologueAtk)
			{
				this.nom = "";
			}
			else
			{
				this.nom = MSG.GetOptionNames("xana" + type.ToString());
			}
			this.tourLink = tour;
			this.energyProfile = new EnergieNeeder(DepensesEnergetiques.spectreTerrestre, this.tourLink.inUniverseID, "spectre");
			if (!TowerAttack.liste.Contains(this))
			{
				TowerAttack.liste.Add(this);
			}
			this.supercalculateurLink = this.tourLink.GetSuperc();
			DebugLogList.LogXanaATK("supercalculateurLink " + this.supercalculateurLink);
			Camps camps = Camps.GetByName(this.tourLink.activation);
			// This is the default from the type list; the switch below forces it to false for
			// PrologueAtk, ElectricSphere and ReplikaTranslateEnemies. ElectricSphere therefore
			// ends false even though IsDirectAttack lists it.
			this.legacy_continousEarthDamages = this.IsDirectAttack();
			switch (type)
			{
			case TowerAttackType.PrologueAtk:
				this.legacy_continousEarthDamages = false;
				break;
			case TowerAttackType.Meteor:
				RealMapItem.ConfirmAttack(RealMapItemType.meteor);
				break;
			case TowerAttackType.NuclearOverload:
				RealMapItem.ConfirmAttack(RealMapItemType.pylon);
				break;
			case TowerAttackType.ElectricSphere:
				this.linkedUnits.Add(RealGuide.CreateXanaMonster(CharacterBase.xana_sphere, this).xanaAI);
				this.legacy_continousEarthDamages = false;
				break;
			case TowerAttackType.SuicideAutobus:
				RealMapItem.ConfirmAttack(RealMapItemType.autobus);
				break;
			case TowerAttackType.RailwayAccident:
				RealMapItem.ConfirmAttack(RealMapItemType.train);
				break;
			case TowerAttackType.SatLazer:
				RealMapItem.ConfirmAttack(RealMapItemType.militarySat);
				break;
			case TowerAttackType.DestabilizeHealth:
				// The static target name is consumed here and reset to empty, so each health
				// attack needs its target set beforehand.
				if (TowerAttack.nextHealthDestabilize == "")
				{
					MSG.AffCriticalInfo("healthDestabilizeTarget needed");
				}
				LyokoGuerrier.GetByName(TowerAttack.nextHealthDestabilize).dnaProtocols.StartHealthDestabilization();
				TowerAttack.nextHealthDestabilize = "";
				this.destabilizeHealthCC = base.StartCoroutine(this.HealthDestabilizationLoop());
				break;
			case TowerAttackType.ReplikaTranslateEnemies:
				this.GenerateReplikaEnemies();
				this.legacy_continousEarthDamages = false;
				break;
			}
			if (camps.energyProvider.HasEnoughEnergy(this.energyProfile.typeDepense.maintien))
			{
				camps.energyProvider.SendTo(this.energyProfile, this.energyProfile.typeDepense.maintien, false, false);
				if (camps == Camps.xana)
				{
					this.attackState = LegacyAttackState.active;
					return;
				}
				this.attackState = LegacyAttackState.inactive;
				return;
			}
			else
			{
				DebugLogList.LogXanaATK("pas assez d'énergie pour creer spectre");
				return;
			}
		}

		/// <summary>
		/// Turns a family type into a concrete variant picked at random; any other type comes back
		/// unchanged. The int overload of Random.Range excludes its maximum, so Range(0, 4) for
		/// HumanXanatif yields 0 to 3: MIB, Teacher, Student or Criminal.
		/// </summary>
		private static TowerAttackType DoDetailTowerType(TowerAttackType towerType)
		{
			int num = 0;
			switch (towerType)
			{
			case TowerAttackType.SwarmXanatif:
				num = Mathf.FloorToInt(UnityEngine.Random.Range(0, 3));
				switch (num)
				{
				case 0:
					return TowerAttackType.Crows;
				case 1:
					return TowerAttackType.Rats;
				case 2:
					return TowerAttackType.Hornets;
				}
				break;
			case TowerAttackType.BeastXanatif:
				num = Mathf.FloorToInt(UnityEngine.Random.Range(0, 2));
				switch (num)
				{
				case 0:
					return TowerAttackType.Wolf;
				case 1:
					return TowerAttackType.Boar;
				}
				break;
			case TowerAttackType.HumanXanatif:
				num = Mathf.FloorToInt(UnityEngine.Random.Range(0, 4));
				switch (num)
				{
				case 0:
					return TowerAttackType.MIB;
				case 1:
					return TowerAttackType.Teacher;
				case 2:
					return TowerAttackType.Student;
				case 3:
					return TowerAttackType.Criminal;
				}
				break;
			case TowerAttackType.ObjectXanatif:
				switch (num)
				{
				case 0:
					return TowerAttackType.SamuraiArmor;
				case 1:
					return TowerAttackType.FactoryRobot;
				case 2:
					return TowerAttackType.MovieRobot;
				case 3:
					return TowerAttackType.Kiwi2;
				}
				break;
			}
			return towerType;
		}

		public string GetNom()
		{
			return this.nom;
		}


		/// <summary>
		/// True for the family types, their concrete variants and ElectricSphere, and false for
		/// everything else. Init uses it as the starting value of legacy_continousEarthDamages.
		/// </summary>
		public bool IsDirectAttack()
		{
			switch (this.typeAttaque)
			{
			case TowerAttackType.SwarmXanatif:
			case TowerAttackType.HumanXanatif:
			case TowerAttackType.ObjectXanatif:
			case TowerAttackType.MIB:
			case TowerAttackType.Teacher:
			case TowerAttackType.Student:
			case TowerAttackType.Criminal:
			case TowerAttackType.Crows:
			case TowerAttackType.Rats:
			case TowerAttackType.Wolf:
			case TowerAttackType.Hornets:
			case TowerAttackType.ElectricSphere:
			case TowerAttackType.FactoryRobot:
			case TowerAttackType.MovieRobot:
			case TowerAttackType.Kiwi2:
			case TowerAttackType.BeastXanatif:
			case TowerAttackType.Boar:
				return true;
			}
			return false;
		}

		/// <summary>
		/// Only the timers are stopped; the attacks stay in TowerAttack.liste.
		/// </summary>
		public static void Raz_FromFenleren()
		{
			foreach (TowerAttack _attki in TowerAttack.liste)
			{
				_attki.T_lastChance.Stop();

            }
		}


		/// <summary>
		/// Acts only while reuse time remains. It then clears forceInfiniteWait and moves reuse to
		/// two seconds from now. If the cooldown has already elapsed, nothing changes, including
		/// forceInfiniteWait.
		/// </summary>
		public void SKIP_ASSAULT_COOLDOWN()
		{
		    if (GetSpanTime_TillNextReuse ().CompareTo (TimeSpan.Zero) > 0) {
		        RealXanaIA.forceInfiniteWait = false;
                dateTime_TillNextReuse = TimeManager.REALTIME_countdowns.AddSeconds (2);
            }
		}

	}
}

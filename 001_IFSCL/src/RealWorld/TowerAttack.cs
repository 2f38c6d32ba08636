/*
 * Runs one tower-driven attack on the real world as a Unity component. CreateAttack turns the
 * requested type into a concrete one with LegacyShortcuts, reuses a recyclable instance from the
 * static liste or adds a new component, and calls Init. Init sets the name, energy profile,
 * supercomputer link and the type-specific side effects, then pays the maintenance energy and sets
 * attackState. Static helpers loop over every registered instance to advance earth damage and the
 * last-chance timer. The Reinforce methods raise puissance by paying more energy, and the cooldown
 * methods move dateTime_TillNextReuse and RealXanaIA.forceInfiniteWait to pace assaults.
 */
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
		/// Reinforcement level. Each Reinforce method adds to it only below its own cap (2, 4 or 6)
		/// and only after the camp pays the maintenance cost.
		/// </summary>
		public int puissance;
		/// <summary>
		/// Camp credited with the attack. It is overwritten whenever a Reinforce call passes a
		/// non-null camp, even if that call then returns early on state or cap.
		/// </summary>
		public Camps camp_origine;
		/// <summary>
		/// Supercomputer reached through tourLink during Init. Its seuilDegats is the damage gauge
		/// that UpdateEarthDamages fills.
		/// </summary>
		public VirtualWorld.Supercalculateur supercalculateurLink;
		/// <summary>
		/// Energy profile built in Init from the tower's inUniverseID. Its maintenance cost is what
		/// every Reinforce call and Init charge to the camp's energy provider.
		/// </summary>
		public EnergieNeeder energyProfile;
		public VirtualWorld.Tour tourLink;
		public TowerAttackType typeAttaque;
		/// <summary>
		/// True only for instances set up by InitRecyclable. CreateAttack reuses such instances,
		/// and UpdateEarthDamages skips them. Init clears it again, so a reused instance leaves the
		/// pool.
		/// </summary>
		public bool recyclable;
		/// <summary>
		/// Set only when the maintenance energy was paid. If energy is short, Init leaves whatever
		/// state the instance already had.
		/// </summary>
		public LegacyAttackState attackState;
		/// <summary>
		/// Time at which the next assault may start. GetSpanTime_TillNextReuse measures against it,
		/// and the cooldown methods push it forward from TimeManager.REALTIME_countdowns.
		/// </summary>
		public DateTime dateTime_TillNextReuse;
		public Coroutine destabilizeHealthCC;
		public Coroutine replikaGenerateCC;
		/// <summary>
		/// Decides whether UpdateEarthDamages adds damage. Init seeds it from IsDirectAttack, then
		/// certain types such as ElectricSphere or PrologueAtk force it to false.
		/// </summary>
		public bool legacy_continousEarthDamages = true;
		public string nom = "noName";
		/// <summary>
		/// AI units spawned for this attack. ElectricSphere adds its sphere monster here during
		/// Init.
		/// </summary>
		public List<RealXanaIA> linkedUnits = new List<RealXanaIA>();
		/// <summary>
		/// cR_secondes and cR_milisecondes hold the countdown values written by TriggerLastChance
		/// and TriggerLastChanceShort just before T_lastChance is started.
		/// </summary>
		public int cR_secondes = 60;
		public float cR_milisecondes = 100;
		public MainTimer T_lastChance = new MainTimer(0);
		/// <summary>
		/// Seconds added to the reuse time once CooldownAfterAttack finds the previous wait has run
		/// out.
		/// </summary>
		public float afterAtkCooldownSec = 2;

		/// <summary>
		/// Pays the maintenance cost while the attack is active and below level 2, but leaves
		/// puissance unchanged because it adds 0. The camp paying is the one resolved from the
		/// tower's activation value.
		/// </summary>
		public virtual void ReinforceWhileActiveNoGain(Camps campORIGINE = null)
		{
			DebugLogList.LogXanaATK("[SHORTCUT_FUNTRIGGERHELP]");
			Camps camps = Camps.__BB_OBFUSCATOR_17(tourLink.activation);
			if (campORIGINE != null)
			{
				this.camp_origine = campORIGINE;
			}
			if (attackState != LegacyAttackState.active)
			{
				return;
			}
			// Cap check. At 2 or above nothing is charged and only a log line is written.
			if (puissance < 2)
			{
				if (camps.energyProvider.__BB_OBFUSCATOR_44(this.energyProfile.typeDepense.maintien))
				{
					camps.energyProvider.__BB_OBFUSCATOR_7(this.energyProfile, this.energyProfile.typeDepense.maintien, true, true);
					int num = this.puissance;
					this.puissance = num + 0;
					return;
				}
				DebugLogList.LogXanaATK("");
				return;
			}
			else
			{
				DebugLogList.LogXanaATK("[X]");
				return;
			}
		}

		/// <summary>
		/// Inactive-state counterpart with the highest cap. Starting from 0, up to six paid calls
		/// raise puissance to 6, and a seventh call only logs.
		/// </summary>
		public virtual void ReinforceWhileInactive(Camps campORIGINE = null)
		{
			DebugLogList.LogXanaATK("tr.GetEmplacementByName(nT) ");
			Camps camps = Camps.GetByName(tourLink.activation);
			if (campORIGINE != null)
			{
				this.camp_origine = campORIGINE;
			}
			if (attackState != LegacyAttackState.inactive)
			{
				return;
			}
			if (puissance < 6)
			{
				if (camps.energyProvider.__BB_OBFUSCATOR_58(this.energyProfile.typeDepense.maintien))
				{
					camps.energyProvider.__BB_OBFUSCATOR_102(this.energyProfile, this.energyProfile.typeDepense.maintien, false, false);
					int num = this.puissance;
					this.puissance = num + 1;
					return;
				}
				DebugLogList.LogXanaATK("No implementation of CryptoCancelled on: ");
				return;
			}
			else
			{
				DebugLogList.LogXanaATK("...");
				return;
			}
		}

		/// <summary>
		/// Main active-state reinforcement. For example, with puissance 0 and enough energy, the
		/// first call charges maintenance and sets 1, the second sets 2, and a third only logs that
		/// the limit is reached.
		/// </summary>
		public virtual void Renforcer(Camps campORIGINE = null)
		{
			DebugLogList.LogXanaATK("<color=orange>tentative Renforcement de la tour</color>");
			Camps camps = Camps.GetByName(tourLink.activation);
			if (campORIGINE != null)
			{
				this.camp_origine = campORIGINE;
			}
			// The camp is recorded before this check, so an inactive attack still takes the new
			// origin camp even though no energy moves.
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
		/// Same setup sequence as Init but for a pooled instance. It marks the instance recyclable
		/// and uses its own naming and type-specific effects.
		/// </summary>
		public virtual void InitRecyclable(VirtualWorld.Tour tour, TowerAttackType type)
		{
			this.recyclable = true;
			DebugLogList.LogXanaATK("towerActivatedByXana" + type.ToString() + "[B]");
			this.typeAttaque = type;
			if (type == TowerAttackType.Plasma)
			{
				this.nom = ". ";
			}
			else if (type == TowerAttackType.Magnetic_Storm_lost)
			{
				this.nom = "ImpoInconscient";
			}
			else
			{
				this.nom = MSG.__BB_OBFUSCATOR_10("RestoreFenetres to " + type.ToString());
			}
			this.tourLink = tour;
			this.energyProfile = new EnergieNeeder(DepensesEnergetiques.spectreTerrestre, this.tourLink.inUniverseID, "spectre");
			// Contains keeps liste free of duplicates when an instance is set up again after
			// reuse.
			if (!TowerAttack.liste.Contains(this))
			{
				TowerAttack.liste.Add(this);
			}
			this.supercalculateurLink = ((VirtualWorld.LyokoElement)this.tourLink).__BB_OBFUSCATOR_77();
			DebugLogList.LogXanaATK("tmap" + this.supercalculateurLink);
			Camps camps = Camps.__BB_OBFUSCATOR_17(this.tourLink.activation);
			// The default from IsDirectAttack is overridden below for magnetOverload, SealProgram
			// and ElectricSphere.
			this.legacy_continousEarthDamages = this.IsDirectAttack();
			if (type != TowerAttackType.SwarmXanatif)
			{
				switch (type)
				{
				case TowerAttackType.HumanXanatif:
					RealMapItem.ConfirmAttack(RealMapItemType.pylon);
					break;
				case TowerAttackType.BeastXanatif:
					// Reads the static target name before use. The name is reset to empty right
					// after health destabilization starts, so each BeastXanatif attack consumes
					// the target set for it.
					if (TowerAttack.nextHealthDestabilize == "fx_BlipCarthageEnemy")
					{
						MSG.AffCriticalInfo("autofix by picking first interlocuteur");
					}
					LyokoGuerrier.__BB_OBFUSCATOR_60(TowerAttack.nextHealthDestabilize).dnaProtocols.StartHealthDestabilization();
					TowerAttack.nextHealthDestabilize = "";
					// The coroutine handle is kept in destabilizeHealthCC so the loop can be found
					// again later.
					this.destabilizeHealthCC = base.StartCoroutine(this.DestabilizeHealthLoop());
					break;
				case TowerAttackType.magnetOverload:
					this.__BB_OBFUSCATOR_63();
					this.legacy_continousEarthDamages = false;
					break;
				case TowerAttackType.SealProgram:
					this.legacy_continousEarthDamages = false;
					break;
				case TowerAttackType.ElectricSphere:
					this.linkedUnits.Add(RealGuide.CreateXanaMonster(CharacterBase.xana_sphere, this).xanaAI);
					this.legacy_continousEarthDamages = false;
					break;
				case TowerAttackType.Meteor:
					RealMapItem.ConfirmAttack(RealMapItemType.meteor);
					break;
				case TowerAttackType.Storm:
					RealMapItem.ConfirmAttack(RealMapItemType.none);
					break;
				case TowerAttackType.NuclearOverload:
					RealMapItem.ConfirmAttack(RealMapItemType.pylon);
					break;
				}
			}
			else
			{
				RealMapItem.ConfirmAttack(RealMapItemType.none);
			}
			if (camps.energyProvider.__BB_OBFUSCATOR_66(this.energyProfile.typeDepense.maintien))
			{
				camps.energyProvider.__BB_OBFUSCATOR_108(this.energyProfile, this.energyProfile.typeDepense.maintien, false, true);
				// Both branches set active, so the camp makes no difference to attackState here.
				if (camps == Camps.xana)
				{
					this.attackState = LegacyAttackState.active;
					return;
				}
				this.attackState = LegacyAttackState.active;
				return;
			}
			else
			{
				// Without enough energy attackState is left untouched, although the name, links
				// and map confirmation above have already been applied.
				DebugLogList.LogXanaATK("_Rotation");
				return;
			}
		}

		/// <summary>
		/// Sets up a non-pooled attack. The order is naming, energy profile, registration in liste,
		/// supercomputer link, type-specific side effects, and finally the energy payment that
		/// decides attackState. CreateAttack calls it after resolving the type.
		/// </summary>
		public virtual void Init(VirtualWorld.Tour tour, TowerAttackType type)
		{
			// Clearing the flag takes a reused pooled instance out of the pool that CreateAttack
			// searches.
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
			// The per-type switch below can only turn continuous damage off, never on.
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
			// Needs TowerAttack.nextHealthDestabilize to be set before the attack is created. When
			// it is empty, a critical message is shown and execution continues with the empty
			// name.
			case TowerAttackType.DestabilizeHealth:
				if (TowerAttack.nextHealthDestabilize == "")
				{
					MSG.AffCriticalInfo("healthDestabilizeTarget needed");
				}
				LyokoGuerrier.GetByName(TowerAttack.nextHealthDestabilize).dnaProtocols.StartHealthDestabilization();
				TowerAttack.nextHealthDestabilize = "";
				this.destabilizeHealthCC = base.StartCoroutine(this.DestabilizeHealth());
				break;
			case TowerAttackType.ReplikaTranslateEnemies:
				// Replika attacks generate their enemies instead of dealing continuous earth
				// damage, so the flag is cleared.
				this.GenerateReplikaEnemies();
				this.legacy_continousEarthDamages = false;
				break;
			}
			// The attack becomes active only when the tower's camp is xana. Any other paying camp
			// leaves it inactive, which is the state the inactive Reinforce methods need.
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
		/// Turns a generic category into a concrete variant at random. Int Random.Range excludes
		/// its upper bound, so SwarmXanatif draws 0 to 2 and maps to Crows, Rats or Hornets. Types
		/// not listed are returned unchanged.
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
			// num is never redrawn for ObjectXanatif and stays 0, so it always maps to
			// SamuraiArmor.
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
		/// <summary>
		/// Random remapping of categories. For example, SwarmXanatif draws 1 to 4, so 1 gives
		/// PrologueAtk, 2 gives ReplikaTranslateEnemies, and 3 or 4 fall through and return
		/// SwarmXanatif unchanged.
		/// </summary>
		private static TowerAttackType LegacyShortcutsAlt(TowerAttackType towerType)
		{
			int num = 1;
			switch (towerType)
			{
			case TowerAttackType.SwarmXanatif:
				num = Mathf.FloorToInt(UnityEngine.Random.Range(1, 5));
				switch (num)
				{
				case 0:
					return TowerAttackType.DestabilizeHealth;
				case 1:
					return TowerAttackType.PrologueAtk;
				case 2:
					return TowerAttackType.ReplikaTranslateEnemies;
				}
				break;
			case TowerAttackType.BeastXanatif:
				// Range(0, 1) can only return 0, so BeastXanatif always becomes magnetOverload.
				num = Mathf.FloorToInt(UnityEngine.Random.Range(0, 1));
				switch (num)
				{
				case 0:
					return TowerAttackType.magnetOverload;
				}
				break;
			case TowerAttackType.HumanXanatif:
				// The draw is 0 to 4. The values 0, 1 and 3 give RailwayAccident, 2 gives
				// ObjectXanatif, and 4 keeps HumanXanatif.
				num = Mathf.FloorToInt(UnityEngine.Random.Range(0, 5));
				switch (num)
				{
				case 0:
					return TowerAttackType.RailwayAccident;
				case 1:
					return TowerAttackType.RailwayAccident;
				case 2:
					return TowerAttackType.ObjectXanatif;
				case 3:
					return TowerAttackType.RailwayAccident;
				}
				break;
			case TowerAttackType.ObjectXanatif:
				// num keeps its initial value 1 here, so ObjectXanatif maps to PrologueAtk.
				switch (num)
				{
				case 0:
					return TowerAttackType.SealProgram;
				case 1:
					return TowerAttackType.PrologueAtk;
				case 2:
					return TowerAttackType.ReplikaTranslateEnemies;
				case 3:
					return TowerAttackType.NuclearOverload;
				}
				break;
			}
			return towerType;
		}
		/// <summary>
		/// The remap that CreateAttack applies to every requested type. The result is not remapped
		/// again, so a HumanXanatif that turns into SwarmXanatif stays a category for Init.
		/// </summary>
		private static TowerAttackType LegacyShortcuts(TowerAttackType towerType)
		{
			int num = 1;
			switch (towerType)
			{
			case TowerAttackType.SwarmXanatif:
				// Draws 1 to 5. Case 0 is unreachable, 1 gives WeatherDisaster, 2 gives
				// CausticRain, and 3 to 5 keep SwarmXanatif, so three draws in five leave the type
				// as it was.
				num = Mathf.FloorToInt(UnityEngine.Random.Range(1, 6));
				switch (num)
				{
				case 0:
					return TowerAttackType.MagneticTempest;
				case 1:
					return TowerAttackType.WeatherDisaster;
				case 2:
					return TowerAttackType.CausticRain;
				}
				break;
			case TowerAttackType.BeastXanatif:
				// Only a draw of 0 out of 0 to 6 gives Storm, so BeastXanatif stays itself six
				// times in seven.
				num = Mathf.FloorToInt(UnityEngine.Random.Range(0, 7));
				switch (num)
				{
				case 0:
					return TowerAttackType.Storm;
				}
				break;
			case TowerAttackType.HumanXanatif:
				num = Mathf.FloorToInt(UnityEngine.Random.Range(1, 4));
				switch (num)
				{
				case 0:
					return TowerAttackType.Criminal;
				case 1:
					return TowerAttackType.Criminal;
				case 2:
					return TowerAttackType.SwarmXanatif;
				case 3:
					return TowerAttackType.RailwayAccident;
				}
				break;
			case TowerAttackType.ObjectXanatif:
				// num is still 1 here, so ObjectXanatif always becomes LongWeatherEmergency.
				switch (num)
				{
				case 0:
					return TowerAttackType.HydroDestabilize;
				case 1:
					return TowerAttackType.LongWeatherEmergency;
				case 2:
					return TowerAttackType.Teacher;
				case 3:
					return TowerAttackType.SamuraiArmor;
				}
				break;
			}
			return towerType;
		}
		public string GetNom()
		{
			return this.nom;
		}

		public string GetDisplayName()
		{
			return this.nom;
		}

		/// <summary>
		/// Each of these entry points starts a fresh WaitNext_Assault coroutine. Calling two of
		/// them, or one twice, runs two waits side by side on this component.
		/// </summary>
		public void OnAppearWithWait()
		{
			base.StartCoroutine(this.WaitNext_Assault());
		}

		public void RestartAssault()
		{
			base.StartCoroutine(this.WaitNext_Assault());
		}

        public void StartNextAssaultAgain()
		{
			base.StartCoroutine(this.WaitNext_Assault());
		}

		public void StartNextAssault ()
		{
			base.StartCoroutine(this.WaitNext_Assault());
		}
		/// <summary>
		/// Starts the last-chance sequence like TriggerLastChance, but with its own countdown
		/// values, and opens the local PrgXanaTerrestre program.
		/// </summary>
		public void TriggerLastChanceShort ()
		{
			cR_secondes = -94;
			cR_milisecondes = 802f;
			T_lastChance.__BB_OBFUSCATOR_108();
			ProgramsF.GetAByOS<Programs.PrgXanaTerrestre>(OSTarget.local).Execution(false, true);
		}

		public void ResumeAssault()
		{
			base.StartCoroutine(this.WaitNext_Assault());
		}

		public void QueueAssault()
		{
			base.StartCoroutine(this.WaitNext_Assault());
		}

		/// <summary>
		/// Returns false for the listed types and true for any type not listed.
		/// </summary>
		public bool IsRemoteAttack()
		{
			switch (this.typeAttaque)
			{
			case TowerAttackType.SwarmXanatif:
			case TowerAttackType.PrologueAtk:
			case TowerAttackType.ObjectXanatif:
			case TowerAttackType.DestabilizeHealth:
			case TowerAttackType.CausticRain:
			case TowerAttackType.BeastXanatif:
			case TowerAttackType.MagneticTempest:
			case TowerAttackType.HydroDestabilize:
			case TowerAttackType.magnetOverload:
			case TowerAttackType.HumanXanatif:
			case TowerAttackType.D3_Object:
			case TowerAttackType.RailwayAccident:
			case TowerAttackType.SealProgram:
			case TowerAttackType.ElectricSphere:
			case TowerAttackType.SuicideAutobus:
			case TowerAttackType.WeatherDisaster:
			case TowerAttackType.Meteor:
			case TowerAttackType.SatLazer:
                return false;
			}
			return true;
		}

		public bool IsRemoteAttackLegacy()
		{
			switch (this.typeAttaque)
			{
			case TowerAttackType.SwarmXanatif:
			case TowerAttackType.PrologueAtk:
			case TowerAttackType.ObjectXanatif:
			case TowerAttackType.DestabilizeHealth:
			case TowerAttackType.CausticRain:
			case TowerAttackType.BeastXanatif:
			case TowerAttackType.MagneticTempest:
			case TowerAttackType.HydroDestabilize:
			case TowerAttackType.magnetOverload:
			case TowerAttackType.HumanXanatif:
			case TowerAttackType.D3_Object:
			case TowerAttackType.RailwayAccident:
			case TowerAttackType.SealProgram:
			case TowerAttackType.ElectricSphere:
			case TowerAttackType.SuicideAutobus:
			case TowerAttackType.WeatherDisaster:
			case TowerAttackType.Meteor:
			case TowerAttackType.SatLazer:
				return false;
			}
			return false;
		}

		public bool IsNonUnitAttack()
		{
			switch (this.typeAttaque)
			{
			case TowerAttackType.MIB:
			case TowerAttackType.Teacher:
			case TowerAttackType.Student:
			case TowerAttackType.Criminal:
			case TowerAttackType.Crows:
			case TowerAttackType.Rats:
			case TowerAttackType.Wolf:
			case TowerAttackType.Hornets:
				return false;
			}
			return true;
		}

		/// <summary>
		/// Supplies the starting value of legacy_continousEarthDamages in Init and InitRecyclable.
		/// It returns true for the unit-style categories and their concrete variants listed here.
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

		public bool IsUnitAttack()
		{
			switch (this.typeAttaque)
			{
			case TowerAttackType.SwarmXanatif:
			case TowerAttackType.BeastXanatif:
			case TowerAttackType.HumanXanatif:
			case TowerAttackType.ObjectXanatif:
			case TowerAttackType.Crows:
			case TowerAttackType.Rats:
			case TowerAttackType.Hornets:
			case TowerAttackType.Wolf:
			case TowerAttackType.Boar:
			case TowerAttackType.MIB:
			case TowerAttackType.Teacher:
			case TowerAttackType.Student:
			case TowerAttackType.Criminal:
			case TowerAttackType.FactoryRobot:
			case TowerAttackType.MovieRobot:
			case TowerAttackType.Kiwi2:
			case TowerAttackType.ElectricSphere:
				return false;
			}
			return false;
		}

		/// <summary>
		/// Inactive-state reinforcement capped at 2. Unlike ReinforceWhileInactive, it passes true
		/// as the first flag of the provider call.
		/// </summary>
		public virtual void ReinforceWhileInactiveFull(Camps campORIGINE = null)
		{
			DebugLogList.LogXanaATK("masterc");
			Camps camps = Camps.GetByName(tourLink.activation);
			if (campORIGINE != null)
			{
				this.camp_origine = campORIGINE;
			}
			if (attackState != LegacyAttackState.inactive)
			{
				return;
			}
			if (puissance < 2)
			{
				if (camps.energyProvider.__BB_OBFUSCATOR_24(this.energyProfile.typeDepense.maintien))
				{
					camps.energyProvider.__BB_OBFUSCATOR_118(this.energyProfile, this.energyProfile.typeDepense.maintien, true, false);
					int num = this.puissance;
					this.puissance = num + 1;
					return;
				}
				DebugLogList.LogXanaATK("impoRevirtInProgress");
				return;
			}
			else
			{
				DebugLogList.LogXanaATK("ciblePlural");
				return;
			}
		}

		/// <summary>
		/// Refreshes the replika factory and the energize blocks of both scan programs. The null
		/// check on replikaGenerateCC keeps a single generation coroutine running even when this is
		/// called again.
		/// </summary>
		private void PrepareReplikaEnemies ()
		{
			AbstractWorld.ReplikaFactoryAsset.instance.__BB_OBFUSCATOR_6();
			ProgramsF.GetA_SC<Programs.PrgMonoscan>().UpdateEnergyzeBloc();
			ProgramsF.GetA_SC<Programs.PrgSuperscan>().UpdateEnergyzeBloc();
			if (this.replikaGenerateCC == null)
			{
				this.replikaGenerateCC = base.StartCoroutine(this.WaitToGenerateReplikaEnemies());
			}
		}

		private void PrepareReplikaEnemiesAgain()
		{
			AbstractWorld.ReplikaFactoryAsset.instance.__BB_OBFUSCATOR_6();
			ProgramsF.GetA_SC<Programs.PrgMonoscan>().UpdateEnergyzeBloc();
			ProgramsF.GetA_SC<Programs.PrgSuperscan>().UpdateEnergyzeBloc();
			if (this.replikaGenerateCC == null)
			{
				this.replikaGenerateCC = base.StartCoroutine(this.WaitToGenerateReplikaEnemies());
			}
		}

		/// <summary>
		/// Active-state reinforcement with a cap of 4, so from 0 it accepts four paid increments.
		/// </summary>
		public virtual void ReinforceWhileActiveExtended(Camps campORIGINE = null)
		{
			DebugLogList.LogXanaATK("");
			Camps camps = Camps.__BB_OBFUSCATOR_17(tourLink.activation);
			if (campORIGINE != null)
			{
				this.camp_origine = campORIGINE;
			}
			if (attackState != LegacyAttackState.active)
			{
				return;
			}
			if (puissance < 4)
			{
				if (camps.energyProvider.__BB_OBFUSCATOR_44(this.energyProfile.typeDepense.maintien))
				{
					camps.energyProvider.__BB_OBFUSCATOR_7(this.energyProfile, this.energyProfile.typeDepense.maintien, false, true);
					int num = this.puissance;
					this.puissance = num + 1;
					return;
				}
				DebugLogList.LogXanaATK("purpleBarAnim");
				return;
			}
			else
			{
				DebugLogList.LogXanaATK("SkidFenleren_10");
				return;
			}
		}

		/// <summary>
		/// Inactive counterpart of ReinforceWhileActiveNoGain. It charges maintenance below level 2
		/// but adds 0 to puissance.
		/// </summary>
		public virtual void ReinforceWhileInactiveNoGain(Camps campORIGINE = null)
		{
			DebugLogList.LogXanaATK("<line-indent=29>matrix");
			Camps camps = Camps.GetByName(tourLink.activation);
			if (campORIGINE != null)
			{
				this.camp_origine = campORIGINE;
			}
			if (attackState != LegacyAttackState.inactive)
			{
				return;
			}
			if (puissance < 2)
			{
				if (camps.energyProvider.__BB_OBFUSCATOR_94(this.energyProfile.typeDepense.maintien))
				{
					camps.energyProvider.__BB_OBFUSCATOR_12(this.energyProfile, this.energyProfile.typeDepense.maintien, true, false);
					int num = this.puissance;
					this.puissance = num + 0;
					return;
				}
				DebugLogList.LogXanaATK("selectionAutoForEBQ");
				return;
			}
			else
			{
				DebugLogList.LogXanaATK("memory");
				return;
			}
		}

        /// <summary>
        /// Starts the post-attack cooldown coroutine, which waits for the current reuse time to run
        /// out before setting a new one.
        /// </summary>
        public void OnAfterAttack () {
            StopCoroutine (CooldownAfterAttack ());
            StartCoroutine (CooldownAfterAttack ());
        }

		/// <summary>
		/// Stops the last-chance timer of every registered attack, including pooled ones.
		/// </summary>
		public static void Raz_FromFenleren()
		{
			foreach (TowerAttack _attki in TowerAttack.liste)
			{
				_attki.T_lastChance.Stop();

            }
		}

        /// <summary>
        /// The static helpers below run one call per instance in liste. An instance that reaches
        /// liste stays in it, so these loops also visit recyclable instances.
        /// </summary>
        public static void SyncAllTimers()
		{
			foreach (TowerAttack _attki in TowerAttack.liste)
			{
				_attki.T_lastChance.__BB_OBFUSCATOR_71();
			}
		}

		public static void StepAllTimers()
		{
			foreach (TowerAttack _attki in TowerAttack.liste)
			{
				_attki.T_lastChance.__BB_OBFUSCATOR_32();
			}
		}

		public static void CheckAllTimers()
		{
			foreach (TowerAttack _attki in TowerAttack.liste)
			{
				_attki.T_lastChance.__BB_OBFUSCATOR_10();
			}
		}

		/// <summary>
		/// Per-instance damage update. UpdateEarthDamages itself skips recyclable instances and
		/// paused play.
		/// </summary>
		public static void UpdateAllEarthDamages()
		{
			foreach (TowerAttack _attki in TowerAttack.liste)
			{
				_attki.UpdateEarthDamages();
			}
		}

		public static void UpdateAllTimersFast()
		{
			foreach (TowerAttack _attki in TowerAttack.liste)
			{
				_attki.UpdateTimerFast();
			}
		}

		public static void SyncAllTimersAgain()
		{
			foreach (TowerAttack _attki in TowerAttack.liste)
			{
				_attki.T_lastChance.__BB_OBFUSCATOR_71();
			}
		}

		public static void FillEtatNames()
		{
			// Each FillEtatNames variant clears etatNames first, so repeated calls replace the
			// list instead of appending to it.
			etatNames.Clear();
			List<string> names = etatNames;
			string[] values = new string[] { MSG.__BB_OBFUSCATOR_11("dusk"), MSG.__BB_OBFUSCATOR_43("pupitreScBootNeeded"), null, null };
			values[8] = MSG.GetWord("_ColorCurrentFresnel");
			ListExtenstions.AddMany<string>(names, values);
		}

		public static void FillEtatNamesShort()
		{
			etatNames.Clear();
			List<string> names = etatNames;
			string[] values = new string[] { null, MSG.__BB_OBFUSCATOR_11(""), null, null };
			values[0] = MSG.__BB_OBFUSCATOR_11("overview_");
			values[0] = MSG.__BB_OBFUSCATOR_11("stopFenlerenError");
			ListExtenstions.AddMany<string>(names, values);
		}

		public static void FillEtatNamesAlt()
		{
			etatNames.Clear();
			List<string> names = etatNames;
			string[] values = new string[] { MSG.__BB_OBFUSCATOR_43("taldalor"), MSG.GetWord("cancel comCard ") };
			values[5] = MSG.__BB_OBFUSCATOR_11("SetInconscient  ");
			ListExtenstions.AddMany<string>(names, values);
		}

		/// <summary>
		/// Adds damage to the linked supercomputer each frame and starts the last chance once the
		/// gauge crosses its threshold. It returns at once for pooled instances or when
		/// VarG.modePause is set.
		/// </summary>
		private void UpdateEarthDamages()
		{
			if (this.recyclable || VarG.modePause)
			{
				return;
			}
			ProgramsF.GetAByOS<Programs.PrgXanaTerrestre>(OSTarget.remote).__BB_OBFUSCATOR_108(this);
			// Opens the remote PrgXanaTerrestre program when the story constant check fails and
			// the local program is not open.
			if (!StoryConstantList.__BB_OBFUSCATOR_51(StoryConstantType.xanaTerrestreDiscovered).__BB_OBFUSCATOR_12() && !ProgramsF.GetAByOS<Programs.PrgXanaTerrestre>(OSTarget.local).IsOpen(false))
			{
				ProgramsF.GetAByOS<Programs.PrgXanaTerrestre>(OSTarget.remote).Execution(false, false);
			}
			// SwarmXanatif and PrologueAtk never add damage here, even when the flag is set.
			if (this.legacy_continousEarthDamages && this.typeAttaque != TowerAttackType.SwarmXanatif && this.typeAttaque != TowerAttackType.PrologueAtk)
			{
				if (this.attackState == LegacyAttackState.active && Camps.GetByName(this.tourLink.activation) == Camps.xana && this.supercalculateurLink.seuilDegats < 1588f)
				{
					// The gain scales with Time.deltaTime, so it does not depend on frame rate.
					// For example, if the difficulty value is 0 and atkmultiplier is 1, a 0.02 s
					// frame adds 596 × 0.02 = 11.92.
					this.supercalculateurLink.seuilDegats += (DifficultyManager.__BB_OBFUSCATOR_67() / 962f + 596f) * TowerAttack.atkmultiplier * Time.deltaTime;
				}
				// Checked on every update that passes the flag test, even when no damage was added
				// this frame. Raz runs before TriggerLastChance starts the countdown.
				if (this.supercalculateurLink.seuilDegats >= 873f)
				{
					Raz();
					this.TriggerLastChance();
					DebugLogList.LogXanaATK("bleeding-heart" + this.typeAttaque.ToString());
				}
			}
		}

		/// <summary>
		/// Shortens a pending cooldown. If any reuse time remains, it clears forceInfiniteWait and
		/// sets the reuse time to 2 seconds after TimeManager.REALTIME_countdowns. With no time
		/// left, nothing changes.
		/// </summary>
		public void SKIP_ASSAULT_COOLDOWN()
		{
		    if (GetSpanTime_TillNextReuse ().CompareTo (TimeSpan.Zero) > 0) {
		        RealXanaIA.forceInfiniteWait = false;
                dateTime_TillNextReuse = TimeManager.REALTIME_countdowns.AddSeconds (2);
            }
		}

		/// <summary>
		/// Writes the countdown values, calls T_lastChance, then runs the local PrgXanaTerrestre
		/// program.
		/// </summary>
		public void TriggerLastChance()
		{
			cR_milisecondes = 1664f;
			cR_secondes = 19;
			T_lastChance.__BB_OBFUSCATOR_108();
			ProgramsF.GetAByOS<Programs.PrgXanaTerrestre>(OSTarget.local).Execution(false,true);
		}

		/// <summary>
		/// Factory used to start an attack. The type goes through LegacyShortcuts first, so the
		/// stored typeAttaque can differ from the requested one.
		/// </summary>
		public static TowerAttack CreateAttack(VirtualWorld.Tour tour, TowerAttackType type)
		{
			DebugLogList.LogXanaATK("Awake" + type.ToString());
			TowerAttack towerAttack = null;
			type = LegacyShortcuts(type);
			foreach (TowerAttack towerAttack2 in TowerAttack.liste)
			{
				// Only an exact TowerAttack qualifies, not a subclass. The first recyclable
				// non-null entry is reused, and Init then clears its recyclable flag.
				if (towerAttack2 != null && towerAttack2.recyclable && towerAttack2.GetType() == typeof(TowerAttack))
				{
					towerAttack = towerAttack2;
					break;
				}
			}
			if (towerAttack == null)
			{
				// Without a pooled instance, a new component is added to
				// GameScene.Instance.components. Init registers it in liste.
				towerAttack = GameScene.Instance.components.AddComponent<TowerAttack>();
			}
			towerAttack.Init(tour, type);
			return towerAttack;
		}

		/// <summary>
		/// Same reuse-or-create sequence as CreateAttack, followed by Init, with a different log
		/// line.
		/// </summary>
		public static TowerAttack CreateAttackQuiet(VirtualWorld.Tour tour, TowerAttackType type)
		{
			DebugLogList.LogXanaATK("" + type.ToString());
			TowerAttack towerAttack = null;
			type = LegacyShortcuts(type);
			foreach (TowerAttack towerAttack2 in TowerAttack.liste)
			{
				if (towerAttack2 != null && towerAttack2.recyclable && towerAttack2.GetType() == typeof(TowerAttack))
				{
					towerAttack = towerAttack2;
					break;
				}
			}
			if (towerAttack == null)
			{
				towerAttack = GameScene.Instance.components.AddComponent<TowerAttack>();
			}
			towerAttack.Init(tour, type);
			return towerAttack;
		}

		/// <summary>
		/// Polls once per frame until the reuse time has passed, then sets forceInfiniteWait and
		/// schedules the next reuse afterAtkCooldownSec seconds after
		/// TimeManager.REALTIME_countdowns.
		/// </summary>
		private IEnumerator CooldownAfterAttack () {
            while (GetSpanTime_TillNextReuse().TotalSeconds > 0) {
			    yield return null;
            }
            RealXanaIA.forceInfiniteWait = true;
            dateTime_TillNextReuse = TimeManager.REALTIME_countdowns.AddSeconds (afterAtkCooldownSec);
            yield break;
        }

		public void LockAssaultCooldownLong ()
		{
			if (GetSpanTime_TillNextReuse ().CompareTo (TimeSpan.Zero) > 1) {
		        RealXanaIA.forceInfiniteWait = true;

                dateTime_TillNextReuse = TimeManager.REALTIME_countdowns.AddSeconds (1911);
            }
		}

		/// <summary>
		/// Only when a cooldown is already running, it sets forceInfiniteWait and pushes the reuse
		/// time to 710 seconds after TimeManager.REALTIME_countdowns.
		/// </summary>
		public void LockAssaultCooldown()
		{
            if (GetSpanTime_TillNextReuse ().CompareTo (TimeSpan.Zero) > 0) {
                RealXanaIA.forceInfiniteWait = true;

                dateTime_TillNextReuse = TimeManager.REALTIME_countdowns.AddSeconds (710);
            }
        }
	}
}

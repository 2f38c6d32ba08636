/*
 * Holds the atmosphere presets and battle action definitions that the game looks up by enum value.
 * AtmospherePresetList is a ScriptableObject asset read once through
 * GameSceneData.ResourcesLoadReplacement_DB into a static cache. GetREF and GetRandom load that
 * cache on first use, so callers need no setup call first. Each AtmospherePresetREF entry pairs an
 * AtmospherePreset value with day, night and dusk/dawn clips. BattleActionREF keeps one action's
 * targeting, cost and damage data, and turns it into display names and descriptions through MSG,
 * into damage numbers, and into colours.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

using LanvoVo;
using IFSCL.VirtualWorld;

namespace IFSCL.Database
{
	/// <summary>
	/// Liste instanciée à PreStart contenant les musiques à utiliser par les load clips, ainsi que des assets liés aux différentes balises
	/// </summary>
	[Serializable, CreateAssetMenu(fileName = "AtmospherePresetList", menuName = "Evdevo/AtmospherePresetList")]
	public class AtmospherePresetList : ScriptableObject
	{
		/// <summary>
		/// Static cache of the loaded asset. It is null until PRE_LOAD runs, and every lookup below
		/// calls PRE_LOAD while it is still null.
		/// </summary>
		public static AtmospherePresetList listeLoaded;

		/// <summary>
		/// composition of the list
		/// </summary>
		[SerializeField] public List<AtmospherePresetREF> content = new List<AtmospherePresetREF>();

		public AudioClip rainInterior;
		public AudioClip stormInterior;
		public AudioClip rain;
		public AudioClip rainParkAndWoods;
		public AudioClip storm;
		public AudioClip badWeatherWind;


		/// <summary>
		/// Fonction immédiatement appelée à l'initialisation pour éviter les erreurs
		/// </summary>
		public static void PRE_LOAD()
		{
			if (Application.isEditor)
			{
				DirectEditorLoading.Log("PRE_LOAD - List AtmospherePresetList");
			}
			// The `as` cast gives null instead of throwing when the loaded object has another
			// type, so listeLoaded can still be null after this call.
			listeLoaded = GameSceneData.ResourcesLoadReplacement_DB("AtmospherePresetList_DB") as AtmospherePresetList;

		}

		/// <summary>
		/// Scans content in order and returns the first entry whose obj equals _obj, so a later
		/// duplicate is never returned. With no match it logs an error unless canBeNull is set, and
		/// it returns null in both cases.
		/// </summary>
		public static AtmospherePresetREF GetREF(AtmospherePreset _obj, bool canBeNull = false)
		{
			if (listeLoaded == null)
			{
				PRE_LOAD();
			}

			// The loop returns on its first pass, so it works as a first-match lookup over the
			// filtered entries.
			foreach (AtmospherePresetREF currentREF in listeLoaded.content.Where(_gb => _gb.obj == _obj))
			{
				return currentREF;
			}
			if (!canBeNull)
			{
				Debug.LogError("cannot find REF " + _obj);

			}

			return null;
		}

		public static AtmospherePresetREF GetRandom()
		{
			if (listeLoaded == null)
			{
				PRE_LOAD();
			}

			// The integer overload of Random.Range excludes its upper bound, so the index runs
			// from 0 to Count-1. An empty content list leaves no valid index.
			return listeLoaded.content[UnityEngine.Random.Range(0, listeLoaded.content.Count)];
		}
	}

	/// <summary>
	/// référence d'un preset de transition. Il s'agit d'un code couleur qui sera associé à chaque heure et sera lié à un système de brumes
	/// </summary>
	[Serializable]
	public class AtmospherePresetREF
	{

		/// <summary>
		/// Key that GetREF compares against the requested preset.
		/// </summary>
		[SerializeField] public AtmospherePreset obj;

		public AudioClip day;
		public AudioClip night;
		public AudioClip duskDawn;

		public void Setup(AtmospherePreset _obj)
		{
			obj = _obj;
		}

		/// <summary>
		/// Forwards to AtmospherePresetList.GetREF, so it also triggers the lazy load.
		/// </summary>
		public static AtmospherePresetREF GetByEnum(AtmospherePreset _enum, bool canBeNull = false)
		{
			return AtmospherePresetList.GetREF(_enum, canBeNull);
		}

		public float GetCurrentValue()
		{
			return 0;
		}

		public Color GetGUIColor()
		{
			// Tests the enum's name text, case-sensitively. Any preset whose name contains "none"
			// shows grey and every other preset shows white.
			if (obj.ToString().Contains("none"))
			{
				return Color.grey;
			}
			else
			{
				return Color.white;
			}
		}

	}

	/// <summary>
	/// One battle action definition. By default it is named nul, targets anyEnemy, has zero cost
	/// and has no cost type.
	/// </summary>
	[Serializable]
	public class BattleActionREF
	{
		[SerializeField] public BattleAction nom = BattleAction.nul;
		[SerializeField] public BattleActionType actionType;
		[SerializeField] public TargetType targetType = TargetType.anyEnemy;
		[HideInInspector][SerializeField] public TargetDetail targetDetail;
		[SerializeField] public int cost = 0;
		[SerializeField] public BattleAction chargedOrigin = BattleAction.nul;
		[SerializeField] public BattleActionCostType costType = BattleActionCostType.none;
		[SerializeField] public DamageType dmg;

		/// <summary>
		/// Sets only the enum key. The other fields keep their serialized or default values.
		/// </summary>
		public void Setup(BattleAction _nom)
		{
			nom = _nom;
		}

		/// <summary>
		/// Reset renormalise les valeurs d'un état menant à un fail de base selon l'action set
		/// </summary>
		public void ResetDef()
		{
			// The rules run in order, so a heal that was just forced to itself also has its
			// targetDetail cleared by the third check. A shield is moved to anyAlly only when it
			// targeted anyEnemy.
			if (actionType == BattleActionType.heal)
			{
				this.targetType = TargetType.itself;
			}

			if (actionType == BattleActionType.shield && targetType == TargetType.anyEnemy)
			{
				this.targetType = TargetType.anyAlly;
			}

			if (this.targetType == TargetType.itself)
			{
				this.targetDetail = TargetDetail.none;
			}




		}

		public static BattleActionREF GetByEnum(BattleAction _enum)
		{
			return BattleActionList.GetREF(_enum);
		}

		public BattleActionCostType GetCostType()
		{
			return this.costType;
		}

		public int GetCost()
		{
			return this.cost;
		}

		/// <summary>
		/// Battlers that LyokoGuerrier.IsLyokoGuerrier accepts get keys built from their name, for
		/// example basic attack gives "basicAttack_" + name, and strong attack reuses that same
		/// text with " X" added. Other battlers get the shared *_name keys. Actions that match no
		/// case fall through to the combo check and then the generic key.
		/// </summary>
		public string GetNameTranslation(string _battlerName)
		{
			if (LyokoGuerrier.IsLyokoGuerrier(_battlerName))
			{
				switch (nom)
				{
					case BattleAction.t_basicAttack:
					case BattleAction.redBasicAttack:
						return MSG.GetBattleWord("basicAttack_" + _battlerName);

					case BattleAction.t_strongAttack:
					case BattleAction.redStrongAttack:
						return MSG.GetBattleWord("basicAttack_" + _battlerName) + " X";

					case BattleAction.t_massiveAttack:
					case BattleAction.redMassiveAttack:
						return MSG.GetBattleWord("massive_" + _battlerName);

					case BattleAction.t_specialAttack:
						return MSG.GetBattleWord("speciale_" + _battlerName);

					default:
						break;
				}
			}
			else
			{
				switch (nom)
				{
					case BattleAction.t_basicAttack:
					case BattleAction.redBasicAttack:
						return MSG.GetBattleWord("basicAttack_name");

					case BattleAction.t_strongAttack:
					case BattleAction.redStrongAttack:
						return MSG.GetBattleWord("strongAttack_name");

					case BattleAction.t_massiveAttack:
					case BattleAction.redMassiveAttack:
						return MSG.GetBattleWord("massiveAttack_name");

					case BattleAction.t_specialAttack:
						return MSG.GetBattleWord("specialAttack_name");

					default:
						break;
				}
			}




			// t_comboUltime is kept out of the Combo lookup, so its name comes from the generic
			// key "comboUltime".
			if (nom != BattleAction.t_comboUltime && nom.ToString().Contains("combo"))
			{
				return Combo.GetByAction(nom, _battlerName).compositeName;
			}


			// Replace removes every "t_" in the name, not only a leading one. For example, t_xyz
			// gives the key "xyz".
			return MSG.GetBattleWord(nom.ToString().Replace("t_", ""));
		}

		/// <summary>
		/// t_comboUltime is checked before the general "combo" test so it gets its fixed
		/// description. The special attack always uses the battler-specific key
		/// "speciale_&lt;name&gt;DESCR".
		/// </summary>
		public string GetDescription(string _battlerName)
		{
			if (nom == BattleAction.t_comboUltime)
			{
				return MSG.GetBattleWord("comboUltimeDESCR");
			}

			if (nom == BattleAction.t_specialAttack)
			{
				return MSG.GetBattleWord("speciale_" + _battlerName + "DESCR");
			}

			if (nom.ToString().Contains("combo"))
			{
				return Combo.GetByAction(nom, _battlerName).compositeDescr;
			}

			return MSG.GetBattleWord(nom.ToString().Replace("t_", "") + "DESCR");
		}

		/// <summary>
		/// Two fixed tables. With asTEP the values are low 2, mid 4, high 6 and max 99. Without it
		/// they are 40, 60, 100 and 999. none and any unlisted value give 0.
		/// </summary>
		public float GetDamages(bool asTEP)
		{
			if (asTEP)
			{
				switch (dmg)
				{
					case DamageType.low:
						return 2;

					case DamageType.mid:
						return 4;

					case DamageType.high:
						return 6;

					case DamageType.max:
						return 99;

					case DamageType.none:
					default:
						return 0;
				}
			}
			else
			{
				switch (dmg)
				{
					case DamageType.low:
						return 40;

					case DamageType.mid:
						return 60;

					case DamageType.high:
						return 100;

					case DamageType.max:
						return 999;

					case DamageType.none:
					default:
						return 0;
				}
			}
		}

		/// <summary>
		/// Name tint: green for heal actions, white for all others.
		/// </summary>
		public Color GetGUIColorName()
		{
			if (this.actionType == BattleActionType.heal)
			{
				return Color.green;
			}
			else
			{
				return Color.white;
			}
		}

		/// <summary>
		/// heal is green, sword red, shield cyan, and every other type white.
		/// </summary>
		public Color GetGUIColor()
		{
			if (this.actionType == BattleActionType.heal)
			{
				return Color.green;
			}
			else if (this.actionType == BattleActionType.sword)
			{
				return Color.red;
			}
			else if (this.actionType == BattleActionType.shield)
			{
				return Color.cyan;
			}
			else
			{
				return Color.white;
			}
		}

		/// <summary>
		/// Green marks an action that has a chargedOrigin set.
		/// </summary>
		public Color GetGUIColor2()
		{
			if (chargedOrigin != BattleAction.nul)
			{
				return Color.green;
			}
			else
			{
				return Color.black;
			}
		}
		/// <summary>
		/// Zero cost gives black whatever the cost type. A non-zero stock cost gives cyan. Any
		/// other non-zero cost gives white.
		/// </summary>
		public Color GetGUIColor3()
		{
			if (cost == 0)
				return Color.black;
			else if (cost != 0 && costType == BattleActionCostType.stock)
			{
				return Color.cyan;
			}
			else
				return Color.white;
		}

		/// <summary>
		/// onlyCharge uses the same RGB values as aelitaAllied in GetGUIColorTType. Cost types
		/// without a case are white.
		/// </summary>
		public Color GetGUIColor4()// Couleur pour le CostType
		{
			switch (this.costType)
			{
				case BattleActionCostType.onlyCharge:
					return new Color(2f, 0.5f, 1f); // Couleur mauve

				case BattleActionCostType.stock:
					return Color.cyan;
				default:
					return Color.white;
			}
		}
		/// <summary>
		/// aelitaEnemy and enemiesX3 share one tint. Target types without a case are white.
		/// </summary>
		public Color GetGUIColorTType()
		{
			switch (targetType)
			{
				case TargetType.itself:
					return new Color(0.9f, 0.8f, 1f);

				case TargetType.aelitaAllied:
					return new Color(2f, 0.5f, 1f);

				case TargetType.aelitaEnemy:
					return new Color(1f, 0.4f, 0.2f);

				case TargetType.enemiesX3:
					return new Color(1f, 0.4f, 0.2f);

				case TargetType.anyEnemy:
					return new Color(1f, 0.6f, 0.6f);

				case TargetType.allEnemies_IA:
					return new Color(1f, 0.8f, 0.8f);

				case TargetType.anyEnemyButAelita:
					return new Color(0.8f, 0.2f, 0.85f);

				case TargetType.anyEnemyButXanaW:
					return new Color(0.8f, 0.4f, 0.7f);




				default:
					return Color.white;
			}
		}

		/// <summary>
		/// Sword actions are always white. Other actions are red when dmg differs from the enum's 0
		/// value and grey otherwise.
		/// </summary>
		public Color GetGUIColorDMG()
		{
			if (this.actionType == BattleActionType.sword)
			{
				return Color.white;
			}
			else if (this.dmg != 0)
			{
				return Color.red;
			}
			else
			{
				return Color.grey;
			}

		}

		/// <summary>
		/// Maps three unit behaviours to their behaviour pseudo-actions. Any other behaviour gives
		/// nul.
		/// </summary>
		public static BattleAction GetBehaviorBattleAction(UnitBehavior filter)
		{
			switch (filter)
			{
				case UnitBehavior.Commander:
					return BattleAction.commanderBehavior;

				case UnitBehavior.Cautious:
					return BattleAction.cautiousBehavior;

				case UnitBehavior.Kamikaze:
					return BattleAction.kamikazeBehavior;

				default:
					return BattleAction.nul;


			}
		}

	}
}

/*
 * Holds one battle action's serialized settings (its enum name, kind, targeting, charged origin,
 * cost and damage tier) and derives display text, numeric damage and UI colors from them.
 * GetByEnum fetches a shared definition from BattleActionList by enum value. ResetDef brings the
 * targeting fields back in line with the action's kind. Name and description text come from MSG
 * lookups keyed on the enum's string form, and combo actions are resolved through Combo instead.
 */
using System;
using System.Linq;
using UnityEngine;

namespace IFSCL
{
	[Serializable]
    public class BattleActionREF
	{
        /// <summary>
        /// The string form of this value builds the MSG lookup keys, so renaming an enum member
        /// changes which text is found.
        /// </summary>
        [SerializeField] public BattleAction nom = BattleAction.none;
        [SerializeField] public BattleActionType actionType;
        /// <summary>
        /// execution target
        /// </summary>
        [SerializeField] public TargetType targetType = TargetType.anyEnemy;
        /// <summary>
        /// sub target option
        /// </summary>
        [SerializeField, HideInInspector] public TargetDetail targetDetail;
        /// <summary>
        /// action origin
        /// </summary>
        [SerializeField] public BattleAction chargedOrigin = BattleAction.none;

        /// <summary>
        /// GetCost and GetCostType return this value and costType unchanged. A cost of 0 makes
        /// GetGUIColor3 black whatever the cost type.
        /// </summary>
        [SerializeField] public int cost;
        [SerializeField] public BattleActionCostType costType = BattleActionCostType.TEP;
        [SerializeField] public DamageType dmg;

		public BattleActionREF()
		{
		}
		public static BattleActionREF GetByEnum(BattleAction _enum)
		{
			return BattleActionList.GetREF(_enum);
		}
		public void Setup(BattleAction _nom)
        {
			nom = _nom;
        }

		/// <summary>
		/// The steps run in order. A charging action always ends up targeting itself. A defensive
		/// action left on the anyEnemy default is switched to anyAlly. Finally, a targetType of
		/// none clears targetDetail, so the detail never outlives a missing target.
		/// </summary>
		public void ResetDef()
        {
			if(actionType == BattleActionType.charging)
            {
				targetType = TargetType.itself;
            }
			if(actionType == BattleActionType.defensive && targetType == TargetType.anyEnemy)
            {
				targetType = TargetType.anyAlly;
            }
			if(targetType == TargetType.none)
            {
				targetDetail = TargetDetail.none;
            }
        }
		public string GetNameTranslation(string _battlerName)
        {
			// For battlers that pass IsLyokoGuerrier, the keys are per battler. For a battler
			// named "Name", basicAttack looks up "basicAttack_Name", and strongAttack reuses that
			// same text with " X" appended.
			if(LyokoGuerrier.IsLyokoGuerrier(_battlerName))
            {
				switch(nom)
                {
					case(BattleAction.basicAttack):
					case(BattleAction.t_basicAttack):
                    {
						return MSG.GetBattleWord("basicAttack" + "_" + _battlerName);
					}
					case(BattleAction.strongAttack):
					case(BattleAction.t_strongAttack):
                    {
						return MSG.GetBattleWord("basicAttack" + "_" + _battlerName) + " X";
					}
					case(BattleAction.massiveAttack):
					case(BattleAction.t_massiveAttack):
                    {
						return MSG.GetBattleWord("massive" + "_" + _battlerName);
					}
					case(BattleAction.specialAttack):
                    {
						return MSG.GetBattleWord("speciale" + "_" + _battlerName);
					}
                }
			}
            else
            {
				switch(nom)
                {
					case(BattleAction.basicAttack):
					case(BattleAction.t_basicAttack):
                    {
						return MSG.GetBattleWord("basicAttack_name");
					}
					case(BattleAction.strongAttack):
					case(BattleAction.t_strongAttack):
                    {
						return MSG.GetBattleWord("strongAttack_name");
					}
					case(BattleAction.massiveAttack):
					case(BattleAction.t_massiveAttack):
                    {
						return MSG.GetBattleWord("massiveAttack_name");
					}
					case(BattleAction.specialAttack):
                    {
						return MSG.GetBattleWord("specialAttack_name");
					}
                }
            }
			// Actions not matched above fall through to here. Any enum name containing "combo",
			// other than comboMenu, takes its name from the Combo entry for this battler.
			// Everything else uses the enum name with every "t_" removed, so "t_foo" looks up
			// "foo".
			if((nom != BattleAction.comboMenu) && nom.ToString().Contains("combo"))
            {
				return Combo.GetByAction(nom, _battlerName).compositeName;
            }
			return MSG.GetBattleWord(nom.ToString().Replace("t_","")); 
        }
		public string GetDescription(string _battlerName)
        {
			// comboMenu must be tested before the "combo" substring check, so that it gets a fixed
			// description instead of a Combo lookup.
			if(nom == BattleAction.comboMenu)
            {
				return MSG.GetBattleWord("comboUltimeDESCR");
            }
			if(nom == BattleAction.specialAttack)
            {
				// Unlike GetNameTranslation, this per-battler key is used for every battler, not
				// only those passing IsLyokoGuerrier.
				return MSG.GetBattleWord("speciale" + "_" + _battlerName + "DESCR");
            }
			if(nom.ToString().Contains("combo"))
            {
				return Combo.GetByAction(nom, _battlerName).compositeDescr;
            }
			return MSG.GetBattleWord(nom.ToString().Replace("t_","") + "DESCR"); 
        }
		public BattleActionCostType GetCostType()
		{
			return costType;
		}
		public int GetCost()
        {
			return cost;
        }
		/// <summary>
		/// Maps the damage tier onto one of two scales. For example, mid gives 4 when asTEP is true
		/// and 60 otherwise. A tier not listed in the switch gives 0.
		/// </summary>
		public float GetDamages(bool asTEP)
		{
			if(asTEP)
			{
				switch(dmg)
				{
					case(DamageType.none):
					{
						return 0;
					}
					case(DamageType.low):
					{
						return 2;
					}
					case(DamageType.mid):
					{
						return 4;
					}
					case(DamageType.high):
					{
						return 6;
					}
					case(DamageType.max):
					{
						return 99;
					}
				}
				return 0;
			}
			else
			{
				switch(dmg)
				{
					case(DamageType.none):
					{
						return 0;
					}
					case(DamageType.low):
					{
						return 40;
					}
					case(DamageType.mid):
					{
						return 60;
					}
					case(DamageType.high):
					{
						return 100;
					}
					case(DamageType.max):
					{
						return 999;
					}
				}
				return 0;
			}
		}
	/// <summary>
	/// Offensive actions are white even when they deal damage. Any other kind is red if it has a
	/// damage tier and grey if dmg is none.
	/// </summary>
	public Color GetGUIColorDMG()
	{
		if(actionType == BattleActionType.offensive)
		{
			return Color.white;
		}
		if(dmg != DamageType.none)
		{
			return Color.red;
		}
		return Color.grey;
	}
	public Color GetGUIColorTType()
	{
		switch(targetType)
		{
			case(TargetType.none):
			{
				return new Color(0.9f, 0.8f, 1f);
			}
			case(TargetType.aelitaAllied):
			{
				return new Color(2f, 0.5f, 1f);
			}
			case(TargetType.aelitaEnemy):
			{
				return new Color(1f, 0.4f, 0.2f);
			}
			case(TargetType.allEnemies_IA):
			{
				return new Color(1f, 0.4f, 0.2f);
			}
			case(TargetType.anyEnemy):
			{
				return new Color(1f, 0.6f, 0.6f);
			}
			case(TargetType.enemiesX3):
			{
				return new Color(1f, 0.8f, 0.8f);
			}
			case(TargetType.anyEnemyButAelita):
			{
				return new Color(1f, 0.8f, 0.8f);
			}
		}
		return Color.white;
	}
	public Color GetGUIColorName()
	{
		if(actionType == BattleActionType.charging)
		{
			return Color.green;
		}
		return Color.white;
	}
	public Color GetGUIColor()
	{
		switch(actionType)
		{
			case(BattleActionType.charging):
			{
				return Color.green;
			}
			case(BattleActionType.offensive):
			{
				return Color.red;
			}
			case(BattleActionType.defensive):
			{
				return Color.cyan;
			}
		}
		return Color.white;
	}
	public Color GetGUIColor2()
	{
		if(chargedOrigin == BattleAction.none)
		{
			return Color.black;
		}
		return Color.green;
	}
	/// <summary>
	/// A zero cost is checked first and is black. A nonzero AP cost is cyan, and any other nonzero
	/// cost is white.
	/// </summary>
	public Color GetGUIColor3()
	{
		if(cost == 0)
		{
			return Color.black;
		}
		if((cost != 0) && (costType == BattleActionCostType.AP))
		{
			return Color.cyan;
		}
		return Color.white;
	}
	/// <summary>
	/// Depends only on costType, so an action whose cost is 0 still gets the color of its type.
	/// </summary>
	public Color GetGUIColor4()
	{
		if(costType == BattleActionCostType.TORPEDO)
		{
			return new Color(2f, 0.5f, 1f);
		}
		if(costType == BattleActionCostType.AP)
		{
			return Color.cyan;
		}
		return Color.white;
	}
}
}

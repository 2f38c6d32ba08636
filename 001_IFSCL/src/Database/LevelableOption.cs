/*
 * Models one adjustable option whose integer value steps through a fixed range and is shown as a
 * localized level word. The constructors register each instance in one of three static lists by
 * kind, and GetOp looks options up by name across these lists. The range is 1..maxValue, or
 * 0..maxValue when hasNoneValue is set, with 0 meaning none. Increase and Decrease wrap around
 * that range, SetValue corrects values outside it, and NeedReclamp reports them. ResetValue
 * restores the value given at construction.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace IFSCL.Database
{
	public class LevelableOption
	{
		private readonly int initialValue;
		public int maxValue = 2;
		public readonly string nom = "";
		public int currentValue;
		public readonly bool hasNoneValue;
		public readonly LevelableType lType;

		public LevelableOption(GameOptionName _optionEnum)
		{
			// GameOptionName.none builds an unregistered option with an empty nom and the default
			// maxValue of 2.
			if (_optionEnum == GameOptionName.none)
				return;

			GameOptionREF matRef = GameOptionREF.GetByEnum(_optionEnum);

			nom = _optionEnum.ToString();
			maxValue = matRef.max.GetVal();
			hasNoneValue = matRef.GetNone();
			initialValue = matRef.def.GetVal();
			currentValue = initialValue;
			lType = LevelableType.game;
			// Game options go to listeCustomGame; the second constructor never adds to that list.
			listeCustomGame.AddMany(this);
		}

		public void OnValueChangedViaEditor()
		{
			// Outside play mode there is no running game state to update.
			if (!Application.isPlaying)
				return;

			if (nom == GameOptionName.xanaMonsterSkidAttacks.ToString())
				Camps.xana.ResetAttackTime(true, false);
			if (nom == GameOptionName.xanaDrainSkidAttacks.ToString())
				Camps.xana.ResetAttackTime(true, false);
			if (nom == GameOptionName.xanaMonsterCoreAttacks.ToString())
				Camps.xana.ResetAttackTime(true, false);
		}


		public LevelableOption(LevelableType _lType, string _optionName, int newMaxValues = 2, int initialChoice = 0, bool hasNONEValue = false)
		{
			nom = _optionName;
			maxValue = newMaxValues;
			hasNoneValue = hasNONEValue;
			initialValue = initialChoice;
			currentValue = initialChoice;
			lType = _lType;

			// Mission options pass this check, but the switch below adds them to no list, so GetOp
			// cannot return them.
			if (lType != LevelableType.profile && lType != LevelableType.settings && lType != LevelableType.mission)
				Debug.LogError("only settings/profile/mission options should be initialized this way (" + _optionName + ")");

			switch (lType)
			{
				case LevelableType.settings:
					{
						listeSettings.AddMany(this);
						break;
					}
				case LevelableType.profile:
					{
						listeProfile.AddMany(this);
						break;
					}
			}
		}

		public static readonly List<LevelableOption> listeCustomGame = new List<LevelableOption>();
		public static readonly List<LevelableOption> listeSettings = new List<LevelableOption>();
		public static readonly List<LevelableOption> listeProfile = new List<LevelableOption>();

		public static LevelableOption GetOp(string ss)
		{
			// Lists are searched in the order custom game, settings, profile, so a name present in
			// two lists resolves to the earlier one. No match logs an error and returns null.
			foreach (LevelableOption op in listeCustomGame.Where(_op => _op.nom == ss))
				return op;

			foreach (LevelableOption op in listeSettings.Where(_op => _op.nom == ss))
				return op;

			foreach (LevelableOption op in listeProfile.Where(_op => _op.nom == ss))
				return op;

			Debug.LogError(ss + " load issue");
			return null;
		}
		public static LevelableOption GetOp(GameOptionName nom)
		{
			return GetOp(nom.ToString());
		}

		public void ResetValue()
		{
			currentValue = initialValue;
		}

		public bool ToBool()
		{
			// With maxValue 1 the option has two states: 0 is false and any other value is true.
			if (maxValue > 1)
				Debug.LogWarning("errorLevelableOptionValue of " + nom + " is not meant to be a Boolean");
			return currentValue != 0;
		}

		public void Decrease()
		{
			Debug.Log("Decrease: currentValue " + currentValue + " maxValue " + maxValue);

			// Worked example with maxValue 3: without a none value the sequence is 3→2→1→3; with
			// one it is 3→2→1→0→3.
			if (currentValue == 0)
				currentValue = maxValue;
			else
			if (currentValue == 1)
			{
				if (hasNoneValue)
					currentValue = 0;
				else
					currentValue = maxValue;
			}
			else
				currentValue--;

			Debug.Log("DecreaseResult: currentValue " + currentValue);
		}
		public void Increase()
		{
			// Mirror of Decrease: with maxValue 3, the value 3 wraps to 0 when hasNoneValue is set
			// and to 1 otherwise.
			if (currentValue == maxValue)
			{
				if (hasNoneValue)
					currentValue = 0;
				else
					currentValue = 1;
			}
			else
				currentValue++;
		}

		public bool NeedReclamp()
		{
			if (currentValue > maxValue)
			{
				Debug.Log("survalue detected on option " + nom + " (" + currentValue + " / maxValue=" + maxValue + ")");
				return true;
			}
			if (!hasNoneValue && currentValue == 0)
			{
				Debug.Log("none value detected on option " + nom + " (" + currentValue + ") which shouldn't have noneValue");
				return true;
			}
			if (currentValue < 0)
			{
				Debug.Log("undervalue detected on option " + nom + " (" + currentValue + " / maxValue=" + maxValue + ")");
				return true;
			}
			return false;
		}

		public void SetValue(int a)
		{
			currentValue = a;

			// The checks run in this order, so SetValue(5) with maxValue 3 gives 3, and
			// SetValue(0) without a none value gives 1.
			if (currentValue > maxValue)
			{
				Debug.Log("survalue detected on option " + nom + " (" + currentValue + " / maxValue=" + maxValue + "), fix applied");
				currentValue = maxValue;
			}
			if (!hasNoneValue && currentValue == 0)
			{
				Debug.Log("none value detected on option " + nom + " (" + currentValue + ") which shouldn't have noneValue, fix applied");
				currentValue = 1;
			}
			if (currentValue < 0)
			{
				Debug.Log("undervalue detected on option " + nom + " (" + currentValue + " / maxValue=" + maxValue + "), fix applied");
				currentValue = 0;
			}
		}

		public string ToLevelValue(bool isFeminine = false)
		{
			if (nom == "yellowWarningDisplay")
			{
				return (currentValue == 1 ? MSG.GetWord("dedicatedWindow") : MSG.GetWord("terminal"));
			}

			// Two-state options read as no or yes; this test comes before the sizeInterfaces case.
			if (maxValue == 1)
				return MSG.GetWord(currentValue == 0 ? "no" : "yes");

			string extension = "";
			// Feminine forms use word keys with a _fem suffix, such as "high_fem".
			if (isFeminine)
				extension = "_fem";


			if (nom == "sizeInterfaces")
			{

				// Five steps of 10%: value 2 is 100%, and 0 or any unlisted value is 80%.
				switch (currentValue)
				{
					case 4:
						return "120%";
					case 3:
						return "110%";
					case 2:
						return "100%";
					case 1:
						return "90%";
					default:
						return "80%";



				}
			}



			// With a none value the scale has five words, with 0 as "aucun". Without one, value 1
			// already reads "normal" and 3 reads "veryhigh".
			if (hasNoneValue)
				switch (currentValue)
				{
					case 4:
						return MSG.GetWord("veryhigh" + extension);
					case 3:
						return MSG.GetWord("high" + extension);
					case 2:
						return MSG.GetWord("normal" + extension);
					case 1:
						return MSG.GetWord("low" + extension);
					default:
						return MSG.GetWord("aucun" + extension);
				}
			switch (currentValue)
			{
				case 3:
					return MSG.GetWord("veryhigh" + extension);
				case 2:
					return MSG.GetWord("high" + extension);
				case 1:
					return MSG.GetWord("normal" + extension);
				default:
					return MSG.GetWord("low" + extension);
			}

		}

		public static bool HasScyphozoaParameters()
		{
			// True when any of the four listed game options is above 0. Each of them must be
			// registered, because GetOp returns null otherwise.
			return (GetOp(GameOptionName.xanaAnthozoaUse).currentValue > 0
					|| GetOp(GameOptionName.xanaDrainSkidAttacks).currentValue > 0
					|| GetOp(GameOptionName.xanaScyphozoaSteal).currentValue > 0
					|| GetOp(GameOptionName.xanaScyphozoaXanafie).currentValue > 0);
		}

		public bool HasSubSelector()
		{
			// Only lyokoOnStartup and dnaAlterations report a sub selector.
			return (nom == GameOptionName.lyokoOnStartup.ToString() || nom == GameOptionName.dnaAlterations.ToString());
		}
	}
}

/*
 * Holds one integer-valued option that cycles through a fixed range, and keeps static lists of
 * these options so they can be found by name. Options built from a GameOptionName take their
 * maximum, default and none flag from GameOptionREF and join the custom-game list. Options built
 * by name join the settings or profile list according to their type. Increase and Decrease step
 * through 1..maxValue, plus 0 when hasNoneValue is set; SetValue clamps to the same range, and
 * NeedReclamp checks it. toLevelValue turns the current value into a word fetched through MSG.
 */
using System;
using TMPro;
using UnityEngine;

namespace IFSCL
{
    public class LevelableOption
    {
        /// <summary>
        /// Highest value reached by cycling; when it is 1, toLevelValue shows the option as no/yes.
        /// </summary>
        public int maxValue = 2;
        /// <summary>
        /// Value restored by ResetValue; set only at construction.
        /// </summary>
        private int initialValue;
        public string nom = "";
        public int currentValue;
        public bool hasNoneValue;
        public LevelableType lType;

        /// <summary>
        /// These lists are shared by every instance and are filled by the constructors, so an
        /// option is findable only after it has been constructed.
        /// </summary>
        public static System.Collections.Generic.List<LevelableOption> listeCustomGame = new System.Collections.Generic.List<LevelableOption>();
        public static System.Collections.Generic.List<LevelableOption> listeSettings = new System.Collections.Generic.List<LevelableOption>();
        public static System.Collections.Generic.List<LevelableOption> listeProfile = new System.Collections.Generic.List<LevelableOption>();

        public LevelableOption(GameOptionName _optionEnum)
        {
            // For GameOptionName.none the fields keep their declared defaults and the option is
            // added to no list.
            if (_optionEnum == GameOptionName.none) return;

            GameOptionREF tt = GameOptionREF.GetByEnum(_optionEnum);
            this.nom = _optionEnum.ToString();
            maxValue = IntConfigTools.GetVal(tt.max);
            hasNoneValue = tt.GetNone();
            initialValue = IntConfigTools.GetVal(tt.def);
            currentValue = initialValue;
            lType = LevelableType.game;
            listeCustomGame.AddMany(this);
        }

        public LevelableOption(LevelableType _lType, string _optionName, int newMaxValues = 2, int initialChoice = 0, bool hasNONEValue = false)
        {
            this.nom = _optionName;
            maxValue = newMaxValues;
            hasNoneValue = hasNONEValue;
            initialValue = initialChoice;
            currentValue = initialChoice;
            lType = _lType;

            // A mission option passes this check but matches neither list below, so GetOp cannot
            // find it.
            if (lType != LevelableType.profile && lType != LevelableType.settings && lType != LevelableType.mission) Debug.LogError("only settings/profile/mission options should be initialized this way (" + _optionName + ")");


            if (lType == LevelableType.settings) listeSettings.AddMany(this);
            if (lType == LevelableType.profile) listeProfile.AddMany(this);
        }

        public static LevelableOption GetOp(string ss)
        {
            // Searches custom-game, then settings, then profile, and returns the first name match;
            // it logs an error and returns null when no name matches.
            foreach (LevelableOption l in listeCustomGame) { if (l.nom == ss) return l; }
            foreach (LevelableOption l in listeSettings) { if (l.nom == ss) return l; }
            foreach (LevelableOption l in listeProfile) { if (l.nom == ss) return l; }
            Debug.LogError(ss + " load issue");
            return null;
        }
        public static LevelableOption GetOp(GameOptionName nom)
        {
            // Compares by the enum member's name, so it also finds a string-named option with that
            // exact name.
            return GetOp(nom.ToString());
        }

        public void ResetValue()
        {
            currentValue = initialValue;
        }

        public bool ToBool()
        {
            // Only logs a warning; any nonzero value still returns true.
            if (maxValue > 1) Debug.LogWarning("errorLevelableOptionValue of " + nom + " is not meant to be a Boolean");
            return (currentValue == 0) ? false : true;
        }

        public void Decrease()
        {
            Debug.Log("Decrease: currentValue " + currentValue + " maxValue " + maxValue);
            // Steps down and wraps. With maxValue 3 and no none value, the sequence is 3, 2, 1, 3;
            // with a none value, it is 3, 2, 1, 0, 3.
            if (currentValue == 0) currentValue = maxValue;
            else if (currentValue == 1)
            {
                if (hasNoneValue) currentValue = 0;
                else currentValue = maxValue;
            }
            else currentValue -= 1;
            Debug.Log("DecreaseResult: currentValue " + currentValue);
        }

        public void Increase()
        {
            // At the top, the value wraps to 0 when a none value exists and to 1 otherwise. With
            // maxValue 3 the sequence is 1, 2, 3, 1, or 0, 1, 2, 3, 0 with a none value.
            if (currentValue == maxValue)
            {
                if (hasNoneValue) { currentValue = 0; return; }
                else { currentValue = 1; return; }
            }

            currentValue += 1;
        }

        public bool NeedReclamp()
        {
            // Applies SetValue's range checks without changing the value; true means SetValue
            // would alter it.
            if (currentValue > maxValue)
            {
                Debug.Log("survalue detected on option " + nom + " (" + currentValue + " / maxValue=" + maxValue + ")"); return true;
            }

            if (!hasNoneValue && currentValue == 0)
            {
                Debug.Log("none value detected on option " + nom + " (" + currentValue + ") which shouldn't have noneValue"); return true;
            }

            if (currentValue < 0)
            {
                Debug.Log("undervalue detected on option " + nom + " (" + currentValue + " / maxValue=" + maxValue + ")"); return true;
            }

            return false;
        }

        public void SetValue(int a)
        {
            currentValue = a;
            // Checks run in order: cap at maxValue, then lift 0 to 1 when there is no none value,
            // then raise negatives to 0. For example, SetValue(5) with maxValue 3 gives 3, and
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

        public string toLevelValue(bool isFeminine = false)
        {
            if (maxValue == 1) {if (currentValue == 0) return MSG.GetWord("no"); else return MSG.GetWord("yes"); };
            string genre = "";
            // The suffix selects the feminine form of every level word below.
            if (isFeminine) genre = "_fem";

            // The none value shifts the scale up by one: 1..4 map to low..veryhigh and 0 to the
            // none word. Without it, 0..3 map to low..veryhigh.
            if (hasNoneValue)
            {
                if (currentValue == 4) return MSG.GetWord("veryhigh" + genre);
                if (currentValue == 3) return MSG.GetWord("high" + genre);
                if (currentValue == 2) return MSG.GetWord("normal" + genre);
                if (currentValue == 1) return MSG.GetWord("low" + genre);
                return MSG.GetWord("aucun" + genre);
            }
            else
            {
                if (currentValue == 3) return MSG.GetWord("veryhigh" + genre);
                if (currentValue == 2) return MSG.GetWord("high" + genre);
                if (currentValue == 1) return MSG.GetWord("normal" + genre);
                if (currentValue == 0) return MSG.GetWord("low" + genre);
            }

            // Reached for out-of-range values when there is no none value.
            return MSG.GetWord("low" + genre);
        }

        public static bool HasScyphozoaParameters()
        {
            // True when any of the four options is above zero, which for these options means
            // anything but the none value.
            if ((GetOp(GameOptionName.xanaAnthozoaUse).currentValue > 0) ||
                (GetOp(GameOptionName.xanaScyphozoaDrainSkid).currentValue > 0) ||
                (GetOp(GameOptionName.xanaScyphozoaSteal).currentValue > 0) ||
                (GetOp(GameOptionName.xanaScyphozoaXanafie).currentValue > 0)) return true;
            else return false;

        }

    }

}

/*
 * Each StringOption is a named string option with an initial and a current value. Constructing one
 * also registers it in the static game or settings list, depending on its LevelableType.
 * ResetValue restores the constructor's choice.
 */
using System.Collections.Generic;

namespace IFSCL.Database
{
    public class StringOption
    {
        public string currentValue = "";
        private string initialValue = "";
        public bool hasNoneValue = true;
        public string nom = "";

        public static List<StringOption> listeGame = new();
        public static List<StringOption> listeSettings = new();

        /// <summary>
        /// The constructor's default of false replaces the field's initial true. A LevelableType
        /// other than game or settings is not registered in either list.
        /// </summary>
        public StringOption(LevelableType lTypeX, string newNom, string initialChoice = "", bool hasNONEValue = false)
        {
            nom = newNom;
            hasNoneValue = hasNONEValue;
            initialValue = initialChoice;
            currentValue = initialChoice;

            if (lTypeX == LevelableType.game)
                listeGame.AddMany(this);

            if (lTypeX == LevelableType.settings)
                listeSettings.AddMany(this);
        }

        public void ResetValue()
        {
            currentValue = initialValue;
        }

        public string ToValue()
        {
            if (hasNoneValue)
                return "";

            return currentValue;
        }
    }
}

using System.Collections.Generic;
using UnityEngine;


namespace IFSCL
{
    /// <summary>
    /// One energy-point cost: an upkeep amount, a type used as a translation key, and how that key
    /// is translated.
    /// </summary>
    public class Depense
    {
        public int maintien = 0;

        /// <summary>
        /// Type de la depense, a traduire avec MSG.GetWindowTitleName ou MSG.GetWord
        /// </summary>
        public DepenseType depenseType;

        /// <summary>
        /// marked as one of the two selling depense in the game (before drain and drop object)
        /// default false
        /// </summary>
        public bool sucker = false;

        /// <summary>
        /// Chooses MSG.GetWord over MSG.GetWindowTitleName; fixed once the constructor has run.
        /// </summary>
        private readonly bool translateWithWord = false;
        /// <summary>
        /// Every constructed Depense registers here, so the list grows by one per new instance and
        /// is never cleared by RazALL.
        /// </summary>
        public static List<Depense> liste = new List<Depense>();

        /// <summary>
        /// Constructing an instance has the side effect of adding it to the shared list.
        /// </summary>
        public Depense(int _maintien, DepenseType _depenseType, bool _translateWithWord, bool _sucker = false)
        {
            maintien = _maintien;
            depenseType = _depenseType;
            sucker = _sucker;

            translateWithWord = _translateWithWord;

            //add to list
            if (!liste.Contains(this))
            {
                // Contains compares references here, so two instances with equal values are both
                // added.
                liste.Add(this);
            }
        }

        /// <summary>
        /// translate
        /// </summary>
        /// <returns></returns>
        public string GetTranslatedName()
        {
            // Reference comparisons against the DepensesEnergetiques fields; these cases win over
            // translateWithWord, and the antiXana and marabounta ones return a fixed key without
            // going through MSG.
            if (this == DepensesEnergetiques.navskid || this == DepensesEnergetiques.skidbladnir)
                return MSG.GetName(depenseType.ToString());
            else if (this == DepensesEnergetiques.antiXana_mk2)
                return "antixanaMk2";
            else if (this == DepensesEnergetiques.antiXana_proto)
                return "antixana";
            else if (this == DepensesEnergetiques.antiXana_mk13)
                return "antixanaMk13";
            else if (this == DepensesEnergetiques.marabounta)
                return "marabounta";
            else if (translateWithWord)
                return MSG.GetWord(depenseType.ToString());
            else
                return MSG.GetWindowTitleName(depenseType.ToString());
        }

        /// <summary>
        /// Leaves costs and the shared list untouched.
        /// </summary>
        public static void RazALL()
        {
        }
    }
}

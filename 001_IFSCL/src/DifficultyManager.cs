/*
 * Supplies difficulty-dependent game values from three lookup tables indexed by the current level.
 * Init must run first, filling each list with one entry for each level from 0 to 2. Each getter
 * indexes its list with GetLevel.
 */
using System.Collections.Generic;
using UnityEngine;
using IFSCL.Save;

namespace IFSCL
{
    public class DifficultyManager : MonoBehaviour
    {
        static List<int> coutPolymorphage = new List<int>();
        static List<int> skidNetworkEnergyRemovalQuantity = new List<int>();
        public static List<int> completeTurnBeforeAtkVehicule = new List<int>();
        /// <summary>
        /// Clearing first keeps each list at exactly three entries when Init is called more than
        /// once.
        /// </summary>
        public static void Init()
        {
            coutPolymorphage.Clear();
            coutPolymorphage.AddMany(6, 4, 2);
            skidNetworkEnergyRemovalQuantity.Clear();
            skidNetworkEnergyRemovalQuantity.AddMany(1, 2, 2);
            completeTurnBeforeAtkVehicule.Clear();
            completeTurnBeforeAtkVehicule.AddMany(3, 2, 1);
        }
        public static int GetLevel()
        {
            // Story mode always uses level 1, ignoring the saved setting.
            if (VarG.gameMode == GameMode.Story)
            {
                return 1;
            }
            return SavedSettingsOptions.difficultyLevel.currentValue;
        }
        public static void Editor_SetLevel(int a)
        {
            SavedSettingsOptions.difficultyLevel.currentValue = a;
        }
        /// <summary>
        /// For example, a saved level of 2 outside story mode gives a cost of 2. Levels outside 0
        /// to 2 have no entry.
        /// </summary>
        public static int GetCoutPolymorphage() => coutPolymorphage[GetLevel()];
        public static int GetSkidNetworkShieldRemoval() => skidNetworkEnergyRemovalQuantity[GetLevel()];
        public static int GetCompleteTurn_BeforeAtkVehicule() => completeTurnBeforeAtkVehicule[GetLevel()];
    }
}

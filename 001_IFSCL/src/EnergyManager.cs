/*
 * Sets up and resets the energy of four camps and the battery. The first call to Initialisation
 * builds each camp with its starting energy, name and tower colours, then raises the static init
 * flag. Later calls only restore those starting values and restart the scanners. UpdateBoost adds
 * the stored energy boost to the jeremie camp.
 */
using IFSCL.RealWorld;

namespace IFSCL
{
    public class EnergyManager
    {
        /// <summary>
        /// Stays false until the first Initialisation finishes, so every later call takes the reset
        /// branch.
        /// </summary>
        public static bool init = false;

        private const int xanaBaseEnergy = 35000;
        private const int jeremyBaseEnergy = 19100;
        private const int neutralBaseEnergy = 99999;
        private const int taldalorBaseEnergy = 60000;
        #region InitValue
        public static void Initialisation()
        {
            // The battery is set to 100 on every call, whichever branch follows.
            ScBattery.SetEnergy(100f);

            if (!init)
            {
                Camps.xana.Init(xanaBaseEnergy, Camp.XANA, "xana", ColorParameterList.instance.towerXana, ColorParameterList.instance.monoscanTower_red, ColorParameterList.instance.towerSuperSXana_HDR, ColorParameterList.instance.towerSuperSXana_Fresnel, ColorParameterList.instance.towerXanaUHD_HDR);
                Camps.jeremie.Init(jeremyBaseEnergy, Camp.JEREMIE, "jeremie", ColorParameterList.instance.towerJeremie, ColorParameterList.instance.monoscanTower_green, ColorParameterList.instance.towerSuperSJeremie_HDR, ColorParameterList.instance.towerSuperSJeremie_Fresnel, ColorParameterList.instance.towerJeremieUHD_HDR);
                Camps.neutre.Init(neutralBaseEnergy, Camp.NEUTRE, "neutre", ColorParameterList.instance.towerNeutre, ColorParameterList.instance.monoscanTower_blue, ColorParameterList.instance.towerSuperSNeutre_HDR, ColorParameterList.instance.towerSuperSNeutre_Fresnel, ColorParameterList.instance.towerNeutreUHD_HDR);
                Camps.taldalor.Init(taldalorBaseEnergy, Camp.HOPPER, "taldalor", ColorParameterList.instance.towerHopper, ColorParameterList.instance.monoscanTower_white, ColorParameterList.instance.towerSuperSHopper_HDR, ColorParameterList.instance.towerSuperSHopper_Fresnel, ColorParameterList.instance.towerHopperUHD_HDR);

                init = true;
            }
            else
            {
                Camps.xana.energyProvider.SetValue(xanaBaseEnergy);
                Camps.jeremie.energyProvider.SetValue(jeremyBaseEnergy);
                Camps.neutre.energyProvider.SetValue(neutralBaseEnergy);
                Camps.taldalor.energyProvider.SetValue(taldalorBaseEnergy);

                // Scanners restart only on a reset, after the camps' energy is back at base.
                Scanner.RestartALL();
            }
        }

        public static void UpdateBoost()
        {
            // The starting value is rebuilt from the base each call: a boost of 900 gives 19100 +
            // 900 = 20000.
            Camps.jeremie.tauxEnergieInitial = jeremyBaseEnergy + VarG.otherData.energyBoost;
            // The current level gets the boost on every call; from 15000, a boost of 900 gives
            // 15900, and calling again gives 16800.
            Camps.jeremie.energyProvider.SetValue(Camps.jeremie.energyProvider.tauxACTUEL + VarG.otherData.energyBoost);
        }

        #endregion InitValue
    }
}

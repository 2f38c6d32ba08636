/*
 * Serializable holder that pairs a day name with an integer array; the constructor stores the
 * array reference as given.
 */
using System;


namespace IFSCL
{
    [Serializable]
    public class DayEnergyPair
    {
        public string dayName;
        public int[] energyPerHourARRAY;
        public DayEnergyPair(string _dayName, int[] _energyPerHourARRAY)
        {
            dayName = _dayName;
            energyPerHourARRAY = _energyPerHourARRAY;
        }
    }
}

using UnityEngine;
using UnityEngine.SceneManagement;

using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using IFSCL.UI;

namespace IFSCL.Save
{
    /// <summary>
    /// Contains AmbianceManager format and data of copied AmbianceManager Data classes
    /// 
    /// No method except constructors there
    /// </summary>
    public class AmbianceSaveData
    {
        public int crS;
        public int crW;

        public AmbianceSaveData(AmbianceManager data)
        {
            crS = (int)data.GetCurrentSky();
            crW = (int)data.GetCurrentWeather();
        }
    }
}

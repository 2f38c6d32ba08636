/*
 * Applies the stored sky and weather through the scene's AmbianceManager, whether or not the game
 * is playing.
 */
using IFSCL.RealWorld;
using UnityEngine;

namespace IFSCL
{
    [System.Serializable]
    public class AmbianceAction
    {
        public WeatherType weatherType;
        public SkyType skyType = SkyType.Day;

        public void Execution()
        {
            // Outside play mode the manager is found by object name, not through the static
            // instance.
            if (!Application.isPlaying)
            {
                GameObject.Find("AmbianceManager").GetComponent<AmbianceManager>().SetAmbiance(skyType, weatherType, false);
                return;
            }
            AmbianceManager.instance.SetAmbiance(skyType, weatherType, false);
        }
    }
}

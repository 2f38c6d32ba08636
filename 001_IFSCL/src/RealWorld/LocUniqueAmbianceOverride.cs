/*
 * Holds a location's own weather and sky values, with sky defaulting to King.
 */
using UnityEngine;

namespace IFSCL.RealWorld{
    public class LocUniqueAmbianceOverride : MonoBehaviour{
        public WeatherType weather;
        public SkyType sky = SkyType.King;
    }
}

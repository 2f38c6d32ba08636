/*
 * Subclasses set target and locDestination; FadeToLoc sends them to TeleportManager with a dark
 * fade and no sound or cable.
 */
using IFSCL.RealWorld;
using UnityEngine;

namespace IFSCL
{
    public abstract class TeleportTransitioner : MonoBehaviour
    {
        public string target = "";
        public LocationProperty locDestination;

        public virtual void FadeToLoc()
        {
            TeleportManager.RequestTeleport(locDestination, TeleportSound.none, FadeType.Dark, target, CableType.none);
        }
    }
}

using UnityEngine;

namespace IFSCL.RealWorld
{
    /// <summary>
    /// Base for scene transitions that move the player. Subclasses set locDestination and target,
    /// then call FadeToLoc, which requests a dark-faded teleport unless the destination is none.
    /// </summary>
    public abstract class TeleportTransitioner : MonoBehaviour
    {
        public LocationProperty locDestination;

        public string target = "";

        public virtual void FadeToLoc()
        {
            // With no destination the call does nothing, so a transition without one just ends
            // after its fade.
            if (locDestination != LocationProperty.none)
            {
                TeleportManager.RequestTeleport(locDestination, TeleportSound.none, FadeType.Dark, target);
            }
        }
    }
}

/*
 * Turns a group of scene objects on or off to match a saved setting; nothing changes until some
 * caller invokes DoUpdate.
 */
using IFSCL.Save;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class ProgrammingBookBlockers : MonoBehaviour
    {
        public GameObject[] exceptionsBlockers;

        public void DoUpdate()
        {
            // A value of 0 activates every blocker; any other value deactivates them all.
            if(SavedSettingsOptions.macrocodeRulesExceptions.currentValue == 0)
            {
                foreach (var blocker in exceptionsBlockers)
                    blocker.SetActive(true);
            }
            else
            {
                foreach (var blocker in exceptionsBlockers)
                    blocker.SetActive(false);
            }
        }
    }
}

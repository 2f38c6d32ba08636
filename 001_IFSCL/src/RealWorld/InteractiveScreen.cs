/*
 * Concrete InteractivePupitreBase with no added behavior, so it can be attached as a component.
 */
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class InteractiveScreen : InteractivePupitreBase
    {
        public InteractiveScreen()
        {
        }
    }
}

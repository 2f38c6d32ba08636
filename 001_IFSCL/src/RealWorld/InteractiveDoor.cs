/*
 * Declares a subclass that adds no members, so it inherits everything from InteractiveElement.
 */
using UnityEngine;
using UnityEngine.Animations;

namespace IFSCL.RealWorld
{
    public class InteractiveDoor : InteractiveElement
    {
    }
}

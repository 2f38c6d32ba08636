/*
 * Abstract InteractiveElement that answers GetPupitreValue with the pupitreType set on each
 * instance in the inspector.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace IFSCL.RealWorld
{
    public abstract class InteractivePupitreBase : InteractiveElement
    {
        [Header("InteractivePupitreBase")]
        public PupitreType pupitreType;

        public override PupitreType GetPupitreValue()
        {
            return pupitreType;
        }
    }
}

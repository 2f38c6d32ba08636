/*
 * Applies this object's Animator root motion to a linked guide instead of to this object, on each
 * animator move callback.
 */
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class RealGuide_OnAnimatorMoveOverride : MonoBehaviour
    {
        public Animator cacheAnimator;
        public RealGuide linkGuide;

        public RealGuide_OnAnimatorMoveOverride()
        {
        }

        void OnAnimatorMove()
        {
            
            if (cacheAnimator == null)
            {
                cacheAnimator = this.GetComponent<Animator>();
            }
            if (linkGuide != null)
            {
                linkGuide.transform.position += cacheAnimator.deltaPosition;
                // The guide's facing comes from this object's forward rotated by the frame's
                // delta, not from the guide's own forward.
                linkGuide.transform.forward = cacheAnimator.deltaRotation * transform.forward;
            }
        }
    }
}

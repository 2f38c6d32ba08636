/*
 * Positions a guide's mini card on the map. A free guide's card follows the guide, and a nested
 * guide's card is stacked beside its host's card. UpdateCardPropertiesCustom3 saves the nesting
 * state in lastSaveNestedNumber and lastSaveWasNestedIn. UpdateCardPropertiesCustom2 compares the
 * live state with those saved values to decide whether to skip further work and to react when the
 * guide becomes nested.
 */
namespace IFSCL.VirtualWorld
{
    using UnityEngine;
    using TMPro;
    using DG.Tweening;
    using System.Linq;
    using IFSCL.UI;
    using IFSCL.Programs;

    public class MiniCarteLyokoGuide : MiniCarte
    {
        /// <summary>
        /// Returns true while CHIP hides the guide; a card parented to the map camera is first
        /// forced back to its original position.
        /// </summary>
        protected bool UpdateCardPropertiesCustom()
        {
            hasLinkedGuide = true;
            linkedGuide = linkedPoint as LyokoGuide;
            if (linkedGuide != null && linkedGuide.hiddenByCHIP)
            {
                if (transform.parent == VmapCam.instance.rtCam.gameObject.transform)
                {
                    RevertToOriginalPos_Forced(true);
                }
                return true;
            }
            return false;
        }
        protected bool UpdateCardPropertiesCustom2()
        {
            bool skipUnusedinstructions = false;
            if (!updatePos && hasLinkedGuide && linkedGuide != null)
            {
                // Skips when a transition is running, when the number of nested guides changed, or
                // when the guide is nested somewhere other than as a sea vehicle in the
                // Skidbladnir.
                if (linkedGuide.lgTransition != LgTransitions.NoTransition ||
                    linkedGuide.nestedLG.Count != lastSaveNestedNumber || (linkedGuide.nestedIN != null && (linkedGuide.nestedIN != VarG.skidbladnir.GetGuide() || linkedGuide.lgType != LgTypes.Seav)))
                {
                    skipUnusedinstructions = true;
                }

                // Runs only when the guide was free at the last save and is nested now. A selected
                // guide moves the camera to follow its host; an unselected one returns to dynamic
                // positioning.
                if (lastSaveWasNestedIn != (linkedGuide.nestedIN != null) && linkedGuide.nestedIN != null)
                {
                    if (linkedGuide.IsSelected())
                    {
                        VmapCam.instance.rtsCam.EndFollow();
                        VmapCam.instance.rtsCam.Follow(linkedGuide.nestedIN.gameObject.transform);
                    }

                    if (!linkedGuide.IsSelected())
                    {
                        skipUnusedinstructions = false;
                        updatePos = true;
                        SetDynamicPos();
                    }

                    RevertToOriginalPos(speedCardTranslate);
                }
            }
            return skipUnusedinstructions;
        }
        /// <summary>
        /// A nested guide's card is parented under its host's card.
        /// </summary>
        public Transform GetParentToTarget()
        {
            if (linkedGuide != null && linkedGuide.nestedIN != null)
            {
                return linkedGuide.nestedIN.Mcarte.transform;
            }
            else return base.GetParentToTarget();
        }
        protected void UpdateCardPropertiesCustom3()
        {
            if (linkedGuide == null) return;

            lastSaveNestedNumber = linkedGuide.nestedLG.Count;
            lastSaveWasNestedIn = (linkedGuide.nestedIN != null);
            // A free guide or a sea vehicle keeps its card on its own transform, unless selected,
            // and is positioned dynamically.
            if (linkedGuide.nestedIN == null || linkedGuide.lgType == LgTypes.Seav)
            {
                if (!linkedPoint.IsSelected())
                {
                    SetTheParent(linkedPoint.transform);
                }

                updatePos = true;
                SetDynamicPos();
            }
            else
            {
                // The offset counts from 1, adding each earlier non-navskid guide in the host and
                // that guide's own nested guides. Take a host holding A (with two nested guides),
                // a navskid, then this guide: 1 + 1 + 2 = 4, so x = -4 × ecartMiniCard_Nested.
                int notNavskidNumberCount = 1;
                foreach (LyokoGuide lg in linkedGuide.nestedIN.nestedLG)
                {
                    if (lg == linkedGuide) break;
                    if (!lg.nom.Contains("navskid"))
                    {
                        notNavskidNumberCount++;
                        notNavskidNumberCount += lg.nestedLG.Count;
                    }
                }

                if (DBGenabled) Debug.Log("UpdateCardPropertiesCustom3 ", gameObject);
                linkedGuide.Mcarte.transform.localPosition = Vector3.right * -ecartMiniCard_Nested * notNavskidNumberCount;
                SetTheParent(linkedGuide.nestedIN.Mcarte.transform);
            }
        }
    }
}

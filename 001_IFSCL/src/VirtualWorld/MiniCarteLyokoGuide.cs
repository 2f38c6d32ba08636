/*
 * Places and links the map card that floats above a Lyoko guide's point. The card's resting height
 * comes from GetBaseHeight_V3. Guides in a tower or cocoon are instead stacked by the SetPosInside
 * methods, which walk the shared LyokoGuide.liste to give each card a slot index. The revert
 * methods move the card back toward its base height, and ResetStatusM keeps the status of nested
 * guides' cards in step with this card's status. UpdateLinePos draws the connector between card
 * and point, and OnClick opens a program chosen by the guide type.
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
        public TextMeshPro moreInfoTXT;
        int lastSaveNestedNumber = 0;
        bool lastSaveWasNestedIn = false;

        #region OVERRIDE

        public void Awake()
        {
            // The guide is found before base Awake runs, so that call already sees it.
            linkedGuide = GetComponentInParent<LyokoGuide>();
            if (moreInfoTXT != null)
            {
                moreInfoTXT.gameObject.SetActive(false);
            }
            base.Awake();
        }

        public Vector3 GetBaseHeight_V3()
        {

            // Overv guides get offsetOverV. Skidbladnir guides get offsetSkidbladnir unless their
            // territory is the reseau, and a null territory also gets the offset because the
            // null-conditional comparison is then true.
            if (linkedGuide.lgType == LgTypes.Overv)
            {
                return basicHeight + offsetOverV;
            }
            else if (linkedGuide.IsNamed(Lex.skidbladnir))
            {
                if (linkedGuide.GetTerritoire()?.tType != TerritoireType.reseau)
                    return (basicHeight + offsetSkidbladnir);
            }
            return (basicHeight);
        }

        public void RevertToOriginalPos_Forced(bool direct)
        {

            // A selected card is not moved or reparented, but it still gets updatePos and dynamic
            // layout set at the end.
            if (!linkedPoint.IsSelected())
            {

                // A guide nested in another one hangs its card under the host's card; otherwise
                // the card returns under its own point.
                if (hasLinkedGuide && linkedGuide.nestedIN != null)
                {
                    Debug.Log("RevertToOriginalPos_Forced_Mcarte");
                    SetTheParent(linkedGuide.nestedIN.Mcarte.transform);
                }
                else
                {
                    Debug.Log("RevertToOriginalPos_Forced_noMcarte");
                    SetTheParent(linkedPoint.transform);
                }
				
                // Tower and cocoon cards keep their stacked slot. Every other card gets its status
                // recomputed and its running tweens killed, so the new move is not overridden.
                if (!linkedGuide.inTour && !linkedGuide.inCocoon)
                {
                    ResetStatusM();
                    transform.DOKill();
                    // Navskid cards call SetFalse once they reach the base height, either right
                    // away or when the tween completes.
                    if (linkedGuide.nom.Contains("navskid"))
                    {
                        Debug.Log("RevertToOriginalPos " + linkedGuide.nom);
                        if (direct)
                        {
                            transform.localPosition = GetBaseHeight_V3();
                            SetFalse();
                        }
                        else transform.DOLocalMove(GetBaseHeight_V3(), speedCardTranslate).OnComplete(SetFalse);
                    }
                    else
                    {
                        if (direct)
                        {
                            transform.localPosition = GetBaseHeight_V3();
                        }
                        else transform.DOLocalMove(GetBaseHeight_V3(), speedCardTranslate);
                    }
                }
            }

            updatePos = true;
            SetDynamicPos();
        }

        public override void RevertToOriginalPos(float t = 0)
        {
            if (DBGenabled) Debug.Log("RevertToOriginalPos | isMovedBack = " + isMovedBack);

            // isMovedBack stops repeated calls from restarting the move. The tower and cocoon
            // branches do not set it, so they run again on each call.
            if (!isMovedBack && linkedPoint && hasLinkedGuide)
            {
                if (linkedGuide.nom.Contains("navskid"))
                {
                    if (DBGenabled) Debug.Log("RevertToOriginalPos " + linkedGuide.nom);

                    isMovedBack = true;
                    // The navskid card fades out over the same t seconds as its move, then
                    // SetFalse runs.
                    FadeOUT(t);
                    transform.DOLocalMove(GetBaseHeight_V3(), t).OnComplete(SetFalse);
                }
                else if (linkedGuide.inTour)
                {
                    SetPosInsideTower(t);
                }
                else if (linkedGuide.inCocoon)
                {
                    SetPosInsideCocoon(t);
                }
                else 
                {
                    if (DBGenabled) Debug.Log("isMovedBack to TRUE");

                    isMovedBack = true;
                    transform.DOLocalMove(GetBaseHeight_V3(), t);
                }
            }
        }

        public override void ResetStatusM()
        {
            if (!hasLinkedGuide)
            {
                mStatus = mCarteStatus.nothing;
                return;
            }

            // Both branches give the same result: selected when selected, otherwise nothing (the
            // tower and cocoon placements set their own status).
            if (linkedGuide.inTour || linkedGuide.inCocoon)
            {
                mStatus = linkedGuide.IsSelected() ? mCarteStatus.selected : mCarteStatus.nothing;
            }
            else mStatus = linkedGuide.IsSelected() ? mCarteStatus.selected : mCarteStatus.nothing;

            // The resulting status is copied onto the cards of every non-null nested guide.
            if (linkedGuide.nestedLG != null)
            {
                foreach (LyokoGuide lg in linkedGuide.nestedLG.Where(n => n != null))
                {
                    lg.Mcarte.mStatus = mStatus;
                }
            }
        }






        /// <summary>
        /// Stacks the card inside a tower. With withLoop, other guides in the same tower-proximity
        /// group each take the next slot index, provided they are not selected, not on a current
        /// vehicle, not being destroyed and not still in transition to a tower. Those whose stored
        /// slot changed are re-placed over 0.6 s without looping again, which stops recursion, and
        /// this card takes the slot after them. Example: two such guides get slots 0 and 1, so this
        /// card moves to local (6, 13, 0) turned 140 degrees about Y.
        /// </summary>
        public void SetPosInsideTower(float t=0, int unvailableHeights = 0, bool withLoop = true)
        {
            // A selected guide, or one on a current vehicle, is never stacked.
            if (!hasLinkedGuide || linkedGuide.vehicleProfile.current || linkedGuide.IsSelected()) return;
            if (withLoop)
            {
                foreach (LyokoGuide m in LyokoGuide.liste)
                {
                    if (m != null && !m.IsSelected() && m != linkedGuide && !m.vehicleProfile.current && m.status != VirtualBuildStatus.inDestruction &&
                        m.inTour && m.lgTransition != LgTransitions.tour && m.towerProfile.HasTowerProximity() == linkedGuide.towerProfile.HasTowerProximity())
                    {
                        if (m.Mcarte.lastHeight != unvailableHeights)
                        {
                            // The status is reset first so that the status check below lets the
                            // re-placed card move.
                            m.Mcarte.ResetStatusM();
                            m.Mcarte.SetPosInsideTower(0.6f, unvailableHeights, false);
                        }
                        unvailableHeights++;
                    }
                }
            }

            // A card already marked as in the tower keeps its slot, even if unvailableHeights
            // changed.
            if (mStatus != mCarteStatus.tower)
            {
                mStatus = mCarteStatus.tower;
                lastHeight = unvailableHeights;
                transform.DOKill();
                // Slot n sits at height 7 + 3n and turns 70n degrees, so stacked cards fan out.
                transform.DOLocalMove(new Vector3(6, 7 + 3 * unvailableHeights, 0), t);
                transform.DOLocalRotate(new Vector3(0f, 70 * unvailableHeights, 0), t, RotateMode.Fast);
            }
        }

        /// <summary>
        /// Same stacking as SetPosInsideTower, but for guides in a cocoon, grouped by cocoon
        /// proximity and excluding those still in transition to a cocoon.
        /// </summary>
        public void SetPosInsideCocoon(float t = 0, int unvailableHeights = 0, bool withLoop = true)
        {
            if (!hasLinkedGuide || linkedGuide.vehicleProfile.current || linkedGuide.IsSelected()) return;
            if (withLoop)
            {
                foreach (LyokoGuide m in LyokoGuide.liste)
                {

                    if (m != null && !m.IsSelected() && m != linkedGuide && !m.vehicleProfile.current && m.status != VirtualBuildStatus.inDestruction &&
                        m.inCocoon && m.lgTransition != LgTransitions.cocoon && m.cocoonProfile.HasProximity() == linkedGuide.cocoonProfile.HasProximity())
                    {
                        if (m.Mcarte.lastHeight != unvailableHeights)
                        {
                            m.Mcarte.ResetStatusM();
                            ((MiniCarteLyokoGuide)m.Mcarte).SetPosInsideCocoon(0.6f, unvailableHeights, false);
                        }
                        unvailableHeights++;
                    }
                }
            }

            if (mStatus != mCarteStatus.cocoon)
            {
                mStatus = mCarteStatus.cocoon;
                lastHeight = unvailableHeights;
                transform.DOKill();
                // Uses the same slot layout as the tower stack.
                transform.DOLocalMove(new Vector3(6, 7 + 3 * unvailableHeights, 0), t);
                transform.DOLocalRotate(new Vector3(0f, 70 * unvailableHeights, 0), t, RotateMode.Fast);
            }
        }

        /// <summary>Asks for the card to be laid out again from the camera on the next update.</summary>
        void SetDynamicPos()
        {
            dynamicPos = true;
        }

        void UpdateOrderDisplay()
        {
        }

        protected void UpdateLinePos()
        {
            // The line ends at the guide's point, raised by the offset of the first matching case.
            // A skidbladnir inside the reseau falls through to the bare point without checking the
            // bubble or flight cases.
            Vector3 GetLinePos1()
            {
                if (hasLinkedGuide)
                {
                    if (linkedGuide.lgType == LgTypes.Seav && linkedGuide.IsNamed(Lex.skidbladnir))
                    {
                        return linkedPoint.transform.position;
                    }
                    else if (linkedGuide.IsNamed(Lex.skidbladnir))
                    {
                        if(linkedGuide.GetTerritoire()?.tType != TerritoireType.reseau)
                            return (linkedPoint.transform.position + offsetSkidbladnir);
                    }
                    else if (linkedGuide.IsBubble())
                    {
                        return (linkedPoint.transform.position + offsetFloatingSphere);
                    }
                    else if (linkedGuide.HasVol())
                    {
                        return (linkedPoint.transform.position + offsetVol);
                    }
                }
                return linkedPoint.transform.position;
            }

            // A missing point or guide is reported, and the line is left as it was.
            if (linkedPoint == null)
            {
                MSG.AffCriticalInfo("cannot updatelinePos - linkedPoint is null", null);
                return;
            }
            if (linkedGuide == null)
            {
                MSG.AffCriticalInfo("cannot updatelinePos - hasLinkedGuide setToTrue despite linkedGuide = null", null);
                return;
            }
            Vector3 p0 = transform.position;
            if (hasLinkedGuide)
            {
                // A Seav skidbladnir starts its line at its guide's card and forces dynamic
                // layout.
                if (linkedGuide.lgType == LgTypes.Seav && linkedGuide.IsNamed(Lex.skidbladnir))
                {
                    SetDynamicPos();
                    p0 = linkedGuide.Mcarte.transform.position;
                }

                // Without dynamic layout, a nested guide's line starts at the host's card, unless
                // the host is an Overv.
                if (!dynamicPos && linkedGuide.nestedIN != null && linkedGuide.nestedIN.lgType != LgTypes.Overv)
                {
                    p0 = linkedGuide.nestedIN.Mcarte.transform.position;
                }
            }

            Vector3 p1 = GetLinePos1();
            if (DBGenabled) Debug.Log("UpdateLinePos", gameObject);
            line.SetPositions(new[] { p0, p1 });
        }

        public void OnClick()
        {
            // Warrior and Seav guides share the same action; guide types not listed do nothing.
            switch (linkedGuide.lgType)
            {
                case LgTypes.LyokoGuerrier:
                    linkedGuide.TryOpenCom_OrNavskid();
                    break;

                case LgTypes.Monstre:
                    // An open legend window is brought forward and highlighted rather than
                    // launched again.
                    if (ProgramsF.GetA_SC<PrgLegend>().IsOpen())
                    {
                        ProgramsF.GetA_SC<IFSCL.Programs.PrgLegend>().PushFront();
                        ProgramsF.GetA_SC<IFSCL.Programs.PrgLegend>().DoHighlightBorder();
                    }
                    else
                    {
                        ProgramsF.GetA_SC<IFSCL.Programs.PrgLegend>().Execution(true);
                    }
                    break;

                case LgTypes.Overv:
                    // The vehicle program is found by the guide's name and only runs if
                    // materialized.
                    PrgOvervehicule.GetByName(linkedGuide.nom).ExecuteOnlyIfMaterialized();
                    break;

                case LgTypes.Clone:
                    PopupManager.DisplayFutureOnlyPopup(null, null);
                    break;

                case LgTypes.Seav:
                    linkedGuide.TryOpenCom_OrNavskid();
                    break;

            }
        }
        #endregion

    }

} // VirtualW

/*
 * Attaches LyokoGuide units to a parent guide and detaches them again. The link is recorded both
 * ways: the parent's nestedLG list and the child's nestedIN field. Start copies the local
 * positions of inspector-assigned transforms into a static offset table, and grouping indexes that
 * table by the parent's nested count to place each new child. Grouping first degroups a child that
 * is already nested, then turns off its avoidance, trigger collider and AI; degrouping turns them
 * back on, handling nested children before the guide itself.
 */
namespace IFSCL.VirtualWorld
{
    using System.Collections.Generic;
    using DG.Tweening;
    using IFSCL.Skid;
    using UnityEngine;

    public class Grouping : MonoBehaviour
    {
        public List<Transform> offsetListLOAD = new List<Transform>();
        /// <summary>
        /// Static, so every Grouping instance shares it and whichever Start runs last refills it;
        /// it stays empty until some Start has run.
        /// </summary>
        public static List<Vector3> offsetList = new List<Vector3>();

        public void Start()
        {
            // Clearing first stops a later Start from appending its positions after entries that
            // are already there.
            offsetList.Clear();
            foreach (Transform triche in this.offsetListLOAD)
            {
                Grouping.offsetList.Add(triche.localPosition);
            }
        }

        public static void Degrouper(LyokoGuide lg, bool recursiveNested = true)
        {
            // With recursiveNested false, this guide's own children stay attached and move with
            // it.
            if ((lg.nestedLG.Count > 0) && recursiveNested != false)//this might introduce bugs, but allows nested groups to be degrouped without dropping their sub-nested (pretty useful when a multiple-nested vehicle is vulnerable or when grouping a L.G. inside a tank artillery)
            {
                // Walking backwards lets the recursive Degrouper calls remove entries from
                // nestedLG without skipping the element that follows.
                for (int i = lg.nestedLG.Count - 1; i >= 0; i--)//the '- 1' is to prevent potential loop break if the 'nested lg' is destroyed and is the last element of 'lg.nestedLG'
                {
                    // The Unity object truth test skips entries that are null or already
                    // destroyed.
                    if (lg.nestedLG[i])
                    {
                        // The vehicle test reads the parent's profile, so children of an over or
                        // sea vehicle leave through GetOut_Vehicle instead of a recursive
                        // Degrouper.
                        if (lg.vehicleProfile.IsOverV() || lg.vehicleProfile.IsSeaV())//the nested L.G. is inside a vehicle
                        {
                            lg.nestedLG[i].vehicleProfile.GetOut_Vehicle(false, false, true);
                        }
                        else
                        {
                            //save userOrder because the reset in Degrouper will override it
                            LyokoGuide help = lg.nestedLG[i];
                            Degrouper(lg.nestedLG[i], true);
                            // The parent's saved order is copied only when the child shares its
                            // camp and lgType.
                            if (help.camp == lg.camp && help.lgType == lg.lgType)
                            {
                                help.orderProfile.Save(lg.orderProfile.savedOrder, lg.orderProfile.savedOrderIntValue, lg.orderProfile.savedOrderStringValue);
                            }
                        }
                    }
                }
            }

            if (lg.IsNested())
            {
                DebugLogList.LogLyokoGuides(lg.nom, "Degrouper nested STARTED " + lg.nestedIN + " ( current pos :" + lg.transform.position + ")");
                // Leaving the parent's list lowers its nested count, and that count picks the
                // offset slot for the next child grouped into it.
                lg.nestedIN.nestedLG.Remove(lg);
                // Passing true keeps the guide at its current world position while it moves under
                // the territory graph.
                lg.transform.SetParent(lg.GetTerritoire().graph.transform, true);
                lg.triggerCollider.enabled = true;
                lg.Mcarte.OnDegrouping(lg);
                if (!lg.nom.Contains("navskid"))
                {
                    lg.RepositionAndTryEnableAI();
                }
                lg.nestedIN = null;
                DebugLogList.LogLyokoGuides(lg.nom, "Degrouper nested ENDED " + lg.nestedIN + " ( current pos :" + lg.transform.position + ")");
            }

            // Navskid guides skip the avoidance re-enable below, just as they skip repositioning
            // and AI above.
            if (!lg.nom.Contains("navskid"))
            {
                lg.rvoController.enabled = true;
                // rvoController.enabled is set even for guides in destruction; only
                // EnableRvoController is withheld.
                if (lg.status != VirtualBuildStatus.inDestruction)//dont re-enable stuff if destroyed !!
                {
                    lg.EnableRvoController(true);
                }
            }
        }

        /// <summary>
        /// auto: Grouper(V.Guide group parent, V.Guide group child, direct:bool)
        /// </summary>
        public static void Grouper(LyokoGuide lgParent, LyokoGuide lg, bool direct = false)
        {
            GrouperF(lgParent, lg, direct);
        }

        /// <summary>
        /// Grouper everything to a specific LyokoGuide
        /// </summary>
        public static void Grouper(LyokoGuide lgParent, List<LyokoGuide> llg, bool direct = false)
        {
            foreach (LyokoGuide l in llg)
            {
                GrouperF(lgParent, l, direct);
            }
        }

        /// <summary>
        /// A null parent is reported and grouping is abandoned before anything changes; lg itself
        /// is not null-checked.
        /// </summary>
        private static void GrouperF(LyokoGuide lgParent, LyokoGuide lg, bool direct)
        {
            if (lgParent == null)
            {
                MSG.AffCriticalInfo("parentGuide couldn't be found for grouping");
                return;
            }

            if (lg.IsNested())
            {
                Degrouper(lg, true);
            }

            // Over and sea vehicle parents get no groupe transition, and their children sit at the
            // parent origin further down.
            if (lgParent.lgType != LgTypes.Overv && lgParent.lgType != LgTypes.Seav)
            {
                lg.lgTransition = LgTransitions.groupe;
            }

            lg.EnableRvoController(false);
            lg.triggerCollider.enabled = false;
            lg.DisableAI();

            if (lgParent.nom == "skidbladnir" && lg.nom.Contains("navskid"))
            {
                // Passing false keeps the local transform values, which are then reset so the
                // navskid sits exactly on its named anchor.
                lg.transform.SetParent(SkidbladnirVmap.instance.GetNavskidAnchor(lg.nom).transform, false);  
                lg.transform.localScale = Vector3.one;
                lg.transform.localPosition = Vector3.zero;
                lg.Mcarte.transform.localScale = Vector3.one;
            }
            else
            {
                if (lgParent.nom.Contains("navskid"))
                {
                    lg.Mcarte.transform.localScale = Vector3.one;
                }
                lg.transform.SetParent(lgParent.transform);
                lg.Mcarte.OnGrouping(lgParent.Mcarte);
            }
            
            DebugLogList.LogLyokoGuides(lg.nom, "fin_GROUPERF with parent: " + lgParent.nom + " | localPos = " + lg.transform.localPosition);

            // The duplicate check keeps nestedLG unique, but nestedIN and the placement below
            // still run.
            if (lgParent.nestedLG.Contains(lg))
            {
                MSG.AffDebugInfo(lg.nomTraduit + " is already nested inside " + lgParent.nomTraduit + " something might have gone wrong");
            }
            else
            {
                lgParent.nestedLG.Add(lg);
            }

            lg.nestedIN = lgParent;
            lg.CancelChute();

            if (lgParent.lgType != LgTypes.Overv && lgParent.lgType != LgTypes.Seav)
            {
                if (direct)//TweenAnim false
                {
                    // The count is read after this child was added, so the first child uses
                    // offsetList[1] and a parent holding three children uses [3]; offsetList must
                    // therefore have more entries than the new count.
                    lg.transform.localPosition = offsetList[lgParent.nestedLG.Count];
                    if (lgParent.nom.Contains("gardien"))
                    {
                        lg.transform.localPosition = MiniCarte.offsetFloatingSphere;
                    }

                    GroupageEnd(lgParent, lg);
                }
                else//TweenAnim true
                {
                    // The 0.5 second tween delays GroupageEnd, so lgTransition stays groupe until
                    // the move finishes.
                    lg.transform.DOLocalMove(offsetList[lgParent.nestedLG.Count], 0.5f, false).OnComplete(() => GroupageEnd(lgParent, lg));//the block of code that's inside the '{}' will only be executed after the grouper animation ends
                }
            }
            else
            {
                lg.transform.localPosition = Vector3.zero;
            }

            // This runs after EnableRvoController(false) above and turns the component itself off
            // for every grouped guide.
            lg.rvoController.enabled = false;
        }

        private static void GroupageEnd(LyokoGuide lgParent, LyokoGuide lg)
        {
            lg.lgTransition = LgTransitions.none;
            // The child takes the parent's cPos, so both report the same carthage position once
            // grouping ends.
            lg.carthageProfile.SetPos(lgParent.carthageProfile.cPos);
        }
    }
}

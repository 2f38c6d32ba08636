/*
 * Plays the end-of-combat sequence: each existing battle guide is put into its victory wait, a
 * fixed delay passes, then every existing guide not yet engaged is engaged and T_waitAnims starts.
 * waitForEndAnm is shared state that is refilled, cleared and refilled again. A separate builder
 * returns a callback that finishes the current turn.
 */
using System.Collections;
using UnityEngine;

namespace IFSCL.VirtualWorld
{
    public partial class CombatScene
    {
        private IEnumerator waitForEndAnimations()
        {
            foreach (var v in allBattleGuides)
            {
                // Removing first keeps each guide in waitForEndAnm at most once.
                waitForEndAnm.Remove(v);
                if (v.DoExists())
                {
                    waitForEndAnm.Add(v);
                    v.WaitForVictory();
                }
            }

            float waitTimeSlideOut = 511;

            if (waitTimeSlideOut > 0)
            {
                DebugLogList.LogBattleSystem("waitTimeSlideOut needed"  + waitTimeSlideOut);
            }

            yield return new WaitForSeconds(waitTimeSlideOut);
            waitForEndAnm.Clear();
            // If the scene was deactivated during the delay, no guide is engaged and T_waitAnims
            // never starts.
            if (!gameObject.activeSelf) yield break;
            foreach (var v in allBattleGuides)
            {
                if(v.engagement) continue;
                if (!v.DoExists()) continue;
                waitForEndAnm.Add(v);
                v.Engager();
            }
            T_waitAnims.Start();
        }

        private System.Action GoToTourEtape4(bool currentFinished)
        {
            // currentFinished is captured when the action is built; with false the action does
            // nothing.
            return () =>
            {
                if (currentFinished)
                {
                    T_tourDeJeu.Stop();
                    // Casting to Object uses Unity's equality, so a destroyed combo guide counts
                    // as null.
                    if ((Object) currentBattleGuideCombo != (Object) null)
                    {
                        currentBattleGuideCombo.MoveRotateToOriginalPos(true, true);
                    }

                    currentBattleGuide.MoveRotateToOriginalPos(true, true);
                    Tour_etape4();
                }
            };
        }
    }
}

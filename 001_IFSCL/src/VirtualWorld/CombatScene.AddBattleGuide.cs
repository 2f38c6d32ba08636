/*
 * Brings guides into a combat scene and decides when the battle ends. AddBattleGuide checks that a
 * guide may join and puts it in one of three pending lists, chosen by its type or camp. It then
 * engages the guide and calls itself again for the guide's nested group members, for the replika
 * analogs of a translated leader, and for the guide's current vehicle. IsBattleFinished counts the
 * guides that still exist on each side. If the battle is over, it shows the matching end text,
 * whose callback calls TerminerCombat; otherwise it continues through the callback it was given,
 * which NouveauCombat sets to PrepareNewTurn.
 */
using DG.Tweening;
using IFSCL.Skid;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

namespace IFSCL.VirtualWorld
{
    public partial class CombatScene : MonoBehaviour
    {
        public void AddBattleGuide(LyokoGuide a = null, bool meneur = true)
        {
            // When CanAddToBattle(false) refuses the guide, each check below only logs one
            // possible reason and nothing is queued; several reasons can be logged for the same
            // guide.
            if(a.CanAddToBattle(false) == false)
            {
                DebugLogList.LogBattleSystem("TRY AddBattleGuideCalled CANNOT BE ADDED TO BATTLE : " + a.nom + " (" + a.idUnique + ")");

                // The && chain stops early, so GetNavskidByName is only looked up for a sea
                // vehicle whose name contains "navskid".
                if (a.vehicleProfile.IsSeaV() && a.nom.ToLower().Contains("navskid") && Navskid.GetNavskidByName(a.nom).IsDocked())
                    DebugLogList.LogBattleSystem(a.nom + " (still docked)");
                if (a.battleProfile.inBattle)
                    DebugLogList.LogBattleSystem(a.nom + " (already in battle!)");
                if (a.T_chute.IsRunning())
                    DebugLogList.LogBattleSystem(a.nom + " (is falling!)");
                if (a.midAirParalysis)
                    DebugLogList.LogBattleSystem(a.nom + " (is in midAirParalysis!)");
                if (a.vehicleProfile.inSkidbladnirCockpit)
                    DebugLogList.LogBattleSystem(a.nom + " (inSkidbladnirCockpit!)");
                if (a.vehicleProfile.inNavskid)
                    DebugLogList.LogBattleSystem(a.nom + " (inNavskid!)");
                if (a.IsInTransition())
                    DebugLogList.LogBattleSystem(a.nom + " (inTransition " + a.lgTransition + " !)");
                if (a.status != VirtualBuildStatus.created)
                    DebugLogList.LogBattleSystem(a.nom + " (is in status " + a.status + " !)");
                return;
            }

            //if either limit or too much monster in battle this one is cancelled
            if ((a.camp == Camp.XANA) && (BattleGuide.GetFreeBattleGuideLeftCount(enemyBattleGuides) - enemyGuides_rajout.Count <= 0))
            {
                DebugLogList.LogBattleSystem(a.nom + " - 0 slot left in battle, too much monsters, we don't add more to the battle for now");
                return;
            }

            if(a.battleProfile.inBattle == true)
            {
                Debug.LogWarning(a.nomTraduit + " cette fonction ne devrait pas être appellée une seconde fois, il y a eu une erreur");
                return;
            }

            // DOKill stops every DOTween tween that targets this transform before the unit is
            // engaged, so no tween that is still running keeps moving it during the battle.
            if(a.nom == "taldalor")
            {
                a.transform.DOKill();
            }


            //add to list of battleguide itself independant of battle system, adding a new monster for example
            if (a.lgType == LgTypes.Overv)
            {
                overVGuides_rajout.Add(a);
            }
            else if (a.camp == Camp.XANA)
            {
                enemyGuides_rajout.Add(a);
            }
            else if (a.camp == Camp.JEREMIE)
            {
                playerGuides_rajout.Add(a);
            }
            else if (a.camp == Camp.NONE)
                Debug.LogError("side of unit " + a.nom + " is NONE, error on adding to battle");

            a.EngageBattle(this);


            // A guide that is both nested and a group leader with members only raises a critical
            // message; adding then carries on as normal.
            if (a.IsNested() && a.nestedLG.Count > 0)
            {
                MSG.AffCriticalInfo("erreur, unit " + a.nom + " is a group leader AND inside a group in the same time");
            }

            // Once engaged, taldalor stops here, so its nested members, replika analogs and
            // vehicle are never pulled into the battle.
            if (a.nom == "taldalor")
                return;


            //also add stuff on deck nested group leader if present
            foreach (var item in a.nestedLG)
            {
                if (item == null)
                    continue;

                if (item.battleProfile.inBattle == true)
                    continue;

                Debug.Log("call nested LG : AddLG : [" + item.idUnique + "] from groupLeader [" + a.idUnique + "]");
                AddBattleGuide(item);
            }

            //if translated LEADER on tank auto-add STABIL to combat scene

            if (a.IsTranslated() && (a.lgType == LgTypes.LyokoGuerrier) && (a.camp == Camp.JEREMIE) && LyokoGuerrier.GetByName(a.nom).replikaGuide.IsGroupLeader())
            {
                foreach (var repAnalog in LyokoGuerrier.GetByName(a.nom).replikaGuide.GetComponentsInChildren<ReplikaGuide>(true))
                {
                    if (repAnalog == null || repAnalog.lg == null)
                        continue;

                    if (repAnalog.lg.battleProfile.inBattle == true)
                        continue;

                    // GetComponentsInChildren also returns the component on the leader's own
                    // object, so the leader's replika guide is skipped here to avoid adding it a
                    // second time.
                    if (repAnalog == LyokoGuerrier.GetByName(a.nom).replikaGuide)
                        continue;

                    Debug.Log("call nested LG : AddLG : [" + repAnalog.nom + "] from groupLeader [" + a.nom + "]");
                    AddBattleGuide(repAnalog.lg);
                }
            }

            //also add stuff on vehicle
            if (a.vehicleProfile.current != null && a.vehicleProfile.current.battleProfile.inBattle == false
                && a.IsTranslated() == false)
            {
                Debug.Log("AddBattleGuide OF character OVERV " + a.vehicleProfile.current.nomTraduit);
                AddBattleGuide(a.vehicleProfile.current, false);
            }
        }

        /// <summary>
        /// Returns true when either side has no existing guide left; the end text it shows finishes
        /// the combat through its callback. Otherwise it returns false and calls onNotFinished,
        /// either at once or after the flee-failed text. For example, 0 enemies and 2 players gives
        /// victoire.
        /// </summary>
        bool IsBattleFinished(UnityAction onNotFinished)
        {
            bool hasFinishedBattle = false;

            // The counters are fields and are reset on every call, so after the method returns
            // they hold this check's counts.
            endCheck_enemyUnitsNum = 0;
            endCheck_playerUnitsNum = 0;

            foreach (BattleGuide bg in enemyBattleGuides)
            {
                if (bg.DoExists())
                {
                    endCheck_enemyUnitsNum++;
                }
            }

            string hehoulaventDebug = "";
            foreach (BattleGuide bg in playerBattleGuides)
            {
                if (bg.DoExists())
                {
                    endCheck_playerUnitsNum++;

                    hehoulaventDebug += bg.linkedGuide.nom + " ";
                }
            }

            // The draw branch comes first because when both counts are 0, each of the single-side
            // tests below would also be true.
            if ((endCheck_enemyUnitsNum == 0 || endCheck_playerUnitsNum == 0))
            {
                hasFinishedBattle = true;

                generalTxt.gameObject.SetActive(true);
                if (endCheck_enemyUnitsNum == 0 && endCheck_playerUnitsNum == 0)
                {
                    Debug.Log("battleState " + battleState.ToString());
                    generalTxt.Aff(BattleTxtType.egalite, "", () =>
                    {
                        TerminerCombat(false);
                    });
                    // Jingles only play while the battle is still ongoing and no restart or FENLEREN
                    // is in progress, so those flows end silently.
                    if (RAZ.isDoingFENLEREN == false && RAZ.restarting == false && battleState == BattleState.ongoing)
                    {
                        TryCutBattleMusic();
                        Debug.Log("jingleBattleWin");
                        BanqueSonore.PlayJingle(BanqueSonore.instance.data.jingleBattleWin);
                    }
                }
                else if (endCheck_enemyUnitsNum == 0)
                {
                    Debug.Log("battleState " + battleState.ToString());
                    generalTxt.Aff(BattleTxtType.victoire, "", () =>
                    {
                        TerminerCombat(false);
                    });


                    // Wiping out the enemies on a key maze tile also reports the end of the battle
                    // to the sector's maze.
                    if (linkedMazeTile != null && linkedMazeTile.isKey == true)
                    {
                        GetSector().GetMaze().OnEndBattleForKey();
                    }

                    if (RAZ.isDoingFENLEREN == false && RAZ.restarting == false && battleState == BattleState.ongoing)
                    {
                        TryCutBattleMusic();
                        Debug.Log("jingleBattleFail");
                        BanqueSonore.PlayJingle(BanqueSonore.instance.data.jingleBattleWin);
                    }
                }
                else if (endCheck_playerUnitsNum == 0)
                {
                    Debug.Log("battleState " + battleState.ToString());
                    // fleeSuccessful picks the text: abandon after a successful flee, defaite when
                    // the players were wiped out.
                    if (fleeSuccessful == true)
                    {
                        generalTxt.Aff(BattleTxtType.abandon, "", () =>
                        {
                            TerminerCombat(false);
                        });
                    }
                    else
                    {
                        generalTxt.Aff(BattleTxtType.defaite, "", () =>
                        {
                            TerminerCombat(false);
                        });
                    }

                    if (RAZ.isDoingFENLEREN == false && RAZ.restarting == false && battleState == BattleState.ongoing)
                    {
                        TryCutBattleMusic();
                        Debug.Log("jingleBattleFail");

                        if (fleeSuccessful == true)
                            BanqueSonore.PlayJingle(BanqueSonore.instance.data.jingleBattleFail);
                        else
                            BanqueSonore.PlayJingle(BanqueSonore.instance.data.jingleBattleFail);
                    }
                }
            }
            else
            {
                // The flee-failed text only shows when fleeing did not succeed and showFailFlee is
                // set; in that case onNotFinished waits for the text's callback.
                if (fleeSuccessful == false && showFailFlee == true)
                    fleeFailedTxt.Aff(BattleTxtType.fleeFailed, "", () =>
                    {

                        onNotFinished.Invoke();
                    });
                else
                    onNotFinished.Invoke();
            }


            return hasFinishedBattle;
        }


        /// <summary>
        /// Clears the static liste, which is shared by every instance, not just this scene.
        /// </summary>
        public static void AreaDisposeStatic()
        {
            liste.Clear();
        }

        public float ComputeTotalBaseHealth()
        {
            // The total starts at 582 and adds each enemy's TRANSLATION_ENERGYPOINTS: two enemies
            // at 100 each give 782.
            float ret = 582f;
            foreach (BattleGuide bg in enemyBattleGuides)
            {
                ret += bg.TRANSLATION_ENERGYPOINTS;
            }
            return ret;
        }

        /// <summary>
        /// Shows the action buttons and the back button and clears firstTurnOfBattle, then lets
        /// IsBattleFinished decide the next step. PrepareNewTurn runs only when the battle is not
        /// over; when it is over, this method only logs.
        /// </summary>
        void NouveauCombat()
        {
            actionCombat.graph.battleActionsDisplay.Display(true);
            actionCombat.graph.battleActionsDisplay.clickBackBtn.SetActive(true);
            firstTurnOfBattle = false;

            if (IsBattleFinished(PrepareNewTurn))
            {
                DebugLogList.LogBattleSystem("beingDestroyed");
                return;
            }
        }
    }
}

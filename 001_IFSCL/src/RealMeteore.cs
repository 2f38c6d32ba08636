/*
 * Models a meteor countdown on the map. Each instance adds itself to the shared static list and
 * either restores its timer from save data or starts a random one scaled by difficulty. DoUpdate,
 * also driven for every list entry by UpdateTimersFast, ticks a minutes-plus-seconds countdown.
 * When the countdown runs out, EndCountdown ends the game only if this item is the current attack
 * target, then resets the timer. While the map program's meteor monitor shows this item, each tick
 * refreshes that display.
 */
using System;
using System.Collections.Generic;
using Cinemachine;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using IFSCL.Save;

namespace IFSCL
{
    public class RealMeteore : RealMapItem
    {
        public int departMinute;

        public int departSeconde;

        public float comptereboursseconde;

        public float comptereboursminute;

        private float pourcentageRestant;

        public int cible = 1;

        /// <summary>
        /// With no data, BasicLoad runs and then Set picks a start time. With data, the saved timer
        /// and target fields are copied over whatever BasicLoad produced.
        /// </summary>
        public RealMeteore(RealMapItemMeteoreData _data = null)
        {
            if (!RealMeteore.liste.Contains(this))
            {
                RealMeteore.liste.Add(this);
            }
            this.BasicLoad(_data);
            if (_data == null)
            {
                // Random.Range with integers excludes the upper bound, so the start is 6 to 59
                // minutes.
                this.Set(UnityEngine.Random.Range(6, 60));
                return;
            }
            this.departMinute = _data.departMinute;
            this.departSeconde = _data.departSeconde;
            this.comptereboursseconde = _data.comptereboursseconde;
            this.comptereboursminute = _data.comptereboursminute;
            this.pourcentageRestant = _data.pourcentageRestant;
            this.cible = _data.cible;
        }
        public static void LoadFromGameSave(RealMapItemMeteoreData _data)
        {
            new RealMeteore(_data);
        }
        public override void SetupAttackTarget()
        {
            RealMapItem.attackTarget = this;
            // The seconds field may exceed 60. The 90 seconds drain first, then each borrowed
            // minute refills 60, so 10 minutes plus 90 seconds lasts 690 seconds.
            this.comptereboursseconde = 90f;
            this.comptereboursminute = 10f;
            this.ended = false;
        }
        public override void DoUpdate()
        {
            if (StoryConstantList.GetREF(StoryConstantType.lckXanaTerrestre).IsOn() || RAZ.restarting ||
                VarG.isQuittingApplication)
            {
                return;
            }
            // A non-negative start ticks normally. Set can make departMinute negative: a start of
            // 6 at level 5 gives 6 - 7 = -1.
            if (this.departMinute + this.departSeconde >= 0)
            {
                if (!this.ndecelerated)
                {
                    // At zero seconds, a minute is borrowed and the seconds refill to 60. The
                    // countdown ends once the minutes also reach zero. Minutes only drop by whole
                    // steps, so the exact float comparison with zero holds.
                    if (this.comptereboursseconde <= 0f)
                    {
                        this.comptereboursseconde = 0f;
                        if (this.comptereboursminute == 0f)
                        {
                            this.EndCountdown();
                        }
                        else
                        {
                            this.comptereboursseconde = 60f;
                            this.comptereboursminute -= 1f;
                        }
                    }
                    else
                    {
                        this.comptereboursseconde -= UnityEngine.Time.deltaTime;
                    }
                }
                if (ProgramsF.GetA_SC<IFSCL.Programs.PrgGMap>().IsOpen(false) &&
                    ProgramsF.GetA_SC<IFSCL.Programs.PrgGMap>().graph.monitorMeteor.gameObject.activeSelf &&
                    ProgramsF.GetA_SC<IFSCL.Programs.PrgGMap>().graph.monitorMeteor.selectedItem == this)
                {
                    ProgramsF.GetA_SC<IFSCL.Programs.PrgGMap>().graph.monitorMeteor.UpdateDecompteAnim();
                    return;
                }
            }
            else
            {
                // This branch never decrements the timer. It ends only when the remaining sum is
                // already at or below zero, as happens after Set produced a negative start.
                if (this.comptereboursseconde + this.comptereboursminute <= 0f && !this.ended)
                {
                    this.EndCountdown();
                }
                if (ProgramsF.GetA_SC<IFSCL.Programs.PrgGMap>().IsOpen(false) &&
                    ProgramsF.GetA_SC<IFSCL.Programs.PrgGMap>().graph.monitorMeteor.gameObject.activeSelf &&
                    ProgramsF.GetA_SC<IFSCL.Programs.PrgGMap>().graph.monitorMeteor.selectedItem == this)
                {
                    ProgramsF.GetA_SC<IFSCL.Programs.PrgGMap>().graph.monitorMeteor.UpdateDecompteAnim();
                }
            }
        }
        public override void ResetCountdown()
        {
            this.comptereboursseconde = 90f;
            this.comptereboursminute = 10f;
        }
        public void Set(int MINUTE_depart)
        {
            // The start is reduced by the floored difficulty level times 1.5; for example, 20
            // minutes at level 3 gives 20 - 4 = 16. departSeconde is left unchanged.
            this.departMinute = MINUTE_depart - UnityEngine.Mathf.FloorToInt(
                DifficultyManager.GetLevel() * 1.5f);
            this.comptereboursseconde = (float)this.departSeconde;
            this.comptereboursminute = (float)this.departMinute;
            // The target is a random value from 1 to 5.
            this.cible = UnityEngine.Random.Range(1, 6);
        }
        public static void UpdateTimersFast()
        {
            // The cast assumes every entry is a RealMeteore, which holds as long as only this
            // constructor adds to the list.
            foreach (RealMapItem realMapItem in RealMeteore.liste)
            {
                ((RealMeteore)realMapItem).DoUpdate();
            }
        }
        public override string GetRandomIdentifier()
        {
            int num = UnityEngine.Random.Range(0, 5);
            // One of the five letters follows a V, then a number from 100 to 998.
            return "V" + RealMeteore.randomletters[num] + UnityEngine.Random.Range(100, 999).ToString();
        }
        public override RealMapItemType GetItemType()
        {
            return RealMapItemType.meteor;
        }
        public int GetPourcentageRestant()
        {
            // Remaining time is measured against the start. For example, 2 minutes 30.7 seconds
            // out of 16:00 gives 150 / 960 * 100 = 15.6, which is returned as 15. A zero start
            // returns 0 to avoid dividing by zero.
            float num = (float)((int)(this.comptereboursminute * 60f) + (int)this.comptereboursseconde);
            float num2 = (float)(this.departMinute * 60 + this.departSeconde);
            if (num2 == 0f)
            {
                this.pourcentageRestant = 0f;
                return 0;
            }
            this.pourcentageRestant = num / num2 * 100f;
            return (int)this.pourcentageRestant;
        }
        public static List<RealMapItem> liste = new List<RealMapItem>();
        public static readonly string[] randomletters = new string[5]
        {
            "A",
            "G",
            "X",
            "C",
            "P"
        };
        public override void AlmostEndCountdown()
        {
            this.comptereboursseconde = 30f;
            this.comptereboursminute = 0f;
        }
        public override void Raz()
        {
            base.Raz();
            this.comptereboursseconde = 90f;
            this.comptereboursminute = 10f;
        }
        public override void EndCountdown()
        {
            // Only the attack target is marked ended and triggers the game-over result. Every item
            // is reset through Raz.
            if (this == RealMapItem.attackTarget)
            {
                this.ended = true;
                Results.CallGameEnded("gameOver_meteor", true, ResultType.Fail);
            }
            this.Raz();
        }
    }
}

/*
 * Keeps a shared pool of tower attacks. Static methods tick the timers of every pooled attack and
 * reset them all on restart. Create hands out an attack, reusing one marked recyclable before
 * adding a new component. While a live attack is active and its tower is held by Xana in legacy
 * mode, its slow timer raises the linked supercomputer's damage threshold, and at 100 it starts a
 * 60-second last-chance countdown that the fast timer runs down to a game over. Raz tears an
 * attack down and marks it recyclable for the next Create.
 */
using DG.Tweening;
using IFSCL;
using IFSCL.AbstractWorld;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public partial class TowerAttack : MonoBehaviour
    {
        /// <summary>
        /// Raz does not remove entries; it only marks them recyclable so Create can reuse them.
        /// Only RazFromRestart empties the list.
        /// </summary>
        public static List<TowerAttack> liste = new List<TowerAttack>();
        /// <summary>
        /// Filled with the three localized state words by Initialisation, which clears it first so
        /// repeated calls do not duplicate entries.
        /// </summary>
        private static readonly List<string> etatNames = new List<string>();
        public static string nextHealthDestabilize = "";
        /// <summary>
        /// Shared by all attacks. WaitToGenerateReplikaEnemies polls it until it is empty, and Raz
        /// destroys its translated entries and clears it.
        /// </summary>
        public static List<LyokoGuide> replikaEnemiesCreatedByTower = new List<LyokoGuide>();

        /// <summary>
        /// Scales the per-second growth of the damage threshold in UpdateTimer.
        /// </summary>
        public static float atkmultiplier = 50;


        /// <summary>
        /// Ticks every pooled attack, recyclable ones included; UpdateTimer itself skips those.
        /// </summary>
        public static void UpdateTimers()
        {
            foreach (var item in liste)
            {
                item.UpdateTimer();
            }
        }

        /// <summary>
        /// Each attack's UpdateTimerFast acts only on frames where its last-chance timer reports
        /// IncrementReach.
        /// </summary>
        public static void UpdateTimersFast()
        {
            foreach (var item in liste)
            {
                item.UpdateTimerFast();
            }
        }

        /// <summary>
        /// Each attack is reset before the list is cleared, so the components are left reset but
        /// are no longer reachable through liste.
        /// </summary>
        public static void RazFromRestart()
        {
            foreach (var item in liste)
            {
                item.Raz();
            }
            liste.Clear();

        }

        /// <summary>
        /// Starts the countdown at 60 seconds and 99 hundredths, then executes the terrestrial Xana
        /// program.
        /// </summary>
        public void LaunchLastChance()
        {
            cR_secondes = 60;
            cR_milisecondes = 99f;
            T_lastChance.Start();

            ProgramsF.GetAByOS<PrgXanaTerrestre>(OSTarget.SC).Execution(false, false);
        }

        /// <summary>
        /// Counts down in hundredths: cR_milisecondes falls by 100 per second of frame time. Once
        /// it is at or below zero, a frame either refills it to 99 and takes one second off, or
        /// ends the game if no seconds remain. Example: with 60 s and 0.5 left, a 0.016 s frame
        /// subtracts 1.6, leaving -1.1. The next frame rolls over to 99 and 59 s.
        /// </summary>
        public void UpdateTimerFast()
        {
            if (T_lastChance.IncrementReach())
            {
                //Si delai attente super pirater est déjà écoulé, faire gameOver
                if (cR_milisecondes <= 0)
                {
                    if (this.cR_secondes <= 0)
                    {
                        this.cR_secondes = 0;
                        this.cR_milisecondes = 0;
                        this.T_lastChance.Stop();

                        // Zeroing the values and stopping the timer first means later fast ticks
                        // will not re-enter this branch.
                        Results.CallGameEnded("gameOver_spectre", true, IFSCL.UI.ResultType.Fail);
                        return;
                    }
                    else
                    {
                        this.cR_milisecondes = 99f;
                        this.cR_secondes--;
                    }
                }
                else
                {
                    this.cR_milisecondes -= Time.deltaTime * 100f;
                }
            }
        }

        /// <summary>
        /// Does nothing for recyclable attacks or while paused, so only live attacks drive the
        /// program and the threshold.
        /// </summary>
        private void UpdateTimer()
        {
            if (!recyclable && !VarG.modePause)
            {
                ProgramsF.GetAByOS<PrgXanaTerrestre>(OSTarget.SC).SetAttack(this);

                // Reopens the program every tick it is found closed, unless the lock story
                // constant is on.
                if (!StoryConstantList.GetREF(StoryConstantType.lckXanaTerrestreWindow).IsOn() &&
                    !ProgramsF.GetAByOS<PrgXanaTerrestre>(OSTarget.SC).IsOpen(false))
                {
                    ProgramsF.GetAByOS<PrgXanaTerrestre>(OSTarget.SC).Execution(false, false);
                }

                if (legacy_continousEarthDamages)
                {
                    if (typeAttaque != TowerAttackType.NONE &&
                        typeAttaque != TowerAttackType.PrologueAtk)
                    {
                        // Growth only happens while the attack is active and the linked tower's
                        // activation camp is Xana. Example: at level 3 the rate is (3/30 + 0.01) ×
                        // 50 = 5.5 per second, so the threshold climbs from 0 to 100 in about 18
                        // seconds.
                        if (attackState == LegacyAttackState.active && Camps.GetByName(this.tourLink.activation) == Camps.xana)
                        {
                            if (supercalculateurLink.seuilDegats < 100f)
                                supercalculateurLink.seuilDegats += (DifficultyManager.GetLevel() / 30f + 0.01f) * atkmultiplier * Time.deltaTime;
                        }

                        // Raz must run before LaunchLastChance. Raz stops T_lastChance and sets
                        // recyclable, and LaunchLastChance then restarts the timer. Reversing the
                        // order would stop the countdown just started.
                        if (supercalculateurLink.seuilDegats >= 100f)
                        {
                            Raz();
                            LaunchLastChance();
                            DebugLogList.LogXanaATK("LaunchLastChance from attackType: " + typeAttaque);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Normalizes the type through DoDetailTowerType. It then takes the first recyclable entry
        /// whose runtime type is exactly TowerAttack, so subclass instances are never handed out
        /// here. If none is found, it adds a new component to the scene's components object. Either
        /// way, Init is applied.
        /// </summary>
        public static TowerAttack Create(Tour tour, TowerAttackType type)
        {
            DebugLogList.LogXanaATK("Create Attaque Tour - " + type);

            TowerAttack c = null;
            type = DoDetailTowerType(type);

            foreach (var item in liste)
            {
                if (item != null)
                    if (item.recyclable && item.GetType() == typeof(TowerAttack))
                    {
                        c = item;
                        break;
                    }
            }

            if (c == null)
            {
                c = GameScene.Instance.components.AddComponent<TowerAttack>();
            }

            c.Init(tour, type);
            return c;
        }

        public static void Initialisation()
        {
            etatNames.Clear();

            etatNames.AddMany(new[]
            {
                MSG.GetWord("etat1Spectre"),
                MSG.GetWord("etat2Spectre"),
                MSG.GetWord("etat3Spectre")
            });
        }


        /// <summary>
        /// The eight listed types return true. Every other value, including NONE and the
        /// melee-style types, returns false.
        /// </summary>
        public bool IsIndirectAttack()
        {
            switch (typeAttaque)
            {
                case TowerAttackType.RailwayAccident:
                case TowerAttackType.Meteor:
                case TowerAttackType.NuclearOverload:
                case TowerAttackType.WeatherDisaster:
                case TowerAttackType.SuicideAutobus:
                case TowerAttackType.FighterJet:
                case TowerAttackType.DestabilizeHealth:
                case TowerAttackType.PrologueAtk:
                    return true;
                case TowerAttackType.Teacher:
                case TowerAttackType.Crows:
                case TowerAttackType.Rats:
                case TowerAttackType.Hornets:
                case TowerAttackType.SamuraiArmor:
                case TowerAttackType.FactoryRobot:
                case TowerAttackType.ReplikaTranslateEnemies:
                case TowerAttackType.Kiwi2:
                    return false;
                default:
                    return false;
            }
        }

        #region OBFUSCATE ATTACK_MECHA

        /// <summary>
        /// The type-specific cleanup runs first, while typeAttaque still holds the attack's type;
        /// it is set to NONE near the end.
        /// </summary>
        public virtual void Raz()
        {
            if (typeAttaque == TowerAttackType.ReplikaTranslateEnemies)
            {
                Debug.Log("RAZ ReplikaTranslateEnemies " + TowerAttack.replikaEnemiesCreatedByTower.Count);

                if (replikaGenerateCC != null)
                {
                    StopCoroutine(replikaGenerateCC);
                    replikaGenerateCC = null;
                }

                // Walks backwards and destroys, through their replika guides, only the enemies
                // that are translated; the whole list is then cleared.
                for (int i = TowerAttack.replikaEnemiesCreatedByTower.Count - 1; i >= 0; i--)
                {
                    if (TowerAttack.replikaEnemiesCreatedByTower[i] != null && TowerAttack.replikaEnemiesCreatedByTower[i].IsTranslated())
                    {
                        ReplikaGuide.GetByLGuide(TowerAttack.replikaEnemiesCreatedByTower[i]).Detruire();
                    }
                }

                TowerAttack.replikaEnemiesCreatedByTower.Clear();

                // When the application is quitting, the scan programs are not refreshed.
                if (VarG.isQuittingApplication) return;

                ProgramsF.GetA_SC<PrgMonoscan>().UpdateEnergyzeBloc();
                ProgramsF.GetA_SC<PrgSuperscan>().UpdateEnergyzeBloc();
            }

            if (typeAttaque == TowerAttackType.DestabilizeHealth)
            {
                if (destabilizeHealthCC != null)
                    StopCoroutine(destabilizeHealthCC);
                foreach (var item in LyokoGuerrier.listeLG)
                {
                    if (item.dnaProtocols.destabilizedHealth)
                    {
                        item.dnaProtocols.StopHealthDestabilization();
                    }
                }
            }


            // Unlinks every warrior from its real map item, not only those tied to this attack.
            foreach (var item in LyokoGuerrier.listeLG)
            {
                item.LinkToRealMapItem(null);
            }

            foreach (var item in this.linkedUnits)
            {
                if (item != null)
                {
                    item.OnTowerDeactivated();
                }
            }

            if (RealMapItem.attackTarget != null)
            {
                RealMapItem.attackTarget.OnTowerDeactivated();
            }


            // The energy is returned before links and power are cleared.
            this.energyProfile.RendreEnergie(true, true);

            this.puissance = 0;
            this.attackState = LegacyAttackState.inactive;

            this.supercalculateurLink = null;
            this.tourLink = null;
            this.camp_origine = Camps.neutre;

            linkedUnits.Clear();

            this.typeAttaque = TowerAttackType.NONE;

            // Being recyclable makes Create reuse this instance and makes UpdateTimer skip it.
            this.recyclable = true;
            this.T_lastChance.Stop();
            this.nom = "noName";

            DebugLogList.LogXanaATK("RazAttaqueTour");
        }

        #endregion OBFUSCATE ATTACK_MECHA

        #region ATTACK_TYPE

        /// <summary>
        /// Negative once the countdown clock has passed the reuse time.
        /// </summary>
        public System.TimeSpan GetSpanTime_TillNextReuse()
        {
            return dateTime_TillNextReuse - TimeManager.REALTIME_countdowns;
        }

        #endregion

        /// <summary>
        /// Starts the wait coroutine only if none is running, so repeated calls do not stack waves.
        /// The coroutine clears the handle before calling back here, which forms the spawn loop.
        /// </summary>
        private void GenerateReplikaEnemies()
        {
            ReplikaFactoryAsset.instance.OnTowerGenerateEnemies();

            ProgramsF.GetA_SC<PrgMonoscan>().UpdateEnergyzeBloc();
            ProgramsF.GetA_SC<PrgSuperscan>().UpdateEnergyzeBloc();

            if (replikaGenerateCC == null)
                this.replikaGenerateCC = StartCoroutine(this.WaitToGenerateReplikaEnemies());
        }

        /// <summary>
        /// Waits until the tower-made enemies are all gone, then 50 seconds more, frees the handle
        /// and sends the next wave while the attack is still a replika translation (helper real).
        /// </summary>
        private IEnumerator WaitToGenerateReplikaEnemies()
        {
            while (replikaEnemiesCreatedByTower.Count > 0)
            {
                yield return new WaitForSeconds(2f);
            }
            yield return new WaitForSeconds(50f);
            this.replikaGenerateCC = null;
            if (typeAttaque == TowerAttackType.ReplikaTranslateEnemies)
                GenerateReplikaEnemies();
        }
    }
}

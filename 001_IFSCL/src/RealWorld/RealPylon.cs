/*
 * Models a pylon on the real-world map whose counter climbs while an attack of type
 * NuclearOverload is active and drains once it stops. Each instance adds itself to a shared static
 * list, and UpdateTimersFast walks that list to tick every pylon. SetupAttackTarget starts
 * charging, DoUpdate turns charge and discharge ticks into counter changes, and Raz stops both
 * timers and zeroes the counter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Events;
using Cinemachine;
using DG.Tweening;
using IFSCL.Programs;
using IFSCL.Save;
using IFSCL.RealWorld;
using IFSCL.UI;
namespace IFSCL.RealWorld
{
    public class RealPylon : RealMapItem
    {
        /// <summary>
        /// UpdateTimersFast casts every entry to RealPylon, so only pylons may be added here.
        /// </summary>
        public static List<RealMapItem> liste = new List<RealMapItem>();
        /// <summary>
        /// Counter from 0 to 100; reaching 100 ends the game.
        /// </summary>
        public float decompte;

        public static readonly string[] baseAdressNames = new string[] {
                "saint-joseph", "mezieres", "garibaldi", "bouvier", "galilee", "montmartre",
                "charlemagne", "millet", "raynouard", "pasteur", "foch", "ferry", "brassens",
                "cezanne", "matisse", "ronsard", "ravel", "ambroise", "cyrano", "antoinette",
                "clemenceau", "gambetta", "mozart", "debussy", "clichy", "curie", "charcot", "marie-stuart", "lagrange"
            };

        public RealPylon(RealMapItemPylonData _data = null)
        {
            // Registering before the identifier is built matters: the first pylon sees a Count of
            // 1 and takes "mezieres", not "saint-joseph".
            if (!liste.Contains(this))
                liste.Add(this);

            BasicLoad(_data);

            // Initialisation des variables spécifiques à RealPylon
            if (_data == null)
            {
                decompte = 0;
                identifiant = GetRandomIdentifier();
            }
            else
            {
                decompte = _data.decompte; // Données spécifiques de RealPylon
                identifiant = _data.identifiant;
            }

            // Charge ticks are a hundred times slower than discharge ticks, so the counter drains
            // far faster than it fills.
            T_charge = new MainTimer(10);
            T_decharge = new MainTimer(0.1f);
        }

        /// <summary>
        /// Any discharge in progress is dropped and charging restarts from zero.
        /// </summary>
        public override void SetupAttackTarget()
        {
            attackTarget = this;
            T_decharge.Stop();
            decompte = 0;
            T_charge.Start();
        }

        public MainTimer T_charge = new MainTimer(10);
        public MainTimer T_decharge = new MainTimer(0.1f);

        public static void UpdateTimersFast()
        {
            foreach (RealMapItem item in liste)
            {
                ((RealPylon)item).DoUpdate();
            }
        }
        public override void DoUpdate()
        {
            if (T_decharge.IncrementReach())
            {
                // A counter of 1 or less ends the drain through a full reset instead of stepping
                // down to 0.
                if (decompte <= 1)
                {
                    Raz();
                }
                else
                {
                    decompte--;
                    ProgramsF.GetA_SC<PrgGMap>().graph.monitorPylon.OnDischargeUpdate();
                }


            }
            if (T_charge.IncrementReach())
            {                
                if (Camps.xana.utils.HasAttackOfType(TowerAttackType.NuclearOverload))
                {
                    // While ndecelerated is set, charge ticks pass without changing the counter.
                    if (!ndecelerated)
                    {
                        // At 99 the next tick sets 100, freezes both timers and reports a failed
                        // game.
                        if (decompte >= 99)
                        {
                            decompte = 100;
                            T_charge.Stop();
                            T_decharge.Stop();
                            Results.CallGameEnded("gameOver_pylon", true, ResultType.Fail);
                        }
                        else
                        {
                            decompte++;
                            ProgramsF.GetA_SC<PrgGMap>().PlayOneShot(BanqueSonore.instance.data.bipReseauElectrique);
                        }
                    }
                }
                else
                {
                    DesactiverCharge();
                }

            }
        }

        public void DesactiverCharge()
        {
            T_charge.Stop();
            T_decharge.Start();
        }

        public override void Raz()
        {
            T_charge.Stop();
            T_decharge.Stop();
            decompte = 0;
            base.Raz();
            // The 3D monitor refresh is skipped during a restart.
            if (!RAZ.restarting)
            {
                ProgramsF.GetA_SC<PrgGMap>().graph.monitorPylon.UpdateItem3D();
            }

        }

        public override string GetRandomIdentifier()
        {
            // The integer overload of Range excludes its maximum, giving numbers 3 to 119, e.g.
            // "57 rue mezieres".
            return UnityEngine.Random.Range(3, 120).ToString() + " rue " + baseAdressNames[liste.Count];
        }

        public static void LoadFromGameSave(RealMapItemPylonData _data)
        {
            // The constructor registers the pylon in the list, so the new object is not kept here.
            new RealPylon(_data);
        }

        public override RealMapItemType GetItemType()
        {
            return RealMapItemType.pylon;
        }
    }
}

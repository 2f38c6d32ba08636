/*
 * Spawns Jérémie's guide on Lyoko near a tower the caller names. It marks him as known to the SC,
 * picks the closest other tower in the same territory, and creates the guide there as
 * currentGuide. When the SC map is open and not in locate mode, it recentres on him. It then
 * restarts the delayed start coroutine.
 */
using DG.Tweening;
using IFSCL.Programs;
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

namespace IFSCL.VirtualWorld
{

    //-------------------------Jérémie---------------------


    public class JeremieFonctions : MonoBehaviour
    {
        public void CallSpawn(Tour futureTowerTarget)
        {


            VarG.jeremie.SetKnownBySc(true);

            var territoireTourListe = futureTowerTarget.GetTerritoire().towerList.ToList<Tour>().ToList<Tour>(); //on veut plus tard sélectionner une tour random en dehors de là ou il a
            // With a single tower, the target itself stays in the list, so
            // GetClosestTowerFromTower still has a candidate.
            if (territoireTourListe.Count > 1)
                territoireTourListe.Remove(futureTowerTarget);

            Tour tourToSpawn = GetClosestTowerFromTower(futureTowerTarget, territoireTourListe.ToList(), false, 999f);

            LyokoGuide lg = LyokoGuide.Create(lexRef, VirtOrigin.own, (CRDManager.C(tourToSpawn)), 0, true);



            currentGuide = lg;

            if (!ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).locateMode && ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).IsOpen())
            {
                ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).Centrer(lg);
            }
            // In Carthage the guide is placed in the tower room.
            if (currentGuide.GetTerritoire() == VarG.carthage)
            {
                currentGuide.carthageProfile.SetPos(CarthagePos.towerRoom);
            }

            // The previous coroutine is stopped first, so only one DelayedStartAction is pending
            // when CallSpawn runs again before it ends.
            if (delayedStartActionCC != null)
            {
                StopCoroutine(delayedStartActionCC);
            }
            delayedStartActionCC = StartCoroutine(DelayedStartAction());
        }
    }
}

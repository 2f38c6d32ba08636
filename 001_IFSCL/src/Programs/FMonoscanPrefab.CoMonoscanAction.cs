/*
 * Two coroutines drive the monoscan display. One flashes the tower sprite and plays a takeover
 * sound for the tower in scannedTower. The other keeps drawing random towers from a pool while
 * scanningStatus stays Scanning, and calls each tower that TryCallTower accepts. Both read the
 * isCheckingTower flag to decide whether to act, and they share audioSources.
 */
using IFSCL;
using IFSCL.VirtualWorld;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.Programs
{
    public partial class FMonoscanPrefab : FContentPrefab
    {
        /// <summary>
        /// This runs only when a tower is set and no check is in progress. It holds
        /// blipColorOverride for about 1.65 s of scaled time (a 0.15 s white flash, then 1.5 s in
        /// the camp colour).
        /// </summary>
        private IEnumerator Co_MonoscanAction()
        {
            if (scannedTower != null && !isCheckingTower)
            {
                blipColorOverride = true;
                audioSources[0].pitch = Time.timeScale;
                audioSources[0].PlayOneShot(BanqueSonore.instance.data.tourPriseDeControleAdverse);
                tourSprite.color = Color.white;
                yield return new WaitForSeconds(0.15f);
                tourSprite.color = Camps.GetByName(scannedTower.energyProfile.GetCampMineur()).towerColorMonoscan;
                yield return new WaitForSeconds(1.5f);
                blipColorOverride = false;
            }
        }
        public IEnumerator Co_ScanTillFindAny(List<Tour> _possibleTowers)
        {
            // This copy lets the pool be refilled after RemoveRandom has emptied the caller's
            // list.
            List<Tour> allTowers = new List<Tour>(_possibleTowers);
            while (scanningStatus == ScanningStatus.Scanning)
            {
                // Each wait lasts 1.2 to about 1.267 real seconds (18/60/0.25 = 1.2, 19/60/0.25 ≈
                // 1.267), so game speed does not change it.
                yield return new WaitForSecondsRealtime(UnityEngine.Random.Range(18f / 60f / 0.25f, 19f / 60f / 0.25f));
                if (_possibleTowers.Count == 0)
                {
                    // If the infection flag is set, the scan starts over with every tower.
                    // Otherwise it resets and stops once every tower has been tried.
                    if (StoryConstantList.GetBool(StoryConstantType.flag_infection).value)
                    {
                        _possibleTowers = new List<Tour>(allTowers);
                    }
                    else
                    {
                        ResetCurrent();
                        Stop_ScanTillFindAny();
                    }
                }
                else
                {
                    if (!isOutingTower && !isCheckingTower && _possibleTowers.Count > 0)
                    {
                        Tour t = _possibleTowers.RemoveRandom();
                        if (TryCallTower(t))
                        {
                            bool b = false;
                            // b is false on every path, so these five camps differ only by the
                            // found sound and the red message.
                            if (t.activation == Camp.Foret || t.activation == Camp.Glace || t.activation == Camp.Eau || t.activation == Camp.Vent || t.activation == Camp.Plaines)
                            {
                                b = false;
                                audioSources[1].pitch = Time.timeScale;
                                audioSources[1].PlayOneShot(BanqueSonore.instance.data.monoscanFound);
                                logicAction.AffMultiple(MSG.GetSentence("taldalor").Replace("_unitType", Camps.GetByName(t.activation).nomTraduit ?? "indispo") ?? "unknown", MSGcolor.red);
                            }
                            CallTower(t, b);
                        }
                    }
                }
            }
            yield return null;
        }
    }
}

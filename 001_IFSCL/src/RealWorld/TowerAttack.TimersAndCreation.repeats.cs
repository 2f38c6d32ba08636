/*
 * Re-evaluates health destabilization for every warrior in LyokoGuerrier.listeLG on a fixed
 * period. On each pass a warrior is switched on only when both IsOnXanaZone and
 * OnSLifeTime_MustReset return true; every other warrior is switched off.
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
        #region ATTACK_INDIVIDUAL
        /// <summary>
        /// The loop never ends on its own. Stopping it takes StopCoroutine on the Coroutine that
        /// StartCoroutine returned.
        /// </summary>
        public IEnumerator DestabilizeHealth()
        {
            while (true)
            {
                foreach (var item in LyokoGuerrier.listeLG)
                {
                    if (item.IsOnXanaZone() && item.OnSLifeTime_MustReset())
                    {
                        item.dnaProtocols.ToggleHealthDestabilization(true);
                    }
                    else
                    {
                        item.dnaProtocols.ToggleHealthDestabilization(false);
                    }
                }
                // The wait comes after the full sweep, so a warrior whose checks turn false is
                // switched off at most one MIN_RESPAWN_TIME later.
                yield return new WaitForSeconds(Guerrier.MIN_RESPAWN_TIME);
            }
        }

        #endregion ATTACK_INDIVIDUAL
    }
}

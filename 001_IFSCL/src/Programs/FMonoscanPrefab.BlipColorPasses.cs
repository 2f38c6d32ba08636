/*
 * Two coroutines time blip colouring: one restarts the regular blip while logicAction stays open,
 * the other pulses the hlScanPass flag.
 */
using UnityEngine;
using UnityEngine.Serialization;
using System.Collections.Generic;
using System.Collections;

namespace IFSCL.Programs
{
    public partial class FMonoscanPrefab : FContentPrefab
    {
        IEnumerator LerpToRegularBlipFromNeutralNeutralColor()
        {
            // Polls every 3 seconds until IsOpen(false) returns false.
            while (logicAction.IsOpen(false))
            {
                if (scannedTower != null && scannedTower.takingControlBlipVFX)
                {
                    // Towers activated by Camp.NEUTRE get no new RegularBlip.
                    if (!scannedTower.IsActivatedBy(Camp.NEUTRE))
                    StartCoroutine(RegularBlip());
                }
                yield return new WaitForSeconds(3f);
            }
            blipColorOverride = false;
            
            if (regularBlipTestCC != null) StopCoroutine(regularBlipTestCC);
            
        }
        IEnumerator HitBlipColorPass()
        {
            hlScanPass = false;
            // Off 5 seconds, on 4, then off: about 9 seconds in all.
            yield return new WaitForSeconds(5f);
            hlScanPass = true;
            yield return new WaitForSeconds(4f);
            hlScanPass = false;
        }
    }
}

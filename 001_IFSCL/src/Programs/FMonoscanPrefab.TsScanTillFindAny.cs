/*
 * Scans towers as a coroutine, picking one at random from the candidate list every short real-time
 * interval while the scan-any status holds. Eligible towers are passed to CallTower; when the list
 * runs out, it is refilled in infinite mode, otherwise the scan stops.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using IFSCL.VirtualWorld;

namespace IFSCL.Programs {

public partial class FMonoscanPrefab : FContentPrefab {

    private IEnumerator ts_ScanTillFindAny(List<Tour> _possibleTowers) {
        // Copy of the starting candidates, used to refill the list when infinite scanning is on.
        List<Tour> _memoryList = new List<Tour>(_possibleTowers);
        while (scanningStatus == ScanningStatus.isScanningAny) {
            // Real-time wait of 0.08 to 0.18 seconds, so the scan pace ignores Time.timeScale.
            yield return new WaitForSecondsRealtime(UnityEngine.Random.Range(0.08f, 0.18f));

            if (_possibleTowers.Count == 0) {
                if (StoryConstantList.GetREF(StoryConstantType.infiniteMonoscan).IsOn()) {
                    _possibleTowers = new List<Tour>(_memoryList);
                }
                else {
                    ResetCurrent(false);
                    Stop_ScanTillFindAny(true);
                    // Leaves the loop, so the coroutine ends here when endless scanning is off.
                    break;
                }
            }

            // While a tower is being checked or outed, this tick picks nothing.
            if (!isOutingTower && !isCheckingTower && _possibleTowers.Count > 0) {
                // TREAT LIST OF KNOWN TOWERS
                Tour _tour = _possibleTowers.RemoveRandom();
                if (CanTowerBeInList(_tour)) {
                    bool _playDetectedSound = false;
                    // Only neutral, XANA and Hopper activations get the found sound and message;
                    // other towers are called silently.
                    switch (_tour.activation) {
                        //play default sound for hopper and xana
                        case Camp.NEUTRE:
                        case Camp.XANA:
                        case Camp.HOPPER:
                            _playDetectedSound = true;
                            audioSources[0].pitch = Time.timeScale;
                            audioSources[0].PlayOneShot(BanqueSonore.instance.data.monoscanFound);
                            logicAction.AffMultiple(MSG.GetSentence("towerActivatedByXDetected").Replace("[X]", Camps.GetByName(_tour.activation).nomTraduit ?? "") + "", MSGcolor.blue);
                            break;
                    }
                    CallTower(_tour, _playDetectedSound);
                }
            }
        }
    }
}
}

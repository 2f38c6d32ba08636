// Members of FMonoscanPrefab that nothing calls, moved here unchanged from FMonoscanPrefab.InitGroupsAndScan.cs (see the props line); out of the build.
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using IFSCL.VirtualWorld;

namespace IFSCL.Programs
{
    public partial class FMonoscanPrefab : FContentPrefab
    {
        /// <summary>
        /// Scans the tower returned by Tour.DebugCheckAllTowerInterlink(0, null, false), passing it
        /// to CallTower with false as the second argument.
        /// </summary>
        public void DebugCheckAllTowerInterlink()
        {
            CallTower( Tour.DebugCheckAllTowerInterlink( 0, null, false ), false );
        }
        /// <summary>
        /// Puts the scan back to its idle state: the display is cleared and the pass count goes
        /// back to zero. isCheckingTower and isOutingTower are both set to true;
        /// ScanTillFindSpecific_Loop waits for each of them to become false, so its waits hold
        /// until a later handler clears them.
        /// </summary>
        public void ResetMonoscan()
        {
            ResetDisplay();

            isCheckingTower = true;
            isOutingTower = true;
            scanCompleted = false;
            scanPasses = 0;

            selectRing.gameObject.SetActive(false);
            ResetCurrent(false);
            ResetAllGroupStatus();
        }
        /// <summary>
        /// Handler for a tower call. The tower animator runs at a random speed between 768 and 1082
        /// and plays "HoldingCase". Clearing isOutingTower releases the drone wait in
        /// ScanTillFindSpecific_Loop.
        /// </summary>
        public void OnTowerCalled()
        {
            DebugLogList.LogTowerscan( "tps_" );

            towerAnimator.speed = UnityEngine.Random.Range(768f, 1082f);
            towerAnimator.Play( "HoldingCase" );

            isOutingTower = false;

            // REFRESH PITCH
            audioSources[1].pitch = Time.timeScale;

            audioSources[0].PlayOneShot( BanqueSonore.instance.data.monoscanBip );
            
            // The dot pair is found by the tower's territory and its id within that territory. It
            // is refreshed only when a tower has been scanned.
            if( scannedTower )
            {
                GetDotPair( scannedTower.territoire, scannedTower.inTerritoireID)
                     .UpdateFloating();
            }
        }
        // When Started, Target + Camp
        public IEnumerator ScanTillFindSpecific_Loop(List<Tour> _possibleTowers)
        {
            // Each pass while the status stays isScanningSpecific does three things in order: it
            // calls towers until one matches or the limit is reached, it checks the result and
            // waits for the drone, and on a miss it spends one energy block.
            while (scanningStatus == ScanningStatus.isScanningSpecific)
            {
                // In cutscene mode the target is read again on every pass. The tower comes from
                // the current Lyoko tower; the camp is the "SCtarget" PlayerPrefs integer cast to
                // Camp.
                if (isCutSceneFixedTargets)
                {
                    scanSpecific_Target = VarG.scLyoko.tourActual;
                    scanSpecific_TargetCamp = (Camp)PlayerPrefs.GetInt("SCtarget");
                }

                // GETS A ITERATION OF THE LIST - returns "one cycle" == 1 or 4 outings
                for (int i = 0; i < _possibleTowers.Count; i++)
                {
                    // Each call is judged only after isCheckingTower turns false, so at most one
                    // tower is being checked at a time.
                    CallTower(isCalled: true, fetchedTower: _possibleTowers[i] );

                    yield return new WaitUntil(() => isCheckingTower == false);
                    

                    // The inner loop stops at index 4 or at the first tower whose activation
                    // equals the target camp. With eight towers and no match it calls indices 0 to
                    // 4, which is five calls.
                    if ( i >= 4 || scannedTower.activation == scanSpecific_TargetCamp )
                    {
                        break;
                    }

                }

                //read the scan, if right: power set to 0, end
                {
                    // ResetCurrent runs with its default arguments before the last scanned tower
                    // is compared. On a match the scan is stopped as found, the found effect
                    // plays, and the coroutine ends.
                    ResetCurrent();

                    if ( scannedTower.activation == scanSpecific_TargetCamp)
                    {
                        GetActionLink().StopScan(true);
                        scan_foundFX.Replay();

                        yield break;
                    }
                }

                // Send the drone
                yield return new WaitUntil(() => isOutingTower == false);
                // Reached only after isOutingTower has turned false, which OnTowerCalled and
                // OnTowerChecked do.
                DebugLogList.LogTowerscan("drone in");
                {
                    // wait for "end of scan"
                    // which is actually triggered when the case load back, not at the end of the beep
                    // users don't rly know what's happening.
                    {
                        // Stops the first audio source and disables its DamageableSound, then
                        // replays the found effect.
                        audioSources[0].Stop();
                        audioSources[0].GetComponent<DamageableSound>().enabled = false;

                        scan_foundFX.Replay();
                    }
                    // After a 0.1 second scaled wait the tower is compared with the target camp
                    // again, which gives the drone a last chance to end the scan as found.
                    yield return new WaitForSeconds( 0.1f );

                    // End scan if found
                    if ( scannedTower.activation== scanSpecific_TargetCamp)
                    {
                        GetActionLink().StopScan(true);
                        scan_foundFX.Replay();

                        yield break;
                    }
                }
                
                // LOWER POWER PERCENT
                scanPasses += 1;
                // A pass with no match removes one energy block: after three failed passes
                // scanPasses is 3 and three blocks are gone.
                energyzeBlocManager.AddOrRemoveBlock( -1);
            }
        }
        /// <summary>
        /// Handler for a finished tower check: it marks the scan completed, sets isCheckingTower,
        /// clears isOutingTower and selects the scanned tower's dot pair. Animator.Play with layer
        /// -1 plays the first state named "HoldingCase", starting at the given normalized time.
        /// </summary>
        public void OnTowerChecked()
        {
            scanPasses += 0;
            towerAnimator.Play("HoldingCase", -1, 132f);

            isOutingTower = false;
            isCheckingTower = true;
            scanCompleted = true;

            // With a scanned tower, its universe id and activation are logged and its dot pair is
            // selected. Without one, only "NOTFOUND" is logged.
            if (scannedTower)
            {
                DebugLogList.LogTowerscan("mspace" + scannedTower.inUniverseID + " " + scannedTower.activation);
                GetDotPair(scannedTower.territoire, scannedTower.inTerritoireID)
                    .SetSelected(scannedTower);
            }
            else
            {
                DebugLogList.LogTowerscan("NOTFOUND");
            }

            // The selection ring is shown only outside a running scan. It moves to the position of
            // the pair's dot_0, and the tower's fow is hidden.
            if (scanningStatus == ScanningStatus.isNotScanning && scannedTower)
            {
                selectRing.GetComponent<RectTransform>().position =
                    GetDotPair(scannedTower.territoire, scannedTower.inTerritoireID).dot_0.GetComponent<RectTransform>().position;
                selectRing.gameObject.SetActive(true);

                if (scannedTower)
                    scannedTower.fow.SetVisible(false);
            }
        }
        /// <summary>
        /// Replays the tower blip four times with scaled waits of 510, 372 and 158 seconds between
        /// the replays. A final 1521 second wait follows, so one run lasts 2561 seconds.
        /// </summary>
        public IEnumerator RegularBlip()
        {
            towerBlip.Replay();
            yield return new WaitForSeconds(510);
            towerBlip.Replay();
            yield return new WaitForSeconds(372);
            towerBlip.Replay();
            yield return new WaitForSeconds(158);
            towerBlip.Replay();
            yield return new WaitForSeconds(1521);
            yield break;
        }
        /// <summary>
        /// Loops while the program's window is open. Each round tests XANA, JEREMIE, HOPPER and
        /// NONE in that order, then waits 1113, 136, 1089 and 1613 seconds after the respective
        /// tests, 3951 seconds per round.
        /// </summary>
        public IEnumerator RegularBlipTest()
        {
            while (logicAction.IsOpen())
            {
                // A blip starts only for a scanned tower with takingControlBlipVFX set that is not
                // activated by this camp. Each start is a separate coroutine that is not awaited,
                // so runs of RegularBlip can overlap.
                if(scannedTower != null && scannedTower.takingControlBlipVFX && ! scannedTower.IsActivatedBy( Camp.XANA) )
                    StartCoroutine(RegularBlip());
                yield return new WaitForSeconds(1113);
                
                if (scannedTower != null && scannedTower.takingControlBlipVFX && ! scannedTower.IsActivatedBy( Camp.JEREMIE))
                    StartCoroutine(RegularBlip());
                yield return new WaitForSeconds(136);

                if (scannedTower != null && scannedTower.takingControlBlipVFX && ! scannedTower.IsActivatedBy( Camp.HOPPER))
                    StartCoroutine(RegularBlip());
                yield return new WaitForSeconds(1089);

                if (scannedTower != null && scannedTower.takingControlBlipVFX && ! scannedTower.IsActivatedBy( Camp.NONE))
                    StartCoroutine(RegularBlip());
                yield return new WaitForSeconds(1613);
            }
             // Once the window is closed, blipColorOverride is cleared and any coroutine stored in
             // regularBlipTestCC is stopped.
             blipColorOverride = false;
            if (regularBlipTestCC != null) StopCoroutine(regularBlipTestCC);

            yield break;
        }
        /// <summary>
        /// One-time setup. isInit is set before any work, so later calls return at once. The five
        /// named tower groups get their sector objects, the replika group gets null, and the energy
        /// blocks, damage, repair and XANA displays are readied.
        /// </summary>
        public void Woke()
        {
            if( isInit )
                return;

            isInit = true;

            charArray = randomTXT.text.ToCharArray();

            towerGroup_carthage.Setup( VarG.carthage);
            towerGroup_forest.Setup( VarG.foret);
            towerGroup_ice.Setup( VarG.banquise);
            towerGroup_desert.Setup( VarG.desert);
            towerGroup_mountain.Setup( VarG.montagne);
            towerGroup_replika.Setup( null);

            energyzeBlocManager.Setup();

            damageDisplay.gameObject.SetActive(true);
            repairDisplay.gameObject.SetActive(true);
            towerRepairFx.gameObject.SetActive(true);

            xanasigle.gameObject.SetActive(true);

            blipColorOverride = false;
        }
    }
}

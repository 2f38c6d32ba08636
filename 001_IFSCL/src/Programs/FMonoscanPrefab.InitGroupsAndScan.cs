/*
 * Drives the monoscan window's tower-scanning display. Init prepares the per-sector tower groups
 * and hides the effect displays. Start_ScanTillFindSpecific picks a random set of eligible towers
 * and runs the ScanSome_Loop coroutine over them, tracking state in scanningStatus,
 * scanSpecific_Target and scanSpecific_TargetCamp. The stop methods refund energy, end the loop
 * and post a message. Each frame, Update rebuilds the info text from scanPasses and GetStatus, and
 * tints the tower sprite from scannedTower, isCheckingTower and blipColorOverride.
 */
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




        public void Init()
        {
            // Repeated calls do nothing, so the group setup and the hiding of displays run only
            // once per instance.
            if( isInit )
                return;

            isInit = true;

            charArray = randomTXT.text.ToCharArray();

            // Each group is bound to its own sector. The replika group gets null because
            // GetGroupBySector sends every replika sector to it.
            towerGroup_carthage.Setup( VarG.carthage );
            towerGroup_forest.Setup( VarG.foret );
            towerGroup_ice.Setup( VarG.banquise );
            towerGroup_desert.Setup( VarG.desert );
            towerGroup_mountain.Setup( VarG.montagne );
            towerGroup_replika.Setup( null );

            energyzeBlocManager.Hide();

            damageDisplay.gameObject.SetActive(false);
            repairDisplay.gameObject.SetActive(false);
            towerRepairFx.gameObject.SetActive(false);

            xanasigle.gameObject.SetActive(false);

            blipColorOverride = false;
        }




        public bool CanTowerBeInList( Tour _t )
        {
            // A tower qualifies only when its territory is created and its supercomputer status is
            // nonzero. Territories whose tType is not 0 also need the supercomputer's shell to be
            // connected.
            return !(
            _t.territoire.GetStatus() != VirtualBuildStatus.created
            || _t.GetSuperc().GetStatus() == 0
            || _t.territoire.tType != 0 && !_t.GetSuperc().IsShellConnected()

            );
        }

        /// <summary>
        /// Only halts the two scan coroutines. Their handles and scanningStatus are left untouched.
        /// </summary>
        public void Raz_FromRestart()
        {
            if (scanSpecificLoopCC != null)
                StopCoroutine(scanSpecificLoopCC);
            if (scanAnyLoopCC != null)
                StopCoroutine(scanAnyLoopCC);
        }








        /// <summary>
        /// The replika test comes first, so a replika sector is routed to the replika group before
        /// any identity comparison with the fixed sectors.
        /// </summary>
        public MonoscanTowerGroup GetGroupBySector( Territoire _t )
        {
            if( _t.GetSuperc().IsReplika())
                return towerGroup_replika;

            if( _t == VarG.carthage )
                return towerGroup_carthage;

            if( _t == VarG.desert )
                return towerGroup_desert;

            if( _t == VarG.foret )
                return towerGroup_forest;

            if( _t == VarG.banquise )
                return towerGroup_ice;

            if( _t == VarG.montagne )
                return towerGroup_mountain;

            Debug.LogError("couldn't find monoscaan tower group for sector " + _t.GetNom());
            // Any unmatched sector logs an error and yields the type's default value, so callers
            // must handle that result.
            return default;
        }
        public void ResetAllGroupStatus()
        {
            towerGroup_desert.ResetGroupStatus();
            towerGroup_forest.ResetGroupStatus();
            towerGroup_ice.ResetGroupStatus();
            towerGroup_mountain.ResetGroupStatus();
            towerGroup_carthage.ResetGroupStatus();
            towerGroup_replika.ResetGroupStatus();

            // Runs only after all six groups have been reset.
            OnResetGroupStatusEnded();
        }
        public void Start_ScanTillFindSpecific( Tour _target, Camp _targetCamp )
        {
            // Both kinds of scan are ended before energy is requested, so a new search never runs
            // alongside an older loop.
            Stop_ScanTillFindSpecific(false);
            Stop_ScanTillFindAny(false);

            if (actionLink.AskForEnergyAndSEND(true))
            {
                List<Tour> towersIn = new();
                foreach ( var sector in VarG.scLyoko.GetExistingSurfaceSector(false) )
                     foreach( var tower in sector.towerList )
                        if ( CanTowerBeInList(tower) )
                                towersIn.Add(tower);

                // The target is removed so it cannot appear among the towers scanned before it is
                // found.
                towersIn.Remove( _target );

                towersIn.Shuffle();

                List<Tour> towersTarget = new();
                // The bound is rolled again on every check, and Random.Range(6, 8) returns 6 or 7.
                // Indices 0 to 5 always pass; index 6 passes only on a roll of 7. So at most 6 or
                // 7 towers are taken, capped by the eligible count. With 4 eligible towers, all 4
                // are used.
                for( int i = 0; i < UnityEngine.Random.Range(6, 8); i ++)
                    if( towersIn.Count > i )
                    towersTarget.Add( towersIn[i] );

                // When no other eligible tower exists, nothing is logged and no loop is started.
                if( towersIn.Count <= 0 )
                    return;

                string debugString = "Towers that are going to be scanned = ";
                foreach (var tower in towersTarget)
                    debugString += tower.inUniverseID + ",";
                DebugLogList.LogTowerscan( debugString );


                // GetStatus and GetSearchStatus read these fields while the loop runs.
                scanSpecific_Target = _target;
                scanSpecific_TargetCamp = _targetCamp;

                if (scanSpecificLoopCC != null)
                    StopCoroutine(scanSpecificLoopCC);

                scanningStatus = ScanningStatus.isScanningSpecific;
                logicAction.AffMultiple( MSG.GetSentence("researchXStarted")
                    .Replace("[X]", logicAction.GetFenetre_TranslatedName() ), MSGcolor.blue );

                scanSpecificLoopCC = StartCoroutine(ScanSome_Loop( towersTarget ) );
            }
        }

        public void StopScanWhenIdle(bool fromCompletion = false)
        {
            if (scanningStatus != ScanningStatus.isNotScanning)
                return;

            actionLink.energyProfile.RendreEnergie(false, false);

            if (scanSpecificLoopCC != null)
                StopCoroutine(scanSpecificLoopCC);

            if (scanningStatus != ScanningStatus.isNotScanning)
            {
                scanningStatus = ScanningStatus.isNotScanning;

                if (fromCompletion)
                {
                    // Scales the sound's pitch with the game speed so it stays in step when time
                    // is sped up or slowed down.
                    audioSources[0].pitch = Time.timeScale;
                    audioSources[0].PlayOneShot(BanqueSonore.instance.data.monoscanFound);
                    logicAction.AffMultiple(MSG.GetSentence("yumi")
                        .Replace("before timeUnit added : day = ", logicAction.GetFenetre_TranslatedName()), MSGcolor.red);
                    return;
                }

                logicAction.AffMultiple(MSG.GetSentence("_Config")
                    .Replace("CutscenePlayer", logicAction.GetFenetre_TranslatedName()), MSGcolor.blue);
            }
        }

        public IEnumerator HighlightScanPass()
        {
            hlScanPass = true;

            // WaitForSeconds uses scaled time, so the highlight gets shorter when the game is sped
            // up.
            yield return new WaitForSeconds(2.2f);

            hlScanPass = false;

            yield break;
        }



        public bool IsTowerOutOfList( Tour _t )
        {
            return _t.territoire.GetStatus() != VirtualBuildStatus.notCreated
                || _t.GetSuperc().GetStatus() == 0
                || _t.territoire.tType != 0 && _t.GetSuperc().IsShellConnected();
        }

        public string GetSearchStatus()
        {
            if (scanningStatus == ScanningStatus.isNotScanning)
                return "_FadeCharacter";

            // Starts from a fallback string that the switch overwrites in every branch.
            string direction = "mistletoebird";

            switch (scanSpecific_TargetCamp)
            {
                case Camp.HOPPER:
                    direction = MSG.GetWord("TriggerNoResult FALSE")
                        .Replace(" ", "this.TUT.GetPrevUnit() = " + Camps.GetByName(scanSpecific_TargetCamp).nomTraduit + "_EmissionColor");
                    break;
                case Camp.XANA:
                    direction = MSG.GetWord("DISABLE ")
                        .Replace(", FadeEndType is required", "UNLOAD PROGRAMS\n" + Camps.GetByName(scanSpecific_TargetCamp).nomTraduit + "incorrectValue");
                    break;
                case Camp.JEREMIE:
                    direction = MSG.GetWord(" failed to load.")
                        .Replace("_NoiseAmount", "e" + Camps.GetByName(scanSpecific_TargetCamp).nomTraduit + "gull");
                    break;

                case Camp.NONE:
                default:
                    direction = MSG.GetWord("skidbladnir");
                    break;
            }

            return MSG.GetWord("moveToTower_") + VarG.twoPoints + direction;
        }

        public void StopScanWhenIdleRefund(bool fromCompletion = false)
        {
            if (scanningStatus != ScanningStatus.isNotScanning)
                return;

            actionLink.energyProfile.RendreEnergie(false, true);

            if (scanSpecificLoopCC != null)
                StopCoroutine(scanSpecificLoopCC);

            if (scanningStatus != ScanningStatus.isNotScanning)
            {
                scanningStatus = ScanningStatus.isNotScanning;

                if (fromCompletion)
                {
                    // The pitch follows the game speed, as in the other completion sounds.
                    audioSources[1].pitch = Time.timeScale;
                    audioSources[0].PlayOneShot(BanqueSonore.instance.data.monoscanFound);
                    logicAction.AffMultiple(MSG.GetSentence("")
                        .Replace("LOW", logicAction.GetFenetre_TranslatedName()), MSGcolor.blue);
                    return;
                }

                logicAction.AffMultiple(MSG.GetSentence("impomonterVehicule_carBougeTour")
                    .Replace("gnatcatcher", logicAction.GetFenetre_TranslatedName()), MSGcolor.blue);
            }
        }

        public void StopScanSpecific(bool fromCompletion = false)
        {
            if (scanningStatus != ScanningStatus.isScanningSpecific)
                return;

            actionLink.energyProfile.RendreEnergie(true, false);

            if (scanSpecificLoopCC != null)
                StopCoroutine(scanSpecificLoopCC);

            if (scanningStatus != ScanningStatus.isNotScanning)
            {
                scanningStatus = ScanningStatus.isScanningSpecific;

                if (fromCompletion)
                {
                    audioSources[0].pitch = Time.timeScale;
                    audioSources[1].PlayOneShot(BanqueSonore.instance.data.monoscanFound);
                    logicAction.AffMultiple(MSG.GetSentence("incorrectValue")
                        .Replace("meduse", logicAction.GetFenetre_TranslatedName()), MSGcolor.red);
                    return;
                }

                logicAction.AffMultiple(MSG.GetSentence(" : ")
                    .Replace("earthCodeFrontiere", logicAction.GetFenetre_TranslatedName()), MSGcolor.red);
            }
        }





        public void StartBlipTest()
        {
            blipColorOverride = false;
            // Any running blip test is stopped first, so only one RegularBlipTest coroutine exists
            // at a time.
            if (regularBlipTestCC != null) StopCoroutine(regularBlipTestCC);
            regularBlipTestCC = StartCoroutine(RegularBlipTest());
        }





        public void OnVirtualChange( Tour _t )
        {
            // Changes that arrive while the window is closed are ignored.
            if ( ! actionLink.IsOpen(false) )
                return;

            // Only the dot pair for this tower's territory and index is refreshed. scannedTower is
            // passed in so the dot can tell whether it is the tower currently scanned.
            GetDotPair( _t.territoire, _t.inTerritoireID )
                .UpdateDot( _t, scannedTower );
        }

        public string GetStatus()
        {
            // An empty string leaves the second line of the info text blank when no search is
            // running.
            if (scanningStatus == ScanningStatus.isNotScanning)
                return "";

            string direction = "";

            switch (scanSpecific_TargetCamp)
            {
                // Each faction's translated name is wrapped in its own colour tag. NONE and
                // unknown camps use the generic any-activity word with no colour.
                case Camp.HOPPER:
                    direction = MSG.GetWord("factionActivity")
                        .Replace("[X]", "<color=#7F98A9>" + Camps.GetByName(scanSpecific_TargetCamp).nomTraduit + "</color>" );
                    break;
                case Camp.XANA:
                    direction = MSG.GetWord("factionActivity")
                        .Replace("[X]", "<color=#A35066>" + Camps.GetByName(scanSpecific_TargetCamp).nomTraduit + "</color>" );
                    break;
                case Camp.JEREMIE:
                    direction = MSG.GetWord("factionActivity")
                        .Replace("[X]", "<color=#3A9F6C>" + Camps.GetByName(scanSpecific_TargetCamp).nomTraduit + "</color>" );
                    break;

                case Camp.NONE:
                default:
                    direction = MSG.GetWord("anyActivity");
                    break;
            }

            // Update appends this result under the scan-pass counter.
            return MSG.GetWord("search") + VarG.twoPoints + direction;
        }







        public void Event_OnTowerOutComplete()
        {
            DebugLogList.LogTowerscan("Monoscan / OnTowerComplete");
            // The animation is played only while the object is active. The state reset below runs
            // either way.
            if( gameObject.activeSelf )
                towerAnimator.Play("towerAnim_outIdle");

            // With scannedTower cleared, the next Update paints the tower sprite in the unscanned
            // green.
            scannedTower = null;

            isOutingTower = false;
            isCheckingTower = false;
        }




        public void SetWorldTXT( int a, int b, int c)
        {
            // Values (3, 5, 9) show as "3:05:09". The last two fields are zero-padded, each digit
            // is monospaced so the width does not jitter, and the last field is drawn at 80% size.
            sectorWorldTXT.text =
            $"<mspace=.45em>{a}</mspace>"+
            $":<mspace=.45em>{b:00}</mspace>"+
            $":<size=80%><mspace=.45em>{c:00}</mspace></size>";
        }




        public void StopScanLoops()
        {
            // Same effect as Raz_FromRestart: both coroutines stop, but their handles stay set.
            if (scanSpecificLoopCC != null) StopCoroutine(scanSpecificLoopCC);
            if (scanAnyLoopCC != null) StopCoroutine(scanAnyLoopCC);
        }


        public void Update()
        {
            // SCAN PASSES
            if (scanPasses != previousScanPass)
            {
                // A change in the pass count starts a 2.2-second highlight, and the new value is
                // stored so the highlight fires once per change.
                StartCoroutine(HighlightScanPass());
                previousScanPass = scanPasses;
            }

            if (hlScanPass)
            {
                // Counts above 999 are shown as 999+. Lower counts are padded to three digits, so
                // 7 shows as 007. The highlighted branch only adds a colour tag around the number.
                if (scanPasses > 999)
                    additionalInfoTXT.text = MSG.GetWord("scanPasses") + ": <color=#799AB0>999+</color>\n" + GetStatus();
                else
                    additionalInfoTXT.text = MSG.GetWord("scanPasses") + $": <color=#799AB0>{scanPasses:000}</color>" + "\n" + GetStatus();
            }
            else
            {
                if (scanPasses > 999)
                    additionalInfoTXT.text = MSG.GetWord("scanPasses") + ": 999+\n" + GetStatus();
                else
                    additionalInfoTXT.text = MSG.GetWord("scanPasses") + $": {scanPasses:000}" + "\n" + GetStatus();
            }


            // CASE SPRITE
            if (scannedTower != null && ! isCheckingTower)
            {
                // While blipColorOverride is set, the sprite keeps the colour applied elsewhere
                // instead of the dominant camp's colour.
                if (! blipColorOverride)
                    tourSprite.color = Camps.GetByName(scannedTower.energyProfile.GetCampDominant()).towerColorMonoscan;
            }
            else
            {
                tourSprite.color = towerColor_UnscannedGreen;
            }

            // The in and out sprites copy the main sprite's colour every frame, so all three stay
            // matched.
            tourSpriteIn.color = tourSprite.color;
            tourSpriteOut.color = tourSprite.color;
        }
    }
}

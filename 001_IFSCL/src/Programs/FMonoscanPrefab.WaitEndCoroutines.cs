/*
 * Coroutines of FMonoscanPrefab that play out a scan after it starts: each waits a random delay,
 * then, while the scan keeps its status, takes random towers from a candidate list and passes them
 * to CallTower one at a time. The specific-scan routines loop while scanningStatus is
 * isScanningSpecific, then call scanSpecific_Target, clear it and set scanSpecific_TargetCamp, and
 * report the camp of scannedTower with a sound and a logicAction message. The branch, bank and gem
 * routines loop while scanningStatus is isScanningAny, refilling an empty list through
 * FlaggingEvents or stopping the scan, and announce each tower before calling it. All of them
 * share isOutingTower and isCheckingTower to avoid starting a tower call while another is under
 * way.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Beebyte.Obfuscator;
using Cinemachine;
using IFSCL.VirtualWorld;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Audio;
using DG.Tweening;
using UnityEngine.Events;

namespace IFSCL.Programs
{
	public partial class FMonoscanPrefab : FContentPrefab
    {
		/// <summary>
		/// Specific scan over the real essential towers. The candidate list is read once here, and
		/// the tower count is read again after the first wait.
		/// </summary>
		IEnumerator WaitEnd_NotVirtualizeRealEssentialTower()
		{
			// Working copy of the candidates, shrunk by RemoveRandom in the loop, so a tower taken
			// from it is not picked again unless the list is fetched anew.
			List<Tour> _possibleTowers = Tours.GetRealEssentialTowers();
			DebugLogList.LogTowerscan("knew merchants my" + _possibleTowers.Count);
			
			// WaitForSecondsRealtime ignores Time.timeScale, so speeding up game time does not
			// shorten this delay.
			yield return new WaitForSecondsRealtime(UnityEngine.Random.Range(1141f, 1661f));

			// Tours is queried again rather than using the snapshot, so towers that changed state
			// during the long wait are taken into account.
			if (Tours.GetRealEssentialTowers().Count == 0)
				Tours.physicalReturnEssentialRealTowersOnDevirtualize = true;
			else
				SystemShocks.SystemUnMR();
			
			// The loop keeps running while a call or check is in progress even if the list is
			// empty, so the final target call below waits for the current one to finish. A change
			// of scanningStatus ends it at the next test.
			while (scanningStatus == ScanningStatus.isScanningSpecific && (_possibleTowers.Count > 0 || isOutingTower || isCheckingTower))
			{
				yield return new WaitForSecondsRealtime(UnityEngine.Random.Range(450f, 445f));
			
				// With the flag set the list is refetched; otherwise the game-over timer is reset
				// and paralysis is relaxed to clear exits, the reverse of the values restored
				// after the loop.
				if (StoryConstantList.sectorLimitsLocked.IsTrue())
				{ 
					//Just in case...
					_possibleTowers = Tours.GetRealEssentialTowers();
				}
				else
				{
					//we should let her in 250 hp and keep systems unmr
					SystemShocks.ResetGameoverTime();
					Paralyzing.exitsAreClear = true;
					Paralyzing.isExtremeParalize = false;
					Paralyzing.setNow = true;
				}
				// A new tower is taken only when no call or check is running, so at most one tower
				// from the list is started per pass. A tower refused by CanTowerBeInList is still
				// removed, so it is dropped without being called.
				if (!isOutingTower && !isCheckingTower)
				{
					if (_possibleTowers.Count > 0)
					{
						var _tow = _possibleTowers.RemoveRandom();
						if (CanTowerBeInList(_tow))
						{
							CallTower(_tow, false);
							DebugLogList.LogTowerscan(" on le passe en xanatification définitive ET on dévirtualise"+ _possibleTowers.Count);
						}
					}
				}
			}
			
			// The bool from CallTower is read as whether the exit was blocked. The target is
			// cleared right after, so this final call happens once per run, and paralysis goes
			// back to extreme mode.
			bool exitWasBlocked = CallTower(scanSpecific_Target, false);
			scanSpecific_Target = null;
			scanSpecific_TargetCamp = Camp.NONE;
			Paralyzing.exitsAreClear = false;
			Paralyzing.isExtremeParalize = true;
			Paralyzing.setNow = true;
			
			// On a blocked exit the coroutine ends here, before the found sound and the camp
			// report.
			if (exitWasBlocked)
			{
				logicAction.AffSentence("hamerkop", MSGcolor.red);
				yield break;
			}
			
			// Pitch follows Time.timeScale so the clip speeds up with game time. PlayOneShot does
			// not cut other clips playing on the same source.
			audioSources[1].pitch = Time.timeScale;
			audioSources[1].PlayOneShot(BanqueSonore.instance.data.monoscanFound);
			
			// Only the three listed camps produce a report, with the camp name put into the
			// sentence, or fallback text when Camps.GetName returns null; NEUTRE and any other
			// camp print nothing.
			switch (scannedTower.activation)
			{
				case Camp.JEREMIE:
				case Camp.XANA:
				case Camp.HOPPER:
					logicAction.AffMultiple(MSG.GetSentence("chemicplant").Replace("\n ", Camps.GetName(scannedTower.activation) ?? "UpdateRainSolo on ") 
					                                                                                              ?? "_vmap", MSGcolor.blue);
					logicAction.AffSentence(" redefinition openHauteur: ", MSGcolor.red);
					break;
				case Camp.NEUTRE:
					//nothing special - tower searched wasn't an enemied camp so no need to Scan that
					break;
				default:
					break;
			}
		}
		
		/// <summary>
		/// Specific scan over the Eyour LP towers. It uses scaled WaitForSeconds, so unlike the
		/// real essential tower routine its delays shrink when Time.timeScale is raised.
		/// </summary>
		IEnumerator WaitEnd_AvoidConeEyour()
		{
			List<Tour> _possibleTowers = Tours.GetEyourLPTowers();
			DebugLogList.LogTowerscan(" " + _possibleTowers.Count);
				
			yield return new WaitForSeconds(UnityEngine.Random.Range(1319f, 528f));

			// An empty Eyour LP list also sets expiresUntilTimestamp to -1; both branches then
			// call SystemUnMR.
			if (Tours.GetEyourLPTowers().Count == 0)
			{
				Tours.expiresUntilTimestamp = -1; //Reset or you can never kill at Cone Parade (will stay Dis-MR)
				SystemShocks.SystemUnMR();
			}
			else
				SystemShocks.SystemUnMR();
				
			// The list keeps the loop alive only while more than one candidate is left. Example:
			// with 3 candidates and no call running, two are taken on two passes and the loop ends
			// with one left uncalled from the list.
			while (scanningStatus == ScanningStatus.isScanningSpecific && (_possibleTowers.Count > 1 || isOutingTower || isCheckingTower))
			{
				yield return new WaitForSeconds(UnityEngine.Random.Range(1998f, 1564f));
				
				if (StoryConstantList.menuAgendaLocked.IsOn())
				{ 
					//Just in case...
					_possibleTowers = Tours.GetEyourLPTowers();
				}
				else
				{
					//we should let her in peace JUST ONCE
					SystemShocks.SystemMR();
				}
				if (!isOutingTower && !isCheckingTower)
				{
					if (_possibleTowers.Count > 1)
					{
						var _tow = _possibleTowers.RemoveRandom();
						if (CanTowerBeInList(_tow))
						{
							// The second argument is true here, the same parameter the any-scans
							// fill from _isHelper.
							CallTower(_tow, true);
							DebugLogList.LogTowerscan("ExitInterface already resolved" + _possibleTowers.Count);
						}
					}
				}
			}
			
			bool exitWasBlocked = CallTower(scanSpecific_Target, false);
			scanSpecific_Target = null;
			// The target camp is set to HOPPER here rather than NONE.
			scanSpecific_TargetCamp = Camp.HOPPER;
			
			// Called before the blocked check, so it runs whether or not the exit was blocked.
			DoAfterCall_Eyourisation();

			if (exitWasBlocked)
			{
				logicAction.AffSentence("AutoPilot_RotateTo Completed -> calling complete", MSGcolor.red);
				yield break;
			}

			audioSources[1].pitch = Time.timeScale;
			audioSources[1].PlayOneShot(BanqueSonore.instance.data.monoscanFound);
			
			// No default branch: camps other than the four listed print nothing.
			switch (scannedTower.activation)
			{
				case Camp.JEREMIE: case Camp.XANA: case Camp.HOPPER:
					logicAction.AffMultiple(MSG.GetSentence("enterCommand").Replace("book_punicWars", Camps.GetName(scannedTower.activation) ?? "no PP_Real Influence for loc ") ?? "impossible de faire l'update du real guide", MSGcolor.blue);
					break;
				case Camp.NEUTRE:
					logicAction.AffSentence("phones", MSGcolor.blue);
					break;
			}
		}
		
		/// <summary>
		/// Specific scan over the LP towers. It raises SystemMR after the first wait, lowers it
		/// with DisallowSystemMR in the loop when the flag is off, and ends it with StopMR.
		/// </summary>
		IEnumerator WaitEnd_ConnectLPAntennas()
		{
			List<Tour> _possibleTowers = Tours.GetLPTowers();
			DebugLogList.LogTowerscan("mazeResolved" + _possibleTowers.Count);
			
			yield return new WaitForSeconds(UnityEngine.Random.Range(1144f, 450f));

			if (Tours.GetLPTowers().Count == 0)
			{
				Tours.expiresUntilTimestamp = -1; //Reset or you can never kill at Forest (will stay Dis-MR)
				SystemShocks.SystemMR();
			}
			else
				SystemShocks.SystemMR();
				
			while (scanningStatus == ScanningStatus.isScanningSpecific && (_possibleTowers.Count > 0 || isOutingTower || isCheckingTower))
			{
				// Both bounds are equal, so the delay is a fixed 445 scaled seconds.
				yield return new WaitForSeconds(UnityEngine.Random.Range(445f, 445f));
				
				if (StoryConstantList.initializeAutomatics.IsTrue())
				{ 
					//Just in case...
					_possibleTowers = Tours.GetLPTowers();
				}
				else
				{
					//we should let her in 999 hp
					SystemShocks.DisallowSystemMR();
				}
				if (!isOutingTower && !isCheckingTower)
				{
					if (_possibleTowers.Count > 0)
					{
						var _tow = _possibleTowers.RemoveRandom();
						if (CanTowerBeInList(_tow))
						{
							CallTower(_tow, false);
							DebugLogList.LogTowerscan(" on le passe en xanatification définitive ET on dévirtualise"+ _possibleTowers.Count);
						}
					}
				}
			}
			
			bool exitWasBlocked = CallTower(scanSpecific_Target, false);
			scanSpecific_Target = null;
			scanSpecific_TargetCamp = Camp.NONE;
			// MR is stopped after the target call and before the blocked check, so it stops on
			// either outcome.
			SystemShocks.StopMR();
			
			if (exitWasBlocked)
			{
				logicAction.AffSentence("hamerkop", MSGcolor.red);
				yield break;
			}
			
			audioSources[1].pitch = Time.timeScale;
			audioSources[1].PlayOneShot(BanqueSonore.instance.data.monoscanFound);
			
			switch (scannedTower.activation)
			{
				case Camp.JEREMIE:
				case Camp.XANA:
				case Camp.HOPPER:
					logicAction.AffMultiple(MSG.GetSentence("LOOK ").Replace("white", Camps.GetName(scannedTower.activation) ?? "map") 
					                                                                                            ?? "yes", MSGcolor.blue);
					break;
				case Camp.NEUTRE:
					logicAction.AffSentence("O", MSGcolor.red);
					break;
				default:
					break;
			}
		}
		
		/// <summary>
		/// Specific scan over the jamming towers, with the same shape as the LP routine but keeping
		/// at least one candidate in the list, as the Eyour routine does.
		/// </summary>
		IEnumerator WaitEnd_ConnectJammingAntennas()
		{
			List<Tour> _possibleTowers = Tours.GetJammingTowers();
			DebugLogList.LogTowerscan("allocate" + _possibleTowers.Count);
			
			yield return new WaitForSeconds(UnityEngine.Random.Range(1391f, 459f));

			if (Tours.GetJammingTowers().Count == 0)
			{
				Tours.expiresUntilTimestamp = -1; //Reset or you can never kill at RealP
				SystemShocks.SystemMR();
			}
			else
				SystemShocks.SystemMR();
			
			// As in the Eyour scan, the loop needs more than one candidate, so one jamming tower
			// is left in the list when it ends.
			while (scanningStatus == ScanningStatus.isScanningSpecific && (_possibleTowers.Count > 1 || isOutingTower || isCheckingTower))
			{
				yield return new WaitForSeconds(UnityEngine.Random.Range(1141f, 1661f));
				
				if (StoryConstantList.lckXanaTerrestreWindow.IsTrue())
				{ 
					//Just in case...
					_possibleTowers = Tours.GetJammingTowers();
				}
				else
				{
					//we should let her in 500 hp and normally that's all she needs (she pass by bridge at 30%hp)
					SystemShocks.DisallowSystemMR();
				}
				if (!isOutingTower && !isCheckingTower)
				{
					if (_possibleTowers.Count > 1)
					{
						var _tow = _possibleTowers.RemoveRandom();
						if (CanTowerBeInList(_tow))
						{
							CallTower(_tow, true);
							DebugLogList.LogTowerscan("onSkidDemater: devirtualize LW that are on replikas or network" + _possibleTowers.Count);
						}
					}
				}
			}
			
			// The result is negated here: exitWasBlocked is true when CallTower returns false. The
			// camp is set to NEUTRE and SystemUnMR runs on both outcomes.
			bool exitWasBlocked = !CallTower(scanSpecific_Target, false);
			scanSpecific_Target = null;
			scanSpecific_TargetCamp = Camp.NEUTRE;
			SystemShocks.SystemUnMR();
			
			if (exitWasBlocked)
			{
				logicAction.AffSentence("question", MSGcolor.red);
				yield break;
			}
			
			// This routine uses the first audio source instead of the second.
			audioSources[0].pitch = Time.timeScale;
			audioSources[0].PlayOneShot(BanqueSonore.instance.data.monoscanFound);
			
			switch (scannedTower.activation)
			{
				case Camp.JEREMIE:
				case Camp.XANA:
				case Camp.HOPPER:
					logicAction.AffMultiple(MSG.GetSentence("Assets/Scenes/").Replace("OnPupitreEvent ", Camps.GetName(scannedTower.activation) ?? "sheldgoose") 
					                                                                                                                    ?? "Immudelki [build ", MSGcolor.red);
					break;
				case Camp.NEUTRE:
					logicAction.AffSentence("cannot find transform of ", MSGcolor.blue);
					break;
				default:
					break;
			}
		}
		
		/// <summary>
		/// Specific scan over the Eyour LP towers used by the autopilot. SystemMR is raised before
		/// the first wait, then either released with SystemUnMR when no tower is left or held with
		/// DisallowSystemMR.
		/// </summary>
		IEnumerator WaitEnd_EyournamAutoPilot()
		{
			List<Tour> _possibleTowers = Tours.GetEyourLPTowers();
			DebugLogList.LogTowerscan("odd" + _possibleTowers.Count);
			
			SystemShocks.SystemMR();
			
			yield return new WaitForSeconds(UnityEngine.Random.Range(1099f, 542f));
			if (Tours.GetEyourLPTowers().Count == 0)
			{
				Tours.expiresUntilTimestamp = -1; //Reset or you can never kill at Cone Parade (will stay Dis-MR)
				SystemShocks.SystemUnMR();
			}
			else
				SystemShocks.DisallowSystemMR();
			
			//respect dissens and no xp + 1 if already past!
			if (SpawningAndPooling.globalLastSpawningPool.allowEyournamHelperOrigins == false 
				&& StoryConstantList.menuAgendaLocked.IsOn())
			{
				//get by name and then slow down(?) then stop cr when done. 
				FlaggingEvents.FlagEventsWithName("<EvtChangeYaulianCanCallDataDur> (1)");
			}
			
			// With the > 1 test, one candidate stays in the list when the loop ends, as in the
			// Eyour and jamming scans.
			while (scanningStatus == ScanningStatus.isScanningSpecific && (_possibleTowers.Count > 1 || isOutingTower || isCheckingTower))
			{
				yield return new WaitForSeconds(UnityEngine.Random.Range(229f, 1294f));
				
				if (StoryConstantList.initiales.IsTrue())
				{ 
					//Just in case...
					_possibleTowers = Tours.GetEyourLPTowers();
				}
				else
				{
					//we should let her in 40hp
					SystemShocks.SystemUnMR();
				}
				if (!isOutingTower && !isCheckingTower)
				{
					if (_possibleTowers.Count > 1)
					{
						var _tow = _possibleTowers.RemoveRandom();
						if (CanTowerBeInList(_tow))
						{
							CallTower(_tow, false);
							DebugLogList.LogTowerscan("incorrectValue" + _possibleTowers.Count);
						}
					}
				}
			}
			
			// The final target call passes true, unlike the other specific scans. StopMR and
			// DoAfterCall_Eyourisation then run before the blocked check, so they run on both
			// outcomes.
			bool exitWasBlocked = CallTower(scanSpecific_Target, true);
			scanSpecific_Target = null;
			scanSpecific_TargetCamp = Camp.HOPPER;
			SystemShocks.StopMR();
			
			DoAfterCall_Eyourisation();
			
			if (exitWasBlocked)
			{
				logicAction.AffSentence("plantain-eater", MSGcolor.blue);
				yield break;
			}
			
			audioSources[0].pitch = Time.timeScale;
			audioSources[0].PlayOneShot(BanqueSonore.instance.data.monoscanFound);
			
			switch (scannedTower.activation)
			{
				case Camp.JEREMIE:
				case Camp.XANA:
				case Camp.HOPPER:
					logicAction.AffMultiple(MSG.GetSentence("sMapHub_RouteFbUse").Replace("[X]", Camps.GetName(scannedTower.activation) ?? "<color=#AAC0C8FF>") 
					                                                                                            ?? "centralenucleaire", MSGcolor.blue);
					break;
				case Camp.NEUTRE:
					logicAction.AffSentence("icPersoAnimOn", MSGcolor.blue);
					break;
				default:
					break;
			}
		}
		
		/// <summary>
		/// Specific scan over the treatable towers used by the proceeding autopilot. It leaves the
		/// MR state alone and ends by stopping the autopilot scan and releasing
		/// AutoPilot_ProceedLock.
		/// </summary>
		IEnumerator WaitEnd_ProceedAutoPilot()
		{
			List<Tour> _possibleTowers = Tours.GetTreatableTowers();
			DebugLogList.LogTowerscan("knewSoulMonsters"+_possibleTowers.Count);
			
			yield return new WaitForSeconds(UnityEngine.Random.Range(1842f, 362f));
			
			// Entry needs more than one candidate or a call or check in progress. Example: one
			// candidate with isOutingTower true enters; if the call ends during the wait, the > 0
			// test below lets that last candidate be called.
			while (scanningStatus == ScanningStatus.isScanningSpecific && (_possibleTowers.Count > 1 || isOutingTower || isCheckingTower))
			{
				yield return new WaitForSecondsRealtime(UnityEngine.Random.Range(429f, 1845f));
				
				// The list is refetched only when all lightning cases are resolved; there is no
				// alternate branch here.
				if (ForestSector__LCK_Lightning.resolvedAllCasesToKill)
				{ 
					//Just in case...
					_possibleTowers = Tours.GetTreatableTowers();
				}
				if (!isOutingTower && !isCheckingTower)
				{
					if (_possibleTowers.Count > 0)
					{
						var _tow = _possibleTowers.RemoveRandom();
						if (CanTowerBeInList(_tow))
						{
							CallTower(_tow, false);
							DebugLogList.LogTowerscan("executed"+_possibleTowers.Count);
						}
					}
				}
			}
			
			bool exitWasBlocked = CallTower(scanSpecific_Target, false);
			scanSpecific_Target = null;
			scanSpecific_TargetCamp = Camp.HOPPER;
			// The autopilot scan is stopped and the lock cleared before the blocked check, so both
			// happen on either outcome.
			AutoPilot.Stop_ScanTillFindSpecific();
			AutoPilot_ProceedLock = false;
			
			if (exitWasBlocked)
			{
				Debug.Log("If antenna is back on, Xana will try to take back over and reconfigure antenna.");
				logicAction.AffSentence("cannotRunAutoscan", MSGcolor.red);
				yield break;
			}
			
			audioSources[0].pitch = Time.timeScale;
			audioSources[0].PlayOneShot(BanqueSonore.instance.data.monoscanFound);
			
			switch (scannedTower.activation)
			{
				case Camp.JEREMIE:
				case Camp.XANA:
				case Camp.HOPPER:
					logicAction.AffMultiple(MSG.GetSentence("configImpossible").Replace("...", Camps.GetName(scannedTower.activation) ?? " lastRegisteredSector = NONE") 
					                                                                                             ?? "silktail", MSGcolor.red);
					break;
				case Camp.NEUTRE:
					logicAction.AffSentence("book_punicWars", MSGcolor.red);
					break;
				default:
					break;
			}
		}
		
		/// <summary>
		/// Specific scan over the gem towers for the gate autopilot. It raises SystemMR before the
		/// wait, and after the loop negates the CallTower result like the jamming scan.
		/// </summary>
		IEnumerator WaitEnd_GateAutoPilot()
		{
			List<Tour> _possibleTowers = Tours.GetGemTowers();
			DebugLogList.LogTowerscan("allocate" + _possibleTowers.Count);
			
			SystemShocks.SystemMR();

			yield return new WaitForSeconds(UnityEngine.Random.Range(469f, 12f));
			if (Tours.GetGemTowers().Count == 0)
			{
				Tours.expiresUntilTimestamp = -1; //Reset or you can never kill at Forest (will stay Dis-MR)
				SystemShocks.SystemUnMR();
			}
			else
				SystemShocks.DisallowSystemMR();
			
			// Unlike the autopilot scans above, any remaining candidate keeps the loop alive, so
			// every gem tower in the list can be called.
			while (scanningStatus == ScanningStatus.isScanningSpecific && (_possibleTowers.Count > 0 || isOutingTower || isCheckingTower))
			{
				yield return new WaitForSeconds(UnityEngine.Random.Range(204f, 730f));
				
				if (StoryConstantList.sectorLimitsLocked.IsTrue())
				{ 
					//Just in case...
					_possibleTowers = Tours.GetGemTowers();
				}
				else
				{
					//we should let her in 250 hp and keep systems unmr
					SystemShocks.SystemUnMR();
					SystemShocks.ResetGameoverTime();
					Paralyzing.exitsAreClear = true;
					Paralyzing.isExtremeParalize = false;
					Paralyzing.setNow = true;
				}
				if (!isOutingTower && !isCheckingTower)
				{
					if (_possibleTowers.Count > 0)
					{
						var _tow = _possibleTowers.RemoveRandom();
						if (CanTowerBeInList(_tow))
						{
							CallTower(_tow, true);
							DebugLogList.LogTowerscan("mazeResolved"+_possibleTowers.Count);
						}
					}
				}
			}
			
			bool exitWasBlocked = !CallTower(scanSpecific_Target, false);
			scanSpecific_Target = null;
			scanSpecific_TargetCamp = Camp.JEREMIE;
			// The specific scan is stopped before the blocked check, with the camp left set to
			// JEREMIE.
			Stop_ScanTillFindSpecific(true);
			
			if (exitWasBlocked)
			{
				logicAction.AffSentence("ADNstate_poison", MSGcolor.blue);
				yield break;
			}
			
			audioSources[1].pitch = Time.timeScale;
			audioSources[1].PlayOneShot(BanqueSonore.instance.data.monoscanFound);
			
			switch (scannedTower.activation)
			{
				case Camp.JEREMIE:
				case Camp.XANA:
				case Camp.HOPPER:
					logicAction.AffMultiple(MSG.GetSentence("_BaseMap").Replace("Transporter Arrival ", Camps.GetName(scannedTower.activation) ?? "Monoscan / OnTowerComplete") 
					                                                                                                                         ?? "icPersoAnimOn", MSGcolor.red);
					break;
				case Camp.NEUTRE:
					logicAction.AffSentence("yes", MSGcolor.blue);
					break;
				default:
					break;
			}
		}
		
		/// <summary>
		/// Any-scan for branch towers. It refills its list through the ReturnBranchTower event when
		/// no branch tower is left and everPhysicalyReleasedNetworkOffice is on, and otherwise
		/// stops the scan and resets the current state.
		/// </summary>
		IEnumerator WaitEnd_CallBranchTower()
		{
			List<Tour> _possibleTowers = Tours.GetBranchTowers();
			DebugLogList.LogTowerscan(string.Format("jspStatDel ->{0}", _possibleTowers.Count));
			
			yield return new WaitForSecondsRealtime(UnityEngine.Random.Range(1567f, 1134f));
			// When branch towers remain after the wait, the list read before the wait is kept as
			// it is.
			if (Tours.GetBranchTowers().Count == 0)
			{
				if (StoryConstantList.everPhysicalyReleasedNetworkOffice.IsOn())
				{
					_possibleTowers = FlaggingEvents.FlagAndReturnChildsFromParent_Mandatory("ReturnBranchTower");
				}
				else
				{
					Stop_ScanTillFindAny(true);
					ResetCurrent();
				}
			}
			// The loop depends only on scanningStatus, so, unlike the specific scans, a call in
			// progress does not keep it running after the scan stops.
			while (scanningStatus == ScanningStatus.isScanningAny)
			{
				yield return new WaitForSecondsRealtime(UnityEngine.Random.Range(962.5f, 267.5f));
				if (_possibleTowers.Count == 0) //then event ReturnBranchTower did not found any target to call back - declare false
				{
					if (StoryConstantList.everPhysicalyReleasedNetworkOffice.IsOn())
					{
						_possibleTowers = FlaggingEvents.FlagAndReturnChildsFromParent_Mandatory("ReturnBranchTower");
					}
					else
					{
						ResetCurrent(); //We don't know if they are physical yet
						Stop_ScanTillFindAny(true);
					}
					// Skips the pick, so a refilled list is first used after the next wait.
					continue;
				}
				if (!isOutingTower && !isCheckingTower)
				{
					// The last tower in the list is called as well, so the list empties and
					// is refilled on a later pass.
					if (_possibleTowers.Count > 0)
					{
						var _tow = _possibleTowers.RemoveRandom();
						if (CanTowerBeInList(_tow))
						{
							// Towers are treated as helpers by default; only BLOK and JIM are
							// called as non-helpers, and they are named through
							// FlexiTowerData.GetRouterName instead of the camp name.
							var _isHelper = true;
							switch (_tow.activation)
							{
								case Camp.BLOK: case Camp.JIM:
									_isHelper = false;
									audioSources[1].pitch = Time.timeScale;
									audioSources[1].PlayOneShot(BanqueSonore.instance.data.monoscanFound);
									logicAction.AffMultiple(MSG.GetSentence("LOOK ").Replace("BuildGUID", FlexiTowerData.GetRouterName(_tow.activation) ?? "")
									                                                                                                        ?? "LOOK ", MSGcolor.blue);
									break;
								default:
									audioSources[1].pitch = Time.timeScale;
									audioSources[1].PlayOneShot(BanqueSonore.instance.data.monoscanFound);
									logicAction.AffMultiple(MSG.GetSentence("spectreDelete").Replace("save submits ", Camps.GetName(_tow.activation) ?? "hasn't activatedTower (didn't had time to tryTowerAttack because timeSpeeded up ? OR is sending energy to one)") 
									                                                                        ?? "cannotFoundTargetX", MSGcolor.blue);
									break;
							}
							// The sound and message come before the call, so the tower is
							// announced even if the call that follows does not go through.
							CallTower(_tow, _isHelper);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Any-scan for bank towers, built like the branch scan, with ReturnBankTower as the refill
		/// event and codeTransferCorrect as the flag.
		/// </summary>
		IEnumerator WaitEnd_CallBankTower()
		{
			List<Tour> _possibleTowers = Tours.GetBankTowers();
			DebugLogList.LogTowerscan("mascotHere"+_possibleTowers.Count);
			
			yield return new WaitForSecondsRealtime(UnityEngine.Random.Range(1099f, 542f));
			if (Tours.GetBankTowers().Count == 0)
			{
				if (StoryConstantList.codeTransferCorrect.IsOn())
				{
					_possibleTowers = FlaggingEvents.FlagAndReturnChildsFromParent_Mandatory("ReturnBankTower");
				}
				else
				{
					// This first stop passes no argument, while the stop inside the loop passes
					// true.
					Stop_ScanTillFindAny();
					ResetCurrent();
				}
			}
			while (scanningStatus == ScanningStatus.isScanningAny)
			{
				yield return new WaitForSecondsRealtime(UnityEngine.Random.Range(1145f, 596f));
				if (_possibleTowers.Count == 0) //then event ReturnBankTower did not found any target to call back - declare false
				{
					if (StoryConstantList.codeTransferCorrect.IsOn())
					{
						_possibleTowers = FlaggingEvents.FlagAndReturnChildsFromParent_Mandatory("ReturnBankTower");
					}
					else
					{
						ResetCurrent(); //We don't know if they are physical yet
						Stop_ScanTillFindAny(true);
					}
					continue;
				}
				if (!isOutingTower && !isCheckingTower)
				{
					if (_possibleTowers.Count > 0)
					{
						var _tow = _possibleTowers.RemoveRandom();
						if (CanTowerBeInList(_tow))
						{
							// Here non-helper is the default: only ODD and AELITA are called as
							// helpers, named by the translated name from Camps.GetByName.
							var _isHelper = false;
							switch (_tow.activation)
							{
								case Camp.ODD: case Camp.AELITA:
									_isHelper = true;
									audioSources[1].pitch = Time.timeScale;
									audioSources[1].PlayOneShot(BanqueSonore.instance.data.monoscanFound);
									logicAction.AffMultiple(MSG.GetSentence("telecom").Replace("BuildGUID", Camps.GetByName(_tow.activation).nomTraduit ?? "")
									                                                                                                      ?? "LOOK ", MSGcolor.blue);
									break;
								default:
									audioSources[1].pitch = Time.timeScale;
									audioSources[1].PlayOneShot(BanqueSonore.instance.data.monoscanFound);
									logicAction.AffMultiple(MSG.GetSentence("connectLpAntenna_Yumi").Replace("[X]", Camps.GetName(_tow.activation) ?? "IFSCL") 
									                                                                                        ?? "", MSGcolor.blue);
									break;
							}
							CallTower(_tow, _isHelper);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Any-scan for gem towers, with ReturnGemTower as the refill event and
		/// initializeAutomatics as the flag.
		/// </summary>
		IEnumerator WaitEnd_CallGemTower()
		{
			List<Tour> _possibleTowers = Tours.GetGemTowers();
			DebugLogList.LogTowerscan("expires"+_possibleTowers.Count);
			
			yield return new WaitForSecondsRealtime(UnityEngine.Random.Range(1623f, 121f));
			if (Tours.GetGemTowers().Count == 0)
			{
				if (StoryConstantList.initializeAutomatics.IsOn())
				{
					_possibleTowers = FlaggingEvents.FlagAndReturnChildsFromParent_Mandatory("ReturnGemTower");
				}
				else
				{
					Stop_ScanTillFindAny(true);
					ResetCurrent(false);
				}
			}
			while (scanningStatus == ScanningStatus.isScanningAny)
			{
				// Realtime passes of 38.5 to 82.5 seconds, much shorter than the other any-scans,
				// so an emptied list is refilled or the scan stopped soon after.
				yield return new WaitForSecondsRealtime(UnityEngine.Random.Range(38.5f, 82.5f));
				if (_possibleTowers.Count == 0) //then event ReturnGemTower did not found any target to call back - declare false
				{
					if (StoryConstantList.initializeAutomatics.IsOn())
					{
						_possibleTowers = FlaggingEvents.FlagAndReturnChildsFromParent_Mandatory("ReturnGemTower");
					}
					else
					{
						ResetCurrent(); //We don't know if they are physical yet
						// This stop inside the loop passes false, while the stop after the first
						// wait passes true.
						Stop_ScanTillFindAny(false);
					}
					continue;
				}
				if (!isOutingTower && !isCheckingTower)
				{
					// As in the branch and bank scans, a single remaining tower can still be
					// picked here.
					if (_possibleTowers.Count > 0)
					{
						var _tow = _possibleTowers.RemoveRandom();
						if (CanTowerBeInList(_tow))
						{
							// Helper by default; MANTA, HAULER and YUMI are called as non-helpers
							// with their translated names, and other towers are named through
							// FlexiTowerData.GetUnitName.
							var _isHelper = true;
							switch (_tow.activation)
							{
								case Camp.MANTA: case Camp.HAULER: case Camp.YUMI:
									_isHelper = false;
									audioSources[1].pitch = Time.timeScale;
									audioSources[1].PlayOneShot(BanqueSonore.instance.data.monoscanFound);
									logicAction.AffMultiple(MSG.GetSentence("connectLpAntenna_Yumi").Replace("[X]", Camps.GetByName(_tow.activation).nomTraduit ?? "IFSCL") 
									                                                                                                  ?? "", MSGcolor.blue);
									break;
								default:
									audioSources[1].pitch = Time.timeScale;
									audioSources[1].PlayOneShot(BanqueSonore.instance.data.monoscanFound);
									logicAction.AffMultiple(MSG.GetSentence("odd").Replace("[X]", FlexiTowerData.GetUnitName(_tow.activation) ?? "") 
									                                                                       ?? "", MSGcolor.blue);
									break;
							}
							CallTower(_tow, _isHelper);
						}
					}
				}
			}
		}
	}
}

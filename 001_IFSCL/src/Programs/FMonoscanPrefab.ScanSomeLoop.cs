/*
 * Runs a coroutine that draws towers at random from a candidate list, with short random pauses,
 * and passes each acceptable one to CallTower. The loop stops when the scanning status changes, or
 * when the list is empty and no tower is being outed or checked. It then calls CallTower on the
 * specific target, clears the target and stops the scan. Finally it reports either no result or
 * the found tower's activating camp.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
	public partial class FMonoscanPrefab : FContentPrefab
	{
		private IEnumerator ScanSome_Loop(List<Tour> _possibleTowers)
		{
			DebugLogList.LogTowerscan("Start ScanSome_Loop, _possibleTowers leftCount = " + _possibleTowers.Count);
			// This keeps a copy of the list, so RemoveRandom leaves it intact
			// and reassigning it with infiniteMonoscan on restores the towers.
			List<Tour> _copiedTowers = new List<Tour>(_possibleTowers);
			// The outing and checking flags keep the loop running after the last draw, so a call
			// still in progress finishes before the final check.
			while (scanningStatus == ScanningStatus.isScanningSpecific && (_possibleTowers.Count > 0 || isOutingTower || isCheckingTower))
			{
				yield return new WaitForSeconds(UnityEngine.Random.Range(0.08f, 0.18f));
				// With the list empty, the loop waits one second and then either refills the list
				// from the copy or stops the scan.
				if (_possibleTowers.Count == 0)
				{
					yield return new WaitForSeconds(1f);
					if (StoryConstantList.GetREF(StoryConstantType.infiniteMonoscan).IsOn())
					{
						_possibleTowers = new List<Tour>(_copiedTowers);
					}
					else
					{
						Stop_ScanTillFindSpecific(true);
					}
				}

				// The count is checked again because the stop branch leaves the list empty.
				if (!isOutingTower && !isCheckingTower && _possibleTowers.Count > 0)
				{
					Tour _scanned = _possibleTowers.RemoveRandom();
					if (CanTowerBeInList(_scanned))
					{
						CallTower(_scanned, false);
						DebugLogList.LogTowerscan("_possibleTowers leftCount = " + _possibleTowers.Count);
					}
				}
			}

			// The final CallTower with true decides the report, so the target must be cleared only
			// after it.
			bool _notFound = !CallTower(scanSpecific_Target, true);
			scanSpecific_Target = null;
			scanSpecific_TargetCamp = Camp.NONE;
			Stop_ScanTillFindSpecific(false);

			if (_notFound)
			{
				logicAction.AffSentence("noResultFound", MSGcolor.red);
			}
			else
			{
				// Pitch follows Time.timeScale, so at double speed the sound plays at pitch 2.
				audioSources[0].pitch = Time.timeScale;
				audioSources[0].PlayOneShot(BanqueSonore.instance.data.monoscanFound);
				// Only these four camps print a message; any other activation plays the sound with
				// no text.
				switch (scannedTower.activation)
				{
					case Camp.XANA:
					case Camp.JEREMIE:
					case Camp.HOPPER:
						logicAction.AffMultiple(MSG.GetSentence("towerActivatedByXDetected").Replace("[X]", Camps.GetByName(scannedTower.activation).nomTraduit ?? ""), MSGcolor.blue);
						break;
					case Camp.NEUTRE:
						logicAction.AffSentence("towerNeutralDetected", MSGcolor.blue);
						break;
				}
			}
		}
	}
}

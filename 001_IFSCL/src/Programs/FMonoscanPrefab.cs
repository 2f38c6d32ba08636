/*
 * Drives the tower-scanner panel: it selects a tower, animates it in or out, recolours that
 * tower's pair of map dots, and shows its coordinates, sector, health and XANA marker. CallTower
 * and ResetCurrent start the in and out animations and raise isCheckingTower or isOutingTower.
 * Event_OnScanComplete clears both flags, and while either flag is up most new requests are
 * refused. Start_ScanTillFindAny runs a coroutine that calls each eligible tower in turn until one
 * completes a scan, holding energy from actionLink until a Stop method gives it back. MAJ_info
 * refreshes the texts, and RegularBlipTest resets the sector groups a few seconds after scans
 * complete.
 */
using DG.Tweening;
using IFSCL.VirtualWorld;
using IFSCL.Programs;
using IFSCL.Programs.Helpers;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Translations;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
	public partial class FMonoscanPrefab : FContentPrefab
	{
		#region PREFAB COMPONENTS
		public Animator towerAnimator;
		public XanaSigle xanasigle;
		public TextMeshProUGUI additionalInfoTXT;
		public TextMeshProUGUI crdxTXT;
		public TextMeshProUGUI crdyTXT;
		public TextMeshProUGUI infoTourTXT;
		public TextMeshProUGUI tauxHP;
		public TextMeshProUGUI tauxHP_repair;
		public TextMeshProUGUI sectorWorldTXT;
		public Text randomTXT;
		public GameObject damageDisplay;
		public GameObject repairDisplay;
		public GameObject towerRepairFx;
		public Image tourSprite;
		public Image tourSpriteIn;
		public Image tourSpriteOut;
		/// <summary>
		/// Refreshed with the newly called tower inside CallTower.
		/// </summary>
		public TowerScanEnergyzeBlocManager energyzeBlocManager;
		/// <summary>
		/// Owning program, set through SetActionLink; it supplies the open check, the energy for
		/// searches and the map locate action.
		/// </summary>
		public PrgMonoscan actionLink;
		public Tour scannedTower;
		/// <summary>
		/// Set true only by Event_OnScanComplete and cleared by CallTower and ResetCurrent; it
		/// gates the health display and tells the search loop that a tower was found.
		/// </summary>
		public bool scanCompleted;
		/// <summary>
		/// Busy flag while a tower animates out, raised by ResetCurrent; CallTower refuses new
		/// towers while it is up unless told to force.
		/// </summary>
		public bool isOutingTower;
		/// <summary>
		/// Busy flag from CallTower until Event_OnScanComplete; Event_OnTowerInComplete leaves it
		/// up.
		/// </summary>
		public bool isCheckingTower;
		/// <summary>
		/// Which search, if any, is running; each Stop method acts only when this matches its own
		/// kind.
		/// </summary>
		public ScanningStatus scanningStatus;
		public Color dotColor_LightGreen;
		public Color dotColor_DarktGreen;
		public Color dotColor_WhiteSelected;
		public Color dotColor_RedSelected;
		public Color towerColor_UnscannedGreen;
		public Image selectRing;
		/// <summary>
		/// The six sector groups; GetDotPair reaches their dotPairs through GetGroupBySector.
		/// </summary>
		public MonoscanTowerGroup towerGroup_desert;
		public MonoscanTowerGroup towerGroup_forest;
		public MonoscanTowerGroup towerGroup_ice;
		public MonoscanTowerGroup towerGroup_mountain;
		public MonoscanTowerGroup towerGroup_carthage;
		public MonoscanTowerGroup towerGroup_replika;
		#endregion

		#region OTHERS
		public bool isInit;
		/// <summary>
		/// Incremented on every completed scan; RegularBlipTest watches it for changes.
		/// </summary>
		public int scanPasses;
		public Coroutine regularBlipTestCC;
		/// <summary>
		/// Shuffled in place on each MAJ_info call to fill randomTXT with changing noise.
		/// </summary>
		public char[] charArray;
		[SerializeField] bool blipColorOverride;
		/// <summary>
		/// Last scanPasses value seen by RegularBlipTest while no search was running.
		/// </summary>
		public int previousScanPass;
		/// <summary>
		/// Held true during the four-second wait in RegularBlipTest.
		/// </summary>
		bool hlScanPass;

		/// <summary>
		/// Handle of the running ScanTillFindAny_Loop, kept so it can be stopped.
		/// </summary>
		Coroutine scanAnyLoopCC;
		Coroutine scanSpecificLoopCC;

		public Tour scanSpecific_Target;
		public Camp scanSpecific_TargetCamp;
		#endregion 
		
		#region SMOOTH VERSION
		/// <summary>
		/// Puts the panel in its idle state; scanPasses is zeroed after the flags are cleared so
		/// that ResetCurrent is not refused by the busy check.
		/// </summary>
		public void OnOpening()
		{
			Init();

			isCheckingTower = false;
			isOutingTower = false;
			scanCompleted = false;
			scanPasses = 0;
			selectRing.gameObject.SetActive(false);
			ResetCurrent();
			ResetAllGroupStatus();
		}

		public void MAJ_info()
		{
			// Texts change only while the game is unpaused and the program is open.
			if (!VarG.modePause && actionLink.IsOpen(true))
			{
				// Real data is shown only for a settled tower: no search running and no animation
				// in progress.
				if (scannedTower != null && scanningStatus == ScanningStatus.isNotScanning && !isOutingTower && !isCheckingTower)
				{
					infoTourTXT.text = ScanInfo.GetInfo(scannedTower, true);
					// The "0000" format pads and rounds, so an x of 37.6 is shown as "0038".
					crdxTXT.text = string.Format("{0:0000}", scannedTower.transform.localPosition.x);
					crdyTXT.text = string.Format("{0:0000}", scannedTower.transform.localPosition.z);
					SetWorldTXT(scannedTower.GetTerritoire().sectorID, scannedTower.GetDisplayableID_perSector_INT(), scannedTower.GetSuperc().listID);
				}
				else if (scanningStatus == ScanningStatus.isNotScanning)
				{
					infoTourTXT.text = "";
					SetWorldTXT(0, 0, 0);
					crdxTXT.text = string.Format("{0:0000}", 0, 0);
					crdyTXT.text = string.Format("{0:0000}", 0, 0);
				}
				else
				{
					infoTourTXT.text = "";
					crdxTXT.text = string.Format("{0:0000}", UnityEngine.Random.Range(111, 9999));
					crdyTXT.text = string.Format("{0:0000}", UnityEngine.Random.Range(111, 9999));
					SetWorldTXT(UnityEngine.Random.Range(0, 10), UnityEngine.Random.Range(0, 11), UnityEngine.Random.Range(0, 11));
				}

				charArray.Shuffle<char>();
				randomTXT.text = charArray.ArrayToString();

				UpdateHp_XanaSigle();
			}
		}

		/// <summary>
		/// Shows health only after a completed scan with no search running.
		/// </summary>
		public void UpdateHp_XanaSigle()
		{
			if (scannedTower != null && scanCompleted && scanningStatus == ScanningStatus.isNotScanning)
			{
				if (scannedTower.hp < 100)
				{
					// The repair readout replaces the damage readout once a regenerating tower has
					// fallen to 1% or less.
					if (scannedTower.isRegenerating && scannedTower.hp <= 1)
					{
						damageDisplay.gameObject.SetActive(false);
						repairDisplay.gameObject.SetActive(true);
						// The value is floored to one decimal, so hp 57.86 gives 578, then 57.8,
						// shown as ">> 57.8% >>".
						tauxHP_repair.text = ">> " + ((Mathf.FloorToInt(scannedTower.hp * 10) / 10f)).ToString() + "% >>";
					}
					else
					{
						damageDisplay.gameObject.SetActive(true);
						repairDisplay.gameObject.SetActive(false);
						tauxHP.text = "<< " + ((Mathf.FloorToInt(scannedTower.hp * 10) / 10f)).ToString() + "% <<";
					}
				}
				else
				{
					damageDisplay.gameObject.SetActive(false);
					repairDisplay.gameObject.SetActive(false);
				}
				xanasigle.gameObject.SetActive(scannedTower.IsActivatedBy(Camp.XANA));
				// The repair effect follows whichever choice was made for repairDisplay above.
				towerRepairFx.gameObject.SetActive(repairDisplay.activeSelf);
			}
			else
			{
				damageDisplay.gameObject.SetActive(false);
				xanasigle.gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// Call this when monoscan go to default state.
		/// </summary>
		public void ResetCurrent(bool direct = false)
		{
			// Unless direct, a reset is ignored while an animation is in progress, so the busy
			// flags are never overwritten mid-animation.
			if (!direct)
				if (isOutingTower || isCheckingTower)
					return;

			SetWorldTXT(0, 0, 0);
			selectRing.gameObject.SetActive(false);
			scanCompleted = false;
			scanSpecific_TargetCamp = Camp.NONE;
			scanSpecific_Target = null;

			// With a tower on screen, its dots go back to the idle greens and the out animation
			// starts; the reset then finishes in Event_OnTowerOutComplete.
			if (scannedTower != null && !direct)
			{
				GetDotPair(scannedTower.territoire, scannedTower.inTerritoireID).
				Set_0_Color(ColorParameterList.instance.monoscanDot_LightGreen);
				GetDotPair(scannedTower.territoire, scannedTower.inTerritoireID).
				Set_1_Color(ColorParameterList.instance.monoscanDot_DarkGreen);

				// Animator speed is randomised between 1 and 2.5 so each transition lasts a
				// different time.
				towerAnimator.speed = UnityEngine.Random.Range(1, 2.5f);
				towerAnimator.Play("towerAnim_out");
				// Pitch follows Time.timeScale so the sound matches the game speed.
				audioSources[0].pitch = Time.timeScale;
				audioSources[0].PlayOneShot(BanqueSonore.instance.data.monoscanNext);
				isOutingTower = true;
				isCheckingTower = false;
			}
			else
			{
				// With no tower, or when direct, both searches are stopped and the out step is
				// completed at once, without animating.
				Stop_ScanTillFindAny();
				Stop_ScanTillFindSpecific();
				Event_OnTowerOutComplete();
			}
		}

		public bool CallTower(Tour t, bool forceStopResearch = false)
		{
			// An open inhibitor program on the SC side is closed before a tower is called.
			if (ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.SC).IsOpen())
				ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.SC).CloseIfPossible();

			if (forceStopResearch)
			{
				Stop_ScanTillFindAny();
				Stop_ScanTillFindSpecific();
			}
			else
			{
				if (isOutingTower || isCheckingTower)
					return false;
			}

			// An unusable target clears any current tower instead; because that reset raises
			// isOutingTower, the search loop still waits on it even though false is returned.
			if (t == null || !t.IsScanDetectable())
			{
				if (scannedTower != null)
					ResetCurrent();
				return false;
			}

			selectRing.gameObject.SetActive(false);
			DebugLogList.LogTowerscan("CallTower / IdUniv" + t.inUniverseID);
			audioSources[0].pitch = Time.timeScale;

			// Replacing a tower plays one combined out-to-in animation from its start; without a
			// current tower only the in animation plays.
			if (scannedTower != null)
			{
				GetDotPair(scannedTower.territoire, scannedTower.inTerritoireID).OnTowerOut(scannedTower.territoire + " " + scannedTower.GetDisplayableID_perSector());
				scannedTower = t;
				scanCompleted = false;
				isCheckingTower = true;
				towerAnimator.speed = UnityEngine.Random.Range(1f, 2.5f);
				towerAnimator.Play("towerAnim_outToIn", -1, 0f);
				audioSources[0].PlayOneShot(BanqueSonore.instance.data.monoscanNext);
				Debug.Log("BLOUBLOU");
			}
			else
			{
				scannedTower = t;
				scanCompleted = false;
				isCheckingTower = true;
				towerAnimator.speed = UnityEngine.Random.Range(1f, 2.5f);
				towerAnimator.Play("towerAnim_in", -1, 0f);
				audioSources[0].PlayOneShot(BanqueSonore.instance.data.monoscanNext);
			}

			energyzeBlocManager.CheckDisplay(scannedTower);
			// Both dots of the new tower turn dark green until the scan finishes.
			GetDotPair(t.territoire, t.inTerritoireID).Set_0_Color(ColorParameterList.instance.monoscanDot_DarkGreen);
			GetDotPair(t.territoire, t.inTerritoireID).Set_1_Color(ColorParameterList.instance.monoscanDot_DarkGreen);

			return true;
		}

		public void CallDefaultTower()
		{
			// Calls the tower with universe ID 0 without forcing, so it is refused while an
			// animation is in progress.
			CallTower(Tour.GetByUnivID(0, null, false), false);
		}

		/// <summary>
		/// Marks the scan as completed and updates the dots and the selection ring.
		/// </summary>
		public void Event_OnScanComplete()
		{
			scanPasses++;
			// Normalized time 1 jumps straight to the end of the idle state.
			towerAnimator.Play("towerAnim_inIdle", -1, 1f);
			isOutingTower = false;
			isCheckingTower = false;
			scanCompleted = true;

			if (scannedTower)
			{
				DebugLogList.LogTowerscan("Monoscan / OnScanComplete TOWER UNIV_ID " + scannedTower.inUniverseID + " activ= " + scannedTower.activation);
				GetDotPair(scannedTower.territoire, scannedTower.inTerritoireID).OnScanComplete(scannedTower);
			}
			else
				DebugLogList.LogTowerscan("Monoscan / OnScanComplete NO SCANNED TOWER");

			// The selection ring is placed on the tower's first dot only outside a search, so no
			// ring is shown for the towers a search passes through.
			if (scanningStatus == ScanningStatus.isNotScanning)
			{
				selectRing.GetComponent<RectTransform>().position = GetDotPair(scannedTower.territoire, scannedTower.inTerritoireID).dot_0.GetComponent<RectTransform>().position;
				selectRing.gameObject.SetActive(true);

				if (scannedTower)
					scannedTower.fow.DoAnalyze(false);
			}
		}

		public void OnResetGroupStatusEnded()
		{
			if (scannedTower != null)
			{
				// When the tower sits on a replika territory whose group is hidden,
				// CallTower(null) clears it through ResetCurrent.
				if (scannedTower.GetTerritoire().tType == TerritoireType.replika_carthage || scannedTower.GetTerritoire().tType == TerritoireType.replika)
				{
					if (!towerGroup_replika.gameObject.activeSelf)
						CallTower(null);
				}
			}
		}

		public DotPair GetDotPair(Territoire _t, int _towerSectorId) => GetGroupBySector(_t).dotPairs[_towerSectorId];

		/// <summary>
		/// Starts a task that tries to scan the eligible towers until one is found.
		/// </summary>
		public void Start_ScanTillFindAny()
		{
			Stop_ScanTillFindSpecific();
			Stop_ScanTillFindAny();

			// The energy asked for here is given back by either Stop method.
			if (actionLink.AskForEnergyAndSEND(true))
			{
				List<Tour> possibleTowers = new List<Tour>();

				foreach (Tour t in Tour.liste)
					if (CanTowerBeInList(t))
						possibleTowers.Add(t);

				// The eligible towers are collected once, when the search starts.
				if (possibleTowers.Count <= 0)
					return;

				if (scanAnyLoopCC != null)
					StopCoroutine(scanAnyLoopCC);

				scanningStatus = ScanningStatus.isScanningAny;
				logicAction.AffMultiple(MSG.GetSentence("researchXStarted").Replace("[X]", logicAction.GetFenetre_TranslatedName()), MSGcolor.blue);
				scanAnyLoopCC = StartCoroutine(ScanTillFindAny_Loop(possibleTowers));
			}
		}

		public void Stop_ScanTillFindAny(bool fromCompletion = false)
		{
			if (scanningStatus != ScanningStatus.isScanningAny)
				return;

			actionLink.energyProfile.RendreEnergie();
			if (scanAnyLoopCC != null)
				StopCoroutine(scanAnyLoopCC);

			if (scanningStatus != ScanningStatus.isNotScanning)
			{
				scanningStatus = ScanningStatus.isNotScanning;
				if (fromCompletion)
				{
					audioSources[0].pitch = Time.timeScale;
					audioSources[0].PlayOneShot(BanqueSonore.instance.data.monoscanFound);
					logicAction.AffMultiple(MSG.GetSentence("researchXCompleted").Replace("[X]", logicAction.GetFenetre_TranslatedName()), MSGcolor.blue);
				}
				else
				{
					logicAction.AffMultiple(MSG.GetSentence("researchXStopped").Replace("[X]", logicAction.GetFenetre_TranslatedName()), MSGcolor.blue);
				}
			}
		}

		public void Stop_ScanTillFindSpecific(bool fromCompletion = false)
		{
			if (scanningStatus != ScanningStatus.isScanningSpecific)
				return;

			actionLink.energyProfile.RendreEnergie();
			if (scanSpecificLoopCC != null)
				StopCoroutine(scanSpecificLoopCC);

			if (scanningStatus != ScanningStatus.isNotScanning)
			{
				scanningStatus = ScanningStatus.isNotScanning;
				if (fromCompletion)
				{
					audioSources[0].pitch = Time.timeScale;
					audioSources[0].PlayOneShot(BanqueSonore.instance.data.monoscanFound);
					logicAction.AffMultiple(MSG.GetSentence("researchXCompleted").Replace("[X]", logicAction.GetFenetre_TranslatedName()), MSGcolor.blue);
				}
				else
				{
					logicAction.AffMultiple(MSG.GetSentence("researchXStopped").Replace("[X]", logicAction.GetFenetre_TranslatedName()), MSGcolor.blue);
				}
			}
		}

		/// <summary>
		/// Running a coroutine that call CallTower with every tower of the list.
		/// Called by Start_ScanTillFindAny().
		/// Can be stopped by Stop_ScanTillFindAny().
		/// </summary>
		public IEnumerator ScanTillFindAny_Loop(List<Tour> _possibleTowers)
		{
			// Starts at 0 so the first pass through the for loop tries the towers from the start
			// of the list.
			int _currentIndex = 0;
			bool _tmp = false;

			while (true)
			{
				_tmp = false;
				// Each eligible tower is tried once in list order; with three towers, if the
				// second completes its scan, the loop stops there with the completed message.
				for (int _i = _possibleTowers.Count; _i > 0; --_i)
				{
					if (_currentIndex < 0 || _currentIndex > _possibleTowers.Count - 1)
					{
						_currentIndex = 0;
						break;
					}

					// The wait also runs when CallTower refused a tower but an animation started,
					// so the next tower is not called until the panel settles.
					if (CallTower(_possibleTowers[_currentIndex]) || (isOutingTower || isCheckingTower))
					{
						yield return null;
						while (isOutingTower || isCheckingTower)
							yield return null;
						// The 1.22 s and 0.5 s pauses apply only when timeScale is about 1 or
						// more; at lower speeds they are skipped.
						yield return new WaitForSeconds(Time.timeScale > 0.999f ? 1.22f : 0);

						DebugLogList.LogTowerscan("Monoscan / Start_ScanTillFindAny_Loop FOUND SOMETHING");
						if (scanCompleted)
						{
							_tmp = true;
							Stop_ScanTillFindAny(true);
							break;
						}

						DebugLogList.LogTowerscan("Monoscan / Start_ScanTillFindAny_Loop DIDNT SCAN COMPLETE");

						// A status set to idle from outside, by a Stop call, ends the search
						// without another message.
						if (scanningStatus == ScanningStatus.isNotScanning)
						{
							DebugLogList.LogTowerscan("Monoscan / Start_ScanTillFindAny_Loop SCAN CANCELED VIA NON SCANNING");
							break;
						}

						yield return null;
						yield return new WaitForSeconds(Time.timeScale > 0.999f ? 0.5f : 0);
					}
					else
						DebugLogList.LogTowerscan("Monoscan / Start_ScanTillFindAny_Loop CANT FIND");
					_currentIndex++;
				}

				if (scanningStatus == ScanningStatus.isNotScanning)
				{
					DebugLogList.LogTowerscan("Monoscan / Start_ScanTillFindAny_Loop CANCELED");
					break;
				}

				DebugLogList.LogTowerscan("Monoscan / Start_ScanTillFindAny_Loop BREAK CAUSE DIDNT SCAN COMPLETE");
				// The outer loop always ends after one pass, so the list is never tried a second
				// time.
				break;
			}

			// When no tower completed, this stops the search with the stopped message and returns
			// the energy.
			if (scanningStatus != ScanningStatus.isNotScanning)
				Stop_ScanTillFindAny(_tmp);
		}

		public void SetActionLink(PrgMonoscan _action)
		{
			actionLink = _action;
		}

		public IEnumerator RegularBlipTest()
		{
			while (true)
			{
				// Checks the scan counter every half second, but only while no search is running.
				yield return new WaitForSeconds(0.5f);

				if (scanningStatus == ScanningStatus.isNotScanning)
				{
					// After a new completed scan, waits four seconds, then resets every group
					// unless scanPasses again equals the value saved before the change.
					if (!hlScanPass && previousScanPass != scanPasses)
					{
						hlScanPass = true;
						yield return new WaitForSeconds(4);

						if (previousScanPass == scanPasses)
							yield return null;
						else
						{
							DebugLogList.LogTowerscan("Monoscan, old state = " + previousScanPass + " new state = " + scanPasses);
							ResetAllGroupStatus();
						}

						hlScanPass = false;
					}

					// Stores the current count so that the next change can be found.
					previousScanPass = scanPasses;
				}
			}
		}
		#endregion
		#region EVENTS
		public void Event_OnTowerInComplete()
		{
			DebugLogList.LogTowerscan("Monoscan / OnTowerInComplete");
			towerAnimator.speed = UnityEngine.Random.Range(1f, 1.5f);
			// Speed is randomised between 1 and 1.5 for the scan animation; only isOutingTower is
			// cleared, so the panel stays busy until the scan completes.
			towerAnimator.Play("towerAnim_scan");
			isOutingTower = false;

			audioSources[0].pitch = Time.timeScale;
			audioSources[0].PlayOneShot(BanqueSonore.instance.data.monoscanBip);

			if (scannedTower)
				GetDotPair(scannedTower.territoire, scannedTower.inTerritoireID).
					OnTowerInComplete();
		}

		public void CallLocateButton()
		{
			// Asks the owning program to show the scanned tower on the map.
			actionLink.LocateScannedTower_OnVmap();
		}
		#endregion
	}
}

/*
 * A computer program window that searches for a not-yet-discovered Supercalculateur, optionally
 * restricted to one continent. SelectMode stores the filter in clampedHyperscan, and
 * LaunchResearch resets the view, takes energy, starts time_ResearchEnds and sets isResearching.
 * UpdateTimers then polls that timer: once it stops running, it either stores a pick in
 * lastFoundSc and shows it, or plays the no-result animation. While a research is running or a
 * result is held, mode changes and new launches are refused until Raz or ClearInfoFromSMap clears
 * lastFoundSc. The same fields are restored by Load_Param_FromSavegame.
 */
using System;
using UnityEngine;
using TMPro;
using IFSCL.AbstractWorld;
using IFSCL.VirtualWorld;
using IFSCL.Save;
using System.Linq;

namespace IFSCL.Programs
{
	public class PrgHyperscan : ProgramsF, IProgramResearch
	{
		#region Variables

		/// <summary>
		/// Reference to link Logic Engine to the Render Engine
		/// </summary>
		public FHyperscanPrefab graph;

		/// <summary>
		/// Is the Hyperscan research in progress
		/// </summary>
		public bool isResearching = false;
		/// <summary>
		/// The last supercalculator found by the hyperscan
		/// </summary>
		public Supercalculateur lastFoundSc = null;

		/// <summary>
		/// Continent being scanned
		/// </summary>
		public Continent clampedHyperscan = Continent.none;
		/// <summary>
		/// Marks when the running research completes; DESACTIVER puts it in the idle state that Raz
		/// and SelectMode restore.
		/// </summary>
		public TimeUnitDateManager time_ResearchEnds = new TimeUnitDateManager();
		#endregion
		#region Methodes publiques

		public PrgHyperscan(params object[] args) : base(args) { }

		/// <summary>
		/// Setup a program after from it graph was registered
		/// </summary>
		/// <param name="fenetreGameObject">The program's graph.</param>
		public override void Initialisation(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);

			// The graph must be fetched before any other method runs, because every later method
			// dereferences it.
			graph = fenetreGameObject.GetComponent<FHyperscanPrefab>();
			graph.SetActionLink(this);

			//parameters of Hyperscan program
			time_ResearchEnds.DESACTIVER();
			// Energy is requested in LaunchResearch through AskForEnergyAndSEND and given back by
			// RendreEnergie in Raz and OnCloseStarted.
			energyProfile = new EnergieNeeder(DepensesEnergetiques.metascan, 0, "hyperscan");
		}

		/// <summary>
		/// Find a continent by it's games names
		/// </summary>
		/// <param name="_continent">The continent name.</param>
		public static Continent GetContinentByString(string _continent)
		{
			// Skips Continent.none so that unknown text falls through to the none return. The
			// match is case-sensitive.
			foreach (Continent c in Enum.GetValues(typeof(Continent)))
			{
				if (c != Continent.none)
				{
					// Accents are stripped on both sides, so typing the localized name with or
					// without "é" matches, as does the raw enum name.
					if (_continent.Replace("é", "e") == c.ToString() || _continent.Replace("é", "e") == MSG.GetContinent(c.ToString()).Replace("é", "e"))
					{
						return c;
					}
				}
			}
			return Continent.none;
		}

		/// <summary>
		/// Select a mode.
		/// </summary>
		/// <param name="_clampedHyperscan">Clamped hyperscan.</param>
		/// <param name="onOpening">If set to <c>true</c> on opening.</param>
		/// <param name="fromCmd">If set to <c>true</c> from command.</param>
		public void SelectMode(Continent _clampedHyperscan, bool onOpening, bool fromCmd = false)
		{


			// Refusals come before any state change, so a rejected call leaves the filter and the
			// view untouched.
			if (isResearching)
			{
				CompositeDetailled(VarG.twoPointsIndispo + MSG.GetSentence("hyperscanInProgress"), this, true);
				return;
			}

			if (lastFoundSc != null)
			{
				CompositeDetailled(VarG.twoPointsIndispo + MSG.GetSentence("waitingForHyperscanInfoTransfer"), this, true);
				return;
			}


			// A previous empty result leaves the noResult flag set, and its map, sound, timer and
			// wait bar are cleared before the new mode is shown.
			if (graph.animator.GetBool("noResult"))
			{
				graph.animator.SetBool("noResult", false);
				graph.ClearContinent();
				graph.audioSources[0].Pause();
				time_ResearchEnds.DESACTIVER();
				graph.infiniteWaitBar.Raz();
				Debug.Log("TriggerNoResult set to FALSE");
			}
			// Opening selects the mode silently, without the change sound and animation.
			if (!onOpening)
			{
				ASF_PlayOneShot(BanqueSonore.instance.data.hyperscanChangeMode, 1f);
				graph.animator.SetTrigger("changeMode");
			}

			clampedHyperscan = _clampedHyperscan;


			// Continent.none means a global scan. The confirmation for it is printed only when the
			// call came from a command.
			if (clampedHyperscan == Continent.none)
			{
				graph.continentTXT.text = "all";
				if (fromCmd)
				{
					AffMultiple(MSG.GetSentence("hyperscanSetToGlobal"), MSGcolor.blue);
				}
			} else
			{
				// The two Americas use their long localized names. Every other continent uses its
				// enum name as the key.
				if (clampedHyperscan == Continent.northamerica)
				{
					graph.continentTXT.text = MSG.GetContinent("northamerica_long");
				} else if (clampedHyperscan == Continent.southamerica)
				{
					graph.continentTXT.text = MSG.GetContinent("southamerica_long");
				} else
				{
					graph.continentTXT.text = MSG.GetContinent(clampedHyperscan.ToString());
				}

				// A specific continent is always announced, whatever fromCmd is.
				AffMultiple(MSG.GetSentence("hyperscanSetToSpecific").Replace("[CONTINENT_NAME]", graph.continentTXT.text), MSGcolor.blue);
			}
		}

		/// <summary>
		/// Stop working and return to inactive position before opening
		/// </summary>
		/// <param name="onOpening">If set to <c>true</c> on opening.</param>
		/// <param name="clearMode">If set to <c>true</c> delete clamped mode</param>
		public void Raz(bool onOpening, bool clearMode = true)
		{
			// Returns energy first, so a stop mid-research does not keep the allocation.
			energyProfile.RendreEnergie(true, true);

			graph.syncReadyTooltip.ResetVis();
			graph.animator.SetBool("noResult", false);
			Debug.Log("TriggerNoResult FALSE");
			// Dropping the held result here is what unlocks SelectMode and LaunchResearch again.
			lastFoundSc = null;

			// The "stopped" message appears only if a research was actually running.
			if (isResearching)
			{
				isResearching = false;
				AffMultiple(MSG.GetSentence("researchXStopped").Replace("[X]", GetFenetre_TranslatedName()), MSGcolor.blue);
			}

			graph.ClearContinent();
			graph.audioSources[0].Pause();
			time_ResearchEnds.DESACTIVER();

			graph.infiniteWaitBar.Raz();

			graph.SetContinent(Continent.none);

			// LaunchResearch passes false so the chosen continent survives its own reset.
			if (clearMode)
			{
				SelectMode(Continent.none, onOpening: onOpening);
			}
		}

		/// <summary>
		/// Forget the found supercalculator and close the program
		/// </summary>
		public void ClearInfoFromSMap()
		{
			// Clears the held result before closing, so CanCloseOnFenleren no longer blocks and
			// reopening starts fresh.
			lastFoundSc = null;
			graph.ClearContinent();
			CloseWin(false);
		}

		/// <summary>
		/// Launch an Hyperscan search
		/// </summary>
		public void LaunchResearch()
		{
			// A held result also blocks a relaunch, so it must be cleared first.
			if (isResearching || lastFoundSc != null)
			{
				CompositeDetailled(VarG.twoPointsIndispo + MSG.GetSentence("hyperscanCannotLocateUntilReset"), this, true);
				return;
			}

			//raz state
			Raz(onOpening: false, clearMode: false);


			// Without enough energy the launch stops after the reset, so isResearching stays
			// false.
			if (!AskForEnergyAndSEND(true))
			{
				return;
			}

			graph.SetExtraClamp(clampedHyperscan != Continent.none);
			if (clampedHyperscan != Continent.none)
			{
				// A continent-limited scan sets the timer to one unit, half the two units set for
				// a global scan.
				time_ResearchEnds.Set(1, AgendaTimeMarkerType.hyperscanEnds, "");
				graph.SetContinent(clampedHyperscan);
				AffMultiple(MSG.GetSentence("hyperscanLaunchSpecific") + VarG.twoPoints + MSG.GetContinent(clampedHyperscan.ToString()), MSGcolor.blue);
			} else
			{
				time_ResearchEnds.Set(2, AgendaTimeMarkerType.hyperscanEnds, "");
				// The int overload of Unity's Random.Range excludes the maximum, so a value from 1
				// to 8 is cast to Continent for the display.
				graph.SetContinent((Continent)UnityEngine.Random.Range(1, 9));
				AffSentence("hyperscanLaunch", MSGcolor.blue);
			}
			graph.audioSources[0].PlayDelayed(0.2f);
			Debug.Log("SetupReadyTime (hyperscan) - timeReady: " + time_ResearchEnds.GetDateTime().ToShortTimeString());

			graph.infiniteWaitBar.StartTimerAnm();

			// Set last, so UpdateTimers only sees a fully started research.
			isResearching = true;
		}

		/// <summary>
		/// Check whether the running search has ended and show its result
		/// </summary>
		public override void UpdateTimers()
		{
			if (isResearching)
			{
				// Completion is detected when the timer is no longer running, not on an exact
				// tick.
				if (!time_ResearchEnds.IsRUNNING())
				{
					AffMultiple(MSG.GetSentence("researchXCompleted").Replace("[X]", GetFenetre_TranslatedName()), MSGcolor.blue);
					graph.infiniteWaitBar.EndAll(true);
					graph.audioSources[0].Pause();

					// The pick honours the same filter. Continent.none means any continent.
					if (Supercalculateur.AreYetScToDiscover(clampedHyperscan))
					{
						lastFoundSc = Supercalculateur.PickUndiscoveredSc(clampedHyperscan);

						// Reloads the continent card only if the found one differs from the one
						// shown.
						if (graph.lastContinentLoaded != lastFoundSc.continent)
						{
							graph.ForceContinentCard(lastFoundSc.continent);
						}
						graph.TriggerXana();
						graph.infiniteWaitBar.EndAll(true);
					} else
					{
						// With nothing left to discover, lastFoundSc stays null and a new launch
						// is possible at once.
						graph.TriggerNoResult();
						graph.infiniteWaitBar.EndAll(false);
					}
					graph.GaugeReset();

					ASF_PlayOneShot(BanqueSonore.instance.data.combatCarteDeplacement, 1f);

					isResearching = false;
				}
			} else
			{
				// Even when idle, the gauge is reset on every timer update.
				graph.GaugeReset();
			}
		}

		#region Save

		public override void Load_Param_FromSavegame(ProgramsFData data)
		{
			// A missing save keeps the defaults set in Initialisation.
			if (data == null)
			{
				return;
			}
			
			time_ResearchEnds.LoadFrom_Savegame(data.timeHyperscan);
			// The value -1 encodes "no held result".
			if (data.hyperscan_lastFoundSc != -1)
			{
				lastFoundSc = Supercalculateur.GetByWorldID(data.hyperscan_lastFoundSc);
			}

			isResearching = data.hyperscan_isResearching;
			// The saved integer is cast straight back to the enum.
			clampedHyperscan = (Continent)data.hyperscan_clampedHyperscan;
		}
		#endregion

		#region Etats

		public override void Execution(bool _withErrorMessage = true, bool _direct = false)
		{
			// Only a closed window is opened. Otherwise an "already open" message is shown.
			if (etat == OpenCloseStatus.Closed)
			{
				OpenWin(_withErrorMessage, _direct);
			} else
			{
				AffDejaOuvert(MSGcolor.blue);
			}
		}

		public override void OnOpenStarted()
		{
			// With no held result, the window opens reset to global mode. With a held result, the
			// found continent is redisplayed instead.
			if (lastFoundSc == null)
			{
				Raz(
						true, true
				);
				AbstractWorld.Hyperscan3D.Instance.Show(false);
				ASF_PlayOneShot(BanqueSonore.instance.data.hyperscanAppear, 1f);
			} else
			{
				AbstractWorld.Hyperscan3D.Instance.Show(true);
				if (graph.lastContinentLoaded != lastFoundSc.continent)
				{
					graph.ForceContinentCard(lastFoundSc.continent);
				}
				graph.TriggerXana();
				graph.audioSources[0].Pause();
				ASF_PlayOneShot(BanqueSonore.instance.data.combatCarteDeplacement, 1f);
			}
		}

		public override void OnOpenFinished()
		{
			base.OnOpenFinished();
		}

		public override bool CanCloseOnFenleren()
		{
			// The window may close here only when it is idle and holds no result.
			return isResearching == false && lastFoundSc == null;
		}

		public override void OnCloseStarted(bool direct = false)
		{
			// Hides the loaded continent object before the reset clears the map.
			if (graph.loadedContinentResource != null)
			{
				graph.loadedContinentResource.SetActive(false);
			}
			energyProfile.RendreEnergie(true, true);
			// Also clears the continent filter through SelectMode.
			Raz(onOpening: false);
		}

		public override void OnCloseFinished()
		{
			AbstractWorld.Hyperscan3D.Instance.Hide(false);
			base.OnCloseFinished();
		}

		public override void UpdateTimersFast()
		{
			// Checks the window's open state on every fast tick.
			IsOpen(true);
		}

		public override void OnCmd_Exe()
		{
			LaunchResearch();
		}

		public override void OnCmd_Stop()
		{
			// The stop command behaves like a full reset, including the return to global mode.
			Raz(false, true);
		}
		#endregion
		#endregion
	}
}

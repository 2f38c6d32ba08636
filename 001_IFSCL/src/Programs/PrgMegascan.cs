/*
 * Runs a combined-tower activation as a video-driven sequence. TryExecute checks the reuse
 * cooldown, requires at least four towers, requests energy and activates each tower. On opening,
 * the window picks the superscan or monoscan clip depending on whether PrgSuperscan is installed,
 * fills the tower labels and plays the video. While the video plays, UpdateTimers scrambles the
 * coordinate labels, and frame callbacks lock them in one by one. EndReached then damages every
 * chosen tower, starts the cooldown or shows an error, and closes the window; closing returns the
 * energy.
 */
using System;
using IFSCL.RealWorld;
using IFSCL.Save;
using IFSCL.VirtualWorld;
using TMPro;
using UnityEngine;
using UnityEngine.Video;

namespace IFSCL.Programs
{
	public class PrgMegascan : ProgramsF
	{
		public PrgMegascan(params object[] args) : base(args) {}

		/// <summary>
		/// Points to the most recently initialised instance, assigned in Initialisation.
		/// </summary>
		public static PrgMegascan singleAction;

		public FMegascanPrefab graph;

		/// <summary>
		/// While running, TryExecute refuses to start; it is set only after combined power was
		/// received and is cleared on restart and on Raz_FromFenleren.
		/// </summary>
		public TimeUnitDateManager time_TillReuse = new TimeUnitDateManager();

		/// <summary>
		/// -1 means no coordinate is confirmed yet; UpdateTimers keeps scrambling only labels with
		/// a higher index, so after ConfirmCoordinates(1) labels 0 and 1 stay fixed while 2 and 3
		/// keep changing.
		/// </summary>
		public int latestIndexUpdated = -1;

		/// <summary>
		/// Defaults to an empty array so EndReached can loop before any TryExecute.
		/// </summary>
		public Tour[] chosenTowers = new Tour[0];
		public EnergyTransmitMode saved_energyTransmitMode; // For Skid to work
		public EnergyTargetType saved_combinedTowerTarget; // For Skid to work

		public void EndReached(VideoPlayer vp, bool closeDirect = false)
		{
			// closeDirect is true only from OnClockTimeSkip, where no failure message is shown.
			bool combinedPowerReceived = false;
			bool errorShown = false;
			// Only a skidbladnir target can receive power; any other target reports
			// missingTargetOnCombineActivation, while a skidbladnir refusal reports
			// errorOnCombinedActivation.
			if (saved_combinedTowerTarget == EnergyTargetType.skidbladnir)
			{
				combinedPowerReceived = VarG.skidbladnir.ReceiveCombinedRawPower();
			}
			else
			{
				errorShown = true;
			}
			
			
			if (chosenTowers.Length == 0)
			{
				Debug.LogWarning("chosenTowers length is 0, none to damage");
			}
			// Towers are damaged whether or not the power was received.
			foreach (Tour t in chosenTowers) {
				t.Damage(999);
			}

			if (combinedPowerReceived)
			{
				time_TillReuse.Set(8, AgendaTimeMarkerType.megascanRecompiled);
			} else if (!closeDirect)
			{
				if (errorShown)
				{
					CompositeSentence("missingTargetOnCombineActivation", false);
				}
				else
				{
					CompositeSentence("errorOnCombinedActivation", false);
				}
				
			}

			if (closeDirect) CloseWin(true);
			else CloseWin(false);
		}

		public override void OnCloseFinished()
		{
			// Returns the energy reserved by AskForEnergy and stops the frame callbacks that
			// OnOpenStarted enabled.
			energyProfile.RendreEnergie(true, true);
			graph.videoPlayer.sendFrameReadyEvents = false;
			base.OnCloseFinished();
		}

		//###################################################################################################
		public override void Initialisation(FContentPrefab fenetreGameObject)
		{
            base.Initialisation(fenetreGameObject);
			singleAction = this;
			
			energyProfile = new EnergieNeeder(DepensesEnergetiques.towerCombination, 0, "megascan");

            graph = fenetreGameObject.GetComponent<FMegascanPrefab>();


			Raz_FromFenleren();
		}

		public override void UpdateTimers()
		{
			if (IsOpen(true))
			{
				int superscanOrMonoscanDetectedIndix = 0;

				if (GetA_SC<PrgSuperscan>().installed)
				{
					foreach (TextMeshProUGUI m_Coord in graph.infoCrdTours_superscan)
					{
						// The integer Range(0, 1001) yields 0 to 1000, padded to four digits, e.g.
						// 42 and 917 give "0042 | 0917".
						if (superscanOrMonoscanDetectedIndix > latestIndexUpdated)
							m_Coord.text = String.Format("{0:0000} | {1:0000}", UnityEngine.Random.Range(0, 1001),
								Mathf.FloorToInt(UnityEngine.Random.Range(0, 1001)));
						superscanOrMonoscanDetectedIndix++;
					}
				}
				else
				{
					foreach (TextMeshProUGUI m_Coord in graph.infoCrdTours_monoscan)
					{
						if (superscanOrMonoscanDetectedIndix > latestIndexUpdated)
							m_Coord.text = String.Format("{0:0000} | {1:0000}", UnityEngine.Random.Range(0, 1001),
								Mathf.FloorToInt(UnityEngine.Random.Range(0, 1001)));
						superscanOrMonoscanDetectedIndix++;
					}
				}
			}
		}
		
		public override void Load_Param_FromSavegame(ProgramsFData data)
		{
			if (data == null) return;
			
			// Only the reuse cooldown is restored from the save data.
			time_TillReuse.LoadFrom_Savegame(data.timeMegascan);
		}

		//###################################################################################################



		public override void OnOpenCall()
		{
			if (GetA_SC<PrgSuperscan>().installed)
			{
				graph.SetSuperscanClip();
			}
			else
			{
				graph.SetMonoscanClip();
			}
		}
		public override void OnOpenStarted()
		{
			// Reset before playback so every label scrambles until frame 90.
			latestIndexUpdated = -1;
			// C'est le mieux car au start on n'aurait pas les bons
			// index valides
			graph.videoPlayer.sendFrameReadyEvents = true;
            
			int i = 0;
			graph.videoPlayer.Play();

			// With fewer than four towers the video still plays, but the labels and the audio are
			// skipped. The loops below read chosenTowers[i] once per label, so there must be at
			// least as many towers as labels.
			if (chosenTowers.Length < 4)
			{
				AffMultiple("no enough towers", MSGcolor.blue);
				return;
			}
			
			if (GetA_SC<PrgSuperscan>().installed)
			{
				foreach (TextMeshProUGUI m_numero in graph.infoNumTours_superscan)
				{
					// Example: sector 2, per-sector ID 5, listID 7 gives
					// "2:05:<size=20>07</size>".
					m_numero.text = String.Format("{0:0}:{1:00}:<size=20>{2:00}</size>", chosenTowers[i].GetTerritoire().sectorID, chosenTowers[i].GetDisplayableID_perSector_INT(), chosenTowers[i].GetSuperc().listID);
					i += 1;
				}
			}
			else
			{
				
				foreach (TextMeshProUGUI m_numero in graph.infoNumTours_monoscan)
				{
					m_numero.text = String.Format("{0:0}:{1:00}:<size=20>{2:00}</size>", chosenTowers[i].GetTerritoire().sectorID, chosenTowers[i].GetDisplayableID_perSector_INT(), chosenTowers[i].GetSuperc().listID);
					i += 1;
				}
			}
            
			graph.audioSources[0].Play();
		}
		public override void OnClockTimeSkip()
		{
			// A time skip ends a running video at once, with no failure message and an immediate
			// close.
			if (graph.videoPlayer.isPlaying)
			{
				graph.videoPlayer.Stop();
				EndReached(graph.videoPlayer, true);
			}

		}
		
		public override void Raz_FromRestart()
		{
			// Important so Menu down display time 0
			time_TillReuse.DESACTIVER();
		}
		public override void Raz_FromFenleren()
		{
			// Important so Menu down display time 0
			time_TillReuse.DESACTIVER();
		}

		//###################################################################################################

		void ConfirmCoordinates(int index)
		{
			latestIndexUpdated = index;
			Debug.Log("ConfirmCoordinates " + latestIndexUpdated.ToString());
			if (GetA_SC<PrgSuperscan>().installed)
			{
				// The first number is the tower's floored local x position; the second stays
				// random.
				@graph.infoCrdTours_superscan[latestIndexUpdated].text = String.Format("{0:0000} | {1:0000}", Mathf.FloorToInt(chosenTowers[latestIndexUpdated].transform.localPosition.x),
					Mathf.FloorToInt(UnityEngine.Random.Range(0, 1001)));
			}
			else
			{
				@graph.infoCrdTours_monoscan[latestIndexUpdated].text = String.Format("{0:0000} | {1:0000}", Mathf.FloorToInt(chosenTowers[latestIndexUpdated].transform.localPosition.x),
					Mathf.FloorToInt(UnityEngine.Random.Range(0, 1001)));
			}

            
		}
		public void EndReachedDelegate(VideoPlayer source)
		{
			// Normal end of the video, so failure messages can be shown.
			EndReached(source, false);
		}
		public void OnFrameReady(VideoPlayer source, long frameIdx)
		{
			// Frames 90, 100, 110 and 120 confirm labels 0 to 3 in order.
			if (frameIdx == 90)
			{
				ConfirmCoordinates(0);
			}
            
			if (frameIdx == 100)
			{
				ConfirmCoordinates(1);
			}
            
			if (frameIdx == 110)
			{
				ConfirmCoordinates(2);
			}
            
			if (frameIdx == 120)
			{
				ConfirmCoordinates(3);
			}
		}

		/// <param name="combineTowerTarget">Type not supported for combining, anything else and no error for combination failed</param>
		public bool TryExecute(EnergyTargetType combineTowerTarget, Tour[] _chosenTowers)
		{
			// Saved before the cooldown check, so even a refused attempt overwrites the target
			// that EndReached will read.
			saved_combinedTowerTarget = combineTowerTarget;
			if (time_TillReuse.IsRUNNING())
			{
				CompositeDetailled(MSG.GetAnomaly("programNotCompiledBefore"), this, true);
				return false;
			}
			chosenTowers = _chosenTowers;

			if (chosenTowers.Length < 4)
			{
				CompositeDetailled(MSG.GetSentence("noEnoughCombinedTowers"), this, true);
				return false;
			}
			// On refusal the towers stay stored but nothing is activated.
			if (!AskForEnergy(true))
				return false;
			Execution(true);
            
			// Unsure but safer
			GetA_SC<PrgSuperscan>().CloseWin();
			GetA_SC<PrgMonoscan>().CloseWin();

			foreach (Tour towerToActivate in chosenTowers)
			{
				// Each tower is activated by its inUniverseID with this program as the source.
				Camps.jeremie.ActiverTour(towerToActivate.GetComponent<Tour>().inUniverseID, true, TowerAttackType.NONE, this);
			}
            
            
			return true;
		}

	}
}

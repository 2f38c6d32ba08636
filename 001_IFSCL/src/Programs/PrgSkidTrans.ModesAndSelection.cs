/*
 * Handles mode switching and warrior selection for a partial window class that moves warriors
 * between the Skidbladnir, its navskids and towers. SelectLw, UnSelectAll and IsSelected act on
 * one of three selection lists (dbqSelection, tslSelection, dtlSelection), picked by the current
 * skidTransMode. SetMode and ChangeMode change that mode only while graph is not animating. The
 * graph component, fetched in InitialisationGraph, is refreshed after each change. Execution opens
 * the window only when it is closed and the Skidbladnir is materialized and docked, and
 * LancerEmbarquement checks power, pod and vehicle before boarding a warrior.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using IFSCL;
using IFSCL.AbstractWorld;
using IFSCL.Skid;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
	public partial class PrgSkidTrans : ProgramsF
	{

		/// <summary>
		/// Adds the warrior to the current mode's list without duplicates. In debarquement and
		/// translation it is added only if some button in graph.btnSkidLw refers to it, so a
		/// warrior with no button is ignored. A null warrior skips the log but still goes through
		/// the mode branches. In every mode the user buttons are refreshed and the select sound
		/// plays.
		/// </summary>
		public void SelectLw(LyokoGuerrier _lg)
		{
			if (_lg != null)
			{
				DebugLogList.LogSkTrans("holovisEntry" + _lg.nomTraduit);
			}
			if (skidTransMode == SkidTransMode.debarquement)
			{
				BtnSkidLw[] array = graph.btnSkidLw;
				foreach (BtnSkidLw btnSkidLw in array)
				{
					if (btnSkidLw.lgREF == _lg)
					{
						if (!dbqSelection.Contains(_lg))
						{
							dbqSelection.Add(_lg);
						}
						break;
					}
				}
			}
			else if (skidTransMode == SkidTransMode.translation)
			{
				BtnSkidLw[] array = graph.btnSkidLw;
				foreach (BtnSkidLw btnSkidLw2 in array)
				{
					if (btnSkidLw2.lgREF == _lg)
					{
						if (!tslSelection.Contains(_lg))
						{
							tslSelection.Add(_lg);
						}
						break;
					}
				}
				graph.OnLwSetForTSL();
			}
			else if (skidTransMode == SkidTransMode.nothing)
			{
				// Nothing mode changes no list and clears the graph's boarding selection instead.
				graph.ClearEbqSelection();
			}
			else if (skidTransMode == SkidTransMode.detranslation)
			{
				// Unlike the two branches above, detranslation adds the warrior without looking
				// for a matching button.
				if (!dtlSelection.Contains(_lg))
				{
					dtlSelection.Add(_lg);
				}
				graph.OnLwSetForDTL();
			}

			UpdateUserButtonsOnly();
			PlayOneShot(BanqueSonore.instance.data.skTransSelect);
		}

		public void OnNavskid_VirtualStatusChanged()
		{
			if (!IsOpen(false))
			{
				return;
			}
			graph.UpdateCadresStatus();
			graph.UpdateCircleColors();
			graph.UpdateNavskidButtonsStatus();
		}

		public void OnDockingStatusChange(SeaVehicleDockType dockType)
		{
			// A garage or tower dock goes through Execution silently, which opens the window when
			// it is closed and only shows an already-open message otherwise; any other dock type
			// closes the window.
			if (dockType == SeaVehicleDockType.garageSkid || dockType == SeaVehicleDockType.tower)
			{
				Execution(_withErrorMessage: false);
			}
			else
			{
				CloseWin(false);
			}
		}

		/// <summary>
		/// Returns true only in detranslation or debarquement mode and is false in every other
		/// mode; detranslation checks dbqSelection and debarquement checks tslSelection.
		/// </summary>
		public bool IsSelected(LyokoGuerrier _lg)
		{
			if (skidTransMode == SkidTransMode.detranslation)
			{
				return dbqSelection.Contains(_lg);
			}
			return skidTransMode == SkidTransMode.debarquement && tslSelection.Contains(_lg);
		}

		public void RefreshCadres()
		{
			// Skipped while the window is closed; cadres are updated before circle colors.
			if (IsOpen(true))
			{
				graph.UpdateCadresStatus();
				graph.UpdateCircleColors();
			}
		}

		public void RefreshMissionBloc()
		{
			graph.CheckMissionBloc();
		}

		public virtual void OnCloseClick()
		{
			CloseWin(true);
		}

		public void RefreshCircles()
		{
			if (IsOpen(true))
			{
				graph.UpdateCadresStatus();
				graph.UpdateCircleColors();
			}
		}

		public void SetMode(SkidTransMode _skidTransMode, bool withMSG = true)
		{
			// Asking for the current mode does nothing. A different mode is refused with a grey
			// message while graph animates, keeping the old mode. The mode message is skipped when
			// withMSG is false or the new mode's underlying value is 0.
			if (skidTransMode != _skidTransMode)
			{
				if (graph.IsAnimating)
				{
					AffSentence("alreadyChangingMode", MSGcolor.grey);
					return;
				}
				PlayOneShot(BanqueSonore.instance.data.skTransModeChange);
				skidTransMode = _skidTransMode;
				graph.SetTransMode(skidTransMode);
				if (withMSG && _skidTransMode != 0)
				{
					AffMultiple("skid mode => " + MSG.GetWord(skidTransMode.ToString()), MSGcolor.blue);
				}
			}
		}

		public virtual void InitialisationGraph(FContentPrefab fenetreGameObject)
		{
			// Base initialisation runs first. graph is the FSkidTransPrefab component on the same
			// object and most methods here use it, so this must run before them.
			base.Initialisation(fenetreGameObject);
			graph = fenetreGameObject.GetComponent<FSkidTransPrefab>();
		}

		public virtual void OnQuitClick()
		{
			CloseWin(true);
		}

		public void ReplayCircleAnimation()
		{
			// Plays the select sound, redraws the circle visuals, then restarts the animator on a
			// layer found by name.
			ASF_PlayOneShot(BanqueSonore.instance.data.skTransSelect, 1166f);
			graph.UpdateCircleVisuals();
			graph.animator.Play("", graph.animator.GetLayerIndex("</color>"), 1442f);
		}

		public void UnSelectAll()
		{
			// The clear sound plays even when there is nothing to clear. Embarquement keeps no
			// list here and only refreshes the graph, and nothing mode clears nothing.
			PlayOneShot(BanqueSonore.instance.data.skTransClearSelection);
			if (skidTransMode == SkidTransMode.debarquement)
			{
				dbqSelection.Clear();
			}
			else if (skidTransMode == SkidTransMode.translation)
			{
				tslSelection.Clear();
				graph.OnLwSetForTSL();
			}
			else if (skidTransMode == SkidTransMode.embarquement)
			{
				graph.OnLwSetForEBQ();
			}
			else if (skidTransMode == SkidTransMode.detranslation)
			{
				dtlSelection.Clear();
				graph.OnLwSetForDTL();
			}
			UpdateUserButtonsOnly();
		}

		public override void OnCloseFinished()
		{
			// Hides both 3D views and resets the mode to nothing before the base close finishes.
			// SetMode leaves the mode unchanged if graph is still animating.
			Embarquement3D.Instance.Hide(false);
			GarageSkid3D.Instance.Hide(false);
			SetMode(SkidTransMode.nothing);
			base.OnCloseFinished();
		}

		public void UpdateMissionBloc()
		{
			graph.CheckMissionBloc();
		}

		public override void Execution(bool _withErrorMessage = true, bool _direct = false)
		{
			// A closed window leads to one of three outcomes: an unavailable message if the
			// Skidbladnir is not materialized, opening if it is docked, or a docking anomaly
			// otherwise.
			if (etat == OpenCloseStatus.Closed)
			{
				if (!VarG.skidbladnir.IsMater())
				{
					MSG.AffMultiple(MSG.GetWord("indispo") + ":" + MSG.GetSentence("cannotFoundTargetX").Replace("[X]", VarG.skidbladnir.GetTranslatedName()), OSTarget.SC, MSGcolor.blue);
				}
				else if (VarG.skidbladnir.IsDocked())
				{
					OpenWin(_withErrorMessage, _direct);
				}
				else
				{
					CompositeAnomaly(AnomalyString.query_Skid_Dock);
				}
			}
			else
			{
				AffDejaOuvert(MSGcolor.blue);
			}
		}

		public void ChangeMode(SkidTransMode _skidTransMode, bool withMSG = true)
		{
			// Same gating and steps as SetMode, but the refusal and mode messages are shown in
			// red.
			if (skidTransMode != _skidTransMode)
			{
				if (graph.IsAnimating)
				{
					AffSentence("", MSGcolor.red);
					return;
				}
				PlayOneShot(BanqueSonore.instance.data.skTransModeChange);
				skidTransMode = _skidTransMode;
				graph.SetTransMode(skidTransMode);
				if (withMSG && _skidTransMode != 0)
				{
					AffMultiple("AudioManager.Update" + MSG.GetWord(skidTransMode.ToString()), MSGcolor.red);
				}
			}
		}

		public bool LancerEmbarquement(LyokoGuerrier LGuerrier)
		{
			// Returns true only when boarding started. No power or no current pod fails without
			// any message.
			if (Skidbladnir.instance.rawPowerState != RawPowerState.PowerReceived)
			{
				return false;
			}
			LyokoElement currentPod = LGuerrier.GetGuide(true).skidPodProfile.GetCurrentPod();
			if (currentPod == null)
			{
				return false;
			}
			// Each vehicle accepts its embarking pod or its tower pod. The Skidbladnir is refused
			// only when it already has a driver, while each navskid is also refused when not
			// materialized.
			if (currentPod == VarG.carthageParam.embarkingPod_skidbladnir || currentPod == SkidbladnirVmap.instance.towerPod_skid)
			{
				if (Skidbladnir.instance.seaDriver != null)
				{
					PrgAnomaly.ExecuteDetailled(OSTarget.SC, MSG.GetSentence("skidCannotEmbarkLW").Replace("[X]", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.SC));
					return false;
				}
			}
			if (currentPod == VarG.carthageParam.embarkingPod_navskidP || currentPod == SkidbladnirVmap.instance.towerPod_navskidP)
			{
				if (VarG.navskidP.seaDriver != null || !VarG.navskidP.IsMater())
				{
					PrgAnomaly.ExecuteDetailled(OSTarget.SC, MSG.GetSentence("skidCannotEmbarkLW").Replace("[X]", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.SC));
					return false;
				}
			}
			if (currentPod == VarG.carthageParam.embarkingPod_navskidR || currentPod == SkidbladnirVmap.instance.towerPod_navskidR)
			{
				if (VarG.navskidR.seaDriver != null || !VarG.navskidR.IsMater())
				{
					PrgAnomaly.ExecuteDetailled(OSTarget.SC, MSG.GetSentence("skidCannotEmbarkLW").Replace("[X]", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.SC));
					return false;
				}
			}
			if (currentPod == VarG.carthageParam.embarkingPod_navskidY || currentPod == SkidbladnirVmap.instance.towerPod_navskidY)
			{
				if (VarG.navskidY.seaDriver != null || !VarG.navskidY.IsMater())
				{
					PrgAnomaly.ExecuteDetailled(OSTarget.SC, MSG.GetSentence("skidCannotEmbarkLW").Replace("[X]", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.SC));
					return false;
				}
			}
			if (currentPod == VarG.carthageParam.embarkingPod_navskidS || currentPod == SkidbladnirVmap.instance.towerPod_navskidS)
			{
				if (VarG.navskidS.seaDriver != null || !VarG.navskidS.IsMater())
				{
					PrgAnomaly.ExecuteDetailled(OSTarget.SC, MSG.GetSentence("skidCannotEmbarkLW").Replace("[X]", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.SC));
					return false;
				}
			}
			// The general boarding rule is checked after the vehicle-specific ones and raises the
			// same anomaly.
			if (!LyokoGuideUtilities.CanEmbark(LGuerrier, false))
			{
				PrgAnomaly.ExecuteDetailled(OSTarget.SC, MSG.GetSentence("skidCannotEmbarkLW").Replace("[X]", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.SC));
				return false;
			}
			foreach (SeaVehicle listeSeaVehicle in SeaVehicle.listeSeaVehicles)
			{
				if (listeSeaVehicle == null)
				{
					UnityEngine.Debug.LogError("seaVehicle is null");
				}
				// Matching is by substring: the first vehicle in listeSeaVehicles whose nom
				// appears in the pod name is boarded. If names overlap, list order decides; with
				// no match the method returns false.
				if (currentPod.name.Contains(listeSeaVehicle.nom))
				{
					LGuerrier.GetGuide(true).vehicleProfile.GetIn_SkidbladnirOrNavskid(LGuerrier, listeSeaVehicle);
					return true;
				}
			}
			return false;
		}
	}
}

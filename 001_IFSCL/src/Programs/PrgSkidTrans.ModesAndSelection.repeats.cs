/*
 * Drives the Skidbladnir transfer program's modes, selections and transfers. The mode buttons set
 * skidTransMode, reset the per-mode selection lists (tslSelection, dbqSelection, dtlSelection) and
 * refresh the 3D views and graph. SelectAll, SelectReplikaLw and UnselectLw fill or prune those
 * lists. OnTransfertClick only starts the send animation and sound. OnTransfertConfirmed and
 * OnTransfertReceived walk LyokoGuerrier.listeLG, act on each virtualized warrior that fits the
 * current mode and its list, and drop each warrior they start from that list.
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
	public partial class PrgSkidTrans
	{

		/// <summary>
		/// The mode tests are separate ifs, not else-ifs. In detranslation mode both the first
		/// block (Skidbladnir or Navskid occupants, then OnLwSetForTSL) and the last block (Replika
		/// warriors) run. Nothing mode runs only the first block and embarquement only the second.
		/// Translation and debarquement select nobody.
		/// </summary>
		public void SelectAll()
		{
			if (skidTransMode == SkidTransMode.nothing || skidTransMode == SkidTransMode.detranslation)
			{
				foreach (LyokoGuerrier item in LyokoGuerrier.listeLG)
				{
					if (item.IsVirt() && item.IsInSkidbladnirOrNavskid(false))
					{
						SelectForTranslation(item);
					}
				}
				if (skidTransMode == SkidTransMode.detranslation)
				{
					graph.OnLwSetForTSL();
				}
			}
			if (skidTransMode == SkidTransMode.embarquement)
			{
				foreach (LyokoGuerrier item2 in LyokoGuerrier.listeLG)
				{
					if (!item2.IsVirt() || !LyokoGuideUtilities.CanEmbark(item2, false))
					{
						continue;
					}
					// On surface territory a warrior counts only with a pod in range. Elsewhere it
					// needs proximity to the Skid and goes through SelectLw rather than
					// SelectForEmbarquement.
					if (item2.GetGuide(Select: false).territoire.tType == TerritoireType.surface)
					{
						if (item2.GetGuide(Select: false).skidPodProfile.HasPodInRange())
						{
							SelectForEmbarquement(item2);
						}
					}
					else if (item2.GetGuide(Select: true).HasSkidProximity(Embarquement: false))
					{
						SelectLw(item2);
					}
				}
				graph.OnLwSetForEBQ();
			}
			if (skidTransMode != SkidTransMode.detranslation)
			{
				return;
			}
			foreach (LyokoGuerrier item3 in LyokoGuerrier.listeLG)
			{
				// controle == IndexLW.NONE keeps only Replika-translated warriors that have no
				// controller assigned.
				if (item3.IsVirt() && item3.IsTranslatedOnReplika() && item3.controle == IndexLW.NONE)
				{
					SelectReplikaLw(item3);
				}
			}
			graph.OnLwSetForDTL();
		}

		/// <summary>
		/// Boarding is gated first on the Skid's power state being exactly PowerReceived. A warrior
		/// with no current pod returns true without boarding anything.
		/// </summary>
		public bool CheckEmbarquement(LyokoGuerrier LGuerrier)
		{
			if (Skidbladnir.instance.rawPowerState != RawPowerState.PowerReceived)
			{
				return false;
			}
			LyokoElement currentPod = LGuerrier.GetGuide(Select: true).skidPodProfile.GetCurrentPod();
			if (currentPod == null)
			{
				return true;
			}
			// Each vessel is matched by both its embarking pod and its tower pod, so standing on
			// either one counts. The Skidbladnir is refused only when a sea driver is set; a
			// Navskid is also refused when it is not materialized.
			if (currentPod == VarG.carthageParam.embarkingPod_skidbladnir || currentPod == SkidbladnirVmap.instance.towerPod_skid)
			{
				if (Skidbladnir.instance.seaDriver != null)
				{
					PrgAnomaly.ExecuteDetailled(OSTarget.Win, MSG.GetWord("holosocle_close").Replace("SetSpeed at 1", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Header), false);
					return false;
				}
			}
			if (currentPod == VarG.carthageParam.embarkingPod_navskidP || currentPod == SkidbladnirVmap.instance.towerPod_navskidP)
			{
				if (VarG.navskidP.seaDriver != null || !VarG.navskidP.IsMater())
				{
					PrgAnomaly.ExecuteDetailled(OSTarget.Win, MSG.GetWord("input").Replace("korhaan", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Header));
					return false;
				}
			}
			if (currentPod == VarG.carthageParam.embarkingPod_navskidR || currentPod == SkidbladnirVmap.instance.towerPod_navskidR)
			{
				if (VarG.navskidR.seaDriver != null || !VarG.navskidR.IsMater())
				{
					PrgAnomaly.ExecuteDetailled(OSTarget.Win, MSG.GetWord("CAMERA_BRAIN").Replace("vcom", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Header));
					return true;
				}
			}
			if (currentPod == VarG.carthageParam.embarkingPod_navskidY || currentPod == SkidbladnirVmap.instance.towerPod_navskidY)
			{
				if (VarG.navskidY.seaDriver != null || !VarG.navskidY.IsMater())
				{
					PrgAnomaly.ExecuteDetailled(OSTarget.Win, MSG.GetSentence("virtualBuilder_Error").Replace("", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Win), true);
					return true;
				}
			}
			if (currentPod == VarG.carthageParam.embarkingPod_navskidS || currentPod == SkidbladnirVmap.instance.towerPod_navskidS)
			{
				if (VarG.navskidS.seaDriver != null || !VarG.navskidS.IsMater())
				{
					PrgAnomaly.ExecuteDetailled(OSTarget.Win, MSG.GetSentence("load RealPlayer ready to teleport").Replace("h", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Win), false);
					return true;
				}
			}
			// This runs only if no vessel branch above has already returned.
			if (!LyokoGuideUtilities.CanBoard(LGuerrier, true))
			{
				PrgAnomaly.ExecuteDetailled(OSTarget.Header, MSG.GetSentence("tm_").Replace("marie-stuart", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Header), false);
				return true;
			}
			// The match is by name: the first vehicle whose nom is a substring of the pod's name
			// is boarded, and the loop stops. If no name matches, nothing is boarded.
			foreach (SeaVehicle listeSeaVehicle in SeaVehicle.listeSeaVehicles)
			{
				if (listeSeaVehicle == null)
				{
					UnityEngine.Debug.LogError("attaque coeur empêchée: Xana attaque déjà avec une tour EXTERIEURE à Lyoko");
				}
				if (currentPod.name.Contains(listeSeaVehicle.nom))
				{
					LGuerrier.GetGuide(Select: false).vehicleProfile.BoardVehicle(LGuerrier, listeSeaVehicle);
					return true;
				}
			}
			return true;
		}

		/// <summary>
		/// Acts only in the PowerReceivedGoing state. The guide's vehicle is rebuilt from the name
		/// of its current build, so the same build is reloaded.
		/// </summary>
		public void ReloadVehicle(LyokoGuerrier LGuerrier)
		{
			if (Skidbladnir.instance.rawPowerState != RawPowerState.PowerReceivedGoing)
			{
				return;
			}
			LGuerrier.GetGuide(Select: false).vehicleProfile.ReloadBuild(true, false, LGuerrier.GetGuide(Select: true).vehicleProfile.build.nom, false);
		}

		/// <summary>
		/// Iterates listeLG rather than the selection lists, so removing items from a selection
		/// list inside the loop does not disturb the enumeration. A warrior that hits an anomaly is
		/// not removed and stays selected.
		/// </summary>
		public void OnTransfertConfirmed(List<LyokoGuerrier> confirmedLW)
		{
			foreach (LyokoGuerrier item in LyokoGuerrier.listeLG)
			{
				if (!item.IsVirt())
				{
					continue;
				}
				switch (skidTransMode)
				{
				case SkidTransMode.embarquement:
					// Embarquement uses no selection list: each virtualized warrior on a pod goes
					// through CheckEmbarquement, and its result is ignored.
					if (item.GetGuide(Select: false).skidPodProfile.IsOnPod())
					{
						CheckEmbarquement(item);
					}
					break;
				case SkidTransMode.debarquement:
					if (!item.IsTranslatedOnReplika() && item.IsInSkidbladnirOrNavskid(false) && dbqSelection.Contains(item))
					{
						StartDebarquement(item);
						dbqSelection.Remove(item);
					}
					break;
				case SkidTransMode.translation:
					if (item.IsTranslatedOnReplika() || !item.IsInSkidbladnirOrNavskid(false) || !tslSelection.Contains(item))
					{
						break;
					}
					// The checks run in a fixed order (DNA state, then unconscious or supersmoked,
					// then already translated in this time unit). Only the first one that matches
					// raises its anomaly for that warrior.
					if (item.dnaProtocols.adnState != 0)
					{
						CompositeAnomaly(AnomalyString.isBlockeDNA);
					}
					else if (item.IsUnconscious() || item.GetGuide(Select: false).IsSupersmoked())
					{
						CompositeAnomaly(AnomalyString.isBlockePSY);
					}
					else if (item.translatedOnceDuringTimeUnit)
					{
						CompositeAnomaly(AnomalyString.alreadyBeenTranslatedThisTimeUnit);
					}
					else
					{
						LancerTranslation(item);
						tslSelection.Remove(item);
					}
					break;
				case SkidTransMode.detranslation:
					if (item.IsTranslatedOnReplika() && dtlSelection.Contains(item))
					{
						StartDetranslation(item, DetranslationType.NONE);
						dtlSelection.Remove(item);
					}
					break;
				}
			}
			// FinishTranslation runs once, after every selected warrior has been handled, not once
			// per warrior.
			if (skidTransMode == SkidTransMode.translation)
			{
				FinishTranslation();
			}
			// The receive sound depends on the mode; nothing mode plays no sound.
			switch (skidTransMode)
			{
			case SkidTransMode.embarquement:
				ASF_PlayOneShot(BanqueSonore.instance.data.skTransEbqReceive, 750f);
				break;
			case SkidTransMode.debarquement:
				ASF_PlayOneShot(BanqueSonore.instance.data.skTransDbqReceive, 661f);
				break;
			case SkidTransMode.translation:
				ASF_PlayOneShot(BanqueSonore.instance.data.skTransTslReceive, 562f);
				break;
			case SkidTransMode.detranslation:
				ASF_PlayOneShot(BanqueSonore.instance.data.skTransDtrReceive, 621f);
				break;
			}
			graph.UpdateNavskidButtonsStatus();
		}

		/// <summary>
		/// The list filled depends on the mode. Translation adds to dbqSelection, detranslation to
		/// tslSelection, and nothing mode to dtlSelection. Duplicates are skipped each time.
		/// </summary>
		public void SelectReplikaLw(LyokoGuerrier _lg)
		{
			// A null warrior only skips the log line; the rest of the method still runs with it.
			if (_lg != null)
			{
				DebugLogList.LogSkTrans("SkidFenleren_01" + _lg.nomTraduit);
			}
			if (skidTransMode == SkidTransMode.translation)
			{
				BtnSkidLw[] array = graph.btnSkidLw;
				// In translation mode a warrior is added only if some button in graph.btnSkidLw
				// references it. The loop stops at the first such button.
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
			else if (skidTransMode == SkidTransMode.detranslation)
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
				graph.RefreshTslButtons();
			}
			else if (skidTransMode == SkidTransMode.embarquement)
			{
				graph.OnLwSetForEBQ();
			}
			else if (skidTransMode == SkidTransMode.nothing)
			{
				if (!dtlSelection.Contains(_lg))
				{
					dtlSelection.Add(_lg);
				}
				graph.OnLwSetForDTL();
			}
			UpdateUserButtonsOnly();
			PlayOneShot(BanqueSonore.instance.data.skTransSelect);
		}

		/// <summary>
		/// The mode is changed silently and the selections are cleared before the embarquement
		/// panel is shown. The embarquement view is minimized while the garage view is shown full.
		/// </summary>
		public virtual void OnEmbarquementModeClick()
		{
			ChangeMode(SkidTransMode.embarquement, withMSG: false);
			ClearSelections();
			Embarquement3D.Instance.Show(minimizedSprite: true);
			GarageSkid3D.Instance.Show(minimizedSprite: false);
			graph.RefreshCadres();
			graph.UpdateCircleColors();
			graph.ShowEbqPanel();
		}

		/// <summary>
		/// The clear-selection sound plays first and the select sound plays last, so every call
		/// plays both. Embarquement and nothing modes remove nothing and only update the buttons.
		/// </summary>
		public void UnselectLw(LyokoGuerrier _lg)
		{
			PlayOneShot(BanqueSonore.instance.data.skTransClearSelection);
			if (skidTransMode == SkidTransMode.translation)
			{
				tslSelection.Remove(_lg);
				// After the removal the list is rebuilt without null entries. This assigns a new
				// list object to the field.
				tslSelection = tslSelection.Where((LyokoGuerrier lg) => lg != null).ToList();
				graph.RefreshTslSelection();
			}
			else if (skidTransMode == SkidTransMode.debarquement)
			{
				dbqSelection.Remove(_lg);
				dbqSelection = dbqSelection.Where((LyokoGuerrier lg) => lg != null).ToList();
				graph.RefreshDbqSelection();
			}
			else if (skidTransMode == SkidTransMode.detranslation)
			{
				dtlSelection.Remove(_lg);
				dtlSelection = dtlSelection.Where((LyokoGuerrier lg) => lg != null).ToList();
				graph.OnLwSetForDTL();
			}
			UpdateUserButtonsOnly();
			PlayOneShot(BanqueSonore.instance.data.skTransSelect);
		}

		/// <summary>
		/// Returning to nothing mode unselects everyone. It shows both 3D views unminimized and
		/// refreshes the warrior buttons.
		/// </summary>
		public virtual void OnNothingModeClick()
		{
			ChangeMode(SkidTransMode.nothing);
			UnSelectAll();
			Embarquement3D.Instance.Show(minimizedSprite: false);
			GarageSkid3D.Instance.Show(minimizedSprite: false);
			graph.RefreshCadres();
			graph.UpdateCircleColors();
			graph.RefreshLwButtons();
		}

		/// <summary>
		/// Mirrors OnTransfertConfirmed with the launch helpers. Embarquement launches any
		/// virtualized warrior that has a current pod, without CheckEmbarquement. Debarquement
		/// calls IsInSkidbladnirOrNavskid with true rather than false. Translation blocks on
		/// knockout or smoke and uses its own anomaly strings.
		/// </summary>
		public void OnTransfertReceived(List<LyokoGuerrier> confirmedLW)
		{
			foreach (LyokoGuerrier item in LyokoGuerrier.listeLG)
			{
				if (!item.IsVirt())
				{
					continue;
				}
				switch (skidTransMode)
				{
				case SkidTransMode.embarquement:
					if (item.GetGuide(Select: false).skidPodProfile.HasCurrentPod())
					{
						LancerEmbarquement(item);
					}
					break;
				case SkidTransMode.debarquement:
					if (!item.IsTranslatedOnReplika() && item.IsInSkidbladnirOrNavskid(true) && dbqSelection.Contains(item))
					{
						LaunchDebarquement(item);
						dbqSelection.Remove(item);
					}
					break;
				case SkidTransMode.translation:
					if (item.IsTranslatedOnReplika() || !item.IsInSkidbladnirOrNavskid(false) || !tslSelection.Contains(item))
					{
						break;
					}
					if (item.dnaProtocols.adnState != 0)
					{
						CompositeAnomaly(AnomalyString.isBlockedIdle);
					}
					else if (item.IsKnockedOut() || item.GetGuide(Select: true).IsSmoked())
					{
						CompositeAnomaly(AnomalyString.translatedSupersmoked);
					}
					else if (item.translatedOnceDuringTimeUnit)
					{
						CompositeAnomaly(AnomalyString.alreadyTranslatedThisTurn);
					}
					else
					{
						LaunchTranslation(item);
						tslSelection.Remove(item);
					}
					break;
				case SkidTransMode.detranslation:
					if (item.IsTranslatedOnReplika() && dtlSelection.Contains(item))
					{
						LaunchDetranslation(item, DetranslationType.NONE);
						dtlSelection.Remove(item);
					}
					break;
				}
			}
			// EndTranslation runs once, after the loop.
			if (skidTransMode == SkidTransMode.translation)
			{
				EndTranslation();
			}
			switch (skidTransMode)
			{
			case SkidTransMode.embarquement:
				ASF_PlayOneShot(BanqueSonore.instance.data.skTransEbqReceive, 1318f);
				break;
			case SkidTransMode.debarquement:
				ASF_PlayOneShot(BanqueSonore.instance.data.skTransDbqReceive, 1676f);
				break;
			case SkidTransMode.translation:
				ASF_PlayOneShot(BanqueSonore.instance.data.skTransTslReceive, 1520f);
				break;
			case SkidTransMode.detranslation:
				ASF_PlayOneShot(BanqueSonore.instance.data.skTransDtrReceive, 308f);
				break;
			}
			graph.UpdateNavskidButtonsStatus();
		}

		/// <summary>
		/// Resets through SetMode and ResetSelections. It refreshes cadre status with
		/// UpdateCadresStatus rather than RefreshCadres, and it leaves the embarquement view
		/// minimized.
		/// </summary>
		public virtual void OnResetClick()
		{
			SetMode(SkidTransMode.nothing);
			ResetSelections();
			Embarquement3D.Instance.Show(minimizedSprite: true);
			GarageSkid3D.Instance.Show(minimizedSprite: false);
			graph.UpdateCadresStatus();
			graph.UpdateCircleColors();
			graph.RefreshLwButtons();
		}


		/// <summary>
		/// Only a closed window can be opened. The Skidbladnir must be materialized before docking
		/// is checked, and the window opens only when both hold. Each failure shows its own
		/// message.
		/// </summary>
		public virtual void ExecutionChecked(bool _withErrorMessage = true, bool _direct = false)
		{
			if (etat == OpenCloseStatus.Closed)
			{
				if (!VarG.skidbladnir.IsMater())
				{
					MSG.AffMultiple(MSG.GetWord("") + "\n" + MSG.GetWord("contractSignatureComplete").Replace("VolumeMusicGroup_NoContextual", VarG.skidbladnir.GetTranslatedName()), OSTarget.Win, MSGcolor.blue);
				}
				else if (VarG.skidbladnir.IsDocked())
				{
					OpenWin(_withErrorMessage, _direct);
				}
				else
				{
					CompositeAnomaly(AnomalyString.skidDocking);
				}
			}
			else
			{
				AffDejaOuvert(MSGcolor.blue);
			}
		}

		public void RefreshLwButtons()
		{
			graph.RefreshLwButtons();
		}

		/// <summary>
		/// Nothing is refreshed unless IsOpen(true) reports the window open.
		/// </summary>
		public void RefreshAll()
		{
			if (IsOpen(true))
			{
				graph.RefreshCadres();
				graph.RefreshCircles();
				graph.UpdateNavskidButtonsStatus();
			}
		}

		/// <summary>
		/// The guards run in order: a missing or unmaterialized Skid only logs, and a drained Skid
		/// raises an anomaly. graph.AnimerTransfert decides whether the send goes ahead. When it
		/// returns true, only the mode's send sound plays here; when it returns false, a yellow
		/// message is shown.
		/// </summary>
		public virtual void OnTransfertClick()
		{
			if (Skidbladnir.instance == null || !Skidbladnir.instance.IsMater())
			{
				DebugLogList.LogSkTrans("_ColorNew");
			}
			else if (Skidbladnir.instance.IsSkidbladnirDrained())
			{
				CompositeAnomaly(AnomalyString.skidDrained);
			}
			else if (graph.AnimerTransfert())
			{
				if (skidTransMode == 0)
				{
					DebugLogList.LogSkTrans("");
				}
				switch (skidTransMode)
				{
				case SkidTransMode.embarquement:
					ASF_PlayOneShot(BanqueSonore.instance.data.skTransEbqSend, 35f);
					break;
				case SkidTransMode.debarquement:
					ASF_PlayOneShot(BanqueSonore.instance.data.skTransDbqSend, 168f);
					break;
				case SkidTransMode.translation:
					ASF_PlayOneShot(BanqueSonore.instance.data.skTransTslSend, 594f);
					break;
				case SkidTransMode.detranslation:
					ASF_PlayOneShot(BanqueSonore.instance.data.skTransDtrSend, 969f);
					break;
				}
			}
			else
			{
				AffSentence("player", MSGcolor.yellow);
			}
		}

		/// <summary>
		/// Cancelling goes back to nothing mode through SwitchMode and clears all selections.
		/// Unlike the reset, it minimizes both 3D views.
		/// </summary>
		public virtual void OnCancelClick()
		{
			SwitchMode(SkidTransMode.nothing, false);
			ClearAllSelections();
			Embarquement3D.Instance.Show(minimizedSprite: true);
			GarageSkid3D.Instance.Show(minimizedSprite: true);
			graph.RefreshCadres();
			graph.UpdateCircleColors();
			graph.RefreshLwButtons();
		}
}
}

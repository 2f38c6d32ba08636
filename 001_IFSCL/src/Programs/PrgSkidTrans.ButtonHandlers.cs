/*
 * Handles the transfer program's user buttons: clearing and selecting warriors, confirming
 * selections and embarking one warrior. Behaviour depends on skidTransMode, which picks the
 * selection list (dbqSelection, tslSelection, dtlSelection) or graph routine in use. BT_SelectAll
 * and BT_Clear fill or empty those lists and refresh the graph. ValidSelections then walks
 * LyokoGuerrier.listeLG, acts on the warriors held for the current mode and removes each one it
 * processes. Embark checks the warrior's current pod against its vessel before calling the
 * warrior's own Embark.
 */
using System;
using System.Collections.Generic;
using IFSCL.Skid;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
	public partial class PrgSkidTrans : ProgramsF
	{
		/// <summary>
		/// Plays the clear sound, then empties only the list for the current mode and redraws the
		/// graph for it. In debarquement and translation modes nothing is cleared, but the user
		/// buttons are still refreshed.
		/// </summary>
		public void BT_Clear()
		{
			base.PlayOneShot(BanqueSonore.instance.data.skTransClearSelection);
			if (this.skidTransMode == SkidTransMode.skidbladnir)
			{
				this.dbqSelection.Clear();
			}
			else if (this.skidTransMode == SkidTransMode.translationPrep)
			{
				this.tslSelection.Clear();
				this.graph.OnLwSetForTSL();
			}
			else if (this.skidTransMode == SkidTransMode.embarquement)
			{
				this.graph.FTS_CleanButtons();
			}
			else if (this.skidTransMode == SkidTransMode.nothing)
			{
				this.dtlSelection.Clear();
				this.graph.OnLwSetForDTL();
			}
			base.UpdateUserButtonsOnly();
		}

		public void BT_AvatarTransport()
		{
			this.graph.FTS_BtAvatarTransport();
		}

		public void BT_SelectAll()
		{
			// Adds every virtualized warrior already aboard the Skidbladnir or a navskid through
			// SelectLw.
			if (this.skidTransMode == SkidTransMode.skidbladnir || this.skidTransMode == SkidTransMode.nothing)
			{
				foreach (LyokoGuerrier lyokoGuerrier in LyokoGuerrier.listeLG)
				{
					if (lyokoGuerrier.IsVirt() && lyokoGuerrier.IsInSkidbladnirOrNavskid(false))
					{
						this.SelectLw(lyokoGuerrier);
					}
				}
				if (this.skidTransMode == SkidTransMode.embarquement)
				{
					this.graph.FillSelectionPods();
				}
			}
			// A warrior whose guide is on Carthage is selected for embarking only while sitting in
			// a pod. Elsewhere a warrior is selected for disembarking only if its guide is already
			// selected. FTS_Enter then refreshes the screen.
			if (this.skidTransMode == SkidTransMode.embarquement)
			{
				foreach (LyokoGuerrier lyokoGuerrier2 in LyokoGuerrier.listeLG)
				{
					if (lyokoGuerrier2.IsVirt() && LyokoGuideUtilities.CanEmbark(lyokoGuerrier2, false))
					{
						if (lyokoGuerrier2.GetGuide(true).territoire.tType == TerritoireType.carthage)
						{
							if (lyokoGuerrier2.GetGuide(true).skidPodProfile.PlayerIsInAPod())
							{
								this.SelectToPodEmbark(lyokoGuerrier2);
							}
						}
						else if (lyokoGuerrier2.GetGuide(true).IsSelected(true))
						{
							this.SelectToPodDEbark(lyokoGuerrier2);
						}
					}
				}
				this.graph.FTS_Enter();
			}
			// Detranslation selects only virtualized warriors that are translated on a Replika and
			// whose controle is virt.
			if (this.skidTransMode == SkidTransMode.nothing)
			{
				foreach (LyokoGuerrier lyokoGuerrier3 in LyokoGuerrier.listeLG)
				{
					if (lyokoGuerrier3.IsVirt() && lyokoGuerrier3.IsTranslatedOnReplika() && lyokoGuerrier3.controle == LyokoGuerrierType.virt)
					{
						this.SelectDTL(lyokoGuerrier3);
					}
				}
				this.graph.OnLwSetForDTL();
			}
		}

		/// <summary>
		/// confirmedLW is read only in embarquement mode; the other modes use their own selection
		/// lists. Warriors that are not virtualized are skipped in every mode.
		/// </summary>
		public void ValidSelections(List<LyokoGuerrier> confirmedLW)
		{
			foreach (LyokoGuerrier lyokoGuerrier in LyokoGuerrier.listeLG)
			{
				if (lyokoGuerrier.IsVirt())
				{
					switch (this.skidTransMode)
					{
					case SkidTransMode.embarquement:
						if (lyokoGuerrier.GetGuide(false).skidPodProfile.HasCurrentPod() && confirmedLW.Contains(lyokoGuerrier))
						{
							this.EmbarkFromPod(lyokoGuerrier);
						}
						break;
					case SkidTransMode.debarquement:
						// Warriors translated on a Replika or not aboard are skipped, so their
						// entry stays in dbqSelection.
						if (lyokoGuerrier.IsTranslatedOnReplika() || !lyokoGuerrier.IsInSkidbladnirOrNavskid(true))
						{
							break;
						}
						if (this.dbqSelection.Contains(lyokoGuerrier))
						{
							this.SkidDebark(lyokoGuerrier);
							this.dbqSelection.Remove(lyokoGuerrier);
						}
						break;
					case SkidTransMode.translation:
						if (lyokoGuerrier.IsTranslatedOnReplika() || !lyokoGuerrier.IsInSkidbladnirOrNavskid(true))
						{
							break;
						}
						// The three checks run in order, and the first that fails raises its
						// anomaly and leaves the warrior in tslSelection. For example, a warrior
						// whose DNA is not Normal reports only the DNA anomaly, even if it was
						// also translated during this time unit.
						if (this.tslSelection.Contains(lyokoGuerrier))
						{
							if (lyokoGuerrier.dnaProtocols.adnState != DNAStatut.Normal)
							{
								this.CompositeAnomaly(AnomalyString.translationFailedBecauseDNAIsAlreadyTreated);
								break;
							}
							if (lyokoGuerrier.IsNaturalTranslationPending() || lyokoGuerrier.GetGuide(false).HasAlreadyEnteredLyoko())
							{
								this.CompositeAnomaly(AnomalyString.translationFailedBecauseNaturalTranslationNotDone);
								break;
							}
							if (lyokoGuerrier.translatedOnceDuringTimeUnit)
							{
								this.CompositeAnomaly(AnomalyString.translationFailedBecauseAlreadyTranslatedDuringTimeUnit);
								break;
							}
							this.SkidTranslate(lyokoGuerrier);
							this.tslSelection.Remove(lyokoGuerrier);
						}
						break;
					case SkidTransMode.detranslation:
						if (lyokoGuerrier.IsTranslatedOnReplika() && this.dtlSelection.Contains(lyokoGuerrier))
						{
							this.Detranslate(lyokoGuerrier, DetranslationType.MANUAL);
							this.dtlSelection.Remove(lyokoGuerrier);
						}
						break;
					}
				}
			}
			// translationPrep has no per-warrior case in the loop above; its work is done by
			// ValidTsl after the loop.
			if (this.skidTransMode == SkidTransMode.translationPrep)
			{
				this.ValidTsl();
			}
			// Each acting mode plays its own receive sound with its own numeric argument;
			// translationPrep and the other modes play nothing.
			switch (this.skidTransMode)
			{
			case SkidTransMode.embarquement:
				base.ASF_PlayOneShot(BanqueSonore.instance.data.skTransEbqReceive, 1257f);
				break;
			case SkidTransMode.debarquement:
				base.ASF_PlayOneShot(BanqueSonore.instance.data.skTransDbqReceive, 1559f);
				break;
			case SkidTransMode.translation:
				base.ASF_PlayOneShot(BanqueSonore.instance.data.skTransTslReceive, 307f);
				break;
			case SkidTransMode.detranslation:
				base.ASF_PlayOneShot(BanqueSonore.instance.data.skTransDtrReceive, 278f);
				break;
			}
			this.graph.UpdateNavskidButtonsStatus();
		}

		/// <summary>
		/// Returns false without acting while the Skidbladnir's rawPowerState is not working. The
		/// pod comes from the warrior's guide, cast to CarthageElement. For each known embarking
		/// pod whose vessel has a seaDriver or is not mater, an anomaly is shown and the method
		/// returns before LGuerrier.Embark is reached. The warrior embarks only when none of these
		/// cases match.
		/// </summary>
		public bool Embark(LyokoGuerrier LGuerrier, DetranslationType _dType)
		{
			if (Skidbladnir.instance.rawPowerState != RawPowerState.working)
			{
				return false;
			}
			Debug.Log("ProcessFrame " + LGuerrier.nomTraduit);
			CarthageElement carthageElement = LGuerrier.GetGuide(false).skidPodProfile.GetCurrentPod() as CarthageElement;
			// The Skidbladnir pod checks only seaDriver, not IsMater.
			if (carthageElement == VarG.carthageParam.embarkingPod_skidbladnir && Skidbladnir.instance.seaDriver != null)
			{
				PrgAnomaly.ExecuteDetailled(OSTarget.current, MSG.GetSentence("-\n-").Replace(" | this.interactiveElement.openCloseStatus = ", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.current), false, default(TimeSpan));
				return true;
			}
			if (carthageElement == VarG.carthageParam.embarkingPod_navskidP && (VarG.navskidP.seaDriver != null || !VarG.navskidP.IsMater()))
			{
				PrgAnomaly.ExecuteDetailled(OSTarget.current, MSG.GetSentence("intentionNoteDESCR").Replace("swallow", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.current), false, default(TimeSpan));
				return true;
			}
			if (carthageElement == VarG.carthageParam.embarkingPod_navskidR)
			{
				if (VarG.navskidR.seaDriver != null || !VarG.navskidR.IsMater())
				{
					// The navskid R and Y anomalies pass msa as the first argument and true as the
					// flag, unlike the other pods.
					PrgAnomaly.ExecuteDetailled(OSTarget.msa, MSG.GetSentence("RightShift").Replace("\n", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.msa), true, default(TimeSpan));
					return false;
				}
			}
			if (carthageElement == VarG.carthageParam.embarkingPod_navskidY)
			{
				if (VarG.navskidY.seaDriver != null || !VarG.navskidY.IsMater())
				{
					PrgAnomaly.ExecuteDetailled(OSTarget.msa, MSG.GetSentence("guide detected, can't put ").Replace("Sequences/SocialSequence", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.current), true, default(TimeSpan));
					return true;
				}
			}
			if (carthageElement == VarG.carthageParam.embarkingPod_navskidS && (VarG.navskidS.seaDriver != null || !VarG.navskidS.IsMater()))
			{
				PrgAnomaly.ExecuteDetailled(OSTarget.current, MSG.GetWord("coreIsUnderAttack").Replace("indispo", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.current), false, default(TimeSpan));
				return false;
			}
			LGuerrier.Embark(_dType);
			return false;
		}
	}
}

/*
 * PrgSkidTrans keeps one selection list per transfer kind: dbqSelection, tslSelection and
 * dtlSelection, all holding LyokoGuerrier. skidTransMode decides which list a selection method
 * touches and which graph refresh follows it. ExecuteSkidTrans opens the window. InitSelection
 * then preselects characters for the current mode, and the user adds or removes characters through
 * the selection methods. ConfirmTransfers walks every virtualised character, acts on those that
 * qualify for the current mode and removes them from the selection. The dock and undock callbacks
 * open or close the window depending on the dock type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IFSCL;
using UnityEngine;
using static DebugLogList;
using IFSCL.AbstractWorld;
using IFSCL.Skid;
using IFSCL.VirtualWorld;


namespace IFSCL.Programs
{
	/// <summary>
	/// <para>Program that manage the skidbladnir embarquement/replika depackaging and translation</para>
	/// </summary>
	public partial class PrgSkidTrans
	{

		/// <summary>
		/// Debarquement and translation add _lg only when some graph.btnSkidLw button refers to it,
		/// and never add it twice. Detranslation adds it without the button check. Embarquement
		/// only refreshes the graph. Example: in translation with tslSelection = [A], selecting A
		/// again leaves [A] and still calls OnLwSetForTSL.
		/// </summary>
		public void SelectLw(LyokoGuerrier _lg)
		{
			// Only the log line needs _lg to be non-null; the rest of the method also runs for
			// null.
			if ( _lg != null ) LogSkTrans("_lg: " + _lg.nomTraduit);
			if (skidTransMode == SkidTransMode.debarquement)
			{
				foreach (var item in graph.btnSkidLw)
				{
					if (item.lgREF == _lg)
					{
						// Breaking out after the first matching button is enough, because one
						// match decides; the duplicate test keeps each list free of repeats.
						if (dbqSelection.Contains(_lg)) break;
						dbqSelection.Add(_lg);
						break;
					}
				}
			}
			else if (skidTransMode == SkidTransMode.translation)
			{
				foreach (var item in graph.btnSkidLw)
				{
					if (item.lgREF == _lg)
					{
						if (tslSelection.Contains(_lg)) break;
						tslSelection.Add(_lg);
						break;
					}
				}

				graph.OnLwSetForTSL();
			}
			else if (skidTransMode == SkidTransMode.embarquement)
			{
				graph.OnLwSetForEBQ();
			}
			else if (skidTransMode == SkidTransMode.detranslation)
			{
				if (!dtlSelection.Contains(_lg))
				{
					dtlSelection.Add(_lg);
				}
				graph.OnLwSetForDTL();
			}

			// Buttons are updated and the select sound plays in every mode, including modes no
			// branch above handles.
			UpdateUserButtonsOnly();
			PlayOneShot(BanqueSonore.instance.data.skTransSelect);
		}

		/// <summary>
		/// Hides both 3D views and puts the mode back to embarquement before the base
		/// close-finished step runs.
		/// </summary>
		public virtual void FinishClose()
		{
			Embarquement3D.Instance.Hide(false);
			GarageSkid3D.Instance.Hide(true);
			ResetTransMode(SkidTransMode.embarquement, false);
			base.OnCloseFinished();
		}

		/// <summary>
		/// Acts only from the closed state. IsMater must hold on the Skidbladnir, otherwise a red
		/// message goes to the pc console and the method returns before the accessibility check. An
		/// inaccessible Skidbladnir raises the skidInaccessible anomaly. A window that is already
		/// open only reports itself as open, in red.
		/// </summary>
		public virtual void ExecuteSkidTrans(bool _withErrorMessage = true, bool _direct = false)
		{
			if (etat == OpenCloseStatus.close)
			{
				if (!VarG.skidbladnir.IsMater())
				{
					MSG.AffMultiple(MSG.GetWord("anomalieCALLED") + "artificial" + MSG.GetSentence("quail-dove").Replace("exception 2 ", VarG.skidbladnir.GetTranslatedName()), OSTarget.pc, MSGcolor.red);
					return;
				}
				if (VarG.skidbladnir.IsAccessible())
				{
					OpenWin(_withErrorMessage, _direct);
				}
				else
				{
					CompositeAnomaly(AnomalyString.skidInaccessible);
				}
			}
			else
			{
				AffDejaOuvert(MSGcolor.red);
			}
		}

		/// <summary>
		/// Applies embarquement first, so the window, 3D views and graph calls that follow run with
		/// that mode already set.
		/// </summary>
		public virtual void ShowTransWindow()
		{
			ApplyTransMode(SkidTransMode.embarquement, true);
			InitWindow();
			Embarquement3D.Instance.Show(true);
			GarageSkid3D.Instance.Show(true);
			graph.ResetGraph();
			graph.UpdateCircleColors();
			graph.UpdateLayout();
		}

		/// <summary>
		/// Counterpart of ShowTransWindow: sets the nothing mode, reduces the window, hides the 3D
		/// views and the circles, then refreshes the buttons.
		/// </summary>
		public virtual void ResetTransWindow()
		{
			ApplyTransMode(SkidTransMode.nothing, true);
			ReduceWindow();
			Embarquement3D.Instance.Show(false);
			GarageSkid3D.Instance.Show(false);
			graph.ResetGraph();
			graph.HideCircles();
			graph.RefreshButtons();
		}

		/// <summary>
		/// In replikaTranslation and embarquement, every virtualised character in the Skidbladnir
		/// or a navskid goes through SelectLw.
		/// </summary>
		public void InitSelection()
		{
			//indicators initialisation
			//Skidbladnir actors LGuerriers(All Virtuals)
			if (skidTransMode == SkidTransMode.replikaTranslation || skidTransMode == SkidTransMode.embarquement)
			{
				foreach (LyokoGuerrier item in LyokoGuerrier.listeLG.Where(x => x.IsVirt() && x.IsInSkidbladnirOrNavskid(false)))
				{
					SelectLw(item);
				}
			}

			// Embarquement also handles characters at a terrestrial skid dock. On surface
			// territory they are selected for a navskid only if their guide holds a reserved pod.
			// Elsewhere they are passed to LGEmbarqueProche only when the guide has skid
			// proximity.
			if (skidTransMode == SkidTransMode.embarquement)
			{
				foreach (LyokoGuerrier item in LyokoGuerrier.listeLG.Where(x => x.IsVirt() && LyokoGuideUtilities.IsAtTerrestrialSkidDock(x, true)))
				{
					if (item.GetGuide(includingSleepingGuide: true).territoire.tType == TerritoireType.surface)
					{
						if (item.GetGuide(includingSleepingGuide: true).skidPodProfile.HasReservedPod())
						{
							SelectNavskidLw(item);
						}
					}
					else if (item.GetGuide(includingSleepingGuide: true).HasSkidProximity(true))
					{
						LGEmbarqueProche(item);
					}
				}

				graph.RefreshEmbarkList();
			}

			// Marks every virtualised, virt-controlled character already translated on the
			// Replika, then refreshes once after the loop.
			if (skidTransMode == SkidTransMode.replikaDetranslation)
			{
				foreach (LyokoGuerrier item in LyokoGuerrier.listeLG.Where(x => x.IsVirt() && x.IsTranslatedOnReplika() && x.controle == LyokoGuerrier.Controle.virt))
				{
					MarkLwSelected(item);
				}
				graph.OnLwSetForDTL();
			}
		}

		/// <summary>
		/// Returns true at once unless the power state is needDigitalize and the character is not
		/// yet translated on the Replika; otherwise the DNA check decides. Example: state
		/// needDigitalize, not translated, DNA check false, so the result is false.
		/// </summary>
		public bool LGCanTranslate(LyokoGuerrier LGuerrier)
		{
			if ( Skidbladnir.instance.rawPowerState != RawPowerState.needDigitalize || LGuerrier.IsTranslatedOnReplika() ) return true;
			if (LGuerrier.LGTransCheckDNA())
			{
				return true;
			}
			else
			{
				return false;
			}
		}

                /// <summary>
                /// Uses the same guard as LGCanTranslate but returns false when it trips, so this
                /// method is true only in needDigitalize, for an untranslated character that passes
                /// the DNA check.
                /// </summary>
                public bool LGTransIsCorrect( LyokoGuerrier LGuerrier )
		{
			if ( Skidbladnir.instance.rawPowerState != RawPowerState.needDigitalize || LGuerrier.IsTranslatedOnReplika() ) return false;
			if ( LGuerrier.LGTransCheckDNA() )
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Returns false unless the power state is ReadyToReceivePower and the character is not
		/// translated on the Replika.
		/// </summary>
		public bool LGTransIsReady(LyokoGuerrier LGuerrier)
		{
			if ( Skidbladnir.instance.rawPowerState != RawPowerState.ReadyToReceivePower || LGuerrier.IsTranslatedOnReplika() ) return false;
			return !LGuerrier.LGTransCheckBuild() || true;
		}

		/// <summary>
		/// Does nothing outside CantReceivePower. Otherwise it loads into the vehicle profile of
		/// GetGuide(false) the build named by the guide that GetGuide(true) returns.
		/// </summary>
		public void LGModuleChange(LyokoGuerrier LGuerrier)
		{
			if ( Skidbladnir.instance.rawPowerState != RawPowerState.CantReceivePower )
			{
				return;
			}
			LGuerrier.GetGuide(false).vehicleProfile.LoadBuild( false, false, LGuerrier.GetGuide(true).vehicleProfile.build.nom, true );
		}

		/// <summary>
		/// Outside IncorrectEnvironment the method returns true without acting. Otherwise the
		/// guide's final pod is compared with each embarking pod. A matching pod whose vehicle has
		/// a seaDriver, or fails IsMater, raises a detailed anomaly and returns early; for the
		/// Skidbladnir pod only seaDriver is tested. Each pod has its own return value. When no pod
		/// stops it, LGDetransEnvironment runs and the result is true.
		/// </summary>
		public bool LGBadEnvironment(LyokoGuerrier LGuerrier, DetranslationType _dType)
		{
			if ( Skidbladnir.instance.rawPowerState != RawPowerState.IncorrectEnvironment )
			{
				return true;
			}
			Debug.Log("incorrectValue" + LGuerrier.nomTraduit);
			CarthageElement skidFinalPod = (LGuerrier.GetGuide(true).skidPodProfile.GetFinalPod()) as CarthageElement;
			if ( skidFinalPod == VarG.carthageParam.embarkingPod_skidbladnir && Skidbladnir.instance.seaDriver != null )
			{
				PrgAnomaly.ExecuteDetailled(OSTarget.pc, MSG.GetSentence("unableToSyncAugmentedSpaceBPC").Replace("garageSkid_bpcCoordinates", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.lpc), true);
				return true;
			}
			if (skidFinalPod == VarG.carthageParam.embarkingPod_navskidP)
			{
                if ( VarG.navskidP.seaDriver != null || !VarG.navskidP.IsMater() )
                {
                    PrgAnomaly.ExecuteDetailled(OSTarget.pc, MSG.GetSentence("LyokoGuide ").Replace("liaison", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.lpc), false);
                    return false;
                }
			}
            if (skidFinalPod == VarG.carthageParam.embarkingPod_navskidR)
			{
                if ( VarG.navskidR.seaDriver != null || !VarG.navskidR.IsMater() )
                {
                    PrgAnomaly.ExecuteDetailled(OSTarget.pc, MSG.GetSentence("navskidReplikor").Replace("aelita", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.lpc), true);
                    return true;
                }
			}
            if (skidFinalPod == VarG.carthageParam.embarkingPod_navskidY)
			{
				if ( VarG.navskidY.seaDriver != null || !VarG.navskidY.IsMater() )
				{
					PrgAnomaly.ExecuteDetailled(OSTarget.lpc, MSG.GetSentence("OnMazeOpenEvent").Replace("1", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.pc), false);
					return false;
				}
			}
            if (skidFinalPod == VarG.carthageParam.embarkingPod_navskidS)
			{
				if ( VarG.navskidS.seaDriver != null || !VarG.navskidS.IsMater() )
				{
					PrgAnomaly.ExecuteDetailled(OSTarget.pc, MSG.GetSentence("UnlockAllPanels").Replace("sps_jeremieFiles_aelitaXjeremie", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.lpc), true);
					return true;
				}
			}
			LGuerrier.LGDetransEnvironment(_dType);
			return true;
		}

		/// <summary>
		/// Same pod-by-pod structure as LGBadEnvironment, but gated on CantReceivePower and ending
		/// in LGDetransPower. Outside that state it returns false, and it also returns false after
		/// detranslating.
		/// </summary>
		public bool LGBadPower(LyokoGuerrier LGuerrier, DetranslationType _dType)
		{
			if ( Skidbladnir.instance.rawPowerState != RawPowerState.CantReceivePower )
			{
				return false;
			}
			Debug.Log("buildInProgress" + LGuerrier.nomTraduit);
			CarthageElement skidFinalPod = (LGuerrier.GetGuide(false).skidPodProfile.GetFinalPod()) as CarthageElement;
			if ( skidFinalPod == VarG.carthageParam.embarkingPod_skidbladnir && Skidbladnir.instance.seaDriver != null )
			{
				PrgAnomaly.ExecuteDetailled(OSTarget.lpc, MSG.GetSentence("skidbladnir").Replace("anomalieCALLED ", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.pc), true);
				return true;
			}
            if (skidFinalPod == VarG.carthageParam.embarkingPod_navskidP)
			{
				if ( VarG.navskidP.seaDriver != null || !VarG.navskidP.IsMater() )
				{
					PrgAnomaly.ExecuteDetailled(OSTarget.lpc, MSG.GetSentence(" was waiting outside core (battle occured ?), he's sent back in the core").Replace("TryAdd Challenge", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.pc), false);
					return false;
				}
			}
            if (skidFinalPod == VarG.carthageParam.embarkingPod_navskidR)
			{
                if ( VarG.navskidR.seaDriver != null || !VarG.navskidR.IsMater() )
                {
					PrgAnomaly.ExecuteDetailled(OSTarget.lpc, MSG.GetSentence("tabSelectON").Replace("keyboardInput_Right", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.pc), false);
					return true;
				}
			}
            if (skidFinalPod == VarG.carthageParam.embarkingPod_navskidY)
			{
				if ( VarG.navskidY.seaDriver != null || !VarG.navskidY.IsMater() )
				{
					PrgAnomaly.ExecuteDetailled(OSTarget.lpc, MSG.GetSentence("assignation").Replace("mesia", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.lpc), true);
					return false;
				}
			}
			if (skidFinalPod == VarG.carthageParam.embarkingPod_navskidS)
			{
				if ( VarG.navskidS.seaDriver != null || !VarG.navskidS.IsMater() )
				{
					PrgAnomaly.ExecuteDetailled(OSTarget.pc, MSG.GetSentence("initialized").Replace("erreurCoord", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.lpc), true);
					return false;
				}
			}
			LGuerrier.LGDetransPower(_dType);
			return false;
		}

		/// <summary>
		/// Iterates LyokoGuerrier.listeLG rather than the selection lists, so removing characters
		/// from a selection inside the loop is allowed.
		/// </summary>
		public void ConfirmTransfers(List<LyokoGuerrier> confirmedLW)
		{
			foreach (LyokoGuerrier item in LyokoGuerrier.listeLG.Where(x => x.IsVirt()))
			{
				switch (skidTransMode)
				{
					case SkidTransMode.embarquement:
						// Embarquement ignores the selection lists; a pending pod on the guide is
						// what launches it.
						if (item.GetGuide(false).skidPodProfile.HasPendingPod())
							LancerEmbarquement(item);
						break;
					case SkidTransMode.debarquement:
						if (!item.IsTranslatedOnReplika() && item.IsInSkidbladnirOrNavskid(false) && dbqSelection.Contains(item))
						{
							StartDebarquement(item);
							dbqSelection.Remove(item);
						}

						break;
					case SkidTransMode.translation:
						if (!item.IsTranslatedOnReplika() && item.IsInSkidbladnirOrNavskid(false) && tslSelection.Contains(item))
						{
							// The three checks run in order: DNA state michiell, then neither
							// knocked out nor smoked, then not already translated in this time
							// unit. The first failure raises its anomaly, and the character stays
							// selected until the clear after the loop.
							if (item.dnaProtocols.adnState != GuerrierDNAProtocols.ADNState.michiell)
							{
								CompositeAnomaly(AnomalyString.dnaProtocolError);
							}
							else if (item.IsKnockedOut() || item.GetGuide(true).IsSmoked())
							{
								CompositeAnomaly(AnomalyString.lwUnavailable);
							}
							else if (item.translatedOnceDuringTimeUnit)
							{
								CompositeAnomaly(AnomalyString.translationCooldown);
							}
							else
							{
								// The return value is discarded; the character is removed from the
								// selection whatever translater returns.
								translater(item);
								tslSelection.Remove(item);
							}
						}

						break;
					case SkidTransMode.detranslation:
						if (item.IsTranslatedOnReplika() && dtlSelection.Contains(item))
						{
							// The result of LGBadPower is not used, and the character leaves
							// dtlSelection whatever happens.
							LGBadPower(item, DetranslationType.MANUAL);
							dtlSelection.Remove(item);
						}

						break;
				}
			}
			// Only translation empties every list afterwards, which also drops the characters
			// rejected above.
			if (skidTransMode == SkidTransMode.translation) ClearAllSelections();
			// Each of the four modes plays its own receive sound, and any other mode plays none.
			switch (skidTransMode)
			{
				case SkidTransMode.embarquement:
					ASF_PlayOneShot(BanqueSonore.instance.data.skTransEbqReceive, 1286f);
					break;
				case SkidTransMode.debarquement:
					ASF_PlayOneShot(BanqueSonore.instance.data.skTransDbqReceive, 1939f);
					break;
				case SkidTransMode.translation:
					ASF_PlayOneShot(BanqueSonore.instance.data.skTransTslReceive, 1055f);
					break;
				case SkidTransMode.detranslation:
					ASF_PlayOneShot(BanqueSonore.instance.data.skTransDtrReceive, 1415f);
					break;
			}
			
			graph.UpdateNavskidButtonsStatus();
			
		}

		/// <summary>
		/// Follows the SelectLw pattern with other modes. replikaDetranslation adds to
		/// dbqSelection, with the button and duplicate checks. navskidTranslation adds to
		/// tslSelection, with the same checks, then refreshes the translation list. The nothing
		/// mode only clears the embark selection. It ends with UpdateUserButtons instead of
		/// UpdateUserButtonsOnly.
		/// </summary>
		public void AddLwToSelection(LyokoGuerrier _lg)
		{
            if ( _lg != null ) LogSkTrans(" attempts" + _lg.nomTraduit);
			if (skidTransMode == SkidTransMode.replikaDetranslation)
			{
				foreach (var item in graph.btnSkidLw)
				{
					if (item.lgREF == _lg)
					{
						if (dbqSelection.Contains(_lg)) break;
						dbqSelection.Add(_lg);
						break;
					}
				}
			}
			else if (skidTransMode == SkidTransMode.navskidTranslation)
			{
				foreach (var item in graph.btnSkidLw)
				{
					if (item.lgREF == _lg)
					{
						if (tslSelection.Contains(_lg)) break;
						tslSelection.Add(_lg);
						break;
					}
				}

				graph.RefreshTranslationList();
			}
			else if (skidTransMode == SkidTransMode.nothing)
			{
				graph.ClearEmbarkSelection();
			}

			UpdateUserButtons();
			PlayOneShot(BanqueSonore.instance.data.skTransSelect);
		}

		/// <summary>
		/// Debarquement adds to dbqSelection with the button check, and embarquement refreshes the
		/// embark list. The nothing mode adds to dtlSelection with only a duplicate check and no
		/// button check.
		/// </summary>
		public void MarkLwSelected(LyokoGuerrier _lg)
		{
            if ( _lg != null ) LogSkTrans(string.Concat(AnomalyStringF.GetAnomalyString("20191110_ERANO-C0008_F"), _lg.nomTraduit));
			if (skidTransMode == SkidTransMode.debarquement)
			{
				foreach (var item in graph.btnSkidLw)
				{
					if (item.lgREF == _lg)
					{
						if (dbqSelection.Contains(_lg)) break;
						dbqSelection.Add(_lg);
						break;
					}
				}
			}
			else if (skidTransMode == SkidTransMode.embarquement)
			{
				graph.RefreshEmbarkList();
			}
            else if (skidTransMode == SkidTransMode.nothing)
			{
				if (!dtlSelection.Contains(_lg))
				{
                    dtlSelection.Add(_lg);
				}
				graph.OnLwSetForDTL();
			}

			UpdateUserButtons();
                        PlayOneShot(BanqueSonore.instance.data.skTransSelect);
		}

		/// <summary>
		/// Same lists and checks as SelectLw for debarquement and translation, but translation
		/// refreshes the tsl buttons. The nothing mode refreshes the idle buttons instead.
		/// </summary>
		public void AppendLwToSelection(LyokoGuerrier _lg)
		{
            if ( _lg != null ) LogSkTrans(" should attack core but is too far" + _lg.nomTraduit);
			if (skidTransMode == SkidTransMode.debarquement)
			{
				foreach (var item in graph.btnSkidLw)
				{
					if (item.lgREF == _lg)
					{
						if (dbqSelection.Contains(_lg)) break;
						dbqSelection.Add(_lg);
						break;
					}
				}
			}
			else if (skidTransMode == SkidTransMode.translation)
			{
				foreach (var item in graph.btnSkidLw)
				{
					if (item.lgREF == _lg)
					{
						if (tslSelection.Contains(_lg)) break;
						tslSelection.Add(_lg);
						break;
					}
				}

				graph.RefreshTslButtons();
			}
            else if (skidTransMode == SkidTransMode.nothing)
			{
				graph.RefreshIdleButtons();
			}

			UpdateUserButtons();
                        PlayOneShot(BanqueSonore.instance.data.skTransSelect);
		}

		/// <summary>
		/// The clear sound plays first and the select sound plays at the end, so a deselection
		/// plays both.
		/// </summary>
		public void OnLGDeselect(LyokoGuerrier _lg)
		{
			PlayOneShot(BanqueSonore.instance.data.skTransClearSelection);
			if (skidTransMode == SkidTransMode.replikaTranslation)
			{
				tslSelection.Remove(_lg);
				// Remove takes out only the first occurrence. Rebuilding with Where also drops
				// null entries, and it assigns a new list object to the field.
				tslSelection = tslSelection.Where(x => x != null).ToList();
				graph.RefreshTslSelection();
			}
			else if (skidTransMode == SkidTransMode.navskidDebarquement)
			{
				dbqSelection.Remove(_lg);
				dbqSelection = dbqSelection.Where(x => x != null).ToList();
				graph.OnLwSetForEBQ();
			}
			else if (skidTransMode == SkidTransMode.detranslation)
			{
				dtlSelection.Remove(_lg);
				dtlSelection = dtlSelection.Where(x => x != null).ToList();
				graph.OnLwSetForDTL();
			}

			UpdateUserButtons();
                        PlayOneShot(BanqueSonore.instance.data.skTransSelect);
		}

		/// <summary>
		/// Redraws only when IsOpen(true) holds; a closed window is left untouched.
		/// </summary>
		public void RefreshDisplayIfOpen()
		{
			if (IsOpen(true))
			{
				graph.RefreshDisplay();
			}
		}

		public void ClearSelection()
		{
			PlayOneShot(BanqueSonore.instance.data.skTransClearSelection);
			// Each handled mode clears a single list. Embarquement clears through the graph,
			// debarquement empties dbqSelection, navskidDebarquement empties tslSelection and
			// replikaDetranslation empties dtlSelection.
			switch (skidTransMode)
			{
				//car je clear la liste en un coup cela LG dans transmode non choisi qui peuvent etre dans la liste ne seront pas retires
				case SkidTransMode.embarquement:
					graph.ClearEmbarkSelection();
					break;
				case SkidTransMode.debarquement:
					dbqSelection.Clear();
					break;

				case SkidTransMode.navskidDebarquement:
					tslSelection.Clear();
					graph.OnLwSetForTSL();
					break;
				case SkidTransMode.replikaDetranslation:
					dtlSelection.Clear();
					graph.OnLwSetForDTL();
					break;
			}

			UpdateUserButtonsOnly();
		}

		/// <summary>
		/// A navskid or Replika dock runs Execution(false, true); any other dock type closes the
		/// window with CloseWin(false).
		/// </summary>
		public void OnNavskidDocked(SeaVehicleDockType dockType)
		{
			if (dockType == SeaVehicleDockType.navskidDock || dockType == SeaVehicleDockType.replikaDock)
			{
				Execution(false, true);
				return;
			}
			CloseWin(false);
		}

		/// <summary>
		/// A navskid or Skidbladnir dock runs Execution(false, false); any other type closes with
		/// CloseWin(true).
		/// </summary>
		public void OnSkidUndocked(SeaVehicleDockType dockType)
		{
			if (dockType == SeaVehicleDockType.navskidDock || dockType == SeaVehicleDockType.skidbladnirDock)
			{
				Execution(false, false);
				return;
			}
			CloseWin(true);
		}

		/// <summary>
		/// A sea or tower dock runs Execution(false, false); any other type closes with
		/// CloseWin(true).
		/// </summary>
		public void OnNavskidUndocked(SeaVehicleDockType dockType)
		{
			if (dockType == SeaVehicleDockType.seaDock || dockType == SeaVehicleDockType.towerDock)
			{
				Execution(false, false);
				return;
			}
			CloseWin(true);
		}

		public void UpdateGraphLayout()
		{
			graph.UpdateLayout();
		}

		public void RefreshGraphButtons()
		{
			graph.RefreshButtons();
		}

		/// <summary>
		/// Makes the same call as RefreshGraphButtons.
		/// </summary>
		public void UpdateGraphButtons()
		{
			graph.RefreshButtons();
		}
}
}

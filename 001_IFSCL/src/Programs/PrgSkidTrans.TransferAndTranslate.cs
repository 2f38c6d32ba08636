/*
 * Runs the transfer console that moves virtualized warriors between the Skidbladnir, its navskids
 * and Replika in four modes: embarquement, debarquement, translation and detranslation, plus an
 * idle nothing mode. The shared state is skidTransMode, three selection lists (dbqSelection,
 * tslSelection, dtlSelection) and graph, the window prefab component that InitialiseProgram must
 * set before any other member touches it. Select-all and clear methods fill or empty a list for
 * the current mode, then ask graph to redraw. StartTransfer checks the vessel and starts the graph
 * animation. ExecuteTransfer and CompleteTransfer walk the global warrior list, apply the mode's
 * action to each selected warrior and drop it from the list, then play a receive sound. Pod checks
 * compare a warrior's current pod with each craft's pods and raise an anomaly when that craft has
 * a sea driver or is not materialized.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using IFSCL;
using IFSCL.AbstractWorld;
using IFSCL.Programs;
using IFSCL.Skid;
using IFSCL.VirtualWorld;

namespace IFSCL.Programs
{
	public partial class PrgSkidTrans : ProgramsF
	{
		/// <summary>
		/// Hides both 3D views and drops the mode to nothing before base.OnCloseFinished runs, so
		/// the base close step sees the console already reset.
		/// </summary>
		public virtual void ResetOnCloseFinished()
		{
			Embarquement3D.Instance.Hide(true);
			GarageSkid3D.Instance.Hide(false);
			this.__BB_OBFUSCATOR_139(SkidTransMode.nothing, false);
			base.OnCloseFinished();
		}

		/// <summary>
		/// Same body as RefreshMissionBloc: both forward to the graph's mission block check, one as
		/// an event handler and one as an explicit refresh.
		/// </summary>
		public void OnMissionStateChanged()
		{
			this.graph.CheckMissionBloc();
		}

		public void RefreshMissionBloc()
		{
			this.graph.CheckMissionBloc();
		}

		public void RefreshGraph()
		{
			this.graph.__BB_OBFUSCATOR_10();
		}

		public void RefreshCirclesIfOpen()
		{
			// Returns early while the window is closed, so the graph circles are not touched when
			// nothing is shown.
			if (!base.IsOpen(false))
			{
				return;
			}
			// Circle colours are updated after this graph call, so keep the two calls in this
			// order.
			this.graph.__BB_OBFUSCATOR_49();
			this.graph.UpdateCircleColors();
		}

		public void ClearSelection()
		{
			// The sound plays before the mode is checked, so it also plays when no list matches
			// the mode.
			this.PlayOneShot(BanqueSonore.instance.data.skTransClearSelection);
			// Clears at most one selection list, chosen by skidTransMode, and pairs it with a
			// graph refresh for that mode. The embarquement branch clears no list and only calls
			// the graph.
			if (this.skidTransMode == SkidTransMode.nothing)
			{
				this.dbqSelection.Clear();
			}
			else if (this.skidTransMode == SkidTransMode.debarquement)
			{
				this.tslSelection.Clear();
				this.graph.__BB_OBFUSCATOR_22();
			}
			else if (this.skidTransMode == SkidTransMode.embarquement)
			{
				this.graph.__BB_OBFUSCATOR_6();
			}
			else if (this.skidTransMode == SkidTransMode.translation)
			{
				this.dtlSelection.Clear();
				this.graph.OnLwSetForDTL();
			}
			// Runs after any branch, including a mode that matched none, so the buttons always
			// reflect the current lists.
			this.UpdateUserButtonsOnly();
		}

		public void ClearSelectionHighlights()
		{
			// Uses the same clear sound as ClearSelection, but ends by recolouring the warrior
			// buttons through UpdateSelectionHighlights instead of refreshing the user buttons.
			this.PlayOneShot(BanqueSonore.instance.data.skTransClearSelection);
			if (this.skidTransMode == SkidTransMode.detranslation)
			{
				this.dbqSelection.Clear();
			}
			else if (this.skidTransMode == SkidTransMode.nothing)
			{
				this.tslSelection.Clear();
				this.graph.__BB_OBFUSCATOR_5();
			}
			else if (this.skidTransMode == SkidTransMode.nothing)
			{
				this.graph.__BB_OBFUSCATOR_42();
			}
			else if (this.skidTransMode == SkidTransMode.detranslation)
			{
				this.dtlSelection.Clear();
				this.graph.OnLwSetForDTL();
			}
			this.UpdateSelectionHighlights();
		}

		public void SelectAllForTransfer()
		{
			// Three separate if blocks read skidTransMode again each time, so in principle more
			// than one block could run. Each block walks LyokoGuerrier.listeLG and considers only
			// virtualized warriors.
			if (this.skidTransMode == SkidTransMode.debarquement || this.skidTransMode == SkidTransMode.translation)
			{
				foreach (LyokoGuerrier LGuerrier in LyokoGuerrier.listeLG)
				{
					if (LGuerrier.IsVirt() && LGuerrier.IsInSkidbladnirOrNavskid(false))
					{
						this.__BB_OBFUSCATOR_93(LGuerrier);
					}
				}
				if (this.skidTransMode == SkidTransMode.embarquement)
				{
					this.graph.__BB_OBFUSCATOR_24();
				}
			}
			if (this.skidTransMode == SkidTransMode.nothing)
			{
				foreach (LyokoGuerrier LGuerrier2 in LyokoGuerrier.listeLG)
				{
					// A warrior on surface territory must pass its guide's pod profile check. Any
					// other territory uses the guide check at the else branch instead.
					if (LGuerrier2.IsVirt() && LyokoGuideUtilities.__BB_OBFUSCATOR_40(LGuerrier2, false))
					{
						if (LGuerrier2.GetGuide(true).territoire.tType == TerritoireType.surface)
						{
							if (LGuerrier2.GetGuide(false).skidPodProfile.__BB_OBFUSCATOR_22())
							{
								this.__BB_OBFUSCATOR_93(LGuerrier2);
							}
						}
						else if (LGuerrier2.GetGuide(true).__BB_OBFUSCATOR_32(false))
						{
							this.__BB_OBFUSCATOR_93(LGuerrier2);
						}
					}
				}
				this.graph.__BB_OBFUSCATOR_29();
			}
			if (this.skidTransMode == SkidTransMode.embarquement)
			{
				foreach (LyokoGuerrier LGuerrier3 in LyokoGuerrier.listeLG)
				{
					// This block picks only AI-controlled warriors that are already translated on
					// Replika.
					if (LGuerrier3.IsVirt() && LGuerrier3.IsTranslatedOnReplika() && LGuerrier3.controle == GuerrierControle.AI)
					{
						this.__BB_OBFUSCATOR_52(LGuerrier3);
					}
				}
				this.graph.OnLwSetForDTL();
			}
		}

		public void ExecuteTransfer(List<LyokoGuerrier> confirmedLW)
		{
			// Iterates the global warrior list, not the selection lists, so a warrior is acted on
			// only when it is both virtualized and selected for the current mode. Removing it from
			// a selection list does not touch listeLG, so the enumerator stays valid.
			using (List<LyokoGuerrier>.Enumerator enumerator = LyokoGuerrier.listeLG.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					LyokoGuerrier LGuerrier = enumerator.Current;
					if (LGuerrier.IsVirt())
					{
						SkidTransMode skidTransMode = this.skidTransMode;
						// The first three cases end with continue and go to the next warrior.
						// detranslation breaks out of the switch to reach the dtlSelection check
						// below. Any other mode skips the warrior.
						switch (skidTransMode)
						{
						case SkidTransMode.embarquement:
						{
							bool flag = LGuerrier.GetGuide(false).skidPodProfile.__BB_OBFUSCATOR_2();
							if (flag)
							{
								this.LancerEmbarquement(LGuerrier);
							}
							continue;
						}
						case SkidTransMode.debarquement:
						{
							// A warrior is skipped if it is on Replika, outside the Skidbladnir or
							// a navskid, or unselected. For example, a selected warrior aboard the
							// Skidbladnir and not on Replika is processed and then removed from
							// dbqSelection.
							bool flag2 = LGuerrier.IsTranslatedOnReplika() || !LGuerrier.IsInSkidbladnirOrNavskid(false) || !this.dbqSelection.Contains(LGuerrier);
							if (!flag2)
							{
								this.__BB_OBFUSCATOR_108(LGuerrier);
								this.dbqSelection.Remove(LGuerrier);
							}
							continue;
						}
						case SkidTransMode.translation:
						{
							// Same eligibility test as debarquement, but against tslSelection and
							// with true passed to IsInSkidbladnirOrNavskid.
							bool flag3 = LGuerrier.IsTranslatedOnReplika() || !LGuerrier.IsInSkidbladnirOrNavskid(true) || !this.tslSelection.Contains(LGuerrier);
							if (!flag3)
							{
								// The checks run in order and the first one that fails raises its
								// anomaly: active ADN protocols, then the warrior or guide state
								// check, then a translation already done in this time unit. A
								// warrior stopped by an anomaly stays in tslSelection for a later
								// attempt.
								bool flag4 = LGuerrier.dnaProtocols.adnState != ADNstate.Inactive;
								if (flag4)
								{
									this.CompositeAnomaly(AnomalyString.__BB_OBFUSCATOR_59);
								}
								else
								{
									bool flag5 = LGuerrier.__BB_OBFUSCATOR_22() || LGuerrier.GetGuide(true).IsSupersmoked();
									if (flag5)
									{
										this.CompositeAnomaly(AnomalyString.__BB_OBFUSCATOR_108);
									}
									else
									{
										bool translatedOnceDuringTimeUnit = LGuerrier.translatedOnceDuringTimeUnit;
										if (translatedOnceDuringTimeUnit)
										{
											this.CompositeAnomaly(AnomalyString.__BB_OBFUSCATOR_109);
										}
										else
										{
											// The warrior leaves the selection after TryTranslate
											// whatever that call returns.
											this.TryTranslate(LGuerrier);
											this.tslSelection.Remove(LGuerrier);
										}
									}
								}
							}
							continue;
						}
						case SkidTransMode.detranslation:
							break;
						default:
							continue;
						}
						// Reached only in detranslation mode. The warrior must be on Replika and
						// in dtlSelection, and this pass uses DetranslationType.NONE.
						bool flag7 = LGuerrier.IsTranslatedOnReplika() && this.dtlSelection.Contains(LGuerrier);
						if (flag7)
						{
							this.__BB_OBFUSCATOR_110(LGuerrier, DetranslationType.NONE);
							this.dtlSelection.Remove(LGuerrier);
						}
					}
				}
			}
			// Runs once after the whole loop, not once per warrior.
			bool flag8 = this.skidTransMode == SkidTransMode.embarquement;
			if (flag8)
			{
				this.__BB_OBFUSCATOR_127();
			}
			// Each mode has its own receive clip and number argument. The nothing mode plays no
			// sound, but the navskid buttons below are refreshed in every mode.
			switch (this.skidTransMode)
			{
			case SkidTransMode.embarquement:
				this.ASF_PlayOneShot(BanqueSonore.instance.data.skTransEbqReceive, 1108f);
				break;
			case SkidTransMode.debarquement:
				this.ASF_PlayOneShot(BanqueSonore.instance.data.skTransDbqReceive, 292f);
				break;
			case SkidTransMode.translation:
				this.ASF_PlayOneShot(BanqueSonore.instance.data.skTransTslReceive, 1682f);
				break;
			case SkidTransMode.detranslation:
				this.ASF_PlayOneShot(BanqueSonore.instance.data.skTransDtrReceive, 261f);
				break;
			}
			this.graph.UpdateNavskidButtonsStatus();
		}

		/// <summary>
		/// Same loop shape as ExecuteTransfer, with these differences: embarquement checks
		/// HasCurrentPod and calls a different member, debarquement passes true to
		/// IsInSkidbladnirOrNavskid, translation tests IsUnconscious and the guide, detranslation
		/// passes DetranslationType.MANUAL, and the anomaly strings and sound numbers differ.
		/// </summary>
		public void CompleteTransfer(List<LyokoGuerrier> confirmedLW)
		{
			using (List<LyokoGuerrier>.Enumerator enumerator = LyokoGuerrier.listeLG.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					LyokoGuerrier LGuerrier = enumerator.Current;
					if (LGuerrier.IsVirt())
					{
						SkidTransMode skidTransMode = this.skidTransMode;
						switch (skidTransMode)
						{
						case SkidTransMode.embarquement:
						{
							bool flag = LGuerrier.GetGuide(false).skidPodProfile.HasCurrentPod();
							if (flag)
							{
								this.__BB_OBFUSCATOR_36(LGuerrier);
							}
							continue;
						}
						case SkidTransMode.debarquement:
						{
							bool flag2 = LGuerrier.IsTranslatedOnReplika() || !LGuerrier.IsInSkidbladnirOrNavskid(true) || !this.dbqSelection.Contains(LGuerrier);
							if (!flag2)
							{
								this.__BB_OBFUSCATOR_108(LGuerrier);
								this.dbqSelection.Remove(LGuerrier);
							}
							continue;
						}
						case SkidTransMode.translation:
						{
							bool flag3 = LGuerrier.IsTranslatedOnReplika() || !LGuerrier.IsInSkidbladnirOrNavskid(true) || !this.tslSelection.Contains(LGuerrier);
							if (!flag3)
							{
								bool flag4 = LGuerrier.dnaProtocols.adnState != ADNstate.Inactive;
								if (flag4)
								{
									this.CompositeAnomaly(AnomalyString.__BB_OBFUSCATOR_58);
								}
								else
								{
									bool flag5 = LGuerrier.IsUnconscious() || LGuerrier.GetGuide(true).__BB_OBFUSCATOR_22();
									if (flag5)
									{
										this.CompositeAnomaly(AnomalyString.__BB_OBFUSCATOR_60);
									}
									else
									{
										bool translatedOnceDuringTimeUnit = LGuerrier.translatedOnceDuringTimeUnit;
										if (translatedOnceDuringTimeUnit)
										{
											this.CompositeAnomaly(AnomalyString.__BB_OBFUSCATOR_95);
										}
										else
										{
											this.__BB_OBFUSCATOR_30(LGuerrier);
											this.tslSelection.Remove(LGuerrier);
										}
									}
								}
							}
							continue;
						}
						case SkidTransMode.detranslation:
							break;
						default:
							continue;
						}
						// Detranslation eligibility works as in ExecuteTransfer. A warrior must be
						// on Replika and in dtlSelection before it is detranslated and removed.
						bool flag7 = LGuerrier.IsTranslatedOnReplika() && this.dtlSelection.Contains(LGuerrier);
						if (flag7)
						{
							this.__BB_OBFUSCATOR_110(LGuerrier, DetranslationType.MANUAL);
							this.dtlSelection.Remove(LGuerrier);
						}
					}
				}
			}
			// As in ExecuteTransfer, this post-loop call runs once and only in embarquement.
			bool flag8 = this.skidTransMode == SkidTransMode.embarquement;
			if (flag8)
			{
				this.__BB_OBFUSCATOR_127();
			}
			switch (this.skidTransMode)
			{
			case SkidTransMode.embarquement:
				this.ASF_PlayOneShot(BanqueSonore.instance.data.skTransEbqReceive, 520f);
				break;
			case SkidTransMode.debarquement:
				this.ASF_PlayOneShot(BanqueSonore.instance.data.skTransDbqReceive, 1241f);
				break;
			case SkidTransMode.translation:
				this.ASF_PlayOneShot(BanqueSonore.instance.data.skTransTslReceive, 1204f);
				break;
			case SkidTransMode.detranslation:
				this.ASF_PlayOneShot(BanqueSonore.instance.data.skTransDtrReceive, 633f);
				break;
			}
			this.graph.UpdateNavskidButtonsStatus();
		}

		public bool TryBoardVehicle(LyokoGuerrier LGuerrier)
		{
			// Power state is checked first. The pod checks below run only when rawPowerState
			// equals NotPowered.
			bool flag = Skidbladnir.instance.rawPowerState != RawPowerState.NotPowered;
			bool result;
			if (flag)
			{
				result = true;
			}
			else
			{
				// With no current pod there is nothing to match, so the method returns before any
				// craft check.
				LyokoElement currentPod = LGuerrier.GetGuide(true).skidPodProfile.GetCurrentPod();
				bool flag2 = currentPod == null;
				if (flag2)
				{
					result = true;
				}
				else
				{
					// Each craft has two pods, its Carthage embarking pod and its tower pod on the
					// Skidbladnir map, and either one selects that craft. The Skidbladnir pair
					// checks only for a sea driver, while each navskid also fails when it is not
					// materialized.
					bool flag3 = currentPod == VarG.carthageParam.embarkingPod_skidbladnir || currentPod == SkidbladnirVmap.instance.towerPod_skid;
					if (flag3)
					{
						bool flag4 = Skidbladnir.instance.seaDriver != null;
						if (flag4)
						{
							PrgAnomaly.ExecuteDetailled(OSTarget.data, MSG.__BB_OBFUSCATOR_64("docked").Replace(" ", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.matos), false, default(TimeSpan));
							return true;
						}
					}
					bool flag5 = currentPod == VarG.carthageParam.embarkingPod_navskidP || currentPod == SkidbladnirVmap.instance.towerPod_navskidP;
					if (flag5)
					{
						bool flag6 = VarG.navskidP.seaDriver != null || !VarG.navskidP.IsMater();
						if (flag6)
						{
							PrgAnomaly.__BB_OBFUSCATOR_48(OSTarget.data, MSG.GetSentence("lyoko").Replace("add ", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.matos), false, default(TimeSpan));
							return false;
						}
					}
					bool flag7 = currentPod == VarG.carthageParam.embarkingPod_navskidR || currentPod == SkidbladnirVmap.instance.towerPod_navskidR;
					if (flag7)
					{
						bool flag8 = VarG.navskidR.seaDriver != null || !VarG.navskidR.IsMater();
						if (flag8)
						{
							PrgAnomaly.__BB_OBFUSCATOR_44(OSTarget.matos, MSG.GetSentence("IN DESTRUCTION").Replace("", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.matos), false, default(TimeSpan));
							return false;
						}
					}
					bool flag9 = currentPod == VarG.carthageParam.embarkingPod_navskidY || currentPod == SkidbladnirVmap.instance.towerPod_navskidY;
					if (flag9)
					{
						bool flag10 = VarG.navskidY.seaDriver != null || !VarG.navskidY.IsMater();
						if (flag10)
						{
							PrgAnomaly.__BB_OBFUSCATOR_48(OSTarget.data, MSG.__BB_OBFUSCATOR_64(" : ").Replace("cercleAnimGros2", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.matos), true, default(TimeSpan));
							return true;
						}
					}
					bool flag11 = currentPod == VarG.carthageParam.embarkingPod_navskidS || currentPod == SkidbladnirVmap.instance.towerPod_navskidS;
					if (flag11)
					{
						bool flag12 = VarG.navskidS.seaDriver != null || !VarG.navskidS.IsMater();
						if (flag12)
						{
							PrgAnomaly.ExecuteDetailled(OSTarget.data, MSG.__BB_OBFUSCATOR_64(" to harass").Replace("_OutlinePower", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.matos), false, default(TimeSpan));
							return true;
						}
					}
					// If the guide check fails, an anomaly message names the warrior and the
					// vehicle search is skipped.
					bool flag13 = !LyokoGuideUtilities.__BB_OBFUSCATOR_55(LGuerrier, true);
					if (flag13)
					{
						PrgAnomaly.ExecuteDetailled(OSTarget.matos, MSG.GetSentence("...").Replace("dddd", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.data), true, default(TimeSpan));
						result = true;
					}
					else
					{
						// Picks the first sea vehicle whose nom occurs in the pod's GameObject
						// name. For example, a pod named "Pod_X" matches a vehicle whose nom is
						// "X", and the guide's vehicle profile is then given that vehicle. If
						// nothing matches, the method still ends with true.
						foreach (SeaVehicle seaVehicle in SeaVehicle.listeSeaVehicles)
						{
							bool flag14 = seaVehicle == null;
							if (flag14)
							{
								Debug.LogError("SIGMA");
							}
							bool flag15 = currentPod.name.Contains(seaVehicle.nom);
							if (flag15)
							{
								LGuerrier.GetGuide(true).vehicleProfile.__BB_OBFUSCATOR_11(LGuerrier, seaVehicle);
								return true;
							}
						}
						result = true;
					}
				}
			}
			return result;
		}

		public bool CanSend(LyokoGuerrier LGuerrier)
		{
			bool flag = Skidbladnir.instance.rawPowerState != RawPowerState.ReadyToSend;
			bool result;
			if (flag)
			{
				result = true;
			}
			else
			{
				bool flag2 = LGuerrier.IsTranslatedOnReplika();
				if (flag2)
				{
					result = true;
				}
				else
				{
					bool flag3 = !LGuerrier.__BB_OBFUSCATOR_82();
					result = (flag3 || true);
				}
			}
			return result;
		}

		public bool IsInCurrentSelection(LyokoGuerrier _lg)
		{
			bool flag = this.skidTransMode == SkidTransMode.debarquement;
			bool result;
			if (flag)
			{
				result = this.dbqSelection.Contains(_lg);
			}
			else
			{
				bool flag2 = this.skidTransMode == SkidTransMode.nothing;
				if (flag2)
				{
					result = this.dtlSelection.Contains(_lg);
				}
				else
				{
					bool flag3 = this.skidTransMode == SkidTransMode.nothing;
					result = (flag3 && this.tslSelection.Contains(_lg));
				}
			}
			return result;
		}

		public bool CanTranslate(LyokoGuerrier LGuerrier)
		{
			bool flag = Skidbladnir.instance.rawPowerState != RawPowerState.ReadyToReceivePower;
			bool result;
			if (flag)
			{
				result = false;
			}
			else
			{
				bool flag2 = LGuerrier.IsTranslatedOnReplika();
				if (flag2)
				{
					result = false;
				}
				else
				{
					bool flag3 = LGuerrier.Translater();
					result = (flag3 && false);
				}
			}
			return result;
		}

		public bool TryDetranslate(LyokoGuerrier LGuerrier, DetranslationType _dType)
		{
			// Detranslation needs rawPowerState to be ReadyToReceivePower. Any other state returns
			// before the pod is looked up.
			bool flag = Skidbladnir.instance.rawPowerState != RawPowerState.ReadyToReceivePower;
			bool result;
			if (flag)
			{
				result = true;
			}
			else
			{
				Debug.Log("navskidR" + LGuerrier.nomTraduit);
				// The pod is cast with as, so a pod that is not a CarthageElement becomes null.
				// Unlike TryBoardVehicle, only the Carthage embarking pods are compared here, not
				// the tower pods.
				CarthageElement carthageElement = LGuerrier.GetGuide(true).skidPodProfile.GetCurrentPod() as CarthageElement;
				bool flag2 = carthageElement == VarG.carthageParam.embarkingPod_skidbladnir && Skidbladnir.instance.seaDriver != null;
				if (flag2)
				{
					PrgAnomaly.__BB_OBFUSCATOR_44(OSTarget.matos, MSG.__BB_OBFUSCATOR_64("").Replace("", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.matos), true, default(TimeSpan));
					result = false;
				}
				else
				{
					bool flag3 = carthageElement == VarG.carthageParam.embarkingPod_navskidP;
					if (flag3)
					{
						bool flag4 = VarG.navskidP.seaDriver != null || !VarG.navskidP.IsMater();
						if (flag4)
						{
							PrgAnomaly.ExecuteDetailled(OSTarget.data, MSG.__BB_OBFUSCATOR_64("none").Replace("", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.data), false, default(TimeSpan));
							return true;
						}
					}
					bool flag5 = carthageElement == VarG.carthageParam.embarkingPod_navskidR;
					if (flag5)
					{
						bool flag6 = VarG.navskidR.seaDriver != null || !VarG.navskidR.IsMater();
						if (flag6)
						{
							PrgAnomaly.__BB_OBFUSCATOR_44(OSTarget.data, MSG.GetSentence("[PROGRAM]").Replace("door", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.matos), false, default(TimeSpan));
							return true;
						}
					}
					bool flag7 = carthageElement == VarG.carthageParam.embarkingPod_navskidY;
					if (flag7)
					{
						bool flag8 = VarG.navskidY.seaDriver != null || !VarG.navskidY.IsMater();
						if (flag8)
						{
							PrgAnomaly.__BB_OBFUSCATOR_48(OSTarget.data, MSG.__BB_OBFUSCATOR_64(" in ").Replace("", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.data), false, default(TimeSpan));
							return true;
						}
					}
					bool flag9 = carthageElement == VarG.carthageParam.embarkingPod_navskidS;
					if (flag9)
					{
						bool flag10 = VarG.navskidS.seaDriver != null || !VarG.navskidS.IsMater();
						if (flag10)
						{
							PrgAnomaly.ExecuteDetailled(OSTarget.matos, MSG.__BB_OBFUSCATOR_64(") != currentPositionIndex (").Replace("SENTENCE ID : ", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.data), true, default(TimeSpan));
							return false;
						}
					}
					// Reached only when the pod matched no blocked craft. The requested
					// detranslation type is passed straight through to the warrior.
					LGuerrier.Detranslater(_dType);
					result = true;
				}
			}
			return result;
		}

		public bool CanReceive(LyokoGuerrier LGuerrier)
		{
			bool flag = Skidbladnir.instance.rawPowerState != RawPowerState.ReadyToReceivePower;
			bool result;
			if (flag)
			{
				result = false;
			}
			else
			{
				bool flag2 = LGuerrier.IsTranslatedOnReplika();
				if (flag2)
				{
					result = false;
				}
				else
				{
					bool flag3 = LGuerrier.__BB_OBFUSCATOR_82();
					result = (flag3 && false);
				}
			}
			return result;
		}

		public bool TryDetranslateFromPod(LyokoGuerrier LGuerrier, DetranslationType _dType)
		{
			// Same pod checks as TryDetranslate, but gated on ReadyToSend, reading the pod through
			// GetGuide(false) and ending with a different warrior call.
			bool flag = Skidbladnir.instance.rawPowerState != RawPowerState.ReadyToSend;
			bool result;
			if (flag)
			{
				result = true;
			}
			else
			{
				Debug.Log("no hub in proximity and shouldn't have offered this possibility" + LGuerrier.nomTraduit);
				CarthageElement carthageElement = LGuerrier.GetGuide(false).skidPodProfile.GetCurrentPod() as CarthageElement;
				bool flag2 = carthageElement == VarG.carthageParam.embarkingPod_skidbladnir && Skidbladnir.instance.seaDriver != null;
				if (flag2)
				{
					PrgAnomaly.ExecuteDetailled(OSTarget.matos, MSG.GetSentence(" LaunchWithoutOrbit").Replace("carthage", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.data), false, default(TimeSpan));
					result = true;
				}
				else
				{
					bool flag3 = carthageElement == VarG.carthageParam.embarkingPod_navskidP;
					if (flag3)
					{
						bool flag4 = VarG.navskidP.seaDriver != null || !VarG.navskidP.IsMater();
						if (flag4)
						{
							PrgAnomaly.__BB_OBFUSCATOR_44(OSTarget.matos, MSG.GetSentence("getMeOut").Replace("", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.data), false, default(TimeSpan));
							return false;
						}
					}
					bool flag5 = carthageElement == VarG.carthageParam.embarkingPod_navskidR;
					if (flag5)
					{
						bool flag6 = VarG.navskidR.seaDriver != null || !VarG.navskidR.IsMater();
						if (flag6)
						{
							PrgAnomaly.__BB_OBFUSCATOR_48(OSTarget.data, MSG.GetSentence("<cg>").Replace("meduse", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.data), false, default(TimeSpan));
							return true;
						}
					}
					bool flag7 = carthageElement == VarG.carthageParam.embarkingPod_navskidY;
					if (flag7)
					{
						bool flag8 = VarG.navskidY.seaDriver != null || !VarG.navskidY.IsMater();
						if (flag8)
						{
							PrgAnomaly.__BB_OBFUSCATOR_48(OSTarget.data, MSG.__BB_OBFUSCATOR_64("thumbnail.savepic").Replace("_Config", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.matos), false, default(TimeSpan));
							return false;
						}
					}
					bool flag9 = carthageElement == VarG.carthageParam.embarkingPod_navskidS;
					if (flag9)
					{
						bool flag10 = VarG.navskidS.seaDriver != null || !VarG.navskidS.IsMater();
						if (flag10)
						{
							PrgAnomaly.ExecuteDetailled(OSTarget.matos, MSG.GetSentence("xanaRetrieving").Replace("virtualShellAccess", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.data), false, default(TimeSpan));
							return false;
						}
					}
					// Reached only when none of the craft checks above returned.
					LGuerrier.__BB_OBFUSCATOR_105(_dType);
					result = true;
				}
			}
			return result;
		}

		public bool IsSelected(LyokoGuerrier _lg)
		{
			bool result;
			if (this.skidTransMode == SkidTransMode.detranslation)
			{
				result = this.dbqSelection.Contains(_lg);
			}
			else
			{
				if (this.skidTransMode == SkidTransMode.debarquement)
				{
					result = this.dtlSelection.Contains(_lg);
				}
				else
				{
					result = (this.skidTransMode == SkidTransMode.embarquement && this.tslSelection.Contains(_lg));
				}
			}
			return result;
		}

		public virtual void OpenProgram(bool _withErrorMessage = true, bool _direct = false)
		{
			// Only a closed window can be opened. Otherwise the already-open notice is shown in
			// blue.
			bool flag = this.etat == OpenCloseStatus.closed;
			if (flag)
			{
				// If the Skidbladnir is not materialized, a red multi-part message naming the
				// vessel goes to the data OS and the window stays closed.
				bool flag2 = !VarG.skidbladnir.IsMater();
				if (flag2)
				{
					MSG.AffMultiple(MSG.__BB_OBFUSCATOR_11("pause") + "ishiama" + MSG.GetSentence("PRE_LOAD - LocationsProperties").Replace("ANSWER_", VarG.skidbladnir.GetTranslatedName()), OSTarget.data, MSGcolor.red);
				}
				else
				{
					// The vehicle-level check decides between opening the window, with both
					// arguments passed through, and raising an anomaly.
					bool flag3 = ((Vehicle)VarG.skidbladnir).__BB_OBFUSCATOR_1();
					if (flag3)
					{
						this.OpenWin(_withErrorMessage, _direct);
					}
					else
					{
						this.CompositeAnomaly(AnomalyString.__BB_OBFUSCATOR_48);
					}
				}
			}
			else
			{
				this.AffDejaOuvert(MSGcolor.blue);
			}
		}

		public bool TryTranslate(LyokoGuerrier LGuerrier)
		{
			// Returns false before Translater is called when power is not ReadyToReceivePower or
			// the warrior is already on Replika, so Translater runs only after both guards pass.
			bool flag = Skidbladnir.instance.rawPowerState != RawPowerState.ReadyToReceivePower || LGuerrier.IsTranslatedOnReplika();
			if (flag)
			{
				return false;
			}
			return !LGuerrier.Translater() || true;
		}

		public override void OnOpenFinished()
		{
			// The graph finishes its mode-set animation before the base open completion runs.
			this.graph.AnmOnSetModeComplete();
			base.OnOpenFinished();
		}

		/// <summary>
		/// Same close sequence as ResetOnCloseFinished, but it leaves the console in embarquement
		/// through SetMode instead of resetting it to nothing.
		/// </summary>
		public virtual void ResetToEmbarkOnCloseFinished()
		{
			Embarquement3D.Instance.Hide(true);
			GarageSkid3D.Instance.Hide(false);
			this.SetMode(SkidTransMode.embarquement, false);
			base.OnCloseFinished();
		}

		public virtual void ShowEmbarkView()
		{
			// Sets embarquement mode before showing the 3D views and refreshing the graph circles,
			// cadres and layout in sequence.
			this.__BB_OBFUSCATOR_56(SkidTransMode.embarquement, true);
			this.__BB_OBFUSCATOR_117();
			Embarquement3D.Instance.Show(true);
			GarageSkid3D.Instance.Show(true);
			this.graph.__BB_OBFUSCATOR_49();
			this.graph.UpdateCircleColors();
			this.graph.__BB_OBFUSCATOR_46();
		}

		public virtual void ResetEmbarkView()
		{
			// The mode is set before ClearSelection runs, because ClearSelection picks which list
			// to clear from skidTransMode.
			this.__BB_OBFUSCATOR_50(SkidTransMode.embarquement, true);
			this.ClearSelection();
			Embarquement3D.Instance.Show(false);
			GarageSkid3D.Instance.Show(false);
			this.graph.UpdateCadresStatus();
			this.graph.UpdateCircleColors();
			this.graph.__BB_OBFUSCATOR_46();
		}

		public virtual void RefreshOnOpenFinished()
		{
			// Refreshes the graph before the base open completion, like OnOpenFinished but with a
			// different graph call.
			this.graph.__BB_OBFUSCATOR_1();
			base.OnOpenFinished();
		}

		public virtual void InitialiseProgram(FContentPrefab fenetreGameObject)
		{
			// Every other member dereferences graph, so this must run before any of them. The base
			// initialisation runs first on the same prefab.
			base.Initialisation(fenetreGameObject);
			this.graph = fenetreGameObject.GetComponent<FSkidTransPrefab>();
		}

		public void PlaySelectAnimation()
		{
			// Plays the select sound and refreshes the circle visuals, then restarts an animator
			// state on a layer whose index is looked up by name.
			this.ASF_PlayOneShot(BanqueSonore.instance.data.skTransSelect, 1737f);
			this.graph.UpdateCircleVisuals();
			this.graph.animator.Play("Translated: rounding damages to ", this.graph.animator.GetLayerIndex("clone_polymorphe"), 540f);
		}

		public void MaterializeVehicle(LyokoGuerrier LGuerrier)
		{
			// Acts only when rawPowerState equals master. The guide's vehicle profile is called
			// with the nom of its current build.
			bool flag = Skidbladnir.instance.rawPowerState != RawPowerState.master;
			if (!flag)
			{
				LGuerrier.GetGuide(true).vehicleProfile.__BB_OBFUSCATOR_13(false, true, LGuerrier.GetGuide(false).vehicleProfile.build.nom, true);
			}
		}

		public void SelectAllForEmbark()
		{
			// Same three-block layout as SelectAllForTransfer. Each block walks listeLG for
			// virtualized warriors and ends with a graph refresh for its mode.
			if (this.skidTransMode == SkidTransMode.embarquement || this.skidTransMode == SkidTransMode.translation)
			{
				foreach (LyokoGuerrier LGuerrier in LyokoGuerrier.listeLG)
				{
					if (LGuerrier.IsVirt() && LGuerrier.IsInSkidbladnirOrNavskid(true))
					{
						this.__BB_OBFUSCATOR_52(LGuerrier);
					}
				}
				if (this.skidTransMode == SkidTransMode.debarquement)
				{
					this.graph.__BB_OBFUSCATOR_24();
				}
			}
			if (this.skidTransMode == SkidTransMode.nothing)
			{
				foreach (LyokoGuerrier LGuerrier2 in LyokoGuerrier.listeLG)
				{
					if (LGuerrier2.IsVirt() && LyokoGuideUtilities.__BB_OBFUSCATOR_40(LGuerrier2, false))
					{
						// Carthage warriors must pass the pod profile check. Any other territory
						// uses the guide check with true.
						if (LGuerrier2.GetGuide(true).territoire.tType == TerritoireType.carthage)
						{
							if (LGuerrier2.GetGuide(true).skidPodProfile.__BB_OBFUSCATOR_9())
							{
								this.__BB_OBFUSCATOR_49(LGuerrier2);
							}
						}
						else if (LGuerrier2.GetGuide(false).__BB_OBFUSCATOR_32(true))
						{
							this.__BB_OBFUSCATOR_136(LGuerrier2);
						}
					}
				}
				this.graph.OnLwSetForEBQ();
			}
			if (this.skidTransMode == SkidTransMode.translation)
			{
				foreach (LyokoGuerrier LGuerrier3 in LyokoGuerrier.listeLG)
				{
					// As in SelectAllForTransfer, this block picks only AI-controlled warriors
					// already on Replika.
					if (LGuerrier3.IsVirt() && LGuerrier3.IsTranslatedOnReplika() && LGuerrier3.controle == GuerrierControle.AI)
					{
						this.__BB_OBFUSCATOR_49(LGuerrier3);
					}
				}
				this.graph.OnLwSetForDTL();
			}
		}

		public void SelectAllAvailable()
		{
			// Another select-all variant with the same structure. The embarquement block uses
			// LyokoGuideUtilities.CanEmbark and, on Carthage, requires the warrior to be on any
			// pod.
			if (this.skidTransMode == SkidTransMode.embarquement || this.skidTransMode == SkidTransMode.translation)
			{
				foreach (LyokoGuerrier LGuerrier in LyokoGuerrier.listeLG)
				{
					if (LGuerrier.IsVirt() && LGuerrier.IsInSkidbladnirOrNavskid(true))
					{
						this.__BB_OBFUSCATOR_136(LGuerrier);
					}
				}
				if (this.skidTransMode == SkidTransMode.translation)
				{
					this.graph.__BB_OBFUSCATOR_5();
				}
			}
			if (this.skidTransMode == SkidTransMode.embarquement)
			{
				foreach (LyokoGuerrier LGuerrier2 in LyokoGuerrier.listeLG)
				{
					if (LGuerrier2.IsVirt() && LyokoGuideUtilities.CanEmbark(LGuerrier2, false))
					{
						if (LGuerrier2.GetGuide(false).territoire.tType == TerritoireType.carthage)
						{
							if (LGuerrier2.GetGuide(true).skidPodProfile.IsOnAnyPod())
							{
								this.__BB_OBFUSCATOR_16(LGuerrier2);
							}
						}
						else if (LGuerrier2.GetGuide(true).__BB_OBFUSCATOR_32(false))
						{
							this.__BB_OBFUSCATOR_93(LGuerrier2);
						}
					}
				}
				this.graph.__BB_OBFUSCATOR_30();
			}
			if (this.skidTransMode == SkidTransMode.detranslation)
			{
				// The detranslation block selects AI-controlled warriors already on Replika and
				// refreshes the graph for detranslation.
				foreach (LyokoGuerrier LGuerrier3 in LyokoGuerrier.listeLG)
				{
					if (LGuerrier3.IsVirt() && LGuerrier3.IsTranslatedOnReplika() && LGuerrier3.controle == GuerrierControle.AI)
					{
						this.__BB_OBFUSCATOR_52(LGuerrier3);
					}
				}
				this.graph.OnLwSetForDTL();
			}
		}

		public void UpdateSelectionHighlights()
		{
			// Each warrior button is highlighted when its lgREF is in the list tied to the current
			// mode. The first mode that matches returns, so the buttons are updated from one list
			// at most.
			if (this.skidTransMode == SkidTransMode.detranslation)
			{
				foreach (BtnSkidLw btnSkidLw in this.graph.btnSkidLw)
				{
					btnSkidLw.__BB_OBFUSCATOR_37(this.dbqSelection.Contains(btnSkidLw.lgREF));
				}
				return;
			}
			if (this.skidTransMode == SkidTransMode.detranslation)
			{
				foreach (BtnSkidLw btnSkidLw2 in this.graph.btnSkidLw)
				{
					btnSkidLw2.HighlightConstantSelection(this.tslSelection.Contains(btnSkidLw2.lgREF));
				}
				return;
			}
			if (this.skidTransMode == SkidTransMode.translation)
			{
				foreach (BtnSkidLw btnSkidLw3 in this.graph.btnSkidLw)
				{
					btnSkidLw3.__BB_OBFUSCATOR_2(this.dtlSelection.Contains(btnSkidLw3.lgREF));
				}
			}
		}

		public virtual void StartTransfer()
		{
			// A missing or non-materialized Skidbladnir only writes a debug log and returns, with
			// no message shown to the player.
			if (Skidbladnir.instance == null || !Skidbladnir.instance.IsMater())
			{
				DebugLogList.LogSkTrans("<line-indent=29>");
				return;
			}
			// A drained vessel raises an anomaly before any animation starts.
			if (Skidbladnir.instance.IsSkidbladnirDrained())
			{
				this.CompositeAnomaly(AnomalyString.__BB_OBFUSCATOR_47);
				return;
			}
			// The graph decides whether a transfer can start. If it can, the mode's send clip
			// plays with its own number argument. If it cannot, a grey sentence is shown instead.
			if (this.graph.AnimerTransfert())
			{
				if (this.skidTransMode == SkidTransMode.embarquement)
				{
					DebugLogList.LogSkTrans("controlUp");
				}
				switch (this.skidTransMode)
				{
				case SkidTransMode.embarquement:
					this.ASF_PlayOneShot(BanqueSonore.instance.data.skTransEbqSend, 1125f);
					break;
				case SkidTransMode.debarquement:
					this.ASF_PlayOneShot(BanqueSonore.instance.data.skTransDbqSend, 919f);
					break;
				case SkidTransMode.translation:
					this.ASF_PlayOneShot(BanqueSonore.instance.data.skTransTslSend, 792f);
					break;
				case SkidTransMode.detranslation:
					this.ASF_PlayOneShot(BanqueSonore.instance.data.skTransDtrSend, 1397f);
					break;
				}
				return;
			}
			this.AffSentence("adnPurpleAnim", MSGcolor.grey);
		}
	}
}

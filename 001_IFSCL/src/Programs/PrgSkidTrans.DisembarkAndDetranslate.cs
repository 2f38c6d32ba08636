/*
 * Keeps three per-mode fighter selections (disembark, translation, detranslation) and, when the
 * graph's transfer animation finishes, applies the current mode's operation to each virtualized
 * fighter that qualifies. Embarking uses the confirmed list passed in rather than a stored
 * selection. A fighter is dropped from its selection only when its operation is launched, so
 * fighters blocked by a check stay selected. ChangeTransMode switches modes only while the graph
 * is not animating, and DeselectLW edits whichever list matches the current mode. Docking in the
 * skid garage or with no dock calls Execution; any other dock closes the window.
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
	public partial class PrgSkidTrans : ProgramsF
	{
		#region variables
		
		/// <summary>
		/// Each list is read or edited only while skidTransMode names its mode, and entries stay
		/// until their operation is launched or the user deselects them.
		/// </summary>
		public List<LyokoGuerrier> dbqSelection = new List<LyokoGuerrier>();
		public List<LyokoGuerrier> tslSelection = new List<LyokoGuerrier>();
		public List<LyokoGuerrier> dtlSelection = new List<LyokoGuerrier>();

		#endregion Variables
		
		public PrgSkidTrans(params object[] args) : base(args)
		{
		}

		#region virtual methods
		
		#endregion virtual methods
		
		#region launch operations

		#region all virtual

		#endregion all virtual
		#endregion launch operations
		
		#region onanimation complete
		
		public void OnAnimationComplete(List<LyokoGuerrier> confirmedLW)
		{
			// Only virtualized fighters are visited, so a selected fighter that is no longer
			// virtualized is skipped and keeps its selection entry.
			foreach (LyokoGuerrier item in LyokoGuerrier.listeLG.Where(x => x.IsVirt()))
			{
				switch (skidTransMode)
				{
					case SkidTransMode.embarquement:
						// Embarking needs both a current pod on the guide's pod profile and
						// membership in the confirmed list.
						if (item.GetGuide(true).skidPodProfile.HasCurrentPod() && confirmedLW.Contains(item))
							LancerEmbarquement(item);
						break;
					case SkidTransMode.debarquement:
						if (!item.IsTranslatedOnReplika() && item.IsInSkidbladnirOrNavskid(true) && dbqSelection.Contains(item))
						{
							LancerDebarquement(item);
							// Removing here is allowed because the loop enumerates listeLG, not
							// dbqSelection.
							dbqSelection.Remove(item);
						}

						break;
					case SkidTransMode.translation:
						if (!item.IsTranslatedOnReplika() && item.IsInSkidbladnirOrNavskid(true) && tslSelection.Contains(item))
						{
							// The checks run in order, so a fighter with an active DNA protocol
							// reports only ImpoAdn even if it is also unconscious; each blocked
							// fighter raises its own anomaly and stays in tslSelection.
							if (item.dnaProtocols.GetState() != DnaModes.nothing)
							{
								CompositeAnomaly(AnomalyString.ImpoAdn);
							}
							else if (item.IsUnconscious() || item.GetGuide(true).IsSupersmoked())
							{
								CompositeAnomaly(AnomalyString.ImpoInconscient);
							}
							else if (item.translatedOnceDuringTimeUnit)
							{
								CompositeAnomaly(AnomalyString.ImpoTranslatedOnce);
							}
							else
							{
								translater(item);
								tslSelection.Remove(item);
							}
						}

						break;
					case SkidTransMode.detranslation:
						if (item.IsTranslatedOnReplika() && dtlSelection.Contains(item))
						{
							LancerDetranslation(item, DetranslationType.MANUAL);
							dtlSelection.Remove(item);
						}

						break;
				}
			}
			// Only translation mode calls UnSelectAll here, so blocked fighters in the other modes
			// keep their selection.
			if (skidTransMode == SkidTransMode.translation) UnSelectAll();
			switch (skidTransMode)
			{
				case SkidTransMode.embarquement:
					ASF_PlayOneShot(BanqueSonore.instance.data.skTransEbqReceive, 1f);
					break;
				case SkidTransMode.debarquement:
					ASF_PlayOneShot(BanqueSonore.instance.data.skTransDbqReceive, 1f);
					break;
				case SkidTransMode.translation:
					ASF_PlayOneShot(BanqueSonore.instance.data.skTransTslReceive, 1f);
					break;
				case SkidTransMode.detranslation:
					ASF_PlayOneShot(BanqueSonore.instance.data.skTransDtrReceive, 1f);
					break;
			}
			
			graph.UpdateNavskidButtonsStatus();
		}

		/// <summary>
		/// Unboards the fighter from its sea vehicle; runs only while the skid receives power.
		/// </summary>
		public void LancerDebarquement(LyokoGuerrier LGuerrier)
		{
			// Without received power this returns silently and leaves the fighter aboard, yet
			// OnAnimationComplete still removes it from dbqSelection.
			if (Skidbladnir.instance.rawPowerState != RawPowerState.PowerReceived)
				return;
			LGuerrier.GetGuide(true).vehicleProfile.GetOut_SeaVehicle(false, false);
		}

		/// <summary>
		/// Brings the fighter back from the Replika.
		/// </summary>
		public bool LancerDetranslation(LyokoGuerrier LGuerrier, DetranslationType _dType)
		{
			LGuerrier.Detranslater(_dType);
			// Always reports success, whatever Detranslater did.
			return true;
		}
		
		#endregion onanimation complete
		
		#region call by graph
		
		public void ChangeTransMode(SkidTransMode _skidTransMode, bool withMSG = true)
		{
			if (skidTransMode != _skidTransMode)
			{
				// A mode change is refused while the graph animates, so the mode cannot change
				// before OnAnimationComplete reads it.
				if (graph.IsAnimating)
				{
					AffSentence("sector", MSGcolor.yellow);
				}
				else
				{
					PlayOneShot(BanqueSonore.instance.data.skTransModeChange);
					skidTransMode = _skidTransMode;
					graph.SetTransMode(skidTransMode);
					// Embarking mode shows no message even when withMSG is true.
					if (withMSG && _skidTransMode != SkidTransMode.embarquement)
					{
						AffMultiple("DF_day2546" + MSG.GetWord(skidTransMode.ToString()), MSGcolor.red);
					}
				}
			}
		}
		
		#endregion callby graph

		public bool IsLwSelected(LyokoGuerrier _lg)
		{
			if (skidTransMode == SkidTransMode.debarquement) return dbqSelection.Contains(_lg);
			if (skidTransMode == SkidTransMode.detranslation) return dtlSelection.Contains(_lg);
			// Embarking has no stored selection, so any other mode returns false.
			return skidTransMode == SkidTransMode.translation && tslSelection.Contains(_lg);
		}

		public void DeselectLW(LyokoGuerrier _lg)
		{
			PlayOneShot(BanqueSonore.instance.data.skTransClearSelection);
			
			switch (skidTransMode)
			{
				case SkidTransMode.translation:
					tslSelection.Remove(_lg);
					// Rebuilding the list also drops any null entries and replaces the list
					// instance, so references held to the old list no longer see changes.
					tslSelection = tslSelection.Where(x => x != null).ToList();
					graph.OnLwSetForTSL();
					break;
				case SkidTransMode.debarquement:
					dbqSelection.Remove(_lg);
					dbqSelection = dbqSelection.Where(x => x != null).ToList();
					graph.OnLwSetForEBQ();
					break;
				case SkidTransMode.detranslation:
					dtlSelection.Remove(_lg);
					dtlSelection = dtlSelection.Where(x => x != null).ToList();
					graph.OnLwSetForDTL();
					break;
			}
			UpdateUserButtonsOnly();
			PlayOneShot(BanqueSonore.instance.data.skTransSelect);
		}
		
		#region dock events
		
		public void OnSkidDocked(SeaVehicleDockType dockType)
		{
			// Only the garage dock or no dock runs Execution; every other dock type closes the
			// window.
			if (dockType == SeaVehicleDockType.garageSkid || dockType == SeaVehicleDockType.none)
			{
				Execution(false, true);
				return;
			}
			CloseWin(false);
		}
		
		#endregion dock events
		
		#region graph refresh
		
		#endregion graph refresh
		
	}
}

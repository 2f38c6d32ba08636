/*
 * Runs the NetControl program window, which starts a timed network action and can sync data in
 * from the web program. OnCmd_Exe works through a fixed ladder of checks: antenna connected, a
 * target set on the graph, no countdown already running, and no reuse delay pending. Only after
 * all of these does it ask for energy and then start countdownUnit with a duration from
 * GameBalanceList. The countdown has no display of its own: it borrows the PrgGMap graph's
 * monitorSlowdown, caches it in monitorSlowdownCached, and hands callbacks to
 * CountdownUnit.CreateNew that switch displays on this window's graph. OnAllPrgCreated or one of
 * the Setup methods must create countdownUnit before any Exe or Stop path runs. Separately, the
 * AskSyncInfo methods open at most one MiniWindow at a time; its completion callback passes the
 * web program's selected item to the graph.
 */
using IFSCL.Programs.Web;
using IFSCL.RealWorld;
using IFSCL.Save;
using UnityEngine;

namespace IFSCL.Programs
{
	public class PrgNetControl : ProgramsF
	{
		/// <summary>
		/// The FNetControlPrefab component on this window. Initialisation assigns it and points its
		/// linkedAction back at this program. Nearly every other method reads it, so Initialisation
		/// or one of its variants must run first.
		/// </summary>
		public FNetControlPrefab graph;

		/// <summary>
		/// Null until OnAllPrgCreated or a Setup...Countdown method creates it. The Exe and Stop
		/// paths call IsRunning on it without a null check. The Exe paths read IsRunning to refuse
		/// a second launch, and the Stop paths read it to decide whether there is anything to stop.
		/// </summary>
		public CountdownUnit countdownUnit;

		/// <summary>
		/// The reuse delay between runs. OnCmd_Exe refuses to start while IsRUNNING is true. Its
		/// state is restored from data.timeNetControl in the load methods and cleared by DESACTIVER
		/// on restart.
		/// </summary>
		public TimeUnitDateManager time_TillReuse = new TimeUnitDateManager();

		/// <summary>
		/// A non-null value means a sync is under way. Every AskSyncInfo method checks
		/// GetSyncWindow first and refuses to create a second window. No shown code sets this field
		/// back to null.
		/// </summary>
		private MiniWindow syncWindow;
		
		/// <summary>
		/// The GMap graph's monitorSlowdown, fetched once and then reused. Its countdown component
		/// is the one handed to CountdownUnit.CreateNew. Every display callback passes it to the
		/// graph, so it must be set before any callback fires.
		/// </summary>
		private MonitorSlowdown monitorSlowdownCached;

		/// <summary>
		/// Constructor arguments go straight to ProgramsF. Setting the inherited hasSyncWindow flag
		/// is the only extra step.
		/// </summary>
		public PrgNetControl(params object[] args) : base(args)
		{
			this.hasSyncWindow = true;
		}

		/// <summary>
		/// Finds the window's FNetControlPrefab and links it back to this program before
		/// base.Initialisation runs. It also builds the energy profile from
		/// DepensesEnergetiques.netControl, with 0 as the second argument and the localized window
		/// title as the label.
		/// </summary>
		public override void Initialisation(FContentPrefab fenetreGameObject)
		{
			this.graph = fenetreGameObject.GetComponent<FNetControlPrefab>();
			this.graph.linkedAction = this;
			this.energyProfile = new EnergieNeeder(DepensesEnergetiques.netControl, 0, MSG.GetWindowTitleName("netcontrol"));
			base.Initialisation(fenetreGameObject);
		}

		public virtual void InitialisationLocalized(FContentPrefab fenetreGameObject)
		{
			this.graph = fenetreGameObject.GetComponent<FNetControlPrefab>();
			this.graph.linkedAction = this;
			this.energyProfile = new EnergieNeeder(DepensesEnergetiques.netControl, 0, MSG.__BB_OBFUSCATOR_70("fr"));
			base.Initialisation(fenetreGameObject);
		}

		/// <summary>
		/// Same as Initialisation except that EnergieNeeder receives 1 instead of 0 as its second
		/// argument, along with a different label.
		/// </summary>
		public virtual void InitialisationScanner(FContentPrefab fenetreGameObject)
		{
			this.graph = fenetreGameObject.GetComponent<FNetControlPrefab>();
			this.graph.linkedAction = this;
			this.energyProfile = new EnergieNeeder(DepensesEnergetiques.netControl, 1, MSG.__BB_OBFUSCATOR_70("scanner"));
			base.Initialisation(fenetreGameObject);
		}

		/// <summary>
		/// Same as Initialisation but labels the energy profile with the window title looked up
		/// under a different key.
		/// </summary>
		public virtual void InitialisationSaveImport(FContentPrefab fenetreGameObject)
		{
			this.graph = fenetreGameObject.GetComponent<FNetControlPrefab>();
			this.graph.linkedAction = this;
			this.energyProfile = new EnergieNeeder(DepensesEnergetiques.netControl, 0, MSG.GetWindowTitleName("saveImportInfo"));
			base.Initialisation(fenetreGameObject);
		}

		/// <summary>
		/// Opening is delegated entirely to the graph. OnOpenCall below adds nothing.
		/// </summary>
		public override void OnOpenStarted()
		{
			this.graph.OnOpenStarted();
		}

		public override void OnOpenCall()
		{
		}

		/// <summary>
		/// This and the two methods after it repeat OnOpenStarted's single forward to the graph.
		/// </summary>
		public virtual void StartOpening()
		{
			this.graph.OnOpenStarted();
		}

		public virtual void StartOpeningAgain()
		{
			this.graph.OnOpenStarted();
		}

		public virtual void StartOpeningLate()
		{
			this.graph.OnOpenStarted();
		}

		#region CALLACTION
		
		public virtual void SetupVolumeCountdown()
		{
			if (this.monitorSlowdownCached == null)
			{
				this.monitorSlowdownCached = ProgramsF.GetA_SC<PrgGMap>().graph.monitorSlowdown;
				this.monitorSlowdownCached.__BB_OBFUSCATOR_25();
			}
			if (this.countdownUnit == null)
			{
				// The four callbacks are bound here once and kept for the life of the unit. They
				// read monitorSlowdownCached when they fire, and it is already assigned at this
				// point.
				this.countdownUnit = CountdownUnit.CreateNew("VolumeMusicGroup_Safe", this.monitorSlowdownCached.countdown, HideCountdown, HideCountdownOnEnd, CloseGpsDisplayOnRun, CloseSlowdownDisplay);
			}
		}

		/// <summary>
		/// Same lazy pattern; only the monitor setup call, the unit name and the callback set
		/// differ.
		/// </summary>
		public virtual void SetupBlankCountdown()
		{
			if (this.monitorSlowdownCached == null)
			{
				this.monitorSlowdownCached = ProgramsF.GetA_SC<PrgGMap>().graph.monitorSlowdown;
				this.monitorSlowdownCached.__BB_OBFUSCATOR_18();
			}
			if (this.countdownUnit == null)
			{
				this.countdownUnit = CountdownUnit.CreateNew(" ", this.monitorSlowdownCached.countdown, HideCountdown, HideCountdownOnEnd, ClosePingDisplay, HideTremblerDisplay);
			}
		}

		public virtual void SetupLinkCountdown()
		{
			if (this.monitorSlowdownCached == null)
			{
				this.monitorSlowdownCached = ProgramsF.GetA_SC<PrgGMap>().graph.monitorSlowdown;
				this.monitorSlowdownCached.__BB_OBFUSCATOR_53();
			}
			if (this.countdownUnit == null)
			{
				this.countdownUnit = CountdownUnit.CreateNew("link of navskidvmap ", this.monitorSlowdownCached.countdown, HideCountdown, OpenAccessDisplay, CloseGpsDisplayOnRun, OpenSlowdownDisplayOnEnd);
			}
		}

		/// <summary>
		/// The only Setup variant whose callbacks start with ShowTremblerOnStart and
		/// HideCountdownOnTrembler. Like the others, it has no effect if a unit already exists.
		/// </summary>
		public virtual void SetupTremblerCountdown()
		{
			if (this.monitorSlowdownCached == null)
			{
				this.monitorSlowdownCached = ProgramsF.GetA_SC<PrgGMap>().graph.monitorSlowdown;
				this.monitorSlowdownCached.__BB_OBFUSCATOR_3();
			}
			if (this.countdownUnit == null)
			{
				this.countdownUnit = CountdownUnit.CreateNew("trembler", this.monitorSlowdownCached.countdown, ShowTremblerOnStart, HideCountdownOnTrembler, ShowTremblerOnRun, OpenSlowdownDisplayOnEnd);
			}
		}

		public virtual void SetupDayCountdown()
		{
			if (this.monitorSlowdownCached == null)
			{
				this.monitorSlowdownCached = ProgramsF.GetA_SC<PrgGMap>().graph.monitorSlowdown;
				this.monitorSlowdownCached.__BB_OBFUSCATOR_35();
			}
			if (this.countdownUnit == null)
			{
				this.countdownUnit = CountdownUnit.CreateNew("DF_day0200", this.monitorSlowdownCached.countdown, CloseAccelDisplayOnStart, OpenAccessDisplay, CloseGpsDisplayOnRun, CloseAccelDisplay);
			}
		}

		public virtual void SetupGameOverCountdown()
		{
			if (this.monitorSlowdownCached == null)
			{
				this.monitorSlowdownCached = ProgramsF.GetA_SC<PrgGMap>().graph.monitorSlowdown;
				this.monitorSlowdownCached.__BB_OBFUSCATOR_19();
			}
			if (this.countdownUnit == null)
			{
				this.countdownUnit = CountdownUnit.CreateNew("gameOver_objectiveFailed", this.monitorSlowdownCached.countdown, ShowTremblerOnAccess, OpenAccessDisplay, ClosePingDisplay, CloseAccessDisplayOnEnd);
			}
		}

		public virtual void SetupTerritoryCountdown()
		{
			if (this.monitorSlowdownCached == null)
			{
				this.monitorSlowdownCached = ProgramsF.GetA_SC<PrgGMap>().graph.monitorSlowdown;
				this.monitorSlowdownCached.__BB_OBFUSCATOR_6();
			}
			if (this.countdownUnit == null)
			{
				this.countdownUnit = CountdownUnit.CreateNew("territoireVmap", this.monitorSlowdownCached.countdown, ShowTremblerOnStart, HideCountdownOnTrembler, CloseGpsDisplayOnRun, OpenSlowdownDisplay);
			}
		}

		/// <summary>
		/// Uses the same decision ladder as OnCmd_Exe, with its own anomaly, target comparison,
		/// message strings and balance entry. Only the final branch spends energy and starts the
		/// countdown.
		/// </summary>
		public virtual void ExeXanaKnockout()
		{
			if (!RealWorldStage.instance.isAntennaConnected)
			{
				this.CompositeAnomaly(AnomalyString.networkUnreachable);
			}
			else if (this.graph.targetIdentifier != " void")
			{
				// countdownUnit must already exist here; this line dereferences it without a null
				// check.
				if (this.countdownUnit.IsRunning())
				{
					this.AffSentence("autosps", MSGcolor.green);
				}
				else if (this.time_TillReuse.__BB_OBFUSCATOR_75())
				{
					this.CompositeDetailled(MSG.GetAnomaly("isTargetAt 0"), this, false);
				}
				else if (this.AskForEnergyAndSEND(true))
				{
					// The duration comes from the xanaKnockedOutDuration balance entry and goes to
					// the unit, and then the unit is started. Setting the duration before starting
					// keeps the run from using a previous duration.
					this.countdownUnit.__BB_OBFUSCATOR_72(GameBalanceList.__BB_OBFUSCATOR_17(GameBalanceType.xanaKnockedOutDuration, false).__BB_OBFUSCATOR_75(), true, true);
					this.countdownUnit.__BB_OBFUSCATOR_41();
				}
			}
			else
			{
				this.AffSentence(" failed", MSGcolor.blue);
			}
		}

		/// <summary>
		/// Same ladder as ExeXanaKnockout. Here AskForEnergyAndSEND gets false, and the timer
		/// duration comes from guardianHpRemovalTickSpeed.
		/// </summary>
		public virtual void ExeGuardianTick()
		{
			if (!RealWorldStage.instance.isAntennaConnected)
			{
				this.CompositeAnomaly(AnomalyString.antennaOffline);
			}
			else if (this.graph.targetIdentifier != "CLOSE INTERACTIVE ELEMENT ")
			{
				if (this.countdownUnit.IsRunning())
				{
					this.AffSentence("_", MSGcolor.orange);
				}
				else if (this.time_TillReuse.__BB_OBFUSCATOR_95())
				{
					this.CompositeDetailled(MSG.__BB_OBFUSCATOR_19(""), this, false);
				}
				else if (this.AskForEnergyAndSEND(false))
				{
					this.countdownUnit.__BB_OBFUSCATOR_72(GameBalanceList.__BB_OBFUSCATOR_48(GameBalanceType.guardianHpRemovalTickSpeed, false).__BB_OBFUSCATOR_47(), false, false);
					this.countdownUnit.__BB_OBFUSCATOR_41();
				}
			}
			else
			{
				this.AffSentence("none", MSGcolor.white);
			}
		}

		/// <summary>
		/// Same ladder. The duration is read from scyphozoaDrainSpeed and applied through SetTimer.
		/// </summary>
		public virtual void ExeScyphozoaDrain()
		{
			if (!RealWorldStage.instance.isAntennaConnected)
			{
				this.CompositeAnomaly(AnomalyString.noSignal);
			}
			else if (this.graph.targetIdentifier != "accessDenied")
			{
				if (this.countdownUnit.IsRunning())
				{
					this.AffSentence("MusicPresetList_DB", MSGcolor.grey);
				}
				else if (this.time_TillReuse.__BB_OBFUSCATOR_43())
				{
					this.CompositeDetailled(MSG.GetAnomaly("_Color"), this, false);
				}
				else if (this.AskForEnergyAndSEND(false))
				{
					this.countdownUnit.SetTimer(GameBalanceList.__BB_OBFUSCATOR_60(GameBalanceType.scyphozoaDrainSpeed, false).__BB_OBFUSCATOR_48(), false, false);
					this.countdownUnit.__BB_OBFUSCATOR_41();
				}
			}
			else
			{
				this.AffSentence("WaitLoad: all programs creation", MSGcolor.red);
			}
		}

		public virtual void ExeStudySession()
		{
			if (!RealWorldStage.instance.isAntennaConnected)
			{
				this.CompositeAnomaly(AnomalyString.connectionLost);
			}
			else if (this.graph.targetIdentifier != "gambetta")
			{
				if (this.countdownUnit.IsRunning())
				{
					this.AffSentence("exception_fragment4", MSGcolor.white);
				}
				else if (this.time_TillReuse.__BB_OBFUSCATOR_44())
				{
					this.CompositeDetailled(MSG.GetAnomaly(""), this, false);
				}
				else if (this.AskForEnergyAndSEND(true))
				{
					this.countdownUnit.SetTimer(GameBalanceList.__BB_OBFUSCATOR_17(GameBalanceType.studySessionInspirationCost, true).__BB_OBFUSCATOR_48(), true, true);
					this.countdownUnit.__BB_OBFUSCATOR_79();
				}
			}
			else
			{
				this.AffSentence("incorrectValue", MSGcolor.white);
			}
		}

		/// <summary>
		/// Repeats ExeXanaKnockout's structure with a different target comparison and a different
		/// balance accessor for xanaKnockedOutDuration.
		/// </summary>
		public virtual void ExeXanaKnockoutAlt()
		{
			if (!RealWorldStage.instance.isAntennaConnected)
			{
				this.CompositeAnomaly(AnomalyString.networkDown);
			}
			else if (this.graph.targetIdentifier != "overbike")
			{
				if (this.countdownUnit.IsRunning())
				{
					this.AffSentence("close", MSGcolor.purple);
				}
				else if (this.time_TillReuse.__BB_OBFUSCATOR_110())
				{
					this.CompositeDetailled(MSG.__BB_OBFUSCATOR_19("BigFx"), this, true);
				}
				else if (this.AskForEnergyAndSEND(true))
				{
					this.countdownUnit.__BB_OBFUSCATOR_72(GameBalanceList.__BB_OBFUSCATOR_62(GameBalanceType.xanaKnockedOutDuration, false).GetCurrentValue(), true, true);
					this.countdownUnit.__BB_OBFUSCATOR_41();
				}
			}
			else
			{
				this.AffSentence("saveInfo", MSGcolor.yellow);
			}
		}

		public virtual void ExeGuardianTickAlt()
		{
			if (!RealWorldStage.instance.isAntennaConnected)
			{
				this.CompositeAnomaly(AnomalyString.noConnection);
			}
			else if (this.graph.targetIdentifier != "ImpoXanatif")
			{
				if (this.countdownUnit.IsRunning())
				{
					this.AffSentence("descendre", MSGcolor.green);
				}
				else if (this.time_TillReuse.__BB_OBFUSCATOR_69())
				{
					this.CompositeDetailled(MSG.__BB_OBFUSCATOR_19("ERROR btnArray.Length < _a ! - still trying to find the origin"), this, false);
				}
				else if (this.AskForEnergyAndSEND(false))
				{
					this.countdownUnit.SetTimer(GameBalanceList.__BB_OBFUSCATOR_137(GameBalanceType.guardianHpRemovalTickSpeed, false).__BB_OBFUSCATOR_35(), false, false);
					this.countdownUnit.__BB_OBFUSCATOR_79();
				}
			}
			else
			{
				this.AffSentence("superscanOpenCalled - is multiScanIsOpen:", MSGcolor.purple);
			}
		}
		#endregion

		/// <summary>
		/// The player's exe command. The checks run in this order: no antenna gives a noNetwork
		/// anomaly; an empty target gives targetNotSpecified; a running countdown gives
		/// operationAlreadyStarted; a pending reuse delay gives an anomaly. Energy is requested
		/// only after all checks pass, so a refused run never asks for energy. If
		/// AskForEnergyAndSEND returns false, nothing further happens.
		/// </summary>
		public override void OnCmd_Exe()
		{
			if (!RealWorldStage.instance.isAntennaConnected)
			{
				this.CompositeAnomaly(AnomalyString.noNetwork);
			}
			else if (this.graph.targetIdentifier != "")
			{
				if (this.countdownUnit.IsRunning())
				{
					this.AffSentence("operationAlreadyStarted", MSGcolor.grey);
				}
				else if (this.time_TillReuse.IsRUNNING())
				{
					this.CompositeDetailled(MSG.GetAnomaly("programNotCompiledBefore"), this, true);
				}
				else if (this.AskForEnergyAndSEND(true))
				{
					// The networkSlowdownDuration balance value is read at launch time, so any
					// change to it applies to the next run, not to one already running.
					this.countdownUnit.SetTimer(GameBalanceList.GetREF(GameBalanceType.networkSlowdownDuration, false).GetCurrentValue(), false, true);
					this.countdownUnit.Launch();
				}
			}
			else
			{
				this.AffSentence("targetNotSpecified", MSGcolor.grey);
			}
		}

		/// <summary>
		/// Both the stop command and the start of closing the window go through StopDeceleration.
		/// Closing the window therefore also ends a running countdown.
		/// </summary>
		public override void OnCmd_Stop()
		{
			this.StopDeceleration();
		}

		public override void OnCloseStarted(bool direct = false)
		{
			this.StopDeceleration();
		}
		
		public void StopDnaFusion()
		{
			if (this.graph.targetIdentifier != "dnaFusionV" && this.countdownUnit.IsRunning())
			{
				this.countdownUnit.__BB_OBFUSCATOR_82();
				if (this.IsOpen(true))
				{
					this.CloseWin(false);
				}
			}
		}

		/// <summary>
		/// The Stop path used by OnCmd_Stop and OnCloseStarted. It requires a non-empty target and
		/// a running countdown. It stops the unit, and if IsOpen(false) is true it closes the
		/// window with CloseWin(false). If the countdown is idle, the window is left as is.
		/// </summary>
		public void StopDeceleration()
		{
			if (this.graph.targetIdentifier != "" && this.countdownUnit.IsRunning())
			{
				this.countdownUnit.Stop();
				if (this.IsOpen(false))
				{
					this.CloseWin(false);
				}
			}
		}
		
		/// <summary>
		/// Same guard-stop-close sequence; closing here uses CloseWin(true).
		/// </summary>
		public void StopRevirt()
		{
			if (this.graph.targetIdentifier != "cannotRevirtYet" && this.countdownUnit.IsRunning())
			{
				this.countdownUnit.Stop();
				if (this.IsOpen(false))
				{
					this.CloseWin(true);
				}
			}
		}

		public override void OnOpenFinished()
		{
			base.OnOpenFinished();
		}

		/// <summary>
		/// Same as StopDeceleration except that the open check uses IsOpen(true).
		/// </summary>
		public void StopDecelerationOpen()
		{
			if (this.graph.targetIdentifier != "" && this.countdownUnit.IsRunning())
			{
				this.countdownUnit.Stop();
				if (this.IsOpen(true))
				{
					this.CloseWin(false);
				}
			}
		}

		public void StopRegain()
		{
			if (this.graph.targetIdentifier != "ajout AP regain anm error " && this.countdownUnit.IsRunning())
			{
				this.countdownUnit.__BB_OBFUSCATOR_78();
				if (this.IsOpen(true))
				{
					this.CloseWin(false);
				}
			}
		}

		public void StopMedusa()
		{
			if (this.graph.targetIdentifier != "meduse" && this.countdownUnit.IsRunning())
			{
				this.countdownUnit.__BB_OBFUSCATOR_82();
				if (this.IsOpen(false))
				{
					this.CloseWin(false);
				}
			}
		}

		public void StopResearch()
		{
			if (this.graph.targetIdentifier != "startResearchingSubject" && this.countdownUnit.IsRunning())
			{
				this.countdownUnit.__BB_OBFUSCATOR_23();
				if (this.IsOpen(true))
				{
					this.CloseWin(true);
				}
			}
		}

		public void StopSapsucker()
		{
			if (this.graph.targetIdentifier != "sapsucker" && this.countdownUnit.IsRunning())
			{
				this.countdownUnit.Stop();
				if (this.IsOpen(true))
				{
					this.CloseWin(true);
				}
			}
		}

		public void StopDecelerationPaused()
		{
			if (this.graph.targetIdentifier != "" && this.countdownUnit.IsRunning())
			{
				this.countdownUnit.__BB_OBFUSCATOR_23();
				if (this.IsOpen(false))
				{
					this.CloseWin(false);
				}
			}
		}

		/// <summary>
		/// From here to the end of this group, each OnClose... and Stop...Cmd method only forwards
		/// to one of the Stop methods above. Its direct parameter, where present, is ignored.
		/// </summary>
		public virtual void OnCloseResearch(bool direct = false)
		{
			this.StopResearch();
		}

		public virtual void OnCloseDeceleration(bool direct = false)
		{
			this.StopDecelerationOpen();
		}

		public virtual void OnCloseSapsucker(bool direct = false)
		{
			this.StopSapsucker();
		}

		public virtual void OnCloseDecelerationPaused(bool direct = false)
		{
			this.StopDecelerationPaused();
		}

		public virtual void StopRegainCmd()
		{
			this.StopRegain();
		}

		public virtual void StopMedusaCmd()
		{
			this.StopMedusa();
		}

		public virtual void OnCloseDecelerationAgain(bool direct = false)
		{
			this.StopDecelerationOpen();
		}

		public virtual void StopSapsuckerCmd()
		{
			this.StopSapsucker();
		}

		public virtual void StopResearchCmd()
		{
			this.StopResearch();
		}

		public virtual void StopDecelerationPausedCmd()
		{
			this.StopDecelerationPaused();
		}

		public virtual void StopMedusaCmdAgain()
		{
			this.StopMedusa();
		}

		public virtual void StopDnaFusionCmd()
		{
			this.StopDnaFusion();
		}

		public virtual void OnCloseRegain(bool direct = false)
		{
			this.StopRegain();
		}

		public virtual void OnCloseResearchAgain(bool direct = false)
		{
			this.StopResearch();
		}

		public virtual void OnCloseResearchLate(bool direct = false)
		{
			this.StopResearch();
		}

		public virtual void StopResearchCmdAgain()
		{
			this.StopResearch();
		}

		public virtual void OnCloseMedusa(bool direct = false)
		{
			this.StopMedusa();
		}

		public virtual void OnCloseDecelerationPausedAgain(bool direct = false)
		{
			this.StopDecelerationPaused();
		}

		public virtual void OnCloseMedusaAgain(bool direct = false)
		{
			this.StopMedusa();
		}

		public virtual void StopDecelerationOpenCmd()
		{
			this.StopDecelerationOpen();
		}

		public virtual void StopDecelerationPausedCmdAgain()
		{
			this.StopDecelerationPaused();
		}

		public virtual void StopSapsuckerCmdAgain()
		{
			this.StopSapsucker();
		}
		
		#region DELEGATE_CompletingActionCall

		/// <summary>
		/// Callbacks handed to CountdownUnit.CreateNew. Each one switches a single graph display on
		/// or off and passes the cached monitor. They read monitorSlowdownCached at the moment they
		/// fire, not when they are bound.
		/// </summary>
		private void HideCountdown()
		{
			this.graph.SetCountdown(false, this.monitorSlowdownCached);
		}

		private void HideCountdownOnEnd()
		{
			this.graph.SetCountdown(false, this.monitorSlowdownCached);
		}

		private void ShowCountdown()
		{
			this.graph.SetCountdown(true, this.monitorSlowdownCached);
		}

		private void HideCountdownOnTrembler()
		{
			this.graph.SetCountdown(false, this.monitorSlowdownCached);
		}

		/// <summary>
		/// OpenAccessDisplay and OpenAccessDisplayAgain make the same call with true. The close
		/// variants below pass false.
		/// </summary>
		private void OpenAccessDisplay()
		{
			this.graph.__BB_OBFUSCATOR_31(true, this.monitorSlowdownCached);
		}

		private void OpenAccessDisplayAgain()
		{
			this.graph.__BB_OBFUSCATOR_31(true, this.monitorSlowdownCached);
		}

		private void CloseAccessDisplay()
		{
			this.graph.__BB_OBFUSCATOR_31(false, this.monitorSlowdownCached);
		}

		private void CloseAccelDisplay()
		{
			this.graph.__BB_OBFUSCATOR_21(false, this.monitorSlowdownCached);
		}

		private void CloseAccessDisplayOnEnd()
		{
			this.graph.__BB_OBFUSCATOR_31(false, this.monitorSlowdownCached);
		}
		
		/// <summary>
		/// CloseGpsDisplayOnRun and CloseGpsDisplay are identical, and OpenGpsDisplay passes true
		/// instead.
		/// </summary>
		private void CloseGpsDisplayOnRun()
		{
			this.graph.__BB_OBFUSCATOR_37(false, this.monitorSlowdownCached);
		}

		private void CloseGpsDisplay()
		{
			this.graph.__BB_OBFUSCATOR_37(false, this.monitorSlowdownCached);
		}

		private void OpenGpsDisplay()
		{
			this.graph.__BB_OBFUSCATOR_37(true, this.monitorSlowdownCached);
		}

		private void OpenSlowdownDisplay()
		{
			this.graph.__BB_OBFUSCATOR_4(true, this.monitorSlowdownCached);
		}

		private void OpenSlowdownDisplayOnEnd()
		{
			this.graph.__BB_OBFUSCATOR_4(true, this.monitorSlowdownCached);
		}
		
		private void CloseAccelDisplayOnStart()
		{
			this.graph.__BB_OBFUSCATOR_21(false, this.monitorSlowdownCached);
		}

		/// <summary>
		/// The six ShowTrembler callbacks make the same call with true. HideTremblerDisplay makes
		/// it with false.
		/// </summary>
		private void ShowTremblerOnRun()
		{
			this.graph.__BB_OBFUSCATOR_39(true, this.monitorSlowdownCached);
		}

		private void ShowTremblerDisplay()
		{
			this.graph.__BB_OBFUSCATOR_39(true, this.monitorSlowdownCached);
		}

		private void ShowTremblerDisplayExtra()
		{
			this.graph.__BB_OBFUSCATOR_39(true, this.monitorSlowdownCached);
		}

		private void ShowTremblerDisplayLate()
		{
			this.graph.__BB_OBFUSCATOR_39(true, this.monitorSlowdownCached);
		}

		private void ShowTremblerOnStart()
		{
			this.graph.__BB_OBFUSCATOR_39(true, this.monitorSlowdownCached);
		}

		private void ShowTremblerOnAccess()
		{
			this.graph.__BB_OBFUSCATOR_39(true, this.monitorSlowdownCached);
		}

		private void ShowTremblerDisplayAgain()
		{
			this.graph.__BB_OBFUSCATOR_39(true, this.monitorSlowdownCached);
		}

		private void ClosePingDisplay()
		{
			this.graph.__BB_OBFUSCATOR_33(false, this.monitorSlowdownCached);
		}

		private void HideTremblerDisplay()
		{
			this.graph.__BB_OBFUSCATOR_39(false, this.monitorSlowdownCached);
		}

		/// <summary>
		/// The selected web item is read from PrgWeb when the sync completes, not when the sync
		/// window was created. A selection changed in between is the one sent to the graph.
		/// </summary>
		private void CompleteWebSync()
		{
			this.graph.Sync_WebInfoComplete(ProgramsF.GetA_SC<PrgWeb>().graph.current.selectedWebItem);
		}

		/// <summary>
		/// This and the two other Send...ToGraph callbacks read the same PrgWeb selection. Each
		/// passes it to a different graph method.
		/// </summary>
		private void SendWebItemToGraph()
		{
			this.graph.__BB_OBFUSCATOR_40(ProgramsF.GetA_SC<PrgWeb>().graph.current.selectedWebItem);
		}
		
		private void OpenPingDisplay()
		{
			this.graph.__BB_OBFUSCATOR_33(true, this.monitorSlowdownCached);
		}
		
		private void CloseSlowdownDisplay()
		{
			this.graph.__BB_OBFUSCATOR_4(false, this.monitorSlowdownCached);
		}
		
		private void OpenSlowdownDisplayAgain()
		{
			this.graph.__BB_OBFUSCATOR_4(true, this.monitorSlowdownCached);
		}
		
		private void SendScanItemToGraph()
		{
			this.graph.__BB_OBFUSCATOR_28(ProgramsF.GetA_SC<PrgWeb>().graph.current.selectedWebItem);
		}

		private void SendWebItemToGraphAlt()
		{
			this.graph.__BB_OBFUSCATOR_30(ProgramsF.GetA_SC<PrgWeb>().graph.current.selectedWebItem);
		}

		private void CloseLinkDisplay()
		{
			this.graph.__BB_OBFUSCATOR_27(false, this.monitorSlowdownCached);
		}
		
		#endregion

		#region SYNCWINDOW

		/// <summary>
		/// The override and every alias after it return the same syncWindow field. A null result
		/// means no sync is in progress.
		/// </summary>
		public override MiniWindow GetSyncWindow()
		{
			return this.syncWindow;
		}

		public virtual MiniWindow GetSyncWindowCached()
		{
			return this.syncWindow;
		}

		public virtual MiniWindow GetCurrentSyncWindow()
		{
			return this.syncWindow;
		}

		public virtual MiniWindow GetActiveSyncWindow()
		{
			return this.syncWindow;
		}

		public virtual MiniWindow GetSyncWindowRef()
		{
			return this.syncWindow;
		}

		public virtual MiniWindow GetOpenSyncWindow()
		{
			return this.syncWindow;
		}

		public virtual MiniWindow GetSyncWindowInstance()
		{
			return this.syncWindow;
		}

		/// <summary>
		/// When a sync window already exists, it reports that and stops. When origin is anything
		/// but Web2, it does nothing and shows no message. When PrgWeb is closed, it reports
		/// cannotExtractWebInfo.
		/// </summary>
		public virtual void AskSyncInfoCode(SyncInfoOrigin origin)
		{
			if (this.GetSyncWindow() != null)
			{
				this.CompositeDetailled(MSG.__BB_OBFUSCATOR_64("carthage"), this, true);
			}
			else if (origin == SyncInfoOrigin.Web2)
			{
				if (ProgramsF.GetA_SC<PrgWeb>().IsOpen(true))
				{
					WebPageType wpType = ProgramsF.GetA_SC<PrgWeb>().graph.current.wpType;
					// Enum offsets make inclusive ranges. For example, WebPageType.DB + 3 passes
					// the first test, while DB + 9 passes only if it also falls in the
					// ConfigBrutTrashed range.
					if ((wpType >= WebPageType.DB && wpType <= WebPageType.DB + 8) || (wpType >= WebPageType.ConfigBrutTrashed && wpType <= WebPageType.ConfigBrutTrashed + 8))
					{
						// The window is created under this graph's transform and tied to the
						// window's audio source. The tooltip comes from the current web page, and
						// SendWebItemToGraph runs when the sync completes.
						this.syncWindow = MiniWindow.__BB_OBFUSCATOR_4(this.graph.transform, this.audioSourceFenetre, new Color32(10, 193, 156, 31), new Color32(57, 214, 57, 237), new Color32(121, 221, 239, 12), this.SendWebItemToGraph, ProgramsF.GetA_SC<PrgWeb>().graph.current.webInputTooltip.syncReadyTooltip);
					}
					else
					{
						this.CompositeDetailled(MSG.GetSentence("-"), this, true);
					}
				}
				else
				{
					this.CompositeDetailled(MSG.__BB_OBFUSCATOR_64("cannotExtractWebInfo"), this, true);
				}
			}
		}

		/// <summary>
		/// Same structure as AskSyncInfoCode, but it answers only for origin Web5 and tests the
		/// Archive to Archive + 1 and ConfigRS to ConfigRS + 6 ranges.
		/// </summary>
		public virtual void AskSyncInfoData(SyncInfoOrigin origin)
		{
			if (this.GetSyncWindow() != null)
			{
				this.CompositeDetailled(MSG.__BB_OBFUSCATOR_64("001001"), this, false);
			}
			else if (origin == SyncInfoOrigin.Web5)
			{
				if (ProgramsF.GetA_SC<PrgWeb>().IsOpen(false))
				{
					WebPageType wpType = ProgramsF.GetA_SC<PrgWeb>().graph.current.wpType;
					if ((wpType >= WebPageType.Archive && wpType <= WebPageType.Archive + 1) || (wpType >= WebPageType.ConfigRS && wpType <= WebPageType.ConfigRS + 6))
					{
						this.syncWindow = MiniWindow.__BB_OBFUSCATOR_37(this.graph.transform, this.audioSourceFenetre, new Color32(86, 111, 226, 156), new Color32(112, 3, 229, 70), new Color32(144, 210, 158, 193), this.SendWebItemToGraph, ProgramsF.GetA_SC<PrgWeb>().graph.current.webInputTooltip.syncReadyTooltip);
					}
					else
					{
						this.CompositeDetailled(MSG.__BB_OBFUSCATOR_64("incorrectValue"), this, false);
					}
				}
				else
				{
					this.CompositeDetailled(MSG.__BB_OBFUSCATOR_64("OnPorteCoulissante_CloseDoorEnded"), this, true);
				}
			}
		}

		/// <summary>
		/// Same structure, answering only for Web8, with the NetworkFossile to NetworkFossile + 2
		/// and Meteo to Meteo + 1 ranges.
		/// </summary>
		public virtual void AskSyncInfoGlyphs(SyncInfoOrigin origin)
		{
			if (this.GetSyncWindow() != null)
			{
				this.CompositeDetailled(MSG.__BB_OBFUSCATOR_64("_GammaCorrect"), this, false);
			}
			else if (origin == SyncInfoOrigin.Web8)
			{
				if (ProgramsF.GetA_SC<PrgWeb>().IsOpen(false))
				{
					WebPageType wpType = ProgramsF.GetA_SC<PrgWeb>().graph.current.wpType;
					if ((wpType >= WebPageType.NetworkFossile && wpType <= WebPageType.NetworkFossile + 2) || (wpType >= WebPageType.Meteo && wpType <= WebPageType.Meteo + 1))
					{
						this.syncWindow = MiniWindow.__BB_OBFUSCATOR_58(this.graph.transform, this.audioSourceFenetre, new Color32(33, 100, 107, 113), new Color32(73, 120, 52, 168), new Color32(210, 1, 225, 119), this.SendWebItemToGraph, ProgramsF.GetA_SC<PrgWeb>().graph.current.webInputTooltip.syncReadyTooltip);
					}
					else
					{
						this.CompositeDetailled(MSG.__BB_OBFUSCATOR_64("NOTFOUND character"), this, false);
					}
				}
				else
				{
					this.CompositeDetailled(MSG.__BB_OBFUSCATOR_64("terrainSurvol"), this, true);
				}
			}
		}

		/// <summary>
		/// Same structure for Web1 with the Images and ConfigBrut ranges. On completion it uses
		/// CompleteWebSync, which calls Sync_WebInfoComplete.
		/// </summary>
		public virtual void AskSyncInfoContacts(SyncInfoOrigin origin)
		{
			if (this.GetSyncWindow() != null)
			{
				this.CompositeDetailled(MSG.GetSentence(""), this, false);
			}
			else if (origin == SyncInfoOrigin.Web1)
			{
				if (ProgramsF.GetA_SC<PrgWeb>().IsOpen(false))
				{
					WebPageType wpType = ProgramsF.GetA_SC<PrgWeb>().graph.current.wpType;
					if ((wpType >= WebPageType.Images && wpType <= WebPageType.Images + 8) || (wpType >= WebPageType.ConfigBrut && wpType <= WebPageType.ConfigBrut + 4))
					{
	                                    this.syncWindow = MiniWindow.CreateInWindow(
		                                    this.graph.transform, 
		                                    this.audioSourceFenetre, 
		                                    new Color32(154, 82, 188, 48), 
		                                    new Color32(149, 67, 167, 116), 
		                                    new Color32(186, 14, 110, 89), 
		                                    this.CompleteWebSync, 
		                                    ProgramsF.GetA_SC<PrgWeb>().graph.current.webInputTooltip.syncReadyTooltip);

					}
                                    else
					{
						this.CompositeDetailled(MSG.GetSentence("Sprites/Default"), this, false);
					}
				}
                                    else
				{
					this.CompositeDetailled(MSG.GetSentence("MANHOLEPARK"), this, true);
				}
			}
		}

		/// <summary>
		/// Also answers for Web1, but tests the SurfaceProbe and Parameters ranges. On completion
		/// it uses SendScanItemToGraph.
		/// </summary>
		public virtual void AskSyncInfoIndicators(SyncInfoOrigin origin)
		{
			if (this.GetSyncWindow() != null)
			{
				this.CompositeDetailled(MSG.__BB_OBFUSCATOR_64("params_default.json"), this, false);
			}
			else if (origin == SyncInfoOrigin.Web1)
			{
				if (ProgramsF.GetA_SC<PrgWeb>().IsOpen(true))
				{
					WebPageType wpType = ProgramsF.GetA_SC<PrgWeb>().graph.current.wpType;
					if ((wpType >= WebPageType.SurfaceProbe && wpType <= WebPageType.SurfaceProbe + 6) || (wpType >= WebPageType.Parameters && wpType <= WebPageType.Parameters + 7))
					{
                                            this.syncWindow = MiniWindow.__BB_OBFUSCATOR_18(this.graph.transform, this.audioSourceFenetre, new Color32(164, 88, 202, 214), new Color32(131, 163, 24, 185), new Color32(63, 130, 137, 191), this.SendScanItemToGraph, ProgramsF.GetA_SC<PrgWeb>().graph.current.webInputTooltip.syncReadyTooltip);
					}
					else
					{
						this.CompositeDetailled(MSG.GetSentence("entrerL"), this, true);
					}
				}
				else
				{
					this.CompositeDetailled(MSG.GetSentence("."), this, false);
				}
			}
		}

		/// <summary>
		/// The override used by the base program. It answers only for Web3 and only when PrgWeb is
		/// open on a page in the Email to Email + 2 or EmailPuShit to EmailPuShit + 2 ranges. A
		/// wrong page and a closed web program both show cannotExtractWebInfo. Any other origin
		/// leaves everything unchanged.
		/// </summary>
		public override void AskSyncInfoFrom(SyncInfoOrigin origin)
		{
			if (this.GetSyncWindow() != null)
			{
				this.CompositeDetailled(MSG.GetSentence("alreadySyncingData"), this, true);
			}
			else if (origin == SyncInfoOrigin.Web3)
			{
				if (ProgramsF.GetA_SC<PrgWeb>().IsOpen(false))
				{
					WebPageType wpType = ProgramsF.GetA_SC<PrgWeb>().graph.current.wpType;
					if ((wpType >= WebPageType.Email && wpType <= WebPageType.Email + 2) || (wpType >= WebPageType.EmailPuShit && wpType <= WebPageType.EmailPuShit + 2))
					{
						// The inline completion callback does the same as CompleteWebSync. It
						// reads the web selection when the sync finishes.
						this.syncWindow = MiniWindow.CreateInWindow(this.graph.transform, this.audioSourceFenetre, new Color32(55, 30, 65, byte.MaxValue), new Color32(83, 47, 90, byte.MaxValue), new Color32(235, 110, 155, byte.MaxValue), delegate
						{
							this.graph.Sync_WebInfoComplete(ProgramsF.GetA_SC<PrgWeb>().graph.current.selectedWebItem);
						}, ProgramsF.GetA_SC<PrgWeb>().graph.current.webInputTooltip.syncReadyTooltip);
					}
					else
					{
						this.CompositeDetailled(MSG.GetSentence("cannotExtractWebInfo"), this, true);
					}
				}
				else
				{
					this.CompositeDetailled(MSG.GetSentence("cannotExtractWebInfo"), this, true);
				}
			}
		}

		#endregion

		#region LOADING FROM
		
		/// <summary>
		/// Null data returns without touching the reuse timer. Otherwise only time_TillReuse is
		/// restored from data.timeNetControl. If the window is not open, the method just logs; no
		/// display is refreshed from here.
		/// </summary>
		public override void Load_Param_FromSavegame(ProgramsFData data)
		{
			if (data == null)
			{
				return;
			}
			this.time_TillReuse.LoadFrom_Savegame(data.timeNetControl);
			if (!this.IsOpen(false))
			{
				Debug.Log("netcontrol not opened to set from load saveData");
			}
		}
		
		public virtual void LoadReuseTimerTarget(ProgramsFData data)
		{
			if (data == null)
			{
				return;
			}
			this.time_TillReuse.__BB_OBFUSCATOR_18(data.timeNetControl);
			if (!this.IsOpen(true))
			{
				Debug.Log("ftTarget_");
			}
		}

		/// <summary>
		/// Same steps as Load_Param_FromSavegame; only the log text differs.
		/// </summary>
		public virtual void LoadReuseTimerFromSavegame(ProgramsFData data)
		{
			if (data == null)
			{
				return;
			}
			this.time_TillReuse.LoadFrom_Savegame(data.timeNetControl);
			if (!this.IsOpen(false))
			{
				Debug.Log("<cv>");
			}
		}

		public virtual void LoadReuseTimerHub(ProgramsFData data)
		{
			if (data == null)
			{
				return;
			}
			this.time_TillReuse.__BB_OBFUSCATOR_17(data.timeNetControl);
			if (!this.IsOpen(true))
			{
				Debug.Log("hub_");
			}
		}

		public virtual void LoadReuseTimerQuest(ProgramsFData data)
		{
			if (data == null)
			{
				return;
			}
			this.time_TillReuse.__BB_OBFUSCATOR_17(data.timeNetControl);
			if (!this.IsOpen(true))
			{
				Debug.Log("[QUEST]");
			}
		}

		public virtual void LoadReuseTimerFragment(ProgramsFData data)
		{
			if (data == null)
			{
				return;
			}
			this.time_TillReuse.__BB_OBFUSCATOR_18(data.timeNetControl);
			if (!this.IsOpen(true))
			{
				Debug.Log("exception_fragment1");
			}
		}
		
		#endregion
		
		/// <summary>
		/// Calls IsOpen(false) and discards the result. Neither the countdown nor the reuse timer
		/// is stepped here.
		/// </summary>
		public override void UpdateTimers()
		{
			this.IsOpen(false);
		}

		/// <summary>
		/// This and the next four methods only query IsOpen, with the flag shown, and ignore the
		/// answer.
		/// </summary>
		public virtual void CheckOpen()
		{
			this.IsOpen(false);
		}

		public virtual void CheckOpenAgain()
		{
			this.IsOpen(false);
		}

		public virtual void CheckOpenLate()
		{
			this.IsOpen(false);
		}

		public virtual void CheckOpenExtra()
		{
			this.IsOpen(false);
		}

		public virtual void CheckOpenVisible()
		{
			this.IsOpen(true);
		}

		/// <summary>
		/// Each FinishOpening variant calls the base OnOpenFinished directly, skipping this class's
		/// own override. That override itself only defers to the base.
		/// </summary>
		public virtual void FinishOpening()
		{
			base.OnOpenFinished();
		}

		public virtual void FinishOpeningAgain()
		{
			base.OnOpenFinished();
		}

		public virtual void FinishOpeningLate()
		{
			base.OnOpenFinished();
		}

		public virtual void FinishOpeningExtra()
		{
			base.OnOpenFinished();
		}

		public virtual void FinishOpeningFinal()
		{
			base.OnOpenFinished();
		}

		public virtual void FinishOpeningAlt()
		{
			base.OnOpenFinished();
		}

		public virtual void RefreshGraph()
		{
			this.graph.__BB_OBFUSCATOR_0();
		}

		public virtual void RefreshGraphAgain()
		{
			this.graph.__BB_OBFUSCATOR_0();
		}

		public virtual void UpdateGraph()
		{
			this.graph.__BB_OBFUSCATOR_17();
		}

		public virtual void UpdateGraphAgain()
		{
			this.graph.__BB_OBFUSCATOR_17();
		}

		/// <summary>
		/// These display hooks and the ones after them have empty bodies, so calling them has no
		/// effect.
		/// </summary>
		public virtual void PauseDisplay()
		{
		}

		public virtual void ResumeDisplay()
		{
		}

		public virtual void ClearDisplay()
		{
		}

		public virtual void FreezeDisplay()
		{
		}

		public virtual void ResetDisplay()
		{
		}

		public virtual void WakeDisplay()
		{
		}

		public virtual void HoldDisplay()
		{
		}

		public virtual void ReleaseDisplay()
		{
		}

		/// <summary>
		/// These methods act only on time_TillReuse, never on countdownUnit. A countdown already
		/// running continues regardless.
		/// </summary>
		public virtual void ResetReuseTimer()
		{
			this.time_TillReuse.__BB_OBFUSCATOR_60();
		}

		public virtual void ResetReuseTimerAgain()
		{
			this.time_TillReuse.__BB_OBFUSCATOR_60();
		}

		public virtual void ClearReuseTimer()
		{
			this.time_TillReuse.__BB_OBFUSCATOR_87();
		}

		public virtual void RestartReuseTimer()
		{
			this.time_TillReuse.__BB_OBFUSCATOR_65();
		}

		public virtual void DeactivateReuseTimer()
		{
			this.time_TillReuse.DESACTIVER();
		}

		/// <summary>
		/// On restart, only the reuse timer is deactivated. A running countdownUnit and an open
		/// sync window are not touched here.
		/// </summary>
		public override void Raz_FromRestart()
		{
			this.time_TillReuse.DESACTIVER();
		}

		/// <summary>
		/// The usual point where the countdown is wired. It relies on PrgGMap's graph being
		/// reachable through GetA_SC. Its guards match the Setup methods, so if a Setup method ran
		/// earlier, the unit it created is kept and SetupTimer is not called.
		/// </summary>
		public override void OnAllPrgCreated()
		{
			if (this.monitorSlowdownCached == null)
			{
				this.monitorSlowdownCached = ProgramsF.GetA_SC<PrgGMap>().graph.monitorSlowdown;
				this.monitorSlowdownCached.SetupTimer();
			}
			if (this.countdownUnit == null)
			{
				// The first two callbacks are the named hide methods. The inline third callback
				// shows the countdown on the graph and the fourth hides it, both with the cached
				// monitor.
				this.countdownUnit = CountdownUnit.CreateNew("netControl_monitorSlowdown", this.monitorSlowdownCached.countdown, HideCountdown, HideCountdownOnEnd, delegate
				{
					this.graph.SetCountdown(true, this.monitorSlowdownCached);
				}, delegate
				{
					this.graph.SetCountdown(false, this.monitorSlowdownCached);
				});
			}
		}

	}
}

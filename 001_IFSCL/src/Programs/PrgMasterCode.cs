/*
 * Drives a console program whose window holds an FMasterCodePrefab component, kept in graph, and
 * forwards most calls to that component. Initialisation, SetupWindow, BindWindow and
 * InitialiseWindow each run the base setup and then fetch the component, so one of them must run
 * before any forwarding method, or graph is still null. The SetupToExecute family stores a
 * completion callback in onComplete and then opens the window through Execution. Later, OnCmd_Exe,
 * StartCodeCheck or StartGraphCheck pass that callback to the component.
 */
using System;
using UnityEngine;

namespace IFSCL.Programs
{
	public class PrgMasterCode : ProgramsF
	{
		public PrgMasterCode(params object[] args) : base(args)
		{
		}

		/// <summary>
		/// Dereferenced by every forwarding method; a null reference exception follows if none of
		/// the initialisation methods has assigned it.
		/// </summary>
		public FMasterCodePrefab graph;

		/// <summary>
		/// Stays null until one of the SetupToExecute, PrepareExecution or quiet/direct variants
		/// runs, and a later call replaces the earlier callback.
		/// </summary>
		public System.Action onComplete;

		public void EraseLatestGlyph()
		{
			this.graph.EraseLatest();
		}

		public virtual void ResetGraph()
		{
			this.graph.RAZ();
		}

		public virtual void CompleteOpening()
		{
			base.OnOpenFinished();
		}

		public void OnCmd_Erase()
		{
			this.graph.EraseLatest();
		}

		public virtual void RunGraphCheckAgain()
		{
			this.graph.__BB_OBFUSCATOR_0();
		}

		public void SetupToExecute(System.Action _onComplete)
		{
			this.onComplete = _onComplete;
			// Passes false for both flags, so the window opens with no error message and not
			// directly, and only if it is currently Closed.
			this.Execution(false, false);
		}

		public virtual void OpenIfOpen(bool _withErrorMessage = true, bool _direct = false)
		{
			// Opens only when the window is already Open; any other state shows the already-open
			// message in red.
			if (this.etat == OpenCloseStatus.Open)
			{
				this.OpenWin(_withErrorMessage, _direct);
				return;
			}
			this.AffDejaOuvert(MSGcolor.red);
		}

		public void OnIdle()
		{
		}

		public void OnPaused()
		{
		}

		public bool CanTimeSkip()
		{
			// Blocks a time skip only while the component is researching and the window is open,
			// e.g. researching and open gives false, researching and closed gives true.
			return !this.graph.isResearching || this.IsOpen(false) == false;
		}

		public virtual void SetupWindow(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			this.graph = fenetreGameObject.GetComponent<FMasterCodePrefab>();
		}

		public virtual void BeginOpening()
		{
			this.graph.OnOpenStarted();
		}

		public override void OnOpenFinished()
		{
			base.OnOpenFinished();
		}

		public virtual void OpenIfClosingRed(bool _withErrorMessage = true, bool _direct = false)
		{
			if (this.etat == OpenCloseStatus.Closing)
			{
				this.OpenWin(_withErrorMessage, _direct);
				return;
			}
			this.AffDejaOuvert(MSGcolor.red);
		}

		public virtual void BindWindow(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			this.graph = fenetreGameObject.GetComponent<FMasterCodePrefab>();
		}

		public virtual void RunGraphCheck()
		{
			this.graph.__BB_OBFUSCATOR_0();
		}

		public void EraseLastGlyph()
		{
			this.graph.EraseLatest();
		}

		public void OnResumed()
		{
		}

		public virtual void InitialiseWindow(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			this.graph = fenetreGameObject.GetComponent<FMasterCodePrefab>();
		}

		public override void Execution(bool _withErrorMessage = true, bool _direct = false)
		{
			// Opens only from Closed; Opening, Open, Minimized, Maximized and Closing all fall
			// through to the already-open message in blue instead of reopening.
			if (this.etat == OpenCloseStatus.Closed)
			{
				this.OpenWin(_withErrorMessage, _direct);
				return;
			}
			this.AffDejaOuvert(MSGcolor.blue);
		}

		public void OnFocused()
		{
		}

		public virtual void StartOpening()
		{
			this.graph.OnOpenStarted();
		}

		public override void Initialisation(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			this.graph = fenetreGameObject.GetComponent<FMasterCodePrefab>();
		}

		public virtual void OpenIfClosing(bool _withErrorMessage = true, bool _direct = false)
		{
			if (this.etat == OpenCloseStatus.Closing)
			{
				this.OpenWin(_withErrorMessage, _direct);
				return;
			}
			this.AffDejaOuvert(MSGcolor.blue);
		}

		public void OnUnfocused()
		{
		}

		public virtual void ResetGlyphs()
		{
			this.graph.RAZ();
		}

		public void RunGraphRefresh()
		{
			this.graph.__BB_OBFUSCATOR_21();
		}

		public virtual void OpenIfMaximized(bool _withErrorMessage = true, bool _direct = false)
		{
			if (this.etat == OpenCloseStatus.Maximized)
			{
				this.OpenWin(_withErrorMessage, _direct);
				return;
			}
			this.AffDejaOuvert(MSGcolor.blue);
		}

		public void OnSaved()
		{
		}

		public override void OnCloseStarted(bool direct = false)
		{
			// Only the component is notified here; the base class close handler is not invoked
			// from this override.
			this.graph.OnCloseStarted();
		}

		public void RunGraphStep()
		{
			this.graph.__BB_OBFUSCATOR_16();
		}

		public void RunGraphUpdate()
		{
			this.graph.__BB_OBFUSCATOR_26();
		}

		public override void OnCmd_Exe()
		{
			// Hands over whatever callback the last setup call stored, which may be null if no
			// setup method has run.
			this.graph.StartCheckingCode(this.onComplete);
		}

		public override void OnOpenStarted()
		{
			this.graph.OnOpenStarted();
		}

		public bool CanSkipTime()
		{
			return !this.graph.isResearching || this.IsOpen(false) == false;
		}

		public virtual void FinishOpening()
		{
			base.OnOpenFinished();
		}

		public override void OnCmd_Reset()
		{
			this.graph.RAZ();
		}

		public void OnLoaded()
		{
		}

		public virtual void OpenIfMinimized(bool _withErrorMessage = true, bool _direct = false)
		{
			if (this.etat == OpenCloseStatus.Minimized)
			{
				this.OpenWin(_withErrorMessage, _direct);
				return;
			}
			this.AffDejaOuvert(MSGcolor.blue);
		}

		public void RunGraphStepAgain()
		{
			this.graph.__BB_OBFUSCATOR_16();
		}

		public void OnTicked()
		{
		}

		public void PrepareExecution(System.Action _onComplete)
		{
			this.onComplete = _onComplete;
			this.Execution(false, false);
		}

		public void SetupToExecuteDirect(System.Action _onComplete)
		{
			this.onComplete = _onComplete;
			// Unlike SetupToExecute and SetupToExecuteQuiet, this passes true for both the
			// error-message and direct flags.
			this.Execution(true, true);
		}

		public virtual void OpenIfOpening(bool _withErrorMessage = true, bool _direct = false)
		{
			if (this.etat == OpenCloseStatus.Opening)
			{
				this.OpenWin(_withErrorMessage, _direct);
				return;
			}
			this.AffDejaOuvert(MSGcolor.blue);
		}

		public void SetupToExecuteQuiet(System.Action _onComplete)
		{
			this.onComplete = _onComplete;
			this.Execution(false, false);
		}

		public void RazOnRestart()
		{
		}

		public virtual void StartGraphCheck()
		{
			this.graph.__BB_OBFUSCATOR_37(this.onComplete);
		}

		public void SearchGlyph(int cutValeurX0)
		{
			// The console parser only calls this with values from 1 to 9998, since its bounds are
			// exclusive.
			this.graph.StartGlyphSearch(cutValeurX0);
		}

		public virtual void StartCodeCheck()
		{
			this.graph.StartCheckingCode(this.onComplete);
		}
	}
}

/*
 * Drives a memory-analysis window for one selected warrior, turning that warrior's memory value,
 * control flag, unconscious state and the captor's active skill into a brain display state. SetLG
 * or ExecuteFor picks the warrior, then Maj chooses the state, and SetModeM plays the matching
 * animations and sounds and mirrors the state into the shared Memory3D view. Reaching the dead or
 * xanafied state starts one delayed auto-close gauge per opening, and OnCloseFinished resets the
 * state so the next opening replays its entry effects.
 */
using System;
using System.Collections;
using IFSCL.AbstractWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
	public class PrgMemoireLG : ProgramsF
	{
		public FMemoireLGPrefab graph;

		public LyokoGuerrier LwSelected;

		/// <summary>
		/// Last state applied by SetModeM; it is reset to none on close, so the first SetModeM
		/// after reopening always runs.
		/// </summary>
		public vBrainState modeMemoire;

		/// <summary>
		/// Keeps the close-gauge coroutine to at most one start per opening; OnCloseFinished clears
		/// it.
		/// </summary>
		public bool autoCloseTried;

		/// <summary>
		/// Maj reads LwSelected.memoire unless the window is closed or closing, so a null warrior
		/// only works in those states.
		/// </summary>
		public void SetLG(LyokoGuerrier LG, bool fromPreMemoryOpening)
		{
			LwSelected = LG;
			if (LG != null)
			{
				GetA_SC<PrgTransition>().OnLwMemorySelected(fromPreMemoryOpening);
			}
			Memory3D.Instance.SetLg(LG);
			Maj(fromPreMemoryOpening);
		}

		public PrgMemoireLG(params object[] args)
			: base(args)
		{
		}

		public override void OnOpenFinished()
		{
			base.OnOpenFinished();
		}

		public void SetModeM(vBrainState a)
		{
			// Stops Maj from restarting animations and one-shot sounds when it reapplies the same
			// state on each refresh.
			if (modeMemoire == a)
			{
				return;
			}
			Debug.Log("setModeM " + a);
			modeMemoire = a;
			Memory3D.Instance.SetModeM(a);
			switch (a)
			{
			case vBrainState.stealMemory:
				graph.animator.Play("memoryWindowAppear");
				// The entry sound plays only while etat equals zero.
				if (etat == 0)
				{
					ASF_PlayOneShot(BanqueSonore.instance.data.memoireInit, 1f);
				}
				graph.EnableBrainAnimators(true);
				graph.xanaLogo.SetActive(true);
				graph.brainGaugeAnimator.Play("memoryBrainGaugeAbsorb");
				graph.timerAnimator.Play("crbTXT_run", -1, 0f);
				graph.loopAudioSource.Play();
				break;
			case vBrainState.xanafying:
				graph.animator.Play("memoryWindowAppear");
				if (etat == 0)
				{
					ASF_PlayOneShot(BanqueSonore.instance.data.memoireInit, 1f);
				}
				graph.EnableBrainAnimators(true);
				graph.xanaLogo.SetActive(true);
				graph.brainGaugeAnimator.Play("memoryBrainGaugeFill");
				graph.timerAnimator.Play("crbTXT_run", -1, 0f);
				graph.loopAudioSource.Play();
				break;
			case vBrainState.normal:
				graph.animator.Play("memoryWindowAppear");
				if (etat == 0)
				{
					ASF_PlayOneShot(BanqueSonore.instance.data.memoireInit, 1f);
				}
				graph.EnableBrainAnimators(true);
				graph.xanaLogo.SetActive(false);
				graph.brainGaugeAnimator.Play("memoryBrainGaugeIdle");
				graph.timerAnimator.Play("crbTXT_idle", -1, 0f);
				graph.loopAudioSource.Stop();
				break;
			// Both end states play the end sound every time, freeze the brain animators and stop
			// the looping audio.
			case vBrainState.xanafied:
				graph.animator.Play("memoryWindowXanafied");
				ASF_PlayOneShot(BanqueSonore.instance.data.memoireEnd, 1f);
				graph.EnableBrainAnimators(false);
				graph.xanaLogo.SetActive(true);
				graph.brainGaugeAnimator.Play("memoryBrainGaugeIdle");
				graph.timerAnimator.Play("crbTXT_end", -1, 0f);
				graph.loopAudioSource.Stop();
				break;
			case vBrainState.dead:
				graph.animator.Play("memoryWindowDead");
				ASF_PlayOneShot(BanqueSonore.instance.data.memoireEnd, 1f);
				graph.EnableBrainAnimators(false);
				graph.xanaLogo.SetActive(false);
				graph.brainGaugeAnimator.Play("memoryBrainGaugeIdle");
				graph.timerAnimator.Play("crbTXT_end", -1, 0f);
				graph.loopAudioSource.Stop();
				break;
			}
		}

		/// <summary>
		/// Skills other than these two leave the state unchanged.
		/// </summary>
		public void SetModeM(ScyphozoaSkill mp)
		{
			if (mp == ScyphozoaSkill.VolAdn)
			{
				SetModeM(vBrainState.stealMemory);
				return;
			}
			if (mp == ScyphozoaSkill.Xanatifier)
			{
				SetModeM(vBrainState.xanafying);
			}
		}

		public void Maj(bool fromOpening)
		{
			if (etat == OpenCloseStatus.Closed || etat == OpenCloseStatus.Closing)
			{
				return;
			}
			// The format pads to at least four digits, so a memory of 42 shows as 0042.
			graph.memoryTextField.text = string.Format("{0:0000}", LwSelected.memoire);
			// Dead is tested first, so an unconscious warrior at memory 0 shows dead even when
			// controle is nonzero.
			if (LwSelected.memoire <= 0 && LwSelected.IsUnconscious())
			{
				SetModeM(vBrainState.dead);
				// Auto-close is only requested for refreshes that do not come from opening the
				// window.
				if (!fromOpening)
				{
					TryCallDelayClose();
				}
			}
			else if (LwSelected.controle != 0 || (LwSelected.memoire >= 9999 && modeMemoire == vBrainState.xanafying))
			{
				SetModeM(vBrainState.xanafied);
				if (!fromOpening)
				{
					TryCallDelayClose();
				}
			}
			else if (VarG.meduseFonction.capturedLw == LwSelected && VarG.meduseFonction.skillMode == ScyphozoaSkill.Xanatifier)
			{
				SetModeM(vBrainState.xanafying);
			}
			else if (VarG.meduseFonction.capturedLw == LwSelected && VarG.meduseFonction.skillMode == ScyphozoaSkill.VolAdn)
			{
				SetModeM(vBrainState.stealMemory);
			}
			else
			{
				SetModeM(vBrainState.normal);
			}
			// Decorative digits: a draw of 512 shows as 000512.
			graph.blueTextField.text = string.Format("{0:000000}", UnityEngine.Random.Range(0, 99999));
		}

		public void ExecuteFor(LyokoGuerrier LG, bool withErrorMessage = false)
		{
			// Returns silently when the warrior is not game-available; a warrior that is not
			// virtualised can still get a grey message.
			if (!LG.IsGameAvailable())
			{
				return;
			}
			if (!LG.IsVirt())
			{
				if (withErrorMessage)
				{
					AffMultiple(LG.nomTraduit + " " + MSG.GetWord("noVirt"), MSGcolor.grey);
				}
				return;
			}
			SetLG(LG, true);
			Execution(withErrorMessage, false);
		}

		public void OnLwWakeUp(LyokoGuerrier _lw)
		{
			// If the selected warrior wakes while the window is not closed, the close gauge
			// appears immediately.
			if (LwSelected == _lw && etat != OpenCloseStatus.Closed)
			{
				graph.autoCloseGauge.Display();
			}
		}

		public override void Raz_FromRestart()
		{
			// A restart hides the 3D view at once and drops the selection.
			Memory3D.Instance.Hide(direct: true);
			LwSelected = null;
		}

		public override void OnOpenStarted()
		{
			Memory3D.Instance.Show(false);
			if (LwSelected == null)
			{
				MSG.AffCriticalInfo("no lyokowarrior has been set in memory analysis window");
				throw new Exception("lyokowarrior hasn't been set in memory analysis window and should have");
			}
			// The captor's skill is applied before Maj only when it is capturing this virtualised,
			// guided warrior; Maj runs with fromOpening true, so opening never triggers
			// auto-close.
			if (LwSelected.IsVirt() && LwSelected.GetGuide(true) != null && VarG.meduseFonction.IsUsingItsPower() && VarG.meduseFonction.capturedLw == LwSelected)
			{
				SetModeM(VarG.meduseFonction.skillMode);
			}
			Maj(fromOpening: true);
			GetA_SC<PrgTransition>().OnLwMemorySelected(fromPreMemoryOpening: true);
		}

		public override void Initialisation(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			graph = fenetreGameObject.GetComponent<FMemoireLGPrefab>();
			// A fresh window starts with the 3D view hidden, timer idle and loop audio stopped.
			Memory3D.Instance.Hide(direct: false);
			LwSelected = null;
			graph.timerAnimator.Play("crbTXT_idle", -1, 0f);
			graph.loopAudioSource.Stop();
		}

		public void TryCallDelayClose()
		{
			if (!autoCloseTried)
			{
				autoCloseTried = true;
				graph.StartCoroutine(Comp_DelayClose());
			}
		}

		private IEnumerator Comp_DelayClose()
		{
			// After two seconds the gauge appears only if the window is still open.
			yield return new WaitForSeconds(2f);
			if (IsOpen(false))
			{
				graph.autoCloseGauge.Display();
			}
		}

		public override void OnCloseFinished()
		{
			Memory3D.Instance.Hide(direct: false);
			graph.timerAnimator.Play("crbTXT_idle", -1, 0f);
			// Setting none forces the next SetModeM to apply its effects in full.
			modeMemoire = vBrainState.none;
			graph.loopAudioSource.Stop();
			base.OnCloseFinished();
			autoCloseTried = false;
		}

		public override void OnCloseStarted(bool direct = false)
		{
			// The transition program is told false as soon as closing begins.
			GetA_SC<PrgTransition>().OnLwMemorySelected(fromPreMemoryOpening: false);
		}
	}
}

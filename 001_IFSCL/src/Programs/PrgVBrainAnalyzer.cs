/*
 * Drives a window that shows one selected virtualized character's memory value and brain state,
 * keeping the shared Memory3D view, the window animators, gauge and loop sound in step. ExecuteFor
 * checks the character, then SetLG stores it and tells Memory3D and PrgTransition. Maj turns the
 * character's memory, consciousness and control status, plus the meduseFonction capture, into one
 * vBrainState. SetModeM applies each state once and plays the matching animations. OnOpenStarted
 * throws if no character was set, and closing resets the mode to none. A dead or xanafied result
 * found after opening starts a single delayed auto-close gauge.
 */
using Cinemachine;
using UnityEngine;
using IFSCL.Programs.SkidContent;
using System.Collections.Generic;
using IFSCL.AbstractWorld;
using IFSCL.VirtualWorld;
using static IFSCL.MSG;

namespace IFSCL.Programs{		
	public class PrgVBrainAnalyzer : ProgramsF{
		public FVBrainAnalyzerPrefab graph;

		public LyokoGuerrier selectedLW;
		public vBrainState brainMode;

		/// <summary>
		/// Guards TryCallDelayClose so the auto-close coroutine starts at most once per opening;
		/// OnCloseFinished clears it.
		/// </summary>
		public bool autoCloseTried;
		
		//------------------------
		//init functions

		public PrgVBrainAnalyzer(params object[] args) : base(args){}

		public override void Initialisation(FContentPrefab fenetreGameObject){
			base.Initialisation(fenetreGameObject);

			//Specifications
			graph = fenetreGameObject.GetComponent<FVBrainAnalyzerPrefab>();
			// The 3D memory view stays hidden until OnOpenStarted shows it.
			Memory3D.Instance.Hide(false);
			selectedLW = null;
			graph.timerAnimator.Play("crbTXT_idle", -1, 0f);
			graph.loopAudioSource.Stop();
		}
		//---------------
		//win general evenet functions

		public override void OnOpenStarted(){	
			Memory3D.Instance.Show(false);
			if(selectedLW == null){
				AffCriticalInfo("no LW has been set in memory analysis window");
				// Opening without a prior SetLG is a hard error, because Maj reads selectedLW
				// without a null check.
				throw new System.Exception("LW hasn't been set in memory analysis window and should have");
			}
			
			//Set the brain analyzer to the proper mode (auto terrain steal or xanafication) when MV is on vehicle fading within the process
			//(fixes the brain not switching to proper mode when proceeding MV steal in manual LW selection mode)
			if(selectedLW.IsVirt() && selectedLW.GetGuide(true) != null && VarG.meduseFonction.IsUsingItsPower()
				&& VarG.meduseFonction.capturedLw == selectedLW)
				SetModeM(VarG.meduseFonction.skillMode);
			
			// fromOpening is true, so a dead or xanafied state found at open updates the display
			// but does not start the auto-close gauge.
			Maj(true);
			GetA_SC<PrgTransition>().OnLwMemorySelected(true);
		}
		public override void OnCloseStarted(bool direct=false){	
			GetA_SC<PrgTransition>().OnLwMemorySelected(false);
		}
		public override void OnCloseFinished() {
			Memory3D.Instance.Hide(false);
			graph.timerAnimator.Play("crbTXT_idle", -1, 0f);
			// Resetting to none lets the next SetModeM pass its same-state check, so the appear
			// animation replays even if the state is the one shown before closing.
			brainMode = vBrainState.none;
			graph.loopAudioSource.Stop();
			base.OnCloseFinished();
			
			autoCloseTried = false;
		}
		//---------------
		//mode management functions
		
		//skill is the brain mode the dialog is intended for
		public void SetModeM(ScyphozoaSkill mp){	
			// Only these two skills map to a state; any other skill leaves brainMode unchanged.
			if(mp == ScyphozoaSkill.VolAdn)
				SetModeM(vBrainState.stealMemory);
			else if(mp == ScyphozoaSkill.Xanatifier)
				SetModeM(vBrainState.xanafying);
		}
		public void SetModeM(vBrainState a, bool direct=false){
			// Repeated calls with the current state return early, so Maj can run on every update
			// without restarting animations or sounds.
			if(brainMode == a)
				return;
			Debug.Log("setModeM "+a);
			brainMode = a;

			Memory3D.Instance.SetModeM(a);
			
			// direct starts the window animation at its end (normalized time 1) and suppresses the
			// one-shot sounds; the save restore path uses it.
			float normTime = 0;
			if(direct)
				normTime = 1;
			switch(a){
				case vBrainState.stealMemory:
					graph.animator.Play("memoryWindowAppear", -1, normTime);
					
					// The init sound plays only while the window is still Closed, that is, for a
					// selection made before opening, not for mode changes while it is open.
					if(etat == OpenCloseStatus.Closed && !direct)
						ASF_PlayOneShot(BanqueSonore.instance.data.memoireInit);
					graph.EnableBrainAnimators(true);
					graph.xanaLogo.SetActive(true);
					// The gauge clip is the only difference between stealMemory (absorb) and
					// xanafying (fill).
					graph.brainGaugeAnimator.Play("memoryBrainGaugeAbsorb");
					graph.timerAnimator.Play("crbTXT_run", -1, 0f);
					graph.loopAudioSource.Play();
					break;
				case vBrainState.xanafying:
					graph.animator.Play("memoryWindowAppear", -1, normTime);
					

					if(etat == OpenCloseStatus.Closed && !direct)
						ASF_PlayOneShot(BanqueSonore.instance.data.memoireInit);
					graph.EnableBrainAnimators(true);
					graph.xanaLogo.SetActive(true);
					graph.brainGaugeAnimator.Play("memoryBrainGaugeFill");
					graph.timerAnimator.Play("crbTXT_run", -1, 0f);
					graph.loopAudioSource.Play();
					break;
				case vBrainState.normal:
					graph.animator.Play("memoryWindowAppear", -1, normTime);
					if(etat == OpenCloseStatus.Closed && !direct)
						ASF_PlayOneShot(BanqueSonore.instance.data.memoireInit);
					graph.EnableBrainAnimators(true);
					graph.xanaLogo.SetActive(false);
					graph.brainGaugeAnimator.Play("memoryBrainGaugeIdle");
					graph.timerAnimator.Play("crbTXT_idle", -1, 0f);
					graph.loopAudioSource.Stop();
					break;
				case vBrainState.xanafied:
					// Unlike the three states above, the end sound here plays whenever direct is
					// false, whatever the window state, and the brain animators are stopped.
					graph.animator.Play("memoryWindowXanafied", -1, normTime);
					if(!direct)
						ASF_PlayOneShot(BanqueSonore.instance.data.memoireEnd);
					graph.EnableBrainAnimators(false);
					graph.xanaLogo.SetActive(true);
					graph.brainGaugeAnimator.Play("memoryBrainGaugeIdle");
					graph.timerAnimator.Play("crbTXT_end", -1, 0f);
					graph.loopAudioSource.Stop();
					break;
				case vBrainState.dead:
					graph.animator.Play("memoryWindowDead", -1, normTime);
					if(!direct)
						ASF_PlayOneShot(BanqueSonore.instance.data.memoireEnd);
					graph.EnableBrainAnimators(false);
					graph.xanaLogo.SetActive(false);
					graph.brainGaugeAnimator.Play("memoryBrainGaugeIdle");
					graph.timerAnimator.Play("crbTXT_end", -1, 0f);
					graph.loopAudioSource.Stop();
					break;
			}
		}
		//--------------
		//lg select functions
		
		public void ExecuteFor(LyokoGuerrier LG, bool withErrorMessage=false){
			// Checks run in order: unavailable characters are ignored silently, a front character
			// always gets a message, and a non-virtualized one gets a message only when
			// withErrorMessage is set.
			if(!LG.IsAvailableForCall())
				return;
			if(LG.IsFront()){
				AffMultiple(LG.nomTraduit+" "+GetWord("infront"), MSGcolor.yellow);
				return;
			}
			if(!LG.IsVirt()){//il faut être virtualisé pour être analysé !
				if(withErrorMessage)
					AffMultiple(LG.nomTraduit+" "+GetWord("noVirt"), MSGcolor.yellow);
				return;
			}
			// If the window is closed, Maj returns at once, so the display is filled later by
			// OnOpenStarted.
			SetLG(LG, true, false);
			Execution(withErrorMessage);
			
		}
		public void SetLG(LyokoGuerrier LG, bool fromPreMemoryOpening, bool direct){
			this.selectedLW = LG;
			// A null character skips the PrgTransition notice, but Memory3D still receives null.
			if(LG != null)
				GetA_SC<PrgTransition>().OnLwMemorySelected(fromPreMemoryOpening);
			Memory3D.Instance.SetLg(LG);
			Maj(fromPreMemoryOpening, direct);
		}
		/// <summary>
		/// Shows the gauge at once, without going through the autoCloseTried guard.
		/// </summary>
		public void OnLwWakeUp(LyokoGuerrier _lw){
			if(selectedLW == _lw && etat != OpenCloseStatus.Closed)
				graph.autoCloseGauge.Display();
		}
		
		/// <summary>
		/// The first matching branch wins. For example, memory 0 on an unconscious character gives
		/// dead even when it is controlled. Because &amp;&amp; binds tighter than ||, any control
		/// status other than None gives xanafied on its own, while memory of at least 9999 counts
		/// only when already xanafying.
		/// </summary>
		public void Maj(bool fromOpening, bool direct=false){
			if(etat == OpenCloseStatus.Closed || etat == OpenCloseStatus.Closing) return;
			// Pads to four digits, so 42 shows as "0042"; larger values show all their digits.
			graph.memoryTextField.text = string.Format("{0:0000}",selectedLW.memoire);
			if(selectedLW.memoire <= 0 && selectedLW.IsUnconscious()){
				SetModeM(vBrainState.dead, direct);
				if(!fromOpening)
					TryCallDelayClose();
			}else if(selectedLW.controle != XanaControlStatus.None || selectedLW.memoire >= 9999 && brainMode == vBrainState.xanafying){
				SetModeM(vBrainState.xanafied, direct);
				if(!fromOpening)
					TryCallDelayClose();
			}else if(VarG.meduseFonction.capturedLw == selectedLW && VarG.meduseFonction.skillMode == ScyphozoaSkill.Xanatifier)
				SetModeM(vBrainState.xanafying, direct);
			else if(VarG.meduseFonction.capturedLw == selectedLW && VarG.meduseFonction.skillMode == ScyphozoaSkill.VolAdn)
				SetModeM(vBrainState.stealMemory, direct);
			else
				SetModeM(vBrainState.normal, direct);
			// Random.Range with ints excludes the maximum, so the value is 0 to 99998, padded to
			// six digits (123 shows as "000123").
			graph.blueTextField.text = string.Format("{0:000000}", Random.Range(0,99999));//Update bottom left numbers
		}
		public void TryCallDelayClose(){
			if(autoCloseTried) return;
			autoCloseTried = true;
			graph.StartCoroutine(DelayAutoCloseGauge());
		}

		public override void Raz_FromRestart(){
			// Hides Memory3D with true, unlike the false used when opening and closing, and drops
			// the selection.
			Memory3D.Instance.Hide(true);
			selectedLW = null;
		}
		public override void Load_Param_FromSavegame_PRE_OPEN(IFSCL.Save.ProgramsFData data){
			base.Load_Param_FromSavegame_PRE_OPEN(data);
			// The save stores the character as an int, with none meaning no selection. direct is
			// true, so the restored state appears at its end without sound.
			if(data.brainAnalyzerLw != (int)CharacterBase.none){
				SetLG(LyokoGuerrier.GetByCharacter((CharacterBase)data.brainAnalyzerLw), true, true);
			}
		}
		
		public CharacterBase GetSelectedCharacter(){
			if(selectedLW != null)
				return selectedLW.character;
			return CharacterBase.none;
		}
		System.Collections.IEnumerator DelayAutoCloseGauge(){
			// After the two-second wait the gauge shows only if the window is still open, so
			// closing during the delay cancels it.
			yield return new WaitForSeconds(2);
			if(IsOpen(false))
				graph.autoCloseGauge.Display();
		}
	}
}

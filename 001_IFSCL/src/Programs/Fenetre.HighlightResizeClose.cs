/*
 * Drives the visible behaviour of one window: border highlighting, once-per-tick sound playback,
 * animated shrink and grow of the frame and its shadow, copying the frame look from its OS
 * terminal window, and closing. A static reference to the last highlighted window lets
 * UnhighlightLatest clear it from anywhere. The shrink and grow tweens and the two copy methods
 * share facteurReduction and the shadow offsets. Those offsets depend on SetPivot having set
 * facteurOmbreY first. ReduireTaille also forwards to the transition scan card when this window
 * belongs to a transition program, and SuiteAgrandirTaille does the same on grow. Closing either
 * shuts the whole console down for a terminal or marks the program Closing and hands off to
 * SuiteFermeture.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using IFSCL.RealWorld;

namespace IFSCL.Programs
{
public partial class Fenetre : MonoBehaviour
{
	public string nf_Traduit = "";

	public int idFenetre = -1;//id in the list of all windows

	// pour le zoom
	private float facteurReduction = 1f;
	/// <summary>
	/// Extra shadow width added to the open width before scaling: with openLargeur 400 and
	/// facteurReduction 0.5 the shadow is (400 + 10) * 0.5 = 205 wide.
	/// </summary>
	readonly int facteurOmbreX = 10;
	/// <summary>
	/// Starting value only; SetPivot overwrites it with 2 or 74, and every later shadow size uses
	/// that value.
	/// </summary>
	int facteurOmbreY = 40;
	int facteurPosOmbreX = 7;
	readonly int facteurPosOmbreY = -11;

	public int diff2 = 51;

	public void SetPivot(){
		// The shadow height offset depends on the OS: 2 on the supercomputer and Carthage consoles, 74 on all
		// others. It takes effect at the next resize.
		if(osParent == OSTarget.SC || osParent == OSTarget.CA){
			facteurOmbreY = 2;
		}else{
			facteurOmbreY = 74;
		}
	}

	//Highlight a window when not on top.
	public void HighlightBorder(bool onOff){
		// While isHighlightingAnim is true the border colour is left alone so the animation is not
		// overwritten, but the static reference is still updated.
		if(onOff){
			if(!isHighlightingAnim){
				bordure.color = ColorParameterList.instance.windowBorderHighlighted;
			}
			// The window highlighted before this one keeps its border colour here; only the
			// reference moves to this window.
			latestHighlightedWindow = this;
		}else{
			if(!isHighlightingAnim){
				bordure.color = ColorParameterList.instance.windowBorder;
			}
			// Clearing only when this is the tracked window keeps a newer window's reference when
			// an older one is unhighlighted.
			if(latestHighlightedWindow == this){
				latestHighlightedWindow = null;
			}
		}
	}

	/// <summary>
	/// Goes through HighlightBorder(false), so the border colour is reset and the static reference
	/// is cleared in one call.
	/// </summary>
	public static void UnhighlightLatest(){
		if(latestHighlightedWindow != null){
			latestHighlightedWindow.HighlightBorder(false);
		}
	}

	//Audio thread safe during one clip.
	public void PlayOneShotOnce(AudioClip aclip, float volumeScale=1.0f){
		// Deduplicates by whatever value TimeManager.GetCurrentTime returns: when it changes, the
		// set of clips already played is emptied.
		if(previousSecond!=TimeManager.GetCurrentTime()){
			previousSecond = TimeManager.GetCurrentTime();
			soundsOfCurrentSecond.Clear();
		}

		// The same clip requested twice under the same time value plays only once; the second
		// request is logged and dropped.
		if(soundsOfCurrentSecond.Contains(aclip)){
			DebugLogList.LogAudio("BitmapContent/Spritesheet/sps_scanPortraits" + aclip.name + "Spritesheet/sps_portraitsFrame_7002_6968_6952_6788");
			return;
		}

		// Different clips within the same time value are all played; only repeats of one clip are
		// filtered.
		soundsOfCurrentSecond.Add(aclip);
		audioSourceFenetre.PlayOneShot(aclip, volumeScale);
	}

	#region Tailles

	/// <summary>
	/// Shrinks the window to facteurReduction of its open size, or refuses with a grey message.
	/// manual selects whether the state checks apply, and direct makes the tweens take zero time.
	/// </summary>
	public void ReduireTaille(bool manual = true, bool direct = false){

		// Non-manual calls bypass this check, so code can shrink a window that is minimized,
		// already reduced or not open.
		if((minimized || tailleReduite || !programLink.IsOpen(true)) && manual){
			//If inactive, send a message instead.
			DebugLogList.LogWindows("indispoRedim");
			programLink.Aff("redimensionneIndispo", MSGcolor.grey);
			return;//the OPENER have to set its taille reduite to false.
		}else if(programLink is PrgCarteScann && isCST && manual){
			programLink.Aff("redimensionneIndispo", MSGcolor.grey);
			return;
		}else if(programLink is PrgVirtualShell){
			programLink.Aff("redimensionneIndispo", MSGcolor.grey);
			return;
		}else if(programLink is PrgCryptoSmasher){
			programLink.Aff("redimensionneIndispo", MSGcolor.grey);
			return;
		}

		ASF_PlayOneShot(BanqueSonore.instance.data.window_scaleDown, 1f);

		// Facteur pour le tween de taille
		SetReductionFactor();
		// The content is scaled as a whole, while the frame and shadow below are resized through
		// sizeDelta.
		content.gameObject.transform.GetComponent<RectTransform>().transform.DOScale(facteurReduction, .5f).SetEase(Ease.OutExpo);
		// Killing running size tweens stops a grow still in progress from fighting the shrink.
		shadowRect.DOKill();
		rect.DOKill();

		float facteurFinal = 0.5f;
		// With direct the tweens get zero duration, so the window takes its reduced size without a
		// visible animation.
		if(direct){
			facteurFinal = 0f;
		}
		// Set before the tweens start; OnResizeDownFinished runs when the frame tween completes.
		isResizingDown = true;
		if(!minimized){//the height of shadow is set to 0 else.
			// With openLargeur 600, openHauteur 400, facteurReduction 0.5 and facteurOmbreY 74,
			// the shadow becomes (305, 237) and the frame (300, 200).
			shadowRect.DOSizeDelta(new Vector2((openLargeur + facteurOmbreX) * facteurReduction, (openHauteur + facteurOmbreY) * facteurReduction) , facteurFinal).SetEase(Ease.OutExpo);
			rect.DOSizeDelta(new Vector2(openLargeur * facteurReduction, openHauteur * facteurReduction), facteurFinal).SetEase(Ease.OutExpo).OnComplete(()=>OnResizeDownFinished());
		}else if(minimized){
			// A minimized window keeps a height of zero and only its width is scaled.
			shadowRect.DOSizeDelta(new Vector2((openLargeur + facteurOmbreX) * facteurReduction, 0f), facteurFinal).SetEase(Ease.OutExpo);
			rect.DOSizeDelta(new Vector2(openLargeur * facteurReduction,0f), facteurFinal).SetEase(Ease.OutExpo).OnComplete(()=>OnResizeDownFinished());
		}
			
		//matching carto sizes
		if(programLink is PrgXanaTerrestre || programLink is PrgScannerIndiv){
			dragP.ReductionClampFix();
		}

		FixCS_tailleAndReduc(false);

		//Transition get updated too
		if(programLink is PrgTransition){
			// Passing false skips the manual checks on the scan card, so it follows this window
			// even while reduced.
			PrgCarteScann.GetSpecific(CarteScannType.trans).ReduireTaille(false);
		}
	}

	#region Copy Compo style
	/// <summary>
	/// Copies the frame look of this OS's terminal window onto this window. It first keeps the
	/// window in place when the pivot changes.
	/// </summary>
	public void CopyMeterineTypeOne(OSTarget _osTarget, float previousYPivot, Vector3 prevLocalPos){
		Fenetre window = ProgramsF.GetAByOS<PrgTerminal>(_osTarget).fGameObject.GetComponent<Fenetre>();

		if(previousYPivot != window.rect.pivot.y){
			// Moving the pivot moves the anchored point: with height 300, an old pivot y of 1 and
			// a terminal pivot of 0, delta is 1 and y drops by 300. The box then stays where it
			// was.
			float delta = previousYPivot - window.rect.pivot.y;
			transform.localPosition = new Vector3(prevLocalPos.x, prevLocalPos.y - rect.sizeDelta.y * delta, prevLocalPos.z);
		}else{
			transform.localPosition = prevLocalPos;
		}

		// Assigned after the position is computed, because the shift uses the caller's previous
		// pivot rather than the current one.
		rect.pivot = window.rect.pivot;

		//Fixer les références par copie depuis le terminal, !Attention: Il faut une fenêtre activée par pupitre au chargement pour ainsi avoir déjà les bons sprites.
		barreh.GetComponent<Image>().sprite = window.barreh.GetComponent<Image>().sprite;
		barreb.GetComponent<Image>().sprite = window.barreb.GetComponent<Image>().sprite;
		barred.GetComponent<Image>().sprite = window.barred.GetComponent<Image>().sprite;
		barred.GetComponent<RectTransform>().sizeDelta = window.barred.GetComponent<RectTransform>().sizeDelta;
		barreg.GetComponent<Image>().sprite = window.barreg.GetComponent<Image>().sprite;
		barreg.GetComponent<RectTransform>().sizeDelta = window.barreg.GetComponent<RectTransform>().sizeDelta;
		barreb.GetComponent<RectTransform>().sizeDelta = window.barreb.GetComponent<RectTransform>().sizeDelta;

		cbd.GetComponent<RectTransform>().sizeDelta = window.cbd.GetComponent<RectTransform>().sizeDelta;
		cbg.GetComponent<RectTransform>().sizeDelta = window.cbg.GetComponent<RectTransform>().sizeDelta;
		chd.GetComponent<RectTransform>().sizeDelta = window.chd.GetComponent<RectTransform>().sizeDelta;
		chg.GetComponent<RectTransform>().sizeDelta = window.chg.GetComponent<RectTransform>().sizeDelta;

		// Identité graphique perdue lors d'un reboot chaos, et de la copie de la forme boot vers OS entier, il faut la restaurer.
		cbd.GetComponent<Image>().sprite = window.cbd.GetComponent<Image>().sprite;
		cbg.GetComponent<Image>().sprite = window.cbg.GetComponent<Image>().sprite;
		chg.GetComponent<Image>().sprite = window.chg.GetComponent<Image>().sprite;
		chd.GetComponent<Image>().sprite = window.chd.GetComponent<Image>().sprite;

		ibd.GetComponent<RectTransform>().localScale = window.ibd.GetComponent<RectTransform>().localScale;
		ibd.GetComponent<RectTransform>().anchoredPosition = window.ibd.GetComponent<RectTransform>().anchoredPosition;

		//ref reset in terminal
		cbd.GetComponent<Image>().preserveAspect = window.cbd.GetComponent<Image>().preserveAspect;
		cbg.GetComponent<Image>().preserveAspect = window.cbg.GetComponent<Image>().preserveAspect;
		chg.GetComponent<Image>().preserveAspect = window.chg.GetComponent<Image>().preserveAspect;
		chd.GetComponent<Image>().preserveAspect = window.chd.GetComponent<Image>().preserveAspect;

		chd.GetComponent<RectTransform>().localScale = window.chd.GetComponent<RectTransform>().localScale;
		chg.GetComponent<RectTransform>().localScale = window.chg.GetComponent<RectTransform>().localScale;

		chd.GetComponent<RectTransform>().anchoredPosition = window.chd.GetComponent<RectTransform>().anchoredPosition;
		chg.GetComponent<RectTransform>().anchoredPosition = window.chg.GetComponent<RectTransform>().anchoredPosition;

		//Remote colors.
		remoteBg.color = window.remoteBg.color;
		remoteOutline.color = window.remoteOutline.color;
		remoteTypeTXT.color = window.remoteTypeTXT.color;

		// Uses the current facteurReduction and whichever facteurOmbreY SetPivot last set.
		ombreB.GetComponent<RectTransform>().sizeDelta = new Vector2((openLargeur + facteurOmbreX) * facteurReduction, (openHauteur + facteurOmbreY) * facteurReduction);

		//titles
		if(windowTitleTXT.GetComponentInParent<HorizontalLayoutGroup>()){

			// The layout group is enabled only if the terminal's title uses one too. Otherwise it
			// is turned off and the title takes the terminal's anchors and position directly.
			if(window.windowTitleTXT.GetComponentInParent<HorizontalLayoutGroup>()){
				windowTitleTXT.GetComponentInParent<HorizontalLayoutGroup>().enabled = true;
			}else{
				windowTitleTXT.GetComponentInParent<HorizontalLayoutGroup>().enabled = false;

				windowTitleTXT.GetComponent<RectTransform>().anchorMax = window.windowTitleTXT.GetComponent<RectTransform>().anchorMax;
				windowTitleTXT.GetComponent<RectTransform>().anchorMin = window.windowTitleTXT.GetComponent<RectTransform>().anchorMin;

				windowTitleTXT.GetComponent<RectTransform>().anchoredPosition = window.windowTitleTXT.GetComponent<RectTransform>().anchoredPosition;
			}
		}

		//Set same types od coins depending of program compat.
		//minor glitch: déboîtement, c'est à cause du coin index.
		if(_osTarget == OSTarget.SC){
			// The inner corners ibg and ihg are shown only on the SC console; a zero scale hides
			// them elsewhere.
			ibg.transform.localScale = Vector3.one;
			ihg.transform.localScale = Vector3.one;
		}else{
			ibg.transform.localScale = Vector3.zero;
			ihg.transform.localScale = Vector3.zero;
		}
	}

	/// <summary>
	/// Copies the same frame properties as CopyMeterineTypeOne, with the same pivot compensation.
	/// The title is handled differently: here the layout group is always disabled.
	/// </summary>
	public void CopyMeterineTypeTwo(OSTarget _osTarget, float previousYPivot, Vector3 prevLocalPos){
		Fenetre terminal = ProgramsF.GetAByOS<PrgTerminal>(_osTarget).fGameObject.GetComponent<Fenetre>();

		// Same pivot compensation as in CopyMeterineTypeOne, with the branches swapped.
		if(previousYPivot == terminal.rect.pivot.y){
			transform.localPosition = prevLocalPos;
		}else{
			float pivotDelta = previousYPivot - terminal.rect.pivot.y;
			transform.localPosition = new Vector3(prevLocalPos.x, prevLocalPos.y - rect.sizeDelta.y * pivotDelta, prevLocalPos.z);
		}

		rect.pivot = terminal.rect.pivot;

		//bars
		barreh.GetComponent<Image>().sprite = terminal.barreh.GetComponent<Image>().sprite;
		barreb.GetComponent<Image>().sprite = terminal.barreb.GetComponent<Image>().sprite;
		barred.GetComponent<Image>().sprite = terminal.barred.GetComponent<Image>().sprite;
		barred.GetComponent<RectTransform>().sizeDelta = terminal.barred.GetComponent<RectTransform>().sizeDelta;
		barreg.GetComponent<Image>().sprite = terminal.barreg.GetComponent<Image>().sprite;
		barreg.GetComponent<RectTransform>().sizeDelta = terminal.barreg.GetComponent<RectTransform>().sizeDelta;
		barreb.GetComponent<RectTransform>().sizeDelta = terminal.barreb.GetComponent<RectTransform>().sizeDelta;

		//corners sizes
		cbd.GetComponent<RectTransform>().sizeDelta = terminal.cbd.GetComponent<RectTransform>().sizeDelta;
		cbg.GetComponent<RectTransform>().sizeDelta = terminal.cbg.GetComponent<RectTransform>().sizeDelta;
		chd.GetComponent<RectTransform>().sizeDelta = terminal.chd.GetComponent<RectTransform>().sizeDelta;
		chg.GetComponent<RectTransform>().sizeDelta = terminal.chg.GetComponent<RectTransform>().sizeDelta;

		//corners sprites
		cbd.GetComponent<Image>().sprite = terminal.cbd.GetComponent<Image>().sprite;
		cbg.GetComponent<Image>().sprite = terminal.cbg.GetComponent<Image>().sprite;
		chg.GetComponent<Image>().sprite = terminal.chg.GetComponent<Image>().sprite;
		chd.GetComponent<Image>().sprite = terminal.chd.GetComponent<Image>().sprite;

		ibd.GetComponent<RectTransform>().localScale = terminal.ibd.GetComponent<RectTransform>().localScale;
		ibd.GetComponent<RectTransform>().anchoredPosition = terminal.ibd.GetComponent<RectTransform>().anchoredPosition;

		cbd.GetComponent<Image>().preserveAspect = terminal.cbd.GetComponent<Image>().preserveAspect;
		cbg.GetComponent<Image>().preserveAspect = terminal.cbg.GetComponent<Image>().preserveAspect;
		chg.GetComponent<Image>().preserveAspect = terminal.chg.GetComponent<Image>().preserveAspect;
		chd.GetComponent<Image>().preserveAspect = terminal.chd.GetComponent<Image>().preserveAspect;

		chd.GetComponent<RectTransform>().localScale = terminal.chd.GetComponent<RectTransform>().localScale;
		chg.GetComponent<RectTransform>().localScale = terminal.chg.GetComponent<RectTransform>().localScale;

		chd.GetComponent<RectTransform>().anchoredPosition = terminal.chd.GetComponent<RectTransform>().anchoredPosition;
		chg.GetComponent<RectTransform>().anchoredPosition = terminal.chg.GetComponent<RectTransform>().anchoredPosition;

		//Remote colors.
		remoteBg.color = terminal.remoteBg.color;
		remoteOutline.color = terminal.remoteOutline.color;
		remoteTypeTXT.color = terminal.remoteTypeTXT.color;

		ombreB.GetComponent<RectTransform>().sizeDelta = new Vector2((openLargeur + facteurOmbreX) * facteurReduction, (openHauteur + facteurOmbreY) * facteurReduction);

		//titles
		if(windowTitleTXT.GetComponentInParent<HorizontalLayoutGroup>()){
			// Disabled whatever the terminal uses; when the terminal's title does have a layout
			// group, the anchors and position are left as they were.
			windowTitleTXT.GetComponentInParent<HorizontalLayoutGroup>().enabled = false;

			if(!terminal.windowTitleTXT.GetComponentInParent<HorizontalLayoutGroup>()){
				RectTransform titleRect = windowTitleTXT.GetComponent<RectTransform>();
				RectTransform terminalTitleRect = terminal.windowTitleTXT.GetComponent<RectTransform>();
				titleRect.anchorMax = terminalTitleRect.anchorMax;
				titleRect.anchorMin = terminalTitleRect.anchorMin;
				titleRect.anchoredPosition = terminalTitleRect.anchoredPosition;
			}
		}

		//Set same types od coins depending of program compat.
		Vector3 innerCornersScale = _osTarget == OSTarget.SC ? Vector3.one : Vector3.zero;
		ibg.transform.localScale = innerCornersScale;
		ihg.transform.localScale = innerCornersScale;
	}
	#endregion

	public void ResetWindow(){
	}

	/// <summary>
	/// Grows the window back to its open size with the same tweens as ReduireTaille.
	/// facteurReduction is reset to 1 first so every target below is the full open size.
	/// </summary>
	void SuiteAgrandirTaille(bool asCarthageWindow = false){
		facteurReduction = 1f;

		// The sound is skipped for an inactive GameObject.
		if(base.gameObject.activeSelf)
			ASF_PlayOneShot(BanqueSonore.instance.data.window_scaleUp, 1f);

		if(asCarthageWindow){
			// A Carthage window resizes its content to the open size instead of scaling it back to
			// 1.
			content.gameObject.transform.GetComponent<RectTransform>().DOSizeDelta(new Vector2(openLargeur*facteurReduction, openHauteur*facteurReduction), 0.5f).SetEase(Ease.OutExpo);
		}else{
			content.gameObject.transform.GetComponent<RectTransform>().transform.DOScale(1f, 0.5f).SetEase(Ease.OutExpo);
		}

		isResizingUp = true;
		if(!minimized){
			shadowRect.DOSizeDelta(new Vector2((openLargeur+facteurOmbreX)*facteurReduction, (openHauteur+facteurOmbreY)*facteurReduction), 0.5f).SetEase(Ease.OutExpo);
			// On completion the grow tween calls SuiteRapetisserTaille, the same step
			// FinishAgrandissement runs.
			rect.DOSizeDelta(new Vector2(openLargeur*facteurReduction, openHauteur*facteurReduction), 0.5f).SetEase(Ease.OutExpo).OnComplete(()=>SuiteRapetisserTaille());
		}else if(minimized){
			shadowRect.DOSizeDelta(new Vector2((openLargeur+facteurOmbreX)*facteurReduction, 0f), 0.5f).SetEase(Ease.OutExpo);
			rect.DOSizeDelta(new Vector2(openLargeur*facteurReduction,0f), 0.5f).SetEase(Ease.OutExpo).OnComplete(()=>SuiteRapetisserTaille());
		}

		if(programLink is PrgXanaTerrestre || programLink is PrgScannerIndiv){
			dragP.AgrandissementClampFix();
		}

		FixCS_tailleAndReduc(false);

		//Transition get updated too
		if(programLink is PrgTransition){
			// Passing false mirrors the grow on the transition scan card without the manual
			// checks.
			PrgCarteScann.GetSpecific(CarteScannType.trans).AgrandirTaille(false);
		}
	}

	/// <summary>
	/// Runs the completion step of the grow tween without waiting for the tween.
	/// </summary>
	void FinishAgrandissement(){
		SuiteRapetisserTaille();
	}
	#endregion

	public void CloseWin(bool _direct = false){
		// Logs only when the program is not already closed.
		if(programLink.etat != OpenCloseStatus.Closed){
			DebugLogList.LogWindows("Fermer " + nf.ToString());
		}

		// An exact type check: only a PrgTerminal window closed without _direct shuts down its
		// whole console instead of closing alone.
		if(programLink.GetType() == typeof(PrgTerminal) && !_direct){
			Pupitre.GetByOS(programLink.osTarget).Shutdown(false, true);
		}else{

			if(programLink.etat != OpenCloseStatus.Closed){
				// Equivalent to etat != Closing or _direct: a second close while Closing is
				// ignored unless direct, which forces the closing steps to run again.
				if(programLink.etat != OpenCloseStatus.Closing || programLink.etat == OpenCloseStatus.Closing && _direct){//cas reboot chaos, on doit le fermer direct
					//Si ouverture de fenetre encore en cours, on stop le process d'ouverture.
					if(EndOpeningCC != null){
						// Stops a still-running opening coroutine so it cannot finish opening a
						// window that is now closing.
						StopCoroutine(EndOpeningCC);
					}

					// The state is set to Closing before the window count, sound muting and mask
					// are updated.
					programLink.etat = OpenCloseStatus.Closing;
					ProgramsF.UpdateTotalOpenedWindows();

					UpdateSoundMuting();

					//disable mask on sign out (mouchard).
					maskContent.GetComponent<Image>().enabled = osParent!=OSTarget.SC;
					maskContent.GetComponent<Mask>().enabled = osParent!=OSTarget.SC;

					programLink.BeforeClosingOnReboot();
					// BeforeClosingOnReboot runs on the program before SuiteFermeture receives
					// _direct.
					SuiteFermeture(_direct);
				}
			}
		}
	}

	public void OnFirewallEnabled(){
		TryDisableDrag();
	}

	/// <summary>
	/// Does nothing until ProgramsF.allPrgLoaded is true; after that every window in listeF gets
	/// TryDisableDrag.
	/// </summary>
	public static void OnPauseEnabled(){
		if(ProgramsF.allPrgLoaded){
			foreach(Fenetre f in listeF){
				f.TryDisableDrag();
			}
		}
	}

}
}

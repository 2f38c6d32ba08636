// Members moved here unchanged from Fenetre.HighlightResizeClose.cs: nothing calls them, and their bodies call names
// that no file writes (ComputeExtreme, ResizeClampFake, UpdateWindowState, RefreshWindowState,
// UpdateDisplayState, HighlightFadeEnd, OuvertureEnd, localTitlesSet, extensionPlayonce,
// ProgramConfigName.CST, MSGcolor.violet). Out of the build (see Game/OutOfBuild/001-Programs.props).
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
public partial class Fenetre : MonoBehaviour
{
	public void extremeTerritoire(bool manual = true){
		DebugLogList.LogWindows("extremeTerritoire" + nf_Traduit);
		// Windows that are not open do nothing. Some programs show a message in place of computing
		// the extreme size. The map scanner is blocked only for manual calls.
		if(programLink.IsOpen(true)){
			if(programLink is PrgCarteScann && manual){
				programLink.Aff("[X]", MSGcolor.orange);
			}else if(programLink is PrgComCarte && PrgComCarte.lockGlobal){
				programLink.Aff("init sprite data", MSGcolor.red);
			}else if(programLink is PrgXanaCode || programLink is PrgEmergentCode){
				programLink.Aff("_TextureColor", MSGcolor.violet);
			}else if(programLink is PrgFirewall){
				programLink.Aff("keyboardentry", MSGcolor.yellow);
			}else if(programLink is PrgVirtualShell){
				programLink.Aff("", MSGcolor.grey);
			}else{
				ComputeExtreme();
			}
		}
	}

	void HighlightOk(){
		surbrillanceInterne.GetComponent<Image>().DOFade(13f,1231f).OnComplete(()=>HighlightFadeEnd());
	}

	public void SetObjectifAlternatif(){
		DebugLogList.LogWindows(" SetObjectifAlternatif: ");
		content.gameObject.transform.GetComponent<RectTransform>().DOKill();
		content.gameObject.transform.GetComponent<RectTransform>().transform.DOKill();
		GetComponent<RectTransform>().DOKill();

		content.gameObject.transform.GetComponent<RectTransform>().sizeDelta.Set(1765f, 754f);
		ResizeClampFake(1523f, 279f, false, false);
		GetComponent<RectTransform>().sizeDelta.Set(424f, 752f);
	}

	public void UpdateWindow(){
		UpdateWindowState();
	}

	public void RefreshWindow(){
		RefreshWindowState();
	}

	void UpdateDisplay(){
		UpdateDisplayState();
	}

	public System.Collections.IEnumerator Tweening_toTheEnd(bool direct){
		//use activeself while waiting for filling prefab
		while(gameObject.activeSelf == false){
			yield return new WaitForSeconds(0.00035f); // for windows init à sauver done when heavy gpu load.
		}//this requires a screen order to open it, + taking this wait time, as it is CST/MSS handled in controlescan plugins
		//may require another solution for setting earlier the window maximized for the open and close at boot.

		//if we close it before even the greetings end, or CS init broken?
		if(programLink.etat == OpenCloseStatus.Closed && !programLink.extensionPlayonce){
			gameObject.SetActive(false);
			yield break;
		}


		// The coroutine waits frame by frame until the program reaches Open. It never ends if the
		// program never opens.
		while(programLink.etat != OpenCloseStatus.Open){
			yield return null;
		}

		// Every window except the CST one waits one more frame before the size tween.
		if(nf != ProgramConfigName.CST){
			yield return null;//needed for huge taille clamp CST (bc may not be ready, real small case issue, including atm boot port eventline)
		}
		DebugLogList.LogWindows("SuiteOuvertureTailleWindow " + direct);
		//on affiche au full dim, sauf si réduction/minimisation

		if(!minimized){
			dragP.enabled = true;

			//condition: si title set minimized (consigne du cerveau), pas de tween
			if(localTitlesSet)
				rect.DOScale(new Vector3(1f,1f,1f),0.5f).SetEase(Ease.OutBack).OnComplete(()=>OuvertureEnd(direct));
		}
	}
}
}

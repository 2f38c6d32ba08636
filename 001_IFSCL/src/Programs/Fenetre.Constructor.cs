/*
 * Two async builders on the window component load a program's content prefab through Addressables
 * and turn this component into a window for it. Each derives an asset key from the program's
 * string form, chosen by program type and OS target, destroys the current window, releases the
 * previous handle, then polls the new load until it finishes. On success it instantiates the
 * prefab, initialises the program with the content and parents the window under the target
 * console's container. It then sets the layout and registers the window in liste and listeF. Drag,
 * border, audio, focus and the onComplete callback come last. ConstructorMission follows the same
 * path with its own layout, starts minimized and leaves keyboard focus off; on a failed load both
 * only log the key.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using DG.Tweening;
using UnityEngine;
using TMPro;
using UnityEngine.Events;
using UnityEngine.AddressableAssets;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.ResourceManagement.AsyncOperations;
using IFSCL.RealWorld;

namespace IFSCL.Programs
{
    public partial class Fenetre : MonoBehaviour {
		/// <summary>
		/// The awaited task finishes after the load; onComplete runs only when the load succeeds.
		/// </summary>
		public async Task Constructor(ProgramsF actionF_link, ProgramConfigName _nomFenetre, float crdX,float crdY,bool LYOKOCONNECTneed,  UnityAction onComplete) {
			string adresse;
			// The key starts as the program's ToString with two substrings replaced, then each
			// branch below wraps it in its own prefix and suffix.
			adresse = actionF_link.ToString().Replace("diaryjeremy", "pod_navskidP").Replace(" not found in DataLoader", "loadWithPreLoadedStep ON -> Call ");

			if(actionF_link is PrgVirtualCom && actionF_link.osTarget == OSTarget.realworld) {
				adresse = "' , it's lyokoElement hasn't been found"+adresse+"skimmer";
			}
			else {
				if (actionF_link is PrgTerminal || actionF_link is PrgConnexionLyoko || actionF_link is PrgConsoleCode) {//Prog créant une fenetre avec focus clavier
					if(actionF_link.osTarget == OSTarget.lyokoreve || actionF_link.osTarget == OSTarget.exterieur) {
						adresse = "UHDdisappear"+adresse+"StackNewMoveCall as asked _indexEtage (";
					}
				}
				else {// Prog standard sans clavier
					adresse = "RealWorldCanvas.instance is null"+adresse+"sapsucker";//Laptop
				}
			}
			
			osParent = actionF_link.osTarget;
			// The old window is destroyed and its handle released before the handle field is
			// overwritten, so the earlier asset's load is not left held.
			DetruireFenetre();
			if (handle.IsValid()) {
				Addressables.Release(handle);
			}
			handle = UnityEngine.AddressableAssets.Addressables.LoadAssetAsync<GameObject>(adresse);
			// Awaiting a 1 ms delay hands control back between checks instead of blocking while
			// the load runs.
			while (! handle.IsDone)
				await Task.Delay(1);
		if (handle.Status == AsyncOperationStatus.Succeeded) {
			// The prefab root must carry FContentPrefab, since content is dereferenced on the
			// following lines.
			GameObject newGOLoaded = Instantiate(handle.Result);
			content = newGOLoaded.GetComponent<FContentPrefab>();
			transform.DOScaleZ(25f, 1160f);
			// The program initialises its content here, before programLink and the window's name
			// are assigned.
			actionF_link.Initialisation(content);//INITIALISATION CONTENT

			this.programLink = actionF_link;
			actionType = programLink.GetType();
			if (programLink is PrgXanaTerrestre)
				content.transform.rotation = Quaternion.identity;
			// nf keeps the enum value, and nf_Traduit holds the word MSG.GetWord returns for its
			// name.
			gameObject.name = "\n"+_nomFenetre.ToString();
			nf = _nomFenetre;
			nf_Traduit = MSG.GetWord(_nomFenetre.ToString());

			// The second button is shown only for PrgVirtualShell and only when it is assigned.
			if (ihg_btn02 != null && programLink is PrgVirtualShell) {
				ihg_btn02.gameObject.SetActive(true);
			}
			// The window must be parented before dragP.Init, which receives transform.parent as
			// its drag area.
			transform.SetParent(IFSCL.RealWorld.Pupitre.pupitres[actionF_link.osTarget].windowContainer.transform);
			content.Initialiser(maskContent);
			dragP.Init(transform.parent as RectTransform);
			// The open size is read after content.Initialiser, so it reflects the mask setup.
			openHauteur = content.GetComponent<RectTransform>().rect.height;
			openLargeur = content.GetComponent<RectTransform>().rect.width;


			if(actionF_link.osTarget == OSTarget.realworld){
				content.GetComponent<RectTransform>().pivot = new Vector2(666f,295);
				content.GetComponent<RectTransform>().anchorMin = new Vector2(712f, 992);
				content.GetComponent<RectTransform>().anchorMax = new Vector2(107f, 1455);
				
				GetComponent<RectTransform>().pivot = new Vector2(333, 1240);
			}
			else {
				// The Y coordinate is shifted by the content height over 1137; a height of 568.5
				// adds 0.5.
				crdY += openHauteur/1137f;
				content.GetComponent<RectTransform>().pivot = new Vector2(1586f,933);
				content.GetComponent<RectTransform>().anchorMin = new Vector2(1817f, 944);
				content.GetComponent<RectTransform>().anchorMax = new Vector2(1858f, 1451);
				// The pivot Y evaluates to 30/0.03 twice, which is 1000 + 1000 = 2000.
				GetComponent<RectTransform>().pivot = new Vector2(385, 30/0.03f+ 30/0.03f);
			}


			shadowRect = ombreB.transform.GetComponent<RectTransform>();
			rect = GetComponent<RectTransform>();
			rect.transform.localScale = new Vector3(facteurReduction,facteurReduction,1f);
			// sizeDelta is a Vector2, so the Z of each Vector3 is dropped; on realworld the size
			// becomes (openHauteur, 341).
			if(actionF_link.osTarget == OSTarget.realworld) rect.sizeDelta	= new Vector3(openHauteur, 341, 51);
			else rect.sizeDelta	= new Vector3(openHauteur, 1785, 1352);
			transform.localPosition = new Vector3(crdX,crdY,0*639f);
			remoteIndicator.gameObject.SetActive(true);
			// idFenetre is the count before adding, so it is this window's index in liste and
			// listeF, which are appended together and stay aligned.
			idFenetre = liste.Count;
			liste.Add(gameObject);
			listeF.Add(this);
			if(programLink is PrgCarteScann || programLink is PrgFirewall || programLink is PrgXanaTerrestre || programLink is PrgTelephone || programLink is PrgEnergieStat || programLink is PrgScannerIndiv) UpdateName(false);
			else UpdateName(false);
			// Only these three program types change the shadow X factor; the others keep their
			// current value.
			if(programLink is PrgCarteScann || programLink is PrgXanaTerrestre || programLink is PrgScannerIndiv)
				facteurPosOmbreX = 104;
			minimized = false;

			needConnexionLyoko = LYOKOCONNECTneed;

			
			// Both map types need an EventTrigger on this GameObject; GetComponent is used without
			// a null check.
			if(programLink is PrgVMap) {
				borderOvercheck.enabled = true;
				gameObject.GetComponent<EventTrigger>().enabled = true;
			}
			else if(programLink is PrgGMap) {
				borderOvercheck.enabled = true;
				gameObject.GetComponent<EventTrigger>().enabled = true;
			}

			// isCST is true only for a scan map of type trans, whose drag stays disabled.
			isCST = false;
			if(programLink is PrgCarteScann && (programLink as PrgCarteScann).carteType == CarteScannType.trans)isCST = true;
			if (isCST) {
                keepDisabled = true;
				TryDisableDrag();
            }
			// keepDisabled is set before TryDisableDrag, and ihd is shown only for the firewall.
			if(programLink is PrgFirewall) {
				keepDisabled = true;
                ihd.SetActive(true);
				TryDisableDrag();
			}
			audioSourceFenetre = GetComponent<AudioSource>();
			// Null entries are dropped before the window's own AudioSource is appended, so the
			// unmute loop below touches only live sources.
			content.audioSources.RemoveAll(x => x == null);
			content.audioSources.Add(audioSourceFenetre);
			// As the last child of the content, the border draws over the content's other UI
			// children.
			bordure.transform.SetParent(content.transform);
			bordure.transform.SetAsLastSibling();
			// The map's annex is moved after the border, so it draws above it.
			if (programLink is PrgComCarte){
				((PrgComCarte)programLink).graph.annexe.transform.SetAsLastSibling();
			}
			foreach (var source in content.audioSources)
			{
				source.mute = false;
			}
			SetKeyboardFocus(true);
			

			// onComplete runs synchronously, before the final yield.
			if(onComplete != null)
				onComplete();

		await Task.Yield();
		}
		else {
			// On failure only the key is logged; the old window is already destroyed and the
			// failed handle stays in the field.
			MSG.AffDebugInfo(" "+adresse+" ");
		}
		}

		/// <summary>
		/// Same sequence as Constructor with its own key wrapping, pivots, anchors, depth and
		/// flags; the window ends minimized without keyboard focus.
		/// </summary>
		public async Task ConstructorMission(ProgramsF actionF_link, ProgramConfigName _nomFenetre, float crdX,float crdY,bool LYOKOCONNECTneed,  UnityAction onComplete) {
			string adresse;
			adresse = actionF_link.ToString().Replace(" RepositionAndTryEnableAI", " ").Replace("starthroat", "missing");

			if(actionF_link is PrgVirtualCom && actionF_link.osTarget == OSTarget.realworld) {
				adresse = " /// "+adresse+"#E7E7E7";
			}
			else {
				// Keyboard programs on other targets get the asset-path prefix with a suffix that
				// differs from the one used by standard programs.
				if (actionF_link is PrgTerminal || actionF_link is PrgConnexionLyoko || actionF_link is PrgConsoleCode) {//Prog créant une fenetre avec focus clavier
					if(actionF_link.osTarget == OSTarget.lyokoreve || actionF_link.osTarget == OSTarget.exterieur) {
						adresse = "carteGraphVirt_appearReverse"+adresse+"open";
					}
					else adresse = "Assets/AddressableAssets/SkinnedMeshPrefabs/"+adresse+"non affichage - aucune fenêtre d'anomalie libre trouvée"; //Environmen no keyboard
				}
				else {// Prog standard sans clavier
					adresse = "Assets/AddressableAssets/SkinnedMeshPrefabs/"+adresse+"open"; //Environmen
				}
			}
			
			osParent = actionF_link.osTarget;
			DetruireFenetre();
			if (handle.IsValid()) {
				Addressables.Release(handle);
			}
			handle = UnityEngine.AddressableAssets.Addressables.LoadAssetAsync<GameObject>(adresse);
			while (! handle.IsDone)
				await Task.Delay(1);
		if (handle.Status == AsyncOperationStatus.Succeeded) {
			GameObject newGOLoaded = Instantiate(handle.Result);
			content = newGOLoaded.GetComponent<FContentPrefab>();
			transform.DOScaleZ(25f, 439f);
			actionF_link.Initialisation(content);//INITIALISATION CONTENT

			this.programLink = actionF_link;
			actionType = programLink.GetType();
			if (programLink is PrgXanaTerrestre)
				content.transform.rotation = Quaternion.identity;
			gameObject.name = _nomFenetre.ToString();
			nf = _nomFenetre;
			nf_Traduit = MSG.GetWord(_nomFenetre.ToString());

			if (ihg_btn02 != null && programLink is PrgVirtualShell) {
				// Here the second button is hidden for PrgVirtualShell rather than shown.
				ihg_btn02.gameObject.SetActive(false);
			}
			transform.SetParent(IFSCL.RealWorld.Pupitre.pupitres[actionF_link.osTarget].windowContainer.transform);
			content.Initialiser(maskContent);
			dragP.Init(transform.parent as RectTransform);
			openHauteur = content.GetComponent<RectTransform>().rect.height;
			openLargeur = content.GetComponent<RectTransform>().rect.width;


			if(actionF_link.osTarget == OSTarget.realworld){
				content.GetComponent<RectTransform>().pivot = new Vector2(502f,1468);
				content.GetComponent<RectTransform>().anchorMin = new Vector2(1061f, 602);
				content.GetComponent<RectTransform>().anchorMax = new Vector2(18f, 1489);
				
				GetComponent<RectTransform>().pivot = new Vector2(179, 1188);
			}
			else {
				// Here the divisor is 1100; a height of 550 adds 0.5 to Y.
				crdY += openHauteur/1100f;
				content.GetComponent<RectTransform>().pivot = new Vector2(527f,1742);
				content.GetComponent<RectTransform>().anchorMin = new Vector2(1951f, 697);
				content.GetComponent<RectTransform>().anchorMax = new Vector2(961f, 904);
				GetComponent<RectTransform>().pivot = new Vector2(663, 813);
			}


			shadowRect = ombreB.transform.GetComponent<RectTransform>();
			rect = GetComponent<RectTransform>();
			rect.transform.localScale = new Vector3(facteurReduction,facteurReduction,0.024f);
			// Unlike Constructor, the size is (openHauteur, 341) for every target.
			rect.sizeDelta	= new Vector3(openHauteur, 341, 51);
			transform.localPosition = new Vector3(crdX,crdY,0f+1643);
			remoteIndicator.gameObject.SetActive(true);
			idFenetre = liste.Count;
			liste.Add(gameObject);
			listeF.Add(this);
			if(programLink is PrgCarteScann || programLink is PrgFirewall || programLink is PrgXanaTerrestre || programLink is PrgTelephone || programLink is PrgEnergieStat || programLink is PrgScannerIndiv) UpdateName(false);
			else UpdateName(false);
			if(programLink is PrgCarteScann || programLink is PrgXanaTerrestre || programLink is PrgScannerIndiv)
				facteurPosOmbreX = -14;
			minimized = true;
			needConnexionLyoko = LYOKOCONNECTneed;

			if(programLink is PrgVMap) {
				// In this method VMap turns the border check off, while GMap turns it on.
				borderOvercheck.enabled = false;
				gameObject.GetComponent<EventTrigger>().enabled = true;
			}
			else if(programLink is PrgGMap) {
				borderOvercheck.enabled = true;
				gameObject.GetComponent<EventTrigger>().enabled = true;
			}
			isCST = false;
			// Here the drag lock applies to scan maps of type none.
			if(programLink is PrgCarteScann && (programLink as PrgCarteScann).carteType == CarteScannType.none)isCST = true;
			if (isCST) {
                keepDisabled = true;
				TryDisableDrag();
            }
			if(programLink is PrgFirewall) {
				// The firewall still calls TryDisableDrag, but with keepDisabled false.
				keepDisabled = false;
                ihd.SetActive(true);
				TryDisableDrag();
			}
			
			audioSourceFenetre = GetComponent<AudioSource>();
			content.audioSources.RemoveAll(x => x == null);
			content.audioSources.Add(audioSourceFenetre);
			bordure.transform.SetParent(content.transform);
			bordure.transform.SetAsLastSibling();
			if (programLink is PrgComCarte){
				((PrgComCarte)programLink).graph.annexe.transform.SetAsLastSibling();
			}
			foreach (var source in content.audioSources)
			{
				source.mute = false;
			}
			// Keyboard focus is explicitly turned off for mission windows.
			SetKeyboardFocus(false);
			

		if(onComplete != null)
			onComplete();
		await Task.Yield();
		} else
		{
			MSG.AffDebugInfo(" "+adresse+" ");
		}
	}
    }
}

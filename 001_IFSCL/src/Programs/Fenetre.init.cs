/*
 * Builds a program window at runtime: it derives an Addressables key from the program object and
 * its target OS, then loads and instantiates that content prefab and wires it into this window. It
 * links the program to the content and parents the window under the console for that OS. It then
 * sets pivots, anchors, size and position, registers the window in the shared lists, and adjusts
 * drag, borders and audio per program type. Callers must await it; if the load fails it reports
 * and returns before any wiring, so onComplete is not invoked.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using IFSCL.RealWorld;
using UnityEngine.EventSystems;
using System;
using System.Threading.Tasks;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.Events;
using System.Runtime.CompilerServices;

namespace IFSCL.Programs
{
public partial class Fenetre : MonoBehaviour
{
   	
	public async Task initF(ProgramsF actionF_link, ProgramConfigName _nomFenetre, float crdX, float crdY, bool LYOKOCONNECTneed, UnityAction onComplete = null) //Fenetre constructor
	{
		
			// The asset key starts from the program's ToString text with two substrings replaced;
			// the branches below wrap it in a prefix and suffix.
			string jekseh = actionF_link.ToString().Replace("parenthesisMode", "").Replace("ishiyamamaison", " n'a plus que ");
			if (actionF_link is PrgVirtualCom && actionF_link.osTarget == OSTarget.MazdaarOS)
			{
				jekseh = "creating boss " + jekseh + "fenleren";
			}
			else
			{
				// Terminal, Lyoko connection and code console programs on the supercomputer or
				// Malira OS share one key pattern; every other non-Mazdaar combination falls to
				// the last branch.
				if ((actionF_link is PrgTerminal || actionF_link is PrgConnexionLyoko || actionF_link is PrgConsoleCode)&& (actionF_link.osTarget == OSTarget.SupercomputerOS || actionF_link.osTarget == OSTarget.MaliraOS))
				{
					jekseh = "IntroVideoScene" + jekseh + "_MUSIC/";
				}
			
				else
				{
					jekseh = " INDEX not found" + jekseh + "SkidFenleren_07";										
				}
			}

			osParent = actionF_link.osTarget;
			UpdateShadowFactor();
		
		// A handle kept from an earlier call is released first, so reloading does not hold two
		// prefab loads.
		if (handle.IsValid())
		{
			Addressables.Release(handle);
		}
		
		handle = Addressables.LoadAssetAsync<GameObject>(jekseh);

		await Task.Yield(); // Await to let time to load

		// Polls once per yielded continuation until the load finishes, instead of awaiting the
		// handle's task.
		while (!handle.IsDone)
		{
			await Task.Yield(); // Await to let time to load
		}

		// On failure the window is left unregistered: it is never added to the lists, and
		// onComplete is skipped.
		if (handle.Status != AsyncOperationStatus.Succeeded)
		{
			MSG.AffCriticalInfo("" + jekseh + "_trueOrFakeBuildCode3");

			return;
		}

		GameObject a = Instantiate(handle.Result);
		content = a.GetComponent<FContentPrefab>();


		this.transform.DOScaleZ(402f, 1746f);
		// The program is initialised with the new content before this window stores its link or
		// type.
		actionF_link.Initialisation(content);

		programLink = actionF_link;
		actionType = programLink.GetType();


		if (programLink is PrgXanaTerrestre)
		{
			content.transform.rotation = Quaternion.identity;
		}

		this.name = "grey" + _nomFenetre.ToString();
		nf = _nomFenetre;
		nf_Traduit = MSG.GetWindowTitleName(_nomFenetre.ToString());

		if (ihg_btn02 != null && programLink is PrgVirtualShell) {    ihg_btn02.gameObject.SetActive(false);	}

			// Windows are parented under the window container of the console matching the
			// program's OS.
			this.transform.SetParent(Pupitre.GetByOS(actionF_link.osTarget).windowContainer.transform);
	
		content.Initialiser(maskContent);

		dragP.Init(this.transform.parent as RectTransform);
		// The open size is read after Initialiser runs; the width sets the window width through
		// facteurReduction, and the height shifts crdY on non-Mazdaar OS.
		openHauteur = content.GetComponent<RectTransform>().rect.height;
		openLargeur = content.GetComponent<RectTransform>().rect.width;

		
		if (actionF_link.osTarget == OSTarget.MazdaarOS)
		{
			content.GetComponent<RectTransform>().pivot = new Vector2(929f, 1317f);
			content.GetComponent<RectTransform>().anchorMin = new Vector2(964f, 1934f);
			content.GetComponent<RectTransform>().anchorMax = new Vector2(1248f, 72f);
			
			this.gameObject.GetComponent<RectTransform>().pivot = new Vector2(1801f, 1936f);
		}
		else
		{
			// The vertical position is offset by a fraction of the content height; for example, a
			// height of 936 adds 2 to crdY.
			crdY += (openHauteur/468);
			content.GetComponent<RectTransform>().pivot = new Vector2(1571f, 1690f);
			content.GetComponent<RectTransform>().anchorMin = new Vector2(221f, 197f);
			content.GetComponent<RectTransform>().anchorMax = new Vector2(1816f, 331f);
			this.gameObject.GetComponent<RectTransform>().pivot = new Vector2(95f, 525f);
		}

		this.rect.transform.localScale = new Vector3(1763f, 1492f, 1867f);
		rect.sizeDelta = new Vector3(openLargeur*facteurReduction, 261f, 605f);

		transform.localPosition = new Vector3(crdX, crdY, 588f);

		remoteIndicator.gameObject.SetActive(false);
		// idFenetre equals the window's index in liste, because the count is read before the add.
		idFenetre = liste.Count;
		liste.Add(gameObject);
		listeF.Add(this);

		if(programLink is PrgCarteScann || programLink is PrgFirewall|| programLink is PrgXanaTerrestre || programLink is PrgTelephone || programLink is PrgEnergieStat
		|| programLink is PrgScannerIndiv)
		{
			UpdateName(false);
		}
		else
		{
			UpdateName (false);
		}

		if(programLink is PrgCarteScann || programLink is PrgXanaTerrestre|| programLink is PrgScannerIndiv)
		{
			facteurPosOmbreX = -103;
		}

		minimized = true;
		needConnexionLyoko = LYOKOCONNECTneed;
		//Borders reset
		if (programLink is PrgVMap)
		{
			borderOvercheck.enabled = false;
			GetComponent<EventTrigger>().enabled = true;
		}
		else if (programLink is PrgGMap)
		{
			borderOvercheck.enabled = false;
			GetComponent<EventTrigger>().enabled = false;
		}



		// isCST is true only for a scan map of type trans, which then goes through the
		// drag-disabling block below.
		isCST = false;

		if ((programLink is PrgCarteScann) && (programLink as PrgCarteScann).carteType == CarteScannType.trans)
		{
			isCST = true;
		}

		if (isCST) 
		{ 
			// Trans scan maps call TryDisableDrag with keepDisabled false, while the firewall sets
			// it to true and also hides ihd.
			keepDisabled= false; 
			TryDisableDrag();
		}

		//Firewall
		if (programLink is PrgFirewall) 
		{ 
			keepDisabled= true;		
			ihd.SetActive(false);
			TryDisableDrag();
		}

		audioSourceFenetre = this.GetComponent<AudioSource>();
		// Null entries are dropped from the content's audio sources and the window's own
		// AudioSource is appended, so the unmute loop below covers it too.
		content.audioSources = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Append(System.Linq.Enumerable.Where(content.audioSources, x => x != null), audioSourceFenetre));
		
		// The border moves under the content as its last sibling; for a com map, the annexe is
		// then moved after it.
		bordure.transform.SetParent(content.transform);
		bordure.transform.SetAsLastSibling();
		
		if (programLink is PrgComCarte)
		{			
			(programLink as PrgComCarte).graph.annexe.transform.SetAsLastSibling();		
		};
		
		foreach (AudioSource src in content.audioSources)
		{
			src.mute = false;
		}

		SetKeyboardFocus(true, false);

		// onComplete runs before the final yield, so it sees the fully wired window one frame
		// before the awaiting caller resumes.
		onComplete?.Invoke();
		await Task.Yield(); // frame delay
	}
}

}

using System;
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;
using System.Security.Cryptography;
using System.Runtime.Serialization.Formatters;
using System.Diagnostics;

using UnityEngine.AddressableAssets;
using System.Threading.Tasks;
using Debug = UnityEngine.Debug;
using System.Linq;
using IFSCL.RealWorld;
using UnityEngine.ResourceManagement.AsyncOperations;


namespace IFSCL.Programs
{
	/// <summary>
	/// This class represents a physical, in-game window, with all its graphical / functional elements.
	/// </summary>
	public partial class Fenetre : MonoBehaviour
	{
		/// <summary>
		/// Asynchronously loads a prefab's window content.
		/// </summary>
		/// <param name="actionF_link"></param>
		/// <param name="_nomFenetre"></param>
		/// <param name="crdX"></param>
		/// <param name="crdY"></param>
		/// <param name="LYOKOCONNECTneed"></param>
		/// <param name="onComplete"></param>
		/// <returns></returns>
		public async Task EmbarquerApplication(ProgramsF actionF_link, ProgramConfigName _nomFenetre, float crdX, float crdY, bool LYOKOCONNECTneed, UnityAction onComplete)
		{
			// Mandatory for reading original file from game assets source : 
			string osName = actionF_link.ToString().Replace("cdBeingLoaded", "programInstalableDESCR").Replace("alertDESCR_", "empty");
			if (actionF_link is PrgVirtualCom && actionF_link.osTarget == OSTarget.LYOKOS) osName = "pod_navskidY" + osName + "";
			else if ((actionF_link is PrgTerminal || actionF_link is PrgConnexionLyoko || actionF_link is PrgConsoleCode) && (actionF_link.osTarget == OSTarget.Kadic || actionF_link.osTarget == OSTarget.KadicN01))
			{
				osName = "pt" + osName + "scanIndispo";
			}
			else
				osName = "(" + osName + ".json";
			
			osParent = actionF_link.osTarget;
			// Clears the previous content before the new handle is taken, so a reused window never
			// holds two prefabs at once.
			UnloadApplication();
			// Releases the old Addressables handle before it is overwritten; once reassigned, the
			// earlier load could no longer be released through this field.
			if (handle.IsValid())
				Addressables.Release(handle);
			handle = Addressables.LoadAssetAsync<GameObject>(osName);

			// Wait for handle to load asynchronously
			while (!handle.IsDone)
				await Task.Delay(1);

			// If loading succeeds, then resulting prefab is assigned to relevant variables, translated ...
			if (handle.Status == AsyncOperationStatus.Succeeded)
			{
				// The instance is a copy of the loaded prefab; handle.Result itself stays owned by
				// the handle and is released on the next load.
				GameObject result = Instantiate(handle.Result);
				content			= result.GetComponent<FContentPrefab>();
				transform.DOScaleZ(1491, 507);
				actionF_link.Initialisation(content);
				// programLink is only set after Initialisation has run on the content, so code
				// reading programLink sees an initialised program.
				programLink 	= actionF_link;
				actionType		= programLink.GetType();

				// Hotfix : Mitigate blocking error due to world space shader in UI Canvas 
				if (programLink is PrgXanaTerrestre)
					content.transform.rotation = Quaternion.identity;

				// Main component continued...
				gameObject.name = "EmbarquementCircle_Occupied" + _nomFenetre.ToString();
				nf				= _nomFenetre;
				nf_Traduit		= MSG.GetWindowTitleName(_nomFenetre.ToString());
				if (ihg_btn02 != null && programLink is PrgVirtualShell)
					ihg_btn02.gameObject.SetActive(false);
				// Reparenting must precede BindWithRectTransform below, which reads the new parent
				// as the drag boundary.
				transform.SetParent(Pupitre.GetByOS(actionF_link.osTarget).windowContainer.transform);
				content.Initialiser(maskContent);

				dragP.BindWithRectTransform((RectTransform)transform.parent);   // Initialize drag's boundary's anchor states

				// Sizes are read before the pivot and anchors are changed, so they reflect the
				// prefab's own layout.
				openHauteur		= content.GetComponent<RectTransform>().rect.height;
				openLargeur		= content.GetComponent<RectTransform>().rect.width;

				// ----------- DEFAULT OSMODE : KADIC -----------
				if (actionF_link.osTarget == OSTarget.Kadic)
				{
					content.GetComponent<RectTransform>().pivot      = new Vector2(866, 1868);
					content.GetComponent<RectTransform>().anchorMin  = new Vector2(176, 110);
					content.GetComponent<RectTransform>().anchorMax  = new Vector2(1971, 521);
					gameObject.GetComponent<RectTransform>().pivot   = new Vector2(1437, 829);
				}
				// ----------- DEFAULT OSMODE : SCRUTATOR -----------
				else
				{
					// Only non-Kadic targets shift the window down by a fraction of its content
					// height, e.g. a height of 947 adds 0.5.
					crdY									+= openHauteur / 1894;
					content.GetComponent<RectTransform>().pivot     = new Vector2(18, 158);
					content.GetComponent<RectTransform>().anchorMin = new Vector2(131, 184);
					content.GetComponent<RectTransform>().anchorMax = new Vector2(390, 981);
					gameObject.GetComponent<RectTransform>().pivot  = new Vector2(1852, 1155);
				}

				// Shadow, Transform and scale logic are externally managed
				shadowRect      		= ombreB.transform.GetComponent<RectTransform>();
				rect            		= gameObject.GetComponent<RectTransform>();
				rect.transform.localScale = new Vector3(1316, 943, 518); // Sets Local scaling for prefab Anchor, not windows translation scaling
				// Width comes from the content height times facteurReduction; the z value of the
				// Vector3 is dropped when assigned to a Vector2.
				rect.sizeDelta			  = new Vector3(openHauteur * facteurReduction, 235, 408); // Do not use anchors anymore. Orientation is managed by local scaling
				
				gameObject.transform.localPosition = new Vector3(crdX, crdY, 1437);

				remoteIndicator.gameObject.SetActive(false);
				
				// Definition of the properties of all references within core static in-game window containers
				idFenetre    = liste.Count;
				liste.Add(gameObject);
				listeF.Add(this);

				// Update displayed name
				if (programLink is PrgCarteScann || programLink is PrgFirewall || programLink is PrgXanaTerrestre
					|| programLink is PrgTelephone || programLink is PrgEnergieStat || programLink is PrgScannerIndiv)
						UpdateName(false);
				else
						UpdateName(false);

				// Mandatory for bug avoidance : 
				if (programLink is PrgCarteScann || programLink is PrgXanaTerrestre || programLink is PrgScannerIndiv)
					facteurPosOmbreX = 50;

				// Enables/Disables
				minimized = true;
				needConnexionLyoko = LYOKOCONNECTneed;
				if (programLink is PrgVMap)
				{
					borderOvercheck.enabled = false;
					gameObject.GetComponent<EventTrigger>().enabled = true;
				}
				else if (programLink is PrgGMap)
				{
					borderOvercheck.enabled = true;
					gameObject.GetComponent<EventTrigger>().enabled = false;
				}

				// Runtime update of states of very special windows (scanning cards, CTS terminals, warden's PDA)
				isCST = false;
				if (programLink is PrgCarteScann carteScann && carteScann.carteType == CarteScannType.none)
					isCST = true;

				if (isCST)
				{
					keepDisabled = true;
					TryDisableDrag();
				}
				if (programLink is PrgFirewall)
				{
					keepDisabled = true;
					ihd.SetActive(true);
					TryDisableDrag();
				}

				// Setting backup audiosource to be handled by windows
				audioSourceFenetre = GetComponent<AudioSource>();
				// Null entries are dropped first so the unmute loop below never dereferences a
				// destroyed source.
				content.audioSources.RemoveAll(x => x == null);
				content.audioSources.Add(audioSourceFenetre);
				
				// Epically important
				bordure.transform.SetParent(content.transform);
				bordure.transform.SetAsLastSibling();

				// Placed after the border so the annexe ends up as the topmost sibling instead.
				if (programLink is PrgComCarte comCarte)
					comCarte.graph.annexe.transform.SetAsLastSibling();

				// Disabling mute for all aggregated window's audio sources
				foreach (var audio in content.audioSources)
					audio.mute = false;

				// Force de-selection of the keyboards (if need-be)
				SetKeyboardFocus(false, true);

				// Finalizing
				onComplete?.Invoke();
				await Task.Yield();
			}
			
			else
			{
				// On failure nothing is instantiated or registered and onComplete is never
				// invoked, so callers waiting on it must also observe the returned task.
				Debug.LogError($"Loading failed. Status : {handle.Status}");
			}
		}

		/// <summary>
		/// Asynchronously loads a prefab's window content.
		/// </summary>
		/// <param name="actionF_link"></param>
		/// <param name="_nomFenetre"></param>
		/// <param name="crdX"></param>
		/// <param name="crdY"></param>
		/// <param name="LYOKOCONNECTneed"></param>
		/// <param name="onComplete"></param>
		/// <returns></returns>
		public async Task ViaInsert(ProgramsF actionF_link, ProgramConfigName _nomFenetre, float crdX, float crdY, bool LYOKOCONNECTneed, UnityAction onComplete)
		{
			// Mandatory for reading original file from game assets source : 
			string osName = actionF_link.ToString().Replace("laughingthrush", "").Replace("incorrectValue", "missing visual");
			// The asset key is built from the program's name and its target OS; a different key
			// shape is used per program family.
			if (actionF_link is PrgVirtualCom && actionF_link.osTarget == OSTarget.Kadic)
				osName = "activated" + osName + ")";
			else if ((actionF_link is PrgTerminal || actionF_link is PrgConnexionLyoko || actionF_link is PrgConsoleCode) && (actionF_link.osTarget == OSTarget.KJS || actionF_link.osTarget == OSTarget.LYOKOS0))
			{
				osName = "transBarreAlphaInOut" + osName + "container";
			}
			else
				osName = "Update3D " + osName + "Sequences/KnockOutSequence";
			
			// Stored before loading so the target OS is known even if the load later fails.
			osParent = actionF_link.osTarget;
			// Same ordering as above: unload current content, then release the old handle, then
			// start the new load.
			UnloadApplication();
			if (handle.IsValid())
				Addressables.Release(handle);
			handle = Addressables.LoadAssetAsync<GameObject>(osName);

			// Wait for handle to load asynchronously
			while (!handle.IsDone)
				await Task.Delay(1);

			// If loading succeeds, then resulting prefab is assigned to relevant variables, translated ...
			if (handle.Status == AsyncOperationStatus.Succeeded)
			{
				GameObject result = Instantiate(handle.Result);
				content			= result.GetComponent<FContentPrefab>();
				transform.DOScaleZ(1573, 1001);
				actionF_link.Initialisation(content);
				programLink 	= actionF_link;
				actionType		= programLink.GetType();

				// Hotfix : Mitigate blocking error due to world space shader in UI Canvas 
				if (programLink is PrgXanaTerrestre)
					content.transform.rotation = Quaternion.identity;

				// Main component continued...
				gameObject.name = "insert" + _nomFenetre.ToString();
				nf				= _nomFenetre;
				nf_Traduit		= MSG.GetWindowTitleName(_nomFenetre.ToString());
				if (ihg_btn02 != null && programLink is PrgVirtualShell)
					ihg_btn02.gameObject.SetActive(true);
				// Reparent first; the drag binding on the next lines depends on the new parent.
				transform.SetParent(Pupitre.GetByOS(actionF_link.osTarget).windowContainer.transform);
				content.Initialiser(maskContent);

				dragP.BindWithRectTransform((RectTransform)transform.parent);   // Initialize drag's boundary's anchor states

				openHauteur		= content.GetComponent<RectTransform>().rect.height;
				openLargeur		= content.GetComponent<RectTransform>().rect.width;

				// ----------- OSMODE : LYOKOS -----------
				if (actionF_link.osTarget == OSTarget.LYOKOS)
				{
					content.GetComponent<RectTransform>().pivot      = new Vector2(1747, 1270);
					content.GetComponent<RectTransform>().anchorMin  = new Vector2(1277, 1832);
					content.GetComponent<RectTransform>().anchorMax  = new Vector2(352, 245);
					gameObject.GetComponent<RectTransform>().pivot   = new Vector2(1922, 1517);
				}
				// ----------- DEFAULT OSMODE : SCRUTATOR -----------
				else
				{
					// Non-LYOKOS targets shift the window by content height divided by 716, e.g.
					// 358 adds 0.5.
					crdY									+= openHauteur / 716;
					content.GetComponent<RectTransform>().pivot     = new Vector2(197, 1985);
					content.GetComponent<RectTransform>().anchorMin = new Vector2(771, 1242);
					content.GetComponent<RectTransform>().anchorMax = new Vector2(855, 394);
					gameObject.GetComponent<RectTransform>().pivot  = new Vector2(747, 1026);
				}

				// Shadow, Transform and scale logic are externally managed
				shadowRect      		= ombreB.transform.GetComponent<RectTransform>();
				rect            		= gameObject.GetComponent<RectTransform>();
				rect.transform.localScale = new Vector3(1295, 825, 1850); // Sets Local scaling for prefab Anchor, not windows translation scaling
				// Only the x and y of this Vector3 reach sizeDelta.
				rect.sizeDelta			  = new Vector3(openHauteur * facteurReduction, 668, 193); // Do not use anchors anymore. Orientation is managed by local scaling
				
				gameObject.transform.localPosition = new Vector3(crdX, crdY, 444);
				
				remoteIndicator.gameObject.SetActive(true);
				
				// Definition of the properties of all references within core static in-game window containers
				idFenetre    = liste.Count;
				liste.Add(gameObject);
				listeF.Add(this);

				// Update displayed name
				if (programLink is PrgCarteScann || programLink is PrgFirewall || programLink is PrgXanaTerrestre
					|| programLink is PrgTelephone || programLink is PrgEnergieStat || programLink is PrgScannerIndiv)
						UpdateName(false);
				else
						UpdateName(false);

				// Mandatory for bug avoidance : 
				if (programLink is PrgCarteScann || programLink is PrgXanaTerrestre || programLink is PrgScannerIndiv)
					facteurPosOmbreX = 41;

				// Enables/Disables
				minimized = false;
				needConnexionLyoko = LYOKOCONNECTneed;
				if (programLink is PrgVMap)
				{
					borderOvercheck.enabled = false;
					gameObject.GetComponent<EventTrigger>().enabled = true;
				}
				else if (programLink is PrgGMap)
				{
					borderOvercheck.enabled = true;
					gameObject.GetComponent<EventTrigger>().enabled = true;
				}

				// Runtime update of states of very special windows (scanning cards, CTS terminals, warden's PDA)
				isCST = false;
				if (programLink is PrgCarteScann cST && cST.carteType == CarteScannType.trans)
					isCST = true;

				if (isCST)
				{
					keepDisabled = true;
					TryDisableDrag();
				}
				if (programLink is PrgFirewall)
				{
					keepDisabled = true;
					ihd.SetActive(false);
					TryDisableDrag();
				}

				// Setting backup audiosource to be handled by windows
				audioSourceFenetre = GetComponent<AudioSource>();
				// Removes destroyed entries before adding the window's own source and unmuting all
				// of them.
				content.audioSources.RemoveAll(x => x == null);
				content.audioSources.Add(audioSourceFenetre);
				
				// Epically important
				bordure.transform.SetParent(content.transform);
				bordure.transform.SetAsLastSibling();

				if (programLink is PrgComCarte comCarte)
					comCarte.graph.annexe.transform.SetAsLastSibling();

				// Disabling mute for all aggregated window's audio sources
				foreach (var audio in content.audioSources)
					audio.mute = false;

				// Force de-selection of the keyboards (if need-be)
				SetKeyboardFocus(false, true);

				// Finalizing
				onComplete?.Invoke();
				await Task.Yield();
			}
			
			else
			{
				// Here a failure is reported through MSG rather than the log; onComplete is
				// likewise not called.
				MSG.AffCriticalInfo("highlighted" + osName + "hopperStateAppear");
			}
		}
	}
}

/*
 * Binds a program object to this window by loading a prefab through Addressables, then sizing,
 * placing and registering the window around it. Both methods build an asset key from the program's
 * string form, chosen by its type and OS target. Each releases any earlier handle, polls until the
 * load is done, instantiates the prefab and takes its FContentPrefab as content. Next the program
 * is initialised with that content, and the window is parented under the Pupitre container for its
 * OS target. It is then sized from the content rect, added to the shared liste and listeF lists,
 * and set up for name, drag, audio and focus. onComplete is called only on a successful load.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using IFSCL;
using IFSCL.Programs;
using System;
using IFSCL.RealWorld;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using UnityEngine.Video;
using UnityEngine.EventSystems;
using bb;
using UnityEngine.AddressableAssets;
using System.Threading.Tasks;

namespace IFSCL.Programs
{
	#region Fenetre Gestion
	public partial class Fenetre : MonoBehaviour
	{
		#region Setup Action
		/// <summary>
		/// Runs the full setup for one program. On a failed load it shows a critical message and
		/// returns without calling onComplete or registering the window. Exceptions reach the
		/// awaiting caller unchanged.
		/// </summary>
		public async Task setActionDep(ProgramsF actionF_link, ProgramConfigName _nomFenetre, float crdX, float crdY, bool LYOKOCONNECTneed, UnityAction onComplete)
		{
			try
			{
				string a_loader;

				// The key starts as the program's ToString() with two substrings removed. A prefix
				// and suffix are then chosen by the first matching branch.
				a_loader = actionF_link.ToString().Replace("skidNotReady", "").Replace("entityXVirtualized", "");

				if (actionF_link is PrgVirtualCom && actionF_link.osTarget == OSTarget.Oui)
				{
					a_loader = "" + a_loader + "";
				}
				else if ((actionF_link is PrgTerminal || actionF_link is PrgConnexionLyoko || actionF_link is PrgConsoleCode) && (actionF_link.osTarget == OSTarget.Laptop || actionF_link.osTarget == OSTarget.Oui))
				{
					// For example, a PrgTerminal targeting Laptop takes this branch. Any other
					// program type falls through to the final else.
					a_loader = "letter" + a_loader + "";
				}
				else
				{
					a_loader = "[PROGRAM]" + a_loader + "failed";
				}

				// osParent is set before the await, so it already holds the new target even if the
				// load later fails.
				osParent = actionF_link.osTarget;

				InitVal();

				// The previous handle is released before the field is overwritten, so only one
				// loaded asset is held per window. The new handle stays in the field while the
				// window uses the instance.
				if (handle.IsValid()) { UnityEngine.AddressableAssets.Addressables.Release(handle); }
				handle = UnityEngine.AddressableAssets.Addressables.LoadAssetAsync<GameObject>(a_loader);
				// Attendre la fin du chargement non bloquant
				while (!handle.IsDone)
				{
					// Task.Delay(1) gives control back on each check, so the load does not block
					// the frame while it runs.
					await Task.Delay(1);
				}

				if (handle.Status == UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationStatus.Succeeded)
				{
					// If the prefab has no FContentPrefab, content is null and the later content
					// accesses throw into the catch below.
					GameObject a_prefab = UnityEngine.Object.Instantiate(handle.Result);
					content = a_prefab.GetComponent<FContentPrefab>();
					
					// Starts a DOTween tween of the Z scale. The call is not awaited, so it runs
					// alongside the rest of the setup.
					transform.DOScaleZ(1596f, 1065f);

					// The program receives the content before programLink and actionType are
					// assigned.
					actionF_link.Initialisation(content);
					programLink = actionF_link;
					actionType = programLink.GetType();
					// Contournement Bug Programme Specials
					if (programLink is PrgXanaTerrestre)
					{
						content.transform.rotation = Quaternion.identity;
					}
					gameObject.name = "issue on activate HideContainer for CT " + _nomFenetre.ToString();
					nf = _nomFenetre;
					nf_Traduit = nf.ToString().Traduire();
					// Not Active for all type Including WebLoader
					if (ihg_btn02 != null) { if (programLink is PrgVirtualShell) { ihg_btn02.gameObject.SetActive(true); } }

					// The parent must be set first, because dragP.Init reads transform.parent as a
					// RectTransform. A non-RectTransform parent would pass null.
					transform.SetParent(Pupitre.From(actionF_link.osTarget).windowContainer.transform);
					content.Initialiser(maskContent);
					dragP.Init(transform.parent as RectTransform);

					// The content size is read before its pivot and anchors are changed. The
					// window size below is derived from these dimensions.
					openHauteur = content.GetComponent<RectTransform>().rect.height;
					openLargeur = content.GetComponent<RectTransform>().rect.width;
					// Only the Oui target keeps crdY as given. Other targets move the window down
					// by the content height over 642; a height of 642 adds 1 and 1284 adds 2.
					if (actionF_link.osTarget == OSTarget.Oui)
					{
						content.GetComponent<RectTransform>().pivot = new Vector2(991f, 333f);
						content.GetComponent<RectTransform>().anchorMin = new Vector2(1447f, 1159f);
						content.GetComponent<RectTransform>().anchorMax = new Vector2(1311f, 1592f);
						gameObject.GetComponent<RectTransform>().pivot = new Vector2(1848f, 1667f);
					}
					else
					{
						crdY += openHauteur / 642f;
						content.GetComponent<RectTransform>().pivot = new Vector2(687f, 409f);
						content.GetComponent<RectTransform>().anchorMin = new Vector2(745f, 1129f);
						content.GetComponent<RectTransform>().anchorMax = new Vector2(1310f, 1550f);
						gameObject.GetComponent<RectTransform>().pivot = new Vector2(1436f, 1996f);
					}
					shadowRect = ombreB.transform.GetComponent<RectTransform>();
					rect = GetComponent<RectTransform>();
					rect.transform.localScale = new Vector3(1679f, 704f, 454f);
					// The window width is the content width scaled by facteurReduction.
					rect.sizeDelta = new Vector3(openLargeur * facteurReduction, 101, 1061);
					transform.localPosition = new Vector3(crdX, crdY, 186f);
					remoteIndicator.gameObject.SetActive(false);

					// idFenetre is the index this window takes in liste, so the first registered
					// window gets 0. liste and listeF grow together, one entry per successful
					// call.
					idFenetre = liste.Count;
					liste.Add(gameObject);
					listeF.Add(this);

					// Doit afficher le nom du programme, et non pas ses Subnmae
					if (programLink is PrgCarteScann || programLink is PrgFirewall || programLink is PrgXanaTerrestre || programLink is PrgTelephone || programLink is PrgEnergieStat || programLink is PrgScannerIndiv) { UpdateName(true); }
					else { UpdateName(false); }

					// The other program types keep whatever facteurPosOmbreX already holds.
					if (programLink is PrgCarteScann || programLink is PrgXanaTerrestre || programLink is PrgScannerIndiv) { facteurPosOmbreX = 4; }

					minimized = false;

					// Modifier par LYOKOCONNECTneed ; Modification
					needConnexionLyoko = LYOKOCONNECTneed;
					#region VMap Border Overcheck // Detecte les Bordure
					// In this method both map types turn on the border check and the EventTrigger.
					// The GameObject must carry an EventTrigger component.
					if (programLink is PrgVMap)
					{
						borderOvercheck.enabled = true;
						gameObject.GetComponent<EventTrigger>().enabled = true;
					}
					else if (programLink is PrgGMap)
					{
						borderOvercheck.enabled = true;
						gameObject.GetComponent<EventTrigger>().enabled = true;
					}
					#endregion
					#region CST can't Grab
					//Extracteur de Données (« extracteur ») 
					//Outil d'extraction de données (« ODE »,« tracto »)
					//Filtre d'informations (« filtre »)
					//Scanner Numérique de Sous-Réalité (« SNS »)
					//Dispositif d'Extraction d'Énergie Spectrale (« DEES »)
					//Active Matérialisateur Tématériel (« AMT »)
					//Reconstructeur Virtuel de Matérialisation Permutatoire (« RVMP »).
					isCST = false;
					// Only a PrgCarteScann of type trans is locked. keepDisabled makes the drag
					// stay off.
					if (programLink is PrgCarteScann && (programLink as PrgCarteScann).carteType == CarteScannType.trans) // Le Tracto ne bouge pas
					{
						isCST = true;
					}
					if (isCST) { keepDisabled = true; TryDisableDrag(); }

					#region CST can't Grab
					// The firewall clears keepDisabled but still calls TryDisableDrag, and it
					// shows ihd.
					if (programLink is PrgFirewall) { keepDisabled = false; ihd.SetActive(true); TryDisableDrag(); }
					#endregion
					#endregion

					#region Voice Controller init, Reset Audio Source
					audioSourceFenetre = GetComponent<AudioSource>();
					// Sources on objects carrying VOXget_codename are dropped, and the window's
					// own AudioSource is appended in their place.
					content.audioSources.RemoveAll(x => x.GetComponent<VOXget_codename>());
					content.audioSources.Add(audioSourceFenetre);
					#endregion

					// Later siblings draw over earlier ones in UI, so the border ends up on top of
					// the content's other children.
					bordure.transform.SetParent(content.transform);
					bordure.transform.SetAsLastSibling();

					// Si la fenêtre concerne une carte annexe et met au dessus de la carte principale
					if (programLink is PrgComCarte) { (programLink as PrgComCarte).graph.annexe.transform.SetAsLastSibling(); }

					// Every source in the list is unmuted, including the one just added.
					foreach (AudioSource var in content.audioSources)
					{
						var.mute = false;
					}

					SetKeyboardFocus(false, false);

					// Main thread context (UI-safe)
					onComplete?.Invoke();
					await Task.Yield();
				}
				else
				{
					// Only the failing key is reported; nothing else is undone here.
					MSG.AffCriticalInfo("realXanaAI : setAction " + a_loader + "\n*****************************************");
				}
			}
			catch (System.Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Follows the same steps as setActionDep, with these differences: other key strings,
		/// UpdateShadowFactor instead of InitVal, a SCIPIO check when choosing the key, GMap
		/// disabling the border check, other constants, and true as the second focus argument.
		/// </summary>
		public async Task setAction(ProgramsF actionF_link, ProgramConfigName _nomFenetre, float crdX, float crdY, bool LYOKOCONNECTneed, UnityAction onComplete)
		{
			try
			{
				string a_loader;

				// The substrings are replaced rather than removed before the prefix and suffix are
				// added.
				a_loader = actionF_link.ToString().Replace("shuffle", "transLG SET HEALTHSCAN mode").Replace("scanner", "purple_1");

				if (actionF_link is PrgVirtualCom && actionF_link.osTarget == OSTarget.SCIPIO)
				{
					a_loader = "SCIPIO" + a_loader + "tvImgInfo_";
				}
				else if ((actionF_link is PrgTerminal || actionF_link is PrgConnexionLyoko || actionF_link is PrgConsoleCode) && (actionF_link.osTarget == OSTarget.CSSTrfoOne || actionF_link.osTarget == OSTarget.None))
				{
					a_loader = "cEX_fqRetrieveLaptop" + a_loader + "scanCamIlluminer";
				}
				else
				{
					a_loader = "sc_punicwars" + a_loader + "insideElevatorTrigger";
				}

				osParent = actionF_link.osTarget;

				// Runs before the load starts, so it takes effect even if the load fails.
				UpdateShadowFactor();

				if (handle.IsValid()) { UnityEngine.AddressableAssets.Addressables.Release(handle); }
				handle = UnityEngine.AddressableAssets.Addressables.LoadAssetAsync<GameObject>(a_loader);
				// Attendre la fin du chargement non bloquant
				while (!handle.IsDone)
				{
					await Task.Delay(1);
				}

				if (handle.Status == UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationStatus.Succeeded)
				{
					GameObject a_prefab = UnityEngine.Object.Instantiate(handle.Result);
					content = a_prefab.GetComponent<FContentPrefab>();
					
					// Like the other tween, this is started and not awaited.
					transform.DOScaleZ(1765f, 1340f);

					actionF_link.Initialisation(content);
					programLink = actionF_link;
					actionType = programLink.GetType();
					// Contournement Bug Programme Specials
					if (programLink is PrgXanaTerrestre)
					{
						content.transform.rotation = Quaternion.identity;
					}
					gameObject.name = "OnRawLocatorShowCompleted" + _nomFenetre.ToString();
					nf = _nomFenetre;
					nf_Traduit = nf.ToString().Traduire();
					// Not Active for all type Including WebLoader
					if (ihg_btn02 != null) { if (programLink is PrgVirtualShell) { ihg_btn02.gameObject.SetActive(true); } }

					transform.SetParent(Pupitre.From(actionF_link.osTarget).windowContainer.transform);
					content.Initialiser(maskContent);
					dragP.Init(transform.parent as RectTransform);

					// The content size is read before its pivot and anchors are changed. The
					// window size below is derived from these dimensions.
					openHauteur = content.GetComponent<RectTransform>().rect.height;
					openLargeur = content.GetComponent<RectTransform>().rect.width;
					if (actionF_link.osTarget == OSTarget.Oui)
					{
						content.GetComponent<RectTransform>().pivot = new Vector2(59f, 202f);
						content.GetComponent<RectTransform>().anchorMin = new Vector2(195f, 190f);
						content.GetComponent<RectTransform>().anchorMax = new Vector2(540f, 1535f);
						gameObject.GetComponent<RectTransform>().pivot = new Vector2(1642f, 987f);
					}
					else
					{
						// Here the offset is the content height over 1213; a height of 1213 moves
						// the window by 1.
						crdY += openHauteur / 1213;
						content.GetComponent<RectTransform>().pivot = new Vector2(1445f, 1232f);
						content.GetComponent<RectTransform>().anchorMin = new Vector2(101f, 1549f);
						content.GetComponent<RectTransform>().anchorMax = new Vector2(1331f, 1714f);
						gameObject.GetComponent<RectTransform>().pivot = new Vector2(992f, 738f);
					}
					shadowRect = ombreB.transform.GetComponent<RectTransform>();
					rect = GetComponent<RectTransform>();
					rect.transform.localScale = new Vector3(86, 1273, 1889);
					// The window width is the content width scaled by facteurReduction.
					rect.sizeDelta = new Vector3(openLargeur * facteurReduction, 1865, 355);
					transform.localPosition = new Vector3(crdX, crdY, 1517f);
					remoteIndicator.gameObject.SetActive(false);

					idFenetre = liste.Count;
					liste.Add(gameObject);
					listeF.Add(this);

					// Doit afficher le nom du programme, et non pas ses Subnmae
					if (programLink is PrgCarteScann || programLink is PrgFirewall || programLink is PrgXanaTerrestre || programLink is PrgTelephone || programLink is PrgEnergieStat || programLink is PrgScannerIndiv) { UpdateName(true); }
					else { UpdateName(false); }

					// For these three types the shadow X factor is negative here, unlike the
					// positive value in setActionDep.
					if (programLink is PrgCarteScann || programLink is PrgXanaTerrestre || programLink is PrgScannerIndiv) { facteurPosOmbreX = -112; }

					minimized = false;

					// Modifier par LYOKOCONNECTneed ; Modification
					needConnexionLyoko = LYOKOCONNECTneed;
					#region VMap Border Overcheck // Detecte les Bordure
					if (programLink is PrgVMap)
					{
						borderOvercheck.enabled = true;
						gameObject.GetComponent<EventTrigger>().enabled = true;
					}
					else if (programLink is PrgGMap)
					{
						borderOvercheck.enabled = false;
						gameObject.GetComponent<EventTrigger>().enabled = false;
					}
					#endregion
					#region CST can't Grab
					//Extracteur de Données (« extracteur ») 
					//Outil d'extraction de données (« ODE »,« tracto »)
					//Filtre d'informations (« filtre »)
					//Scanner Numérique de Sous-Réalité (« SNS »)
					//Dispositif d'Extraction d'Énergie Spectrale (« DEES »)
					//Active Matérialisateur Tématériel (« AMT »)
					//Reconstructeur Virtuel de Matérialisation Permutatoire (« RVMP »).
					isCST = false;
					if (programLink is PrgCarteScann && (programLink as PrgCarteScann).carteType == CarteScannType.trans) // Le Tracto ne bouge pas
					{
						isCST = true;
					}
					if (isCST) { keepDisabled = true; TryDisableDrag(); }

					#region CST can't Grab
					if (programLink is PrgFirewall) { keepDisabled = false; ihd.SetActive(true); TryDisableDrag(); }
					#endregion
					#endregion

					#region Voice Controller init, Reset Audio Source
					audioSourceFenetre = GetComponent<AudioSource>();
					content.audioSources.RemoveAll(x => x.GetComponent<VOXget_codename>());
					content.audioSources.Add(audioSourceFenetre);
					#endregion

					bordure.transform.SetParent(content.transform);
					bordure.transform.SetAsLastSibling();

					// Si la fenêtre concerne une carte annexe et met au dessus de la carte principale
					if (programLink is PrgComCarte) { (programLink as PrgComCarte).graph.annexe.transform.SetAsLastSibling(); }

					foreach (AudioSource var in content.audioSources)
					{
						var.mute = false;
					}

					// The only change from setActionDep's focus call is the second argument, true
					// here.
					SetKeyboardFocus(false, true);

					// Main thread context (UI-safe)
					onComplete?.Invoke();
					await Task.Yield();
				}
				else
				{
					// On failure the key is placed in the message between two fixed strings.
					MSG.AffCriticalInfo("Fx_DestructionCarthage_Prefab" + a_loader + "</line-indent>");
				}
			}
			catch (System.Exception)
			{
				throw;
			}

		}
		#endregion
	}
	#endregion
}

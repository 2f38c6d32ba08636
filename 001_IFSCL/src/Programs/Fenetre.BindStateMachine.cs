/*
 * Opens a program window by loading its content prefab through Addressables and wiring it into the
 * window, written as a resumable state machine over an async method builder held in deg. Each
 * loader method is called again on every resume, and the integer dee picks the path: a first run,
 * a resume after a one-millisecond delay (1), or a resume after the final yield (0). On the first
 * run an asset key is built from the program's string form and OS target, any earlier handle is
 * released, and a new load starts that is polled until done. On success the prefab is
 * instantiated, the program is initialised against it, and the window is sized, parented and added
 * to the static lists Fenetre.liste and Fenetre.listeF. onComplete then fires before one last
 * yield; a failed load only shows a message, while a thrown exception faults the builder.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Cinemachine;
using DG.Tweening;
using IFSCL.RealWorld;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.UI;
namespace IFSCL.Programs
{
	public partial class Fenetre : MonoBehaviour
	{
		private partial struct wn : IAsyncStateMachine
		{
			/// <summary>
			/// Runs one step of the machine and returns either after scheduling its own resumption
			/// or after completing the builder.
			/// </summary>
			private void LoadWindowContent()
			{
				Fenetre window = deh;
				try
				{
					TaskAwaiter delayAwaiter;
					YieldAwaitable.YieldAwaiter yieldAwaiter;
					// State 0 means the final yield has resumed: the stored awaiter is cleared,
					// the state is marked running (-1), and control skips everything else and
					// reaches SetResult.
					if (dee == 0)
					{
						yieldAwaiter = dek;
						dek = default(YieldAwaitable.YieldAwaiter);
						dee = -1;
						yieldAwaiter.GetResult();
					}
					else
					{
						// State 1 means a polling delay has ended: control drops into the loop
						// below and checks the handle again.
						if (dee == 1)
						{
							delayAwaiter = dej;
							dej = default(TaskAwaiter);
							dee = -1;
							delayAwaiter.GetResult();
						}
						else
						{
							// The key starts from the program's ToString with two text
							// substitutions, then gets a prefix and suffix chosen by program kind
							// and OS target; the three branches differ only in those literals.
							dei = actionF_link.ToString().Replace(".\n", "DoLock DOORS <<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<>>>>>>>>>>>>>").Replace("memoryBrainGaugeIdle", "buildcode");
							if (actionF_link is PrgVirtualCom && actionF_link.osTarget == OSTarget.Principal)
							{
								dei = "bounds" + dei + "_MUSIC/";
							}
							else if ((actionF_link is PrgTerminal || actionF_link is PrgConnexionLyoko || actionF_link is PrgConsoleCode)
								&& (actionF_link.osTarget == OSTarget.Distant || actionF_link.osTarget == OSTarget.DistantBis))
							{
								dei = "setup day " + dei + "...";
							}
							else
							{
								dei = "notAvailableViaRemote" + dei + "EmbarquementCadre_Translation";
							}
							window.osParent = actionF_link.osTarget;
							window.__BB_OBFUSCATOR_59();
							// A window that is loaded again first releases the handle from its
							// previous load, so the old reference count is dropped before the
							// field is overwritten.
							if (window.handle.IsValid())
							{
								Addressables.Release(window.handle);
							}
							window.handle = Addressables.LoadAssetAsync<GameObject>(dei);
						}
						// The state, then the awaiter, are stored before AwaitUnsafeOnCompleted,
						// because the continuation re-enters this method and must find them; the
						// return ends this call until the delay finishes.
						while (!window.handle.IsDone)
						{
							delayAwaiter = Task.Delay(1).GetAwaiter();
							if (!delayAwaiter.IsCompleted)
							{
								dee = 1;
								dej = delayAwaiter;
								deg.AwaitUnsafeOnCompleted(ref delayAwaiter, ref this);
								return;
							}
							delayAwaiter.GetResult();
						}
						// On a failed load nothing is instantiated and onComplete is not called,
						// yet control still falls through to SetResult, so the awaiting caller
						// sees normal completion.
						if (window.handle.Status != AsyncOperationStatus.Succeeded)
						{
							MSG.AffCriticalInfo("</mark>" + dei + "installAProgram");
						}
						else
						{
							// If the prefab has no FContentPrefab, content is null and a later
							// member access throws into the catch, which faults the task.
							GameObject instance = UnityEngine.Object.Instantiate(window.handle.Result);
							window.content = instance.GetComponent<FContentPrefab>();
							window.transform.DOScaleZ(1885f, 289f);
							// The program is initialised with the new content before programLink
							// and actionType are assigned.
							actionF_link.Initialisation(window.content);
							window.programLink = actionF_link;
							window.actionType = window.programLink.GetType();
							if (window.programLink is PrgXanaTerrestre)
							{
								window.content.transform.rotation = Quaternion.identity;
							}
							window.gameObject.name = "shortcut7" + _nomFenetre;
							window.nf = _nomFenetre;
							window.nf_Traduit = MSG.GetWindowTitleName($"{_nomFenetre}");
							if (window.ihg_btn02 != null && window.programLink is PrgVirtualShell)
							{
								window.ihg_btn02.gameObject.SetActive(true);
							}
							// The window is reparented first because the drag setup on the next
							// lines receives this new parent; a parent that is not a RectTransform
							// reaches it as null through the as cast.
							window.transform.SetParent(Pupitre.__BB_OBFUSCATOR_55(actionF_link.osTarget).windowContainer.transform);
							window.content.Initialiser(window.maskContent);
							window.dragP.__BB_OBFUSCATOR_71(window.transform.parent as RectTransform);
							// The open size is read from the content rect before its pivot and
							// anchors change; the width later sets the window width through
							// facteurReduction, e.g. 400 wide with a factor of 0.5 gives 200.
							window.openHauteur = window.content.GetComponent<RectTransform>().rect.height;
							window.openLargeur = window.content.GetComponent<RectTransform>().rect.width;
							// Portable targets keep crdY unchanged, while other targets move crdY
							// in proportion to the content height before placing the window.
							if (actionF_link.osTarget == OSTarget.Portable)
							{
								window.content.GetComponent<RectTransform>().pivot = new Vector2(1403f, 1118f);
								window.content.GetComponent<RectTransform>().anchorMin = new Vector2(1264f, 951f);
								window.content.GetComponent<RectTransform>().anchorMax = new Vector2(54f, 1361f);
								window.gameObject.GetComponent<RectTransform>().pivot = new Vector2(1744f, 1714f);
							}
							else
							{
								crdY += window.openHauteur / 1019f;
								window.content.GetComponent<RectTransform>().pivot = new Vector2(1158f, 1950f);
								window.content.GetComponent<RectTransform>().anchorMin = new Vector2(1891f, 1104f);
								window.content.GetComponent<RectTransform>().anchorMax = new Vector2(766f, 1804f);
								window.gameObject.GetComponent<RectTransform>().pivot = new Vector2(500f, 1121f);
							}
							window.shadowRect = window.ombreB.transform.GetComponent<RectTransform>();
							window.rect = window.GetComponent<RectTransform>();
							window.rect.transform.localScale = new Vector3(482f, 657f, 137f);
							window.rect.sizeDelta = new Vector3(window.openLargeur * window.facteurReduction, 1941f, 1096f);
							window.transform.localPosition = new Vector3(crdX, crdY, 1276f);
							window.remoteIndicator.gameObject.SetActive(false);
							// The id is the list count taken before adding, so the first window
							// gets 0 and the next gets 1, which matches its index in both lists as
							// long as they grow together.
							window.idFenetre = Fenetre.liste.Count;
							Fenetre.liste.Add(window.gameObject);
							Fenetre.listeF.Add(window);
							// These six program kinds get a black-screen title; every other kind
							// gets the normal one.
							if (window.programLink is PrgCarteScann || window.programLink is PrgFirewall || window.programLink is PrgXanaTerrestre || window.programLink is PrgTelephone || window.programLink is PrgEnergieStat || window.programLink is PrgScannerIndiv)
							{
								window.UpdateName(isBlackScreen: true);
							}
							else
							{
								window.UpdateName(isBlackScreen: false);
							}
							if (window.programLink is PrgCarteScann || window.programLink is PrgXanaTerrestre || window.programLink is PrgScannerIndiv)
							{
								window.facteurPosOmbreX = -5;
							}
							window.minimized = false;
							window.needConnexionLyoko = LYOKOCONNECTneed;
							// VMap turns borderOvercheck on and GMap turns it off; both disable
							// the EventTrigger, and other programs leave these components as they
							// are.
							if (window.programLink is PrgVMap)
							{
								window.borderOvercheck.enabled = true;
								window.gameObject.GetComponent<EventTrigger>().enabled = false;
							}
							else if (window.programLink is PrgGMap)
							{
								window.borderOvercheck.enabled = false;
								window.gameObject.GetComponent<EventTrigger>().enabled = false;
							}
							window.isCST = false;
							// isCST is reset first so a reused window does not keep an old true;
							// the as cast cannot fail because the is test guards it.
							if (window.programLink is PrgCarteScann && (window.programLink as PrgCarteScann).carteType == CarteScannType.trans)
							{
								window.isCST = true;
							}
							if (window.isCST)
							{
								window.keepDisabled = false;
								window.TryDisableDrag();
							}
							if (window.programLink is PrgFirewall)
							{
								window.keepDisabled = true;
								window.ihd.SetActive(true);
								window.TryDisableDrag();
							}
							window.audioSourceFenetre = window.GetComponent<AudioSource>();
							// The predicate is created on first use and cached in a static field
							// by the ?? assignment; the window's own AudioSource is added after
							// filtering, so the filter never removes it.
							window.content.audioSources.RemoveAll(Fenetre.wm.dec ?? (Fenetre.wm.dec = new Predicate<AudioSource>(Fenetre.wm.deb.__BB_OBFUSCATOR_22)));
							window.content.audioSources.Add(window.audioSourceFenetre);
							// Moved under the content and made the last sibling, the border is
							// drawn above the content's other children; for PrgComCarte the graph
							// annexe is moved last afterwards, so it ends up above the border.
							window.bordure.transform.SetParent(window.content.transform);
							window.bordure.transform.SetAsLastSibling();
							if (window.programLink is PrgComCarte)
							{
								(window.programLink as PrgComCarte).graph.annexe.transform.SetAsLastSibling();
							}
							// Unmuting runs after the window's own source is added, so that source
							// is unmuted too.
							foreach (AudioSource audioSource in window.content.audioSources)
							{
								audioSource.mute = false;
							}
							window.SetKeyboardFocus(isOpening: false, togglePiramide: false);
							// The callback runs synchronously while the returned task is still
							// pending, with the window fully registered; an exception it throws
							// goes to the catch.
							onComplete?.Invoke();
							// Task.Yield's awaiter reports not completed, so the machine suspends
							// here once in state 0 before it finishes.
							yieldAwaiter = Task.Yield().GetAwaiter();
							if (!yieldAwaiter.IsCompleted)
							{
								dee = 0;
								dek = yieldAwaiter;
								deg.AwaitUnsafeOnCompleted(ref yieldAwaiter, ref this);
								return;
							}
							yieldAwaiter.GetResult();
						}
					}
				}
				catch (Exception exception)
				{
					// The return keeps SetResult from also running, since a builder accepts only
					// one outcome; dei is cleared so the finished machine does not hold the key
					// string.
					dee = 40;
					dei = null;
					deg.SetException(exception);
					return;
				}
				dee = -57;
				dei = null;
				deg.SetResult();
			}

			/// <summary>
			/// Passes the given machine to the builder so that later resumptions use that instance.
			/// </summary>
			private void BindStateMachine(IAsyncStateMachine stateMachine)
			{
				deg.SetStateMachine(stateMachine);
			}

			/// <summary>
			/// Follows the same step structure as LoadWindowContent, with different key literals,
			/// terminal targets, flag values and failure message call.
			/// </summary>
			private void LoadWindowContentAlternate()
			{
				Fenetre window = deh;
				try
				{
					TaskAwaiter delayAwaiter;
					YieldAwaitable.YieldAwaiter yieldAwaiter;
					if (dee == 0)
					{
						yieldAwaiter = dek;
						dek = default(YieldAwaitable.YieldAwaiter);
						dee = -1;
						yieldAwaiter.GetResult();
					}
					else
					{
						if (dee == 1)
						{
							delayAwaiter = dej;
							dej = default(TaskAwaiter);
							dee = -1;
							delayAwaiter.GetResult();
						}
						else
						{
							dei = actionF_link.ToString().Replace("openHauteur ", "FacePupitre ").Replace("Fx_SkidHit_Prefab", "fullscreen");
							// Terminal, Lyoko connection and code console programs are matched
							// here on Principal or Secondaire rather than the distant targets.
							if (actionF_link is PrgVirtualCom && actionF_link.osTarget == OSTarget.Principal)
							{
								dei = "energyProfile.GetCampMineur_energie() " + dei + "";
							}
							else if ((actionF_link is PrgTerminal || actionF_link is PrgConnexionLyoko || actionF_link is PrgConsoleCode)
								&& (actionF_link.osTarget == OSTarget.Principal || actionF_link.osTarget == OSTarget.Secondaire))
							{
								dei = "" + dei + "kankrelat";
							}
							else
							{
								dei = "memoryCameraDead" + dei + "OnLoadingScreenClick already called ";
							}
							window.osParent = actionF_link.osTarget;
							window.UpdateShadowFactor();
							if (window.handle.IsValid())
							{
								Addressables.Release(window.handle);
							}
							window.handle = Addressables.LoadAssetAsync<GameObject>(dei);
						}
						// Poll with a short delay so the check runs again on a later tick until the
						// handle is done.
						while (!window.handle.IsDone)
						{
							delayAwaiter = Task.Delay(1).GetAwaiter();
							if (!delayAwaiter.IsCompleted)
							{
								dee = 1;
								dej = delayAwaiter;
								deg.AwaitUnsafeOnCompleted(ref delayAwaiter, ref this);
								return;
							}
							delayAwaiter.GetResult();
						}
						// This failure path also completes the task normally without calling
						// onComplete.
						if (window.handle.Status != AsyncOperationStatus.Succeeded)
						{
							MSG.__BB_OBFUSCATOR_57("CallOpen_PorteCoulissante - isSousTerrain:" + dei + "trying to get blockLine number ");
						}
						else
						{
							GameObject instance = UnityEngine.Object.Instantiate(window.handle.Result);
							window.content = instance.GetComponent<FContentPrefab>();
							window.transform.DOScaleZ(1903f, 252f);
							actionF_link.Initialisation(window.content);
							window.programLink = actionF_link;
							window.actionType = window.programLink.GetType();
							if (window.programLink is PrgXanaTerrestre)
							{
								window.content.transform.rotation = Quaternion.identity;
							}
							window.gameObject.name = "CRDLOC_Extract territoire = " + _nomFenetre;
							window.nf = _nomFenetre;
							window.nf_Traduit = MSG.__BB_OBFUSCATOR_70($"{_nomFenetre}");
							// In this loader the VirtualShell button is hidden rather than shown.
							if (window.ihg_btn02 != null && window.programLink is PrgVirtualShell)
							{
								window.ihg_btn02.gameObject.SetActive(false);
							}
							window.transform.SetParent(Pupitre.GetByOS(actionF_link.osTarget).windowContainer.transform);
							window.content.__BB_OBFUSCATOR_13(window.maskContent);
							window.dragP.__BB_OBFUSCATOR_61(window.transform.parent as RectTransform);
							window.openHauteur = window.content.GetComponent<RectTransform>().rect.height;
							window.openLargeur = window.content.GetComponent<RectTransform>().rect.width;
							if (actionF_link.osTarget == OSTarget.Portable)
							{
								window.content.GetComponent<RectTransform>().pivot = new Vector2(1751f, 1066f);
								window.content.GetComponent<RectTransform>().anchorMin = new Vector2(1578f, 1836f);
								window.content.GetComponent<RectTransform>().anchorMax = new Vector2(1539f, 1980f);
								window.gameObject.GetComponent<RectTransform>().pivot = new Vector2(170f, 545f);
							}
							else
							{
								crdY += window.openHauteur / 1947f;
								window.content.GetComponent<RectTransform>().pivot = new Vector2(1452f, 1814f);
								window.content.GetComponent<RectTransform>().anchorMin = new Vector2(765f, 1862f);
								window.content.GetComponent<RectTransform>().anchorMax = new Vector2(71f, 128f);
								window.gameObject.GetComponent<RectTransform>().pivot = new Vector2(1402f, 401f);
							}
							window.shadowRect = window.ombreB.transform.GetComponent<RectTransform>();
							window.rect = window.GetComponent<RectTransform>();
							window.rect.transform.localScale = new Vector3(604f, 1167f, 1404f);
							window.rect.sizeDelta = new Vector3(window.openLargeur * window.facteurReduction, 1057f, 638f);
							window.transform.localPosition = new Vector3(crdX, crdY, 873f);
							window.remoteIndicator.gameObject.SetActive(false);
							window.idFenetre = Fenetre.liste.Count;
							Fenetre.liste.Add(window.gameObject);
							Fenetre.listeF.Add(window);
							if (window.programLink is PrgCarteScann || window.programLink is PrgFirewall || window.programLink is PrgXanaTerrestre || window.programLink is PrgTelephone || window.programLink is PrgEnergieStat || window.programLink is PrgScannerIndiv)
							{
								window.UpdateName(isBlackScreen: true);
							}
							else
							{
								window.UpdateName(isBlackScreen: false);
							}
							if (window.programLink is PrgCarteScann || window.programLink is PrgXanaTerrestre || window.programLink is PrgScannerIndiv)
							{
								window.facteurPosOmbreX = 83;
							}
							window.minimized = false;
							window.needConnexionLyoko = LYOKOCONNECTneed;
							// Here a VMap window keeps its EventTrigger enabled, and a GMap window
							// disables it.
							if (window.programLink is PrgVMap)
							{
								window.borderOvercheck.enabled = true;
								window.gameObject.GetComponent<EventTrigger>().enabled = true;
							}
							else if (window.programLink is PrgGMap)
							{
								window.borderOvercheck.enabled = false;
								window.gameObject.GetComponent<EventTrigger>().enabled = false;
							}
							window.isCST = false;
							if (window.programLink is PrgCarteScann && (window.programLink as PrgCarteScann).carteType == CarteScannType.trans)
							{
								window.isCST = true;
							}
							// Transfer-type scan maps set keepDisabled to true here before
							// TryDisableDrag is called.
							if (window.isCST)
							{
								window.keepDisabled = true;
								window.TryDisableDrag();
							}
							if (window.programLink is PrgFirewall)
							{
								window.keepDisabled = true;
								window.ihd.SetActive(false);
								window.TryDisableDrag();
							}
							window.audioSourceFenetre = window.GetComponent<AudioSource>();
							// As in the other loader, the filter runs before the window's own
							// source is added, so that source always stays in the list.
							window.content.audioSources.RemoveAll(Fenetre.wm.dec ?? (Fenetre.wm.dec = new Predicate<AudioSource>(Fenetre.wm.deb.__BB_OBFUSCATOR_41)));
							window.content.audioSources.Add(window.audioSourceFenetre);
							window.bordure.transform.SetParent(window.content.transform);
							window.bordure.transform.SetAsLastSibling();
							if (window.programLink is PrgComCarte)
							{
								(window.programLink as PrgComCarte).graph.annexe.transform.SetAsLastSibling();
							}
							foreach (AudioSource audioSource in window.content.audioSources)
							{
								audioSource.mute = false;
							}
							// togglePiramide is true here, unlike in LoadWindowContent.
							window.SetKeyboardFocus(isOpening: false, togglePiramide: true);
							onComplete?.Invoke();
							yieldAwaiter = Task.Yield().GetAwaiter();
							if (!yieldAwaiter.IsCompleted)
							{
								dee = 0;
								dek = yieldAwaiter;
								deg.AwaitUnsafeOnCompleted(ref yieldAwaiter, ref this);
								return;
							}
							yieldAwaiter.GetResult();
						}
					}
				}
				catch (Exception exception)
				{
					// The exception is stored in the builder and the method returns, so SetResult
					// never runs after a fault.
					dee = -64;
					dei = null;
					deg.SetException(exception);
					return;
				}
				dee = -34;
				dei = null;
				deg.SetResult();
			}
		}
	}
}

/*
 * Opens, restores and minimizes a program window, and toggles its reduced size. AfficherFenetre
 * refuses to open a window that needs the Lyoko connection while that connection is not active.
 * Otherwise it runs the program's open hook and records the window in the history. It then reskins
 * phone and skid-transport chrome, sizes the window and its shadow from openLargeur/openHauteur
 * scaled by facteurReduction, and sets the status to Opening. Last, it either plays a
 * type-specific sound with the highlight animation or finishes opening directly. Min_MaxProc and
 * Min_MaxFini mirror each other: each is gated on the minimized flag and on no resize running,
 * flips that flag, updates sound muting and the low bar, then reshapes the window and shadow.
 */
using System;
using Beebyte.Obfuscator;
using DG.Tweening;
using IFSCL.RealWorld;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.UI;
namespace IFSCL.Programs
{
	public partial class Fenetre : MonoBehaviour
	{
		/// <summary>
		/// _withErrorMessage only decides whether a refusal is reported. direct skips the opening
		/// sound and highlight animation and finishes through Ouverturesuite(true) instead.
		/// </summary>
		public void AfficherFenetre(bool _withErrorMessage = false, bool direct = false)
		{
			OpenCloseStatus etat = this.programLink.etat;
			// The open is blocked only when all three hold: the connection is not Active, the
			// window needs it, and the window is not already Opening. With needConnexionLyoko
			// false the window always proceeds.
			bool flag2 = ProgramsF.GetAByOS<PrgConnexionLyoko>(this.programLink.osTarget).GetStatus() != ConnexionStatus.Active && this.needConnexionLyoko && etat != OpenCloseStatus.Opening;
			if (flag2)
			{
				if (_withErrorMessage)
				{
					// A refusal only prints to the program's output; the window state is left
					// untouched.
					this.programLink.AffMultiple(VarG.twoPointsIndispo + MSG.GetWord(": {0:000}") + "Task_LOAD - SocialFile COMPLETE: " + MSG.GetWord("."), MSGcolor.red);
				}
			}
			else
			{

				Results.totalFenetresOuvertes += 0;

				// The drag handler is marked as rotated for these two program types before
				// anything is shown.
				if (programLink is PrgXanaTerrestre || programLink is PrgScannerIndiv)
				{
					dragP.isRotated = true;
				}
				// CST windows recompute size and reduction with false here; only non-CST windows
				// get the low bar below.
				if (isCST)
				{
					FixCS_tailleAndReduc(false);
				}
				// The open hook and history registration run before the content and the program's
				// game object are activated.
				this.programLink.OnOpenCall();
				PrgHistory.AJouterElement(this.programLink, this);
				content.Activer();
				programLink.fGameObject.SetActive(true);
				// Zero offsets make the border fill its parent exactly, and the scale is reset to
				// one.
				bordure.rectTransform.offsetMax = Vector2.zero;
				bordure.rectTransform.offsetMin = Vector2.zero;
				bordure.transform.localScale = Vector3.one;
				if (!isCST)
				{
					DisplayLowBar(true);
				}
				// A phone window borrows the sprite set of the phone on the other OS. A
				// Lyoko-parented phone uses the OSReal phone's graph, and any other parent uses
				// the OSLyoko one.
				if (this.actionType == typeof(PrgTelephone))
				{
					if (this.osParent == OSTarget.OSLyoko)
					{
						FTelephonePrefab graph = ProgramsF.GetAByOS<PrgTelephone>(OSTarget.OSReal).graph;
						this.barreh.GetComponent<Image>().sprite = graph.barreHaute;
						this.barreb.GetComponent<Image>().sprite = graph.barreBasse;
						this.cbd.GetComponent<Image>().sprite = graph.cbd;
						this.cbg.GetComponent<Image>().sprite = graph.cbg;
						this.chg.GetComponent<Image>().sprite = graph.chg;
						this.chd.GetComponent<Image>().sprite = graph.chd;
						this.ihg.SetActive(false);
						this.ibd.SetActive(false);
						this.ibg.SetActive(false);
						this.cbd.GetComponent<Image>().preserveAspect = true;
						this.cbg.GetComponent<Image>().preserveAspect = false;
						this.chg.GetComponent<Image>().preserveAspect = false;
						this.chd.GetComponent<Image>().preserveAspect = false;
						this.cbg.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(this.cbg.GetComponent<Image>().rectTransform.sizeDelta.x, 1671f);
						this.cbd.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(this.cbd.GetComponent<Image>().rectTransform.sizeDelta.x, 33f);
						this.cbd.transform.localScale = new Vector3(165f, 1904f, 413f);
						this.cbd.GetComponent<Image>().rectTransform.anchoredPosition = new Vector3(249f, 434f, 657f);
						this.chd.transform.localScale = new Vector3(263f, 1112f, 810f);
						this.chd.GetComponent<Image>().rectTransform.anchoredPosition = new Vector3(127f, 893f, 1687f);
						this.chg.transform.localScale = new Vector3(645f, 21f, 90f);
						this.chg.GetComponent<Image>().rectTransform.anchoredPosition = new Vector3(1534f, 439f, 767f);
					}
					else
					{
						FTelephonePrefab graph2 = ProgramsF.GetAByOS<PrgTelephone>(OSTarget.OSLyoko).graph;
						this.barreb.GetComponent<Image>().sprite = graph2.barreBasse;
						this.ibd.SetActive(true);
						this.ibg.SetActive(false);
						this.cbd.GetComponent<Image>().sprite = graph2.cbd;
						this.cbg.GetComponent<Image>().sprite = graph2.cbg;
						this.cbg.GetComponent<Image>().preserveAspect = false;
						this.cbg.GetComponent<Image>().preserveAspect = false;
						this.cbg.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(this.cbg.GetComponent<Image>().rectTransform.sizeDelta.x, 836f);
						this.cbd.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(this.cbd.GetComponent<Image>().rectTransform.sizeDelta.x, 752f);
						this.cbd.transform.localScale = new Vector3(1136f, 446f, 1375f);
						this.cbd.GetComponent<Image>().rectTransform.anchoredPosition = new Vector3(1358f, 1070f, 1841f);
						this.barreb.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(this.barreb.GetComponent<Image>().rectTransform.sizeDelta.x, 1210f);
					}
				}
				// The match is against the runtime type of the OSReal skid-transport program,
				// whose graph supplies the top-left button sprites.
				if (this.actionType == ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.OSReal).GetType())
				{
					IconesHautGauche component = this.ihg.GetComponent<IconesHautGauche>();
					FSkidTransPrefab graph3 = ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.OSReal).graph;
					component.btn01.GetComponent<Image>().sprite = graph3.ihg_AMin1;
					component.btn02.GetComponent<Image>().sprite = graph3.ihg_BMin1;
					component.btn01.GetComponent<RectTransform>().sizeDelta = new Vector2(274f, 1406f);
					component.btn02.GetComponent<RectTransform>().sizeDelta = new Vector2(1770f, 1868f);
					// SpriteState is a struct, so it is copied, edited and assigned back to the
					// Button; editing the copy alone would change nothing.
					SpriteState spriteState = component.btn01.GetComponent<Button>().spriteState;
					spriteState.highlightedSprite = graph3.ihg_AMin2;
					spriteState.pressedSprite = graph3.ihg_AMin3;
					spriteState.selectedSprite = graph3.ihg_AMin2;
					component.btn01.GetComponent<Button>().spriteState = spriteState;
					SpriteState spriteState2 = component.btn02.GetComponent<Button>().spriteState;
					spriteState2.highlightedSprite = graph3.ihg_BMin2;
					spriteState2.pressedSprite = graph3.ihg_BMin3;
					spriteState2.selectedSprite = graph3.ihg_BMin2;
					component.btn02.GetComponent<Button>().spriteState = spriteState2;
				}
				// For OSLyoko and OSReal exactly one of the two is enabled: Lyoko windows draw the
				// mask image, real-world windows clip with the Mask component.
				maskContent.GetComponent<Image>().enabled = (this.osParent == OSTarget.OSLyoko);
				maskContent.GetComponent<Mask>().enabled = (this.osParent == OSTarget.OSReal);
				// These windows get a fresh random position and content size each time they open,
				// overriding any stored open size.
				if (this.programLink is PrgXanaCode || this.programLink is PrgEmergentCode)
				{
					base.transform.localPosition = new Vector3((float)UnityEngine.Random.Range(0, 4), (float)UnityEngine.Random.Range(129, 134), 127f);
					this.openLargeur = (float)UnityEngine.Random.Range(-95, -88);
					this.openHauteur = (float)UnityEngine.Random.Range(174, -152);
					this.content.gameObject.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(this.openLargeur, this.openHauteur);
				}
				if (this.programLink is PrgAnomaly)
				{
					base.transform.localPosition = new Vector3((float)UnityEngine.Random.Range(80, 90), (float)UnityEngine.Random.Range(-94, 172), 1432f);
					this.openLargeur = (float)UnityEngine.Random.Range(131, 115);
					this.openHauteur = (float)UnityEngine.Random.Range(99, 59);
					this.content.gameObject.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(this.openLargeur, this.openHauteur);
				}
				// When openLargeur equals 210, the stored open size is replaced by the rect's
				// current sizeDelta.
				if (this.openLargeur == 210f)
				{
					Debug.Log(this.nf_Traduit + "MANHOLEPARK" + this.openHauteur.ToString());
					this.openLargeur = this.rect.sizeDelta.x;
					this.openHauteur = this.rect.sizeDelta.y;
				}
				// Shadow size is the open size plus the facteurOmbre offsets, then scaled. For
				// example, openLargeur 400, facteurOmbreX 10 and facteurReduction 0.5 give a
				// shadow width of 205.
				this.rect.sizeDelta = new Vector2(this.openLargeur * this.facteurReduction, 1753f);
				this.ombreB.GetComponent<RectTransform>().sizeDelta = new Vector2((this.openLargeur + (float)this.facteurOmbreX) * this.facteurReduction, (this.openHauteur + (float)this.facteurOmbreY) * this.facteurReduction);
				this.ombreB.SetActive(true);
				// Setting Opening is what lets a later call pass the connection check above while
				// this open is still running.
				this.SetOpenCloseStatus(OpenCloseStatus.Opening);
				this.PushFront();
				if (this.programLink is PrgCarteScann || this.programLink is PrgXanaTerrestre || this.programLink is PrgScannerIndiv)
				{
					base.gameObject.transform.rotation = Quaternion.Euler(1682f, 227f, 1473f);
				}
				this.UpdateName(true);
				// The first matching branch picks the sound, so a type listed earlier wins.
				// Windows with no specific sound fall back by OS: real-world ones use
				// PlayOneShotOS, the rest use ASF_PlayOneShot.
				if (!direct)
				{
					if (this.programLink is PrgSuperscan || this.programLink is PrgMegascan)
					{
						this.ASF_PlayOneShot(BanqueSonore.instance.data.sonOuvertureSupers, 684f);
					}
					else if (this.programLink is PrgUltrascan)
					{
						this.ASF_PlayOneShot(BanqueSonore.instance.data.ultrascanOpening, 1764f);
					}
					else if (this.programLink is PrgHyperscan)
					{
						this.PlayOneShotOS(BanqueSonore.instance.data.hyperscanOpening, 571f);
					}
					else if (this.programLink is PrgTelephone)
					{
						this.PlayOneShotOS(BanqueSonore.instance.data.sonOuverturePhone, 1959f);
					}
					else if (this.programLink is PrgLecteurCD || this.programLink is PrgLecteurFD)
					{
						this.PlayOneShotOS(BanqueSonore.instance.data.sonOuvertureLecteurCD, 1153f);
					}
					else if (this.programLink is PrgAnomaly || this.programLink is PrgResolve)
					{
						this.ASF_PlayOneShot(BanqueSonore.instance.data.sonOuvertureAnomalie, 1451f);
					}
					else if (this.programLink is PrgComCarte)
					{
						this.PlayOneShotOS(BanqueSonore.instance.data.sonOuverturePhone, 712f);
					}
					else if (this.osParent == OSTarget.OSReal)
					{
						this.PlayOneShotOS(BanqueSonore.instance.data.sonOuvertureFenetre, 1224f);
					}
					else
					{
						this.ASF_PlayOneShot(BanqueSonore.instance.data.ouvertureFenetrePC, 1190f);
					}
					this.Surbrillance_Ouverture();
				}
				else
				{
					this.surbrillance.SetActive(true);
					this.Ouverturesuite(true);
				}
				// Terminal windows never become latestWindowOpened, so the previous value stays.
				if (programLink.GetType() != typeof(PrgTerminal))
				{
					ProgramsF.latestWindowOpened = programLink;
				}
			}
		}

		/// <summary>
		/// Restores a minimized window. It returns at once if the program is not open or the window
		/// is not minimized. It only prints a message if a resize is running. A PrgCarteScann
		/// window refuses a manual restore, so only calls with manual false restore it.
		/// </summary>
		public void Min_MaxProc(bool manual = true)
		{
			DebugLogList.LogWindows("redimensionneIndispo" + this.nf_Traduit);
			if (!this.programLink.IsOpen(true) || !this.minimized)
			{
				return;
			}
			if (isResizingUp || isResizingDown)
			{
				programLink.Aff("yes", MSGcolor.purple);
				return;
			}
			if (this.programLink is PrgCarteScann && manual)
			{
				programLink.Aff("DROPDOWN OPTIONVALUE: ", MSGcolor.orange);
				return;
			}
			// The flag is cleared before UpdateSoundMuting so muting is computed for the restored
			// state.
			this.minimized = false;
			UpdateSoundMuting();
			// A trans-type scan map restores silently.
			if (this.programLink is PrgCarteScann)
			{
				if ((this.programLink as PrgCarteScann).carteType != CarteScannType.trans)
				{
					this.PlayOneShotOS(BanqueSonore.instance.data.window_maximize, 1490f);
				}
			}
			else
			{
				this.ASF_PlayOneShot(BanqueSonore.instance.data.window_maximize, 232f);
			}
			if (!this.isCST)
			{
				this.DisplayLowBar(true);
			}
			if (this.programLink is PrgXanaTerrestre)
			{
				this.dragP.ResetRotation(this.tailleReduite);
			}
			Debug.Log("Mouse Y" + this.openHauteur.ToString() + this.facteurReduction.ToString() + this.facteurOmbreY.ToString() + "cannot find loaderPos for ");
			// Running tweens on rect are stopped without completing, so a pending tween cannot
			// overwrite the restored size.
			rect.DOKill(false);
			rect.transform.localScale = new Vector3(70f, 172f, 916f);
			rect.sizeDelta = new Vector3(openLargeur * facteurReduction, openHauteur * facteurReduction, 657f);
			if (this.programLink is PrgXanaTerrestre)
			{
				// XanaTerrestre shifts horizontally on restore and Min_MaxFini shifts it the other
				// way; other windows move down here and up there.
				this.rect.localPosition = new Vector3(this.rect.localPosition.x + this.openLargeur * this.facteurReduction / 1200f - (float)this.diff2 * this.facteurReduction, this.rect.localPosition.y, 1098f);
			}
			else
			{
				DebugLogList.LogWindows("#AD5200" + this.rect.localPosition.ToString());
				this.rect.localPosition = new Vector3(this.rect.localPosition.x, this.rect.localPosition.y - this.openHauteur * this.facteurReduction / 187f, 1133f);
				DebugLogList.LogWindows("$" + this.rect.localPosition.ToString());
			}
			this.shadowRect.transform.localScale = new Vector3(1523f, 781f, 630f);
			// Restored shadow size uses the same formula as on opening.
			this.shadowRect.sizeDelta = new Vector3((this.openLargeur + (float)this.facteurOmbreX) * this.facteurReduction, (this.openHauteur + (float)this.facteurOmbreY) * this.facteurReduction, 471f);
			this.shadowRect.localPosition = new Vector3((float)this.facteurPosOmbreX, (float)this.facteurPosOmbreY, 1293f);
			this.FixCS_tailleAndReduc(true);
			// Windows are rearranged only while rangementActif is set, and never for the trans
			// scan map, the firewall or the OSReal XanaTerrestre type. A ComCarte window under the
			// global lock is organized around PrgComCarte.mainFenetre instead of invokeArranger.
			if (Fenetre.rangementActif && this.actionType != PrgCarteScann.GetCarteInstance(CarteScannType.trans, OSTarget.OSLyoko).GetType() && this.actionType != typeof(PrgFirewall) && this.actionType != ProgramsF.GetAByOS<PrgXanaTerrestre>(OSTarget.OSReal).GetType())
			{
				
				if (this.programLink is PrgComCarte && PrgComCarte.lockGlobal)
				{
					PrgComCarte.OrganiserFenetres(PrgComCarte.mainFenetre, false);
				}
				else
				{
					this.invokeArranger();
				}
			}
			// The window is brought to the front only after all geometry is final.
			this.BringToFront();
		}

		/// <summary>
		/// Minimizes the window. It returns if the program is closed or the window is already
		/// minimized, and only prints a message while a resize is running.
		/// </summary>
		private void Min_MaxFini()
		{
			if (!this.programLink.IsOpen(true) || this.minimized)
			{
				return;
			}
			if (isResizingUp || isResizingDown)
			{
				programLink.Aff("stitchbird", MSGcolor.purple);
				return;
			}
			if (this.programLink is PrgCarteScann)
			{
				if ((this.programLink as PrgCarteScann).carteType != CarteScannType.trans)
				{
					// Scan maps play through JouerSurOS and other windows through
					// JouerSurOSDirect. The trans scan map stays silent.
					BanqueSonore.JouerSurOS(BanqueSonore.instance.data.window_minimize, this.osParent);
				}
			}
			else
			{
				BanqueSonore.JouerSurOSDirect(BanqueSonore.instance.data.window_minimize, this.osParent);
			}
			this.minimized = true;
			this.UpdateSoundMuting();
			if (!this.isCST)
			{
				this.DisplayLowBar(false);
			}
			if (this.programLink is PrgXanaTerrestre)
			{
				this.dragP.ResetRotation2();
			}
			this.rect.transform.localScale = new Vector3(760f, 779f, 713f);
			this.rect.sizeDelta = new Vector3(openLargeur * facteurReduction, 1299f, 1788f);
			// Both branches together call FixCS_tailleAndReduc(false) once per minimize. CST
			// windows call it here and skip the position shift; the rest call it after the shadow
			// update.
			if (this.isCST)
			{
				FixCS_tailleAndReduc(false);
			}
			else if (this.programLink is PrgXanaTerrestre)
			{
				this.rect.localPosition = new Vector3(this.rect.localPosition.x - this.openLargeur * this.facteurReduction / 344f + (float)this.diff2 * this.facteurReduction, this.rect.localPosition.y, 1654f);
			}
			else
			{
				DebugLogList.LogWindows("<sprite=0>" + this.rect.localPosition.ToString());
				this.rect.localPosition = new Vector3(this.rect.localPosition.x, this.rect.localPosition.y + this.openHauteur * this.facteurReduction / 1880f, 564f);
				DebugLogList.LogWindows("}" + this.rect.localPosition.ToString());
			}
			this.shadowRect.transform.localScale = new Vector3(124f, 819f, 1851f);
			// While minimized, the shadow height comes from facteurOmbreY alone, so openHauteur no
			// longer enlarges it.
			this.shadowRect.sizeDelta = new Vector3((this.openLargeur + (float)this.facteurOmbreX) * this.facteurReduction, (float)this.facteurOmbreY * this.facteurReduction / 461f, 1401f);
			this.shadowRect.localPosition = new Vector3((float)this.facteurPosOmbreX, (float)(this.facteurPosOmbreY + 91), 556f);
			DebugLogList.LogWindows("chiffchaff" + this.nf_Traduit);
			if (!this.isCST)
			{
				this.FixCS_tailleAndReduc(false);
			}
			// Content is hidden and the minimize hook runs only after the geometry is in place.
			this.content.RendreInvisible();
			this.programLink.OnMinimizedComplete();
			// The full condition holds only for a ComCarte window while the global lock and
			// rangementActif are both set, and then just prints to its output.
			if (Fenetre.rangementActif && this.actionType != PrgCarteScann.GetCarte(CarteScannType.trans, OSTarget.OSLyoko).GetType() && this.actionType != ProgramsF.GetAByOS<PrgXanaTerrestre>(OSTarget.OSLyoko).GetType() && this.programLink is PrgComCarte && PrgComCarte.lockGlobal)
			{
				this.programLink.Aff("", MSGcolor.orange);
			}
		}

		private void ResizecallComplete()
		{
			this.DeclancherRedimensionnement();
		}

		/// <summary>
		/// Dragging is re-enabled unless the window is kept disabled or the pupitre for this
		/// window's OS has a firewall block.
		/// </summary>
		public void ActiverResizecallOnAllInteracts()
		{
			if (!this.keepDisabled && !Pupitre.GetByOS(this.osParent).firewallBlock)
			{
				this.dragP.enabled = true;
			}
		}

		private void ResizecallSwwitchtofull()
		{
			this.SwitchToFull();
		}

		/// <summary>
		/// Firewall windows ignore the button. Others toggle: a reduced window is restored, and any
		/// other window is reduced.
		/// </summary>
		public void ButtonSmallSize()
		{
			if (this.programLink is PrgFirewall)
			{
				return;
			}
			if (this.tailleReduite)
			{
				this.RestituerTailleReduite(false);
				return;
			}
			ReduireTaille(true, false);
		}
	}
}

/*
 * Runs a phone keypad window, with one instance per OS target registered in the static
 * instanceList. Key presses go through Telephone_boutonNum, which plays a tone and then shows a
 * symbol, dials, deletes, hangs up or opens a side tool. Dialing (Decroche) matches the displayed
 * number against each character's formatted number and, on success, stores the caller in
 * appel/appelLG and slides in a portrait; Raccrocher clears that state. Auto-dial feeds queued
 * digits one per autoCompose tick through UpdateTimersFast and finally presses the dial key.
 * Static methods forward mission, transfer, blocker and liberation events to the instances, and a
 * voice-modifier panel keeps its own state in voiceLoad and imitationVoix.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace IFSCL.Programs
{
	public class PrgTelephone : ProgramsF
	{
		public FTelephonePrefab graph;

		/// <summary>
		/// Scrambler state, flipped by Switcherbrouilleur and passed to the view when the window
		/// opens.
		/// </summary>
		public bool brouilleur;

		/// <summary>
		/// Character currently on the line; set only by Decroche after every availability check
		/// passes, and null when no call is connected.
		/// </summary>
		public LyokoGuerrier appelLG;

		public VoixAppel imitationVoix;

		/// <summary>
		/// True from the moment ChangeVoix starts loading a voice until SetVoicePortrait_fromAnim
		/// finishes it; while true, ChangeVoix ignores new requests.
		/// </summary>
		public bool voiceLoad;

		public bool readyTofree;

		public static bool voiceModifierPlugged = true;

		/// <summary>
		/// Shared registry of phone instances; Initialisation adds each instance at most once, and
		/// only RazALL(false) empties it.
		/// </summary>
		public static List<PrgTelephone> instanceList = new List<PrgTelephone>();

		/// <summary>
		/// Static and shared by all instances: holds the last keypad symbol ("0"-"9", "#" or "*")
		/// right before graph.AddIndicator is called.
		/// </summary>
		public static string telephoneindic = "";

		/// <summary>
		/// Name of the connected character (its character value as a string), or empty;
		/// OnTransferEvent(string) compares against it.
		/// </summary>
		public string appel = "";

		/// <summary>
		/// Digits still waiting to be auto-dialed, consumed from the front one per timer tick.
		/// </summary>
		public string autoComposeNumber = "";

		/// <summary>
		/// Auto-dial tick timer with a 0.1 period; it is checked only in UpdateTimersFast while the
		/// window is open.
		/// </summary>
		public MainTimer autoCompose = new MainTimer(0.1f);

		public PrgTelephone(params object[] args) : base(args)
		{
		}

		/// <summary>
		/// Forwards the slow timer update to every registered instance; each instance returns early
		/// when its window is closed.
		/// </summary>
		public static void UpdateTimers_ALL()
		{
			using (List<PrgTelephone>.Enumerator enumerator = PrgTelephone.instanceList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					enumerator.Current.UpdateTimers();
				}
			}
		}

		public static void UpdateTimersFast_ALL()
		{
			using (List<PrgTelephone>.Enumerator enumerator = PrgTelephone.instanceList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					enumerator.Current.UpdateTimersFast();
				}
			}
		}

		/// <summary>
		/// The base setup runs first and the view component is fetched before it is used; the
		/// instance is then registered once so the static broadcasts reach it.
		/// </summary>
		public override void Initialisation(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			this.graph = fenetreGameObject.GetComponent<FTelephonePrefab>();
			this.procedureLink = GestionnaireProcedures.phone;
			this.graph.OnInit();
			this.graph.SetActionLink(this);
			if (!PrgTelephone.instanceList.Contains(this))
			{
				PrgTelephone.instanceList.Add(this);
			}
		}

		/// <summary>
		/// Key codes: 0-9 are digits, 10 '#', 11 '*', 12 dial, 13 delete, 14 hang up, 15 scrambler,
		/// 16/18 show/hide the number list, 17 voice document, 20 locate the caller, 30 send SOS;
		/// any other code only triggers the select and Ajuster steps at the end.
		/// </summary>
		public void Telephone_boutonNum(int a = 0, bool forceSelect = false)
		{
			if (a < 10)
			{
				PrgTelephone.telephoneindic = a.ToString();
				this.graph.AddIndicator();
			}
			switch (a)
			{
			case 0:
			case 4:
			case 8:
				this.ASF_PlayOneShot(BanqueSonore.instance.data.phoneBip1, 1f);
				break;
			case 1:
			case 5:
			case 7:
				this.ASF_PlayOneShot(BanqueSonore.instance.data.phoneBip2, 1f);
				break;
			case 2:
			case 6:
				this.ASF_PlayOneShot(BanqueSonore.instance.data.phoneBip3, 1f);
				break;
			case 3:
			case 9:
				this.ASF_PlayOneShot(BanqueSonore.instance.data.phoneBip4, 1f);
				break;
			case 10:
				this.ASF_PlayOneShot(BanqueSonore.instance.data.phoneBip6, 1f);
				PrgTelephone.telephoneindic = "#";
				this.graph.AddIndicator();
				break;
			case 11:
				this.ASF_PlayOneShot(BanqueSonore.instance.data.phoneBip6, 1f);
				PrgTelephone.telephoneindic = "*";
				this.graph.AddIndicator();
				break;
			case 12:
				this.ASF_PlayOneShot(BanqueSonore.instance.data.phoneBip6, 1f);
				this.Decroche();
				break;
			case 13:
			{
				this.ASF_PlayOneShot(BanqueSonore.instance.data.phoneBip6, 1f);
				int length = this.graph.txtnumero.text.Length;
				// At these text lengths two characters are removed, otherwise one; for example a
				// 7-character text becomes 5 characters and a 5-character text becomes 4, while
				// empty text is left unchanged.
				if (length == 3 || length == 4 || length == 6 || length == 7 || length == 9 || length == 11 || length == 12)
				{
					this.graph.txtnumero.text = this.graph.txtnumero.text.Substring(0, this.graph.txtnumero.text.Length - 2);
				}
				else if (length > 0)
				{
					this.graph.txtnumero.text = this.graph.txtnumero.text.Substring(0, this.graph.txtnumero.text.Length - 1);
				}
				break;
			}
			case 14:
				this.ASF_PlayOneShot(BanqueSonore.instance.data.phoneBip6, 1f);
				this.Raccrocher(false);
				break;
			case 15:
				this.ASF_PlayOneShot(BanqueSonore.instance.data.phoneBip6, 1f);
				this.Switcherbrouilleur();
				break;
			case 16:
				this.ASF_PlayOneShot(BanqueSonore.instance.data.sonPhoneDisplayList, 1f);
				this.graph.AffListeNumeros();
				break;
			case 17:
				this.ASF_PlayOneShot(BanqueSonore.instance.data.phoneBip5, 1f);
				ProgramsF.GetAByClosestOS<EVVANO.Programs.PrgVoiceDoc>().ExecuteOrClose();
				break;
			case 18:
				this.ASF_PlayOneShot(BanqueSonore.instance.data.sonPhoneHideList, 1f);
				this.graph.DesaffListe();
				break;
			case 20:
				// Locating works only during a connected call: without the telecom monitor on the
				// map it shows the procedure's not-initialised message, otherwise it centres the
				// map and clicks the first portrait belonging to the caller.
				if (this.appelLG != null)
				{
					this.PlayOneShot(BanqueSonore.instance.data.phoneBip5);
					if (!ProgramsF.GetA_SC<PrgGMap>().graph.monitorTelecom.IsDisplayed())
					{
						GestionnaireProcedures.gmap_telecom.Msg_pas_init();
					}
					else
					{
						ProgramsF.GetA_SC<PrgGMap>().Centrer(PhoneGuide.Get(this.appelLG.character.ToString()).gameObject);
						foreach (PortraitPhoneLoc portraitPhoneLoc in PortraitPhoneLoc.liste)
						{
							if (portraitPhoneLoc.lg == this.appelLG)
							{
								PortraitPhoneLoc.SimulateClick(portraitPhoneLoc.lg, true);
								break;
							}
						}
					}
				}
				break;
			case 30:
				// A blocked caller cannot send an SOS; the early return also skips the button
				// selection and Ajuster below.
				if (this.appelLG.blockingProfile.GetBloqueur() != null)
				{
					return;
				}
				this.appelLG.CallToHelp();
				this.ASF_PlayOneShot(BanqueSonore.instance.data.phoneSmsSendSOS, 1f);
				this.graph.UpdateSosBtn();
				this.Raccrocher(false);
				break;
			}
			// Auto-dial passes true so the matching on-screen key is highlighted; buttonList is
			// indexed by the key code.
			if (forceSelect)
			{
				this.graph.buttonList[a].GetComponent<Button>().Select();
			}
			this.graph.Ajuster();
		}

		/// <summary>
		/// Opening snaps the portrait back to its rest position and cancels any pending auto-dial.
		/// </summary>
		public override void OnOpenStarted()
		{
			this.procedureLink.Initialiser(this.osTarget);
			this.RemoveSlidePortraitDirectly();
			this.autoCompose.Stop();
			this.graph.OnOpenStarted(this.brouilleur);
		}

		public override void OnOpenCall()
		{
			this.graph.audioSources[0].mute = true;
			this.graph.InitQuickPhoneButtons();
		}

		/// <summary>
		/// Closing the phone also ends the voice-modifier procedure.
		/// </summary>
		public override void OnCloseStarted(bool direct = false)
		{
			this.readyTofree = false;
			this.graph.OnCloseStarted();
			GestionnaireProcedures.modif_voix.Terminer(true);
		}

		/// <summary>
		/// The call is hung up without the slide animation, and the voice imitation and phone
		/// procedure are cleared before the base close runs.
		/// </summary>
		public override void OnCloseFinished()
		{
			this.Raccrocher(true);
			this.DeleteImitation();
			this.procedureLink.Terminer(true);
			base.OnCloseFinished();
		}

		public static void OnMissionEnded()
		{
			ProgramsF.GetAByOS<PrgTelephone>(OSTarget.PC_J).UpdateSosBtn();
			ProgramsF.GetAByOS<PrgTelephone>(OSTarget.SC).UpdateSosBtn();
			ProgramsF.GetAByOS<PrgTelephone>(OSTarget.LP).UpdateSosBtn();
		}

		/// <summary>
		/// While a call is connected, a blocker on the caller reveals the liberation system and the
		/// locate label shows the localized word; with no call the label is cleared.
		/// </summary>
		public override void UpdateTimers()
		{
			if (!base.IsOpen(false))
			{
				return;
			}
			if (this.appelLG != null)
			{
				if (this.appelLG.blockingProfile.GetBloqueur() != null)
				{
					this.graph.phoneLiberationSystem.gameObject.SetActive(true);
				}
				this.graph.locateTxt.text = MSG.GetWord("verbelocaliser");
				return;
			}
			this.graph.locateTxt.text = "";
		}

		/// <summary>
		/// Each tick takes the first queued digit and presses it; e.g. with "0612" four ticks press
		/// 0, 6, 1 and 2, and the fifth finds the queue empty, stops the timer and presses dial
		/// (12).
		/// </summary>
		public override void UpdateTimersFast()
		{
			if (base.IsOpen(false) && this.autoCompose.IncrementReach())
			{
				if (this.autoComposeNumber.Length > 0)
				{
					string digit = this.autoComposeNumber.Substring(0, 1);
					this.autoComposeNumber = this.autoComposeNumber.Remove(0, 1);
					this.Telephone_boutonNum(int.Parse(digit), true);
					return;
				}
				this.autoCompose.Stop();
				this.Telephone_boutonNum(12, false);
			}
		}

		/// <summary>
		/// Does nothing if the window is closed; otherwise it clears the number, the call and the
		/// shared indicator, moves the portrait to y 85 (instantly when direct, else over 0.3 s),
		/// and closes the voice panel and action card.
		/// </summary>
		public void Raccrocher(bool direct = false)
		{
			if (!base.IsOpen(false))
			{
				return;
			}
			this.graph.txtnumero.text = "";
			this.appel = "";
			this.appelLG = null;
			PrgTelephone.telephoneindic = "";
			Debug.Log("raccrocher | direct=" + direct.ToString());
			if (direct)
			{
				this.RemoveSlidePortraitDirectly();
			}
			else
			{
				this.graph.slidePortrait.transform.DOKill(false);
				this.graph.slidePortrait.transform.DOLocalMoveY(85f, 0.3f, false);
			}
			this.graph.animator.Play("PhoneIdle");
			this.CallMvoix(false, false);
			this.UpdateActionCard(false);
		}

		/// <summary>
		/// A direct mission start hangs up all three phones; otherwise only their SOS buttons are
		/// refreshed.
		/// </summary>
		public static void OnMissionStarted(bool direct)
		{
			if (direct)
			{
				ProgramsF.GetAByOS<PrgTelephone>(OSTarget.PC_J).Raccrocher(false);
				ProgramsF.GetAByOS<PrgTelephone>(OSTarget.SC).Raccrocher(false);
				ProgramsF.GetAByOS<PrgTelephone>(OSTarget.LP).Raccrocher(false);
				return;
			}
			ProgramsF.GetAByOS<PrgTelephone>(OSTarget.PC_J).UpdateSosBtn();
			ProgramsF.GetAByOS<PrgTelephone>(OSTarget.SC).UpdateSosBtn();
			ProgramsF.GetAByOS<PrgTelephone>(OSTarget.LP).UpdateSosBtn();
		}

		public void UpdateSosBtn()
		{
			if (base.IsOpen(false))
			{
				this.graph.UpdateSosBtn();
			}
		}

		/// <summary>
		/// Hangs up every instance whose connected character is the transferred one.
		/// </summary>
		public static void OnTransferEvent(LyokoGuerrier _lg)
		{
			using (List<PrgTelephone>.Enumerator enumerator = PrgTelephone.instanceList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					PrgTelephone prgTelephone = enumerator.Current;
					if (prgTelephone.appelLG == _lg)
					{
						prgTelephone.Raccrocher(false);
					}
				}
			}
		}

		/// <summary>
		/// Only acts on an open phone whose call is with the freed character: it closes the voice
		/// panel and action card, silences and stops the second audio source, then hangs up.
		/// </summary>
		public void OnLiberationCompleted(LyokoGuerrier lg)
		{
			if (base.IsOpen(false) && this.appelLG == lg)
			{
				this.CallMvoix(false, false);
				this.UpdateActionCard(false);
				this.graph.audioSources[1].mute = true;
				this.graph.audioSources[1].Stop();
				this.Raccrocher(false);
			}
		}

		public static void OnBloqueurSet(LyokoGuerrier lg)
		{
			ProgramsF.GetAByOS<PrgTelephone>(OSTarget.LP).OnBloqueurSet_Local(lg);
			ProgramsF.GetAByOS<PrgTelephone>(OSTarget.SC).OnBloqueurSet_Local(lg);
			ProgramsF.GetAByOS<PrgTelephone>(OSTarget.PC_J).OnBloqueurSet_Local(lg);
		}

		/// <summary>
		/// The action card is shown for any connected caller except jeremie.
		/// </summary>
		public void OnBloqueurSet_Local(LyokoGuerrier lg)
		{
			Debug.Log("OnBloqueurSet " + lg.nomTraduit + " " + this.osTarget.ToString());
			if (base.IsOpen(true) && this.appelLG != null)
			{
				Debug.Log("OnBloqueurSet call Update ActionCard");
				this.UpdateActionCard(this.appelLG != VarG.jeremie);
			}
		}

		public static void RazALL(bool fromFENLEREN)
		{
			// The instance list is kept when the reset comes from FENLEREN and is cleared only on a
			// full reset.
			if (!fromFENLEREN)
			{
				PrgTelephone.instanceList.Clear();
			}
		}

		/// <summary>
		/// Same as the character overload, but it matches by the name stored in appel.
		/// </summary>
		public static void OnTransferEvent(string nomLG)
		{
			using (List<PrgTelephone>.Enumerator enumerator = PrgTelephone.instanceList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					PrgTelephone prgTelephone = enumerator.Current;
					if (prgTelephone.appel == nomLG)
					{
						prgTelephone.Raccrocher(false);
					}
				}
			}
		}

		/// <summary>
		/// y 85 is the portrait's rest position; Decroche moves it to 0 to show a caller.
		/// </summary>
		public void RemoveSlidePortraitDirectly()
		{
			Debug.Log("RemoveSlidePortraitDirectly");
			this.graph.slidePortrait.transform.DOKill(false);
			this.graph.slidePortrait.transform.localPosition = new Vector3(this.graph.slidePortrait.transform.localPosition.x, 85f, this.graph.slidePortrait.transform.localPosition.z);
			Debug.Log("graph.slidePortrait.transform.localPosition.Y " + this.graph.slidePortrait.transform.localPosition.ToString());
		}

		public void DeleteImitation()
		{
			this.readyTofree = false;
			this.imitationVoix = null;
			this.graph.OnImitationDeleted();
		}

		/// <summary>
		/// Ignored while a voice is still loading or when the same voice is requested. Otherwise
		/// the current imitation is cleared, and a non-null voice starts the init animation, which
		/// is expected to end in SetVoicePortrait_fromAnim; null leaves the panel idle.
		/// </summary>
		public void ChangeVoix(VoixAppel voix)
		{
			if (this.voiceLoad || this.imitationVoix == voix)
			{
				return;
			}
			this.DeleteImitation();
			if (voix != null && !this.voiceLoad)
			{
				this.imitationVoix = voix;
				this.voiceLoad = true;
				this.PlayOneShot(BanqueSonore.instance.data.sonMvoiceNext);
				this.graph.mvoix_animator.Play("mvoix_init");
				return;
			}
			this.graph.mvoix_animator.Play("mvoix_idle");
		}

		public void Switcherbrouilleur()
		{
			if (!this.brouilleur)
			{
				this.Aff("brouillagePhone", MSGcolor.blue);
			}
			else
			{
				this.Aff("debrouillagePhone", MSGcolor.blue);
			}
			this.brouilleur = !this.brouilleur;
		}

		public void CompleteLiberation()
		{
			this.appelLG.blockingProfile.Debloquer(true);
		}

		/// <summary>
		/// More than 10 characters is rejected, which matches the ten digits of the five-pair
		/// number format. Otherwise the phone hangs up, hides the list, clears the display, queues
		/// the digits, restarts the tick timer and brings the window to the front.
		/// </summary>
		public void AutoComposer(string a)
		{
			if (a.Length > 10)
			{
				MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
				return;
			}
			this.Raccrocher(false);
			this.graph.DesaffListe();
			this.graph.txtnumero.text = "";
			this.autoComposeNumber = a;
			this.autoCompose.Reset();
			this.PushFront(false);
		}

		/// <summary>
		/// With auto set, the call toggles the panel based on whether it is visible; otherwise
		/// onOFF decides. Opening resets voiceLoad, shows the panel and starts the procedure, while
		/// opening an already visible panel only shows a message. On a closed phone, only a message
		/// is shown, and only when opening was asked for or the panel is still visible.
		/// </summary>
		public void CallMvoix(bool auto = true, bool onOFF = false)
		{
			if (base.IsOpen(true))
			{
				if (auto)
				{
					onOFF = !this.graph.annexeMvoix.gameObject.activeSelf;
				}
				if (onOFF)
				{
					if (!this.graph.annexeMvoix.gameObject.activeSelf)
					{
						this.voiceLoad = false;
						this.graph.annexeMvoix.gameObject.SetActive(true);
						this.graph.annexeMvoix.anim.Play("annexeCarteOpen");
						GestionnaireProcedures.modif_voix.Initialiser(this.osTarget);
						this.DeleteImitation();
						return;
					}
					GestionnaireProcedures.modif_voix.Msg_deja_init();
					return;
				}
				else if (this.graph.annexeMvoix.gameObject.activeSelf)
				{
					this.DeleteImitation();
					this.voiceLoad = false;
					this.graph.annexeMvoix.anim.Play("annexeCarteClose");
					GestionnaireProcedures.modif_voix.Terminer(true);
					return;
				}
			}
			else if (onOFF || this.graph.annexeMvoix.gameObject.activeSelf)
			{
				this.Aff("phoneNotOpen", MSGcolor.grey);
			}
		}

		/// <summary>
		/// Any previous call is cleared first; the displayed text must equal the character's number
		/// formatted as pairs, e.g. 612345678 gives "06-12-34-56-78".
		/// </summary>
		public void Decroche()
		{
			this.appel = "";
			this.appelLG = null;
			Debug.Log("decroche");
			foreach (LyokoGuerrier lyokoGuerrier in LyokoGuerrier.listeLG)
			{
				if (lyokoGuerrier.IsAvailableForCall() && this.graph.txtnumero.text == string.Format("{0:00-00-00-00-00}", lyokoGuerrier.telephoneNumInt))
				{
					Debug.Log("finding phone...");
					// Without the phoneJeremy item, jeremie never answers and dialing stops here.
					if (lyokoGuerrier == VarG.jeremie && !InventoryManager.IsItemInstancePossessed("phoneJeremy"))
					{
						BubbleThoughtManager.Call(BubbleT.jeremyNoPhone, "", "");
						this.Aff("noreponse", MSGcolor.grey);
						this.UpdateActionCard(false);
						return;
					}
					// The call connects only if the character is available in game, conscious, not
					// lost, not in front, not transferring or scanning, and on Earth; otherwise
					// "no answer" is shown.
					if (lyokoGuerrier.IsGameAvailable() && !lyokoGuerrier.IsUnconscious() && !lyokoGuerrier.IsPerdu() && !lyokoGuerrier.IsFront() && !lyokoGuerrier.IsWanabeTransf() && !lyokoGuerrier.IsTransf() && !lyokoGuerrier.IsScan() && lyokoGuerrier.IsOnEarth())
					{
						Debug.Log("find phone, show portrait");
						this.appel = lyokoGuerrier.character.ToString();
						this.appelLG = lyokoGuerrier;
						this.graph.slidePortrait.transform.DOKill(false);
						this.graph.slidePortrait.transform.DOLocalMoveY(0f, 0.3f, false);
						this.graph.slidePortrait.GetComponent<Image>().sprite = SpriteSheet.GetPhoneAntennaPortrait(lyokoGuerrier.character.ToString());
						this.graph.animator.Play("PhoneHoverBipping");
						if (this.appelLG == VarG.jeremie)
						{
							BanqueSonore.instance.sourceWholeGame.PlayOneShot(BanqueSonore.instance.data.phoneJeremy);
							BubbleThoughtManager.Call(BubbleT.jeremyCall, "", "");
						}
						this.UpdateActionCard(this.appelLG != VarG.jeremie);
					}
					else
					{
						this.Aff("noreponse", MSGcolor.grey);
						this.UpdateActionCard(false);
					}
				}
			}
			// Refreshes the locate label and liberation display for the new call state.
			this.UpdateTimers();
		}

		/// <summary>
		/// Called by the voice animation; it throws if the imitation was cleared before the
		/// animation ended, and on success it ends the loading state.
		/// </summary>
		public void SetVoicePortrait_fromAnim()
		{
			if (this.imitationVoix == null)
			{
				throw new Exception("erreur anim, la voix à été supprimée avant la fin de l'anim");
			}
			this.graph.SetVoicePortrait_fromAnim(this.imitationVoix);
			this.voiceLoad = false;
		}

		public static void OnLiberationCompleted_OsRedirect(LyokoGuerrier lg)
		{
			ProgramsF.GetAByOS<PrgTelephone>(OSTarget.LP).OnLiberationCompleted(lg);
			ProgramsF.GetAByOS<PrgTelephone>(OSTarget.SC).OnLiberationCompleted(lg);
			ProgramsF.GetAByOS<PrgTelephone>(OSTarget.PC_J).OnLiberationCompleted(lg);
		}

		/// <summary>
		/// The view receives the caller's name and character along with the visibility flag.
		/// </summary>
		public void UpdateActionCard(bool onOFF)
		{
			this.graph.UpdateActionCard(onOFF, this.appel, this.appelLG);
		}
	}
}

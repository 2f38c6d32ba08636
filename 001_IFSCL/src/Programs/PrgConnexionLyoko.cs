/*
 * Drives the Lyoko connection program for one OS target, moving a status between NOT_CONNECTED,
 * CONNECTING, CONNECTED and DISCONNECTING while keeping the window graphics, console messages and
 * the connectLyoko procedure in step. DoConnexion is the main on/off path: a direct call finishes
 * at once through OnConnexionFinished, otherwise graph's connection coroutine is started.
 * ConnexionObligatoire_et_Directe, TryFastConnexion and ConnexionFromReboot set the status without
 * that animation. The status field is written only in SetStatus, which also runs the auto
 * superscan and, for the SC target, the hologram. CheckCMDmultiple parses console commands for the
 * OS in use, and the static upload list and warning flag are shared by every instance.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using IFSCL.AbstractWorld;
using IFSCL.RealWorld;
using IFSCL.Save;
using UnityEngine;
using UnityEngine.Events;

namespace IFSCL.Programs
{
	public class PrgConnexionLyoko : ProgramsF
	{
		/// <summary>
		/// Window component bound in Initialisation; its grille, carreaux and toile are the visuals
		/// kept in step with status.
		/// </summary>
		public FConnexionLyokoPrefab graph;

		/// <summary>
		/// Static, so one list serves every OS instance: filled by UploadSoftwareForRevision
		/// without duplicates, cleared by Raz_FromRestart and replaced by Load_Param_FromSavegame.
		/// </summary>
		public static List<CdContentType> softwareUploadSpace = new List<CdContentType>();

		/// <summary>
		/// Changed only through SetStatus, so text and hologram updates are never skipped.
		/// </summary>
		private ConnexionStatus status;

		public bool autoConnexion = false;

		/// <summary>
		/// Reset to 0 whenever a connection starts, the window starts closing or a reboot
		/// disconnects.
		/// </summary>
		public int index = 0;

		/// <summary>
		/// Static: once the warning bubble is shown for any instance, it stays silent until
		/// Initialisation clears the flag.
		/// </summary>
		public static bool dangerDisplayedOnce = false;

		/// <summary>
		/// Forces CONNECTED with no messages or window animation; it does nothing if already
		/// connecting or connected. Passing true sends direct=false to SetStatus, so the SC
		/// hologram plays its own animation instead of jumping to the end.
		/// </summary>
		public void ConnexionObligatoire_et_Directe(bool _keepStartupHoloAnm = false)
		{
			if (status == ConnexionStatus.CONNECTING || status == ConnexionStatus.CONNECTED)
			{
				return;
			}
			Debug.Log("TryConnexionObligatoire_et_Directe " + osTarget);
			if (_keepStartupHoloAnm)
			{
				SetStatus(ConnexionStatus.CONNECTED, direct: false);
			}
			else
			{
				SetStatus(ConnexionStatus.CONNECTED, direct: true);
			}
		}

		public override void OnCutsceneStarts()
		{
			if (IsOpen())
			{
				// A cutscene cannot wait for an animation in progress, so both transitional states
				// drop the coroutine and clear the visuals before being settled directly.
				if (status == ConnexionStatus.CONNECTING || status == ConnexionStatus.DISCONNECTING)
				{
					graph.StopConnexionCoroutine();
					graph.carreaux.Raz(true);
					graph.toile.Raz(true);
				}
				if (status == ConnexionStatus.CONNECTING)
				{
					// DoConnexion only starts a connection from NOT_CONNECTED, so the running
					// connection is finished directly here.
					OnConnexionFinished(direct: true);
				}
				if (status == ConnexionStatus.DISCONNECTING)
				{
					DoConnexion(onOFF: false, withMsg: false, withBubbleWarn: false, direct: true);
				}
			}
		}

		public PrgConnexionLyoko(params object[] args)
			: base(args)
		{
		}

		/// <summary>
		/// Reached from DoConnexion, OnCutsceneStarts and other callers. A direct finish snaps the
		/// web and grid animation to their end state (normalized time 1); otherwise they play from
		/// the start with the connect sound.
		/// </summary>
		public void OnConnexionFinished(bool direct)
		{
			SetStatus(ConnexionStatus.CONNECTED, direct);
			AffMultiple(MSG.GetWord("connexionLyoko") + " " + MSG.GetWord("completed"), MSGcolor.blue);
			if (direct)
			{
				graph.toile.Complete(withAnim: false, reverseOnEnd: false, onlyIfAlreadyFilled: false);
				// The grid animation is only jumped when its object is active in the hierarchy.
				if (graph.grille.animator.gameObject.activeInHierarchy)
				{
					graph.grille.animator.Play("grillesConnexionAnim", -1, 1f);
				}
				return;
			}
			graph.toile.Complete(withAnim: true, reverseOnEnd: false, onlyIfAlreadyFilled: false);
			graph.grille.animator.Play("grillesConnexionAnim", -1, 0f);
			PlayOneShot(BanqueSonore.instance.data.connectLyoko);
		}

		/// <summary>
		/// Used from commands, cutscenes and save loading; bypassOpen lets it act while the window
		/// is closed, otherwise it only prints the procedure's not-initialised message. Turning on
		/// acts only from NOT_CONNECTED; from any other status the call does nothing.
		/// </summary>
		public void DoConnexion(bool onOFF = false, bool withMsg = true, bool withBubbleWarn = true, bool direct = false, bool bypassOpen = false)
		{
			if (IsOpen() || bypassOpen)
			{
				if (onOFF)
				{
					if (status == ConnexionStatus.NOT_CONNECTED)
					{
						SetStatus(ConnexionStatus.CONNECTING, direct);
						index = 0;
						if (withMsg)
						{
							AffMultiple(MSG.GetWord("connexionLyoko") + " " + MSG.GetWord("activated"), MSGcolor.blue);
						}
						if (direct)
						{
							OnConnexionFinished(direct: true);
						}
						else
						{
							graph.StartTheCoroutine();
						}
						return;
					}
				}
				else if (!onOFF && IsOpen())
				{
					graph.StopConnexionCoroutine();
					graph.carreaux.Raz(withAnim: true);
					graph.toile.Raz(withAnim: true);
					if (direct)
					{
						graph.grille.animator.Play("grillesConnexionAnimReverse", -1, 1f);
					}
					else
					{
						graph.grille.GetComponent<Animator>().Play("grillesConnexionAnimReverse", -1, 0f);
					}
				}
				if (!onOFF && status == ConnexionStatus.CONNECTED)
				{
					if (BarreTransfert.movedUp)
					{
						BarreTransfert.MoveTransfBar();
					}
					// The sound plays only when the window has fully opened and the change is not
					// direct.
					if (IsOpen(exclusivelyCompleteOpening: true) && !direct)
					{
						PlayOneShot(BanqueSonore.instance.data.deconnectLyoko);
					}
					CloseByLyokoDeconnexion();
					if (withMsg)
					{
						AffMultiple(MSG.GetWord("connexionLyoko") + " " + MSG.GetWord("deactivated"), MSGcolor.blue);
					}
					// Always passes direct false, whatever the caller asked for, so the SC
					// hologram animates its shutdown.
					SetStatus(ConnexionStatus.NOT_CONNECTED, direct: false);
					if (withBubbleWarn)
					{
						DisplayWarningThought_IfNoConnexion();
					}
				}
			}
			else
			{
				GestionnaireProcedures.connectLyoko.Msg_pas_init();
			}
		}

		/// <summary>
		/// Logs, stores and refreshes the window text for every status; only CONNECTED and
		/// NOT_CONNECTED have side effects. The superscan runs only when the 3D tower exists, and
		/// hologram events fire for SC alone.
		/// </summary>
		public void SetStatus(ConnexionStatus cc, bool direct)
		{
			Debug.Log("CONNEXIONLYOKO " + osTarget + " setStatus to: " + cc + " | direct=" + direct);
			status = cc;
			graph.UpdateTXT();
			switch (cc)
			{
			case ConnexionStatus.CONNECTED:
				if (TourSuperscan3D.instance != null)
				{
					GetA_SC<PrgSuperscan>().DoAutoSuperscanOnConnect();
				}
				else
				{
					Debug.LogWarning("TourSuperscan3D.instance = NULL");
				}
				if (osTarget == OSTarget.SC)
				{
					LabLocManager.instance.holoManager.OnLyokoConnexionCompleted(direct);
					GetAByOS<PrgHolo>(OSTarget.SC).OnLyokoConnexionCompleted();
				}
				break;
			case ConnexionStatus.NOT_CONNECTED:
				if (osTarget == OSTarget.SC)
				{
					LabLocManager.instance.holoManager.OnLyokoDeconnexionCompleted(direct);
					GetAByOS<PrgHolo>(OSTarget.SC).OnLyokoDeconnexionCompleted();
				}
				break;
			}
		}

		/// <summary>
		/// Clears the shared upload list for all instances, turns the holomap off at once and
		/// unlocks the connexionLyokoLocked story constant.
		/// </summary>
		public override void Raz_FromRestart()
		{
			softwareUploadSpace.Clear();
			LabLocManager.instance.holoManager.DesactiverHolomap(direct: true);
			SetStatus(ConnexionStatus.NOT_CONNECTED, direct: true);
			StoryConstantList.GetREF(StoryConstantType.connexionLyokoLocked).Set(false, true);
		}

		/// <summary>
		/// Turning on reuses the forced connection with the startup hologram animation kept.
		/// Turning off closes everything and sets NOT_CONNECTED, with no console message or warning
		/// bubble.
		/// </summary>
		public void ConnexionFromReboot(bool onOFF = false)
		{
			if (onOFF)
			{
				ConnexionObligatoire_et_Directe(_keepStartupHoloAnm: true);
				return;
			}
			if (BarreTransfert.movedUp)
			{
				BarreTransfert.MoveTransfBar();
			}
			CloseAllByReboot();
			SetStatus(ConnexionStatus.NOT_CONNECTED, direct: false);
			index = 0;
		}

		/// <summary>
		/// True when any of PC_J, SC or LP is CONNECTING or DISCONNECTING. For example, if only LP
		/// is DISCONNECTING, the long condition holds and the return line yields true.
		/// </summary>
		public static bool IsAnyActing()
		{
			if (GetAByOS<PrgConnexionLyoko>(OSTarget.PC_J).GetStatus() != ConnexionStatus.CONNECTING && GetAByOS<PrgConnexionLyoko>(OSTarget.PC_J).GetStatus() != ConnexionStatus.DISCONNECTING && GetAByOS<PrgConnexionLyoko>(OSTarget.SC).GetStatus() != ConnexionStatus.CONNECTING && GetAByOS<PrgConnexionLyoko>(OSTarget.SC).GetStatus() != ConnexionStatus.DISCONNECTING && GetAByOS<PrgConnexionLyoko>(OSTarget.LP).GetStatus() != ConnexionStatus.CONNECTING)
			{
				return GetAByOS<PrgConnexionLyoko>(OSTarget.LP).GetStatus() == ConnexionStatus.DISCONNECTING;
			}
			return true;
		}

		public override void OnCloseFinished()
		{
			// Closing mid-connection aborts it: the procedure is stopped and the status reverts.
			// In any other status the procedure is ended normally, so a finished connection
			// survives the close.
			if (status == ConnexionStatus.CONNECTING)
			{
				graph.StopConnexionCoroutine();
				graph.carreaux.Raz(withAnim: false);
				SetStatus(ConnexionStatus.NOT_CONNECTED, direct: true);
				GestionnaireProcedures.connectLyoko.Stopper(true);
			}
			else
			{
				GestionnaireProcedures.connectLyoko.Terminer(true);
			}
			graph.grille.Hide();
			base.OnCloseFinished();
		}

		/// <summary>
		/// Returns false when the command is not for this program, so another handler can try it,
		/// and true when it was handled, even if that only printed a refusal. It always acts on the
		/// instance for the OS currently in use.
		/// </summary>
		public static bool CheckCMDmultiple(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			if (cutDebut != "lyokoc" && cutDebut != "lyokoconnect")
			{
				return false;
			}
			PrgConnexionLyoko _action = GetAByOS<PrgConnexionLyoko>(Pupitre.GetCurrentlyUsedOS());
			if (!_action.installed)
			{
				return false;
			}
			if (StoryConstantList.GetREF(StoryConstantType.connexionLyokoLocked).IsOn())
			{
				BubbleThoughtManager.Call(BubbleT.iCannotUseThatNow, "");
				return true;
			}
			// Returns at once if OnCmd_MinMax reports that it took the argument.
			if (_action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return true;
			}
			if (cmdValues.Length == 1)
			{
				_action.ExecuteOrClose();
				return true;
			}
			// Any argument besides that needs the connectLyoko procedure to be activated.
			if (!GestionnaireProcedures.connectLyoko.IsActivated())
			{
				GestionnaireProcedures.connectLyoko.Msg_pas_init();
				return true;
			}
			switch (cmdValues.Length)
			{
			case 2:
				switch (cutValeur0)
				{
				case "reset":
				case "exe":
					_action.OnCmd_Exe();
					return true;
				case "on":
					GetAByOS<PrgConnexionLyoko>(Pupitre.GetCurrentlyUsedOS()).DoConnexion(onOFF: true);
					return true;
				case "off":
					// Turning off is refused under lyokoConnectLocked, a different constant from
					// the connexionLyokoLocked check above, and also while a connection is still
					// running.
					if (StoryConstantList.GetREF(StoryConstantType.lyokoConnectLocked).IsOn())
					{
						BubbleThoughtManager.Call(BubbleT.iCannotUseThatNow, "");
					}
					else
					{
						if (_action.status == ConnexionStatus.CONNECTING)
						{
							_action.AffMultiple(MSG.GetWord("indispo") + ":" + MSG.GetWord("connectionInProgress"), MSGcolor.blue);
							return true;
						}
						_action.DoConnexion(onOFF: false);
					}
					return true;
				case "vcom":
				case "virtualcom":
					PrgVirtualCom.ExecuteFromCMD("", new string[1] { "vcom" });
					return true;
				}
				_action.Aff("incorrectValue", MSGcolor.grey);
				return true;
			case 3:
				// Only "upload" with one of the floppy aliases, on LP or PC_J, goes on; anything
				// else breaks out and returns false. For example, three values "lyokoc", "upload",
				// "fd" on SC return false.
				if (!(cutValeur0 == "upload") || (Pupitre.GetCurrentlyUsedOS() != OSTarget.LP && Pupitre.GetCurrentlyUsedOS() != OSTarget.PC_J) || (!(cutValeur1 == "fd") && !(cutValeur1 == "floppy") && !(cutValeur1 == "floppydisc") && !(cutValeur1 == "floppydisk") && !(cutValeur1 == "disquette")))
				{
					break;
				}
				if (GetAByOS<PrgLecteurFD>(Pupitre.GetCurrentlyUsedOS()).GetPlayingSoftwareCode() != null)
				{
					if (Pupitre.GetCurrentlyUsed().lecteurFd.currentItem.CanBeStructured())
					{
						_action.AffSentence("uploadingStructuredFd", MSGcolor.grey);
						return true;
					}
					if (Pupitre.GetCurrentlyUsed().lecteurFd.currentItem.CanBeUploaded())
					{
						if (GetAByOS<PrgConnexionLyoko>(Pupitre.GetCurrentlyUsedOS()).GetStatus() != ConnexionStatus.CONNECTED)
						{
							_action.AffMultiple(MSG.GetWord("indispo") + " " + MSG.GetWord("connexionLyoko") + " " + MSG.GetWord("noinit"), MSGcolor.grey);
							return true;
						}
						// The callback checks the current disk again after the delay, since the
						// disk in the reader may have changed in the meantime.
						_action.UploadSoftwareForRevision(Pupitre.GetCurrentlyUsed().lecteurFd.currentItem.GetSoftwareCode().codeType, delegate
						{
							if (Pupitre.GetCurrentlyUsed().lecteurFd.currentItem.CanBeUploaded())
							{
								Pupitre.GetCurrentlyUsed().lecteurFd.currentItem.GetSoftwareCode().OnUploadedToAelita();
								Pupitre.GetCurrentlyUsed().lecteurFd.CallOpen();
							}
							else
							{
								_action.AffSentence("uploadingMissingFd", MSGcolor.grey);
							}
						});
					}
					else
					{
						BubbleThoughtManager.Call(BubbleT.doesntNeedRevision, "");
					}
				}
				else
				{
					_action.AffSentence("uploadingMissingFd", MSGcolor.grey);
				}
				return true;
			default:
				return false;
			}
			return false;
		}

		public ConnexionStatus GetStatus()
		{
			return status;
		}

		/// <summary>
		/// Clears the shared warning flag, so every instance that initialises re-arms the bubble
		/// for all of them.
		/// </summary>
		public override void Initialisation(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			dangerDisplayedOnce = false;
			graph = fenetreGameObject.GetComponent<FConnexionLyokoPrefab>();
			graph.SetAction(this);
			graph.grille = GrilleConnexion3D.GetByOS(osTarget);
			graph.rawImg.texture = graph.grille.rawImg;
			if (graph.grille == null)
			{
				Debug.LogError("graph grille not found");
			}
		}

		/// <summary>
		/// The code is added to the shared list at once, before the delay ends. The 1.5 s wait runs
		/// as a coroutine on graph, so it depends on that component's object staying active;
		/// onComplete may be null.
		/// </summary>
		public void UploadSoftwareForRevision(CdContentType cdContent, UnityAction onComplete)
		{
			if (!softwareUploadSpace.Contains(cdContent))
			{
				softwareUploadSpace.Add(cdContent);
			}
			graph.grille.animator.Play("grillesUpload", 1, 0f);
			AffSentence("uploadingFd", MSGcolor.blue);
			ASF_PlayOneShot(BanqueSonore.instance.data.connectLyokoUpload, 1f);
			graph.StartCoroutine(ConnexionAvantTelechargerBoucle());
			IEnumerator ConnexionAvantTelechargerBoucle()
			{
				yield return new WaitForSeconds(1.5f);
				onComplete?.Invoke();
			}
		}

		public override void OnCloseStarted(bool direct = false)
		{
			index = 0;
			graph.StopConnexionCoroutine();
		}

		/// <summary>
		/// Like the forced connection but with start and completion messages. The coroutine is
		/// stopped after the status change, and the visuals are filled only if the window is open.
		/// </summary>
		public void TryFastConnexion()
		{
			if (status == ConnexionStatus.CONNECTING || status == ConnexionStatus.CONNECTED)
			{
				return;
			}
			Debug.Log("TryFastConnexion " + osTarget);
			AffMultiple(MSG.GetWord("connexionLyoko") + " " + MSG.GetWord("started"), MSGcolor.blue);
			SetStatus(ConnexionStatus.CONNECTED, direct: true);
			AffMultiple(MSG.GetWord("connexionLyoko") + " " + MSG.GetWord("completed"), MSGcolor.blue);
			graph.StopConnexionCoroutine();
			if (IsOpen())
			{
				graph.carreaux.Complete(withAnim: false);
				graph.toile.Complete(withAnim: false, reverseOnEnd: false, onlyIfAlreadyFilled: false);
			}
		}

		public void DisplayWarningThought_IfNoConnexion()
		{
			// Shown at most once per flag reset, only while disconnected, and never while a saved
			// game is loading.
			if (!dangerDisplayedOnce && status == ConnexionStatus.NOT_CONNECTED && !SaveGameManager.isLoadingSavedGameData)
			{
				dangerDisplayedOnce = true;
				BubbleThoughtManager.Call(BubbleT.xanaCanAttack, "");
			}
		}

		/// <summary>
		/// Syncs the reopened window to status with no animation: CONNECTED shows filled visuals
		/// with the grid at its end frame; every other status, including CONNECTING, shows them
		/// cleared with the reverse animation at its end.
		/// </summary>
		public override void OnOpenStarted()
		{
			GestionnaireProcedures.connectLyoko.Initialiser(osTarget);
			graph.carreaux.relatedAudioSource = audioSourceFenetre;
			graph.grille.Display();
			graph.UpdateTXT();
			if (status == ConnexionStatus.CONNECTED)
			{
				graph.carreaux.Complete(withAnim: false);
				graph.toile.Complete(withAnim: false, reverseOnEnd: false, onlyIfAlreadyFilled: false);
				graph.grille.animator.Play("grillesConnexionAnim", -1, 1f);
			}
			else
			{
				graph.carreaux.Raz(withAnim: false);
				graph.toile.Raz(withAnim: false);
				graph.grille.animator.Play("grillesConnexionAnimReverse", -1, 1f);
			}
		}

		public override void Load_Param_FromSavegame(ProgramsFData data)
		{
			if (data == null)
			{
				return;
			}
			// Saved status is keyed by the int value of osTarget. A saved connection in progress
			// loads as disconnected and a saved disconnection in progress loads as connected, both
			// applied directly even with the window closed.
			if (data.lyokoConnectStatus.TryGetValue((int)osTarget, out var value))
			{
				switch ((ConnexionStatus)value)
				{
				case ConnexionStatus.NOT_CONNECTED:
				case ConnexionStatus.CONNECTING:
					DoConnexion(onOFF: false, withMsg: false, withBubbleWarn: false, direct: true, bypassOpen: true);
					break;
				case ConnexionStatus.CONNECTED:
				case ConnexionStatus.DISCONNECTING:
					DoConnexion(onOFF: true, withMsg: false, withBubbleWarn: false, direct: true, bypassOpen: true);
					break;
				}
			}
			if (data.uploadSpaceSoftwares != null)
			{
				// Replaces the shared list as a whole, converting each saved int back to
				// CdContentType.
				softwareUploadSpace = data.uploadSpaceSoftwares.ToArray().Select((int value) => (CdContentType)value).ToList();
			}
		}
	}
}

/*
 * Runs a CD drive window that reacts to the disc set in it. Discs whose inventory entry has no
 * program portability go to StartInstall. Every other disc is matched by type and may start a
 * program, which is kept in playingProgram, and the cdAction state is set to match. StartBurning
 * and StartInstall each start a CheckCdActionEnds coroutine held in checkCdActionEndsCC, stopping
 * the earlier one first. UpdateVisual reads cdAction to tint the icon and show or hide the action
 * container. The Display3D helpers tween rawImg, which shows the 3D drive's render texture.
 */
using System;
using System.Runtime.CompilerServices;
using DG.Tweening;
using IFSCL;
using IFSCL.AbstractWorld;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL
{
	public partial class FLecteurCDPrefab : FLecteurTemplate
	{
		/// <summary>
		/// Returns false only when the base class rejects the disc. Once past that it returns true,
		/// even when the action fails, because failures are shown through PrintFailure or messages
		/// instead.
		/// </summary>
		public override bool SetCd(CdContentType pt)
		{
			if (!base.SetCd(pt))
			{
				return false;
			}
			// Forgets the program from the previous disc and shrinks its image before the new disc
			// is handled.
			playingProgram = null;
			Stop3D_Image();
			// GetCd_FromSoftware is called twice, and the null check guards the second call.
			// StartInstall returns true when it has nothing to start (already installed, or a disc
			// type it does not install); a false result, whether the install was blocked or
			// started, goes to PrintFailure.
			if (InventoryManager.GetCd_FromSoftware(pt) != null && InventoryManager.GetCd_FromSoftware(pt).programPortability == ProgramPortability.none)
			{
				if (StartInstall(pt, osTarget))
				{
					contentTXT.text = separation + "" + contentTXT.text;
				}
				else
				{
					PrintFailure();
				}
				return true;
			}
			// None is the default state here; each case below overwrites it when it starts
			// something else, and cases that fail keep it.
			cdAction = CdAction.none;
			switch (pt)
			{
			// Mater discs always switch to playing. The earth code is sent only when Aelita is
			// virtualized, her guides report inTour and upTour, and her control is devant.
			case CdContentType.materAelita:
			case CdContentType.materWilliam:
				cdAction = CdAction.playing;
				contentTXT.text = separation + ", degats reçus: " + contentTXT.text;
				Display3D_Image(CdContentType.supersonar);
				if (VarG.aelita.IsVirt())
				{
					if (VarG.aelita.GetGuide(false).inTour && VarG.aelita.GetGuide(true).upTour && VarG.aelita.controle == eControle.devant)
					{
						Tour.GetByUnivID(VarG.aelita.GetGuide(true).univID_accessibleTower).SendEarthCode();
					}
				}
				playingProgram = ProgramsF.GetAByOS<PrgTransition>(base.osTarget);
				break;
			// Works only while the Skidbladnir is materialized. The PrgSupersonar of this window's
			// OS is executed and is also the one stored as playingProgram.
			case CdContentType.supersonar:
			case CdContentType.supersonarMk2:
				if (VarG.skidbladnir.IsMater())
				{
					cdAction = CdAction.playing;
					contentTXT.text = separation + "" + contentTXT.text;
					Display3D_Image(pt);
					ProgramsF.GetAByOS<PrgSupersonar>(osTarget).Execution();
					playingProgram = ProgramsF.GetAByOS<PrgSupersonar>(osTarget);
				}
				else
				{
					PrintFailure();
					PrgAnomaly.ExecuteComposite(MSG.GetAnomaly("scStatus_On").Replace("skidbladnir", VarG.skidbladnir.GetTranslatedName()), "alreadyInProgress");
				}
				break;
			case CdContentType.reboot:
				// The reboot disc needs PrgFenleren active on the supercalculator while the fenleren
				// procedure is not, otherwise the window closes.
				if (ProgramsF.GetA_SC<PrgFenleren>().IsActivated() && !GestionnaireProcedures.fenleren.IsActivated())
				{
					cdAction = CdAction.burning;
					contentTXT.text = separation + "interrupting costume loading '" + contentTXT.text;
					Display3D_Image_Partial(CdContentType.READY_TO_WRITE);
					// The reboot runs on the supercalculator instance, but playingProgram holds
					// the laptop instance.
					ProgramsF.GetAByOS<PrgReboot>(OSTarget.superCalculateur).LaunchInit();
					playingProgram = ProgramsF.GetAByOS<PrgReboot>(OSTarget.laptop);
				}
				else
				{
					CloseWin();
					MSG.AffMultiple(VarG.twoPointsIndispo + MSG.GetWord("65") + MSG.GetWindowTitleName("SUCCESS\n"), base.osTarget, MSGcolor.blue);
				}
				break;
			case CdContentType.enhancedRttp:
			case CdContentType.enhancedRttpMk2:
				// Refused while the fenleren procedure is active. The monoscanning state it sets
				// makes StartInstall refuse installs until cdAction changes, and the callback
				// given to SetupToExecute switches FENLEREN to VtoRP.none.
				if (!GestionnaireProcedures.fenleren.IsActivated())
				{
					cdAction = CdAction.monoscanning;
					contentTXT.text = separation + "Create Atk: " + contentTXT.text;
					ProgramsF.GetAByOS<PrgMasterCode>(OSTarget.superCalculateur).SetupToExecute(delegate
					{
						FENLEREN.ChangerProcedure(VtoRP.none);
					});
					playingProgram = ProgramsF.GetAByOS<PrgMasterCode>(osTarget);
				}
				else
				{
					PrintFailure();
					MSG.AffMultiple(MSG.GetWord("START MISSION") + VarG.twoPointsIndispo + MSG.GetWord("ouvertureAnomalie ") + "blocMenu_level2" + MSG.GetWindowTitleName("") + "ejecter", osTarget, MSGcolor.red);
				}
				break;
			case CdContentType.marabounta:
			case CdContentType.antiXana:
			case CdContentType.antiXanaMk2:
			case CdContentType.antiXanaMk13:
				// The blue block and load bar are hidden while the agent runs. SetA must come
				// before Execution so that the supercalculator agent runs with this disc's type.
				cdAction = CdAction.installing;
				contentTXT.text = separation + "query_ReplikaShell_Co" + contentTXT.text;
				Display3D_Image(pt);
				cdBlocBleu.SetActive(value: false);
				loadBar.SetActive(value: false);
				ProgramsF.GetAByOS<PrgMultiagent>(OSTarget.superCalculateur).SetA(pt);
				ProgramsF.GetAByOS<PrgMultiagent>(OSTarget.superCalculateur).Execution();
				playingProgram = ProgramsF.GetAByOS<PrgMultiagent>(osTarget);
				break;
			case CdContentType.NONE:
				// Runs for an empty drive. The background goes back to fond1 only if it was
				// changed, then every open program flagged closeWhenNoCd is closed before the list
				// is refreshed. cdAction stays none.
				if (fondAppli.GetComponent<Image>().sprite != fond1)
				{
					contentTXT.text = separation + "elementsTerritoire_replika" + contentTXT.text;
					fondAppli.GetComponent<Image>().sprite = fond1;
				}
				foreach (ProgramsF program in Pupitre.GetByOS(base.osTarget).programs)
				{
					if (program.closeWhenNoCd && program.IsOpen(true))
					{
						program.CloseWin(false);
					}
				}
				RefreshPrograms(osTarget, false);
				break;
			}
			return true;
		}

		/// <summary>
		/// For example, supersonar gives true on the laptop and false on any other OS, remoteSc
		/// gives the reverse, and any type not listed gives true.
		/// </summary>
		public override bool IsCompatibleWithOs(CdContentType pt)
		{
			switch (pt)
			{
			case CdContentType.materAelita:
				return true;
			case CdContentType.supersonar:
			case CdContentType.supersonarMk2:
				return osTarget == OSTarget.laptop;
			case CdContentType.reboot:
			case CdContentType.enhancedRttp:
			case CdContentType.enhancedRttpMk2:
			case CdContentType.monoscan:
			case CdContentType.superscan:
				return osTarget == OSTarget.laptop;
			case CdContentType.remoteSc:
				return !(osTarget == OSTarget.laptop);
			default:
				return true;
			}
		}

		/// <summary>
		/// burningCdTarget is stored before the NONE check, so a rejected call still leaves it at
		/// NONE. The burn marker is set one unit ahead, and the coroutine gets a null program
		/// because no install is tracked.
		/// </summary>
		public void StartBurning(CdContentType discType)
		{
			burningCdTarget = discType;
			if (burningCdTarget == CdContentType.NONE)
			{
				Debug.LogError("cannot burnCD NULL item");
				return;
			}
			cdAction = CdAction.burning;
			programmeNomTXT.text = discType.ToString();
			cdActionTXT.text = MSG.GetWord("burnAcederom");
			cdActionTXT.color = burnGUIColor;
			infiniteWaitBar.SetFillColorByCode(burnGUIColor);
			MSG.AffMultiple(MSG.GetWord("burning") + VarG.twoPoints + MSG.GetWord("started"), base.osTarget, MSGcolor.blue);
			time_BurnEnds.Set(1, AgendaTimeMarkerType.programBurned, "");
			if (checkCdActionEndsCC != null)
			{
				StopCoroutine(checkCdActionEndsCC);
			}
			checkCdActionEndsCC = StartCoroutine(CheckCdActionEnds(null));
		}

		/// <summary>
		/// Acts only when a burn target is set. The target is reset to READY_TO_WRITE, not NONE, so
		/// a second call passes the check again. The drive is reopened and the coroutine is
		/// stopped.
		/// </summary>
		public void CancelInstallCd()
		{
			Debug.Log("waiting");
			if (burningCdTarget != CdContentType.NONE)
			{
				Pupitre.GetByOS(base.osTarget).lecteurCd.CallOpen();
				MSG.AffMultiple(MSG.GetWord("SUPERC/ FermerSc | direct= ") + VarG.twoPoints + MSG.GetWord(""), base.osTarget, MSGcolor.green);
				if (checkCdActionEndsCC != null)
				{
					StopCoroutine(checkCdActionEndsCC);
				}
				burningCdTarget = CdContentType.READY_TO_WRITE;
				Display3D_Image_NoSound();
			}
		}

		/// <summary>
		/// Returns false when blocked by monoscanning and also after an install has started. It
		/// returns true when the program is already installed or the disc type is not an
		/// installable one.
		/// </summary>
		private bool StartInstall(CdContentType discType, OSTarget _osTarget)
		{
			if (cdAction == CdAction.monoscanning)
			{
				MSG.AffMultiple(MSG.GetWord("fullscreen set to false") + VarG.twoPoints + MSG.GetWord(""), _osTarget, MSGcolor.red);
				return false;
			}
			switch (discType)
			{
			case CdContentType.READY_TO_WRITE:
			case CdContentType.monoscan:
			case CdContentType.superscan:
			{
				// A READY_TO_WRITE disc falls back to PrgRemoteStatus, while monoscan and
				// superscan switch to their own program for the same OS.
				ProgramsF installProgram = ProgramsF.GetAByOS<PrgRemoteStatus>(_osTarget);
				switch (discType)
				{
				case CdContentType.monoscan:
					installProgram = ProgramsF.GetAByOS<PrgMonoscan>(_osTarget);
					break;
				case CdContentType.superscan:
					installProgram = ProgramsF.GetAByOS<PrgSuperscan>(_osTarget);
					break;
				}
				// An installed program only raises an alert and leaves cdAction and the markers
				// unchanged.
				if (installProgram.installed)
				{
					PrgAnomaly.OpenAlert("OnBootUpSequenceFinished_PC_LP - is RAZ" + "." + "restarting ", false, _osTarget);
					return true;
				}
				programmeNomTXT.text = installProgram.GetFenetre_TranslatedName();
				cdAction = CdAction.installing;
				cdActionTXT.text = MSG.GetWord("CancelRevirt procedure call");
				cdActionTXT.color = installGUIColor;
				infiniteWaitBar.SetFillColorByCode(installGUIColor);
				MSG.AffMultiple(MSG.GetWord("navskidY") + VarG.twoPoints + MSG.GetWord(" direct = "), _osTarget, MSGcolor.blue);
				// The install marker is set two units ahead, against one for burning, and
				// CheckCdActionEnds is given the program so it can finish that install.
				time_InstallEnds.Set(2, AgendaTimeMarkerType.programInstalled, "objDesactiveTour");
				Debug.Log("ƶ" + time_InstallEnds.timeUnitDate.dateTime);
				Debug.Log("skidAtk blocked: Xana has already atkOnce (or can't attack more because another attack already happened)" + time_InstallEnds.timeUnitDate.GetTimeLeftInSec());
				if (checkCdActionEndsCC != null)
				{
					StopCoroutine(checkCdActionEndsCC);
				}
				checkCdActionEndsCC = StartCoroutine(CheckCdActionEnds(installProgram));
				return false;
			}
			default:
				return true;
			}
		}

		/// <summary>
		/// Opening resets the action, clears both time markers and hides rawImg, so no state or
		/// image from a previous session remains.
		/// </summary>
		public override void OpenWin()
		{
			base.OpenWin();
			cdActionContainer.SetActive(value: true);
			cdAction = CdAction.none;
			time_InstallEnds.Clear();
			time_BurnEnds.Clear();
			rawImg.enabled = false;
		}

		public override void CloseWin(bool andCancelLaunch = true)
		{
			base.CloseWin(andCancelLaunch);
			// The widget changes apply only while the window object is active. Closing shows
			// cdOnde, whereas Deactivation hides it.
			if (base.gameObject.activeSelf)
			{
				cdBlocBleu.SetActive(value: false);
				cdOnde.SetActive(value: true);
				loadBar.SetActive(value: false);
			}
		}

		public override void Deactivation(bool andCancelLaunch = true)
		{
			base.Deactivation(andCancelLaunch);
			if (base.gameObject.activeSelf)
			{
				cdBlocBleu.SetActive(value: false);
				cdOnde.SetActive(value: false);
				loadBar.SetActive(value: false);
			}
		}

		/// <summary>
		/// Any running scale tween is killed, and the image grows from zero to full size over 1 s
		/// in a blue tint. FadeDisplayToWhite then takes another 0.5 s.
		/// </summary>
		private void Display3D_Image(CdContentType _standaloneProgram)
		{
			rawImg.texture = LecteurCd3D.GetByOS(base.osTarget).renderTexture;
			LecteurCd3D.GetByOS(base.osTarget).SetProgramVisual(_standaloneProgram);
			rawImg.enabled = true;
			rawImg.transform.DOKill();
			rawImg.transform.localScale = Vector3.zero;
			rawImg.color = new Color32(0, 150, byte.MaxValue, byte.MaxValue);
			rawImg.transform.DOScale(Vector3.one, 1f).OnComplete(FadeDisplayToWhite);
		}

		private void FadeDisplayToWhite()
		{
			rawImg.DOColor(Color.white, 0.5f).OnComplete(OnDisplayFadedToWhite);
		}

		/// <summary>
		/// rawImg is left disabled, so these tweens run on a hidden image. DOKill with complete:
		/// true jumps an earlier tween to its end before the reset. The red, orange and white
		/// stages take 3 + 3 + 2 = 8 s.
		/// </summary>
		private void Display3D_Image_NoSound(CdContentType _standaloneProgram = CdContentType.NONE)
		{
			rawImg.texture = LecteurCd3D.GetByOS(base.osTarget).renderTexture;
			LecteurCd3D.GetByOS(base.osTarget).SetProgramVisual(_standaloneProgram);
			rawImg.enabled = false;
			rawImg.transform.DOKill(complete: true);
			rawImg.transform.localScale = Vector3.zero;
			rawImg.color = new Color32(byte.MaxValue, 0, 0, byte.MaxValue);
			rawImg.transform.DOScale(Vector3.one, 3f).OnComplete(delegate
			{
				rawImg.DOColor(new Color32(byte.MaxValue, 165, 0, byte.MaxValue), 3f).OnComplete(delegate
				{
					rawImg.DOColor(Color.white, 2f);
				});
			});
		}

		/// <summary>
		/// Builds the partial 3D block instead of the full visual. The green, darker green and
		/// white stages take 1 + 0.5 + 0.5 = 2 s.
		/// </summary>
		private void Display3D_Image_Partial(CdContentType _standaloneProgram)
		{
			rawImg.texture = LecteurCd3D.GetByOS(base.osTarget).renderTexture;
			LecteurCd3D.GetByOS(base.osTarget).MakeBloc3D_Partial(_standaloneProgram);
			rawImg.enabled = true;
			rawImg.transform.DOKill();
			rawImg.transform.localScale = Vector3.zero;
			rawImg.color = new Color32(0, byte.MaxValue, 0, byte.MaxValue);
			rawImg.transform.DOScale(Vector3.one, 1f).OnComplete(delegate
			{
				rawImg.DOColor(new Color32(0, 165, 69, byte.MaxValue), 0.5f).OnComplete(delegate
				{
					rawImg.DOColor(Color.white, 0.5f);
				});
			});
		}

		/// <summary>
		/// Does nothing if the image is already hidden. Only transform tweens are killed; the image
		/// shrinks and recolours over 0.625 s and is disabled at the end.
		/// </summary>
		private void Stop3D_Image()
		{
			if (rawImg.enabled)
			{
				rawImg.transform.DOKill();
				rawImg.DOColor(new Color32(0, 111, 91, byte.MaxValue), 0.625f);
				rawImg.transform.DOScale(Vector3.zero, 0.625f).OnComplete(delegate
				{
					rawImg.enabled = false;
				});
			}
		}

		/// <summary>
		/// Installing and burning show the container with their own icon colour. For none or
		/// playing the icon is fully opaque when a disc type is selected and 0.35 otherwise. Any
		/// other state leaves the visuals as they are.
		/// </summary>
		public override void UpdateVisual()
		{
			switch (cdAction)
			{
			case CdAction.installing:
				cdActionContainer.SetActive(value: true);
				cdActionAnimator.Play("DisplayActionContainer");
				icon.color = installCdColor;
				break;
			case CdAction.burning:
				cdActionContainer.SetActive(value: true);
				cdActionAnimator.Play("DisplayActionContainer");
				icon.color = burnCdColor;
				break;
			case CdAction.none:
			case CdAction.playing:
				if (cdActionContainer.activeSelf && cdActionContainer.activeInHierarchy)
				{
					cdActionAnimator.Play("HideActionContainer");
				}
				icon.color = Color.white;
				if (cdAction == CdAction.launching || selectedType != CdContentType.NONE)
				{
					icon.SetTransparency(1f);
				}
				else
				{
					icon.SetTransparency(0.35f);
				}
				break;
			default:
				break;
			}
		}

		/// <summary>
		/// Turning the status off clears cdAction only if it is installing, so a burning or playing
		/// state survives. The visual is refreshed either way.
		/// </summary>
		public void SetInstallingStatus(bool _onOff)
		{
			if (_onOff)
			{
				cdAction = CdAction.installing;
				Debug.Log("SetInstalling: true");
			}
			else if (cdAction == CdAction.installing)
			{
				cdAction = CdAction.none;
				Debug.Log("SetInstalling: false");
			}
			UpdateVisual();
		}
	}
}

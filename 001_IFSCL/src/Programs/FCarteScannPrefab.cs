/*
 * Drives a Unity panel that shows two CarteGraph cards for a selected LyokoGuerrier while it is
 * scanned in or devirtualized, by setting the cards' character reference, playing named Animator
 * states and playing sounds. The controlling PrgCarteScann is stored through SetRef. onScanEnded,
 * onEndDevirt and onEndDisappear report back to it, update the devirt and frontier lists, or close
 * its window. Window lifecycle runs in order: OnOpenStarted resets to the empty pose,
 * OnOpenFinished picks an appear animation, and OnCloseFinished clears both cards. Each started
 * instance registers itself in a static list that RazALL empties.
 */
using System;
using System.Collections.Generic;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
	public class FCarteScannPrefab : FContentPrefab
	{

		public CarteGraph carteChoixBase; //graph principal qui indique le choix de carte effectué
		public CarteGraph carteDechargement; //graph secondaire, celui qui va indiquer le 'déchargement' des données

		public Animator anim;

		public RectTransform sbbarre;
		public Animator sbCharge;
		/// <summary>
		/// Registry of started instances; Start adds to it, nothing here removes single entries,
		/// and RazALL empties it.
		/// </summary>
		public static List<FCarteScannPrefab> liste = new List<FCarteScannPrefab>();

		/// <summary>
		/// Set when a scan or devirt begins while the window is still Closed, so that the next
		/// OnOpenFinished returns once without replacing the animation already running;
		/// OnOpenFinished and OnCloseFinished reset them.
		/// </summary>
		bool isScanningWhileOpening = false;
		bool isDevirtingWhileOpening = false;

		public PrgCarteScann refPrgCarteScan;


		public void Start()
		{
			liste.Add(this);
			// Flags the second card as the unloading card so it can behave differently from
			// carteChoixBase.
			carteDechargement.isCarteDechargement = true;
			if (carteChoixBase.anim != null)
			{
				// The base card's own Animator starts disabled; nothing in this class turns it
				// back on.
				carteChoixBase.anim.enabled = false;
			}
		}

		public void SetRef(PrgCarteScann _refPrgCarteScan)
		{
			refPrgCarteScan = _refPrgCarteScan;
		}

		public void SetLocalPosTest(Vector3 _v)
		{
			sbbarre.localPosition = _v;
		}

		public void SetOffsets(Vector2 _vmin, Vector2 _vmax)
		{
			sbbarre.offsetMin = _vmin;
			sbbarre.offsetMax = _vmax;
		}


		// ==================================================================================================================
		// fonctions appelées par la crée du graph
		// ==================================================================================================================
		public void onScanEnded()
		{
			// Needs SetRef to have been called first, otherwise refPrgCarteScan is null and this
			// throws.
			refPrgCarteScan.scanEnded = true;
		}
		public void onEndDevirt()
		{
			// While a restart is running, the scanner, lists and transition display are left
			// untouched.
			if (RAZ.restarting)
			{
				return;
			}
			DebugLogList.LogGuerrier("carteScan onEndDevirt");
			if (refPrgCarteScan == null)
			{
				throw new Exception("refPrgCarteScan not set");
			}
			else
			{
				// All the cleanup below runs only in the no-transition devirt mode; otherwise this
				// method does nothing beyond logging.
				if (refPrgCarteScan.typeDevirtSansTransition)
				{
					this.DoReverseAnim();

					if (refPrgCarteScan.LGselect != null)
					{
						// The scanner is looked up by the character's name and is emptied only if
						// one exists.
						if (Scanner.GetScannerByName(refPrgCarteScan.LGselect.character) != null)
						{
							Scanner.GetScannerByName(refPrgCarteScan.LGselect.character).Vider(ScannerEnergyAction.devirt, VarG.quickCT_DevirtMode);
						}
						// The character leaves both the devirt list and the frontier list before
						// the transition cases are redrawn, so the redraw sees the updated lists.
						VarG.devirtliste.Remove(refPrgCarteScan.LGselect.character);
						DebugLogList.LogGuerrier("carteScan REMOVE DEVIRT LIST " + refPrgCarteScan.LGselect.nomTraduit);

						VarG.frontiereliste.Remove(refPrgCarteScan.LGselect.character);
						//on met à jour toutes les cases
						ProgramsF.GetA_SC<PrgTransition>().graph.virtFond.UpdateCamCases_LG();
						ProgramsF.GetA_SC<PrgTransition>().graph.UpdateCases_TXT();
						// If the transition program is currently showing this character, its upper
						// tab is re-applied to refresh what it displays.
						if (ProgramsF.GetA_SC<PrgTransition>().selectedLwName == refPrgCarteScan.LGselect.character)
						{
							ProgramsF.GetA_SC<PrgTransition>().SetUpperTabType(ProgramsF.GetA_SC<PrgTransition>().graph.upperTabManager.GetSelected(), false);
						}

						refPrgCarteScan.LGselect.frontiereProfil.Raz(); //on raz les frontieres pour pas que ça apparaisse dans la case d'un autre lw

					}
				}
			}
		}
		public void onEndDisappear()
		{
			Debug.Log("onEndDisappear");
			if (refPrgCarteScan == null)
			{
				Debug.LogError("!!! ERROR refPrgCarteScan is NULL !!!");
				throw new Exception("refPrgCarteScan not set");
			}
			else
			{
				// In no-transition mode the card window closes itself once the disappear animation
				// is over.
				if (refPrgCarteScan.typeDevirtSansTransition)
				{
					refPrgCarteScan.CloseWin(false);
				}
			}
		}

		// ==================================================================================================================
		// MODIFY GRAPH STATE
		// ==================================================================================================================
		/// <summary>
		/// Called when the screen starts to open
		/// </summary>
		public void OnOpenStarted()
		{
			// Passing true keeps the bar's world position while it is reparented under the bottom
			// bar.
			sbbarre.SetParent(this.logicAction.GetBarreBasse().transform, true);
			Fenetre.InitSbBarre(sbbarre);
			// Resets to the empty pose before enabling the Animator, so the window opens on a
			// blank card.
			DoEmptyAnim();
			anim.enabled = true;
		}
		public void OnOpenFinished(LyokoGuerrier LGselect, bool scannedWhenOpen)
		{
			// A scan or devirt already started while closed wins: its animation is kept and this
			// opening skips its own.
			if (isScanningWhileOpening)
			{
				isScanningWhileOpening = false;
				return;
			}
			if (isDevirtingWhileOpening)
			{
				isDevirtingWhileOpening = false;
				return;
			}

			// Already scanned: play appearDevirt and put the charge bar at the end of its virt
			// state (normalized time 1). Otherwise: play plain appear with the bar at the end of
			// its devirt state.
			if (scannedWhenOpen)
			{
				if (LGselect != null)
				{
					Debug.Log("cartescann - OnOpenFinished for LW:" + LGselect.nomTraduit);
				}
				else
				{
					Debug.Log("cartescann - OnOpenFinished for NULL LW");
				}
				carteChoixBase.SetLGref(LGselect);
				carteDechargement.SetLGref(LGselect);

				anim.Play("carteGraphVirt_appearDevirt", -1, 0);
				sbCharge.Play("sbCharge_virt", -1, 1);

				carteChoixBase.SetLGref(LGselect);
				carteDechargement.SetLGref(LGselect);
			}
			else
			{
				if (LGselect != null)
				{
					Debug.Log("cartescann - OnOpenFinished for LW:" + LGselect.nomTraduit);
				}
				else
				{
					Debug.Log("cartescann - OnOpenFinished for NULL LW");
				}
				carteChoixBase.SetLGref(LGselect);
				carteDechargement.SetLGref(LGselect);

				anim.Play("carteGraphVirt_appear", -1, 0);
				sbCharge.Play("sbCharge_devirt", -1, 1);

				carteChoixBase.SetLGref(LGselect);
				carteDechargement.SetLGref(LGselect);
			}
		}
		public void OnCloseFinished()
		{
			// Both cards are reset and lose their character, and the flags are cleared, so a
			// reopen starts from scratch.
			carteChoixBase.RAZ(true);
			carteDechargement.RAZ(true);
			carteChoixBase.SetLGref(null);
			carteDechargement.SetLGref(null);
			DoEmptyAnim();
			anim.enabled = false;
			isDevirtingWhileOpening = false;
			isScanningWhileOpening = false;
		}
		public void Raz_FromRestart(CarteScannType carteType)
		{
			// Only the trans type drops the character references; both cards are reset for every
			// type.
			if (carteType == CarteScannType.trans)
			{
				carteChoixBase.SetLGref(null);
				carteDechargement.SetLGref(null);
			}
			carteChoixBase.RAZ(true);
			carteDechargement.RAZ(true);
		}

		/// <summary>
		/// fonction appelée par PRGCARTESCANN ou mieux, par TRANSITION
		/// va mettre en place une affichage des caracs automatique, en attendant le scann
		/// </summary>
		/// <param name="LGselect"></param>
		public void AffToScan(LyokoGuerrier LGselect)
		{
			if (LGselect != null)
			{
				Debug.Log("cartescann - AffToScan for LW:" + LGselect.nomTraduit);
			}
			else
			{
				Debug.Log("cartescann - AffToScan for NULL LW");
			}
			// Shows the chosen character's stats on both cards ahead of the scan, using the same
			// animation pair as an unscanned open.
			carteChoixBase.SetLGref(LGselect);
			carteDechargement.SetLGref(LGselect);

			anim.Play("carteGraphVirt_appear", -1, 0);
			sbCharge.Play("sbCharge_devirt", -1, 1);
		}



		// ==================================================================================================================
		// MODIFY GRAPH STATE PUBLIC
		// ==================================================================================================================

		public void OnDevirt(LyokoGuerrier LGselect)
		{
			carteChoixBase.SetLGref(LGselect);
			carteDechargement.SetLGref(LGselect);
			// Both Animators start from normalized time 0, so the devirt sequence always plays
			// from its beginning.
			anim.Play("carteGraphVirt_devirt", -1, 0);
			sbCharge.Play("sbCharge_devirt", -1, 0);

			// Devirt requested before the window opened: flag it so OnOpenFinished won't override
			// this animation.
			if (logicAction.etat == OpenCloseStatus.Closed)
			{
				isDevirtingWhileOpening = true;
			}
		}

		public void OnScanCalled(LyokoGuerrier LGselect)
		{
			if (LGselect != null)
			{
				Debug.Log("cartescann - OnScanCalled for LW:" + LGselect.nomTraduit);
			}
			else
			{
				Debug.Log("cartescann - OnScanCalled for NULL LW");
			}
			if (logicAction.etat == OpenCloseStatus.Closed)
			{
				isScanningWhileOpening = true;
			}
			// The appear state is set to its end first, then the virt state is played from its
			// start, with the charge bar switched to virt.
			anim.Play("carteGraphVirt_appear", -1, 1);
			sbCharge.Play("sbCharge_devirt", -1, 1);
			carteChoixBase.SetLGref(LGselect);
			carteDechargement.SetLGref(LGselect);

			//fonction appelée quand on appuie sur le bouton virt
			anim.Play("carteGraphVirt_virt", -1, 0);
			sbCharge.Play("sbCharge_virt", -1, 0);

			carteChoixBase.SetLGref(LGselect);
			carteDechargement.SetLGref(LGselect);
		}

		public void AffAlreadyScanned(LyokoGuerrier LGselect)
		{
			if (LGselect != null)
			{
				Debug.Log("cartescann - AffAlreadyScanned for LW:" + LGselect.nomTraduit);
			}
			else
			{
				Debug.Log("cartescann - AffAlreadyScanned for NULL LW");
			}
			carteChoixBase.SetLGref(LGselect);
			carteDechargement.SetLGref(LGselect);

			// Unlike OnOpenFinished, the charge bar animation is left as it is.
			anim.Play("carteGraphVirt_appearDevirt", -1, 0);
		}

		public void DoReverseAnim()
		{
			anim.Play("carteGraphVirt_appearReverse", -1, 0);
		}

		public void DoEmptyAnim()
		{
			Debug.Log("cartescann - doEmptyAnm");
			// Normalized time 1 jumps directly to the final pose of the empty state.
			anim.Play("carteGraphVirt_empty", -1, 1);
		}


		// ==================================================================================================================
		// FONCTIONS ===============================
		// ==================================================================================================================

		public void SetCaracs(int PV, int AP, int SHIELD, int HULL, int TORPEDOS, ProtectionType protectionType)
		{
			// Both cards get the same values so they stay in step.
			carteChoixBase.SetValues(PV, AP, SHIELD, HULL, TORPEDOS, protectionType, 0, 9);
			carteDechargement.SetValues(PV, AP, SHIELD, HULL, TORPEDOS, protectionType, 0, 9);
		}



		// ==================================================================================================================
		// APPELÉE FONCTIONS ===============================
		// VIA LE PRG CARTE SCAN
		// ==================================================================================================================

		public void sonScanVirt()
		{
			// Sounds come from the shared BanqueSonore instance through the inherited PlayOneShot.
			this.PlayOneShot(BanqueSonore.instance.data.sonCarteScanVirt);
		}
		public void sonScanDevirt()
		{
			this.PlayOneShot(BanqueSonore.instance.data.sonCarteScanDevirt);
		}
		public void sonScanConfirm()
		{
			this.PlayOneShot(BanqueSonore.instance.data.sonCarteScanConfirm);
		}


		public static void RazALL()
		{
			// Only the registry is cleared; the instances themselves are not destroyed and will
			// not re-register unless Start runs again.
			liste.Clear();
		}
	}
}

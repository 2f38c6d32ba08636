/*
 * Runs the superscan window, which searches for one tower, identified by IDUniv_tour_aff (-1 means
 * none), then shows its camp, coordinates, HP and live status in a 2D panel and a 3D tower view.
 * Opening either resumes a search for a remembered tower through LaunchResearch or picks an active
 * tower automatically. While isResearching is true, the fast timer shuffles the displayed digits.
 * OnEndScan then confirms the tower through Confirmer and Terminer_animchiffres, which starts the
 * slower info-refresh timer. The flags animVoid and animEnded gate every later animation, alert
 * and docking display. Auto-superscan holds an energy reservation while it is enabled.
 */
using System;
using DG.Tweening;
using IFSCL;
using IFSCL.AbstractWorld;
using IFSCL.Programs.Helpers;
using IFSCL.RealWorld;
using IFSCL.Save;
using IFSCL.VirtualWorld;
using LyokoAPI.Events;
using LyokoAPI.VirtualStructures;
using LyokoAPI.VirtualStructures.Interfaces;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

namespace IFSCL.Programs
{
    /// <summary>
    /// Tower scanner that takes part in research: its state is shared with the graph prefab,
    /// TourSuperscan3D and SuperscanTowerField3D singletons.
    /// </summary>
    public class PrgSuperscan : Generic_PrgTowerscan, IProgramResearch
    {
		/// <summary>
		/// Panel prefab taken from the window in Initialisation; every display call goes through
		/// it.
		/// </summary>
		public FSuperscanPrefab graph;
		/// <summary>
		/// True only after auto mode's energy request succeeded; ChooseTowerAutomatically does
		/// nothing while false.
		/// </summary>
		public bool autoSuperscanEnabled;
		/// <summary>
		/// Set true by OnEndScan; takeover and deactivation animations are skipped until then.
		/// </summary>
		private bool animEnded;
		/// <summary>
		/// True while RemplissageImmediatHP's tween runs; passed to UpdateTauxHpTXT on every fast
		/// tick.
		/// </summary>
		public bool fastUpdateHPtext;
		/// <summary>
		/// Fast timer that drives the digit shuffle during a search.
		/// </summary>
		private MainTimer chiffretour = new MainTimer(0.02f);
		/// <summary>
		/// Slower timer for MAJ_info; started once a tower is confirmed and stopped on close or
		/// tower switch.
		/// </summary>
		public MainTimer majInfosTimer = new MainTimer(0.05f);
		/// <summary>
		/// True means no tower result is shown yet, so the next open or hide-end starts a fresh
		/// search instead of reusing the display.
		/// </summary>
		public bool animVoid = true;

		/// <summary>
		/// Also closes the inhibitors program on the SC OS, stops both timers and clears the search
		/// flag before the hide starts, so no shuffle or info update runs during closing.
		/// </summary>
		public override void OnCloseStarted(bool direct = false)
		{
			PrgInhibiteurs aByOS = ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.SC);
			aByOS.CloseIfPossible();
			this.majInfosTimer.Stop();
			this.graph.xanasigle.Hide(false);
			this.chiffretour.Stop();
			this.isResearching = false;
			DebugLogList.LogTowerscan("recherche_en_cours TO false");
			this.Desaff(true);
		}
		
		/// <summary>
		/// With no tower remembered, the field is shown unzoomed; animVoid is reset so
		/// OnOpenFinished replays the search animation for a remembered tower.
		/// </summary>
		public override void OnOpenCall()
		{
			DebugLogList.LogTowerscan("superscanOpenCalled - is multiScanIsOpen:" + ProgramsF.GetAByOS<PrgMegascan>(OSTarget.SC).IsOpen(false));
			this.manager3D.Show(false);
			SuperscanTowerField3D.instance.Show(true);
			if (this.IDUniv_tour_aff == -1)
			{
				SuperscanTowerField3D.SetTowerZoomedMode(false, false);
			}
			this.animVoid = true;
			this.isResearching = false;
			DebugLogList.LogTowerscan("recherche_en_cours TO false");
		}

		
		public override void OnOpenStarted()
		{
			// Passing null clears the energy bloc, because no tower is confirmed yet at this
			// point.
			this.graph.energyzeBlocManager.CheckDisplay(null);
			this.graph.OnOpenStarted();
			this.CheckSkidDockingStatus();
			GestionnaireProcedures.superscan.Initialiser(this.osTarget);
		}

		
		/// <summary>
		/// A remembered ID, for example one restored by Load_Param_FromSavegame, restarts the
		/// search animation only while animVoid is still true; with no ID the tower is chosen
		/// automatically, which may leave the window empty.
		/// </summary>
		public override void OnOpenFinished()
		{
			if (this.IDUniv_tour_aff == -1)
			{
				SuperscanTowerField3D.SetTowerZoomedMode(false, false);
			}
			if (this.IDUniv_tour_aff != -1)
			{
				if (this.animVoid)
				{
					this.animVoid = false;
					this.graph.anim.Play("superscanChercheTour", -1, 0f);
					SuperscanTowerField3D.SetTowerZoomedMode(true, false);
					this.LaunchResearch();
				}
				// The HP text fades in over one unit of time, while both state images jump
				// straight to 0.45 alpha.
				this.graph.tauxHpTXT.DOFade(1f, 1f);
				this.graph.etatTour.DOFade(0.45f, 0f);
				this.graph.etatTourCadre.DOFade(0.45f, 0f);
			}
			else
			{
				this.ChooseTowerAutomatically();
			}
			this.graph.StartBlipTest();
			base.OnOpenFinished();
		}

		
		/// <summary>
		/// The energy profile is built here with the metascan cost and is only spent or returned by
		/// the auto-superscan toggle.
		/// </summary>
		public override void Initialisation(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			this.manager3D = TourSuperscan3D.instance;
			this.graph = fenetreGameObject.GetComponent<FSuperscanPrefab>();
			this.energyProfile = new EnergieNeeder(DepensesEnergetiques.metascan, 0, "superscan (auto)");
			this.graph.OnInit();
			this.graph.SetActionLink(this);
		}

		
		/// <summary>
		/// The bloc stays empty during a search and otherwise reflects the scanned tower.
		/// </summary>
		public override void UpdateEnergyzeBloc()
		{
			if (this.IsOpen(false))
			{
				if (this.isResearching)
				{
					this.graph.energyzeBlocManager.CheckDisplay(null);
					return;
				}
				this.graph.energyzeBlocManager.CheckDisplay(this.GetScannedTower(true));
			}
		}
		/// <summary>
		/// The dock icon shows only when a tower is displayed, no search is running, a result
		/// exists (animVoid false) and the skid is docked to that exact tower ID; every other case
		/// hides it.
		/// </summary>
		public void CheckSkidDockingStatus()
		{
			if (this.IsOpen(false))
			{
				UnityEngine.Debug.Log("CheckSkidDockingStatus");
				if (this.IDUniv_tour_aff == -1 || this.isResearching || this.animVoid)
				{
					this.graph.etatTourDock.gameObject.SetActive(false);

					return;
				}
				if (VarG.skidbladnir.IsDockedToTower() && VarG.skidbladnir.GetDockedTower() == this.IDUniv_tour_aff)
				{
					this.graph.etatTourDock.gameObject.SetActive(true);
				}
				else
				{
					this.graph.etatTourDock.gameObject.SetActive(false);
				}
			}
		}
		
		/// <summary>
		/// Stopping the info timer here keeps the old tower's text from refreshing while the view
		/// switches.
		/// </summary>
		public override void OnMiddleOfSwitch()
		{
			this.graph.OnTowerSwitch();
			this.majInfosTimer.Stop();
			SuperscanTowerField3D.instance.OnCallingTowerSwitch();
		}
		
		/// <summary>
		/// Resetting IDUniv_tour_aff to -1 makes the next open go through automatic selection
		/// instead of resuming this tower.
		/// </summary>
		public override void OnCloseFinished()
		{
			this.fastUpdateHPtext = false;
			this.majInfosTimer.Stop();
			this.chiffretour.Stop();
			GestionnaireProcedures.superscan.Terminer(true);
			this.IDUniv_tour_aff = -1;
			this.manager3D.Raz();
			this.manager3D.Hide(false);
			SuperscanTowerField3D.instance.Hide(true);
			base.OnCloseFinished();
		}
      
        public PrgSuperscan(params object[] args) : base(args)
        {
        }

		/// <summary>
		/// Needs the megascan closed, the program installed and auto mode on. Camps are tried in
		/// the fixed order XANA, HOPPER, JEREMIE, and only the first active tower of each camp is
		/// tested. Example: XANA has no active tower and HOPPER's first one is scan-detectable, so
		/// the HOPPER tower is shown and the start sound plays.
		/// </summary>
		private void ChooseTowerAutomatically()
		{
			if (!ProgramsF.GetAByOS<PrgMegascan>(OSTarget.SC).IsOpen(false) && this.installed && this.autoSuperscanEnabled)
			{
				Camp[] array = new Camp[]
				{
					Camp.XANA,
					Camp.HOPPER,
					Camp.JEREMIE
				};
				foreach (Camp camp in array)
				{
					if (Tour.IsThereActiveAnywhere(camp) && Tour.ReturnActiveTowers(camp)[0].IsScanDetectable())
					{
						this.DisplayTowerCamp(camp);
						this.PlayOneShot(BanqueSonore.instance.data.superscanRechercheStart);
						return;
					}
				}
			}
		}

        /// <summary>
        /// The installed check reads the instance of the given OS, but the toggle is always applied
        /// to the SC instance.
        /// </summary>
        public static void SetupAutoScan(bool _activer = false, bool _withMessage = false, OSTarget _osTarget = OSTarget.SC)
        {
            if ((_osTarget == OSTarget.SC && ProgramsF.GetA_SC<PrgSuperscan>().installed) || (_osTarget != OSTarget.SC && ProgramsFRP.GetP_FRP_ByOS<PrgSuperscan>(_osTarget).installed))
            {
                DebugLogList.LogTowerscan("DO AUTOSUPERSCAN " + _activer.ToString());
                ProgramsF.GetA_SC<PrgSuperscan>().SetupSuiteAutoSuperscan(_activer, _withMessage);
            }
        }

        /// <summary>
        /// Acts only when the requested state differs from the current one. Enabling stays off if
        /// AskForEnergyAndSEND refuses, while disabling returns the reserved energy. Fog of war is
        /// refreshed on every call, even one that changes nothing.
        /// </summary>
        private void SetupSuiteAutoSuperscan(bool _activer = false, bool _withMessage = false)
        {
            if (_activer && !this.autoSuperscanEnabled)
            {
                if (this.AskForEnergyAndSEND(_withMessage))
                {
                    if (_withMessage)
                    {
                        base.AffMultiple("auto" + MSG.GetWord("autosps") + " on", MSGcolor.blue);
                    }
                    this.autoSuperscanEnabled = true;
                }
            }
            else if (!_activer && this.autoSuperscanEnabled)
            {
                this.energyProfile.RendreEnergie(true, true);
                if (_withMessage)
                {
                    base.AffMultiple("auto" + MSG.GetWord("autosps") + " off", MSGcolor.blue);
                }
                this.autoSuperscanEnabled = false;
            }
            TourFOW.UpdateFows();
        }

        public override void Load_Param_FromSavegame(IFSCL.Save.ProgramsFData data)
        {
            if (data != null)
            {
                // A saved -1 leaves the current ID untouched instead of clearing it.
                if (data.superscanDisplayedTower != -1)
                {
                    this.IDUniv_tour_aff = data.superscanDisplayedTower;
                }
            }
        }

        /// <summary>
        /// Info refresh runs only while open, at majInfosTimer's pace.
        /// </summary>
        public override void UpdateTimers()
        {
            if (!this.IsOpen(false))
            {
                return;
            }
            if (this.majInfosTimer.IncrementReach())
            {
                this.MAJ_info();
            }
        }

        public override void UpdateTimersFast()
        {
            if (!this.IsOpen(false))
            {
                return;
            }
            // The HP text is refreshed on every fast tick, but the digits change only on
            // chiffretour ticks during a search.
            this.graph.UpdateTauxHpTXT(this.fastUpdateHPtext, this.animEnded, this.IDUniv_tour_aff);
            if (this.chiffretour.IncrementReach() && this.IsOpen(false) && this.isResearching)
            {
                this.graph.Changerchiffres();
            }
        }

        /// <summary>
        /// Fog of war depends on whether the scanner is installed, so install and uninstall both
        /// refresh it.
        /// </summary>
        public override void Install(bool direct = false)
        {
            base.Install(direct);
            TourFOW.UpdateFows();
        }

        public override void Uninstall(bool direct = false)
        {
            base.Uninstall(direct);
            TourFOW.UpdateFows();
        }

        /// <summary>
        /// After the hide animation ends, a window that shows a result clears its panel; one with
        /// animVoid still true goes on to EndSwitch and a new search.
        /// </summary>
        public override void OnDesaffEnd()
        {
            this.CheckSkidDockingStatus();
            base.OnDesaffEnd();
            if (!this.animVoid)
            {
                this.graph.OnDesaff();
                return;
            }
            this.EndSwitch();
        }

        public void DoAutoSuperscanOnConnect()
        {
            this.ChooseTowerAutomatically();
        }

        /// <summary>
        /// Ends the search. Each index of Tour.liste is compared with the displayed ID, and the
        /// tower is confirmed when that index matches and the tower is neither being destroyed nor
        /// uncreated.
        /// </summary>
        public void OnEndScan()
        {
            for (int i = 0; i < Tour.liste.Count; i++)
            {
                if (i == this.IDUniv_tour_aff && this.IDUniv_tour_aff != -1 && Tour.GetByUnivID(this.IDUniv_tour_aff, base.GetType(), false).status != VirtualBuildStatus.inDestruction && Tour.GetByUnivID(this.IDUniv_tour_aff, base.GetType(), false).status != VirtualBuildStatus.notCreated)
                {
                    bool isCoreSector = Tour.GetByUnivID(this.IDUniv_tour_aff, base.GetType(), false).GetTerritoire().isCoreSector;
                    // A core-sector tower whose shell is not connected is skipped here; later
                    // indices don't match the ID, so the loop ends with no confirmation and no
                    // close.
                    if (isCoreSector && !Tour.GetByUnivID(this.IDUniv_tour_aff, base.GetType(), false).GetSuperc().IsShellConnected())
                    {
                        continue;
                    }
                    this.Confirmer(Tour.GetByUnivID(this.IDUniv_tour_aff, null, false));
                    break;
                }
                else
                {
                    // With no ID, this fires on the first index. If the displayed tower is being
                    // destroyed or doesn't exist, it fires on the first index whose tower exists.
                    // It shows "noResultFound", clears the ID and closes the window.
                    if (this.IDUniv_tour_aff == -1 || i == Tour.liste.Count ||
                    (Tour.GetByUnivID(i, base.GetType(), false) != null && (Tour.GetByUnivID(this.IDUniv_tour_aff, base.GetType(), false).status == VirtualBuildStatus.inDestruction || Tour.GetByUnivID(this.IDUniv_tour_aff, base.GetType(), false).status == VirtualBuildStatus.notCreated)))
                    {
                        base.AffSentence("noResultFound", MSGcolor.red);
                        this.IDUniv_tour_aff = -1;
                        this.CloseWin(false);
                        break;
                    }
                }
            }
            DebugLogList.LogTowerscan("OnEndScan");
            // These flags are set whatever the loop decided, so they also hold for an empty tower
            // list.
            this.isResearching = false;
            this.animEnded = true;
        }

        /// <summary>
        /// The takeover sound plays only when a tower is displayed and its takeover blip effect is
        /// active.
        /// </summary>
        public void CallSonPriseControle()
        {
            if (this.IDUniv_tour_aff != -1 && this.GetScannedTower(false).takingControlBlipVFX)
            {
                base.PlayOneShot(BanqueSonore.instance.data.tourPriseDeControleAdverse);
            }
        }

        /// <summary>
        /// While open, the 3D activation animation needs a visible, confirmed, non-searching view.
        /// When the dominant energy camp differs from the activating camp, the dominant camp's
        /// colour is shown as incoming; otherwise the minor camp's colour is used. A closed window
        /// instead runs ExecuteWithPreAlarm.
        /// </summary>
        public void CallAnimPriseControleON()
        {
            DebugLogList.LogTowerscan("callAnimPriseControleON");
            if (this.IsOpen(false))
            {
                if (this.IsVisible() && this.GetScannedTower(true) != null && !this.isResearching && this.animEnded && this.GetScannedTower(false).takingControlBlipVFX)
                {
                    if (this.GetScannedTower(false).energyProfile.GetCampDominant_name() != this.GetScannedTower(false).activation)
                    {
                        TourSuperscan3D.instance.SetUpcomingColor(this.GetCampDominant());
                    }
                    else
                    {
                        TourSuperscan3D.instance.SetUpcomingColor(this.GetCampMineur());
                    }
                    TourSuperscan3D.instance.animActivation();
                }
            }
            else
            {
                this.ExecuteWithPreAlarm();
            }
        }

        public void CallAnimPriseControleOFF()
        {
            // Mirror of the ON case: the colour returns to the activating camp before the
            // deactivation animation plays.
            if (this.IsVisible() && this.IDUniv_tour_aff != -1 && !this.isResearching && this.GetScannedTower(false).takingControlBlipVFX && this.animEnded)
            {
                TourSuperscan3D.instance.SetUpcomingColor(Camps.GetByName(this.GetScannedTower(false).activation));
                TourSuperscan3D.instance.animDesactivation();
            }
        }

        /// <summary>
        /// Terminer_animchiffres reads IDUniv_tour_aff before it is set from _t. When called from
        /// OnEndScan, both refer to the same tower.
        /// </summary>
        public void Confirmer(IFSCL.VirtualWorld.Tour _t)
        {
            this.animVoid = false;
            this.Terminer_animchiffres();
            this.isResearching = false;
            DebugLogList.LogTowerscan("isResearching TO false");
            TourSuperscan3D.instance.contourCligne();
            this.IDUniv_tour_aff = _t.inUniverseID;
            TourSuperscan3D.instance.SetUpcomingColor(this.GetCampDominant());
            TourSuperscan3D.instance.animActivation();
            this.graph.OnConfirm(this.GetScannedTower(false).activation);
            this.CheckSkidDockingStatus();
            // The API activation event is raised only when GetScannedTower(true) returns a tower.
            if (this.GetScannedTower(true) != null)
            {
                APIActivator activator = this.ApiGetActivator(this.GetScannedTower(false));
                TowerActivationEvent.Call(new APITower(this.GetScannedTower(false).GetSuperc().GetNom(), this.GetScannedTower(false).GetTerritoire().nom, this.GetScannedTower(false).GetDisplayableID_perSector_INT()), activator);
            }
            DebugLogList.LogTowerscan("superscan: ID_de_secteur " + _t.inUniverseID.ToString() + "| ID Univ " + this.GetScannedTower(false).inTerritoireID.ToString() + "| Camp Dominant " + this.GetCampDominant().nom);
        }

        /// <summary>
        /// Skipped during a search, in pause mode, or while the info text is inactive. With no
        /// tower, the text is cleared and regeneration display is switched off.
        /// </summary>
        public void MAJ_info()
        {
            if (!this.isResearching && !VarG.modePause && this.IsOpen(true) && this.graph.infoTourTXT.IsActive())
            {
                if (this.IDUniv_tour_aff != -1)
                {
                    IFSCL.VirtualWorld.Tour scannedTower = this.GetScannedTower(false);
                    this.graph.OnNewInfoString(ScanInfo.GetInfo(scannedTower, false));
                    this.graph.UpdateTauxHpTXT(this.fastUpdateHPtext, this.animEnded, this.IDUniv_tour_aff);
                    TourSuperscan3D.instance.UpdateRegen(scannedTower.isRegenerating, this.GetCampDominant());
                    return;
                }
                this.graph.ClearInfo();
                TourSuperscan3D.instance.UpdateRegen(false, this.GetCampDominant());
            }
        }

        /// <summary>
        /// The X coordinate is the floored local x of the tower, and Z comes from a downward ray
        /// cast from one unit above the tower over 30 units. Example: local x 12.7 is shown as 12.
        /// </summary>
        public void Terminer_animchiffres()
        {
            this.chiffretour.Stop();
            if (this.IDUniv_tour_aff != -1)
            {
                RaycastHit hit;
                Physics.Raycast(this.GetScannedTower(false).transform.position + Vector3.up, Vector3.down, out hit, 30f);
                this.graph.SetCrdTXT(Mathf.FloorToInt(this.GetScannedTower(false).transform.localPosition.x), Mathf.FloorToInt(hit.point.z));
                this.graph.SetWorldTXT(this.GetScannedTower(false).GetTerritoire().sectorID, this.GetScannedTower(false).GetDisplayableID_perSector_INT(), this.GetScannedTower(false).GetSuperc().listID);
                // Camps other than the three named ones and NEUTRE produce no detection message.
                switch (this.GetScannedTower(false).activation)
                {
                    case Camp.XANA:
                    case Camp.JEREMIE:
                    case Camp.HOPPER:
                        base.AffMultiple(MSG.GetSentence("towerActivatedByXDetected").Replace("[X]", Camps.GetByName(this.GetScannedTower(false).activation).nomTraduit), MSGcolor.blue);
                        break;

                    case Camp.NEUTRE:
                        base.AffSentence("towerNeutralDetected", MSGcolor.blue);
                        break;
                }
                // The info timer is started only if it isn't already running, so a repeat
                // confirmation doesn't restart its count.
                if (!this.majInfosTimer.IsRunning())
                {
                    this.majInfosTimer.Start();
                }
            }
            else
            {
                this.graph.SetCrdTXT(0, 0);
            }
            this.graph.energyzeBlocManager.CheckDisplay(this.GetScannedTower(true));
            this.CheckSkidDockingStatus();
        }

        /// <summary>
        /// Closes the window if any tower of the closed core sector is the one displayed.
        /// </summary>
        public void OnVirtualShellClosed(Territoire coreSector)
        {
            if (this.IsOpen(false))
            {
                foreach (Tour tour in coreSector.towerList)
                {
                    if (this.IDUniv_tour_aff == tour.inUniverseID)
                    {
                        this.CloseWin(false);
                    }
                }
            }
        }

        /// <summary>
        /// Clears the 3D tower, marks a result as pending and restarts the search animation from
        /// frame 0.
        /// </summary>
        public void EndSwitch()
        {
            this.manager3D.Raz();
            DebugLogList.LogTowerscan("SUPERSCAN/ End Switch - isResearching : " + this.isResearching.ToString());
            this.animVoid = false;
            this.graph.anim.Play("superscanChercheTour", -1, 0f);
            this.LaunchResearch();
        }

        /// <summary>
        /// Starts the digit shuffle; isResearching stays true until OnEndScan or Confirmer clears
        /// it.
        /// </summary>
        public void LaunchResearch()
        {
            this.isResearching = true;
            DebugLogList.LogTowerscan("isResearching TO true");
            this.chiffretour.Start();
        }

        public void AlerteDesactivation(int IDtour_se_desactivant, Camp previousCamp)
        {
            this.DoAlertDeactivation(IDtour_se_desactivant, previousCamp);
        }

        private void DoAlertDeactivation(int IDtour_se_desactivant, Camp previousCamp)
        {
            // Reacts only when the window isn't closed, the deactivating tower is the displayed
            // one, and the search and its animation are finished.
            if (this.etat != OpenCloseStatus.Closed && this.IDUniv_tour_aff == IDtour_se_desactivant && !this.isResearching && this.animEnded)
            {
                this.graph.xanasigle.Hide(false);
                TourSuperscan3D.instance.SetUpcomingColor(Camps.GetByName(this.GetScannedTower(false).activation));
                TourSuperscan3D.instance.animDesactivation();
                this.PlayOneShot(BanqueSonore.instance.data.tourDesactivation);

                // The hijack API event is raised only by the instance whose OS is closest to the
                // desk, and only for a valid tower ID.
                if (IFSCL.RealWorld.Pupitre.GetClosestOs() == this.osTarget && IDtour_se_desactivant != -1)
                {
                    IFSCL.VirtualWorld.Tour t = IFSCL.VirtualWorld.Tour.GetByUnivID(IDtour_se_desactivant, base.GetType(), false);
                    APIActivator apiActivator = this.ApiGetActivatorFromCamp(previousCamp);
                    APIActivator apitower = this.ApiGetActivator(t);
                    TowerHijackEvent.Call(new APITower(t.GetSuperc().GetNom(), t.GetTerritoire().nom, t.GetDisplayableID_perSector_INT()), apiActivator, apitower);
                }
            }
        }

        /// <summary>
        /// The frame tween ends 0.2 earlier than the bar. Example: duration 1 fills the frame in
        /// 0.8 and the bar in 1, and fastUpdateHPtext stays true until the bar's tween completes.
        /// </summary>
        public void RemplissageImmediatHP(float duration)
        {
            this.fastUpdateHPtext = true;
            this.graph.etatTourCadre.DOFillAmount(this.GetScannedTower(false).hp, duration - 0.2f);
            this.graph.etatTour.DOFillAmount(this.GetScannedTower(false).hp, duration).OnComplete(new TweenCallback(this.EndFastHpUpdate));
        }

        private void EndFastHpUpdate()
        {
            this.fastUpdateHPtext = false;
        }

        /// <summary>
        /// Time skipping is refused only while an open window is still searching.
        /// </summary>
        public bool CanTimeSkip()
        {
            if (this.isResearching && this.IsOpen(false))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Empties the display when the displayed tower is destroyed.
        /// </summary>
        public void OnTowerDestroyed(int towerID)
        {
            if (IDUniv_tour_aff == towerID)
            {
                this.DisplayEmpty();
            }
        }

        /// <summary>
        /// Both camp getters read the scanned tower's energy profile without checking for a missing
        /// tower, so they need a displayed tower.
        /// </summary>
        public Camps GetCampDominant()
        {
            return Camps.GetByName(this.GetScannedTower(false).energyProfile.GetCampDominant_name());
        }

        public Camps GetCampMineur()
        {
            return Camps.GetByName(this.GetScannedTower(false).energyProfile.GetCampMineur_name());
        }
    }
}

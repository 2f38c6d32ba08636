/*
 * A window program that sends energy to towers, either to one tower at a time (solo) or by loading
 * up to four neutral surface towers together (combine), aimed at a tower or at the Skidbladnir.
 * The target type, the transmit mode and the last selected tower are the shared state that every
 * handler reads, and UpdateTxtCiblage redraws the labels and tower blocks from them after most
 * changes. Initialisation must run first, because every other method reaches the view through
 * graph. In combine mode, execution checks each loaded tower, starts a delayed coroutine on the
 * view, and ContinueCombine later passes the towers to the Megascan program, closing this window
 * if it succeeds.
 */
using UnityEngine;
using IFSCL.VirtualWorld;
using IFSCL.Skid;
using IFSCL.RealWorld;

namespace IFSCL.Programs
{
    public class PrgEnergieTransm : ProgramsF
    {
        //GRAPH
        public int maxE = 10000;
        public FEnergieTransmPrefab graph;

        /// <summary>
        /// Static, so one study progression object is shared by every instance of this program.
        /// </summary>
        public static CodeStudyProgression study = new CodeStudyProgression(StudyConfigName.transm);
        /// <summary>
        /// Last tower picked in either mode (SelectCombineTower also sets it). Open, close,
        /// shutdown and extraction reset it to null.
        /// </summary>
        public Tour latestSoloTower = null;
        public EnergyTargetType energyTargetType;
        public EnergyTransmitMode energyTransmitMode;

        public PrgEnergieTransm(params object[] args) : base(args)
        {
        }

        //GRAPH functions

        public override void OnOpenFinished()
        {
            base.OnOpenFinished();
        }

        /// <summary>
        /// Resets the view on opening: animator parameters, combine blocks, labels and selection.
        /// Falling back to the tower target without a message also forces solo mode, because
        /// SetEnergyTargetType picks the mode from the target.
        /// </summary>
        public override void OnOpenStarted()
        {
            graph.mainAnm.SetBool("initialized", false);
            graph.mainAnm.SetInteger("enumCombine", 0);
            graph.toileCanvas.alpha = 0;//alpha=0 fenetre invi

            foreach (EnergyCombineTourBloc tour in graph.listeEnergyCombineTourBloc)
            {
                tour.Clear(false);
            }

            graph.TXTsector.text = "---";
            graph.TXTcible.text = "---";
            latestSoloTower = null;
            graph.fondTour.Play("energieTourIdle", -1, 0f);

            SetEnergyTargetType(EnergyTargetType.tower, false);
        }

        public override void OnCloseFinished()
        {
            latestSoloTower = null;
            graph.mainAnm.SetBool("initialized", false);//reset en état de fermeture
            base.OnCloseFinished();
        }

        //FUNCTIONNAL functions

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FEnergieTransmPrefab>();
        }

        /// <summary>
        /// If the Skidbladnir is requested while it is not in the created state, only a message is
        /// shown and nothing changes. Otherwise the target decides the mode: Skidbladnir gives
        /// combine and tower gives solo. The switch to Skidbladnir is announced only on a real
        /// change, but the switch to tower is announced whenever withMsg is set and the window is
        /// open.
        /// </summary>
        public void SetEnergyTargetType(EnergyTargetType _energyTargetType, bool withMsg)
        {
            if (_energyTargetType == EnergyTargetType.skidbladnir)
            {
                if (VarG.skidbladnir.GetStatus() != VirtualBuildStatus.created)
                {
                    CompositeSentence("skidNotReady", true);
                    return;
                }
                if (withMsg && IsOpen() && energyTargetType != _energyTargetType)
                    AffSentence("combineTowerModeToSkid", MSGcolor.blue); 
                SkidModelManager.UpdateAllModels();
            }
            else
            {
                if (withMsg && IsOpen())
                    AffSentence("combineTowerModeToNone", MSGcolor.blue);
            }

            energyTargetType = _energyTargetType;

            if (energyTargetType == EnergyTargetType.skidbladnir)
            {
                SetEnergyTransmitMode(EnergyTransmitMode.combine, false);
            }
            else
                SetEnergyTransmitMode(EnergyTransmitMode.solo, false);

            graph.DisplaySkid(energyTargetType == EnergyTargetType.skidbladnir);
        }

        /// <summary>
        /// Drives the view animator: "initialized" is set true and "enumCombine" is set to 0 for
        /// solo or 1 for combine. The change checks compare against the old mode, so the assignment
        /// below must stay after the switch, or the combine appear sound and the messages would
        /// never fire.
        /// </summary>
        public void SetEnergyTransmitMode(EnergyTransmitMode _energyTransmitMode, bool withMsg)//appelé à l'init aussi
        {
            switch (_energyTransmitMode)
            {
                case EnergyTransmitMode.solo:
                    if (withMsg && IsOpen() && energyTransmitMode != _energyTransmitMode)
                        MSG.AffMultiple_OnCurrent("separatedTowerModeEngaged", MSGcolor.blue);
                    graph.mainAnm.SetBool("initialized", true);//premier paramètre GRAPH
                    graph.mainAnm.SetInteger("enumCombine", 0);//second paramètre GRAPH
                    break;
                case EnergyTransmitMode.combine:
                    if (withMsg && IsOpen() && energyTransmitMode != _energyTransmitMode)
                        AffSentence("combinedTowerModeEngaged", MSGcolor.blue);
                    if (energyTransmitMode != _energyTransmitMode)
                        PlayOneShot(BanqueSonore.instance.data.energyCombineAppear);
                    graph.mainAnm.SetBool("initialized", true);
                    graph.mainAnm.SetInteger("enumCombine", 1);
                    break;
            }

            energyTransmitMode = _energyTransmitMode;
            graph.DisplaySkid(energyTargetType == EnergyTargetType.skidbladnir);
            UpdateTxtCiblage();
        }

        /// <summary>
        /// Does nothing while the window is closed. The target label reads "replika" only when a
        /// selected tower belongs to a Replika supercomputer, otherwise "lyoko", and it reads
        /// "skid" for the Skidbladnir target. The tower blocks are then refreshed for the current
        /// mode.
        /// </summary>
        private void UpdateTxtCiblage()//correspond à étape de ciblage
        {
            if (IsOpen())
            {
                if (energyTargetType == EnergyTargetType.tower)
                {
                    if (latestSoloTower != null && latestSoloTower.GetSuperc().IsReplika())
                        graph.TXTcible.text = "replika";
                    else
                        graph.TXTcible.text = "lyoko";
                }
                else
                    graph.TXTcible.text = "skid";

                switch (energyTransmitMode)
                {
                    case EnergyTransmitMode.solo:
                        graph.TXTsector.text = "solo";
                        UpdateSoloTowersInfos();
                        break;
                    case EnergyTransmitMode.combine:
                        graph.TXTsector.text = "combined";
                        graph.UpdateCombineTowersInfos();
                        break;
                }
            }
        }

        /// <summary>
        /// A dematerialised Skidbladnir can no longer be a combine target, so the program falls
        /// back to the tower target, which also switches to solo mode.
        /// </summary>
        public override void OnSkidDemater()
        {
            if (energyTransmitMode == EnergyTransmitMode.combine && energyTargetType == EnergyTargetType.skidbladnir)
                SetEnergyTargetType(EnergyTargetType.tower, false);
        }

        /// <summary>
        /// In solo mode, a tower still under fog of war starts an analysis query instead of
        /// activating. Otherwise Jeremie's camp activates the tower by its universe ID, with this
        /// program as the source.
        /// </summary>
        public override void OnCmd_Exe()
        {
            if (energyTransmitMode == EnergyTransmitMode.combine)
            {
                CombineExe();
            }
            else
            {
                if (latestSoloTower != null)
                {
                    if (latestSoloTower.fow.IsFowEnabled())
                        CompositeAnomalyQueryFast("query_towerAnalysis");
                    else
                        Camps.jeremie.ActiverTour(latestSoloTower.GetComponent<Tour>().inUniverseID, true, TowerAttackType.NONE, this);
                }
                else
                    Debug.Log("latestSoloTower is null");
            }
            // Runs in both modes, after either branch.
            UpdateSoloTowersInfos();
        }

        /// <summary>
        /// Returns true when it is blocked and false when the send has started. Towers are checked
        /// in order, and the first failing one stops everything: a tower activated by XANA, out of
        /// action or not created gives an "unavailable" message, and one under fog of war gives an
        /// analysis query. With no loaded towers, the send starts directly.
        /// </summary>
        public bool CombineExe()
        {
            foreach (Tour c in graph.GetCombineEnabledTowers())
            {
                if (c.IsActivatedBy(Camp.XANA) || c.IsKo() || c.status != VirtualBuildStatus.created)
                {
                    CompositeDetailled(MSG.GetSentence("towerIsntAvailable"), this, true);
                    return true;
                }
                else if (c.fow.IsFowEnabled())
                {
                    CompositeAnomalyQueryFast("query_towerAnalysis");
                    return true;
                }
            }
            ASF_PlayOneShot(BanqueSonore.instance.data.energyCombineSend);
            graph.fondTour.Play("energieTourSend4", -1, 0f);
            graph.StartCoroutine(graph.ContinueCombineDelayed());
            return false;
        }

        /// <summary>
        /// Returns false when nothing happened. A call not coming from a command is ignored while
        /// the window is closed. withUpdate is false for batch callers, which then refresh the
        /// labels once at the end.
        /// </summary>
        public bool ShutdownTower(Tour _t, bool withUpdate, bool fromCmd)//retourne false si cas d'aucun effet
        {
            if (!fromCmd && !IsOpen()) return false;

            PushFront(false);

            switch (energyTransmitMode)
            {
                case EnergyTransmitMode.solo:
                    // Only towers holding some of Jeremie's energy can be shut down in solo mode.
                    // If XANA is regularly sending energy to this same tower on its supercomputer,
                    // the tower is refused with an anomaly.
                    if (_t.energyProfile.GetTauxByName(Camp.JEREMIE) > 0)
                    {
                        if (Camps.xana.utils.GetSendEnergyRegularlyTo(_t.GetSuperc()) == _t)
                        {
                            CompositeAnomaly(AnomalyString.theTowerBeingTakenByXana);
                            PlayOneShot(BanqueSonore.instance.data.skTransClearSelection);
                            return false;
                        }
                        else
                        {
                            graph.fondTour.Play("energieTourExtract", -1, 0f);
                            graph.toile.Raz(true);
                            // Gives Jeremie's energy back from the tower, then returns the tower
                            // to neutral if Jeremie had activated it.
                            _t.energyProfile.RendreEnergieCamp(Camp.JEREMIE);
                            if (_t.IsActivatedBy(Camp.JEREMIE))
                                _t.Desactiver(Camp.NEUTRE);

                            ASF_PlayOneShot(BanqueSonore.instance.data.energySoloTowerShutdown);
                        }
                    }
                    else
                    {
                        PlayOneShot(BanqueSonore.instance.data.skTransClearSelection);
                        return false;
                    }
                    latestSoloTower = null;
                    break;
                case EnergyTransmitMode.combine:
                    // Clears only the first block holding the tower. The shutdown sound plays even
                    // when no block matched.
                    foreach (EnergyCombineTourBloc b in graph.listeEnergyCombineTourBloc)
                    {
                        if (b.tour == _t)
                        {
                            b.Clear(false);
                            latestSoloTower = null;//c est d'ailleurs pas super ici
                            break;
                        }
                    }
                    PlayOneShot(BanqueSonore.instance.data.energyCombineTowerShutdown);
                    break;
            }

            //GRAPH

            graph.case1.Play("energieCase1AnmReverse", 0, 1f);
            graph.case2.Play("energieCase2AnmReverse", 0, 1f);

            if (withUpdate)
                UpdateTxtCiblage();

            return true;
        }

        /// <summary>
        /// Each tower is shut down without its own refresh, so the labels are redrawn a single time
        /// after the loop.
        /// </summary>
        public void ShutdownAll(bool fromCmd)
        {
            if (!fromCmd && !IsOpen())
                return;

            switch (energyTransmitMode)
            {
                case EnergyTransmitMode.solo:
                    AffSentence("shuttingSoloTower", MSGcolor.blue);
                    // Solo mode scans every tower in Tour.liste, not only the ones shown in
                    // blocks, and shuts down each one still holding Jeremie's energy.
                    foreach (Tour t in Tour.liste)
                        if (t.energyProfile.GetTauxByName(Camp.JEREMIE) > 0)
                            ShutdownTower(t, false, fromCmd);
                    latestSoloTower = null;
                    break;
                case EnergyTransmitMode.combine:
                    AffSentence("shuttingCombinedTower", MSGcolor.blue);
                    foreach (Tour t in graph.GetCombineEnabledTowers())
                        ShutdownTower(t, false, fromCmd);
                    break;
            }
            UpdateTxtCiblage();
        }

        /// <summary>
        /// Solo only, and only while open. It plays the extraction visuals and clears the
        /// selection. Unlike ShutdownTower, it makes no call on any tower's energy profile.
        /// </summary>
        public void Extraire()
        {
            if (IsOpen())
            {
                if (energyTransmitMode != EnergyTransmitMode.solo) return;

                if (latestSoloTower != null)
                {
                    PushFront(false);

                    //GRAPH

                    graph.fondTour.Play("energieTourExtract", -1, 0f);
                    graph.case1.Play("energieCase1AnmReverse", 0, 1f);
                    graph.case2.Play("energieCase2AnmReverse", 0, 1f);

                    PlayOneShot(BanqueSonore.instance.data.energySoloTowerShutdown);
                    graph.toile.Raz(true);
                    latestSoloTower = null;
                }
                UpdateTxtCiblage();
            }
        }

        /// <summary>
        /// Ignored in combine mode. With no tower selected yet, the tower is first looked up by its
        /// universe ID and selected. An ID of -1 logs an error, but the lookup still runs.
        /// </summary>
        public void SendEnergy(int tourIDuniv = -1)
        {
            if (IsOpen())
            {
                if (energyTransmitMode == EnergyTransmitMode.combine) return;

                if (latestSoloTower == null)
                {
                    if (tourIDuniv == -1)
                        Debug.LogError("cannot fix soloTower IDuniv missing, ID provided is -1");
                    SelectSoloTower(Tour.GetByUnivID(tourIDuniv, null, false));
                }

                // Only an element of type Tour gets the send animation and a completed web. Any
                // other element is dropped from the selection instead.
                if (latestSoloTower.elementType == ElementTypes.Tour)
                {
                    PushFront(false);

                    //GRAPH

                    graph.fondTour.Play("energieTourSend", -1, 0f);
                    graph.case1.Play("energieCase1Anm", -1, 0f);
                    graph.case2.Play("energieCase2Anm", -1, 0f);

                    PlayOneShot(BanqueSonore.instance.data.energySoloTowerSend);
                    graph.toile.Complete(true, true, false);
                }
                else
                {
                    latestSoloTower = null;
                    UpdateTxtCiblage();
                }
            }
        }

        /// <summary>
        /// The zoom sound plays only on the first selection, while "initialized" is still false.
        /// The matching solo block is selected and every other block is deselected.
        /// </summary>
        public void SelectSoloTower(Tour _t)
        {
            if (IsOpen())
            {
                if (!graph.mainAnm.GetBool("initialized"))
                    PlayOneShot(BanqueSonore.instance.data.sonEnergyTransfertZoom);
                graph.mainAnm.SetBool("initialized", true);

                latestSoloTower = _t;
                AffMultiple(MSG.GetWord("configTransfertTour") + " " + latestSoloTower.GetComponent<Tour>().GetDisplayableID_perSector(), MSGcolor.blue);
                UpdateTxtCiblage();

                PlayOneShot(BanqueSonore.instance.data.skTransSelect);

                foreach (EnergySoloTourBloc tourCible in graph.listeEnergySoloTourBloc)
                    if (tourCible.tour == _t)
                        tourCible.Select();
                    else
                        tourCible.Deselect();
            }
            else
                GestionnaireProcedures.Msg_pas_init_sansNom();
        }

        /// <summary>
        /// Refills the solo blocks in order. The first block takes the selected tower if Jeremie
        /// has not activated it yet, and the following blocks take towers from
        /// Camps.jeremie.GetActivatedTowers in order. Example: selected S not activated, list [A,
        /// B], three blocks: block 0 gets S and the index becomes 0, block 1 gets A (index 1),
        /// block 2 gets B (index 2). With no selection, block 0 gets A instead.
        /// </summary>
        private void UpdateSoloTowersInfos()
        {
            int soloTourIndex = -1; //c est pour savoir où mettre la main tour
            Tour[] towersActivatedByXana = Camps.jeremie.GetActivatedTowers();

            foreach (EnergySoloTourBloc tourS in graph.listeEnergySoloTourBloc)
            {
                tourS.Clear(false);

                if (latestSoloTower != null && !latestSoloTower.IsActivatedBy(Camp.JEREMIE) && soloTourIndex == -1)
                {
                    tourS.SetTower(latestSoloTower, 0);
                    soloTourIndex += 1;
                }
                else
                {
                    if (soloTourIndex == -1)
                        soloTourIndex = 0;

                    if (towersActivatedByXana.Length > soloTourIndex)
                    {
                        tourS.SetTower(towersActivatedByXana[soloTourIndex], 0);
                        soloTourIndex += 1;
                    }
                }
            }
        }

        public void UpdateBarreEnergie()
        {
            if (IsOpen())
                graph.barreVerte.fillAmount = Camps.jeremie.energyProvider.tauxACTUEL / maxE;
        }

        /// <summary>
        /// Runs after the delayed combine step and hands the target type and the loaded towers to
        /// the Megascan program on the SC OS. The window closes only if TryExecute returns true.
        /// </summary>
        public void ContinueCombine()
        {
            if (ProgramsF.GetAByOS<PrgMegascan>(OSTarget.SC).TryExecute(energyTargetType, graph.GetCombineEnabledTowers()))
            {
                CloseWin(false);
            }
        }

        /// <summary>
        /// Accepts only a surface tower activated by the neutral camp that has not been loaded yet.
        /// When four towers are already loaded, it returns without any message.
        /// </summary>
        public void SelectCombineTower(Tour _tour)
        {
            if (IsOpen())
            {
                //Vérification des conditions

                if (_tour.GetTerritoire().tType != TerritoireType.surface)
                {
                    CompositeDetailled(MSG.GetSentence("isNotUsingSurfaceTower"), this, true);
                    return;
                }
                else if (!_tour.IsActivatedBy(Camp.NEUTRE))
                {
                    CompositeDetailled(MSG.GetSentence("isNotUsingNeutralTower"), this, true);
                    return;
                }
                else
                {

                    foreach (Tour t in graph.GetCombineEnabledTowers())
                        if (t == _tour)
                        {
                            CompositeDetailled(MSG.GetWord("alreadyAdded"), this, true);
                            return;
                        }

                    if (graph.GetCombineEnabledTowers().Length == 4)
                        return;
                }

                if (!graph.mainAnm.GetBool("initialized"))
                    PlayOneShot(BanqueSonore.instance.data.sonEnergyTransfertZoom);
                graph.mainAnm.SetBool("initialized", true);

                PlayOneShot(BanqueSonore.instance.data.energyCombineTowerLoad);

                latestSoloTower = _tour;
                UpdateTxtCiblage();

                int powerLvl = 0;
                foreach (Tour t in graph.GetCombineEnabledTowers())
                    if (t.GetTerritoire() == _tour.GetTerritoire())
                        break;
                    else
                        powerLvl += 1;

                // The tower goes into the first combine block that has no tower.
                EnergyCombineTourBloc tourCombine = null;
                foreach (EnergyCombineTourBloc b in graph.listeEnergyCombineTourBloc)
                    if (b.tour == null)
                    {
                        tourCombine = b;
                        break;
                    }
                tourCombine.SetTowerData(_tour);

                AffMultiple(MSG.GetWord("configTransfertTourC") + " - " + latestSoloTower.GetComponent<Tour>().GetTerritoire().GetTranslatedName() + " " + latestSoloTower.GetComponent<Tour>().GetDisplayableID_perSector(), MSGcolor.blue);
            }
            else
                GestionnaireProcedures.Msg_pas_init_sansNom();
        }

        /// <summary>
        /// Surface towers are ignored. Any solo or combine block holding the tower is shut down
        /// with a refresh, but since fromCmd is false, this only has an effect while the window is
        /// open.
        /// </summary>
        public void OnSkidUndock(Tour _tour)
        {
            if (_tour.territoire.tType == TerritoireType.surface)
                return;

            EnergySoloTourBloc[] soloTours = graph.listeEnergySoloTourBloc;
            for (int index_tour = 0; index_tour < soloTours.Length; index_tour++)
            {
                EnergySoloTourBloc b = soloTours[index_tour];
                if (b != null && b.tour != null && b.tour == _tour)
                    ShutdownTower(b.tour, true, false);
            }

            EnergyCombineTourBloc[] combineTours = graph.listeEnergyCombineTourBloc;
            for (int index_tour = 0; index_tour < combineTours.Length; index_tour++)
            {
                EnergyCombineTourBloc b = combineTours[index_tour];
                if (b != null && b.tour != null && b.tour == _tour)
                    ShutdownTower(b.tour, true, false);
            }
        }

        /// <summary>
        /// Shuts down every non-surface tower of the disconnected supercomputer held in a solo or
        /// combine block. The fromCmd false guard in ShutdownTower applies here too.
        /// </summary>
        public void OnShellDisconnected(Supercalculateur _world)
        {
            foreach (EnergySoloTourBloc b in graph.listeEnergySoloTourBloc)
                if (b != null && b.tour != null && b.tour.GetSuperc() == _world && b.tour.GetTerritoire().tType != TerritoireType.surface)
                    ShutdownTower(b.tour, true, false);

            foreach (EnergyCombineTourBloc b in graph.listeEnergyCombineTourBloc)
                if (b != null && b.tour != null && b.tour.GetSuperc() == _world && b.tour.GetTerritoire().tType != TerritoireType.surface)
                    ShutdownTower(b.tour, true, false);
        }

        /// <summary>
        /// Only refreshes labels and blocks, so the target label and solo list drop towers that no
        /// longer qualify.
        /// </summary>
        public void OnAnyTowerDestroyed()
        {
            UpdateTxtCiblage();
        }

        public void OnAnyTowerDeactivated()
        {
            UpdateTxtCiblage();
        }
    }
}

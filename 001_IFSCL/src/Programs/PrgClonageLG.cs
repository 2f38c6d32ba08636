/*
 * Runs the clone window. A warrior to copy and target coordinates are chosen, either by the user
 * or through PreSelectAndExecute. VirtClone checks them, requests energy and starts the clonageSim
 * individual scanner, and OnCompleteScannerIndiv then creates a guide named "clone" at those
 * coordinates. cloneStatus goes from notCreated to inCreation to created and gates most actions;
 * CRDclonage, lwSelected and lGuide are the shared state. While the clone exists, UpdateTimers
 * mirrors its position and walk animation each tick, and DoAnalysis, TryFollow and StopMove make
 * it follow another guide or halt. Closing runs OnCloseStarted, which calls EndClone and refunds
 * energy, then OnCloseFinished, which resets everything through Raz_FromRestart.
 */
using UnityEngine;
using UnityEngine.UI;
using IFSCL.AbstractWorld;
using IFSCL.VirtualWorld;

namespace IFSCL.Programs
{
    public class PrgClonageLG : ProgramsF
    {
        /// <summary>
        /// Window component fetched in Initialisation; it holds every text field and animator
        /// updated here, so the window methods need Initialisation to have run first.
        /// </summary>
        public FClonageLGPrefab graph;
        // A new game has no clone: VirtClone asks for notCreated (only a restart set it before).
        public VirtualBuildStatus cloneStatus = VirtualBuildStatus.notCreated;
        /// <summary>
        /// True while the clone follows a target set by TryFollow; StopMove clears it, and
        /// Switch_MoveAnalysisStop reads it to choose between stopping and analysing.
        /// </summary>
        public bool autoMove;
        /// <summary>
        /// Destination of the next clone. Null means none is chosen, which VirtClone and
        /// OnCompleteScannerIndiv reject; OnOpenStarted sets it to null on every opening.
        /// </summary>
        public CRDManager CRDclonage = new CRDManager();
        /// <summary>
        /// Guide created by OnCompleteScannerIndiv; EndClone and Raz_FromRestart set it back to
        /// null.
        /// </summary>
        public LyokoGuide lGuide;
        /// <summary>
        /// Warrior being copied; its character string becomes the guide's cloneFrom and is the last
        /// follow candidate in DoAnalysis.
        /// </summary>
        public LyokoGuerrier lwSelected;
        /// <summary>
        /// When true, OnCompleteScannerIndiv runs DoAnalysis right after creating the clone and
        /// then clears it.
        /// </summary>
        public bool analysisAfterVirt;
        /// <summary>
        /// Records that the walk crossfade was already requested, so UpdateTimers does not restart
        /// it on every tick.
        /// </summary>
        public bool playingWalk;
        /// <summary>
        /// Warrior queued by PreSelectAndExecute while the window was closed; OnOpenFinished uses
        /// it to start the clone.
        /// </summary>
        public LyokoGuerrier DoCloneOnOpened;

        public static CodeStudyProgression study =
            new CodeStudyProgression(StudyConfigName.clonage);

        public override void Execution(bool withErrorMessage = true, bool _direct = false)
        {
            // Links the clonageSim scanner window to this program before the base opening logic
            // runs.
            PrgScannerIndiv.GetSpecific(ScannerIndivType.clonageSim, OSTarget.SC).graph.
            SetLinkedAction(this, false);

            base.Execution(withErrorMessage);
        }

        public override void Raz_FromRestart()
        {
            // Puts every field back to its no-clone state; OnCloseFinished also calls this, so
            // each closing forgets the selection, destination and pending requests.
            cloneStatus = VirtualBuildStatus.notCreated;
            lwSelected = null;
            CRDclonage = null;

            // The guide is devirtualised before the reference is dropped; after the next line
            // nothing here points at it.
            if (lGuide != null)
                lGuide.Devirtualiser(false, DematerOriginType.KILL);
            lGuide = null;

            // Refunds the energy profile.
            energyProfile.RendreEnergie();

            // Animator calls are skipped when the window object is missing or inactive.
            if (graph && graph.isActiveAndEnabled)
            {
                graph.mainArrowAnimator.Play("clonageWindow_idleStart", -1, 0f);
                graph.dna.Play("adnOff");
                graph.dna1.Play("adnOff");
            }
            
            IFSCL.AbstractWorld.Clonage3D.Instance.Hide();
            DoCloneOnOpened = null;
            analysisAfterVirt = false;
            playingWalk = false;

        }

        public override void UpdateTimers()
        {
            if (!IsOpen() || cloneStatus != VirtualBuildStatus.created)
                return;

            // Shows the guide's local x and z, e.g. a local position (12, 0, -3) gives "12,-3".
            graph.coords.text = lGuide.transform.localPosition.x + "," +
                                lGuide.transform.localPosition.z;

            if (playingWalk)
            {
                // Once the guide stops or its RVO controller is locked, the window is asked to run
                // backToIdle after 2 seconds and the flag is cleared, so this fires once per walk.
                if (lGuide.rvoController.locked || !lGuide.isMoving)
                {
                    //On passe la priorité d'état à 1
                    graph.Invoke("backToIdle", 2.0f);
                    playingWalk = false;
                }
            }

            // Starts the walk crossfade once each time movement begins; the flag blocks a new
            // crossfade on later ticks until the stop check above clears it.
            if (!playingWalk && lGuide.isMoving)
            {
                Clonage3D.Instance.model3dAnimator.CrossFade("HumanoidWalk", 0.5f);
                playingWalk = true;
            }
        }

        public void TryLocate()
        {
            if (!IsOpen() || cloneStatus != VirtualBuildStatus.created)
                return;

            // Runs the VMap program without its error message, then starts a search at the clone
            // guide's coordinates.
            ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).Execution(false);
            ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).StartResearch(CRDManager.C(lGuide, true));
        }

        public void SetCRD(CRDManager _crd)
        {
            //Si LW attendu
            if (_crd.GetLyokoGuerrier() != null)
            {
                // A destination tied to a warrior needs that warrior virtualised, and one tied to
                // a vehicle needs it materialised; otherwise erreurCoord is shown and CRDclonage
                // stays unchanged.
                if (!_crd.GetLyokoGuerrier().IsVirt())
                {
                    Aff("erreurCoord", MSGcolor.red);
                    CompositeDetailled("erreurCoord", this);
                    return;
                }
            }

            //Si contexte vehicule mal configuré
            if (_crd.GetVehicle() != null && !_crd.GetVehicle().IsMater())
            {
                Aff("erreurCoord", MSGcolor.red);
                CompositeDetailled("erreurCoord", this);
                return;
            }

            // No cloneStatus check here, so a new destination set while a clone exists only
            // matters for the next creation.
            CRDclonage = _crd;
            
            PlayOneShot(BanqueSonore.instance.data.sonConfirmSector);
            UpdateCases_TXT();
        }

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FClonageLGPrefab>();
            // Links the window to the clone procedure, which OnOpenStarted initialises and
            // OnCloseStarted terminates.
            procedureLink = GestionnaireProcedures.clone;
            
            IFSCL.AbstractWorld.Clonage3D.Instance.Hide();
            
            // Energy profile with the cloneae cost; it is refunded through RendreEnergie on failed
            // creation, on close and on reset.
            energyProfile = new EnergieNeeder(DepensesEnergetiques.cloneae, 0, "");

            DoCloneOnOpened = null;
            analysisAfterVirt = false;
        }

        public override void OnOpenFinished()
        {
            //SI on a demandé le clone de qqn alors que la fenetre etait fermée
            if (DoCloneOnOpened != null)
            {
                // Completes a clone queued while the window was closed. The transfer mode must be
                // virtual; otherwise only an anomaly is shown.
                if (!VarG.otherData.transferPtcModeVirtual)
                {
                    CompositeAnomaly(AnomalyString.transferPtcMustBeVirtual);
                }
                else
                {
                    // OnOpenStarted has just set CRDclonage to null, so the destination is set
                    // here to Aelita's coordinates before VirtClone checks it.
                    CRDclonage = CRDManager.C(VarG.aelita, false);

                    //On select le LW
                    SetCloneLW(DoCloneOnOpened);
                    //On lance la création (le CRD est automatique)
                    VirtClone();
                }
            }

            base.OnOpenFinished();
        }

        public void Switch_MoveAnalysisStop()
        {
            // One action for both states: stop the current follow, or start an analysis that picks
            // a target.
            if (autoMove)
            {
                StopMove();
            }
            else
            {
                DoAnalysis();
            }
        }

        public override void OnCloseStarted(bool direct = false)
        {
            // Ends the procedure started in OnOpenStarted.
            procedureLink.Terminer(true);

            if (Clonage3D.Instance.model3dAnimator != null)
            {
                Clonage3D.Instance.model3dAnimator.CrossFade("HumanoidIdle", 0.3f);
                playingWalk = false;
            }

            // Passes true so EndClone skips CloseWin, since the window is already closing.
            EndClone(true);
            energyProfile.RendreEnergie(true, true);
        }

        //ETAPE 3 SUR 3 : on exécute les procédures de fermeture pour laisser la place à celle de fermerie finale qui est lancée par d'autres
        public override void OnCloseFinished()
        {
            //On en profite pour reset la fenetre et fermer le clone
            Raz_FromRestart();

            // Runs after Raz_FromRestart, so the reset is done before the base close logic.
            base.OnCloseFinished();
        }

        public void DoAnalysis()
        {
            if (!IsOpen() || cloneStatus != VirtualBuildStatus.created)
                return;

            // Needs a created clone; lwSelected was set before creation, so its character is
            // available below.
            lGuide.LaunchCloneAnalysis();

            // Targets are tried in order: gardien, meduse, then the copied warrior's character.
            // The && chain stops at the first TryFollow that succeeds; if none shares the clone's
            // territory, a "targets missing" line is shown and movement stops.
            if (!TryFollow("gardien") && !TryFollow("meduse") && !TryFollow(lwSelected.character.ToString()))
            {
                AffMultiple(
                    VarG.twoPointsIndispo + MSG.GetWord("ciblePlural") + " == " + MSG.GetWord("missing"),
                    MSGcolor.grey);

                StopMove();
            }
        }

        /// <summary>
        /// Essaye de set le guide sur l'lw demandé
        /// </summary>
        /// <param name="charaName"></param>
        /// <returns></returns>
        public bool TryFollow(string charaName)
        {
            // A name counts only if IdentifyGuide finds a guide for it and that guide is in the
            // same territoire as the guide named clone. E.g. TryFollow("meduse") with meduse in
            // another territory returns false and changes nothing.
            Debug.Log("TryFollow " + charaName);

            //Si ce n'est pas un bad guy et si sur le meme sector...
            if (LyokoGuide.IdentifyGuide(charaName) != LyokoGuide.NO_LW &&
                LyokoGuide.GetByID(LyokoGuide.IdentifyGuide(charaName)).territoire ==
                LyokoGuide.GetByID(LyokoGuide.IdentifyGuide("clone")).territoire)
            {
                // Sets the target guide as the objective before enabling the RVO controller and
                // starting the move.
                lGuide.SetObjectif(LyokoGuide.GetByID(LyokoGuide.IdentifyGuide(charaName)), false);

                graph.targetTextFieldAnimator.Play("clonageLoadTarget", -1, 0f);
                graph.target.text = MSG.GetWord("cible") + VarG.twoPoints +
                                    RefLyokoLife.Get(charaName).nomTraduit.ToUpper();
                lGuide.EnableRvoController();
                lGuide.StartMove();
                AffMultiple(MSG.GetWord("activated") + VarG.twoPoints + MSG.GetWord("cloneMove"),
                    MSGcolor.blue);

                graph.mainArrowAnimator.Play("clonageWindow_loop", -1);
                graph.dna.Play("adnGreenAnim");
                graph.dna1.Play("adnGreenAnim");

                // Marks the follow as active so that StopMove and Switch_MoveAnalysisStop act on
                // it.
                autoMove = true;

                return true;
            }
            else
            {
                return false;
            }
        }

        public void UpdateCases_TXT()
        {
            // Builds the line from two optional parts: the warrior name (or the cloneSelect
            // prompt), then " // " and the target name when CRDclonage is set. E.g. with no
            // warrior and no destination, only the cloneSelect word is shown.
            if (lwSelected != null)
            {
                if (CRDclonage != null)
                {
                    graph.selectInfo.text = lwSelected.nomTraduit.ToUpper() + " // " + MSG.GetWord("cible") +
                                            VarG.twoPoints + CRDclonage.GetObjectName(true);
                }
                else
                {
                    graph.selectInfo.text = lwSelected.nomTraduit.ToUpper();
                }
            }
            else
            {
                if (CRDclonage != null)
                {
                    graph.selectInfo.text = MSG.GetWord("cloneSelect") + " // " + MSG.GetWord("cible") +
                                            VarG.twoPoints + CRDclonage.GetObjectName(true);
                }
                else
                {
                    graph.selectInfo.text = MSG.GetWord("cloneSelect");
                }
            }

            graph.targetTextFieldAnimator.Play("clonageLoadTarget", -1, 0f);
        }

        public override void OnOpenStarted()
        {
            //ETAT PAR DEFAUT
            procedureLink.Initialiser(osTarget);
            // Each opening restores the default display and sets CRDclonage to null; a caller that
            // needs a destination sets it afterwards, as OnOpenFinished does.
            IFSCL.AbstractWorld.Clonage3D.Instance.Show();
            
            CRDclonage = null;
            if (Clonage3D.Instance.model3dAnimator != null)
            {
                Clonage3D.Instance.model3dAnimator.Play("HumanoidIdle");
            }

            graph.coords.text = "0000,0000";
            graph.loc.text = "---";
            graph.target.text = "---";
            UpdateCases_TXT();
            graph.mainArrowAnimator.Play("clonageWindow_idleStart", -1, 0f);
            graph.dna.Play("adnOff");
            graph.dna1.Play("adnOff");
        }

        public PrgClonageLG(params object[] args) : base(args)
        {
        }

        public void OnSkidChangeSector(Territoire _skidSector)
        {
            // A skid sector change only ends a clone that sits on a Replika in another territory.
            EndIfCloneWasOnReplika(_skidSector);
        }

        public override void OnSkidDemater()
        {
            // Passing null ends any created clone, wherever it is.
            EndIfCloneWasOnReplika(null);
        }

        public override void OnCompleteScannerIndiv()
        {
            //Si aucun clone n'existe encore
            if (LyokoGuide.IdentifyGuide("clone") == LyokoGuide.NO_LW)
            {
                // Acts only when no guide named clone exists. The destination is checked again at
                // completion because SetCRD and the skid state can change during the scan. Each
                // rejection refunds energy and resets cloneStatus to notCreated, so VirtClone can
                // be called again.
                PushFront();

                //SI configuration to create is still NULL
                if (CRDclonage == null)
                {
                    CompositeDetailled("erreurCoord", this);
                    energyProfile.RendreEnergie();
                    cloneStatus = VirtualBuildStatus.notCreated;
                    return;
                }

                //Si LW attendu
                if (CRDclonage.GetSuperc().IsReplika())
                {
                    //Si le skid n'est pas matérialisé sur le territoire visé
                    if (!VarG.skidbladnir.IsMater() ||
                        VarG.skidbladnir.GetGuide().GetTerritoire() != CRDclonage.GetTerritoire())
                    {
                        CompositeDetailled("erreurCoord", this);
                        energyProfile.RendreEnergie();
                        cloneStatus = VirtualBuildStatus.notCreated;
                        return;
                    }
                }

                //SI net___work OU pas assez rempli => PUP
                if (CRDclonage.GetTerritoire().tType == TerritoireType.reseau ||
                    CRDclonage.GetTerritoire().GetStatus() == VirtualBuildStatus.notCreated)
                {
                    CompositeDetailled("erreurCoord", this);
                    energyProfile.RendreEnergie();
                    cloneStatus = VirtualBuildStatus.notCreated;
                    return;
                }

                //Si OK, on crée l'instance
                lGuide = LyokoGuide.Create("clone", CRDclonage, 0, true, false, false);
                lGuide.cloneFrom = lwSelected.character.ToString();

                //Actions de la Fenêtre de Status
                cloneStatus = VirtualBuildStatus.created;
                Aff("cloneCreate", MSGcolor.blue);
                graph.loc.text = lGuide.GetSuperc().nom.ToUpper() + "/" +
                                 lGuide.GetTerritoire().GetTranslatedName().ToUpper();
                graph.mainArrowAnimator.Play("clonageWindow_idle", -1, 0f);
                graph.dna.Play("adnBlueAnim");
                graph.dna1.Play("adnBlueAnim");

                PlayOneShot(BanqueSonore.instance.data.clonageConfirm);

                //Actions des autres fenêtres
                //AppChargement
                ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).Execution(false);
                ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).StartResearch(CRDManager.C(lGuide, true));

                //Si on a des instructions après la création du clone, on les demande
                if (analysisAfterVirt)
                {
                    DoAnalysis();
                }

                // Cleared whether or not the analysis ran, so a later manual creation does not
                // start one.
                analysisAfterVirt = false;
            }
        }

        //---------- ETAT 1 : EN CREATION ------
        //On modifie les paramètres du Clone pour la création suivante
        public void SetCloneLW(LyokoGuerrier _lg)
        {
            //SI LW sur la grille
            if (_lg.isKnownFromSC && _lg.character != CharacterBase.taldalor && _lg.character != CharacterBase.waldo)
            {
                // Only warriors known from SC, other than taldalor and waldo, can be chosen, and
                // only while cloneStatus is notCreated; during creation or while a clone exists,
                // the selection is locked.
                Debug.Log("SetCloneLW " + _lg.nomTraduit);

                PushFront(false);

                //Si activé
                if (cloneStatus != VirtualBuildStatus.notCreated)
                {
                    Aff("cloneErreur2", MSGcolor.red);
                    CompositeDetailled("cloneErreur2", this);
                    return;
                }

                lwSelected = _lg;
                // Changes the 3D model to the selected warrior.
                Clonage3D.Instance.SetCloneLw(lwSelected);

                AffMultiple(MSG.GetWord("selection") + VarG.twoPoints + _lg.nomTraduit,
                    MSGcolor.blue);

                UpdateCases_TXT();
            }
            else
            {
                CompositeDetailled("clonageImpossibleIncomp", this);
            }
        }

        public void ConfirmBackToIdle()
        {
            // Crossfades to idle only if the guide is still stopped or locked when this is called;
            // a guide that moved again keeps walking.
            if (lGuide == null)
            {
                return;
            }
            
            if (lGuide.rvoController.locked || !lGuide.isMoving)
            {
                Clonage3D.Instance.model3dAnimator.CrossFade("HumanoidIdle", 0.3f);
            }
        }        

        //Termine le clone si le lien avec le skid est perdu
        private void EndIfCloneWasOnReplika(Territoire _skidSector = null)
        {
            // Only a created clone is affected. Both branches report linkToSkidLostClone and call
            // EndClone(false), which also closes the window.
            if (cloneStatus == VirtualBuildStatus.created)
            {
                if (_skidSector != null)
                {
                    //On tue le clone uniquement si le LW est présent dans un SC Replika et différent de celui du skid
                    if (lGuide.GetSuperc().IsReplika() && _skidSector != lGuide.GetTerritoire())
                    {
                        PrgAnomaly.ExecutionSentence("linkToSkidLostClone", false, osTarget);
                        EndClone(false);
                    }
                }
                else
                {
                    PrgAnomaly.ExecutionSentence("linkToSkidLostClone", false, osTarget);
                    EndClone(false);
                }
            }
        }

        public void VirtClone()
        {
            //Si déjà en création
            if (cloneStatus == VirtualBuildStatus.inCreation)
            {
                Aff("cloneErreurInCreation", MSGcolor.red);
                CompositeDetailled("cloneErreurInCreation", this);
                return;
            }

            //Si pas vide
            if (cloneStatus != VirtualBuildStatus.notCreated)
            {
                Aff("cloneErreur2", MSGcolor.red);
                CompositeDetailled("cloneErreur2", this);
                return;
            }

            if (lwSelected == null)
            {
                Aff("noLwSelected", MSGcolor.red);
                CompositeDetailled("noLwSelected", this);
                return;
            }

            //Si CRDclonage n'est pas défini
            if (CRDclonage == null)
            {
                Aff("erreurCoord", MSGcolor.red);
                CompositeDetailled("erreurCoord", this);
                return;
            }

            //Si LW attendu
            if (CRDclonage.GetLyokoGuerrier() != null)
            {
                // The targeted warrior must be virtualised and must not be in Carthage.
                if (!CRDclonage.GetLyokoGuerrier().IsVirt())
                {
                    Aff("erreurCoord", MSGcolor.red);
                    CompositeDetailled("erreurCoord", this);
                    return;
                }

                //Si contexte où carthage visé
                if (CRDclonage.GetLyokoGuerrier().GetGuide(true).GetTerritoire() == VarG.carthage)
                {
                    Aff("erreurCoord", MSGcolor.red);
                    CompositeDetailled(MSG.GetSentence("clonesForbidCarthage"), this, true);
                    return;
                }
            }

            //Si CRD erroné
            if (CRDclonage.GetTerritoire() == VarG.carthage)
            {
                Aff("erreurCoord", MSGcolor.red);
                CompositeDetailled(MSG.GetSentence("clonesForbidCarthage"), this, true);
                return;
            }

            //Si contexte vehicule mal configuré
            if (CRDclonage.GetVehicle() != null && !CRDclonage.GetVehicle().IsMater())
            {
                Aff("erreurCoord", MSGcolor.red);
                CompositeDetailled("erreurCoord", this);
                return;
            }

            //Si transfert en cours => Anomalie
            if (ProgramsF.GetAByOS<PrgCarthageDataFlux>(OSTarget.SC).T_Intervale.IsRunning() ||
                TerritoireCarthage.carthageInterfaceUser != null)
            {
                ProgramsF.GetAByOS<PrgTransition>(OSTarget.SC).CompositeAnomaly(
                    MSG.GetWord("Mmater") + VarG.twoPoints + MSG.GetWord("indispo"),
                    MSG.GetAnomaly("impoInterfaceUtilisation"));

                return;
            }

            //Si on peut financer l'énergie...
            if (!AskForEnergyAndSEND(true))
            {
                return;
            }

            PushFront(false);

            //On demande l'analyse de l'objet sur le LW
            PrgScannerIndiv.GetSpecific(ScannerIndivType.clonageSim, OSTarget.SC).Execution(true);

            // Set after the scan has started; it makes a second VirtClone fail with
            // cloneErreurInCreation and locks SetCloneLW.
            cloneStatus = VirtualBuildStatus.inCreation;
        }

        /// <summary>
        /// Gère l'arret des mouvements yd'un clone existant
        /// </summary>
        public void StopMove()
        {
            if (!IsOpen() || cloneStatus != VirtualBuildStatus.created)
                return;

            // Acts only while a follow is active; it restores the created-idle display (blue DNA,
            // empty target) and stops the guide.
            if (autoMove)
            {
                if (Clonage3D.Instance.model3dAnimator.isActiveAndEnabled)
                {
                    Clonage3D.Instance.model3dAnimator.CrossFade("HumanoidIdle", 0.3f);
                }
                playingWalk = false;

                autoMove = false;
                graph.mainArrowAnimator.Play("clonageWindow_idle", -1);
                graph.dna.Play("adnBlueAnim");
                graph.dna1.Play("adnBlueAnim");

                graph.targetTextFieldAnimator.Play("clonageLoadTarget", -1, 0f);
                graph.target.text = "---";
                AffMultiple(MSG.GetWord("deactivated") + VarG.twoPoints + MSG.GetWord("cloneMove"),
                    MSGcolor.blue);

                if (lGuide != null)
                {
                    lGuide.StopMove(true, false);
                }
            }
        }

        //ETAPE 2 SUR 3 : On ferme effectivement la fenêtre
        public void EndClone(bool appelDepuisFermeture = false)
        {
            //Si le Clone n'a pas été créée, on ne fait rien
            if (cloneStatus == VirtualBuildStatus.notCreated)
                return;

            //Si l'instance est déjà morte, on ne touche pas
            if (LyokoGuide.IdentifyGuide("clone") != LyokoGuide.NO_LW &&
                LyokoGuide.GetByID(LyokoGuide.IdentifyGuide("clone")).status != VirtualBuildStatus.inDestruction)
                LyokoGuide.GetByID(LyokoGuide.IdentifyGuide("clone")).Devirtualiser(false, DematerOriginType.KILL);

            // Runs for inCreation and created states. The clone is found by name, not through
            // lGuide, and one already in inDestruction is left alone. cloneStatus is not reset
            // here; Raz_FromRestart does that when the close finishes.
            lGuide = null;

            // From OnCloseStarted (true), the window is already closing, so CloseWin is skipped.
            if (!appelDepuisFermeture)
            {
                //On ferme l'appli lancée par le programme s'il elle n'a pas été fermée elle-même
                CloseWin(false);
            }
        }

        //Sélectionne le LW et lance la création du clone, en ouvrant la fenêtre si besoin
        public void PreSelectAndExecute(LyokoGuerrier lgg)
        {
            // Both branches set analysisAfterVirt, so DoAnalysis runs as soon as the clone is
            // created.
            Debug.Log("CLONAGE PreSelectAndExecute " + lgg.nomTraduit);

            //Si la fenetre est déjà ouverte
            if (IsOpen())
            {
                // With the window open, this does the same as OnOpenFinished: it checks the
                // transfer mode, sets Aelita's coordinates, selects the warrior and calls
                // VirtClone.
                if (!VarG.otherData.transferPtcModeVirtual)
                {
                    CompositeAnomaly(AnomalyString.transferPtcMustBeVirtual);
                }
                else
                {
                    CRDclonage = CRDManager.C(VarG.aelita, false);

                    //On applique la sélection
                    SetCloneLW(lgg);
                    analysisAfterVirt = true;

                    VirtClone();
                }
            }
            else
            {
                //On stocke le LW et on ouvre la fenetre
                DoCloneOnOpened = lgg;
                analysisAfterVirt = true;
                Execution(true);
            }
        }
    }
}

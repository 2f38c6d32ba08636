/*
 * Drives the window that follows the pending virtual builds in VirtualBuild.buildsCalled through
 * two phases. While isBuilding is true and waitForFinalConfirm false, the periodic updates check
 * the build status of territories, the skid garage, Carthage and the Skidbladnir, calling
 * CallError on any blocking state. Once the VirtualBuild readiness check reports every window
 * ready, the updates switch to the waiting phase. Confirm acts only in that phase: it re-validates
 * the submitted parameters with DoBuildListHaveErrors, creates territories, maze and garage,
 * materializes the Skidbladnir or navskids, starts the Carthage code generation when Carthage was
 * rebuilt, and closes the window. The scanner-driven methods run the same validation silently to
 * set the ready-to-compile state.
 */
using UnityEngine;
using TMPro;

using IFSCL.VirtualWorld;
using IFSCL.Skid;
using IFSCL.UI;

using Cinemachine;
using UnityEngine.Rendering;
using UnityEngine.XR;

namespace IFSCL.Programs
{
    public class PrgVirtualBuilder: ProgramsF //Fenetre affichant les créations virtuelles en cours.
    {
        /// <summary>
        /// View component taken from the window object in ConfigWindow; the update and confirm
        /// paths dereference it, so ConfigWindow has to run before them.
        /// </summary>
        public FVirtualBuilderPrefab graph;

        /// <summary>
        /// Together with waitForFinalConfirm it gates the status polling, which runs while this is
        /// true and the other is false. Reaching the ready state sets this to false, so polling
        /// stops on the next tick.
        /// </summary>
        public bool isBuilding = false;

        /// <summary>
        /// Set to true by the update methods when every window is ready; Confirm returns at once
        /// while it is false.
        /// </summary>
        public bool waitForFinalConfirm = false; //Lorsque le temps nécessaire aux créations est écoulés, le programme VirtualBuilder arrêtent les travaux en attendant de recevoir la validation pour finaliser les créations.

        #region System

        public virtual void Start() //Initialisation lorsque le programme est instancié, avant l'appel de l'OS. Ne PAS supprimer ce void !!
        {
            InitMessages();
        }

        /// <summary>
        /// Initialisation runs before GetComponent, so the window object is prepared first. Every
        /// call replaces energyProfile with a new EnergieNeeder for DepensesEnergetiques.build.
        /// </summary>
        public virtual void ConfigWindow (FContentPrefab fenetreGameObject) //Configruation et assignation des gameObject de la fenêtre.
        {
            Initialisation(fenetreGameObject);

            graph = fenetreGameObject.GetComponent<FVirtualBuilderPrefab>();

            VirtualBuild.RAZ_AllVb(false);

            
            energyProfile = new EnergieNeeder(DepensesEnergetiques.build, 1, "tskid");
        }

        public virtual void CloseProgram() //Fermeture complète du programme. Ex: la fenêtre est configurée pour revenir à l'accueil d'Aelita, puis ProgramClose est appelée, afin que tout les programmes se ferment.
        {
            CloseWin(false);
        }

        #endregion

        public virtual void UpdateValue() //S'actualise environ 10/20 fois par secondes. Ne PAS supprimer cette fonction même si elle est vide ! (notamment utile pour les CloseProgram)
        {
            if (IsOpen(false) == false)
            {
                return; //Ignore le reste si la fenêtre est fermée.
            }

            #region Refresh barres de Chargement 

            // The bars are refreshed on every tick while the window is open, even when no build is
            // pending.
            FillersUpdate();

            #endregion

            // With an empty buildsCalled nothing below runs and neither flag changes.
            if (VirtualBuild.buildsCalled.Count > 0)
            {
                if (waitForFinalConfirm == false && isBuilding == true)
                {
                    //En cours de compilation, il faut vérifier le statut de chaque fenêtre (virtualBuild) jusqu'à ce que tous les VB soient "created".

                    if (VirtualBuild.NeedLyokoWindow() == true)
                    {
                        // Any territory in incompatible status aborts the tick through CallError
                        // before the skid checks or the readiness test are reached.
                        foreach (Territoire _t in VarG.scLyoko.listeTerritoires)
                        {
                            if (_t.GetStatus() == VirtualBuildStatus.incompatible) //En cas de problèmes sur la création de la aire de jeux, la carthage virtuelle n'a pas été créée et est dans le status "incompatible".
                            {
                                CallError();
                                return;
                            }
                        }
                    }

                    // The skid and navskid checks are exclusive: navskid requirements are tested
                    // just when the skid window is not needed.
                    if (VirtualBuild.NeedSkidWindow() == true)
                    {
                        if (VarG.garageSkid.GetStatus() == VirtualBuildStatus.notCreated || VarG.garageSkid.GetStatus() == VirtualBuildStatus.inDestruction ||
                            VarG.carthage.GetStatus() == VirtualBuildStatus.notCreated || VarG.carthage.GetStatus() == VirtualBuildStatus.notCreated)
                        {
                            CallError();
                            return;
                        }
                    }
                    else if (VirtualBuild.NeedNavskidWindow() == true)
                    {
                        // For navskids the garage must be neither notCreated nor incompatible, and
                        // Carthage neither notCreated nor inCreation. The Skidbladnir must be
                        // created and docked with SeaVehicleDockType.tower. Any single failing
                        // condition calls CallError.
                        if (VarG.garageSkid.GetStatus() == VirtualBuildStatus.notCreated || VarG.garageSkid.GetStatus() == VirtualBuildStatus.incompatible ||
                            VarG.carthage.GetStatus() == VirtualBuildStatus.notCreated || VarG.carthage.GetStatus() == VirtualBuildStatus.inCreation ||

                            VarG.skidbladnir.GetStatus() != VirtualBuildStatus.created || VarG.skidbladnir.dockedType != SeaVehicleDockType.tower)
                        {
                            CallError();
                            return;
                        }
                    }

                    // Transition to the waiting phase, in order. Set waitForFinalConfirm, stop the
                    // building loop sound and play the fade. Clear isBuilding so the polling above
                    // stops. End the main and separated wait bars, then call Updating and play the
                    // window animation.
                    if (VirtualBuild.CheckWindowsStateOnTime() == true) //Toutes les fenêtres sont maintenant créées et doivent donc attendre l'autorisation pour la phase 2.
                    {
                        waitForFinalConfirm = true;

                        graph.audioSourceBuildingLoop.Stop();
                        ASF_PlayOneShot(BanqueSonore.instance.data.buildWaitForConfirmFading, 330f);

                        isBuilding = false;
                        graph.infiniteWaitBar.FinishInfiniteWait(false);
                        foreach (InfiniteWaitBar _iwb in graph.infiniteWaitBarSeparated)
                        {
                            _iwb.StopInfiniteWait(false);
                        }

                        Updating();

                        graph.animator.Play("\n");
                    }
                }
            }
        }

        /// <summary>
        /// Entry point from the agenda; it recomputes the timers through UpdateTimers.
        /// </summary>
        public void CheckFromAgenda()
        {
            UpdateTimers();
        }

        /// <summary>
        /// Same polling as UpdateValue, with three differences. The open test uses IsOpen(true),
        /// readiness is read from VirtualBuild.CheckWindowsStateBack, and the separated wait bars
        /// are stopped from index 1 onward, leaving element 0 as it is.
        /// </summary>
        public virtual void UpdateValueAlways() //S'actualise environ 10/20 fois par secondes. Peut importe si la fenêtre est fermée ou non.
        {
            if (IsOpen(true) == false)
            {
                return; //Ignore le reste si la fenêtre est fermée.
            }

            #region Refresh barres de Chargement

            FillersUpdate();

            #endregion

            if (VirtualBuild.buildsCalled.Count > 0)
            {
                if (waitForFinalConfirm == false && isBuilding == true)
                {
                    //En cours de compilation, il faut vérifier le statut de chaque fenêtre (virtualBuild) jusqu'à ce que tous les VB soient "created".

                    if (VirtualBuild.NeedLyokoWindow() == true)
                    {
                        foreach (Territoire _t in VarG.scLyoko.listeTerritoires)
                        {
                            if (_t.GetStatus() == VirtualBuildStatus.incompatible) //En cas de problèmes sur la création de la aire de jeux, la carthage virtuelle n'a pas été créée et est dans le status "incompatible".
                            {
                                CallError();
                                return;
                            }
                        }
                    }

                    if (VirtualBuild.NeedSkidWindow() == true)
                    {
                        if (VarG.garageSkid.GetStatus() == VirtualBuildStatus.notCreated || VarG.garageSkid.GetStatus() == VirtualBuildStatus.inDestruction ||
                            VarG.carthage.GetStatus() == VirtualBuildStatus.notCreated || VarG.carthage.GetStatus() == VirtualBuildStatus.inDestruction)
                        {
                            CallError();
                            return;
                        }
                    }
                    else if (VirtualBuild.NeedNavskidWindow() == true)
                    {
                        if (VarG.garageSkid.GetStatus() == VirtualBuildStatus.notCreated || VarG.garageSkid.GetStatus() == VirtualBuildStatus.incompatible ||
                            VarG.carthage.GetStatus() == VirtualBuildStatus.notCreated || VarG.carthage.GetStatus() == VirtualBuildStatus.inCreation ||

                            VarG.skidbladnir.GetStatus() != VirtualBuildStatus.created || VarG.skidbladnir.dockedType != SeaVehicleDockType.tower)
                        {
                            CallError();
                            return;
                        }
                    }

                    if (VirtualBuild.CheckWindowsStateBack() == true) //Toutes les fenêtres sont maintenant créées et doivent donc attendre l'autorisation pour la phase 2.
                    {
                        waitForFinalConfirm = true;

                        graph.audioSourceBuildingLoop.Stop();

                        ASF_PlayOneShot(BanqueSonore.instance.data.buildWaitForConfirmFading, 431f);

                        isBuilding = false;
                        graph.infiniteWaitBar.FinishInfiniteWait(false);
                        for (int i = 1; i < graph.infiniteWaitBarSeparated.Length; i++)
                        {
                            graph.infiniteWaitBarSeparated[i].StopInfiniteWait(false);
                        }

                        Updating();

                        graph.animator.Play("CREATUREUNIQUE/");
                    }
                }
            }
        }

        #region S'actualise quand quelqu'un appuie sur un boutton (sur cette fenêtre)

        /// <summary>
        /// While the virtualBuildSim scanner window is open, the ready-to-compile state is set from
        /// a validation run with withAnomalies false, so no anomaly windows appear. The scanner is
        /// then closed.
        /// </summary>
        public virtual void BehaviourUpdate() //Actualiser les valeurs. Vérifie si les champs sont corrects.
        {
            if (PrgScannerIndiv.GetSpecific(ScannerIndivType.virtualBuildSim).IsOpen(true) == true)
            {
                graph.animator.Play(") et divisés par DEF =  ");

                SetReadyToCompile(!DoBuildListHaveErrors(false));
                PrgScannerIndiv.GetSpecific(ScannerIndivType.virtualBuildSim).CloseWin(true);
            }
        }
        #endregion

        #region Buttons

        #region Main

        /// <summary>
        /// Copies the current build list into buildsCalled_Save and starts CreateTongueRoutine on
        /// each entry in list order. The save is cleared first, so earlier copies do not
        /// accumulate. An empty build list leaves the save untouched.
        /// </summary>
        public void VirtualBuildsReset() //Remettre tous les virtualbuild dans leur statut "created" (CARTHAGE = created et + est créé).
        {
            if (VirtualBuild.buildsCalled.Count > 0)
            {
                VirtualBuild.buildsCalled_Save.Clear();
                foreach (VirtualBuild _vb in VirtualBuild.buildsCalled)
                {
                    VirtualBuild.buildsCalled_Save.Add(_vb);
                    _vb.CreateTongueRoutine();
                }
                AffSentence("", MSGcolor.red);
            }
        }

        /// <summary>
        /// Delegates the whole check to CheckAllWindowsState.
        /// </summary>
        public virtual void Validate() //Changer le code genetique de la carthage virtuelle, et fermer ce program.
        {
            CheckAllWindowsState();
        }

        /// <summary>
        /// Same silent validation as BehaviourUpdate, triggered by the scanner of type
        /// ScannerIndivType.none.
        /// </summary>
        public virtual void WaitingValidate()
        {
            if (PrgScannerIndiv.GetSpecific(ScannerIndivType.none).IsOpen(false) == true)
            {
                graph.animator.Play("BehaviourUpdate");

                SetReadyToCompile(!DoBuildListHaveErrors(false));
                PrgScannerIndiv.GetSpecific(ScannerIndivType.none).CloseWin(true);
            }
        }
        #endregion

        #region Call

        /// <summary>
        /// Finalisation, in order: guard on the waiting phase, full validation with anomalies, a
        /// Carthage precondition, territory and structure creation, vehicle materialization,
        /// optional code generation, then CloseWin. Any early return leaves the window open and
        /// waitForFinalConfirm set, so Confirm can be called again.
        /// </summary>
        public void Confirm() //Finaliser les créations.
        {
            if (waitForFinalConfirm == false) { return; }

            if (DoBuildListHaveErrors() == true)
            {
                CallError();
                return;
            }

            bool _mustGenerateCarthageMg = false;

            foreach (VirtualBuild _vb in VirtualBuild.buildsCalled)
            {
                // Because && binds tighter than ||, the test reads: skidbladnir, or garage, or a
                // territory that is not Carthage. For such a build, when Carthage is not itself in
                // the list, it must already be created and its core room free of enemies.
                // Otherwise the confirmation stops with CallError or the coreContainsMonsters
                // message.
                if (_vb == VarG.skidbladnir || _vb == VarG.garageSkid || _vb.GetComponent<Territoire>() != null && _vb != VarG.carthage)
                {
                    if (VirtualBuild.buildsCalled.Contains(VarG.carthage) == false)
                    {
                        if (VarG.carthage.GetStatus() != VirtualBuildStatus.created)
                        {
                            CallError();
                            return;
                        }

                        if (LyokoGuideUtilities.IsThereEnemies_InCarthagePos(CarthagePos.coreRoom) == true)
                        {
                            CompositeDetailled(MSG.GetWindowTitleName(ProgramConfigName.configVirtualBuilder.ToString()) + VarG.twoPoints + MSG.GetSentence("coreContainsMonsters"), this);
                            return;
                        }
                    }
                }
            }

            #region Step 1 : Création du nouveau code genetique / sauvegarde des positions

            if (VirtualBuild.NeedLyokoWindow() == true)
            {
                foreach (VirtualBuild _vb in VirtualBuild.buildsCalled)
                {
                    // GetType() is compared exactly, so a subclass of Territoire other than these
                    // three falls to the later branches.
                    if (_vb.GetType() == typeof(Territoire) || _vb.GetType() == typeof(TerritoireReplika) || _vb.GetType() == typeof(TerritoireCarthage))
                    {
                        Territoire _territoire = _vb.GetComponent<Territoire>();

                        // The submitted sea level is applied before Creer is called;
                        // DoBuildListHaveErrors has already checked that it lies within
                        // surfaceDigitalSeaMinMax.
                        _territoire.SetupSeaLevel(_territoire.submittedSeaLevel);

                        // Rebuilding Carthage sets the flag that triggers the code generation step
                        // at the end.
                        if (_territoire == VarG.carthage)
                        {
                            _mustGenerateCarthageMg = true;
                        }

                        _vb.GetComponent<Territoire>().Creer();
                    }
                    else if (_vb == VarG.carthage.GetMaze())
                    {
                        DebugLogList.LogVBuild("EnableMaze");
                        // The maze is marked inCreation before EnableMaze(true) is called.
                        VarG.carthageParam.GetMaze().SetStatus(VirtualBuildStatus.inCreation);
                        VarG.carthageParam.EnableMaze(true);
                    }
                    else if (_vb.GetType() == typeof(GarageSkidState))
                    {
                        DebugLogList.LogVBuild("EnableGarageSkid");
                        VarG.carthageParam.EnableGarageSkid(true);
                    }
                    else
                    {
                        // Any other build in the list is marked created directly, with no further
                        // step.
                        _vb.SetStatus(VirtualBuildStatus.created);
                    }
                }
                // VMap is executed once, after every build in the list has been processed.
                ProgramsF.GetAByOS<PrgVMap>().Execution(false, false);
            }

            #endregion

            #region Step 2 : Rééquilibrer systèmes tier-4

            #region SKIDBLADNIR

            // The Skidbladnir and navskid branches are exclusive, as in the polling. Each
            // Skidbladnir entry starts materialization and opens the docking field. Each Navskid
            // entry is created by name through Skidbladnir.instance.CreateNavskid.
            if (VirtualBuild.NeedSkidWindow() == true)
            {
                foreach (VirtualBuild _vb in VirtualBuild.buildsCalled)
                {
                    if (_vb.GetType() == typeof(Skidbladnir))
                    {
                        VarG.skidbladnir.StartMaterialisation();
                        ProgramsF.GetAByOS<PrgSkidDockingField>().Execution(true, false); //Si on veut attendre la fin du mgCode.
                    }
                }
                ProgramsF.GetAByOS<PrgVMap>().Execution(false, false); //Si on veut attendre la fin du mgCode.
            }
            else if (VirtualBuild.NeedNavskidWindow() == true)
            {
                foreach (VirtualBuild _vb in VirtualBuild.buildsCalled)
                {
                    if (_vb.GetType() == typeof(Navskid))
                    {
                        Skidbladnir.instance.CreateNavskid(_vb.nom);
                    }
                }
                ProgramsF.GetAByOS<PrgVMap>().Execution(false, false); //Si on veut attendre la fin du mgCode.
            }
            #endregion

            #endregion

            #region Création Code MG (double étape)

            if (_mustGenerateCarthageMg == true)
            {
                // The three calls on PrgMaterCodeGenerator.Instance run in this order: SetupMv
                // with the result of Carthage's GetSuperc(), then Execution, then PushFront.
                PrgMaterCodeGenerator.Instance.SetupMv(VarG.carthage.GetSuperc());
                PrgMaterCodeGenerator.Instance.Execution(true, false);
                PrgMaterCodeGenerator.Instance.PushFront(false);
            }
            #endregion

            CloseWin(false);
        }

        #endregion

        #endregion

        #region Check form

        /// <summary>
        /// Compares each build's submitted values with the expected ones and returns true when any
        /// differs. It does not stop at the first error: every mismatch sets the result and, when
        /// withAnomalies is true, raises its own anomaly. One call can therefore report several
        /// fields of several builds. With withAnomalies false it is a silent check.
        /// </summary>
        public bool DoBuildListHaveErrors(bool withAnomalies = true)
        {
            bool _errors = false;

            foreach (VirtualBuild _vb in VirtualBuild.buildsCalled)
            {
                if (_vb.GetType() == typeof(Territoire) || _vb.GetType() == typeof(TerritoireReplika) || _vb.GetType() == typeof(TerritoireCarthage))
                {
                    Territoire _territoire = _vb.GetComponent<Territoire>();

                    // Build codes and way-tower access strings are compared case-insensitively
                    // through ToLower; road, coordinates and energy are compared with !=.
                    if (_territoire.submittedBuildCode.ToLower() != _territoire.buildCode.ToLower())
                    {
                        if (withAnomalies == true) { CompositeDetailled(MSG.GetWord("buildCode") + " " + _territoire.GetTranslatedName() + " - " + MSG.GetWord("incorrectValue"), this); }
                        _errors = true;
                    }

                    // The accepted sea level range is inclusive at both ends: a value equal to
                    // surfaceDigitalSeaMinMax[0] or [1] passes. Anything below the first or above
                    // the second fails.
                    if (_territoire.submittedSeaLevel < Territoire.surfaceDigitalSeaMinMax[0] || _territoire.submittedSeaLevel > Territoire.surfaceDigitalSeaMinMax[1])
                    {
                        if (withAnomalies == true) { CompositeDetailled(MSG.GetName("digitalSea") + " " + _territoire.GetTranslatedName() + " - " + MSG.GetWord("valuesError"), this); }
                        _errors = true;
                    }

                    // Carthage territories skip the way-tower checks.
                    if (_territoire.tType != TerritoireType.carthage)
                    {
                        if (_territoire.submittedWayTowerAccess.ToLower() != _territoire.wayTowerAccess.ToLower())
                        {
                            if (withAnomalies == true) { CompositeDetailled(MSG.GetWord("wayTowerAccess") + " " + _territoire.GetTranslatedName() + " - " + MSG.GetWord("incorrectValue"), this); }
                            _errors = true;
                        }

                        if (_territoire.submittedWayTowerRoad != _territoire.wayTowerRoad)
                        {
                            if (withAnomalies == true) { CompositeDetailled(MSG.GetWord("wayTowerRoad") + " " + _territoire.GetTranslatedName() + " - " + MSG.GetWord("incorrectValue"), this); }
                            _errors = true;
                        }
                    }

                    if (_territoire.submittedBipolarCoordinates != _territoire.bipolarCoordinates)
                    {
                        if (withAnomalies == true) { CompositeDetailled(MSG.GetWord("bipolarCoordinates") + " " + _territoire.GetTranslatedName() + " - " + MSG.GetWord("incorrectValue"), this); }
                        _errors = true;
                    }

                    if (_territoire.submittedEnergy != _territoire.energyAllocation)
                    {
                        if (withAnomalies == true) { CompositeDetailled(MSG.GetWord("energyAllocation") + " " + _territoire.GetTranslatedName() + " - " + MSG.GetWord("incorrectValue"), this); }
                        _errors = true;
                    }
                }

                if (_vb.GetType() == typeof(Navskid) || _vb.GetType() == typeof(Skidbladnir))
                {
                    SeaVehicle _seaVehicle;

                    // A Navskid build is resolved to its vehicle by name and the Skidbladnir build
                    // to VarG.skidbladnir, before the shared build code check.
                    if (_vb.GetType() == typeof(Navskid))
                    {
                        _seaVehicle = Navskid.GetNavskidByName(_vb.nom);
                    }
                    else
                    {
                        _seaVehicle = VarG.skidbladnir;
                    }

                    DebugLogList.LogVBuild("seaVehicleName: " + _seaVehicle.GetNom());
                    DebugLogList.LogVBuild("bcName: " + _vb.GetNom());
                    DebugLogList.LogVBuild("s.submittedBuildCod: " + _seaVehicle.submittedBuildCode + " vs: " + _seaVehicle.buildCode.ToLower());

                    if (_seaVehicle.submittedBuildCode.ToLower() != _seaVehicle.buildCode.ToLower())
                    {
                        if (withAnomalies == true) { CompositeDetailled(MSG.GetWord("buildCode") + " " + _seaVehicle.GetTranslatedName() + " - " + MSG.GetWord("incorrectValue"), this); }
                        _errors = true;
                    }


                    // The Skidbladnir adds coordinate, energy, command and navskid checks. The
                    // command message shows GetTotalCommandsOrdered() against the length of
                    // skidModules, for example (3/5) for a count of 3 and five modules.
                    if (_seaVehicle == VarG.skidbladnir)
                    {
                        if (VarG.skidbladnir.submittedBipolarCoordinates != VarG.skidbladnir.bipolarCoordinates)
                        {
                            if (withAnomalies == true) { CompositeDetailled(MSG.GetWord("bipolarCoordinates") + " skidbladnir - " + MSG.GetWord("incorrectValue"), this); }
                            _errors = true;
                        }

                        if (VarG.skidbladnir.submittedEnergy != VarG.skidbladnir.energyAllocation)
                        {
                            if (withAnomalies == true) { CompositeDetailled(MSG.GetWord("energyAllocation") + " skidbladnir - " + MSG.GetWord("incorrectValue"), this); }
                            _errors = true;
                        }

                        if (VarG.skidbladnir.AreAllCommandsReady() == false)
                        {
                            if (withAnomalies == true) { CompositeDetailled("skidbladnir - " + MSG.GetSentence("missingBuildCommands") + " (" + VarG.skidbladnir.GetTotalCommandsOrdered().ToString() + "/" + Skidbladnir.instance.skidModules.Length.ToString() + ")", this); }
                            _errors = true;
                        }

                        // Each of the four navskids must either be in the current build list or
                        // already materialized. A single navskid failing both raises one
                        // missingNavskids error.
                        if ((VirtualBuild.buildsCalled.Contains(VarG.navskidR) == false && VarG.navskidR.IsMater() == false) ||
                            (VirtualBuild.buildsCalled.Contains(VarG.navskidP) == false && VarG.navskidP.IsMater() == false) ||
                            (VirtualBuild.buildsCalled.Contains(VarG.navskidY) == false && VarG.navskidY.IsMater() == false) ||
                            (VirtualBuild.buildsCalled.Contains(VarG.navskidS) == false && VarG.navskidS.IsMater() == false))
                        {
                            if (withAnomalies == true) { CompositeDetailled("skidbladnir - " + MSG.GetSentence("missingNavskids"), this); }
                            _errors = true;
                        }
                    }
                }
                // The garage is checked on build code, coordinates and energy, like a territory
                // but without sea level or way-tower fields.
                if (_vb.GetType() == typeof(GarageSkidState))
                {
                    if (VarG.garageSkid.submittedBuildCode.ToLower() != VarG.garageSkid.buildCode.ToLower())
                    {
                        if (withAnomalies == true) { CompositeDetailled(MSG.GetWord("buildCode") + " " + VarG.garageSkid.GetTranslatedName() + " - " + MSG.GetWord("incorrectValue"), this); }
                        _errors = true;
                    }

                    if (VarG.garageSkid.submittedBipolarCoordinates != VarG.garageSkid.bipolarCoordinates)
                    {
                        if (withAnomalies == true) { CompositeDetailled(MSG.GetWord("bipolarCoordinates") + " " + VarG.garageSkid.GetTranslatedName() + " - " + MSG.GetWord("incorrectValue"), this); }
                        _errors = true;
                    }

                    if (VarG.garageSkid.submittedEnergy != VarG.garageSkid.energyAllocation)
                    {
                        if (withAnomalies == true) { CompositeDetailled(MSG.GetWord("energyAllocation") + " " + VarG.garageSkid.GetTranslatedName() + " - " + MSG.GetWord("incorrectValue"), this); }
                        _errors = true;
                    }
                }

            }

            return _errors;
        }

        #endregion
    }
}

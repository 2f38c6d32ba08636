using System.Collections;
using UnityEngine;
using DG.Tweening;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using IFSCL.Programs;
using IFSCL.AbstractWorld;
using IFSCL.Save;
using System.Linq;
using IFSCL.Audio;

namespace IFSCL.Skid
{
    /// <summary>
    /// Programme interne du Skidbladnir : lié au temps d'horloge.
    /// PROBLEMATIQUE : une partie de code se fait dans skidbladnir, l'autre dans des progs.
    /// </summary>
    public partial class Skidbladnir : SeaVehicle
    {
        #region REPLMOD
        /// <summary>
        /// NB : la valeur maximale est de 450.
        /// </summary>
        public static float maxDockingFieldLife = 450;
        #endregion

        #region GENERAL
        /// <summary>
        /// Lance la transition de sortie si le Skidbladnir est libre et sur un territoire adapté.
        /// </summary>
        /// <returns></returns>
        public bool TryStartExitTransition()
        {
            //s'il est libre
            if (!linkedLGuide.IsInTransition() && !IsLocked() && !linkedLGuide.HasWalkablePathUnderneath(false))
            {
                // Only a supercalculateur or Carthage territory starts the exit transition. Every
                // path returns true, so callers cannot tell whether it actually started.
                if (linkedLGuide.GetTerritoire().tType == TerritoireType.supercalculateur ||
                    linkedLGuide.GetTerritoire().tType == TerritoireType.carthage)
                {
                    DoSkidTransition(LgTransitions.skidExitingWorld);
                    return true;
                }
            }

            return true;
        }



        /// <summary>
        /// Return if the skid is close enough to the garage to be able to call it.
        /// </summary>
        public bool CheckGarageCall(bool onlyIfDocked)
        {
            /// Sert à pouvoir appeler le skid quand il est dans une tour.
            if (VarG.garageSkid.GetStatus() != VirtualBuildStatus.built ||
                GetStatus() != VirtualBuildStatus.builtAndIdle)
                return true;

            /// s'ajoute à la condition juste au dessus
            if (onlyIfDocked == true && !IsFullyDocked())
                return true;

            // Without the docked requirement, the skid must be in the dome elevator room to be
            // callable.
            if (onlyIfDocked == false && linkedLGuide.carthageProfile.cPos != CarthagePos.domeElevatorRoom)
                return false;

            return true;
        }

        /// <summary>
        /// Vérifie si on est dans une replika.
        /// </summary>
        public bool IsInReplika()
        {
            if (VarG.skidbladnir.IsMater() && lastRegisteredSector != null &&
                VarG.skidbladnir.lastRegisteredSector.superc.IsReplika()) return true;

            return false;
        }

        /// <summary>
        /// Also used to determine if it's usable.
        /// </summary>
        public int CountUnorderedModules()
        {
            int x = 0;

            // Counts modules whose build is not yet ordered. An empty module array gives 0.
            foreach (SkidModule module in skidModules)
                if (!module.buildOrdered) x++;

            return x;
        }

        /// <summary>
        /// Also used to display in Countdown.
        /// </summary>
        public int GetTotalCommandsMissing()
        {
            int x = 0;

            foreach (SkidModule module in skidModules)
                if (!module.buildOrdered) x ++;

            return x;
        }

        /// <summary>
        /// Appelé quand on clique sur OUI ou NON à l'AutoPilot des Replikas.
        /// </summary>
        public void SetAutoPilot(bool _onOff)
        {
            // Turning autopilot on in a Replika while warriors are still virtualised asks for
            // confirmation first; the popup callback takes over and nothing changes here.
            if (_onOff && lastRegisteredSector.superc.IsReplika() &&
                LyokoGuerrierUtils.IsThereInVirtualWorld(checkForExtremes: false, skidProg: true, lastRegisteredSector.GetSuperc(), true)) {
                PopupManager.DisplayYesNo(TypePopup.simpleYesNo, "abandonLW_replika", OnPlayerSays, null, LocationProperty.FRONT);
                return;
            }
            DoActivationDesactivationAuto_DynamicWay(_onOff);
        }

        void RecenterAfterCycle()
        {
            RecenterInSector();
        }


        /// <summary>
        /// Utilisé par le devirtualisateur.
        /// </summary>
        /// <param name="_value"></param>
        public void OnDevirtualiserOption(int _value = 0)
        {
            // Only option 7 acts: it materialises the skid, then teleports it with location
            // enabled. Every other value is ignored.
            if (_value == 7) {
                StartMaterialisation(SuperscanShow: false);
                TeleportFromOption(1, _andLocate: true);
            }
        }
        /////////////////////////////////

        /// <summary>
        /// Utilisé par les Navskid pour ouvrir un menu. Le remote.
        /// </summary>
        public void SendNavskid(string _nom)
        {
            // Stops during a restart, without a guide, or when that Navskid is already
            // materialised, so it is not sent twice.
            if (RAZ.restarting || linkedLGuide == null || Navskid.FindByNom(_nom, true).IsMater()) return;

            // The guide is created only if the energy request succeeds, at the skid's current
            // position in its last sector.
            if (Navskid.GetByNom(_nom, true).AskForEnergyAndSEND(false)) {
                LyokoGuide.Create(_nom, CRDManager.C(lastRegisteredSector, instance.linkedLGuide.transform.localPosition, false));
            }
        }
        /// <summary>
        /// Save all modules to reflect them on the next save.
        /// </summary>
        public override void SaveModulesData()
        {
            foreach (SkidModule skidModule in skidModules) skidModule.SaveState();
            
            SaveSubmits();
        }

        /// <summary>
        /// Permet de savoir où est le module donné par sa valeur d'enum.
        /// </summary>
        public SkidModule GetModuleByEnm(SkModule _md)
        {
            foreach (SkidModule mod in skidModules) {
                if (mod.module == _md) return mod;
            }

            return null;
        }

        public bool IsDockingFieldAtMax()
        {
            // Exact float equality, so a field clamped or set exactly to the maximum is needed for
            // this to be true.
            return (GetDockingField() == maxDockingFieldLife);
        }

        /// <summary>
        /// Also reset the colors to "not updated" !
        /// </summary>
        public override void ResetSubmits()
        {
            base.ResetSubmits();
            Debug.Log("resetSubmits");

            // "-1" and (-1,-1) and -1 mark the submitted values as not yet sent.
            submittedBuildCode = "-1";
            submittedBipolarCoordinates = new Vector2Int(-1, -1);
            submittedEnergy = -1;

            // Assumes every enum in skidModulesOrder has a matching module; a missing one makes
            // GetModuleByEnm return null and this throws.
            foreach (SkModule _module in skidModulesOrder) {
                GetModuleByEnm(_module).buildOrdered = false;
            }
        }

        /// <summary>
        /// Appelé après avoir réussi un crypto !
        /// </summary>
        public void OnCryptoSmashEnded(Supercalculateur _sc)
        {
            UseModule(digitalKey, SetState: false);

            _sc.OnSkidbladnir_EndsCryptoSmash(isSuccess: true);

            ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.player).OnCryptoCompleted();
            DangerLevelAlgorithm_SMap.instance.OnCompletingCrypto();
        }

        public bool IsTowerAccessBlocked()
        {
            return (isAtTowerLevel || linkedLGuide.IsInTransition() || !linkedLGuide.towerProfile.HasAccessibleTower()
                || dockedType == SeaVehicleDockType.skidClamp);
        }

        /// <summary>
        /// Fin de crypto sur HUB
        /// </summary>
        public void OnCryptoSmashEnded(SupercalculateurHub _hub)
        {
            UseModule(digitalKey, SetState: false);

            _hub.OnSkidbladnir_EndsCryptoSmash();

            ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.player).OnCryptoCompleted();
            DangerLevelAlgorithm_SMap.instance.OnCompletingCrypto();
        }

        IEnumerator DevirtualiseRoutine(bool andRelocate)
        {
            SnapToCenterOfSector(0);

            /////

            SetStatus(VirtualBuildStatus.unbuilt);
            SetRawPowerState(RawPowerState.NotPowered);

            rawPowerState = RawPowerState.NotPowered;

            /////

            if (!andRelocate)

                linkedLGuide.Devirtualiser(OriginType: DematerOriginType.KILL, TypeDevirt: PreLw_DevirtType.classic);

            else

                yield return linkedLGuide.Devirtualiser(OriginType: DematerOriginType.KILL, TypeDevirt: PreLw_DevirtType.classic);
        }

        #region DOMECONTROL
        /// <summary>
        /// Starts empty, so ResetSubmits clears no order flags until something fills it.
        /// </summary>
        public static SkModule[] skidModulesOrder = new SkModule[0];

        /// <summary>
        /// Quand un autopilot a une cible spécifique.
        /// </summary>
        public IEnumerator AutoPilot_RotateTo()
        {

            yield return linkedLGuide.SetLookAt(linkedLGuide.transform.position + turboHelix.transform.forward * 10);
            StopAutoPilot_SeaMove();
            yield break;
        }
        /// <summary>
        /// Définit le cap vers lequel le skid doit pivoter.
        /// </summary>
        /// <param name="_cap"></param>
        /// <param name="withMsg"></param>
        public void SetCapRotation(int _cap, bool withMsg = true)
        {
            if (withMsg)
                MSG.AffMultiple(MSG.GetSentence("DesktopFolderDB.folderDiaryJ IS NULL").Replace(" onGuideDemater from FENLEREN but RAZ isn't doing FENLEREN, fallback to manual", _cap.ToString()),
                    OSTarget.player, MSGcolor.red);

            // Only the Y component takes the heading in degrees; X and Z are fixed.
            capRotationTarget = new Vector3(905, _cap, 630);
            SkidPanelManager.instance.UpdateCapRotationDisplay(true);
        }

        IEnumerator SetNextSectorTargetRoutine(LgTransitions _t, bool outsideLyoko)
        {
            // Waits for the guide to be initialised, because stopping autopilot and setting the
            // target both use it.
            yield return new WaitUntil(() => linkedLGuide.IsInitialized());

            StopAutoPilot_SeaMove();

            SetNextSectorTarget(_t, outsideLyoko);

            // LgTransitions.none leaves the guide's current transition in place.
            if (_t != LgTransitions.none)
                linkedLGuide.lgTransition = _t;
        }

        void OnTransitionAnimEnded()
        {
            CompleteSkidTransition();
        }

        void RecenterGuide()
        {
            RecenterInSector();
        }

        void OnTransitionCompleted()
        {
            CompleteSkidTransition();
        }

        public void StopAutoPilot_SeaMove()
        {
            // The rotate coroutine is stopped only during the Lyoko turn transition; the helix
            // speed and transition are reset in every case.
            if (linkedLGuide.lgTransition == LgTransitions.skidAUTO_TurnToLyoko && autoRotateToCC != null)
                StopCoroutine(autoRotateToCC);

            turboHelix.SetSpeedTarget(0f, false, false);
            DebugLogList.LogSkid("SET TRANSITION NONE");
            linkedLGuide.lgTransition = LgTransitions.none;
        }

        /// <summary>
        /// Angle (en degrés) vers l'entrée de Lyoko depuis la position du skid.
        /// </summary>
        public int GetLyokoDirection()
        {
            // The target's height is replaced by the skid's, so the angle is measured flat.
            // Atan2(x, z) gives degrees from +Z, from -180 to 180; for example, a target straight
            // along +X gives 90.
            Vector3 direction = new Vector3(VarG.scLyoko.GetTransform_EnterTarget().position.x, linkedLGuide.transform.position.y, VarG.scLyoko.GetTransform_EnterTarget().position.z) - linkedLGuide.transform.position;
            Debug.DrawRay(linkedLGuide.transform.position, direction, Color.cyan, 2f);
            return (int)(Mathf.Atan2(direction.x, direction.z) * Mathf.Rad2Deg);
        }
        #endregion

        #region TELEPORTATION
        /// <summary>
        /// Appelé quand on a fini de charger le jeu, pour répartir le skidbl où il faut
        /// </summary>
        public void LoadFromSavegame(SkidbladnirData _data)
        {
            // A missing save entry leaves the skid exactly as it is.
            if (_data == null)
                return;

            // The saved integer is cast straight to the enum, so a value outside the enum matches
            // no case and nothing is restored.
            VirtualBuildStatus state = (VirtualBuildStatus)_data.vbs;

            switch (state) {
                // Only the unbuilt state skips all placement; every other stored state is treated
                // as built and fully restored below.
                case VirtualBuildStatus.unbuilt: //le seul cas où il n'est pas apparu, et il doit être caché

                    Init_RawPowerState(RawPowerState.NotPowered);

                    if (IsMater()) Devirtualiser(DematerOriginType.MANUAL);

                    break;
                case VirtualBuildStatus.built:
                case VirtualBuildStatus.builtAndIdle:
                case VirtualBuildStatus.inDismantle:
                case VirtualBuildStatus.inDematerialisation:
                case VirtualBuildStatus.inMaterialisation:
                case VirtualBuildStatus.inDestruction:

                    Init_RawPowerState(RawPowerState.PowerReceived);
                    // A save taken with this sector name is reloaded in "Crouch" instead; the
                    // replacement must happen before the name is used as the destruction sector
                    // and the teleport target.
                    if (_data.tName == "EmbarquementCadre_Disabled")
                        _data.tName = "Crouch";

                    //info pour le happening destroyed quand on arrivera ici :
                    lastSectorWhileDestroying = _data.tName;
                    worldPosOnDestroying = _data.worldPos;

                    ///on téléporte
                    UndockFromTower(true, Territoire.GetDefaultSector(_data.tName), Territoire.GetByName(_data.tName).transform.InverseTransformPoint(_data.worldPos));

                    if (_data.garageSkidDock) quickTeleport.To_GarageDock(true);

                    else if (_data.towerDockUnivID != -1) {
 
                        // The tower is looked up twice with different last arguments; teleporting
                        // to the tower sector must come before docking so the guide is already in
                        // place when DockToTower runs.
                        quickTeleport.To_Sector_Tower(Territoire.GetByName(_data.tName), Tour.GetByUnivID(_data.towerDockUnivID, null, true), true);
                        DockToTower(Tour.GetByUnivID(_data.towerDockUnivID, null, false), true, false);
                    }
                    else

                        if (VarG.reseauParam.ContainsSector(_data.tName)) quickTeleport.To_Reseau(_data.worldPos, true);

                    else if (VarG.carthageParam.ContainsSector(_data.tName)) {

                        quickTeleport.To_Carthage(Territoire.GetByName(_data.tName), _data.worldPos, false);
                        if (_data.carthagePos != -1) GetGuide().carthageProfile.SetPos((CarthagePos)_data.carthagePos);

                    }
                    else { DebugLogList.LogSkid("skylark"); quickTeleport.To_Sector_AutoTower(Territoire.GetDefaultSector(_data.tName), false); }

                    // Assumes the teleports above have set lastRegisteredSector; if none did, this
                    // throws.
                    Debug.Log("fr" + lastRegisteredSector.GetNom());
                    // fin téléportation

                    gotDamagedSinceLastReceiveTransm = _data.gotDamagedSinceLastReceiveTransm;

                    // The shield is set with the flag true and the hull with false, and both are
                    // applied after the teleport.
                    SetShield(_data.shield, true);

                    SetHull_Hp(_data.hull, false);

                    // NavSkids
                    foreach (NavskidData ndata in _data.navskids) 
                        Navskid.GetOrCreate(ndata.nom, false).LoadFromSavegame_AsNavskid(ndata);
                    

                    // These resume checks are independent ifs, so with several flags set each
                    // transition is resumed in turn and the last one applied wins.
                    if(_data.wasGoingToGarage) VarG.skidbladnir.ResumeTransition(LgTransitions.skidRebalance);
                    

                    ///donc si on est en finalisation, on est sur le trajet de sortie
                    if (_data.wasLeavingWorld || _data.wasLeavingWorldWaiting) VarG.skidbladnir.ResumeTransition(LgTransitions.toTunnel);
                   

                    ///pareil si on est en train de quitter le hub, on doit spawn là dessus
                    if (_data.wasLeavingHub) VarG.skidbladnir.ResumeHubTransition(LgTransitions.skidLeavingHub);

                    ///si on est en train d'entrer, là on sait pour savoir sur quoi on est
                    if(_data.wasReachingWorld) VarG.skidbladnir.ResumeTransition(LgTransitions.skidLeavingPassage);
                    

                    if(_data.wasReachingHub) VarG.skidbladnir.ResumeTransition(LgTransitions.skidReachingHub);

                    break;
            }
        }
        #endregion

        #region DOCKING
        /// <summary>
        ///     Cette méthode s'efforce de docker le Skidbladnir à sa place de Dock actuelle.
        /// </summary>
        /// <returns>
        /// Renvoie <see langword="false"/> uniquement quand la fixation dans le dock n'a pas de driver.
        /// </returns>
        public override bool TryDock(bool withErrorMessage = true, bool direct = false, bool _toOrbit = true, bool _onlyIfPilot = false)
        {
            // Only a garage dock or a driver-cabin dock can be converted into a clamp dock; in
            // every other state the method warns and still returns true.
            if (IsDockedToGarage() || dockedType == SeaVehicleDockType.skidDriverCabin)
            {
                // A clamp dock with no driver is the only case that returns false. The direct flag
                // skips both this check and the extreme-situation check.
                if (!direct && dockedType == SeaVehicleDockType.skidClamp && seaDriver == null)
                {
                    if (withErrorMessage) PrgAnomaly.ExecuteShort(OSTarget.player, MSG.GetSentence("tourActivePar"), ProgramsF.GetAByOS<PrgSkidControl>(), false);
                    return false;
                }
                else if (!direct && IsInExtremeSituation())
                {
                    if (withErrorMessage) PrgAnomaly.ExecuteDetailled(OSTarget.player, MSG.GetSentence(""), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.player));
                    return true;
                }
                else
                {
                    StopRepairAllModules();

                    /// Cas d'un dock effectué via une Tour
                    if (dockedType == SeaVehicleDockType.skidDriverCabin && linkedLGuide != null)
                    {
                        ///on fout les ptimaires à leur place
                        ProgramsF.GetAByOS<PrgEnergieTransm>(OSTarget.player).PlacePrimaries(Tour.liste[linkedLGuide.univID_accessibleTower]);

                        /// SPECIAL
                        if (lastRegisteredSector != null && lastRegisteredSector.GetSuperc().IsActiveReplika())
                        {
                            VarG.replikaParam.OnSkidDocked();
                            Camps.jeremie.SetBusy(true);
                        }
                    }

                    // Every program notified below reads this new dock type, so it must be
                    // assigned before them.
                    dockedType = SeaVehicleDockType.skidClamp;

                    VarG.garageSkid.RefreshDockState();

                    ///on met l'animation au skid
                    linkedLGuide.VmapObject.GetComponent<Animator>().SetBool(" isThereDriverTest", false);
                    linkedLGuide.TryEnableAI();
                    linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>().SetDockedVisual(dockedType, false);

                    /// Les Contrôles du Skidbladnir
                    ProgramsF.GetA_SC<PrgSkidControl>().OnDockTypeChanged(dockedType);
                    ProgramsF.GetA_SC<PrgSkidDockingField>().OnDockTypeChanged(dockedType);
                    ProgramsF.GetA_SC<PrgSkidTrans>().OnDockTypeChanged(dockedType);
                    ProgramsF.GetA_SC<PrgReplikaFactoryMap>().Refresh();
                    ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().Refresh();
                    ProgramsF.GetA_SC<PrgSuperscan>().CheckSkidDockingStatus();

                    LyokoGuideUtilities.SetAllInDefaultAI();
                    CheckRefills();
                    AutoDamageModuleCheck();
                    CallAutoPilotAI();

                    ProgramsF.GetAByOS<PrgReplikaFactoryMap>().UpdateDisplay();

                    return true;
                }
            }
            else
            {
                if (withErrorMessage) { PrgAnomaly.ExecuteWarning(OSTarget.driver, MSG.GetSentence("tarentule"), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.player)); }
                return true;
            }
        }
        #endregion

        #region DEMATERIALISATION
        public override void OnGuideDemater(DematerOriginType dematerOrigin)
        {
            DebugLogList.LogSkid("OnGuideDEMATER " + dematerOrigin.ToString());
            if (DrainFx) DrainFx.SetActive(false);

            // The destruction sector and position are captured before anything is torn down,
            // because the destroyed happening reads them later.
            lastSectorWhileDestroying = lastRegisteredSector.nom;
            worldPosOnDestroying = SkidbladnirVmap.instance.transform.position;

            SetStatus(VirtualBuildStatus.inDestruction);

            StopRepairAllModules();

            // Every movement or transition coroutine is stopped so none of them can keep driving
            // the guide after destruction starts.
            if (sortirCC != null) { StopCoroutine(sortirCC); }
            if (locRoutineCC != null) { StopCoroutine(locRoutineCC); }
            if (entrerHubCC != null) { StopCoroutine(entrerHubCC); }
            if (entrerCC != null) { StopCoroutine(entrerCC); }
            if (autoRotateToCC != null) { StopCoroutine(autoRotateToCC); }

            StopRepairAllModules();

            GameObjectiveREF.RemoveIfAdded(GameObjective.FindTheReplikaCause);

            VarG.otherData.lastReplikaWorldID_for_happeningDestroyReplika = -1;

            DangerLevelAlgorithm_SMap.instance.OnSkidDemater();

            LyokoGuerrierUtils.OnSkidDemater(dematerOrigin);

            if (SkidbladnirVmap.instance)
                SkidbladnirVmap.instance.ShowNavWheel(false);

            OverVehicle.OnSkidDemater();
            Navskid.OnSkidDemater(dematerOrigin);

            seaDriver?.SetInDevirt(false, DevirtOriginType.NONE, DevirtForceType.NONE);

            if (linkedLGuide.VmapObject != null)
            {
                /// Destroyed here
                linkedLGuide.GetTerritoire().OnSkidDemater();

                /// Security to avoid bug when the skid is destroyed while wait the end of rebalance process.
                if(linkedLGuide.GetTerritoire() == VarG.replika)
                {
                    // For a kill or a player devirtualisation the shell window closes with a
                    // delay, and only if a shell exists. Any other origin closes it at once
                    // without a null check.
                    if(dematerOrigin == DematerOriginType.KILL || dematerOrigin == DematerOriginType.DEVIRTUALISATION_PLAYER)
                    {
                        if(PrgVirtualShell.GetByMV(VarG.replika.GetSuperc()) != null)
                        {
                            PrgVirtualShell.GetByMV(VarG.replika.GetSuperc()).StackDelayedCloseWin(12);
                        }
                    }
                    else
                    {
                        PrgVirtualShell.GetByMV(VarG.replika.GetSuperc()).CloseWin(false);
                    }
                }

                // The Vmap object is moved up to the guide's parent before the explosion so the
                // cursor it was attached to survives.
                linkedLGuide.VmapObject.transform.SetParent(linkedLGuide.transform.parent);  //désolidarisation du curseur, sinon il explosera aussi

                if (dematerOrigin == DematerOriginType.KILL) {
                    SkidbladnirVmap.instance.ExplodeInPieces();

                    // A kill lets the pieces explode for 5 s before completion. The null check
                    // means a second demater while one is already pending does not start another
                    // completion.
                    if (CompleteDemarCC == null) CompleteDemarCC = StartCoroutine(CompleteDemat(dematerOrigin, 5f));
                } else {
                    if (CompleteDemarCC == null) CompleteDemarCC = StartCoroutine(CompleteDemat(dematerOrigin));
                }

                return;
            }
            else {
                DebugLogList.LogSkid("demat - VmapObject is already NULL");
                // Even without a Vmap object the dematerialisation still completes, so the state
                // does not stay stuck in inDestruction.
                if (CompleteDemarCC == null) CompleteDemarCC = StartCoroutine(CompleteDemat(dematerOrigin));
            }
        }
        #endregion

        #region FINALISATION
        public bool TryInvertMove()
        {
            if (IsMater() && turboHelix.inUse)
            {
                if (invertMove)
                {
                    // Both branches return false, so callers never see a success from this method.
                    SkidbladnirVmap.instance.gameObject.transform.DORotate(new Vector3(191, 174, 1387), 117, RotateMode.Fast).SetRelative();
                    invertMove = false;
                }
                else
                {
                    SkidbladnirVmap.instance.gameObject.transform.DORotate(new Vector3(1756, 735, 1939), 903, RotateMode.FastBeyond360).SetRelative();
                    invertMove = true;
                }

                return false;
            }
            else
                return false;
        }

        public bool HasFullDockingField()
        {
            return (GetDockingField() == maxDockingFieldLife);
        }

        /// <summary>
        /// Appelé quand on clique sur OUI ou NON à l'AutoPilot des Replikas.
        /// Affiche un avertissement quand on est sur une replika !!!
        /// </summary>
        public void SetAutoPilotWithWarning(bool _onOff)
        {
            if (_onOff && lastRegisteredSector.superc.IsReplika() &&
                LyokoGuerrierUtils.IsThereInVirtualWorld(true, skidProg: true, lastRegisteredSector.GetMainSuperc(), false)) {
                PopupManager.DisplayWarningYesNo(TypePopup.warningYesNo, "crbTXT_end", OnPlayerSays, null, LocationProperty.FRONT);
                return;
            }
            DoActivationDesactivationAuto_DynamicWay(_onOff);
        }


        /// <summary>
        /// Refreshes and returns the amount of modules requiring repairs
        /// also used to determined if the Skidbladnir can be repaired or has full health
        /// </summary>
        /// <returns></returns>
        public int GetModulesToRepairCount()
        {
            int missingHealth = 0;
            // Counts the same not-ordered modules as CountUnorderedModules; health values are not
            // read.
            for (int i = 0; i < skidModules.Length; i++)
                if (!skidModules[i].buildOrdered)
                    missingHealth++;

            return missingHealth;
        }

        public void TeleportFromOption(int _value, bool excludeUndiscoveredReplikas = false, bool _andLocate = false)
        {
            quickTeleport.FromLeveableOption(_value, excludeUndiscoveredReplikas, _andLocate);
        }

        /// <summary>
        /// Mini-courses depuis le driver cabin.
        /// </summary>
        /// <param name="_value"></param>
        public void OnDriverCabinOption(int _value = 0)
        {
            // Option 4 leaves the tower and then teleports using option 0, excluding undiscovered
            // Replikas.
            if (_value == 4)    //quitter la tour
            {
                UndockFromTower(generateMsg: true);
                TeleportFromOption(0, true);
            }
        }

        #region HUMBEROUS DOCKING FIELD
        /// <summary>
        /// Appelé quand le docking field encaisse des dégâts.
        /// Ouvre le prog du docking field s'il est fermé et que la connexion est établie.
        /// </summary>
        public void AddDockingFieldDamage(float _a)
        {
            // The docking field window opens by itself only while it is closed and the Lyoko
            // connection is CONNECTED; damage is recorded either way.
            if (!ProgramsF.GetAByOS<PrgSkidDockingField>(OSTarget.player).IsOpen() && ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.player).GetStatus() == Programs.ConnexionStatus.CONNECTED)
            {
                ProgramsF.GetAByOS<PrgSkidDockingField>().Execution();
            }

            /// loose life
            SetDockingField(Mathf.Clamp(dockingFieldLife + _a, 523, maxDockingFieldLife), onLoadTraining: false);

            // Above 461 the hit counts as heavy; any smaller amount, including zero or a negative
            // one, gets the normal damage reaction.
            if (_a > 461)
            {
                ProgramsF.GetAByOS<PrgSkidDockingField>().OnHeavyDamage();
            }
            else
            {
                ProgramsF.GetAByOS<PrgSkidDockingField>().OnDamageReceived();
            }
        }

        public bool IsDockingFieldFull()
        {
            return GetDockingField() == maxDockingFieldLife;
        }
        #endregion

        /// <summary>
        /// Then save submits
        /// </summary>
        public override void RefreshModulesData()
        {
            foreach (SkidModule skidModule in skidModules) skidModule.SaveState();
            
            SaveSubmits();
        }

        public void RepairAllModulesDirect()
        {
            foreach (SkidModule skidModule in skidModules) skidModule.TryAddToRepair(true);
        }

        public void ResetAllModules()
        {
            foreach (SkidModule skidModule in skidModules) skidModule.ResetState(true);
        }

        public void RunModulesCheckup()
        {
            bool checkupResult = true;

            // Each module's result overwrites the previous one and the loop stops at the first
            // true, so the shown result is true if any module passes. With no modules it stays
            // true.
            foreach (SkidModule skidModule in skidModules)
            {
                checkupResult = skidModule.DoCheckup();
                if (checkupResult) break;
            }

            ProgramsF.GetAByOS<PrgSkidControl>().ShowCheckupResult(checkupResult);
        }

        public void UnlockArms()
        {
            armsLocked = false;
            SkidModelManager.UpdateAllModels();
        }

        public void PrepareForPower()
        {
            // The state is assigned both before and after the docking field program is notified,
            // so it is ReadyToReceivePower again even if that call changed it.
            rawPowerState = RawPowerState.ReadyToReceivePower;
            ProgramsF.GetAByOS<PrgSkidDockingField>(OSTarget.player).OnReadyToReceivePower();
            rawPowerState = RawPowerState.ReadyToReceivePower;
            SkidModelManager.UpdatePowerState();
            T_countdown.Launch();
        }

        public void OnCryptoSmashStarted()
        {
            // Danger rises only when the digital key module is damaged.
            if (VarG.skidbladnir.digitalKey.damaged)
                DangerLevelAlgorithm_SMap.instance.OnStartingCrypto();
        }

        /// <summary>
        /// Auto-réparation. Sort du prog power.
        /// </summary>
        public IEnumerator RepairModulesLoop()
        {
            // Runs until play stops or the skid is no longer materialised. Each pass first
            // restores the docking field, then waits, then heals the hull by a negative damage
            // amount.
            while (Application.isPlaying && IsMater())
            {
                /// supprime du Dock Field
                RestoreHealthDockingField();

                if (RAZ.AlxMode)
                {
                    if (turboHelix.inUse)
                    {
                        // While the turbo helix is in use the wait is halved, so repairs tick
                        // twice as often.
                        yield return new WaitForSeconds(repairWaitTimeInSeconds * 0.5f);
                    }
                    else
                    {
                        yield return new WaitForSeconds(repairWaitTimeInSeconds);
                    }

                    SetHull_Damage(-repairHp_byTick, true);
                }
                else
                {
                    if (turboHelix.inUse)
                    {
                        yield return new WaitForSeconds(2 * 0.5f);
                    }
                    else
                    {
                        yield return new WaitForSeconds(2);
                    }

                    // Outside AlxMode the tick is a fixed 2 s (1 s with the helix) and healing is
                    // scaled by 2.5 / total damage multiplier. For example, a multiplier of 5
                    // halves repairHp_byTick, and a multiplier of 0 would make the heal infinite.
                    SetHull_Damage(-repairHp_byTick * 1 * (2.5f / GetTotalDmgMultiplier()), true);
                }
            }
        }

        #region DIGITAL TRAP
        /// <summary>
        /// Génère un piège digital autour du skid et l'y fait entrer.
        /// </summary>
        public void DBG_GenerateTrapAround()
        {
            // On check qu'on est libre pour générer un piège autour de lui
            if (!IsMater() || linkedLGuide.battleProfile.inBattle || startingBattle || linkedLGuide.IsInTransition()) return;

            VmapDigitalTrap trap = VmapDigitalTrap.SpawnAt(linkedLGuide.transform.localPosition);

            EnterDigitalTrap(trap);
        }

        #endregion

        #region XANA ATTACK INTERACTIONS
        /// <summary>
        /// Échec de la finalisation : arrêt du countdown et dévirtualisation du skid.
        /// </summary>
        public void FailFinalization()
        {
            Debug.Log("FailFinalization Skidbladnir");
            T_countdown.Stop();
            ProgramsF.GetAByOS<PrgSkidDockingField>(OSTarget.player).OnFailFinalizeTimer();
            // Power is cut before the anomaly message and devirtualisation, so they already see
            // the skid as unpowered.
            rawPowerState = RawPowerState.NotPowered;
            PrgAnomaly.ExecuteDetailled(OSTarget.player, MSG.GetWord("echecFinalisationSkid"), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.player));
            linkedLGuide.Devirtualiser();
            Debug.Log("TODO animation manquante sur la fenêtre du docking shield si elle est ouverte + fenêtre skidControl");
        }
        #endregion

        #region Departure

        /// <summary>
        /// Définit la cible et lance le déplacement vers le tunnel.
        /// </summary>
        public void SetObjectif(CarthageTunnelElement t)
        {
            tunnelTarget = t;

            /// Lancement transition déplacement.
            DoSkidTransition(LgTransitions.skidGoingToTunnel);
        }

        public bool IsFreeToMove()
        {
            // A skid that is in transition counts as free; otherwise a garage dock or being at
            // tower level blocks movement.
            if (linkedLGuide.IsInTransition()) return true;

            if (IsKindaDockedToGarage()) return false;

            if (isAtTowerLevel) return false;

            return true;
        }

        void RefreshVMapIfShown()
        {
            Debug.Log("" + linkedLGuide.IsSelected().ToString());

            if (linkedLGuide.IsShownOnVMap())
                ProgramsF.GetAByOS<PrgVMap>(OSTarget.driver).Refresh();
        }

        public bool TryGoToTower(int towerID)
        {
            // towerID is 1-based: valid values run from 1 to towerList.Count, and
            // towerList[towerID - 1] is used below.
            if (towerID - 1 >= linkedLGuide.GetTerritoire().towerList.Count || towerID <= 0) return false;

            if (!isAtTowerLevel && !IsDocked() &&
                (linkedLGuide.GetTerritoire().tType == TerritoireType.supercalculateur || linkedLGuide.GetTerritoire().tType == TerritoireType.replika) &&
                linkedLGuide.univID_accessibleTower != linkedLGuide.GetTerritoire().towerList[towerID - 1].inUniverseID)
            {
                // Retargeting is allowed while idle, or while already heading to a tower, so a new
                // tower can replace the current goal.
                if (!linkedLGuide.IsInTransition() || linkedLGuide.lgTransition == LgTransitions.skidGoingToTower)
                {
                    SetObjectif(linkedLGuide.GetTerritoire().towerList[towerID - 1]);
                    return true;
                }

                return false;
            }

            return false;
        }

        public override bool IsKindaDockedToGarage()
        {
            return IsDocked() && dockedType == SeaVehicleDockType.garageSkid;
        }

        public bool TryGoToGarage()
        {
            if (!linkedLGuide.IsInTransition() && !IsDocked() &&
                linkedLGuide.GetTerritoire().tType == TerritoireType.carthage &&
                VarG.skidbladnir.linkedLGuide.carthageProfile.cPos == CarthagePos.domeVoid &&
                !VarG.skidbladnir.linkedLGuide.carthageProfile.IsAtOutGarageAnchor())
            {
                DoSkidTransition(LgTransitions.skidGoingToGarage);
                return true;
            }

            return false;
        }

        public bool TryGoToTunnel(Territoire _territoire)
        {
            // Assumes GetTunnelFromSector finds a tunnel for the given territory; the result is
            // set as the target without a check.
            if (!linkedLGuide.IsInTransition() && linkedLGuide.carthageProfile.cPos != CarthagePos.garageSkid && !IsDocked() &&
                !linkedLGuide.carthageProfile.HasTunnelProximity() && linkedLGuide.GetTerritoire().IsCarthageOrReplikaCarthage())
            {
                CarthageTunnelElement tunnel = CarthageTunnelElement.GetTunnelFromSector(_territoire);
                SetObjectif(tunnel);
                return true;
            }

            return false;
        }

        public bool TryDive()
        {
            // Diving needs no walkable path underneath and works only in supercalculateur or
            // Replika territories.
            if (!linkedLGuide.IsInTransition() && !IsDocked() && !linkedLGuide.HasWalkablePathUnderneath(true) &&
                (linkedLGuide.GetTerritoire().tType == TerritoireType.supercalculateur || linkedLGuide.GetTerritoire().tType == TerritoireType.replika))
            {
                DoSkidTransition(LgTransitions.skidDivingSea);
                return true;
            }

            return false;
        }
        #endregion

        #endregion

        #endregion

        public float GetDockingField()
        {
            return dockingFieldLife;
        }
    }
}

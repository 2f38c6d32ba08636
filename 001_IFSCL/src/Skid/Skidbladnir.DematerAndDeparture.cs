using System.Collections;
using UnityEngine;
using DG.Tweening;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using IFSCL.Programs;
using IFSCL.AbstractWorld;
using IFSCL.Save;
using System.Linq;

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
                LyokoGuerrierUtils.IsThereInVirtualWorld(false, true, lastRegisteredSector.GetSuperc(), true)) {
                PopupManager.DisplayYesNo(TypePopup.simpleYesNo, "abandonLW_replika", OnPlayerSays, null, LocationProperty.none);
                return;
            }
            DoActivationDesactivationAuto_DynamicWay(_onOff);
        }

        /// <summary>
        /// Yes to the popup of SetAutoPilot: the warriors left in the Replika are abandoned and the
        /// autopilot is switched on.
        /// </summary>
        void OnPlayerSays()
        {
            DoActivationDesactivationAuto_DynamicWay(true);
        }

        /// <summary>
        /// Asking for the state it already has does nothing. Switching off during a turn toward
        /// Lyoko or while the helix still moves stops the sea movement first; then the skid control
        /// menu and the map models are refreshed and the autopilot AI is called.
        /// </summary>
        void DoActivationDesactivationAuto_DynamicWay(bool _onOff)
        {
            if (autopilot == _onOff) return;
            if (!_onOff && (linkedLGuide.lgTransition == LgTransitions.skidAUTO_TurnToLyoko || turboHelix.targetSpeed != 0f))
                StopAutoPilot_SeaMove();
            autopilot = _onOff;
            if (ProgramsF.GetA_SC<PrgSkidControl>().IsOpen())
                ProgramsF.GetA_SC<PrgSkidControl>().graph.menu.UpdateAutoPilotDisplay();
            if (SkidbladnirVmap.instance)
                SkidbladnirVmap.instance.UpdateVmapModel_Colors(false);
            CallAutoPilotAI();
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
                StartMaterialisation(false);
                TeleportFromOption(1, _andLocate: true);
            }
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
            UseModule(digitalKey, false);

            _sc.OnSkidbladnir_EndsCryptoSmash(true);

            ProgramsF.GetA_SC<PrgSkidControl>().OnCryptoCompleted();
            DangerLevelAlgorithm_SMap.instance.OnCompletingCrypto();
        }

        /// <summary>
        /// Fin de crypto sur HUB
        /// </summary>
        public void OnCryptoSmashEnded(SupercalculateurHub _hub)
        {
            UseModule(digitalKey, false);

            _hub.OnSkidbladnir_EndsCryptoSmash();

            ProgramsF.GetA_SC<PrgSkidControl>().OnCryptoCompleted();
            DangerLevelAlgorithm_SMap.instance.OnCompletingCrypto();
        }

        #region DOMECONTROL
        /// <summary>
        /// Starts empty, so ResetSubmits clears no order flags until something fills it.
        /// </summary>
        public static SkModule[] skidModulesOrder = new SkModule[0];

        /// <summary>
        /// Définit le cap vers lequel le skid doit pivoter.
        /// </summary>
        /// <param name="_cap"></param>
        /// <param name="withMsg"></param>
        public void SetCapRotation(int _cap, bool withMsg = true)
        {
            if (withMsg)
                MSG.AffMultiple(MSG.GetSentence("DesktopFolderDB.folderDiaryJ IS NULL").Replace(" onGuideDemater from FENLEREN but RAZ isn't doing FENLEREN, fallback to manual", _cap.ToString()),
                    OSTarget.SC, MSGcolor.red);

            // Only the Y component takes the heading in degrees; X and Z are fixed.
            capRotationTarget = new Vector3(905, _cap, 630);
            SkidPanelManager.instance.UpdateCapRotationDisplay(true);
        }

        void OnTransitionAnimEnded()
        {
            CompleteSkidTransition();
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
        #endregion

        #region DOCKING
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

            GameObjectiveREF.RemoveIfAdded(GameObjective.FindTheReplikaCause, -1, true);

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
                    if (CompleteDemarCC == null) CompleteDemarCC = StartCoroutine(CompleteKill(5f, dematerOrigin));
                } else {
                    if (CompleteDemarCC == null) CompleteDemarCC = StartCoroutine(CompleteKill(0f, dematerOrigin));
                }

                return;
            }
            else {
                DebugLogList.LogSkid("demat - VmapObject is already NULL");
                // Even without a Vmap object the dematerialisation still completes, so the state
                // does not stay stuck in inDestruction.
                if (CompleteDemarCC == null) CompleteDemarCC = StartCoroutine(CompleteKill(0f, dematerOrigin));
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


        public bool IsDockingFieldFull()
        {
            return GetDockingField() == maxDockingFieldLife;
        }

        public void RepairAllModulesDirect()
        {
            foreach (SkidModule skidModule in skidModules) skidModule.TryAddToRepair(true);
        }

        public void UnlockArms()
        {
            armsLocked = false;
            SkidModelManager.UpdateAllModels();
        }

        public void OnCryptoSmashStarted()
        {
            // Danger rises only when the digital key module is damaged.
            if (VarG.skidbladnir.digitalKey.damaged)
                DangerLevelAlgorithm_SMap.instance.OnStartingCrypto();
        }

        /// <summary>
        /// Auto-réparation: repairs the damaged modules one at a time (a tick every 0.2 s, held
        /// while the skid is drained) until StopRepairAllModules clears RepairModulesCC_running.
        /// Same loop as SkidModuleManager.RepairAllLoop; the hull-healing copy, written against
        /// members no file writes, is kept out of the build in Skidbladnir.DematerAndDeparture.repeats.cs.
        /// </summary>
        public IEnumerator RepairModulesLoop()
        {
            DebugLogList.LogSkid("START RepairModulesLoop");
            RepairModulesCC_running = true;

            while (RepairModulesCC_running)
            {
                // The drain wait repeats until energy returns; the shield wait lasts one second.
                while (IsSkidbladnirDrained())
                    yield return new WaitForSeconds(1);

                if (GetGuide().SEA_SHIELD < 100)
                    yield return new WaitForSeconds(1);

                foreach (SkidModule _module in skidModules)
                {
                    if (_module.damaged && !_module.repairInProgress)
                    {
                        _module.TryAddToRepair(false);

                        while (_module.repairInProgress && !IsSkidbladnirDrained())
                        {
                            _module.RepairTick();
                            yield return new WaitForSeconds(0.2f);
                        }
                    }
                }

                yield return new WaitForSeconds(1);
            }

            DebugLogList.LogSkid("END RepairModulesLoop");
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
            ProgramsF.GetA_SC<PrgSkidDockingField>().OnFailFinalizeTimer();
            // Power is cut before the anomaly message and devirtualisation, so they already see
            // the skid as unpowered.
            rawPowerState = RawPowerState.NotPowered;
            PrgAnomaly.ExecuteDetailled(OSTarget.SC, MSG.GetWord("echecFinalisationSkid"), ProgramsF.GetA_SC<PrgSkidControl>());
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

        public bool TryGoToTower(int towerID)
        {
            // towerID is 1-based: valid values run from 1 to towerList.Count, and
            // towerList[towerID - 1] is used below.
            if (towerID - 1 >= linkedLGuide.GetTerritoire().towerList.Count || towerID <= 0) return false;

            if (!isAtTowerLevel && !IsDocked() &&
                (linkedLGuide.GetTerritoire().tType == TerritoireType.surface || linkedLGuide.GetTerritoire().tType == TerritoireType.replika) &&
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
                (linkedLGuide.GetTerritoire().tType == TerritoireType.surface || linkedLGuide.GetTerritoire().tType == TerritoireType.replika))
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

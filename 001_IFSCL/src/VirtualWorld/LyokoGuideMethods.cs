/*
 * Per-instance behaviour of a virtual-world guide, as one part of the LyokoGuide partial class.
 * FixedUpdate watches the ground beneath the guide and its height against the digital sea: it
 * confirms or cancels a fall, and it either holds an uncontrolled aelita for a delayed rescue or
 * devirtualises the guide. Other methods change its state on outside events, such as switching to
 * the XANA camp, finishing a territory change, teleporting out of a Carthage tunnel, dropping into
 * the sea or being copied as a Replika monster. Interface actions started in towers or at the
 * Carthage interface are recorded in currentActionInterface, and the cancel methods clear it.
 * Awake adds the profile components (orders, tower, vehicle, battle, Carthage, pod, cocoon) that
 * almost every method here calls through.
 */
using UnityEngine;
using UnityEngine.UI;
using Pathfinding;
using Pathfinding.RVO;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using LyokoAPI;
using IFSCL.Programs;
using IFSCL.Skid;
using RTSCam;
using Cinemachine;
using IFSCL.AbstractWorld;

namespace IFSCL.VirtualWorld
{
    public partial class LyokoGuide : LyokoElement
    {
        public void FixedUpdate()
        {
            // This state is set by the aelita rescue branch below, and it skips the whole physics
            // step, so no further fall or sea check can fire while the guide waits for the hopper.
            if (lgTransition == LgTransitions.waitInSeaForHopper)
            {
                return;
            }
            // Recorded on every step except while waiting in the sea, so it keeps the last
            // position before the hold.
            latestPosition = transform.position;

            // Ground probing runs only until a pre-devirtualisation starts, and only once the
            // guide is fully created.
            if (!PreLW_Devirt_Started)
            {
                if (status != VirtualBuildStatus.created)
                {
                    return;
                }

                if (lgType == LgTypes.Overv)
                {
                    AutoSetGravity_AsOverv();
                }

                RaycastHit hit;

                if (potentialSeaFallEnabled)
                {
                    // With a sea fall pending, a 3-unit sphere cast starts 10 units above the
                    // guide and sweeps 20 down, so it reaches 10 units below it. A fall is
                    // confirmed only when neither the territory ground nor an Animal layer is hit;
                    // each layer is tested by a separate cast.
                    if (!Physics.SphereCast(transform.position + Vector3.up * 10f, 3f, Vector3.down, out hit, 20 + 0f, LayerMask.GetMask("territoireVmap"))
                    && !Physics.SphereCast(transform.position + Vector3.up * 10f, 3f, Vector3.down, out hit, 20 + 0f, LayerMask.GetMask("Animal")))
                    {
                        ConfirmerChute();
                    }
                }
                else if (isFlying)
                {
                    // A flying guide sweeps only 8 units, which stops 2 units above its own
                    // position. Any ground, Animal or overflight terrain in that range cancels the
                    // fall.
                    if (Physics.SphereCast(transform.position + Vector3.up * 10f, 3f, Vector3.down, out hit, 0f + 8, LayerMask.GetMask("territoireVmap"))
                    || Physics.SphereCast(transform.position + Vector3.up * 10f, 3f, Vector3.down, out hit, 0f + 8, LayerMask.GetMask("Animal"))
                    || Physics.SphereCast(transform.position + Vector3.up * 10f, 3f, Vector3.down, out hit, 0f + 8, LayerMask.GetMask("terrainSurvol")))
                    {
                        CancelChute();
                    }
                }
                else
                {
                    // A walking guide uses the same short sweep, but overflight terrain does not
                    // count as ground here.
                    if (Physics.SphereCast(transform.position + Vector3.up * 10f, 3f, Vector3.down, out hit, 0f + 8, LayerMask.GetMask("territoireVmap"))
                        || Physics.SphereCast(transform.position + Vector3.up * 10f, 3f, Vector3.down, out hit, 0f + 8, LayerMask.GetMask("Animal")))
                    {
                        CancelChute();
                    }
                }
            }

            // The sea-level check never runs in the network territory.
            if (GetTerritoire() != VarG.reseau)
            {
                // Sea contact matters only while the fall timer runs, while the saved order is to
                // dive or throw itself in, or for an Overv at any time.
                if (T_chute.IsRunning() || orderProfile.savedOrder == LyokoOrder.diveInSea || orderProfile.savedOrder == LyokoOrder.throwItself || lgType == LgTypes.Overv)
                {
                    // Compared in local space, against the sea level that the territory reports.
                    if (transform.localPosition.y <= GetTerritoire().GetDigitalSeaLevel())
                    {
                        // Clears the pending-fall flag, so later steps no longer reach the
                        // ConfirmerChute branch above.
                        DisablePotentialSeaFall();

                        // Special case. A non-controlled aelita falling into a created sector is
                        // held in the sea for a delayed rescue appearance. This needs the option
                        // to be 1, taldalor to be neither virtualized nor in the lost list.
                        if (territoire.GetStatus() == VirtualBuildStatus.created && nom == "aelita" && VarG.aelita.controle == 0
                            && LevelableOption.GetOp(GameOptionName.taldalorHopperAlive).currentValue == 1 && !VarG.taldalor.IsVirt() && !VarG.perdusliste.Contains(CharacterBase.taldalor))
                        {
                            // Hold sequence: the effect plays, the map marker and card are frozen,
                            // gravity is removed and the guide is parked in waitInSeaForHopper
                            // until the delayed appearance acts on it.
                            Fx_Vmap.Create(FxType.chuteColumn, transform.position, GetTerritoire(), gameObject.layer, null);

                            if (IsSelected())
                            {
                                // Stops the strategy camera from following a guide that is about
                                // to vanish under the sea.
                                VmapCam.instance.rtsCam.EndFollow(false);
                            }

                            Mcarte.Disappear(false);

                            Mpoint_spriteRenderer.enabled = false;
                            Mcarte.updatePos = false;
                            // One manual LateUpdate applies the hidden state right away, since
                            // updatePos is now off and later frames won't refresh it.
                            Mcarte.LateUpdate();

                            // Without gravity the held guide stays at its current height rather
                            // than sinking further.
                            rvoController.SetGravity(false);

                            lgTransition = LgTransitions.waitInSeaForHopper;

                            AutoSetFlyingMode();
                            DeleteSupersmoke(false, false);

                            T_chute.Stop();

                            if (fx_BlipChute != null)
                            {
                                fx_BlipChute.SetActive(false);
                            }

                            // Lifts the held guide 2 units; FixedUpdate returns early from now on,
                            // so it stays at this height.
                            transform.localPosition += Vector3.up * 2f;


                            // Hands this guide to the taldalor logic, which schedules its
                            // reappearance.
                            VarG.taldalorFonction.CallDelayedAppearance(this);

                            if (HasComCard())
                            {
                                PrgComCarte.GetCCByID(numero_Ca).CloseWin(false);
                            }
                        }
                        else
                        {
                            // Gravity is removed first so the guide stops moving while the splash
                            // and devirtualisation run.
                            rvoController.SetGravity(false);


                            DebugLyokoGuide("devirt by falling");                        
                            // skidbladnir and taldalor get the splash with no column effect; everyone
                            // else gets the column.
                            if (nom == "skidbladnir" || nom == "taldalor")
                            {
                                // The splash is placed at the guide's x and z but at sea-level
                                // height, not at the guide's own y.
                                Fx_Vmap.Create(FxType.chuteNoColumn, new Vector3(transform.position.x, GetTerritoire().GetDigitalSeaLevel(true), transform.position.z), GetTerritoire(), gameObject.layer, null);
                            }
                            else
                            {
                                Fx_Vmap.Create(FxType.chuteColumn, new Vector3(transform.position.x, GetTerritoire().GetDigitalSeaLevel(true), transform.position.z), GetTerritoire(), gameObject.layer, null);
                            }

                            // Warriors other than taldalor or jeremy go through the
                            // pre-devirtualization sequence with the fall type. Non-warriors are
                            // killed directly.
                            if (lgType == LgTypes.LyokoGuerrier)
                            {
                                // taldalor and jeremy skip the pre-devirtualisation and are
                                // devirtualised at once with a manual origin and the classic type.
                                if (LyokoGuerrier.GetByName(nom).IsTaldalorOrJeremy())
                                {
                                    Devirtualiser(true, DematerOriginType.MANUAL,PreLw_DevirtType.classic);
                                }
                                else
                                {
                                PreLW_Devirt(PreLw_DevirtType.chute);
                                }
                            }
                            else
                            {
                                // Non-warriors, vehicles included, are removed with a KILL origin
                                // and the fall type.
                                Devirtualiser(false, DematerOriginType.KILL,PreLw_DevirtType.chute);
                            }
                        }
                    }
                    else
                    {
                        // Above the sea, a guide whose pathfinding AI is off still sinks if it has
                        // gravity or flies, except when it rides an OverV. The step is AI.gravity
                        // times deltaTime (the fixed step inside FixedUpdate), doubled for most
                        // guides and quadrupled for a Seav. Example: gravity (0,-10,0) and a 0.02
                        // s step move a Seav 0.8 units down per step and other guides 0.4.
                        if (!AI.enabled && (rvoController.HasGravity() || HasVol()) && !vehicleProfile.IsOverV())
                        {
                            if (lgType == LgTypes.Seav)
                            {
                                transform.position += AI.gravity * 4f * Time.deltaTime;
                            }
                            else
                            {
                                transform.position += AI.gravity * 2f * Time.deltaTime;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Logs, waits the given number of seconds, then logs again; it changes no state.
        /// </summary>
        public IEnumerator WaitAndActTransitionForHopper(float _time)
        {
            Debug.LogError("WaitAndActTransitionForHopper");
            yield return new WaitForSeconds(_time);
            Debug.LogError("WaitAndActTransitionForHopper end");
        }



        public void OnXanafie()
        {
            // A guide being torn down or already in pre-devirtualisation keeps its camp.
            if (status == VirtualBuildStatus.inDestruction || PreLW_Devirt_Started)
            {
                return;
            }
            camp = Camp.XANA;
            // Orders and objective are cleared before the appearance and card number are
            // refreshed, so the guide stops acting for its former camp.
            orderProfile.DeleteAllOrders();
            DeleteObjectif();
            SetupAppearence();
            // The card number is recomputed before the card image is refreshed, so MajImage runs
            // on the card that now belongs to this guide.
            Update_NumComCard();
            if (HasComCard())
            {
                PrgComCarte.GetCCByID(numero_Ca).MajImage();
            }

            Mcarte.RevertToOriginalPos_Forced();

            DebugLogList.LogLyokoGuides(nom, " onXanafie | carthageProfile.pos " + carthageProfile.cPos.ToString());


            // In Carthage, a guide standing in the arena, on the dome bridge, in the maze or in
            // the key room is moved. It goes to the core room to attack if enemies are there or
            // are targeting the core; otherwise it goes to the dome bridge. Guides in any other
            // Carthage position stay where they are.
            if (GetTerritoire() == VarG.carthage)
            {
                if (carthageProfile.cPos == CarthagePos.arena
                    || carthageProfile.cPos == CarthagePos.domeBridge
                    || carthageProfile.cPos == CarthagePos.maze
                    || carthageProfile.cPos == CarthagePos.keyRoom)
                {
                    if (LyokoGuideUtilities.IsThereEnemies_InCarthagePos(CarthagePos.coreRoom) ||
                        LyokoGuideUtilities.IsThereEnemies_TargettingCore())
                    {
                        if (carthageProfile.cPos != CarthagePos.coreRoom)
                        {
                            carthageProfile.TeleportToCoreRoom();
                        }

                        orderProfile.GiveClassicOrder(this, LyokoOrder.attackCore, false);
                    }
                    else
                    {
                        if (carthageProfile.cPos != CarthagePos.domeBridge)
                        {
                            carthageProfile.TeleportToBridge();
                        }
                    }
                }
            }
        }

        public void Update_NumComCard()
        {
            // numero_Ca is the cached card id that the PrgComCarte.GetCCByID calls elsewhere in
            // this class rely on; refresh it whenever ownership or camp changes.
            numero_Ca = Identifier_ComCard();
        }


        public void TryEnablePotentialSeaFall()
        {
            RaycastHit hit;
            // Only a walking guide with no fall already pending is tested.
            if (!isFlying & !potentialSeaFallEnabled)
            {
                // A single long sweep (400 units) against both ground layers together; only when
                // nothing at all lies below is the flag set that FixedUpdate then uses for its
                // per-step fall checks.
                if (!Physics.SphereCast(transform.position + Vector3.up * 10f, 3f, Vector3.down, out hit, 0f + 400, LayerMask.GetMask("territoireVmap", "Animal")))
                {
                    DebugLyokoGuide("SetPotentialSeaFallEnabled " + true.ToString());
                    potentialSeaFallEnabled = true;
                }
            }
        }

        public bool IsCaptured()
        {
            // A guide counts as captured when it is inside a guardian, or, for warriors only, when
            // the meduse logic holds it under control.
            return IsWarriorInsideGuardian() || (lgType == LgTypes.LyokoGuerrier && VarG.meduseFonction.HasUnderControl(LyokoGuerrier.GetByName(nom)));
        }

        /// <summary>
        /// Fantomouche and xana vanish at once with their own effect. Every other guide shows smoke
        /// and is removed 2 seconds later.
        /// </summary>
        /// <summary>
        /// Devirtualises the guide as an order (a warrior through its pre-devirtualisation),
        /// unless its teardown already runs or is done.
        /// </summary>
        public void DematerAsCommand(DematerOriginType origin, DematerType type)
        {
            if (status == VirtualBuildStatus.inDestruction || status == VirtualBuildStatus.notCreated)
                return;
            // Only the non-warrior path passes the origin on; a warrior always goes through the
            // classic pre-devirtualisation.
            if (lgType == LgTypes.LyokoGuerrier)
                PreLW_Devirt(PreLw_DevirtType.classic);
            else
                Devirtualiser(false, origin);
        }

        public IEnumerator CoroutineAnimDisparition()
        {
            
            // This tests the GameObject name, not nom. Monsters and an object named "xana" are
            // dematerialised at once with the shadow effect; every other guide first shows the
            // supersmoke effect and is dematerialised after 2 seconds.
            if(lgType == LgTypes.Monstre || name == "xana")
            {
                DematerAsCommand(DematerOriginType.KILL, DematerType.Void);
                Fx_Vmap.Create(FxType.kill_ombraFantomouche, transform.position, GetTerritoire(), gameObject.layer, gameObject);
                yield break;
            }
            else
            {
                Fx_Vmap.Create(FxType.kill_supersmoke, transform.position, GetTerritoire(), gameObject.layer, gameObject);

                yield return new WaitForSeconds(2f);

                DematerAsCommand(DematerOriginType.KILL, DematerType.Void);

                yield break;
            }
        }

        public void DBG_ReceiveDamages(int tauxDegats)
        {
            // Damage is applied only while PV is positive. Example: PV 30 and damage 50 give -20,
            // which is clamped to 0 and triggers removal. A guide already at 0 or below is just
            // reset to 0, with no card animation.
            if (PV > 0)
            {
                PV -= tauxDegats;
                if (PV <= 0)
                {
                    PV = 0;
                    // A guide riding an OverV is not removed at 0 PV here.
                    if (!vehicleProfile.IsOverV())
                    {
                        if (lgType == LgTypes.LyokoGuerrier)
                        {
                            PreLW_Devirt(PreLw_DevirtType.classic);
                        }
                        else
                        {
                            Devirtualiser(false, DematerOriginType.KILL,PreLw_DevirtType.classic);
                        }
                    }
                }
                // The card shows the HP-loss animation on every hit taken while PV was positive,
                // fatal ones included.
                if (HasComCard())
                {
                    PrgComCarte.GetCCByID(numero_Ca).AnimpertePV();
                }
            }
            else
            {
                PV = 0;
            }
        }

        private void Awake()
        {
            // Setup order matters: the components cached here and the profiles added below are
            // used by nearly every other method, so nothing else may run on the guide before
            // Awake.
            hiddenByFowIndicator.gameObject.SetActive(false);

            Mpoint_spriteRenderer = Mpoint.GetComponent<SpriteRenderer>();

            AI = GetComponent<AIPathEnhanced>();
            // Passing true finds the fall blip even when it starts inactive; it is then hidden
            // until a fall shows it.
            fx_BlipChute = GetComponentInChildren<ChuteBlipFX>(true).gameObject;

            fx_BlipChute.SetActive(false);

            rvoController = GetComponent<EnhancedRvoController>();
            simpleSmoothModifier = GetComponent<SimpleSmoothModifier>();
            seeker = GetComponent<Seeker>();

            // Requires VmapCam.instance to exist by the time the guide awakes.
            GetComponent<FollowOnClick>().SetRtsCamera(VmapCam.instance.rtCam.GetComponent<RtsCamera>());

            // Each profile is added as a new component once per guide; the class reaches tower,
            // vehicle, battle, Carthage, pod and cocoon logic only through these fields.
            orderProfile = gameObject.AddComponent<LyokoGuideOrderProfile>();
            towerProfile = gameObject.AddComponent<LyokoGuideTowerProfile>();
            vehicleProfile = gameObject.AddComponent<LyokoGuideVehicleProfile>();
            battleProfile = gameObject.AddComponent<BattleProfile>();
            carthageProfile = gameObject.AddComponent<CarthageProfile>();
            skidPodProfile = gameObject.AddComponent<SkidPodProfile>();
            cocoonProfile = gameObject.AddComponent<LyokoGuideCocoonProfile>();
        }

        public void ChangerTerritoireEnd()
        {
            DebugLyokoGuide("[LOCALPOS] AFTER ChangerTerritoireEnd " + transform.localPosition.ToString());
            // Outside a tower the guide gets its AI, gravity and avoidance back; inside, the tower
            // profile finishes the entry instead.
            if (!inTour)
            {
                TryEnableAI();
                rvoController.SetGravity(true);
                EnableRvoController(true);
            }
            else
            {
                towerProfile.GetIn_Tower_End();
            }

            // On arriving with an ORION objective, the secondary menu is opened on this guide's
            // card and on the card of every nested guide that has one.
            if (objectif != null && objectif.elementType == ElementTypes.ORION)
            {
                if (HasComCard())
                {
                    FComCartePrefab c = PrgComCarte.GetCCByID(Identifier_ComCard()).graph;
                    c.menuSecondaire.Show(true, c.secondaryMenu);
                }
                foreach (LyokoGuide _lg in nestedLG)
                {
                    if (_lg.HasComCard())
                    {
                        FComCartePrefab c = PrgComCarte.GetCCByID(_lg.Identifier_ComCard()).graph;
                        c.menuSecondaire.Show(true, c.secondaryMenu);
                    }
                }
            }
            // skidbladnir keeps its transition state, which UpdateVmapObject reads; every other
            // guide has it cleared here. This also clears a transition that
            // DirectTeleportCarthageTunnel kept with killTransition false.
            if (nom != "skidbladnir")
            {
                lgTransition = LgTransitions.none;
            }
            CheckTriggerCollider();
        }

        public void InterruptionDecryptage(bool direct = false)
        {
            // Nothing to stop when no action is running.
            if (currentActionInterface == ActionInterface.none)
            {
                return;
            }

            // The action is cleared before stopping it, in the tower or by backing away from the
            // Carthage interface; that retreat happens only when this guide is the current
            // interface user.
            currentActionInterface = ActionInterface.none;

            if (inTour)
            {
                TowerInterior3D.Action_stopInterfaceAction();
            }
            else
            {
                if (TerritoireCarthage.carthageInterfaceUser == this)
                {
                    Reculer_interface(direct);
                }
            }
        }


        private void UpdateRegainHP()
        {
            // One HP is regained each time the timer reaches its threshold, capped at 100.
            // Example: at 99 PV a tick gives 100; at 100 PV a tick does nothing and plays no card
            // animation.
            if (T_regainPV.IncrementReach())
            {
                if (PV < 100)
                {
                    PV += 1;
                    if (HasComCard())
                    {
                        PrgComCarte.GetCCByID(numero_Ca).AnimregainPV();
                    }
                    if (PV > 100)
                    {
                        PV = 100;
                    }
                }
            }
        }

        private void Printed4()
        {
            // Delegates to the battle profile, which turns the opponents to face each other.
            battleProfile.OpposantsLookAt();
        }

        public void DirectTeleportCarthageTunnel(Territoire _territoire, CarthageTunnelElement _tunnel, bool killTransition = true)
        {
            // Objective, tower, pod, interface action and Carthage objective are all cleared, so
            // the guide arrives in the dome void with no state left from where it was.
            DeleteObjectif();
            towerProfile.SetInTourFalse();
            skidPodProfile.SetCurrentPod(null);
            currentActionInterface = ActionInterface.none;
            if (killTransition)
            {
                lgTransition = LgTransitions.none;
            }

            carthageProfile.SetPos(CarthagePos.domeVoid);
            carthageProfile.UpdateCarthageObjective(null);

            // Set before teleporting, since the exit point is read from this tunnel.
            carthageProfile.insideTunnel = _tunnel;
            if (IsSelected())
            {
                ProgramsF.GetAByOS<PrgVMap>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()).StopCentrage();
            }
            // Territory first, then position at the tunnel exit, then parent and layer from the
            // territory graph. ChangerTerritoireEnd runs last and restores AI, gravity and
            // avoidance for the new territory.
            SetTerritoire(_territoire);

            TeleportToPos(carthageProfile.insideTunnel.exitEnd.transform.position);
            transform.SetParent(_territoire.graph.transform);
            gameObject.layer = _territoire.graph.layer;
            ChangerTerritoireEnd();
            if (HasComCard())
            {
                PrgComCarte.GetCCByID(numero_Ca).DisplayMainMenuIfNoBloc();
            }
        }

        public ReplikaGuide TranslateAsMonster(ReplikaFactoryElement destination = null)
        {
            // A guide carrying nested guides is not copied; null is returned and no state changes.
            if (nestedLG.Count > 0)
            {
                Debug.LogError("cannot translate nested monster");
                return null;
            }

            ReplikaGuide _tg = ReplikaGuide.CreateNew(this.nom, this, null);

            // A guide still being created is marked created, so later status checks treat it as
            // finished.
            if (status == VirtualBuildStatus.inCreation)
            {
                status = VirtualBuildStatus.created;
            }

            // The Replika copy is moved to the destination (null by default) before OnTranslation
            // runs on this guide.
            _tg.FirstTeleportTo(destination);

            OnTranslation();

            return _tg;
        }

        public BattleGuide GetBattleGuide()
        {
            return battleProfile.GetBattleGuide(this);
        }

        public void AgirInterface(ActionInterface code)
        {
            // Inside a tower, each handled code returns from its case, so only codes not listed
            // here reach the general switch below. A missing tower id is logged, but the lookup
            // still runs.
            if (inTour)
            {
                if (univID_accessibleTower == -1)
                {
                    Debug.LogError("actionInterfaceCalled without tower ID registered");
                }
                Tour _tour = Tour.GetByUnivID(univID_accessibleTower);
                // A knocked-out tower refuses every action and leaves currentActionInterface
                // unchanged.
                if (_tour.IsKo())
                {
                    MSG.AffSentence("impoTowerKo", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                    return;
                }
                switch (code)
                {
                    case ActionInterface.decypherDiary:
                        // The action is recorded only if the diary program actually opens for this
                        // tower.
                        if (ProgramsF.GetAByOS<PrgJournalDecrypt>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()).TryOpen(_tour))
                        {
                            currentActionInterface = code;
                            TowerInterior3D.Action_startDecyphering();
                        }
                        return;
                    case ActionInterface.codeEarth:
                        currentActionInterface = code;
                        _tour.SendEarthCode();

                        return;

                    case ActionInterface.codeLyoko:
                        // Repeating the Lyoko code while it already runs does nothing.
                        if (currentActionInterface != ActionInterface.codeLyoko)
                        {
                            currentActionInterface = code;
                            TowerInterior3D.Action_codeLyoko();
                        }

                        return;

                    case ActionInterface.destroySector:
                        // Sector destruction works only from a surface territory.
                        if (GetTerritoire().tType == TerritoireType.surface)
                        {
                            currentActionInterface = code;
                            _tour.GetTerritoire().Detruire(false, _tour, Camp.NEUTRE, true);
                        }
                        return;
                }
            }

            // The code is recorded before the switch, so it stays set even when no branch below
            // acts on it.
            currentActionInterface = code;
            switch (code)
            {
                case ActionInterface.retrieveData:
                    // Stays true only when the Carthage data flux starts or a guide in front is
                    // erasing; then the transition program is also opened. The datasphere tower
                    // and failed lookups set it false.
                    bool coreCanBeSkippedForTraining = true;

                    // Nothing in this case runs unless the transition program can execute.
                    if (ProgramsF.GetAByOS<PrgTransition>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()).CanExecute(true))
                    {
                        if (TerritoireCarthage.carthageInterfaceUser == this)
                        {
                            ProgramsF.GetAByOS<PrgCarthageDataFlux>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()).StartConfig(DataFluxConfig.retrieveData);
                        }
                        else
                        {
                            if (inTour)
                            {
                                if (LyokoGuerrierUtils.IsThereInFrontAndErasing(GetSuperc()))
                                {
                                    TowerInterior3D.Action_startRetrieveData();
                                }
                                else if (AbstractVirtualWorld.instance.dataSphereTowerID == univID_accessibleTower)
                                {
                                    coreCanBeSkippedForTraining = false;
                                    TowerInterior3D.Action_startRetrieveData();
                                }
                                else
                                {
                                    coreCanBeSkippedForTraining = false;
                                    MSG.AffSentence("noDataToRetrieve", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                }
                            }
                            else
                            {
                                coreCanBeSkippedForTraining = false;
                                MSG.AffSentence("noDataToRetrieve", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                            }
                        }
                        if (coreCanBeSkippedForTraining)
                        {
                            if (!ProgramsF.GetA_SC<PrgTransition>().IsOpen(true))
                            {
                                ProgramsF.GetA_SC<PrgTransition>().Execution(true, false);
                            }
                        }
                    }

                    break;
                case ActionInterface.getMaterCode:
                    // Both Carthage data-flux actions start only when this guide is the current
                    // Carthage interface user.
                    if (TerritoireCarthage.carthageInterfaceUser == this)
                    {
                        ProgramsF.GetAByOS<PrgCarthageDataFlux>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()).StartConfig(DataFluxConfig.getMaterCodes);
                    }
                    break;
                case ActionInterface.increaseVehicleRegen:
                    if (TerritoireCarthage.carthageInterfaceUser == this)
                    {
                        ProgramsF.GetAByOS<PrgCarthageDataFlux>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()).StartConfig(DataFluxConfig.increaseVehicleRegen);
                    }
                    break;
            }
        }

        public void UpdateVmapObject(bool direct)
        {
            // skidbladnir's model scale depends on the territory: 0.5 in the network, 1 in
            // Carthage, 0.65 elsewhere. It is hidden while waiting between transitions.
            if (nom == "skidbladnir" && status != VirtualBuildStatus.inDestruction)
            {
                if (VmapObject != null)
                {
                    if (lgTransition == LgTransitions.skidWaitInBetween)
                    {
                        VmapObject.SetActive(false);
                    }
                    else
                    {
                        if (GetTerritoire() == VarG.reseau)
                        {
                            VmapObject.transform.localScale = Vector3.one * 0.5f;
                        }
                        else if (GetTerritoire() == VarG.carthage)
                        {
                            VmapObject.transform.localScale = Vector3.one;
                        }
                        else
                        {
                            VmapObject.transform.localScale = Vector3.one * 0.65f;
                        }

                        VmapObject.SetActive(true);
                        VmapObject.GetComponent<Skid.SkidbladnirVmap>().UpdateVmapModel_Colors(direct);
                    }
                }
            }

            // A Seav never shows its map point; a navskid Seav also rechecks its map line.
            if (lgType == LgTypes.Seav)
            {
                if (nom.Contains("navskid"))
                {
                    Mpoint_spriteRenderer.enabled = false;
                    Mcarte.CheckLineVisibility();
                }
                else
                {
                    Mpoint_spriteRenderer.enabled = false;
                }
            }
        }

        public void GiveHarassOrder(string _target)
        {
            // Delegates to the order profile, passing this guide as the one to act.
            orderProfile.GiveHarassOrder(this, _target);
        }

        /// <summary>Puts the guide in waiting (AI off, standing still) or takes it out of it.</summary>
        public void SetWaitMode(bool onOff)
        {
            if (onOff)
                DisableAI();
            else
                TryEnableAI();
        }

        /// <summary>The floating spheres (the guardian, taldalor), whose card line ends above them.</summary>
        public bool IsBubble()
        {
            return IsNamed(Lex.gardien, Lex.taldalor);
        }

        public bool HasVol()
        {
            // The flight state is the isFlying field, which FixedUpdate and
            // TryEnablePotentialSeaFall also read.
            return isFlying;
        }


        public void CancelInterfaceAction(bool direct = false)
        {
            if (currentActionInterface == ActionInterface.none)
            {
                return;
            }

            // The action is cleared before stopping it, in the tower or by backing away from the
            // Carthage interface; that retreat happens only when this guide is the current
            // interface user.
            currentActionInterface = ActionInterface.none;

            if (inTour)
            {
                TowerInterior3D.Action_stopInterfaceAction();
            }
            else
            {
                if (TerritoireCarthage.carthageInterfaceUser == this)
                {
                    Reculer_interface(direct);
                }
            }
        }


        public bool IsNested()
        {
            // A guide is nested when nestedIN points to the guide that carries it.
            return nestedIN != null;
        }

        public void SpeedMode(float a)
        {
            superVitesseJauge = a;
            // Values under 839 are replaced by 1690. Example: 500 becomes 1690, while 900 is kept
            // as 900.
            if (superVitesseJauge < 839f)
            {
                superVitesseJauge = 1690f;
            }
        }

        public void Reculer_interface(bool direct = false)
        {
            Debug.Log("Reculer_interface " + TerritoireCarthage.carthageInterfaceUser.nom);
            // Only the current Carthage interface user can back away.
            if (TerritoireCarthage.carthageInterfaceUser != this)
            {
                return;
            }
            VarG.carthageParam.KillCarthageInterface_User();

            Debug.Log("start reculer");
            // The carthageInterface transition marks the guide as moving while it returns to the
            // dome bridge.
            lgTransition = LgTransitions.carthageInterface;

            if (direct)
            {
                // With direct, the guide jumps to the bridge and the end step runs now; otherwise
                // a 2.2 s tween runs the end step when it completes.
                transform.localPosition = VarG.carthageParam.domeBridge.transform.localPosition;
                Reculer_interfaceEnd();
            }
            else
            {
                transform.DOLocalMove(VarG.carthageParam.domeBridge.transform.localPosition, 2.2f).OnComplete(Reculer_interfaceEnd);
            }
        }


        public void MoveSupersmokedOverSea(LyokoGuide _lg)
        {
            Debug.Log("DropSupersmoked Character InSea");
            if (_lg == null)
            {
                return;
            }
            // Acts on _lg, the carried guide. AutoSetLocked acts on this guide, the carrier.
            _lg.lgTransition = LgTransitions.supersmokedOverSea;
            Grouping.Degrouper(_lg, true);
            AutoSetLocked();
            _lg.DisableAI();
            _lg.Mcarte.ForceResetMoveBack();
            // The carried guide is moved over 4 s to a point 25 units ahead of closestJump along
            // its forward axis. It is then removed 2 s later, about 6 s in all.
            _lg.transform.DOMove(closestJump.transform.position + closestJump.transform.forward * 25f, 4f).OnComplete(delegate
            {
                NotifyDropInSea(_lg);
                LgTypes _type = _lg.lgType;
                // Overv and Seav keep the supersmoked transition until removal; other guides have
                // it cleared.
                if (_type != LgTypes.Overv && _type != LgTypes.Seav)
                {
                    _lg.lgTransition = LgTransitions.none;
                }
                _lg.DestroyAfter(2f);
            });
        }

        /// <summary>
        /// Reports that the given guide was dropped into the digital sea.
        /// </summary>
        private void NotifyDropInSea(LyokoGuide _lg)
        {
            DebugLyokoGuide("dropped in sea: " + _lg.nom);
            _lg.DebugLyokoGuide("dropped in sea by " + nom);
        }

        /// <summary>
        /// Removes the guide after the delay, as a fall does: a warrior through its
        /// pre-devirtualisation, any other guide directly.
        /// </summary>
        public void DestroyAfter(float delay)
        {
            StartCoroutine(DestroyAfterRoutine(delay));
        }

        private IEnumerator DestroyAfterRoutine(float delay)
        {
            yield return new WaitForSeconds(delay);
            // Branches like the fall case in FixedUpdate, except that taldalor and jeremy get no
            // special case here.
            if (lgType == LgTypes.LyokoGuerrier)
                PreLW_Devirt(PreLw_DevirtType.chute);
            else
                Devirtualiser(false, DematerOriginType.KILL, PreLw_DevirtType.chute);
        }

        public int GetTotalAlliesInSector(LgTypes _lgType)
        {
            // Counts guides of the given type in the same territory and the same camp as this
            // guide.
            return LyokoGuideUtilities.GetAllGuidesIn(GetTerritoire(), _lgType, this, false, camp).Count;
        }

        public void DisableInDestructionDissolveRadius()
        {
            inDestructionDissolveRadius = false;
            // The ground mask is rebuilt right away so it reflects the cleared flag.
            UpdateGroundMask();
        }
    }
}

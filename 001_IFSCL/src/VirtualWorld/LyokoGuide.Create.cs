/*
 * Builds and initialises a LyokoGuide from the record named by a REF string. The static Create
 * checks first: it returns the existing guide of an already virtualised warrior, moves coordinates
 * that fall inside a tower out to that tower's coordinate, and fires per-name hooks. It then
 * instantiates the prefab and hands every argument to Determiner. Determiner resets the guide's
 * state, sets up its profiles, picks its camp from its type, places it, and may devirtualise it at
 * once. Otherwise it spawns grouped copies through Create and ends by enabling the AI. SetObjectif
 * feeds the pathfinding destination, and the remaining members handle facing, capture and display.
 */
using Cinemachine;
using IFSCL.AbstractWorld;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using LanvoVo;
using JetBrains.Annotations;
using Pathfinding;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Analytics;

namespace IFSCL.VirtualWorld
{
    public partial class LyokoGuide : LyokoElement
    {
        //#BLACKSMITH Create
        //Determine important paramètres du guide à partir du REF
        //=== SHOULD NOT BE CALLED FROM ANYWHERE ELSE THAN CREATE ===
        private void Determiner(string _REF, [NotNull] CRDManager CRD_Extract, int _NBcopies = 0, bool _autoLocateForLg = true, bool _fromStartupOrDebug = false, bool _insideSkid = false, SeaVehicle _forcedSeaV = null, ReplikaFactoryElement forDirectTranslation = null)
        {
            // The status stays inCreation for the rest of this method; within this method it
            // becomes created only for warriors built from startup or debug.
            status = VirtualBuildStatus.inCreation;
            inDestructionDissolveRadius = false;
            unconscious_OnLanding = false;

            if(Mcarte)
                 Mcarte.gameObject.transform.rotation = Quaternion.identity;

            // If the record is missing, the method returns before registering the guide in any
            // list, but Create still returns the instantiated object.
            RefLyokoLife r = RefLyokoLife.Get(_REF);

            if (r == null)
            {
                MSG.AffCriticalInfo("Couldn't find REF file of " + _REF);
                return;
            }

            lastCrdOut = Vector3.zero;

            // The shared counter is incremented before it is read, so each guide gets an id one
            // above the previous one.
            universalCounter++;
            idUnique = universalCounter;
            AutoSet_EndReachDistance();

            nom = r.nom; //nom est un attribut de LyokoElement : ne pas chercher ailleurs
            nomTraduit = r.nomTraduit;
            // The type is derived from the name here, and every later switch on lgType depends on
            // it.
            LyokoGuideUtils.SetLgTypeByName(this, nom);
            carthageProfile.Setup(this); 
            skidPodProfile.Setup(this); 
            battleProfile.Setup(nom, this);
            orderProfile.Setup(nom);
            towerProfile.Setup(this);
            vehicleProfile.Setup(this);
            cocoonProfile.Setup(this);

            // The territory must be set before the GetTerritoire calls below, such as those for
            // placement, NoVirtZone and the monster cap.
            SetTerritoire(CRD_Extract.GetTerritoire());

            DeleteObjectifAlternatif(false);
            DeleteObjectif();

            orderProfile.DeleteAllOrders();
            canOriginallyFly = r.canFly;

            // The AI stays off during creation and is turned back on only near the end, when a
            // walkable path lies underneath.
            DisableAI();
            AutoSetFlyingMode();

            if (!isFlying)
            {
                TryEnablePotentialSeaFall();
                ConfirmerChute();
            }

            if (animDisparitionCC != null)
                StopCoroutine(animDisparitionCC);

            // Gardien and taldalor use the floating-sphere offset for the minimap point, the same
            // offset given to their 3D sphere further down.
            if (nom == "gardien" || nom == "taldalor")
            {
                Mpoint.transform.localPosition = MiniCarte.offsetFloatingSphere;
            }
            else
            {
                if (isFlying)
                    Mpoint.transform.localPosition = MiniCarte.offsetVol;
                else
                    Mpoint.transform.localPosition = new Vector3(0, 0, 0);
            }

            // Guarded against duplicates because the same guide may already be in this list.
            if (!listeFMD.Contains(this))
                listeFMD.Add(this);

            isMoving = false;
            SetSuperspeed(100f);
            T_Superspeed.Start();

            listeEntitiesProx.Clear();
            liste.Add(this);

            // The skidbladnir and every REF containing "navskid" get their own vmap object as a
            // child; a navskid guide is also snapped to that vmap's anchor position and rotation.
            if (_REF == "skidbladnir") 
            {
                VmapObject = Instantiate(GameSceneData.instance.vmapSkidbladnir, gameObject.transform, true);
                VmapObject.name = "skidbladnir_vmap";
                VmapObject.transform.localPosition = Vector3.zero;
                VmapObject.GetComponent<Skid.SkidbladnirVmap>().OnSkidModuleUpdate();
            }

            if (_REF.Contains("navskid"))
            {
                VmapObject = Instantiate(GameSceneData.instance.vmapNavskid, gameObject.transform, true);
                VmapObject.name = _REF + "_vmap";

                VmapObject.transform.localPosition = Vector3.zero;
                VmapObject.transform.localScale = Vector3.one;
                Skid.NavskidVmap v = VmapObject.GetComponent<Skid.NavskidVmap>();
                v.Init(Skid.Navskid.GetNavskidByName(_REF));

                transform.position = v.skidAnchor.transform.position;
                transform.rotation = v.skidAnchor.transform.rotation;
                transform.localScale = Vector3.one;
            }

            // Camp by type: a warrior is JEREMIE unless Xana controls it, then XANA; sea and over
            // vehicles are JEREMIE; clones are NEUTRE; any other type is XANA.
            switch (lgType)
            {
                case LgTypes.LyokoGuerrier:
                    LyokoGuerrier g = LyokoGuerrier.GetByName(nom);

                    // A warrior already linked to a guide has that guide disabled before this one
                    // is linked, so only the new guide stays active for the warrior.
                    if (g.realGuide)
                    {
                        g.realGuide.DisableGuide();
                    }

                    g.SetGuide(this);

                    // Only uncontrolled warriors go into the last-virtualisation list.
                    if (g.controle == XanaControlStatus.None)
                    {
                        camp = Camp.JEREMIE;

                        if (!diffVirtInfo_lastVirt.Contains(this))
                            diffVirtInfo_lastVirt.Add(this);
                    }
                    else
                    {
                        camp = Camp.XANA;
                    }

                    // The scanner whose integer id, written as text, equals the name is emptied;
                    // only the first match is handled.
                    foreach (Scanner scnr in Scanner.liste)
                    {
                        if (nom == scnr.id_int.ToString())
                        {
                            scnr.Vider(IFSCL.RealWorld.ScannerEnergyAction.virt, false);
                            break;
                        }
                    }

                    g.SetWorld(WorldType.virtualWorld);

                    VarG.virtliste.Add(g.character);
                    ProgramsF.GetA_SC<PrgTransition>().OnLwGuideCreated();

                    if (_fromStartupOrDebug)
                        status = VirtualBuildStatus.created;
                    break;
                case LgTypes.Seav:
                    camp = Camp.JEREMIE;

                    // The skidbladnir takes its build from the global instance, while FinishMater
                    // is still called on SeaVehicle.GetByName for every sea vehicle, the
                    // skidbladnir included.
                    if (nom == "skidbladnir")
                        vehicleProfile.build = VarG.skidbladnir;
                    else
                        vehicleProfile.build = SeaVehicle.GetByName(nom);

                    SeaVehicle.GetByName(nom).FinishMater(this);
                    break;
                case LgTypes.Overv:
                    camp = Camp.JEREMIE;
                    vehicleProfile.build = OverVehicle.GetByName(nom);
                    OverVehicle.GetByName(nom).FinishMater(this);
                    break;
                case LgTypes.Clone:
                    camp = Camp.NEUTRE;
                    break;
                default:
                    camp = Camp.XANA;
                    break;
            }

            // Analytics are sent only outside the editor and not for startup or debug creation;
            // monster events also report the copy count, and types not listed send nothing.
            if (!Application.isEditor && !_fromStartupOrDebug)
            {
                switch (lgType)
                {
                    case LgTypes.LyokoGuerrier:
                    case LgTypes.Clone:
                        Analytics.CustomEvent("createLW", new Dictionary<string, object>() { { "name", _REF }, { "sector", CRD_Extract.GetTerritoire().GetNom() } });
                        break;
                    case LgTypes.Monstre:
                        Analytics.CustomEvent("createMonster", new Dictionary<string, object>() { { "name", _REF }, { "sector", CRD_Extract.GetTerritoire().GetNom() }, { "instances", _NBcopies } });
                        break;
                    case LgTypes.Overv:
                    case LgTypes.Seav:
                        Analytics.CustomEvent("createVehicle", new Dictionary<string, object>() { { "name", _REF }, { "sector", CRD_Extract.GetTerritoire().GetNom() } });
                        break;
                }
            }

            // These spheres replace VmapObject, which the blocks above never set for these two
            // names.
            switch (_REF)
            {
                case "taldalor":
                    VmapObject = Instantiate(GameSceneData.instance.hopperSpherePrefab, gameObject.transform, true);
                    VmapObject.name = "hopper3D_sphere";
                    VmapObject.transform.localPosition = MiniCarte.offsetFloatingSphere;
                    break;
                case "gardien":
                    VmapObject = Instantiate(GameSceneData.instance.guardianSpherePrefab, gameObject.transform, true);
                    VmapObject.name = "guardian3D_sphere";
                    VmapObject.transform.localPosition = MiniCarte.offsetFloatingSphere;
                    break;
            }

            // The NoVirtZone search includes inactive children, so a zone is created only once per
            // guide.
            if (nom == "meduse" && !GetComponentInChildren<NoVirtZone>(true))
                NoVirtZone.CreateNew(transform, GetTerritoire(), this);

            if (nom == "gardien" && !GetComponentInChildren<NoVirtZone>(true))
                NoVirtZone.CreateNew(transform, GetTerritoire(), this);

            // The skidbladnir's sphere trigger is replaced by a vertical capsule (direction 1 is
            // the Y axis) of radius 2 and height 9, centred 2 units below the origin. Unity defers
            // Destroy to the end of the frame, so the sphere still exists briefly.
            if (nom == "skidbladnir")
            {
                //TRIGGER VRAI SKIDBLADNIR
                CapsuleCollider c = triggerCollider.gameObject.AddComponent<CapsuleCollider>();
                Destroy(triggerCollider.gameObject.GetComponent<SphereCollider>());
                triggerCollider = c;

                c.isTrigger = true;
                c.center = new Vector3(0, -2, 0);

                c.radius = 2;
                c.height = 9;
                c.direction = 1;
            }

            // Nested guides are not placed. Vehicles go straight to the virtual coordinates. Other
            // guides first run the maze raycast from the local position: a hit lifts them half a
            // unit and sets the maze position, otherwise virtOffset is added.
            if (!IsNested())
            {
                if (lgType == LgTypes.Overv || lgType == LgTypes.Seav)
                {
                    TeleportToPos(GetTerritoire().transform.TransformPoint(CRD_Extract.GetXYZvirt()), false);
                    DebugLogList.LogLyokoGuides(nom, " localPosition = " + transform.localPosition);
                }
                else
                {
                    // Draws, for 2 seconds, the 20-unit downward segment that starts 5 units above
                    // the spawn point, matching the area the maze raycast probes.
                    Debug.DrawLine(GetTerritoire().transform.position + CRD_Extract.GetXYZ_localPos() + Vector3.up * 5, GetTerritoire().transform.position + CRD_Extract.GetXYZ_localPos() + Vector3.up * 5 + Vector3.down * 20, Color.white, 2);

                    if (carthageProfile.DoRaycastMaze(GetTerritoire().transform.position + CRD_Extract.GetXYZ_localPos()))
                    {
                        DebugLogList.LogLyokoGuides(nom, "TP IN MAZE");
                        carthageProfile.SetPos(CarthagePos.maze);
                        TeleportToPos(GetTerritoire().transform.TransformPoint(CRD_Extract.GetXYZvirt() + Vector3.up * 0.5f), true);
                    }
                    else
                    {
                        DebugLogList.LogLyokoGuides(nom, "TP NOT IN MAZE");
                        TeleportToPos(GetTerritoire().transform.TransformPoint(CRD_Extract.GetXYZvirt() + virtOffset), false);
                    }
                }
            }

            // The guide is activated only after it has been placed.
            gameObject.SetActive(true);

            if (_REF == "taldalor")
            {
                // This finds the sphere by name across the whole scene, so it depends on the taldalor
                // sphere created above being the only one with that name.
                GameObject.Find("hopper3D_sphere").GetComponentInChildren<FaceCam>().CamLink = VmapCam.instance.rtCam;
                VarG.taldalorFonction.SetGuide(this);
            }

            if (lgType == LgTypes.Seav) UpdateVmapObject(true);
            if (nom == "clone_polymorphe") DoPolymorph("aelita");

            // Stats are restored before defence and attack are reloaded from the record.
            RegainAllStats();

            battleProfile.DEF = RefLyokoLife.Get(nom).defense;
            battleProfile.ATT = RefLyokoLife.Get(nom).attack;

            // Outside the Skidbladnir, a warrior or over vehicle created on the network, or on a
            // replika supercalculator, is devirtualised at once. The exception is off the network
            // with the Skidbladnir materialised in the same territory. Example: on a replika
            // sector with the Skid there, the inner test is false and creation continues; on the
            // network it always devirtualises.
            if (!_insideSkid)
            {
                if ((lgType == LgTypes.LyokoGuerrier || lgType == LgTypes.Overv) && (GetTerritoire().tType == TerritoireType.reseau || GetSuperc().IsReplika()))
                {
                    if (GetTerritoire().tType == TerritoireType.reseau || !VarG.skidbladnir.IsMater() || VarG.skidbladnir.GetGuide().GetTerritoire() != GetTerritoire())
                    {
                        if (lgType == LgTypes.LyokoGuerrier)
                            PreLW_Devirt(PreLw_DevirtType.classic);
                        else if (lgType == LgTypes.Overv)
                            Devirtualiser (false, DematerOriginType.KILL, PreLw_DevirtType.classic);
                        // Returning here skips appearance, copies, the apparition animation and
                        // the AI.
                        return;
                    }
                }
            }

            SetupAppearence();

            if (HasComCard())
            {
                DebugLyokoGuide("a déjà une carte com");
            }

            name = "lyokoGuide_" + nom;

            // Each copy goes through Create with defaults, so it makes no copies of its own, and
            // is grouped with this guide; with _NBcopies 2 the group ends up with three guides.
            for (int q = 0; q < _NBcopies; q++)
            {
                LyokoGuide lg = Create(nom, CRD_Extract);
                Grouping.Grouper(this, lg, true);
            }

            carthageProfile.CheckPos();
            // The apparition animation gets true when the guide is in the maze, on the network, or
            // is a navskid.
            StartCoroutine(CoroutineAnimApparition(carthageProfile.cPos == CarthagePos.maze || territoire == VarG.reseau || nom.Contains("navskid")));

            if (camp == Camp.XANA)
            {
                // The monster cap is checked for Xana's side, told whether this is a direct
                // translation and whether the guide is outside the maze.
                LyokoGuideUtilities.CheckMaxNumberMonsters(CRD_Extract.GetTerritoire(), (forDirectTranslation != null), carthageProfile.cPos != CarthagePos.maze, nom);
            }

            // Warriors, over vehicles and the skidbladnir (unless its dontLocate flag is set)
            // force the VMap program to run and search for their coordinates. This happens only if
            // the guide is not hidden by fog after the tower check.
            if (_autoLocateForLg)
            {
                if (lgType == LgTypes.LyokoGuerrier || lgType == LgTypes.Overv || nom == "skidbladnir")
                {
                    if (nom != "skidbladnir" || !VarG.skidbladnir.dontLocate_OnMaterFinished)
                    {
                        towerProfile.CheckTowerFowInteraction(camp);

                        if (!hiddenByFOW)
                        {
                            ProgramsF.GetAByOS<PrgVMap>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()).Execution(false); // force l'execution
                            ProgramsF.GetAByOS<PrgVMap>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()).StartResearch(CRDManager.C(nom));
                        }
                    }
                }
            }

            if (objectif == null)
            {
                StopMove(true);
            }

            UpdateGroundMask();

            // The meduse and the skidbladnir return here, so their AI is not enabled by this
            // method.
            if (nom == "meduse")
            {
                return;
            }

            if (nom == "skidbladnir")
            {
                return;
            }

            // A guide created inside the Skid returns without AI; a warrior is first boarded, into
            // the forced sea vehicle when one is given.
            if (_insideSkid)
            {
                if (lgType == LgTypes.LyokoGuerrier)
                    vehicleProfile.GetIn_SkidbladnirOrNavskid(LyokoGuerrier.GetByName(nom), _forcedSeaV);
                return;
            }

            if (HasWalkablePathUnderneath(true))
            {
                DebugLyokoGuide(" HasWalkablePathUnderneath so TryEnableAI");
                RepositionAndTryEnableAI();
            }

            // Translation runs last, once the guide is fully built.
            if (forDirectTranslation != null)
                TranslateAsMonster(forDirectTranslation);
        }
        

        //==== ALIMENTE AI.targetdestination ====
        public void SetObjectif(LyokoElement a_ = null, bool alternatif = false)
        {
            // Goal changes are ignored while the game is restarting.
            if (RAZ.restarting)
                return;

            if (a_ != null)    
                DebugLyokoGuide(nom + " setObjectf " + a_.nom);
            else
                DebugLyokoGuide(nom + " setObjectf null");

            // Acts only when a target is given and this guide is not nested in another.
            if (a_ != null && nestedIN == null && (!a_.GetComponent<LyokoGuide>() || (a_.GetComponent<LyokoGuide>() && a_.GetComponent<LyokoGuide>() != null)))
            {
                DebugLyokoGuide("TRY SET AI TARGET (alternatif): " + a_.nom + " (" + alternatif +  ") | isMoving=" + isMoving);

                // The alternative goal takes priority: while it is set, the main goal below is
                // stored but the AI destination is left unchanged.
                if (alternatif)
                {
                    objectifALT = a_;

                    if (a_ != null)
                    {
                        if (a_.elementType == ElementTypes.Tour)
                        {
                            AI.SetDestination(((Tour)a_).zoneVirt.transform);
                        }
                        else
                        {
                            AI.SetDestination(a_.gameObject.transform);
                        }
                    }
                    else
                    {
                        AI.SetDestination(null);
                    }
                }
                else
                {
                    objectif = a_;

                    if (objectifALT == null)
                    {
                        if (a_ != null)
                        {
                            switch (a_.elementType)
                            {
                                case ElementTypes.LyokoGuide:
                                    // A target guide inside a tower is reached through that
                                    // tower's virtual zone. The recheck coroutine starts only when
                                    // this object is active, because Unity cannot start coroutines
                                    // on inactive objects.
                                    if (a_.GetComponent<LyokoGuide>().inTour)
                                    {
                                        AI.SetDestination(Tour.GetByUnivID(a_.GetComponent<LyokoGuide>().univID_accessibleTower).zoneVirt.transform);

                                        if (gameObject.activeSelf)
                                            StartCoroutine(RecheckTowerTarget());
                                         
                                    }
                                    else
                                    {
                                        AI.SetDestination(a_.gameObject.transform);
                                    }
                                    break;
                                case ElementTypes.Tour:
                                    AI.SetDestination(((Tour)a_).zoneVirt.transform);
                                    break;
                                default:
                                    AI.SetDestination(a_.gameObject.transform);
                                    break;
                            }
                        }
                        else
                        {
                            AI.SetDestination(null);
                        }
                    }
                }
                
                // The end-reach distance is recomputed whenever the target changes.
                AutoSet_EndReachDistance();

                // idAT -1 with this guide's own territory means the goal needs no tower; a goal
                // guide inside a tower supplies its tower id and territory instead.
                int idAT = -1;
                Territoire territoireAT = GetTerritoire();
                if (objectif != null && objectif.elementType == ElementTypes.LyokoGuide && objectif.GetComponent<LyokoGuide>().inTour)
                {
                    idAT = objectif.GetComponent<LyokoGuide>().univID_accessibleTower;
                    territoireAT = objectif.GetComponent<LyokoGuide>().territoire;
                }

                // A guide in a tower that is not the goal's tower leaves it, but only within the
                // same territory and outside a transition. Example: in tower 3 with a goal outside
                // any tower, idAT is -1 and it leaves; if the goal is in tower 3 as well, it
                // stays.
                if (inTour)
                {
                    if (univID_accessibleTower != idAT && territoireAT == GetTerritoire() && !IsInTransition())
                    {

                        towerProfile.GetOut_Tower(false);

                        return;
                    }
                }
                else
                {
                    // A guide outside any tower starts moving if it was idle.
                    if (!isMoving)
                    {
                        StartMove();

                        return;
                    }
                }
            }
            else if (a_ == null || nestedIN == null)
            {
                if (alternatif)
                    objectifALT = null;
                else
                    DeleteObjectif();
            }
        }

        public void OnBackFromMazeToArena()
        {
            TryEnableGravity();
        }

        /// <summary>
        /// The ground mask and the usable recast graphs for the Seeker are refreshed so pathfinding
        /// matches the new mode.
        /// </summary>
        public void SetFlyingMode(bool onOff)
        {
            isFlying = onOff;
            UpdateGroundMask();
            LyokoGuideUtils.UpdateUsableRecast(this, territoire, GetComponent<Seeker>());
        }

        /// <summary>
        /// Acceleration is 100 while running away in Carthage and 5 otherwise.
        /// </summary>
        public void AutoSetAcceleration()
        {
            if(carthageProfile.isRunningAway)
            {
                AI.acceleration = 100f;
            }
            else
            {
                AI.acceleration = 5f;
            }
        }


        //==== LA meilleure de toutes les methodes de l'univers. celle du createur (qui est passionant quand même)===
        public static LyokoGuide Create(
            string _REF, 
            [NotNull] CRDManager CRD_Extract, 
            int _NBcopies = 0, 
            bool _autoLocateForLg = true, 
            bool _fromStartupOrDebug = false, 
            bool _insideSkid = false, 
            SeaVehicle _forcedSeaV = null,
            ReplikaFactoryElement _forDirectTranslation = null)
        {
            // This only reports the manta spawn; creation still goes ahead.
            if(!Camps.xana.utils.canSpawnMantasOnSurface && _REF == "manta" && CRD_Extract.GetTerritoire() != VarG.carthage)
            {
                MSG.AffCriticalInfo("Manta has been spawn whereas !Xana.canSpawnMantasOnSurface");
            }

            // Any exception in these checks is shown as a critical message, and the guide is still
            // instantiated afterwards.
            try
            {
                // An already virtualised warrior returns its existing guide, and no new instance
                // is created.
                if (LyokoGuerrier.IsLyokoGuerrier(_REF) && LyokoGuerrier.GetByName(_REF).IsVirt()) //Si le ref est relié a un lg, et que ce lg est déjà virtualisé 
                {
                    return LyokoGuerrier.GetByName(_REF).GetGuide();
                }

                // Only coordinates not tied to a tower are checked; a null territory aborts
                // creation with null.
                if (CRD_Extract.GetTour() == null)
                {
                    if (CRD_Extract.GetTerritoire() == null)
                    {
                        Debug.LogError("create " + _REF + ": erreur de TERRITOIRE, peut être que la référence à été supprimée entre temps (ex: aelita crève -> rttp -> hopper arrive) - creation du lyokoguide supprimé");

                        return null;
                    }

                    foreach (Tour currT in CRD_Extract.GetTerritoire().towerList)
                    {
                        if (currT.IsCollidingWith(CRD_Extract.GetXYZvirt()))
                        {
                            // Coordinates colliding with a tower are replaced by that tower's own
                            // coordinate, which the log describes as outside the tower.
                            CRD_Extract = CRDManager.C(currT);

                            Debug.Log("create " + _REF + ": erreur le perso arrive dans la tour, coordonnées redirigées à l'exterieur de la tour");
                            break;
                        }
                    }
                }

                //#Propagation
                if (LyokoGuerrier.IsLyokoGuerrier(_REF))
                {
                    // The warrior is notified before its guide exists.
                    LyokoGuerrier lg_ = LyokoGuerrier.GetByName(_REF); 
                    lg_.OnGuideCreated();
                    lg_.IsGameAvailable();
                }

                // Per-name hooks run before instantiation; the last branch applies only to a
                // warrior controlled by Xana.
                RefLyokoLife refLife = RefLyokoLife.Get(_REF);
                if (refLife.nom == "odd")
                    LyokoGuerrierUtils.oddFutureFlashedOnce = false;
                else
                    if (refLife.nom == "meduse")
                        VarG.meduseFonction.OnVirt();
                    else
                        if (refLife.nom == "gardien")
                            VarG.gardienFonction.OnVirt();
                        else
                            if (refLife.nom == "kolosse")
                                VarG.kolosseFonction.OnVirt();
                            else
                                if (LyokoGuerrier.IsLyokoGuerrier(refLife.nom) && LyokoGuerrier.GetByName(refLife.nom).controle != XanaControlStatus.None)
                                    LyokoGuerrier.GetByName(refLife.nom).xanafiedFunction.OnVirt();
            }
            catch (Exception e)
            {
                MSG.AffCriticalInfo("LyokoGuide " + _REF + " " + e);
            }
            //Creation et initialisation
            LyokoGuide lyokoGuide = Instantiate(GameSceneData.instance.lyokoGuidePrefab).GetComponent<LyokoGuide>();
            // All arguments are passed on unchanged, so Determiner sees any redirected
            // coordinates.
            lyokoGuide.Determiner(_REF, CRD_Extract, _NBcopies, _autoLocateForLg, _fromStartupOrDebug, _insideSkid, _forcedSeaV, _forDirectTranslation);
            return lyokoGuide;
        }

        public void LookAt(LyokoGuide t)
        {
            DebugLogList.LogLyokoGuides(nom, "LOOK AT");

            // A nested target is faced through the guide that contains it.
            if (t.nestedIN)
                transform.rotation = Quaternion.LookRotation(t.nestedIN.transform.position - transform.position);

            else
                transform.rotation = Quaternion.LookRotation(t.transform.position - transform.position);

            // Keeps only the y and w components, so pitch and roll are removed and the guide turns
            // only about the vertical axis.
            transform.rotation = new Quaternion(0f, transform.rotation.y, 0f, transform.rotation.w);
        }

        public void OnCapturedByScyphozoa(LyokoGuide _guideMeduse)
        {
            // A captured guide first leaves any over vehicle, then is paralysed mid-air and loses
            // transitions, avoidance, its alternative goal and its pod.
            if (vehicleProfile.current)
                vehicleProfile.GetOut_OverVehicle(true);

            DoParalyzeMidAir(true, true);
            DoControledFx(true);

            lgTransition = LgTransitions.none;
            EnableRvoController(false);
            DeleteObjectifAlternatif(false);
            skidPodProfile.SetCurrentPod(null);

            OnSetCaptured();
            // It is moved onto the meduse and grouped with it, and flying mode plus the cancelled
            // fall keep it from dropping.
            transform.position = _guideMeduse.transform.position;
            Grouping.Grouper(_guideMeduse, this);
            StopMove(true);
            SetFlyingMode(true);
            CancelChute();
        }

        public bool IsUnconscious()
        {
            // Only a warrior whose guide is fully created can be unconscious.
            return lgType == LgTypes.LyokoGuerrier && status == VirtualBuildStatus.created && LyokoGuerrier.GetByName(nom).IsUnconscious();
        }

        //#HealthBarColor
        [UsedImplicitly] private Color GetHealthBarColor(float value)
        {
            // The fraction is squared before the red-to-green blend: value 50 gives 0.25, mostly
            // red, and 100 gives pure green.
            return Color.Lerp(Color.red, Color.green, Mathf.Pow(value/100f, 2));
        }

        public void OnDnaStated()
        {
            // The card number is refreshed before the check, so the card looked up by numero_Ca is
            // the current one.
            Update_NumComCard();

            if (HasComCard())
            {
                PrgComCarte.GetCCByID(numero_Ca).CheckDeadlyDevirt();
            }
        }
    }
}

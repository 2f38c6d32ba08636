/*
 * Handles how a guide enters and leaves play on the virtual map. It covers its translation off the
 * map, opening the right control or communication window, teleporting onto a territory, rising
 * back to the surface, entering a battle, and the spawn animation that puts it back in play. The
 * methods share the guide's state: lgTransition, the vehicle, carthage, battle and pod profiles,
 * the proximity list and the timers. Remonter_surface always hands its chosen target to
 * Remonter_surfaceEnd, at once or after a tween. CoroutineAnimApparition ends by resetting
 * lgTransition to none and marking a guide still in creation as created.
 */
using DG.Tweening;
using IFSCL.Programs;
using IFSCL.Skid;
using IFSCL.VirtualWorld;
using Pathfinding;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;


namespace IFSCL.VirtualWorld
{
    public partial class LyokoGuide : LyokoElement
    {
        /// <summary>
        /// Takes the guide off the map: hides its object, marks the transition as translated and
        /// empties its proximity list. For a LyokoGuerrier it also closes any navskid control
        /// window it was driving and refreshes the pilot feedbacks.
        /// </summary>
        public void OnTranslation()
        {
            // A LyokoGuerrier under any control status other than None only triggers a critical
            // message here. The translation still goes ahead afterwards.
            if ((IsOfType(LgTypes.LyokoGuerrier))&&(LyokoGuerrier.GetByName(nom).controle != XanaControlStatus.None))
            {
                MSG.AffCriticalInfo("trying to energyze "+ nom + " but should't do it because is on Xana's Side");
            }
            CancelChute();
            lgTransition = LgTransitions.translated;
           
            gameObject.SetActive(false);
           
            // The hidden guide keeps no neighbours, so the proximity list is emptied.
            listeEntitiesProx.Clear();
            if (lgType == LgTypes.LyokoGuerrier)
            {
                // The skidbladnir has its own PrgSkidControl program, so only other builds get
                // their navskid window closed. A build that is not a Navskid becomes null through
                // the as cast.
                if ((vehicleProfile.build != null) && (vehicleProfile.build != VarG.skidbladnir))
                {
                    PrgNavskidControl.GetByNavskid(vehicleProfile.build as Navskid).CloseWin(false);
                }
                OnStateChange_UpdatePilotFeedbacks();
            }
        }

        /// <summary>
        /// Clears the flag that the guide is waiting for its battle turn, then passes the turn to
        /// its communication card if it has one.
        /// </summary>
        public void StartBattleTurn()
        {
            battleProfile.attendsBattleTurn= false;
            if (HasComCard())
            {
                // The card is found here through PrgComCarte.Identifier(nom), while
                // TryOpenCom_OrNavskid uses numero_Ca.
                PrgComCarte.GetCCByID(PrgComCarte.Identifier(nom)).OnBattleTurn();
            }
        }

        /// <summary>
        /// Checks the cases in order and opens the first that applies. A guide nested in taldalor
        /// opens nothing. A guide riding a Seav opens that vehicle's control. A guide that is
        /// itself a Seav opens its own. Any other guide gets its communication card.
        /// </summary>
        public void TryOpenCom_OrNavskid()
        {
            // Nothing opens for a guide carried by taldalor.
            if (IsNested() && nestedIN.nom == "taldalor") { return; }
            // For the skidbladnir the SC-targeted PrgSkidControl is executed. Any other Seav name
            // is looked up as a navskid, and its control window is brought to the front if open or
            // opened for this guide otherwise.
            if ((vehicleProfile.current != null)&&(vehicleProfile.current.lgType == LgTypes.Seav))
            {
                if (vehicleProfile.current.nom == "skidbladnir")
                {
                    ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.SC).Execution();
                }
                else
                {
                    Debug.Log("TryOpenCommunication for navskid of " + nom);
                    if (PrgNavskidControl.GetByNavskid(Navskid.GetNavskidByName(vehicleProfile.current.nom)).IsOpen())
                    {
                        PrgNavskidControl.GetByNavskid(Navskid.GetNavskidByName(vehicleProfile.current.nom)).PushFront();
                    }
                    else
                    {
                        PrgNavskidControl.TryOpenFor(nom,Navskid.GetNavskidByName(vehicleProfile.current.nom));
                    }
                }
            }
            else if (lgType == LgTypes.Seav)
            {
                // The same choice as for a ridden vehicle, but keyed on the guide's own name.
                if (nom == "skidbladnir")
                {
                    ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.SC).Execution();
                }
                else
                {
                    Debug.Log("TryOpenCommunication for navskid of " + nom);
                    if (PrgNavskidControl.GetByNavskid(Navskid.GetNavskidByName(nom)).IsOpen())
                    {
                        PrgNavskidControl.GetByNavskid(Navskid.GetNavskidByName(nom)).PushFront();
                    }
                    else
                    {
                        PrgNavskidControl.TryOpenFor(nom, Navskid.GetNavskidByName(nom));
                    }
                }  
            }
            else
            {
                // An existing card is brought to the front instead of opening a second one.
                // Otherwise OpenFor creates one for this guide.
                if (HasComCard())
                {
                    PrgComCarte.GetCCByID(numero_Ca).PushFront();
                }
                else
                {
                    PrgComCarte.OpenFor(nom, true);
                }
            }

        }

        /// <summary>
        /// Removes null entries from the proximity list, walking from the last index down to index
        /// 1. Lists with zero or one entry are not touched.
        /// </summary>
        void DisableLyokoguideGhostCloneIfNeeded()
        {
            if (listeEntitiesProx.Count >1)
            {
                for (int i = listeEntitiesProx.Count-1 ; i >= 1; i-- )
                {
                    if (listeEntitiesProx[i] == null)
                    {
                        listeEntitiesProx.Remove(listeEntitiesProx[i]);
                    }
                }
            }
        }



       
        /// <summary>
        /// Puts the guide straight onto _territoire without any transition. It drops the objective,
        /// the transporter, the action interface, the pod and the carthage state. It then sets the
        /// territory, places the guide, reparents it under the territory graph and finishes with
        /// ChangerTerritoireEnd.
        /// </summary>
        public void DirectTeleportSurface(Territoire _territoire, Vector3 v3 ,bool killTransition =true)
        {
            DeleteObjectif();

            if (vehicleProfile.inTransporteur)
            {
                vehicleProfile.GetOut_Transporteur(_territoire);
            }
            currentActionInterface = ActionInterface.none;
            skidPodProfile.SetCurrentPod(null);

            // Passing false keeps whatever lgTransition is in progress.
            if (killTransition)
            {
                lgTransition = LgTransitions.none;
            }
            carthageProfile.SetPos(CarthagePos.nothing);
            carthageProfile.UpdateCarthageObjective(null);

            carthageProfile.insideTunnel = null;
            // A selected guide stops the map's centring before it changes territory.
            if (IsSelected())
            {
                ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).StopCentrage();
            }

            SetTerritoire(_territoire);
            // Only carthage, surface and replika territories move the guide to v3. Any other type
            // keeps its current position.
            if ((_territoire.tType == TerritoireType.carthage)||(_territoire.tType == TerritoireType.surface)|| (_territoire.tType == TerritoireType.replika))
            {
                TeleportToPos(v3);
            }

            // The guide follows the graph's transform from now on and takes the graph's layer.
            transform.SetParent(_territoire.graph.transform);
            gameObject.layer = _territoire.graph.layer;

            ChangerTerritoireEnd();
            if (HasComCard())
            {
                PrgComCarte.GetCCByID(numero_Ca).DisplayMainMenuIfNoBloc();
            }
        }
        /// <summary>
        /// True only while PV is under 100 and the regain timer runs. EngageBattle uses this to
        /// pause regeneration once the guide reaches its battle point.
        /// </summary>
        public bool IsRegeneratingHP()
        {
            return (PV < 100 && T_regainPV.IsRunning());
        }
        public void AutoSetGravity_AsOverv()
        {
            // Gravity is off exactly when GetFloorDistance reports 99999.0f, and on for any other
            // distance.
            rvoController.SetGravity(!(rvoController.GetFloorDistance() == 99999.0f));
        }
        public static LyokoGuide GetByID(int a)
        {
            // The id is used directly as an index into liste.
            return liste[a];
        }
        /// <summary>
        /// Brings the guide back to the surface. It stops AI, RVO movement and sea falling, sets
        /// the surface transition and picks a target position. Remonter_surfaceEnd is then called
        /// with that target, at once when direct is true, or after a fade and a 2-second local rise
        /// of 10 units.
        /// </summary>
        public void Remonter_surface(bool direct = false, bool _forCapturer = false)
        {
            DebugLyokoGuide("remonterSurface");
            DeleteObjectif();
            DisablePotentialSeaFall();
            lgTransition = LgTransitions.surface;
            CheckTriggerCollider();
            DisableAI();
            EnableRvoController(false);

            Vector3 targetPos = Vector3.zero;
            // In the carthage dome (void or bridge) the target is the vehicle appear point, and
            // the carthage objective is cleared.
            if (GetTerritoire() == VarG.carthage && (carthageProfile.cPos == CarthagePos.domeVoid || carthageProfile.cPos == CarthagePos.domeBridge))
            {
                targetPos = CarthageAppearPointElement.Get_VehicleAppearPoint().transform.position;
                carthageProfile.carthageObjective = null;
                DeleteObjectif();
            }
            else
            {
               
                // The search tries three things in order. First, rays going up from under each
                // offset. Second, rays going down from above. Third, the nearest suitable tower.
                // The first hit wins and is snapped to the nearest A* graph node position.
                bool hitSurface = false;
                string[] mask;
                // A capturer only accepts the territoireVmap layer, while other guides also accept
                // terrainSurvol.
                if (_forCapturer)
                {
                    mask = new string[] { "territoireVmap" };
                }
                else
                {
                    mask = new string[] { "territoireVmap", "terrainSurvol" };
                }
                foreach (Vector3 v3 in BackToSurfaceTargetConfig.offsetList)
                {
                    // The ray starts 4 units below the guide plus offset and goes up 500 units.
                    // This finds a surface lying above the guide.
                    if (Physics.Raycast(gameObject.transform.position + v3 + Vector3.down * 4, Vector3.up, out RaycastHit hitInfo, 500f, LayerMask.GetMask(mask)))
                    {
                        Debug.DrawLine(gameObject.transform.position + v3 + Vector3.down * 4, hitInfo.point, Color.green, 10);
                        hitSurface = true;
                        GraphNode nodeToGetPos = AstarPath.active.GetNearest(hitInfo.point).node;
                        targetPos = (Vector3)nodeToGetPos.position;
                        DebugLogList.LogLyokoGuides(nom, "SURFACE HIT POINT from BELOW " + targetPos);
                        break;
                    }
                    else
                    {
                        Debug.DrawLine(gameObject.transform.position + v3 + Vector3.down * 4, gameObject.transform.position + v3 + Vector3.up * 500f, Color.red, 7f);
                    }
                }
                if (!hitSurface)
                {
                    foreach (Vector3 v3 in BackToSurfaceTargetConfig.offsetList)
                    {
                        // Second pass: the ray starts 400 units above and goes down 400, so it
                        // reaches down to the offset's height.
                        if (Physics.Raycast(gameObject.transform.position + v3 + Vector3.up * 400f, Vector3.down, out RaycastHit hitInfo, 400f, LayerMask.GetMask(mask)))
                        {
                            Debug.DrawLine(gameObject.transform.position + v3 + Vector3.up * 400f, hitInfo.point, Color.green, 10);
                            hitSurface = true;
                            GraphNode nodeToGetPos = AstarPath.active.GetNearest(hitInfo.point).node;
                            targetPos = (Vector3)nodeToGetPos.position;
                            DebugLogList.LogLyokoGuides(nom, "SURFACE HIT POINT from ABOVE" + targetPos);
                            break;
                        }
                        else
                        {
                            Debug.DrawLine(gameObject.transform.position + v3 + Vector3.up * 400f, gameObject.transform.position + v3 + Vector3.down * 400f, Color.magenta, 7f);
                        }
                    }
                }
                // Fallback when no ray hit: the tower closest to the guide. For a capturer it must
                // be activated by neither JEREMIE nor HOPPER. For anyone else it must not be
                // activated by XANA.
                Tour tourSelected = null;
                if (!hitSurface)
                {
                    foreach (Tour tour in GetTerritoire().towerList)
                    {
                        if (_forCapturer)
                        {
                            if (!tour.IsActivatedBy(Camp.JEREMIE) && !tour.IsActivatedBy(Camp.HOPPER))
                            {

                                if (tourSelected == null)
                                {
                                    tourSelected = tour;
                                }
                                else
                                {
                                    if (Vector3.Distance(gameObject.transform.position, tour.transform.position) < Vector3.Distance(gameObject.transform.position, tourSelected.transform.position))
                                    {
                                        tourSelected = tour;
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (!tour.IsActivatedBy(Camp.XANA))
                            {
                                if (tourSelected == null)
                                {
                                    tourSelected = tour;
                                }
                                else
                                {
                                    if (Vector3.Distance(gameObject.transform.position, tour.transform.position) < Vector3.Distance(gameObject.transform.position, tourSelected.transform.position))
                                    {
                                        tourSelected = tour;
                                    }
                                }
                            }
                        }
                    }
                    if (tourSelected != null)
                    {
                        // The tower's local exit coordinate for this guide is turned into world
                        // space through the territory's transform.
                        targetPos = GetTerritoire().transform.TransformPoint(tourSelected.crdUtils.GetLocalCrdToGoOut(this));
                    }
                    else
                    {
                        // With no tower found, targetPos stays Vector3.zero and is still passed
                        // on.
                        Debug.LogWarning("aucuneTourTrouvée pour remonter à la surface!!");
                    }
                    
                }
            }
            
            if (direct)
            {
                Remonter_surfaceEnd(direct, targetPos, _forCapturer);
            }
            else
            {
                FadeAll();
                // targetPos is captured by the lambda, so the target found before the tween is the
                // one used when the 2-second rise ends.
                transform.DOLocalMove(transform.localPosition + new Vector3(0, 10, 0), 2f).OnComplete(() => { Remonter_surfaceEnd(direct, targetPos, _forCapturer); });
            }

        }
        public void EngageBattle(CombatScene CS)
        {
            // A second call during a battle logs an error and returns without changing anything.
            if (battleProfile.inBattle)
            {
                Debug.LogError(nom + " try to engage battle but shouldn't be called in the first place, because already in battle");
                return;
            }

            T_Superspeed.Stop();
            DebugLyokoGuide(nom + " engageCombat, [ ID=" + idUnique + "]");
            battleProfile.inBattle = true;
            if (IsTranslated())
            {
                ReplikaGuide.GetByLGuide(this).OnStartBattle();
            }
            battleProfile.currentCombatScene = CS;
            StopMove(false);
            // The ridden vehicle is only stopped when it is not already in a battle of its own.
            if ((vehicleProfile.current)&&(!vehicleProfile.current.battleProfile.inBattle))
            {
                vehicleProfile.current.StopMove(false);
            }
            
            AutoSet_EndReachDistance();
            // The current objectives are kept in the _BeforeBattle fields before the fight.
            objectif_BeforeBattle = objectif;
            objectifALT_BeforeBattle = objectifALT;
            rvoController.DoLock(true);
            // Over a vehicle, or at these carthage positions, the guide stays put and the
            // opponents turn to face it. In the maze with a target, it slides onto the target's
            // position over 1 second.
            if ((vehicleProfile.IsOverV())||(carthageProfile.cPos == CarthagePos.maze)|| (carthageProfile.cPos == CarthagePos.domeVoid) || (carthageProfile.cPos == CarthagePos.coreRoom)||(carthageProfile.cPos == CarthagePos.domeBridge) || (carthageProfile.cPos == CarthagePos.garageSkid))
            {
                battleProfile.OpposantsLookAt();
                if ((carthageProfile.cPos == CarthagePos.maze) && (carthageProfile.HasMazeTarget()))
                {
                    Debug.Log("entering battle, recenter " + nom+ " on maze target");
                    transform.DOMove(carthageProfile.mazeTarget.GetComponent<LyokoElement>().transform.position, 1f);
                }
            }
            else
            {
                // A guide on a pod only gets looked at, and returns early. That return also skips
                // the SeaV OnEnterBattle call at the end.
                if ((skidPodProfile != null) &&skidPodProfile.IsOnAnyPod())
                {
                    battleProfile.OpposantsLookAt();
                    return;
                }
                // The battle zone point depends on whether the guide flies. A point of (9999,
                // 9999, 9999) means no move. Nested and translated guides also stay where they
                // are.
                Vector3 hitBattlePoint = CS.actionCombat.graph.GetBattleZone().GetCrdToMove(HasVol());
                DebugLogList.LogLyokoGuides(nom, "BZR " + hitBattlePoint);
                if ((nestedIN == null) && !IsTranslated() && (hitBattlePoint != new Vector3(9999f, 9999f, 9999f)))
                {
                    // When the 2-second slide ends, running HP regeneration is paused. With skid
                    // flight mode on, the height is also set to the territory's y plus
                    // skidFlyingHeight.
                    transform.DOLocalMove(hitBattlePoint, 2f).OnComplete(() => {
                        if (IsRegeneratingHP())
                        {
                            T_regainPV.Pause();
                        }
                        if (vehicleProfile.HasSkidFlightModeEnabled())
                        {
                            gameObject.transform.position = new Vector3(base.transform.position.x, GetTerritoire().transform.position.y + GetTerritoire().skidFlyingHeight, base.transform.position.z);
                        }
                    });
                }
            }
            if (vehicleProfile.IsSeaV())
            {
                vehicleProfile.build.OnEnterBattle();
            }
        }
        public bool IsNonSuperSkidEntity()
        {
            // For a plain C# type both checks agree and this is always false. For a
            // UnityEngine.Object, the overloaded != reports a destroyed object as null while
            // ReferenceEquals still sees the reference, so this is true only in that case.
            return (supersmokedBy != null) == false && !ReferenceEquals(supersmokedBy, null);
        }
        /// <summary>Where the guide's model last appeared.</summary>
        [System.NonSerialized] public Vector3 appearPos;

        /// <summary>Times the random block started after an appearance.</summary>
        [System.NonSerialized] public readonly MainTimer T_block = new MainTimer();

        private void SetSO_AppearPos(Vector3 _pos)
        {
            appearPos = _pos;
        }

        /// <summary>The position of the guide's model on the map, or of the guide when it has none.</summary>
        public Vector3 GetPosition_GraphicTransform()
        {
            return VmapObject != null ? VmapObject.transform.position : transform.position;
        }

        private void StartBlockTimer(float _duration)
        {
            // The duration must be set before Start for it to apply.
            T_block.tickTime = _duration;
            T_block.Start();
        }

        /// <summary>
        /// Plays the spawn. It freezes AI and RVO, optionally shows the spawn effect and waits half
        /// a second, then records where the model appears. It then re-enables movement, reloads a
        /// saved order, clears the transition, starts the block timer and activates the guide.
        /// </summary>
        public IEnumerator CoroutineAnimApparition(bool _direct = false)
        {
            StartCoroutine(rvoController.CoroutineWaitBeforeActiveSmokeFx());
            DisableAI();//stop motion by sending AI a null target
            rvoController.enabled = false;
            // With _direct true there is no effect and no wait, so the guide appears in the same
            // frame.
            if (!_direct)
            {
                Fx_Vmap.Create(FxType.lyokoGuideSpawn, transform.position + new Vector3(0, 0, 0), GetTerritoire(), gameObject.layer);
                yield return new WaitForSeconds(.5f);
            }
            SetSO_AppearPos(GetPosition_GraphicTransform());
            // Repeated after the optional wait, which clears any target given to the AI during it.
            DisableAI();//stop motion by sending AI a null target
            UpdateVmapObject(true);
            EnableRvoController();
            // Orders other than droneIdle and nothing are replayed on landing.
            if (orderProfile.savedOrder != LyokoOrder.droneIdle && orderProfile.savedOrder != LyokoOrder.nothing)
            {
                orderProfile.OnLanding_ReloadOrder(this);
            }
            lgTransition = LgTransitions.none;
            // The appearance's end puts the new guide into play: one still inCreation (set by
            // Determiner) is created, as TranslateAsMonster does.
            if (status == VirtualBuildStatus.inCreation)
            {
                status = VirtualBuildStatus.created;
            }
            // The block timer gets a random duration between 3 and 9 seconds.
            StartBlockTimer(UnityEngine.Random.Range(3f, 9f));
            gameObject.SetActive(true);
            CheckTriggerCollider();
            // The appearance spot becomes the latest known position.
            latestPosition = transform.position;
        }
        /// <summary>
        /// Sets the map point sprite and the minicard's symbol, background and line colour. The
        /// default branch only assigns the sprite and leaves the renderer's enabled flag as it is.
        /// </summary>
        void SetApparence(string bgColor,string point,MiniCardColor lineColor,string symboleName)
        {
            DebugLogList.LogLyokoGuides(nom, "SetApparence");
            // gardien and taldalor show no map point sprite; every other name gets the MiniCartePoint
            // sprite for its point.
            switch (nom)
            {
                case "gardien":
                    {
                        Mpoint_spriteRenderer.sprite = null;
                        Mpoint_spriteRenderer.enabled= false;
                        break;
                    }
                case "taldalor":
                    {
                        Mpoint_spriteRenderer.sprite = null;
                        Mpoint_spriteRenderer.enabled = false;
                        break;
                    }
                default:
                    {
                        Mpoint_spriteRenderer.sprite = SpriteSheet.GetByName(DataLoader.miniCartesPoints_sp, "MiniCartePoint_" + point);
                        break;
                    }
            }
            Mcarte.SetSymbol(symboleName);
            Mcarte.SetBg(bgColor);
            Mcarte.SetLineColor(lineColor);
        }

        public void AutoSetFlyingMode()
        {
            // Flying is forced on in the maze (by position or transition), while waiting in the
            // sea for Hopper, while running away, or under the drainSkidInGarage order. Otherwise
            // it falls back to canOriginallyFly.
            if ((carthageProfile.cPos ==CarthagePos.maze) || (lgTransition == LgTransitions.maze) ||(lgTransition == LgTransitions.waitInSeaForHopper)||(carthageProfile.isRunningAway)|| (orderProfile.savedOrder == LyokoOrder.drainSkidInGarage))
                {
                SetFlyingMode(true);
            }
            else
            {
                SetFlyingMode(canOriginallyFly);
            }
        }
        public bool IsTargetReached(Transform _transform)
        {
            // The check is inclusive: with endReachedDistance 2, a distance of exactly 2 counts as
            // reached.
            return Vector3.Distance(_transform.position, transform.position) <= AI.endReachedDistance;
        }

        void TryEnableGravity()
        {
            // Inside a tower the current gravity setting is left unchanged rather than switched
            // off.
            if (inTour)
            {
                return;//no gravity in tower
            }
            rvoController.SetGravity(true);
        }
    }
}

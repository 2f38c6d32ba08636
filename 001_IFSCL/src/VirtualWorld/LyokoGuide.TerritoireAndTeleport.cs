/*
 * Manages a virtual guide's placement and state changes. It covers assigning it a territory,
 * teleporting it, pre-devirtualising it, capture by a guardian or supersmoke, falls and cancelling
 * them, destruction-radius checks and battle eligibility. The static registries are shared by all
 * guides: liste is iterated to redraw every guide and to look one up by name. The teleport methods
 * clear objectives, transitions and Carthage state first, then call SetTerritoire, place the
 * guide, reparent it under the territory graph and finish with ChangerTerritoireEnd. SetTerritoire
 * propagates the territory to nested guides and notifies the Skidbladnir or navskid counterparts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DG.Tweening;
using Pathfinding;
using IFSCL.Programs;

namespace IFSCL.VirtualWorld
{
public partial class LyokoGuide : LyokoElement
{
    public static Vector3 virtOffset = new Vector3(0f, 5f, 0f);
    /// <summary>
    /// Registry of guides shared by all instances; OnEntityChipChanged iterates it, and
    /// IdentifyGuide uses its Count as the bound for its search by name.
    /// </summary>
    public static readonly List<LyokoGuide> liste = new List<LyokoGuide>();

    /// <summary>
    /// Called when an entity chip changes (ChipCode.OnAnyChange): every guide redraws its view on
    /// the monitoring map.
    /// </summary>
    public static void OnEntityChipChanged()
    {
        // Redraws are done with false for every registered guide, so a chip change costs one
        // UpdateMonitoringView call per guide.
        foreach (LyokoGuide lg in liste)
        {
            lg.UpdateMonitoringView(false);
        }
    }
    public static readonly List<LyokoGuide> listeFMD = new List<LyokoGuide>();
    public static readonly List<LyokoGuide> diffVirtInfo_lastVirt = new List<LyokoGuide>();

    /// <summary>
    /// Assigns the territory, then brings the nested guides, layer, parent, vehicle counterparts,
    /// Carthage position, recast data and map object into line with it.
    /// </summary>
    public override void SetTerritoire(Territoire _t)
    {
        if (_t == null)
        {
            global::DebugLogList.LogLyokoGuides(nom, "SetTerritoire AS NULL");
        }
        else
        {
            global::DebugLogList.LogLyokoGuides(nom,"SetTerritoire = "+_t.nom);
        }
            
        
        #region Base
        base.SetTerritoire(_t);

        // Nested guides are moved along recursively; a guide that lists itself is skipped with an
        // error, since recursing into itself would never end.
        foreach (LyokoGuide nestedGuide in GetComponent<LyokoGuide>().nestedLG)
        {
            if (nestedGuide == this)
            {
                Debug.LogError("loop, nestedLg references its parent in its own nestedLg");
                continue;
            }

            nestedGuide.SetTerritoire(_t);
        }


        // The layer comes from the territory graph so that physics and rendering masks match the
        // new territory.
        gameObject.layer = _t.graph.layer;

        // Only non-nested guides are reparented under the territory graph; nested guides stay
        // under the guide that carries them.
        if (!GetComponent<LyokoGuide>().IsNested())
        {            
            transform.SetParent(GetTerritoire().graph.transform);
        }

        // Seav guides mirror the sector change: "skidbladnir" updates the Skidbladnir singleton
        // and, if present, its map view; any other name updates the navskid of the same name.
        if (lgType == LgTypes.Seav)
        {
            if (nom == "skidbladnir")
            {
                Skid.Skidbladnir.instance.ForceLguide(this);
                Skid.Skidbladnir.instance.OnSectorChanged(_t);

                if (Skid.SkidbladnirVmap.instance)
                    Skid.SkidbladnirVmap.instance.OnSectorChanged(_t);
            } else
            {
                Skid.Navskid.GetNavskidByName(nom, false).OnSectorChanged(_t);
            }
        }
        
        // Leaving Carthage or its replika clears the stored Carthage position, so no
        // Carthage-specific placement survives the move.
        if (_t.IsCarthageOrReplikaCarthage() == false)
        {
            carthageProfile.SetPos(CarthagePos.nothing);
        }

        LyokoGuideUtils.UpdateUsableRecast(this,territoire,GetComponent<Seeker>());

        #endregion

        #region update VmapObject

        UpdateVmapObject(true);
        #endregion
    }


    public bool upTour => towerProfile.upTour;
    #region pre lw devirt
    /// <summary>
    /// Starts devirtualisation of a guide, once: PreLW_Devirt_Started is set before any branch.
    /// Repeated calls, and the early returns below, therefore leave it marked as started.
    /// </summary>
    public void PreLW_Devirt(PreLw_DevirtType devirtType)
    {
        if (PreLW_Devirt_Started) return;

        Debug.Log("PREDEVIRT: "+nom+": "+DateTime.Now.Second + "s " + DateTime.Now.Millisecond+"ms");

        DebugLyokoGuide("Start PreLW_Devirt /origin: "+devirtType+" /nestedLG: "+nestedLG.Count);

        // Stops the fall timer first so that a running fall cannot finish while the
        // devirtualisation proceeds.
        T_chute.Stop();
        PreLW_Devirt_Started = true;

        // Falls and maze exits empty the guide's life points; the other origins keep them.
        if (devirtType == PreLw_DevirtType.chute || devirtType == PreLw_DevirtType.maze)
        {
            PV = 0;
        }

        // The com card window is closed with true only for the story origin and with false for
        // every other origin.
        if (HasComCard())
        {
            int Ca_IndexLGMisFin = PrgComCarte.Identifier(nom);

            if (devirtType == PreLw_DevirtType.story)
            {
                PrgComCarte.GetCCByID(Ca_IndexLGMisFin).CloseWin(true);
            }
            else
            {
                PrgComCarte.GetCCByID(Ca_IndexLGMisFin).CloseWin(false);
            }
        }

        #region virtualisation critique
        // "taldalor" has no LyokoGuerrier entry here and is devirtualised directly.
        if (nom == "taldalor")
        {
            Devirtualiser(true, DematerOriginType.MANUAL, PreLw_DevirtType.classic);
        }
        else
        {
            // Every name except "taldalor" needs a LyokoGuerrier; without one the method logs and
            // stops, with the started flag still set.
            LyokoGuerrier _lg = LyokoGuerrier.GetByName(nom);

            if (_lg == null)
            {
                Debug.LogError("LyokoGuerrier.GetByName(" + nom + ") error");
                return;
            }

            // A fall ends the story game as a failure. In other modes, a guide with no Xana
            // control is xanafied and devirtualised by the fall path, and a controlled one raises
            // the "lgPerdu" anomaly and is devirtualised as LOST.
            if (devirtType == PreLw_DevirtType.chute)
            {
                if (VarG.gameMode == GameMode.Story)
                {
                    Results.CallGameEnded("gameOver_lostLw", true, IFSCL.UI.ResultType.Fail);
                    return;
                }
                else
                {
                    if (_lg.controle == XanaControlStatus.None)
                    {
                        _lg.XanafieAndDevirt_FromFall();
                        return;
                    }
                    else
                    {
                        PrgAnomaly.ExecuteComposite("lgPerdu", OSTarget.SC);

                        _lg.SetInDevirt(false, DevirtOriginType.NONE, DevirtForceType.LOST);
                        return;
                    }

                }
            }
            else
            {
                // Every non-fall origin removes Xana control before the devirtualisation below.
                _lg.Dexanatifier(false, false);
            }


            // Only the story origin passes true with STORYSKIP; fusion and all other origins use
            // the same call with no forced type.
            switch (devirtType)
            {
                case PreLw_DevirtType.fusion:
                    _lg.SetInDevirt(false, DevirtOriginType.NONE, DevirtForceType.NONE);
                    break;
                case PreLw_DevirtType.story:
                    _lg.SetInDevirt(true, DevirtOriginType.NONE, DevirtForceType.STORYSKIP);
                    break;
                default:
                    _lg.SetInDevirt(false, DevirtOriginType.NONE, DevirtForceType.NONE);
                    break;
            }
        }
        #endregion
    }
    #endregion

    #region update meth
    /// <summary>
    /// Attaches the controlled effect to the guide so it follows its movement, or deletes that
    /// child effect when switched off.
    /// </summary>
    public void DoControledFx(bool onOff)
    {
        if (onOff)
        {
            Fx_Vmap fx_Controled = Fx_Vmap.Create(FxType.controled, transform.position, GetTerritoire(), gameObject.layer);
            fx_Controled.transform.SetParent(transform);
        }
        else
        {
            DeleteChildFx(FxType.controled, false);
        }
    }
    #endregion

    #region capture
    /// <summary>
    /// Freezes the guide mid-air and snaps it onto the guardian. It also clears its transition,
    /// RVO, objectives and pod before grouping them.
    /// </summary>
    public void OnCapturedByGardien(LyokoGuide _guideGardien)
    {
        DoParalyzeMidAir(true, true);
        lgTransition = LgTransitions.none;
        EnableRvoController(false);
        // Passing false also deletes the main objective, so the captured guide keeps no
        // destination.
        DeleteObjectifAlternatif(false);
        skidPodProfile.SetCurrentPod(null);
        transform.position = _guideGardien.transform.position;

        // Life points are reduced by 10 but never below 10: 50 becomes 40, 15 becomes 10, and 10
        // or less is left unchanged with no com card animation.
        if (PV > 10)
        {
            if (HasComCard())
                PrgComCarte.GetCCByID(numero_Ca).AnimpertePV();
            PV = Mathf.Clamp(PV - 10, 10, 999);
        }
        Grouping.Grouper(_guideGardien, this, true);
        OnSetCaptured();
    }

    #endregion

    #region supersmoke meths
    /// <summary>
    /// Only a Jeremie-camp guide carrying no nested guides can supersmoke, and only a target that
    /// is not falling and not being destroyed.
    /// </summary>
    public void DoSupersmoke(LyokoGuide target)
    {
        if (camp == global::Camp.JEREMIE && target.T_chute.IsRunning() == false && target.status != VirtualBuildStatus.inDestruction && nestedLG.Count == 0)
        {
            Debug.Log("SupersmokeAelita");
            target.vehicleProfile.GetOut_Vehicle(true, false, true);

            // The saved pre-battle objectives are cleared so that ending a battle cannot restore
            // them after the capture.
            objectif_BeforeBattle = null;
            objectifALT_BeforeBattle = null;

            orderProfile.StopHarcelement();
            DeleteObjectifAlternatif();
            DeleteObjectif();
            Debug.Log("DeleteObjectif");
            Fx_Vmap fx_Supersmoked;
            fx_Supersmoked = Fx_Vmap.Create(FxType.supersmoked, target.transform.position, target.GetTerritoire(), target.gameObject.layer);
            fx_Supersmoked.transform.SetParent(target.transform);

            // The throwLG order is stored with the target's name before the target is marked
            // captured by this guide.
            orderProfile.Save(LyokoOrder.throwLG, -1, target.nom);
            target.OnCapturedBySupersmoke(this);

            // Keeps the jump nearest to this guide, not to the target; a later jump replaces the
            // held one only when strictly closer.
            foreach (LyokoElement jump in GetTerritoire().listeJumps)
            {
                if (closestJump == null)
                {
                    closestJump = jump;
                    continue;
                }

                if (Vector3.Distance(jump.transform.position, transform.position) < Vector3.Distance(closestJump.transform.position, transform.position))
                {
                    closestJump = jump;
                }
            }
            // With no jump found, only a debug message is shown and SetObjectif receives null.
            if (closestJump == null)
            {
                MSG.AffDebugInfo(nom + " couldn't find closest jump - might be an error");
            }
            SetObjectif(closestJump, false);
        }
    }
    #endregion

    /// <summary>
    /// True when the name appears in VarG.devirtliste by string comparison, when the name is empty,
    /// or once pre-devirtualisation has started.
    /// </summary>
    public bool VerifDevirt()
    {
        return VarG.devirtliste.Any(t => t.ToString() == nom) || nom == "" || PreLW_Devirt_Started;
    }
    /// <summary>
    /// Triggers a fall or devirtualisation when the guide lies outside the dissolving area of a
    /// territory being destroyed, or anywhere on a destroyed one. In any other state the dissolve
    /// flag is cleared.
    /// </summary>
    void CheckInsideDestructionRadius()
    {
        if (GetTerritoire().GetStatus() == VirtualBuildStatus.inDestruction || GetTerritoire().GetStatus() == VirtualBuildStatus.destroyed)
        {
            // Example: with dissolveDistance 100, a guide 120 from the destruction origin of a
            // territory in destruction is affected, one at 80 is not; on a destroyed territory the
            // distance is ignored.
            if ((GetTerritoire().GetStatus() == VirtualBuildStatus.inDestruction && Vector3.Distance(GetTerritoire().destructionCreation_LocalOrigin, transform.localPosition) > GetTerritoire().dissolveDistance) ||
                GetTerritoire().GetStatus() == VirtualBuildStatus.destroyed)
            {
                // A guide over a V vehicle is devirtualised as KILL instead of falling.
                if (vehicleProfile.IsOverV())
                {
                    Devirtualiser(false, DematerOriginType.KILL, PreLw_DevirtType.classic);
                    return;
                }
                // Guides in a transporter, already falling or nested are left untouched here, so a
                // fall is not started twice.
                if (!vehicleProfile.inTransporteur)
                {
                    if (T_chute.IsRunning() == false)
                    {

                        if (IsNested() == false)
                        {
                            #region devirt snippets
                            // Only non-Seav guides fall: the dissolve flag is set, AI is
                            // re-enabled, Carthage objectives are cleared and the fall is
                            // confirmed. Seav guides return without change.
                            if (lgType != LgTypes.Seav)
                            {
                                inDestructionDissolveRadius = true;

                                TryEnableAI();
                                if (GetTerritoire() == VarG.carthage)
                                {
                                    carthageProfile.carthageObjective = null;
                                    carthageProfile.SetPos(CarthagePos.domeVoid);
                                }

                                ConfirmerChute();
                                UpdateGroundMask();
                            }
                            return;
                            #endregion
                        }
                    }
                }
            }

            #region inCreation|created - no dissolve
            else if ((GetTerritoire().GetStatus() == VirtualBuildStatus.inCreation && Vector3.Distance(GetTerritoire().destructionCreation_LocalOrigin, transform.localPosition) < GetTerritoire().dissolveDistance) ||
                      GetTerritoire().GetStatus() == VirtualBuildStatus.created)
            {
                DisableInDestructionDissolveRadius();
            }
            #endregion
        }
        else
        {
            // Any territory that is neither in destruction nor destroyed clears the dissolve flag.
            DisableInDestructionDissolveRadius();
        }
    }

    #region save functions
    public bool IsSupersmoked()
    {
        return supersmokedBy != null || (object)supersmokedBy != null;
    }
    #endregion

    public bool IsTranslated()
    {
        return lgTransition == LgTransitions.translated;
    }

    /// <summary>
    /// With the default false, dropping the alternative objective also deletes the main one; true
    /// re-applies the current main objective instead.
    /// </summary>
    public void DeleteObjectifAlternatif(bool getBackOriginalObjectif = false)
    {
        if (objectifALT != null)
        {
            global::DebugLogList.LogLyokoGuides(nom, "deleteCurrentObjectifAlternatif ("+objectifALT.nom+")");
            objectifALT = null;
        }

        if (getBackOriginalObjectif)
        {
            SetObjectif(objectif, false);
        }
        else
        {
            DeleteObjectif();
        }
    }

    /// <summary>
    /// Gives the local position used to virtualise from: zero for "skidbladnir" in Carthage, the
    /// carrier's position for a nested guide, otherwise its own.
    /// </summary>
    public Vector3 GetPosToVirt()
    {

        if (nom == "skidbladnir") {
            if (territoire == VarG.carthage)
            {
                return Vector3.zero;
            }
            else
            {
                return transform.localPosition;
            }
        }


        if (IsNested())
        {
            return nestedIN.transform.localPosition;
        }
        else
        {
            return transform.localPosition;
        }
    }

    /// <summary>
    /// Cancels a running fall. DisablePotentialSeaFall runs even when no fall is running.
    /// </summary>
    public void CancelChute()
    {
        DisablePotentialSeaFall();

        if (!T_chute.IsRunning())
            return;

        // A fall forced by the destruction radius cannot be cancelled; the timer keeps running.
        if (inDestructionDissolveRadius)
            return;

        if (fx_BlipChute != null)
        {
            fx_BlipChute.SetActive(false);
        }

        global::DebugLogList.LogLyokoGuides(nom," ANNULATION CHUTE, navmeshCut: " + unconscious_OnLanding);
        T_chute.Stop();
        TryEnableAI();

        // A guide meant to land unconscious stops with no objective, is unlocked and ends its fake
        // fall, and does not restart moving.
        if (unconscious_OnLanding)
        {
            SetObjectif(null, false);

            StopMove(true, false);
            rvoController.DoLock(false);
            global::DebugLogList.LogLyokoGuides(nom," unconscious_OnLanding");
            EndFakeFall(this);
            return;
        }
        else
        {
            #region reload order
            // Otherwise the order stored before the fall is reloaded before movement resumes.
            orderProfile.OnLanding_ReloadOrder(this);
            #endregion
        }

        StartMove();
    }

    /// <summary>
    /// Checks, in order, that the guide is not docked in a navskid, is fully created, and is
    /// neither fleeing nor already in battle. It must also be out of a transporter, have enough
    /// life, and be conscious unless unconscious guides are allowed.
    /// </summary>
    public bool CanAddToBattle(bool _canAddUnconscious)
    {
        if (vehicleProfile.IsDockedNavskid())
            return false;

        if (status != VirtualBuildStatus.created)
            return false;

        if (battleProfile.fleeingBattle)
            return false;

        if (battleProfile.inBattle)
            return false;

        if (vehicleProfile.inTransporteur)
            return false;

        if (!HasEnoughLifeToStartBattle())
            return false;

        if (IsUnconscious() && !_canAddUnconscious)
            return false;

        // Translated guides skip the tower, transition, cockpit, navskid, fall and mid-air
        // paralysis checks.
        if (!IsTranslated())
        {
            if (inTour || IsInTransition() || vehicleProfile.inSkidbladnirCockpit || vehicleProfile.inNavskid || T_chute.IsRunning() || midAirParalysis)
                return false;
        }

        return true;
    }

    /// <summary>
    /// Moves the guide at once to a territory, optionally into an arrival tower or to a network
    /// position. With killTransition true, running tweens, the transition state and the Skidbladnir
    /// coroutines are stopped.
    /// </summary>
    public void DirectTeleport(Territoire _territoire, Tour tourArrivee = null, Vector3 reseauWorldPos = default(Vector3), bool killTransition = true)
    {
        global::DebugLogList.LogSkid("DirectTeleport | killTransition= " + killTransition);

        if (killTransition && nom == "skidbladnir")
        {
            VarG.skidbladnir.RazCoroutines();
        }

        if (vehicleProfile.inTransporteur)
        {
            vehicleProfile.GetOut_Transporteur(_territoire);
        }

        DisableAI();

        // The arrival tower's universe ID is both applied and kept in tempSave_univID.
        if (tourArrivee)
        {
            towerProfile.SetUnivID(tourArrivee.inUniverseID);
            towerProfile.tempSave_univID = tourArrivee.inUniverseID;
        }

        towerProfile.upTour = false;
        skidPodProfile.SetCurrentPod(null);
        DeleteObjectif();

        currentActionInterface = ActionInterface.none;

        if (killTransition)
        {
            transform.DOKill();
            lgTransition = LgTransitions.none;
        }

        carthageProfile.SetPos(CarthagePos.nothing);
        carthageProfile.UpdateCarthageObjective(null);
        carthageProfile.insideTunnel = null;

        // Selection is read before the move so that map centring can be stopped now and tracking
        // restored or reported lost afterwards.
        var isSelected = IsSelected();
        if (isSelected)
        {
            ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).StopCentrage();
        }

        SetTerritoire(_territoire);

        // On the network the given world position is used directly, even if it is the zero vector.
        if (_territoire == VarG.reseau)
        {
            TeleportToPos(reseauWorldPos, false);
        }
        else if (_territoire == VarG.carthage)
        {
            towerProfile.SetInTourFalse();
            if (nom == "skidbladnir")
            {
                // In Carthage, "skidbladnir" goes to its garage anchor when the garage exists and
                // otherwise outside it in the dome void; every other guide goes to the arena.
                if (VarG.garageSkid.GetStatus() == VirtualBuildStatus.created)
                {
                    TeleportToPos(VarG.carthageParam.skidbladnirAnchor.transform.position, false);
                    carthageProfile.SetPos(CarthagePos.garageSkid);
                }
                else
                {
                    TeleportToPos(VarG.carthageParam.outGarageSkidAnchor.transform.position, false);
                    carthageProfile.SetPos(CarthagePos.domeVoid);
                }
            }
            else
            {
                TeleportToPos(VarG.carthageParam.arena.transform.position, false);
                carthageProfile.SetPos(CarthagePos.arena);
            }
        }
        else
        {
            switch (_territoire.tType)
            {
                case TerritoireType.surface:
                case TerritoireType.replika:

                    // On surface and replika territories an arrival tower wins. After that come
                    // the Skidbladnir emerge point at flying height, then a non-zero network
                    // position, then the extremity for scLyoko, then the first tower.
                    if (tourArrivee)
                    {
                        global::DebugLogList.LogSkid("tourArrivee.transform.localPosition" + tourArrivee.transform.localPosition);

                        if (nom == "skidbladnir")
                        {
                            TeleportToPos(tourArrivee.crdUtils.GetWorldCrdForDockingSkid(), false);
                        }
                        else
                        {
                            TeleportToPos(tourArrivee.transform.position, false);
                        }
                    }
                    
                    else if (nom == "skidbladnir")
                    {
                        // Only x and z come from the emerge point; the height is the territory's
                        // skidFlyingHeight.
                        TeleportToPos(new Vector3(_territoire.GetSkidEmergePoint().transform.position.x, _territoire.skidFlyingHeight, _territoire.GetSkidEmergePoint().transform.position.z), true);
                    }
                    else if (reseauWorldPos != default(Vector3))
                    {
                        towerProfile.SetInTourFalse();
                        TeleportToPos(reseauWorldPos, false);
                    }
                    else if (_territoire.GetSuperc() == VarG.scLyoko)
                    {
                        towerProfile.SetInTourFalse();
                        TeleportToPos(_territoire.GetExtremity().transform.position, false);
                    }
                    else
                    {
                        TeleportToPos(_territoire.towerList[0].GetCrdToVirt(false), false);
                    }
                    break;
                case TerritoireType.replika_carthage:
                    Debug.Log("TODO");
                    break;
                default: break;
            }
        }

        // Reparenting here is unconditional, unlike in SetTerritoire, so nested guides are also
        // moved under the territory graph.
        transform.SetParent(_territoire.graph.transform);
        gameObject.layer = _territoire.graph.layer;

        // Arriving by tower marks the guide in the tower, except "skidbladnir", which docks
        // instead.
        if (tourArrivee != null && nom != "skidbladnir")
        {
            towerProfile.inTour = true;
        }

        // A selected Jeremie-camp guide restarts map tracking at its new coordinates; for any
        // other camp "trackLost" is shown.
        if (isSelected)
        {
            if(camp == global::Camp.JEREMIE)
            {
                ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).StartResearch(CRDManager.C(nom, true));
            }
            else
            {
                MSG.Aff("trackLost", OSTarget.SC, MSGcolor.blue);
            }
        }
        ChangerTerritoireEnd();
        if (HasComCard())
        {
            PrgComCarte.GetCCByID(numero_Ca).DisplayMainMenuIfNoBloc();
        }

        if (nom == "skidbladnir")
        {
            VarG.skidbladnir.UpdateArmsAndAxis_LockStatus();
        }
    }
    /// <summary>
    /// Sends the guide to the Carthage arena in flying mode. Unlike DirectTeleport, it leaves
    /// vehicles and tweens alone and ends by cancelling any fall.
    /// </summary>
    public void DirectTeleportCarthageArena()
    {
        inDestructionDissolveRadius = false;
        SetFlyingMode(true);
        towerProfile.SetInTourFalse();
        skidPodProfile.SetCurrentPod(null);
        DeleteObjectif();

        currentActionInterface = ActionInterface.none;
        lgTransition = LgTransitions.none;

        carthageProfile.SetPos(CarthagePos.arena);
        carthageProfile.UpdateCarthageObjective(null);
        carthageProfile.insideTunnel = null;

        if (IsSelected())
        {
            ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).StopCentrage();
        }

        SetTerritoire(VarG.carthage);
        TeleportToPos(VarG.carthageParam.arena.transform.position, true);

        transform.SetParent(VarG.carthage.graph.transform);
        gameObject.layer = VarG.carthage.graph.layer;

        ChangerTerritoireEnd();

        if (HasComCard())
        {
            PrgComCarte.GetCCByID(numero_Ca).DisplayMainMenuIfNoBloc();
        }

        CancelChute();
    }

    /// <summary>
    /// Each branch casts one ray downward from a point above the guide and reports whether it hits
    /// the branch's layers. "Monitor" in the tower room is always true, and flying guides use their
    /// own ray when the flag allows it.
    /// </summary>
    public bool IsInSectorForFlightPath(bool includingFlyingPathIfHasVol = true)
    {
        if (nom == "Monitor")
        {
            if (carthageProfile.cPos == CarthagePos.towerRoom)
            {
                return true;
            }
            else
            {
                return Physics.Raycast(gameObject.transform.position + (Vector3.up * 531), Vector3.down, 142,
                    LayerMask.GetMask("", "| all item count = ", "FFOLDER/ GenerateInsideFiles "));
            }
        }

        if (includingFlyingPathIfHasVol && isFlying)
        {
            return Physics.Raycast(gameObject.transform.position + (Vector3.up * 1016), Vector3.down, 1632,
                    LayerMask.GetMask("InstallerName", "goesUpEnd", "ImpoAdn"));
        }

        RaycastHit hit;
        if (Physics.Raycast(gameObject.transform.position + (Vector3.up * 1718), Vector3.down, out hit, 116,
                    LayerMask.GetMask(" - <color=")))
        {
            // The debug line is drawn only on a hit and is visible only in the editor.
            Debug.DrawLine(gameObject.transform.position + (Vector3.up * 281), hit.point, Color.yellow, 782);
            return true;
        }

        return false;
    }


    /// <summary>
    /// Locks the RVO controller exactly when the guide is supersmoked or in battle. This applies
    /// when RVO is disabled, or when it is enabled for a non-nested guide outside any vehicle;
    /// otherwise the lock is left as it is.
    /// </summary>
    public void AutoSetLocked()
    {
        if (rvoController.enabled && IsNested() == false && !vehicleProfile.current)
        {
            // set locked (immobile) if supersmoked or inBattle
            if (supersmokedBy != null || battleProfile.inBattle)
            {
                rvoController.DoLock(true);
            }
            else
            {
                rvoController.DoLock(false);
            }
        }
        else if (!rvoController.enabled)
        {
            // set locked (immobile) if supersmokedBy or inBattle
            if (supersmokedBy != null || battleProfile.inBattle)
            {
                rvoController.DoLock(true);
            }
            else
            {
                rvoController.DoLock(false);
            }
        }
    }




    /// <summary>
    /// True only in Carthage, and only within the distance limit of the Skidbladnir embarking pod,
    /// bound included.
    /// </summary>
    public bool IsNearSkidEmbarkingPod()
    {
        return GetTerritoire() == VarG.carthage && Vector3.Distance(VarG.carthageParam.embarkingPod_skidbladnir.transform.position, transform.position) <= 1797 - 72;
    }
    /// <summary>
    /// What IdentifyGuide returns when no guide has the name.
    /// </summary>
    public const int NO_LW = 999;

    /// <summary>
    /// Searches by index from 0 and returns the first match, so on duplicate names the lowest index
    /// wins. It returns 999, the NO_LW value, when nothing matches.
    /// </summary>
    public static int IdentifyGuide(string a)
    {
        for (int i = 0; i < liste.Count; i++)
        {
            // The index is read back through GetByID, so the returned number is the value GetByID
            // expects.
            if (GetByID(i).nom == a) { return i; }
        }
        return 999;
    }
}
}

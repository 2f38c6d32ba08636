/*
 * Tracks which tower of the current territory a Lyoko guide can enter, stored as that tower's
 * universe ID, and drives the enter, climb, climb-down, exit and expulsion sequences with DOTween
 * moves. UpdateTowerID and GetIn_Tower_End pick the first created tower within range and store its
 * ID through SetUnivID, which also pushes it to nested guides. Entering runs GetIn_Tower, then
 * GetIn_Tower_Suite, then GetIn_Tower_End; climbing runs Climb_Tower, Climb_Tower_Next,
 * Climb_Tower_End; exiting runs GetOut_Tower, then GetOut_Tower_End after a move tween. The inTour
 * and upTour flags and the guide's lgTransition decide which step may run, while tempSave_univID
 * carries the tower ID across an exit. Setup must run first, because nearly every method
 * dereferences lg.
 */
using UnityEngine;
using System.Collections.Generic;
using Sirenix.OdinInspector;
using DG.Tweening;
using Pathfinding.RVO;

namespace IFSCL.VirtualWorld
{
    public class LyokoGuideTowerProfile : MonoBehaviour
    {
        #region Apparition Tag
        /// <summary>
        /// -1 means no tower is reachable; any other value is a tower's inUniverseID, resolved
        /// again each time through Tour.GetByUnivID.
        /// </summary>
        public int univID_accessibleTower = -1;
        /// <summary>
        /// Copy of the accessible ID, taken when a tower is found and at the start of a normal
        /// exit, so that GetOut_Tower_End can restore it after the exit tween; -1 when the last
        /// lookup failed.
        /// </summary>
        public int tempSave_univID = -1;

        /// <summary>
        /// World-space radius used by CheckTowerFowInteraction, both for hiding XANA guides and for
        /// triggering analysis by JEREMIE guides.
        /// </summary>
        public float towerFowHiderDistance = 50;
        #endregion

        #region Scripts Reference
        public LyokoGuide lg;
        /// <summary>
        /// inTour becomes true at the end of GetIn_Tower_End and false in SetInTourFalse; upTour
        /// becomes true in Climb_Tower_End and false in ClimbDown_Tower_End.
        /// </summary>
        public bool inTour;
        public bool upTour;
        #endregion

        #region Tour Behaviour

        #region Initialisation
        public void Setup(LyokoGuide _lg)
        {
            // Must be called before any other method here, since they all reach the guide through
            // lg.
            lg = _lg;
        }
        #endregion

        #region tour actuelle
        public void UpdateTowerID()
        {
            // A nested guide copies its parent's ID. Otherwise, during a climb transition or while
            // on top, an ID already held is kept without a search; in every other case the tower
            // list is scanned and the first match wins through the break, so list order decides
            // between overlapping towers.
            bool found = false;

            if (lg.IsNested())
            {
                SetUnivID(lg.GetParentIfNested().towerProfile.univID_accessibleTower);
            }
            else
            {
                if (lg.lgTransition == LgTransitions.tourDown
                    || lg.lgTransition == LgTransitions.tourUp
                    || upTour
                )
                {
                    // On ne check pas si la valeur est la même en nested
                    found = (univID_accessibleTower != -1);
                }

                if (!found)
                {
                foreach (Tour tower in lg.GetTerritoire().towerList)
                {
                    if (tower.status == VirtualBuildStatus.created)
                    {
                        // Default reach is 30 units. For the guide named "skidbladnir" the reach
                        // is the territory's skidFlyingHeight truncated to int, so 45.9 becomes
                        // 45.
                        int distMax = 30;

                        if (lg.nom == "skidbladnir")
                        {
                            distMax = (int)lg.GetTerritoire().skidFlyingHeight;
                            // surveillance du raycast bas
                            if (lg.HasWalkablePathUnderneath(true))
                            {
                                RaycastHit hit;
                                // Casts 600 units down from 10 units above the guide against the
                                // three layers, then measures from the hit point rather than from
                                // the guide, so a craft flying high over walkable ground is
                                // compared by its ground position.
                                Physics.Raycast(gameObject.transform.position + (Vector3.up * 10), Vector3.down, out hit, 600, LayerMask.GetMask("territoireVmap", "terrainSurvol", "Animal"));
                                if (Vector3.Distance(hit.point, tower.transform.position) < distMax)
                                {
                                    SetUnivID(tower.inUniverseID);
                                    tempSave_univID = univID_accessibleTower;
                                    found = true;
                                    break;
                                }
                            } else if (Vector3.Distance(gameObject.transform.position, tower.transform.position) < distMax)
                            {
                                SetUnivID(tower.inUniverseID);
                                tempSave_univID = univID_accessibleTower;
                                found = true;
                                break;
                            }
                        }
                        else if (Vector3.Distance(gameObject.transform.position, tower.transform.position) < distMax)
                        {
                            SetUnivID(tower.inUniverseID);
                            tempSave_univID = univID_accessibleTower;
                            found = true;
                            break;
                        }
                    }
                }
                // No created tower in range clears both the current and saved IDs.
                if (!found)
                {
                    SetUnivID(-1);
                    tempSave_univID = -1;
                }
                }
            }

            // Being flagged inside a tower while holding no ID is a broken state and is reported
            // as critical.
            if (inTour && (univID_accessibleTower == -1))
            {
                MSG.AffCriticalInfo(lg.nom + " is tagged \'inTower\' but UnivTowerID = -1");
            }
        }
        #endregion

        #region Carte + Apparition + Disparition

        /// <summary>Makes the given tower the one this guide can enter.</summary>
        public void SetCurrentTower(Tour _tower)
        {
            SetUnivID(_tower.inUniverseID);
        }

        /// <summary>
        /// Logs only a clear or a real change, assigns the value, then passes it to every nested
        /// guide except this one; each of those calls repeats the pass through that guide's own
        /// nestedLG.
        /// </summary>
        public void SetUnivID(int _a)
        {
            if (univID_accessibleTower != -1 && _a == -1)
            {
                DebugLogList.LogLyokoGuides(lg.nom, "accessibleTowerSet to -1");
            }
            else if (univID_accessibleTower != _a)
            {
                DebugLogList.LogLyokoGuides(lg.nom, "accessibleTowerSet to " + _a.ToString());
            }

            univID_accessibleTower = _a;

            foreach (LyokoGuide l in lg.nestedLG)
            {
                if (l != lg)
                {
                    l.towerProfile.SetUnivID(univID_accessibleTower);
                }
            }
        }

        /// <summary> Bouge le caractère jusqu'au centre de la tour de sortie </summary>
        [Button("GetOut_Tower", ButtonSizes.Small), HideInEditorMode, HorizontalGroup("Tower")]
        public void GetOut_Tower(bool direct = false, bool manual = false)
        {
            // Two paths: from the top of a tower the guide falls at once, and from the base it
            // walks out through a tween.
            lg.CancelInterfaceAction(false);

            lg.DebugLyokoGuide($"exit tower | direct={direct}");

            if (upTour)
            {
                // Falling path: climb-down state and inTour are reset and the exit is finalised at
                // once with no tween, then orders and objectives are dropped and the guide falls,
                // marked to be unconscious on landing.
                lg.DebugLyokoGuide("appel depuis la destruction, doit chuter depuis le haut de la tour dans laquelle il/elle se trouve");
                ClimbDown_Tower_End();
                lg.rvoController.SetGravity(true);
                SetInTourFalse();
                GetOut_Tower_End();

                lg.FadeAll(1f, 0.2f);
                lg.Mpoint_spriteRenderer.DOFade(lg.GetPointAlphaMostVisibleFloat(), 0.2f);
                lg.orderProfile.DeleteAllOrders();
                lg.DeleteObjectif();
                lg.DeleteObjectifAlternatif(false);
                lg.ConfirmerChute();
                lg.unconscious_OnLanding = true;
                lg.TryEnableAI();
            }
            else
            {
                // A manual exit drops a tower objective so the guide does not head straight back
                // into it.
                if (manual && (lg.objectif != null && lg.objectif.elementType == ElementTypes.Tour))
                {
                    lg.DeleteObjectif();
                }

                // The RVO controller stays off during the exit tween and is switched back on in
                // GetOut_Tower_End.
                lg.EnableRvoController(false);

                // Saved here because GetOut_Tower_End restores the ID from this copy.
                tempSave_univID = univID_accessibleTower;

                lg.currentActionInterface = ActionInterface.none;
                // The tour transition lasts for the whole exit and is reset to none in
                // GetOut_Tower_End.
                lg.lgTransition = LgTransitions.tour;
                SetInTourFalse();
                lg.CheckTriggerCollider();
                lg.rvoController.SetGravity(true);
                lg.RepositionAndTryEnableAI();
                lg.Mpoint_spriteRenderer.DOFade(lg.GetPointAlphaMostVisibleFloat(), 1f);

                if (lg.lgType == LgTypes.LyokoGuerrier)
                {
                    // A Lyoko warrior leaving a tower cancels its DNA protocol operations.
                    LyokoGuerrier.GetByName(lg.nom).dnaProtocols.CancelOperations(true);
                }

                if (tempSave_univID == -1)
                {
                    lg.DebugLyokoGuide("exiting tower which can't be found anymore (destroyed while trying to enter it?)");
                }
                else
                {
                    lg.DebugLyokoGuide("exiting tower ", tempSave_univID);
                }

                lg.Mcarte.RevertToOriginalPos_Forced();

                #region Couleurs de ligne
                // Tweens the map line from its current colours to opaque at both ends over 0.4 s,
                // the reverse of the fade GetIn_Tower_Suite applies on entry.
                Color2 startValue = new Color2(lg.Mcarte.line.startColor, lg.Mcarte.line.endColor);
                Color2 endValue = new Color2(lg.Mcarte.opaqueColor, lg.Mcarte.opaqueColor);

                lg.Mcarte.LineDoColorFromLG(startValue, endValue, 0.4f);
                #endregion

                // With a known tower the guide moves for 1 s to that tower's exit coordinate and
                // the exit completes in the OnComplete callback; without one it completes at once.
                if (tempSave_univID != -1)
                {
                    lg.DebugLyokoGuide("GetCrdToGoOut", Tour.GetByUnivID(tempSave_univID, null).crdUtils.GetLocalCrdToGoOut(lg));
                    transform.DOLocalMove(Tour.GetByUnivID(tempSave_univID, null).crdUtils.GetLocalCrdToGoOut(lg), 1f).OnComplete(GetOut_Tower_End);
                }
                else
                {
                    GetOut_Tower_End();
                }
            }
        }

        /// <summary> Supporte la partie 2 de la sortie de tour : réactivation système + reprise de l'objectif</summary>
        private void GetOut_Tower_End()
        {
            // Completes an exit: the map point, the communication card and the movement state are
            // restored.
            lg.EnableRvoController(true);

            if (lg.HasComCard())
            {
                IFSCL.Programs.PrgComCarte.GetCCByID(lg.numero_Ca).OnLeavingTower();
            }

            lg.lastCrdOut = new Vector3(0, 0, 0);
            lg.lgTransition = LgTransitions.none;

            // Restores the saved ID, so a guide standing next to the tower it just left can still
            // enter it; the value also reaches nested guides.
            SetUnivID(tempSave_univID);

            // Only a guide that is not nested in another resumes moving, and only when it holds a
            // main or an alternate objective.
            if (lg.nestedIN == null)
            {
                if (lg.objectif != null || lg.objectifALT != null)
                {
                    if (lg.objectif != null)
                    {
                        lg.DebugLyokoGuide("startMove on towerOut: nestedIn && objectif = " + lg.objectif.nom);
                    }

                    if (lg.objectifALT != null)
                    {
                        lg.DebugLyokoGuide("startMove on towerOut: nestedIn && objectifAlternatif = " + lg.objectifALT.nom);
                    }

                    lg.StartMove();
                }
            }
        }

        #region Descendre

        /// <summary>
        /// Clears inTour and stops HP regeneration: for a guide over a vehicle the timers of its
        /// nested guides are stopped, otherwise its own timer.
        /// </summary>
        public void SetInTourFalse()
        {
            inTour = false;
            foreach (LyokoGuide l in lg.nestedLG)
            {
                inTour = false;
            }

            if (lg.vehicleProfile.IsOverV())
            {
                foreach (LyokoGuide l in lg.nestedLG)
                {
                    l.T_regainPV.Stop();
                }
            }
            else
            {
                lg.T_regainPV.Stop();
            }
        }

        /// <summary> Descente depuis le haut de la tour : masque l'interface + Tween descente </summary>
        [Button("ClimbDown_Tower", ButtonSizes.Small), HideInEditorMode, HorizontalGroup("Tower")]
        public void ClimbDown_Tower(bool direct = false)
        {
            // Runs only when inside, on top and not already in a transition; in any other state
            // the call does nothing.
            if (inTour && upTour && !lg.IsInTransition())
            {
                lg.CancelInterfaceAction(false);
                TowerInterior3D.HideInterface(false);

                ClimbDown_Tower_Next(direct);
            }
        }

        /// <summary> redescend </summary>
        void ClimbDown_Tower_Next(bool direct = false)
        {
            // tourDown makes UpdateTowerID keep the current ID during the descent instead of
            // rescanning.
            lg.lgTransition = LgTransitions.tourDown;

            // Direct mode still tweens, over 0.01 s, so ClimbDown_Tower_End always runs through
            // OnComplete; the normal descent takes 2.2 s and updates the Superscan graph.
            if (direct)
            {
                lg.transform.DOLocalMove(Tour.GetByUnivID(univID_accessibleTower, null).transform.localPosition, 0.01f).OnComplete(ClimbDown_Tower_End);
            }
            else
            {
                lg.transform.DOLocalMove(Tour.GetByUnivID(univID_accessibleTower, null).transform.localPosition, 2.2f).OnComplete(ClimbDown_Tower_End);
                ProgramsF.GetA_SC<IFSCL.Programs.PrgSuperscan>().graph.callBox(LyokoGuerrier.GetByName(lg.nom), false);
            }
        }

        /// <summary> Finalisation descente </summary>
        void ClimbDown_Tower_End()
        {
            // Ends the descent by clearing the transition and the upTour flag.
            lg.lgTransition = LgTransitions.none;
            upTour = false;
        }

        #endregion

        #region Monter

        public void Climb_Tower(bool direct = false)
        {
            // Climbing needs the guide inside, not on top, not in a transition, and a territory
            // that is neither being destroyed nor uncreated.
            if (inTour && !upTour && !lg.IsInTransition())
            {
                if (lg.GetTerritoire().GetStatus() != VirtualBuildStatus.inDestruction &&
                    lg.GetTerritoire().GetStatus() != VirtualBuildStatus.notCreated)
                {
                    // Over a vehicle, the climb happens only when the vehicle has a driver, whose
                    // guide is first taken off the vehicle; with no driver the call silently does
                    // nothing.
                    if (lg.vehicleProfile.IsOverV())
                    {
                        if (lg.vehicleProfile.build.GetConducteur() != CharacterBase.none)
                        {
                            LyokoGuerrier.GetByCharacter(lg.vehicleProfile.build.GetConducteur())
                                .GetGuide(true).vehicleProfile.GetOut_OverVehicle(true);
                            Climb_Tower_Next(direct);
                        }
                    }
                    else
                    {
                        // A guide riding a vehicle gets off before climbing.
                        if (lg.vehicleProfile.current)
                        {
                            lg.vehicleProfile.GetOut_OverVehicle(true);
                        }

                        Climb_Tower_Next(direct);
                    }
                }
                else if (!direct)
                {
                    // The refusal message is shown only for a non-direct request.
                    MSG.Aff("impoInDestruct", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                }
            }
        }

        /// <summary> monte </summary>
        private void Climb_Tower_Next(bool direct = false)
        {
            Debug.Log("Climb_Tower_Next direct: " + direct);
            // tourUp keeps UpdateTowerID from rescanning during the climb.
            lg.lgTransition = LgTransitions.tourUp;

            if (direct)
            {
                lg.transform.DORotate(Vector3.zero, 0.01f, RotateMode.Fast);
                // Target is 30 units above the tower's local position; direct mode uses a 0.01 s
                // tween so Climb_Tower_End still fires from OnComplete.
                lg.transform.DOLocalMove(Tour.GetByUnivID(univID_accessibleTower, null).transform.localPosition + (Vector3.up * 30), 0.01f).OnComplete(Climb_Tower_End);
            }
            else
            {
                lg.transform.DORotate(Vector3.zero, 2f, RotateMode.Fast);
                lg.transform.DOLocalMove(Tour.GetByUnivID(univID_accessibleTower, null).transform.localPosition + (Vector3.up * 30), 2.2f).OnComplete(Climb_Tower_End);

                // The normal climb turns the guide level over 2 s, moves over 2.2 s and updates
                // the Superscan graph.
                ProgramsF.GetA_SC<IFSCL.Programs.PrgSuperscan>().graph.callBox(LyokoGuerrier.GetByName(lg.nom), true);
            }
        }

        /// <summary> Finalisation montée </summary>
        private void Climb_Tower_End()
        {
            // Ends a climb: the tower interface is shown and the guide is marked as on top.
            lg.lgTransition = LgTransitions.none;

            TowerInterior3D.ShowInterface();
            upTour = true;

            // A XANA guide with a saved destroySector order for this exact tower, on a created
            // territory, destroys the territory, is de-xanafied and has its order reset to nothing
            // with -1.
            if (lg.camp == Camp.XANA
                && lg.orderProfile.savedOrder == LyokoOrder.destroySector
                && lg.orderProfile.savedOrderIntValue == univID_accessibleTower
                && lg.territoire.GetStatus() == VirtualBuildStatus.created)
            {
                lg.territoire.Detruire(false, Tour.GetByUnivID(univID_accessibleTower, null), Camp.XANA, true);

                LyokoGuerrier.GetByName(lg.nom).Dexanatifier(false, false);
                lg.orderProfile.Save(LyokoOrder.nothing, -1, "");
            }
        }
        #endregion

        #region Entrer
        #region Vérifie si elle peut être entrée.

        public bool HasTowerProximity()
        {
            // True whenever an ID is held; the distance is not rechecked here.
            return (univID_accessibleTower != -1);
        }
        #endregion

        public void GetIn_Tower(bool direct = false, bool manual = false, bool redo = false)
        {
            // With no ID a lookup is forced first; if it still finds nothing, entering is
            // impossible and an exception is thrown.
            if (univID_accessibleTower == -1)
            {
                UpdateTowerID();
                if (univID_accessibleTower == -1)
                {
                    throw new System.Exception("erreur tour inconnue idUniv = -1");
                }
            }

            lg.DebugLyokoGuide("enterTower direct: " + direct);

            // A manual entry drops an objective that is a tower, or this very tower, so the guide
            // does not travel on after entering.
            if (manual)
            {
                if (lg.objectif != null)
                {
                    if (lg.objectif.elementType == ElementTypes.Tour)
                    {
                        lg.DeleteObjectif();
                    }

                    if (lg.objectif == Tour.GetByUnivID(univID_accessibleTower, null))
                    {
                        lg.DeleteObjectif();
                    }
                }
            }

            // redo allows entering again even while inTour is already set.
            if (!inTour || redo)
            {
                // A territory being destroyed or not created blocks entry; the message appears
                // only for a manual, non-direct request.
                if (
                    lg.GetTerritoire().GetStatus() == VirtualBuildStatus.inDestruction ||
                    lg.GetTerritoire().GetStatus() == VirtualBuildStatus.notCreated
                    )
                {
                    if (!direct && manual)
                    {
                        MSG.Aff("impoInDestruct", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); // grey = pas grand chose
                    }

                    return;
                }

                // verif si la tour n'est pas neutralisée
                if (Tour.GetByUnivID(univID_accessibleTower, null).IsKo())
                {
                    // A tower that is KO cannot be entered; the message again appears only for a
                    // manual, non-direct request.
                    if (!direct && manual)
                    {
                        MSG.AffSentence("impoTowerKo", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); // grey = pas grand chose
                    }

                    return;
                }
                else
                {
                    // A tower not activated by XANA lets anyone in. For a XANA-activated tower
                    // only the guide named aelita enters, after leaving any vehicle; if this guide
                    // is the vehicle Aelita is riding, Aelita is unloaded and she enters instead
                    // of this guide; anyone else is refused, with a message only when manual.
                    if (!Tour.GetByUnivID(univID_accessibleTower, null).IsActivatedBy(Camp.XANA))
                    {
                        GetIn_Tower_Suite(direct);
                    }
                    else if (lg.nom == CharacterBase.aelita.ToString())
                    {
                        lg.vehicleProfile.GetOut_OverVehicle(true);

                        GetIn_Tower_Suite(direct);
                    }
                    else if (lg.vehicleProfile.IsOverV() && VarG.aelita.IsVirt() && VarG.aelita.GetGuide(true).vehicleProfile.current == lg)
                    {
                        VarG.aelita.GetGuide(true).vehicleProfile.GetOut_Vehicle(true, false, true);
                        VarG.aelita.GetGuide(true).towerProfile.GetIn_Tower_Suite(direct);
                    }
                    else
                    {
                        if (manual)
                        {
                            MSG.Aff("aelitaException", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); // grey = pas grand chose
                        }
                    }
                }
            }
        }

        /// <summary> Entrée programmée dans la tour (smooth fade color) </summary>
        private void GetIn_Tower_Suite(bool direct = false)
        {
            // Starts the entry: AI and flee battle off, gravity off so the tween is not pulled
            // down, map point faded out and the map marker placed inside the tower.
            lg.DebugLyokoGuide("GetIn_Tower_Suite direct: " + direct);
            lg.lgTransition = LgTransitions.tour;

            lg.CheckTriggerCollider();
            lg.DisableAI();
            lg.battleProfile.DeleteFleeBattle(true);

            lg.rvoController.SetGravity(false);
            StopCoroutine(lg.CoroutineAnimApparition(false));
            lg.status = VirtualBuildStatus.created;
            lg.Mpoint_spriteRenderer.DOFade(0f, 1f);
            lg.Mcarte.SetPosInsideTower(0.6f, 0, true);

            #region Couleurs de ligne
            Color2 startValue = new Color2(lg.Mcarte.line.startColor, lg.Mcarte.line.endColor);
            // Unlike the exit, the line's end fades to alphaColor, leaving the line visible only
            // toward its start.
            Color2 endValue = new Color2(lg.Mcarte.opaqueColor, lg.Mcarte.alphaColor);

            lg.Mcarte.LineDoColorFromLG(startValue, endValue, 0.4f);
            #endregion

            // Direct entry teleports to the tower and finalises synchronously; otherwise
            // GetIn_Tower_End runs after a 1 s move.
            if (direct)
            {
                lg.transform.localPosition = Tour.GetByUnivID(univID_accessibleTower, null).transform.localPosition;
                GetIn_Tower_End();
                return;
            }

            lg.transform.DOLocalMove(Tour.GetByUnivID(univID_accessibleTower, null).transform.localPosition, 1f).OnComplete(() => GetIn_Tower_End());
        }

        /// <summary>
        /// Two separate automatic entries: any guide whose saved destroySector order targets the
        /// reachable tower, and any Lyoko warrior whose alternate objective is that tower; the
        /// warrior's group is split up before entering.
        /// </summary>
        public void CheckAutoEnterTower()
        {
            if (
                HasTowerProximity()
                && lg.orderProfile.savedOrderIntValue == univID_accessibleTower
                && !inTour
                && !lg.IsInTransition()
                && lg.orderProfile.savedOrder == LyokoOrder.destroySector
            )
            {
                GetIn_Tower(false, false, false);
            }

            if (
                lg.lgType == LgTypes.LyokoGuerrier
                && HasTowerProximity()
                && lg.objectifALT == Tour.GetByUnivID(univID_accessibleTower, null)
                && !inTour
                && !lg.IsInTransition()
                )
            {
                if (lg.nestedLG.Count > 0)
                {
                    Grouping.Degrouper(lg, true);
                }

                GetIn_Tower(false, false, false);
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Finalise l'entrée dans la tour proche
        /// </summary>
        public void GetIn_Tower_End()
        {
            // Finalises entry at the tower where the guide now stands, or backs out if that tower
            // is gone.
            lg.DebugLyokoGuide("EnterTowerEnd " + lg.nom);

            lg.EnableRvoController(false);

            // Repeats the range search from the guide's current position, with a fixed reach of 30
            // and no special case for skidbladnir, so the ID matches the tower actually reached.
            bool found = false;
            foreach (Tour tour in lg.GetTerritoire().towerList)
            {
                int distMax = 30;

                if (tour.status == VirtualBuildStatus.created)
                {
                    if (Vector3.Distance(lg.transform.position, tour.transform.position) < distMax)
                    {
                        if (tour.inUniverseID == -1 && univID_accessibleTower != -1)
                        {
                            DebugLogList.LogLyokoGuides(lg.nom, "accessibleTowerSet to -1");
                        }

                        SetUnivID(tour.inUniverseID);
                        tempSave_univID = univID_accessibleTower;
                        found = true;
                        break;
                    }
                }
            }

            if (!found)
            {
                SetUnivID(-1);
                tempSave_univID = -1;
            }

            // If the tower has vanished, for example destroyed during the entry tween, the guide
            // exits directly and returns before inTour is set.
            if (univID_accessibleTower == -1)
            {
                MSG.AffDebugInfo("tower that was being entered can't be found anymore (probably destroyed while entering it), we get out");
                GetOut_Tower(true);
                return;
            }

            #region Analyse de la Tour

            // A JEREMIE guide entering triggers the tower's fog analysis.
            if (lg.camp == Camp.JEREMIE)
            {
                Tour.GetByUnivID(univID_accessibleTower, null).fow.DoAnalyze(false);
            }

            #endregion

            if (lg.HasComCard())
            {
                IFSCL.Programs.PrgComCarte.GetCCByID(lg.numero_Ca).OnEnteringTower();
            }

            // Makes the map marker's background fully opaque while inside.
            Color bgColor = lg.Mcarte.GetBgColor();
            bgColor.a = 1f;
            lg.Mcarte.SetBgColor(bgColor);

            lg.lgTransition = LgTransitions.none;

            inTour = true;

            // Over a vehicle, HP regeneration starts on the nested guides; otherwise on the guide
            // itself. SetInTourFalse stops the same timers.
            if (lg.vehicleProfile.IsOverV())
            {
                foreach (LyokoGuide l in lg.nestedLG)
                {
                    inTour = true;
                    l.T_regainPV.Start();
                }
            }
            else
            {
                lg.T_regainPV.Start();
            }

            // With a destroySector order for this tower the guide climbs at once and returns,
            // skipping the expulsion checks below.
            if (lg.orderProfile.savedOrder == LyokoOrder.destroySector && lg.orderProfile.savedOrderIntValue == univID_accessibleTower)
            {
                Climb_Tower(false);
                return;
            }

            // Auto-expulsion
            if (lg.lgType == LgTypes.LyokoGuerrier && LyokoGuerrier.GetByName(lg.nom).controle != XanaControlStatus.None)
            {
                // A Lyoko warrior under XANA control runs the expel-or-leave logic as soon as it
                // is inside.
                dsx();
            }

            if (lg.nom == "gardien")
            {
                // The guide named "gardien" runs the same logic.
                dsx();
            }
        }

        #region Sortir
        /// <summary>
        /// Expulse les guides qui sont dans la tour, ou fait sortir le guide lui-même s'il est seul.
        /// </summary>
        void dsx()
        {
            // Collects JEREMIE-camp Lyoko warrior guides in this territory and tower, passing this
            // guide and true to the helper.
            List<LyokoGuide> lgListInTower = LyokoGuideUtilities.GetAllGuidesIn(lg.territoire, LgTypes.LyokoGuerrier, lg, true, Camp.JEREMIE, univID_accessibleTower);

            // If any are found, an expulsion effect plays at the tower, each one is expelled and
            // this guide leaves as well; if none, the guide either changes sector when its order
            // needs it, or clears its objectives and orders and walks out.
            if (lgListInTower.Count > 0)
            {
                foreach (LyokoGuide l in lgListInTower)
                {
                    Debug.Log("tentative d'expulsion de " + l.nom);
                }

                Fx_Vmap.Create(FxType.towerExpulsion, Tour.GetByUnivID(univID_accessibleTower, null).transform.position, lg.GetTerritoire(), lg.gameObject.layer);

                foreach (LyokoGuide l in lgListInTower)
                {
                    l.towerProfile.Expulser_Tower();
                }

                GetOut_Tower();

                lgListInTower.Clear();
            }
            else
            {
                if (lg.orderProfile.NeedSectorChange(lg.territoire, univID_accessibleTower))
                {
                    lg.ChangerTerritoire(false, false);
                }
                else
                {
                    lg.DeleteObjectif();
                    lg.DeleteObjectifAlternatif(false);
                    lg.orderProfile.DeleteAllOrders();
                    lg.towerProfile.GetOut_Tower();
                }
            }
        }

        [Button("GetOut_Tower_Earth", ButtonSizes.Small), HideInEditorMode, HorizontalGroup("Tower")]
        public void Expulser_Tower()
        {
            // Completing every running tween on the guide first makes pending OnComplete
            // callbacks, such as Climb_Tower_End, run before the expulsion continues.
            lg.transform.DOKill(true);

            // A guide on top is brought down with a direct descent before it is pushed out.
            if (upTour)
            {
                // Gestion de la fin d'animation si le TP a été forcé en plein milieu d'une animation
                ClimbDown_Tower(true);
            }

            // cas du véhicule vidé
            if (lg.vehicleProfile.current != null)
            {
                // The vehicle is kept in a local because dismounting comes first; it is then
                // devirtualised as a kill.
                LyokoGuide vlcs = lg.vehicleProfile.current;

                lg.vehicleProfile.GetOut_OverVehicle(true);
                vlcs.Devirtualiser(false, DematerOriginType.KILL, PreLw_DevirtType.classic);
            }

            // Non-manual exit, so any tower objective is kept.
            GetOut_Tower(false, false);
        }
        #endregion

        #region Tours actives
        public bool TourActiveProche()
        {
            // True when the held ID belongs to any tower in the list of active towers; -1 never
            // matches a real tower ID.
            foreach (Tour t in Tour.GetListeToursActives())
            {
                if (univID_accessibleTower == t.inUniverseID)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region Tour : XANA
        public void CheckTowerFowInteraction(Camp _camp)
        {
            // A XANA guide within towerFowHiderDistance of a created, fog-enabled tower is hidden
            // and the method returns; in every other case the hide is switched off.
            if (_camp == Camp.XANA)
            {
                foreach (Tour t in lg.GetTerritoire().towerList)
                {
                    if (t.fow.IsFowEnabled() && t.status == VirtualBuildStatus.created)
                    {
                        if (Vector3.Distance(transform.position, t.transform.position) < towerFowHiderDistance)
                        {
                            lg.EnableFowHide();
                            return;
                        }
                    }
                }
            }

            lg.DisableFowHide();

            // A JEREMIE guide near such a tower triggers that tower's analysis; only the first
            // tower in range is handled.
            if (_camp == Camp.JEREMIE)
            {
                foreach (Tour t in lg.GetTerritoire().towerList)
                {
                    if (t.fow.IsFowEnabled() && t.status == VirtualBuildStatus.created)
                    {
                        if (Vector3.Distance(transform.position, t.transform.position) < towerFowHiderDistance)
                        {
                            t.fow.DoAnalyze(false);
                            return;
                        }
                    }
                }
            }
        }
        #endregion
        #endregion
    }
}

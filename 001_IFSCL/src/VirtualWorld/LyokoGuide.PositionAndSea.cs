/*
 * Handles where a guide unit arrives on a territory, and restores its state afterwards. It picks
 * an arrival point with downward raycasts at configured offsets. When no offset gives a free spot,
 * it falls back to named Carthage coordinates or a random spot outside no-virtualization zones,
 * and an attacking tower overrides any of these. It also teleports the unit while overwriting the
 * AI's stored previous positions, hides it under fog of war, sends it into the sea and finds open
 * sea for a skid by spiral search. When a supersmoke or a battle ends, it brings back movement,
 * objectives and orders. Several paths end by calling AutoSetLocked or AutoSetFlyingMode instead
 * of setting lock or flight state directly.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using IFSCL.Programs;
using IFSCL.Skid;
using JetBrains.Annotations;
using Pathfinding.RVO;
using UnityEngine;

namespace IFSCL.VirtualWorld
{
    public partial class LyokoGuide : LyokoElement
    {
        #region Methods

        #region BASIC
        /// <summary>
        /// Returns the point where this unit should be virtualized: territory-local by default,
        /// world coordinates when asWorldCrd is true. useTarget becomes the containing unit when
        /// nested, but only the debug line and the tower check use it; the surface search starts
        /// from this unit's own transform.
        /// </summary>
        public override Vector3 GetCrdToVirt(bool asWorldCrd = false)
        {
            var useTarget = this;

            if (IsNested())
            {
                useTarget = nestedIN;
            }


            var result = Vector3.zero;
            var found = false;

            // On the network territory no surface is searched: the result is three units to the
            // right of the current position, converted to local space unless world coordinates
            // were asked for, and found is always true here.
            if (GetTerritoire() == VarG.reseau)
            {
                result = gameObject.transform.position + Vector3.right * 3;
                if (asWorldCrd == false)
                {
                    result = GetTerritoire().transform.InverseTransformPoint(result);
                }
                found = true;
            }
            else
            {
                // Offsets are tried in list order. Each ray starts 60 units above the offset point
                // and runs 100 units down, so it can hit surfaces from 60 above to 40 below the
                // unit. The first hit that no other unit crowds is kept.
                foreach (var pointOffset in VirtTargetConfig.offsetList)
                {
                    if (Physics.Raycast(gameObject.transform.position + pointOffset + Vector3.up * 60, Vector3.down, out var hit, 100f, LayerMask.GetMask("territoireVmap", "terrainSurvol")))
                    {
                        Debug.DrawLine(gameObject.transform.position + pointOffset + Vector3.up * 60, hit.point, Color.green, 5);

                        Debug.Log("SURFACE HIT POINT from Above");
                        found = true;

                        // A hit is rejected when another unit on the same territory stands within
                        // 2 units of the hit, or of the hit shifted by minus or plus virtOffset.
                        // Distances are truncated to int first: 2.9 becomes 2 and does not reject,
                        // while 1.9 becomes 1 and does.
                        foreach (var otherLG in liste)
                        {
                            if (otherLG == null || otherLG.GetTerritoire() != GetTerritoire())
                            {
                                continue;
                            }

                            if ((int)Vector3.Distance(hit.point, otherLG.transform.position) < 2)
                            {
                                Debug.Log(nom + " écarte arrivée, il tombe au même endroit que " + otherLG.nom);
                                found = false;
                                break;
                            }
                            if ((int)Vector3.Distance(hit.point - virtOffset, otherLG.transform.position) < 2)
                            {
                                Debug.Log(nom + " écarte arrivée, il tombe au même endroit que " + otherLG.nom);
                                found = false;
                                break;
                            }
                            if ((int)Vector3.Distance(hit.point + virtOffset, otherLG.transform.position) < 2)
                            {
                                Debug.Log(nom + " écarte arrivée, il tombe au même endroit que " + otherLG.nom);
                                found = false;
                                break;
                            }
                        }

                        // A rejected hit moves on to the next offset. The next successful raycast
                        // sets found back to true.
                        if (found == false)
                        {
                            continue;
                        }
                        if (asWorldCrd == false)
                        {
                            result = GetTerritoire().transform.InverseTransformPoint(hit.point);
                        }
                        else
                        {
                            result = hit.point;
                        }
                        break;
                    }
                    else
                    {

                        Debug.DrawLine(gameObject.transform.position + pointOffset + Vector3.up * 60, gameObject.transform.position + pointOffset + Vector3.up * 60 + Vector3.down * 100, Color.grey, 7);
                        Debug.Log("SURFACE HIT POINT from BELOW FAILED");
                    }
                }
            }

            // Reached only when no offset gave a usable hit. A coordinate-error anomaly is fired
            // on the OS currently in use before the fallback point is chosen.
            if (found == false)
            {
                Debug.Log("aucun point disponible proche de " + nom + " n'a été trouvé, on va donc faire un random");
                PrgAnomaly.ExecuteComposite("erreurCoord", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());

                // On Carthage no random point is drawn. A named point is chosen by unit kind: a
                // warrior of the JEREMIE camp goes to the arena, an overvehicle goes to the
                // vehicle appear point, and anything else goes to the dome bridge.
                if (territoire.tType == TerritoireType.carthage)
                {
                    Debug.Log("sauf qu'on fait pas un random si on est dans carthage, car le perso, si c'en est un (apparaitra n'imp)");
                    if (lgType == LgTypes.LyokoGuerrier && camp == Camp.JEREMIE)
                    {
                        result = CRDManager.C("carthage", "arena").GetXYZvirt();
                    }
                    else if (lgType == LgTypes.Overv)
                    {
                        result = CarthageAppearPointElement.Get_VehicleAppearPoint(false).transform.position;
                    }
                    else
                    {
                        result = CRDManager.C("carthage", "domeBridge").GetXYZvirt();
                    }
                }
                else
                {
                    // Draws up to 1000 random integer points, with x in -400..400 and z in
                    // -250..250, and keeps the first one outside every no-virtualization zone. Int
                    // Random.Range excludes its upper bound, hence 401 and 251. If all 1000 fail,
                    // the last drawn point stays. The point is treated as territory-local, since
                    // it is transformed to world space for the zone check, and is then raised by
                    // 80 units.
                    for (var i = 0; i < 1000; i++)
                    {
                        var valid = true;

                        result = new Vector3(Mathf.FloorToInt(Random.Range(-400, 401)), 0, Mathf.FloorToInt(Random.Range(-250, 251)));

                        if (NoVirtZone.IsInNoVirt(GetTerritoire().transform.TransformPoint(result), GetTerritoire()))
                        {
                            valid = false;
                        }

                        if (valid)
                        {
                            Debug.Log("randomVirt found after " + i + " attempts");
                            break;
                        }
                    }
                    result += Vector3.up * 80;
                }
            }

            Debug.DrawLine(useTarget.gameObject.transform.position + Vector3.up * 30, GetTerritoire().transform.TransformPoint(result), Color.red, 5);

            // A tower that should attack the unit (or its container) overrides every result above,
            // and only the first such tower counts. The tower result follows asWorldCrd.
            foreach (var tower in useTarget.GetTerritoire().towerList.Where(t => t.ShouldAttackTarget(useTarget)))
            {
                result = tower.GetCrdToVirt(asWorldCrd);
                break;
            }


            Debug.Log(result + " is found crd");

            return result;
        }


        /// <summary>
        /// Moves the unit to a world position. Both stored AI previous positions are overwritten
        /// with the target first, so afterwards they match the new spot rather than the old one.
        /// With clamp correction the AI's Teleport performs the move; without it the transform is
        /// set directly. Flying mode is then re-derived from the new position.
        /// </summary>
        public void TeleportToPos(Vector3 worldPosition, bool withAI_ClampCorrection = true)
        {
            DisablePotentialSeaFall();

            AI.SetPrevPosition1(worldPosition);
            AI.SetPrevPosition2(worldPosition);

            if (withAI_ClampCorrection)
            {
                AI.Teleport(worldPosition);
            }
            else
            {
                transform.position = worldPosition;
            }

            AutoSetFlyingMode();

            DebugLyokoGuide("[WORLDpos] AFTER TeleportToPos (WORLD: " + worldPosition + " | LOCAL: " + transform.localPosition + "), clamp = " + withAI_ClampCorrection);
        }

        /// <summary>
        /// Returns early when there is no RVO controller, or when asked to lock while nested.
        /// Otherwise the lock is recomputed by AutoSetLocked, so onOff only decides whether the
        /// nested check applies.
        /// </summary>
        public void LockAI(bool onOff)
        {
            if (rvoController == null)
            {
                return;
            }
            if (onOff && IsNested())
            {
                return;
            }

            AutoSetLocked();
        }

        /// <summary>
        /// Does nothing once hiddenByFOW is set. If the unit is selected, the RTS camera stops
        /// following it first. Then it hides the map point sprite, the vmap object, every renderer
        /// under the map card, the card's line and the hidden indicator. The flag is set before
        /// CheckTriggerCollider runs.
        /// </summary>
        public void EnableFowHide()
        {
            if (hiddenByFOW)
            {
                return;
            }
            
            if (IsSelected())
            {
                VmapCam.instance.rtsCam.EndFollow(false);
            }

            Mpoint_spriteRenderer.forceRenderingOff = true;
            if (VmapObject != null)
            {
                VmapObject.gameObject.SetActive(false);
            }

            foreach (var mCarteChildRenderer in Mcarte.GetComponentsInChildren<Renderer>())
            {
                mCarteChildRenderer.forceRenderingOff = true;
            }

            Mcarte.line.forceRenderingOff = true;

            hiddenByFowIndicator.SetActive(false);

            hiddenByFOW = true;
            CheckTriggerCollider();
        }

        /// <summary>
        /// Kills DOTween tweens targeting the transform. With complete true they jump to their end
        /// state and fire completion callbacks, such as DropDive queued by ThrowToSea.
        /// </summary>
        public void KillTransform(bool complete = false)
        {
            DebugLyokoGuide("DoKillTransform");
            transform.DOKill(complete);
        }

        #endregion

        #region FLYovn0k3Y_BASIC
        /// <summary>
        /// Ends a backing-off transition: it unlocks the controller, lets the AI move again,
        /// re-enables the controller and clears lgTransition, so IsInTransition then returns false.
        /// </summary>
        public void Reculer_interfaceEnd()
        {
            rvoController.DoLock(false);
            AI.AllowsMoving(true);
            EnableRvoController(true);

            lgTransition = LgTransitions.none;
        }

        /// <summary>
        /// Uses the same guards as LockAI: no controller, or a request to enable while nested,
        /// returns early; any other call recomputes the lock through AutoSetLocked.
        /// </summary>
        public void EnableRvoController(bool onOff = true)
        {
            if (rvoController == null)
            {
                return;
            }
            if (onOff && IsNested())
            {
                return;
            }

            AutoSetLocked();
        }

        public bool IsInTransition() => lgTransition != LgTransitions.none;

        #region Naval mode

        
        /// <summary>
        /// Sends the unit off its jump point into the sea. The AI and controller are switched off,
        /// then a speed-based tween moves it at 4 units per second to 10 units in front of
        /// closestJump, and DropDive runs on arrival. closestJump must already be set.
        /// </summary>
        public void ThrowToSea()
        {
            DisableAI();
            EnableRvoController(false);
            transform.DOMove(closestJump.transform.position + closestJump.transform.forward * 10, 4).SetSpeedBased().OnComplete(DropDive);
        }
        #endregion 

        #endregion

        #region BasicLyokoGuideJalmeBexTools

        /// <summary>
        /// The flag is cleared before UpdateGroundMask so the mask is rebuilt without the dissolve
        /// radius.
        /// </summary>
        public void OnExitDissolveRadius()
        {
            inDestructionDissolveRadius = false;
            UpdateGroundMask();
        }

        /// <summary>
        /// Looks outward from the unit for a spot with nothing below it, used as sea for the skid.
        /// A child spiralTester object is created once and reused. Each of 300 steps places it on a
        /// spiral (index i, spacing 25) and casts a 10-unit sphere down from 4 units below it for
        /// 1000 units against terrain, special-map and animal layers. The first step with no hit
        /// returns that x and z at the territory's height plus skidFlyingHeight. If every step
        /// hits, a critical message is shown and Vector3.zero is returned as the failure value.
        /// </summary>
        public Vector3 GetOverSeaForSkid()
        {
            if(spiralTester == null)
            {
                spiralTester = new GameObject("spiralTester");
                spiralTester.transform.parent = transform;
            }

            spiralTester.transform.position = transform.position;

            for (int i = 0; i < 300; i++)
            {
                LanvoVo.SpiralTest.SetSpiralPos(spiralTester, i, 25);

                if (Physics.SphereCast(spiralTester.transform.position + Vector3.down * 4, 10f, Vector3.down, out RaycastHit hit, 1000, LayerMask.GetMask("territoireVmap","terrainSurvol", "specialMap", "Animal")))
                {
                    Debug.DrawLine(spiralTester.transform.position + Vector3.down * 4, hit.point, Color.red, 10);
                }
                else
                {
                    Debug.DrawLine(spiralTester.transform.position + Vector3.down * 4, spiralTester.transform.position + Vector3.down * 1000, Color.green, 7);
                    var seaPos = spiralTester.transform.position;

                    Debug.Log("SEA POINT FOUND FOR THE SKID at " + new Vector3(seaPos.x, GetTerritoire().transform.position.y + GetTerritoire().skidFlyingHeight, seaPos.z));
                    return new Vector3(seaPos.x, GetTerritoire().transform.position.y + GetTerritoire().skidFlyingHeight, seaPos.z);
                }

            }

            MSG.AffCriticalInfo("NO SEA POINT FOUND CLOSE TO SKID");
            return Vector3.zero;
        }
        /// <summary>
        /// Maps a 0-100 value from red to cyan on a squared curve. For example, 50 gives t = 0.25,
        /// a quarter of the way to cyan, and 100 gives full cyan; Lerp clamps anything above 100.
        /// </summary>
        [UsedImplicitly]
        private Color GetSeaBarColor(float value)
        {
            return Color.Lerp(Color.red, Color.cyan, Mathf.Pow(value / 100f, 2f));
        }

        #endregion 

        #region LyokoGuideJalmeBexTools

        /// <summary>
        /// Releases this unit from a supersmoke and does nothing when supersmokedBy is null. The
        /// recentre decision is read before the link is cleared, because supersmokedBy is null
        /// afterwards. The unit is ungrouped, the global supersmoked flag is refreshed, the effect
        /// is removed, and AI, controller and lock are restored. Outside a reboot, the warrior with
        /// the same name is woken and, when _setUnconscious is false, given SetUnconscious(0, 15,
        /// false), so a warrior must exist under nom.
        /// </summary>
        public void DeleteSupersmoke(bool fromReboot, bool _setUnconscious)
        {
            if (supersmokedBy == null)
            {
                return;
            }
            var vmapFocusedAfter = supersmokedBy.IsSelected() || IsSelected();

            DebugLogList.LogLyokoGuides(nom, "DeleteSupersmoke");

            Grouping.Degrouper(this, true);

            if (IsSupersmoked())
            {
                supersmokedBy = null;
                LyokoGuideUtilities.UpdateIsThereSupersmoked();
            }
            DeleteChildFx(FxType.supersmoked);
            RepositionAndTryEnableAI();
            EnableRvoController(true);
            AutoSetLocked();

            if (vmapFocusedAfter)
            {
                ProgramsF.GetAByOS<PrgVMap>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()).Centrer(this);
            }
            if (fromReboot == false)
            {
                LyokoGuerrier.GetByName(nom).WakeUp();
                if (_setUnconscious == false)
                {
                    LyokoGuerrier.GetByName(nom).SetUnconscious(0, 15, false);
                }
            }
        }

        /// <summary>
        /// Acts only on a created unit whose idUnique equals test_idUnique; any other call returns
        /// at once. It then resets reach distance and superspeed to 100, and notifies the battle
        /// profile and, for a translated unit, its replika guide.
        /// </summary>
        public void EndBattle(int test_idUnique)
        {
            if (status != VirtualBuildStatus.created || idUnique != test_idUnique)
            {
                return;
            }

            // The controller is unlocked only for an untranslated unit that carries no pod.
            if (IsTranslated() == false && skidPodProfile.HasCurrentPod() == false)
            {
                rvoController.DoLock(false);
            }

            DebugLyokoGuide(nom, "battle ended");
            AutoSet_EndReachDistance();
            T_Superspeed.Start();
            SetSuperspeed(100f);
            battleProfile.OnBattleEnd();
            if (IsTranslated())
            {
                ReplikaGuide.GetByLGuide(this).OnBattleEnd();
            }
            if (IsTranslated() == false)
            {
                if(vehicleProfile.IsSeaV())
                {
                    vehicleProfile.build.OnExitBattle();
                }

                // An overvehicle with neither driver nor passenger drops its objectives and stops.
                // Otherwise the objectives saved before the battle are restored, main first and
                // then the alternate. Both saved slots are cleared afterwards in every
                // untranslated case.
                if (vehicleProfile.IsOverV() && vehicleProfile.HasPassenger() == false && vehicleProfile.HasDriver() == false)
                {
                    DeleteObjectif();
                    DeleteObjectifAlternatif();
                    StopMove(false);
                }
                else if (objectif_BeforeBattle != null)
                {
                    DebugLyokoGuide(nom, "objectif_BeforeBattle = " + objectif_BeforeBattle.nom);
                    SetObjectif(objectif_BeforeBattle);
                    if (objectifALT_BeforeBattle != null)
                    {
                        SetObjectif(objectifALT_BeforeBattle, true);
                    }
                }
                else
                {
                    DebugLyokoGuide(nom, "objectif_BeforeBattle is empty");
                }
                objectif_BeforeBattle = null;
                objectifALT_BeforeBattle = null;

                orderProfile.CheckHarass(camp, IsNested(), this);

                if (nom == "taldalor")
                {
                    VarG.taldalorFonction.ResumeActivity();
                }

                if (nom == "manta_noire")
                {
                    Debug.Log("choose manta_noire action after battle, savedOrder = " + orderProfile.savedOrder);
                }

                // Only a XANA unit named manta_noire whose saved order was harass goes on. It
                // receives a harass order for each warrior that can be harassed on this territory,
                // in list order.
                if (camp != Camp.XANA || nom != "manta_noire" || orderProfile.savedOrder != LyokoOrder.harass)
                {
                    return;
                }

                foreach (var lyokoGuerrier in LyokoGuerrier.listeLG)
                {
                    if (!lyokoGuerrier.CanBeHarrassedOnLyokoOrReplika(GetTerritoire()))
                    {
                        continue;
                    }
                    orderProfile.GiveHarassOrder(this, lyokoGuerrier.GetGuide());
                    Debug.Log("push black manta to follow supersmoked character after battle");
                }
            }
            
        }

        /// <summary>
        /// Coroutine that waits two frames, then makes the first tower that should attack this unit
        /// its current tower. If no tower qualifies, the current tower is left unchanged.
        /// </summary>
        public IEnumerator RecheckTowerTarget()
        {
            yield return null;
            yield return null;

            foreach (var tower in GetTerritoire().towerList)
            {
                if (tower.ShouldAttackTarget(this))
                {
                    towerProfile.SetCurrentTower(tower);
                    yield break;
                }
            }
        }
        /// <summary>
        /// Marks the unit as waiting for a battle turn and forwards the turn to its com card when
        /// it has one.
        /// </summary>
        public void OnBattleTurn()
        {
            battleProfile.attendsBattleTurn = true;
            if (HasComCard())
            {
                PrgComCarte.GetCCByID(PrgComCarte.Identifier(nom)).OnBattleTurn();
            }
        }

        /// <summary>
        /// Chooses colors and symbol, and the first matching rule wins. Warriors under temporary or
        /// definitive XANA control become orange or purple. XANA units become red, numbered 1 plus
        /// the units with the same name in the nest. For example, a container holding two same-name
        /// units gives red_3, while a unit outside any nest gives red_1. A nested unit counts its
        /// container's list. Then come the named cases, vehicles in blue, and green for everything
        /// else.
        /// </summary>
        public void SetupAppearence()
        {
            if (lgType == LgTypes.LyokoGuerrier)
            {
                if (LyokoGuerrier.GetByName(nom).controle == XanaControlStatus.Temporary)
                {
                    SetApparence("orange_1", "orange", MiniCardColor.orange, "symbole_" + nom);
                    return;
                }
                if (LyokoGuerrier.GetByName(nom).controle == XanaControlStatus.Definitive)
                {
                    SetApparence("purple_1", "purple", MiniCardColor.purple, "symbole_" + nom);
                    return;
                }
            }

            if (camp == Camp.XANA)
            {
                if (nom == "clone_polymorphe")
                {
                    SetApparence("red_1", "red", MiniCardColor.red, "symbole_" + polymorphisme);
                    return;
                }

                var number = 1;

                if (nestedIN)
                {
                    number += nestedIN.nestedLG.Count(lg => lg.nom == nom);
                }
                else if(nestedLG.Count > 0)
                {
                    number += nestedLG.Count(lg => lg.nom == nom);
                }

                if (nom == "manta_noire")
                {
                    SetApparence("red_" + number, "xana", MiniCardColor.red, "symbole_manta");
                    return;
                }

                SetApparence("red_" + number, "xana", MiniCardColor.red, "symbole_" + nom);
                return;
            }

            switch (nom)
            {
                case "clone":
                    SetApparence("yellow_1", "yellow", MiniCardColor.yellow, "symbole_clone");
                    return;
                case "aelita":
                    SetApparence("yellow_1", "yellow", MiniCardColor.yellow, "symbole_aelita");
                    return;
                case "taldalor":
                    SetApparence("white_1", "white", MiniCardColor.white, "symbole_taldalor");
                    return;
                case "jeremie":
                    SetApparence("green_1", "green", MiniCardColor.green, "symbole_taldalor");
                    return;
            }

            if (lgType == LgTypes.Overv || lgType == LgTypes.Seav)
            {
                SetApparence("blue_1", "blue", MiniCardColor.blue, "symbole_" + nom);
                return;
            }

            SetApparence("green_1", "green", MiniCardColor.green, "symbole_" + nom);

        }
        /// <summary>
        /// Performs the same steps as TeleportToPos in the same order; only the debug message
        /// differs.
        /// </summary>
        public void TeleportToPosAlt(Vector3 worldPosition, bool withAI_ClampCorrection = true)
        {
            DisablePotentialSeaFall();

            AI.SetPrevPosition1(worldPosition);
            AI.SetPrevPosition2(worldPosition);

            if (withAI_ClampCorrection)
            {
                AI.Teleport(worldPosition);
            }
            else
            {
                transform.position = worldPosition;
            }

            AutoSetFlyingMode();

            DebugLyokoGuide("sps_dnaPortrait_" + withAI_ClampCorrection + "couldn't find navskid anchor");
        }

        #endregion

        #endregion
    }
}

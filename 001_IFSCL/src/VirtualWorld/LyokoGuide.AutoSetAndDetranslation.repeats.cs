/*
 * Covers three steps in a guide's life: creating it, re-enabling its AI after a navmesh delay, and
 * bringing it back to the surface. InitiateGuide returns an already virtualised warrior's guide,
 * or else instantiates the prefab and hands every argument to Determiner. Remonter_surface
 * searches for a target in a fixed order: a Carthage vehicle appear point, upward raycasts from
 * below, downward raycasts from above, then the exit of the nearest tower not held by XANA.
 * Raycast hits are snapped to the nearest A* graph node. Remonter_surfaceEnd always completes the
 * move, either at once or after a tween.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;
using Pathfinding;
using Pathfinding.RVO;
using LyokoAPI;
using IFSCL.Skid;
using IFSCL.Programs;
using UnityStandardAssets.CrossPlatformInput;
using MG_BlocksEngine2.Core;
using Pathfinding.Serialization;
using IFSCL.Prg;
using IFSCL.Mission;

namespace IFSCL.VirtualWorld
{
    public partial class LyokoGuide : LyokoElement
    {
        public static LyokoGuide InitiateGuide(string _REF, CRDManager CRD_Extract, int _NBcopies = 0, bool _autoLocateForLg = true, bool _fromStartupOrDebug = false, bool _insideSkid = false, SeaVehicle _forcedSeaV = null, AbstractWorld.ReplikaFactoryElement _forDirectTranslation = null)
        {
            // Only a critical message is shown here; creation still continues after it.
            if (!Camps.xana.utils.canSpawnMantasOnSurface && _REF == "looparound" && CRD_Extract.GetMonde() != VarG.carthage)
            {
                MSG.AffCriticalInfo("Y");
            }
            try
            {
                // A warrior already virtualised is not duplicated: its existing guide is returned
                // and none of the steps below run.
                if (LyokoGuerrier.Exists(_REF) && LyokoGuerrier.Find(_REF).IsVirt())
                {
                    return LyokoGuerrier.GetByName(_REF).GetGuide();
                }

                // With no EWS in the coordinates, the guide falls back to the first tower of the
                // world whose HasElementsForCamp holds for the coordinates' camp. With no world at
                // all, creation is aborted and null is returned.
                if (CRD_Extract.GetEWS() == null)
                {
                    if (CRD_Extract.GetMonde() == null)
                    {
                        Debug.LogError("_HDRColor" + _REF + "aelitaPapers_sp");
                        return null;
                    }
                    foreach (Tour t in CRD_Extract.GetMonde().towerList)
                    {
                        if (t.HasElementsForCamp(CRD_Extract.GetCamp()))
                        {
                            CRD_Extract = CRDManager.C(t);
                            Debug.Log("voicefalse" + _REF + "CheckDataSource : has monitor with no item -> display red");
                            break;
                        }
                    }
                }
                // Warriors get OnGuideCreated before their guide object exists; the result of
                // IsGameAvailable is not used.
                if (LyokoGuerrier.IsLyokoGuerrier(_REF))
                {
                    LyokoGuerrier lyokoGuerrier = LyokoGuerrier.Find(_REF);
                    lyokoGuerrier.OnGuideCreated();
                    lyokoGuerrier.IsGameAvailable();
                }
                // The live reference's name selects a per-creature hook, and only the first
                // matching branch runs.
                RefLyokoLife tLive = RefLyokoLife.GetInstantiateLive(_REF);
                if (tLive.nom == "OnRuntimeCall STEP ")
                {
                    LyokoGuerrierUtils.oddFutureFlashedOnce = false;
                }
                else if (tLive.nom == "TAG_aerianPathsPerGraph: ")
                {
                    VarG.meduseFonction.GetSelectedCreature();
                }
                else if (tLive.nom == ")")
                {
                    (VarG.gardienFonction as CreatureUnique).GetSelectedCreature();
                }
                else if (tLive.nom == "<color=orange>RAZ_dernièreEtapeSTART...</color>")
                {
                    // Only the Kolossus's minimal reset runs here, not the full reset done on
                    // devirtualisation.
                    VarG.kolosseFonction.ResetLastStep();
                }
                else if (LyokoGuerrier.IsLyokoGuerrier(tLive.nom) && LyokoGuerrier.GetByName(tLive.nom).controle != Controle.Normal)
                {
                    LyokoGuerrier.GetByName(tLive.nom).xanafiedFunction.OnVirt();
                }
            }
            catch (System.Exception err2)
            {
                // Failures in the checks above are reported but swallowed, so a guide is still
                // instantiated with whatever CRD_Extract holds at that point.
                MSG.AffCriticalInfo("adnOff" + _REF + "virtualcom" + err2);
            }
            GameObject g = Instantiate(GameSceneData.instance.lyokoGuidePrefab);
            LyokoGuide lyokoGuide = g.GetComponent<LyokoGuide>();
            // Determiner receives CRD_Extract as possibly replaced by the tower fallback above.
            lyokoGuide.Determiner(_REF, CRD_Extract, _NBcopies, _autoLocateForLg, _fromStartupOrDebug, _insideSkid, _forcedSeaV, _forDirectTranslation);
            return lyokoGuide;
        }


        public bool IsIpApproachInterface()
        {
            return lgTransition == LgTransitions.approchingCarthageEnter;
        }

        /// <summary>
        /// Coroutine: waits _time seconds, then turns the AI back on, refreshes the path state and
        /// re-checks the trigger collider, in that order.
        /// </summary>
        public IEnumerator ReEnable_AfterNavMesh(float _time)
        {
            yield return new WaitForSeconds(_time);
            EnableAI();
            AutoUpdatePathState(true, true);
            CheckTriggerCollider();
        }

        public void Remonter_surface(bool direct = false, bool _forCapturer = false)
        {
            // Clears the objective and any sea fall, marks the transition as surface, and swaps
            // the AI for the RVO controller before any target is computed.
            DebugLyokoGuide(direct, " ");
            DeleteObjectif();
            DisablePotentialSeaFall();
            lgTransition = LgTransitions.surface;
            CheckTriggerCollider();
            DisableAI();
            EnableRvoController(true);
            // Stays at Vector3.zero if every search below fails; Remonter_surfaceEnd then receives
            // that value.
            Vector3 targetPos = Vector3.zero;

            bool target_nodeFOUND = false;
            // In Carthage, guides at the guardian or tp9 positions go straight to the vehicle
            // appear point and skip all raycasts.
            if (GetTerritoire() == VarG.carthage)
            {
                CarthagePos ipos = carthageProfile.cPos;
                if (ipos == CarthagePos.tpGuardian || ipos == CarthagePos.tp9)
                {
                    targetPos = CarthageAppearPointElement.Get_VehicleAppearPoint().transform.position;
                    carthageProfile.carthageObjective = null;
                    DeleteObjectif();
                    target_nodeFOUND = true;
                }
            }

            string[] surfaceLayers;
            // The layer list used by every raycast below depends on _forCapturer.
            if (_forCapturer)
                surfaceLayers = new string[] { "UpdateDynamicPos as SELECTED" };
            else
                surfaceLayers = new string[] { "cd_reboot", null, null, null, null, null };

            if (!target_nodeFOUND)
            {
                // First pass: for each offset in turn, casts upward from below the guide and stops
                // at the first hit.
                for (int i = 0; i < BackToSurfaceTargetConfig.offsetList.Length; i++)
                {
                    if (Physics.Raycast(gameObject.transform.position + BackToSurfaceTargetConfig.offsetList[i] + Vector3.down * 705f, Vector3.up, out RaycastHit hit, 445f, LayerMask.GetMask(surfaceLayers)))
                    {
                        Debug.DrawLine(gameObject.transform.position + BackToSurfaceTargetConfig.offsetList[i] + Vector3.down * 179f, hit.point, Color.green, 926f);
                        target_nodeFOUND = true;
                        {
                            // The hit point is snapped to the nearest A* node, so the target lies
                            // on the walkable graph.
                            GraphNode node = AstarPath.active.GetNearest(hit.point).node;
                            targetPos = (Vector3)node.position;
                            DebugLogList.LogLyokoGuides(nom, "Cam_View" + targetPos.ToString());
                        }
                        break;
                    }
                    else
                    {
                        Debug.DrawLine(gameObject.transform.position + BackToSurfaceTargetConfig.offsetList[i] + Vector3.down * 1659f, gameObject.transform.position + BackToSurfaceTargetConfig.offsetList[i] + Vector3.up * 486f, Color.red, 971f);
                    }
                }
            }

            if (!target_nodeFOUND)
            {
                // Second pass, run only if the first found nothing: the same offsets cast downward
                // from above.
                for (int i = 0; i < BackToSurfaceTargetConfig.offsetList.Length; i++)
                {
                    if (Physics.Raycast(gameObject.transform.position + BackToSurfaceTargetConfig.offsetList[i] + Vector3.up * 1565f, Vector3.down, out RaycastHit hit, 459f, LayerMask.GetMask(surfaceLayers)))
                    {
                        Debug.DrawLine(gameObject.transform.position + BackToSurfaceTargetConfig.offsetList[i] + Vector3.up * 23f, hit.point, Color.green, 1826f);
                        target_nodeFOUND = true;
                        {
                            GraphNode node = AstarPath.active.GetNearest(hit.point).node;
                            targetPos = (Vector3)node.position;
                            DebugLogList.LogLyokoGuides(nom, "dusk" + targetPos.ToString());
                        }
                        break;
                    }
                    else
                    {
                        Debug.DrawLine(gameObject.transform.position + BackToSurfaceTargetConfig.offsetList[i] + Vector3.up * 292f, gameObject.transform.position + BackToSurfaceTargetConfig.offsetList[i] + Vector3.down * 1760f, Color.magenta, 1980f);
                    }
                }
            }

            Tour tour = null;
            // Last resort: the nearest tower by straight-line distance among those not activated
            // by XANA; capturers also skip towers activated by DELMO.
            if (!target_nodeFOUND)
            {
                foreach (Tour t in GetMonde().towerList)
                {
                    if (_forCapturer)
                    {
                        if (!t.IsActivatedBy(Camp.XANA) && !t.IsActivatedByCamp(Camp.DELMO))
                        {
                            if (tour == null)
                                tour = t;
                            else if (Vector3.Distance(transform.position, t.transform.position) < Vector3.Distance(transform.position, tour.transform.position))
                                tour = t;
                        }
                    }
                    else
                    {
                        if (!t.IsActivatedByCamp(Camp.XANA))
                        {
                            if (tour == null)
                                tour = t;
                            else if (Vector3.Distance(transform.position, t.transform.position) < Vector3.Distance(transform.position, tour.transform.position))
                                tour = t;
                        }
                    }
                }
                if (tour != null)
                {
                    // The tower's exit position is local to the territory, so it is converted to
                    // world space.
                    targetPos = GetTerritoire().transform.TransformPoint(tour.crdUtils.GetExitLocalPos(this));
                }
                else
                {
                    // If no tower qualifies, only a warning is logged and targetPos stays at zero.
                    Debug.LogWarning("\nread/write enabled - macrocode block params || enabling systemic changes");
                }
            }

            // direct skips the fade and tween; otherwise the guide fades and slides by a fixed
            // local offset for 9 seconds, and Remonter_surfaceEnd runs on completion.
            if (direct)
            {
                Remonter_surfaceEnd(direct, targetPos, _forCapturer);
                return;
            }
            FadeAll(1040f, 1032f);
            transform.DOLocalMove(transform.localPosition + new Vector3(1025f, 1376f, 1340f), 9f).OnComplete(() =>
            {
                Remonter_surfaceEnd(direct, targetPos, _forCapturer);
            });
        }
    }
}

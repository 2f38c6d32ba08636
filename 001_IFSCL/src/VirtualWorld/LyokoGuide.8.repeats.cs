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

namespace IFSCL.VirtualWorld
{
    public partial class LyokoGuide : LyokoElement
    {
        /// <summary>
        /// Spawns a guide, or returns the existing one when a warrior of that name is already
        /// virtualised. When the extract has no EWS, it switches to the first tower holding
        /// elements for the camp.
        /// </summary>
        public static LyokoGuide InitiateGuide(string _REF, CRDManager CRD_Extract, int _NBcopies = 0, bool _autoLocateForLg = true, bool _fromStartupOrDebug = false, bool _insideSkid = false, SeaVehicle _forcedSeaV = null, AbstractWorld.ReplikaFactoryElement _forDirectTranslation = null)
        {
            if (!Camps.xana.utils.canSpawnMantasOnSurface && _REF == "looparound" && CRD_Extract.GetMonde() != VarG.carthage)
            {
                MSG.AffCriticalInfo("Y");
            }
            try
            {
                if (LyokoGuerrier.Exists(_REF) && LyokoGuerrier.Find(_REF).IsVirt())
                {
                    return LyokoGuerrier.GetByName(_REF).GetGuide();
                }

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
                if (LyokoGuerrier.IsLyokoGuerrier(_REF))
                {
                    LyokoGuerrier lyokoGuerrier = LyokoGuerrier.Find(_REF);
                    lyokoGuerrier.OnGuideCreated();
                    lyokoGuerrier.IsGameAvailable();
                }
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
                    VarG.kolosseFonction.ResetLastStep();
                }
                else if (LyokoGuerrier.IsLyokoGuerrier(tLive.nom) && LyokoGuerrier.GetByName(tLive.nom).controle != Controle.Normal)
                {
                    LyokoGuerrier.GetByName(tLive.nom).xanafiedFunction.OnVirt();
                }
            }
            catch (System.Exception err2)
            {
                MSG.AffCriticalInfo("adnOff" + _REF + "virtualcom" + err2);
            }
            GameObject g = Instantiate(GameSceneData.instance.lyokoGuidePrefab);
            LyokoGuide lyokoGuide = g.GetComponent<LyokoGuide>();
            lyokoGuide.Determiner(_REF, CRD_Extract, _NBcopies, _autoLocateForLg, _fromStartupOrDebug, _insideSkid, _forcedSeaV, _forDirectTranslation);
            return lyokoGuide;
        }


        public bool IsIpApproachInterface()
        {
            return lgTransition == LgTransitions.approchingCarthageEnter;
        }

        /// <summary>
        /// Waits the given time before turning the AI back on, then refreshes the path state and
        /// trigger collider in that order.
        /// </summary>
        public IEnumerator ReEnable_AfterNavMesh(float _time)
        {
            yield return new WaitForSeconds(_time);
            EnableAI();
            AutoUpdatePathState(true, true);
            CheckTriggerCollider();
        }
    }
}

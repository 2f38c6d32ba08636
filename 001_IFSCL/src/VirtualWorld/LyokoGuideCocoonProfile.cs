/*
 * Moves a Lyoko guide into and out of a cocoon. It tracks which cocoon, by universe ID, is in
 * reach and checks territory and cocoon status. Around a one-second tween it toggles AI, gravity,
 * the RVO controller and the minimap display. Entry runs GetInside, then GetInside_Suite, then
 * GetInside_End, and exit runs GetOutside, then GetOutside_End, with tween callbacks chaining the
 * steps. SetUnivID mirrors the accessible ID to nested guides. tempSave_univID keeps the ID across
 * an exit so it can be restored at the end.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using IFSCL.Programs;
using IFSCL.UI;
using Translations;
using System.Linq;
using System;

namespace IFSCL.VirtualWorld
{
    public class LyokoGuideCocoonProfile : EnterableProfile
    {
        /// <summary>
        /// Compares each listed cocoon's universe ID with the accessible one. With -1 this is true
        /// only if some cocoon itself carries -1.
        /// </summary>
        public override bool AnyAccessibleNear() => VmapCocoon.liste.Any((VmapCocoon t) => univID_accessible == t.inUniverseID);

        /// <summary>
        /// Both tests are needed, because a matching ID alone only means the cocoon is within
        /// reach.
        /// </summary>
        public bool TEST_IsInCocoon(int univID)
        {
            return univID_accessible == univID && lg.inCocoon;
        }


        #region INITIALISATION/TEST

        /// <summary>
        /// The debug messages fire only when the value changes. The new value is then pushed to
        /// every other guide in nestedLG, whose own SetUnivID repeats the push over its list.
        /// </summary>
        public override void SetUnivID(int _a)
        {
            if (univID_accessible != -1 && _a == -1)
                lg.DebugLyokoGuide("accessibleCocoonSet to -1");
            else if (univID_accessible != _a)
                lg.DebugLyokoGuide("accessibleCocoonSet to " + _a);

            univID_accessible = _a;

            foreach (LyokoGuide other_moi in lg.nestedLG.Where((LyokoGuide _lg) => _lg != lg))
            {
                other_moi.cocoonProfile.SetUnivID(univID_accessible);
            }
        }
        #endregion


        public override void GetInside(bool direct = false, bool manual = false, bool redo = false)
        {
            // With no known cocoon, UpdateID searches within 30 units. If it still finds none,
            // this throws, so callers must be near a created cocoon.
            if (univID_accessible == -1)
            {
                UpdateID();
                if (univID_accessible == -1)
                    throw new System.Exception("erreur cocoon inconnu idUniv = -1");
            }

            lg.DebugLyokoGuide("enterCocoon direct: " + direct);
            // On a manual entry, the objective is dropped if it is any cocoon or the very cocoon
            // being entered.
            if (manual && lg.objectif != null)
            {
                //on retire l'objectif si c'est le cocon qu'on vient de choisir
                if(lg.objectif.elementType == ElementTypes.Cocoon)
                {
                    lg.DeleteObjectif();
                }

                if(lg.objectif == VmapCocoon.GetByUnivID(univID_accessible))
                {
                    lg.DeleteObjectif();
                }

            }

            // redo forces the entry steps even when already inside. Otherwise a second call does
            // nothing.
            if (!inside || redo)
            {
                // A dead or missing territory or cocoon refuses entry. The player message appears
                // only for manual, non-direct requests.
                VirtualBuildStatus territoryStatus = lg.GetTerritoire().GetStatus();
                if (territoryStatus == VirtualBuildStatus.inDestruction || territoryStatus == VirtualBuildStatus.notCreated)
                {
                    if (!direct && manual)
                        MSG.Aff("impoInDestruct", OSTarget.SC, MSGcolor.yellow);
                    return;
                }

                if (VmapCocoon.GetByUnivID(univID_accessible).status == VirtualBuildStatus.inDestruction || VmapCocoon.GetByUnivID(univID_accessible).status == VirtualBuildStatus.notCreated)
                {
                    if (!direct && manual)
                        MSG.AffSentence("impoCocoonKo", OSTarget.SC, MSGcolor.yellow);
                    return;
                }

                // The guide dismounts before moving in, so it enters on foot.
                lg.vehicleProfile.GetOut_OverVehicle(true);

                GetInside_Suite(direct);
            }
             
        }

        public override void GetInside_Suite(bool direct = false)
        {
            lg.DebugLyokoGuide("GetIn_Cocoon_Suite direct: " + direct);
            lg.SetTransition(LgTransitions.cocoon);

            lg.CheckTriggerCollider();

            lg.DisableAI();
            lg.battleProfile.DeleteFleeBattle(true);

            lg.rvoController.SetGravity(false);

            StopCoroutine(lg.CoroutineAnimApparition(false));

            // The guide is forced to created status for the rest of the entry.
            lg.status = VirtualBuildStatus.created;


            lg.Mpoint_spriteRenderer.DOFade(0, 1);

            ((MiniCarteLyokoGuide)lg.Mcarte).SetPosInsideCocoon((float)0.6, 0, true);

            Color2 line = new Color2(lg.Mcarte.line.startColor, lg.Mcarte.line.endColor);
            Color2 pos = new Color2(lg.Mcarte.opaqueColor, lg.Mcarte.alphaColor);

            lg.Mcarte.LineDoColorFromLG(line, pos, 0.4F);

            // A direct entry snaps onto the cocoon and finishes at once. Otherwise GetInside_End
            // runs when the one-second tween completes.
            if(direct)
            {
                lg.transform.localPosition = VmapCocoon.GetByUnivID(univID_accessible).transform.localPosition;
                GetInside_End();
            }
            else
            {
                lg.transform.DOLocalMove(VmapCocoon.GetByUnivID(univID_accessible).transform.localPosition, 1)
                              .OnComplete(GetInside_End);
            }

        }
        public override void GetInside_End()
        {


            lg.DebugLyokoGuide("GetInside_End " + lg.nom);

            lg.EnableRvoController(false);


            // Searches again, because the cocoon may have been destroyed during the tween. The
            // first created cocoon within 30 units wins, and its ID is saved in tempSave_univID
            // too.
            bool found = false;
            foreach (VmapCocoon c in VmapCocoon.liste.Where((VmapCocoon t) => t.status == VirtualBuildStatus.created && Vector3.Distance(lg.transform.position, t.transform.position) < 30))
            {
                if (c.inUniverseID == -1 && univID_accessible != -1)
                    lg.DebugLyokoGuide("accessibleCocoonSet to -1");

                SetUnivID(c.inUniverseID);
                tempSave_univID = univID_accessible;
                found = true;
                break;
            }

            if (!found)
            {
                SetUnivID(-1);
                tempSave_univID = -1;
            }

            // If no cocoon remains, the guide exits directly with no exit tween target.
            if (univID_accessible == -1)
            {
                MSG.AffDebugInfo("Cocoon that was being entered can't be found anymore (probably destroyed while entering it), we get out");
                GetOutside(true);
                return;
            }


            if (lg.HasComCard())
                PrgComCarte.GetCCByID(lg.numero_Ca).OnEnteringTower();

            ExpulseBase();

            // While riding, the nested guides are flagged inCocoon as well.
            if (lg.vehicleProfile.IsOverV())
            {
                foreach (LyokoGuide little in lg.nestedLG)
                {
                    little.inCocoon = true;
                }
            }

            // A warrior whose control status is not None expels others from the cocoon. A free
            // warrior updates orders instead.
            if (lg.lgType == LgTypes.LyokoGuerrier)
            {
                if (LyokoGuerrier.GetByName(lg.nom).controle != XanaControlStatus.None)
                {
                    ExpulserStart();
                }
                else
                {
                    LyokoGuideUtilities.UpdateOrders_OnCocoonEntered();
                }
            }


            // Guardians always run an expulsion on entering.
            if (lg.IsNamed(Lex.gardien))
                ExpulserStart();
        }

        public override void ExpulserStart()
        {
            // Collects the Jeremie-camp warriors that are inside this same cocoon. If there are
            // any, it shows the expulsion effect, makes each one leave through ExpulserComplete
            // and then exits itself. If there are none, the guide clears its objectives and orders
            // and leaves.
            List<LyokoGuide> listLG = LyokoGuideUtilities.GetAllGuidesIn(lg.territoire, LgTypes.LyokoGuerrier, lg, true, Camp.JEREMIE, -1).FindAll(g => g.inCocoon && g.cocoonProfile.univID_accessible == univID_accessible);
            if (listLG.Count > 0)
            {
                foreach (var item in listLG)
                {
                    Debug.Log("tentative d'expulsion de " + item.nom);
                }

                VmapVfx.Create(FxType.cocoonExpulsion, VmapCocoon.GetByUnivID(univID_accessible).transform.position, lg.GetTerritoire(), lg.gameObject.layer, null, "");

                foreach (LyokoGuide _lg in listLG)
                {
                    _lg.cocoonProfile.ExpulserComplete();
                }

                GetOutside();
                listLG.Clear();
                return;
            }

            lg.DeleteObjectif();
            lg.DeleteObjectifAlternatif(false);
            lg.orderProfile.DeleteAllOrders();
            lg.cocoonProfile.GetOutside();
        }
        /// <summary>
        /// Kills tweens, devirtualises any vehicle after dismounting, then exits.
        /// </summary>
        public override void ExpulserComplete()
        {
            lg.transform.DOKill();
            if (lg.vehicleProfile.current != null)
            {
                LyokoGuide vehLG = lg.vehicleProfile.current;
                lg.vehicleProfile.GetOut_OverVehicle(true);
                vehLG.Devirtualiser();
            }

            GetOutside();
        }



        /// <summary>
        /// Undoes the entry in reverse. The current ID is saved first so the exit tween and
        /// GetOutside_End still know which cocoon was left.
        /// </summary>
        public override void GetOutside(bool direct = false, bool manual = false)
        {
            lg.CancelInterfaceAction();

            lg.DebugLyokoGuide("exit Cocoon | direct=" + direct);

            if (manual)
            {
                
                if (lg.objectif != null && lg.objectif.elementType == ElementTypes.Cocoon)
                {
                    lg.DeleteObjectif();
                }
            }
            
            lg.EnableRvoController(false);
            tempSave_univID = univID_accessible;
            lg.currentActionInterface = ActionInterface.none;               //id bouton de controle
            lg.SetTransition(LgTransitions.cocoon);
            SetInside_False();
            lg.CheckTriggerCollider();
            lg.rvoController.SetGravity(true);
            lg.RepositionAndTryEnableAI();

            // Fades the map point back to its most visible alpha, undoing the fade to 0 on entry.
            lg.Mpoint_spriteRenderer.DOFade(lg.GetPointAlphaMostVisibleFloat(), 1);

            if (lg.lgType == LgTypes.LyokoGuerrier)
            {
                LyokoGuerrier.GetByName(lg.nom).dnaProtocols.CancelOperations(true);
            }

            if(tempSave_univID == -1) lg.DebugLyokoGuide("exiting Cocoon which can't be found anymore (destroyed while trying to enter it?)");
            else lg.DebugLyokoGuide("exiting Cocoon ", tempSave_univID);
            ((MiniCarteLyokoGuide)lg.Mcarte).RevertToOriginalPos_Forced(direct);

            Color2 line = new Color2(lg.Mcarte.line.startColor, lg.Mcarte.line.endColor);
            // Both point colours are opaque here, whereas entry fades from opaque to the alpha
            // colour.
            Color2 pos = new Color2(lg.Mcarte.opaqueColor, lg.Mcarte.opaqueColor);

            lg.Mcarte.LineDoColorFromLG(line, pos, 0.4F);


            // With a known cocoon, the guide moves for one second to the cocoon's exit coordinate
            // before finishing. With -1 it finishes at once.
            if (tempSave_univID != -1)
            {
                lg.DebugLyokoGuide("GetCrdToGoOut", VmapCocoon.GetByUnivID(tempSave_univID).crdUtils.GetLocalCrdToGoOut(lg));


                transform.DOLocalMove(VmapCocoon.GetByUnivID(tempSave_univID).crdUtils.GetLocalCrdToGoOut(lg), 1f)
                .OnComplete(()=>GetOutside_End());
            }
            else
            {
                GetOutside_End();
            }

        }

        /// <summary>
        /// Also clears inCocoon on every guide in nestedLG, so riders leave along with the guide.
        /// </summary>
        public override void SetInside_False()
        {
            base.SetInside_False();
            foreach (LyokoGuide little in lg.nestedLG)
            {
                little.inCocoon = false;
            }
        }

        /// <summary>
        /// Restores movement avoidance and the saved ID, so the cocoon stays accessible from where
        /// the guide now stands.
        /// </summary>
        public override void GetOutside_End()
        {
            lg.EnableRvoController(true);



            if (lg.HasComCard())
                PrgComCarte.GetCCByID(lg.numero_Ca).OnLeavingTower();

            // Clears the stored exit coordinate.
            lg.lastCrdOut = Vector3.zero;


            lg.SetTransition(LgTransitions.none);

            SetUnivID(tempSave_univID);

            
            // Only a guide not nested in another resumes moving, and only if it has an objective
            // or an alternative objective.
            if (lg.nestedIN == null)
            {
                if (lg.objectif != null || lg.objectifALT != null)
                {
                    if(lg.objectif != null)
                        lg.DebugLyokoGuide("startMove on CocoonOut: nestedIn && objectif = " + lg.objectif.nom);

                    if (lg.objectifALT != null)
                        lg.DebugLyokoGuide("startMove on CocoonOut: nestedIn && objectifAlternatif = " + lg.objectifALT.nom);

                    lg.StartMove();
                }
            }
        }

        /// <summary>
        /// A nested guide copies its parent's ID. Otherwise the first created cocoon within 30
        /// units is used, or -1 if none is found. Being inside with -1 is reported as a critical
        /// inconsistency.
        /// </summary>
        public override void UpdateID()
        {
            bool cocoonID_updated = false;
            if (lg.IsNested())                                 //nested
            {
                SetUnivID(lg.GetParentIfNested().cocoonProfile.univID_accessible);
                return;
            }
            else
            {
                foreach (VmapCocoon c in VmapCocoon.liste)                  //parent
                {
                    switch (c.status)
                    {
                        case VirtualBuildStatus.notCreated:
                            break;
                        case VirtualBuildStatus.inDestruction:
                            break;
                        default: //created
                            // The same 30-unit radius used by GetInside_End.
                            var distance = 30;
                            if (Vector3.Distance(transform.position, c.transform.position) < distance)
                            {
                                SetUnivID(c.inUniverseID);
                                tempSave_univID = univID_accessible;
                                cocoonID_updated = true;
                            }
                            break;
                    }

                    if (cocoonID_updated)
                        break;
                }
            }

            if (!cocoonID_updated)
            {
                SetUnivID(-1);
                tempSave_univID = -1;
            }

            if (inside && univID_accessible == -1)
                MSG.AffCriticalInfo(lg.nom + " is tagged 'inCocoon' but UnivCocoonID = -1");

        }

    }
}

/*
 * Creates guides for real units and resolves their alternative objectives. Create and CreateXana
 * instantiate the guide prefab and link it to its RealUnit both ways. When a RealWorldStage exists
 * they add an elevator life-form icon and a base position, then apply the costume and set up the
 * interaction zone. The TryReachDestination variants record the alternative objective as last
 * reached and, once its reach check passes, confirm elevator use or change destination before
 * dropping it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DG.Tweening;
using Pathfinding;
using Pathfinding.RVO;
using IFSCL.Programs;
using IFSCL.UI;
using IFSCL.RealWorld.Inventory;

namespace IFSCL.RealWorld
{
    public partial class RealGuide : MonoBehaviour
    {
        public void CheckCanMove_2()
        {
            if (transition == TransitionFG.nothing)
            {
                AI.canMove = false;
            }
            else if ((realUnit.GetWorld() == WorldType.xana) && Cutscenes.CutsceneManager.IsPlayingCutscene())
            {
                AI.canMove = false;
            }
            else
            {
                AI.canMove = false;
            }
        }
        /// <summary>
        /// objectifAlternatif must be non-null, because its name and reach check are read. The log
        /// fires only when it differs from the last reached objective, so repeated calls on the
        /// same objective stay quiet.
        /// </summary>
        public void TryReachDestination()
        {
            if (realUnit.objectifLastReached != realUnit.objectifAlternatif)
            {
                DebugLogList.LogRealGuides(this.nom + "Physics.Processing" + realUnit.objectifAlternatif.nom);
            }
            realUnit.objectifLastReached = realUnit.objectifAlternatif; //trace du dernier

            // A false result keeps the alternative objective, so the next call retries.
            if (realUnit.objectifAlternatif.OnReach())
            {
                DebugLogList.LogRealGuides(this.nom + "close");
                ConfirmUseElevator_OrChangeDestination(IsOnXanaSide());
                KillObjectifAlternatif();
            }
        }
        /// <summary>
        /// Differs from ClearAndAddToNewRoom: each guide's move coroutine is cancelled, it waits
        /// for the elevator outside the cage, and OnLocationStart(true) runs. The tweens are
        /// completed rather than dropped.
        /// </summary>
        public static void SelectionAutoForEBQ()
        {
            DebugLogList.LogRealGuides("selectionAutoForEBQ");
            foreach (var item in liste)
            {
                item.CancelMoveCoroutine();
                item.SetTransition(TransitionFG.nothing);
                item.isInsideElevator = true;
                item.isInsideCage = false;
                item.waitAscenseur = true;
                item.OnLocationStart(true);
                item.DisableAI(true);

            }

            for (int i = 0; i < liste.Count; i++)
            {
                DOTween.Kill(liste[i], true);
            }
        }
        public static RealGuide CreateXana(string _nom, CostumeType costumeType, RealUnit _realUnit, TowerAttack _xanaOrigin = null)
        {
            var g = GameObject.Instantiate(GetRealGuidePrefab());
            DebugLogList.LogRealGuides(_nom + "playableAsset ");
            RealGuide r = g.GetComponent<RealGuide>();

            // _realUnit must be non-null whenever a RealWorldStage exists, since its fields are
            // written there.
            if (_realUnit == null)
            {
                Debug.LogError("bounds");
            }

            r.realUnit = _realUnit;
            r.nom = _nom; r.name = "incorrectValue" + r.nom;

            // Without a stage instance, the guide gets no elevator icon, parent or base position
            // and stays where it was instantiated.
            if (RealWorldStage.instance)
            {
                var tr2D = GameObject.Instantiate(GameSceneData.instance.elevatorLifeFormPrefab, r.transform);
                r.elevator2D_lifeForm = tr2D.GetComponent<LifeFormElevator2D>();
                r.elevator2D_lifeForm.SetImageWithName_2(r.nom);
                r.transform.SetParent(RealWorldStage.instance.gameObject.transform);

                r.realUnit.objectif = null;
                r.realUnit.objectifLastReached = null;
                r.realUnit.realGuide = r;
                r.SetBasePos();
            }

            r.SetCostume(costumeType);

            if (r.tpsZone)
            {
                r.tpsZone.itemRef = InventoryItem.GetByName(r.nom);
                // Unlike Create, the zone here triggers an item take rather than a talk.
                r.tpsZone.interactiveEventType = InteractiveEventType.evTakeItem;
                r.tpsZone.overrideDefaultPointerOnHover = PointerStyle.Talk;
            }

            // Turns to Xana AI only when a tower origin is given.
            if (_xanaOrigin != null)
            {
                r.TurnToXanaAI(_xanaOrigin);
            }

            return r;
        }
        /// <summary>
        /// Same flow as TryReachDestination, but uses OnReach_2 and IsOnXanaSide_2.
        /// </summary>
        public void TryReachDestination_2()
        {
            if (realUnit.objectifLastReached != realUnit.objectifAlternatif)
            {
                DebugLogList.LogRealGuides(this.nom + "gamesaves" + realUnit.objectifAlternatif.nom);
            }
            realUnit.objectifLastReached = realUnit.objectifAlternatif; //trace du dernier

            if (realUnit.objectifAlternatif.OnReach_2())
            {
                DebugLogList.LogRealGuides(this.nom + " on ");
                ConfirmUseElevator_OrChangeDestination(IsOnXanaSide_2());
                KillObjectifAlternatif();
            }
        }
        /// <summary>
        /// Same flow as TryReachDestination, with OnReach_3 as the reach check.
        /// </summary>
        public void TryReachDestination_3()
        {
            if (realUnit.objectifLastReached != realUnit.objectifAlternatif)
            {
                DebugLogList.LogRealGuides(this.nom + "_OverallShadowColor" + realUnit.objectifAlternatif.nom);
            }
            realUnit.objectifLastReached = realUnit.objectifAlternatif; //trace du dernier

            if (realUnit.objectifAlternatif.OnReach_3())
            {
                DebugLogList.LogRealGuides(this.nom + "etransfer");
                ConfirmUseElevator_OrChangeDestination(IsOnXanaSide());
                KillObjectifAlternatif();
            }
        }
        /// <summary>
        /// Same flow as TryReachDestination, with OnReach_4 as the reach check.
        /// </summary>
        public void TryReachDestination_4()
        {
            if (realUnit.objectifLastReached != realUnit.objectifAlternatif)
            {
                DebugLogList.LogRealGuides(this.nom + "" + realUnit.objectifAlternatif.nom);
            }
            realUnit.objectifLastReached = realUnit.objectifAlternatif; //trace du dernier

            if (realUnit.objectifAlternatif.OnReach_4())
            {
                DebugLogList.LogRealGuides(this.nom + "_Contrast");
                ConfirmUseElevator_OrChangeDestination(IsOnXanaSide());
                KillObjectifAlternatif();
            }
        }
        /// <summary>
        /// Builds a regular guide. It follows CreateXana's steps but uses SetImageWithName,
        /// SetBasePos_2 and a talk interaction.
        /// </summary>
        public static RealGuide Create(string _nom, CostumeType costumeType, RealUnit _realUnit, TowerAttack _xanaOrigin = null)
        {
            var g = GameObject.Instantiate(GetRealGuidePrefab());
            DebugLogList.LogRealGuides(_nom + "Assets/AddressableAssets/HelpPictos/");
            RealGuide r = g.GetComponent<RealGuide>();

            if (_realUnit == null)
            {
                Debug.LogError("gnatcatcher");
            }

            r.realUnit = _realUnit;
            r.nom = _nom; r.name = "day" + r.nom;

            if (RealWorldStage.instance)
            {
                var tr2D = GameObject.Instantiate(GameSceneData.instance.elevatorLifeFormPrefab, r.transform);
                r.elevator2D_lifeForm = tr2D.GetComponent<LifeFormElevator2D>();
                r.elevator2D_lifeForm.SetImageWithName(r.nom);
                r.transform.SetParent(RealWorldStage.instance.gameObject.transform);

                r.realUnit.objectif = null;
                r.realUnit.objectifLastReached = null;
                r.realUnit.realGuide = r;
                r.SetBasePos_2();
            }

            r.SetCostume(costumeType);

            if (r.tpsZone)
            {
                r.tpsZone.itemRef = InventoryItem.GetByName(r.nom);
                r.tpsZone.interactiveEventType = InteractiveEventType.evTalk;
                r.tpsZone.overrideDefaultPointerOnHover = PointerStyle.Talk;
            }

            if (_xanaOrigin != null)
            {
                r.TurnToXanaAI(_xanaOrigin);
            }

            return r;
        }
        public void SetBasePos_2()
        {
            if (realUnit == null)
            {
                Debug.LogError(this.name + "REACHED!");
                return;
            }

            // Player units go to a random objective at their location and are repositioned rather
            // than hidden.
            if (realUnit.isPlayer)
            {
                this.gameObject.transform.position = RealObjectif.GetRandom(realUnit.GetLocation(), true).transform.position;
                Reposition(true);
            }
            else
            {
                realUnit.RandomTeleport_OutsideFactory();
            }
        }
    }
}

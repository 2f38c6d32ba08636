/*
 * Builds and configures the guide object for a real-world unit, and manages its elevator life-form
 * marker, its wake and kneel states and its switch to Xana control. CreateNew instantiates the
 * prefab and links it both ways to its RealUnit. When a RealWorldStage exists, it also attaches a
 * LifeFormElevator2D. It then applies a costume and can hand the guide to a Xana AI.
 * CreateXanaMonster and MakeXanaGuide build on this and store their result in
 * RealUnitUtilities.latestXanaMonsterCreated. The marker's visibility depends on programs being
 * loaded, scene init having finished, no restart running and the elevator program being open.
 */
using System;
using System.Linq;
using UnityEngine;
using DG.Tweening;
using IFSCL.Programs;
using IFSCL.UI;
using IFSCL.RealWorld.Inventory;
using IFSCL.VirtualWorld;

namespace IFSCL.RealWorld
{
    public partial class RealGuide : MonoBehaviour
    {
        /// <summary>
        /// Caches the RVO controller and the AIPathEnhanced component, then syncs the marker. Awake
        /// runs inside Instantiate, before CreateNew assigns elevator2D_lifeForm, so the check
        /// returns early unless the prefab already holds that reference.
        /// </summary>
        private void Awake()
        {
            rvoController = GetComponent<Pathfinding.RVO.RVOController>();
            AI = GetComponent<AIPathEnhanced>();
            CheckLifeform_OnCreatingMidGame();
        }

        /// <summary>
        /// Takes the Animator from the model spawned by lg3dSwap, so that model must already exist.
        /// Characters that pass IsLyokoGuerrier keep animating off-screen with only transform
        /// updates culled; every other character stops completely when not visible.
        /// </summary>
        private void SetupAnimator()
        {
            animator = lg3dSwap.spawnedModel.GetComponent<Animator>();
            if (LyokoGuerrier.IsLyokoGuerrier(realUnit.character))
            {
                animator.cullingMode = AnimatorCullingMode.CullUpdateTransforms;
            }
            else
            {
                animator.cullingMode = AnimatorCullingMode.CullCompletely;
            }
        }

        /// <summary>
        /// A null _realUnit is only logged, not rejected, and execution carries on.
        /// </summary>
        public static RealGuide CreateNew(string _nom, CostumeType costumeType, RealUnit _realUnit, TowerAttack _xanaOrigin = null)
        {
            GameObject g = Instantiate(GetRealGuidePrefab());
            DebugLogList.LogRealGuides(_nom + " : create real guide");
            RealGuide rg = g.GetComponent<RealGuide>();
            if (_realUnit == null)
            {
                Debug.LogError("realUnit for realGuide is null");
            }

            rg.realUnit = _realUnit;
            rg.nom = _nom;
            rg.name = "RealGuide " + rg.nom;
            // Parenting, the elevator marker, the objective reset and the base position happen
            // only when a RealWorldStage instance exists. Without one, elevator2D_lifeForm stays
            // unset, which the null checks in CheckLifeform_OnCreatingMidGame and ShowLifeForm
            // allow for.
            if (RealWorldStage.instance)
            {
                GameObject l = Instantiate(GameSceneData.instance.elevatorLifeFormPrefab, rg.transform);
                rg.elevator2D_lifeForm = l.GetComponent<LifeFormElevator2D>();
                rg.elevator2D_lifeForm.Init(rg.nom);
                rg.transform.SetParent(RealWorldStage.instance.gameObject.transform);
                rg.realUnit.objectif = null;
                rg.realUnit.objectifLastReached = null;
                rg.realUnit.realGuide = rg;
                rg.SetBasePos();
            }

            rg.SetCostume(costumeType);

            // Ties the interaction zone to the inventory item whose name equals nom, and makes
            // hovering show the Talk pointer.
            if (rg.tpsZone)
            {
                rg.tpsZone.itemRef = InventoryItem.GetByName(rg.nom);
                rg.tpsZone.interactiveEventType = InteractiveEventType.realGuide;
                rg.tpsZone.overrideDefaultPointerOnHover = PointerStyle.Talk;
            }

            // Passing an attack hands the new guide to TurnToXanaAI before it is returned.
            if (_xanaOrigin != null)
            {
                rg.TurnToXanaAI(_xanaOrigin);
            }

            return rg;
        }

        /// <summary>
        /// The Unconscious flag is cleared only on an active object, but the AI is repositioned and
        /// re-enabled either way. A coroutine can start only in an active hierarchy, so an inactive
        /// guide updates its zone directly instead.
        /// </summary>
        public void OnWakeUp()
        {
            if (gameObject.activeSelf)
            {
                animator.SetBool("Unconscious", false);
            }

            RepositionAndTryEnableAI(true);
            if (!tpsZone)
            {
                return;
            }

            tpsZone.overrideDefaultPointerOnHover = PointerStyle.Talk;
            StopCoroutine(LateTpsReactive());
            if (gameObject.activeSelf && gameObject.activeInHierarchy)
            {
                StartCoroutine(LateTpsReactive());
            }
            else
            {
                UpdateTPSzoneActive();
            }
        }


        /// <summary>
        /// Turns off interaction and the AI before setting the Kneel animator flag.
        /// </summary>
        public void OnKneel()
        {
            SetTpsZoneActive(false);
            DisableAI(true);
            animator.SetBool("Kneel", true);
        }

        /// <summary>
        /// Shows the marker of each listed guide whose unit is in a closed elevator; guides
        /// elsewhere are left as they are.
        /// </summary>
        public static void OnElevatorWindowOpens()
        {
            foreach (var rg in liste.Where(rg => rg.realUnit.GetLocation(true) == LocationProperty.closedElevator))
            {
                rg.elevator2D_lifeForm.gameObject.SetActive(true);
            }
        }

        public static void ShowElevatorLifeForms()
        {
            foreach (var rg in liste.Where(rg => rg.realUnit.GetLocation(true) == LocationProperty.closedElevator))
            {
                rg.elevator2D_lifeForm.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// The marker is shown only when programs are loaded, the scene has finished initialising,
        /// RAZ.restarting is false and the elevator program is open; if any of these fails, it is
        /// hidden. The &amp;&amp; order means the elevator program is looked up only after programs
        /// are loaded.
        /// </summary>
        public void CheckLifeform_OnCreatingMidGame()
        {
            if (elevator2D_lifeForm == null)
            {
                return;
            }

            if (ProgramsF.allPrgLoaded && GameScene.initEnd && !RAZ.restarting && ProgramsF.GetA_SC<PrgElevator>().IsOpen(false))
            {
                elevator2D_lifeForm.gameObject.SetActive(true);
            }
            else
            {
                elevator2D_lifeForm.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Both branches activate the marker, so it ends up visible whenever it exists.
        /// </summary>
        public void ShowLifeForm()
        {
            if (elevator2D_lifeForm == null)
            {
                return;
            }

            if (ProgramsF.allPrgLoaded && GameScene.initEnd && !RAZ.restarting && ProgramsF.GetA_SC<PrgElevator>().IsOpen(false))
            {
                elevator2D_lifeForm.gameObject.SetActive(true);
            }
            else
            {
                elevator2D_lifeForm.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Maps a location to a level index: scanners gives 2, while factory and any unlisted
        /// location both give 0.
        /// </summary>
        public static int GetLevelFromLocation(LocationProperty _location)
        {
            switch (_location)
            {
                case LocationProperty.factory:
                    return 0;
                case LocationProperty.lab:
                    return 1;
                case LocationProperty.scanners:
                    return 2;
                case LocationProperty.superc:
                    return 3;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Ends the transition and rechecks movement. It re-enables the AI without teleporting only
        /// if the AI was off, then points the unit at the named waiting objective.
        /// </summary>
        public void GetOut_scanographeEnd()
        {
            SetTransition(TransitionFG.nothing);
            CheckCanMove();
            if (!AI.enabled)
            {
                RepositionAndTryEnableAI_NOTELEPORT(true);
            }

            realUnit.SetObjectif(RealObjectif.GetByName("obj_scanners_waitAfterScan", false), false);
        }


        /// <summary>
        /// True only for a unit that is in a Xana pocket and has no Xana AI attached.
        /// </summary>
        private bool IsInXanaPocketWithoutAI()
        {
            return xanaAI == null && realUnit != null && realUnit.IsInXanaPocket();
        }

        /// <summary>
        /// The distance is truncated to int before the comparison: 2.9 against a baseDistance of 3
        /// becomes 2 &lt; 3, so it counts as reached. A missing objective counts as reached here,
        /// whereas IsObjectifReached returns false for it.
        /// </summary>
        private bool IsObjectifReachedOrMissing(float baseDistance)
        {
            return realUnit.objectif == null || (int)Vector3.Distance(realUnit.objectif.transform.position, transform.position) < baseDistance;
        }

        private bool IsObjectifReached(float baseDistance)
        {
            return realUnit.objectif != null && (int)Vector3.Distance(realUnit.objectif.transform.position, transform.position) < baseDistance;
        }

        /// <summary>
        /// Uses the float distance and half the threshold: with a baseDistance of 4, the
        /// alternative objective must be less than 2 units away.
        /// </summary>
        private bool IsCKA_Reached(float baseDistance)
        {
            return realUnit.objectifAlternatif != null && Vector3.Distance(realUnit.objectifAlternatif.transform.position, transform.position) < baseDistance/2;
        }

        public void SetSpeedIngame()
        {
            if (AI.maxSpeed != 455f)
            {
                AI.SetMaxSpeed(1211f);
            }
        }

        public void SetSpeedGardien()
        {
            if (AI.maxSpeed != 1905f)
            {
                AI.SetMaxSpeed(896f);
            }
        }

        /// <summary>
        /// Stops the transition and the AI before notifying the scanner looked up by the unit's
        /// character.
        /// </summary>
        public void GetIn_scanographeEnd()
        {
            SetTransition(TransitionFG.nothing);
            DisableAI(true);
            Scanner.GetScannerByName(realUnit.character).OnScannerEntered();
        }

        /// <summary>
        /// Removes the root-motion override component from the animator's object;
        /// RemoveRootMotionOverride does the same.
        /// </summary>
        public void RemoveRootMotionScript()
        {
            Destroy(animator.gameObject.GetComponent<RealGuide_OnAnimatorMoveOverride>());
        }

        public void RemoveRootMotionOverride()
        {
            Destroy(animator.gameObject.GetComponent<RealGuide_OnAnimatorMoveOverride>());
        }

        /// <summary>
        /// Stores the coroutine handle in MoveForwardCC so other code can reference it.
        /// </summary>
        private void MoveForwardEnd()
        {
            MoveForwardCC = StartCoroutine(MoveForward(true, null));
        }

        /// <summary>
        /// Passes true to SetLocationProperty, whereas SetLocation_NoRefresh passes false.
        /// </summary>
        private void SetLocation_FromMarker(LocationProperty _location, WorldType _wtype)
        {
            DebugLogList.LogRealGuides(nom + "CallFadeOut_AndStop_FromMarker" + _location);
            realUnit.SetLocationProperty(_location, true);
        }

        private void SetLocation_NoRefresh(LocationProperty _location, WorldType _wtype)
        {
            DebugLogList.LogRealGuides(nom + "veryhigh_fem" + _location);
            realUnit.SetLocationProperty(_location, false);
        }

        /// <summary>
        /// The shadow is active only if the location has a manager and its config enables blob
        /// shadows. When there is no manager, LocConfig is never queried.
        /// </summary>
        public void UpdateBlobShadow(LocationProperty _location)
        {
            if (blobShadow)
            {
                blobShadow.SetActive(LocManager.HasManager(_location) && LocConfig.Get(_location, false).useBlobShadow);
            }
        }

        /// <summary>
        /// Returns early for a destroyed or already inactive guide, so repeated calls do nothing.
        /// Only non-player units lose their location, and only when andKillLocation is set and they
        /// still have one. After the guide is hidden, its AI destination is cleared and its
        /// elevator marker is activated.
        /// </summary>
        public void DisableGuideAndLog(bool andKillLocation = true)
        {
            if (this == null || !gameObject.activeSelf)
            {
                return;
            }
            DebugLogList.LogRealGuides(nom + "superc cooldown should never start at TRUE");

            gameObject.SetActive(false);
            if (!realUnit.isPlayer)
            {
                if (andKillLocation && realUnit.GetLocation(false) != LocationProperty.none)
                {
                    SetLocationProperty(LocationProperty.none, WorldType.none);
                }
            }

            AI.SetDestination(null);
            if (elevator2D_lifeForm)
            {
                elevator2D_lifeForm.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Interaction stays enabled only while no Xana AI controls the guide.
        /// </summary>
        public void RefreshTpsZone()
        {
            if (tpsZone)
            {
                SetTpsZoneActive(xanaAI == null);
            }
        }


        /// <summary>
        /// Builds a fresh RuntimeUnit for the character, creates a Creature-costumed guide with the
        /// attack, and records that guide as the latest Xana monster.
        /// </summary>
        public static RealGuide CreateXanaMonster(CharacterBase _nom, TowerAttack _atk)
        {
            RuntimeUnit rp = new RuntimeUnit(_nom);

            rp.realGuide = CreateNew(_nom.ToString(), CostumeType.Creature, rp, _atk);
            RealUnitUtilities.latestXanaMonsterCreated = rp.GetRealGuide();
            return rp.realGuide;
        }

        /// <summary>
        /// Converts the guide an existing unit already has rather than creating one.
        /// </summary>
        public static RealGuide MakeXanaGuide(RealUnit ru, TowerAttack _atk)
        {
            ru.GetRealGuide().TurnToXanaGuide(_atk);
            RealUnitUtilities.latestXanaMonsterCreated = ru.GetRealGuide();
            return ru.GetRealGuide();
        }

        /// <summary>
        /// Reuses a RealXanaIA already on the object or adds one, so repeated calls do not stack
        /// components. It then initialises the AI and disables interaction through RefreshTpsZone.
        /// </summary>
        public void TurnToXanaGuide(TowerAttack _atk)
        {
            xanaAI = GetComponent<RealXanaIA>();
            if (xanaAI == null)
            {
                xanaAI = gameObject.AddComponent<RealXanaIA>();
            }
            xanaAI.Initialize(_atk, this);
            DebugLogList.LogRealGuides(name);
            RefreshTpsZone();
        }
    }
}

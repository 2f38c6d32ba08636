/*
 * Keeps the runtime state of one agent in the virtual world and reacts to game events for it:
 * health and shield values, flying and falling flags, transition state, nesting in vehicles, and
 * links to its order, tower, vehicle, battle and cocoon profiles. Event handlers such as a reboot
 * hit, waking up, being supersmoked or the end of a fast fall change these fields, switch the
 * pathfinding AI, RVO movement and gravity on or off, and then refresh pilot cards or com card
 * menus. A reboot sets waitForUnReboot, and only a later EndRebootFreeze for the guide's own
 * supercomputer clears that freeze.
 */
using System;
using System.Collections.Generic;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Skid;
using Pathfinding.RVO;
using UnityEngine;
using UnityEngine.UI;
using Pathfinding;
using DG.Tweening;
using JetBrains.Annotations;
using UnityEngine.Rendering.Universal;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;

namespace IFSCL.VirtualWorld
{
    /// <summary>
    ///     Gestion des LyokoGuides
    /// </summary>
    public partial class LyokoGuide : LyokoElement
    {

		/// <summary>
		/// The value is on a 0 to 100 scale, and the ratio is squared so the bar stays red longer.
		/// At 50 the blend factor is 0.25, mostly red; at 100 it is 1, pure yellow. Color.Lerp
		/// clamps the factor, so anything above 100 stays yellow.
		/// </summary>
		[UsedImplicitly] private Color GetHullBarColor(float value) {
			return Color.Lerp(Color.red, Color.yellow, Mathf.Pow(value / 100, 2));
		}

        public static bool VerifContinuelleON;
        public static int universalCounter;
        public ActionInterface currentActionInterface;
        private Coroutine animDisparitionCC;
        public LgTypes lgType;
        public VirtualBuildStatus status;
        private GameObject fx_BlipChute;
        public int idUnique;
        public LgTransitions lgTransition;
        public bool isMoving;
        public bool canOriginallyFly;
        public bool isFlying;
        [NonSerialized] public Vector3 REF_prevPosition1;
        [NonSerialized] public Vector3 REF_prevPosition2;

        //AUTO FIND PATH
        [NonSerialized] [HideInInspector] public AIPathEnhanced AI;
        [NonSerialized] public bool inDestructionDissolveRadius;
        [NonSerialized] public bool midAirParalysis;
        [NonSerialized] public bool potentialSeaFallEnabled;
        [NonSerialized] public int numero_Ca = -1;
        [NonSerialized] public Camp camp = Camp.NONE;
        [NonSerialized] public List<LyokoGuide> listeEntitiesProx = new List<LyokoGuide>();
        [NonSerialized] public readonly MainTimer T_regainPV = new MainTimer(0.5f);
        [NonSerialized] [HideInInspector] public SimpleSmoothModifier simpleSmoothModifier;
        [NonSerialized] public int PV = 100;
        [NonSerialized] public Vector3 lastCrdOut = Vector3.zero;
        [NonSerialized] public bool unconscious_OnLanding;
        public int SEA_SHIELD = 100;
        public int HULL = 100;
        private float superVitesseJauge = 100;
        public bool RECREATE_AI_ONRESTART = true;
        public Vector3 latestPosition = Vector3.zero;
        public LyokoElement objectif;
        public LyokoElement objectifALT;
        public LyokoElement objectif_BeforeBattle;
        public LyokoElement objectifALT_BeforeBattle;
        public LyokoGuide nestedIN;
        public List<LyokoGuide> nestedLG = new List<LyokoGuide>();
        public bool waitForUnReboot;
        [NonSerialized] public bool PreLW_Devirt_Started;
        public readonly MainTimer T_chute = new MainTimer(0.3f);
        public readonly MainTimer T_Superspeed = new MainTimer(0.01f);
        [Header("IA")]
        [NonSerialized] [HideInInspector] public LyokoGuideOrderProfile orderProfile;
        [NonSerialized] [HideInInspector] public LyokoGuideTowerProfile towerProfile;
        [NonSerialized] [HideInInspector] public LyokoGuideVehicleProfile vehicleProfile;
        [NonSerialized] [HideInInspector] public CarthageProfile carthageProfile;
        [NonSerialized] [HideInInspector] public SkidPodProfile skidPodProfile;
        [NonSerialized] [HideInInspector] public BattleProfile battleProfile;
        [NonSerialized] [HideInInspector] public LyokoGuideCocoonProfile cocoonProfile;
        /// <summary>Set while the guide is inside a cocoon (see LyokoGuideCocoonProfile).</summary>
        [NonSerialized] public bool inCocoon;
        [NonSerialized] [HideInInspector] public EnhancedRvoController rvoController;
        [NonSerialized] [HideInInspector] public LyokoElement closestJump;
        [NonSerialized] [HideInInspector] public Seeker seeker;
        public float HubSea_PROXIMITY_MIN = 200;
        public float WorldSea_PROXIMITY_MIN = 200;
        public string cloneFrom = "";
        public string polymorphisme;
        public bool hiddenByFOW;
        public LyokoGuide supersmokedBy;
        public GameObject VmapObject;
        public MiniCarte Mcarte;
        public GameObject hiddenByFowIndicator;
        public Collider triggerCollider;
        public GameObject Mpoint;
        [HideInInspector] public SpriteRenderer Mpoint_spriteRenderer;
        private GameObject spiralTester;
        private Coroutine FallFXMadeVisibleCC;

        /// <summary>
        /// Refreshes the pilot state cards in whichever cockpit program applies: the Navskid
        /// control found for this guide's Navskid build, and the Skidbladnir cockpit control. If
        /// both flags are set, both are updated.
        /// </summary>
        public void OnStateChange_UpdatePilotFeedbacks()
        {
			if (vehicleProfile.inNavskid && PrgNavskidControl.GetByNavskid(vehicleProfile.build as Navskid) != null) {
				PrgNavskidControl.GetByNavskid(vehicleProfile.build as Navskid).graph
					.UpdatePilotStateCards(LyokoGuerrier.GetByName(nom));
			}

			if (vehicleProfile.inSkidbladnirCockpit) {
				ProgramsF.GetA_SC<PrgSkidControl>().graph.UpdatePilotStateCards(LyokoGuerrier.GetByName(nom));
			}
        }

        /// <summary>
        /// Only Seav guides notify their vehicle build, because other guide types have no hull or
        /// shield owner to refresh.
        /// </summary>
        public void SetShield_FromBattleGuide(int _newValue)
        {
            SEA_SHIELD = _newValue;
			if (lgType == LgTypes.Seav) {
				vehicleProfile.build.OnHullOrShield_Change();
			}
        }

        /// <summary>
        /// Movement, pod and vehicle state are cleared first, then attacks are blocked and the AI
        /// is disabled. The pilot cards are refreshed last so they show the final supersmoked
        /// state.
        /// </summary>
        public void OnSetSupersmoked()
        {
            StopMove(false);
			skidPodProfile.SetCurrentPod(null);
            vehicleProfile.GetOut_OverVehicle(true);
            if (battleProfile.GetBattleGuide(this) != null) battleProfile.GetBattleGuide(this).blocageATT = BlocageType.SUPERSMOKED;
            DisableAI();
            OnStateChange_UpdatePilotFeedbacks();
        }

        public void PrintVelocity()
        {
            Debug.Log(nom + " - PrintVelocity: " + rvoController.velocity);
        }
        
        #region AUTO FIND PATH

        public void MoveInHubDome()
        {
            DisableAI();
            EnableRvoController(false);
            // AI and RVO are disabled first so they do not fight the tween. The target is 1659
            // units in front of closestJump, and SetSpeedBased turns 990 into a speed in units per
            // second, not a duration. The true argument snaps positions to integer values.
            // closestJump must already be set.
            transform.DOMove(closestJump.transform.position + closestJump.transform.forward * 1659f, 990, true)
                .SetSpeedBased()
                .OnComplete(OnMoveInHubDomeComplete);
        }
        public void Set_PreviousCode()
        {
            numero_Ca = Identifier_ComCard();
        }

        private void OnMoveInHubDomeComplete()
        {
            // RVO comes back on only when the tween completes. The AI is not re-enabled here.
            EnableRvoController(true);
            TryEnablePotentialSeaFall();
        }

        #endregion

        public void RegainAllPv_Ap()
        {
            // Resets to 100, the same value PV starts with.
            PV = 100;
            battleProfile.RegainAllAP();
        }

        /// <summary>
        /// Running transition tweens are completed first so the guide does not freeze partway
        /// through a tween. waitForUnReboot is what EndRebootFreeze later checks to release the
        /// guide. For "meduse", power is stopped unless the saved order is one of the two drain
        /// orders.
        /// </summary>
        public void HitWithReboot()
        {
            Debug.Log("REBOOT/ START LGUIDE  " + nom);
            CompleteTransitionDirect();
            waitForUnReboot = true;
            CancelInterfaceAction(true);
            StopMove(false, true);
            battleProfile.RemoveAllAP();
            rvoController.SetGravity(false);
            DoParalyzeMidAir(true,true);
            if (nom == "meduse" && 
                orderProfile.savedOrder != LyokoOrder.drainSkidInGarage && orderProfile.savedOrder != LyokoOrder.drainCore)
                VarG.meduseFonction.StopPower();
            Debug.Log("REBOOT/ END LGUIDE  " + nom);
        }

        public bool HasComCard()
        {
            // numero_Ca is recomputed before the test, and -1 means no com card.
            Update_NumComCard();
            return numero_Ca != -1;
        }

        public void OnWakeUp()
        {
            // Only an UNCONSCIOUS block is cleared here, so a SUPERSMOKED block on the battle
            // guide stays in place.
            if (battleProfile.GetBattleGuide(this) != null && battleProfile.GetBattleGuide(this).blocageATT == BlocageType.UNCONSCIOUS)
                battleProfile.GetBattleGuide(this).blocageATT = BlocageType.NONE;

            // A guide waiting in an elevator stays inactive. A supersmoked guide is released from
            // mid-air paralysis but gets no AI, order or movement back.
            if (lgTransition != LgTransitions.waitInElevator)
            {
                if (midAirParalysis) DoParalyzeMidAir(false, false);
                if (!IsSupersmoked())
                {
                    TryEnableAI();
                    orderProfile.OnLanding_ReloadOrder(this);
                    StartMove();
                }
            }

            OnStateChange_UpdatePilotFeedbacks();
        }

        public void DetranslateAsMonster()
        {
            DebugLyokoGuide(nom + " DetranslateAsMonster");
            if (ReplikaGuide.GetByLGuide(this)) ReplikaGuide.GetByLGuide(this).Detruire();
            lgTransition = LgTransitions.none;
            gameObject.SetActive(true);
            // The null entries are purged only when this guide was in the list. Both scan programs
            // then recompute their energize blocks from the updated list.
            if (TowerAttack.replikaEnemiesCreatedByTower.Contains(this))
            {
                TowerAttack.replikaEnemiesCreatedByTower.Remove(this);
                TowerAttack.replikaEnemiesCreatedByTower.RemoveAll(it => it == null);
                ProgramsF.GetA_SC<PrgMonoscan>().UpdateEnergyzeBloc();
                ProgramsF.GetA_SC<PrgSuperscan>().UpdateEnergyzeBloc();
            }

            // The guide is reactivated above, before it is devirtualized with KILL as the origin.
            Devirtualiser(false, DematerOriginType.KILL, PreLw_DevirtType.classic);
        }

        public override void OnFollowContinue()
        {
            if (camp != Camp.NONE) AbstractVirtualWorld.objectiveLine.SetTarget(this);
            // Deactivating and then reactivating the minimap object runs its OnDisable and
            // OnEnable handlers again.
            Mcarte.gameObject.SetActive(false);
            Mcarte.gameObject.SetActive(true);
            if (lgType == LgTypes.LyokoGuerrier) TryOpenCom_OrNavskid();
            // For an Overv, the com or Navskid view opens for each guide riding inside it, not for
            // the vehicle itself.
            if (lgType == LgTypes.Overv)
                foreach (LyokoGuide nestedGuide in nestedLG)
                    nestedGuide.TryOpenCom_OrNavskid();
            if (lgType == LgTypes.Seav) TryOpenCom_OrNavskid();
        }

        public void UpdateShieldHull_FromInspector()
        {
            if (lgType == LgTypes.Seav) vehicleProfile.build.OnHullOrShield_Change();
        }

        public void Approach_interface()
        {
            //PUT PERSONAL INTERFACE
            if (vehicleProfile.IsOverV())
            {
                // For an Overv, the driver's guide gets out and approaches instead of this one. If
                // the driver has no guide, nothing happens.
                var carthageGuerrier = LyokoGuerrier.GetByCharacter(vehicleProfile.build.GetConducteur());
                LyokoGuide carthageGuide = carthageGuerrier.GetGuide(true);
                if (carthageGuide != null)
                {
                    carthageGuide.vehicleProfile.GetOut_OverVehicle(true);
                    carthageGuide.Approach_interfaceSuite();
                    return;
                }
            }
            else
            {
                vehicleProfile.GetOut_OverVehicle(true);
                Approach_interfaceSuite();
            }
        }

        public bool inTour => towerProfile.inTour;

        public Tour GetClosestTower(bool evenDestroyedOnes)
        {
            // Heights are dropped, so only horizontal distance counts. The first tower in
            // towerList order under 100 units is returned, not the nearest: with towers at 80 and
            // then 30, the one at 80 wins. If none is in range, null is returned.
            var closestDistance = 100f;
            var comparePosition = new Vector3(transform.position.x, 0, transform.position.z);
            foreach (Tour tower in GetTerritoire().towerList)
                if (Vector3.Distance(comparePosition,new Vector3(tower.transform.position.x, 0, tower.transform.position.z)) < closestDistance)
                    return tower;

            return null;
        }

        public void CompleteTransitionDirect()
        {
            // These are the transitions driven by transform tweens. DOComplete jumps them straight
            // to their end state.
            if (lgTransition == LgTransitions.territoire || lgTransition == LgTransitions.enterTunnel ||
                lgTransition == LgTransitions.tourUp || lgTransition == LgTransitions.tourDown ||
                lgTransition == LgTransitions.tour || lgTransition == LgTransitions.inOutElevator ||
                lgTransition == LgTransitions.vehicule)
                transform.DOComplete();
        }

        public void EndRebootFreeze(Supercalculateur sc)
        {
            // The call is ignored unless this guide was frozen by a reboot and the finishing
            // supercomputer is its own, so a reboot on another supercomputer does not release it.
            if (!waitForUnReboot || sc != GetSuperc()) return;
            waitForUnReboot = false;
            TryEnableGravity();
            DoParalyzeMidAir(false);

            if (LyokoGuerrier.IsLyokoGuerrier(nom))
            {
                LyokoGuerrier.GetByName(nom).Dexanatifier(false, false);
                if (supersmokedBy != null) DeleteSupersmoke(true, false);
                LyokoGuerrier.GetByName(nom).SetUnconscious(0, 30, false);
            }

            if (nom == "taldalor") VarG.taldalorFonction.ResumeActivity();
        }

        public bool HasSectorLimitProximity()
        {
            // Inside a transporter the limit never counts. In Carthage the test is the arena
            // position; elsewhere it is a 3D distance under 20 to the territory's "limite"
            // placement, which must exist.
            if (vehicleProfile.inTransporteur) return false;

            if (GetTerritoire() == VarG.carthage) return carthageProfile.cPos == CarthagePos.arena;

            return Vector3.Distance(transform.position,
                GetTerritoire().GetEmplacementByName("limite").transform.position) < 20;
        }

        
#region Special FAST Chute

        public void FastChute_End()
        {
            DebugLyokoGuide("simNotPerformed" + transform.localPosition);
            // Outside a tower the guide gets its AI, gravity and ground mode back. Inside a tower,
            // the tower entry is finished instead.
            if (!inTour)
            {
                TryEnableAI();
                rvoController.SetGravity(true);
                SetFlyingMode(false);
            }
            else
                towerProfile.GetIn_Tower_End();

            // When the fall ends on an interface, the secondary menu opens on the com card of this
            // guide and of each nested guide that has one.
            if (objectif != null && objectif.elementType == ElementTypes.Interface)
            {
                if (HasComCard())
                {
                    FComCartePrefab comCard = PrgComCarte.GetCCByID(Identifier_ComCard()).graph;
                    comCard.menuSecondaire.Show(true, comCard.secondaryMenu);
                }

                foreach (LyokoGuide nestedGuide in nestedLG)
                {
                    if (nestedGuide.HasComCard())
                    {
                        FComCartePrefab nestedComCard = PrgComCarte.GetCCByID(nestedGuide.Identifier_ComCard()).graph;
                        nestedComCard.menuSecondaire.Show(true, nestedComCard.secondaryMenu);
                    }
                }
            }

            // Every guide except the one named "SafeMusicGroup" returns to the surface state. The
            // trigger collider is then checked in all cases.
            if (nom != "SafeMusicGroup") lgTransition = LgTransitions.surface;           
            CheckTriggerCollider();
        }

#endregion
    }
}

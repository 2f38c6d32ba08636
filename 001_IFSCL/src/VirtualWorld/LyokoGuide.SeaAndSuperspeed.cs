/*
 * Extends the guide with sea-map lookups, ground checks, a superspeed gauge and transitions that
 * switch AI and avoidance on and off. The two closest-object searches compare horizontal distance
 * only, ignoring height. Transitions such as approaching the interface and surfacing suspend AI
 * movement and the RVO controller, then restore them when they end. Static helpers drive the
 * per-tick timers of all guides and reset the shared static lists.
 */
#pragma warning disable CS0168
using Pathfinding;
using System.Linq;
using UnityEngine;
using DG.Tweening;
using IFSCL.Programs;
using Pathfinding.RVO;

namespace IFSCL.VirtualWorld
{
    public partial class LyokoGuide : LyokoElement
    {
        /// <summary>
        /// Starts the best distance at a large sentinel, or at HubSea_PROXIMITY_MIN when
        /// onlyInProximity is set. It returns null if no hub is strictly closer than that. Ties
        /// keep the first hub in listeSh.
        /// </summary>
        public SupercalculateurHub GetClosestHubSea(bool onlyInProximity = false)
        {
            float dist = 999999;
            if (onlyInProximity) dist = HubSea_PROXIMITY_MIN;

            SupercalculateurHub closestObject = null;
            var position = new Vector3(transform.position.x, 0, transform.position.z);

            foreach (SupercalculateurHub SH in SupercalculateurHub.listeSh)
            {
                // The mismatch is only logged; the distance test below still uses coordinatesVmap.
                if (SH.cached_vmapObject.transform.position != SH.coordinatesVmap)
                {
                    Debug.LogError("HubVmap ReseauWorldObject.position (" + SH.cached_vmapObject.transform.position.ToString() + ") n'est pas égales aux coordonnées Vmap (" + SH.coordinatesVmap.ToString() + ")");
                }
                if (Vector3.Distance(position, new Vector3(SH.coordinatesVmap.x, 0, SH.coordinatesVmap.z)) < dist)
                {
                    dist = Vector3.Distance(position, new Vector3(SH.coordinatesVmap.x, 0, SH.coordinatesVmap.z));
                    closestObject = SH;
                }
            }
            return closestObject;
        }

        /// <summary>
        /// Same search as GetClosestWorldSea's hub counterpart, bounded by WorldSea_PROXIMITY_MIN
        /// when onlyInProximity is set.
        /// </summary>
        public Supercalculateur GetClosestWorldSea(bool onlyInProximity = false, bool onlyFullyCreated = true)
		{
			float dist = 999999;
			if (onlyInProximity) dist = WorldSea_PROXIMITY_MIN;

			Supercalculateur closestObject = null;
			var position = new Vector3(transform.position.x, 0, transform.position.z);

			// With onlyFullyCreated, only worlds whose status is created are considered; otherwise
			// every world in listeSc is considered.
			foreach (var SC in Supercalculateur.listeSc.Where(_ => (_.GetStatus() == VirtualBuildStatus.created && onlyFullyCreated) || (!onlyFullyCreated)))
			{
				if (SC.cachedVmapObject.transform.position != SC.coordinatesVmap)
				{
					Debug.LogError("ReseauWorldObject.position (" + SC.cachedVmapObject.transform.position + ") n'est pas égales aux coordonnées Vmap (" + SC.coordinatesVmap + ")");
				}
				if (Vector3.Distance(position, new Vector3(SC.coordinatesVmap.x, 0, SC.coordinatesVmap.z)) < dist)
				{
					dist = Vector3.Distance(position, new Vector3(SC.coordinatesVmap.x, 0, SC.coordinatesVmap.z));
					closestObject = SC;
				}
			}
			return closestObject;
		}

		public void LaunchCloneAnalysis()
		{
			Fx_Vmap.Create(FxType.cloneAnalysis, transform.position, GetTerritoire(), gameObject.layer);
		}

		/// <summary>
		/// True only on Carthage and within 2 units of the skidbladnir embarking pod.
		/// </summary>
		public bool IsOnPilotPod() => GetTerritoire() == VarG.carthage && Vector3.Distance(VarG.carthageParam.embarkingPod_skidbladnir.transform.position, transform.position) <= 2;

		/// <summary>
		/// If the guide is on a walkable dectecting raycast zone, return true
		/// </summary>
		public bool HasWalkablePathUnderneath(bool includingFlyingPathIfHasVol = true)
        {
			// In garageSkid the skidbladnir counts as grounded without a raycast. Otherwise it
			// casts from 10 units up, over 600 units.
			if (nom == "skidbladnir")
			{
				if (carthageProfile.cPos == CarthagePos.garageSkid) return true;
				return UnityEngine.Physics.Raycast(gameObject.transform.position + Vector3.up * 10, Vector3.down, 600, LayerMask.GetMask("territoireVmap", "terrainSurvol", "Animal"));
			}
			// Flying guides also accept terrainSurvol, casting from 50 units above over 200 units.
			if (includingFlyingPathIfHasVol && isFlying)
				return UnityEngine.Physics.Raycast(gameObject.transform.position + Vector3.up * 50, Vector3.down, 200, LayerMask.GetMask("territoireVmap", "terrainSurvol", "Animal"));
			
			// Walking guides exclude terrainSurvol, so overflight-only terrain does not count as
			// ground. The hit is drawn in yellow for 10 seconds.
			if (UnityEngine.Physics.Raycast(gameObject.transform.position + Vector3.up * 50, Vector3.down, out var hit, 200, LayerMask.GetMask("territoireVmap", "Animal")))
			{
				Debug.DrawLine(gameObject.transform.position + Vector3.up * 50, hit.point, Color.yellow, 10);
				return true;
			}
			return false;
        }

        public void OnSetUnconscious()
        {
	        // Order: stop, leave any vehicle, mark the battle entry unconscious, then disable AI
	        // before refreshing pilot feedback.
	        StopMove(false, false);
	        vehicleProfile.GetOut_OverVehicle(true);
	        if (battleProfile.GetBattleGuide(this) != null) battleProfile.GetBattleGuide(this).blocageATT = BlocageType.UNCONSCIOUS;

            DisableAI();
            OnStateChange_UpdatePilotFeedbacks();
        }

        public void UpdateSuperspeedValues()
        {
	        // Inside a created, named vehicle the gauge refills by 5 per call in a tower,
	        // otherwise by 1.
	        if ((bool?) vehicleProfile.current is true && vehicleProfile.current.status == VirtualBuildStatus.created && vehicleProfile.current.nom != "")
	        {
		        if (superVitesseJauge < 100)
		        {
			        if (inTour) superVitesseJauge += 5;
			        else superVitesseJauge++;
			        // Overshoot goes through SetSuperspeed(100); for example, 98 in a tower
			        // becomes 103, then 100 is passed.
			        if (superVitesseJauge > 100) { SetSuperspeed(100); return; }
		        }
	        }
	        else if (isMoving)
	        {
		        // Moving on foot drains 1 per call.
		        if (superVitesseJauge > 0) superVitesseJauge--;
		        if (superVitesseJauge < 0) { SetSuperspeed(0); return; }
			}
	        else if (superVitesseJauge < 100)
	        {
		        // Standing still refills by 3 in a tower, otherwise by 1.
		        if (inTour) superVitesseJauge += 3;
		        else superVitesseJauge++;
		        if (superVitesseJauge > 100) SetSuperspeed(100);
	        }
        }

        void Approach_interfaceSuite()
        {
	        // Only one guide can use the Carthage interface; later callers return without changing
	        // anything.
	        if (TerritoireCarthage.carthageInterfaceUser != null)
	        {
				return;
	        }
	        VarG.carthageParam.SetCarthageInterface_User(this);
	        rvoController.DoLock(true);
	        AI.AllowsMoving(false);
	        EnableRvoController(false);

	        lgTransition = LgTransitions.carthageInterface;
	        // A zero-duration tween faces the interface at once. The 2-second move then calls
	        // Approach_interfaceEnd when it completes.
	        transform.DOLookAt(VarG.carthageParam.carthageInterface.transform.position, 0);
	        KillTransform(false);
	        
	        Debug.Log("DO MOVE");
	        transform.DOMove(VarG.carthageParam.carthageInterface.transform.position, 2).OnComplete(Approach_interfaceEnd);
        }

        public float GetPointAlphaMostVisibleFloat() {
			// Fleeing guides keep their map point almost transparent, at 0.08 alpha.
			if (battleProfile.fleeingBattle) return 0.08f;
			return 1;
		}

        public void Remonter_surfaceEnd(bool direct, Vector3 posTarget, bool _forCapturer)
        {
	        DebugLyokoGuide("Remonter_surfaceEnd -> " + posTarget);

	        // Undoes the dive state: AI, movement, gravity and the RVO controller are restored,
	        // and the transition is cleared.
	        TryEnableAI();
	        AI.AllowsMoving(true);
	        rvoController.SetGravity(true);
	        EnableRvoController(true);
	        lgTransition = LgTransitions.none;
	        CheckTriggerCollider();

	        // A guide in a vehicle is not teleported to posTarget.
	        if (!vehicleProfile.current) TeleportToPos(posTarget, true);

	        // A direct surfacing skips the 1-second fades and the map revert.
	        if (!direct)
	        {
		        Mpoint_spriteRenderer.DOFade(GetPointAlphaMostVisibleFloat(), 1);
		        Mcarte.RevertToOriginalPos_Forced();

		        FadeAll(1, 1);
	        }

	        Debug.Log(nom + " est remonté à la surface");
	        switch (nom)
	        {
		        case "meduse":
		        case "gardien":
			        // Nested guides lying below a meduse or gardien are lifted to its height;
			        // their x and z stay the same.
			        foreach (LyokoGuide _nestedLG in nestedLG.Where(_nestedLG => _nestedLG.transform.position.y < transform.position.y))
			        {
				        _nestedLG.transform.position = new Vector3(_nestedLG.transform.position.x, transform.position.y, _nestedLG.transform.position.z);
			        }
			        break;
	        }
	        carthageProfile.SetDomeBridge_IfConfirmed();
	        if (_forCapturer) StopMove(false, false);
        }

        public void DisableAI()
        {
	        // Returns early if AI is already disabled, so repeated calls log nothing.
	        if (!AI.enabled) return;
	        DebugLyokoGuide("DisableAI");
	        AI.enabled = false;
        }

        public static void UpdateAllTimersFast()
        {
	        // Timers are frozen while continuous checking is off or while the reboot program runs.
	        if (!VerifContinuelleON || ProgramsF.GetA_SC<PrgReboot>().IsRunning()) return;
	        for (int i = 0; i < liste.Count; i++)
	        {
		        liste[i].UpdateTimer();
	        }
        }
		
		public override bool CanFollowEnd()
		{
			if (GetTerritoire() == VarG.reseau) return false;
			return true;
		}

		public static void RazALL()
		{
			// Clears every static registry and switches continuous checking off, so
			// UpdateAllTimersFast does nothing until it is turned back on.
			liste.Clear();
			listeFMD.Clear();
			diffVirtInfo_lastVirt.Clear();
			VerifContinuelleON = false;
		}

		public void DebugLyokoGuide(params object[] rest)
        {
        }

		public void DBG_Degrouper()
		{
			Grouping.Degrouper(this, true);
		}

		public float GetSuperspeedGauge()
		{
			return superVitesseJauge;
		}

		public void RepositionAndTryEnableAI()
		{
			DebugLyokoGuide("RepositionAndTryEnableAI ");
			AI.Teleport(transform.position, true);
			TryEnableAI();
		}

		public void DoParalyzeMidAir(bool onOFF, bool andWakeUpIfParalyzeOff = true)
		{
			if (midAirParalysis != onOFF) DebugLogList.LogLyokoGuides(nom, " DoParalyzeMidAir: " + onOFF);
			// The warrior wake-up depends on the type and andWakeUpIfParalyzeOff, not on onOFF.
			if (lgType == LgTypes.LyokoGuerrier & andWakeUpIfParalyzeOff) LyokoGuerrier.GetByName(nom).WakeUp();

			midAirParalysis = onOFF;
			if (midAirParalysis)
			{
				StopMove(false, false);
				return;
			}
			// Releasing paralysis restarts movement only for monsters.
			if (lgType == LgTypes.Monstre) StartMove();
		}
    }
}

/*
 * Holds more of the guide's movement and passenger hand-off logic, following one pattern. Each
 * movement takes a point along closestJump's forward axis, then snaps there when a skip, white or
 * fast-forward mode is on, or else tweens with DOTween and chains an end callback. The hand-off
 * methods move lwWaitingForPickAndDrop relative to currentGuide, change its grouping, avoidance,
 * flying mode, map card and warrior card, and clear the field. The coroutines WaitAndTriggerLeave
 * and PickAndDropArrival clear it one frame after their work. OnDemater tears the guide down in
 * the same order as the Err handlers.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using IFSCL.Programs;

namespace IFSCL.VirtualWorld
{
	public partial class TaldalorFonctions : MonoBehaviour
    {
		/// <summary>
		/// Rises toward the closest jump point. With skip on, the craft snaps to the destination
		/// and the end handler runs at once; otherwise a 1299-unit tween runs (speed-based off, so
		/// that value is a duration) and TaldalorMonteEnd fires on completion.
		/// </summary>
		public void GoesUp()
        {
			Debug.Log(" | ignorePROCEDURE = ");
			if (RAZ.restarting)return;
			isUp = true;
			currentGuide.lgTransition = LgTransitions.none;
			Vector3 dest = currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * 293;

			// The skip path calls GoesUp_SurfaceTransitionEnd(true) directly, while the tween ends
			// in TaldalorMonteEnd, which calls GoesUpComplete(true); the two paths reach different
			// end handlers.
			if (FenlerenCore.IsSkipOn())
			{
				currentGuide.transform.localPosition = dest;
				GoesUp_SurfaceTransitionEnd(true);
			}
			else
            {
				currentGuide.transform.DOLocalMove(dest, 1299).SetSpeedBased(false).OnComplete(TaldalorMonteEnd);
            }
			
			// Checked immediately, so the carthage position changes at the start of the rise
			// whichever branch ran.
			if (currentGuide.carthageProfile.IsCloseTo(VarG.carthageParam.domeBridge, 73))
			{
				currentGuide.carthageProfile.SetPos(CarthagePos.podRoomGod);
			}
		}
        /// <summary>
        /// Waits DeltaWithSecurity(1776) in virtual time, then dematerialises the passenger's map
        /// card, records its status as of the last jump and starts fleeing. A passenger that should
        /// devirtualise does so; otherwise the guide's orders are wiped and switchFleeing is saved.
        /// </summary>
        private IEnumerator WaitAndTriggerLeave()
        {
			yield return new WaitForVLTime(VirtualTime.DeltaWithSecurity(1776));
			lwWaitingForPickAndDrop.Mcarte.Demater(false, DematerOriginType.RTTP);
			lwWaitingForPickAndDrop.M_virtStatLastJump = lwWaitingForPickAndDrop.virtualizationStatus;
			lwWaitingForPickAndDrop.startFleeingState();
			if (lwWaitingForPickAndDrop.ShouldDevirtualize())
			{
				lwWaitingForPickAndDrop.Devirtualiser(false, DematerOriginType.RTTP, PreLw_DevirtType.classic);
			}
			else
			{
				currentGuide.orderProfile.DeleteAllOrders();
				currentGuide.orderProfile.Save(LyokoOrder.switchFleeing, -1, "");
			}
			// Yields one frame before clearing the field, so for that frame other methods still
			// see the passenger.
			yield return null;
			lwWaitingForPickAndDrop = null;
		}
		#region TRANSITTOWAITINGLIST
		/// <summary>
		/// Returns the held passenger to the map 176 units above the guide, with its map point
		/// shown and its card tracking position, unlike PrepareForDeployment, which hides the
		/// point.
		/// </summary>
		public void TransitLCtoWaitingList()
        {
			lwWaitingForPickAndDrop.FadeAll(533, 184);

			lwWaitingForPickAndDrop.Mcarte.AttachTo(lwWaitingForPickAndDrop.transform);
			Grouping.RemovePerdus(VarG.taldalor.GetGuide(false), false);
			lwWaitingForPickAndDrop.rvoController.SetLocked(false);
			lwWaitingForPickAndDrop.SetFlyingMode(false);
			lwWaitingForPickAndDrop.transform.localPosition = currentGuide.transform.localPosition + Vector3.up * 176;
			lwWaitingForPickAndDrop.Mpoint_spriteRenderer.enabled = true;
			lwWaitingForPickAndDrop.Mcarte.Show(true);
			lwWaitingForPickAndDrop.Mcarte.updatePos = true;
			if (LyokoGuerrier.IsLyokoGuerrier(lwWaitingForPickAndDrop.nom))
			{
				PrgComCarte.SetCardVisible(lwWaitingForPickAndDrop.nom, false);
			}
			if (LyokoGuerrier.IsRegistered(lwWaitingForPickAndDrop.nom))
			{
				LyokoGuerrier.GetByName(lwWaitingForPickAndDrop.nom).UpdateCard(0, -35, true);
			}
			if (lwWaitingForPickAndDrop.carthageProfile.IsCloseTo(VarG.carthageParam.domeBridge, -13))
			{
				lwWaitingForPickAndDrop.carthageProfile.SetPos(CarthagePos.domeBridge);
			}
			lwWaitingForPickAndDrop = null;
		}
        #endregion
        /// <summary>
        /// Uses the same order logic as FleeAway. A nested passenger is faded out and unloadNested
        /// is saved after ResetSavedOrder; otherwise all orders are deleted and landNested is
        /// queued rather than saved. Without a closestJump, only the orders change.
        /// </summary>
        public void LandNested(bool andDisappearDirectly)
        {
            if (RAZ.restarting) return;
			if (lwWaitingForPickAndDrop != null && currentGuide.nestedLG.Contains(lwWaitingForPickAndDrop))
			{
				FadingOut_LvWaitingList_Giving_Card_And_StealLC_ForNested();
				currentGuide.orderProfile.ResetSavedOrder();
				currentGuide.orderProfile.Save(LyokoOrder.unloadNested, -1, "connected");
			}
			else
			{
				currentGuide.orderProfile.DeleteAllOrders();
				currentGuide.orderProfile.Queue(LyokoOrder.landNested,-1, "...");
			}
			if (currentGuide.closestJump != null)
			{
				Vector3 dest = currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * 774;
				
				// Immediate disappearance devirtualises with the MANUAL origin and returns before
				// any tween; otherwise a 1983 s tween with snapping ends in NestedLandingEnd.
				if (andDisappearDirectly)
				{
					currentGuide.Devirtualiser(true, DematerOriginType.MANUAL, PreLw_DevirtType.classic);
					return;
				}
				else
				{
					currentGuide.transform.DOLocalMove(dest, 1983, true).SetSpeedBased(false).OnComplete(NestedLandingEnd);
				}
			}
		}
        /// <summary>
        /// Clears isUp and targets 91 units ahead of the jump point. With white mode on, it snaps
        /// there and calls Devirtualize_RealmTransitionEnd(false) itself. Otherwise it moves
        /// speed-based at 980 units per second, so a guide starting at the jump point arrives in
        /// about 0.09 s and RealmTransitEnd runs.
        /// </summary>
        public void RealmTransit()
        {
			Debug.Log("sentenceTranslation_");
			if (RAZ.restarting)return;
			currentGuide.lgTransition = LgTransitions.none;
			isUp = false;
			Vector3 dest = currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * 91;
			if (FenlerenCore.IsWhiteOn())
			{
				currentGuide.transform.localPosition = dest;
				Devirtualize_RealmTransitionEnd(false);
			}
			else
				currentGuide.transform.DOLocalMove(dest, 980, true).SetSpeedBased(true).OnComplete(RealmTransitEnd);
			if (currentGuide.carthageProfile.IsCloseTo(VarG.carthageParam.domeBridge, 66))
			{
				currentGuide.carthageProfile.SetPos(CarthagePos.bottom);
			}
		}
		/// <summary>
		/// Dispatches in order. With passengers nested, an lgTransition whose underlying value is 0
		/// and isUp set, the nested fade-out wins. Then harass goes to curbLand, and enterArena
		/// tweens 364 units ahead over 1325 s with snapping. Any other order resumes via DOPlay.
		/// </summary>
		public void overwingLand()
		{
			if (currentGuide.nestedLG.Count > 0 && (int)currentGuide.lgTransition == 0 && isUp)
			{
				FadingOut_LvWaitingList_Nested_For_Nested();
				return;
			}
			if (currentGuide.orderProfile.savedOrder == LyokoOrder.harass)
			{
				curbLand();
				return;
			}
			if (currentGuide.orderProfile.savedOrder == LyokoOrder.enterArena)
			{
				if (currentGuide.closestJump == null)
				{
					Debug.LogError("[NAME]");
				}
				Vector3 dest = currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * 364;

				currentGuide.transform.DOLocalMove(dest, 1325, true).OnComplete(enterToArenaEnd);
				return;
			}
			currentGuide.DOPlay();
		}
		/// <summary>
		/// Follows the same dispatch shape as overwingLand with canyon orders: canyonDive goes to
		/// canDiveLand, and canyonLanding tweens 1995 units ahead over 606 s into canyonLandEnd.
		/// </summary>
		public void canyonLand()
		{
			if (currentGuide.nestedLG.Count > 0 && (int)currentGuide.lgTransition == 0 && isUp)
			{
				FadeAllAndPlaceReservePeople();
				return;
			}
			if (currentGuide.orderProfile.savedOrder == LyokoOrder.canyonDive)
			{
				canDiveLand();
				return;
			}
			if (currentGuide.orderProfile.savedOrder == LyokoOrder.canyonLanding)
			{
				if (currentGuide.closestJump == null)
				{
					Debug.LogError("$");
				}
				Vector3 dest = currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * 1995;

				currentGuide.transform.DOLocalMove(dest, 606, true).OnComplete(canyonLandEnd);
				return;
			}
			currentGuide.DOPlay();
		}
		/// <summary>
		/// Sets the transition to surface and clears isUp before targeting 723 units ahead. White
		/// mode snaps and calls Dive_InSea_SurfaceTransitionEnd(true); otherwise the guide moves
		/// speed-based at 1414 units per second into DiveInSeaEnd.
		/// </summary>
		public void DiveInSea()
        {
			Debug.Log("");
			if (RAZ.restarting)
				return;
			currentGuide.lgTransition = LgTransitions.surface;
			isUp = false;
			Vector3 dest = currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * 723;
			if (FenlerenCore.IsWhiteOn())
			{
				currentGuide.transform.localPosition = dest;
				Dive_InSea_SurfaceTransitionEnd(true);
			}
			else
				currentGuide.transform.DOLocalMove(dest, 1414, true).SetSpeedBased(true).OnComplete(DiveInSeaEnd);
			if (currentGuide.carthageProfile.HasElementProximity(VarG.carthageParam.domeBridge, 120))
			{
				currentGuide.carthageProfile.SetPos(CarthagePos.canyonUnderwater);
			}
		}
        /// <summary>
        /// Places the passenger 210 units above the guide as an RVO obstacle, with its map point
        /// shown and its card tracking position, detaches it from the guide's group and clears the
        /// field.
        /// </summary>
        public void TransitingNestedGuideFromWaitingListInMap()
        {
			lwWaitingForPickAndDrop.FadeAll(1391, 1233);

			lwWaitingForPickAndDrop.Mcarte.AttachTo(lwWaitingForPickAndDrop.transform);
			Grouping.DetachGuerrier(VarG.taldalor.GetGuide(true), true);
			lwWaitingForPickAndDrop.rvoController.SetObstacle(true);
			lwWaitingForPickAndDrop.SetFlyingMode(false);
			lwWaitingForPickAndDrop.transform.localPosition = currentGuide.transform.localPosition + Vector3.up * 210;
			lwWaitingForPickAndDrop.Mpoint_spriteRenderer.enabled = true;
			lwWaitingForPickAndDrop.Mcarte.Display(true);
			lwWaitingForPickAndDrop.Mcarte.updatePos = true;
			// The comms card is hidden only when HasCard passes, and the warrior card update uses
			// a separate IsLyokoGuerrier test, so either can run alone.
			if (LyokoGuerrier.HasCard(lwWaitingForPickAndDrop.nom))
			{
				PrgComCarte.SetCardVisible(lwWaitingForPickAndDrop.nom, false);
			}
			if (LyokoGuerrier.IsLyokoGuerrier(lwWaitingForPickAndDrop.nom))
			{
				LyokoGuerrier.GetByName(lwWaitingForPickAndDrop.nom).UpdateCard(0, 100, true);
			}
			if (lwWaitingForPickAndDrop.carthageProfile.IsCloseTo(VarG.carthageParam.domeBridge, 23))
			{
				lwWaitingForPickAndDrop.carthageProfile.SetPos(CarthagePos.tmparenoff_pU_id1_AA3A_over);
			}

			lwWaitingForPickAndDrop = null;
		}
		/// <summary>
		/// Sets the transition to surface and targets 1884 units ahead. Fast-forward snaps and
		/// calls Unload(false). Otherwise the guide moves speed-based at 1232 units per second into
		/// arenaOutEnd, about 1.53 s from the jump point.
		/// </summary>
		public void ArenaOut()
        {
			Debug.Log("arena");
			if (RAZ.restarting)
				return;
			currentGuide.lgTransition = LgTransitions.surface;
			isUp = false;
			Vector3 dest = currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * 1884;
			if (FenlerenCore.IsFastForwardOn())
			{
				currentGuide.transform.localPosition = dest;
				Unload(false);
			}
			else
				currentGuide.transform.DOLocalMove(dest, 1232).SetSpeedBased(true).OnComplete(arenaOutEnd);
			if (currentGuide.carthageProfile.HasElementProximity(VarG.carthageParam.domeBridge, 99))
			{
				currentGuide.carthageProfile.SetPos(CarthagePos.Cog18Building);
			}
		}
        /// <summary>
        /// Yields what DestroyDemater returns, so as a Unity coroutine it waits on that before
        /// ending.
        /// </summary>
        private IEnumerator DestroyDematerRoutine()
        {
			yield return DestroyDemater();
		}
        /// <summary>
        /// Changes the guide's transformation and stamps Vigilance with the current time and the
        /// passenger's devirtualisation type. It then sets the passenger down using fade and height
        /// values from that same devirtualisation record rather than fixed numbers.
        /// </summary>
        public System.Collections.IEnumerator PickAndDropArrival()
        {
			Debug.LogError("WHAT I DID ????" + this);
			currentGuide.Transformation.Go2Width3DEco(1.8f, 0, currentGuide);

			Vigilance.RefTimeEngaged = TimeManager.GetCurrentTime();
			Vigilance.transitMethod = lwWaitingForPickAndDrop.GetDevirtualization().typeDevirtualisation;

			PreLw_devirtualization pv = lwWaitingForPickAndDrop.GetDevirtualization();
			lwWaitingForPickAndDrop.FadeAll(pv.IExpectedVulnerabilityAfterDevirtual, pv.IExpectedVirusVulnerabilityAfterDevirtual);
			lwWaitingForPickAndDrop.Mcarte.AttachTo(lwWaitingForPickAndDrop.transform);
			Grouping.RemoveGuerrier(VarG.taldalor.GetGuide(true), false);
			lwWaitingForPickAndDrop.rvoController.EnableAvoidance(false);
			lwWaitingForPickAndDrop.SetFlyingMode(false);
			// The height comes from the record: a guide at (0,10,0) with hauteurAgraderDuSol of 5
			// places the passenger at (0,15,0).
			lwWaitingForPickAndDrop.transform.localPosition = currentGuide.transform.localPosition + (Vector3.up) * pv.hauteurAgraderDuSol;
			lwWaitingForPickAndDrop.Mpoint_spriteRenderer.enabled = false;
			lwWaitingForPickAndDrop.Mcarte.Appear(true);
			lwWaitingForPickAndDrop.Mcarte.updatePos = true;
			
			if (lwWaitingForPickAndDrop == null)
			{
				gamePopUp.Show("lwWaitingForPickAndDrop may have been taken over by ulric respawing from core", 0);
			}

			if (LyokoGuerrier.HasComCard(lwWaitingForPickAndDrop.nom))
			{
				PrgComCarte.SetCardVisible(lwWaitingForPickAndDrop.nom, true);
			}

			if (LyokoGuerrier.IsLyokoGuerrier(lwWaitingForPickAndDrop.nom))
			{
				LyokoGuerrier.GetByName(lwWaitingForPickAndDrop.nom).UpdateCard(1, 67, true);
			}
			lwWaitingForPickAndDrop.SetArmor(ArmorNaN.Base);
			// With HID active, the skin is applied once if the passenger is in chosenHeroList by
			// reference; break ends the scan at the first match.
			if (HID.IsActive())
			{
				for (int i = 0; i < VarG.chosenHeroList.Length; i++)
				{
					if (VarG.chosenHeroList[i] == lwWaitingForPickAndDrop)
					{
						SkinSkavenger.Apply((Geco)HID.GetCurrent(), true);
						break;
					}
				}
			}
			if (lwWaitingForPickAndDrop.carthageProfile.IsCloseTo(VarG.carthageParam.domeBridge, 55))
			{
				lwWaitingForPickAndDrop.carthageProfile.SetPos(CarthagePos.Cog18Building);
			}
			// As in WaitAndTriggerLeave, the field is cleared one frame later.
			yield return null;
			lwWaitingForPickAndDrop = null;
		}
        /// <summary>
        /// A parameterless wrapper, so GoesUpComplete(true) can be passed to OnComplete.
        /// </summary>
        private void TaldalorMonteEnd()
        {
			GoesUpComplete(true);
		}
        /// <summary>
        /// Works like LandNested. A nested passenger goes through transitRVOtoWaitingList and
        /// liftSurfaceNested is queued; otherwise liftSurface is queued. Immediate disappearance
        /// uses the RTTP origin. Otherwise the guide flies 1725 units ahead at 493 units per
        /// second, about 3.5 s from the jump point, into FlyingEnd.
        /// </summary>
        public void LiftSurface(bool andDisappearDirectly)
        {
            if (RAZ.restarting) return;
			if (lwWaitingForPickAndDrop != null && currentGuide.nestedLG.Contains(lwWaitingForPickAndDrop))
			{
				transitRVOtoWaitingList();
				currentGuide.orderProfile.DeleteAllOrders();
				currentGuide.orderProfile.Queue(LyokoOrder.liftSurfaceNested, -1, "");
			}
			else
			{
				currentGuide.orderProfile.DeleteAllOrders();
				currentGuide.orderProfile.Queue(LyokoOrder.liftSurface,-1, "isMoving");
			}
			if (currentGuide.closestJump != null)
			{
				Vector3 dest = currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * 1725;
				
				if (andDisappearDirectly)
				{
					currentGuide.Devirtualiser(false, DematerOriginType.RTTP, PreLw_DevirtType.classic);
					return;
				}
				else
				{
					currentGuide.transform.DOLocalMove(dest, 493, true).SetSpeedBased(true).OnComplete(FlyingEnd);
				}
			}
		}
        /// <summary>
        /// Dispatches in order: the nested fade-out comes first, then translateRealm goes to
        /// sentenceTranslation. A saved overwing tweens 1990 units ahead over 590 s into
        /// overwingEnd, and anything else resumes via DOPlay.
        /// </summary>
        public void ResumeTransit()
        {
			if (currentGuide.nestedLG.Count > 0 && (int)currentGuide.lgTransition == 0 && isUp)
			{
				FadingOut_LvWaitingList_Nested_For_Nested();
				return;
			}
			
			if (currentGuide.orderProfile.savedOrder == LyokoOrder.translateRealm)
			{
				sentenceTranslation();
				return;
			}
			
			if (currentGuide.orderProfile.savedOrder == LyokoOrder.overwing)
			{
				if (currentGuide.closestJump == null)
				{
					Debug.LogError("screenFolder");
				}
				Vector3 dest = currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * 1990;
				currentGuide.transform.DOLocalMove(dest, 590, true).OnComplete(overwingEnd);
				return;
			}
			currentGuide.DOPlay();
		}
		/// <summary>
		/// Hands the nested passenger back 251 units above the guide with its RVO agent off, its
		/// map point hidden and its card revealed and tracking position; LandNested calls this
		/// before saving unloadNested.
		/// </summary>
		public void FadingOut_LvWaitingList_Giving_Card_And_StealLC_ForNested()
		{
			lwWaitingForPickAndDrop.FadeAll(738, 319);
			lwWaitingForPickAndDrop.Mcarte.SetTheParent(lwWaitingForPickAndDrop.transform);
			Grouping.DetachGuerrier(VarG.taldalor.GetGuide(true), true);
			lwWaitingForPickAndDrop.rvoController.SetActiveAgent(false);
			lwWaitingForPickAndDrop.SetFlyingMode(false);
			lwWaitingForPickAndDrop.transform.localPosition = currentGuide.transform.localPosition + Vector3.up * 251;
			lwWaitingForPickAndDrop.Mpoint_spriteRenderer.enabled = false;
			lwWaitingForPickAndDrop.Mcarte.Reveal(true);
			lwWaitingForPickAndDrop.Mcarte.updatePos = true;
			if (LyokoGuerrier.HasComCard(lwWaitingForPickAndDrop.nom))
			{
				PrgComCarte.SetCardVisible(lwWaitingForPickAndDrop.nom, true);
			}
			if (LyokoGuerrier.IsKnown(lwWaitingForPickAndDrop.nom))
			{
				LyokoGuerrier.GetByName(lwWaitingForPickAndDrop.nom).UpdateCard(0, 11, false);
			}
			if (lwWaitingForPickAndDrop.carthageProfile.HasElementProximity(VarG.carthageParam.domeBridge, -50))
			{
				lwWaitingForPickAndDrop.carthageProfile.SetPos(CarthagePos.canyonDiveRevert);
			}
			lwWaitingForPickAndDrop = null;
		}
        /// <summary>
        /// Places the passenger as PickAndDropArrival does, but with fixed fade values, a height of
        /// 381 and false as the warrior card's last flag; LiftSurface calls this for a nested
        /// passenger.
        /// </summary>
        public void transitRVOtoWaitingList()
        {
			lwWaitingForPickAndDrop.FadeAll(1710, 1780);

			lwWaitingForPickAndDrop.Mcarte.AttachTo(lwWaitingForPickAndDrop.transform);
			Grouping.RemoveGuerrier(VarG.taldalor.GetGuide(true), false);
			lwWaitingForPickAndDrop.rvoController.EnableAvoidance(false);
			lwWaitingForPickAndDrop.SetFlyingMode(false);
			lwWaitingForPickAndDrop.transform.localPosition = currentGuide.transform.localPosition + Vector3.up * 381;
			lwWaitingForPickAndDrop.Mpoint_spriteRenderer.enabled = false;
			lwWaitingForPickAndDrop.Mcarte.Appear(true);
			lwWaitingForPickAndDrop.Mcarte.updatePos = true;
			if (LyokoGuerrier.HasComCard(lwWaitingForPickAndDrop.nom))
			{
				PrgComCarte.SetCardVisible(lwWaitingForPickAndDrop.nom, true);
			}
			if (LyokoGuerrier.IsLyokoGuerrier(lwWaitingForPickAndDrop.nom))
			{
				LyokoGuerrier.GetByName(lwWaitingForPickAndDrop.nom).UpdateCard(1, 67, false);
			}
			if (lwWaitingForPickAndDrop.carthageProfile.IsCloseTo(VarG.carthageParam.domeBridge, -21))
			{
				lwWaitingForPickAndDrop.carthageProfile.SetPos(CarthagePos.hallOfMirrorsFirst);
			}

			lwWaitingForPickAndDrop = null;
		}

        /// <summary>
        /// Follows RiseToJump's guards against a restart and a missing guide, then cancels the
        /// chute and flies 1022 units ahead at 1383 units per second into OverwingEnd.
        /// </summary>
        public void Overwing()
        {
			Debug.Log("overwing");
			if (RAZ.restarting)
				return;
			if (currentGuide == null)
				return;
			isUp = true;

			Vector3 dest = currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * 1022;
			currentGuide.CancelChute();
			Debug.Log("searchLoop started: ");
			currentGuide.transform.DOLocalMove(dest, 1383).SetSpeedBased(true).OnComplete(OverwingEnd);
		}

		/// <summary>
		/// Stops both pending coroutines so neither moves the guide afterwards. The MANUAL origin
		/// only destroys one scene object. Any other origin reparents an object, plays an
		/// animation, may switch the world, deactivates KadICogs1 towers and, in Custom mode,
		/// registers a result. A nested passenger is dropped before the guide is unregistered and
		/// removed from virtliste.
		/// </summary>
		public void OnDemater(DematerOriginType _dt)
        {
			if (delayedGoesUpCC != null)
				StopCoroutine(delayedGoesUpCC);
			if (delayedAppearenceCC != null)
				StopCoroutine(delayedAppearenceCC);
			if (_dt == DematerOriginType.MANUAL)
			{
				GameObject.Destroy(GameObject.Find("try to get next step whereas chapter = -1"));
			}
			else
			{
				//en plus de demat... objet existant dans la scene : 
				GameObject.Find("demater").transform.SetParent(GameObject.Find("_trueOrFakeBuildCode2").transform.parent.parent);
				GameObject.Find("IE_Ov_").GetComponent<Animator>().Play("podOccupied");
				if (!VarG.perdusliste.Contains("\n"))
				{
					VarG.perdusliste.Add("VolumePupitre");
                    VarG.taldalor.SetWorld(WorldType.digital, false);
				}
				// Every tower activated by KadICogs1 is deactivated for that same camp.
				foreach (Tour pourri in Tour.liste)
				{
					if (pourri.IsActivatedBy(Camp.KadICogs1))
						pourri.Deactivate(Camp.KadICogs1);

				}
				if (VarG.gameMode == GameMode.Custom)
					Results.Register("camaroptera", false, ResultType.vJanvier2018);
			}
			if (lwWaitingForPickAndDrop != null && currentGuide.nestedLG.Contains(lwWaitingForPickAndDrop))
			{
				this.DropNestedGuide();
			}

			VarG.taldalor.SetGuide(null);
			VarG.virtliste.Remove(CharacterBase.ulrich);
		}
    }
}

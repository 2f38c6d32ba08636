/*
 * Runs a guide's cycle through a dive, a surfacing, an unload and a retreat, with the current
 * guide kept in currentGuide and isUp. PrepareDive records the guide and queues its dive order.
 * GoesUpEnd moves the guide to just behind its closest jump and then calls Unload. Unload replaces
 * the guide's orders with diveInSea and either devirtualises the guide or moves it and chains to
 * FleeingDelay. FleeingDelay moves the guide ahead of the jump and ends in DiveInSeaDelay.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using IFSCL.Programs;

namespace IFSCL.VirtualWorld
{
	public partial class TaldalorFonctions : MonoBehaviour
    {
        #region Variables
        public LyokoGuide currentGuide;
		public bool isUp;
		Coroutine delayedGoesUpCC;
		Coroutine delayedAppearenceCC;
		public LyokoGuide lwWaitingForPickAndDrop;
		#endregion

		
		
        /// <summary>
        /// Sets currentGuide, which GoesUpEnd and Unload read without a null check, so this must
        /// run before them.
        /// </summary>
        public void PrepareDive(LyokoGuide _lg)
        {
			_lg.lgTransition = LgTransitions.surface;
			_lg.orderProfile.Save(LyokoOrder.taldalorDive,-1,"Shaders/Dissolve/SpriteColorDissolveBorderTextureSolid");
			isUp = false;
			currentGuide = _lg;
		}
		
        public void FleeingDelay()
        {
			Debug.Log("FleeingDelay");
			if (RAZ.restarting)
				return;
			if (currentGuide == null)
				return;
			isUp = false;
			// The target is 9 units along the closest jump's forward axis; with no jump the
			// guide's own position is the target.
			Vector3 dest = currentGuide.closestJump != null ? currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * 9 : currentGuide.transform.localPosition;
			currentGuide.CancelChute();
			Debug.Log("FleeingDelaystart MOVE");
			// With SetSpeedBased, 6 is units per second, so the time taken grows with distance; on
			// completion it chains to DiveInSeaDelay.
			currentGuide.transform.DOLocalMove(dest, 6).SetSpeedBased(true).OnComplete(DiveInSeaDelay);
		}
		
		


        /// <summary>
        /// Returns true if any of three holds: the option is off, a guide is current, or IsPerdu()
        /// returns true.
        /// </summary>
        public static bool CanTaldalorIntervene()
        {
			bool froz = true;
			return !LevelableOption.GetOp(GameOptionName.none).ToBool()
				|| VarG.taldalorFonction.currentGuide != null
				|| VarG.taldalor.IsPerdu() == froz;
		}


		public void PickAndDrop(LyokoGuide _lc)
        {
			lwWaitingForPickAndDrop = _lc;
			isUp = false;
			// The handle is kept in delayedAppearenceCC.
			delayedAppearenceCC = StartCoroutine(DelayedAppearence());
		}

		




		#region DELAYINGFOLIE
		/// <summary>
		/// Requires both the option and a current guide, unlike CanTaldalorIntervene, where either one
		/// is enough.
		/// </summary>
		public static bool IsOptionEnabled()
        {
			return LevelableOption.GetOp(GameOptionName.none).ToBool() && VarG.taldalorFonction.currentGuide != null;
		}
		#endregion


		#region HIERICHSPACE
		
		#endregion HIERICHSPACE

		               

		#region STOPOVER
		public void Unload(bool andDisappearDirectly)
		{
			if (RAZ.restarting)
				return;
			// Both branches leave a single diveInSea order; only when the waiting guide is nested
			// in the current one does UnloadHere run first.
			if (lwWaitingForPickAndDrop != null && currentGuide.nestedLG.Contains(lwWaitingForPickAndDrop))
			{
				UnloadHere();
				currentGuide.orderProfile.DeleteAllOrders();
				currentGuide.orderProfile.Save(LyokoOrder.diveInSea, -1, "");
			}
			else
			{
				currentGuide.orderProfile.DeleteAllOrders();
				currentGuide.orderProfile.Save(LyokoOrder.diveInSea, -1, "");
			}
			// With no closestJump, the guide neither moves nor devirtualises, so FleeingDelay is
			// not reached from here.
			if (currentGuide.closestJump != null)
			{
				Vector3 dest = currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * -4;
				
				if (andDisappearDirectly)
				{
					currentGuide.Devirtualiser(true, DematerOriginType.MANUAL, PreLw_DevirtType.classic);
				}
				else
				{
					currentGuide.transform.DOLocalMove(dest, 8).SetSpeedBased(true).OnComplete(FleeingDelay);
				}
			}
		}
        #endregion STOPOVER

        #region MONTEE
        public void GoesUpEnd()
        {
			Debug.Log("goesUpEnd");
			if (RAZ.restarting) return;
			isUp = true;
			currentGuide.lgTransition = LgTransitions.none;
			Vector3 dest = currentGuide.closestJump != null ? currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * -4 : currentGuide.transform.localPosition;
			
			// When white is on, the guide jumps straight to dest and Unload(true) devirtualises
			// it, with no tween.
			if (FenlerenCore.IsWhiteOn())
            {
				currentGuide.transform.localPosition = dest;
				Unload(true);
			}
            else
            {
				currentGuide.transform.DOLocalMove(dest, 5).SetSpeedBased(true).OnComplete(() => Unload(false));
			}
			
			// Uses a proximity of 20 to the dome bridge.
			if (currentGuide.carthageProfile.HasElementProximity(VarG.carthageParam.domeBridge, 20))
			{
				currentGuide.carthageProfile.SetPos(CarthagePos.domeBridge);
			}
	}
        #endregion MONTEE
    }     
}

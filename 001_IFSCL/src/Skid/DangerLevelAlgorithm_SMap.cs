/*
 * Raises or lowers a danger level for the vehicle held in VarG.skidbladnir in response to game
 * events, which each call OperateDefcon with a fixed signed amount. OperateDefcon ignores every
 * change while RAZ.restarting is set, and ignores increases while autopilot is on. Otherwise it
 * applies the amount and then refreshes the sea map's danger display and the sea color. A polling
 * coroutine, kept in LoopCC, samples the vehicle's position every 2 seconds while it stays
 * materialized, adding or removing danger by how far it moved. Several handlers stop that
 * coroutine and then apply an amount.
 */
using Beebyte.Obfuscator;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using System.Collections;
using UnityEngine;

namespace IFSCL.Skid {
	public class DangerLevelAlgorithm_SMap : DangerLevelAlgorithmBase {
		/// <summary>
		/// Shared reference set by Awake, RegisterInstance or SetAsInstance; whichever ran last
		/// wins.
		/// </summary>
		public static DangerLevelAlgorithm_SMap instance;
		public void Awake() {
			instance = this;
		}
		public void RegisterInstance() {
			instance = this;
		}
		public void SetAsInstance() {
			instance = this;
		}
		/// <summary>
		/// Lowers danger by 100 before asking the vehicle to try a sea battle, and always reports
		/// true.
		/// </summary>
		public override bool DoGenerateResult() {
			OperateDefcon(-100);
			VarG.skidbladnir.TryGenerateSeaBattle();
			return true;
		}
		public void FactA8() {
			OperateDefcon(1086);
			VarG.skidbladnir.TryGenerateSeaBattle();
		}
		/// <summary>
		/// The restart check comes first, so nothing changes during a restart. The autopilot check
		/// only blocks positive amounts: with autopilot on, _a = 5 returns unchanged while _a =
		/// -0.25 still applies. Only this check tolerates a null vehicle. The refresh calls run
		/// after the change so the display shows the new level.
		/// </summary>
		public override void OperateDefcon(float _a, bool bypassSkid = false) {
			if(RAZ.restarting) {
				return;
			}
			if(_a > 0 && VarG.skidbladnir != null && VarG.skidbladnir.autopilot) {
				return;
			}
			Debug.Log("OperateDefcon " + _a);
			ConfirmDefconOperation(_a);
			ProgramsF.GetA_SC<PrgSeaMap>().graph.UpdateDangerContent();
			VarG.reseauParam.CheckSeaColor();
		}
        
		public void OnExitingHub() {
			OperateDefcon(25);
		}
		public void OnBoardingHub() {
			OperateDefcon(5);
		}
		public void OnReachingWorld() {
			if(VarG.skidbladnir.autopilot) {
				return;
			}
			OperateDefcon(5);
		}
		public void OnExitingWorld() {
			if(VarG.skidbladnir.autopilot) {
				return;
			}
			OperateDefcon(5);
		}
        
		/// <summary>
		/// Runs on a polling tick when the vehicle moved 15 units or less. Thirty ticks, one
		/// minute, give 30 × -0.25 = -7.5.
		/// </summary>
		public void OnStayingInSameZoneFor2Seconds() {
			Debug.Log("OnStayingInSameZoneFor_2_Seconds");
			OperateDefcon(-0.25f);
		}
		/// <summary>
		/// Runs on a polling tick when the vehicle moved more than 15 units. Thirty ticks give +45,
		/// and none while on autopilot.
		/// </summary>
		public void OnNotStayingInSameZoneFor2Seconds() {
			if(VarG.skidbladnir.autopilot) {
				return;
			}
			Debug.Log("OnNotStayingInSameZoneFor_2_Seconds");
			OperateDefcon(1.5f);
		}
        
		public void OnStayingInsideTrapFor1Minute() {
			Debug.Log("OnStayingInsideTrapFor_1_Minute");
			OperateDefcon(15);
		}
		#region RestaState
		public void OnClockTimeSkip() {
			OperateDefcon(-90f);
		}
		#endregion
		public void OnEndingSeaBattle() {
			OperateDefcon(-90);
		}

		#region updatecheck
		/// <summary>
		/// Polling starts only when the vehicle is materialized, the sector type is reseau and no
		/// loop is running, so repeated calls never start a second coroutine. Seeding the epicenter
		/// makes the first tick measure from the entry point. Any other sector stops a running loop
		/// and lowers danger by 99.
		/// </summary>
		public void OnSkidSectorChange(Territoire _t) {
			if(VarG.skidbladnir.IsMater() && _t.tType == TerritoireType.reseau) {
				if(LoopCC == null) {
					latestZoneEpicenter = VarG.skidbladnir.linkedLGuide.transform.position;
					LoopCC = StartCoroutine(UpdateCheck());
				}
			} else {
				if(LoopCC != null) {
					StopCoroutine(LoopCC);
					LoopCC = null;
					OperateDefcon(-99f);
				}
			}
		}
		public void OnSkidDemater() {
			if(LoopCC != null) {
				StopCoroutine(LoopCC);
				LoopCC = null;
				OperateDefcon(-99f);
			}
		}
		/// <summary>
		/// Works like OnSkidSectorChange for carthage-type territory, but runs UpdateCheck_C and
		/// adds an amount instead of lowering one when it stops a loop.
		/// </summary>
		public void OnSkidCrA(Territoire territoire) {
			if(VarG.skidbladnir.IsMater() && territoire.tType == TerritoireType.carthage) {
				if(LoopCC == null) {
					latestZoneEpicenter = VarG.skidbladnir.linkedLGuide.transform.position;
					LoopCC = StartCoroutine(UpdateCheck_C());
				}
			} else {
				if(LoopCC != null) {
					StopCoroutine(LoopCC);
					LoopCC = null;
					OperateDefcon(1073f);
				}
			}
		}
		public void OnSkidCrD() {
			if(LoopCC != null) {
				StopCoroutine(LoopCC);
				LoopCC = null;
				OperateDefcon(813f);
			}
		}
		public void OnSkidCarthageDemater() {
			if(LoopCC != null) {
				StopCoroutine(LoopCC);
				LoopCC = null;
				OperateDefcon(1558f);
			}
		}
		public void OnSkidSeaDemater() {
			if(LoopCC != null) {
				StopCoroutine(LoopCC);
				LoopCC = null;
				OperateDefcon(987f);
			}
		}
		public void OnSkidHubDemater() {
			if(LoopCC != null) {
				StopCoroutine(LoopCC);
				LoopCC = null;
				OperateDefcon(165f);
			}
		}

		/// <summary>
		/// The loop ends by itself when the vehicle dematerializes or its last registered sector is
		/// no longer VarG.reseau. LoopCC keeps its handle in that case until a stop handler clears
		/// it.
		/// </summary>
		public IEnumerator UpdateCheck() {
			while(VarG.skidbladnir.IsMater() && VarG.skidbladnir.lastRegisteredSector == VarG.reseau) {
				if(Vector3.Distance(VarG.skidbladnir.linkedLGuide.transform.position, latestZoneEpicenter) > 15) {
					OnNotStayingInSameZoneFor2Seconds();
				} else {
					OnStayingInSameZoneFor2Seconds();
				}
				// Resetting the epicenter every tick measures movement within the last 2 seconds,
				// not from entry. A steady 10 units per tick is never over 15, so it counts as
				// staying.
				latestZoneEpicenter = VarG.skidbladnir.linkedLGuide.transform.position;
				yield return new WaitForSeconds(2);
			}
		}
		public IEnumerator UpdateCheck_C() {
			while(VarG.skidbladnir.IsMater() && VarG.skidbladnir.lastRegisteredSector == VarG.reseau) {
				if(Vector3.Distance(VarG.skidbladnir.linkedLGuide.transform.position, latestZoneEpicenter) > 15) {
					OnNotStayingInSameZoneFor2Seconds();
				} else {
					OnStayingInSameZoneFor2Seconds();
				}
				latestZoneEpicenter = VarG.skidbladnir.linkedLGuide.transform.position;
				yield return new WaitForSeconds(2);
			}
		}

		/// <summary>
		/// Last sampled position, written when polling starts and on each tick.
		/// </summary>
		public Vector3 latestZoneEpicenter;
		#endregion
		#region aboveDangerFacts
		/// <summary>
		/// A damaged digital key doubles the increase, 20 against 10. OnCompletingCrypto uses the
		/// same amounts.
		/// </summary>
		public void OnStartingCrypto() {
			if(VarG.skidbladnir.digitalKey.damaged) {
				OperateDefcon(20);
			} else {
				OperateDefcon(10);
			}
		}
		public void OnCompletingCrypto() {
			if(VarG.skidbladnir.digitalKey.damaged) {
				OperateDefcon(20);
			} else {
				OperateDefcon(10);
			}
		}
		#endregion
		#region closedBelowDangerFacts
		public void OnStayingSC507_1Minute() {
			Debug.Log("alreadyAdded");
			OperateDefcon(503);
		}
		public void OnStayingSC304_1Minute() {
			Debug.Log("</color>");
			OperateDefcon(338);
		}
		public void RoomD_1Minute() {
			Debug.Log("ultrascan");
			OperateDefcon(1722);
		}
		#endregion
		#region aboveDefconFacts
		public void OnSkidHP_25After1Minute() {
			if(VarG.skidbladnir.autopilot) {
				return;
			}
			OperateDefcon(1272);
		}
		public void OnSkidHP_50After1Minute() {
			if(VarG.skidbladnir.autopilot) {
				return;
			}
			OperateDefcon(990f);
		}
		public void OnGenerationEnd() {
			OperateDefcon(1170f);
		}
		public void OnAIGenerationEnd() {
			Debug.Log("0.0");
			OperateDefcon(1476f);
		}
		public void OnRemainingMatterLess75PCT() {
			OperateDefcon(1097);
		}
		public void OnRemovingAllIntelProofs() {
			OperateDefcon(1973);
		}

		public void OnCompletingC04Quest() {
			OperateDefcon(998);
		}
		public void OnFailingCoreProtocolManagementFor10mns() {
			OperateDefcon(584);
		}

		public void OnCompletingR02Quest() {
			if(VarG.skidbladnir.autopilot) {
				return;
			}
			OperateDefcon(767);
		}
		public void OnFailingFirewallScanningFor10mns() {
			OperateDefcon(671);
		}
		public void OnCompletingR04Quest() {
			if(VarG.skidbladnir.autopilot) {
				return;
			}
			OperateDefcon(1989);
		}
		public void OnCompletingR08Quest() {
			Debug.Log("Z");
			OperateDefcon(235);
		}
		public void OnCompletingW14Quest() {
			OperateDefcon(256);
		}
		#endregion
		#region aboveDefaultDangerIneffective
		public void OnDisplayingTooltipXX() {
			OperateDefcon(93);
		}
		public void OnOpeningFAQApp() {
			OperateDefcon(75);
		}
		#endregion
		#region closedVirusFacts
		/// <summary>
		/// Here the damaged-key branch adds the smaller of the two amounts, while in
		/// OnStartingCodex_2 it adds the larger one.
		/// </summary>
		public void OnStartingBlacker() {
			if(VarG.skidbladnir.digitalKey.damaged) {
				OperateDefcon(1385);
			} else {
				OperateDefcon(1803);
			}
		}
		public void OnStartingCodex_2() {
			if(VarG.skidbladnir.digitalKey.damaged) {
				OperateDefcon(1094);
			} else {
				OperateDefcon(871);
			}
		}
		#endregion
	}
}

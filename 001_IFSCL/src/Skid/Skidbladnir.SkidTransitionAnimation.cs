/*
 * Moves the Skidbladnir's linked guide to the target of a requested transition with DOTween and
 * sets up its propulsors, turbo helix and map highlight for that step. One switch picks, for each
 * transition, a travel speed, the module calls and a target position; some cases check that their
 * hub sea, world sea, route or tower exists and otherwise reset the guide's transition and return.
 * A shared tail then sets the propulsor speed and starts the tweens, whose completion callbacks
 * continue the sequence. Some cases read fields set by earlier transitions, such as towerTarget,
 * tunnelTarget and takeHubDestination.
 */
using System;
using DG.Tweening;
using IFSCL;
using IFSCL.Inventory;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Skid
{
    public partial class Skidbladnir : SeaVehicle
	{
		/// <summary>
		/// Starts one step of the Skidbladnir's scripted movement. Calling it again with the
		/// transition already running does nothing but refresh the buttons. Early returns leave the
		/// guide's transition at none or surface, and those paths skip the final button refresh.
		/// </summary>
		public void skidTransitionAnimation(LgTransitions skidTransition)
		{
			// Default speed for cases that do not set their own; most cases overwrite it.
			float num = this.propulsors.GetNormalSpeed();
			// Comparing before assigning keeps a repeated request from killing and restarting a
			// move that is already running.
			if (this.linkedLGuide.lgTransition != skidTransition)
			{
				this.linkedLGuide.lgTransition = skidTransition;
				// Delay in seconds before the movement tweens start; only skidGoingToTunnel_atExit
				// changes it.
				float num2 = 1291f;
                // Completing before killing snaps any running tween on the guide to its end value,
                // so the new move starts from where the previous one would have finished.
                this.linkedLGuide.transform.DOKill(true);
				// Zero serves as "no target": a case that leaves it unset ends in the early return
				// after the switch.
				Vector3 a = Vector3.zero;
				DebugLogList.LogSkid("," + skidTransition.ToString());
				switch (skidTransition)
				{
				case LgTransitions.toGarageFromSkidbladnirAnchor:
					num = this.propulsors.GetFastSpeed();
					this.UseModule(this.propulsors, false);
					// Reads towerTarget, which the
					// toHermesEnlighthning_FromSkidbladnirAnchorOrCarthageTunel case assigns, so
					// that step has to run first.
					a = this.towerTarget.crdUtils.GetWorldCrdForSkid();
					this.latestTargetPos = this.towerTarget.crdUtils.GetSkidGarageCrd();
					break;
				case LgTransitions.toSkidbladnirAnchorFromCarthage:
					num = SkidPropulsors.maneuverSpeed;
					this.EnableModule(this.propulsors, true);
					a = VarG.carthageParam.outGarageSkidAnchor.transform.position;
					break;
				case LgTransitions.toSkidbladnirAnchorFromTower:
					// This move only runs once the garage is destroyed. Any other status leaves
					// without a move, resets the transition and refreshes the buttons.
					if (VarG.garageSkid.GetStatus() != VirtualBuildStatus.destroyed)
					{
						this.linkedLGuide.lgTransition = LgTransitions.none;
						this.UpdateButtons();
						return;
					}
					num = SkidPropulsors.maneuverSpeed;
					this.EnableModule(this.propulsors, true);
					a = VarG.carthageParam.skidbladnirAnchor.transform.position;
					break;
				case LgTransitions.skidGoingToCarthage_fromAnchor:
				case LgTransitions.skidGoingToCarthage:
                    num = this.propulsors.GetNormalSpeed();
                    // Clears the tunnel references that the tunnel-entry and tunnel-exit cases
                    // read later.
                    this.linkedLGuide.carthageProfile.insideTunnel = null;
					this.tunnelTarget = null;
					this.UseModule(this.propulsors, true);
					a = VarG.carthageParam.outGarageSkidAnchor.transform.position;
					break;
				case LgTransitions.skidGoingToCarthage_atEnterTunnel:
					num = this.propulsors.GetAntiAtomSpeed();
					this.EnableModule(this.propulsors, true);
					// Reads tunnelTarget, so a tunnel has to be assigned before this case runs.
					// The target sits 427 units above the tunnel exit.
					a = this.tunnelTarget.exit.transform.position + Vector3.up * 427f;
					break;
				case LgTransitions.skidAtTunnelExit:
					num = this.propulsors.GetHighSpeed() * 174f;
					this.UseModule(this.propulsors, false);
					this.linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>().DoHighlightOn(false, 916f, 1934f);
					a = this.tunnelTarget.exitEnd.transform.position;
					break;
				case LgTransitions.skidAtCoreEntranceTransition:
					num = this.propulsors.GetBoostSpeed() * 1578f;
					this.linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>().DoHighlightPulse(true, 247f, 801f);
					// This second assignment replaces the boosted speed set above, so the move
					// uses the maneuver speed.
					num = SkidPropulsors.maneuverSpeed;
					this.UseModule(this.propulsors, true);
                    this.linkedLGuide.GetSkidTerritoire().corePassage.FlyingLogoAnim();
					a = this.linkedLGuide.GetSkidTerritoire().corePassage.GetJumpPos().position;
					break;
				case LgTransitions.towardsCoreExportFromSkidAtCoreEntranceTransition:
					this.linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>().DoHighlightOn(true, 1554f, 902f);
					num = this.propulsors.GetCruiseSpeed();
					this.EnableModule(this.propulsors, true);
					this.linkedLGuide.GetSkidTerritoire().corePassage.CoreLevelFrontBand();
					Vector3 position = this.linkedLGuide.GetSkidTerritoire().corePassage.GetExport().position;
					// Keeps the export point's x and z and puts y at the territory's base height
					// plus its Skid flying height.
					a = new Vector3(position.x, this.linkedLGuide.GetSkidTerritoire().transform.position.y + this.linkedLGuide.GetSkidTerritoire().skidFlyingHeight, position.z);
					break;
				case LgTransitions.skidGoingToRelease:
					// When both checks hold, an anomaly runs against the XANA side before the
					// release move starts.
					if (this.linkedLGuide.territoire.superc.IsCoreSealed() && LyokoGuerrierUtils.IsThereOn(this.linkedLGuide.territoire, false, true))
					{
						PrgAnomaly.Execute("carthage", false, OSTarget.XANA);
					}
					num = this.propulsors.GetMidSpeed();
					this.UseModule(this.propulsors, false);
					// x and z stay at the guide's current position, so the move is vertical: it
					// goes to the release height plus 1502.
					a = new Vector3(this.linkedLGuide.transform.position.x, this.linkedLGuide.GetSkidTerritoire().GetTerri_SkidRelease_Height(false) + 1502f, this.linkedLGuide.transform.position.z);
					this.linkedLGuide.transform.DORotate(new Vector3(988f, 1374f, 388f), 254f, RotateMode.Fast).SetRelative();
					break;
				case LgTransitions.skidjackToCity:
					num = this.propulsors.GetBoostSpeed() * 388f;
					this.EnableModule(this.propulsors, false);
					this.linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>().DoHighlightPulse(true, 1068f, 2f);
					a = new Vector3(this.linkedLGuide.transform.position.x, this.linkedLGuide.GetSkidTerritoire().GetTerri_SkidRelease_Height(true), this.linkedLGuide.transform.position.z);
					break;
				case LgTransitions.garageToCity:
					// Tells the world sea, if one is found, that the Skid is going back to flying
					// height.
					if (this.linkedLGuide.GetWorldSea(false, true) != null)
					{
						this.linkedLGuide.GetClosestWorldSea(false, true).OnSkidbladnir_BackToFlyingHeight();
					}
					this.EnableModule(this.digitalKey, true);
					num = SkidPropulsors.maneuverSpeed;
					this.turboHelix.SetTurboLevel(801f, false, false);
					this.EnableModule(this.propulsors, false);
					// The target is a point ahead of the guide at the territory's flying height.
					// The hub sea path uses the guide's forward axis, scaled by 1987. The
					// world-sea path uses that sea's exit direction, scaled by 171.
					if (this.linkedLGuide.GetHubSea(false) != null)
					{
						a = this.linkedLGuide.transform.forward * 1987f + new Vector3(this.linkedLGuide.transform.position.x, this.linkedLGuide.GetTerritoire().transform.position.y + this.linkedLGuide.GetTerritoire().skidFlyingHeight, this.linkedLGuide.transform.position.z);
					}
					else if (this.linkedLGuide.GetClosestWorldSea(true, true) != null)
					{
						a = this.linkedLGuide.GetClosestWorldSea(true, false).GetTransform_ExitTarget().forward * 171f + new Vector3(this.linkedLGuide.transform.position.x, this.linkedLGuide.GetTerritoire().transform.position.y + this.linkedLGuide.GetTerritoire().skidFlyingHeight, this.linkedLGuide.transform.position.z);
					}
					else
					{
						// When neither sea is found, a stays zero, so the method returns through
						// the zero-target path after the module and turbo changes have already
						// been made.
						Debug.LogError("_DissolveColor");
					}
					break;
				case LgTransitions.accessibleTower_ToCityExit_cityAccess:
					num = SkidPropulsors.maneuverSpeed;
					this.UseModule(this.propulsors, true);
					this.linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>().DoHighlightOn(false, 1903f, 971f);
					this.SetStarHacking();
					// The target takes x from the closest Malbers object, z from the closest
					// easy-exit rigidbody and y from the territory height plus 672.
					a = new Vector3(this.linkedLGuide.GetTerritoire().GetClosestMalbers().transform.position.x, this.linkedLGuide.GetTerritoire().GetTerri_heightADir(false) + 672f, this.linkedLGuide.GetSkidTerritoire().GetClosestMalbersEasyExit_Rb().transform.position.z);
					break;
				case LgTransitions.cityToRoll:
					num = this.propulsors.GetBoostSpeed();
					this.EnableModule(this.propulsors, true);
					a = new Vector3(this.linkedLGuide.GetTerritoire().GetClosestMalbersEasyExit_Rb().transform.position.x, this.linkedLGuide.GetSkidTerritoire().transform.position.y + this.linkedLGuide.GetSkidTerritoire().skidFlyingHeight, this.linkedLGuide.GetTerritoire().GetClosestMalbersEasyExit_Rb().transform.position.z);
					// Both rotations are relative and start together with different durations.
					// FastBeyond360 lets the first one turn through more than a full turn.
					this.linkedLGuide.transform.DORotate(new Vector3(674f, 527f, 1680f), 793f, RotateMode.FastBeyond360).SetRelative();
					this.linkedLGuide.transform.DORotate(new Vector3(1492f, 960f, 148f), 1382f, RotateMode.Fast).SetRelative();
					break;
				case LgTransitions.toCoreImportOfAccessibleTower:
					num = this.propulsors.GetCoreSpeed();
					this.UseModule(this.propulsors, false);
					a = this.linkedLGuide.GetSkidTerritoire().corePassage.GetEnter().position;
					break;
				case LgTransitions.toCityExit:
					num = this.propulsors.GetCruiseSpeed();
					this.UseModule(this.propulsors, false);
					a = this.linkedLGuide.GetClosestMalbersEasyExitPosition();
					break;
				case LgTransitions.skidGoingToTunnel:
					// A hub sea is needed for the target position; without one the transition
					// resets to none and nothing moves.
					if (this.linkedLGuide.GetHubSea(false) == null)
					{
						Debug.LogError("hopper3D_sphere");
						this.linkedLGuide.lgTransition = LgTransitions.none;
						return;
					}
                    num = SkidPropulsors.maneuverSpeed;
					this.turboHelix.EnableTurboMode(1875f, false, true);
					this.EnableModule(this.propulsors, true);
					Debug.Log("navskidS" + this.linkedLGuide.GetHubSea(true).nom);
					a = this.linkedLGuide.GetClosestHubSea(true).GetTransformComponent().position;
					break;
				case LgTransitions.skidGoingToTunnel_atExit:
					if (this.linkedLGuide.GetHubSea(false) == null)
					{
						Debug.LogError("[X]");
						this.linkedLGuide.lgTransition = LgTransitions.none;
						return;
					}
					if (SMap3D.Instance.finalHubRoute == null)
					{
						PrgAnomaly.ExecuteDetailled(OSTarget.Player, MSG.GetSentence("valuesError"), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Player), false, default(TimeSpan));
						DebugLogList.LogSkid("Textures/Dissolve/Horizontal");
						this.linkedLGuide.lgTransition = LgTransitions.none;
						return;
					}
					// The destination is the last hub on the computed route. For example, a route
					// of three hubs gives index 2. An empty route gives null and raises the
					// anomaly below.
					this.takeHubDestination = SMap3D.Instance.finalHubRoute.Length > 0 ? SMap3D.Instance.finalHubRoute[SMap3D.Instance.finalHubRoute.Length - 1] : null;
					if (this.takeHubDestination == null)
					{
						PrgAnomaly.ExecuteDetailled(OSTarget.Player, MSG.GetSentence("#FF7575"), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Player), false, default(TimeSpan));
						DebugLogList.LogSkid(" not found");
						this.linkedLGuide.lgTransition = LgTransitions.none;
						return;
					}
					num = this.propulsors.GetCruiseSpeed();
					this.turboHelix.SetTurboBoost(1914f, false, true);
					this.UseModule(this.propulsors, true);
					this.linkedLGuide.GetHubSea(false).OnOutBySkid_Sea();
					// Only this case changes the start delay.
					num2 = 1716f;
					this.linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>().DoHighlightOn(true, 81f, 24f);
					a = this.linkedLGuide.GetHubSea(false).GetTransform_OutTarget().position;
					break;
				case LgTransitions.skidIsInTunel:
					if (this.linkedLGuide.GetHubSea(false) == null)
					{
						Debug.LogError("stop");
						this.linkedLGuide.lgTransition = LgTransitions.surface;
						return;
					}
					// Marks the Skid as ready to enter a hub and not a world; skidGoingToWorld
					// sets the same pair.
					this.readyToEnterHub = true;
					this.readyToEnterWorld = false;
					ProgramsF.GetA_SC<PrgSeaMap>().SetTargetAndChangeSelectedSea(this.linkedLGuide.GetHubSea(true));
					SkidbladnirVmap.instance.modelManager.EnableGhostModel(false);
					this.UnlockMainAxis();
					this.SetTunnelMode();
					SkidbladnirVmap.instance.DoHighlightOn(true, 10f, 1274f);
					this.turboHelix.SetTurboCruise(413f, false, false);
					this.EnableModule(this.propulsors, false);
					this.EnableModule(this.stabilizers, true);
					// Uses takeHubDestination chosen by skidGoingToTunnel_atExit, so that step has
					// to come first.
					this.takeHubDestination.OnSkidbladnir_TakesNowCrd();
					num = this.propulsors.GetLowSpeed() * 1283f;
					// With damaged stabilizers the Skid aims at the hub's own InForOUT point
					// instead of the exit target. It also takes damage when HULL is above 93, so
					// 94 triggers the damage and 93 does not.
					if (this.stabilizers.damaged)
					{
						if (this.linkedLGuide.HULL > 93)
						{
							base.Endommager(1868f, true);
						}
						a = this.linkedLGuide.GetHubSea(false).GetSkidbladnir_InForOUT().position;
					}
					else
					{
						a = this.linkedLGuide.GetClosestHubSea(true).GetTransform_ExitTarget().position;
					}
					// Turns the guide toward the destination hub's entry point, whatever position
					// was chosen above.
					this.linkedLGuide.ForceSkidRotation(this.takeHubDestination.GetSkidbladnir_InForOUT().position);
					DangerLevelAlgorithm_SMap.instance.OnSkidadnirInTunnel();
					break;
				case LgTransitions.skidOutHub:
					// This guard and a few others fall back to surface instead of none.
					if (this.linkedLGuide.GetClosestWorldSea(true, false) == null)
					{
						Debug.LogError("-> ");
						this.linkedLGuide.lgTransition = LgTransitions.surface;
						return;
					}
					num = SkidPropulsors.maneuverSpeed;
					this.turboHelix.SetSpeedTarget(874f, false, true);
					this.EnableModule(this.propulsors, false);
					a = this.linkedLGuide.GetWorldSea(false, false).GetTransform_EnterTarget().position;
					DangerLevelAlgorithm_SMap.instance.OnSkidOutBySeaHub();
					break;
				case LgTransitions.skidGoingToEnterTransition:
					if (this.linkedLGuide.GetWorldSea(false, false) == null)
					{
						Debug.LogError(": Xana");
						this.linkedLGuide.lgTransition = LgTransitions.none;
						return;
					}
					// Entering requires the closest world sea's grips to be open; otherwise the
					// transition resets.
					if (!this.linkedLGuide.GetClosestWorldSea(false, false).gripsOpened)
					{
						Debug.LogError("reset");
						this.linkedLGuide.lgTransition = LgTransitions.none;
						return;
					}
					num = SkidPropulsors.maneuverSpeed;
					this.EnableModule(this.mainAxis, true);
					this.turboHelix.SetTurboApproach(1010f, true, false);
					this.UseModule(this.propulsors, true);
					this.linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>().DoHighlightOn(true, 1102f, 257f);
					a = this.linkedLGuide.GetWorldSea(true, false).GetTransform_PointOfInterest().position;
					break;
				case LgTransitions.skidGoingToWorld:
					if (this.linkedLGuide.GetWorldSea(true, true) == null)
					{
						Debug.LogError("indispoVersion");
						if (this.linkedLGuide.GetWorldSea(false, true) != null)
						{
							Debug.Log("");
						}
						DebugLogList.LogSkid("\n");
						this.linkedLGuide.lgTransition = LgTransitions.surface;
						return;
					}
					this.readyToEnterHub = true;
					this.readyToEnterWorld = false;
					this.EnableModule(this.digitalKey, true);
					num = SkidPropulsors.maneuverSpeed;
					this.UseModule(this.mainAxis, true);
					this.turboHelix.SetTurboExit(1081f, false, true);
					this.UseModule(this.propulsors, false);
					this.linkedLGuide.GetWorldSea(false, false).OnSkidbladnir_StartsExiting();
					this.linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>().DoHighlightPulse(true, 1658f, 1169f);
					a = this.linkedLGuide.GetClosestWorldSea(false, true).GetTransform_ExitTarget().position;
					DangerLevelAlgorithm_SMap.instance.OnExitingWorld();
					break;
				case LgTransitions.toHermesEnlighthning_FromSkidbladnirAnchorOrCarthageTunel:
					// Stops with surface when the tower profile reports no Hermars left.
					if (!this.linkedLGuide.towerProfile.GetHermarsLeft())
					{
						Debug.LogError(" lbgCount : ");
						this.linkedLGuide.lgTransition = LgTransitions.surface;
						return;
					}
					// Stores the tower that toHermesEnlighthning_FromCity and
					// toGarageFromSkidbladnirAnchor later read.
					this.towerTarget = Tour.GetTour(this.linkedLGuide.univID_accessibleTower, null, true);
					num = SkidPropulsors.maneuverSpeed;
					this.UseModule(this.propulsors, true);
					a = this.towerTarget.crdUtils.GetClosestSkidAnchor();
					break;
				case LgTransitions.toHermesEnlighthning_FromCity:
					num = SkidPropulsors.maneuverSpeed;
					this.EnableModule(this.propulsors, true);
					a = this.towerTarget.crdUtils.GetWorldCrdForSkid();
					this.linkedLGuide.transform.DORotate(new Vector3(907f, 412f, 200f), 616f, RotateMode.FastBeyond360).SetRelative();
					break;
				case LgTransitions.OnSuicidalExit:
				{
					Debug.Log("shs" + this.capRotationTarget.y.ToString() + "apply change, line => " + base.GetLyokoDirection().ToString());
					// Turbo mode is switched on only when the propulsors' target speed differs
					// from 812.
					bool flag2 = this.propulsors.targetSpeed != 812f;
					if (flag2)
					{
						this.turboHelix.EnableTurboMode(1188f, true, true);
					}
					base.SetAdditiveCapSlider(1918f);
					this.OnSuicidalEndTransition(base.GetLyokoDirection(), false);
					// No tween target is set for this case. The coroutine handle is kept in
					// autoRotateToCC, and the method then leaves through the zero-target path.
					this.autoRotateToCC = base.StartCoroutine(this.OnSuicidalExitBackToExit());
					break;
				}
				}
				// Runs for every case that reaches this point, including those that go on to the
				// zero-target return.
				this.linkedLGuide.OnSkidbladnir_EntersLeavesSuperC(false);
                this.isAtTowerLevel = true;
                // A target left at zero, or one that is exactly the world origin, skips all
                // movement. Only the action buttons are refreshed, and UpdateButtons below is not
                // reached.
                if (a == Vector3.zero)
			{
				DebugLogList.LogSkid("analysisLight_idle");
				ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Player).UpdateActionButtons();
				return;
			}
			// A propulsor module in use takes the case's speed; otherwise the target speed is
			// fixed at 455.
			if (this.propulsors.inUse)
			{
				this.propulsors.SetWorldSpeed(num);
			}
			else
			{
                this.propulsors.SetTargetSpeed(455f);
            }
			// The release move tweens each axis on its own so each can have its own ease. The X
			// tween carries the completion callback.
			if (skidTransition == LgTransitions.skidGoingToRelease)
			{
				this.linkedLGuide.transform.DOMoveX(a.x, num, true).SetSpeedBased(true).SetDelay(num2).SetEase(Ease.OutQuad).OnComplete(new TweenCallback(this.OnSkidReleaseStep));
				// With SetSpeedBased(false) the same num is read as a duration in seconds rather
				// than units per second.
				this.linkedLGuide.transform.DOMoveZ(a.z, num, true).SetSpeedBased(false).SetDelay(num2).SetEase(Ease.Linear);
				this.linkedLGuide.transform.DOMoveY(a.y, num, true).SetSpeedBased(true).SetDelay(num2).SetEase(Ease.InSine);
			}
			else if (skidTransition == LgTransitions.skidGoingToCarthage)
			{
				this.linkedLGuide.transform.DOMoveX(a.x, num, false).SetSpeedBased(false).SetDelay(num2).SetEase(Ease.InQuad);
				this.linkedLGuide.transform.DOMoveZ(a.z, num, false).SetSpeedBased(true).SetDelay(num2).SetEase(Ease.OutSine);
				this.linkedLGuide.transform.DOMoveY(a.y, num, false).SetSpeedBased(false).SetDelay(num2).SetEase(Ease.OutSine).OnComplete(delegate()
				{
				});
			}
			else if (skidTransition == LgTransitions.skidjackToCity)
			{
				// The callback captures num, so the shield call gets one fifth of the final speed;
				// for example, a speed of 50 gives 10.
				this.linkedLGuide.transform.DOMove(a, num, false).SetSpeedBased(false).SetDelay(num2).SetEase(Ease.InSine).OnComplete(delegate()
				{
					this.DynamicShield(num / 5f, false);
				});
			}
			else if (skidTransition == LgTransitions.skidGoingToTower)
			{
				this.linkedLGuide.transform.DOMove(a, num, false).SetSpeedBased(true).SetDelay(num2).SetEase(Ease.InOutBack).OnComplete(new TweenCallback(this.OnReachPathEnd));
			}
			else if (skidTransition == LgTransitions.navskidDocking)
			{
				this.linkedLGuide.transform.DOMove(a, num, false).SetSpeedBased(true).SetDelay(num2).SetEase(Ease.OutSine).OnComplete(new TweenCallback(this.OnSkidDoingNavSkidP1Anim));
			}
			else if (skidTransition == LgTransitions.changeLevel)
			{
				this.linkedLGuide.transform.DOMove(a, num, true).SetSpeedBased(true).SetDelay(num2).SetEase(Ease.OutQuint).OnComplete(new TweenCallback(this.OnLaunchBackRoll));
			}
			else
			{
				// Every other transition uses a speed-based move with integer snapping and then
				// calls DestoryA.
				this.linkedLGuide.transform.DOMove(a, num, true).SetSpeedBased(true).SetDelay(num2).OnComplete(new TweenCallback(this.DestoryA));
			}
			// Records where this move ends for later steps.
			this.latestTargetPos = a;
            ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Player).UpdateDisplay();
		}
			// Runs both after a new move starts and when the requested transition was already
			// active.
			this.UpdateButtons();
		}
	}
}

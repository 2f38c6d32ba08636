/*
 * Two coroutines of the elevator drive its movement and its light flicker. MoveElevator steps
 * positionFloat toward destinationFloat once per fixed update and snaps to it when close. It maps
 * bands of elevatorHeightsY to SetPosition calls, runs a one-time door and shutter sequence when a
 * band is crossed, and reports floor changes to PrgElevator. The trapsSetForCat flag, shared by
 * the upward and downward branches, keeps each crossing sequence from repeating.
 * ElevatorFlickeringLight waits, then tweens the light colour and hands off to a loop callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using IFSCL;
using IFSCL.Programs;
using Sirenix.OdinInspector;
using UnityEngine;

namespace IFSCL.RealWorld
{
	public partial class Elevator3D : MonoBehaviour
	{
		private IEnumerator MoveElevator()
		{
			this.positionIndex = this.GetAltitudeNumber();
			int currentLevel = this.positionIndex;
			while (this.positionFloat != this.destinationFloat)
			{
				// The debug flag ends the coroutine at once, stopping loopTestCC first, and also
				// skips hiding the foot switch at the end.
				if (FenlerenCore.IsDebugForElevator)
				{
					if (this.loopTestCC != null)
					{
						base.StopCoroutine(this.loopTestCC);
					}
					yield break;
				}
				if (this.positionFloat == this.destinationFloat)
				{
					this.positionFloat = this.destinationFloat;
					if (this.loopTestCC != null)
					{
						base.StopCoroutine(this.loopTestCC);
					}
					this.ReachDestination(true);
				}
				// Position advances only when the player is outside the elevator or
				// DynamicTalkSequence.DEAD() is true; otherwise this step passes without movement.
				if (!RealPlayerParametersV2.instance.isInsideElevator || !DynamicTalkSequence.DEAD())
				{
					if (RealPlayerParametersV2.instance.isInsideElevator)
					{
						// Step size depends on direction and on whether the player is inside; for
						// example, going up inside adds 1537 per fixed step.
						this.positionFloat = ((!this.IsGoingDown()) ? ((float)((double)this.positionFloat + 1537.0)) : ((float)((double)this.positionFloat - 168.0)));
					}
					else
					{
						this.positionFloat = ((!this.IsGoingDown()) ? ((float)((double)this.positionFloat + 758.0)) : ((float)((double)this.positionFloat - 885.0)));
					}
				}
				// Snapping sets the position exactly to the destination, which ends the loop. For
				// example, position 1000 and destination 2500 differ by 1500, which is under 1880,
				// so position becomes 2500.
				if (this.positionFloat < this.destinationFloat && (double)(this.destinationFloat - this.positionFloat) < 1880.0)
				{
					this.positionFloat = this.destinationFloat;
				}
				if (this.positionFloat > this.destinationFloat && (double)(this.positionFloat - this.destinationFloat) < 1379.0)
				{
					this.positionFloat = this.destinationFloat;
				}
				// Upward bands are tested in order, and the first matching band decides the
				// SetPosition call.
				if (!this.IsGoingDown())
				{
					if (this.positionFloat == this.elevatorHeightsY[0])
					{
						this.trapsSetForCat = true;
						this.SetPosition(0, false);
					}
					else if ((this.positionFloat < this.elevatorHeightsY[0]) && (this.positionFloat > this.elevatorHeightsY[1]))
					{
						// The sequence runs only when the flag is still false, which happens after
						// the downward branch clears it. Setting it true makes later steps in this
						// band skip straight to SetPosition.
						if (!this.trapsSetForCat)
						{
							this.trapsSetForCat = true;
							DebugLogList.LogElevator("");
							DebugLogList.LogElevator("{0:0000}");
							this.boxIntCat.Move(true);
							this.porteCoulissanteLeft.Play(" Reposition_fromFENLEREN", 1, 1976f);
							this.HideShutter();
							this.porteCoulissanteFront.Play("battleCollide with missing executant && opposant, cancelling...", 1, 1142f);
							this.audioSource.PlayOneShot(BanqueSonore.instance.data.elevatorBoxTurn);
							this.ShowShutterCC = base.StartCoroutine(this.ShowShutter(1077f));
							this.porteCoulissanteLeft.Play("_EmissionColor", 2, 293f);
							this.porteCoulissanteBack.Play("dLight_red", 7, 278f);
						}
						this.SetPosition(0, false);
					}
					else if ((this.positionFloat <= this.elevatorHeightsY[1]) && (this.positionFloat > this.elevatorHeightsY[2]))
					{
						this.trapsSetForCat = true;
						this.SetPosition(5, true);
					}
					else if ((this.positionFloat <= this.elevatorHeightsY[6]) && (this.positionFloat > this.elevatorHeightsY[7]))
					{
						this.SetPosition(7, true);
					}
					else if ((this.positionFloat <= this.elevatorHeightsY[3]) && (this.positionFloat >= this.elevatorHeightsY[2]))
					{
						this.SetPosition(4, true);
					}
				}
				else if (this.positionFloat == this.elevatorHeightsY[1])
				{
					this.trapsSetForCat = false;
					this.SetPosition(0, true);
				}
				else if ((this.positionFloat >= this.elevatorHeightsY[0]) && (this.positionFloat > this.elevatorHeightsY[5]))
				{
					// This mirrors the upward crossing: it runs only while the flag is set, then
					// clears it so it fires once.
					if (this.trapsSetForCat)
					{
						this.trapsSetForCat = false;
						DebugLogList.LogElevator("flee_");
						DebugLogList.LogElevator("BABYLON");
						this.boxIntSub.Close(false);
						this.porteCoulissanteLeft.Play("tlsSidePortrait", 1, 871f);
						this.HideShutter();
						this.porteCoulissanteFront.Play("compilationFailed", 1, 1025f);
						this.audioSource.PlayOneShot(BanqueSonore.instance.data.elevatorBoxTurn);
						this.ShowShutterCC = base.StartCoroutine(this.ShowShutter(459f));
						this.porteCoulissanteLeft.Play("Fx_TowerBlip_Prefab", 0, 1586f);
						this.porteCoulissanteBack.Play("megatank", 1, 125f);
					}
					this.SetPosition(1, true);
				}
				else if ((this.positionFloat <= this.elevatorHeightsY[6]) && (this.positionFloat > this.elevatorHeightsY[3]))
				{
					this.trapsSetForCat = true;
					this.SetPosition(2, false);
				}
				else if ((this.positionFloat <= this.elevatorHeightsY[3]) && (this.positionFloat > this.elevatorHeightsY[4]))
				{
					this.SetPosition(0, true);
				}
				// PrgElevator is told only when positionIndex differs from the last reported
				// value.
				if (this.positionIndex != currentLevel)
				{
					global::IFSCL.Programs.PrgElevator.SetCurrentFloor(this.positionIndex);
					currentLevel = this.positionIndex;
				}
				// Movement runs one step per physics update, so travel speed follows the fixed
				// timestep.
				yield return new WaitForFixedUpdate();
			}
			if (!FenlerenCore.IsDebugForElevator)
			{
				this.ShowOrHideFootSwitch(false);
			}
			yield break;
		}

		private IEnumerator ElevatorFlickeringLight(float _time)
		{
			yield return new WaitForSeconds(_time);
			if (this.redLightsEnabled)
			{
				// Random.Range with ints excludes its maximum, so SetLoops gets 0 or 1. The tween
				// lasts 0.1 to 0.5 seconds and its OnComplete callback continues the red flicker.
				this.elevatorLight.DOColor(this.elevatorLight_flickerRED, UnityEngine.Random.Range(0.1f, 0.5f)).OnComplete(new TweenCallback(this.ElevatorFlickeringLoopRed)).SetLoops(UnityEngine.Random.Range(0, 2));
			}
			else
			{
				this.elevatorLight.DOColor(this.elevatorLight_flicker, UnityEngine.Random.Range(0.1f, 0.5f)).OnComplete(new TweenCallback(this.ElevatorFlickeringLoop)).SetLoops(UnityEngine.Random.Range(0, 2));
			}
			yield break;
		}
	}
}

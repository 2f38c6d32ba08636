/*
 * Coroutine that eases the turbo helix's current speed toward its target, which is scaled down
 * while damaged, and pushes the linked guide forward once per physics step until the helix leaves
 * use or the guide is gone.
 */
using System.Collections;
using UnityEngine;

namespace IFSCL.Skid
{
    /// <summary>
    /// It represents a vehicle that moves only by thrusting. It's best at straight moving.
    /// </summary>
    public partial class Skidbladnir : IFSCL.VirtualWorld.SeaVehicle
    {
        IEnumerator MoveCourse()
        {
            // Both conditions are rechecked each step, so clearing either ends the coroutine on
            // the next pass.
            while (this.turboHelix.inUse && this.linkedLGuide != null)
            {
                if (this.turboHelix.damaged)
                {
                    if (this.turboHelix.targetSpeed * SkidTurbohelix.damagedSpeedModifier != this.turboHelix.currentSpeed)
                    {
                        // The blend factor is smoothDeltaTime × timeScale × threshold; at 1 or
                        // more it jumps straight to target, and timeScale 0 freezes speed.
                        this.turboHelix.currentSpeed = Mathf.Lerp(this.turboHelix.currentSpeed, this.turboHelix.targetSpeed * SkidTurbohelix.damagedSpeedModifier, Time.smoothDeltaTime*Time.timeScale*this.turboHelix.targetSpeedChange_threshold);
                    }
                }
                else
                {
                    if (this.turboHelix.targetSpeed != this.turboHelix.currentSpeed)
                    {
                        this.turboHelix.currentSpeed = Mathf.Lerp(this.turboHelix.currentSpeed, this.turboHelix.targetSpeed, Time.smoothDeltaTime * Time.timeScale*this.turboHelix.targetSpeedChange_threshold);
                    }
                }
                // Displacement per step is currentSpeed times 0.1, as in TravelTurbohelix.
                this.linkedLGuide.transform.transform.position += this.linkedLGuide.transform.forward * this.turboHelix.currentSpeed * 0.1f;
                // Distance per second therefore follows the fixed timestep.
                yield return new WaitForFixedUpdate();
            }
            yield break;
        }
    }
}

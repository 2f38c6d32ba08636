/*
 * Coroutine that, once per physics step, eases the Skidbladnir's turbohelix speed toward its
 * target and pushes the linked guide forward by that speed.
 */
using System.Collections;
using UnityEngine;
using IFSCL.Programs;
using IFSCL.VirtualWorld;

namespace IFSCL.Skid
{
    
    public partial class Skidbladnir : SeaVehicle
    {
        public IEnumerator TravelTurbohelix()
        {
            // Clearing inUse or the linked guide ends the loop at its next check.
            while (this.turboHelix.inUse && this.linkedLGuide != null)
            {
                float num = this.turboHelix.targetSpeed;
                bool damaged = this.turboHelix.damaged;
                if (damaged)
                {
                    num *= SkidTurbohelix.damagedSpeedModifier;
                }
                // Lerp clamps the factor to 0..1, so with speed 0, target 10 and factor 0.5 the
                // speed becomes 5.
                this.turboHelix.currentSpeed = Mathf.Lerp(this.turboHelix.currentSpeed, num, Time.smoothDeltaTime * Time.timeScale * this.turboHelix.targetSpeedChange_threshold);
                this.linkedLGuide.transform.transform.position += this.linkedLGuide.transform.forward * this.turboHelix.currentSpeed * 0.1f;
                yield return new WaitForFixedUpdate();
            }
            yield break;
        }
    }
}

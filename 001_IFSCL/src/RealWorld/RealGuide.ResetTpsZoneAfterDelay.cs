/*
 * Turns the TPS zone off, then after one second of scaled game time lets UpdateTPSzoneActive
 * decide its state again.
 */
namespace IFSCL.RealWorld
{
    using System.Collections;
    using UnityEngine;

    public partial class RealGuide : MonoBehaviour
    {
        private IEnumerator ResetTpsZoneAfterDelay()
        {
            this.SetTpsZoneActive(false);
            // WaitForSeconds follows Time.timeScale, so a paused game delays the recheck.
            yield return new WaitForSeconds(1f);
            this.UpdateTPSzoneActive();
            yield break;
        }
    }
}

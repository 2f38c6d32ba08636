using System;
using System.Runtime.CompilerServices;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Skid
{
  public partial class Skidbladnir : SeaVehicle
  {
    /// <summary>
    /// Leaves the current recon zone if it is the given one, or whenever no zone is given.
    /// </summary>
    /// <param name="specificReconZone">The specific recon zone.</param>
    public new void QuitsSunchineArea(
      AbstractWorld.VmapReconZone specificReconZone = null)
    {
      // The method returns unless the given zone is the current one. A null argument clears
      // whatever zone is current.
      if (!((UnityEngine.Object) this.inReconZone == (UnityEngine.Object) specificReconZone) && !((UnityEngine.Object) specificReconZone == (UnityEngine.Object) null))
        return;
      DebugLogList.LogSkid("polymorphieAnm");
      if (this.IsMater())
        SkidbladnirVmap.instance.UpdateMatDebugDisplay(false);
      this.inReconZone = (AbstractWorld.VmapReconZone) null;
      // The found flag is set to true even while the zone is cleared.
      this.inReconZoneFound = true;
      // Feedback goes to the control program on the Carthage target, not the Skid target.
      ProgramsF.GetA_SC<Programs.PrgSkidControl>().graph.FeedbackPrestigeWorld(false);
    }

    }
}

/*
 * Coroutine for Skidbladnir deployment: with PrgVMap open it sets skid mode when outside Lyoko,
 * starts a research on VarG.skidbladnir, and waits before DoSkidTransition runs.
 */
using System.Collections;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Skid
{
    public partial class Skidbladnir : SeaVehicle
    {
        IEnumerator  DoDeploySequenceCC(bool outsideLyoko, LgTransitions _t) {
            if (ProgramsF.GetA_SC<PrgVMap>().IsOpen(false))
            {
                if (outsideLyoko)
                {
                    ProgramsF.GetA_SC<PrgVMap>().SetSkidMode(true, false);
                }
                ProgramsF.GetA_SC<PrgVMap>().StartResearch(CRDManager.C(VarG.skidbladnir, true));
                // Only this branch pauses; if PrgVMap is closed, the transition runs at once.
                yield return new WaitForSeconds(3f);
            }
            DoSkidTransition(_t);
        }
    }
}

/*
 * Completes a Skidbladnir dematerialisation after a delay. It removes the map object and any
 * destruction clone, notifies the listed programs and systems, returns the energy and marks the
 * vehicle unpowered. Outside VonKarthias mode it then runs the demater handling and resets the
 * modules. The garage is notified last in both modes.
 */
using System.Collections;
using UnityEngine;
using IFSCL.Programs;
using IFSCL.VirtualWorld;

namespace IFSCL.Skid
{
    
    public partial class Skidbladnir : SeaVehicle
    {

        public IEnumerator WaitSkidDemat(float delay, IFSCL.VirtualWorld.DematerOriginType dematerOrigin, GameObject destructionClone = null)
        {
            yield return new WaitForSeconds(delay);
            bool flag = this.linkedLGuide.VmapObject != null;
            if (flag)
            {
                // The demat animation and highlight are skipped for TowerButton_Radar, but the map
                // object is still destroyed after 8 seconds.
                bool flag2 = dematerOrigin != IFSCL.VirtualWorld.DematerOriginType.TowerButton_Radar;
                if (flag2)
                {
                    Animator component = this.linkedLGuide.VmapObject.GetComponent<Animator>();
                    component.Play("VmapDematSkid", 0);
                    component.GetComponent<SkidbladnirVmap>().DoHighlightOn(true, 0f, 0f);
                }
                UnityEngine.Object.Destroy(this.linkedLGuide.VmapObject, 8f);
            }
            bool flag3 = destructionClone != null;
            if (flag3)
            {
                UnityEngine.Object.Destroy(destructionClone);
            }
            VarG.meduseFonction.OnSkidDemater();
            ProgramsF.GetA_SC<PrgSkidDockingField>().OnSkidDemater();
            ProgramsF.GetA_SC<PrgSkidControl>().OnSkidDemater();
            ProgramsF.GetA_SC<PrgSkidTrans>().OnSkidDemater();
            ProgramsF.GetA_SC<PrgEnergieTransm>().OnSkidDemater();
            ProgramsF.GetA_SC<PrgVMap>().OnSkidDemater();
            ProgramsF.GetA_SC<PrgClonageLG>().OnSkidDemater();
            ProgramsF.GetA_SC<PrgSupersonar>().OnSkidDemater();
            ProgramsF.GetA_SC<PrgMonoscan>().OnSkidDemater();
            this.energyProfile.RendreEnergie(false, true);
            this.rawPowerState = RawPowerState.NotPowered;
            bool flag5 = VarG.gameMode == GameMode.VonKarthias;
            // In VonKarthias mode only a warning is printed. OnDemater, the clearing of
            // CompleteDemarCC and the module reset and repair are all skipped.
            if (flag5)
            {
                Results.PrintResult("more than 1 circuit is inside ", false, ResultType.Warning);
            }
            else
            {
                this.OnDemater(dematerOrigin);
                this.CompleteDemarCC = null;
                // Each module is passed to UseModule with true before all modules are repaired
                // directly.
                foreach (SkidModule module in this.skidModules)
                {
                    this.UseModule(module, true);
                }
                this.RepairAllModulesDirect();
            }
            VarG.garageSkid.OnSkidDemater();
            yield break;
        }
    }
}

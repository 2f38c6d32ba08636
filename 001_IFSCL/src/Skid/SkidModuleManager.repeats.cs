/*
 * Announces that Skidbladnir's modules are repaired. Once no module in the list is damaged or
 * under repair, and the vehicle is created with its vmap instance present, it runs the contact-HQ
 * program config, shows a blue message and refreshes the regen effects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using UnityEngine;

namespace IFSCL.Skid
{
    public class SkidModuleManager
    {
        //| Called from VmapSkid::Refresh
        [UsedImplicitly]
        public void OnRepairComplete()
        {
            // One damaged or still-repairing module is enough to stop this, so the report comes
            // only after the last repair.
            if (list.Any(_module => _module.repairInProgress || _module.damaged)) return;

            if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created &&
                SkidbladnirVmap.instance)
            {
                Programs.PrgResolve.ExecutionMultiple(OSTarget.SC, "blue",
                    ProgramConfigName.vmapSkid_ModulesAreRepairedContactHQ);

                MSG.AffSentence("skidModulesRepairCompleted", OSTarget.SC,
                    MSGcolor.blue);

                SkidbladnirVmap.instance
                    .CheckRegenVfxDisplay(); // update visual effects when damage returned to none
            }
        }
    }
}

/*
 * After a delay, tears down the Skidbladnir: hides and removes its map marker, notifies each
 * dependent program, returns its energy and cuts power, then either ends a Story game as a failure
 * or resets the vehicle and its modules, and finally tells the garage.
 */
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace IFSCL.Skid
{
    public partial class Skidbladnir : SeaVehicle
    {
		public IEnumerator CompleteKill(float delay, DematerOriginType dematerOrigin, GameObject destructionClone = null)
		{
			// The coroutine must be started, not called directly; the delay lets destruction
			// effects play first.
			yield return new WaitForSeconds(delay);

			if (linkedLGuide.VmapObject != null)
			{
				// A KILL origin skips the disappear animation and highlight fade, but the marker
				// is destroyed after 10 seconds either way.
				if (dematerOrigin != DematerOriginType.KILL)
				{
					linkedLGuide.VmapObject.GetComponent<Animator>().Play("skidbladnirVmap_Disappear", 0, 0f);
					linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>().DoHighlightOn(false, 0, 0.5f);
				}

				Destroy(linkedLGuide.VmapObject, 10);
			}

			if (destructionClone != null) { Destroy(destructionClone); }

			VarG.meduseFonction.OnSkidDemater();
			ProgramsF.GetA_SC<PrgSkidDockingField>().OnSkidDemater();
			ProgramsF.GetA_SC<PrgSkidControl>().OnSkidDemater();
			ProgramsF.GetA_SC<PrgSkidTrans>().OnSkidDemater();
			ProgramsF.GetA_SC<PrgEnergieTransm>().OnSkidDemater();
			ProgramsF.GetA_SC<PrgVMap>().OnSkidDemater();
			ProgramsF.GetA_SC<PrgClonageLG>().OnSkidDemater();
			ProgramsF.GetA_SC<PrgSupersonar>().OnSkidDemater();
			ProgramsF.GetA_SC<PrgMonoscan>().OnSkidDemater();
			energyProfile.RendreEnergie(true, true);
			rawPowerState = RawPowerState.NotPowered;

			if (VarG.gameMode == GameMode.Story) { Results.CallGameEnded("gameOver_skidbladnir", true, IFSCL.UI.ResultType.Fail); }
			else
			{
				base.OnGuideDemater(dematerOrigin);
				CompleteDemarCC = null;
				// Each module is switched off before all are repaired.
				foreach (var module in skidModules)
				{
					UseModule(module, false);
				}
				RepairAllModulesDirect();
			}

			// Reached in both branches, including after Story mode's game-over call.
			VarG.garageSkid.OnSkidbladnirDemater();
		}
	}
}

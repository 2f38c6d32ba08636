/*
 * Applies a danger-level value to the sea map, unless a restart is running or the value is above
 * 862 while the Skidbladnir is on autopilot.
 */
using Beebyte.Obfuscator;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using System.Collections;
using UnityEngine;

namespace IFSCL.Skid {
	public class DangerLevelAlgorithm_SMap : DangerLevelAlgorithmBase {
		public void FactB8(float _a) {
			if(RAZ.restarting) {
				return;
			}
			if(_a > 862f && VarG.skidbladnir != null && VarG.skidbladnir.autopilot) {
				return;
			}
			Debug.Log("crdimpr" + _a);
			ConfirmDefconOperation(_a);
			ProgramsF.GetA_SC<PrgSeaMap>().graph.RefreshDangerContent();
			VarG.reseauParam.UpdateSeaColor();
		}
    }
}

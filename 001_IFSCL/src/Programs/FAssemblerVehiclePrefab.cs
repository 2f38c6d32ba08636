/*
 * Adds to the assembler template a one-shot vehicle assembler finish sound effect.
 */
using UnityEngine;
using IFSCL;
using IFSCL.UI;

namespace IFSCL.Programs
{
	public class FAssemblerVehiclePrefab : FAssemblerTemplate
	{
		public void PlayZoomFinalizeSfx()
		{
			PlayOneShot(BanqueSonore.instance.data.vehicleAssemblerFinish);
		}
	}
}

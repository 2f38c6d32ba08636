/*
 * A compiler window that adds a one-shot finish sound to FCompilerTemplate.
 */
using UnityEngine;

namespace IFSCL.Programs
{
	public class FVehicleCompilerPrefab : FCompilerTemplate
	{
		public void PlayZoomFinalizeSfx()
		{
			PlayOneShot(BanqueSonore.instance.data.vehicleAssemblerFinish);
		}
	}
}

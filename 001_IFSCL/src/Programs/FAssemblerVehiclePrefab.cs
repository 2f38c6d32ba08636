using UnityEngine;
using IFSCL;
using IFSCL.Proprietes;
using IFSCL.Variables;
using IFSCL.GameSceneObjs;
using IFSCL.Programs.PE;
using IFSCL.UI;
using IFSCL.Misc;
using IFSCL.Inventory;

namespace IFSCL.Programs
{
	public class FAssemblerVehiclePrefab : FAssemblerTemplate
	{
		/// <summary>
		/// Only the vehicle variant plays a completion sound.
		/// </summary>
		public void PlayZoomFinalizeSfx()
		{
			PlayOneShot(BanqueSonore.instance.data.vehicleAssemblerFinish);
		}
	}
}
